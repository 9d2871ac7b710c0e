// Stand-in for Wintellect.PowerCollections.Pair<TFirst, TSecond>: two values compared as one.
using System.Collections.Generic;

namespace Wintellect.PowerCollections
{
	public struct Pair<TFirst, TSecond>
	{
		public TFirst First;
		public TSecond Second;

		public Pair(TFirst first, TSecond second)
		{
			First = first;
			Second = second;
		}

		public override bool Equals(object obj)
		{
			if (!(obj is Pair<TFirst, TSecond>))
				return false;
			var other = (Pair<TFirst, TSecond>)obj;
			return EqualityComparer<TFirst>.Default.Equals(First, other.First) && EqualityComparer<TSecond>.Default.Equals(Second, other.Second);
		}

		public override int GetHashCode()
		{
			return EqualityComparer<TFirst>.Default.GetHashCode(First) * 31 + EqualityComparer<TSecond>.Default.GetHashCode(Second);
		}

		public override string ToString()
		{
			return "First: " + First + ", Second: " + Second;
		}
	}
}
