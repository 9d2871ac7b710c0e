using System.Collections;
using System.Collections.Generic;

namespace GALVONIA.WelraNor.Hermes.Forms
{
    /// <summary>
    /// A sorted set of ids, kept in ascending order.
    /// </summary>
    internal class SortedLinkedList<T> : IEnumerable<T>
        where T : struct
    {
        private readonly LinkedList<T> _list = new LinkedList<T>();
        private readonly IComparer<T> _comparer = Comparer<T>.Default;

        public void AddID(T id)
        {
            LinkedListNode<T> node = _list.First;
            while (node != null && _comparer.Compare(node.Value, id) < 0)
                node = node.Next;
            if (node == null)
                _list.AddLast(id);
            else if (_comparer.Compare(node.Value, id) != 0)
                _list.AddBefore(node, id);
        }

        public bool RemoveID(T id)
        {
            return _list.Remove(id);
        }

        public bool Contains(T id)
        {
            return _list.Contains(id);
        }

        public void Clear()
        {
            _list.Clear();
        }

        public T? Max
        {
            get { return _list.Last == null ? (T?)null : _list.Last.Value; }
        }

        public IEnumerator<T> GetEnumerator()
        {
            return new List<T>(_list).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
