namespace Resto.Front.Api.Galvonia.Helpers
{
	/// <summary>
	/// Two values kept together.
	/// </summary>
	internal struct Pair<TFirst, TSecond>
	{
		public readonly TFirst First;

		public readonly TSecond Second;

		public Pair(TFirst first, TSecond second)
		{
			First = first;
			Second = second;
		}
	}
}
