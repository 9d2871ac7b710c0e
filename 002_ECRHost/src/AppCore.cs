using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Garverio.IO;

namespace ECRHost
{
    public static class AppCore
    {
        public static IniFile Settings;
        public static LogManager LogManager;
        public static ECRType ECRType = ECRType.ECRNotSpecified;
        public static ECRBaseServer CRServer;

        public static string GetProgramVersion()
        {
            return Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        private static string GetProgramDirectory()
        {
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }

        public static string GetSettingsFilePath()
        {
            return Path.Combine(GetProgramDirectory(), "ECRHost.ini");
        }

        public static string GetLogFilePath()
        {
            return Path.Combine(Path.Combine(GetProgramDirectory(), "Log"), "ECRHost.log");
        }

        /// <summary>
        /// Le impostazioni passate sulla riga di comando nella forma Chiave=Valore
        /// (ad esempio ECRType=16 HostPort=9000) sostituiscono quelle del file INI.
        /// </summary>
        public static void InitSettingsByCmdLineArgs()
        {
            string[] args = Environment.GetCommandLineArgs();
            for (int i = 1; i < args.Length; i++)
            {
                int pos = args[i].IndexOf('=');
                if (pos > 0)
                    Settings.SetValue(args[i].Substring(0, pos).TrimStart('/', '-'), args[i].Substring(pos + 1));
            }
        }

        public static void TerminateApplication()
        {
            MainForm mainForm = null;
            // un Kill ricevuto durante l'avvio attende che la finestra principale sia attiva
            for (int i = 0; mainForm == null && i < 50; i++)
            {
                foreach (Form form in Application.OpenForms)
                    if (form is MainForm && form.IsHandleCreated)
                        mainForm = (MainForm)form;
                if (mainForm == null)
                    System.Threading.Thread.Sleep(100);
            }
            // Kill arriva dal thread della socket: l'uscita va eseguita nel thread dell'interfaccia
            if (mainForm != null && mainForm.InvokeRequired)
            {
                mainForm.BeginInvoke(new MethodInvoker(TerminateApplication));
                return;
            }
            if (LogManager != null)
                LogManager.Add(Properties.Resources.APP_CLOSING);
            if (mainForm != null)
            {
                mainForm.HideTrayIcon();
                mainForm.Close();
                mainForm.Dispose();
            }
            Application.Exit();
        }

        public static void RestartApplication()
        {
            if (CRServer != null && CRServer.IsActive)
                CRServer.Stop();
            if (LogManager != null)
                LogManager.Add(string.Format(Properties.Resources.APP_RESTARTING, Application.ProductName));
            // l'icona chiusa toglie la sua finestra da OpenForms: si cerca prima la finestra principale
            MainForm mainForm = null;
            foreach (Form form in Application.OpenForms)
                if (form is MainForm)
                    mainForm = (MainForm)form;
            if (mainForm != null)
                mainForm.HideTrayIcon();
            Application.Restart();
        }
    }
}
