/*
 * Shows the pending outgoing requests as list rows, shows the parsed content of the selected one,
 * and records which action the user chose. The constructor builds the controls, fills the action
 * combo and loads the request list. Selecting a row fills the detail box, using the parser that
 * matches the client type. The confirm and cancel buttons set UserAction and close the form. The
 * caller reads UserAction and GetSelectedSerial afterwards, and the action combo's index is what
 * maps to the action.
 */
using System;
using Garverio.Mobile.Requests;
using System.Windows.Forms;
using System.Drawing;
using Garverio.Mobile.UserInterface;
using Garverio.Mobile.Communications;

using System.Collections.Generic;
using Garverio.Mobile.Metadata;
using Garverio.Mobile.Definitions;
using System.Linq;

namespace Garverio.Mobile.ClientApp
{
    public class RequestsManagerForm : BaseForm
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Panel pnlTop;
        private Garverio.Mobile.UserInterface.ImagePanel ipnlTitle;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.PictureBox pbBottom;
        private System.Windows.Forms.Panel pnlMain;
        private Garverio.Mobile.UserInterface.ImageButton btnCancel;
        private Garverio.Mobile.UserInterface.ImageButton btnConfirm;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ComboBox cmbAction;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pbWorkspace;
        private System.Windows.Forms.ListBox lbRequests;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ListBox lbReqDetail;

        /// <summary>
        /// Set only by the button handlers; until a button is pressed it holds the enum's default
        /// value.
        /// </summary>
        private RequestsFormManagerUserAction _userAction;
        /// <summary>
        /// The position of each text matters: btnConfirm_Click casts the selected combo index
        /// straight to RequestsFormManagerUserAction, so reordering these breaks the mapping.
        /// </summary>
        private string[] _options;

