/*
 * Shared enums for event handling and load state, and IMarkable, a settable marked flag.
 */
using Resto.Front.Api.Data.Common;

namespace Resto.Front.Api.Galvonia.Helpers
{
	public enum EventHandleType
	{
		Direct,
		Mark,
		None
	}

	internal interface IMarkable
	{
		bool IsMarked { get; set; }
	}

	public enum LoadState
	{
		Normal,
		IsNew,
		Corrupt,
		AppError
	}
}
