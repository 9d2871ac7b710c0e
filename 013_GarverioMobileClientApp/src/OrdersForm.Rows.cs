/*
 * Manages the orders grid of the orders form: it reads and writes cells of the _dtOrders table,
 * either by row index or at the grid's current cell, and sorts rows into kinds such as variations,
 * pool-menu components, mix plates and measure-unit plates. Row relationships are positional, so
 * variations and components are the rows that directly follow their main row. Swipe gestures,
 * buttons and input dialogs change amounts, descriptions or delete rows, and every cell write is
 * committed at once with AcceptChanges. GetOrdersList turns each row into an Order through
 * GetOrderFromRow and then splits multi-quantity plates that have variations. Keypad digits go to
 * a text box chosen by _lastFocusedPanel, which the focus handlers keep up to date.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Windows.Forms;

using Garverio.Mobile;
using Garverio.Mobile.Definitions;
using Garverio.Mobile.Metadata;
using Garverio.Mobile.UserInterface;
using Garverio.Mobile.Utilities;

namespace Garverio.Mobile.ClientApp
{
    public partial class OrdersForm : BaseForm
    {
        /// <summary>
        /// Sets the current row's amount to n. A "+" or "-" amount marks a variation row, and on
        /// such a row only the sign is changed. On an enhanced client, a pool-menu plate also
        /// pushes n to its component rows.
        /// </summary>
        private void SetCurrentOrderAmount(int n)
        {
            if (!IsCurrentRowEditable()) return;
            if (n < 0) n = 0;

            // A row without IdMovTav cannot be set to zero, so 0 becomes 1. A row that has
            // IdMovTav can reach 0.
            if (n == 0 && GetCurrentRowValue("IdMovTav", 0) == 0)
                n = 1;

            string amount = _dtOrders.Rows[grdOrders.CurrentCell.RowNumber]["Amount"].ToString();
            if (amount != "+" && amount != "-")
            {
                SetCurrentRowValue("Amount", System.Convert.ToString(n));
                if (AppCore.ProgramClientType == ProgramClientType.pctEnhanced)
                {
                    if (IsCurrentPlatePoolMenu())
                    {
                        // Component rows come after the plate's variation rows. For example, with
                        // the menu on row 2, a variation on row 3 and "> " rows 4 and 5, the loop
                        // skips row 3 and sets rows 4 and 5 to n, stopping at the first row whose
                        // Description lacks ">".
                        int k = grdOrders.CurrentCell.RowNumber + 1;
                        while (k < _dtOrders.Rows.Count && IsRowVariation(k)) k++;
                        while (k < _dtOrders.Rows.Count
                            && GetRowValueAt(k, "Description").Contains(">"))
                        {
                            SetRowValueAt(k, "Amount", n);
                            k++;
                        }
                    }
                }
            }
            else
            {
                // A variation amount stores only a sign: any positive n gives "+", while zero or a
                // clamped negative gives "-".
                if (n > 0)
                    SetCurrentRowValue("Amount", "+");
                else
                    SetCurrentRowValue("Amount", "-");
            }
        }

        private bool IsPlateMenuComponent(int nIndex, OrdersList ordList)
        {
            return (ordList[nIndex].IdPoolMenu > 0);
        }

        /// <summary>
        /// On an enhanced client, a row with a PlateId is a pool menu when the data set lists pool
        /// menus for that plate. A row without a PlateId is a pool menu when the next row's
        /// Description contains "&gt;". Other client types always get false.
        /// </summary>
        private bool IsCurrentPlatePoolMenu()
        {
            if (AppCore.ProgramClientType == ProgramClientType.pctEnhanced)
            {
                int plateId = GetCurrentRowValue("PlateId", 0);
                if (plateId > 0)
                {
                    if (AppCore.GMDataSet.GetPoolMenusByPlate(plateId).Count > 0)
                        return true;
                }
                else
                {
                    int k = grdOrders.CurrentCell.RowNumber + 1;
                    if (k <= _dtOrders.Rows.Count - 1
                        && GetRowValueAt(k, "Description").Contains(">"))
                    {
                        return true;
                    }
                }
                    
                return false;
            }
            else
                return false;
        }

        /// <summary>
        /// Works like IsCurrentPlatePoolMenu, but tests the plate's ModPMix. A row without a
        /// PlateId instead counts as a mix plate when the next row has a positive IdMainPMix.
        /// </summary>
        private bool IsCurrentPlatePMix()
        {
            if (AppCore.ProgramClientType == ProgramClientType.pctEnhanced)
            {
                int plateId = GetCurrentRowValue("PlateId", 0);
                if (plateId > 0)
                {
                    if (AppCore.GMDataSet.GetPlateById(plateId).ModPMix > 0)
                        return true;
                }
                else
                {
                    int k = grdOrders.CurrentCell.RowNumber + 1;
                    if (k <= _dtOrders.Rows.Count - 1
                        && GetRowValueAt(k, "IdMainPMix", 0) > 0)
                    {
                        return true;
                    }
                }

                return false;
            }
            else
                return false;
        }

        private bool HasCurrentRowVariations()
        {
            return HasRowVariations(grdOrders.CurrentCell.RowNumber);
        }

        /// <summary>
        /// Only the single row after nIndex is checked: it counts as a variation when its Amount
        /// contains "+" or "-", or when its Variation flag is set. A row that is itself a
        /// variation, or the last row, has none.
        /// </summary>
        private bool HasRowVariations(int nIndex)
        {
            if (AppCore.ProgramClientType == ProgramClientType.pctEnhanced)
            {
                if (IsRowVariation(nIndex)) return false;

                int newIndex = nIndex + 1;
                if (newIndex >= _dtOrders.Rows.Count) return false;

                bool isMenu = false;
                bool isQty = (GetRowValueAt(newIndex, "Amount").Contains("+")
                    || GetRowValueAt(newIndex, "Amount").Contains("-"));

                if (!isQty)
                    isMenu = GetRowValueAt(newIndex, "Variation", false);

                if (isMenu || isQty)
                    return true;
                else
                    return false;
            }
            else
                return false;
        }
        
        /// <summary>
        /// Works on an OrdersList, not on the grid. It returns true only when the next order has a
        /// PlateId and that plate is flagged as a variation in the data set.
        /// </summary>
        private bool HasOrderVariations(int nIndex, OrdersList ordList)
        {
            if (AppCore.ProgramClientType == ProgramClientType.pctEnhanced)
            {
                nIndex++;
                if (nIndex < ordList.Count && ordList[nIndex].PlateId > 0)
                {
                    if (AppCore.GMDataSet.GetPlateById(ordList[nIndex].PlateId).Variation)
                        return true;
                    else
                        return false;
                }
                else
                    return false;
            }
            else
                return false;
        }
        
        private bool IsCurrentRowVariation()
        {
            return IsRowVariation(grdOrders.CurrentRowIndex);
        }

        /// <summary>
        /// Contains is used instead of equality, so any Amount text holding a plus or minus sign
        /// makes the row a variation. Otherwise the row's Variation column decides.
        /// </summary>
        private bool IsRowVariation(int nIndex)
        {
            bool isMenu = false;
            bool isQty = (GetRowValueAt(nIndex, "Amount").Contains("+")
                || GetRowValueAt(nIndex, "Amount").Contains("-"));

            if (!isQty)
                isMenu = GetRowValueAt(nIndex, "Variation", false);

            if (!isQty) 
                return isMenu;
            else
                return true;
        }

        /// <summary>
        /// Any failure, such as no current cell or an unknown column, returns sDefValue.
        /// </summary>
        private string GetCurrentRowValue(string sFieldName, string sDefValue)
        {
            try
            {
                return _dtOrders.Rows[grdOrders.CurrentCell.RowNumber][sFieldName].ToString();
            }
            catch
            {
                return sDefValue;
            }
        }

        /// <summary>
        /// A DBNull cell turns into an empty string and fails to convert, so blank cells return
        /// nDefValue just as non-numeric text does.
        /// </summary>
        private int GetCurrentRowValue(string sFieldName, int nDefValue)
        {
            try
            {
                return System.Convert.ToInt32(_dtOrders.Rows[grdOrders.CurrentCell.RowNumber][sFieldName].ToString());
            }
            catch
            {
                return nDefValue;
            }
        }

        private int GetRowValueAt(int rowIndex, string sFieldName, int nDefValue)
        {
            return Convertions.StringToIntDef(GetRowValueAt(rowIndex, sFieldName), nDefValue);
        }

        /// <summary>
        /// Any conversion failure, including a DBNull cell, yields false.
        /// </summary>
        private bool GetRowValueAt(int rowIndex, string sFieldName, bool bDefValue)
        {
            try
            {
                return System.Convert.ToBoolean(_dtOrders.Rows[rowIndex][sFieldName]);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// There is no guard here: an out-of-range index or an unknown column throws to the caller.
        /// </summary>
        private string GetRowValueAt(int rowIndex, string sFieldName)
        {
            return _dtOrders.Rows[rowIndex][sFieldName].ToString();
        }

        private void SetRowValueAt(int rowIndex, string sFieldName, int nValue)
        {
            SetRowValueAt(rowIndex, sFieldName, nValue.ToString());
        }

        /// <summary>
        /// AcceptChanges right after each edit leaves the table with no pending changes, so row
        /// states never record edits. A failure shows a message box and logs the exception text
        /// instead of throwing.
        /// </summary>
        private void SetRowValueAt(int rowIndex, string sFieldName, string sValue)
        {
            try
            {
                _dtOrders.Rows[rowIndex].BeginEdit();
                _dtOrders.Rows[rowIndex][sFieldName] = sValue;
                _dtOrders.Rows[rowIndex].EndEdit();
                _dtOrders.AcceptChanges();
            }
            catch (Exception e)
            {
                MessageBox.Show("Si è verificato un errore durante l'impostazione di un valore della griglia. "
                    + "Consultare il log, se attivo, per maggiori informazioni.");
                AppCore.Log.Add(e.Message);
            }
        }

        private void SetCurrentRowValue(string sFieldName, string sValue)
        {
            try
            {
                _dtOrders.Rows[grdOrders.CurrentCell.RowNumber].BeginEdit();
                _dtOrders.Rows[grdOrders.CurrentCell.RowNumber][sFieldName] = sValue;
                _dtOrders.Rows[grdOrders.CurrentCell.RowNumber].EndEdit();
                _dtOrders.AcceptChanges();
            }
            catch (Exception e)
            {
                MessageBox.Show("Si è verificato un errore durante l'impostazione di un valore della griglia. "
                    + "Consultare il log, se attivo, per maggiori informazioni.");
                AppCore.Log.Add(e.Message);
            }
        }

        /// <summary>
        /// Delete followed by AcceptChanges removes the row from Rows, so the indexes of all later
        /// rows shift down by one.
        /// </summary>
        private void DeleteRow(int nIndex)
        {
            _dtOrders.Rows[nIndex].Delete();
            _dtOrders.AcceptChanges();
        }

        private void btnAmountUp_Click(object sender, EventArgs e)
        {
            IncCurrentOrderAmount(1);
        }

        private void btnAmountDown_Click(object sender, EventArgs e)
        {
            IncCurrentOrderAmount(-1);
        }

        private void grdOrders_MouseDown(object sender, MouseEventArgs e)
        {
            _mouseTracker.SetMouseDownLocation(e.X, e.Y);
        }

        /// <summary>
        /// The stored down point and this up point give the gesture direction. The gesture is
        /// applied only to rows with a PlateId, or to rows with an IdMovTav when the operator may
        /// edit amounts.
        /// </summary>
        private void grdOrders_MouseUp(object sender, MouseEventArgs e)
        {
            if (_dtOrders.Rows.Count > 0)
            {
                // necessario x selezione sulla riga dove vengono rilevati point-ups
                grdOrders.Select(grdOrders.CurrentRowIndex);
                _mouseTracker.SetMouseUpLocation(e.X, e.Y);

                // Only enhanced and retail clients set this from the logged operator. Any other
                // client type keeps false, so rows with only an IdMovTav ignore gestures there.
                bool canEditAmount = false;
                if (AppCore.ProgramClientType == ProgramClientType.pctEnhanced)
                    canEditAmount = (AppCore.LoggedOperator as Waiter).CanEditAmount;
                if (AppCore.ProgramClientType == ProgramClientType.pctRetail)
                    canEditAmount = (AppCore.LoggedOperator as Seller).AllowChargeOff;

                int plateId = GetCurrentRowValue("PlateId", 0);
                int movId = GetCurrentRowValue("IdMovTav", 0);

                if (_dtOrders.Rows.Count > 0 && (plateId > 0 || (movId > 0 && canEditAmount == true)))
                    if (_dtOrders.Rows.Count > 0)
						PerformGridAction(_mouseTracker.GetDirection());

                if (AppCore.ProgramClientType == ProgramClientType.pctEnhanced)
                    PopulateVariations();
            }
            grdOrders.Invalidate();
        }

        /// <summary>
        /// The list is always cleared first. It is filled from the plate's category and subcategory
        /// only when the current row has a PlateId, so other rows leave it empty.
        /// </summary>
        private void PopulateVariations()
        {
            ClearVariations();
            int plateId = GetCurrentRowValue("PlateId", 0);
            if (plateId > 0)
            {
                Plate plate = AppCore.GMDataSet.GetPlateById(plateId);
                ControlFiller.FillVariationListBox(
                    AppCore.GMDataSet,
                    lbVariations,
                    plate.Category,
                    plate.SubCategory);
            }
        }

        /// <summary>
        /// Up and down step the amount by one, right deletes the row, and left opens amount entry.
        /// On a measure-unit row, up, down and left all open the decimal quantity dialog. Any other
        /// direction does nothing.
        /// </summary>
        private void PerformGridAction(MouseDirection mouseDirection)
        {
            switch (mouseDirection)
            {
                case MouseDirection.Up:
					if (IsCurrentMUPlate())
						EditSelectedMUPlate();
					else
						IncCurrentOrderAmount(1);
					break;
                case MouseDirection.Down:
					if (IsCurrentMUPlate())
						EditSelectedMUPlate();
					else
						IncCurrentOrderAmount(-1);
					break;
                case MouseDirection.Right:
                    DeleteSelectedOrder();
                    break;
                case MouseDirection.Left:
					if (IsCurrentMUPlate())
						EditSelectedMUPlate();
					else
						EditSelectedOrderAmount();
					break;
            }
        }

		/// <summary>
		/// Takes a decimal quantity for weight or volume plates. Zero, negative or unparsable
		/// input, such as "abc" parsed to 0, leaves the amount unchanged.
		/// </summary>
		public void EditSelectedMUPlate()
		{
            if (!IsCurrentRowEditable()) return;
			_inputDialog.InputMode = InputDialogMode.idmDouble;
			_inputDialog.Setup(
				AppCore.GetProgramDesc(),
				"Immettere la quantità desiderata.",
				GetCurrentRowValue("Amount", "0"));
			_inputDialog.ShowDialog();
			if (_inputDialog.UserAction == UserAction.uaOK)
			{
				double value = Convertions.StringToDoubleDef(_inputDialog.Value, 0);
				if (value > 0)
					SetCurrentRowValue("Amount", value.ToString());
			}
		}
        
        private void EditSelectedOrderAmount()
        {
            if (!IsCurrentRowEditable()) return;
            // A number typed on the keypad beforehand takes priority over the dialog, and -1 means
            // the text box was empty or unparsable. After use the box is cleared, so each keypad
            // number is applied once.
            int n = Convertions.StringToIntDef(txtLastNumSel.Text, -1);
            if (n != -1)   // numero dal tastierino attivo
            {
                SetCurrentOrderAmount(n);   
                txtLastNumSel.Text = ""; 
            }
            else
            {
                _inputDialog.Setup(
                    AppCore.GetProgramDesc(),
                    "Immettere la quantità desiderata.",
                    "");
                _inputDialog.ShowDialog();
                if (_inputDialog.UserAction == UserAction.uaOK)
                {
                    int plateId = GetCurrentRowValue("PlateId", 0);

                    // Unparsable dialog input counts as 1.
                    int value = Convertions.StringToIntDef(_inputDialog.Value, 1);
                    if (value <= 0)
                    {
                        value = 0;
                        // Zero or less deletes a row that has a plate, and sets a row with only an
                        // IdMovTav to "0". A row with neither is left unchanged.
                        if (plateId > 0)
                        {
                            DeleteSelectedOrder();
                            return;
						}
						else if (GetCurrentRowValue("IdMovTav", 0) > 0)
						{
							SetCurrentRowValue("Amount", value.ToString());
							return;
						}
                    }
                    else
                    {
                        double currQty = Convertions.StringToDoubleDef(GetCurrentRowValue("Amount", "0.0"), 0);
                        // Only increases are blocked for sold-out plates. For example, with a
                        // current amount of 2 and the plate sold out, entering 3 is refused while
                        // entering 1 is accepted.
                        if (value > currQty && _soldsOut != null && FindPlate(_soldsOut, plateId) != null)
                        {
                            MessageBox.Show("Il piatto selezionato è esaurito.");
                            return;
                        }
                        SetCurrentRowValue("Amount", value.ToString());
                    }
                }
        	}
        }

        private void EditSelectedOrderDescription()
        {
            if (!IsCurrentRowEditable()) return;
            _inputDialog.Setup(
                AppCore.GetProgramDesc(),
                "Modificare la descrizione.",
                GetCurrentRowValue("Description", ""));
            _inputDialog.ShowDialog();
            if (_inputDialog.UserAction == UserAction.uaOK)
                SetCurrentRowValue("Description", _inputDialog.Value);
        }

        /// <summary>
        /// Collects every row from rowIndex + 1 to the end of the table, each converted by
        /// GetOrderFromRow, without stopping at the next main row.
        /// </summary>
        private OrdersList GetRowLinkedRows(int rowIndex)
        {
            OrdersList resList = new OrdersList();

            for (int n = rowIndex + 1; n < _dtOrders.Rows.Count; n++)
            {
                resList.Add(GetOrderFromRow(n));
            }

            return resList;
        }

        /// <summary>
        /// Splits a plate with quantity q &gt; 1 that is followed by variations into q single
        /// orders. The q - 1 extra plate copies with amount "1", each followed by copies of the
        /// variation orders, are appended to the end of the list, and the original is set to "1".
        /// </summary>
        private void PrepareOrdersList(ref OrdersList resOrdersList)
        {
            for (int n = 0; n < resOrdersList.Count; n++)
            {
                int plateId = resOrdersList[n].PlateId;
                double order = Convertions.StringToDoubleDef(resOrdersList[n].Amount, 1);
                // For example, "2.5" gives 2 copies in total. Unparsable text counts as 1 and is
                // not split.
                int qty = (int)Math.Floor(order); // tronca la parte decimale
                
                // Appended plate copies have amount "1" and appended variation copies are
                // variations, so when the loop reaches them at the list's end they are not split
                // again. Measure-unit plates and menu components are never split.
                if (!IsVariation(plateId)
                    && !IsMUPlate(plateId)
                    && HasOrderVariations(n, resOrdersList)
                    && !IsPlateMenuComponent(n, resOrdersList)
                    && qty > 1)
                {
                    for (int i = 0; i < qty - 1; i++)
                    {
                        resOrdersList.Add(new Order(
                            resOrdersList[n].PlateId, 
                            "1", 
                            resOrdersList[n].Sequence, 
                            resOrdersList[n].Description,
                            resOrdersList[n].IdPoolMenu,
							resOrdersList[n].IdMovTav,
                            resOrdersList[n].IdMainPMix,
							resOrdersList[n].BillRef,
                            resOrdersList[n].NoPrint));
                        // The variation orders copied are the run right after the original order,
                        // taken while their plates are flagged as variations.
                        int v = n + 1;
                        while (v < resOrdersList.Count
                            && IsVariation(resOrdersList[v].PlateId))
                        {
                            resOrdersList.Add(new Order(
                                resOrdersList[v].PlateId, 
                                resOrdersList[v].Amount, 
                                resOrdersList[v].Sequence, 
                                resOrdersList[v].Description,
                                resOrdersList[v].IdPoolMenu,
								resOrdersList[v].IdMovTav,
								resOrdersList[v].IdMainPMix,								
                                resOrdersList[v].BillRef,
                                resOrdersList[v].NoPrint));
                            v++;
                        }
                    }
                    resOrdersList[n].Amount = "1";
                }
            }
        }

        /// <summary>
        /// Converts one grid row into an Order and normalizes its amount for the client type.
        /// Sequence has no fallback, so the cell must hold an integer.
        /// </summary>
        public Order GetOrderFromRow(int rowIndex)
        {
            int plateId = Convertions.StringToIntDef(GetRowValueAt(rowIndex, "PlateId"), 0);
            int movId = Convertions.StringToIntDef(GetRowValueAt(rowIndex, "IdMovTav"), 0);
            string billRef = GetRowValueAt(rowIndex, "BillRef");
            int sequence = System.Convert.ToInt32(GetRowValueAt(rowIndex, "Sequence"));
            string amount = GetRowValueAt(rowIndex, "Amount");
            string description = GetRowValueAt(rowIndex, "Description");
            int idPoolMenu = Convertions.StringToIntDef(GetRowValueAt(rowIndex, "IdPoolMenu"), 0);
            int idMainPMix = Convertions.StringToIntDef(GetRowValueAt(rowIndex, "IdMainPMix"), 0);

            string rowAmountBook;
            if (AppCore.ProgramClientType == ProgramClientType.pctEnhanced)
            {
                if (amount.Trim() == "")
                    amount = "1";

                // A mix-modifier row with a sign takes its quantity from the row above. For
                // example, if the previous amount is "3", "+" becomes "3" and "-" becomes "-3".
                // Other signed rows become "1" or "-1".
                if (idMainPMix > 0) //mod
                {
                    if (amount == "+" || amount == "-")
                    {
                        rowAmountBook = GetRowValueAt(rowIndex - 1, "Amount");
                        if (amount == "+")
                            amount = rowAmountBook;
                        else if (amount == "-")
                            amount = "-" + rowAmountBook;
                    }
                }
                else
                {
                    if (amount == "+")
                        amount = "1";
                    else if (amount == "-")
                        amount = "-1";
                }

                // This removes the "> " marker shown on component rows, so the order carries the
                // plain description.
                if (description.Contains(">"))
                    description = description.Replace("> ", "");
            }

            // For retail, the order holds the change from the booked amount at the same index in
            // _ordersList. For example, a grid amount of 5 over a booked 3 gives "2", and a row
            // beyond _ordersList counts from 0.
            if (AppCore.ProgramClientType == ProgramClientType.pctRetail)
            {
                double currAmountBook = 0;
                if (_ordersList != null && _ordersList.Count > rowIndex)
                    currAmountBook = Convertions.StringToDoubleDef(_ordersList[rowIndex].Amount, 0);
                double currAmountSum = Convertions.StringToDoubleDef(amount, 0);
                double deltaAmount =  currAmountSum - currAmountBook;
                amount = deltaAmount.ToString();
            }

            bool noPrint = _disableOrdersPrint;
            // Enhanced rows whose amount ends up as "0" are printed when _forcePrintDeleted is
            // set, even if printing is disabled.
            if (AppCore.ProgramClientType == ProgramClientType.pctEnhanced
                && (amount == "0" && _forcePrintDeleted == true))
            {
                noPrint = false;
            }

            return new Order(plateId, amount, sequence, description, idPoolMenu, movId, idMainPMix, billRef, noPrint);
        }

        public OrdersList GetOrdersList()
        {
            OrdersList result = new OrdersList();
            for (int n = 0; n < _dtOrders.Rows.Count; n++)
            {
                Order order = GetOrderFromRow(n);
                result.Add(order);
            }
            PrepareOrdersList(ref result);
            return result;
        }

        /// <summary>
        /// Matches BillRef exactly and keeps only the amount, description and NoPrint of the
        /// matching orders. Ids, sequence and BillRef are reset, and the amount has already been
        /// normalized by GetOrderFromRow.
        /// </summary>
        private OrdersList GetBillRefOrders(string billRef)
        {
            OrdersList result = new OrdersList();
            for (int n = 0; n < _dtOrders.Rows.Count; n++)
            {
                Order order = GetOrderFromRow(n);
                if (order.BillRef == billRef)
                    result.Add(new Order(0, order.Amount, 0, order.Description, 0, 0, 0, "", order.NoPrint));
            }
            return result;
        }

        /// <summary>
        /// A row counts as a measure-unit plate only on an enhanced client, for a row that is
        /// neither empty nor a "&gt; " component. Its plate must have a valid measurement unit, or
        /// its Amount must contain the current culture's currency decimal separator.
        /// </summary>
        private bool IsCurrentMUPlate()
        {
            if (_dtOrders.Rows.Count == 0) return false;

            if (GetCurrentRowValue("PlateId", 0) == 0 && GetCurrentRowValue("IdMovTav", 0) == 0)
                return false;

            if (GetCurrentRowValue("Description", "").Contains(">")) 
                return false;

            if (AppCore.ProgramClientType != ProgramClientType.pctEnhanced)
                return false;

            Plate plate = AppCore.GMDataSet.GetPlateById(GetCurrentRowValue("PlateId", 0));
            // The separator test catches decimal amounts on rows whose plate lookup fails or
            // returns a plate without a measurement unit. For example, "1,5" where the separator
            // is a comma.
            if ((plate != null && IsMUPlate(plate.Id))
                || (GetCurrentRowValue("Amount", "").Contains(NumberFormatInfo.CurrentInfo.CurrencyDecimalSeparator)))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Same rules as IsCurrentMUPlate, but for the row at nIndex instead of the current cell.
        /// </summary>
        private bool IsRowMUPlate(int nIndex)
        {
            if (_dtOrders.Rows.Count == 0) return false;

            if (GetRowValueAt(nIndex, "PlateId", 0) == 0
                && GetRowValueAt(nIndex, "IdMovTav", 0) == 0)
                return false;

            if (GetRowValueAt(nIndex, "Description").Contains(">"))
                return false;

            if (AppCore.ProgramClientType != ProgramClientType.pctEnhanced)
                return false;

            Plate plate = AppCore.GMDataSet.GetPlateById(GetRowValueAt(nIndex, "PlateId", 0));
            if ((plate != null && IsMUPlate(plate.Id))
                || (GetRowValueAt(nIndex, "Amount").Contains(NumberFormatInfo.CurrentInfo.CurrencyDecimalSeparator)))
            {
                return true;
            }

            return false;
        }
  
        /// <summary>
        /// The trim check only rejects blank text. Matching uses the untrimmed string, so a padded
        /// unit such as "kg " does not match.
        /// </summary>
        private bool IsValidMUDesc(string muDesc)
        {
            return (muDesc.Trim() != ""
                && (muDesc == MeasurementUnitDesc.kg
                || muDesc == MeasurementUnitDesc.hg
                || muDesc == MeasurementUnitDesc.g
                || muDesc == MeasurementUnitDesc.lt
                || muDesc == MeasurementUnitDesc.l));
        }

        private bool IsMUPlate(int plateId)
        {
            if (AppCore.ProgramClientType == ProgramClientType.pctEnhanced)
            {
                Plate plate = AppCore.GMDataSet.GetPlateById(plateId);
                if (plate != null && IsValidMUDesc(plate.MeasurementUnit)) 
                    return true;
                else
                    return false;
            }
            else
                return false;
        }

        private bool IsVariation(int plateId)
        {
            if (AppCore.ProgramClientType == ProgramClientType.pctEnhanced)
            {
                Plate plate = AppCore.GMDataSet.GetPlateById(plateId);
                if (plate != null)
                    return plate.Variation;
            }
            return false;
        }

        private PlatesList GetSoldsOutList()
        {
            return _soldsOut;
        }

        /// <summary>
        /// Returns true at the first row that IsRowMainPMix accepts and IsRowCompleteMainPMix
        /// rejects.
        /// </summary>
        private bool ThereAreIncompletePMix()
        {
            for (int i = 0; i < _dtOrders.Rows.Count; i++)
			{
				if (IsRowMainPMix(i) && !IsRowCompleteMainPMix(i))
					return true;
			}
			return false;
        }

        /// <summary>
        /// Sends the accept request only after two gates. First, on enhanced clients with the
        /// R_AbilitaPiattiMIX parameter, every mix plate must be complete. Second, on handy clients
        /// with EnableSignature set to 1, a signature must be confirmed.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
			bool abilitaPMix = AppCore.ProgramClientType == ProgramClientType.pctEnhanced
                && AppCore.GMDataSet.GetBoolParam("R_AbilitaPiattiMIX", false);
			if (abilitaPMix)
			{
				if (this.ThereAreIncompletePMix())
				{
					MessageBox.Show("Uno o più piatti mix non sono stati completati. Impossibile proseguire.");
					return;
				}
			}

			if (AppCore.ProgramClientType == ProgramClientType.pctHandy)
            {
                if (AppCore.Settings.GetValue("EnableSignature", 0) == 1)
                {
                    SignatureForm sigFrm = new SignatureForm(pnlTop.Text, GetOrdersList());
                    sigFrm.ShowDialog();
                    if (sigFrm.UserAction != UserAction.uaOK)
                    {
                        // Cancelling the signature clears any earlier encoded signature and stops
                        // without sending the request.
                        _currentEncodedSignBmp = "";
                        return;
                    }
                    else
                        _currentEncodedSignBmp = sigFrm.GetEncodedBitmap();
                }
            }

            _userRequest = CommunicationType.ctOrderAccepted;
            DoOnUserRequest(_userRequest);
        }

        /// <summary>
        /// The digit comes from the Tag of a Button or ImageButton. It is appended to the plate
        /// code box when plate input was last focused, and otherwise to txtLastNumSel, which
        /// EditSelectedOrderAmount then reads.
        /// </summary>
        private void btnNumbers_Click(object sender, EventArgs e)
        {
            string assignedNumber = "";
            if (sender is Button)
            {
                assignedNumber = (sender as Button).Tag.ToString();
            }
            else if (sender is ImageButton)
            {
                assignedNumber = (sender as ImageButton).Tag.ToString();
            }

            if (assignedNumber != "")
            {
                switch (_lastFocusedPanel)
                {
                    case OrdersFormPanels.formPlatesInput:
                        txtPlateCode.Text += assignedNumber;
                        break;
                    case OrdersFormPanels.formOrdersGrid:
                        txtLastNumSel.Text += assignedNumber;
                        break;
                    case OrdersFormPanels.formCategoriesView:
                        txtLastNumSel.Text += assignedNumber;
                        break;
                    // The variants list and any other panel land here, and the number box is
                    // focused before the digit is added.
                    default:
                        txtLastNumSel.Focus();
                        txtLastNumSel.Text += assignedNumber;
                        break;
                }
            }
        }

        private void btnNo_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(
                "Annullare le eventuali modifiche effettuate?",
                AppCore.GetProgramDesc(),
                MessageBoxButtons.OKCancel,
                MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button1) == DialogResult.OK)
            {
                // The table is emptied and committed before the same accept request that the OK
                // button sends, so the empty grid is what gets passed on.
                _dtOrders.Clear();
                _dtOrders.AcceptChanges();
                _userRequest = CommunicationType.ctOrderAccepted;
                DoOnUserRequest(_userRequest);
            }
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            if (_dtOrders.Rows.Count > 0)
                DeleteSelectedOrder();

        }

        /// <summary>
        /// The plate is looked up by code in the data set that belongs to the client type and added
        /// with amount 1. The code box is cleared whether or not the plate was found.
        /// </summary>
        private void btnSendPlateCode_Click(object sender, EventArgs e)
        { 
            string code = txtPlateCode.Text;
            Plate plate = null;
            switch (AppCore.ProgramClientType)
            {
                case ProgramClientType.pctEnhanced:
                    plate = AppCore.GMDataSet.GetPlateByCode(code);
                    break;
                case ProgramClientType.pctHandy:
                    plate = AppCore.HMDataSet.GetPlateByCode(code);
                    break;
                case ProgramClientType.pctRetail:
                    plate = AppCore.RMDataSet.GetPlateByCode(code);
                    break;
            }
            if (plate != null && plate.Id > 0)
            {
                AddPlate(plate.Id, 1, 0, 0);
            }
            else
            {
                MessageBox.Show("Non trovato.");
            }
            txtPlateCode.Text = "";
        }

		private void txtPlateCode_GotFocus(object sender, EventArgs e)
		{
            ShowInputPanel(true);
            // Recording the panel routes later keypad digits into the plate code box.
            _lastFocusedPanel = OrdersFormPanels.formPlatesInput;
		}

		private void txtPlateCode_LostFocus(object sender, EventArgs e)
		{
            ShowInputPanel(false);
		}

		private void grdOrders_GotFocus(object sender, EventArgs e)
		{
            _lastFocusedPanel = OrdersFormPanels.formOrdersGrid;
		}

		private void lbVariations_GotFocus(object sender, EventArgs e)
		{
            _lastFocusedPanel = OrdersFormPanels.formVariantsView;
		}

		private void btnPlateCodeClear_Click(object sender, EventArgs e)
		{
            txtPlateCode.Text = "";
		}

		private void tvPlates_GotFocus(object sender, EventArgs e)
		{
            _lastFocusedPanel = OrdersFormPanels.formCategoriesView;
		}

		private void mnuItmView_Click(object sender, EventArgs e)
		{
            // A NumTag of -1 means the item sets no mode. Any other value is applied, the UI is
            // refreshed, and the value is saved as TabFormUIMode.
            OrdersFormUIMode uiMode = (OrdersFormUIMode)(sender as TaggedMenuItem).NumTag;
            if (uiMode != (OrdersFormUIMode)(-1))
            {
                _ordersFormUIMode = uiMode;
                RefreshUI();
                AppCore.Settings.SetValue("TabFormUIMode", (int)_ordersFormUIMode);
            }
		}
	}
}
