using System;
using System.Windows.Forms;

namespace SmsTool
{
    /// <summary>
    /// Reads smsconfig.xml into Param, then the command line:
    ///   SmsTool.exe [/config | /test] [/tel:numero;numero...] [/code:codice o testo] [/mode:0|1|2]
    /// /config opens the configuration, /test the test send; otherwise Param.ShowForm decides:
    /// 0 sends the barcode SMS at once, 1 shows the send form, 2 the bulk free-text form.
    /// </summary>
    internal static class Program
    {
        internal static Params Param = new Params();

        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Param.Load();

            bool config = false;
            bool test = false;
            foreach (string arg in args)
            {
                string name = arg.TrimStart('/', '-').Split(':')[0].ToLower();
                string value = arg.Contains(":") ? arg.Substring(arg.IndexOf(':') + 1) : "";
                switch (name)
                {
                    case "config":
                        config = true;
                        break;
                    case "test":
                        test = true;
                        break;
                    case "tel":
                        Param.Telefono = value;
                        break;
                    case "code":
                        Param.Tcode = value;
                        break;
                    case "mode":
                        Param.ShowForm = (Params.ShowMode)Convert.ToInt32(value);
                        break;
                    default:
                        MessageBox.Show("Parametro non riconosciuto: " + arg + "\r\n\r\nSmsTool [/config | /test] [/tel:numeri] [/code:codice] [/mode:0|1|2]", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                }
            }

            if (config)
            {
                Param.ShowConfig();
            }
            else if (test)
            {
                Param.ShowTest();
            }
            else if (Param.ShowForm == Params.ShowMode.ShowSendMessageForm)
            {
                Param.ShowSendMessage();
            }
            else
            {
                Application.Run(new FormSms());
            }
        }
    }
}
