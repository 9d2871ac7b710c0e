/*
 * Read-only view over a caller's list that locks the list itself for Count and the indexer, so
 * readers and writers that lock the same list do not overlap. A null list gives a Count of 0 and
 * makes indexing throw ArgumentOutOfRangeException. Enumeration returns the list's own enumerator
 * and takes no lock.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

namespace GALVONIA.POS.BusinessLayer.Generic
{
  public class ReadOnlyList<TYPE> : IEnumerable<TYPE>
  {
    protected IList<TYPE> _data;

    public ReadOnlyList(IList<TYPE> data)
    {
      Debug.Assert(data != null);
      _data = data;
    }

    public int Count
    {
      get
      {
        if (_data == null)
          return 0;

        lock(_data)
        {
          return _data.Count;
        }
      }
    }

    public TYPE this[int index]
    {
      get
      {
        if (_data == null)
          throw new ArgumentOutOfRangeException();

        lock(_data)
        {
          return _data[index];
        }
      }
    }

    #region IEnumerable<TYPE> Members

    public IEnumerator<TYPE> GetEnumerator()
    {
      return _data.GetEnumerator();
    }

    #endregion

    #region IEnumerable Members

    IEnumerator IEnumerable.GetEnumerator()
    {
      return _data.GetEnumerator();
    }

    #endregion
  }
}
