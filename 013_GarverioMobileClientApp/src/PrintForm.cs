/*
 * Lets the waiter pick a document type, an optional split bill and, when there are at least two, a
 * cash-register destination. The caller builds the form, calls SetupForm, shows the form, and then
 * reads UserAction and the Selected properties. SetupForm fills the combo boxes and enables only
 * the documents the waiter may issue. Confirm turns the checked radio button into a PrintType and
 * will not close while none is checked. It also stores the chosen destination id under
 * "LastSelECRHostDest" so that the next SetupForm preselects it.
 */
using System;
using System.Data;
using System.Windows.Forms;

using Microsoft.WindowsCE.Forms;
using Garverio.Mobile.Utilities;
using Garverio.Mobile.Definitions;
using Garverio.Mobile.UserInterface;
using Garverio.Mobile.Metadata;

namespace Garverio.Mobile.ClientApp
{
    public partial class PrintForm : BaseForm
    {
        //
        // campi privati
        //
        private InputDialogUserAction _userAction;

        private PrintType _selectedPrintType;
        private Int32 _selectedEthECRDest;
        private ECRHostDestList _ecrList;

        private String _selectedBillRef;

        //
        // costruttori
        //
        public PrintForm()
        {
            InitializeComponent();

            InitializeForm();
        }

        //
        // metodi privati
        //
        private void InitializeForm()
        {
            AppCore.PrepareForm(this);
            
            //
            // imposto allo stato normale poichè in debug la form è in stato Maximized
            //
            base.WindowState = FormWindowState.Normal;

            // Starts as Cancel, so the form reports Cancel when it is closed any way other than
            // through the Confirm button.
            _userAction = InputDialogUserAction.Cancel;

            _selectedPrintType = PrintType.Undefined;
            // Stays 0 when fewer than two destinations exist, because btnConfirm_Click only
            // overwrites it while the combo box is in use.
            _selectedEthECRDest = 0;

            // An empty list lets btnConfirm_Click read Count even when SetupForm has not replaced
            // it.
            _ecrList = new ECRHostDestList();
        }

        public void SetupForm(Waiter waiter, ECRHostDestList ecrList, BillRefList billRefs)
        {
            _ecrList = ecrList;

            //
            // Setup ETH-ECRHost destinations list
            //
            if (_ecrList.Count >= 2)
            {
                // If the stored id matches no destination, indx stays 0 and the first one is
                // selected. For example, with ids 3, 5 and 7 and a stored 5, index 1 is selected.
                int lastECRDest = AppCore.Settings.GetValue("LastSelECRHostDest", -1);
                int indx = 0;

                foreach (ECRHostDest item in _ecrList)
                {
                    cmbEcrHostDest.Items.Add(item);

                    if (item.Id == lastECRDest)
                        indx = cmbEcrHostDest.Items.Count -1;
                }

                cmbEcrHostDest.SelectedIndex = indx;
            }
            else
            {
                lblEcrHostDest.Visible = false;   
                cmbEcrHostDest.Visible = false;
            }

            //BillRef Setup
            cmbBillRef.Items.Clear();

            cmbBillRef.Items.Add("Conto unico");

            // The split-bill selector appears only when there is more than one reference and the
            // first is blank. Blank entries are skipped, so for references "", "A", "B" the items
            // become "Conto unico", "A", "B".
            if (billRefs.Count > 1 && billRefs[0].Trim() == "")
            {
                lblBillRef.Visible = true;
                cmbBillRef.Visible = true;

                for (int i = 0; i < billRefs.Count; i++)
                {
                    if (billRefs[i].Trim() != "")
                        cmbBillRef.Items.Add(billRefs[i]);
                }

                cmbBillRef.SelectedIndex = 0;
            }
            else
            {
                lblBillRef.Visible = false;
                cmbBillRef.Visible = false;
            }

            //
            //Waiter allowed printing Docs 
            //
            this.rbRF.Enabled = waiter.CheckDocs(AllowedDocs.Receipt);
            // The user cannot check a disabled button by tapping, so Confirm only produces
            // document types the waiter is allowed to issue.
            this.rbPR.Enabled = waiter.CheckDocs(AllowedDocs.Proforma);
            this.rbSC.Enabled = waiter.CheckDocs(AllowedDocs.FiscalReceipt);
            this.rbPC.Enabled = waiter.CheckDocs(AllowedDocs.PreBill);
        }

        #region public members
        public InputDialogUserAction UserAction
        {
            get { return _userAction; }
        }

        public PrintType SelectedPrintType
        {
            get { return _selectedPrintType; }
        }

        public Int32 SelectedEthECRDest
        {
            get { return _selectedEthECRDest; }
        }

        public String SelectedBillRef
        {
            get { return _selectedBillRef; }
        }
        #endregion
        #region private members
        private void btnCancel_Click(object sender, EventArgs e)
        {
            _userAction = InputDialogUserAction.Cancel;
            
            Close();            
        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            if (rbPR.Checked)
                _selectedPrintType = PrintType.Proforma;
            else if (rbPC.Checked)
                _selectedPrintType = PrintType.PreBill;
            else if (rbRF.Checked)
                _selectedPrintType = PrintType.Receipt;
            else if (rbSC.Checked)
                _selectedPrintType = PrintType.FiscalReceipt;
            else
                _selectedPrintType = PrintType.Undefined;

            if (_selectedPrintType != PrintType.Undefined)
            {
                // The combo box is filled only when there are two or more destinations, and this
                // check matches that rule.
                if (_ecrList.Count >= 2 && cmbEcrHostDest.SelectedIndex >= 0)
                {
                    _selectedEthECRDest = (cmbEcrHostDest.SelectedItem as ECRHostDest).Id;
                    AppCore.Settings.SetValue("LastSelECRHostDest", _selectedEthECRDest);
                }

                _selectedBillRef = "";
                // Index 0 is "Conto unico", which is returned as an empty string. Any later index
                // returns that reference's text.
                if (cmbBillRef.SelectedIndex > 0)
                    _selectedBillRef = cmbBillRef.Text; 

                _userAction = InputDialogUserAction.Confirm;

                Close();
            }
            else
            {
                // The dialog stays open, so the user can pick a type or press Cancel.
                MessageBox.Show("Nessun tipo di stampa selezionato.");
            }
        }
        #endregion
    }
}
