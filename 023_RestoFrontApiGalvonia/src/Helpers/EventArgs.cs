using System;

namespace Resto.Front.Api.Galvonia.Helpers
{
	/// <summary>
	/// Event arguments carrying one value.
	/// </summary>
	public class EventArgs<T> : EventArgs
	{
		public EventArgs(T value)
		{
			Value = value;
		}

		public T Value { get; private set; }
	}
}
