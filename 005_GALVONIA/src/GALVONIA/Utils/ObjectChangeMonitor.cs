using System.Collections.Generic;

namespace GALVONIA.Utils
{
    /// <summary>
    /// Holds a value and remembers whether it changed since the last AcceptChanges.
    /// </summary>
    public class ObjectChangeMonitor<T>
    {
        public delegate void ModifiedDelegate(object sender);

        private readonly ModifiedDelegate _modified;
        private T _value;
        private bool _isChanged;

        public ObjectChangeMonitor(T value)
            : this(null, value)
        {
        }

        public ObjectChangeMonitor(ModifiedDelegate modified, T value = default(T))
        {
            _modified = modified;
            _value = value;
        }

        public T Value
        {
            get { return _value; }
            set
            {
                if (EqualityComparer<T>.Default.Equals(_value, value))
                    return;
                _value = value;
                _isChanged = true;
                if (_modified != null)
                    _modified(this);
            }
        }

        public bool IsChanged
        {
            get { return _isChanged; }
        }

        public void AcceptChanges()
        {
            _isChanged = false;
        }

        /// <summary>
        /// Sets the value as the device reported it: nothing has to be sent back.
        /// </summary>
        public void ForceValue(T value)
        {
            _value = value;
            _isChanged = false;
        }
    }
}
