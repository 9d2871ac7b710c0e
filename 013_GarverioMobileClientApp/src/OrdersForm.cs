/*
 * Declares the state of an ordering form that derives from BaseForm: the controls of its screen,
 * the private fields that track pricing, sequencing, printing, the bound orders table and its grid
 * styles, the menu items of four context menus, and a Dispose override. No logic besides Dispose
 * is declared here, so every field starts at its default (zero, false or null) until other members
 * of OrdersForm assign it. Dispose releases the designer container first and then hands off to
 * BaseForm, so both sets of resources are freed in one call.
 */
using System.ComponentModel;
using System.Drawing.Imaging;
using System.Windows.Forms;

using Garverio.Mobile.Com;
using Garverio.Mobile.Metadata;
using Garverio.Mobile.Definitions;
using Garverio.Mobile.DataAccess;
using Garverio.Mobile.ClientApp;
using Garverio.Mobile.UserInterface;
using Garverio.Mobile.Utilities;
using Microsoft.WindowsCE.Forms;
using System.Data;

namespace Garverio.Mobile.ClientApp
{
	public partial class OrdersForm : BaseForm
	{
		#region Controls
		/// <summary>
		/// Container that Dispose releases. Only components added to it are freed there; child
		/// controls placed on the form are released through the form's own control tree instead.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel pnlContainer;
		private System.Windows.Forms.ContextMenu mnuView;
		private System.Windows.Forms.ContextMenu mnuPrint;
		private Garverio.Mobile.UserInterface.ImagePanel pnlTop;
		private Garverio.Mobile.UserInterface.ImageButton btnMsg;
		private Garverio.Mobile.UserInterface.ImageButton btnView;
		private Garverio.Mobile.UserInterface.ImagePanel ipnlBatteryLed;
		private Garverio.Mobile.UserInterface.ImageButton btnSummary;
		private Garverio.Mobile.UserInterface.ImageButton btnFunctions;
		private Garverio.Mobile.UserInterface.ImageButton btnPrint;
		private System.Windows.Forms.Panel pnlWorkspace;
		private System.Windows.Forms.Panel pnlLastSelectedPlate;
		private System.Windows.Forms.Panel panel6;
		private System.Windows.Forms.TextBox txtLastSelectedPlate;
		private System.Windows.Forms.Panel panel5;
		private Garverio.Mobile.UserInterface.ImagePanel pnlLastSelectedPlateTitle;
		private System.Windows.Forms.Panel pnlPlates;
		private System.Windows.Forms.Panel panel2;
		private Garverio.Mobile.UserInterface.EnhancedTreeView tvPlates;
		private System.Windows.Forms.Panel panel1;
		private Garverio.Mobile.UserInterface.ImageButton btnPlatesFontUp;
		private Garverio.Mobile.UserInterface.ImageButton btnPlatesFontDown;
		private Garverio.Mobile.UserInterface.ImageButton btnPlatesCollapse;
		private Garverio.Mobile.UserInterface.ImagePanel pnlPlatesTitle;
		private System.Windows.Forms.Panel pnlVariations;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.ListBox lbVariations;
		private Garverio.Mobile.UserInterface.ImagePanel pnlVariationsContainer;
		private System.Windows.Forms.Panel panel3;
		private Garverio.Mobile.UserInterface.ImageButton btnVarFontUp;
		private Garverio.Mobile.UserInterface.ImageButton btnVarFontDown;
		private Garverio.Mobile.UserInterface.ImagePanel pnlVariationsTitle;
		private System.Windows.Forms.Panel pnlMenu;
		private System.Windows.Forms.TextBox txtLastNumSel;
		private System.Windows.Forms.Button btn5;
		private System.Windows.Forms.Button btn2;
		private System.Windows.Forms.Button btn1;
		private System.Windows.Forms.Button btn4;
		private System.Windows.Forms.Button btn3;
		private System.Windows.Forms.Button btn0;
		private System.Windows.Forms.Button btn7;
		private System.Windows.Forms.Button btn6;
		private System.Windows.Forms.Button btn9;
		private System.Windows.Forms.Button btn8;
		private System.Windows.Forms.Button btnVarMinus;
		private System.Windows.Forms.Button btnVarPlus;
		private System.Windows.Forms.Button btnDel;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnNo;
		private System.Windows.Forms.Button btnAS;
		private System.Windows.Forms.Button btnCurSeq;
		private System.Windows.Forms.Button btnSeq;
		private System.Windows.Forms.Button btnDesc;
		private System.Windows.Forms.Button btnN;
		private System.Windows.Forms.Button btnAmountDown;
		private System.Windows.Forms.Button btnAmountUp;
		private System.Windows.Forms.Panel pnlPlateCode;
		private System.Windows.Forms.Panel pnlTxtPlateCode;
		private System.Windows.Forms.TextBox txtPlateCode;
		private System.Windows.Forms.Panel panel7;
		private Garverio.Mobile.UserInterface.ImagePanel pnlPlateCodeTitle;
		private System.Windows.Forms.Panel pnlOrdersList;
		private System.Windows.Forms.DataGrid grdOrders;
		private System.Windows.Forms.PictureBox pbBackground;
		private Garverio.Mobile.UserInterface.ImagePanel ipnlConnLed;
		private System.Windows.Forms.PictureBox pictureBox2;
		private Garverio.Mobile.UserInterface.ImagePanel ipnlInfo;
		private Garverio.Mobile.UserInterface.ImageButton btnSendPlateCode;
		private Garverio.Mobile.UserInterface.ImageButton btnSearch;
		private Garverio.Mobile.UserInterface.ImageButton btnToggleVar;
		private System.Windows.Forms.ContextMenu mnuFunctions;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.Panel pnlBillRef;
		private System.Windows.Forms.ComboBox cmbBillRef;
		private Garverio.Mobile.UserInterface.ImageButton btnInfoBillRef;
		private Garverio.Mobile.UserInterface.ImageButton btnAddBillRef;
		private Garverio.Mobile.UserInterface.ImagePanel pnlBillRefTitle;
		private Garverio.Mobile.UserInterface.ImageButton btnSearchVar;
		private System.Windows.Forms.ContextMenu mnuSummary;
		private Garverio.Mobile.UserInterface.ImagePanel pnlGridControls;
		private Garverio.Mobile.UserInterface.ImagePanel pnlOrdersFormControls;
		private Garverio.Mobile.UserInterface.ImageButton btnCtrlsConfirm;
		private Garverio.Mobile.UserInterface.ImageButton btnGridFavourites;
		private Garverio.Mobile.UserInterface.ImageButton btnGridPriorCategory;
		private Garverio.Mobile.UserInterface.ImagePanel ipnlNetworkLed;
		private Garverio.Mobile.UserInterface.ImageButton btnCtrls2;
		private Garverio.Mobile.UserInterface.ImageButton btnCtrls1;
		private Garverio.Mobile.UserInterface.ImageButton btnCtrlsCurSeq;
		private Garverio.Mobile.UserInterface.ImageButton btnCtrlsSeq;
		private Garverio.Mobile.UserInterface.ImageButton btnCtrls5;
		private Garverio.Mobile.UserInterface.ImageButton btnCtrls4;
		private Garverio.Mobile.UserInterface.ImageButton btnCtrls3;
		private Garverio.Mobile.UserInterface.ImageButton btnCtrls0;
		private Garverio.Mobile.UserInterface.ImageButton btnCtrls9;
		private Garverio.Mobile.UserInterface.ImageButton btnCtrls8;
		private Garverio.Mobile.UserInterface.ImageButton btnCtrls7;
		private Garverio.Mobile.UserInterface.ImageButton btnCtrls6;
		private Garverio.Mobile.UserInterface.ImageButton btnCtrlsNoPrint;
		private System.Windows.Forms.ImageList imgListPlates;
		private Garverio.Mobile.UserInterface.ImagePanel pnlGridButtons;
		private Garverio.Mobile.UserInterface.ImagePanel pnlBottom;
		private Garverio.Mobile.UserInterface.ImageButton btnGridCategory;
		private Garverio.Mobile.UserInterface.ImageButton btnGridOptions;
		private Garverio.Mobile.UserInterface.ImageButton btnGridToggle;
		private Garverio.Mobile.UserInterface.ImageButton btnGridVar;
		private Garverio.Mobile.UserInterface.ImageButton btnCtrlsCancel;
		private Garverio.Mobile.UserInterface.ImageButton btnCtrlsAS;
		private Garverio.Mobile.UserInterface.ImageButton btnCtrlsD;
		private System.Windows.Forms.Button btnNoPrint;
		/// <summary>
		/// InputPanel is the Windows CE soft keyboard. It is a component rather than a control, so
		/// it never sits in the form's control tree and is released only if it was added to the
		/// container.
		/// </summary>
		private Microsoft.WindowsCE.Forms.InputPanel inputPanel1;
		#endregion

