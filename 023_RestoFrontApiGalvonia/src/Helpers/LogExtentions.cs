namespace Resto.Front.Api.Galvonia.Helpers
{
	internal static class LogExtentions
	{
		/// <summary>
		/// Writes a waiter's action to the host log when the action log is enabled in the settings.
		/// </summary>
		public static void LogExt(this ILog log, string format, params object[] args)
		{
			if (GalvoniaPlugin.Instance?.Config == null || !GalvoniaPlugin.Instance.Config.EnableActionLog)
			{
				return;
			}
			log.InfoFormat(format, args);
		}
	}
}
