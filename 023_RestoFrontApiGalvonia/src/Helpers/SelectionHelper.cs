/*
 * Lets a list control either act on an item directly or mark items and then apply an action to all
 * marked items. The constructor routes the list's click and gesture events into two handlers.
 * Buttons, toggle buttons and menu items register callbacks that receive the marked top-level
 * items. Mark state lives in each item's Tag, which must implement IMarkable: marked items use the
 * "Marked" template, and unmarked ones take the name from the supplied function. While a toggle
 * button is checked, each tapped item goes straight to that button's callback. Items passed to any
 * callback are unmarked afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GALVONIA.WelraNor.Hermes.Forms;

namespace Resto.Front.Api.Galvonia.Helpers
{
    /// <summary>
    /// Represents helper for selection object in list component
    /// </summary>
    internal sealed class SelectionHelper
    {
        /// <summary>
        /// Both constructors end in the second one, which overwrites this initializer with the
        /// supplied function.
        /// </summary>
        readonly Func<ListItem, string> GetUnMarkTemplNameFunc = _ => "Default";
        private readonly Action<object, ListItem, int, GestureType> directAction;
        private readonly List lstData;
        /// <summary>
        /// Optional hook that decides how a cell click is handled. When it is null, clicks act
        /// directly.
        /// </summary>
        private readonly Func<object, int, ListItem, EventHandleType> preHandleCellClick;

        /// <summary>
        /// The numbers are only initial capacities.
        /// </summary>
        private readonly Dictionary<MenuItem, EventHandler<EventArgs<List<ListItem>>>> menuItems =
            new Dictionary<MenuItem, EventHandler<EventArgs<List<ListItem>>>>(8);

        private readonly Dictionary<Button, EventHandler<EventArgs<List<ListItem>>>> normalBts =
            new Dictionary<Button, EventHandler<EventArgs<List<ListItem>>>>(6);

        private readonly Dictionary<ToggleButton, EventHandler<EventArgs<List<ListItem>>>> tgButtons =
            new Dictionary<ToggleButton, EventHandler<EventArgs<List<ListItem>>>>(4);

        /// <summary>
        /// Convenience constructor with no pre-handle hook, so cell clicks take the direct path
        /// whenever allowed.
        /// </summary>
        public SelectionHelper(List lstData, Action<object, ListItem, int, GestureType> directOpenAction,
            Func<ListItem, string> getTemplName)
            : this(lstData, directOpenAction, null, getTemplName)
        {
        }

        public SelectionHelper(List lstData, Action<object, ListItem, int, GestureType> directAction,
            Func<object, int, ListItem, EventHandleType> preHandleCellClick,
            Func<ListItem, string> getTemplNameFunc)
        {
            GetUnMarkTemplNameFunc = getTemplNameFunc;
            this.lstData = lstData;
            this.directAction = directAction;
            this.preHandleCellClick = preHandleCellClick;
            // Region events go to the region handler, and button and gesture events go to the cell
            // handler.
            this.lstData.CellRegionClick += LstData_CellRegionEvent;
            this.lstData.CellButtonClick += LstData_CellButtonClick;
            this.lstData.CellGesture += LstData_CellGesture;
            this.lstData.CellRegionGesture += LstData_CellRegionGesture;
        }

        public void AddFunctionToggleButton(ToggleButton tgBt,
            EventHandler<EventArgs<List<ListItem>>> doActionCallback)
        {
            // Dictionary.Add throws if the same button is registered twice. The entry is added
            // before subscribing, so the click handler always finds it.
            this.tgButtons.Add(tgBt, doActionCallback);
            tgBt.Click += TgBt_Click;
        }

        public void AddFunctionButton(Button bt, EventHandler<EventArgs<List<ListItem>>> doActionCallback)
        {
            this.normalBts.Add(bt, doActionCallback);
            bt.Click += Bt_Click;
        }

        public void AddFunctionDropDownMenuItem(MenuItem item, EventHandler<EventArgs<List<ListItem>>> doActionCallback)
        {
            this.menuItems.Add(item, doActionCallback);
            item.Click += Item_Click;
        }

        /// <summary>
        /// Only top-level items are scanned. A Tag that is not IMarkable throws
        /// InvalidCastException.
        /// </summary>
        private ICollection<ListItem> GetMarkedRecords()
        {
            return lstData.Group.Where(r => ((IMarkable)r.Tag).IsMarked).ToList();
        }

        private void FireCallback(Action<object, ListItem, int, GestureType> target, object sender, ListItem rec,
            int itemIndex,
            GestureType gestType)
        {
            target(sender, rec, itemIndex, gestType);
            // The item and its descendants are unmarked after the direct action.
            MarkListItem(rec, false);
        }

        private void FireCallback(EventHandler<EventArgs<List<ListItem>>> target, object sender,
            IEnumerable<ListItem> data)
        {
            // The callback gets a fresh list. The same items, with their descendants, are then
            // unmarked.
            target(sender, new EventArgs<List<ListItem>>(data.ToList()));
            MarkRecords(data, false);
        }

        private ToggleButton GetCheckedButton()
        {
            // Takes the first checked toggle. TgBt_Click unchecks any other checked toggle, so
            // normally there is at most one.
            return tgButtons.Keys.FirstOrDefault(bt => bt.Checked);
        }

        public void MarkListItem(ListItem rec, bool set)
        {
            ((IMarkable)rec.Tag).IsMarked = set;
            rec.TemplateName = set ? "Marked" : GetUnMarkTemplNameFunc(rec);
            // Recursion applies the same mark to every descendant in ChildGroup.
            foreach (var item in rec.ChildGroup)
            {
                MarkListItem(item, set);
            }
        }

        private static bool IsItemMarked(ListItem item)
        {
            return ((IMarkable)item.Tag).IsMarked;
        }

        private void MarkRecords(IEnumerable<ListItem> recs, bool set)
        {
            foreach (ListItem item in recs)
            {
                MarkListItem(item, set);
            }
        }

        private void Bt_Click(object sender, EventArgs e)
        {
            var bt = (Button)sender;
            var callback = normalBts[bt];
            var markedRecords = GetMarkedRecords();
            // Fires even when nothing is marked; the callback then gets an empty list.
            FireCallback(callback, bt, markedRecords);
        }

        private void TgBt_Click(object sender, EventArgs e)
        {
            var bt = (ToggleButton)sender;
            ToggleButton checkedBt = GetCheckedButton();
            // Unchecks any other checked toggle so toggles act as a single choice.
            if ((checkedBt != null) && (checkedBt != bt))
            {
                checkedBt.Checked = false;
            }

            var markedRecords = GetMarkedRecords();
            // With marked items, the action runs at once and the button is unchecked. With none,
            // the button's Checked state is left as is, and later item taps are sent to its
            // callback one by one.
            if (markedRecords.Count > 0)
            {
                bt.Checked = false;
                EventHandler<EventArgs<List<ListItem>>> callback = tgButtons[bt];
                FireCallback(callback, bt, markedRecords);
            }
        }

        private void Item_Click(object sender, EventArgs e)
        {
            var dd = (MenuItem)sender;
            var callback = menuItems[dd];
            var markedRecords = GetMarkedRecords();
            FireCallback(callback, dd, markedRecords);
        }


        private void LstData_CellButtonClick(object sender, ListCellButtonClickEventArgs e)
        {
            HandleCellClickEvent(e.Item, e.CellIndex, GestureType.Click);
        }

        private void LstData_CellGesture(object sender, ListCellGestureEventArgs e)
        {
            HandleCellClickEvent(e.Item, e.CellIndex, e.Gesture.Type);
        }

        private void HandleCellClickEvent(ListItem item, int cellIndex, GestureType gestType)
        {
            // The direct path needs no checked toggle and a direct action. If no hook is supplied,
            // Direct is used; otherwise the hook may pick Direct, Mark or None.
            if ((GetCheckedButton() == null) && (directAction != null))
            {
                EventHandleType handleTyoe = EventHandleType.Direct;
                if (preHandleCellClick != null)
                {
                    handleTyoe = preHandleCellClick(this, cellIndex, item);
                }

                switch (handleTyoe)
                {
                    case EventHandleType.Direct:
                        FireCallback(directAction, lstData, item, cellIndex, gestType);
                        break;
                    case EventHandleType.Mark:
                        HandleItemMark(item);
                        break;
                    case EventHandleType.None:
                        break;
                }
            }
            else
            {
                HandleItemMark(item);
            }
        }

        private void LstData_CellRegionEvent(object sender, ListCellRegionClickEventArgs e)
        {
            HandleCellRegionClickEvent(e.Region, e.Item, e.CellIndex, GestureType.Click);
        }

        private void LstData_CellRegionGesture(object sender, ListCellRegionGestureEventArgs e)
        {
            HandleCellRegionClickEvent(e.Region, e.Item, e.CellIndex, e.Gesture.Type);
        }

        private void HandleCellRegionClickEvent(int region, ListItem item, int cellIndex, GestureType gestType)
        {
            // && binds tighter than ||, so the action runs directly for region 1 with any gesture,
            // or region 0 with any non-click gesture. A plain click on region 0, or any other
            // region, marks instead.
            if ((GetCheckedButton() == null) && (directAction != null) &&
                (region == 1 || region == 0 && gestType != GestureType.Click))
            {
                FireCallback(directAction, lstData, item, cellIndex, gestType);
            }
            else
            {
                HandleItemMark(item);
            }
        }

        private void HandleItemMark(ListItem item)
        {
            ToggleButton curChBt = GetCheckedButton();
            // With a checked toggle, the single item goes to its callback and is unmarked;
            // otherwise its mark is flipped.
            if (curChBt != null)
            {
                if (tgButtons.ContainsKey(curChBt))
                {
                    FireCallback(tgButtons[curChBt], curChBt, new[] { item });
                }
            }
            else
            {
                var tag = (IMarkable)item.Tag;
                MarkListItem(item, !tag.IsMarked);
            }
        }

        /// <summary>
        /// Unchecks every checked toggle and unmarks marked items at the top level and first child
        /// level. Returns true if anything changed. Deeper descendants are cleared through
        /// MarkListItem's recursion only when an ancestor at those levels was found marked.
        /// </summary>
        public bool Reset()
        {
            var ret = false;
            foreach (ToggleButton bt in tgButtons.Keys.Where(bt => bt.Checked))
            {
                ret = true;
                bt.Checked = false;
            }

            foreach (ListItem item in lstData.Group.Concat(lstData.Group.SelectMany(g => g.ChildGroup)).Where(IsItemMarked))
            {
                ret = true;
                MarkListItem(item, false);
            }

            return ret;
        }
    }
}
