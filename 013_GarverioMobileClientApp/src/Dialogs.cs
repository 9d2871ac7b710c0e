using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using Garverio.Mobile.Definitions;
using Garverio.Mobile.Metadata;
using Garverio.Mobile.UserInterface;
using Garverio.Mobile.Utilities;

namespace Garverio.Mobile.ClientApp
{
    /// <summary>
    /// Dialog with a title, a message, a body and the Conferma / Annulla buttons.
    /// </summary>
    public class DialogForm : BaseForm
    {
        protected Label lblMessage;
        protected Panel pnlBody;
        protected Button btnConfirm;
        protected Button btnCancel;
        protected UserAction _userAction = UserAction.None;

        public DialogForm()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ClientSize = new Size(320, 240);

            lblMessage = new Label();
            lblMessage.Dock = DockStyle.Top;
            lblMessage.Height = 40;
            lblMessage.Padding = new Padding(4);

            Panel pnlButtons = new Panel();
            pnlButtons.Dock = DockStyle.Bottom;
            pnlButtons.Height = 40;
            btnConfirm = new Button();
            btnConfirm.Text = "Conferma";
            btnConfirm.Dock = DockStyle.Left;
            btnConfirm.Width = 150;
            btnConfirm.Click += new EventHandler(btnConfirm_Click);
            btnCancel = new Button();
            btnCancel.Text = "Annulla";
            btnCancel.Dock = DockStyle.Right;
            btnCancel.Width = 150;
            btnCancel.Click += new EventHandler(btnCancel_Click);
            pnlButtons.Controls.Add(btnConfirm);
            pnlButtons.Controls.Add(btnCancel);

            pnlBody = new Panel();
            pnlBody.Dock = DockStyle.Fill;

            Controls.Add(pnlBody);
            Controls.Add(pnlButtons);
            Controls.Add(lblMessage);
            AcceptButton = btnConfirm;
            CancelButton = btnCancel;
        }

        public UserAction UserAction
        {
            get { return _userAction; }
        }

        protected virtual bool Confirm()
        {
            return true;
        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            if (!Confirm())
                return;
            _userAction = UserAction.OK;
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            _userAction = UserAction.Cancel;
            DialogResult = DialogResult.Cancel;
        }

