using System;
using System.Windows.Forms;

namespace MobileConfig
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new ConfigForm());
        }
    }
}
