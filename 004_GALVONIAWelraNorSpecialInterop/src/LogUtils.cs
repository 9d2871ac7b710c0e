/*
 * Helpers for NLog setup: one copies the current configuration's named targets and rules into a
 * new configuration, the other makes a daily-archived file target in the application's log folder.
 */
using NLog.Config;
using NLog.Layouts;
using NLog.Targets;


namespace GALVONIA.WelraNor.Special.Interop
{

    class LogUtils
    {

      /// <summary>
      /// The copy is shallow: it holds the same target and rule objects, so changing a rule changes
      /// it in both. With no configuration it returns an empty one.
      /// </summary>
      public static LoggingConfiguration CloneLoggingConfig()
      {
        LoggingConfiguration newconfig = new LoggingConfiguration();

        if (NLog.LogManager.Configuration != null)
        {
          foreach (var target in NLog.LogManager.Configuration.ConfiguredNamedTargets)
          {
            newconfig.AddTarget(target.Name, target);
          }

          foreach (LoggingRule rule in NLog.LogManager.Configuration.LoggingRules)
          {
            newconfig.LoggingRules.Add(rule);
          }
        }

        return newconfig;
      }



      public static FileTarget CreateFileTarget(string fileName, string targetName)
      {
        FileTarget fileTarget = new FileTarget();
        fileTarget.Name = targetName;

        fileTarget.FileName = System.IO.Path.Combine(
          Utils.GetLogPath(),
          fileName);

        fileTarget.Layout = "${longdate}|${threadid}|${threadname}|${message}";


        // Archives once a day and keeps only one archived file beside the current log.
        fileTarget.MaxArchiveFiles = 1;
        fileTarget.ArchiveEvery = FileArchivePeriod.Day;

        return fileTarget;
      }
    }
}
