namespace HotelMobile
{
    partial class HotelMobile
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel pnlInfo;
        private System.Windows.Forms.Label lblProgDesc;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox pictureBox4;
        private Garverio.Mobile.UserInterface.ImagePanel ipnlInfo;
        private Garverio.Mobile.UserInterface.ImageButton btnQuit;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox5;
        private Garverio.Mobile.UserInterface.ImagePanel ipnlVersion;
        private Garverio.Mobile.UserInterface.ImagePanel imagePanel1;
        private System.Windows.Forms.Label lblInfo;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HotelMobile));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pnlInfo = new System.Windows.Forms.Panel();
            this.lblProgDesc = new System.Windows.Forms.Label();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.ipnlVersion = new Garverio.Mobile.UserInterface.ImagePanel(this.components);
            this.btnQuit = new Garverio.Mobile.UserInterface.ImageButton(this.components);
            this.ipnlInfo = new Garverio.Mobile.UserInterface.ImagePanel(this.components);
            this.imagePanel1 = new Garverio.Mobile.UserInterface.ImagePanel(this.components);
            this.lblInfo = new System.Windows.Forms.Label();
            this.pnlInfo.SuspendLayout();
            this.ipnlInfo.SuspendLayout();
            this.imagePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(638, 455);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // pnlInfo
            // 
            this.pnlInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlInfo.BackColor = System.Drawing.Color.Black;
            this.pnlInfo.Controls.Add(this.lblProgDesc);
            this.pnlInfo.Location = new System.Drawing.Point(82, 25);
            this.pnlInfo.Name = "pnlInfo";
            this.pnlInfo.Size = new System.Drawing.Size(534, 52);
            // 
            // lblProgDesc
            // 
            this.lblProgDesc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblProgDesc.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lblProgDesc.ForeColor = System.Drawing.Color.White;
            this.lblProgDesc.Location = new System.Drawing.Point(23, 16);
            this.lblProgDesc.Name = "lblProgDesc";
            this.lblProgDesc.Size = new System.Drawing.Size(498, 20);
            this.lblProgDesc.Text = "LaserMobile";
            this.lblProgDesc.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new System.Drawing.Point(24, 25);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(52, 52);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // pictureBox4
            // 
            this.pictureBox4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
            this.pictureBox4.Location = new System.Drawing.Point(16, 16);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(608, 70);
            this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(214, 237);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(210, 70);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // pictureBox5
            // 
            this.pictureBox5.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pictureBox5.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox5.Image")));
            this.pictureBox5.Location = new System.Drawing.Point(223, 246);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(125, 51);
            this.pictureBox5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // ipnlVersion
            // 
            this.ipnlVersion.Alignment = System.Drawing.StringAlignment.Center;
            this.ipnlVersion.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.ipnlVersion.BackColor = System.Drawing.Color.Black;
            this.ipnlVersion.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ipnlVersion.BackgroundImage")));
            this.ipnlVersion.LineAlignment = System.Drawing.StringAlignment.Near;
            this.ipnlVersion.Location = new System.Drawing.Point(352, 246);
            this.ipnlVersion.Name = "ipnlVersion";
            this.ipnlVersion.PanelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.ipnlVersion.PanelForeColor = System.Drawing.Color.White;
            this.ipnlVersion.PanelText = "";
            this.ipnlVersion.Size = new System.Drawing.Size(63, 51);
            // 
            // btnQuit
            // 
            this.btnQuit.Alignment = System.Drawing.StringAlignment.Center;
            this.btnQuit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnQuit.BackColor = System.Drawing.Color.Black;
            this.btnQuit.BackgroundColor = System.Drawing.Color.Black;
            this.btnQuit.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnQuit.BackgroundImage")));
            this.btnQuit.BackgroundImageDown = ((System.Drawing.Image)(resources.GetObject("btnQuit.BackgroundImageDown")));
            this.btnQuit.BackgroundMode = Garverio.Mobile.UserInterface.BackgroundMode.OverlappedImage;
            this.btnQuit.BorderColor = System.Drawing.Color.Black;
            this.btnQuit.BorderWidth = 1;
            this.btnQuit.ForeColor = System.Drawing.Color.White;
            this.btnQuit.ForegroundColor = System.Drawing.Color.White;
            this.btnQuit.Glyph = ((System.Drawing.Image)(resources.GetObject("btnQuit.Glyph")));
            this.btnQuit.LineAlignment = System.Drawing.StringAlignment.Center;
            this.btnQuit.Location = new System.Drawing.Point(536, 184);
            this.btnQuit.Name = "btnQuit";
            this.btnQuit.Size = new System.Drawing.Size(88, 50);
            this.btnQuit.TabIndex = 17;
            this.btnQuit.Text = "Esci";
            this.btnQuit.Click += new System.EventHandler(this.btnQuit_Click);
            // 
            // ipnlInfo
            // 
            this.ipnlInfo.Alignment = System.Drawing.StringAlignment.Center;
            this.ipnlInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ipnlInfo.BackColor = System.Drawing.Color.Black;
            this.ipnlInfo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ipnlInfo.BackgroundImage")));
            this.ipnlInfo.Controls.Add(this.imagePanel1);
            this.ipnlInfo.LineAlignment = System.Drawing.StringAlignment.Near;
            this.ipnlInfo.Location = new System.Drawing.Point(16, 92);
            this.ipnlInfo.Name = "ipnlInfo";
            this.ipnlInfo.PanelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.ipnlInfo.PanelForeColor = System.Drawing.Color.White;
            this.ipnlInfo.PanelText = "";
            this.ipnlInfo.Size = new System.Drawing.Size(608, 86);
            // 
            // imagePanel1
            // 
            this.imagePanel1.Alignment = System.Drawing.StringAlignment.Center;
            this.imagePanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.imagePanel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("imagePanel1.BackgroundImage")));
            this.imagePanel1.Controls.Add(this.lblInfo);
            this.imagePanel1.LineAlignment = System.Drawing.StringAlignment.Near;
            this.imagePanel1.Location = new System.Drawing.Point(8, 35);
            this.imagePanel1.Name = "imagePanel1";
            this.imagePanel1.PanelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.imagePanel1.PanelForeColor = System.Drawing.Color.White;
            this.imagePanel1.PanelText = "";
            this.imagePanel1.Size = new System.Drawing.Size(592, 26);
            // 
            // lblInfo
            // 
            this.lblInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblInfo.BackColor = System.Drawing.Color.Black;
            this.lblInfo.ForeColor = System.Drawing.Color.Lime;
            this.lblInfo.Location = new System.Drawing.Point(5, 4);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(584, 17);
            this.lblInfo.Text = "-";
            this.lblInfo.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // HotelMobile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.Controls.Add(this.ipnlVersion);
            this.Controls.Add(this.pictureBox5);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.btnQuit);
            this.Controls.Add(this.ipnlInfo);
            this.Controls.Add(this.pnlInfo);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.pictureBox4);
            this.Controls.Add(this.pictureBox1);
            this.Name = "HotelMobile";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.HotelMobileForm_Closing);
            this.pnlInfo.ResumeLayout(false);
            this.ipnlInfo.ResumeLayout(false);
            this.imagePanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
