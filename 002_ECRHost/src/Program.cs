/*
 * Starts the single-instance desktop application: a named mutex keyed by the product name decides
 * whether this process runs the main form.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace ECRHost
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            bool createdNew = true;
            using (Mutex mutex = new Mutex(true, System.Windows.Forms.Application.ProductName, out createdNew)) {
                // A second instance finds the mutex already created and exits without showing
                // anything.
                if(createdNew) {
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);
                    Application.Run(new MainForm());
                }
            }
        }
    }
}