        /// <summary>
        /// Loaded once when the form is built; the list box rows follow this list's order and are
        /// not refreshed afterwards.
        /// </summary>
        private List<RequestsManagerElement> _reqList;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RequestsManagerForm));
            this.pnlTop = new System.Windows.Forms.Panel();
            this.ipnlTitle = new Garverio.Mobile.UserInterface.ImagePanel(this.components);
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.pbBottom = new System.Windows.Forms.PictureBox();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.btnCancel = new Garverio.Mobile.UserInterface.ImageButton(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbReqDetail = new System.Windows.Forms.ListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lbRequests = new System.Windows.Forms.ListBox();
            this.cmbAction = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnConfirm = new Garverio.Mobile.UserInterface.ImageButton(this.components);
            this.pbWorkspace = new System.Windows.Forms.PictureBox();
            this.pnlTop.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.ipnlTitle);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(638, 24);
            // 
            // ipnlTitle
            // 
            this.ipnlTitle.Alignment = System.Drawing.StringAlignment.Center;
            this.ipnlTitle.BackColor = System.Drawing.Color.Black;
            this.ipnlTitle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ipnlTitle.BackgroundImage")));
            this.ipnlTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ipnlTitle.LineAlignment = System.Drawing.StringAlignment.Near;
            this.ipnlTitle.Location = new System.Drawing.Point(0, 0);
            this.ipnlTitle.Name = "ipnlTitle";
            this.ipnlTitle.PanelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.ipnlTitle.PanelForeColor = System.Drawing.Color.White;
            this.ipnlTitle.PanelText = "";
            this.ipnlTitle.Size = new System.Drawing.Size(638, 24);
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.pbBottom);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 428);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(638, 27);
            // 
            // pbBottom
            // 
            this.pbBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbBottom.Image = ((System.Drawing.Image)(resources.GetObject("pbBottom.Image")));
            this.pbBottom.Location = new System.Drawing.Point(0, 0);
            this.pbBottom.Name = "pbBottom";
            this.pbBottom.Size = new System.Drawing.Size(638, 27);
            this.pbBottom.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.btnCancel);
            this.pnlMain.Controls.Add(this.panel1);
            this.pnlMain.Controls.Add(this.btnConfirm);
            this.pnlMain.Controls.Add(this.pbWorkspace);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 24);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(638, 404);
            // 
            // btnCancel
            // 
            this.btnCancel.Alignment = System.Drawing.StringAlignment.Center;
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnCancel.BackColor = System.Drawing.Color.Black;
            this.btnCancel.BackgroundColor = System.Drawing.Color.Black;
            this.btnCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCancel.BackgroundImage")));
            this.btnCancel.BackgroundImageDown = ((System.Drawing.Image)(resources.GetObject("btnCancel.BackgroundImageDown")));
            this.btnCancel.BackgroundMode = Garverio.Mobile.UserInterface.BackgroundMode.ImageStretch;
            this.btnCancel.BorderColor = System.Drawing.Color.Black;
            this.btnCancel.BorderWidth = 1;
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.ForegroundColor = System.Drawing.Color.White;
            this.btnCancel.Glyph = ((System.Drawing.Image)(resources.GetObject("btnCancel.Glyph")));
            this.btnCancel.LineAlignment = System.Drawing.StringAlignment.Center;
            this.btnCancel.Location = new System.Drawing.Point(361, 203);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(73, 50);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "Annulla";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // panel1
            // 
            this.panel1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.panel1.AutoScroll = true;
            this.panel1.BackColor = System.Drawing.Color.Black;
            this.panel1.Controls.Add(this.lbReqDetail);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.lbRequests);
            this.panel1.Controls.Add(this.cmbAction);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new System.Drawing.Point(202, 4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(232, 197);
            // 
            // lbReqDetail
            // 
            this.lbReqDetail.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.lbReqDetail.Location = new System.Drawing.Point(4, 96);
            this.lbReqDetail.Name = "lbReqDetail";
            this.lbReqDetail.Size = new System.Drawing.Size(223, 66);
            this.lbReqDetail.TabIndex = 6;
            // 
            // label2
            // 
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Location = new System.Drawing.Point(5, 5);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(127, 16);
            this.label2.Text = "Richieste bloccate:";
            // 
            // lbRequests
            // 
            this.lbRequests.Location = new System.Drawing.Point(3, 24);
            this.lbRequests.Name = "lbRequests";
            this.lbRequests.Size = new System.Drawing.Size(223, 66);
            this.lbRequests.TabIndex = 3;
            this.lbRequests.SelectedIndexChanged += new System.EventHandler(this.lbRequests_SelectedIndexChanged);
            // 
            // cmbAction
            // 
            this.cmbAction.Location = new System.Drawing.Point(49, 168);
            this.cmbAction.Name = "cmbAction";
            this.cmbAction.Size = new System.Drawing.Size(178, 23);
            this.cmbAction.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(5, 171);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 16);
            this.label1.Text = "Azione";
            // 
            // btnConfirm
            // 
            this.btnConfirm.Alignment = System.Drawing.StringAlignment.Center;
            this.btnConfirm.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnConfirm.BackColor = System.Drawing.Color.Black;
            this.btnConfirm.BackgroundColor = System.Drawing.Color.Black;
            this.btnConfirm.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnConfirm.BackgroundImage")));
            this.btnConfirm.BackgroundImageDown = ((System.Drawing.Image)(resources.GetObject("btnConfirm.BackgroundImageDown")));
            this.btnConfirm.BackgroundMode = Garverio.Mobile.UserInterface.BackgroundMode.ImageStretch;
            this.btnConfirm.BorderColor = System.Drawing.Color.Black;
            this.btnConfirm.BorderWidth = 1;
            this.btnConfirm.ForeColor = System.Drawing.Color.White;
            this.btnConfirm.ForegroundColor = System.Drawing.Color.White;
            this.btnConfirm.Glyph = ((System.Drawing.Image)(resources.GetObject("btnConfirm.Glyph")));
            this.btnConfirm.LineAlignment = System.Drawing.StringAlignment.Center;
            this.btnConfirm.Location = new System.Drawing.Point(202, 203);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(73, 50);
            this.btnConfirm.TabIndex = 8;
            this.btnConfirm.Text = "Conferma";
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // pbWorkspace
            // 
            this.pbWorkspace.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbWorkspace.Image = ((System.Drawing.Image)(resources.GetObject("pbWorkspace.Image")));
            this.pbWorkspace.Location = new System.Drawing.Point(0, 0);
            this.pbWorkspace.Name = "pbWorkspace";
            this.pbWorkspace.Size = new System.Drawing.Size(638, 404);
            this.pbWorkspace.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // RequestsManagerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlTop);
            this.Name = "RequestsManagerForm";
            this.Text = "ManageRequestsForm";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.pnlTop.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        public RequestsManagerForm()
        {
            InitializeComponent();
            InitializeForm();
        }

        private void InitializeForm()
        {
            AppCore.PrepareForm(this);
            
            _options = new string[5];
            _options[0] = "Reinvia le richieste bloccate";
            _options[1] = "Elimina solo le richieste bloccate";
            _options[2] = "Elimina tutte le richieste in sospeso";
            _options[3] = "Elimina la richiesta selezionata";
            _options[4] = "Invia la rich. selez. come messaggio";

            cmbAction.Items.Clear();
            cmbAction.Items.Add(_options[0]);
            cmbAction.Items.Add(_options[1]);
            cmbAction.Items.Add(_options[2]);
            cmbAction.Items.Add(_options[3]);
            cmbAction.Items.Add(_options[4]);

            // Each row is "[" plus the serial padded to five digits plus "] " plus the request's
            // Info content, so serial 42 shows as "[00042] ...". GetSelectedSerial parses the
            // serial back out of this exact text.
            _reqList = AppCore.RequestManager.GetAll();
            foreach (RequestsManagerElement e in _reqList)
            {
                lbRequests.Items.Add("[" + e.Request.Serial.ToString().PadLeft(5, '0') + "] " + AppCore.RequestManager.GetRequestContent(e.Request.Serial, RequestsFileType.Info));
            }

            return;
        }

        public RequestsFormManagerUserAction UserAction
        {
            get { return _userAction; }
        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            // Starts from Cancel so that pressing confirm with no action chosen leaves Cancel and
            // keeps the form open.
            _userAction = RequestsFormManagerUserAction.Cancel;
            if (cmbAction.SelectedIndex >= 0)
            {                
                // Combo indices 0 to 4 become enum values 0 to 4 in the same order as _options.
                _userAction = (RequestsFormManagerUserAction)cmbAction.SelectedIndex;
                Close();
            }
            else
            {
                MessageBox.Show("Nessuna azione selezionata");
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            _userAction = RequestsFormManagerUserAction.Cancel;
            Close();
        }

        /// <summary>
        /// Reads the serial back from the selected row's text instead of from _reqList. For
        /// "[00042] x", start is 1 and end is 5, which Substring uses as a length, giving "00042"
        /// and so 42. Returns -1 if nothing is selected or the text does not parse.
        /// </summary>
        public int GetSelectedSerial()
        {
            try
            {
                string serialString;
                string req = lbRequests.Items[lbRequests.SelectedIndex].ToString();
                int start = req.IndexOf('[') + 1;
                int end = (req.IndexOf(']') - 1);
                serialString = req.Substring(start, end);
                return Convert.ToInt32(serialString);
            }
            catch
            {
                return -1;
            }

        }

        public List<string> GetSelectedCloseTableReqLines()
        {
            List<string> result = new List<string>();
            int serial = GetSelectedSerial();
            // A locked request is read from its Request file and any other from its Message file.
            bool isLocked = AppCore.RequestManager.FindBySerial(serial).Locked;
            
            string requestContent = AppCore.RequestManager.GetRequestContent(serial, isLocked ? RequestsFileType.Request : RequestsFileType.Message);
            // Content that is empty or only whitespace yields the single line "Dati richiesta non
            // disponibili.".
            if (requestContent.Trim() != "")
            {
                int table = 0;
                OrdersList orders = new OrdersList();

                CloseTableRequestParser parser = new CloseTableRequestParser(requestContent);
                // The table number and the orders list are passed by ref and filled in place by
                // the parser, table first and then orders.
                parser.ReadTable(ref table);
                parser.ReadOrdersList(ref orders);

                result.Add("Tavolo: " + table.ToString());
                result.Add("Comande: ");

                for (int i = 0; i < orders.Count; i++)
                {
                    // Each order becomes one line, indented two spaces: its amount, then its
                    // description.
                    result.Add("  " + orders[i].Amount + " " + orders[i].Description);
                }

                result.Add("---");
            }
            else
            {
                result.Add("Dati richiesta non disponibili.");
            }

            return result;
        }

        /// <summary>
        /// Does the same as GetSelectedCloseTableReqLines but for a reservation: it reads room id,
        /// reservation id and extras instead of the table and its orders.
        /// </summary>
        public List<string> GetSelectedCloseReservationReqLines()
        {
            List<string> result = new List<string>();
            int serial = GetSelectedSerial();
            bool isLocked = AppCore.RequestManager.FindBySerial(serial).Locked;

            string requestContent = AppCore.RequestManager.GetRequestContent(serial, isLocked ? RequestsFileType.Request : RequestsFileType.Message);
            if (requestContent.Trim() != "")
            {
                int roomId = 0;
                int reservationId = 1;
                OrdersList orders = new OrdersList();

                CloseReservationRequestParser parser = new CloseReservationRequestParser(requestContent);
                parser.ReadRoomId(ref roomId);
                parser.ReadReservationId(ref reservationId);
                parser.ReadOrdersList(ref orders);

                result.Add("Camera: " + roomId.ToString());
                result.Add("Cod. Prenotaz.: " + reservationId.ToString());
                result.Add("Extra: ");

                for (int i = 0; i < orders.Count; i++)
                {
                    result.Add("  " + orders[i].Amount + " " + orders[i].Description);
                }

                result.Add("---");
            }
            else
            {
                result.Add("Dati richiesta non disponibili.");
            }

            return result;
        }

        /// <summary>
        /// Rebuilds the detail box for the selected row. Bar clients get the table view, Reception
        /// clients get the reservation view, and any other client type gets only the row text. Any
        /// exception is caught and shown as a message, including the one raised by indexing Items
        /// with SelectedIndex -1.
        /// </summary>
        private void lbRequests_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                lbReqDetail.Items.Clear();

                switch (AppCore.ProgramClientType)
                {
                    case ProgramClientType.Bar:
                        {
                            List<string> reqLines = GetSelectedCloseTableReqLines();
                            // The detail starts with the row text itself and a separator, followed
                            // by the parsed lines.
                            lbReqDetail.Items.Add(lbRequests.Items[lbRequests.SelectedIndex]);
                            lbReqDetail.Items.Add("---");
                            for (int i = 0; i < reqLines.Count(); i++)
                            {
                                lbReqDetail.Items.Add(reqLines[i]);
                            }
                        }
                        break;
                    case ProgramClientType.Reception:
                        {
                            List<string> reqLines = GetSelectedCloseReservationReqLines();
                            lbReqDetail.Items.Add(lbRequests.Items[lbRequests.SelectedIndex]);
                            lbReqDetail.Items.Add("---");
                            for (int i = 0; i < reqLines.Count(); i++)
                            {
                                lbReqDetail.Items.Add(reqLines[i]);
                            }
                        }
                        break;
                    default:
                        lbReqDetail.Items.Add(lbRequests.Items[lbRequests.SelectedIndex].ToString());
                        break;
                }
            }
            catch(Exception ex) 
            {
                // Cleared again so that lines added before the failure do not stay next to the
                // error message.
                lbReqDetail.Items.Clear();
                lbReqDetail.Items.Add("Impossibile caricare i dati della richiesta selezionata. (" + ex.Message + ")"); 
            }
        }
    }
}
