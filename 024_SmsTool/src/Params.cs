/*
 * Keeps the tool's settings in memory and stores them in an XML file beside the executable. Load
 * reads each setting from a child element of the root; when an element is missing, it is added to
 * the in-memory document with a default value. Save writes the current values into the same
 * elements, saves the file, then calls Load so the properties match what was stored. Smsc and
 * Tcode fill in an empty value the first time they are read. The Show methods open modal forms and
 * dispose of them once they close.
 */
using System;
using System.Text;
using SmsTool;
using Microsoft.Win32;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using SmsTool.SmsService;
using Garverio.IO.Cryptography;

namespace SmsTool
{
    public class Params
    {
        #region Campi

        /// <summary>
        /// Applies until Load runs. When the file has no barcode element, Load uses 0 (BC3of9)
        /// instead of this value.
        /// </summary>
        private BarcodeType _Barcode = BarcodeType.BCCode128;
        private string _Telefono = "";
        private string _Caption = "";
        private string _Com = "";
        /// <summary>
        /// Baudrate and Timeout are kept as text. Save writes them to the file only when they parse
        /// as integers.
        /// </summary>
        private string _Baudrate = "9600";
        private string _Url = "http://www2.barcodeservice.example/SmsService/BCService.asmx";
        private string _Timeout = "5000";
        private SmsTool.SmsService.LinkType _LinkAs = SmsTool.SmsService.LinkType.Image;
        private string _Operatore = "";
        private ShowMode _ShowForm = ShowMode.ShowSettingsForm;
        private bool _Alert = false;
        private string _Smsc = "";
        private bool _Unicode = false;
        private string _Tcode = "";
        private string _Intestazione = "";
        private string _ConfigFileName = "smsconfig.xml";

        #endregion

        #region Enumeratori

        /// <summary>
        /// Save writes these integer values to the showform element and Load casts them back.
        /// Renumbering the members changes how existing files are read.
        /// </summary>
        public enum ShowMode
        {
            Silent = 0,
            ShowSettingsForm = 1,
            ShowSendMessageForm = 2
        }

        #endregion

        #region Proprietà

        public SmsTool.SmsService.LinkType LinkAs
        {
            get
            {
                return _LinkAs;
            }
            set
            {
                _LinkAs = value;
            }
        }

        public BarcodeType Barcode
        {
            get
            {
                return _Barcode;
            }
            set
            {
                _Barcode = value;
            }
        }

        public string Telefono
        {
            get
            {
                return _Telefono;
            }
            set
            {
                _Telefono = value;
            }
        }

        public string Caption
        {
            get
            {
                return _Caption;
            }
            set
            {
                _Caption = value;
            }

        }

        public string Com
        {
            get
            {
                return _Com;
            }
            set
            {
                _Com = value;
            }
        }

        public string Baudrate
        {
            get
            {
                return _Baudrate;
            }
            set
            {
                _Baudrate = value;
            }
        }

        public string Url
        {
            get
            {
                return _Url;
            }
            set
            {
                _Url = value;
            }
        }

        public string Timeout
        {
            get
            {
                return _Timeout;
            }
            set
            {
                _Timeout = value;
            }
        }

        public string Operatore
        {
            get
            {
                return _Operatore;
            }
            set
            {
                // The value is lowercased so that GetSmscDefault's lowercase comparisons match it
                // whatever case is entered. A null value throws here.
                _Operatore = value.ToLower();
            }
        }

        public Params.ShowMode ShowForm
        {
            get
            {
                return _ShowForm;
            }
            set
            {
                _ShowForm = value;
            }
        }

        public string Smsc
        {
            get
            {
                // An empty value is replaced with the carrier default and cached. If the carrier
                // is not recognized, the default is also empty, so the lookup repeats on every
                // read.
                if (_Smsc == "")
                {
                    _Smsc = GetSmscDefault(Operatore);
                }
                return _Smsc;
            }
            set
            {
                _Smsc = value;
            }
        }


        /// <summary>
        /// Uses exact, case-sensitive matches against four carrier names. An empty or unknown name
        /// returns an empty string.
        /// </summary>
        internal static string GetSmscDefault(string operatore)
        {
            string ret = "";
            if (operatore == "wind")
            {
                ret = "+393205858500";
            }
            if (operatore == "tre")
            {
                ret = "+3916263333";
            }
            if (operatore == "tim")
            {
                ret = "+393359608000";
            }
            if (operatore == "vodafone")
            {
                ret = "+393492000200";
            }

            return ret;
        }

        public bool Alert
        {
            get
            {
                return _Alert;
            }
            set
            {
                _Alert = value;
            }
        }

        public bool Unicode
        {
            get
            {
                return _Unicode;
            }
            set
            {
                _Unicode = value;
            }
        }

        public string Tcode
        {
            get
            {
                // The check uses the shared Program.Param instance, not this one. Once computed,
                // the code is stored, so a later change to Telefono does not refresh it.
                if (_Tcode == "" && Program.Param.ShowForm != ShowMode.ShowSendMessageForm)
                {
                    _Tcode = CRC32.Compute(this.Telefono).ToString();
                }
                return _Tcode;
            }
            set
            {
                _Tcode = value;
            }
        }

        public string Intestazione
        {
            get
            {
                return _Intestazione;
            }
            set
            {
                _Intestazione = value;
            }
        }

        #endregion

        #region Config

