using System;
using System.Collections.Generic;
using System.Linq;
using GALVONIA.WelraNor.Hermes.Data;
using GALVONIA.WelraNor.Hermes.Forms;
using Wintellect.PowerCollections;

namespace Resto.Front.Api.Galvonia.Helpers
{
	internal static class CollectionsHelper
	{
		/// <summary>
		/// Rounds a sum of money to the currency's digits and, when set, to a multiple of the minimum denomination.
		/// </summary>
		/// <param name="roundUp">True rounds up to the next step; false rounds to the nearest one.</param>
		public static decimal MoneyRound(decimal sum, int decimals, decimal minimumDenomination, bool roundUp)
		{
			if (minimumDenomination > 0)
			{
				var steps = sum / minimumDenomination;
				steps = roundUp ? Math.Ceiling(steps) : Math.Round(steps, MidpointRounding.AwayFromZero);
				sum = steps * minimumDenomination;
			}
			return Math.Round(sum, decimals, MidpointRounding.AwayFromZero);
		}

		public static bool In<T>(this T value, params T[] values)
		{
			return values.Contains(value);
		}

		public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
		{
			foreach (var item in source)
			{
				action(item);
			}
		}

		public static string Join<T>(this IEnumerable<T> source, string separator)
		{
			return string.Join(separator, source);
		}

		public static bool IsEmpty<T>(this IEnumerable<T> source)
		{
			return !source.Any();
		}

		/// <summary>Whether both hold the same values, in any order.</summary>
		public static bool SetEqual<T>(this IEnumerable<T> source, IEnumerable<T> other)
		{
			return new HashSet<T>(source).SetEquals(other);
		}

		public static void AddRange<TKey, TValue>(this IDictionary<TKey, TValue> target, IDictionary<TKey, TValue> source)
		{
			foreach (var pair in source)
			{
				target.Add(pair.Key, pair.Value);
			}
		}

		public static void AddRange(this ListGroup group, IEnumerable<ListItem> items)
		{
			foreach (var item in items.ToList())
			{
				group.Add(item);
			}
		}

		public static void Remove(this ListGroup group, IEnumerable<ListItem> items)
		{
			foreach (var item in items.ToList())
			{
				group.Remove(item);
			}
		}

		/// <summary>Replaces the contents of the list with the given values.</summary>
		public static void Set<T>(this IList<T> target, IEnumerable<T> source)
		{
			var values = source.ToList();
			target.Clear();
			foreach (var value in values)
			{
				target.Add(value);
			}
		}

		public static void Set<TKey, TValue>(this MultiDictionary<TKey, TValue> target, MultiDictionary<TKey, TValue> source)
		{
			var pairs = source.ToList();
			target.Clear();
			foreach (var pair in pairs)
			{
				target.AddMany(pair.Key, pair.Value);
			}
		}
	}
}
