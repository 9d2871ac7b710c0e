// Stand-in for Wintellect.PowerCollections.MultiDictionary<TKey, TValue>: a dictionary holding a
// collection of values under each key, with or without duplicate values per key.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Wintellect.PowerCollections
{
	public class MultiDictionary<TKey, TValue> : IEnumerable<KeyValuePair<TKey, ICollection<TValue>>>
	{
		private readonly bool allowDuplicateValues;
		private readonly Dictionary<TKey, List<TValue>> items = new Dictionary<TKey, List<TValue>>();

		public MultiDictionary(bool allowDuplicateValues)
		{
			this.allowDuplicateValues = allowDuplicateValues;
		}

		/// <summary>Number of keys.</summary>
		public int Count
		{
			get { return items.Count; }
		}

		public ICollection<TKey> Keys
		{
			get { return items.Keys; }
		}

		/// <summary>The values under a key (empty if none); setting replaces them all.</summary>
		public ICollection<TValue> this[TKey key]
		{
			get
			{
				List<TValue> values;
				return items.TryGetValue(key, out values) ? values.AsReadOnly() : (ICollection<TValue>)new TValue[0];
			}
			set
			{
				items.Remove(key);
				AddMany(key, value);
			}
		}

		public void Add(TKey key, TValue value)
		{
			List<TValue> values;
			if (!items.TryGetValue(key, out values))
				items[key] = values = new List<TValue>();
			if (allowDuplicateValues || !values.Contains(value))
				values.Add(value);
		}

		public void AddMany(TKey key, IEnumerable<TValue> values)
		{
			foreach (var value in values)
				Add(key, value);
		}

		public bool Remove(TKey key)
		{
			return items.Remove(key);
		}

		public bool ContainsKey(TKey key)
		{
			return items.ContainsKey(key);
		}

		public void Clear()
		{
			items.Clear();
		}

		public IEnumerator<KeyValuePair<TKey, ICollection<TValue>>> GetEnumerator()
		{
			return items.Select(i => new KeyValuePair<TKey, ICollection<TValue>>(i.Key, i.Value.AsReadOnly())).GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
