namespace Garverio.Mobile.ClientApp
{
    partial class LoginForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoginForm));
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lblUser = new System.Windows.Forms.Label();
            this.lblPass = new System.Windows.Forms.Label();
            this.cmbUser = new System.Windows.Forms.ComboBox();
            this.cmbDest = new System.Windows.Forms.ComboBox();
            this.lblDest = new System.Windows.Forms.Label();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.pnlInfo = new System.Windows.Forms.Panel();
            this.lblProgDesc = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnLogin = new Garverio.Mobile.UserInterface.ImageButton(this.components);
            this.btnCancel = new Garverio.Mobile.UserInterface.ImageButton(this.components);
            this.ipnlVersion = new Garverio.Mobile.UserInterface.ImagePanel(this.components);
            this.pbLogo = new System.Windows.Forms.PictureBox();
            this.imgLogoBox = new System.Windows.Forms.PictureBox();
            this.btnKB1 = new Garverio.Mobile.UserInterface.ImageButton(this.components);
            this.btnKB6 = new Garverio.Mobile.UserInterface.ImageButton(this.components);
            this.btnKB7 = new Garverio.Mobile.UserInterface.ImageButton(this.components);
            this.btnKB2 = new Garverio.Mobile.UserInterface.ImageButton(this.components);
            this.btnKB8 = new Garverio.Mobile.UserInterface.ImageButton(this.components);
            this.btnKB3 = new Garverio.Mobile.UserInterface.ImageButton(this.components);
            this.btnKB9 = new Garverio.Mobile.UserInterface.ImageButton(this.components);
            this.btnKB4 = new Garverio.Mobile.UserInterface.ImageButton(this.components);
            this.btnKB0 = new Garverio.Mobile.UserInterface.ImageButton(this.components);
            this.btnKB5 = new Garverio.Mobile.UserInterface.ImageButton(this.components);
            this.btnClearPassword = new Garverio.Mobile.UserInterface.ImageButton(this.components);
            this.btnSelectUser = new Garverio.Mobile.UserInterface.ImageButton(this.components);
            this.lbxUsers = new System.Windows.Forms.ListBox();
            this.pnlInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtPassword
            // 
            this.txtPassword.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.txtPassword.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.txtPassword.Location = new System.Drawing.Point(292, 134);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(89, 29);
            this.txtPassword.TabIndex = 1;
            this.txtPassword.GotFocus += new System.EventHandler(this.txtPassword_GotFocus);
            this.txtPassword.LostFocus += new System.EventHandler(this.txtPassword_LostFocus);
            // 
            // lblUser
            // 
            this.lblUser.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblUser.BackColor = System.Drawing.Color.Black;
            this.lblUser.ForeColor = System.Drawing.Color.White;
            this.lblUser.Location = new System.Drawing.Point(223, 111);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new System.Drawing.Size(63, 20);
            this.lblUser.Text = "Utente";
            // 
            // lblPass
            // 
            this.lblPass.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblPass.BackColor = System.Drawing.Color.Black;
            this.lblPass.ForeColor = System.Drawing.Color.White;
            this.lblPass.Location = new System.Drawing.Point(223, 143);
            this.lblPass.Name = "lblPass";
            this.lblPass.Size = new System.Drawing.Size(63, 20);
            this.lblPass.Text = "Password";
            // 
            // cmbUser
            // 
            this.cmbUser.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cmbUser.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.cmbUser.Location = new System.Drawing.Point(292, 102);
            this.cmbUser.Name = "cmbUser";
            this.cmbUser.Size = new System.Drawing.Size(123, 29);
            this.cmbUser.TabIndex = 0;
            this.cmbUser.SelectedIndexChanged += new System.EventHandler(this.cmbUser_SelectedIndexChanged);
            // 
            // cmbDest
            // 
            this.cmbDest.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cmbDest.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDest.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.cmbDest.Location = new System.Drawing.Point(292, 165);
            this.cmbDest.Name = "cmbDest";
            this.cmbDest.Size = new System.Drawing.Size(123, 29);
            this.cmbDest.TabIndex = 3;
            // 
            // lblDest
            // 
            this.lblDest.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblDest.BackColor = System.Drawing.Color.Black;
            this.lblDest.ForeColor = System.Drawing.Color.White;
            this.lblDest.Location = new System.Drawing.Point(223, 172);
            this.lblDest.Name = "lblDest";
            this.lblDest.Size = new System.Drawing.Size(71, 22);
            this.lblDest.Text = "Stampa su";
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new System.Drawing.Point(24, 25);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(52, 52);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pictureBox2.BackColor = System.Drawing.Color.Black;
            this.pictureBox2.Location = new System.Drawing.Point(214, 92);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(210, 233);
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
            // pnlInfo
            // 
            this.pnlInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlInfo.BackColor = System.Drawing.Color.Black;
            this.pnlInfo.Controls.Add(this.lblProgDesc);
            this.pnlInfo.Controls.Add(this.label1);
            this.pnlInfo.Location = new System.Drawing.Point(82, 25);
            this.pnlInfo.Name = "pnlInfo";
            this.pnlInfo.Size = new System.Drawing.Size(531, 52);
            // 
            // lblProgDesc
            // 
            this.lblProgDesc.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lblProgDesc.ForeColor = System.Drawing.Color.White;
            this.lblProgDesc.Location = new System.Drawing.Point(28, 6);
            this.lblProgDesc.Name = "lblProgDesc";
            this.lblProgDesc.Size = new System.Drawing.Size(100, 20);
            this.lblProgDesc.Text = "LaserMobile";
            // 
            // label1
            // 
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(28, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 20);
            this.label1.Text = "Login";
            // 
            // btnLogin
            // 
            this.btnLogin.Alignment = System.Drawing.StringAlignment.Center;
            this.btnLogin.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnLogin.BackColor = System.Drawing.Color.Black;
            this.btnLogin.BackgroundColor = System.Drawing.Color.Black;
            this.btnLogin.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnLogin.BackgroundImage")));
            this.btnLogin.BackgroundImageDown = ((System.Drawing.Image)(resources.GetObject("btnLogin.BackgroundImageDown")));
            this.btnLogin.BackgroundMode = Garverio.Mobile.UserInterface.BackgroundMode.Stretch;
            this.btnLogin.BorderColor = System.Drawing.Color.Black;
            this.btnLogin.BorderWidth = 1;
            this.btnLogin.ForeColor = System.Drawing.Color.White;
            this.btnLogin.ForegroundColor = System.Drawing.Color.White;
            this.btnLogin.Glyph = ((System.Drawing.Image)(resources.GetObject("btnLogin.Glyph")));
            this.btnLogin.LineAlignment = System.Drawing.StringAlignment.Center;
            this.btnLogin.Location = new System.Drawing.Point(232, 268);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new System.Drawing.Size(86, 50);
            this.btnLogin.TabIndex = 14;
            this.btnLogin.Text = "Login";
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Alignment = System.Drawing.StringAlignment.Center;
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnCancel.BackColor = System.Drawing.Color.Black;
            this.btnCancel.BackgroundColor = System.Drawing.Color.Black;
            this.btnCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCancel.BackgroundImage")));
            this.btnCancel.BackgroundImageDown = ((System.Drawing.Image)(resources.GetObject("btnCancel.BackgroundImageDown")));
            this.btnCancel.BackgroundMode = Garverio.Mobile.UserInterface.BackgroundMode.Stretch;
            this.btnCancel.BorderColor = System.Drawing.Color.Black;
            this.btnCancel.BorderWidth = 1;
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.ForegroundColor = System.Drawing.Color.White;
            this.btnCancel.Glyph = ((System.Drawing.Image)(resources.GetObject("btnCancel.Glyph")));
            this.btnCancel.LineAlignment = System.Drawing.StringAlignment.Center;
            this.btnCancel.Location = new System.Drawing.Point(322, 268);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(86, 50);
            this.btnCancel.TabIndex = 15;
            this.btnCancel.Text = "Annulla";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // ipnlVersion
            // 
            this.ipnlVersion.Alignment = System.Drawing.StringAlignment.Center;
            this.ipnlVersion.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.ipnlVersion.BackColor = System.Drawing.Color.Black;
            this.ipnlVersion.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ipnlVersion.BackgroundImage")));
            this.ipnlVersion.LineAlignment = System.Drawing.StringAlignment.Near;
            this.ipnlVersion.Location = new System.Drawing.Point(352, 340);
            this.ipnlVersion.Name = "ipnlVersion";
            this.ipnlVersion.PanelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.ipnlVersion.PanelForeColor = System.Drawing.Color.White;
            this.ipnlVersion.PanelText = "";
            this.ipnlVersion.Size = new System.Drawing.Size(63, 51);
            // 
            // pbLogo
            // 
            this.pbLogo.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pbLogo.Image = ((System.Drawing.Image)(resources.GetObject("pbLogo.Image")));
            this.pbLogo.Location = new System.Drawing.Point(223, 340);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new System.Drawing.Size(125, 51);
            this.pbLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // imgLogoBox
            // 
            this.imgLogoBox.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.imgLogoBox.Image = ((System.Drawing.Image)(resources.GetObject("imgLogoBox.Image")));
            this.imgLogoBox.Location = new System.Drawing.Point(214, 331);
            this.imgLogoBox.Name = "imgLogoBox";
            this.imgLogoBox.Size = new System.Drawing.Size(210, 70);
            this.imgLogoBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // btnKB1
            // 
            this.btnKB1.Alignment = System.Drawing.StringAlignment.Center;
            this.btnKB1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnKB1.BackColor = System.Drawing.Color.Black;
            this.btnKB1.BackgroundColor = System.Drawing.Color.Black;
            this.btnKB1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnKB1.BackgroundImage")));
            this.btnKB1.BackgroundImageDown = ((System.Drawing.Image)(resources.GetObject("btnKB1.BackgroundImageDown")));
            this.btnKB1.BackgroundMode = Garverio.Mobile.UserInterface.BackgroundMode.Stretch;
            this.btnKB1.BorderColor = System.Drawing.Color.Black;
            this.btnKB1.BorderWidth = 1;
            this.btnKB1.ForeColor = System.Drawing.Color.White;
            this.btnKB1.ForegroundColor = System.Drawing.Color.White;
            this.btnKB1.Glyph = ((System.Drawing.Image)(resources.GetObject("btnKB1.Glyph")));
            this.btnKB1.LineAlignment = System.Drawing.StringAlignment.Center;
            this.btnKB1.Location = new System.Drawing.Point(232, 199);
            this.btnKB1.Name = "btnKB1";
            this.btnKB1.Size = new System.Drawing.Size(36, 32);
            this.btnKB1.TabIndex = 4;
            this.btnKB1.Tag = "1";
            this.btnKB1.Text = "1";
            this.btnKB1.Click += new System.EventHandler(this.btnKBClick);
            // 
            // btnKB6
            // 
            this.btnKB6.Alignment = System.Drawing.StringAlignment.Center;
            this.btnKB6.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnKB6.BackColor = System.Drawing.Color.Black;
            this.btnKB6.BackgroundColor = System.Drawing.Color.Black;
            this.btnKB6.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnKB6.BackgroundImage")));
            this.btnKB6.BackgroundImageDown = ((System.Drawing.Image)(resources.GetObject("btnKB6.BackgroundImageDown")));
            this.btnKB6.BackgroundMode = Garverio.Mobile.UserInterface.BackgroundMode.Stretch;
            this.btnKB6.BorderColor = System.Drawing.Color.Black;
            this.btnKB6.BorderWidth = 1;
            this.btnKB6.ForeColor = System.Drawing.Color.White;
            this.btnKB6.ForegroundColor = System.Drawing.Color.White;
            this.btnKB6.Glyph = ((System.Drawing.Image)(resources.GetObject("btnKB6.Glyph")));
            this.btnKB6.LineAlignment = System.Drawing.StringAlignment.Center;
            this.btnKB6.Location = new System.Drawing.Point(232, 230);
            this.btnKB6.Name = "btnKB6";
            this.btnKB6.Size = new System.Drawing.Size(36, 32);
            this.btnKB6.TabIndex = 9;
            this.btnKB6.Tag = "6";
            this.btnKB6.Text = "6";
            this.btnKB6.Click += new System.EventHandler(this.btnKBClick);
            // 
            // btnKB7
            // 
            this.btnKB7.Alignment = System.Drawing.StringAlignment.Center;
            this.btnKB7.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnKB7.BackColor = System.Drawing.Color.Black;
            this.btnKB7.BackgroundColor = System.Drawing.Color.Black;
            this.btnKB7.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnKB7.BackgroundImage")));
            this.btnKB7.BackgroundImageDown = ((System.Drawing.Image)(resources.GetObject("btnKB7.BackgroundImageDown")));
            this.btnKB7.BackgroundMode = Garverio.Mobile.UserInterface.BackgroundMode.Stretch;
            this.btnKB7.BorderColor = System.Drawing.Color.Black;
            this.btnKB7.BorderWidth = 1;
            this.btnKB7.ForeColor = System.Drawing.Color.White;
            this.btnKB7.ForegroundColor = System.Drawing.Color.White;
            this.btnKB7.Glyph = ((System.Drawing.Image)(resources.GetObject("btnKB7.Glyph")));
            this.btnKB7.LineAlignment = System.Drawing.StringAlignment.Center;
            this.btnKB7.Location = new System.Drawing.Point(267, 230);
            this.btnKB7.Name = "btnKB7";
            this.btnKB7.Size = new System.Drawing.Size(36, 32);
            this.btnKB7.TabIndex = 10;
            this.btnKB7.Tag = "7";
            this.btnKB7.Text = "7";
            this.btnKB7.Click += new System.EventHandler(this.btnKBClick);
            // 
            // btnKB2
            // 
            this.btnKB2.Alignment = System.Drawing.StringAlignment.Center;
            this.btnKB2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnKB2.BackColor = System.Drawing.Color.Black;
            this.btnKB2.BackgroundColor = System.Drawing.Color.Black;
            this.btnKB2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnKB2.BackgroundImage")));
            this.btnKB2.BackgroundImageDown = ((System.Drawing.Image)(resources.GetObject("btnKB2.BackgroundImageDown")));
            this.btnKB2.BackgroundMode = Garverio.Mobile.UserInterface.BackgroundMode.Stretch;
            this.btnKB2.BorderColor = System.Drawing.Color.Black;
            this.btnKB2.BorderWidth = 1;
            this.btnKB2.ForeColor = System.Drawing.Color.White;
            this.btnKB2.ForegroundColor = System.Drawing.Color.White;
            this.btnKB2.Glyph = ((System.Drawing.Image)(resources.GetObject("btnKB2.Glyph")));
            this.btnKB2.LineAlignment = System.Drawing.StringAlignment.Center;
            this.btnKB2.Location = new System.Drawing.Point(267, 199);
            this.btnKB2.Name = "btnKB2";
            this.btnKB2.Size = new System.Drawing.Size(36, 32);
            this.btnKB2.TabIndex = 5;
            this.btnKB2.Tag = "2";
            this.btnKB2.Text = "2";
            this.btnKB2.Click += new System.EventHandler(this.btnKBClick);
            // 
            // btnKB8
            // 
            this.btnKB8.Alignment = System.Drawing.StringAlignment.Center;
            this.btnKB8.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnKB8.BackColor = System.Drawing.Color.Black;
            this.btnKB8.BackgroundColor = System.Drawing.Color.Black;
            this.btnKB8.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnKB8.BackgroundImage")));
            this.btnKB8.BackgroundImageDown = ((System.Drawing.Image)(resources.GetObject("btnKB8.BackgroundImageDown")));
            this.btnKB8.BackgroundMode = Garverio.Mobile.UserInterface.BackgroundMode.Stretch;
            this.btnKB8.BorderColor = System.Drawing.Color.Black;
            this.btnKB8.BorderWidth = 1;
            this.btnKB8.ForeColor = System.Drawing.Color.White;
            this.btnKB8.ForegroundColor = System.Drawing.Color.White;
            this.btnKB8.Glyph = ((System.Drawing.Image)(resources.GetObject("btnKB8.Glyph")));
            this.btnKB8.LineAlignment = System.Drawing.StringAlignment.Center;
            this.btnKB8.Location = new System.Drawing.Point(302, 230);
            this.btnKB8.Name = "btnKB8";
            this.btnKB8.Size = new System.Drawing.Size(36, 32);
            this.btnKB8.TabIndex = 11;
            this.btnKB8.Tag = "8";
            this.btnKB8.Text = "8";
            this.btnKB8.Click += new System.EventHandler(this.btnKBClick);
            // 
            // btnKB3
            // 
            this.btnKB3.Alignment = System.Drawing.StringAlignment.Center;
            this.btnKB3.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnKB3.BackColor = System.Drawing.Color.Black;
            this.btnKB3.BackgroundColor = System.Drawing.Color.Black;
            this.btnKB3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnKB3.BackgroundImage")));
            this.btnKB3.BackgroundImageDown = ((System.Drawing.Image)(resources.GetObject("btnKB3.BackgroundImageDown")));
            this.btnKB3.BackgroundMode = Garverio.Mobile.UserInterface.BackgroundMode.Stretch;
            this.btnKB3.BorderColor = System.Drawing.Color.Black;
            this.btnKB3.BorderWidth = 1;
            this.btnKB3.ForeColor = System.Drawing.Color.White;
            this.btnKB3.ForegroundColor = System.Drawing.Color.White;
            this.btnKB3.Glyph = ((System.Drawing.Image)(resources.GetObject("btnKB3.Glyph")));
            this.btnKB3.LineAlignment = System.Drawing.StringAlignment.Center;
            this.btnKB3.Location = new System.Drawing.Point(302, 199);
            this.btnKB3.Name = "btnKB3";
            this.btnKB3.Size = new System.Drawing.Size(36, 32);
            this.btnKB3.TabIndex = 6;
            this.btnKB3.Tag = "3";
            this.btnKB3.Text = "3";
            this.btnKB3.Click += new System.EventHandler(this.btnKBClick);
            // 
            // btnKB9
            // 
            this.btnKB9.Alignment = System.Drawing.StringAlignment.Center;
            this.btnKB9.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnKB9.BackColor = System.Drawing.Color.Black;
            this.btnKB9.BackgroundColor = System.Drawing.Color.Black;
            this.btnKB9.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnKB9.BackgroundImage")));
            this.btnKB9.BackgroundImageDown = ((System.Drawing.Image)(resources.GetObject("btnKB9.BackgroundImageDown")));
            this.btnKB9.BackgroundMode = Garverio.Mobile.UserInterface.BackgroundMode.Stretch;
            this.btnKB9.BorderColor = System.Drawing.Color.Black;
            this.btnKB9.BorderWidth = 1;
            this.btnKB9.ForeColor = System.Drawing.Color.White;
            this.btnKB9.ForegroundColor = System.Drawing.Color.White;
            this.btnKB9.Glyph = ((System.Drawing.Image)(resources.GetObject("btnKB9.Glyph")));
            this.btnKB9.LineAlignment = System.Drawing.StringAlignment.Center;
            this.btnKB9.Location = new System.Drawing.Point(337, 230);
            this.btnKB9.Name = "btnKB9";
            this.btnKB9.Size = new System.Drawing.Size(36, 32);
            this.btnKB9.TabIndex = 12;
            this.btnKB9.Tag = "9";
            this.btnKB9.Text = "9";
            this.btnKB9.Click += new System.EventHandler(this.btnKBClick);
            // 
            // btnKB4
            // 
            this.btnKB4.Alignment = System.Drawing.StringAlignment.Center;
            this.btnKB4.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnKB4.BackColor = System.Drawing.Color.Black;
            this.btnKB4.BackgroundColor = System.Drawing.Color.Black;
            this.btnKB4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnKB4.BackgroundImage")));
            this.btnKB4.BackgroundImageDown = ((System.Drawing.Image)(resources.GetObject("btnKB4.BackgroundImageDown")));
            this.btnKB4.BackgroundMode = Garverio.Mobile.UserInterface.BackgroundMode.Stretch;
            this.btnKB4.BorderColor = System.Drawing.Color.Black;
            this.btnKB4.BorderWidth = 1;
            this.btnKB4.ForeColor = System.Drawing.Color.White;
            this.btnKB4.ForegroundColor = System.Drawing.Color.White;
            this.btnKB4.Glyph = ((System.Drawing.Image)(resources.GetObject("btnKB4.Glyph")));
            this.btnKB4.LineAlignment = System.Drawing.StringAlignment.Center;
            this.btnKB4.Location = new System.Drawing.Point(337, 199);
            this.btnKB4.Name = "btnKB4";
            this.btnKB4.Size = new System.Drawing.Size(36, 32);
            this.btnKB4.TabIndex = 7;
            this.btnKB4.Tag = "4";
            this.btnKB4.Text = "4";
            this.btnKB4.Click += new System.EventHandler(this.btnKBClick);
            // 
            // btnKB0
            // 
            this.btnKB0.Alignment = System.Drawing.StringAlignment.Center;
            this.btnKB0.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnKB0.BackColor = System.Drawing.Color.Black;
            this.btnKB0.BackgroundColor = System.Drawing.Color.Black;
            this.btnKB0.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnKB0.BackgroundImage")));
            this.btnKB0.BackgroundImageDown = ((System.Drawing.Image)(resources.GetObject("btnKB0.BackgroundImageDown")));
            this.btnKB0.BackgroundMode = Garverio.Mobile.UserInterface.BackgroundMode.Stretch;
            this.btnKB0.BorderColor = System.Drawing.Color.Black;
            this.btnKB0.BorderWidth = 1;
            this.btnKB0.ForeColor = System.Drawing.Color.White;
            this.btnKB0.ForegroundColor = System.Drawing.Color.White;
            this.btnKB0.Glyph = ((System.Drawing.Image)(resources.GetObject("btnKB0.Glyph")));
            this.btnKB0.LineAlignment = System.Drawing.StringAlignment.Center;
            this.btnKB0.Location = new System.Drawing.Point(372, 230);
            this.btnKB0.Name = "btnKB0";
            this.btnKB0.Size = new System.Drawing.Size(36, 32);
            this.btnKB0.TabIndex = 13;
            this.btnKB0.Tag = "0";
            this.btnKB0.Text = "0";
            this.btnKB0.Click += new System.EventHandler(this.btnKBClick);
            // 
            // btnKB5
            // 
            this.btnKB5.Alignment = System.Drawing.StringAlignment.Center;
            this.btnKB5.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnKB5.BackColor = System.Drawing.Color.Black;
            this.btnKB5.BackgroundColor = System.Drawing.Color.Black;
            this.btnKB5.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnKB5.BackgroundImage")));
            this.btnKB5.BackgroundImageDown = ((System.Drawing.Image)(resources.GetObject("btnKB5.BackgroundImageDown")));
            this.btnKB5.BackgroundMode = Garverio.Mobile.UserInterface.BackgroundMode.Stretch;
            this.btnKB5.BorderColor = System.Drawing.Color.Black;
            this.btnKB5.BorderWidth = 1;
            this.btnKB5.ForeColor = System.Drawing.Color.White;
            this.btnKB5.ForegroundColor = System.Drawing.Color.White;
            this.btnKB5.Glyph = ((System.Drawing.Image)(resources.GetObject("btnKB5.Glyph")));
            this.btnKB5.LineAlignment = System.Drawing.StringAlignment.Center;
            this.btnKB5.Location = new System.Drawing.Point(372, 199);
            this.btnKB5.Name = "btnKB5";
            this.btnKB5.Size = new System.Drawing.Size(36, 32);
            this.btnKB5.TabIndex = 8;
            this.btnKB5.Tag = "5";
            this.btnKB5.Text = "5";
            this.btnKB5.Click += new System.EventHandler(this.btnKBClick);
            // 
            // btnClearPassword
            // 
            this.btnClearPassword.Alignment = System.Drawing.StringAlignment.Center;
            this.btnClearPassword.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnClearPassword.BackColor = System.Drawing.Color.Black;
            this.btnClearPassword.BackgroundColor = System.Drawing.Color.Black;
            this.btnClearPassword.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnClearPassword.BackgroundImage")));
            this.btnClearPassword.BackgroundImageDown = ((System.Drawing.Image)(resources.GetObject("btnClearPassword.BackgroundImageDown")));
            this.btnClearPassword.BackgroundMode = Garverio.Mobile.UserInterface.BackgroundMode.Stretch;
            this.btnClearPassword.BorderColor = System.Drawing.Color.Black;
            this.btnClearPassword.BorderWidth = 1;
            this.btnClearPassword.ForeColor = System.Drawing.Color.White;
            this.btnClearPassword.ForegroundColor = System.Drawing.Color.White;
            this.btnClearPassword.Glyph = ((System.Drawing.Image)(resources.GetObject("btnClearPassword.Glyph")));
            this.btnClearPassword.LineAlignment = System.Drawing.StringAlignment.Center;
            this.btnClearPassword.Location = new System.Drawing.Point(379, 134);
            this.btnClearPassword.Name = "btnClearPassword";
            this.btnClearPassword.Size = new System.Drawing.Size(36, 29);
            this.btnClearPassword.TabIndex = 2;
            this.btnClearPassword.Text = "X";
            this.btnClearPassword.Click += new System.EventHandler(this.btnClearPassword_Click);
            // 
            // btnSelectUser
            // 
            this.btnSelectUser.Alignment = System.Drawing.StringAlignment.Center;
            this.btnSelectUser.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnSelectUser.BackColor = System.Drawing.Color.Black;
            this.btnSelectUser.BackgroundColor = System.Drawing.Color.Black;
            this.btnSelectUser.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSelectUser.BackgroundImage")));
            this.btnSelectUser.BackgroundImageDown = ((System.Drawing.Image)(resources.GetObject("btnSelectUser.BackgroundImageDown")));
            this.btnSelectUser.BackgroundMode = Garverio.Mobile.UserInterface.BackgroundMode.Stretch;
            this.btnSelectUser.BorderColor = System.Drawing.Color.Black;
            this.btnSelectUser.BorderWidth = 1;
            this.btnSelectUser.ForeColor = System.Drawing.Color.White;
            this.btnSelectUser.ForegroundColor = System.Drawing.Color.White;
            this.btnSelectUser.Glyph = ((System.Drawing.Image)(resources.GetObject("btnSelectUser.Glyph")));
            this.btnSelectUser.LineAlignment = System.Drawing.StringAlignment.Center;
            this.btnSelectUser.Location = new System.Drawing.Point(292, 102);
            this.btnSelectUser.Name = "btnSelectUser";
            this.btnSelectUser.Size = new System.Drawing.Size(123, 29);
            this.btnSelectUser.TabIndex = 25;
            this.btnSelectUser.Text = "...";
            this.btnSelectUser.Click += new System.EventHandler(this.btnSelectUser_Click);
            // 
            // lbxUsers
            // 
            this.lbxUsers.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.lbxUsers.Location = new System.Drawing.Point(414, 134);
            this.lbxUsers.Name = "lbxUsers";
            this.lbxUsers.Size = new System.Drawing.Size(123, 117);
            this.lbxUsers.TabIndex = 26;
            this.lbxUsers.SelectedIndexChanged += new System.EventHandler(this.lbxUsers_SelectedIndexChanged);
            // 
            // LoginForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.Controls.Add(this.lbxUsers);
            this.Controls.Add(this.btnSelectUser);
            this.Controls.Add(this.btnClearPassword);
            this.Controls.Add(this.btnKB0);
            this.Controls.Add(this.btnKB5);
            this.Controls.Add(this.btnKB9);
            this.Controls.Add(this.btnKB4);
            this.Controls.Add(this.btnKB8);
            this.Controls.Add(this.btnKB3);
            this.Controls.Add(this.btnKB7);
            this.Controls.Add(this.btnKB2);
            this.Controls.Add(this.btnKB6);
            this.Controls.Add(this.btnKB1);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.cmbDest);
            this.Controls.Add(this.ipnlVersion);
            this.Controls.Add(this.pbLogo);
            this.Controls.Add(this.imgLogoBox);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnLogin);
            this.Controls.Add(this.pnlInfo);
            this.Controls.Add(this.lblDest);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.cmbUser);
            this.Controls.Add(this.lblPass);
            this.Controls.Add(this.lblUser);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pictureBox4);
            this.Controls.Add(this.pictureBox1);
            this.Name = "LoginForm";
            this.Text = "LoginForm";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.pnlInfo.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Label lblUser;
        private System.Windows.Forms.Label lblPass;
        private System.Windows.Forms.ComboBox cmbUser;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.ComboBox cmbDest;
        private System.Windows.Forms.Label lblDest;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.Panel pnlInfo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblProgDesc;
        private Garverio.Mobile.UserInterface.ImageButton btnLogin;
        private Garverio.Mobile.UserInterface.ImageButton btnCancel;
        private Garverio.Mobile.UserInterface.ImagePanel ipnlVersion;
        private System.Windows.Forms.PictureBox pbLogo;
        private System.Windows.Forms.PictureBox imgLogoBox;
        private Garverio.Mobile.UserInterface.ImageButton btnKB1;
        private Garverio.Mobile.UserInterface.ImageButton btnKB6;
        private Garverio.Mobile.UserInterface.ImageButton btnKB7;
        private Garverio.Mobile.UserInterface.ImageButton btnKB2;
        private Garverio.Mobile.UserInterface.ImageButton btnKB8;
        private Garverio.Mobile.UserInterface.ImageButton btnKB3;
        private Garverio.Mobile.UserInterface.ImageButton btnKB9;
        private Garverio.Mobile.UserInterface.ImageButton btnKB4;
        private Garverio.Mobile.UserInterface.ImageButton btnKB0;
        private Garverio.Mobile.UserInterface.ImageButton btnKB5;
        private Garverio.Mobile.UserInterface.ImageButton btnClearPassword;
        private Garverio.Mobile.UserInterface.ImageButton btnSelectUser;
        private System.Windows.Forms.ListBox lbxUsers;
    }
}
