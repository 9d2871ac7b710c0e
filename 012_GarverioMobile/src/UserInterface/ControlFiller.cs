/*
 * Builds and refreshes the app's Windows Forms views from catalog, table, reservation and order
 * data. ControlFiller fills tree views, button grids, list boxes and list views from a
 * BaseDataManager subtype or from ready-made lists, and throws when the data manager is of an
 * unknown type. The table list view is filled once by FillTablesListView, then kept current by
 * UpdateTablesListView, SetTableBusy and SetTableInfo, which find rows by table id. These methods
 * also write Busy and Info back onto the shared table objects. MouseTracker turns a press/release
 * pair into a swipe direction, ControlUtils picks fonts and status icon names, and ControlInfo
 * holds a control's position and size.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Globalization;

using Garverio.Mobile.Metadata;
using Garverio.Mobile.Definitions;

namespace Garverio.Mobile.UserInterface
{
	/// <summary>
	/// Stateless helpers: every member is static, and each fill method starts by clearing the
	/// target control, so calling it again rebuilds the control rather than appending to it.
	/// </summary>
	public class ControlFiller
	{
		/// <summary>
		/// Recursively hangs the subcategories of (catId, subCatId) under categoryNode, then that
		/// level's plates after them. Each subcategory node is filled before the next sibling is
		/// added, so the tree is built depth-first. The depth follows whatever nesting the data
		/// manager returns.
		/// </summary>
		static private void FillSubCatAndPlatesTreeView(GMDataManager gmDataManager, TreeNode categoryNode, int catId, int subCatId)
		{
			SubCategoriesList subCategoriesList = gmDataManager.GetSubCategoriesByCategoryId(catId, subCatId);
			for (int itemIndex = 0; itemIndex < subCategoriesList.Count; itemIndex++)
			{
				SubCategoryNode node = new SubCategoryNode(subCategoriesList[itemIndex]);
				categoryNode.Nodes.Add(node);
                // Recurses with the child's own root id and id, so the next query returns the
                // child's subcategories and plates.
                FillSubCatAndPlatesTreeView(gmDataManager, node, subCategoriesList[itemIndex].RootCategoryId, subCategoriesList[itemIndex].Id);
			}

			// Plates come after all subcategory nodes, so within one parent, subcategories always
			// sort above plates.
			PlatesList platesList = gmDataManager.GetPlatesByCategory(catId, subCatId);
			for (int itemIndex = 0; itemIndex < platesList.Count; itemIndex++)
			{
				PlateNode node = new PlateNode(platesList[itemIndex]);
				categoryNode.Nodes.Add(node);
			}
		}

		/// <summary>
		/// Rebuilds the whole tree. For GMDataManager, each root category gets nested subcategories
		/// and plates. For HMDataManager and RMDataManager, each root gets its plates directly, one
		/// level deep.
		/// </summary>
		static public void FillPlatesTreeView(BaseDataManager dataManager, TreeView treeView)
		{
			// BeginUpdate stops the tree from redrawing on every node added; it is paired with
			// EndUpdate at the end.
			treeView.BeginUpdate();

			treeView.Nodes.Clear();
			if (dataManager is GMDataManager)
			{
				GMDataManager gmDataManager = (GMDataManager)dataManager;
				for (int catIndex = 0; catIndex < gmDataManager.RootCategories.Count; catIndex++)
				{
					RootCategoryNode rootCatNode = new RootCategoryNode(gmDataManager.RootCategories[catIndex]);
					treeView.Nodes.Add(rootCatNode);
                    // A subCatId of 0 asks for the items that sit directly under the root
                    // category.
                    FillSubCatAndPlatesTreeView(gmDataManager, rootCatNode, gmDataManager.RootCategories[catIndex].Id, 0);
				}
			}
		    else if (dataManager is HMDataManager)
		    {
                HMDataManager hmDataManager = (HMDataManager)dataManager;
                for (int catIndex = 0; catIndex < hmDataManager.RootCategories.Count; catIndex++)
                {
                    RootCategoryNode rootCatNode = new RootCategoryNode(hmDataManager.RootCategories[catIndex]);
                    treeView.Nodes.Add(rootCatNode);
                    // These managers are queried only with subCatId 0, so no subcategory level is
                    // shown for them.
                    PlatesList platesList = hmDataManager.GetPlatesByCategory(hmDataManager.RootCategories[catIndex].Id, 0);
                    for (int itemIndex = 0; itemIndex < platesList.Count; itemIndex++)
                    {
                        PlateNode node = new PlateNode(platesList[itemIndex]);
                        rootCatNode.Nodes.Add(node);
                    }
                }
		    }
            else if (dataManager is RMDataManager)
            {
                RMDataManager hmDataManager = (RMDataManager)dataManager;
                for (int catIndex = 0; catIndex < hmDataManager.RootCategories.Count; catIndex++)
                {
                    RootCategoryNode rootCatNode = new RootCategoryNode(hmDataManager.RootCategories[catIndex]);
                    treeView.Nodes.Add(rootCatNode);
                    PlatesList platesList = hmDataManager.GetPlatesByCategory(hmDataManager.RootCategories[catIndex].Id, 0);
                    for (int itemIndex = 0; itemIndex < platesList.Count; itemIndex++)
                    {
                        PlateNode node = new PlateNode(platesList[itemIndex]);
                        rootCatNode.Nodes.Add(node);
                    }
                }
            }
		    else
				throw (new Exception("DataManager type unknown"));

			treeView.EndUpdate();
		}

        /// <summary>
        /// Lays out buttons in a grid of columnsCount columns, filled left to right and then top to
        /// bottom. A null category, or one with Id 0, shows root category buttons. Otherwise it
        /// shows the contents of that category, with subcategories first (GMDataManager only) and
        /// then plates. Every button gets onClick as its Click handler.
        /// </summary>
        static public void FillButtonsPanel(BaseDataManager dataManager, Panel panel, BaseCategory category, int columnsCount, int buttonsHeight, float fontSize, EventHandler onClick)
        {
            // The panel is hidden and its layout suspended while buttons are replaced. The finally
            // block undoes both, so the panel reappears even when an exception is thrown.
            panel.SuspendLayout();
            panel.Visible = false;

            try
            {
                int catId = 0;
                if (category != null)
                {
                    catId = category.Id;
                }

                int row = 0;
                int col = 0;

                // Amplezza pannello bottoni meno lo spazio (20) lasciato per la barra di scorrimento
                // verticale destra.E' inteso che il pannello si estende dalla sinistra fino alla
                // destra dell'area disponibile per la visualizzazione dell'intera pagina della app.
                int verticalScrollbarWidth = 20;
                // On Windows CE the real scrollbar width replaces the fixed 20-pixel reserve.
                if (Environment.OSVersion.Platform == PlatformID.WinCE)
                    verticalScrollbarWidth = WinCEUIUtils.GetVerticalScrollbarWidth();

                // Integer division: with a 240-pixel panel, a 20-pixel scrollbar and 3 columns,
                // each button is 220 / 3 = 73 pixels wide and 1 pixel is left over. columnsCount
                // must be positive; 0 throws DivideByZeroException inside the try block.
                int buttonsWidth = (panel.Width - verticalScrollbarWidth) / columnsCount;

                panel.Controls.Clear();

                if (dataManager is GMDataManager)
                {
                    GMDataManager gmDataManager = (GMDataManager)dataManager;

                    if (catId == 0)
                    {
                        for (int catIndex = 0; catIndex < gmDataManager.RootCategories.Count; catIndex++)
                        {
                            // Per-button styling is optional. With no GridButtonInfo entry, a root
                            // category button falls back to a yellow background, black text and a
                            // regular font.
                            GridButtonInfo buttonInfo = gmDataManager.ButtonsInfo.GetCategoryButtonById(gmDataManager.RootCategories[catIndex].Id);
                            RootCategoryButton button = new RootCategoryButton(gmDataManager.RootCategories[catIndex], panel,
                                new Rectangle(buttonsWidth * col, buttonsHeight * row, buttonsWidth, buttonsHeight),
                                (buttonInfo != null) ? buttonInfo.BackgroundColor : Color.Yellow,
                                (buttonInfo != null) ? buttonInfo.FontColor : Color.Black,
                                (buttonInfo != null) ? (FontStyle)buttonInfo.FontStyle : FontStyle.Regular,
                                fontSize);
                            button.Click += onClick;

                            // Wrap to the next row after the last column. With 3 columns, the
                            // fourth button (index 3) lands at col 0, row 1, which is y =
                            // buttonsHeight.
                            if (++col >= columnsCount)
                            {
                                col = 0;
                                row++;
                            }
                        }
                    }
                    else
                    {
                        int rootCatId = 0;
                        int subCatId = 0;

                        // A RootCategory maps to (its Id, 0). A SubCategory maps to (its
                        // RootCategoryId, its Id). Any other BaseCategory subtype leaves both
                        // values at 0.
                        if (category is RootCategory)
                        {
                            RootCategory rootCat = category as RootCategory;
                            rootCatId = rootCat.Id;
                            subCatId = 0;
                        }

                        if (category is SubCategory)
                        {
                            SubCategory subCat = category as SubCategory;
                            rootCatId = subCat.RootCategoryId;
                            subCatId = subCat.Id;
                        }

                        SubCategoriesList subCategoriesList = gmDataManager.GetSubCategoriesByCategoryId(rootCatId, subCatId);

                        for (int subCatIndex = 0; subCatIndex < subCategoriesList.Count; subCatIndex++)
                        {
                            GridButtonInfo buttonInfo = gmDataManager.ButtonsInfo.GetSubCategoryButtonById(subCategoriesList[subCatIndex].Id);
                            // Subcategory buttons are inset by 1 pixel on every side, making them
                            // 2 pixels narrower and shorter than their cell, unlike root category
                            // and plate buttons.
                            SubCategoryButton scBut = new SubCategoryButton(subCategoriesList[subCatIndex], panel,
                                new Rectangle(buttonsWidth * col + 1, buttonsHeight * row + 1, buttonsWidth - 2, buttonsHeight - 2),
                                (buttonInfo != null) ? buttonInfo.BackgroundColor : Color.Yellow,
                                (buttonInfo != null) ? buttonInfo.FontColor : Color.Black,
                                (buttonInfo != null) ? (FontStyle)buttonInfo.FontStyle : FontStyle.Regular,
                                fontSize);
                            scBut.Click += onClick;

                            if (++col >= columnsCount)
                            {
                                col = 0;
                                row++;
                            }
                        }

                        // Plates continue from the col/row where the subcategory buttons stopped,
                        // so both kinds share one grid with no gap between them.
                        PlatesList platesList = gmDataManager.GetPlatesByCategory(rootCatId, subCatId);
                        for (int pIndex = 0; pIndex < platesList.Count; pIndex++)
                        {
                            GridButtonInfo buttonInfo = gmDataManager.ButtonsInfo.GetPlateButtonById(platesList[pIndex].Id);
                            // Plate buttons default to a white background when no styling entry
                            // exists, which sets them apart from yellow category buttons.
                            PlateButton pBut = new PlateButton(platesList[pIndex], panel,
                                new Rectangle(buttonsWidth * col, buttonsHeight * row, buttonsWidth, buttonsHeight),
                                (buttonInfo != null) ? buttonInfo.BackgroundColor : Color.White,
                                (buttonInfo != null) ? buttonInfo.FontColor : Color.Black,
                                (buttonInfo != null) ? (FontStyle)buttonInfo.FontStyle : FontStyle.Regular,
                                fontSize);
                            pBut.Click += onClick;

                            if (++col >= columnsCount)
                            {
                                col = 0;
                                row++;
                            }
                        }
                    }
                }
                else if (dataManager is HMDataManager)
                {
                    HMDataManager hmDataManager = (HMDataManager)dataManager;

                    // HMDataManager buttons use fixed colours and never consult ButtonsInfo.
                    if (catId == 0)
                    {
                        for (int catIndex = 0; catIndex < hmDataManager.RootCategories.Count; catIndex++)
                        {
                            RootCategoryButton button = new RootCategoryButton(hmDataManager.RootCategories[catIndex], panel,
                                new Rectangle(buttonsWidth * col, buttonsHeight * row, buttonsWidth, buttonsHeight),
                                Color.Yellow, Color.Black, FontStyle.Regular, fontSize);
                            button.Click += onClick;

                            if (++col >= columnsCount)
                            {
                                col = 0;
                                row++;
                            }
                        }
                    }
                    else
                    {
                        int rootCatId = 0;
                        int subCatId = 0;

                        // Only a RootCategory is recognised here. For any other category type, the
                        // plate query below runs with (0, 0).
                        if (category is RootCategory)
                        {
                            RootCategory rootCat = category as RootCategory;
                            rootCatId = rootCat.Id;
                            subCatId = 0;
                        }

                        PlatesList platesList = hmDataManager.GetPlatesByCategory(rootCatId, subCatId);
                        for (int pIndex = 0; pIndex < platesList.Count; pIndex++)
                        {
                            PlateButton pBut = new PlateButton(platesList[pIndex], panel,
                                new Rectangle(buttonsWidth * col, buttonsHeight * row, buttonsWidth, buttonsHeight),
                                Color.White, Color.Black, FontStyle.Regular, fontSize);
                            pBut.Click += onClick;

                            if (++col >= columnsCount)
                            {
                                col = 0;
                                row++;
                            }
                        }
                    }
                }
                else if (dataManager is RMDataManager)
                {
                    RMDataManager rmDataManager = (RMDataManager)dataManager;

                    // RMDataManager follows the same fixed-colour, root-and-plates layout as the
                    // HMDataManager branch.
                    if (catId == 0)
                    {
                        for (int catIndex = 0; catIndex < rmDataManager.RootCategories.Count; catIndex++)
                        {
                            RootCategoryButton button = new RootCategoryButton(rmDataManager.RootCategories[catIndex], panel,
                                new Rectangle(buttonsWidth * col, buttonsHeight * row, buttonsWidth, buttonsHeight),
                                Color.Yellow, Color.Black, FontStyle.Regular, fontSize);
                            button.Click += onClick;

                            if (++col >= columnsCount)
                            {
                                col = 0;
                                row++;
                            }
                        }
                    }
                    else
                    {
                        int rootCatId = 0;
                        int subCatId = 0;

                        if (category is RootCategory)
                        {
                            RootCategory rootCat = category as RootCategory;
                            rootCatId = rootCat.Id;
                            subCatId = 0;
                        }

                        PlatesList platesList = rmDataManager.GetPlatesByCategory(rootCatId, subCatId);
                        for (int pIndex = 0; pIndex < platesList.Count; pIndex++)
                        {
                            PlateButton pBut = new PlateButton(platesList[pIndex], panel,
                                new Rectangle(buttonsWidth * col, buttonsHeight * row, buttonsWidth, buttonsHeight),
                                Color.White, Color.Black, FontStyle.Regular, fontSize);
                            pBut.Click += onClick;

                            if (++col >= columnsCount)
                            {
                                col = 0;
                                row++;
                            }
                        }
                    }
                }
                else
                    throw (new Exception("DataManager type unknown"));
            }
            finally
            {
                panel.ResumeLayout();
                panel.Visible = true;
            }
        }

        /// <summary>
        /// Favourites counterpart of FillButtonsPanel, with the same grid arithmetic and the same
        /// hide/suspend and finally handling. A null favPage, or one with Id 0, shows one orange
        /// button per favourite page. Otherwise it shows a button for each favourite plate in that
        /// page. Only GMDataManager is accepted; any other type throws.
        /// </summary>
        static public void FillButtonsFavPanel(BaseDataManager dataManager, Panel panel, FavPage favPage, int columnsCount, int buttonsHeight, float fontSize, EventHandler onClick)
        {
            panel.SuspendLayout();
            panel.Visible = false;

            try
            {
                int favId = 0;
                if (favPage != null)
                {
                    favId = favPage.Id;
                }

                int row = 0;
                int col = 0;

                // Amplezza pannello bottoni meno lo spazio (20) lasciato per la barra di scorrimento
                // verticale destra.E' inteso che il pannello si estende dalla sinistra fino alla
                // destra dell'area disponibile per la visualizzazione dell'intera pagina della app.
                int verticalScrollbarWidth = 20;
                if (Environment.OSVersion.Platform == PlatformID.WinCE)
                    verticalScrollbarWidth = WinCEUIUtils.GetVerticalScrollbarWidth();

                int buttonsWidth = (panel.Width - verticalScrollbarWidth) / columnsCount;

                panel.Controls.Clear();

                if (dataManager is GMDataManager)
                {
                    GMDataManager gmDataManager = (GMDataManager)dataManager;

                    if (favId == 0)
                    {
                        // Favourite page buttons are always orange with black regular text;
                        // ButtonsInfo is not consulted for them.
                        for (int catIndex = 0; catIndex < gmDataManager.FavPages.Count; catIndex++)
                        {
                            FavPageButton button = new FavPageButton(gmDataManager.FavPages[catIndex], panel,
                                new Rectangle(buttonsWidth * col, buttonsHeight * row, buttonsWidth, buttonsHeight),
                                Color.Orange, Color.Black, FontStyle.Regular, fontSize);
                            button.Click += onClick;

                            if (++col >= columnsCount)
                            {
                                col = 0;
                                row++;
                            }
                        }
                    }
                    else
                    {
                        // favPage is non-null here, because a null favPage leaves favId at 0.
                        for (int catIndex = 0; catIndex < favPage.Favourites.Count; catIndex++)
                        {
                            // Favourites store only a PlateId, so the full Plate is looked up in
                            // the data manager before its styling is read.
                            Plate plate = gmDataManager.GetPlateById(favPage.Favourites[catIndex].PlateId);
                            GridButtonInfo buttonInfo = gmDataManager.ButtonsInfo.GetPlateButtonById(plate.Id);
                            PlateButton pBut = new PlateButton(plate, panel,
                                new Rectangle(buttonsWidth * col, buttonsHeight * row, buttonsWidth, buttonsHeight),
                                (buttonInfo != null) ? buttonInfo.BackgroundColor : Color.White,
                                (buttonInfo != null) ? buttonInfo.FontColor : Color.Black,
                                (buttonInfo != null) ? (FontStyle)buttonInfo.FontStyle : FontStyle.Regular,
                                fontSize);
                            pBut.Click += onClick;

                            if (++col >= columnsCount)
                            {
                                col = 0;
                                row++;
                            }
                        }
                    }
                }
                else
                    throw (new Exception("DataManager type unknown"));
            }
            finally
            {
                panel.ResumeLayout();
                panel.Visible = true;
            }
        }

        /// <summary>
        /// Replaces the list box contents with the Plate objects themselves, so SelectedItem gives
        /// back a Plate. The list box shows each item's ToString text.
        /// </summary>
        static public void FillPlatesListBox(ListBox listBox, PlatesList platesList)
        {
            listBox.BeginUpdate();

            listBox.Items.Clear();
            for (int itemIndex = 0; itemIndex < platesList.Count; itemIndex++)
            {
                listBox.Items.Add(platesList[itemIndex]);
            }

            listBox.EndUpdate();
        }

		static public void FillVariationListBox(GMDataManager pgDataManager, ListBox listBox, int categoryId, int subCatId)
		{
			listBox.BeginUpdate();

			listBox.Items.Clear();
			PlatesList platesList = pgDataManager.GetVariationsByCategory(categoryId, subCatId);
			if (platesList.Count > 0)
			{
				for (int itemIndex = 0; itemIndex < platesList.Count; itemIndex++)
				{
					listBox.Items.Add(platesList[itemIndex]);
				}
			}
			else
			{
				listBox.Items.Add(new Plate(0, "", "Variazioni non disponibili per il piatto selezionato", false, 0, 0, "", 0, 0, 0));
			}

			listBox.EndUpdate();
		}

		/// <summary>
		/// Adds only the waiter names as strings. Item i matches pgDataManager.Waiters[i], so a
		/// selected index maps back to the waiter at that same position.
		/// </summary>
		static public void FillWaitersListBox(GMDataManager pgDataManager, ListBox listBox)
		{
			listBox.BeginUpdate();

			listBox.Items.Clear();
			for (int itemIndex = 0; itemIndex < pgDataManager.Waiters.Count; itemIndex++)
			{
				listBox.Items.Add(pgDataManager.Waiters[itemIndex].Name);
			}

			listBox.EndUpdate();
		}

		/// <summary>
		/// Rebuilds the table list view for one zone. Tables are kept when waiterId is 0 or
		/// negative (all waiters), or when they belong to that waiter. Every kept table must also
		/// match zoneId exactly.
		/// </summary>
		static public void FillTablesListView(TablesList tables, TablesStateList tablesStateList, ListView listView, TablesListViewMode tablesListViewMode, bool showInfo, int waiterId, int zoneId)
		{
			listView.BeginUpdate();

			listView.Items.Clear();

			for (int itemIndex = 0; itemIndex < tables.Count; itemIndex++)
			{
				// A positive waiterId filters by waiter; 0 or a negative value disables the
				// filter.
				if (((waiterId > 0 && tables[itemIndex].WaiterId == waiterId) || (waiterId <= 0)))
				{
					if (tables[itemIndex].Zone == zoneId)
					{
						ListViewTableItem item = new ListViewTableItem(tables[itemIndex]);

						string textDescr = "";
						switch (tablesListViewMode)
						{
							case TablesListViewMode.Number:
								// Number mode trims the id text, for example Id 12 gives "[12]".
								// NumberAndPosition gives "[12] " followed by the trimmed
								// Position.
								textDescr = "[" + tables[itemIndex].Id.ToString().Trim() + "]";
								break;
							case TablesListViewMode.Position:
								textDescr = tables[itemIndex].Position.Trim();
								break;
							case TablesListViewMode.NumberAndPosition:
								textDescr = "[" + tables[itemIndex].Id.ToString() + "] " + tables[itemIndex].Position.Trim();
								break;
						}

						// State entries are matched to tables by position, not by id, and only
						// when both lists have the same length. Otherwise every table is shown as
						// free with no info.
						if (tablesStateList != null && tablesStateList.Count == tables.Count)
						{
							// A table counts as busy when its state Prefix contains "*". Busy and
							// Info are written onto the shared Table object, not only onto the
							// row.
							tables[itemIndex].Busy = tablesStateList[itemIndex].Prefix.Contains("*");
							tables[itemIndex].Info = showInfo ? tablesStateList[itemIndex].Postfix : "";
							item.ImageIndex = GetTableImageIndex(tables[itemIndex].Busy, tablesStateList[itemIndex]);
							// The info text is appended directly after the description with no
							// separator; any spacing has to come from the Postfix itself.
							item.Text = textDescr + tables[itemIndex].Info.Trim();

						}
						else
						{
							tables[itemIndex].Busy = false;
							tables[itemIndex].Info = "";
							item.ImageIndex = 0;
							item.Text = textDescr;
						}

						listView.Items.Add(item);
					}
				}
			}

			listView.EndUpdate();
		}

        /// <summary>
        /// Maps a table state to an image index in the list view's image list, checking flags in
        /// priority order. A busy table with both PrintedPreview and LastPlate set gets 8, because
        /// PrintedPreview is checked first. A busy table with no flags gets 1. A free table gets 4
        /// for a printed bill, then 5 for reserved, otherwise 0. Flags that belong to the other
        /// busy state are ignored.
        /// </summary>
        private static int GetTableImageIndex(bool tableBusy, TableState tableState)
        {
            if (tableBusy)
            {
                if (tableState.PrintedPreview)
                    return 8;
                else if (tableState.LastPlate)
                    return 6;
                else if (tableState.MaxOccTime)
                    return 7;
                else
                    return 1;
            }
            else
            {
                if (tableState.PrintedBill)
                    return 4;
                else if (tableState.Reserved)
                    return 5;
                else
                    return 0;
            }
        }

		/// <summary>
		/// Sets the busy image of the first row whose table id matches; no other row is touched.
		/// Indices 1 and 0 are the plain busy and free images from GetTableImageIndex. Freeing a
		/// table also clears its Info and its display suffix.
		/// </summary>
		static public void SetTableBusy(int nTableId, bool bBusy, System.Windows.Forms.ListView listView)
		{
			for (int itemIndex = 0; itemIndex < listView.Items.Count; itemIndex++)
			{
				// The as-cast assumes every row was created as a ListViewTableItem, as
				// FillTablesListView does.
				ListViewTableItem item = listView.Items[itemIndex] as ListViewTableItem;
				if (item.Table.Id == nTableId)
				{
					item.ImageIndex = bBusy ? 1 : 0;

					if (!bBusy)
					{
						item.Table.Info = "";

						// Togli info dal testo in visualizzazione
						if (item.Text.IndexOf("(") != -1)
						{
							// Everything from the first "(" onward is cut off. For example "[12]
							// Window (3)" becomes "[12] Window", and the "(*)" pending marker is
							// removed the same way.
							item.Text = item.Text.Substring(0, item.Text.IndexOf("(")).Trim();
						}
					}

					break;
				}
			}
		}

		/// <summary>
		/// Replaces a table's info text in the first matching row. Any old suffix starting at "("
		/// is removed first, then " " + sInfo is appended. An empty sInfo therefore leaves a
		/// trailing space on the text.
		/// </summary>
		static public void SetTableInfo(int nTableId, string sInfo, ListView listView)
		{
			for (int itemIndex = 0; itemIndex < listView.Items.Count; itemIndex++)
			{
				ListViewTableItem item = listView.Items[itemIndex] as ListViewTableItem;

				if (item.Table.Id == nTableId)
				{
					item.Table.Info = sInfo;

					// Togli info dal testo in visualizzazione
					if (item.Text.IndexOf("(") != -1)
					{
						item.Text = item.Text.Substring(0, item.Text.IndexOf("(")).Trim();
					}

					item.Text = item.Text + " " + sInfo;

					break;
				}
			}
		}
		
		/// <summary>
		/// Updates only the image of the first slot with the given id. 0 means empty and 1 means in
		/// use, the same mapping FillMemorySlotsListView uses.
		/// </summary>
		static public void SetMemorySlotEmpty(int nMemorySlotId, bool bEmpty, ListView listView)
		{
			for (int itemIndex = 0; itemIndex < listView.Items.Count; itemIndex++)
			{
				ListViewMemorySlotItem item = listView.Items[itemIndex] as ListViewMemorySlotItem;

				if (item.MemorySlot.Id == nMemorySlotId)
				{
					item.ImageIndex = bEmpty ? 0 : 1;

					break;
				}
			}
		}

        /// <summary>
        /// Refreshes the rows that FillTablesListView already created, in place, without clearing
        /// or re-filtering them. State is looked up by table id, not by position. With a null
        /// tablesStateList, every row is reset to free, image 0 and the plain description.
        /// </summary>
        static public void UpdateTablesListView(TablesStateList tablesStateList, ListView listView, TablesListViewMode tablesListViewMode, bool showInfo, int zoneId, bool showPendingSequences)
        {
            for (int itemIndex = 0; itemIndex < listView.Items.Count; itemIndex++)
            {
                ListViewTableItem item = listView.Items[itemIndex] as ListViewTableItem;

                bool tableBusy = false;
                string txtInfo = "";
                int tableImageIndex = 0;
                string txtDescr = "";
                string txtDes2 = "";

                switch (tablesListViewMode)
                {
                    case TablesListViewMode.Number:
                        txtDes2 = "[" + item.Table.Id.ToString().Trim() + "]";
                        break;
                    case TablesListViewMode.Position:
                        txtDes2 = item.Table.Position.Trim();
                        break;
                    case TablesListViewMode.NumberAndPosition:
                        txtDes2 = "[" + item.Table.Id.ToString() + "] " + item.Table.Position.Trim();
                        break;
                }

                // txtDescr starts as the plain description; info and the pending marker are added
                // only when a state list is present.
                txtDescr = txtDes2;

                if (tablesStateList != null)
                {
                    TableState tableState = tablesStateList.GetTableStateByTableId(item.Table.Id);

                    tableBusy = tableState.Prefix.Contains("*");
                    txtInfo = showInfo ? tableState.Postfix : "";
                    tableImageIndex = GetTableImageIndex(tableBusy, tableState);
                    txtDescr = txtDes2 + txtInfo;

                    if (showPendingSequences)
                    {
                        // A busy table whose CurrSequence is below InsSequence gets "(*)"
                        // appended. For example CurrSequence 2 and InsSequence 3 adds the marker,
                        // while 3 and 3 does not.
                        if (tableBusy && tableState.CurrSequence < tableState.InsSequence)
                        {
                            txtDescr += "(*)";
                        }
                    }
                }

                // Table and row are written only when at least one of the four values differs, so
                // rows that have not changed are left alone.
                if (item.Table.Busy != tableBusy ||
                    item.Table.Info != txtInfo ||
                    item.ImageIndex != tableImageIndex ||
                    item.Text != txtDescr)
                {
                    item.Table.Busy = tableBusy;
                    item.Table.Info = showInfo ? txtInfo : "";
                    item.ImageIndex = tableImageIndex;
                    item.Text = txtDescr;
                }
            }
        }

		/// <summary>
		/// Rebuilds the reservation list view. Every row gets image index 3 and a caption built
		/// from RoomId and/or Customer according to the chosen mode.
		/// </summary>
		static public void FillReservationsListView(ReservationsList reservations, ListView listView, ReservationsListViewMode reservationsListViewMode)
		{
			listView.BeginUpdate();

			listView.Items.Clear();

			for (int itemIndex = 0; itemIndex < reservations.Count; itemIndex++)
			{
				ListViewReservationItem item = new ListViewReservationItem(reservations[itemIndex]);
                item.ImageIndex = 3;

				string textDescr = "";

				switch(reservationsListViewMode)
				{
					case ReservationsListViewMode.Number:
						textDescr = "[" + reservations[itemIndex].RoomId.ToString().Trim() + "]";
						break;
					case ReservationsListViewMode.Name:
						textDescr = reservations[itemIndex].Customer.Trim();
						break;
					case ReservationsListViewMode.NumberAndName:
						textDescr = "[" + reservations[itemIndex].RoomId.ToString().Trim() + "] " + reservations[itemIndex].Customer.Trim();
						break;
				}

				item.Text = textDescr;

				listView.Items.Add(item);
			}

			listView.EndUpdate();
		}

		/// <summary>
		/// The list box holds only RoomId values, so item i matches reservations[i].
		/// </summary>
		static public void FillReservationsListBox(ReservationsList reservations, ListBox listBox)
		{
			listBox.BeginUpdate();

			listBox.Items.Clear();

			for (int itemIndex = 0; itemIndex < reservations.Count; itemIndex++)
			{
				listBox.Items.Add(reservations[itemIndex].RoomId);
			}

			listBox.EndUpdate();
		}

		/// <summary>
		/// Rebuilds the memory slot list view with image 0 for empty slots and 1 otherwise, and a
		/// caption built from Id and/or Description.
		/// </summary>
		static public void FillMemorySlotsListView(MemorySlotsList memorySlots, ListView listView, MemorySlotsListViewMode memorySlotsListViewMode)
		{
			listView.BeginUpdate();

			listView.Items.Clear();

			for (int itemIndex = 0; itemIndex < memorySlots.Count; itemIndex++)
			{
				ListViewMemorySlotItem item = new ListViewMemorySlotItem(memorySlots[itemIndex]);
                item.ImageIndex = memorySlots[itemIndex].Empty ? 0 : 1;

				string textDescr = "";

				switch(memorySlotsListViewMode)
				{
					case MemorySlotsListViewMode.Number:
						textDescr = "[" + memorySlots[itemIndex].Id.ToString().Trim() + "]";
						break;
					case MemorySlotsListViewMode.Description:
						textDescr = memorySlots[itemIndex].Description.Trim();
						break;
					case MemorySlotsListViewMode.NumberAndDescription:
						textDescr = "[" + memorySlots[itemIndex].Id.ToString().Trim() + "] " + memorySlots[itemIndex].Description.Trim();
						break;
				}

				item.Text = textDescr;

				listView.Items.Add(item);
			}

			listView.EndUpdate();
		}

		/// <summary>
		/// Appends one DataTable row per order. The table must already have the columns written
		/// below: PlateId, Amount, Description, Sequence, IdPoolMenu, IdMovTav, IdMainPMix, BillRef
		/// and Variation. A null ordersList adds nothing. Amount is changed in place on the order
		/// objects as well.
		/// </summary>
		static public void FillOrdersDataTable(OrdersList ordersList, System.Data.DataTable dtOrders)
		{
			if (ordersList != null)
			{
				for (int i = 0; i < ordersList.Count; i++)
				{
					string variant = "";
					bool isVariation = false;
					// The first order is never a variation. Any later order whose Amount contains
					// "+" or "-" is flagged as a variation.
					if (i > 0)
					{
						if (ordersList[i].Amount.Contains("+") || ordersList[i].Amount.Contains("-"))
						{
							isVariation = true;
						}
					}

                    // Gestione stile sottomenu per stampa conto
                    bool bPreserveStyle = false;
                    if (i > 0)
                    {
                        if (ordersList[i].Amount.Contains("+") || ordersList[i].Amount.Contains("-"))
                        {
                            // Reads the last row already in the table, which is the previous order
                            // when the table started empty. A variation keeps the "> " indent when
                            // that row was indented and its own description does not already start
                            // with ">".
                            if (dtOrders.Rows[dtOrders.Rows.Count - 1]["Description"].ToString().Contains(">") && !ordersList[i].Description.Contains(">"))
                            {
                                bPreserveStyle = true;
                            }
                        }
                    }

                    // Evaluated as (IdPoolMenu > 0 && no ">") || bPreserveStyle. Pool-menu items,
                    // and variations that follow an indented row, get the "> " prefix.
                    if (ordersList[i].IdPoolMenu > 0 && !ordersList[i].Description.Contains(">") || bPreserveStyle)
                    {
                        variant = "> ";
                    }

					DataRow orderLine = dtOrders.NewRow();
					orderLine["PlateId"] = ordersList[i].PlateId.ToString();

					// Both "," and "." are replaced with the current culture's currency decimal
					// separator. With "," as the separator, "3.50" becomes "3,50"; with ".",
					// "3,50" becomes "3.50".
					if (ordersList[i].Amount.Contains(","))
					{
						ordersList[i].Amount = ordersList[i].Amount.Replace(",", NumberFormatInfo.CurrentInfo.CurrencyDecimalSeparator);
					}

					if (ordersList[i].Amount.Contains("."))
					{
						ordersList[i].Amount = ordersList[i].Amount.Replace(".", NumberFormatInfo.CurrentInfo.CurrencyDecimalSeparator);
					}

					orderLine["Amount"] = ordersList[i].Amount.ToString();
					orderLine["Description"] = variant + ordersList[i].Description;
					orderLine["Sequence"] = ordersList[i].Sequence.ToString();
					orderLine["IdPoolMenu"] = ordersList[i].IdPoolMenu.ToString();
					orderLine["IdMovTav"] = ordersList[i].IdMovTav.ToString();
					orderLine["IdMainPMix"] = ordersList[i].IdMainPMix.ToString();
					orderLine["BillRef"] = ordersList[i].BillRef.ToString();
					orderLine["Variation"] = isVariation;
					dtOrders.Rows.Add(orderLine);
					// AcceptChanges after each row marks it as unchanged. The next iteration can
					// still read it as the last row.
					dtOrders.AcceptChanges();
				}
			}
		}
	}

	/// <summary>
	/// Classifies a touch or mouse swipe. The caller records the press with SetMouseDownLocation
	/// and the release with SetMouseUpLocation, then calls GetDirection. Both points start at the
	/// origin.
	/// </summary>
	public class MouseTracker
	{
		private int triggerRange;
		private Point mouseUpLocation;
		private Point mouseDownLocation;

		public MouseTracker()
		{
			mouseUpLocation.X = 0;
			mouseUpLocation.Y = 0;
			mouseDownLocation.X = 0;
			mouseDownLocation.Y = 0;
			// Minimum movement in pixels, on at least one axis, before a gesture counts as a
			// swipe.
			triggerRange = 12;
		}

		public int TriggerRange
		{
			get { return triggerRange; }
			set { triggerRange = value; }
		}

		public void SetMouseUpLocation(int x, int y)
		{
			mouseUpLocation.X = x;
			mouseUpLocation.Y = y;
		}

		public void SetMouseDownLocation(int x, int y)
		{
			mouseDownLocation.X = x;
			mouseDownLocation.Y = y;
		}

		/// <summary>
		/// Returns mdNone unless one axis moved more than triggerRange. The direction comes from
		/// the axis with the larger movement; equal movement on both axes also returns mdNone. For
		/// example, a press at (100,50) and release at (60,55) gives deltaX 40 and deltaY 5, and
		/// since X decreased the result is mdLeft. With the default range of 12, a move of (10,8)
		/// is mdNone.
		/// </summary>
		public MouseDirection GetDirection()
		{
			MouseDirection ret = MouseDirection.mdNone;
			int deltaX = mouseDownLocation.X - mouseUpLocation.X;
			if (deltaX < 0)
				deltaX *= -1;
			int deltaY = mouseDownLocation.Y - mouseUpLocation.Y;
			if (deltaY < 0)
				deltaY *= -1;
			if (deltaX > triggerRange || deltaY > triggerRange)
			{
				if (deltaX > deltaY)
				{
					// X decreasing from press to release is left; Y decreasing is up, because
					// screen Y grows downward.
					if (mouseDownLocation.X > mouseUpLocation.X)
						ret = MouseDirection.mdLeft;
					else if (mouseDownLocation.X < mouseUpLocation.X)
						ret = MouseDirection.mdRight;
				}
				else if (deltaX < deltaY)
				{
					if (mouseDownLocation.Y > mouseUpLocation.Y)
						ret = MouseDirection.mdUp;
					else if (mouseDownLocation.Y < mouseUpLocation.Y)
						ret = MouseDirection.mdDown;
				}
			}
			return ret;
		}
	}

	public class ControlUtils
	{
		/// <summary>
		/// Font cannot be edited in place, so a new Font is built with the same name and style and
		/// only the size changed.
		/// </summary>
		static public void SetFontSize(Control control, float fontSize)
		{
			control.Font = new Font(control.Font.Name, fontSize, control.Font.Style);
		}

		/// <summary>
		/// A negative incSize shrinks the font. The Font constructor throws ArgumentException if
		/// the resulting size is not greater than zero.
		/// </summary>
		static public void IncFontSize(Control control, float incSize)
		{
			control.Font = new Font(control.Font.Name, control.Font.Size + incSize, control.Font.Style);
		}

        /// <summary>
        /// Chooses the battery icon name by level, using the charging variant when isCharging is
        /// set. Any unlisted level falls through to the very-low icon.
        /// </summary>
        static public string GetBatteryIconName(Definitions.BatteryLevel level, bool isCharging)
        {
            string imgVeryHigh = isCharging ? "batt_vh_c_50x50_2" : "batt_vh_50x50_2";
            string imgHigh = isCharging ? "batt_h_c_50x50_2" : "batt_h_50x50_2";
            string imgMedium = isCharging ? "batt_m_c_50x50_2" : "batt_m_50x50_2";
            string imgLow = isCharging ? "batt_l_c_50x50_2" : "batt_l_50x50_2";
            string imgVeryLow = isCharging ? "batt_vl_c_50x50_2" : "batt_vl_50x50_2";

            switch (level)
            {
                case Definitions.BatteryLevel.VeryHigh:
                    return imgVeryHigh;
                case Definitions.BatteryLevel.High:
                    return imgHigh;
                case Definitions.BatteryLevel.Medium:
                    return imgMedium;
                case Definitions.BatteryLevel.Low:
                    return imgLow;
                case Definitions.BatteryLevel.VeryLow:
                default:
                    return imgVeryLow;
            }
        }

        /// <summary>
        /// Buckets the signal percentage: 0 gives the no-connection icon, then 1–19, 20–39, 40–59
        /// and 60–79 map to rising signal icons, and 80 or more gives the full icon. For example,
        /// 45 returns "net_m_50x50_2".
        /// </summary>
        static public string GetNetworkIconName(uint signalPercent)
        {
            string imgConnected = "net_vh_50x50_2";
            string imgPoor = "net_vl_50x50_2";
            string imgLow = "net_l_50x50_2";
            string imgMedium = "net_m_50x50_2";
            string imgHigh = "net_h_50x50_2";
            string imgUnknown = "net_noconn_50x50_2";

            if (signalPercent == 0)
                return imgUnknown;
            else if (signalPercent < 20)
                return imgPoor;
            else if (signalPercent >= 20 && signalPercent < 40)
                return imgLow;
            else if (signalPercent >= 40 && signalPercent < 60)
                return imgMedium;
            else if (signalPercent >= 60 && signalPercent < 80)
                return imgHigh;
            else
                return imgConnected;
        }

        /// <summary>
        /// Green LED icon when online, red otherwise.
        /// </summary>
        static public string GetConnectionIconName(bool onLine)
        {
            if (onLine)
                return "led_green_32x32";
            else
                return "led_red_32x32";
        }
	}

	/// <summary>
	/// Plain holder for a control's position and size with no behaviour. Note that the constructor
	/// order is top, left, height, width, which differs from Rectangle's x, y, width, height.
	/// </summary>
	public class ControlInfo
	{
		private int top;
		private int left;
		private int height;
		private int width;

		public ControlInfo(int _top, int _left, int _height, int _width)
		{
			top = _top;
			left = _left;
			height = _height;
			width = _width;
		}

		public int Top
		{
			get { return top; }
			set { top = value; }
		}

		public int Left
		{
			get { return left; }
			set { left = value; }
		}

		public int Height
		{
			get { return height; }
			set { height = value; }
		}

		public int Width
		{
			get { return width; }
			set { width = value; }
		}
	}
}
