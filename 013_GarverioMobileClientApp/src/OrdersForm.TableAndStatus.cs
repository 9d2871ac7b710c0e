using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Garverio.Mobile.Definitions;
using Garverio.Mobile.UserInterface;
using Garverio.Mobile.Utilities;

namespace Garverio.Mobile.ClientApp
{
    /// <summary>
    /// Orders table and grid, layout of the UI modes, status indicators.
    /// </summary>
    public partial class OrdersForm : BaseForm
    {
        #region Orders table
        private void SetupOrdersDataTable()
        {
            _dtOrders = new DataTable("Orders");
            _dtOrders.Columns.Add("PlateId", typeof(string));
            _dtOrders.Columns.Add("Amount", typeof(string));
            _dtOrders.Columns.Add("Description", typeof(string));
            _dtOrders.Columns.Add("Sequence", typeof(string));
            _dtOrders.Columns.Add("IdPoolMenu", typeof(string));
            _dtOrders.Columns.Add("IdMovTav", typeof(string));
            _dtOrders.Columns.Add("IdMainPMix", typeof(string));
            _dtOrders.Columns.Add("BillRef", typeof(string));
            _dtOrders.Columns.Add("Variation", typeof(bool));
            _dtOrders.Columns.Add("NoPrint", typeof(bool));
            _dtOrders.Columns["IdMovTav"].DefaultValue = "0";
            _dtOrders.Columns["IdPoolMenu"].DefaultValue = "0";
            _dtOrders.Columns["IdMainPMix"].DefaultValue = "0";
            _dtOrders.Columns["BillRef"].DefaultValue = "";
            _dtOrders.Columns["Variation"].DefaultValue = false;
            _dtOrders.Columns["NoPrint"].DefaultValue = false;

            _dataGridTableStyle = new DataGridTableStyle();
            _dataGridTableStyle.MappingName = _dtOrders.TableName;

            _colPlateId = NewHiddenColumn("PlateId");
            _colAmount = NewCustomColumn("Amount", "Q.tà");
            _colDescription = NewCustomColumn("Description", "Descrizione");
            _colSequence = NewCustomColumn("Sequence", "S");
            _colIdPoolMenu = NewHiddenColumn("IdPoolMenu");
            _colIdMovTav = NewHiddenColumn("IdMovTav");
            _colIdMainPMix = NewHiddenColumn("IdMainPMix");
            _colBillRef = NewHiddenColumn("BillRef");
            _colVariation = NewHiddenColumn("Variation");

            _dataGridTableStyle.GridColumnStyles.Add(_colAmount);
            _dataGridTableStyle.GridColumnStyles.Add(_colDescription);
            _dataGridTableStyle.GridColumnStyles.Add(_colSequence);
            _dataGridTableStyle.GridColumnStyles.Add(_colPlateId);
            _dataGridTableStyle.GridColumnStyles.Add(_colIdPoolMenu);
            _dataGridTableStyle.GridColumnStyles.Add(_colIdMovTav);
            _dataGridTableStyle.GridColumnStyles.Add(_colIdMainPMix);
            _dataGridTableStyle.GridColumnStyles.Add(_colBillRef);
            _dataGridTableStyle.GridColumnStyles.Add(_colVariation);

            grdOrders.TableStyles.Clear();
            grdOrders.TableStyles.Add(_dataGridTableStyle);
            grdOrders.DataSource = _dtOrders;
        }

        private CustomDataGridTextBoxColumn NewCustomColumn(string mappingName, string headerText)
        {
            CustomDataGridTextBoxColumn column = new CustomDataGridTextBoxColumn();
            column.MappingName = mappingName;
            column.HeaderText = headerText;
            column.ReadOnly = true;
            column.BeforePaint += new BeforePaintEventHandler(OnBeforeColPaint);
            return column;
        }

        private DataGridTextBoxColumn NewHiddenColumn(string mappingName)
        {
            DataGridTextBoxColumn column = new DataGridTextBoxColumn();
            column.MappingName = mappingName;
            column.HeaderText = "";
            column.Width = 0;
            column.ReadOnly = true;
            return column;
        }

        /// <summary>
        /// Fills the orders table with the orders that the host sent for the object.
        /// </summary>
        private void SetupData()
        {
            _dtOrders.Rows.Clear();
            ControlFiller.FillOrdersDataTable(_ordersList, _dtOrders);
            ResizeOrdersColumns();
        }

        private void ResizeOrdersColumns()
        {
            int width = grdOrders.ClientSize.Width - 20;
            if (width <= 0)
                return;

            int blockWidth = width / UIConst.GRDORD_BLOCKS;
            using (Graphics graphics = grdOrders.CreateGraphics())
            {
                SizeF textSize = graphics.MeasureString(GetLongerAmount(), grdOrders.Font);
                grdOrders.PreferredRowHeight = (int)textSize.Height + 2;
                _colAmount.Width = Math.Max(blockWidth * UIConst.GRDORD_AMOUNT_BLOCKS, (int)textSize.Width);
            }
            _colSequence.Width = blockWidth * UIConst.GRDORD_SEQUENCE_BLOCKS;
            _colDescription.Width = width - _colAmount.Width - _colSequence.Width;
        }