		#region Properties
        /// <summary>
        /// Every field from here on is private, so it can be read or written only from within
        /// OrdersForm.
        /// </summary>
        private int _idPriceList;
        private int _stepSequence;
        private int _progSequence;
        private PrintType _printType;
        private string _operator;
        private bool _doStepSequence;
        private int _lastSelectedCatId;
        private BaseObject _lastButtonsGridSelection;
        private PrintDestination _printDest;
        private int _ethECRDest;
        private string _billRef; 
        private CommunicationType _userRequest;
        /// <summary>
        /// Orders table shown by grdOrders. A DataGrid column style shows a table column only when
        /// its MappingName equals that column's name, so renaming a column in this table hides it
        /// in the grid unless the matching style is renamed too.
        /// </summary>
        private DataTable _dtOrders;
        /// <summary>
        /// A DataGridTableStyle is applied only when its MappingName equals the TableName of the
        /// bound table; a mismatch makes the grid fall back to its default layout and ignore every
        /// column style below.
        /// </summary>
        private System.Windows.Forms.DataGridTableStyle _dataGridTableStyle;
        /// <summary>
        /// A column appears only after its style has been added to the GridColumnStyles of
        /// _dataGridTableStyle; the order in which the styles are added sets the left-to-right
        /// column order.
        /// </summary>
        private System.Windows.Forms.DataGridTextBoxColumn _colPlateId;
        /// <summary>
        /// _colAmount, _colDescription and _colSequence use CustomDataGridTextBoxColumn, while the
        /// id, bill reference and variation columns use the stock DataGridTextBoxColumn.
        /// </summary>
        private CustomDataGridTextBoxColumn _colAmount;
        private CustomDataGridTextBoxColumn _colDescription;
        private CustomDataGridTextBoxColumn _colSequence;
        private System.Windows.Forms.DataGridTextBoxColumn _colIdPoolMenu;
        private System.Windows.Forms.DataGridTextBoxColumn _colIdMovTav;
        private System.Windows.Forms.DataGridTextBoxColumn _colIdMainPMix;
        private System.Windows.Forms.DataGridTextBoxColumn _colBillRef;
        private System.Windows.Forms.DataGridTextBoxColumn _colVariation;
        private OrdersFormUIMode _ordersFormUIMode;
        private BaseObject _referenceObject;
        private OrdersList _ordersList;
        private PlatesList _soldsOut;
        private MouseTracker _mouseTracker;
        private OrdersFormPanels _lastFocusedPanel;
        private ControlsGrid _pnlMenuControlsGrid;
        private InputDialog _inputDialog;
        private CoverChargeDialog _coverChargeDialog;

