/*
 * Shows one list of tables, reservations or memory slots, chosen by AppCore.ProgramClientType, and
 * turns user actions into CommunicationType requests raised through OnUserRequest. A caller fills
 * the form with one of the public SetupForm overloads. Later data arrives through
 * UpdateTablesState, UpdateReservations or UpdateMemorySlots, which also re-enable the controls
 * that opening or searching disabled. Typed text, Enter, card reads and the mobile-card dialog all
 * lead into StartSearch, which selects the first matching item; OpenSelectedObject then requests
 * that object. A shared main timer and battery events keep the queue, connection, signal and
 * battery indicators current. Settings persist the list mode, view type, font size, table-info
 * flag and card-reader mode.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using Garverio.Mobile.Metadata;
using Garverio.Mobile.Definitions;
using Garverio.Mobile.UserInterface;
using Garverio.Mobile.Utilities;
using Garverio.Mobile.Device;
using Garverio.Mobile.Card;

namespace Garverio.Mobile.ClientApp
{
    public class MapForm : BaseForm
    {
        private System.ComponentModel.IContainer components;
        private ImageList imageListBig;
        private ContextMenu mnuMenu;
        private MenuItem mnuItmExit;
        private MenuItem mnuItmSep3;
        private MenuItem mnuItmViewPH;
        private MenuItem mnuItmViewNumPH;
        private MenuItem mnuItmViewDescPH;
        private MenuItem mnuItmViewNumDescPH;
        private MenuItem mnuItmViewPG;
        private MenuItem mnuItmViewPGNum;
        private MenuItem mnuItmViewPGPos;
        private MenuItem mnuItmViewPGNumPos;
        private MenuItem mnuItmSep1;
        private MenuItem mnuItmRefreshStatus;
        private MenuItem mnuItmFreeTable;
        private MenuItem mnuItmVersion;
        private MenuItem mnuItmSep4;
        private Panel pnlBottom;
        private Panel pnlTop;
        private ImagePanel ipnlTitle;
        private Panel pnlMain;
        private TextBox txtSearch;
        private ListView lvObjects;
        private ImageList imageListSmall;
        private PictureBox pictureBox1;
        private PictureBox pictureBox3;
        private ImagePanel ipnlInfo;
        private ImagePanel ipnlConnLed;
        private ImagePanel ipnlBatteryLed;
        private ImageButton btnOpenObject;
        private ImageButton btnStartSearch;
        private ImageButton btnMenu;
        private ImageButton btnPriceList;
        private MenuItem mnuItmMsg;
        private MenuItem mnuItmSep2;
        private ImagePanel pnlToolBox1;
        private PictureBox pbWaiting;
        private ImageButton btnObjFontDown;
        private ImageButton btnObjFontUp;
        private MenuItem menuItem4;
        private MenuItem mnuItmViewPGSmallIcon;
        private MenuItem mnuItmViewPGBigIcons;
        private MenuItem mnuItmViewPGListIcon;
        private MenuItem menuItem6;
        private MenuItem mnuItmViewPHSmallIcons;
        private MenuItem mnuItmViewPHBigIcons;
        private MenuItem mnuItmViewPHListIcons;
        private MenuItem mnuItmViewRM;
        private MenuItem mnuItmViewNumRM;
        private MenuItem mnuItmViewDescRM;
        private MenuItem mnuItmViewNumDescRM;
        private MenuItem menuItem11;
        private MenuItem mnuItmViewRMSmallIcons;
        private MenuItem mnuItmViewRMBigIcons;
        private MenuItem mnuItmViewRMListIcons;
        private PictureBox pbInputSearchMode;
        private MenuItem mnuItmEnableCardReader;
        private MenuItem menuItem1;
        private MenuItem mnuItmViewPGShowTableInfo;
        private ComboBox cbxMapZones;
        private MenuItem mnuItmCloseSocket;
        private ImagePanel ipnlNetworkLed;
        private ImageButton btnMyMobileNumber;

        /// <summary>
        /// Only one of these three lists is meant to be non-null after SetupForm. RefreshMap checks
        /// tables, then reservations, then memory slots, and fills the list from the first one that
        /// is set.
        /// </summary>
        private TablesList tables;
        /// <summary>
        /// Per-table state kept apart from the tables themselves; RefreshTablesState redraws only
        /// when both this and tables are set.
        /// </summary>
        private TablesStateList tablesStateList;
        private ReservationsList reservations;
        private MemorySlotsList memorySlots;
        /// <summary>
        /// Last request raised through OnUserRequest, exposed through UserRequest; SetupForm resets
        /// it to NoMessage.
        /// </summary>
        private CommunicationType userRequest;
        /// <summary>
        /// Object behind the selected list item. SetupForm and StartSearch clear it, and
        /// OpenSelectedObject raises no request while it is null.
        /// </summary>
        private BaseObject selectedObject;
        /// <summary>
        /// All three display modes are loaded from the same MapListViewMode setting, so the last
        /// value saved by any Visualizza submenu is the start value for all of them.
        /// </summary>
        private TablesListViewMode tableListViewMode;
        private ReservationsListViewMode reservationsListViewMode;
        private MemorySlotsListViewMode memorySlotsListViewMode;
        /// <summary>
        /// Typed as Component and cast to the Windows CE InputPanel at each use; it stays null off
        /// Windows CE or when creating the panel failed.
        /// </summary>
        private System.ComponentModel.Component inputPanel;
        /// <summary>
        /// Keyboard or card input. It decides how StartSearch matches reservations and whether
        /// focus changes may toggle the soft keyboard.
        /// </summary>
        private MapInputSearchMode searchMode;
        /// <summary>
        /// Card code of the last successful card-mode reservation match; StartSearch empties it at
        /// the start of every real search.
        /// </summary>
        private string currentCardCode;
        /// <summary>
        /// Text built from selected queued requests just before SendMsg is raised, exposed through
        /// LastMsgText.
        /// </summary>
        private string lastMsgText;
        private MyMobileCardInputDialog myMobileCardInputDialog;
        /// <summary>
        /// Derived from the SCReaderType setting and used to choose which card manager is
        /// subscribed, opened or closed.
        /// </summary>
        private CardReaderType cardReaderType;

        /// <summary>
        /// Disposes the designer container, which owns the image buttons and image panels created
        /// with it, and then lets the base form clean up.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Designer layout: a title strip on top, a bottom bar with the open, price list, menu and
        /// mobile card buttons plus four indicator panels, and a main area with the zone combo, the
        /// search toolbox and the object list. The waiting picture starts hidden in the list's
        /// area. The context menu holds all three Visualizza submenus, and InitializeForm removes
        /// those that do not apply to the client type.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MapForm));
            this.imageListBig = new System.Windows.Forms.ImageList();
            this.mnuMenu = new System.Windows.Forms.ContextMenu();
            this.mnuItmRefreshStatus = new System.Windows.Forms.MenuItem();
            this.mnuItmFreeTable = new System.Windows.Forms.MenuItem();
            this.mnuItmCloseSocket = new System.Windows.Forms.MenuItem();
            this.mnuItmSep1 = new System.Windows.Forms.MenuItem();
            this.mnuItmMsg = new System.Windows.Forms.MenuItem();
            this.mnuItmSep2 = new System.Windows.Forms.MenuItem();
            this.mnuItmViewPG = new System.Windows.Forms.MenuItem();
            this.mnuItmViewPGNum = new System.Windows.Forms.MenuItem();
            this.mnuItmViewPGPos = new System.Windows.Forms.MenuItem();
            this.mnuItmViewPGNumPos = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.mnuItmViewPGSmallIcon = new System.Windows.Forms.MenuItem();
            this.mnuItmViewPGBigIcons = new System.Windows.Forms.MenuItem();
            this.mnuItmViewPGListIcon = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.mnuItmViewPGShowTableInfo = new System.Windows.Forms.MenuItem();
            this.mnuItmViewPH = new System.Windows.Forms.MenuItem();
            this.mnuItmViewNumPH = new System.Windows.Forms.MenuItem();
            this.mnuItmViewDescPH = new System.Windows.Forms.MenuItem();
            this.mnuItmViewNumDescPH = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.mnuItmViewPHSmallIcons = new System.Windows.Forms.MenuItem();
            this.mnuItmViewPHBigIcons = new System.Windows.Forms.MenuItem();
            this.mnuItmViewPHListIcons = new System.Windows.Forms.MenuItem();
            this.mnuItmViewRM = new System.Windows.Forms.MenuItem();
            this.mnuItmViewNumRM = new System.Windows.Forms.MenuItem();
            this.mnuItmViewDescRM = new System.Windows.Forms.MenuItem();
            this.mnuItmViewNumDescRM = new System.Windows.Forms.MenuItem();
            this.menuItem11 = new System.Windows.Forms.MenuItem();
            this.mnuItmViewRMSmallIcons = new System.Windows.Forms.MenuItem();
            this.mnuItmViewRMBigIcons = new System.Windows.Forms.MenuItem();
            this.mnuItmViewRMListIcons = new System.Windows.Forms.MenuItem();
            this.mnuItmSep3 = new System.Windows.Forms.MenuItem();
            this.mnuItmEnableCardReader = new System.Windows.Forms.MenuItem();
            this.mnuItmVersion = new System.Windows.Forms.MenuItem();
            this.mnuItmSep4 = new System.Windows.Forms.MenuItem();
            this.mnuItmExit = new System.Windows.Forms.MenuItem();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.btnMyMobileNumber = new Garverio.Mobile.UserInterface.ImageButton(this.components);
            this.ipnlNetworkLed = new Garverio.Mobile.UserInterface.ImagePanel(this.components);
            this.btnPriceList = new Garverio.Mobile.UserInterface.ImageButton(this.components);
            this.btnMenu = new Garverio.Mobile.UserInterface.ImageButton(this.components);
            this.btnOpenObject = new Garverio.Mobile.UserInterface.ImageButton(this.components);
            this.ipnlInfo = new Garverio.Mobile.UserInterface.ImagePanel(this.components);
            this.ipnlConnLed = new Garverio.Mobile.UserInterface.ImagePanel(this.components);
            this.ipnlBatteryLed = new Garverio.Mobile.UserInterface.ImagePanel(this.components);
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.ipnlTitle = new Garverio.Mobile.UserInterface.ImagePanel(this.components);
            this.pnlMain = new System.Windows.Forms.Panel();
            this.cbxMapZones = new System.Windows.Forms.ComboBox();
            this.pbWaiting = new System.Windows.Forms.PictureBox();
            this.lvObjects = new System.Windows.Forms.ListView();
            this.imageListSmall = new System.Windows.Forms.ImageList();
            this.pnlToolBox1 = new Garverio.Mobile.UserInterface.ImagePanel(this.components);
            this.btnStartSearch = new Garverio.Mobile.UserInterface.ImageButton(this.components);
            this.pbInputSearchMode = new System.Windows.Forms.PictureBox();
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.btnObjFontUp = new Garverio.Mobile.UserInterface.ImageButton(this.components);
            this.btnObjFontDown = new Garverio.Mobile.UserInterface.ImageButton(this.components);
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pnlBottom.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.pnlToolBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageListBig
            // 
            this.imageListBig.ImageSize = new System.Drawing.Size(40, 40);
            this.imageListBig.Images.Clear();
            this.imageListBig.Images.Add(((System.Drawing.Image)(resources.GetObject("resource"))));
            this.imageListBig.Images.Add(((System.Drawing.Image)(resources.GetObject("resource1"))));
            this.imageListBig.Images.Add(((System.Drawing.Image)(resources.GetObject("resource2"))));
            this.imageListBig.Images.Add(((System.Drawing.Image)(resources.GetObject("resource3"))));
            this.imageListBig.Images.Add(((System.Drawing.Image)(resources.GetObject("resource4"))));
            this.imageListBig.Images.Add(((System.Drawing.Image)(resources.GetObject("resource5"))));
            this.imageListBig.Images.Add(((System.Drawing.Image)(resources.GetObject("resource6"))));
            this.imageListBig.Images.Add(((System.Drawing.Image)(resources.GetObject("resource7"))));
            this.imageListBig.Images.Add(((System.Drawing.Image)(resources.GetObject("resource8"))));
            // 
            // mnuMenu
            // 
            this.mnuMenu.MenuItems.Add(this.mnuItmRefreshStatus);
            this.mnuMenu.MenuItems.Add(this.mnuItmFreeTable);
            this.mnuMenu.MenuItems.Add(this.mnuItmCloseSocket);
            this.mnuMenu.MenuItems.Add(this.mnuItmSep1);
            this.mnuMenu.MenuItems.Add(this.mnuItmMsg);
            this.mnuMenu.MenuItems.Add(this.mnuItmSep2);
            this.mnuMenu.MenuItems.Add(this.mnuItmViewPG);
            this.mnuMenu.MenuItems.Add(this.mnuItmViewPH);
            this.mnuMenu.MenuItems.Add(this.mnuItmViewRM);
            this.mnuMenu.MenuItems.Add(this.mnuItmSep3);
            this.mnuMenu.MenuItems.Add(this.mnuItmEnableCardReader);
            this.mnuMenu.MenuItems.Add(this.mnuItmVersion);
            this.mnuMenu.MenuItems.Add(this.mnuItmSep4);
            this.mnuMenu.MenuItems.Add(this.mnuItmExit);
            // 
            // mnuItmRefreshStatus
            // 
            this.mnuItmRefreshStatus.Text = "Aggiorna stato";
            this.mnuItmRefreshStatus.Click += new System.EventHandler(this.mnuItmRefreshStatus_Click);
            // 
            // mnuItmFreeTable
            // 
            this.mnuItmFreeTable.Text = "Libera tavolo";
            this.mnuItmFreeTable.Click += new System.EventHandler(this.mnuItmFreeTable_Click);
            // 
            // mnuItmCloseSocket
            // 
            this.mnuItmCloseSocket.Text = "Ripristina connessione";
            this.mnuItmCloseSocket.Click += new System.EventHandler(this.mnuItmCloseSocket_Click);
            // 
            // mnuItmSep1
            // 
            this.mnuItmSep1.Text = "-";
            // 
            // mnuItmMsg
            // 
            this.mnuItmMsg.Text = "Messaggi";
            this.mnuItmMsg.Click += new System.EventHandler(this.mnuItmMsg_Click);
            // 
            // mnuItmSep2
            // 
            this.mnuItmSep2.Text = "-";
            // 
            // mnuItmViewPG
            // 
            this.mnuItmViewPG.MenuItems.Add(this.mnuItmViewPGNum);
            this.mnuItmViewPG.MenuItems.Add(this.mnuItmViewPGPos);
            this.mnuItmViewPG.MenuItems.Add(this.mnuItmViewPGNumPos);
            this.mnuItmViewPG.MenuItems.Add(this.menuItem4);
            this.mnuItmViewPG.MenuItems.Add(this.mnuItmViewPGSmallIcon);
            this.mnuItmViewPG.MenuItems.Add(this.mnuItmViewPGBigIcons);
            this.mnuItmViewPG.MenuItems.Add(this.mnuItmViewPGListIcon);
            this.mnuItmViewPG.MenuItems.Add(this.menuItem1);
            this.mnuItmViewPG.MenuItems.Add(this.mnuItmViewPGShowTableInfo);
            this.mnuItmViewPG.Text = "Visualizza";
            // 
            // mnuItmViewPGNum
            // 
            this.mnuItmViewPGNum.Text = "Numero";
            this.mnuItmViewPGNum.Click += new System.EventHandler(this.mnuItmViewPG_Click);
            // 
            // mnuItmViewPGPos
            // 
            this.mnuItmViewPGPos.Text = "Posizione";
            this.mnuItmViewPGPos.Click += new System.EventHandler(this.mnuItmViewPG_Click);
            // 
            // mnuItmViewPGNumPos
            // 
            this.mnuItmViewPGNumPos.Text = "Numero e posizione";
            this.mnuItmViewPGNumPos.Click += new System.EventHandler(this.mnuItmViewPG_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.Text = "-";
            // 
            // mnuItmViewPGSmallIcon
            // 
            this.mnuItmViewPGSmallIcon.Text = "Icone piccole";
            this.mnuItmViewPGSmallIcon.Click += new System.EventHandler(this.mnuItemMapView_Click);
            // 
            // mnuItmViewPGBigIcons
            // 
            this.mnuItmViewPGBigIcons.Text = "Icone grandi";
            this.mnuItmViewPGBigIcons.Click += new System.EventHandler(this.mnuItemMapView_Click);
            // 
            // mnuItmViewPGListIcon
            // 
            this.mnuItmViewPGListIcon.Text = "Elenco";
            this.mnuItmViewPGListIcon.Click += new System.EventHandler(this.mnuItemMapView_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Text = "-";
            // 
            // mnuItmViewPGShowTableInfo
            // 
            this.mnuItmViewPGShowTableInfo.Text = "Visualizza info tavolo";
            this.mnuItmViewPGShowTableInfo.Click += new System.EventHandler(this.mnuItmViewPGShowTableInfo_Click);
            // 
            // mnuItmViewPH
            // 
            this.mnuItmViewPH.MenuItems.Add(this.mnuItmViewNumPH);
            this.mnuItmViewPH.MenuItems.Add(this.mnuItmViewDescPH);
            this.mnuItmViewPH.MenuItems.Add(this.mnuItmViewNumDescPH);
            this.mnuItmViewPH.MenuItems.Add(this.menuItem6);
            this.mnuItmViewPH.MenuItems.Add(this.mnuItmViewPHSmallIcons);
            this.mnuItmViewPH.MenuItems.Add(this.mnuItmViewPHBigIcons);
            this.mnuItmViewPH.MenuItems.Add(this.mnuItmViewPHListIcons);
            this.mnuItmViewPH.Text = "Visualizza";
            // 
            // mnuItmViewNumPH
            // 
            this.mnuItmViewNumPH.Text = "Numero";
            this.mnuItmViewNumPH.Click += new System.EventHandler(this.mnuItmViewPH_Click);
            // 
            // mnuItmViewDescPH
            // 
            this.mnuItmViewDescPH.Text = "Nominativo";
            this.mnuItmViewDescPH.Click += new System.EventHandler(this.mnuItmViewPH_Click);
            // 
            // mnuItmViewNumDescPH
            // 
            this.mnuItmViewNumDescPH.Text = "Numero e nominativo";
            this.mnuItmViewNumDescPH.Click += new System.EventHandler(this.mnuItmViewPH_Click);
            // 
            // menuItem6
            // 
            this.menuItem6.Text = "-";
            // 
            // mnuItmViewPHSmallIcons
            // 
            this.mnuItmViewPHSmallIcons.Text = "Icone piccole";
            this.mnuItmViewPHSmallIcons.Click += new System.EventHandler(this.mnuItemMapView_Click);
            // 
            // mnuItmViewPHBigIcons
            // 
            this.mnuItmViewPHBigIcons.Text = "Icone grandi";
            this.mnuItmViewPHBigIcons.Click += new System.EventHandler(this.mnuItemMapView_Click);
            // 
            // mnuItmViewPHListIcons
            // 
            this.mnuItmViewPHListIcons.Text = "Elenco";
            this.mnuItmViewPHListIcons.Click += new System.EventHandler(this.mnuItemMapView_Click);
            // 
            // mnuItmViewRM
            // 
            this.mnuItmViewRM.MenuItems.Add(this.mnuItmViewNumRM);
            this.mnuItmViewRM.MenuItems.Add(this.mnuItmViewDescRM);
            this.mnuItmViewRM.MenuItems.Add(this.mnuItmViewNumDescRM);
            this.mnuItmViewRM.MenuItems.Add(this.menuItem11);
            this.mnuItmViewRM.MenuItems.Add(this.mnuItmViewRMSmallIcons);
            this.mnuItmViewRM.MenuItems.Add(this.mnuItmViewRMBigIcons);
            this.mnuItmViewRM.MenuItems.Add(this.mnuItmViewRMListIcons);
            this.mnuItmViewRM.Text = "Visualizza";
            // 
            // mnuItmViewNumRM
            // 
            this.mnuItmViewNumRM.Text = "Numero";
            this.mnuItmViewNumRM.Click += new System.EventHandler(this.mnuItmViewRM_Click);
            // 
            // mnuItmViewDescRM
            // 
            this.mnuItmViewDescRM.Text = "Nominativo";
            this.mnuItmViewDescRM.Click += new System.EventHandler(this.mnuItmViewRM_Click);
            // 
            // mnuItmViewNumDescRM
            // 
            this.mnuItmViewNumDescRM.Text = "Numero e nominativo";
            this.mnuItmViewNumDescRM.Click += new System.EventHandler(this.mnuItmViewRM_Click);
            // 
            // menuItem11
            // 
            this.menuItem11.Text = "-";
            // 
            // mnuItmViewRMSmallIcons
            // 
            this.mnuItmViewRMSmallIcons.Text = "Icone piccole";
            this.mnuItmViewRMSmallIcons.Click += new System.EventHandler(this.mnuItemMapView_Click);
            // 
            // mnuItmViewRMBigIcons
            // 
            this.mnuItmViewRMBigIcons.Text = "Icone grandi";
            this.mnuItmViewRMBigIcons.Click += new System.EventHandler(this.mnuItemMapView_Click);
            // 
            // mnuItmViewRMListIcons
            // 
            this.mnuItmViewRMListIcons.Text = "Elenco";
            this.mnuItmViewRMListIcons.Click += new System.EventHandler(this.mnuItemMapView_Click);
            // 
            // mnuItmSep3
            // 
            this.mnuItmSep3.Text = "-";
            // 
            // mnuItmEnableCardReader
            // 
            this.mnuItmEnableCardReader.Text = "Abilita lettore card";
            this.mnuItmEnableCardReader.Click += new System.EventHandler(this.mnuItmEnableCardReader_Click);
            // 
            // mnuItmVersion
            // 
            this.mnuItmVersion.Text = "Versione";
            this.mnuItmVersion.Click += new System.EventHandler(this.mnuItmVersion_Click);
            // 
            // mnuItmSep4
            // 
            this.mnuItmSep4.Text = "-";
            // 
            // mnuItmExit
            // 
            this.mnuItmExit.Text = "Chiudi sessione";
            this.mnuItmExit.Click += new System.EventHandler(this.mnuItmExit_Click);
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.btnMyMobileNumber);
            this.pnlBottom.Controls.Add(this.ipnlNetworkLed);
            this.pnlBottom.Controls.Add(this.btnPriceList);
            this.pnlBottom.Controls.Add(this.btnMenu);
            this.pnlBottom.Controls.Add(this.btnOpenObject);
            this.pnlBottom.Controls.Add(this.ipnlInfo);
            this.pnlBottom.Controls.Add(this.ipnlConnLed);
            this.pnlBottom.Controls.Add(this.ipnlBatteryLed);
            this.pnlBottom.Controls.Add(this.pictureBox3);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 405);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(638, 50);
            // 
            // btnMyMobileNumber
            // 
            this.btnMyMobileNumber.Alignment = System.Drawing.StringAlignment.Center;
            this.btnMyMobileNumber.BackColor = System.Drawing.Color.Black;
            this.btnMyMobileNumber.BackgroundColor = System.Drawing.Color.Black;
            this.btnMyMobileNumber.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnMyMobileNumber.BackgroundImage")));
            this.btnMyMobileNumber.BackgroundImageDown = ((System.Drawing.Image)(resources.GetObject("btnMyMobileNumber.BackgroundImageDown")));
            this.btnMyMobileNumber.BackgroundMode = Garverio.Mobile.UserInterface.BackgroundMode.StretchImage;
            this.btnMyMobileNumber.BorderColor = System.Drawing.Color.Black;
            this.btnMyMobileNumber.BorderWidth = 1;
            this.btnMyMobileNumber.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btnMyMobileNumber.ForeColor = System.Drawing.Color.White;
            this.btnMyMobileNumber.ForegroundColor = System.Drawing.Color.White;
            this.btnMyMobileNumber.Glyph = ((System.Drawing.Image)(resources.GetObject("btnMyMobileNumber.Glyph")));
            this.btnMyMobileNumber.LineAlignment = System.Drawing.StringAlignment.Center;
            this.btnMyMobileNumber.Location = new System.Drawing.Point(157, 3);
            this.btnMyMobileNumber.Name = "btnMyMobileNumber";
            this.btnMyMobileNumber.Size = new System.Drawing.Size(49, 44);
            this.btnMyMobileNumber.TabIndex = 25;
            this.btnMyMobileNumber.Text = "My Mobile Card";
            this.btnMyMobileNumber.Click += new System.EventHandler(this.btnMyMobileNumber_Click);
            // 
            // ipnlNetworkLed
            // 
            this.ipnlNetworkLed.Alignment = System.Drawing.StringAlignment.Center;
            this.ipnlNetworkLed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top)));
            this.ipnlNetworkLed.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ipnlNetworkLed.BackgroundImage")));
            this.ipnlNetworkLed.LineAlignment = System.Drawing.StringAlignment.Near;
            this.ipnlNetworkLed.Location = new System.Drawing.Point(593, 25);
            this.ipnlNetworkLed.Name = "ipnlNetworkLed";
            this.ipnlNetworkLed.PanelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.ipnlNetworkLed.PanelForeColor = System.Drawing.Color.White;
            this.ipnlNetworkLed.PanelText = "";
            this.ipnlNetworkLed.Size = new System.Drawing.Size(21, 21);
            // 
            // btnPriceList
            // 
            this.btnPriceList.Alignment = System.Drawing.StringAlignment.Center;
            this.btnPriceList.BackColor = System.Drawing.Color.Black;
            this.btnPriceList.BackgroundColor = System.Drawing.Color.Black;
            this.btnPriceList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnPriceList.BackgroundImage")));
            this.btnPriceList.BackgroundImageDown = ((System.Drawing.Image)(resources.GetObject("btnPriceList.BackgroundImageDown")));
            this.btnPriceList.BackgroundMode = Garverio.Mobile.UserInterface.BackgroundMode.StretchImage;
            this.btnPriceList.BorderColor = System.Drawing.Color.Black;
            this.btnPriceList.BorderWidth = 1;
            this.btnPriceList.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btnPriceList.ForeColor = System.Drawing.Color.White;
            this.btnPriceList.ForegroundColor = System.Drawing.Color.White;
            this.btnPriceList.Glyph = ((System.Drawing.Image)(resources.GetObject("btnPriceList.Glyph")));
            this.btnPriceList.LineAlignment = System.Drawing.StringAlignment.Center;
            this.btnPriceList.Location = new System.Drawing.Point(57, 3);
            this.btnPriceList.Name = "btnPriceList";
            this.btnPriceList.Size = new System.Drawing.Size(49, 44);
            this.btnPriceList.TabIndex = 20;
            this.btnPriceList.Text = "Listino";
            this.btnPriceList.Click += new System.EventHandler(this.btnPriceList_Click);
            // 
            // btnMenu
            // 
            this.btnMenu.Alignment = System.Drawing.StringAlignment.Center;
            this.btnMenu.BackColor = System.Drawing.Color.Black;
            this.btnMenu.BackgroundColor = System.Drawing.Color.Black;
            this.btnMenu.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnMenu.BackgroundImage")));
            this.btnMenu.BackgroundImageDown = ((System.Drawing.Image)(resources.GetObject("btnMenu.BackgroundImageDown")));
            this.btnMenu.BackgroundMode = Garverio.Mobile.UserInterface.BackgroundMode.StretchImage;
            this.btnMenu.BorderColor = System.Drawing.Color.Black;
            this.btnMenu.BorderWidth = 1;
            this.btnMenu.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btnMenu.ForeColor = System.Drawing.Color.White;
            this.btnMenu.ForegroundColor = System.Drawing.Color.White;
            this.btnMenu.Glyph = ((System.Drawing.Image)(resources.GetObject("btnMenu.Glyph")));
            this.btnMenu.LineAlignment = System.Drawing.StringAlignment.Center;
            this.btnMenu.Location = new System.Drawing.Point(107, 3);
            this.btnMenu.Name = "btnMenu";
            this.btnMenu.Size = new System.Drawing.Size(49, 44);
            this.btnMenu.TabIndex = 19;
            this.btnMenu.Text = "Menu";
            this.btnMenu.Click += new System.EventHandler(this.btnMenu_Click);
            // 
            // btnOpenObject
            // 
            this.btnOpenObject.Alignment = System.Drawing.StringAlignment.Center;
            this.btnOpenObject.BackColor = System.Drawing.Color.Black;
            this.btnOpenObject.BackgroundColor = System.Drawing.Color.Black;
            this.btnOpenObject.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnOpenObject.BackgroundImage")));
            this.btnOpenObject.BackgroundImageDown = ((System.Drawing.Image)(resources.GetObject("btnOpenObject.BackgroundImageDown")));
            this.btnOpenObject.BackgroundMode = Garverio.Mobile.UserInterface.BackgroundMode.StretchImage;
            this.btnOpenObject.BorderColor = System.Drawing.Color.Black;
            this.btnOpenObject.BorderWidth = 1;
            this.btnOpenObject.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btnOpenObject.ForeColor = System.Drawing.Color.White;
            this.btnOpenObject.ForegroundColor = System.Drawing.Color.White;
            this.btnOpenObject.Glyph = ((System.Drawing.Image)(resources.GetObject("btnOpenObject.Glyph")));
            this.btnOpenObject.LineAlignment = System.Drawing.StringAlignment.Center;
            this.btnOpenObject.Location = new System.Drawing.Point(3, 3);
            this.btnOpenObject.Name = "btnOpenObject";
            this.btnOpenObject.Size = new System.Drawing.Size(53, 44);
            this.btnOpenObject.TabIndex = 17;
            this.btnOpenObject.Text = "Apri";
            this.btnOpenObject.Click += new System.EventHandler(this.btnOpenObject_Click);
            // 
            // ipnlInfo
            // 
            this.ipnlInfo.Alignment = System.Drawing.StringAlignment.Center;
            this.ipnlInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top)));
            this.ipnlInfo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ipnlInfo.BackgroundImage")));
            this.ipnlInfo.LineAlignment = System.Drawing.StringAlignment.Near;
            this.ipnlInfo.Location = new System.Drawing.Point(593, 5);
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
            this.ipnlConnLed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top)));
            this.ipnlConnLed.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ipnlConnLed.BackgroundImage")));
            this.ipnlConnLed.LineAlignment = System.Drawing.StringAlignment.Near;
            this.ipnlConnLed.Location = new System.Drawing.Point(613, 5);
            this.ipnlConnLed.Name = "ipnlConnLed";
            this.ipnlConnLed.PanelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.ipnlConnLed.PanelForeColor = System.Drawing.Color.White;
            this.ipnlConnLed.PanelText = "";
            this.ipnlConnLed.Size = new System.Drawing.Size(21, 21);
            this.ipnlConnLed.DoubleClick += new System.EventHandler(this.ipnlConnLed_DoubleClick);
            // 
            // ipnlBatteryLed
            // 
            this.ipnlBatteryLed.Alignment = System.Drawing.StringAlignment.Center;
            this.ipnlBatteryLed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top)));
            this.ipnlBatteryLed.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ipnlBatteryLed.BackgroundImage")));
            this.ipnlBatteryLed.LineAlignment = System.Drawing.StringAlignment.Near;
            this.ipnlBatteryLed.Location = new System.Drawing.Point(613, 25);
            this.ipnlBatteryLed.Name = "ipnlBatteryLed";
            this.ipnlBatteryLed.PanelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.ipnlBatteryLed.PanelForeColor = System.Drawing.Color.White;
            this.ipnlBatteryLed.PanelText = "";
            this.ipnlBatteryLed.Size = new System.Drawing.Size(21, 21);
            // 
            // pictureBox3
            // 
            this.pictureBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new System.Drawing.Point(0, 0);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(638, 50);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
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
            this.ipnlTitle.Alignment = System.Drawing.StringAlignment.Near;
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
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.cbxMapZones);
            this.pnlMain.Controls.Add(this.pbWaiting);
            this.pnlMain.Controls.Add(this.lvObjects);
            this.pnlMain.Controls.Add(this.pnlToolBox1);
            this.pnlMain.Controls.Add(this.pictureBox1);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 24);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(638, 381);
            // 
            // cbxMapZones
            // 
            this.cbxMapZones.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.cbxMapZones.Location = new System.Drawing.Point(3, 3);
            this.cbxMapZones.Name = "cbxMapZones";
            this.cbxMapZones.Size = new System.Drawing.Size(87, 26);
            this.cbxMapZones.TabIndex = 61;
            this.cbxMapZones.SelectedIndexChanged += new System.EventHandler(this.cbxMapZones_SelectedIndexChanged);
            // 
            // pbWaiting
            // 
            this.pbWaiting.BackColor = System.Drawing.Color.White;
            this.pbWaiting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbWaiting.Image = ((System.Drawing.Image)(resources.GetObject("pbWaiting.Image")));
            this.pbWaiting.Location = new System.Drawing.Point(0, 32);
            this.pbWaiting.Name = "pbWaiting";
            this.pbWaiting.Size = new System.Drawing.Size(638, 349);
            this.pbWaiting.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbWaiting.Visible = false;
            // 
            // lvObjects
            // 
            this.lvObjects.Activation = System.Windows.Forms.ItemActivation.TwoClick;
            this.lvObjects.BackColor = System.Drawing.Color.White;
            this.lvObjects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvObjects.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lvObjects.FullRowSelect = true;
            this.lvObjects.LargeImageList = this.imageListBig;
            this.lvObjects.Location = new System.Drawing.Point(0, 32);
            this.lvObjects.Name = "lvObjects";
            this.lvObjects.Size = new System.Drawing.Size(638, 349);
            this.lvObjects.SmallImageList = this.imageListSmall;
            this.lvObjects.TabIndex = 44;
            this.lvObjects.ItemActivate += new System.EventHandler(this.lvObjects_ItemActivate);
            this.lvObjects.SelectedIndexChanged += new System.EventHandler(this.lvObjects_SelectedIndexChanged);
            // 
            // imageListSmall
            // 
            this.imageListSmall.Images.Clear();
            this.imageListSmall.Images.Add(((System.Drawing.Image)(resources.GetObject("resource9"))));
            this.imageListSmall.Images.Add(((System.Drawing.Image)(resources.GetObject("resource10"))));
            this.imageListSmall.Images.Add(((System.Drawing.Image)(resources.GetObject("resource11"))));
            this.imageListSmall.Images.Add(((System.Drawing.Image)(resources.GetObject("resource12"))));
            this.imageListSmall.Images.Add(((System.Drawing.Image)(resources.GetObject("resource13"))));
            this.imageListSmall.Images.Add(((System.Drawing.Image)(resources.GetObject("resource14"))));
            this.imageListSmall.Images.Add(((System.Drawing.Image)(resources.GetObject("resource15"))));
            this.imageListSmall.Images.Add(((System.Drawing.Image)(resources.GetObject("resource16"))));
            this.imageListSmall.Images.Add(((System.Drawing.Image)(resources.GetObject("resource17"))));
            // 
            // pnlToolBox1
            // 
            this.pnlToolBox1.Alignment = System.Drawing.StringAlignment.Near;
            this.pnlToolBox1.BackColor = System.Drawing.Color.Black;
            this.pnlToolBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlToolBox1.BackgroundImage")));
            this.pnlToolBox1.Controls.Add(this.btnStartSearch);
            this.pnlToolBox1.Controls.Add(this.pbInputSearchMode);
            this.pnlToolBox1.Controls.Add(this.txtSearch);
            this.pnlToolBox1.Controls.Add(this.btnObjFontUp);
            this.pnlToolBox1.Controls.Add(this.btnObjFontDown);
            this.pnlToolBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlToolBox1.LineAlignment = System.Drawing.StringAlignment.Near;
            this.pnlToolBox1.Location = new System.Drawing.Point(0, 0);
            this.pnlToolBox1.Name = "pnlToolBox1";
            this.pnlToolBox1.PanelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.pnlToolBox1.PanelForeColor = System.Drawing.Color.White;
            this.pnlToolBox1.PanelText = "";
            this.pnlToolBox1.Size = new System.Drawing.Size(638, 32);
            // 
            // btnStartSearch
            // 
            this.btnStartSearch.Alignment = System.Drawing.StringAlignment.Center;
            this.btnStartSearch.BackColor = System.Drawing.Color.Black;
            this.btnStartSearch.BackgroundColor = System.Drawing.Color.Black;
            this.btnStartSearch.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnStartSearch.BackgroundImage")));
            this.btnStartSearch.BackgroundImageDown = ((System.Drawing.Image)(resources.GetObject("btnStartSearch.BackgroundImageDown")));
            this.btnStartSearch.BackgroundMode = Garverio.Mobile.UserInterface.BackgroundMode.StretchImage;
            this.btnStartSearch.BorderColor = System.Drawing.Color.Black;
            this.btnStartSearch.BorderWidth = 1;
            this.btnStartSearch.ForeColor = System.Drawing.Color.White;
            this.btnStartSearch.ForegroundColor = System.Drawing.Color.White;
            this.btnStartSearch.Glyph = ((System.Drawing.Image)(resources.GetObject("btnStartSearch.Glyph")));
            this.btnStartSearch.LineAlignment = System.Drawing.StringAlignment.Center;
            this.btnStartSearch.Location = new System.Drawing.Point(188, 5);
            this.btnStartSearch.Name = "btnStartSearch";
            this.btnStartSearch.Size = new System.Drawing.Size(19, 19);
            this.btnStartSearch.TabIndex = 48;
            this.btnStartSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // pbInputSearchMode
            // 
            this.pbInputSearchMode.BackColor = System.Drawing.Color.Black;
            this.pbInputSearchMode.Image = ((System.Drawing.Image)(resources.GetObject("pbInputSearchMode.Image")));
            this.pbInputSearchMode.Location = new System.Drawing.Point(168, 5);
            this.pbInputSearchMode.Name = "pbInputSearchMode";
            this.pbInputSearchMode.Size = new System.Drawing.Size(19, 19);
            this.pbInputSearchMode.DoubleClick += new System.EventHandler(this.pbInputSearchMode_DoubleClick);
            // 
            // txtSearch
            // 
            this.txtSearch.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.txtSearch.Location = new System.Drawing.Point(96, 3);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(72, 26);
            this.txtSearch.TabIndex = 46;
            this.txtSearch.TabStop = false;
            this.txtSearch.TextChanged += new System.EventHandler(this.txtSearch_TextChanged);
            this.txtSearch.GotFocus += new System.EventHandler(this.txtSearch_GotFocus);
            this.txtSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSearch_KeyDown);
            this.txtSearch.LostFocus += new System.EventHandler(this.txtSearch_LostFocus);
            // 
            // btnObjFontUp
            // 
            this.btnObjFontUp.Alignment = System.Drawing.StringAlignment.Center;
            this.btnObjFontUp.BackColor = System.Drawing.Color.Black;
            this.btnObjFontUp.BackgroundColor = System.Drawing.Color.Black;
            this.btnObjFontUp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnObjFontUp.BackgroundImage")));
            this.btnObjFontUp.BackgroundImageDown = ((System.Drawing.Image)(resources.GetObject("btnObjFontUp.BackgroundImageDown")));
            this.btnObjFontUp.BackgroundMode = Garverio.Mobile.UserInterface.BackgroundMode.StretchImage;
            this.btnObjFontUp.BorderColor = System.Drawing.Color.Black;
            this.btnObjFontUp.BorderWidth = 1;
            this.btnObjFontUp.ForeColor = System.Drawing.Color.White;
            this.btnObjFontUp.ForegroundColor = System.Drawing.Color.White;
            this.btnObjFontUp.Glyph = ((System.Drawing.Image)(resources.GetObject("btnObjFontUp.Glyph")));
            this.btnObjFontUp.LineAlignment = System.Drawing.StringAlignment.Center;
            this.btnObjFontUp.Location = new System.Drawing.Point(210, 6);
            this.btnObjFontUp.Name = "btnObjFontUp";
            this.btnObjFontUp.Size = new System.Drawing.Size(19, 19);
            this.btnObjFontUp.TabIndex = 52;
            this.btnObjFontUp.Text = "+";
            this.btnObjFontUp.Click += new System.EventHandler(this.btnObjFontUp_Click);
            // 
            // btnObjFontDown
            // 
            this.btnObjFontDown.Alignment = System.Drawing.StringAlignment.Center;
            this.btnObjFontDown.BackColor = System.Drawing.Color.Black;
            this.btnObjFontDown.BackgroundColor = System.Drawing.Color.Black;
            this.btnObjFontDown.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnObjFontDown.BackgroundImage")));
            this.btnObjFontDown.BackgroundImageDown = ((System.Drawing.Image)(resources.GetObject("btnObjFontDown.BackgroundImageDown")));
            this.btnObjFontDown.BackgroundMode = Garverio.Mobile.UserInterface.BackgroundMode.StretchImage;
            this.btnObjFontDown.BorderColor = System.Drawing.Color.Black;
            this.btnObjFontDown.BorderWidth = 1;
            this.btnObjFontDown.ForeColor = System.Drawing.Color.White;
            this.btnObjFontDown.ForegroundColor = System.Drawing.Color.White;
            this.btnObjFontDown.Glyph = ((System.Drawing.Image)(resources.GetObject("btnObjFontDown.Glyph")));
            this.btnObjFontDown.LineAlignment = System.Drawing.StringAlignment.Center;
            this.btnObjFontDown.Location = new System.Drawing.Point(229, 6);
            this.btnObjFontDown.Name = "btnObjFontDown";
            this.btnObjFontDown.Size = new System.Drawing.Size(19, 19);
            this.btnObjFontDown.TabIndex = 53;
            this.btnObjFontDown.Text = "-";
            this.btnObjFontDown.Click += new System.EventHandler(this.btnObjFontDown_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(638, 381);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // MapForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.pnlBottom);
            this.Name = "MapForm";
            this.Text = "MapForm";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.MapForm_Closing);
            this.pnlBottom.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.pnlToolBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Raised for every action that needs the caller's work: opening an object, freeing a
        /// table, messages, status refresh and exit. Handlers run inside the click or read that
        /// raised the event.
        /// </summary>
        public event UserRequestEvent OnUserRequest;
        /// <summary>
        /// Receives the requested CommunicationType; the object involved is available from
        /// SelectedObject.
        /// </summary>
        public delegate void UserRequestEvent( CommunicationType ctResponse );

        enum PriceListButton
        {
            plb1 = 0,
            plb2 = 1,
            plb3 = 2,
            plb4 = 3,
            plbAuto = 4
        }

        /// <summary>
        /// Designer setup has to run first, because InitializeForm configures and removes the
        /// controls it creates.
        /// </summary>
        public MapForm( )
        {
            InitializeComponent( );
            InitializeForm( );
        }

        /// <summary>
        /// Filled in ipnlInfo_DoubleClick just before SendMsg is raised; outside callers can also
        /// set it.
        /// </summary>
        public string LastMsgText
        {
            get
            {
                return lastMsgText;
            }
            set
            {
                lastMsgText = value;
            }
        }

        /// <summary>
        /// Order matters here. cardReaderType is set before the per-client switch, because
        /// SetInputSearchMode uses it to open or close a reader. The zone combo is filled before
        /// the saved view settings are applied. Controls start disabled and stay disabled until one
        /// of the Update methods calls EnableObjects(true).
        /// </summary>
        private void InitializeForm()
        {
            AppCore.PrepareForm( this );
            this.myMobileCardInputDialog = new MyMobileCardInputDialog();
            EnableObjects( false );
            searchMode = MapInputSearchMode.KeyboardInput;
            currentCardCode = "";
            InitInputPanel();
            this.Text = AppCore.GetProgramDesc();
            // Draws the current battery state at once; the subscription below covers later
            // changes.
            SetBattLedStatus( AppCore.BatteryMonitor.Level, AppCore.BatteryMonitor.IsCharging );
            AppCore.BatteryMonitor.OnStatusChanged += new BatteryMonitor.StatusChanged( this.BatteryStatusChanged );
            AppCore.MainTimer.Tick += new EventHandler( this.tmrMain_Tick );
            int i;
            // The stored value is one below the enum value. A saved 1, which is also the default,
            // becomes (CardReaderType)2.
            i = AppCore.Settings.GetValue( "SCReaderType", 1 );
            this.cardReaderType = (Garverio.Mobile.Card.CardReaderType)( i + 1 );
            switch ( AppCore.ProgramClientType )
            {
                case ProgramClientType.Waiter:
                    mnuMenu.MenuItems.Remove( this.mnuItmViewPH );
                    mnuMenu.MenuItems.Remove( this.mnuItmViewRM );
                    // The Waiter operator's permissions gate freeing tables and changing the price
                    // list.
                    Waiter operatorWaiter = AppCore.LoggedOperator as Waiter;
                    mnuItmFreeTable.Enabled = operatorWaiter.CanFreeTable;
                    btnPriceList.Enabled = operatorWaiter.CanEditPrice;
                    mnuMenu.MenuItems.Remove( this.mnuItmEnableCardReader );
                    // Waiter and Cameriera always start in keyboard mode. Because
                    // SetInputSearchMode persists the mode, this also overwrites the saved
                    // EnableCardReader value with keyboard mode.
                    SetInputSearchMode( MapInputSearchMode.KeyboardInput );
                    // A setting of 1 checks the table-info item; any other value leaves it
                    // unchecked.
                    mnuItmViewPGShowTableInfo.Checked = AppCore.Settings.GetValue( "MapShowTableInfo", 0 ) == 1;
                    btnMyMobileNumber.Visible = false;
                    break;
                case ProgramClientType.Desk:
                    mnuMenu.MenuItems.Remove( this.mnuItmViewPG );
                    mnuMenu.MenuItems.Remove( this.mnuItmViewRM );
                    mnuMenu.MenuItems.Remove( this.mnuItmFreeTable );
                    btnPriceList.Visible = false;
                    // Desk restores the last saved input mode by casting the EnableCardReader
                    // integer back to MapInputSearchMode; SetInputSearchMode then writes it back.
                    SetInputSearchMode( (MapInputSearchMode)AppCore.Settings.GetValue( "EnableCardReader",
                                                                                       0 ) );
                    btnMyMobileNumber.Visible = true;
                    break;
                case ProgramClientType.Cameriera:
                    mnuMenu.MenuItems.Remove( this.mnuItmViewPG );
                    mnuMenu.MenuItems.Remove( this.mnuItmViewPH );
                    mnuMenu.MenuItems.Remove( this.mnuItmMsg );
                    mnuMenu.MenuItems.Remove( this.mnuItmFreeTable );
                    btnPriceList.Enabled = true;
                    mnuMenu.MenuItems.Remove( this.mnuItmEnableCardReader );
                    SetInputSearchMode( MapInputSearchMode.KeyboardInput );
                    btnMyMobileNumber.Visible = false;
                    break;
            }
            // Card managers are subscribed only off Windows CE. On Windows CE, only the marker
            // parsing in txtSearch_TextChanged handles card input.
            if ( Environment.OSVersion.Platform != PlatformID.WinCE )
            {
                switch ( cardReaderType )
                {
                    case CardReaderType.TranspoderIn4U:
                        AppCore.TransponderIn4UCardManager.OnDataReceived += new TransponderIn4UCard.DataReceived( this.TransponderIn4UCardManager_OnDataReceived );
                        break;
                    case CardReaderType.DSAndAutoDetection:
                    case CardReaderType.DS:
                    default:
                        // Any reader type other than TranspoderIn4U, including unknown values,
                        // uses the chip card manager.
                        AppCore.ChipCardManager.OnNewRead += new ChipCard.DelChipCardNewRead( this.ChipCardManager_OnNewRead );
                        break;
                }
            }
            // Selecting index 0 in the combo raises SelectedIndexChanged and so RefreshMap. No
            // list is set yet, so nothing is filled at this point.
            FillMapZonesComboBox();

            // All three modes read the same key. RefreshMap uses only the mode that matches the
            // list in use.
            this.tableListViewMode = (TablesListViewMode)Convert.ToInt32( AppCore.Settings.GetValue( "MapListViewMode", "0" ) );
            this.reservationsListViewMode = (ReservationsListViewMode)Convert.ToInt32( AppCore.Settings.GetValue( "MapListViewMode", "0" ) );
            this.memorySlotsListViewMode = (MemorySlotsListViewMode)Convert.ToInt32( AppCore.Settings.GetValue( "MapListViewMode", "0" ) );
            // SetItemsMapView also writes the view type back to settings.
            SetItemsMapView( Convert.ToInt32( AppCore.Settings.GetValue( "MapViewType", "0" ) ) );
            SetFontSize( lvObjects, Convert.ToInt32( AppCore.Settings.GetValue( "MapViewFontSize", "8" ) ) );
        }

        /// <summary>
        /// Handles a transponder read. Empty codes are ignored. Otherwise the code is searched, the
        /// box is cleared and refocused, and opening is passed to the form's thread through Invoke.
        /// </summary>
        private void TransponderIn4UCardManager_OnDataReceived( object sender )
        {
            string strCode;
            strCode = Convert.ToString( AppCore.TransponderIn4UCardManager.CardCodeAsCrc32MaskedString );
            if ( strCode != "" )
            {
                AppCore.Log.Add( "TransponderIn4UCardManager_OnDataReceived: " + strCode );
                txtSearch.Text = strCode;
                StartSearch();
                txtSearch.Text = "";
                txtSearch.Focus();
                AppCore.Log.Add( "TransponderIn4UCardManager_OnDataReceived: OpenSelectedObject" );
                // OpenSelectedObject raises OnUserRequest, so it runs through Invoke on the thread
                // that owns the form.
                this.Invoke( new System.Threading.ThreadStart( delegate () { OpenSelectedObject(); } ) );
            }
        }

        /// <summary>
        /// Waiter gets every zone from GMDataSet. Desk and Cameriera get a single zone with Id 0.
        /// Index 0 is then selected, which triggers RefreshMap through
        /// cbxMapZones_SelectedIndexChanged.
        /// </summary>
        private void FillMapZonesComboBox()
        {
            this.cbxMapZones.Items.Clear();
            switch (AppCore.ProgramClientType)
            {
                case ProgramClientType.Waiter:
                    int i;
                    for (i = 0; i < AppCore.GMDataSet.MapZones.Count; i++)
                    {
                        this.cbxMapZones.Items.Add(AppCore.GMDataSet.MapZones[i]);
                    }
                    break;
                case ProgramClientType.Desk:
                case ProgramClientType.Cameriera:
                default:
                    this.cbxMapZones.Items.Add(new MapZone(0, "Mappa principale"));
                    break;
            }
            this.cbxMapZones.SelectedIndex = 0;
        }

        /// <summary>
        /// Chip card counterpart of the transponder handler. It logs every read, including empty
        /// ones, and runs the search, clear, refocus and open sequence only for non-empty reads.
        /// </summary>
        private void ChipCardManager_OnNewRead( string read )
        {
            AppCore.Log.Add( "ChipCardManager_OnNewRead: " + read );
            if ( read != "" )
            {
                txtSearch.Text = read;
                StartSearch();
                txtSearch.Text = "";
                txtSearch.Focus();
                AppCore.Log.Add( "ChipCardManager_OnNewRead: OpenSelectedObject" );
                this.Invoke( new System.Threading.ThreadStart( delegate () { OpenSelectedObject(); } ) );
            }
        }
        /// <summary>
        /// Stores the mode and persists it as EnableCardReader. It then updates the glyph, the menu
        /// check mark and, off Windows CE, the reader chosen by cardReaderType. Keyboard mode
        /// closes the transponder reader. Card mode opens it and puts focus in txtSearch, where
        /// card text is parsed.
        /// </summary>
        private void SetInputSearchMode( MapInputSearchMode inputSearchMode )
        {
            searchMode = inputSearchMode;
            AppCore.Settings.SetValue( "EnableCardReader", (int)searchMode );
            switch ( searchMode )
            {
                case MapInputSearchMode.KeyboardInput:
                    pbInputSearchMode.Image = AppCore.GetResourceImage( "writingglyph" );
                    mnuItmEnableCardReader.Checked = false;
                    if ( Environment.OSVersion.Platform != PlatformID.WinCE )
                    {
                        switch ( cardReaderType )
                        {
                            case CardReaderType.TranspoderIn4U:
                                AppCore.TransponderIn4UCardManager.Close();
                                break;
                            case CardReaderType.DSAndAutoDetection:
                            case CardReaderType.DS:
                            default:
                                AppCore.ChipCardManager.Enable = false;
                                break;
                        }
                    }
                    break;
                case MapInputSearchMode.SerialPortInput:
                    pbInputSearchMode.Image = AppCore.GetResourceImage( "cardglyph" );
                    mnuItmEnableCardReader.Checked = true;
                    if ( Environment.OSVersion.Platform != PlatformID.WinCE )
                    {
                        switch ( cardReaderType )
                        {
                            case CardReaderType.TranspoderIn4U:
                                AppCore.TransponderIn4UCardManager.Open();
                                break;
                            case CardReaderType.DSAndAutoDetection:
                            case CardReaderType.DS:
                            default:
                                AppCore.ChipCardManager.Enable = true;
                                break;
                        }
                    }
                    txtSearch.Focus();
                    break;
            }
        }

        /// <summary>
        /// Sets the title for the client type. Waiter and Cameriera append the current price list
        /// description, looked up in their own data set, so the title must be rebuilt after a price
        /// list change.
        /// </summary>
        private void SetupTitle()
        {
            switch ( AppCore.ProgramClientType )
            {
                case ProgramClientType.Waiter:
                    ipnlTitle.Text = AppCore.GetProgramDesc() + " - Tavoli - " + AppCore.GMDataSet.GetPriceListById( AppCore.CurrentPriceList ).Description;
                    break;
                case ProgramClientType.Desk:
                    ipnlTitle.Text = AppCore.GetProgramDesc() + " - Prenotazioni";
                    break;
                case ProgramClientType.Cameriera:
                    ipnlTitle.Text = AppCore.GetProgramDesc() + " - Memorie - " + AppCore.RMDataSet.GetPriceListById( AppCore.CurrentPriceList ).Description;
                    break;
            }
        }

        /// <summary>
        /// Table mode; the reservation and memory slot lists are cleared.
        /// </summary>
        public void SetupForm( TablesList _tables )
        {
            SetupForm( _tables, null, null);
        }

        public void SetupForm( ReservationsList _reservations )
        {
            SetupForm( null, _reservations, null );
        }

        /// <summary>
        /// A null or empty slot list is replaced by the generated default set before display.
        /// </summary>
        public void SetupForm( MemorySlotsList _memorySlots )
        {
            if ( _memorySlots == null || _memorySlots.Count == 0 )
                _memorySlots = generateMemorySlotsList();
            SetupForm( null, null, _memorySlots );
        }

        /// <summary>
        /// Builds 35 free, empty slots with ids 1 to 35 and descriptions "Memoria 1" to "Memoria
        /// 35", each stamped with the current time.
        /// </summary>
        private MemorySlotsList generateMemorySlotsList()
        {
            MemorySlotsList ret = new MemorySlotsList();
            for ( int i = 0; i < 35; i++ )
            {
                ret.Add( new MemorySlot( i + 1, "Memoria " + (i + 1).ToString() ) { Empty = true, MemorySlotState = MemorySlotState.Free, LastModify = DateTime.Now } );
            }
            return ret;
        }

        /// <summary>
        /// Takes a new table-state snapshot and redraws only the state of existing items. It then
        /// re-enables the controls disabled while waiting.
        /// </summary>
        public void UpdateTablesState( TablesStateList _tablesStateList )
        {
            tablesStateList = _tablesStateList;
            RefreshTablesState();
            EnableObjects( true );
        }
        /// <summary>
        /// Replaces only the reservation list and rebuilds the view. Tables and memory slots are
        /// left as they are, and RefreshMap still gives tables priority.
        /// </summary>
        public void UpdateReservations( ReservationsList _reservations )
        {
            reservations = _reservations;
            RefreshMap();
            EnableObjects( true );
        }

        public void UpdateMemorySlots( MemorySlotsList _memorySlots )
        {
            memorySlots = _memorySlots;
            RefreshMap();
            EnableObjects( true );
        }

        /// <summary>
        /// Enables or disables the list, zone combo and search controls together, deselecting any
        /// focused item in both cases. When ShowWaitingScreen is 1 (the default), the waiting
        /// picture is docked over the list and brought to the front while disabled, then hidden on
        /// enable. Any other value keeps it hidden.
        /// </summary>
        public void EnableObjects( bool enable )
        {
            bool bShowWaitingPictBox = AppCore.Settings.GetValue( "ShowWaitingScreen", 1 ) == 1;
            if ( lvObjects.FocusedItem != null )
                lvObjects.FocusedItem.Selected = false;
            lvObjects.Enabled = enable;
            this.cbxMapZones.Enabled = enable;
            txtSearch.Enabled = enable;
            btnStartSearch.Enabled = enable;
            if ( bShowWaitingPictBox )
            {
                pbWaiting.Visible = !enable;
                if ( !enable )
                {
                    pbWaiting.Dock = DockStyle.Fill;
                    pbWaiting.BringToFront();
                }
            }
            else
            {
                pbWaiting.Visible = false;
            }
        }

        /// <summary>
        /// Resets the selection and pending request, refreshes all indicators and the title, stores
        /// the three lists and rebuilds the view. Layout stays suspended for the whole rebuild.
        /// </summary>
        private void SetupForm( TablesList _tables, ReservationsList _reservations, MemorySlotsList _memorySlots )
        {
            this.SuspendLayout();
            selectedObject = null;
            userRequest = CommunicationType.NoMessage;
            SetConnLedStatus();
            SetInfoLedStatus();
            this.SetNetworkLedStatus();
            SetupTitle();
            
            tables = _tables;
            reservations = _reservations;
            memorySlots = _memorySlots;
            RefreshMap();
            lvObjects.Focus();
            this.ResumeLayout();
        }
        /// <summary>
        /// On Windows CE, tries to create the soft input panel and leaves the field null if that
        /// throws. Elsewhere the field is always null, and the show and hide helpers then do
        /// nothing.
        /// </summary>
        private void InitInputPanel()
        {
            if ( Environment.OSVersion.Platform == PlatformID.WinCE )
            {
                try
                {
                    this.inputPanel = new Microsoft.WindowsCE.Forms.InputPanel();
                }
                catch
                {
                }
            }
            else
            {
                this.inputPanel = null;
            }
        }
        private void ShowInputPanel( bool bShow )
        {
            ShowInputPanel( bShow, true );
        }
        /// <summary>
        /// With bCheckInputSearchMode true, the panel is left alone in card mode, so focus changes
        /// on txtSearch do not pop it up. Passing false forces the change, as the glyph
        /// double-click does.
        /// </summary>
        private void ShowInputPanel( bool bShow, bool bCheckInputSearchMode )
        {
            if ( Environment.OSVersion.Platform == PlatformID.WinCE )
            {
                if ( this.inputPanel != null )
                {
                    if ( !bCheckInputSearchMode || ( ( bCheckInputSearchMode ) && ( this.searchMode != MapInputSearchMode.SerialPortInput ) ) )
                    {
                        ( ( Microsoft.WindowsCE.Forms.InputPanel )this.inputPanel ).Enabled = bShow;
                    }
                }
            }
        }
        /// <summary>
        /// Reports the panel's Enabled flag as its visibility; false off Windows CE or when there
        /// is no panel.
        /// </summary>
        private bool isInputPanelVisible()
        {
            bool ret = false;
            if ( Environment.OSVersion.Platform == PlatformID.WinCE )
            {
                if ( this.inputPanel != null )
                {
                    ret = ( ( Microsoft.WindowsCE.Forms.InputPanel )this.inputPanel ).Enabled;
                }
            }
            return ret;
        }
        /// <summary>
        /// Card code matched by the last card-mode search, empty otherwise; outside callers can
        /// also set it.
        /// </summary>
        public string CurrentCardCode
        {
            get
            {
                return currentCardCode;
            }
            set
            {
                currentCardCode = value;
            }
        }
        private void BatteryStatusChanged( object sender, BatteryLevel newLevel, bool isCharging )
        {
            SetBattLedStatus( newLevel, isCharging );
        }

        /// <summary>
        /// The queue, connection and signal indicators are polled on each tick of the shared main
        /// timer.
        /// </summary>
        private void tmrMain_Tick( object sender, EventArgs e )
        {
            SetInfoLedStatus();
            SetConnLedStatus();
            SetNetworkLedStatus();
        }

        /// <summary>
        /// Shows lime "0" for an empty queue. Otherwise it shows the count, yellow while at least
        /// one request is not locked and red when all are locked. Example: 5 queued with 2 locked
        /// gives yellow "5"; 5 with 5 locked gives red "5"; 5 with none locked gives yellow "5".
        /// </summary>
        private void SetInfoLedStatus()
        {
            int reqCount = AppCore.RequestManager.Count;
            int lockedReqCount = AppCore.RequestManager.LockedCount;

            if ( reqCount > 0 )
            {
                if ( lockedReqCount == 0 || reqCount > lockedReqCount )
                    ipnlInfo.ForeColor = Color.Yellow;
                else
                    ipnlInfo.ForeColor = Color.Red;
                ipnlInfo.Text = reqCount.ToString();
            }
            else
            {
                ipnlInfo.ForeColor = Color.Lime;
                ipnlInfo.Text = "0";
            }
        }

        /// <summary>
        /// The icon depends only on whether ClientAppMode is Online; every other mode gets the
        /// offline icon.
        /// </summary>
        private void SetConnLedStatus()
        {
            bool isClientOnline;
            isClientOnline = AppCore.ClientAppMode == ClientMode.Online;
            ipnlConnLed.BackgroundImage = AppCore.GetResourceImage( ControlUtils.GetConnectionIconName( isClientOnline ) );
        }

        private void SetBattLedStatus( BatteryLevel newLevel, bool isCharging )
        {
            ipnlBatteryLed.BackgroundImage = AppCore.GetResourceImage( ControlUtils.GetBatteryIconName( newLevel, isCharging ) );
        }

        /// <summary>
        /// Signal strength stays 0 when there is no network monitor, so the 0 percent icon is
        /// shown.
        /// </summary>
        private void SetNetworkLedStatus()
        {
            uint networkStrengthPercentage = 0;
            if ( AppCore.NetworkMonitor != null )
            {
                networkStrengthPercentage = AppCore.NetworkMonitor.SignalPercent;
            }
            ipnlNetworkLed.BackgroundImage = AppCore.GetResourceImage( ControlUtils.GetNetworkIconName( networkStrengthPercentage ) );
        }

        public CommunicationType UserRequest
        {
            get
            {
                return userRequest;
            }
        }
        public BaseObject SelectedObject
        {
            get
            {
                return selectedObject;
            }
        }

        /// <summary>
        /// Redraws only item state, filtered to the selected zone. Table info and sequence display
        /// come from the MapShowTableInfo setting and the R_MostraSequenzaDaAvanzare parameter.
        /// </summary>
        private void RefreshTablesState()
        {
            // Every fill and update of the list locks lvObjects, so this form's refreshes and Set*
            // calls do not interleave.
            lock ( lvObjects )
            {
                if ( tables != null && tablesStateList != null )
                {
                    bool boolShowTableInfo = ( AppCore.Settings.GetValue( "MapShowTableInfo", 0 ) == 1 );
                    bool boolShowSeqMode = AppCore.GMDataSet.GetBoolParam( "R_MostraSequenzaDaAvanzare",
                                                                        false );
                    ControlFiller.UpdateTablesListView( tablesStateList, lvObjects, tableListViewMode, boolShowTableInfo, this.GetCurrentZoneMap(), boolShowSeqMode );
                }
            }
        }

        /// <summary>
        /// Marks one table busy or free in place, without a full refill; ignored until a table list
        /// is set.
        /// </summary>
        public void SetTableBusy( int nTableId, bool bBusy )
        {
            lock ( lvObjects )
            {
                if ( tables != null )
                {
                    ControlFiller.SetTableBusy( nTableId, bBusy, lvObjects );
                }
            }
        }

        public void SetTableInfo( int nTableId, string sInfo )
        {
            lock ( lvObjects )
            {
                if ( tables != null )
                {
                    ControlFiller.SetTableInfo( nTableId, sInfo, lvObjects );
                }
            }
        }

        /// <summary>
        /// Updates one slot's empty flag in place; ignored until memory slots are set.
        /// </summary>
        public void SetMemorySlotEmpty( int nMemorySlotId, bool bEmpty )
        {
            lock ( lvObjects )
            {
                if ( memorySlots != null )
                {
                    ControlFiller.SetMemorySlotEmpty( nMemorySlotId, bEmpty, lvObjects );
                }
            }
        }

        /// <summary>
        /// Returns the Id of the selected zone, or 0 when nothing is selected or the item cannot be
        /// read as a MapZone.
        /// </summary>
        private int GetCurrentZoneMap()
        {
            try
            {
                int ret = 0;
                if ( this.cbxMapZones.SelectedItem != null )
                    ret = ((MapZone)this.cbxMapZones.SelectedItem).Id;
                return ret;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Rebuilds the whole list from whichever list is set. The table fill also gets a waiter
        /// code: the logged Waiter's Id when R_VincoloAperturaTavCam is true, otherwise 0. The view
        /// is switched to Details during the fill and restored afterwards.
        /// </summary>
        private void RefreshMap()
        {

            lock ( lvObjects )
            {
                View lastView;
                lastView = lvObjects.View;
                lvObjects.View = View.Details;
                if ( tables != null )
                {
                    bool boolShowTableInfo = ( AppCore.Settings.GetValue( "MapShowTableInfo", 0 ) == 1 );
                    int waiterCode = AppCore.GMDataSet.GetBoolParam( "R_VincoloAperturaTavCam",
                                                                     false ) ? ( AppCore.LoggedOperator as Waiter ).Id : 0;
                    ControlFiller.FillTablesListView( tables, tablesStateList, lvObjects, tableListViewMode, boolShowTableInfo, waiterCode, this.GetCurrentZoneMap() );
                }
                else if ( reservations != null )
                {
                    ControlFiller.FillReservationsListView( reservations, lvObjects, reservationsListViewMode );
                }
                else if ( memorySlots != null )
                {
                    ControlFiller.FillMemorySlotsListView( memorySlots, lvObjects, memorySlotsListViewMode );
                }
                lvObjects.View = lastView;
            }
        }

        /// <summary>
        /// Pops up the context menu at the menu button's location.
        /// </summary>
        private void btnMenu_Click( object sender, EventArgs e )
        {
            mnuMenu.Show( btnMenu, btnMenu.Location );
        }

        /// <summary>
        /// On OK, disables the controls and raises Exit; Cancel is the default button and does
        /// nothing.
        /// </summary>
        private void CloseApplication()
        {
            if ( MessageBox.Show( "L'applicazione verrà terminata. Si vuole proseguire?",
                                  AppCore.GetProgramDesc(),
                                  MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2 ) == DialogResult.OK )
            {
                EnableObjects( false );
                userRequest = CommunicationType.Exit;
                if ( OnUserRequest != null )
                    OnUserRequest( userRequest );
            }
        }

        /// <summary>
        /// Maps the first selected item back to its object by casting it to the item type used for
        /// the client type. An empty selection leaves selectedObject unchanged.
        /// </summary>
        private void lvObjects_SelectedIndexChanged( object sender, EventArgs e )
        {
            if ( lvObjects.SelectedIndices.Count > 0 )
            {
                switch ( AppCore.ProgramClientType )
                {
                    case ProgramClientType.Waiter:
                        selectedObject = ( ( ListViewTableItem )lvObjects.Items[lvObjects.SelectedIndices[0]] ).Table;
                        break;
                    case ProgramClientType.Desk:
                        selectedObject = ( ( ListViewReservationItem )lvObjects.Items[lvObjects.SelectedIndices[0]] ).Reservation;
                        break;
                    case ProgramClientType.Cameriera:
                        selectedObject = ( ( ListViewMemorySlotItem )lvObjects.Items[lvObjects.SelectedIndices[0]] ).MemorySlot;
                        break;
                }
            }
        }

        /// <summary>
        /// With a selection, raises GetSingleObject. Without one, shows a message and raises
        /// nothing.
        /// </summary>
        private void OpenSelectedObject()
        {
            if ( selectedObject != null )
            {
                userRequest = CommunicationType.GetSingleObject;
                if ( OnUserRequest != null )
                    OnUserRequest( userRequest );
            }
            else
            {
                switch ( AppCore.ProgramClientType )
                {
                    case ProgramClientType.Waiter:
                        MessageBox.Show( "Nessun tavolo selezionato." );
                        break;
                    case ProgramClientType.Desk:
                        MessageBox.Show( "Nessuna prenotazione selezionata." );
                        break;
                    case ProgramClientType.Cameriera:
                        MessageBox.Show( "Nessuna prenotazione selezionata." );
                        break;
                }
                EnableObjects( true ); // no request is raised, so nothing else gives the list back
            }
        }

        /// <summary>
        /// Two-click activation path. When offline and OfflineWarning is 1, the user can cancel,
        /// which returns before anything is disabled. Otherwise the controls are disabled and the
        /// open request is raised.
        /// </summary>
        private void lvObjects_ItemActivate( object sender, EventArgs e )
        {
            bool isAppOnLine = AppCore.CheckConnection();
            if ( !isAppOnLine )
            {
                if ( AppCore.Settings.GetValue( "OfflineWarning", 0 ) == 1 )
                {
                    if ( MessageBox.Show( "Attenzione, applicazione offline. Si vuole comunque proseguire con l'apertura tavolo?",
                                            AppCore.GetProgramDesc(),
                                            MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2 ) != DialogResult.OK )
                        return;
                }
            }
            EnableObjects( false );
            OpenSelectedObject();
        }

        /// <summary>
        /// Same sequence as item activation, without the connection check.
        /// </summary>
        private void btnOpenObject_Click( object sender, EventArgs e )
        {
            EnableObjects( false );
            OpenSelectedObject();
        }

        /// <summary>
        /// Replaces the Font object, keeping its name and style.
        /// </summary>
        private void SetFontSize( Control control, int fontSize )
        {
            control.Font = new Font( control.Font.Name, fontSize, control.Font.Style );
        }

        /// <summary>
        /// Example: size 8 with incSize 1 gives a 9-point font.
        /// </summary>
        private void IncFontSize( Control control, int incSize )
        {
            control.Font = new Font( control.Font.Name, control.Font.Size + incSize, control.Font.Style );
        }

        private void SetImageListSize( ImageList imageList, int incSize )
        {
            imageList.ImageSize = new Size( incSize, incSize );
        }

        /// <summary>
        /// Shrinks the list font by one point and saves the new size as MapViewFontSize; the up
        /// button below does the reverse.
        /// </summary>
        private void btnObjFontDown_Click( object sender, EventArgs e )
        {
            IncFontSize( lvObjects, -1 );
            AppCore.Settings.SetValue( "MapViewFontSize", lvObjects.Font.Size );
        }

        private void btnObjFontUp_Click( object sender, EventArgs e )
        {
            IncFontSize( lvObjects, 1 );
            AppCore.Settings.SetValue( "MapViewFontSize", lvObjects.Font.Size );
        }

        /// <summary>
        /// 0 sets small icons, 1 large icons and 2 list. Any other value leaves the view unchanged
        /// but is still saved as MapViewType.
        /// </summary>
        private void SetItemsMapView( int viewType )
        {
            this.lvObjects.SuspendLayout();
            try
            {
                switch (viewType)
                {
                    case 0:
                        lvObjects.View = View.SmallIcon;
                        break;
                    case 1:
                        lvObjects.View = View.LargeIcon;
                        break;
                    case 2:
                        lvObjects.View = View.List;
                        break;
                }
                AppCore.Settings.SetValue( "MapViewType", viewType.ToString() );
            }
            finally
            {
                this.lvObjects.ResumeLayout();
            }
        }

        private void mnuItmExit_Click( object sender, EventArgs e )
        {
            CloseApplication();
        }

        /// <summary>
        /// Equality test through StringsUtils.Compare in IsEqualTo mode; all search matching goes
        /// through here.
        /// </summary>
        private bool CompareStrings( string str1, string str2 )
        {
            return StringsUtils.Compare( str1, str2, false, StringCompareMode.IsEqualTo );
        }

        private void btnSearch_Click( object sender, EventArgs e )
        {
            StartSearch();
        }

        /// <summary>
        /// Returns at once for blank or whitespace-only text, though the finally block still runs
        /// and re-enables the controls. Otherwise it disables the controls, clears every selection
        /// (and item back colours off Windows CE), and scans the items in list order, keeping the
        /// first match.
        /// </summary>
        private void StartSearch()
        {
            ListViewItem foundedItem = null;
            try
            {
                if ( this.txtSearch.Text.Trim() == "" ) return;
                EnableObjects( false );
                this.lvObjects.SuspendLayout();
                this.currentCardCode = "";
                for ( int i = 0; i < lvObjects.Items.Count; i++ )
                {
                    lvObjects.Items[i].Selected = false;
                    if ( Environment.OSVersion.Platform != PlatformID.WinCE )
                    {
                        lvObjects.Items[i].BackColor = Color.White;
                    }
                }

                selectedObject = null;
                // Waiter matches table id or position, and Cameriera matches slot id or
                // description. Desk matches room id, customer or mobile number in keyboard mode,
                // and HasCardCode in card mode.
                switch ( AppCore.ProgramClientType )
                {
                    case ProgramClientType.Waiter:
                        for ( int i = 0; i < lvObjects.Items.Count; i++ )
                        {
                            Table currentTable;
                            currentTable = ( lvObjects.Items[i] as ListViewTableItem ).Table;
                            if ( CompareStrings( currentTable.Id.ToString(), this.txtSearch.Text ) ||
                                 CompareStrings( currentTable.Position.ToString(), this.txtSearch.Text ) )
                            {
                                foundedItem = lvObjects.Items[i];
                                break;
                            }
                        }
                        break;
                    case ProgramClientType.Desk:
                        for ( int i = 0; i < lvObjects.Items.Count; i++ )
                        {
                            Reservation currentReservation;
                            currentReservation = ( lvObjects.Items[i] as ListViewReservationItem ).Reservation;
                            if ( searchMode == MapInputSearchMode.KeyboardInput )
                            {
                                if ( CompareStrings( currentReservation.RoomId.ToString(), this.txtSearch.Text ) ||
                                     CompareStrings( currentReservation.Customer, this.txtSearch.Text ) ||
                                     CompareStrings( currentReservation.MobileNumber, this.txtSearch.Text ) )
                                {
                                    foundedItem = lvObjects.Items[i];
                                    break;
                                }
                            }
                            else
                            {
                                // Only card-mode matches record the searched text as
                                // currentCardCode.
                                if ( currentReservation.HasCardCode( this.txtSearch.Text ) )
                                {
                                    foundedItem = lvObjects.Items[i];
                                    this.currentCardCode = this.txtSearch.Text;
                                    break;
                                }
                            }
                        }
                        break;
                    case ProgramClientType.Cameriera:
                        for ( int i = 0; i < lvObjects.Items.Count; i++ )
                        {
                            MemorySlot currentMemorySlot;
                            currentMemorySlot = ( lvObjects.Items[i] as ListViewMemorySlotItem ).MemorySlot;
                            if ( CompareStrings( currentMemorySlot.Id.ToString(), this.txtSearch.Text ) ||
                                 CompareStrings( currentMemorySlot.Description, this.txtSearch.Text ) )
                            {
                                foundedItem = lvObjects.Items[i];
                                break;
                            }
                        }
                        break;
                }
            }
            finally
            {
                this.lvObjects.ResumeLayout();
                EnableObjects( true );
            }

            // Selecting the found item is what lets lvObjects_SelectedIndexChanged set
            // selectedObject, which was cleared above. A miss leaves it null, so a following
            // OpenSelectedObject shows its no-selection message.
            if ( foundedItem != null )
            {
                foundedItem.Selected = true;
                foundedItem.Focused = true;
                lvObjects.Focus();
                lvObjects.EnsureVisible( foundedItem.Index );
            }
            else
            {
                MessageBox.Show( "Non trovato." );
                txtSearch.Text = "";
            }
        }

        /// <summary>
        /// Shows the soft keyboard on focus and hides it on leaving, except in card mode.
        /// </summary>
        private void txtSearch_GotFocus( object sender, EventArgs e )
        {
            ShowInputPanel( true );
        }

        private void txtSearch_LostFocus( object sender, EventArgs e )
        {
            ShowInputPanel( false );
        }

        /// <summary>
        /// Chooses the mode by menu text, since all three items share this handler. The mode is
        /// saved under MapListViewMode and the list rebuilt.
        /// </summary>
        private void mnuItmViewPG_Click( object sender, EventArgs e )
        {
            string menuItemText;
            menuItemText = ( sender as MenuItem ).Text;
            if ( menuItemText == mnuItmViewPGNum.Text )
            {
                this.tableListViewMode = TablesListViewMode.Number;
            }
            if ( menuItemText == mnuItmViewPGPos.Text )
            {
                this.tableListViewMode = TablesListViewMode.Position;
            }
            if ( menuItemText == mnuItmViewPGNumPos.Text )
            {
                this.tableListViewMode = TablesListViewMode.NumberAndPosition;
            }
            AppCore.Settings.SetValue( "MapListViewMode", (int)tableListViewMode );
            RefreshMap();
        }

        private void mnuItmViewPH_Click( object sender, EventArgs e )
        {
            string menuItemText;
            menuItemText = ( sender as MenuItem ).Text;
            if ( menuItemText == mnuItmViewNumPH.Text )
            {
                this.reservationsListViewMode = ReservationsListViewMode.Number;
            }
            if ( menuItemText == mnuItmViewDescPH.Text )
            {
                this.reservationsListViewMode = ReservationsListViewMode.Name;
            }
            if ( menuItemText == mnuItmViewNumDescPH.Text )
            {
                this.reservationsListViewMode = ReservationsListViewMode.NumberAndName;
            }
            AppCore.Settings.SetValue( "MapListViewMode", (int)this.reservationsListViewMode );
            RefreshMap();
        }

        private void mnuItmViewRM_Click( object sender, EventArgs e )
        {
            string menuItemText;
            menuItemText = ( sender as MenuItem ).Text;
            if ( menuItemText == mnuItmViewNumRM.Text )
            {
                this.memorySlotsListViewMode = MemorySlotsListViewMode.Number;
            }
            if ( menuItemText == mnuItmViewDescRM.Text )
            {
                this.memorySlotsListViewMode = MemorySlotsListViewMode.Name;
            }
            if ( menuItemText == mnuItmViewNumDescRM.Text )
            {
                this.memorySlotsListViewMode = MemorySlotsListViewMode.NumberAndName;
            }
            AppCore.Settings.SetValue( "MapListViewMode", (int)this.memorySlotsListViewMode );
            RefreshMap();
        }

        /// <summary>
        /// Off Windows CE in keyboard mode, Enter searches and then opens. The box is cleared and
        /// refocused between the two steps.
        /// </summary>
        private void txtSearch_KeyDown( object sender, KeyEventArgs e )
        {
            if ( Environment.OSVersion.Platform != PlatformID.WinCE )
            {
                if ( searchMode == MapInputSearchMode.KeyboardInput )
                {
                    if ( e.KeyCode == Keys.Enter )
                    {
                        StartSearch();
                        this.txtSearch.Text = "";
                        this.txtSearch.Focus();
                        OpenSelectedObject();
                    }
                }
            }
        }

        /// <summary>
        /// The item is disabled while the handler runs and re-enabled in finally, even if the
        /// handler throws.
        /// </summary>
        private void mnuItmMsg_Click( object sender, EventArgs e )
        {
            try
            {
                mnuItmMsg.Enabled = false;
                userRequest = CommunicationType.GetMsg;
                if ( OnUserRequest != null )
                    OnUserRequest( userRequest );
            }
            finally
            {
                mnuItmMsg.Enabled = true;
            }
        }

        private void mnuItmRefreshStatus_Click( object sender, EventArgs e )
        {
            doRequestRefreshStatus();
        }

        /// <summary>
        /// Also used by the table-info toggle. It enables the controls, disables both menu items
        /// while raising RequestStatus, and restores them in finally.
        /// </summary>
        private void doRequestRefreshStatus()
        {
            try
            {
                mnuItmRefreshStatus.Enabled = false;
                mnuItmViewPGShowTableInfo.Enabled = false;
                EnableObjects( true );
                userRequest = CommunicationType.RequestStatus;
                if ( OnUserRequest != null )
                    OnUserRequest( userRequest );
            }
            finally
            {
                mnuItmRefreshStatus.Enabled = true;
                mnuItmViewPGShowTableInfo.Enabled = true;
            }
        }

        /// <summary>
        /// The title shows the new price list only after the dialog reports Confirmed.
        /// </summary>
        private void btnPriceList_Click( object sender, EventArgs e )
        {
            SelectPriceListForm selectPriceListForm = new SelectPriceListForm();
            selectPriceListForm.ShowDialog();
            if ( selectPriceListForm.UserAction == SelectPriceListFormUserAction.Confirmed )
            {
                SetupTitle();
            }
        }

        /// <summary>
        /// Needs a connection and a selection; with no selection nothing happens. After Yes, raises
        /// SendFreeTable.
        /// </summary>
        private void mnuItmFreeTable_Click( object sender, EventArgs e )
        {
            if ( !AppCore.CheckConnection() )
            {
                MessageBox.Show( "Impossibile controllare lo stato dei tavoli in modalità offline." );
            }
            else
            {
                BaseObject tableToFree;
                tableToFree = SelectedObject;
                if ( tableToFree != null )
                {
                    if ( MessageBox.Show( "Liberare il tavolo selezionato?", "Attenzione",
                                           MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1 )
                         == DialogResult.Yes )
                    {
                        userRequest = CommunicationType.SendFreeTable;
                        if ( OnUserRequest != null )
                            OnUserRequest( userRequest );
                    }
                }
            }
        }

        /// <summary>
        /// Shows the program description, version and OS version on three lines.
        /// </summary>
        private void mnuItmVersion_Click( object sender, EventArgs e )
        {
            MessageBox.Show( String.Format( "{0}\r\n{1}\r\n{2}", AppCore.GetProgramDesc(), AppCore.GetProgramVersion(), Environment.OSVersion.ToString() ) );
        }

        /// <summary>
        /// Matched by text across the three submenus, which share captions, and mapped to view
        /// types 0, 1 and 2.
        /// </summary>
        private void mnuItemMapView_Click( object sender, EventArgs e )
        {
            string menuItemText;
            menuItemText = ( sender as MenuItem ).Text;
            if ( menuItemText == mnuItmViewPGSmallIcon.Text || menuItemText == mnuItmViewPHSmallIcons.Text || menuItemText == mnuItmViewRMSmallIcons.Text )
            {
                SetItemsMapView( 0 );
            }
            if ( menuItemText == mnuItmViewPGBigIcons.Text || menuItemText == mnuItmViewPHBigIcons.Text || menuItemText == mnuItmViewRMBigIcons.Text )
            {
                SetItemsMapView( 1 );
            }
            if ( menuItemText == mnuItmViewPGListIcon.Text || menuItemText == mnuItmViewPHListIcons.Text || menuItemText == mnuItmViewRMListIcons.Text )
            {
                SetItemsMapView( 2 );
            }
        }

        private void ipnlConnLed_DoubleClick( object sender, EventArgs e )
        {
            AppCore.ShowConnectionStatus();
        }

        /// <summary>
        /// Detaches from the shared timer, and off Windows CE from chip card reads. Removal with a
        /// new delegate works because delegate equality compares target and method.
        /// </summary>
        private void MapForm_Closing( object sender, System.ComponentModel.CancelEventArgs e )
        {
            AppCore.MainTimer.Tick -= new EventHandler( this.tmrMain_Tick );
            if ( Environment.OSVersion.Platform != PlatformID.WinCE )
                AppCore.ChipCardManager.OnNewRead -= new ChipCard.DelChipCardNewRead( this.ChipCardManager_OnNewRead );
        }

        /// <summary>
        /// Opens the request manager only when the queue is not empty, then applies the chosen
        /// action to AppCore.RequestManager. Resend unlocks all locked requests; the delete actions
        /// remove the locked ones, all of them, or the selected serial.
        /// </summary>
        private void ipnlInfo_DoubleClick( object sender, EventArgs e )
        {
            if ( AppCore.RequestManager.Count > 0 )
            {
                RequestsManagerForm requestsManagerForm = new RequestsManagerForm();
                requestsManagerForm.ShowDialog();
                switch ( requestsManagerForm.UserAction )
                {
                    case RequestsFormManagerUserAction.ResendLocked:
                        AppCore.RequestManager.UnlockAll();
                        break;
                    case RequestsFormManagerUserAction.DeleteLocked:
                        AppCore.RequestManager.DeleteLocked();
                        break;
                    case RequestsFormManagerUserAction.DeleteAll:
                        AppCore.RequestManager.DeleteAll();
                        break;
                    case RequestsFormManagerUserAction.DeleteSelected:
                        AppCore.RequestManager.DeleteBySerial( requestsManagerForm.GetSelectedSerial() );
                        break;
                    // Joins the selected request lines with CRLF into lastMsgText: close-table
                    // lines for Waiter, close-reservation lines for Desk. Other client types keep
                    // the previous text. SendMsg goes to the handler as the argument and is not
                    // stored in userRequest.
                    case RequestsFormManagerUserAction.SendSelectedAsMessage:
                        switch ( AppCore.ProgramClientType )
                        {
                            case ProgramClientType.Waiter:
                                this.lastMsgText = String.Join( "\r\n", requestsManagerForm.GetSelectedCloseTableReqLines().ToArray() );
                                break;
                            case ProgramClientType.Desk:
                                this.lastMsgText = String.Join( "\r\n", requestsManagerForm.GetSelectedCloseReservationReqLines().ToArray() );
                                break;
                        }
                        CommunicationType ctResponse = CommunicationType.SendMsg;
                        if ( OnUserRequest != null )
                            OnUserRequest( ctResponse );
                        break;
                }
            }
        }

        /// <summary>
        /// Switches to the other mode based on the check mark, which SetInputSearchMode keeps in
        /// step.
        /// </summary>
        private void mnuItmEnableCardReader_Click( object sender, EventArgs e )
        {
            if ( this.mnuItmEnableCardReader.Checked )
            {
                SetInputSearchMode( MapInputSearchMode.KeyboardInput );
            }
            else
            {
                SetInputSearchMode( MapInputSearchMode.SerialPortInput );
            }
        }

        /// <summary>
        /// Handles card data arriving as text. In card mode, text that starts and ends with this
        /// platform's three-character markers has them stripped and is then searched and opened.
        /// Example: marker + "12345" + marker is 11 characters and gives Substring(3, 5) = "12345".
        /// Setting Text here raises TextChanged again, but the stripped text and the cleared empty
        /// text normally fail the marker test.
        /// </summary>
        private void txtSearch_TextChanged( object sender, EventArgs e )
        {
            string esotericString;
            string homMobileCardStartCode, homMobileCardEndCode;
            if ( Environment.OSVersion.Platform != PlatformID.WinCE )
            {
                homMobileCardStartCode = "%_ò";
                homMobileCardEndCode = "_^_";
            }
            else
            {
                homMobileCardStartCode = "%?;";
                homMobileCardEndCode = "?+?";
            }
            bool needSearch;
            needSearch = false;
            esotericString = this.txtSearch.Text;
            if ( searchMode == MapInputSearchMode.SerialPortInput &&
                 esotericString.StartsWith( homMobileCardStartCode ) && esotericString.EndsWith(homMobileCardEndCode))
            {
                this.txtSearch.Text = esotericString.Substring( 3, esotericString.Length - 6 );
                needSearch = true;
            }
            if ( needSearch )
            {
                StartSearch();
                this.txtSearch.Text = "";
                this.txtSearch.Focus();
                OpenSelectedObject();
            }
        }

        /// <summary>
        /// Toggles the soft keyboard whatever the input mode.
        /// </summary>
        private void pbInputSearchMode_DoubleClick( object sender, EventArgs e )
        {
            bool bIsVisible;
            bIsVisible = this.isInputPanelVisible();
            ShowInputPanel( !bIsVisible, false );
        }

        /// <summary>
        /// Flips and saves the table-info flag. Online, it requests fresh status; offline, it
        /// redraws from the cached state list.
        /// </summary>
        private void mnuItmViewPGShowTableInfo_Click( object sender, EventArgs e )
        {
            mnuItmViewPGShowTableInfo.Checked = !mnuItmViewPGShowTableInfo.Checked;
            AppCore.Settings.SetValue( "MapShowTableInfo", mnuItmViewPGShowTableInfo.Checked ? 1 : 0 );
            if ( AppCore.ClientAppMode == ClientMode.Online )
            {
                doRequestRefreshStatus();
            }
            else
            {
                this.RefreshTablesState();
            }
        }

        /// <summary>
        /// A zone change rebuilds the list filtered by the new zone.
        /// </summary>
        private void cbxMapZones_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.RefreshMap();
        }

        /// <summary>
        /// After Yes, asks AppCore.ComCore to close its socket.
        /// </summary>
        private void mnuItmCloseSocket_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Ripristinare la connessione?",
                                AppCore.GetProgramDesc(),
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                AppCore.ComCore.CloseSocket();
            }
        }

        /// <summary>
        /// Resets and shows the dialog. On Confirm, the mobile number extracted from its value is
        /// searched, but no open request follows. In card mode, Desk matching uses HasCardCode
        /// rather than the mobile number.
        /// </summary>
        private void btnMyMobileNumber_Click(object sender, EventArgs e)
        {
            this.myMobileCardInputDialog.Setup();
            this.myMobileCardInputDialog.ShowDialog();
            if ( this.myMobileCardInputDialog.UserAction == MyMobileCardInputDialogUserActions.Confirm )
            {
                txtSearch.Text = Garverio.Mobile.Utilities.MyMobileCard.ExtractMobileNumber(this.myMobileCardInputDialog.Value);
                StartSearch();
                txtSearch.Text = "";
                txtSearch.Focus();
            }
        }
    }
}