        private string GetLongerAmount()
        {
            string longer = "000";
            for (int i = 0; i < _dtOrders.Rows.Count; i++)
            {
                string amount = _dtOrders.Rows[i]["Amount"].ToString();
                if (amount.Length > longer.Length)
                    longer = amount;
            }
            return longer;
        }

        /// <summary>
        /// Number typed on the keypad before choosing a plate, -1 when none.
        /// </summary>
        private int GetLastSelNum()
        {
            return Convertions.StringToIntDef(txtLastNumSel.Text, -1);
        }

        private void txtLastNumSel_TextChanged(object sender, EventArgs e)
        {
            btnN.Text = txtLastNumSel.Text == "" ? "N" : txtLastNumSel.Text;
        }
        #endregion

        #region UI modes
        private void RefreshUI(bool refreshPlates)
        {
            bool showOrders = _ordersFormUIMode != OrdersFormUIMode.NoOrdersList;
            bool plateCode = _ordersFormUIMode == OrdersFormUIMode.PlateCode ||
                _ordersFormUIMode == OrdersFormUIMode.StandardLH || _ordersFormUIMode == OrdersFormUIMode.StandardLHNoVar;
            bool noVariations = _ordersFormUIMode == OrdersFormUIMode.StandardNoVar || _ordersFormUIMode == OrdersFormUIMode.StandardLHNoVar;
            bool buttonsGrid = _ordersFormUIMode == OrdersFormUIMode.ButtonsGrid || _ordersFormUIMode == OrdersFormUIMode.ButtonsGridFullOrders;

            pnlWorkspace.SuspendLayout();

            pnlOrdersList.Visible = showOrders;
            pnlPlateCode.Visible = plateCode && !buttonsGrid;
            pnlPlates.Visible = !plateCode && !buttonsGrid;
            pnlVariations.Visible = !noVariations && !buttonsGrid;
            pnlGridButtons.Visible = buttonsGrid;
            pnlGridControls.Visible = buttonsGrid;
            pnlMenu.Visible = !buttonsGrid;

            if (buttonsGrid)
            {
                pnlOrdersList.Dock = _ordersFormUIMode == OrdersFormUIMode.ButtonsGridFullOrders ? DockStyle.Fill : DockStyle.Top;
                pnlGridButtons.Dock = _ordersFormUIMode == OrdersFormUIMode.ButtonsGridFullOrders ? DockStyle.Bottom : DockStyle.Fill;
            }

            pnlWorkspace.ResumeLayout(true);

            if (refreshPlates)
                PopulatePlatesControls();
            ResizeOrdersColumns();
        }
        #endregion

        #region Status indicators
        private void BatteryStatusChanged(object sender, BatteryLevel newLevel, bool isCharging)
        {
            SetBattLedStatus(newLevel, isCharging);
        }

        private void tmrMain_Tick(object sender, EventArgs e)
        {
            if (!Visible)
                return;
            SetInfoLedStatus();
            SetConnLedStatus();
            SetNetworkLedStatus();
        }

        private void SetInfoLedStatus()
        {
            int reqCount = AppCore.RequestManager.Count;
            int lockedReqCount = AppCore.RequestManager.LockedCount;

            if (reqCount > 0)
            {
                ipnlInfo.ForeColor = (lockedReqCount == 0 || reqCount > lockedReqCount) ? Color.Yellow : Color.Red;
                ipnlInfo.Text = reqCount.ToString();
            }
            else
            {
                ipnlInfo.ForeColor = Color.Lime;
                ipnlInfo.Text = "0";
            }
        }

        private void SetConnLedStatus()
        {
            ipnlConnLed.BackgroundImage = AppCore.GetResourceImage(ControlUtils.GetConnectionIconName(AppCore.ClientAppMode == ClientMode.Online));
        }

        private void SetBattLedStatus(BatteryLevel newLevel, bool isCharging)
        {
            ipnlBatteryLed.BackgroundImage = AppCore.GetResourceImage(ControlUtils.GetBatteryIconName(newLevel, isCharging));
        }

        private void SetNetworkLedStatus()
        {
            uint networkStrengthPercentage = 0;
            if (AppCore.NetworkMonitor != null)
                networkStrengthPercentage = AppCore.NetworkMonitor.SignalPercent;
            ipnlNetworkLed.BackgroundImage = AppCore.GetResourceImage(ControlUtils.GetNetworkIconName(networkStrengthPercentage));
        }
        #endregion
    }
}
