namespace Garverio.Mobile.ClientApp
{
    partial class OrdersForm
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OrdersForm));
            this.pnlContainer = new System.Windows.Forms.Panel();
            this.pnlWorkspace = new System.Windows.Forms.Panel();
            this.pnlGridButtons = new Garverio.Mobile.UserInterface.ImagePanel(this.components);
            this.pnlOrdersFormControls = new Garverio.Mobile.UserInterface.ImagePanel(this.components);
            this.btnCtrlsCancel = new Garverio.Mobile.UserInterface.ImageButton(this.components);
            this.btnCtrlsD = new Garverio.Mobile.UserInterface.ImageButton(this.components);
            this.btnCtrlsAS = new Garverio.Mobile.UserInterface.ImageButton(this.components);
            this.btnCtrlsConfirm = new Garverio.Mobile.UserInterface.ImageButton(this.components);
            this.btnCtrlsNoPrint = new Garverio.Mobile.UserInterface.ImageButton(this.components);
            this.btnCtrlsCurSeq = new Garverio.Mobile.UserInterface.ImageButton(this.components);
            this.btnCtrls0 = new Garverio.Mobile.UserInterface.ImageButton(this.components);
            this.btnCtrls9 = new Garverio.Mobile.UserInterface.ImageButton(this.components);
            this.btnCtrls8 = new Garverio.Mobile.UserInterface.ImageButton(this.components);
            this.btnCtrls7 = new Garverio.Mobile.UserInterface.ImageButton(this.components);
            this.btnCtrls6 = new Garverio.Mobile.UserInterface.ImageButton(this.components);
            this.btnCtrlsSeq = new Garverio.Mobile.UserInterface.ImageButton(this.components);
            this.btnCtrls5 = new Garverio.Mobile.UserInterface.ImageButton(this.components);
            this.btnCtrls4 = new Garverio.Mobile.UserInterface.ImageButton(this.components);
            this.btnCtrls3 = new Garverio.Mobile.UserInterface.ImageButton(this.components);
            this.btnCtrls2 = new Garverio.Mobile.UserInterface.ImageButton(this.components);
            this.btnCtrls1 = new Garverio.Mobile.UserInterface.ImageButton(this.components);
            this.pnlGridControls = new Garverio.Mobile.UserInterface.ImagePanel(this.components);
            this.btnGridVar = new Garverio.Mobile.UserInterface.ImageButton(this.components);
            this.btnGridCategory = new Garverio.Mobile.UserInterface.ImageButton(this.components);
            this.btnGridOptions = new Garverio.Mobile.UserInterface.ImageButton(this.components);
            this.btnGridToggle = new Garverio.Mobile.UserInterface.ImageButton(this.components);
            this.btnGridPriorCategory = new Garverio.Mobile.UserInterface.ImageButton(this.components);
            this.btnGridFavourites = new Garverio.Mobile.UserInterface.ImageButton(this.components);
            this.pnlBillRef = new System.Windows.Forms.Panel();
            this.cmbBillRef = new System.Windows.Forms.ComboBox();
            this.btnInfoBillRef = new Garverio.Mobile.UserInterface.ImageButton(this.components);
            this.btnAddBillRef = new Garverio.Mobile.UserInterface.ImageButton(this.components);
            this.pnlBillRefTitle = new Garverio.Mobile.UserInterface.ImagePanel(this.components);
            this.pnlLastSelectedPlate = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.txtLastSelectedPlate = new System.Windows.Forms.TextBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.pnlLastSelectedPlateTitle = new Garverio.Mobile.UserInterface.ImagePanel(this.components);
            this.pnlPlates = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tvPlates = new Garverio.Mobile.UserInterface.EnhancedTreeView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnSearch = new Garverio.Mobile.UserInterface.ImageButton(this.components);
            this.btnPlatesFontUp = new Garverio.Mobile.UserInterface.ImageButton(this.components);
            this.btnPlatesFontDown = new Garverio.Mobile.UserInterface.ImageButton(this.components);
            this.btnPlatesCollapse = new Garverio.Mobile.UserInterface.ImageButton(this.components);
            this.pnlPlatesTitle = new Garverio.Mobile.UserInterface.ImagePanel(this.components);
            this.pnlVariations = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.lbVariations = new System.Windows.Forms.ListBox();
            this.pnlVariationsContainer = new Garverio.Mobile.UserInterface.ImagePanel(this.components);
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnSearchVar = new Garverio.Mobile.UserInterface.ImageButton(this.components);
            this.btnToggleVar = new Garverio.Mobile.UserInterface.ImageButton(this.components);
            this.btnVarFontUp = new Garverio.Mobile.UserInterface.ImageButton(this.components);
            this.btnVarFontDown = new Garverio.Mobile.UserInterface.ImageButton(this.components);
            this.pnlVariationsTitle = new Garverio.Mobile.UserInterface.ImagePanel(this.components);
            this.pnlMenu = new System.Windows.Forms.Panel();
            this.btnNoPrint = new System.Windows.Forms.Button();
            this.txtLastNumSel = new System.Windows.Forms.TextBox();
            this.btn5 = new System.Windows.Forms.Button();
            this.btn2 = new System.Windows.Forms.Button();
            this.btn1 = new System.Windows.Forms.Button();
            this.btn4 = new System.Windows.Forms.Button();
            this.btn3 = new System.Windows.Forms.Button();
            this.btn0 = new System.Windows.Forms.Button();
            this.btn7 = new System.Windows.Forms.Button();
            this.btn6 = new System.Windows.Forms.Button();
            this.btn9 = new System.Windows.Forms.Button();
            this.btn8 = new System.Windows.Forms.Button();
            this.btnVarMinus = new System.Windows.Forms.Button();
            this.btnVarPlus = new System.Windows.Forms.Button();
            this.btnDel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnNo = new System.Windows.Forms.Button();
            this.btnAS = new System.Windows.Forms.Button();
            this.btnCurSeq = new System.Windows.Forms.Button();
            this.btnSeq = new System.Windows.Forms.Button();
            this.btnDesc = new System.Windows.Forms.Button();
            this.btnN = new System.Windows.Forms.Button();
            this.btnAmountDown = new System.Windows.Forms.Button();
            this.btnAmountUp = new System.Windows.Forms.Button();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pnlPlateCode = new System.Windows.Forms.Panel();
            this.pnlTxtPlateCode = new System.Windows.Forms.Panel();
            this.btnSendPlateCode = new Garverio.Mobile.UserInterface.ImageButton(this.components);
            this.txtPlateCode = new System.Windows.Forms.TextBox();
            this.panel7 = new System.Windows.Forms.Panel();
            this.pnlPlateCodeTitle = new Garverio.Mobile.UserInterface.ImagePanel(this.components);
            this.pnlOrdersList = new System.Windows.Forms.Panel();
            this.grdOrders = new System.Windows.Forms.DataGrid();
            this.pbBackground = new System.Windows.Forms.PictureBox();
            this.pnlTop = new Garverio.Mobile.UserInterface.ImagePanel(this.components);
            this.pnlBottom = new Garverio.Mobile.UserInterface.ImagePanel(this.components);
            this.ipnlNetworkLed = new Garverio.Mobile.UserInterface.ImagePanel(this.components);
            this.ipnlInfo = new Garverio.Mobile.UserInterface.ImagePanel(this.components);
            this.ipnlConnLed = new Garverio.Mobile.UserInterface.ImagePanel(this.components);
            this.btnMsg = new Garverio.Mobile.UserInterface.ImageButton(this.components);
            this.btnView = new Garverio.Mobile.UserInterface.ImageButton(this.components);
            this.ipnlBatteryLed = new Garverio.Mobile.UserInterface.ImagePanel(this.components);
            this.btnSummary = new Garverio.Mobile.UserInterface.ImageButton(this.components);
            this.btnFunctions = new Garverio.Mobile.UserInterface.ImageButton(this.components);
            this.btnPrint = new Garverio.Mobile.UserInterface.ImageButton(this.components);
            this.imgListPlates = new System.Windows.Forms.ImageList();
            this.mnuPrint = new System.Windows.Forms.ContextMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.mnuView = new System.Windows.Forms.ContextMenu();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.mnuFunctions = new System.Windows.Forms.ContextMenu();
            this.mnuSummary = new System.Windows.Forms.ContextMenu();
            this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.pnlContainer.SuspendLayout();
            this.pnlWorkspace.SuspendLayout();
            this.pnlOrdersFormControls.SuspendLayout();
            this.pnlGridControls.SuspendLayout();
            this.pnlBillRef.SuspendLayout();
            this.pnlLastSelectedPlate.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel5.SuspendLayout();
            this.pnlPlates.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pnlVariations.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.pnlMenu.SuspendLayout();
            this.pnlPlateCode.SuspendLayout();
            this.pnlTxtPlateCode.SuspendLayout();
            this.panel7.SuspendLayout();
            this.pnlOrdersList.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContainer
            // 
            this.pnlContainer.Controls.Add(this.pnlWorkspace);
            this.pnlContainer.Controls.Add(this.pnlTop);
            this.pnlContainer.Controls.Add(this.pnlBottom);
            this.pnlContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContainer.Location = new System.Drawing.Point(0, 0);
            this.pnlContainer.Name = "pnlContainer";
            this.pnlContainer.Size = new System.Drawing.Size(638, 455);
            // 
            // pnlWorkspace
            // 
            this.pnlWorkspace.BackColor = System.Drawing.Color.Transparent;
            this.pnlWorkspace.Controls.Add(this.pnlGridButtons);
            this.pnlWorkspace.Controls.Add(this.pnlOrdersFormControls);
            this.pnlWorkspace.Controls.Add(this.pnlGridControls);
            this.pnlWorkspace.Controls.Add(this.pnlBillRef);
            this.pnlWorkspace.Controls.Add(this.pnlLastSelectedPlate);
            this.pnlWorkspace.Controls.Add(this.pnlPlates);
            this.pnlWorkspace.Controls.Add(this.pnlVariations);
            this.pnlWorkspace.Controls.Add(this.pnlMenu);
            this.pnlWorkspace.Controls.Add(this.pnlPlateCode);
            this.pnlWorkspace.Controls.Add(this.pnlOrdersList);
            this.pnlWorkspace.Controls.Add(this.pbBackground);
            this.pnlWorkspace.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlWorkspace.Location = new System.Drawing.Point(0, 24);
            this.pnlWorkspace.Name = "pnlWorkspace";
            this.pnlWorkspace.Size = new System.Drawing.Size(638, 404);
            // 
            // pnlGridButtons
            // 
            this.pnlGridButtons.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlGridButtons.AutoScroll = true;
            this.pnlGridButtons.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlGridButtons.BackgroundImage")));
            this.pnlGridButtons.LineAlignment = System.Drawing.StringAlignment.Near;
            this.pnlGridButtons.Location = new System.Drawing.Point(322, 166);
            this.pnlGridButtons.Name = "pnlGridButtons";
            this.pnlGridButtons.PanelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.pnlGridButtons.PanelForeColor = System.Drawing.Color.White;
            this.pnlGridButtons.PanelText = "";
            this.pnlGridButtons.Size = new System.Drawing.Size(229, 147);
            // 
            // pnlOrdersFormControls
            // 
            this.pnlOrdersFormControls.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlOrdersFormControls.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlOrdersFormControls.BackgroundImage")));
            this.pnlOrdersFormControls.Controls.Add(this.btnCtrlsCancel);
            this.pnlOrdersFormControls.Controls.Add(this.btnCtrlsD);
            this.pnlOrdersFormControls.Controls.Add(this.btnCtrlsAS);
            this.pnlOrdersFormControls.Controls.Add(this.btnCtrlsConfirm);
            this.pnlOrdersFormControls.Controls.Add(this.btnCtrlsNoPrint);
            this.pnlOrdersFormControls.Controls.Add(this.btnCtrlsCurSeq);
            this.pnlOrdersFormControls.Controls.Add(this.btnCtrls0);
            this.pnlOrdersFormControls.Controls.Add(this.btnCtrls9);
            this.pnlOrdersFormControls.Controls.Add(this.btnCtrls8);
            this.pnlOrdersFormControls.Controls.Add(this.btnCtrls7);
            this.pnlOrdersFormControls.Controls.Add(this.btnCtrls6);
            this.pnlOrdersFormControls.Controls.Add(this.btnCtrlsSeq);
            this.pnlOrdersFormControls.Controls.Add(this.btnCtrls5);
            this.pnlOrdersFormControls.Controls.Add(this.btnCtrls4);
            this.pnlOrdersFormControls.Controls.Add(this.btnCtrls3);
            this.pnlOrdersFormControls.Controls.Add(this.btnCtrls2);
            this.pnlOrdersFormControls.Controls.Add(this.btnCtrls1);
            this.pnlOrdersFormControls.LineAlignment = System.Drawing.StringAlignment.Near;
            this.pnlOrdersFormControls.Location = new System.Drawing.Point(322, 331);
            this.pnlOrdersFormControls.Name = "pnlOrdersFormControls";
            this.pnlOrdersFormControls.PanelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.pnlOrdersFormControls.PanelForeColor = System.Drawing.Color.White;
            this.pnlOrdersFormControls.PanelText = "";
            this.pnlOrdersFormControls.Size = new System.Drawing.Size(231, 40);
            // 
            // btnCtrlsCancel
            // 
            this.btnCtrlsCancel.Alignment = System.Drawing.StringAlignment.Center;
            this.btnCtrlsCancel.BackgroundColor = System.Drawing.Color.LightGray;
            this.btnCtrlsCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCtrlsCancel.BackgroundImage")));
            this.btnCtrlsCancel.BackgroundImageDown = ((System.Drawing.Image)(resources.GetObject("btnCtrlsCancel.BackgroundImageDown")));
            this.btnCtrlsCancel.BackgroundMode = Garverio.Mobile.UserInterface.BackgroundMode.Color;
            this.btnCtrlsCancel.BorderColor = System.Drawing.Color.Black;
            this.btnCtrlsCancel.BorderWidth = 1;
            this.btnCtrlsCancel.ForeColor = System.Drawing.Color.White;
            this.btnCtrlsCancel.ForegroundColor = System.Drawing.Color.White;
            this.btnCtrlsCancel.Glyph = ((System.Drawing.Image)(resources.GetObject("btnCtrlsCancel.Glyph")));
            this.btnCtrlsCancel.LineAlignment = System.Drawing.StringAlignment.Center;
            this.btnCtrlsCancel.Location = new System.Drawing.Point(191, 0);
            this.btnCtrlsCancel.Name = "btnCtrlsCancel";
            this.btnCtrlsCancel.Size = new System.Drawing.Size(40, 40);
            this.btnCtrlsCancel.TabIndex = 14;
            this.btnCtrlsCancel.Click += new System.EventHandler(this.btnNo_Click);
            // 
            // btnCtrlsD
            // 
            this.btnCtrlsD.Alignment = System.Drawing.StringAlignment.Center;
            this.btnCtrlsD.BackgroundColor = System.Drawing.Color.LightGray;
            this.btnCtrlsD.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCtrlsD.BackgroundImage")));
            this.btnCtrlsD.BackgroundImageDown = ((System.Drawing.Image)(resources.GetObject("btnCtrlsD.BackgroundImageDown")));
            this.btnCtrlsD.BackgroundMode = Garverio.Mobile.UserInterface.BackgroundMode.Color;
            this.btnCtrlsD.BorderColor = System.Drawing.Color.Black;
            this.btnCtrlsD.BorderWidth = 1;
            this.btnCtrlsD.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            this.btnCtrlsD.ForeColor = System.Drawing.Color.Khaki;
            this.btnCtrlsD.ForegroundColor = System.Drawing.Color.Khaki;
            this.btnCtrlsD.Glyph = ((System.Drawing.Image)(resources.GetObject("btnCtrlsD.Glyph")));
            this.btnCtrlsD.LineAlignment = System.Drawing.StringAlignment.Center;
            this.btnCtrlsD.Location = new System.Drawing.Point(179, 16);
            this.btnCtrlsD.Name = "btnCtrlsD";
            this.btnCtrlsD.Size = new System.Drawing.Size(26, 17);
            this.btnCtrlsD.TabIndex = 13;
            this.btnCtrlsD.Text = "D";
            this.btnCtrlsD.Click += new System.EventHandler(this.btnDesc_Click);
            // 
            // btnCtrlsAS
            // 
            this.btnCtrlsAS.Alignment = System.Drawing.StringAlignment.Center;
            this.btnCtrlsAS.BackgroundColor = System.Drawing.Color.LightGray;
            this.btnCtrlsAS.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCtrlsAS.BackgroundImage")));
            this.btnCtrlsAS.BackgroundImageDown = ((System.Drawing.Image)(resources.GetObject("btnCtrlsAS.BackgroundImageDown")));
            this.btnCtrlsAS.BackgroundMode = Garverio.Mobile.UserInterface.BackgroundMode.Color;
            this.btnCtrlsAS.BorderColor = System.Drawing.Color.Black;
            this.btnCtrlsAS.BorderWidth = 1;
            this.btnCtrlsAS.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            this.btnCtrlsAS.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.btnCtrlsAS.ForegroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.btnCtrlsAS.Glyph = ((System.Drawing.Image)(resources.GetObject("btnCtrlsAS.Glyph")));
            this.btnCtrlsAS.LineAlignment = System.Drawing.StringAlignment.Center;
            this.btnCtrlsAS.Location = new System.Drawing.Point(179, -1);
            this.btnCtrlsAS.Name = "btnCtrlsAS";
            this.btnCtrlsAS.Size = new System.Drawing.Size(26, 17);
            this.btnCtrlsAS.TabIndex = 12;
            this.btnCtrlsAS.Text = "AS";
            this.btnCtrlsAS.Click += new System.EventHandler(this.btnAS_Click);
            // 
            // btnCtrlsConfirm
            // 
            this.btnCtrlsConfirm.Alignment = System.Drawing.StringAlignment.Center;
            this.btnCtrlsConfirm.BackgroundColor = System.Drawing.Color.LightGray;
            this.btnCtrlsConfirm.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCtrlsConfirm.BackgroundImage")));
            this.btnCtrlsConfirm.BackgroundImageDown = ((System.Drawing.Image)(resources.GetObject("btnCtrlsConfirm.BackgroundImageDown")));
            this.btnCtrlsConfirm.BackgroundMode = Garverio.Mobile.UserInterface.BackgroundMode.Color;
            this.btnCtrlsConfirm.BorderColor = System.Drawing.Color.Black;
            this.btnCtrlsConfirm.BorderWidth = 1;
            this.btnCtrlsConfirm.ForeColor = System.Drawing.Color.White;
            this.btnCtrlsConfirm.ForegroundColor = System.Drawing.Color.White;
            this.btnCtrlsConfirm.Glyph = ((System.Drawing.Image)(resources.GetObject("btnCtrlsConfirm.Glyph")));
            this.btnCtrlsConfirm.LineAlignment = System.Drawing.StringAlignment.Center;
            this.btnCtrlsConfirm.Location = new System.Drawing.Point(0, 0);
            this.btnCtrlsConfirm.Name = "btnCtrlsConfirm";
            this.btnCtrlsConfirm.Size = new System.Drawing.Size(40, 40);
            this.btnCtrlsConfirm.TabIndex = 3;
            this.btnCtrlsConfirm.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCtrlsNoPrint
            // 
            this.btnCtrlsNoPrint.Alignment = System.Drawing.StringAlignment.Center;
            this.btnCtrlsNoPrint.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnCtrlsNoPrint.BackgroundColor = System.Drawing.Color.LightGray;
            this.btnCtrlsNoPrint.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCtrlsNoPrint.BackgroundImage")));
            this.btnCtrlsNoPrint.BackgroundImageDown = ((System.Drawing.Image)(resources.GetObject("btnCtrlsNoPrint.BackgroundImageDown")));
            this.btnCtrlsNoPrint.BackgroundMode = Garverio.Mobile.UserInterface.BackgroundMode.Color;
            this.btnCtrlsNoPrint.BorderColor = System.Drawing.Color.Black;
            this.btnCtrlsNoPrint.BorderWidth = 1;
            this.btnCtrlsNoPrint.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            this.btnCtrlsNoPrint.ForeColor = System.Drawing.Color.White;
            this.btnCtrlsNoPrint.ForegroundColor = System.Drawing.Color.White;
            this.btnCtrlsNoPrint.Glyph = ((System.Drawing.Image)(resources.GetObject("btnCtrlsNoPrint.Glyph")));
            this.btnCtrlsNoPrint.LineAlignment = System.Drawing.StringAlignment.Center;
            this.btnCtrlsNoPrint.Location = new System.Drawing.Point(131, -2);
            this.btnCtrlsNoPrint.Name = "btnCtrlsNoPrint";
            this.btnCtrlsNoPrint.Size = new System.Drawing.Size(30, 36);
            this.btnCtrlsNoPrint.TabIndex = 19;
            this.btnCtrlsNoPrint.Text = "NS";
            this.btnCtrlsNoPrint.Click += new System.EventHandler(this.btnNoPrint_Click);
            // 
            // btnCtrlsCurSeq
            // 
            this.btnCtrlsCurSeq.Alignment = System.Drawing.StringAlignment.Center;
            this.btnCtrlsCurSeq.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnCtrlsCurSeq.BackgroundColor = System.Drawing.Color.LightGray;
            this.btnCtrlsCurSeq.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCtrlsCurSeq.BackgroundImage")));
            this.btnCtrlsCurSeq.BackgroundImageDown = ((System.Drawing.Image)(resources.GetObject("btnCtrlsCurSeq.BackgroundImageDown")));
            this.btnCtrlsCurSeq.BackgroundMode = Garverio.Mobile.UserInterface.BackgroundMode.Color;
            this.btnCtrlsCurSeq.BorderColor = System.Drawing.Color.Black;
            this.btnCtrlsCurSeq.BorderWidth = 1;
            this.btnCtrlsCurSeq.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            this.btnCtrlsCurSeq.ForeColor = System.Drawing.Color.Pink;
            this.btnCtrlsCurSeq.ForegroundColor = System.Drawing.Color.Pink;
            this.btnCtrlsCurSeq.Glyph = ((System.Drawing.Image)(resources.GetObject("btnCtrlsCurSeq.Glyph")));
            this.btnCtrlsCurSeq.LineAlignment = System.Drawing.StringAlignment.Center;
            this.btnCtrlsCurSeq.Location = new System.Drawing.Point(161, 16);
            this.btnCtrlsCurSeq.Name = "btnCtrlsCurSeq";
            this.btnCtrlsCurSeq.Size = new System.Drawing.Size(18, 17);
            this.btnCtrlsCurSeq.TabIndex = 11;
            this.btnCtrlsCurSeq.Text = "0";
            this.btnCtrlsCurSeq.Click += new System.EventHandler(this.btnCurSeq_Click);
            // 
            // btnCtrls0
            // 
            this.btnCtrls0.Alignment = System.Drawing.StringAlignment.Center;
            this.btnCtrls0.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnCtrls0.BackgroundColor = System.Drawing.Color.LightGray;
            this.btnCtrls0.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCtrls0.BackgroundImage")));
            this.btnCtrls0.BackgroundImageDown = ((System.Drawing.Image)(resources.GetObject("btnCtrls0.BackgroundImageDown")));
            this.btnCtrls0.BackgroundMode = Garverio.Mobile.UserInterface.BackgroundMode.Color;
            this.btnCtrls0.BorderColor = System.Drawing.Color.Black;
            this.btnCtrls0.BorderWidth = 1;
            this.btnCtrls0.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            this.btnCtrls0.ForeColor = System.Drawing.Color.White;
            this.btnCtrls0.ForegroundColor = System.Drawing.Color.White;
            this.btnCtrls0.Glyph = ((System.Drawing.Image)(resources.GetObject("btnCtrls0.Glyph")));
            this.btnCtrls0.LineAlignment = System.Drawing.StringAlignment.Center;
            this.btnCtrls0.Location = new System.Drawing.Point(107, 16);
            this.btnCtrls0.Name = "btnCtrls0";
            this.btnCtrls0.Size = new System.Drawing.Size(18, 17);
            this.btnCtrls0.TabIndex = 16;
            this.btnCtrls0.Tag = "0";
            this.btnCtrls0.Text = "0";
            this.btnCtrls0.Click += new System.EventHandler(this.btnNumbers_Click);
            // 
            // btnCtrls9
            // 
            this.btnCtrls9.Alignment = System.Drawing.StringAlignment.Center;
            this.btnCtrls9.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnCtrls9.BackgroundColor = System.Drawing.Color.LightGray;
            this.btnCtrls9.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCtrls9.BackgroundImage")));
            this.btnCtrls9.BackgroundImageDown = ((System.Drawing.Image)(resources.GetObject("btnCtrls9.BackgroundImageDown")));
            this.btnCtrls9.BackgroundMode = Garverio.Mobile.UserInterface.BackgroundMode.Color;
            this.btnCtrls9.BorderColor = System.Drawing.Color.Black;
            this.btnCtrls9.BorderWidth = 1;
            this.btnCtrls9.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            this.btnCtrls9.ForeColor = System.Drawing.Color.White;
            this.btnCtrls9.ForegroundColor = System.Drawing.Color.White;
            this.btnCtrls9.Glyph = ((System.Drawing.Image)(resources.GetObject("btnCtrls9.Glyph")));
            this.btnCtrls9.LineAlignment = System.Drawing.StringAlignment.Center;
            this.btnCtrls9.Location = new System.Drawing.Point(89, 16);
            this.btnCtrls9.Name = "btnCtrls9";
            this.btnCtrls9.Size = new System.Drawing.Size(18, 17);
            this.btnCtrls9.TabIndex = 15;
            this.btnCtrls9.Tag = "9";
            this.btnCtrls9.Text = "9";
            this.btnCtrls9.Click += new System.EventHandler(this.btnNumbers_Click);
            // 
            // btnCtrls8
            // 
            this.btnCtrls8.Alignment = System.Drawing.StringAlignment.Center;
            this.btnCtrls8.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnCtrls8.BackgroundColor = System.Drawing.Color.LightGray;
            this.btnCtrls8.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCtrls8.BackgroundImage")));
            this.btnCtrls8.BackgroundImageDown = ((System.Drawing.Image)(resources.GetObject("btnCtrls8.BackgroundImageDown")));
            this.btnCtrls8.BackgroundMode = Garverio.Mobile.UserInterface.BackgroundMode.Color;
            this.btnCtrls8.BorderColor = System.Drawing.Color.Black;
            this.btnCtrls8.BorderWidth = 1;
            this.btnCtrls8.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            this.btnCtrls8.ForeColor = System.Drawing.Color.White;
            this.btnCtrls8.ForegroundColor = System.Drawing.Color.White;
            this.btnCtrls8.Glyph = ((System.Drawing.Image)(resources.GetObject("btnCtrls8.Glyph")));
            this.btnCtrls8.LineAlignment = System.Drawing.StringAlignment.Center;
            this.btnCtrls8.Location = new System.Drawing.Point(71, 16);
            this.btnCtrls8.Name = "btnCtrls8";
            this.btnCtrls8.Size = new System.Drawing.Size(18, 17);
            this.btnCtrls8.TabIndex = 14;
            this.btnCtrls8.Tag = "8";
            this.btnCtrls8.Text = "8";
            this.btnCtrls8.Click += new System.EventHandler(this.btnNumbers_Click);
            // 
            // btnCtrls7
            // 
            this.btnCtrls7.Alignment = System.Drawing.StringAlignment.Center;
            this.btnCtrls7.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnCtrls7.BackgroundColor = System.Drawing.Color.LightGray;
            this.btnCtrls7.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCtrls7.BackgroundImage")));
            this.btnCtrls7.BackgroundImageDown = ((System.Drawing.Image)(resources.GetObject("btnCtrls7.BackgroundImageDown")));
            this.btnCtrls7.BackgroundMode = Garverio.Mobile.UserInterface.BackgroundMode.Color;
            this.btnCtrls7.BorderColor = System.Drawing.Color.Black;
            this.btnCtrls7.BorderWidth = 1;
            this.btnCtrls7.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            this.btnCtrls7.ForeColor = System.Drawing.Color.White;
            this.btnCtrls7.ForegroundColor = System.Drawing.Color.White;
            this.btnCtrls7.Glyph = ((System.Drawing.Image)(resources.GetObject("btnCtrls7.Glyph")));
            this.btnCtrls7.LineAlignment = System.Drawing.StringAlignment.Center;
            this.btnCtrls7.Location = new System.Drawing.Point(53, 16);
            this.btnCtrls7.Name = "btnCtrls7";
            this.btnCtrls7.Size = new System.Drawing.Size(18, 17);
            this.btnCtrls7.TabIndex = 13;
            this.btnCtrls7.Tag = "7";
            this.btnCtrls7.Text = "7";
            this.btnCtrls7.Click += new System.EventHandler(this.btnNumbers_Click);
            // 
            // btnCtrls6
            // 
            this.btnCtrls6.Alignment = System.Drawing.StringAlignment.Center;
            this.btnCtrls6.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnCtrls6.BackgroundColor = System.Drawing.Color.LightGray;
            this.btnCtrls6.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCtrls6.BackgroundImage")));
            this.btnCtrls6.BackgroundImageDown = ((System.Drawing.Image)(resources.GetObject("btnCtrls6.BackgroundImageDown")));
            this.btnCtrls6.BackgroundMode = Garverio.Mobile.UserInterface.BackgroundMode.Color;
            this.btnCtrls6.BorderColor = System.Drawing.Color.Black;
            this.btnCtrls6.BorderWidth = 1;
            this.btnCtrls6.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            this.btnCtrls6.ForeColor = System.Drawing.Color.White;
            this.btnCtrls6.ForegroundColor = System.Drawing.Color.White;
            this.btnCtrls6.Glyph = ((System.Drawing.Image)(resources.GetObject("btnCtrls6.Glyph")));
            this.btnCtrls6.LineAlignment = System.Drawing.StringAlignment.Center;
            this.btnCtrls6.Location = new System.Drawing.Point(35, 16);
            this.btnCtrls6.Name = "btnCtrls6";
            this.btnCtrls6.Size = new System.Drawing.Size(18, 17);
            this.btnCtrls6.TabIndex = 12;
            this.btnCtrls6.Tag = "6";
            this.btnCtrls6.Text = "6";
            this.btnCtrls6.Click += new System.EventHandler(this.btnNumbers_Click);
            // 
            // btnCtrlsSeq
            // 
            this.btnCtrlsSeq.Alignment = System.Drawing.StringAlignment.Center;
            this.btnCtrlsSeq.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnCtrlsSeq.BackgroundColor = System.Drawing.Color.LightGray;
            this.btnCtrlsSeq.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCtrlsSeq.BackgroundImage")));
            this.btnCtrlsSeq.BackgroundImageDown = ((System.Drawing.Image)(resources.GetObject("btnCtrlsSeq.BackgroundImageDown")));
            this.btnCtrlsSeq.BackgroundMode = Garverio.Mobile.UserInterface.BackgroundMode.Color;
            this.btnCtrlsSeq.BorderColor = System.Drawing.Color.Black;
            this.btnCtrlsSeq.BorderWidth = 1;
            this.btnCtrlsSeq.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            this.btnCtrlsSeq.ForeColor = System.Drawing.Color.Aqua;
            this.btnCtrlsSeq.ForegroundColor = System.Drawing.Color.Aqua;
            this.btnCtrlsSeq.Glyph = ((System.Drawing.Image)(resources.GetObject("btnCtrlsSeq.Glyph")));
            this.btnCtrlsSeq.LineAlignment = System.Drawing.StringAlignment.Center;
            this.btnCtrlsSeq.Location = new System.Drawing.Point(161, -1);
            this.btnCtrlsSeq.Name = "btnCtrlsSeq";
            this.btnCtrlsSeq.Size = new System.Drawing.Size(18, 17);
            this.btnCtrlsSeq.TabIndex = 10;
            this.btnCtrlsSeq.Text = "S";
            this.btnCtrlsSeq.Click += new System.EventHandler(this.btnSeq_Click);
            // 
            // btnCtrls5
            // 
            this.btnCtrls5.Alignment = System.Drawing.StringAlignment.Center;
            this.btnCtrls5.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnCtrls5.BackgroundColor = System.Drawing.Color.LightGray;
            this.btnCtrls5.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCtrls5.BackgroundImage")));
            this.btnCtrls5.BackgroundImageDown = ((System.Drawing.Image)(resources.GetObject("btnCtrls5.BackgroundImageDown")));
            this.btnCtrls5.BackgroundMode = Garverio.Mobile.UserInterface.BackgroundMode.Color;
            this.btnCtrls5.BorderColor = System.Drawing.Color.Black;
            this.btnCtrls5.BorderWidth = 1;
            this.btnCtrls5.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            this.btnCtrls5.ForeColor = System.Drawing.Color.White;
            this.btnCtrls5.ForegroundColor = System.Drawing.Color.White;
            this.btnCtrls5.Glyph = ((System.Drawing.Image)(resources.GetObject("btnCtrls5.Glyph")));
            this.btnCtrls5.LineAlignment = System.Drawing.StringAlignment.Center;
            this.btnCtrls5.Location = new System.Drawing.Point(107, -1);
            this.btnCtrls5.Name = "btnCtrls5";
            this.btnCtrls5.Size = new System.Drawing.Size(18, 17);
            this.btnCtrls5.TabIndex = 8;
            this.btnCtrls5.Tag = "5";
            this.btnCtrls5.Text = "5";
            this.btnCtrls5.Click += new System.EventHandler(this.btnNumbers_Click);
            // 
            // btnCtrls4
            // 
            this.btnCtrls4.Alignment = System.Drawing.StringAlignment.Center;
            this.btnCtrls4.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnCtrls4.BackgroundColor = System.Drawing.Color.LightGray;
            this.btnCtrls4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCtrls4.BackgroundImage")));
            this.btnCtrls4.BackgroundImageDown = ((System.Drawing.Image)(resources.GetObject("btnCtrls4.BackgroundImageDown")));
            this.btnCtrls4.BackgroundMode = Garverio.Mobile.UserInterface.BackgroundMode.Color;
            this.btnCtrls4.BorderColor = System.Drawing.Color.Black;
            this.btnCtrls4.BorderWidth = 1;
            this.btnCtrls4.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            this.btnCtrls4.ForeColor = System.Drawing.Color.White;
            this.btnCtrls4.ForegroundColor = System.Drawing.Color.White;
            this.btnCtrls4.Glyph = ((System.Drawing.Image)(resources.GetObject("btnCtrls4.Glyph")));
            this.btnCtrls4.LineAlignment = System.Drawing.StringAlignment.Center;
            this.btnCtrls4.Location = new System.Drawing.Point(89, -1);
            this.btnCtrls4.Name = "btnCtrls4";
            this.btnCtrls4.Size = new System.Drawing.Size(18, 17);
            this.btnCtrls4.TabIndex = 7;
            this.btnCtrls4.Tag = "4";
            this.btnCtrls4.Text = "4";
            this.btnCtrls4.Click += new System.EventHandler(this.btnNumbers_Click);
            // 
            // btnCtrls3
            // 
            this.btnCtrls3.Alignment = System.Drawing.StringAlignment.Center;
            this.btnCtrls3.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnCtrls3.BackgroundColor = System.Drawing.Color.LightGray;
            this.btnCtrls3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCtrls3.BackgroundImage")));
            this.btnCtrls3.BackgroundImageDown = ((System.Drawing.Image)(resources.GetObject("btnCtrls3.BackgroundImageDown")));
            this.btnCtrls3.BackgroundMode = Garverio.Mobile.UserInterface.BackgroundMode.Color;
            this.btnCtrls3.BorderColor = System.Drawing.Color.Black;
            this.btnCtrls3.BorderWidth = 1;
            this.btnCtrls3.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            this.btnCtrls3.ForeColor = System.Drawing.Color.White;
            this.btnCtrls3.ForegroundColor = System.Drawing.Color.White;
            this.btnCtrls3.Glyph = ((System.Drawing.Image)(resources.GetObject("btnCtrls3.Glyph")));
            this.btnCtrls3.LineAlignment = System.Drawing.StringAlignment.Center;
            this.btnCtrls3.Location = new System.Drawing.Point(71, -1);
            this.btnCtrls3.Name = "btnCtrls3";
            this.btnCtrls3.Size = new System.Drawing.Size(18, 17);
            this.btnCtrls3.TabIndex = 6;
            this.btnCtrls3.Tag = "3";
            this.btnCtrls3.Text = "3";
            this.btnCtrls3.Click += new System.EventHandler(this.btnNumbers_Click);
            // 
            // btnCtrls2
            // 
            this.btnCtrls2.Alignment = System.Drawing.StringAlignment.Center;
            this.btnCtrls2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnCtrls2.BackgroundColor = System.Drawing.Color.LightGray;
            this.btnCtrls2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCtrls2.BackgroundImage")));
            this.btnCtrls2.BackgroundImageDown = ((System.Drawing.Image)(resources.GetObject("btnCtrls2.BackgroundImageDown")));
            this.btnCtrls2.BackgroundMode = Garverio.Mobile.UserInterface.BackgroundMode.Color;
            this.btnCtrls2.BorderColor = System.Drawing.Color.Black;
            this.btnCtrls2.BorderWidth = 1;
            this.btnCtrls2.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            this.btnCtrls2.ForeColor = System.Drawing.Color.White;
            this.btnCtrls2.ForegroundColor = System.Drawing.Color.White;
            this.btnCtrls2.Glyph = ((System.Drawing.Image)(resources.GetObject("btnCtrls2.Glyph")));
            this.btnCtrls2.LineAlignment = System.Drawing.StringAlignment.Center;
            this.btnCtrls2.Location = new System.Drawing.Point(53, -1);
            this.btnCtrls2.Name = "btnCtrls2";
            this.btnCtrls2.Size = new System.Drawing.Size(18, 17);
            this.btnCtrls2.TabIndex = 5;
            this.btnCtrls2.Tag = "2";
            this.btnCtrls2.Text = "2";
            this.btnCtrls2.Click += new System.EventHandler(this.btnNumbers_Click);
            // 
            // btnCtrls1
            // 
            this.btnCtrls1.Alignment = System.Drawing.StringAlignment.Center;
            this.btnCtrls1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnCtrls1.BackgroundColor = System.Drawing.Color.LightGray;
            this.btnCtrls1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCtrls1.BackgroundImage")));
            this.btnCtrls1.BackgroundImageDown = ((System.Drawing.Image)(resources.GetObject("btnCtrls1.BackgroundImageDown")));
            this.btnCtrls1.BackgroundMode = Garverio.Mobile.UserInterface.BackgroundMode.Color;
            this.btnCtrls1.BorderColor = System.Drawing.Color.Black;
            this.btnCtrls1.BorderWidth = 1;
            this.btnCtrls1.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            this.btnCtrls1.ForeColor = System.Drawing.Color.White;
            this.btnCtrls1.ForegroundColor = System.Drawing.Color.White;
            this.btnCtrls1.Glyph = ((System.Drawing.Image)(resources.GetObject("btnCtrls1.Glyph")));
            this.btnCtrls1.LineAlignment = System.Drawing.StringAlignment.Center;
            this.btnCtrls1.Location = new System.Drawing.Point(35, -1);
            this.btnCtrls1.Name = "btnCtrls1";
            this.btnCtrls1.Size = new System.Drawing.Size(18, 17);
            this.btnCtrls1.TabIndex = 4;
            this.btnCtrls1.Tag = "1";
            this.btnCtrls1.Text = "1";
            this.btnCtrls1.Click += new System.EventHandler(this.btnNumbers_Click);
            // 
            // pnlGridControls
            // 
            this.pnlGridControls.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlGridControls.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlGridControls.BackgroundImage")));
            this.pnlGridControls.Controls.Add(this.btnGridVar);
            this.pnlGridControls.Controls.Add(this.btnGridCategory);
            this.pnlGridControls.Controls.Add(this.btnGridOptions);
            this.pnlGridControls.Controls.Add(this.btnGridToggle);
            this.pnlGridControls.Controls.Add(this.btnGridPriorCategory);
            this.pnlGridControls.Controls.Add(this.btnGridFavourites);
            this.pnlGridControls.LineAlignment = System.Drawing.StringAlignment.Near;
            this.pnlGridControls.Location = new System.Drawing.Point(322, 131);
            this.pnlGridControls.Name = "pnlGridControls";
            this.pnlGridControls.PanelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.pnlGridControls.PanelForeColor = System.Drawing.Color.White;
            this.pnlGridControls.PanelText = "";
            this.pnlGridControls.Size = new System.Drawing.Size(231, 26);
            // 
            // btnGridVar
            // 
            this.btnGridVar.Alignment = System.Drawing.StringAlignment.Center;
            this.btnGridVar.BackgroundColor = System.Drawing.Color.LightGray;
            this.btnGridVar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnGridVar.BackgroundImage")));
            this.btnGridVar.BackgroundImageDown = ((System.Drawing.Image)(resources.GetObject("btnGridVar.BackgroundImageDown")));
            this.btnGridVar.BackgroundMode = Garverio.Mobile.UserInterface.BackgroundMode.Color;
            this.btnGridVar.BorderColor = System.Drawing.Color.Black;
            this.btnGridVar.BorderWidth = 1;
            this.btnGridVar.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnGridVar.ForeColor = System.Drawing.Color.White;
            this.btnGridVar.ForegroundColor = System.Drawing.Color.White;
            this.btnGridVar.Glyph = ((System.Drawing.Image)(resources.GetObject("btnGridVar.Glyph")));
            this.btnGridVar.LineAlignment = System.Drawing.StringAlignment.Center;
            this.btnGridVar.Location = new System.Drawing.Point(153, 0);
            this.btnGridVar.Name = "btnGridVar";
            this.btnGridVar.Size = new System.Drawing.Size(26, 26);
            this.btnGridVar.TabIndex = 9;
            this.btnGridVar.Click += new System.EventHandler(this.btnGridVar_Click);
            // 
            // btnGridCategory
            // 
            this.btnGridCategory.Alignment = System.Drawing.StringAlignment.Center;
            this.btnGridCategory.BackgroundColor = System.Drawing.Color.LightGray;
            this.btnGridCategory.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnGridCategory.BackgroundImage")));
            this.btnGridCategory.BackgroundImageDown = ((System.Drawing.Image)(resources.GetObject("btnGridCategory.BackgroundImageDown")));
            this.btnGridCategory.BackgroundMode = Garverio.Mobile.UserInterface.BackgroundMode.Color;
            this.btnGridCategory.BorderColor = System.Drawing.Color.Black;
            this.btnGridCategory.BorderWidth = 1;
            this.btnGridCategory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnGridCategory.ForeColor = System.Drawing.Color.White;
            this.btnGridCategory.ForegroundColor = System.Drawing.Color.White;
            this.btnGridCategory.Glyph = ((System.Drawing.Image)(resources.GetObject("btnGridCategory.Glyph")));
            this.btnGridCategory.LineAlignment = System.Drawing.StringAlignment.Center;
            this.btnGridCategory.Location = new System.Drawing.Point(52, 0);
            this.btnGridCategory.Name = "btnGridCategory";
            this.btnGridCategory.Size = new System.Drawing.Size(127, 26);
            this.btnGridCategory.TabIndex = 8;
            this.btnGridCategory.Text = "Categoria";
            // 
            // btnGridOptions
            // 
            this.btnGridOptions.Alignment = System.Drawing.StringAlignment.Center;
            this.btnGridOptions.BackgroundColor = System.Drawing.Color.LightGray;
            this.btnGridOptions.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnGridOptions.BackgroundImage")));
            this.btnGridOptions.BackgroundImageDown = ((System.Drawing.Image)(resources.GetObject("btnGridOptions.BackgroundImageDown")));
            this.btnGridOptions.BackgroundMode = Garverio.Mobile.UserInterface.BackgroundMode.Color;
            this.btnGridOptions.BorderColor = System.Drawing.Color.Black;
            this.btnGridOptions.BorderWidth = 1;
            this.btnGridOptions.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnGridOptions.ForeColor = System.Drawing.Color.White;
            this.btnGridOptions.ForegroundColor = System.Drawing.Color.White;
            this.btnGridOptions.Glyph = ((System.Drawing.Image)(resources.GetObject("btnGridOptions.Glyph")));
            this.btnGridOptions.LineAlignment = System.Drawing.StringAlignment.Center;
            this.btnGridOptions.Location = new System.Drawing.Point(179, 0);
            this.btnGridOptions.Name = "btnGridOptions";
            this.btnGridOptions.Size = new System.Drawing.Size(26, 26);
            this.btnGridOptions.TabIndex = 6;
            this.btnGridOptions.Click += new System.EventHandler(this.btnGridOptions_Click);
            // 
            // btnGridToggle
            // 
            this.btnGridToggle.Alignment = System.Drawing.StringAlignment.Center;
            this.btnGridToggle.BackgroundColor = System.Drawing.Color.LightGray;
            this.btnGridToggle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnGridToggle.BackgroundImage")));
            this.btnGridToggle.BackgroundImageDown = ((System.Drawing.Image)(resources.GetObject("btnGridToggle.BackgroundImageDown")));
            this.btnGridToggle.BackgroundMode = Garverio.Mobile.UserInterface.BackgroundMode.Color;
            this.btnGridToggle.BorderColor = System.Drawing.Color.Black;
            this.btnGridToggle.BorderWidth = 1;
            this.btnGridToggle.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnGridToggle.ForeColor = System.Drawing.Color.White;
            this.btnGridToggle.ForegroundColor = System.Drawing.Color.White;
            this.btnGridToggle.Glyph = ((System.Drawing.Image)(resources.GetObject("btnGridToggle.Glyph")));
            this.btnGridToggle.LineAlignment = System.Drawing.StringAlignment.Center;
            this.btnGridToggle.Location = new System.Drawing.Point(205, 0);
            this.btnGridToggle.Name = "btnGridToggle";
            this.btnGridToggle.Size = new System.Drawing.Size(26, 26);
            this.btnGridToggle.TabIndex = 7;
            this.btnGridToggle.Click += new System.EventHandler(this.btnGridToggle_Click);
            // 
            // btnGridPriorCategory
            // 
            this.btnGridPriorCategory.Alignment = System.Drawing.StringAlignment.Center;
            this.btnGridPriorCategory.BackgroundColor = System.Drawing.Color.LightGray;
            this.btnGridPriorCategory.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnGridPriorCategory.BackgroundImage")));
            this.btnGridPriorCategory.BackgroundImageDown = ((System.Drawing.Image)(resources.GetObject("btnGridPriorCategory.BackgroundImageDown")));
            this.btnGridPriorCategory.BackgroundMode = Garverio.Mobile.UserInterface.BackgroundMode.Color;
            this.btnGridPriorCategory.BorderColor = System.Drawing.Color.Black;
            this.btnGridPriorCategory.BorderWidth = 1;
            this.btnGridPriorCategory.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnGridPriorCategory.ForeColor = System.Drawing.Color.White;
            this.btnGridPriorCategory.ForegroundColor = System.Drawing.Color.White;
            this.btnGridPriorCategory.Glyph = ((System.Drawing.Image)(resources.GetObject("btnGridPriorCategory.Glyph")));
            this.btnGridPriorCategory.LineAlignment = System.Drawing.StringAlignment.Center;
            this.btnGridPriorCategory.Location = new System.Drawing.Point(26, 0);
            this.btnGridPriorCategory.Name = "btnGridPriorCategory";
            this.btnGridPriorCategory.Size = new System.Drawing.Size(26, 26);
            this.btnGridPriorCategory.TabIndex = 1;
            this.btnGridPriorCategory.Click += new System.EventHandler(this.btnGridPriorCategory_Click);
            // 
            // btnGridFavourites
            // 
            this.btnGridFavourites.Alignment = System.Drawing.StringAlignment.Center;
            this.btnGridFavourites.BackgroundColor = System.Drawing.Color.LightGray;
            this.btnGridFavourites.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnGridFavourites.BackgroundImage")));
            this.btnGridFavourites.BackgroundImageDown = ((System.Drawing.Image)(resources.GetObject("btnGridFavourites.BackgroundImageDown")));
            this.btnGridFavourites.BackgroundMode = Garverio.Mobile.UserInterface.BackgroundMode.Color;
            this.btnGridFavourites.BorderColor = System.Drawing.Color.Black;
            this.btnGridFavourites.BorderWidth = 1;
            this.btnGridFavourites.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnGridFavourites.ForeColor = System.Drawing.Color.White;
            this.btnGridFavourites.ForegroundColor = System.Drawing.Color.White;
            this.btnGridFavourites.Glyph = ((System.Drawing.Image)(resources.GetObject("btnGridFavourites.Glyph")));
            this.btnGridFavourites.LineAlignment = System.Drawing.StringAlignment.Center;
            this.btnGridFavourites.Location = new System.Drawing.Point(0, 0);
            this.btnGridFavourites.Name = "btnGridFavourites";
            this.btnGridFavourites.Size = new System.Drawing.Size(26, 26);
            this.btnGridFavourites.TabIndex = 0;
            this.btnGridFavourites.Click += new System.EventHandler(this.btnGridFavourites_Click);
            // 
            // pnlBillRef
            // 
            this.pnlBillRef.Controls.Add(this.cmbBillRef);
            this.pnlBillRef.Controls.Add(this.btnInfoBillRef);
            this.pnlBillRef.Controls.Add(this.btnAddBillRef);
            this.pnlBillRef.Controls.Add(this.pnlBillRefTitle);
            this.pnlBillRef.Location = new System.Drawing.Point(127, 247);
            this.pnlBillRef.Name = "pnlBillRef";
            this.pnlBillRef.Size = new System.Drawing.Size(110, 20);
            // 
            // cmbBillRef
            // 
            this.cmbBillRef.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.cmbBillRef.Location = new System.Drawing.Point(0, 0);
            this.cmbBillRef.Name = "cmbBillRef";
            this.cmbBillRef.Size = new System.Drawing.Size(66, 19);
            this.cmbBillRef.TabIndex = 7;
            // 
            // btnInfoBillRef
            // 
            this.btnInfoBillRef.Alignment = System.Drawing.StringAlignment.Center;
            this.btnInfoBillRef.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnInfoBillRef.BackColor = System.Drawing.Color.LightGray;
            this.btnInfoBillRef.BackgroundColor = System.Drawing.Color.LightGray;
            this.btnInfoBillRef.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnInfoBillRef.BackgroundImage")));
            this.btnInfoBillRef.BackgroundImageDown = ((System.Drawing.Image)(resources.GetObject("btnInfoBillRef.BackgroundImageDown")));
            this.btnInfoBillRef.BackgroundMode = Garverio.Mobile.UserInterface.BackgroundMode.Color;
            this.btnInfoBillRef.BorderColor = System.Drawing.Color.Black;
            this.btnInfoBillRef.BorderWidth = 1;
            this.btnInfoBillRef.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.btnInfoBillRef.ForeColor = System.Drawing.Color.White;
            this.btnInfoBillRef.ForegroundColor = System.Drawing.Color.White;
            this.btnInfoBillRef.Glyph = ((System.Drawing.Image)(resources.GetObject("btnInfoBillRef.Glyph")));
            this.btnInfoBillRef.LineAlignment = System.Drawing.StringAlignment.Center;
            this.btnInfoBillRef.Location = new System.Drawing.Point(71, 2);
            this.btnInfoBillRef.Name = "btnInfoBillRef";
            this.btnInfoBillRef.Size = new System.Drawing.Size(17, 17);
            this.btnInfoBillRef.TabIndex = 6;
            this.btnInfoBillRef.Text = "i";
            this.btnInfoBillRef.Click += new System.EventHandler(this.btnInfoBillRef_Click);
            // 
            // btnAddBillRef
            // 
            this.btnAddBillRef.Alignment = System.Drawing.StringAlignment.Center;
            this.btnAddBillRef.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddBillRef.BackColor = System.Drawing.Color.LightGray;
            this.btnAddBillRef.BackgroundColor = System.Drawing.Color.LightGray;
            this.btnAddBillRef.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnAddBillRef.BackgroundImage")));
            this.btnAddBillRef.BackgroundImageDown = ((System.Drawing.Image)(resources.GetObject("btnAddBillRef.BackgroundImageDown")));
            this.btnAddBillRef.BackgroundMode = Garverio.Mobile.UserInterface.BackgroundMode.Color;
            this.btnAddBillRef.BorderColor = System.Drawing.Color.Black;
            this.btnAddBillRef.BorderWidth = 1;
            this.btnAddBillRef.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.btnAddBillRef.ForeColor = System.Drawing.Color.White;
            this.btnAddBillRef.ForegroundColor = System.Drawing.Color.White;
            this.btnAddBillRef.Glyph = ((System.Drawing.Image)(resources.GetObject("btnAddBillRef.Glyph")));
            this.btnAddBillRef.LineAlignment = System.Drawing.StringAlignment.Center;
            this.btnAddBillRef.Location = new System.Drawing.Point(90, 2);
            this.btnAddBillRef.Name = "btnAddBillRef";
            this.btnAddBillRef.Size = new System.Drawing.Size(17, 17);
            this.btnAddBillRef.TabIndex = 5;
            this.btnAddBillRef.Text = "+";
            this.btnAddBillRef.Click += new System.EventHandler(this.btnAddBillRef_Click);
            // 
            // pnlBillRefTitle
            // 
            this.pnlBillRefTitle.Alignment = System.Drawing.StringAlignment.Near;
            this.pnlBillRefTitle.BackColor = System.Drawing.Color.Black;
            this.pnlBillRefTitle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlBillRefTitle.BackgroundImage")));
            this.pnlBillRefTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBillRefTitle.LineAlignment = System.Drawing.StringAlignment.Near;
            this.pnlBillRefTitle.Location = new System.Drawing.Point(0, 0);
            this.pnlBillRefTitle.Name = "pnlBillRefTitle";
            this.pnlBillRefTitle.PanelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.pnlBillRefTitle.PanelForeColor = System.Drawing.Color.White;
            this.pnlBillRefTitle.PanelText = "";
            this.pnlBillRefTitle.Size = new System.Drawing.Size(110, 20);
            // 
            // pnlLastSelectedPlate
            // 
            this.pnlLastSelectedPlate.Controls.Add(this.panel6);
            this.pnlLastSelectedPlate.Controls.Add(this.panel5);
            this.pnlLastSelectedPlate.Location = new System.Drawing.Point(5, 209);
            this.pnlLastSelectedPlate.Name = "pnlLastSelectedPlate";
            this.pnlLastSelectedPlate.Size = new System.Drawing.Size(110, 57);
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.txtLastSelectedPlate);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel6.Location = new System.Drawing.Point(0, 20);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(110, 37);
            // 
            // txtLastSelectedPlate
            // 
            this.txtLastSelectedPlate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtLastSelectedPlate.Location = new System.Drawing.Point(0, 0);
            this.txtLastSelectedPlate.Multiline = true;
            this.txtLastSelectedPlate.Name = "txtLastSelectedPlate";
            this.txtLastSelectedPlate.ReadOnly = true;
            this.txtLastSelectedPlate.Size = new System.Drawing.Size(110, 37);
            this.txtLastSelectedPlate.TabIndex = 3;
            this.txtLastSelectedPlate.GotFocus += new System.EventHandler(this.txtLastSelectedPlate_GotFocus);
            this.txtLastSelectedPlate.LostFocus += new System.EventHandler(this.txtLastSelectedPlate_LostFocus);
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.pnlLastSelectedPlateTitle);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Location = new System.Drawing.Point(0, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(110, 20);
            // 
            // pnlLastSelectedPlateTitle
            // 
            this.pnlLastSelectedPlateTitle.Alignment = System.Drawing.StringAlignment.Near;
            this.pnlLastSelectedPlateTitle.BackColor = System.Drawing.Color.Black;
            this.pnlLastSelectedPlateTitle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlLastSelectedPlateTitle.BackgroundImage")));
            this.pnlLastSelectedPlateTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLastSelectedPlateTitle.LineAlignment = System.Drawing.StringAlignment.Near;
            this.pnlLastSelectedPlateTitle.Location = new System.Drawing.Point(0, 0);
            this.pnlLastSelectedPlateTitle.Name = "pnlLastSelectedPlateTitle";
            this.pnlLastSelectedPlateTitle.PanelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.pnlLastSelectedPlateTitle.PanelForeColor = System.Drawing.Color.White;
            this.pnlLastSelectedPlateTitle.PanelText = "Ultima selezione";
            this.pnlLastSelectedPlateTitle.Size = new System.Drawing.Size(110, 20);
            // 
            // pnlPlates
            // 
            this.pnlPlates.Controls.Add(this.panel2);
            this.pnlPlates.Controls.Add(this.panel1);
            this.pnlPlates.Location = new System.Drawing.Point(127, 168);
            this.pnlPlates.Name = "pnlPlates";
            this.pnlPlates.Size = new System.Drawing.Size(110, 73);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.tvPlates);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 20);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(110, 53);
            // 
            // tvPlates
            // 
            this.tvPlates.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvPlates.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.tvPlates.Indent = 15;
            this.tvPlates.Location = new System.Drawing.Point(0, 0);
            this.tvPlates.Name = "tvPlates";
            this.tvPlates.ShowPlusMinus = false;
            this.tvPlates.ShowRootLines = false;
            this.tvPlates.Size = new System.Drawing.Size(110, 53);
            this.tvPlates.TabIndex = 2;
            this.tvPlates.LostFocus += new System.EventHandler(this.tvPlates_LostFocus);
            this.tvPlates.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvPlates_AfterSelect);
            this.tvPlates.NodeMouseClick += new Garverio.Mobile.UserInterface.TreeNodeMouseClickEventHandler(this.tvPlates_NodeMouseClick);
            this.tvPlates.GotFocus += new System.EventHandler(this.tvPlates_GotFocus);
            this.tvPlates.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.tvPlates_AfterExpand);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnSearch);
            this.panel1.Controls.Add(this.btnPlatesFontUp);
            this.panel1.Controls.Add(this.btnPlatesFontDown);
            this.panel1.Controls.Add(this.btnPlatesCollapse);
            this.panel1.Controls.Add(this.pnlPlatesTitle);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(110, 20);
            // 
            // btnSearch
            // 
            this.btnSearch.Alignment = System.Drawing.StringAlignment.Center;
            this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSearch.BackColor = System.Drawing.Color.LightGray;
            this.btnSearch.BackgroundColor = System.Drawing.Color.LightGray;
            this.btnSearch.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSearch.BackgroundImage")));
            this.btnSearch.BackgroundImageDown = ((System.Drawing.Image)(resources.GetObject("btnSearch.BackgroundImageDown")));
            this.btnSearch.BackgroundMode = Garverio.Mobile.UserInterface.BackgroundMode.Color;
            this.btnSearch.BorderColor = System.Drawing.Color.Black;
            this.btnSearch.BorderWidth = 1;
            this.btnSearch.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.btnSearch.ForeColor = System.Drawing.Color.White;
            this.btnSearch.ForegroundColor = System.Drawing.Color.White;
            this.btnSearch.Glyph = ((System.Drawing.Image)(resources.GetObject("btnSearch.Glyph")));
            this.btnSearch.LineAlignment = System.Drawing.StringAlignment.Center;
            this.btnSearch.Location = new System.Drawing.Point(41, 2);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(17, 17);
            this.btnSearch.TabIndex = 4;
            this.btnSearch.Text = "R";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // btnPlatesFontUp
            // 
            this.btnPlatesFontUp.Alignment = System.Drawing.StringAlignment.Center;
            this.btnPlatesFontUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPlatesFontUp.BackColor = System.Drawing.Color.LightGray;
            this.btnPlatesFontUp.BackgroundColor = System.Drawing.Color.LightGray;
            this.btnPlatesFontUp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnPlatesFontUp.BackgroundImage")));
            this.btnPlatesFontUp.BackgroundImageDown = ((System.Drawing.Image)(resources.GetObject("btnPlatesFontUp.BackgroundImageDown")));
            this.btnPlatesFontUp.BackgroundMode = Garverio.Mobile.UserInterface.BackgroundMode.Color;
            this.btnPlatesFontUp.BorderColor = System.Drawing.Color.Black;
            this.btnPlatesFontUp.BorderWidth = 1;
            this.btnPlatesFontUp.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.btnPlatesFontUp.ForeColor = System.Drawing.Color.White;
            this.btnPlatesFontUp.ForegroundColor = System.Drawing.Color.White;
            this.btnPlatesFontUp.Glyph = ((System.Drawing.Image)(resources.GetObject("btnPlatesFontUp.Glyph")));
            this.btnPlatesFontUp.LineAlignment = System.Drawing.StringAlignment.Center;
            this.btnPlatesFontUp.Location = new System.Drawing.Point(58, 2);
            this.btnPlatesFontUp.Name = "btnPlatesFontUp";
            this.btnPlatesFontUp.Size = new System.Drawing.Size(17, 17);
            this.btnPlatesFontUp.TabIndex = 3;
            this.btnPlatesFontUp.Text = "+";
            this.btnPlatesFontUp.Click += new System.EventHandler(this.btnPlatesFontUp_Click);
            // 
            // btnPlatesFontDown
            // 
            this.btnPlatesFontDown.Alignment = System.Drawing.StringAlignment.Center;
            this.btnPlatesFontDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPlatesFontDown.BackColor = System.Drawing.Color.LightGray;
            this.btnPlatesFontDown.BackgroundColor = System.Drawing.Color.LightGray;
            this.btnPlatesFontDown.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnPlatesFontDown.BackgroundImage")));
            this.btnPlatesFontDown.BackgroundImageDown = ((System.Drawing.Image)(resources.GetObject("btnPlatesFontDown.BackgroundImageDown")));
            this.btnPlatesFontDown.BackgroundMode = Garverio.Mobile.UserInterface.BackgroundMode.Color;
            this.btnPlatesFontDown.BorderColor = System.Drawing.Color.Black;
            this.btnPlatesFontDown.BorderWidth = 1;
            this.btnPlatesFontDown.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.btnPlatesFontDown.ForeColor = System.Drawing.Color.White;
            this.btnPlatesFontDown.ForegroundColor = System.Drawing.Color.White;
            this.btnPlatesFontDown.Glyph = ((System.Drawing.Image)(resources.GetObject("btnPlatesFontDown.Glyph")));
            this.btnPlatesFontDown.LineAlignment = System.Drawing.StringAlignment.Center;
            this.btnPlatesFontDown.Location = new System.Drawing.Point(75, 2);
            this.btnPlatesFontDown.Name = "btnPlatesFontDown";
            this.btnPlatesFontDown.Size = new System.Drawing.Size(17, 17);
            this.btnPlatesFontDown.TabIndex = 2;
            this.btnPlatesFontDown.Text = "-";
            this.btnPlatesFontDown.Click += new System.EventHandler(this.btnPlatesFontDown_Click);
            // 
            // btnPlatesCollapse
            // 
            this.btnPlatesCollapse.Alignment = System.Drawing.StringAlignment.Center;
            this.btnPlatesCollapse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPlatesCollapse.BackColor = System.Drawing.Color.LightGray;
            this.btnPlatesCollapse.BackgroundColor = System.Drawing.Color.LightGray;
            this.btnPlatesCollapse.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnPlatesCollapse.BackgroundImage")));
            this.btnPlatesCollapse.BackgroundImageDown = ((System.Drawing.Image)(resources.GetObject("btnPlatesCollapse.BackgroundImageDown")));
            this.btnPlatesCollapse.BackgroundMode = Garverio.Mobile.UserInterface.BackgroundMode.Color;
            this.btnPlatesCollapse.BorderColor = System.Drawing.Color.Black;
            this.btnPlatesCollapse.BorderWidth = 1;
            this.btnPlatesCollapse.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.btnPlatesCollapse.ForeColor = System.Drawing.Color.White;
            this.btnPlatesCollapse.ForegroundColor = System.Drawing.Color.White;
            this.btnPlatesCollapse.Glyph = ((System.Drawing.Image)(resources.GetObject("btnPlatesCollapse.Glyph")));
            this.btnPlatesCollapse.LineAlignment = System.Drawing.StringAlignment.Center;
            this.btnPlatesCollapse.Location = new System.Drawing.Point(92, 2);
            this.btnPlatesCollapse.Name = "btnPlatesCollapse";
            this.btnPlatesCollapse.Size = new System.Drawing.Size(17, 17);
            this.btnPlatesCollapse.TabIndex = 1;
            this.btnPlatesCollapse.Text = ">";
            this.btnPlatesCollapse.Click += new System.EventHandler(this.btnPlatesCollapse_Click);
            // 
            // pnlPlatesTitle
            // 
            this.pnlPlatesTitle.Alignment = System.Drawing.StringAlignment.Near;
            this.pnlPlatesTitle.BackColor = System.Drawing.Color.Black;
            this.pnlPlatesTitle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlPlatesTitle.BackgroundImage")));
            this.pnlPlatesTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPlatesTitle.LineAlignment = System.Drawing.StringAlignment.Near;
            this.pnlPlatesTitle.Location = new System.Drawing.Point(0, 0);
            this.pnlPlatesTitle.Name = "pnlPlatesTitle";
            this.pnlPlatesTitle.PanelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.pnlPlatesTitle.PanelForeColor = System.Drawing.Color.White;
            this.pnlPlatesTitle.PanelText = "Lista piatti";
            this.pnlPlatesTitle.Size = new System.Drawing.Size(110, 20);
            // 
            // pnlVariations
            // 
            this.pnlVariations.Controls.Add(this.panel4);
            this.pnlVariations.Controls.Add(this.panel3);
            this.pnlVariations.Location = new System.Drawing.Point(127, 75);
            this.pnlVariations.Name = "pnlVariations";
            this.pnlVariations.Size = new System.Drawing.Size(110, 71);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.lbVariations);
            this.panel4.Controls.Add(this.pnlVariationsContainer);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(0, 20);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(110, 51);
            // 
            // lbVariations
            // 
            this.lbVariations.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbVariations.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lbVariations.Location = new System.Drawing.Point(0, 0);
            this.lbVariations.Name = "lbVariations";
            this.lbVariations.Size = new System.Drawing.Size(110, 41);
            this.lbVariations.TabIndex = 6;
            this.lbVariations.GotFocus += new System.EventHandler(this.lbVariations_GotFocus);
            this.lbVariations.SelectedValueChanged += new System.EventHandler(this.lbVariations_SelectedValueChanged);
            // 
            // pnlVariationsContainer
            // 
            this.pnlVariationsContainer.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlVariationsContainer.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlVariationsContainer.BackgroundImage")));
            this.pnlVariationsContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlVariationsContainer.LineAlignment = System.Drawing.StringAlignment.Near;
            this.pnlVariationsContainer.Location = new System.Drawing.Point(0, 0);
            this.pnlVariationsContainer.Name = "pnlVariationsContainer";
            this.pnlVariationsContainer.PanelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.pnlVariationsContainer.PanelForeColor = System.Drawing.Color.White;
            this.pnlVariationsContainer.PanelText = "";
            this.pnlVariationsContainer.Size = new System.Drawing.Size(110, 51);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.btnSearchVar);
            this.panel3.Controls.Add(this.btnToggleVar);
            this.panel3.Controls.Add(this.btnVarFontUp);
            this.panel3.Controls.Add(this.btnVarFontDown);
            this.panel3.Controls.Add(this.pnlVariationsTitle);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(110, 20);
            // 
            // btnSearchVar
            // 
            this.btnSearchVar.Alignment = System.Drawing.StringAlignment.Center;
            this.btnSearchVar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSearchVar.BackColor = System.Drawing.Color.LightGray;
            this.btnSearchVar.BackgroundColor = System.Drawing.Color.LightGray;
            this.btnSearchVar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSearchVar.BackgroundImage")));
            this.btnSearchVar.BackgroundImageDown = ((System.Drawing.Image)(resources.GetObject("btnSearchVar.BackgroundImageDown")));
            this.btnSearchVar.BackgroundMode = Garverio.Mobile.UserInterface.BackgroundMode.Color;
            this.btnSearchVar.BorderColor = System.Drawing.Color.Black;
            this.btnSearchVar.BorderWidth = 1;
            this.btnSearchVar.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.btnSearchVar.ForeColor = System.Drawing.Color.White;
            this.btnSearchVar.ForegroundColor = System.Drawing.Color.White;
            this.btnSearchVar.Glyph = ((System.Drawing.Image)(resources.GetObject("btnSearchVar.Glyph")));
            this.btnSearchVar.LineAlignment = System.Drawing.StringAlignment.Center;
            this.btnSearchVar.Location = new System.Drawing.Point(42, 2);
            this.btnSearchVar.Name = "btnSearchVar";
            this.btnSearchVar.Size = new System.Drawing.Size(16, 16);
            this.btnSearchVar.TabIndex = 7;
            this.btnSearchVar.Text = "R";
            this.btnSearchVar.Click += new System.EventHandler(this.btnSearchVar_Click);
            // 
            // btnToggleVar
            // 
            this.btnToggleVar.Alignment = System.Drawing.StringAlignment.Center;
            this.btnToggleVar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnToggleVar.BackColor = System.Drawing.Color.LightGray;
            this.btnToggleVar.BackgroundColor = System.Drawing.Color.LightGray;
            this.btnToggleVar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnToggleVar.BackgroundImage")));
            this.btnToggleVar.BackgroundImageDown = ((System.Drawing.Image)(resources.GetObject("btnToggleVar.BackgroundImageDown")));
            this.btnToggleVar.BackgroundMode = Garverio.Mobile.UserInterface.BackgroundMode.Color;
            this.btnToggleVar.BorderColor = System.Drawing.Color.Black;
            this.btnToggleVar.BorderWidth = 1;
            this.btnToggleVar.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.btnToggleVar.ForeColor = System.Drawing.Color.White;
            this.btnToggleVar.ForegroundColor = System.Drawing.Color.White;
            this.btnToggleVar.Glyph = ((System.Drawing.Image)(resources.GetObject("btnToggleVar.Glyph")));
            this.btnToggleVar.LineAlignment = System.Drawing.StringAlignment.Center;
            this.btnToggleVar.Location = new System.Drawing.Point(58, 2);
            this.btnToggleVar.Name = "btnToggleVar";
            this.btnToggleVar.Size = new System.Drawing.Size(17, 17);
            this.btnToggleVar.TabIndex = 6;
            this.btnToggleVar.Text = "_";
            this.btnToggleVar.Click += new System.EventHandler(this.btnToggleVar_Click);
            // 
            // btnVarFontUp
            // 
            this.btnVarFontUp.Alignment = System.Drawing.StringAlignment.Center;
            this.btnVarFontUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnVarFontUp.BackColor = System.Drawing.Color.LightGray;
            this.btnVarFontUp.BackgroundColor = System.Drawing.Color.LightGray;
            this.btnVarFontUp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnVarFontUp.BackgroundImage")));
            this.btnVarFontUp.BackgroundImageDown = ((System.Drawing.Image)(resources.GetObject("btnVarFontUp.BackgroundImageDown")));
            this.btnVarFontUp.BackgroundMode = Garverio.Mobile.UserInterface.BackgroundMode.Color;
            this.btnVarFontUp.BorderColor = System.Drawing.Color.Black;
            this.btnVarFontUp.BorderWidth = 1;
            this.btnVarFontUp.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.btnVarFontUp.ForeColor = System.Drawing.Color.White;
            this.btnVarFontUp.ForegroundColor = System.Drawing.Color.White;
            this.btnVarFontUp.Glyph = ((System.Drawing.Image)(resources.GetObject("btnVarFontUp.Glyph")));
            this.btnVarFontUp.LineAlignment = System.Drawing.StringAlignment.Center;
            this.btnVarFontUp.Location = new System.Drawing.Point(75, 2);
            this.btnVarFontUp.Name = "btnVarFontUp";
            this.btnVarFontUp.Size = new System.Drawing.Size(17, 17);
            this.btnVarFontUp.TabIndex = 5;
            this.btnVarFontUp.Text = "+";
            this.btnVarFontUp.Click += new System.EventHandler(this.btnVarFontUp_Click);
            // 
            // btnVarFontDown
            // 
            this.btnVarFontDown.Alignment = System.Drawing.StringAlignment.Center;
            this.btnVarFontDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnVarFontDown.BackColor = System.Drawing.Color.LightGray;
            this.btnVarFontDown.BackgroundColor = System.Drawing.Color.LightGray;
            this.btnVarFontDown.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnVarFontDown.BackgroundImage")));
            this.btnVarFontDown.BackgroundImageDown = ((System.Drawing.Image)(resources.GetObject("btnVarFontDown.BackgroundImageDown")));
            this.btnVarFontDown.BackgroundMode = Garverio.Mobile.UserInterface.BackgroundMode.Color;
            this.btnVarFontDown.BorderColor = System.Drawing.Color.Black;
            this.btnVarFontDown.BorderWidth = 1;
            this.btnVarFontDown.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.btnVarFontDown.ForeColor = System.Drawing.Color.White;
            this.btnVarFontDown.ForegroundColor = System.Drawing.Color.White;
            this.btnVarFontDown.Glyph = ((System.Drawing.Image)(resources.GetObject("btnVarFontDown.Glyph")));
            this.btnVarFontDown.LineAlignment = System.Drawing.StringAlignment.Center;
            this.btnVarFontDown.Location = new System.Drawing.Point(92, 2);
            this.btnVarFontDown.Name = "btnVarFontDown";
            this.btnVarFontDown.Size = new System.Drawing.Size(17, 17);
            this.btnVarFontDown.TabIndex = 4;
            this.btnVarFontDown.Text = "-";
            this.btnVarFontDown.Click += new System.EventHandler(this.btnVarFontDown_Click);
            // 
            // pnlVariationsTitle
            // 
            this.pnlVariationsTitle.Alignment = System.Drawing.StringAlignment.Near;
            this.pnlVariationsTitle.BackColor = System.Drawing.Color.Black;
            this.pnlVariationsTitle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlVariationsTitle.BackgroundImage")));
            this.pnlVariationsTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlVariationsTitle.LineAlignment = System.Drawing.StringAlignment.Near;
            this.pnlVariationsTitle.Location = new System.Drawing.Point(0, 0);
            this.pnlVariationsTitle.Name = "pnlVariationsTitle";
            this.pnlVariationsTitle.PanelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.pnlVariationsTitle.PanelForeColor = System.Drawing.Color.White;
            this.pnlVariationsTitle.PanelText = "Variazioni";
            this.pnlVariationsTitle.Size = new System.Drawing.Size(110, 20);
            // 
            // pnlMenu
            // 
            this.pnlMenu.BackColor = System.Drawing.Color.Black;
            this.pnlMenu.Controls.Add(this.btnNoPrint);
            this.pnlMenu.Controls.Add(this.txtLastNumSel);
            this.pnlMenu.Controls.Add(this.btn5);
            this.pnlMenu.Controls.Add(this.btn2);
            this.pnlMenu.Controls.Add(this.btn1);
            this.pnlMenu.Controls.Add(this.btn4);
            this.pnlMenu.Controls.Add(this.btn3);
            this.pnlMenu.Controls.Add(this.btn0);
            this.pnlMenu.Controls.Add(this.btn7);
            this.pnlMenu.Controls.Add(this.btn6);
            this.pnlMenu.Controls.Add(this.btn9);
            this.pnlMenu.Controls.Add(this.btn8);
            this.pnlMenu.Controls.Add(this.btnVarMinus);
            this.pnlMenu.Controls.Add(this.btnVarPlus);
            this.pnlMenu.Controls.Add(this.btnDel);
            this.pnlMenu.Controls.Add(this.btnOK);
            this.pnlMenu.Controls.Add(this.btnNo);
            this.pnlMenu.Controls.Add(this.btnAS);
            this.pnlMenu.Controls.Add(this.btnCurSeq);
            this.pnlMenu.Controls.Add(this.btnSeq);
            this.pnlMenu.Controls.Add(this.btnDesc);
            this.pnlMenu.Controls.Add(this.btnN);
            this.pnlMenu.Controls.Add(this.btnAmountDown);
            this.pnlMenu.Controls.Add(this.btnAmountUp);
            this.pnlMenu.Controls.Add(this.pictureBox2);
            this.pnlMenu.Location = new System.Drawing.Point(5, 109);
            this.pnlMenu.Name = "pnlMenu";
            this.pnlMenu.Size = new System.Drawing.Size(121, 95);
            // 
            // btnNoPrint
            // 
            this.btnNoPrint.BackColor = System.Drawing.Color.Silver;
            this.btnNoPrint.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.btnNoPrint.Location = new System.Drawing.Point(42, 39);
            this.btnNoPrint.Name = "btnNoPrint";
            this.btnNoPrint.Size = new System.Drawing.Size(37, 19);
            this.btnNoPrint.TabIndex = 30;
            this.btnNoPrint.Tag = "-";
            this.btnNoPrint.Text = "NS";
            this.btnNoPrint.Click += new System.EventHandler(this.btnNoPrint_Click);
            // 
            // txtLastNumSel
            // 
            this.txtLastNumSel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.txtLastNumSel.Location = new System.Drawing.Point(78, 39);
            this.txtLastNumSel.Name = "txtLastNumSel";
            this.txtLastNumSel.ReadOnly = true;
            this.txtLastNumSel.Size = new System.Drawing.Size(39, 19);
            this.txtLastNumSel.TabIndex = 28;
            this.txtLastNumSel.TextChanged += new System.EventHandler(this.txtLastNumSel_TextChanged);
            this.txtLastNumSel.GotFocus += new System.EventHandler(this.txtLastNumSel_GotFocus);
            // 
            // btn5
            // 
            this.btn5.BackColor = System.Drawing.Color.SkyBlue;
            this.btn5.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.btn5.Location = new System.Drawing.Point(82, 59);
            this.btn5.Name = "btn5";
            this.btn5.Size = new System.Drawing.Size(19, 18);
            this.btn5.TabIndex = 25;
            this.btn5.Tag = "5";
            this.btn5.Text = "5";
            this.btn5.Click += new System.EventHandler(this.btnNumbers_Click);
            // 
            // btn2
            // 
            this.btn2.BackColor = System.Drawing.Color.SkyBlue;
            this.btn2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.btn2.Location = new System.Drawing.Point(22, 59);
            this.btn2.Name = "btn2";
            this.btn2.Size = new System.Drawing.Size(19, 18);
            this.btn2.TabIndex = 24;
            this.btn2.Tag = "2";
            this.btn2.Text = "2";
            this.btn2.Click += new System.EventHandler(this.btnNumbers_Click);
            // 
            // btn1
            // 
            this.btn1.BackColor = System.Drawing.Color.SkyBlue;
            this.btn1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.btn1.Location = new System.Drawing.Point(2, 59);
            this.btn1.Name = "btn1";
            this.btn1.Size = new System.Drawing.Size(19, 18);
            this.btn1.TabIndex = 23;
            this.btn1.Tag = "1";
            this.btn1.Text = "1";
            this.btn1.Click += new System.EventHandler(this.btnNumbers_Click);
            // 
            // btn4
            // 
            this.btn4.BackColor = System.Drawing.Color.SkyBlue;
            this.btn4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.btn4.Location = new System.Drawing.Point(62, 59);
            this.btn4.Name = "btn4";
            this.btn4.Size = new System.Drawing.Size(19, 18);
            this.btn4.TabIndex = 22;
            this.btn4.Tag = "4";
            this.btn4.Text = "4";
            this.btn4.Click += new System.EventHandler(this.btnNumbers_Click);
            // 
            // btn3
            // 
            this.btn3.BackColor = System.Drawing.Color.SkyBlue;
            this.btn3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.btn3.Location = new System.Drawing.Point(42, 59);
            this.btn3.Name = "btn3";
            this.btn3.Size = new System.Drawing.Size(19, 18);
            this.btn3.TabIndex = 21;
            this.btn3.Tag = "3";
            this.btn3.Text = "3";
            this.btn3.Click += new System.EventHandler(this.btnNumbers_Click);
            // 
            // btn0
            // 
            this.btn0.BackColor = System.Drawing.Color.SkyBlue;
            this.btn0.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.btn0.Location = new System.Drawing.Point(82, 76);
            this.btn0.Name = "btn0";
            this.btn0.Size = new System.Drawing.Size(19, 18);
            this.btn0.TabIndex = 20;
            this.btn0.Tag = "0";
            this.btn0.Text = "0";
            this.btn0.Click += new System.EventHandler(this.btnNumbers_Click);
            // 
            // btn7
            // 
            this.btn7.BackColor = System.Drawing.Color.SkyBlue;
            this.btn7.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.btn7.Location = new System.Drawing.Point(22, 76);
            this.btn7.Name = "btn7";
            this.btn7.Size = new System.Drawing.Size(19, 18);
            this.btn7.TabIndex = 18;
            this.btn7.Tag = "7";
            this.btn7.Text = "7";
            this.btn7.Click += new System.EventHandler(this.btnNumbers_Click);
            // 
            // btn6
            // 
            this.btn6.BackColor = System.Drawing.Color.SkyBlue;
            this.btn6.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.btn6.Location = new System.Drawing.Point(2, 76);
            this.btn6.Name = "btn6";
            this.btn6.Size = new System.Drawing.Size(19, 18);
            this.btn6.TabIndex = 17;
            this.btn6.Tag = "6";
            this.btn6.Text = "6";
            this.btn6.Click += new System.EventHandler(this.btnNumbers_Click);
            // 
            // btn9
            // 
            this.btn9.BackColor = System.Drawing.Color.SkyBlue;
            this.btn9.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.btn9.Location = new System.Drawing.Point(62, 76);
            this.btn9.Name = "btn9";
            this.btn9.Size = new System.Drawing.Size(19, 18);
            this.btn9.TabIndex = 16;
            this.btn9.Tag = "9";
            this.btn9.Text = "9";
            this.btn9.Click += new System.EventHandler(this.btnNumbers_Click);
            // 
            // btn8
            // 
            this.btn8.BackColor = System.Drawing.Color.SkyBlue;
            this.btn8.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.btn8.Location = new System.Drawing.Point(42, 76);
            this.btn8.Name = "btn8";
            this.btn8.Size = new System.Drawing.Size(19, 18);
            this.btn8.TabIndex = 15;
            this.btn8.Tag = "8";
            this.btn8.Text = "8";
            this.btn8.Click += new System.EventHandler(this.btnNumbers_Click);
            // 
            // btnVarMinus
            // 
            this.btnVarMinus.BackColor = System.Drawing.Color.SkyBlue;
            this.btnVarMinus.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.btnVarMinus.Location = new System.Drawing.Point(21, 39);
            this.btnVarMinus.Name = "btnVarMinus";
            this.btnVarMinus.Size = new System.Drawing.Size(20, 19);
            this.btnVarMinus.TabIndex = 13;
            this.btnVarMinus.Tag = "-";
            this.btnVarMinus.Text = "-";
            this.btnVarMinus.Click += new System.EventHandler(this.btnNumbers_Click);
            // 
            // btnVarPlus
            // 
            this.btnVarPlus.BackColor = System.Drawing.Color.SkyBlue;
            this.btnVarPlus.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.btnVarPlus.Location = new System.Drawing.Point(2, 39);
            this.btnVarPlus.Name = "btnVarPlus";
            this.btnVarPlus.Size = new System.Drawing.Size(20, 19);
            this.btnVarPlus.TabIndex = 12;
            this.btnVarPlus.Tag = "+";
            this.btnVarPlus.Text = "+";
            this.btnVarPlus.Click += new System.EventHandler(this.btnNumbers_Click);
            // 
            // btnDel
            // 
            this.btnDel.BackColor = System.Drawing.Color.SandyBrown;
            this.btnDel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.btnDel.Location = new System.Drawing.Point(2, 22);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(20, 16);
            this.btnDel.TabIndex = 11;
            this.btnDel.Text = "X";
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.FromArgb(128, 255, 128);
            this.btnOK.Location = new System.Drawing.Point(21, 22);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(30, 16);
            this.btnOK.TabIndex = 10;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnNo
            // 
            this.btnNo.BackColor = System.Drawing.Color.FromArgb(255, 128, 128);
            this.btnNo.Location = new System.Drawing.Point(50, 22);
            this.btnNo.Name = "btnNo";
            this.btnNo.Size = new System.Drawing.Size(29, 16);
            this.btnNo.TabIndex = 9;
            this.btnNo.Text = "NO";
            this.btnNo.Click += new System.EventHandler(this.btnNo_Click);
            // 
            // btnAS
            // 
            this.btnAS.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            this.btnAS.Location = new System.Drawing.Point(78, 22);
            this.btnAS.Name = "btnAS";
            this.btnAS.Size = new System.Drawing.Size(39, 16);
            this.btnAS.TabIndex = 8;
            this.btnAS.Text = "AS";
            this.btnAS.Click += new System.EventHandler(this.btnAS_Click);
            // 
            // btnCurSeq
            // 
            this.btnCurSeq.BackColor = System.Drawing.Color.Silver;
            this.btnCurSeq.Location = new System.Drawing.Point(97, 2);
            this.btnCurSeq.Name = "btnCurSeq";
            this.btnCurSeq.Size = new System.Drawing.Size(20, 20);
            this.btnCurSeq.TabIndex = 7;
            this.btnCurSeq.Text = "0";
            this.btnCurSeq.Click += new System.EventHandler(this.btnCurSeq_Click);
            // 
            // btnSeq
            // 
            this.btnSeq.BackColor = System.Drawing.Color.FromArgb(192, 224, 255);
            this.btnSeq.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.btnSeq.Location = new System.Drawing.Point(78, 2);
            this.btnSeq.Name = "btnSeq";
            this.btnSeq.Size = new System.Drawing.Size(20, 20);
            this.btnSeq.TabIndex = 6;
            this.btnSeq.Text = "S";
            this.btnSeq.Click += new System.EventHandler(this.btnSeq_Click);
            // 
            // btnDesc
            // 
            this.btnDesc.BackColor = System.Drawing.Color.FromArgb(255, 255, 128);
            this.btnDesc.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.btnDesc.Location = new System.Drawing.Point(59, 2);
            this.btnDesc.Name = "btnDesc";
            this.btnDesc.Size = new System.Drawing.Size(20, 20);
            this.btnDesc.TabIndex = 5;
            this.btnDesc.Text = "D";
            this.btnDesc.Click += new System.EventHandler(this.btnDesc_Click);
            // 
            // btnN
            // 
            this.btnN.BackColor = System.Drawing.Color.FromArgb(255, 255, 128);
            this.btnN.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.btnN.Location = new System.Drawing.Point(40, 2);
            this.btnN.Name = "btnN";
            this.btnN.Size = new System.Drawing.Size(20, 20);
            this.btnN.TabIndex = 4;
            this.btnN.Text = "N";
            this.btnN.Click += new System.EventHandler(this.btnN_Click); 
            // 
            // btnAmountDown
            // 
            this.btnAmountDown.BackColor = System.Drawing.Color.FromArgb(255, 255, 128);
            this.btnAmountDown.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.btnAmountDown.Location = new System.Drawing.Point(21, 2);
            this.btnAmountDown.Name = "btnAmountDown";
            this.btnAmountDown.Size = new System.Drawing.Size(20, 20);
            this.btnAmountDown.TabIndex = 3;
            this.btnAmountDown.Text = "-";
            this.btnAmountDown.Click += new System.EventHandler(this.btnAmountDown_Click);
            // 
            // btnAmountUp
            // 
            this.btnAmountUp.BackColor = System.Drawing.Color.FromArgb(255, 255, 128);
            this.btnAmountUp.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.btnAmountUp.Location = new System.Drawing.Point(2, 2);
            this.btnAmountUp.Name = "btnAmountUp";
            this.btnAmountUp.Size = new System.Drawing.Size(20, 20);
            this.btnAmountUp.TabIndex = 2;
            this.btnAmountUp.Text = "+";
            this.btnAmountUp.Click += new System.EventHandler(this.btnAmountUp_Click);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(0, 0);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(121, 95);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // pnlPlateCode
            // 
            this.pnlPlateCode.Controls.Add(this.pnlTxtPlateCode);
            this.pnlPlateCode.Controls.Add(this.panel7);
            this.pnlPlateCode.Location = new System.Drawing.Point(119, 6);
            this.pnlPlateCode.Name = "pnlPlateCode";
            this.pnlPlateCode.Size = new System.Drawing.Size(110, 63);
            // 
            // pnlTxtPlateCode
            // 
            this.pnlTxtPlateCode.Controls.Add(this.btnSendPlateCode);
            this.pnlTxtPlateCode.Controls.Add(this.txtPlateCode);
            this.pnlTxtPlateCode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTxtPlateCode.Location = new System.Drawing.Point(0, 20);
            this.pnlTxtPlateCode.Name = "pnlTxtPlateCode";
            this.pnlTxtPlateCode.Size = new System.Drawing.Size(110, 43);
            this.pnlTxtPlateCode.Resize += new System.EventHandler(this.pnlTxtPlateCode_Resize);
            // 
            // btnSendPlateCode
            // 
            this.btnSendPlateCode.Alignment = System.Drawing.StringAlignment.Center;
            this.btnSendPlateCode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSendPlateCode.BackColor = System.Drawing.Color.LightGray;
            this.btnSendPlateCode.BackgroundColor = System.Drawing.Color.LightGray;
            this.btnSendPlateCode.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSendPlateCode.BackgroundImage")));
            this.btnSendPlateCode.BackgroundImageDown = ((System.Drawing.Image)(resources.GetObject("btnSendPlateCode.BackgroundImageDown")));
            this.btnSendPlateCode.BackgroundMode = Garverio.Mobile.UserInterface.BackgroundMode.Color;
            this.btnSendPlateCode.BorderColor = System.Drawing.Color.Black;
            this.btnSendPlateCode.BorderWidth = 1;
            this.btnSendPlateCode.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.btnSendPlateCode.ForeColor = System.Drawing.Color.White;
            this.btnSendPlateCode.ForegroundColor = System.Drawing.Color.White;
            this.btnSendPlateCode.Glyph = ((System.Drawing.Image)(resources.GetObject("btnSendPlateCode.Glyph")));
            this.btnSendPlateCode.LineAlignment = System.Drawing.StringAlignment.Center;
            this.btnSendPlateCode.Location = new System.Drawing.Point(75, 0);
            this.btnSendPlateCode.Name = "btnSendPlateCode";
            this.btnSendPlateCode.Size = new System.Drawing.Size(35, 35);
            this.btnSendPlateCode.TabIndex = 3;
            this.btnSendPlateCode.Text = "Invia";
            this.btnSendPlateCode.Click += new System.EventHandler(this.btnSendPlateCode_Click);
            // 
            // txtPlateCode
            // 
            this.txtPlateCode.Dock = System.Windows.Forms.DockStyle.Left;
            this.txtPlateCode.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Regular);
            this.txtPlateCode.Location = new System.Drawing.Point(0, 0);
            this.txtPlateCode.Name = "txtPlateCode";
            this.txtPlateCode.Size = new System.Drawing.Size(74, 35);
            this.txtPlateCode.TabIndex = 2;
            this.txtPlateCode.GotFocus += new System.EventHandler(this.txtPlateCode_GotFocus);
            this.txtPlateCode.LostFocus += new System.EventHandler(this.txtPlateCode_LostFocus);
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.pnlPlateCodeTitle);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel7.Location = new System.Drawing.Point(0, 0);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(110, 20);
            // 
            // pnlPlateCodeTitle
            // 
            this.pnlPlateCodeTitle.Alignment = System.Drawing.StringAlignment.Near;
            this.pnlPlateCodeTitle.BackColor = System.Drawing.Color.Black;
            this.pnlPlateCodeTitle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlPlateCodeTitle.BackgroundImage")));
            this.pnlPlateCodeTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPlateCodeTitle.LineAlignment = System.Drawing.StringAlignment.Near;
            this.pnlPlateCodeTitle.Location = new System.Drawing.Point(0, 0);
            this.pnlPlateCodeTitle.Name = "pnlPlateCodeTitle";
            this.pnlPlateCodeTitle.PanelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.pnlPlateCodeTitle.PanelForeColor = System.Drawing.Color.White;
            this.pnlPlateCodeTitle.PanelText = "Codice piatto";
            this.pnlPlateCodeTitle.Size = new System.Drawing.Size(110, 20);
            // 
            // pnlOrdersList
            // 
            this.pnlOrdersList.Controls.Add(this.grdOrders);
            this.pnlOrdersList.Location = new System.Drawing.Point(322, 16);
            this.pnlOrdersList.Name = "pnlOrdersList";
            this.pnlOrdersList.Size = new System.Drawing.Size(231, 100);
            // 
            // grdOrders
            // 
            this.grdOrders.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.grdOrders.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdOrders.Location = new System.Drawing.Point(0, 0);
            this.grdOrders.Name = "grdOrders";
            this.grdOrders.SelectionBackColor = System.Drawing.Color.FromArgb(255, 255, 128);
            this.grdOrders.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            this.grdOrders.Size = new System.Drawing.Size(231, 100);
            this.grdOrders.TabIndex = 3;
            this.grdOrders.Resize += new System.EventHandler(this.grdOrders_Resize);
            this.grdOrders.MouseUp += new System.Windows.Forms.MouseEventHandler(this.grdOrders_MouseUp);
            this.grdOrders.MouseDown += new System.Windows.Forms.MouseEventHandler(this.grdOrders_MouseDown);
            this.grdOrders.GotFocus += new System.EventHandler(this.grdOrders_GotFocus);
            // 
            // pbBackground
            // 
            this.pbBackground.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbBackground.Image = ((System.Drawing.Image)(resources.GetObject("pbBackground.Image")));
            this.pbBackground.Location = new System.Drawing.Point(0, 0);
            this.pbBackground.Name = "pbBackground";
            this.pbBackground.Size = new System.Drawing.Size(638, 404);
            this.pbBackground.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // pnlTop
            // 
            this.pnlTop.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlTop.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlTop.BackgroundImage")));
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.LineAlignment = System.Drawing.StringAlignment.Near;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.PanelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.pnlTop.PanelForeColor = System.Drawing.Color.White;
            this.pnlTop.PanelText = "-";
            this.pnlTop.Size = new System.Drawing.Size(638, 24);
            // 
            // pnlBottom
            // 
            this.pnlBottom.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlBottom.BackColor = System.Drawing.Color.Gray;
            this.pnlBottom.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlBottom.BackgroundImage")));
            this.pnlBottom.Controls.Add(this.ipnlNetworkLed);
            this.pnlBottom.Controls.Add(this.ipnlInfo);
            this.pnlBottom.Controls.Add(this.ipnlConnLed);
            this.pnlBottom.Controls.Add(this.btnMsg);
            this.pnlBottom.Controls.Add(this.btnView);
            this.pnlBottom.Controls.Add(this.ipnlBatteryLed);
            this.pnlBottom.Controls.Add(this.btnSummary);
            this.pnlBottom.Controls.Add(this.btnFunctions);
            this.pnlBottom.Controls.Add(this.btnPrint);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.LineAlignment = System.Drawing.StringAlignment.Near;
            this.pnlBottom.Location = new System.Drawing.Point(0, 428);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.PanelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.pnlBottom.PanelForeColor = System.Drawing.Color.White;
            this.pnlBottom.PanelText = "";
            this.pnlBottom.Size = new System.Drawing.Size(638, 27);
            // 
            // ipnlNetworkLed
            // 
            this.ipnlNetworkLed.Alignment = System.Drawing.StringAlignment.Center;
            this.ipnlNetworkLed.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.ipnlNetworkLed.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ipnlNetworkLed.BackgroundImage")));
            this.ipnlNetworkLed.LineAlignment = System.Drawing.StringAlignment.Near;
            this.ipnlNetworkLed.Location = new System.Drawing.Point(592, 3);
            this.ipnlNetworkLed.Name = "ipnlNetworkLed";
            this.ipnlNetworkLed.PanelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.ipnlNetworkLed.PanelForeColor = System.Drawing.Color.White;
            this.ipnlNetworkLed.PanelText = "";
            this.ipnlNetworkLed.Size = new System.Drawing.Size(21, 21);
            // 
            // ipnlInfo
            // 
            this.ipnlInfo.Alignment = System.Drawing.StringAlignment.Center;
            this.ipnlInfo.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.ipnlInfo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ipnlInfo.BackgroundImage")));
            this.ipnlInfo.LineAlignment = System.Drawing.StringAlignment.Near;
            this.ipnlInfo.Location = new System.Drawing.Point(548, 3);
            this.ipnlInfo.Name = "ipnlInfo";
            this.ipnlInfo.PanelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.ipnlInfo.PanelForeColor = System.Drawing.Color.Lime;
            this.ipnlInfo.PanelText = "0";
            this.ipnlInfo.Size = new System.Drawing.Size(21, 21);
            this.ipnlInfo.DoubleClick += new System.EventHandler(this.ipnlInfo_DoubleClick);
            // 
            // ipnlConnLed
            // 
            this.ipnlConnLed.Alignment = System.Drawing.StringAlignment.Center;
            this.ipnlConnLed.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.ipnlConnLed.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ipnlConnLed.BackgroundImage")));
            this.ipnlConnLed.LineAlignment = System.Drawing.StringAlignment.Near;
            this.ipnlConnLed.Location = new System.Drawing.Point(570, 3);
            this.ipnlConnLed.Name = "ipnlConnLed";
            this.ipnlConnLed.PanelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.ipnlConnLed.PanelForeColor = System.Drawing.Color.White;
            this.ipnlConnLed.PanelText = "";
            this.ipnlConnLed.Size = new System.Drawing.Size(21, 21);
            this.ipnlConnLed.DoubleClick += new System.EventHandler(this.ipnlConnLed_DoubleClick);
            // 
            // btnMsg
            // 
            this.btnMsg.Alignment = System.Drawing.StringAlignment.Near;
            this.btnMsg.BackgroundColor = System.Drawing.Color.LightGray;
            this.btnMsg.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnMsg.BackgroundImage")));
            this.btnMsg.BackgroundImageDown = ((System.Drawing.Image)(resources.GetObject("btnMsg.BackgroundImageDown")));
            this.btnMsg.BackgroundMode = Garverio.Mobile.UserInterface.BackgroundMode.Color;
            this.btnMsg.BorderColor = System.Drawing.Color.Black;
            this.btnMsg.BorderWidth = 1;
            this.btnMsg.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnMsg.ForegroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btnMsg.Glyph = ((System.Drawing.Image)(resources.GetObject("btnMsg.Glyph")));
            this.btnMsg.LineAlignment = System.Drawing.StringAlignment.Center;
            this.btnMsg.Location = new System.Drawing.Point(120, 0);
            this.btnMsg.Name = "btnMsg";
            this.btnMsg.Size = new System.Drawing.Size(30, 27);
            this.btnMsg.TabIndex = 9;
            this.btnMsg.Click += new System.EventHandler(this.btnMsg_Click);
            // 
            // btnView
            // 
            this.btnView.Alignment = System.Drawing.StringAlignment.Near;
            this.btnView.BackgroundColor = System.Drawing.Color.LightGray;
            this.btnView.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnView.BackgroundImage")));
            this.btnView.BackgroundImageDown = ((System.Drawing.Image)(resources.GetObject("btnView.BackgroundImageDown")));
            this.btnView.BackgroundMode = Garverio.Mobile.UserInterface.BackgroundMode.Color;
            this.btnView.BorderColor = System.Drawing.Color.Black;
            this.btnView.BorderWidth = 1;
            this.btnView.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnView.ForegroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btnView.Glyph = ((System.Drawing.Image)(resources.GetObject("btnView.Glyph")));
            this.btnView.LineAlignment = System.Drawing.StringAlignment.Center;
            this.btnView.Location = new System.Drawing.Point(90, 0);
            this.btnView.Name = "btnView";
            this.btnView.Size = new System.Drawing.Size(30, 27);
            this.btnView.TabIndex = 8;
            this.btnView.Click += new System.EventHandler(this.btnView_Click);
            // 
            // ipnlBatteryLed
            // 
            this.ipnlBatteryLed.Alignment = System.Drawing.StringAlignment.Center;
            this.ipnlBatteryLed.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.ipnlBatteryLed.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ipnlBatteryLed.BackgroundImage")));
            this.ipnlBatteryLed.LineAlignment = System.Drawing.StringAlignment.Near;
            this.ipnlBatteryLed.Location = new System.Drawing.Point(614, 3);
            this.ipnlBatteryLed.Name = "ipnlBatteryLed";
            this.ipnlBatteryLed.PanelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.ipnlBatteryLed.PanelForeColor = System.Drawing.Color.White;
            this.ipnlBatteryLed.PanelText = "";
            this.ipnlBatteryLed.Size = new System.Drawing.Size(21, 21);
            // 
            // btnSummary
            // 
            this.btnSummary.Alignment = System.Drawing.StringAlignment.Near;
            this.btnSummary.BackgroundColor = System.Drawing.Color.LightGray;
            this.btnSummary.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSummary.BackgroundImage")));
            this.btnSummary.BackgroundImageDown = ((System.Drawing.Image)(resources.GetObject("btnSummary.BackgroundImageDown")));
            this.btnSummary.BackgroundMode = Garverio.Mobile.UserInterface.BackgroundMode.Color;
            this.btnSummary.BorderColor = System.Drawing.Color.Black;
            this.btnSummary.BorderWidth = 1;
            this.btnSummary.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnSummary.ForegroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btnSummary.Glyph = ((System.Drawing.Image)(resources.GetObject("btnSummary.Glyph")));
            this.btnSummary.LineAlignment = System.Drawing.StringAlignment.Center;
            this.btnSummary.Location = new System.Drawing.Point(60, 0);
            this.btnSummary.Name = "btnSummary";
            this.btnSummary.Size = new System.Drawing.Size(30, 27);
            this.btnSummary.TabIndex = 3;
            this.btnSummary.Click += new System.EventHandler(this.btnSummary_Click);
            // 
            // btnFunctions
            // 
            this.btnFunctions.Alignment = System.Drawing.StringAlignment.Near;
            this.btnFunctions.BackgroundColor = System.Drawing.Color.LightGray;
            this.btnFunctions.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnFunctions.BackgroundImage")));
            this.btnFunctions.BackgroundImageDown = ((System.Drawing.Image)(resources.GetObject("btnFunctions.BackgroundImageDown")));
            this.btnFunctions.BackgroundMode = Garverio.Mobile.UserInterface.BackgroundMode.Color;
            this.btnFunctions.BorderColor = System.Drawing.Color.Black;
            this.btnFunctions.BorderWidth = 1;
            this.btnFunctions.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnFunctions.ForegroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btnFunctions.Glyph = ((System.Drawing.Image)(resources.GetObject("btnFunctions.Glyph")));
            this.btnFunctions.LineAlignment = System.Drawing.StringAlignment.Center;
            this.btnFunctions.Location = new System.Drawing.Point(30, 0);
            this.btnFunctions.Name = "btnFunctions";
            this.btnFunctions.Size = new System.Drawing.Size(30, 27);
            this.btnFunctions.TabIndex = 2;
            this.btnFunctions.Click += new System.EventHandler(this.btnFunctions_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Alignment = System.Drawing.StringAlignment.Near;
            this.btnPrint.BackgroundColor = System.Drawing.Color.LightGray;
            this.btnPrint.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnPrint.BackgroundImage")));
            this.btnPrint.BackgroundImageDown = ((System.Drawing.Image)(resources.GetObject("btnPrint.BackgroundImageDown")));
            this.btnPrint.BackgroundMode = Garverio.Mobile.UserInterface.BackgroundMode.Color;
            this.btnPrint.BorderColor = System.Drawing.Color.Black;
            this.btnPrint.BorderWidth = 1;
            this.btnPrint.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnPrint.ForegroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btnPrint.Glyph = ((System.Drawing.Image)(resources.GetObject("btnPrint.Glyph")));
            this.btnPrint.LineAlignment = System.Drawing.StringAlignment.Center;
            this.btnPrint.Location = new System.Drawing.Point(0, 0);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(30, 27);
            this.btnPrint.TabIndex = 1;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // imgListPlates
            // 
            this.imgListPlates.Images.Clear();
            this.imgListPlates.Images.Add(((System.Drawing.Image)(resources.GetObject("resource"))));
            this.imgListPlates.Images.Add(((System.Drawing.Image)(resources.GetObject("resource1"))));
            this.imgListPlates.Images.Add(((System.Drawing.Image)(resources.GetObject("resource2"))));
            // 
            // mnuPrint
            // 
            this.mnuPrint.MenuItems.Add(this.menuItem1);
            this.menuItem1.Text = "";
            // 
            // mnuView
            // 
            this.mnuView.MenuItems.Add(this.menuItem2);
            this.menuItem2.Text = "";
            // 
            // OrdersForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.Controls.Add(this.pnlContainer);
            this.KeyPreview = true;
            this.Name = "OrdersForm";
            this.Text = "OrdersForm";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Resize += new System.EventHandler(this.OrdersForm_Resize);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.OrdersForm_Closing);
            this.pnlContainer.ResumeLayout(false);
            this.pnlWorkspace.ResumeLayout(false);
            this.pnlOrdersFormControls.ResumeLayout(false);
            this.pnlGridControls.ResumeLayout(false);
            this.pnlBillRef.ResumeLayout(false);
            this.pnlLastSelectedPlate.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.pnlPlates.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.pnlVariations.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.pnlMenu.ResumeLayout(false);
            this.pnlPlateCode.ResumeLayout(false);
            this.pnlTxtPlateCode.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.pnlOrdersList.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
