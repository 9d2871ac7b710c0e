using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Security.Principal;
using System.Text;
using NLog;

namespace GALVONIA.WelraNor.Special.Interop
{
    /// <summary>
    /// Log folder, system and dependency information for the comm server's logs.
    /// </summary>
    internal static class Utils
    {
        public const string SID_EVERYONE = "S-1-1-0";

        public static string GetLogPath()
        {
            string path = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "GALVONIA"), "CommServer");
            Directory.CreateDirectory(path);
            return path;
        }

        public static string BuildSystemInformation()
        {
            return string.Format("Machine={0}; OS={1}; CLR={2}; 64bit process={3}; User={4}; Process={5}",
                Environment.MachineName, Environment.OSVersion, Environment.Version, Environment.Is64BitProcess,
                Environment.UserName, Process.GetCurrentProcess().ProcessName);
        }

        public static string DependencyInformation()
        {
            StringBuilder sb = new StringBuilder();
            foreach (Assembly ass in AppDomain.CurrentDomain.GetAssemblies())
            {
                AssemblyName name = ass.GetName();
                if (name.Name.Contains("GALVONIA") || name.Name.Contains("NLog"))
                {
                    sb.Append(Environment.NewLine + "\t" + name.FullName);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Account name of a well-known SID in the language of the system ("Everyone", "Jeder"...).
        /// </summary>
        public static string GetAccountName(string sid)
        {
            return new SecurityIdentifier(sid).Translate(typeof(NTAccount)).Value;
        }

        public static double LogTimeStart(Logger logger)
        {
            return Stopwatch.GetTimestamp() * 1000.0 / Stopwatch.Frequency;
        }

        public static void LogTimeEnd(Logger logger, double startTime)
        {
            logger.Debug("duration {0:0} ms", LogTimeStart(logger) - startTime);
        }
    }
}