        /// <summary>
        /// Joins the startup folder and the file name, adding a backslash only if one is missing.
        /// For example, "C:\App" becomes "C:\App\smsconfig.xml". If the file does not exist, it is
        /// created with an empty root element so that Load and Save always find a document element.
        /// </summary>
        private string GetConfigFileName()
        {
            string ret = Application.StartupPath;
            if (!ret.EndsWith("\\")) ret += "\\";
            ret += _ConfigFileName;
            if (!File.Exists(ret)) File.AppendAllText(ret, "<config></config>", Encoding.UTF8);
            return ret;
        }

        /// <summary>
        /// name is used as an XPath relative to the root. A missing element is created with def as
        /// its text and appended in memory only. It reaches the disk only when Save calls doc.Save.
        /// </summary>
        private XmlNode FindNode(XmlDocument doc, string name, string def)
        {
            XmlNode n = doc.DocumentElement.SelectSingleNode(name);
            if (n == null)
            {
                n = doc.CreateNode(XmlNodeType.Element, name, "");
                n.InnerText = def;
                doc.DocumentElement.AppendChild(n);
            }
            return n;
        }

        internal void Load()
        {
            string file = GetConfigFileName();

            try
            {
                XmlDocument doc = new XmlDocument();
                // With no resolver, external resources such as DTDs referenced by the file are not
                // fetched.
                doc.XmlResolver = null;
                doc.Load(file);

                // Only the exact text "1" counts as true. "true" or "01" read as false.
                Alert = FindNode(doc, "alert", "0").InnerText == "1";
                Baudrate = FindNode(doc, "baudrate", "9600").InnerText;
                Caption = FindNode(doc, "title", Application.ProductName).InnerText;
                Com = FindNode(doc, "com", "").InnerText;
                Intestazione = FindNode(doc, "intestazione", "").InnerText;
                Operatore = FindNode(doc, "operatore", "").InnerText;
                Smsc = FindNode(doc, "smsc", "").InnerText;
                Timeout = FindNode(doc, "timeout", "5000").InnerText;
                Unicode = FindNode(doc, "unicode", "0").InnerText == "1";
                string newURLservizioBarcode = "http://www2.barcodeservice.example/SmsService/BCService.asmx";
                Url = FindNode(doc, "url", newURLservizioBarcode).InnerText;
                // Convert.ToInt32 throws on non-numeric text, and the catch below handles it.
                // Numbers outside the enum range are cast without any check.
                Barcode = (SmsTool.SmsService.BarcodeType)Convert.ToInt32(FindNode(doc, "barcode", "0").InnerText);
                LinkAs = (SmsTool.SmsService.LinkType)Convert.ToInt32(FindNode(doc, "link", "0").InnerText);
                ShowForm = (ShowMode)Convert.ToInt32(FindNode(doc, "showform", "1").InnerText);
            }
            catch (Exception ex)
            {
                // Errors are shown to the user and not rethrown. Properties assigned before the
                // failing line keep their new values, and the rest keep their old ones.
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        internal void ShowConfig()
        {
            // Opens modally, so the caller waits until the form closes.
            FormConfig frm = new FormConfig();
            frm.ShowDialog();
            frm.Dispose();
        }

        internal void Save()
        {
            string file = GetConfigFileName();

            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(file);

                FindNode(doc, "alert", "0").InnerText = (Alert ? "1" : "0");
                int value = 0;
                // Non-numeric text such as "abc" leaves the element that is already in the file
                // unchanged. The Load call at the end then puts that stored value back into the
                // property.
                if (int.TryParse(Baudrate, out value)) FindNode(doc, "baudrate", "9600").InnerText = Baudrate;
                FindNode(doc, "title", Application.ProductName).InnerText = Caption;
                FindNode(doc, "com", "").InnerText = Com;
                FindNode(doc, "intestazione", "").InnerText = Intestazione;
                FindNode(doc, "operatore", "").InnerText = Operatore;
                // Reading Smsc may fill in the carrier default, so the derived number is written
                // to the file.
                FindNode(doc, "smsc", "").InnerText = Smsc;
                if (int.TryParse(Timeout, out value)) FindNode(doc, "timeout", "5000").InnerText = Timeout;
                FindNode(doc, "unicode", "0").InnerText = (Unicode ? "1" : "0");
                string newURLservizioBarcode = "http://www2.barcodeservice.example/SmsService/BCService.asmx";
                FindNode(doc, "url", newURLservizioBarcode).InnerText = Url;
                FindNode(doc, "barcode", "0").InnerText = ((int)Barcode).ToString();
                FindNode(doc, "link", "0").InnerText = ((int)LinkAs).ToString();
                FindNode(doc, "showform", "1").InnerText = ((int)ShowForm).ToString();

                doc.Save(file);

                // Reloading makes the properties match the saved file, including Baudrate and
                // Timeout values that were rejected above.
                Load();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        internal void ShowTest()
        {
            // The form is closed and disposed after ShowDialog returns.
            FormTest frm = new FormTest();
            frm.ShowDialog();
            frm.Close();
            frm.Dispose();
            frm = null;
        }

        internal void ShowSendMessage()
        {
            // Same modal pattern as ShowTest, used for the send-message form.
            FormSendMessage frm = new FormSendMessage();
            frm.ShowDialog();
            frm.Close();
            frm.Dispose();
            frm = null;
        }

        #endregion

    }
}