        /// <summary>
        /// Typed as Component rather than InputPanel, so any member specific to the soft keyboard,
        /// such as Enabled, needs a cast before it can be used.
        /// </summary>
        private Component _inputPanel;
        
        /// <summary>
        /// Kept as a string rather than as a bitmap object, so holding it needs no disposal.
        /// </summary>
        private string _currentEncodedSignBmp;

        private GridButtonMode _gridButtonMode;
        private UserRequestEvent _userRequestHandler;
        private bool _disableOrdersPrint;
        private bool _forcePrintDeleted;
		#endregion

        #region Print Menu
        /// <summary>
        /// Print menu items start as null and stay null until they are built, so any code that
        /// reads them earlier must check for null first.
        /// </summary>
        private Garverio.Mobile.UserInterface.TaggedMenuItem _mnuPrintRF = null;
        private Garverio.Mobile.UserInterface.TaggedMenuItem _mnuPrintPR = null;
        private Garverio.Mobile.UserInterface.TaggedMenuItem _mnuPrintSC = null;
        private Garverio.Mobile.UserInterface.TaggedMenuItem _mnuPrintPC = null;
        #endregion

        #region View Menu
        /// <summary>
        /// View menu items, each null until created; the same null check applies before use.
        /// </summary>
        private Garverio.Mobile.UserInterface.TaggedMenuItem _mnuItmStandard = null;
        private Garverio.Mobile.UserInterface.TaggedMenuItem _mnuItmLeftHanded = null;
        private Garverio.Mobile.UserInterface.TaggedMenuItem _mnuItmPlateCode = null;
        private Garverio.Mobile.UserInterface.TaggedMenuItem _mnuItmNoOrdersList = null;
        private Garverio.Mobile.UserInterface.TaggedMenuItem _mnuItmStandardNoVar = null;
        private Garverio.Mobile.UserInterface.TaggedMenuItem _mnuItmLeftHandedNoVar = null;
        private Garverio.Mobile.UserInterface.TaggedMenuItem _mnuItmButtonsGrid = null;
        #endregion

        #region Functions Menu
        /// <summary>
        /// Functions menu items, left null until the menu is populated.
        /// </summary>
        private Garverio.Mobile.UserInterface.TaggedMenuItem _mnuFunctionsBillTot = null;
        private Garverio.Mobile.UserInterface.TaggedMenuItem _mnuFunctionsStock = null;
        #endregion

        #region Summary Menu
        /// <summary>
        /// Summary menu items, null until the summary menu is built.
        /// </summary>
        private Garverio.Mobile.UserInterface.TaggedMenuItem _mnuSummaryPlates = null;
        private Garverio.Mobile.UserInterface.TaggedMenuItem _mnuSummaryCategories = null;
        #endregion

        /// <summary>
        /// Standard dispose pattern: disposing is true on an explicit Dispose call and false on the
        /// finalizer path.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container is released only when disposing is true, because on the finalizer path
            // the objects it holds may already have been finalized. The null check covers a form
            // whose designer never created a container.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Called last, so BaseForm releases its own resources, including the window handle,
            // after the components have been disposed; leaving this call out would leak the form's
            // native window.
            base.Dispose(disposing);
        }
	}
}
