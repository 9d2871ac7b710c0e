/*
 * Manages the order grid of the orders form: it paints the grid's cells, adds plates picked from
 * the tree or the button panel, inserts variations, deletes orders and steps amounts up or down.
 * Every new row is appended to or inserted into _dtOrders, and grdOrders.CurrentRowIndex is then
 * moved to it. The four AddPlate overloads all end in AddPlate(Plate, string, int, int). Rows are
 * linked by position: variation rows sit directly under their plate, pool menu choices follow
 * their plate with a "> " description prefix, and mix components follow their main plate with
 * IdMainPMix > 0. txtLastNumSel carries a pending number or a "+"/"-" sign from one click to the
 * next.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Garverio.Mobile.Definitions;
using Garverio.Mobile.Metadata;
using Garverio.Mobile.UserInterface;
using Garverio.Mobile.Utilities;

namespace Garverio.Mobile.ClientApp
{
    public partial class OrdersForm : BaseForm
    {
        /// <summary>
        /// Per-cell paint hook that picks the font and back colour from the row's values.
        /// Background checks run in a fixed order and the first match wins: current row, then rows
        /// with PlateId &gt; 0 and IdMovTav 0, then rows whose Sequence is below _stepSequence,
        /// then everything else. The Sequence column gets a stronger shade of each colour.
        /// </summary>
        private void OnBeforeColPaint(object sender, DataGridTextBoxColumnEventsArgs e)
        {
            // With no rows nothing is read, and the event arguments keep whatever font and colour
            // they already had.
            if (this._dtOrders.Rows.Count > 0)
            {
                int plateId = this.GetRowValueAt(e.RowIndex, "PlateId", 0);
                int idMovTav = this.GetRowValueAt(e.RowIndex, "IdMovTav", 0);
                int sequence = this.GetRowValueAt(e.RowIndex, "Sequence", 0);
                string amount = this.GetRowValueAt(e.RowIndex, "Amount");
                double amountValue = Convertions.StringToDoubleDef(amount, 0.0);
                bool isDescription = (sender as CustomDataGridTextBoxColumn).MappingName == "Description";
                bool isSequence = (sender as CustomDataGridTextBoxColumn).MappingName == "Sequence";
                string fontName = this.grdOrders.Font.Name;
                float fontSize = this.grdOrders.Font.Size;
                FontStyle fontStyle = this.grdOrders.Font.Style;
                // Strikeout applies only to a plain number that is zero or less. For example "0"
                // is struck out, while "+" and "-" are not because they hold a sign and are
                // handled as variations.
                if (isDescription && !amount.Contains("+") && !amount.Contains("-") && amountValue <= 0.0)
                {
                    fontStyle = FontStyle.Strikeout;
                }
                else if (isDescription && this.IsRowVariation(e.RowIndex))
                {
                    fontStyle = FontStyle.Italic;
                }
                e.Font = new Font(fontName, fontSize, fontStyle);
                // The current-row colour takes precedence over every other state, so the selected
                // row always stands out.
                if (e.RowIndex == this.grdOrders.CurrentRowIndex)
                {
                    e.BackColor = (isSequence ? Color.Gold : Color.Yellow);
                    return;
                }
                if (plateId > 0 && idMovTav == 0)
                {
                    e.BackColor = (isSequence ? Color.AliceBlue : Color.White);
                    return;
                }
                // A _stepSequence of 0 turns this shade off; otherwise rows with a lower Sequence
                // than the step get the steel blue tones.
                if (this._stepSequence > 0 && sequence < this._stepSequence)
                {
                    e.BackColor = (isSequence ? Color.SteelBlue : Color.LightSteelBlue);
                    return;
                }
                e.BackColor = (isSequence ? Color.Silver : Color.Gainsboro);
            }
        }

        /// <summary>
        /// After a confirmation whose default button is No, removes the current order. In
        /// GestioneMenu it first clears the dependent rows below the current row: pool menu choices
        /// for a pool menu plate, or mix components for a mix main plate, followed by the current
        /// row's own variations. Dependent rows with IdMovTav 0, and any variations among them, are
        /// deleted; the others stay but get Amount 0. The current row itself is then deleted if its
        /// IdMovTav is 0, or zeroed if its IdMovTav is above 0.
        /// </summary>
        private void DeleteSelectedOrder()
        {
            if (!this.IsCurrentRowEditable())
            {
                return;
            }
            if (MessageBox.Show("Eliminare il piatto selezionato?", AppCore.GetProgramDesc(), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                // Captured before any deletion. Every deletion happens below this row, so the
                // index still points at the same row when the row itself is handled at the end.
                int rowNumber = this.grdOrders.CurrentCell.RowNumber;
                if (AppCore.ProgramClientType == ProgramClientType.GestioneMenu)
                {
                    if (this.IsCurrentPlatePoolMenu())
                    {
                        // The sweep starts past the current row's own variations and runs while
                        // descriptions contain ">". The index only advances when a row is kept,
                        // because DeleteRow moves the next row up into the same index.
                        int i = this.grdOrders.CurrentCell.RowNumber + 1;
                        while (i < this._dtOrders.Rows.Count && this.IsRowVariation(i)) i++;
                        while (i < this._dtOrders.Rows.Count && this.GetRowValueAt(i, "Description").Contains(">"))
                        {
                            if (this.GetRowValueAt(i, "IdMovTav", 0) == 0 || this.IsRowVariation(i))
                            {
                                this.DeleteRow(i);
                            }
                            else if (this.GetRowValueAt(i, "IdMovTav", 0) > 0)
                            {
                                this.SetRowValueAt(i, "Amount", 0);
                                i++;
                            }
                        }
                    }
                    else if (this.IsCurrentPlatePMix())
                    {
                        // Same sweep as the pool menu case, but it stops at the first row whose
                        // IdMainPMix is 0 instead of at the first row without ">".
                        int j = this.grdOrders.CurrentCell.RowNumber + 1;
                        while (j < this._dtOrders.Rows.Count && this.IsRowVariation(j)) j++;
                        while (j < this._dtOrders.Rows.Count && this.GetRowValueAt(j, "IdMainPMix", 0) > 0)
                        {
                            if (this.GetRowValueAt(j, "IdMovTav", 0) == 0 || this.IsRowVariation(j))
                            {
                                this.DeleteRow(j);
                            }
                            else if (this.GetRowValueAt(j, "IdMovTav", 0) > 0)
                            {
                                this.SetRowValueAt(j, "Amount", 0);
                                j++;
                            }
                        }
                    }
                    // The current row's own variations are removed last, because both sweeps above
                    // skipped over them.
                    if (this.HasCurrentRowVariations() && !this.IsCurrentRowVariation())
                    {
                        int k = this.grdOrders.CurrentCell.RowNumber + 1;
                        while (k < this._dtOrders.Rows.Count && this.IsRowVariation(k))
                        {
                            this.DeleteRow(k);
                        }
                    }
                }
                // Riorder and the other client types reach the same result, with the checks in a
                // different order: a positive IdMovTav sets Amount to "0", and 0 deletes the row.
                if (AppCore.ProgramClientType == ProgramClientType.Riorder)
                {
                    if (this.GetCurrentRowValue("IdMovTav", 0) > 0)
                    {
                        this.SetCurrentRowValue("Amount", "0");
                        return;
                    }
                    if (this.GetCurrentRowValue("IdMovTav", 0) == 0)
                    {
                        this.DeleteRow(rowNumber);
                        return;
                    }
                }
                else
                {
                    if (this.GetCurrentRowValue("IdMovTav", 0) == 0)
                    {
                        this.DeleteRow(rowNumber);
                        return;
                    }
                    if (this.GetCurrentRowValue("IdMovTav", 0) > 0)
                    {
                        this.SetCurrentRowValue("Amount", "0");
                    }
                }
            }
        }

        /// <summary>
        /// A plate is a mix main plate only when both ModPMix and NumPMix are positive.
        /// </summary>
        private bool IsPlateMainPMix(Plate plate)
        {
            return plate.ModPMix > 0 && plate.NumPMix > 0;
        }

        /// <summary>
        /// Looks the row's PlateId up as a plate code. A negative index, such as the -1 used when
        /// there is no current row, or an unknown code gives false.
        /// </summary>
        private bool IsRowMainPMix(int rowIndex)
        {
            if (rowIndex >= 0)
            {
                Plate plateByCode = AppCore.GMDataSet.GetPlateByCode(this.GetRowValueAt(rowIndex, "PlateId"));
                return plateByCode != null && this.IsPlateMainPMix(plateByCode);
            }
            return false;
        }

        /// <summary>
        /// Walks upward from rowIndex to the nearest mix main row and counts the non-variation rows
        /// passed on the way, including rowIndex itself. If that count has already reached the main
        /// plate's NumPMix, the mix is full and -1 is returned. Example: NumPMix 2 with the main
        /// row at 3: from row 4 the count is 1, so 3 is returned; from row 5 the count is 2, so -1
        /// is returned. -1 is also returned when no main row lies above.
        /// </summary>
        private int GetMainPMixIndex(int rowIndex)
        {
            int mainIndex = -1;
            int index = rowIndex;
            int componentsCount = 0;
            while (index >= 0)
            {
                if (this.IsRowMainPMix(index))
                {
                    mainIndex = index;
                    break;
                }
                if (!this.IsRowVariation(index))
                {
                    componentsCount++;
                }
                index--;
            }
            if (mainIndex >= 0)
            {
                Plate plateByCode = AppCore.GMDataSet.GetPlateByCode(this.GetRowValueAt(mainIndex, "PlateId"));
                // plateByCode cannot be null here, because IsRowMainPMix only succeeds for a plate
                // it found.
                if (componentsCount >= plateByCode.NumPMix)
                {
                    mainIndex = -1;
                }
            }
            return mainIndex;
        }

        /// <summary>
        /// Counts non-variation rows with IdMainPMix &gt; 0 after the main row and returns true as
        /// soon as the count equals NumPMix. A main row in the last position has no components, so
        /// the result is false.
        /// </summary>
        private bool IsRowCompleteMainPMix(int mainPMixIndex)
        {
            if (mainPMixIndex + 1 > this._dtOrders.Rows.Count - 1)
            {
                return false;
            }
            int componentsCount = 0;
            Plate plateByCode = AppCore.GMDataSet.GetPlateByCode(this.GetRowValueAt(mainPMixIndex, "PlateId"));
            for (int i = mainPMixIndex + 1; i < this._dtOrders.Rows.Count; i++)
            {
                if (!this.IsRowVariation(i) && this.GetRowValueAt(i, "IdMainPMix", 0) > 0)
                {
                    componentsCount++;
                }
                if (componentsCount == plateByCode.NumPMix)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Counts the non-variation rows from just after the main row through currIndex, and
        /// returns true when exactly one component is still missing. Example: numPMix 3 with two
        /// components counted gives true.
        /// </summary>
        private bool IsNextLastCompPMix(int mainPMixIndex, int currIndex, int numPMix)
        {
            if (mainPMixIndex < 0)
            {
                return false;
            }
            if (mainPMixIndex + 1 > this._dtOrders.Rows.Count - 1)
            {
                return false;
            }
            int componentsCount = 0;
            for (int i = mainPMixIndex + 1; i <= currIndex; i++)
            {
                if (!this.IsRowVariation(i))
                {
                    componentsCount++;
                }
            }
            int remaining = numPMix - componentsCount;
            return remaining == 1;
        }

        /// <summary>
        /// Quantity for the next mix component. The usual share is 1/numPMix rounded to 2 decimals;
        /// for example 3 gives 0.33. When exactly one component is still missing, the amounts
        /// already entered are subtracted from 1 so the mix totals 1: after 0.33 and 0.33 the last
        /// component gets 0.34. The caller passes a main plate's NumPMix, which IsPlateMainPMix
        /// guarantees is positive.
        /// </summary>
        private double GetQuantCompPMix(int mainPMixIndex, int numPMix)
        {
            double total = 0.0;
            double quota = Math.Round(1.0 / (double)numPMix, 2);
            if (mainPMixIndex + 1 > this._dtOrders.Rows.Count - 1)
            {
                total += quota;
                return total;
            }
            int componentsCount = 0;
            // The scan stops at the first row that is not a component (IdMainPMix 0). Each counted
            // amount is parsed, and an unparsable value counts as 0.
            for (int i = mainPMixIndex + 1; i <= this._dtOrders.Rows.Count - 1; i++)
            {
                if (this.GetRowValueAt(i, "IdMainPMix", 0) == 0)
                {
                    break;
                }
                if (!this.IsRowVariation(i))
                {
                    string amount = this.GetRowValueAt(i, "Amount");
                    double amountValue = Convertions.StringToDoubleDef(amount, 0.0);
                    componentsCount++;
                    total += amountValue;
                }
            }
            int remaining = numPMix - componentsCount;
            if (remaining == 1)
            {
                return Math.Round(1.0 - total, 2);
            }
            return quota;
        }

        private bool IsCurrentRowMainPMix()
        {
            return this.IsRowMainPMix(this.grdOrders.CurrentRowIndex);
        }

        /// <summary>
        /// Stores the last category or favourites page chosen in the button grid and shows its name
        /// on btnGridCategory. A null argument is not a BaseCategory, so it falls to the else
        /// branch and shows the "Preferiti" caption.
        /// </summary>
        private void SetLastButtonsGridSelection(BaseObject uiElement)
        {
            this._lastButtonsGridSelection = uiElement;
            if (uiElement is BaseCategory)
            {
                if (this._lastButtonsGridSelection != null)
                {
                    this.btnGridCategory.Text = (this._lastButtonsGridSelection as BaseCategory).Name;
                    return;
                }
                this.btnGridCategory.Text = "Categorie";
                return;
            }
            else
            {
                if (this._lastButtonsGridSelection != null)
                {
                    this.btnGridCategory.Text = (this._lastButtonsGridSelection as FavPage).Description;
                    return;
                }
                this.btnGridCategory.Text = "Preferiti";
                return;
            }
        }

        /// <summary>
        /// Single handler for plate tree nodes and grid buttons. It records _lastSelectedCatId,
        /// refills the button panel when a category or favourites page is picked, and returns
        /// unless the element carries a plate. For a plate, the first matching case wins: sold out
        /// shows a message; a mix main plate is added only when no mix is still open; a plate
        /// picked while a mix is open becomes a component; a plate with MU parts opens
        /// MUPlatesForm; anything else is added with the pending amount, after a pool menu dialog
        /// when the plate has pool menus.
        /// </summary>
        private void AddPlateFromUIElement(object uiElement)
        {
            int columnsCount = AppCore.Settings.GetValue("GridColumnsCount", Constants.DEF_GRIDCOLUMNSCOUNT);
            int buttonsHeight = AppCore.Settings.GetValue("GridButtonsHeight", Constants.DEF_GRIDBUTTONSHEIGHT);
            float fontSize = AppCore.Settings.GetValue("TabPlatesFontSize", Constants.DEF_PLATESFONTSIZE);
            // On WinCE this handler is reached from node clicks, so expanding or collapsing the
            // node is done here by hand.
            if (Environment.OSVersion.Platform == PlatformID.WinCE && uiElement is TreeNode)
            {
                TreeNode treeNode = (TreeNode)uiElement;
                if (treeNode.Nodes.Count > 0)
                {
                    if (treeNode.IsExpanded)
                    {
                        treeNode.Collapse();
                    }
                    else
                    {
                        treeNode.Expand();
                    }
                }
            }
            // Runs for every element, including category picks that add nothing.
            this.ClearVariations();
            BaseDataManager dataManager;
            switch (AppCore.ProgramClientType)
            {
                case ProgramClientType.GestioneMenu:
                    dataManager = AppCore.GMDataSet;
                    break;
                case ProgramClientType.Hotel:
                    dataManager = AppCore.HMDataSet;
                    break;
                case ProgramClientType.Riorder:
                    dataManager = AppCore.RMDataSet;
                    break;
                // For an unrecognised client type no data manager exists, so nothing else happens,
                // not even the variations refresh.
                default:
                    return;
            }
            if (uiElement is RootCategoryNode)
            {
                this._lastSelectedCatId = (((RootCategoryNode)uiElement).RootCategory as BaseCategory).Id;
            }
            else if (uiElement is SubCategoryNode)
            {
                this._lastSelectedCatId = ((SubCategoryNode)uiElement).SubCategory.RootCategoryId;
            }
            else if (uiElement is PlateNode)
            {
                this._lastSelectedCatId = ((PlateNode)uiElement).Plate.Category;
            }
            if (uiElement is RootCategoryButton)
            {
                RootCategory rootCategory = ((RootCategoryButton)uiElement).RootCategory;
                this._lastSelectedCatId = (rootCategory as BaseCategory).Id;
                this.SetLastButtonsGridSelection(rootCategory);
                ControlFiller.FillButtonsPanel(dataManager, this.pnlGridButtons, rootCategory, columnsCount, buttonsHeight, fontSize, new EventHandler(this.onGridButtonClick));
            }
            else if (uiElement is SubCategoryButton)
            {
                SubCategory subCategory = ((SubCategoryButton)uiElement).SubCategory;
                this._lastSelectedCatId = subCategory.RootCategoryId;
                this.SetLastButtonsGridSelection(subCategory);
                ControlFiller.FillButtonsPanel(dataManager, this.pnlGridButtons, subCategory, columnsCount, buttonsHeight, fontSize, new EventHandler(this.onGridButtonClick));
            }
            else if (uiElement is FavPageButton)
            {
                FavPage favPage = (uiElement as FavPageButton).FavPage;
                ControlFiller.FillButtonsFavPanel(dataManager, this.pnlGridButtons, favPage, columnsCount, buttonsHeight, fontSize, new EventHandler(this.onGridButtonClick));
                this.SetLastButtonsGridSelection(favPage);
            }
            else if (uiElement is PlateButton)
            {
                this._lastSelectedCatId = ((PlateButton)uiElement).Plate.Category;
            }
            // Category and favourites selections end here: only plate nodes and plate buttons go
            // on to add a row.
            Plate plate = null;
            if (uiElement is PlateNode)
            {
                plate = ((PlateNode)uiElement).Plate;
            }
            else if (uiElement is PlateButton)
            {
                plate = ((PlateButton)uiElement).Plate;
            }
            else
            {
                return;
            }
            // Mix handling is active only in GestioneMenu when the R_AbilitaPiattiMIX parameter is
            // true. The open mix is looked for starting from the current grid row.
            bool mixEnabled = AppCore.ProgramClientType == ProgramClientType.GestioneMenu && AppCore.GMDataSet.GetBoolParam("R_AbilitaPiattiMIX", false);
            int mainPMixIndex = -1;
            if (mixEnabled)
            {
                mainPMixIndex = this.GetMainPMixIndex(this.grdOrders.CurrentRowIndex);
            }
            if (this._soldsOut != null && this.FindPlate(this._soldsOut, plate.Id) != null)
            {
                MessageBox.Show("Il piatto selezionato è esaurito.");
            }
            else if (mixEnabled && this.IsPlateMainPMix(plate))
            {
                // Picking a new main plate while an earlier mix still lacks components adds
                // nothing and shows no message.
                if (mainPMixIndex == -1 || this.IsRowCompleteMainPMix(mainPMixIndex))
                {
                    int nAmount = 1;
                    this.txtLastNumSel.Text = "";
                    this.AddPlate(plate.Id, nAmount, 0, 0);
                }
            }
            else if (mixEnabled && mainPMixIndex >= 0 && !this.IsRowCompleteMainPMix(mainPMixIndex))
            {
                Plate plateByCode = AppCore.GMDataSet.GetPlateByCode(this.GetRowValueAt(mainPMixIndex, "PlateId"));
                double quantCompPMix = this.GetQuantCompPMix(mainPMixIndex, plateByCode.NumPMix);
                // Components carry a fractional quantity, and an IdMainPMix of 1, which marks them
                // for the component checks above.
                this.AddPlate(plate.Id, quantCompPMix, 0, 1);
            }
            else if (this.IsMUPlate(plate.Id))
            {
                MUPlatesForm mUPlatesForm = new MUPlatesForm(plate);
                mUPlatesForm.ShowDialog();
                if (mUPlatesForm.UserAction == InputDialogUserAction.Confirm)
                {
                    OrdersList ordersList = mUPlatesForm.GetOrdersList();
                    for (int i = 0; i < ordersList.Count; i++)
                    {
                        this.AddPlate(ordersList[i].PlateId, ordersList[i].Amount, ordersList[i].IdPoolMenu, 0);
                    }
                }
            }
            else
            {
                int amount = 1;
                // A non-negative value from GetLastSelNum replaces the default amount of 1, and
                // the typed number is cleared so it applies to this one plate only.
                if (this.GetLastSelNum() >= 0)
                {
                    amount = this.GetLastSelNum();
                    this.txtLastNumSel.Text = "";
                }
                if (AppCore.ProgramClientType == ProgramClientType.GestioneMenu && AppCore.GMDataSet.GetPoolMenusByPlate(plate.Id).Count > 0)
                {
                    PoolMenuForm poolMenuForm = new PoolMenuForm(plate.Name, AppCore.GMDataSet.GetPoolMenusByPlate(plate.Id), this._soldsOut);
                    poolMenuForm.ShowDialog();
                    if (poolMenuForm.UserAction == InputDialogUserAction.Confirm)
                    {
                        // The main plate is appended first, then each chosen pool menu item with
                        // the same amount and its IdPoolMenu, which gives it the "> " prefix. The
                        // panels are walked from last to first and every row is appended, so the
                        // choices appear in the grid in reverse panel order.
                        this.AddPlate(plate.Id, amount, 0, 0);
                        for (int j = poolMenuForm.PoolMenuPanels.Count - 1; j >= 0; j--)
                        {
                            if (poolMenuForm.PoolMenuPanels[j].CmbPlates.SelectedIndex >= 0)
                            {
                                int plateId = (poolMenuForm.PoolMenuPanels[j].CmbPlates.Items[poolMenuForm.PoolMenuPanels[j].CmbPlates.SelectedIndex] as PlatePMItem).PlateId;
                                this.AddPlate(plateId, amount, poolMenuForm.PoolMenuPanels[j].IdPoolMenu, 0);
                            }
                        }
                    }
                }
                else
                {
                    this.AddPlate(plate.Id, amount, 0, 0);
                }
                // Shows the last addition, for example "2 x " followed by the plate name.
                this.txtLastSelectedPlate.Text = amount.ToString() + " x " + plate.Name;
            }
            if (AppCore.ProgramClientType == ProgramClientType.GestioneMenu)
            {
                this.PopulateVariations();
            }
        }

        /// <summary>
        /// Returns the first plate with the given id, skipping null entries, or null when none
        /// matches.
        /// </summary>
        private Plate FindPlate(PlatesList platesList, int plateId)
        {
            PlatesList found = platesList.FindAll((Plate plate) => plate != null && plate.Id == plateId);
            if (found.Count > 0)
            {
                return found[0];
            }
            return null;
        }

        /// <summary>
        /// Picks the plate source from the client type. Any other type gives null, and the AddPlate
        /// overloads then report that no plate exists.
        /// </summary>
        private Plate GetPlateById(int plateID)
        {
            switch (AppCore.ProgramClientType)
            {
                case ProgramClientType.GestioneMenu:
                    return AppCore.GMDataSet.GetPlateById(plateID);
                case ProgramClientType.Hotel:
                    return AppCore.HMDataSet.GetPlateById(plateID);
                case ProgramClientType.Riorder:
                    return AppCore.RMDataSet.GetPlateById(plateID);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Integer amounts are stored as their decimal text, for example 2 becomes "2".
        /// </summary>
        private void AddPlate(int plateID, int nAmount, int idPoolMenu, int idMainPMix)
        {
            Plate plateById = this.GetPlateById(plateID);
            if (plateById != null)
            {
                this.AddPlate(plateById, nAmount.ToString(), idPoolMenu, idMainPMix);
                return;
            }
            MessageBox.Show("Non esiste alcun piatto corrispondente al codice specificato.");
        }

        private void AddPlate(int plateID, string sAmount, int idPoolMenu, int idMainPMix)
        {
            Plate plateById = this.GetPlateById(plateID);
            if (plateById != null)
            {
                this.AddPlate(plateById, sAmount, idPoolMenu, idMainPMix);
                return;
            }
            MessageBox.Show("Non esiste alcun piatto corrispondente al codice specificato.");
        }

        /// <summary>
        /// Mix quantities are formatted with "F", which uses the current culture's decimal
        /// separator and its default precision, usually two digits.
        /// </summary>
        private void AddPlate(int plateID, double dAmount, int idPoolMenu, int idMainPMix)
        {
            Plate plateById = this.GetPlateById(plateID);
            if (plateById != null)
            {
                this.AddPlate(plateById, dAmount.ToString("F"), idPoolMenu, idMainPMix);
                return;
            }
            MessageBox.Show("Non esiste alcun piatto corrispondente al codice specificato.");
        }

        /// <summary>
        /// Appends one order row and makes it the current grid row. In GestioneMenu, Sequence comes
        /// from the plate's root category DefSeq. If that is 0 or missing, it comes from
        /// btnCurSeq's text, or from _progSequence when that text is not a number. Other client
        /// types store 0. The default bill reference description is stored as an empty BillRef. Any
        /// failure is shown to the user and logged, and no row is left selected as new.
        /// </summary>
        private void AddPlate(Plate plate, string sAmount, int idPoolMenu, int idMainPMix)
        {
            try
            {
                string prefix = "";
                if (idPoolMenu > 0)
                {
                    prefix = "> ";
                }
                DataRow dataRow = this._dtOrders.NewRow();
                dataRow["PlateId"] = plate.Id;
                dataRow["Amount"] = sAmount;
                dataRow["Description"] = prefix + plate.Name;
                int sequence = 0;
                if (AppCore.ProgramClientType == ProgramClientType.GestioneMenu)
                {
                    RootCategory rootCategoryById = AppCore.GMDataSet.GetRootCategoryById(plate.Category);
                    if (rootCategoryById != null)
                    {
                        sequence = rootCategoryById.DefSeq;
                    }
                    if (sequence == 0)
                    {
                        sequence = Convertions.StringToIntDef(this.btnCurSeq.Text, this._progSequence);
                    }
                }
                dataRow["Sequence"] = sequence.ToString();
                dataRow["IdPoolMenu"] = idPoolMenu;
                dataRow["IdMainPMix"] = idMainPMix;
                string text = this.cmbBillRef.Text;
                if (text == Constants.DEF_MAINBILLREF_DESC)
                {
                    text = "";
                }
                dataRow["BillRef"] = text;
                // Amounts holding a sign are flagged as variations; the painting and deletion code
                // relies on this flag.
                dataRow["Variation"] = (sAmount.Contains("+") || sAmount.Contains("-"));
                this._dtOrders.Rows.Add(dataRow);
                this._dtOrders.AcceptChanges();
                this.grdOrders.CurrentRowIndex = this._dtOrders.Rows.Count - 1;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Si è verificato un errore durante l'inserimento del piatto. Consultare il log, se attivo, per maggiori informazioni.");
                AppCore.Log.Add(ex.Message);
            }
        }

        /// <summary>
        /// Inserts the selected variation directly under the current row. It copies that row's
        /// Sequence, IdPoolMenu and IdMainPMix so it stays inside the same pool menu or mix group.
        /// The amount is "-" when txtLastNumSel holds "-"; otherwise it is "+". The pending sign is
        /// then cleared.
        /// </summary>
        private void AddSelectedVariation()
        {
            try
            {
                if (this.lbVariations.SelectedIndex >= 0)
                {
                    int sequence = this.GetCurrentRowValue("Sequence", 0);
                    int idPoolMenu = this.GetCurrentRowValue("IdPoolMenu", 0);
                    int idMainPMix = this.GetCurrentRowValue("IdMainPMix", 0);
                    Plate plate = (Plate)this.lbVariations.SelectedItem;
                    DataRow dataRow = this._dtOrders.NewRow();
                    dataRow["PlateId"] = plate.Id;
                    dataRow["Amount"] = ((this.txtLastNumSel.Text == "-") ? "-" : "+");
                    this.txtLastNumSel.Text = "";
                    string prefix = "";
                    if (idPoolMenu > 0)
                    {
                        prefix = "> ";
                    }
                    dataRow["Description"] = prefix + plate.Name;
                    dataRow["Sequence"] = sequence;
                    dataRow["IdPoolMenu"] = idPoolMenu;
                    dataRow["IdMainPMix"] = idMainPMix;
                    string text = this.cmbBillRef.Text;
                    if (text == Constants.DEF_MAINBILLREF_DESC)
                    {
                        text = "";
                    }
                    dataRow["BillRef"] = text;
                    dataRow["Variation"] = true;
                    this._dtOrders.Rows.InsertAt(dataRow, this.grdOrders.CurrentCell.RowNumber + 1);
                    this._dtOrders.AcceptChanges();
                    // Clearing the selection raises SelectedValueChanged again, but with
                    // SelectedIndex -1 the check at the top of this method adds nothing.
                    this.lbVariations.SelectedIndex = -1;
                    // Moving to the new row means the next variation is inserted below this one,
                    // so variations stay in the order they were picked.
                    this.grdOrders.CurrentRowIndex = this.grdOrders.CurrentCell.RowNumber + 1;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Si è verificato un errore durante l'inserimento della variazione. Consultare il log, se attivo, per maggiori informazioni.");
                AppCore.Log.Add(ex.Message);
            }
        }

        /// <summary>
        /// Non-WinCE builds add through AfterSelect, and WinCE builds through NodeMouseClick. The
        /// platform checks make exactly one of the two handlers act.
        /// </summary>
        private void tvPlates_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (Environment.OSVersion.Platform != PlatformID.WinCE)
            {
                this.AddPlateFromUIElement(e.Node);
            }
        }

        private void tvPlates_NodeMouseClick(object sender, Garverio.Mobile.UserInterface.TreeNodeMouseClickEventArgs e)
        {
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                this.AddPlateFromUIElement(e.Node);
            }
        }

        /// <summary>
        /// The variation is added only when the plates panel was the last one focused; otherwise a
        /// selection change here does nothing.
        /// </summary>
        private void lbVariations_SelectedValueChanged(object sender, EventArgs e)
        {
            if (this._lastFocusedPanel == OrdersFormPanels.PLATES)
            {
                this.AddSelectedVariation();
            }
        }

        /// <summary>
        /// Enlarges the plates tree and the order grid together and saves both sizes. Row height
        /// and the amount column width are then re-measured from GetLongerAmount's text so the
        /// widest amount still fits. The bill reference combo is resized only when the
        /// R_AbilitaSottoConti parameter is on.
        /// </summary>
        private void btnPlatesFontUp_Click(object sender, EventArgs e)
        {
            ControlUtils.IncFontSize(this.tvPlates, 1f);
            AppCore.Settings.SetValue("TabPlatesFontSize", this.tvPlates.Font.Size);
            ControlUtils.IncFontSize(this.grdOrders, 1f);
            AppCore.Settings.SetValue("TabOrdersFontSize", this.grdOrders.Font.Size);
            Graphics graphics = this.grdOrders.CreateGraphics();
            SizeF textSize = graphics.MeasureString(this.GetLongerAmount(), this.grdOrders.Font);
            this.grdOrders.PreferredRowHeight = (int)textSize.Height;
            this._colAmount.Width = (int)textSize.Width;
            graphics.Dispose();
            if (AppCore.ProgramClientType == ProgramClientType.GestioneMenu && AppCore.GMDataSet.GetBoolParam("R_AbilitaSottoConti", false))
            {
                ControlUtils.IncFontSize(this.cmbBillRef, 1f);
            }
        }

        /// <summary>
        /// Mirror of the enlarge handler with a step of -1, and the same re-measuring of row height
        /// and amount column width.
        /// </summary>
        private void btnPlatesFontDown_Click(object sender, EventArgs e)
        {
            ControlUtils.IncFontSize(this.tvPlates, -1f);
            AppCore.Settings.SetValue("TabPlatesFontSize", this.tvPlates.Font.Size);
            ControlUtils.IncFontSize(this.grdOrders, -1f);
            AppCore.Settings.SetValue("TabOrdersFontSize", this.grdOrders.Font.Size);
            Graphics graphics = this.grdOrders.CreateGraphics();
            SizeF textSize = graphics.MeasureString(this.GetLongerAmount(), this.grdOrders.Font);
            this.grdOrders.PreferredRowHeight = (int)textSize.Height;
            this._colAmount.Width = (int)textSize.Width;
            graphics.Dispose();
            if (AppCore.ProgramClientType == ProgramClientType.GestioneMenu && AppCore.GMDataSet.GetBoolParam("R_AbilitaSottoConti", false))
            {
                ControlUtils.IncFontSize(this.cmbBillRef, -1f);
            }
        }

        /// <summary>
        /// The variations list font is sized and saved on its own, under TabVarFontSize.
        /// </summary>
        private void btnVarFontUp_Click(object sender, EventArgs e)
        {
            ControlUtils.IncFontSize(this.lbVariations, 1f);
            AppCore.Settings.SetValue("TabVarFontSize", this.lbVariations.Font.Size);
        }

        private void btnVarFontDown_Click(object sender, EventArgs e)
        {
            ControlUtils.IncFontSize(this.lbVariations, -1f);
            AppCore.Settings.SetValue("TabVarFontSize", this.lbVariations.Font.Size);
        }

        /// <summary>
        /// Sets the pending sign that AddSelectedVariation reads for the next variation.
        /// </summary>
        private void btnVarPlus_Click(object sender, EventArgs e)
        {
            this.txtLastNumSel.Text = "+";
        }

        private void btnVarMinus_Click(object sender, EventArgs e)
        {
            this.txtLastNumSel.Text = "-";
        }

        /// <summary>
        /// Changes the current row's amount by n. Sold-out plates show a message and nothing
        /// changes. If the row has variations, its amount is left unchanged and a new row of the
        /// same plate with amount 1 is appended instead. A numeric amount is parsed, with
        /// unparsable text treated as 1, and n is added. Every client type except Hotel raises a
        /// result of 0 or less back to 1; for example "1" with n = -1 gives 1. A "+" or "-"
        /// variation amount just becomes "+" when n &gt; 0 and "-" otherwise.
        /// </summary>
        private void IncCurrentOrderAmount(int n)
        {
            if (!this.IsCurrentRowEditable())
            {
                return;
            }
            int plateId = this.GetCurrentRowValue("PlateId", 0);
            if (this._soldsOut != null && this.FindPlate(this._soldsOut, plateId) != null)
            {
                MessageBox.Show("Il piatto selezionato è esaurito.");
                return;
            }
            if (this.HasCurrentRowVariations())
            {
                if (plateId > 0)
                {
                    this.AddPlate(plateId, 1, 0, 0);
                }
                return;
            }
            string amount = this._dtOrders.Rows[this.grdOrders.CurrentCell.RowNumber]["Amount"].ToString();
            if (amount != "+" && amount != "-")
            {
                int newAmount = Convertions.StringToIntDef(amount, 1);
                newAmount += n;
                if (AppCore.ProgramClientType != ProgramClientType.Hotel && newAmount <= 0)
                {
                    newAmount = 1;
                }
                this.SetCurrentRowValue("Amount", Convert.ToString(newAmount));
                // For a GestioneMenu pool menu plate, the non-variation "> " rows that follow get
                // the same change n. They are not raised to 1. The walk ends at the first row
                // whose description has no ">".
                if (AppCore.ProgramClientType == ProgramClientType.GestioneMenu && this.IsCurrentPlatePoolMenu())
                {
                    int i = this.grdOrders.CurrentCell.RowNumber + 1;
                    while (i < this._dtOrders.Rows.Count)
                    {
                        if (this.GetRowValueAt(i, "Description").Contains(">"))
                        {
                            if (!this.IsRowVariation(i))
                            {
                                int subAmount = Convertions.StringToIntDef(this.GetRowValueAt(i, "Amount"), 1);
                                this.SetRowValueAt(i, "Amount", subAmount + n);
                            }
                            i++;
                        }
                        else
                        {
                            return;
                        }
                    }
                    return;
                }
            }
            else
            {
                if (n > 0)
                {
                    this.SetCurrentRowValue("Amount", "+");
                    return;
                }
                this.SetCurrentRowValue("Amount", "-");
            }
        }
    }
}