        protected override void OnShown(EventArgs e)
        {
            _userAction = UserAction.None;
            base.OnShown(e);
        }
    }

    public class InputDialog : DialogForm
    {
        private TextBox txtValue;
        private InputDialogMode _inputMode = InputDialogMode.idmString;

        public InputDialog()
        {
            txtValue = new TextBox();
            txtValue.Dock = DockStyle.Top;
            pnlBody.Controls.Add(txtValue);
        }

        public InputDialogMode InputMode
        {
            get { return _inputMode; }
            set { _inputMode = value; }
        }

        public string Value
        {
            get { return txtValue.Text; }
        }

        public void Setup(string title, string message, string value)
        {
            Text = title;
            lblMessage.Text = message;
            txtValue.Text = value;
            txtValue.SelectAll();
        }

        protected override bool Confirm()
        {
            double number;
            if (_inputMode == InputDialogMode.idmDouble &&
                !double.TryParse(txtValue.Text, NumberStyles.Number, CultureInfo.CurrentCulture, out number))
            {
                MessageBox.Show("Valore non valido.", Text);
                return false;
            }
            return true;
        }
    }

    public class CoverChargeDialog : DialogForm
    {
        private ComboBox cmbCoverCharge;
        private NumericUpDown nudAmount;

        public CoverChargeDialog()
        {
            cmbCoverCharge = new ComboBox();
            cmbCoverCharge.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbCoverCharge.Dock = DockStyle.Top;
            nudAmount = new NumericUpDown();
            nudAmount.Dock = DockStyle.Top;
            nudAmount.Minimum = 1;
            nudAmount.Maximum = 99;
            pnlBody.Controls.Add(nudAmount);
            pnlBody.Controls.Add(cmbCoverCharge);
        }

        public int Amount
        {
            get { return (int)nudAmount.Value; }
        }

        public void Setup(string title, string message, string value)
        {
            Text = title;
            lblMessage.Text = message;
            nudAmount.Value = Convertions.StringToIntDef(value, 1) < 1 ? 1 : Convertions.StringToIntDef(value, 1);
            cmbCoverCharge.Items.Clear();
            foreach (CoverCharge coverCharge in AppCore.GMDataSet.CoverCharges)
                cmbCoverCharge.Items.Add(coverCharge);
            if (cmbCoverCharge.Items.Count > 0)
                cmbCoverCharge.SelectedIndex = 0;
        }

        protected override bool Confirm()
        {
            CoverCharge coverCharge = cmbCoverCharge.SelectedItem as CoverCharge;
            if (coverCharge == null)
                return false;
            AppCore.CurrentCoverCharge = coverCharge.Id;
            return true;
        }
    }

    public class MyMobileCardInputDialog : DialogForm
    {
        private TextBox txtValue;

        public MyMobileCardInputDialog()
        {
            Text = "MyMobile";
            txtValue = new TextBox();
            txtValue.Dock = DockStyle.Top;
            pnlBody.Controls.Add(txtValue);
        }

        public string Value
        {
            get { return txtValue.Text; }
        }

        public new MyMobileCardInputDialogUserActions UserAction
        {
            get { return _userAction == ClientApp.UserAction.OK ? MyMobileCardInputDialogUserActions.Confirm : MyMobileCardInputDialogUserActions.Cancel; }
        }

        public void Setup()
        {
            lblMessage.Text = "Leggere il codice QR della tessera.";
            txtValue.Text = "";
        }
    }

    public class SelectPriceListForm : DialogForm
    {
        private ListBox lbPriceLists;

        public SelectPriceListForm()
        {
            Text = AppCore.GetProgramDesc();
            lblMessage.Text = "Selezionare il listino.";
            lbPriceLists = new ListBox();
            lbPriceLists.Dock = DockStyle.Fill;
            pnlBody.Controls.Add(lbPriceLists);

            PriceLists priceLists = AppCore.ProgramClientType == ProgramClientType.RetailMobile ? AppCore.RMDataSet.PriceLists : AppCore.GMDataSet.PriceLists;
            foreach (PriceList priceList in priceLists)
            {
                lbPriceLists.Items.Add(priceList);
                if (priceList.Id == AppCore.CurrentPriceList)
                    lbPriceLists.SelectedItem = priceList;
            }
        }

        public new SelectPriceListFormUserAction UserAction
        {
            get { return _userAction == ClientApp.UserAction.OK ? SelectPriceListFormUserAction.Confirmed : SelectPriceListFormUserAction.Canceled; }
        }

        protected override bool Confirm()
        {
            PriceList priceList = lbPriceLists.SelectedItem as PriceList;
            if (priceList == null)
                return false;
            AppCore.CurrentPriceList = priceList.Id;
            return true;
        }
    }

    public class SelectDestinationForm : DialogForm
    {
        private ListBox lbDestinations;

        public SelectDestinationForm()
        {
            Text = AppCore.GetProgramDesc();
            lblMessage.Text = "Selezionare la destinazione di stampa.";
            lbDestinations = new ListBox();
            lbDestinations.Dock = DockStyle.Fill;
            pnlBody.Controls.Add(lbDestinations);

            PrintDestinationsList destinations = AppCore.ProgramClientType == ProgramClientType.HotelMobile ? AppCore.HMDataSet.PrnDests : AppCore.GMDataSet.PrnDests;
            foreach (PrintDestination destination in destinations)
                lbDestinations.Items.Add(destination);
            if (lbDestinations.Items.Count > 0)
                lbDestinations.SelectedIndex = 0;
        }

        public PrintDestination SelectedDestination
        {
            get { return lbDestinations.SelectedItem as PrintDestination; }
        }

        protected override bool Confirm()
        {
            return SelectedDestination != null;
        }
    }

    public class GridSettingsForm : DialogForm
    {
        private NumericUpDown nudColumns;
        private NumericUpDown nudHeight;
        private NumericUpDown nudFontSize;

        public GridSettingsForm()
        {
            Text = AppCore.GetProgramDesc();
            lblMessage.Text = "Colonne, altezza dei tasti e carattere della griglia.";
            nudColumns = AddField("Colonne", 1, 8, AppCore.Settings.GetValue("GridColumnsCount", Constants.DEF_GRIDCOLUMNSCOUNT));
            nudHeight = AddField("Altezza", 20, 200, AppCore.Settings.GetValue("GridButtonsHeight", Constants.DEF_GRIDBUTTONSHEIGHT));
            nudFontSize = AddField("Carattere", 6, 30, (int)AppCore.Settings.GetValue("TabPlatesFontSize", Constants.DEF_PLATESFONTSIZE));
        }

        private NumericUpDown AddField(string caption, int min, int max, int value)
        {
            NumericUpDown nud = new NumericUpDown();
            nud.Minimum = min;
            nud.Maximum = max;
            nud.Value = Math.Max(min, Math.Min(max, value));
            nud.Dock = DockStyle.Top;
            Label lbl = new Label();
            lbl.Text = caption;
            lbl.Dock = DockStyle.Top;
            pnlBody.Controls.Add(nud);
            pnlBody.Controls.Add(lbl);
            return nud;
        }

        protected override bool Confirm()
        {
            AppCore.Settings.SetValue("GridColumnsCount", (int)nudColumns.Value);
            AppCore.Settings.SetValue("GridButtonsHeight", (int)nudHeight.Value);
            AppCore.Settings.SetValue("TabPlatesFontSize", (float)nudFontSize.Value);
            return true;
        }
    }

    /// <summary>
    /// Read-only list of orders (summaries, stock).
    /// </summary>
    public class ListViewForm : DialogForm
    {
        protected ListView lvItems;

        public ListViewForm()
        {
            lvItems = new ListView();
            lvItems.View = View.Details;
            lvItems.FullRowSelect = true;
            lvItems.Dock = DockStyle.Fill;
            pnlBody.Controls.Add(lvItems);
            btnCancel.Visible = false;
            ClientSize = new Size(320, 320);
        }

        protected void AddRow(params string[] values)
        {
            lvItems.Items.Add(new ListViewItem(values));
        }

        public void SetInfo(string info)
        {
            lblMessage.Text = info;
        }
    }

    public class OrdersSummaryForm : ListViewForm
    {
        public OrdersSummaryForm(OrdersList orders, bool onlyNew, bool showSequence, bool showVariations)
        {
            Text = AppCore.GetProgramDesc();
            lvItems.Columns.Add("Q.tà", 50);
            lvItems.Columns.Add("Descrizione", 200);
            if (showSequence)
                lvItems.Columns.Add("Seq.", 40);
            foreach (Order order in orders)
            {
                if (onlyNew && order.IdMovTav > 0)
                    continue;
                bool variation = order.Amount.StartsWith("+") || order.Amount.StartsWith("-");
                if (variation && !showVariations)
                    continue;
                if (showSequence)
                    AddRow(order.Amount, order.Description, order.Sequence.ToString());
                else
                    AddRow(order.Amount, order.Description);
            }
        }
    }

    public class OrdersCategoriesSummaryForm : ListViewForm
    {
        public OrdersCategoriesSummaryForm(OrdersList orders)
        {
            Text = AppCore.GetProgramDesc();
            lvItems.Columns.Add("Categoria", 200);
            lvItems.Columns.Add("Q.tà", 60);
            Dictionary<string, double> totals = new Dictionary<string, double>();
            List<string> categories = new List<string>();
            foreach (Order order in orders)
            {
                Plate plate = AppCore.GMDataSet.GetPlateById(order.PlateId);
                if (plate == null || plate.Variation)
                    continue;
                RootCategory category = AppCore.GMDataSet.GetRootCategoryById(plate.Category);
                string name = category != null ? category.Name : "?";
                if (!totals.ContainsKey(name))
                {
                    totals[name] = 0;
                    categories.Add(name);
                }
                totals[name] += Convertions.StringToDoubleDef(order.Amount, 0);
            }
            foreach (string name in categories)
                AddRow(name, totals[name].ToString());
        }
    }

    public class PlatesStockForm : ListViewForm
    {
        public PlatesStockForm()
        {
            Text = AppCore.GetProgramDesc();
            lblMessage.Text = "Giacenze";
            lvItems.Columns.Add("Piatto", 220);
            lvItems.Columns.Add("Giacenza", 70);
        }

        public void Setup(PlatesStockList platesStock)
        {
            lvItems.Items.Clear();
            foreach (PlateStock plateStock in platesStock)
            {
                Plate plate = AppCore.GMDataSet != null ? AppCore.GMDataSet.GetPlateById(plateStock.PlateId) : null;
                AddRow(plate != null ? plate.Name : plateStock.PlateId.ToString(), plateStock.Stock);
            }
        }
    }

    public class MessagesForm : DialogForm
    {
        private ComboBox cmbRecipients;
        private TextBox txtMessage;

        public MessagesForm(RecipientsList recipients)
        {
            Text = AppCore.GetProgramDesc();
            lblMessage.Text = "Destinatario e testo del messaggio.";
            txtMessage = new TextBox();
            txtMessage.Multiline = true;
            txtMessage.Dock = DockStyle.Fill;
            cmbRecipients = new ComboBox();
            cmbRecipients.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbRecipients.Dock = DockStyle.Top;
            pnlBody.Controls.Add(txtMessage);
            pnlBody.Controls.Add(cmbRecipients);
            foreach (Recipient recipient in recipients)
                cmbRecipients.Items.Add(recipient);
            if (cmbRecipients.Items.Count > 0)
                cmbRecipients.SelectedIndex = 0;
            AcceptButton = null;
        }

        public new InputDialogUserAction UserAction
        {
            get { return _userAction == ClientApp.UserAction.OK ? InputDialogUserAction.Confirm : InputDialogUserAction.Cancel; }
        }

        public Recipient Recipient
        {
            get { return cmbRecipients.SelectedItem as Recipient; }
        }

        public string MessageText
        {
            get { return txtMessage.Text; }
        }

        protected override bool Confirm()
        {
            return Recipient != null && txtMessage.Text.Trim() != "";
        }
    }

    public class SignatureForm : DialogForm
    {
        private SignatureBox sbSignature;

        public SignatureForm(string title, OrdersList orders)
        {
            Text = title;
            double total = 0;
            foreach (Order order in orders)
            {
                Plate plate = AppCore.HMDataSet != null ? AppCore.HMDataSet.GetPlateById(order.PlateId) : null;
                if (plate != null)
                    total += plate.Price * Convertions.StringToDoubleDef(order.Amount, 0);
            }
            lblMessage.Text = "Firma del cliente (totale " + total.ToString("F") + ")";
            sbSignature = new SignatureBox(300, 150);
            sbSignature.Dock = DockStyle.Fill;
            pnlBody.Controls.Add(sbSignature);
        }

        public string GetEncodedBitmap()
        {
            return sbSignature.ToString();
        }
    }

    public class PlatePMItem
    {
        private Plate _plate;

        public PlatePMItem(Plate plate)
        {
            _plate = plate;
        }

        public int PlateId
        {
            get { return _plate.Id; }
        }

        public override string ToString()
        {
            return _plate.Name;
        }
    }

    public class PoolMenuPanel : Panel
    {
        private ComboBox _cmbPlates;
        private int _idPoolMenu;

        public PoolMenuPanel(PoolMenu poolMenu, PlatesList soldsOut)
        {
            _idPoolMenu = poolMenu.Id;
            Height = 48;
            Dock = DockStyle.Top;
            Label lbl = new Label();
            lbl.Text = poolMenu.Name;
            lbl.Dock = DockStyle.Top;
            _cmbPlates = new ComboBox();
            _cmbPlates.DropDownStyle = ComboBoxStyle.DropDownList;
            _cmbPlates.Dock = DockStyle.Top;
            foreach (PlatePM platePM in AppCore.GMDataSet.GetPlatesPMByPoolMenu(poolMenu.Id))
            {
                Plate plate = AppCore.GMDataSet.GetPlateById(platePM.PlateId);
                if (plate != null && (soldsOut == null || !soldsOut.Contains(plate)))
                    _cmbPlates.Items.Add(new PlatePMItem(plate));
            }
            Controls.Add(_cmbPlates);
            Controls.Add(lbl);
        }

        public ComboBox CmbPlates
        {
            get { return _cmbPlates; }
        }

        public int IdPoolMenu
        {
            get { return _idPoolMenu; }
        }
    }

    public class PoolMenuForm : DialogForm
    {
        private List<PoolMenuPanel> _poolMenuPanels = new List<PoolMenuPanel>();

        public PoolMenuForm(string plateName, PoolMenuList poolMenus, PlatesList soldsOut)
        {
            Text = plateName;
            lblMessage.Text = "Scegliere i piatti del menu.";
            pnlBody.AutoScroll = true;
            for (int i = poolMenus.Count - 1; i >= 0; i--)
            {
                PoolMenuPanel panel = new PoolMenuPanel(poolMenus[i], soldsOut);
                _poolMenuPanels.Insert(0, panel);
                pnlBody.Controls.Add(panel);
            }
        }

        public List<PoolMenuPanel> PoolMenuPanels
        {
            get { return _poolMenuPanels; }
        }

        public new InputDialogUserAction UserAction
        {
            get { return _userAction == ClientApp.UserAction.OK ? InputDialogUserAction.Confirm : InputDialogUserAction.Cancel; }
        }
    }

    public class PlatesSearchForm : DialogForm
    {
        private TextBox txtSearch;
        private ListBox lbPlates;
        private PlatesSearchFormMode _mode;
        private int _categoryId;
        private Plate _plateRef;

        public PlatesSearchForm(PlatesSearchFormMode mode, int categoryId)
        {
            _mode = mode;
            _categoryId = categoryId;
            Text = AppCore.GetProgramDesc();
            lblMessage.Text = mode == PlatesSearchFormMode.Barcodes ? "Codice o descrizione del piatto." : "Descrizione del piatto.";
            lbPlates = new ListBox();
            lbPlates.Dock = DockStyle.Fill;
            txtSearch = new TextBox();
            txtSearch.Dock = DockStyle.Top;
            txtSearch.TextChanged += new EventHandler(txtSearch_TextChanged);
            pnlBody.Controls.Add(lbPlates);
            pnlBody.Controls.Add(txtSearch);
        }

        public Plate PlateRef
        {
            get { return _plateRef; }
            set { _plateRef = value; }
        }

        public Plate SelectedPlate
        {
            get { return _userAction == ClientApp.UserAction.OK ? lbPlates.SelectedItem as Plate : null; }
        }

        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            string text = txtSearch.Text.Trim();
            PlatesList plates;
            if (_mode == PlatesSearchFormMode.Variations)
                plates = AppCore.GMDataSet.GetVariationsByCategory(_plateRef != null ? _plateRef.Category : _categoryId, 0, text);
            else
            {
                plates = AppCore.GMDataSet.GetAllPlatesByDescription(text);
                Plate byCode = _mode == PlatesSearchFormMode.Barcodes ? AppCore.GMDataSet.GetPlateByCode(text) : null;
                if (byCode != null && !plates.Contains(byCode))
                    plates.Insert(0, byCode);
            }
            lbPlates.BeginUpdate();
            lbPlates.Items.Clear();
            foreach (Plate plate in plates)
                lbPlates.Items.Add(plate);
            lbPlates.EndUpdate();
            if (lbPlates.Items.Count > 0)
                lbPlates.SelectedIndex = 0;
        }

        protected override bool Confirm()
        {
            return lbPlates.SelectedItem != null;
        }
    }
}
