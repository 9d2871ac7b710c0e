/*
 * Reads an optional file name and a document count (default 1) from the arguments, sets up Windows
 * Forms rendering, then creates the launcher controller.
 */
using System;
using System.Windows.Forms;

namespace LASERSCANDOC
{
    static class Launcher
    {
        [STAThread]
        static void Main(string[] args)
        {
            string filename = args.Length > 0 ? args[0] : null;
            int numDocs = args.Length > 1 ? int.Parse(args[1]) : 1;

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            var lc = new LauncherController(filename, numDocs);
        }
    }
}
