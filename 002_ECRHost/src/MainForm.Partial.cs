/*
 * Lays out the main window: a log list that fills the form, a black banner, status icons, a
 * version label, and close and minimize picture boxes. Menus and tray icon events are wired to
 * handlers in MainForm.cs. The form starts minimized and is left out of the taskbar. Dispose
 * releases the components container, which owns the tray icon.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace ECRHost
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components;
        private ListBox lsbLog;
        private PictureBox pictureBox1;
        private NotifyIcon notifyIcon;
        private PictureBox pbStatusConnected;
        private MenuStrip mnuMain;
        private ToolStripMenuItem itmMnuApp;
        private ToolStripMenuItem itmMnuAppConf;
        private ToolStripMenuItem itmMnuAppMinimize;
        private ToolStripMenuItem itmMnuAppQuit;
        private ToolStripMenuItem itmMnuTools;
        private ToolStripMenuItem itmMnuToolsSendTest;
        private ToolStripMenuItem itmMnuSendCloseDoc;
        /// <summary>
        /// Occupies the same spot and size as pbStatusConnected and starts hidden, so making it
        /// visible covers the connected icon.
        /// </summary>
        private PictureBox pbStatusDataReceived;
        private ToolStripMenuItem itmMnuToolsShowVersion;
        private ToolStripMenuItem mnuLogFileActive;
        private Label lblVersion;
        private PictureBox pboxClose;
        private PictureBox pboxMinimize;
        private ToolStripMenuItem mnuDetailedLogActive;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof (MainForm));
            this.lsbLog = new System.Windows.Forms.ListBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.pbStatusConnected = new System.Windows.Forms.PictureBox();
            this.mnuMain = new System.Windows.Forms.MenuStrip();
            this.itmMnuApp = new System.Windows.Forms.ToolStripMenuItem();
            this.itmMnuAppConf = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDetailedLogActive = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLogFileActive = new System.Windows.Forms.ToolStripMenuItem();
            this.itmMnuAppMinimize = new System.Windows.Forms.ToolStripMenuItem();
            this.itmMnuAppQuit = new System.Windows.Forms.ToolStripMenuItem();
            this.itmMnuTools = new System.Windows.Forms.ToolStripMenuItem();
            this.itmMnuToolsSendTest = new System.Windows.Forms.ToolStripMenuItem();
            this.itmMnuSendCloseDoc = new System.Windows.Forms.ToolStripMenuItem();
            this.itmMnuToolsShowVersion = new System.Windows.Forms.ToolStripMenuItem();
            this.pbStatusDataReceived = new System.Windows.Forms.PictureBox();
            this.lblVersion = new System.Windows.Forms.Label();
            this.pboxClose = new System.Windows.Forms.PictureBox();
            this.pboxMinimize = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize) (this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.pbStatusConnected)).BeginInit();
            this.mnuMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.pbStatusDataReceived)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.pboxClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.pboxMinimize)).BeginInit();
            this.SuspendLayout();
            // 
            // lsbLog
            // 
            this.lsbLog.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                                                                          | System.Windows.Forms.AnchorStyles.Left)
                                                                         | System.Windows.Forms.AnchorStyles.Right)));
            this.lsbLog.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lsbLog.FormattingEnabled = true;
            this.lsbLog.HorizontalScrollbar = true;
            this.lsbLog.Location = new System.Drawing.Point(12, 77);
            this.lsbLog.Name = "lsbLog";
            this.lsbLog.ScrollAlwaysVisible = true;
            this.lsbLog.Size = new System.Drawing.Size(577, 299);
            this.lsbLog.TabIndex = 4;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Black;
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.pictureBox1.Location = new System.Drawing.Point(0, 24);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(601, 31);
            this.pictureBox1.TabIndex = 5;
            this.pictureBox1.TabStop = false;
            // 
            // notifyIcon
            // 
            this.notifyIcon.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.notifyIcon.BalloonTipText = "Northwind ECR Host";
            this.notifyIcon.Icon = ((System.Drawing.Icon) (resources.GetObject("notifyIcon.Icon")));
            this.notifyIcon.Text = "ECR Host";
            this.notifyIcon.Visible = true;
            this.notifyIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseDoubleClick);
            // 
            // pbStatusConnected
            // 
            this.pbStatusConnected.BackgroundImage = ((System.Drawing.Image) (resources.GetObject("pbStatusConnected.BackgroundImage")));
            this.pbStatusConnected.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbStatusConnected.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbStatusConnected.Location = new System.Drawing.Point(12, 27);
            this.pbStatusConnected.Name = "pbStatusConnected";
            this.pbStatusConnected.Size = new System.Drawing.Size(24, 23);
            this.pbStatusConnected.TabIndex = 9;
            this.pbStatusConnected.TabStop = false;
            // 
            // mnuMain
            // 
            this.mnuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {this.itmMnuApp, this.itmMnuTools});
            this.mnuMain.Location = new System.Drawing.Point(0, 0);
            this.mnuMain.Name = "mnuMain";
            this.mnuMain.Size = new System.Drawing.Size(601, 24);
            this.mnuMain.TabIndex = 15;
            this.mnuMain.Text = "menuStrip1";
            // 
            // itmMnuApp
            // 
            this.itmMnuApp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[]
                                                       {
                                                           this.itmMnuAppConf, this.mnuDetailedLogActive,
                                                           this.mnuLogFileActive, this.itmMnuAppMinimize,
                                                           this.itmMnuAppQuit
                                                       });
            this.itmMnuApp.Name = "itmMnuApp";
            this.itmMnuApp.Size = new System.Drawing.Size(87, 20);
            this.itmMnuApp.Text = "Applicazione";
            // 
            // itmMnuAppConf
            // 
            this.itmMnuAppConf.Name = "itmMnuAppConf";
            this.itmMnuAppConf.Size = new System.Drawing.Size(155, 22);
            this.itmMnuAppConf.Text = "Configurazione";
            this.itmMnuAppConf.Click += new System.EventHandler(this.btnConfig_Click);
            // 
            // mnuDetailedLogActive
            // 
            this.mnuDetailedLogActive.CheckOnClick = true;
            this.mnuDetailedLogActive.Name = "mnuDetailedLogActive";
            this.mnuDetailedLogActive.Size = new System.Drawing.Size(155, 22);
            this.mnuDetailedLogActive.Text = "Log dettagliato";
            this.mnuDetailedLogActive.Click += new System.EventHandler(this.mnuDetailedLogActive_Click);
            // 
            // mnuLogFileActive
            // 
            this.mnuLogFileActive.CheckOnClick = true;
            this.mnuLogFileActive.Name = "mnuLogFileActive";
            this.mnuLogFileActive.Size = new System.Drawing.Size(155, 22);
            this.mnuLogFileActive.Text = "Log su file";
            this.mnuLogFileActive.Click += new System.EventHandler(this.mnuLogFileActive_Click);
            // 
            // itmMnuAppMinimize
            // 
            this.itmMnuAppMinimize.Name = "itmMnuAppMinimize";
            this.itmMnuAppMinimize.Size = new System.Drawing.Size(155, 22);
            this.itmMnuAppMinimize.Text = "Riduci a icona";
            this.itmMnuAppMinimize.Click += new System.EventHandler(this.btnMinimize_Click);
            // 
            // itmMnuAppQuit
            // 
            this.itmMnuAppQuit.Name = "itmMnuAppQuit";
            this.itmMnuAppQuit.Size = new System.Drawing.Size(155, 22);
            this.itmMnuAppQuit.Text = "Chiudi";
            this.itmMnuAppQuit.Click += new System.EventHandler(this.btnQuit_Click);
            // 
            // itmMnuTools
            // 
            this.itmMnuTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[]
                                                         {
                                                             this.itmMnuToolsSendTest, this.itmMnuSendCloseDoc,
                                                             this.itmMnuToolsShowVersion
                                                         });
            this.itmMnuTools.Name = "itmMnuTools";
            this.itmMnuTools.Size = new System.Drawing.Size(71, 20);
            this.itmMnuTools.Text = "Strumenti";
            // 
            // itmMnuToolsSendTest
            // 
            this.itmMnuToolsSendTest.Name = "itmMnuToolsSendTest";
            this.itmMnuToolsSendTest.Size = new System.Drawing.Size(267, 22);
            this.itmMnuToolsSendTest.Text = "Invia scontrino di test";
            this.itmMnuToolsSendTest.Click += new System.EventHandler(this.itmMnuToolsSendTest_Click);
            // 
            // itmMnuSendCloseDoc
            // 
            this.itmMnuSendCloseDoc.Name = "itmMnuSendCloseDoc";
            this.itmMnuSendCloseDoc.Size = new System.Drawing.Size(267, 22);
            this.itmMnuSendCloseDoc.Text = "Invia comando di chiusura scontrino";
            this.itmMnuSendCloseDoc.Click += new System.EventHandler(this.itmMnuSendCloseDoc_Click);
            // 
            // itmMnuToolsShowVersion
            // 
            this.itmMnuToolsShowVersion.Name = "itmMnuToolsShowVersion";
            this.itmMnuToolsShowVersion.Size = new System.Drawing.Size(267, 22);
            this.itmMnuToolsShowVersion.Text = "Visualizza versione";
            this.itmMnuToolsShowVersion.Click += new System.EventHandler(this.itmMnuToolsShowVersion_Click);
            // 
            // pbStatusDataReceived
            // 
            this.pbStatusDataReceived.BackgroundImage = ((System.Drawing.Image) (resources.GetObject("pbStatusDataReceived.BackgroundImage")));
            this.pbStatusDataReceived.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbStatusDataReceived.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbStatusDataReceived.Location = new System.Drawing.Point(12, 27);
            this.pbStatusDataReceived.Name = "pbStatusDataReceived";
            this.pbStatusDataReceived.Size = new System.Drawing.Size(24, 23);
            this.pbStatusDataReceived.TabIndex = 18;
            this.pbStatusDataReceived.TabStop = false;
            this.pbStatusDataReceived.Visible = false;
            // 
            // lblVersion
            // 
            this.lblVersion.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblVersion.BackColor = System.Drawing.Color.Black;
            this.lblVersion.ForeColor = System.Drawing.Color.White;
            this.lblVersion.Location = new System.Drawing.Point(410, 27);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(120, 23);
            this.lblVersion.TabIndex = 21;
            this.lblVersion.Text = "v.0.0.0.0";
            this.lblVersion.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pboxClose
            // 
            this.pboxClose.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pboxClose.BackgroundImage = global::ECRHost.Properties.Resources.btnclose;
            this.pboxClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pboxClose.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pboxClose.Location = new System.Drawing.Point(565, 27);
            this.pboxClose.Name = "pboxClose";
            this.pboxClose.Size = new System.Drawing.Size(24, 23);
            this.pboxClose.TabIndex = 25;
            this.pboxClose.TabStop = false;
            this.pboxClose.Click += new System.EventHandler(this.btnQuit_Click);
            // 
            // pboxMinimize
            // 
            this.pboxMinimize.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pboxMinimize.BackgroundImage = global::ECRHost.Properties.Resources.btnless;
            this.pboxMinimize.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pboxMinimize.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pboxMinimize.Location = new System.Drawing.Point(535, 27);
            this.pboxMinimize.Name = "pboxMinimize";
            this.pboxMinimize.Size = new System.Drawing.Size(24, 23);
            this.pboxMinimize.TabIndex = 24;
            this.pboxMinimize.TabStop = false;
            this.pboxMinimize.Click += new System.EventHandler(this.btnMinimize_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(601, 392);
            this.ControlBox = false;
            this.Controls.Add(this.pboxClose);
            this.Controls.Add(this.pboxMinimize);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.pbStatusDataReceived);
            this.Controls.Add(this.pbStatusConnected);
            this.Controls.Add(this.lsbLog);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.mnuMain);
            this.MainMenuStrip = this.mnuMain;
            this.Name = "MainForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "ECR Host";
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.Resize += new System.EventHandler(this.MainForm_Resize);
            ((System.ComponentModel.ISupportInitialize) (this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.pbStatusConnected)).EndInit();
            this.mnuMain.ResumeLayout(false);
            this.mnuMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) (this.pbStatusDataReceived)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.pboxClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.pboxMinimize)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
