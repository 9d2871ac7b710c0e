using Garverio.Mobile.UserInterface;
namespace Garverio.Mobile.ClientApp
{
    partial class PrintForm
    {
        /// <summary>
        /// Variabile di progettazione necessaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Pulisci le risorse in uso.
        /// </summary>
        /// <param name="disposing">ha valore true se le risorse gestite devono essere eliminate, false in caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Codice generato da Progettazione Windows Form

        /// <summary>
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrintForm));
            this.pnlTop = new System.Windows.Forms.Panel();
            this.ipnlTitle = new Garverio.Mobile.UserInterface.ImagePanel(this.components);
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.pbBottom = new System.Windows.Forms.PictureBox();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.btnConfirm = new Garverio.Mobile.UserInterface.ImageButton(this.components);
            this.pbWorkspace = new System.Windows.Forms.PictureBox();
            this.btnCancel = new Garverio.Mobile.UserInterface.ImageButton(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblBillRef = new System.Windows.Forms.Label();
            this.cmbBillRef = new System.Windows.Forms.ComboBox();
            this.lblEcrHostDest = new System.Windows.Forms.Label();
            this.cmbEcrHostDest = new System.Windows.Forms.ComboBox();
            this.rbSC = new System.Windows.Forms.RadioButton();
            this.rbRF = new System.Windows.Forms.RadioButton();
            this.rbPR = new System.Windows.Forms.RadioButton();
            this.rbPC = new System.Windows.Forms.RadioButton();
            this.lblInfo = new System.Windows.Forms.Label();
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
            // btnConfirm
            // 
            this.btnConfirm.Alignment = System.Drawing.StringAlignment.Center;
            this.btnConfirm.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnConfirm.BackColor = System.Drawing.Color.Black;
            this.btnConfirm.BackgroundColor = System.Drawing.Color.Black;
            this.btnConfirm.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnConfirm.BackgroundImage")));
            this.btnConfirm.BackgroundImageDown = ((System.Drawing.Image)(resources.GetObject("btnConfirm.BackgroundImageDown")));
            this.btnConfirm.BackgroundMode = Garverio.Mobile.UserInterface.BackgroundMode.StretchImage;
            this.btnConfirm.BorderColor = System.Drawing.Color.Black;
            this.btnConfirm.BorderWidth = 1;
            this.btnConfirm.ForeColor = System.Drawing.Color.White;
            this.btnConfirm.ForegroundColor = System.Drawing.Color.White;
            this.btnConfirm.Glyph = ((System.Drawing.Image)(resources.GetObject("btnConfirm.Glyph")));
            this.btnConfirm.LineAlignment = System.Drawing.StringAlignment.Center;
            this.btnConfirm.Location = new System.Drawing.Point(202, 158);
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
            // btnCancel
            // 
            this.btnCancel.Alignment = System.Drawing.StringAlignment.Center;
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnCancel.BackColor = System.Drawing.Color.Black;
            this.btnCancel.BackgroundColor = System.Drawing.Color.Black;
            this.btnCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCancel.BackgroundImage")));
            this.btnCancel.BackgroundImageDown = ((System.Drawing.Image)(resources.GetObject("btnCancel.BackgroundImageDown")));
            this.btnCancel.BackgroundMode = Garverio.Mobile.UserInterface.BackgroundMode.StretchImage;
            this.btnCancel.BorderColor = System.Drawing.Color.Black;
            this.btnCancel.BorderWidth = 1;
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.ForegroundColor = System.Drawing.Color.White;
            this.btnCancel.Glyph = ((System.Drawing.Image)(resources.GetObject("btnCancel.Glyph")));
            this.btnCancel.LineAlignment = System.Drawing.StringAlignment.Center;
            this.btnCancel.Location = new System.Drawing.Point(360, 158);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(73, 50);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "Annulla";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // panel1
            // 
            this.panel1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.panel1.BackColor = System.Drawing.Color.Black;
            this.panel1.Controls.Add(this.lblBillRef);
            this.panel1.Controls.Add(this.cmbBillRef);
            this.panel1.Controls.Add(this.lblEcrHostDest);
            this.panel1.Controls.Add(this.cmbEcrHostDest);
            this.panel1.Controls.Add(this.rbSC);
            this.panel1.Controls.Add(this.rbRF);
            this.panel1.Controls.Add(this.rbPR);
            this.panel1.Controls.Add(this.rbPC);
            this.panel1.Controls.Add(this.lblInfo);
            this.panel1.Location = new System.Drawing.Point(202, 6);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(234, 146);
            // 
            // lblBillRef
            // 
            this.lblBillRef.ForeColor = System.Drawing.Color.White;
            this.lblBillRef.Location = new System.Drawing.Point(3, 73);
            this.lblBillRef.Name = "lblBillRef";
            this.lblBillRef.Size = new System.Drawing.Size(91, 20);
            this.lblBillRef.Text = "Rif.Conto";
            // 
            // cmbBillRef
            // 
            this.cmbBillRef.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.cmbBillRef.Location = new System.Drawing.Point(100, 73);
            this.cmbBillRef.Name = "cmbBillRef";
            this.cmbBillRef.Size = new System.Drawing.Size(131, 29);
            this.cmbBillRef.TabIndex = 9;
            // 
            // lblEcrHostDest
            // 
            this.lblEcrHostDest.ForeColor = System.Drawing.Color.White;
            this.lblEcrHostDest.Location = new System.Drawing.Point(3, 106);
            this.lblEcrHostDest.Name = "lblEcrHostDest";
            this.lblEcrHostDest.Size = new System.Drawing.Size(91, 20);
            this.lblEcrHostDest.Text = "Dest.ECRHost";
            // 
            // cmbEcrHostDest
            // 
            this.cmbEcrHostDest.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.cmbEcrHostDest.Location = new System.Drawing.Point(100, 106);
            this.cmbEcrHostDest.Name = "cmbEcrHostDest";
            this.cmbEcrHostDest.Size = new System.Drawing.Size(131, 29);
            this.cmbEcrHostDest.TabIndex = 6;
            // 
            // rbSC
            // 
            this.rbSC.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.rbSC.ForeColor = System.Drawing.Color.White;
            this.rbSC.Location = new System.Drawing.Point(122, 46);
            this.rbSC.Name = "rbSC";
            this.rbSC.Size = new System.Drawing.Size(109, 20);
            this.rbSC.TabIndex = 4;
            this.rbSC.Text = "Scontrino";
            // 
            // rbRF
            // 
            this.rbRF.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.rbRF.ForeColor = System.Drawing.Color.White;
            this.rbRF.Location = new System.Drawing.Point(122, 20);
            this.rbRF.Name = "rbRF";
            this.rbRF.Size = new System.Drawing.Size(99, 20);
            this.rbRF.TabIndex = 3;
            this.rbRF.Text = "Ricevuta";
            // 
            // rbPR
            // 
            this.rbPR.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.rbPR.ForeColor = System.Drawing.Color.White;
            this.rbPR.Location = new System.Drawing.Point(8, 46);
            this.rbPR.Name = "rbPR";
            this.rbPR.Size = new System.Drawing.Size(108, 20);
            this.rbPR.TabIndex = 2;
            this.rbPR.Text = "Proforma";
            // 
            // rbPC
            // 
            this.rbPC.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.rbPC.ForeColor = System.Drawing.Color.White;
            this.rbPC.Location = new System.Drawing.Point(8, 20);
            this.rbPC.Name = "rbPC";
            this.rbPC.Size = new System.Drawing.Size(108, 20);
            this.rbPC.TabIndex = 1;
            this.rbPC.Text = "Preconto";
            // 
            // lblInfo
            // 
            this.lblInfo.ForeColor = System.Drawing.Color.White;
            this.lblInfo.Location = new System.Drawing.Point(3, 0);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(228, 50);
            this.lblInfo.Text = "Selezione stampa";
            // 
            // PrintForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlTop);
            this.Name = "PrintForm";
            this.Text = "PrintForm";
            this.pnlTop.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlTop;
        private Garverio.Mobile.UserInterface.ImagePanel ipnlTitle;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.PictureBox pbBottom;
        private System.Windows.Forms.Panel pnlMain;
        private Garverio.Mobile.UserInterface.ImageButton btnCancel;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblInfo;
        private Garverio.Mobile.UserInterface.ImageButton btnConfirm;
        private System.Windows.Forms.PictureBox pbWorkspace;
        private System.Windows.Forms.RadioButton rbPR;
        private System.Windows.Forms.RadioButton rbPC;
        private System.Windows.Forms.RadioButton rbSC;
        private System.Windows.Forms.RadioButton rbRF;
        private System.Windows.Forms.Label lblEcrHostDest;
        private System.Windows.Forms.ComboBox cmbEcrHostDest;
        private System.Windows.Forms.Label lblBillRef;
        private System.Windows.Forms.ComboBox cmbBillRef;
    }
}
