/*
 * Pages a list control by hand: the full sequence of items is kept in _hostItems, the control's
 * own scrollbar is turned off, and its Group only receives items as they are scrolled into range.
 * Button clicks, ScrollLines, the page scrolls, AddItem, RemoveItem and Refresh after an item
 * expands or collapses all go through MakeVisible. MakeVisible measures how many items fit with
 * GetPageItemCount, lets ShowPageOnClient append or prepend the missing items, then updates the
 * buttons. _firstVisibleIndex is the shared position they all read and write, with -1 meaning
 * nothing has been shown yet.
 */
using System;
using System.Collections.Generic;
using GALVONIA.WelraNor.Hermes.Forms;

namespace GALVONIA.VO.App.SolFrontend.Logic
{
    internal class ManualListScroller : IDisposable
    {
        /// <summary>
        /// Any of the four buttons may be null, and only the non-null ones are hooked and later
        /// enabled or disabled. After loading the startup items, the list opens at its bottom.
        /// </summary>
        public ManualListScroller(IEnumerable<ListItem> startupItems, List list, Button pageUp, Button pageDown, Button lineUp, Button lineDown)
        {
            _list = list;
            _list.ScrollbarMode = ScrollbarMode.None;
            if (pageUp != null)
            {
                _btPageUp = pageUp;
                _btPageUp.Click += _btPageUp_Click;
            }
            if (pageDown != null)
            {
                _btPageDown = pageDown;
                _btPageDown.Click += _btPageDown_Click;
            }
            if (lineUp != null)
            {
                _btLineUp = lineUp;
                _btLineUp.Click += _btLineUp_Click;
            }
            if (lineDown != null)
            {
                _btLineDown = lineDown;
                _btLineDown.Click += _btLineDown_Click;
            }

            _hostItems.AddRange(startupItems);
            foreach (var item in _hostItems)
                ConnectItemEvents(item);
            if (_hostItems.Count > 0)
                MakeVisible(_hostItems.Count - 1, false);
        }

        void _btLineDown_Click(object sender, EventArgs e)
        {
            ScrollLines(1);
        }

        void _btLineUp_Click(object sender, EventArgs e)
        {
            ScrollLines(-1);
        }

        void _btPageDown_Click(object sender, EventArgs e)
        {
            ScrollDownPage();
        }

        void _btPageUp_Click(object sender, EventArgs e)
        {
            ScrollUpPage();
        }

        /// <summary>
        /// Reports the end when the first index plus the page count reaches the last host index.
        /// Before anything is shown (-1), it answers false.
        /// </summary>
        private bool IsLastVisible()
        {
            if (_firstVisibleIndex < 0)
                return false;

            int count = GetPageItemCount(_firstVisibleIndex, true);
            if (count + _firstVisibleIndex >= _hostItems.Count - 1)
                return true;

            return false;
        }

        /// <summary>
        /// Walks from startItem in the given direction, subtracting each item's expected height
        /// from the client height, so only single-column lists can be measured.
        /// </summary>
        private int GetPageItemCount(int startItem, bool top2BottomDirection)
        {
            int increment = top2BottomDirection ? 1 : -1;

            // limit to forms supported by the scroller
            if (_list.Group.ItemsPerRow > 1)
                throw new NotSupportedException("Using the ManualScrollHelper is only possible for lists with on item per row defined!");

            int visibleItemCount = 0;
            int remainingHeightOnPage = _list.ClientSize.Height;
            for (int index = startItem; index < _hostItems.Count && index >= 0; index += increment)
            {
                ListItem item = _hostItems[index];
                int itemHeight = _list.Group.GetExpectedListItemHeight(item);

                // When an item no longer fits, the result is one less than the number that did.
                // With height 100 and items of 30 from index 0, items 0 to 2 fit and 2 is
                // returned, which callers add to the start as the offset of the last full item. If
                // the items run out first, the full count is returned instead.
                if (remainingHeightOnPage - itemHeight < 0)
                    return visibleItemCount - 1;
                // space left for item
                remainingHeightOnPage -= itemHeight;
                visibleItemCount++;
            }
            return visibleItemCount;
        }

        /// <summary>
        /// With top true, itemIndex becomes the first item. With top false, it becomes the bottom
        /// one and the first is found by measuring upward: with ten items of 30 in a 100-high list,
        /// MakeVisible(9, false) gets 2 and sets the first index to 7.
        /// </summary>
        private void MakeVisible(int itemIndex, bool top)
        {
            if (_hostItems.Count == 0)
                return;

            if (itemIndex < 0)
                itemIndex = 0;
            if (itemIndex > (_hostItems.Count - 1))
                itemIndex = _hostItems.Count - 1;

            int newFirstVisible = -1;
            int itemCount = GetPageItemCount(itemIndex, top);

            if (itemCount == 0)
                return;
            if (top)
                newFirstVisible = itemIndex;
            else
                newFirstVisible = itemIndex - itemCount;

            if (newFirstVisible < 0)
                newFirstVisible = 0;
            // Stops a page from starting too near the end: with 10 items and a count of 2, the
            // first index is at most 8.
            if (newFirstVisible > (_hostItems.Count - itemCount))
                newFirstVisible = _hostItems.Count - itemCount;

            ShowPageOnClient(newFirstVisible);

            SetScrollButtonsEnabled();
        }

        /// <summary>
        /// Items are only ever added to the control's Group here, never removed. Scrolling down
        /// appends from just after the last displayed item, scrolling up prepends from just before
        /// the first one, and an empty Group is filled from the new first index.
        /// </summary>
        private void ShowPageOnClient(int newFirstVisible)
        {
            int currentScrollPos = 0, visibleStart = 0, visibleStop = 0;

            // determine empty space in scroll position
            if (_list.Group.Count > 0)
            {
                if (newFirstVisible >= _firstVisibleIndex) // scroll down
                {
                    // Example: with the Group holding items 5 to 7 and moving to first index 6
                    // with a page count of 3, the position is 8 and the stop is 9, so only item 8
                    // is appended.
                    currentScrollPos = _hostItems.IndexOf(_list.Group[_list.Group.Count - 1]) + 1;
                    visibleStart = newFirstVisible + GetPageItemCount(newFirstVisible, true);
                    visibleStop = visibleStart;
                }
                else // scroll up
                {
                    // Example: with the Group holding 5 to 8 and moving to first index 3, the
                    // position is 4 and the stop is 3, so items 4 and then 3 are inserted.
                    currentScrollPos = _hostItems.IndexOf(_list.Group[0]) - 1;
                    visibleStart = newFirstVisible;
                    visibleStop = visibleStart;
                }
            }
            else
            {
                // Example: an empty Group, a new first index of 5 and a count of 3 add items 5, 6
                // and 7.
                currentScrollPos = newFirstVisible;
                visibleStart = newFirstVisible;
                visibleStop = currentScrollPos + GetPageItemCount(newFirstVisible, true);
            }

            // fill in missing items on screen until gap is closed
            if (currentScrollPos >= _firstVisibleIndex && currentScrollPos < visibleStop) // scrolling down
            {
                for (int index = currentScrollPos; index < visibleStop; index++)
                    _list.Group.Add(_hostItems[index]);
            }
            else if (currentScrollPos < _firstVisibleIndex && currentScrollPos >= visibleStop) // scrolling up
            {
                // Inserting at position 0 while walking backward keeps the Group in host order.
                for (int index = currentScrollPos; index >= visibleStop; index--)
                    _list.Group.Insert(0, _hostItems[index]);
            }

            // (re)set current scroll position, so upper and lower boundaries are in place
            _firstVisibleIndex = newFirstVisible;

            // FirstVisibleItem is called on the host item that is now at the top. The bound check
            // skips it for an index past the end.
            if (_firstVisibleIndex < _hostItems.Count)
                _hostItems[_firstVisibleIndex].FirstVisibleItem();
        }

        /// <summary>
        /// Up buttons are disabled only at index 0, and down buttons only when IsLastVisible is
        /// true.
        /// </summary>
        private void SetScrollButtonsEnabled()
        {
            bool beginningOfList = (_firstVisibleIndex == 0);

            if (_btLineUp != null)
                _btLineUp.Enabled = !beginningOfList;
            if(_btPageUp != null)
                _btPageUp.Enabled = !beginningOfList;

            bool endOfList = IsLastVisible();

            if (_btLineDown != null)
                _btLineDown.Enabled = !endOfList;
            if (_btPageDown != null)
                _btPageDown.Enabled = !endOfList;
        }

        /// <summary>
        /// Re-measures from the current first index, which matters when item heights change after
        /// expanding or collapsing.
        /// </summary>
        public void Refresh()
        {
            MakeVisible(_firstVisibleIndex, true);
        }

        public void ScrollLines(int distance)
        {
            // A move is only made when it is not already at the matching edge, and MakeVisible
            // clamps the target index.
            if ((_firstVisibleIndex > 0 && distance < 0) || (!IsLastVisible() && distance > 0))
            {
                MakeVisible(_firstVisibleIndex + distance, true);
            }
        }

        public void ScrollDownPage()
        {
            if (!IsLastVisible())
            {
                // Example: first index 0 with items 0 to 2 fitting gives a count of 2, so the next
                // page starts at 3.
                int lastVisible = _firstVisibleIndex + GetPageItemCount(_firstVisibleIndex, true);
                MakeVisible(lastVisible + 1, true);
            }
        }

        /// <summary>
        /// Measures upward from the item above the current top. Example: first index 6, with items
        /// 5 to 3 fitting, gives 2, so the new first is 3. From first index 3 the items run out at
        /// 0, the result is -1, and MakeVisible clamps it to 0.
        /// </summary>
        public void ScrollUpPage()
        {
            if (_firstVisibleIndex > 0)
                MakeVisible(_firstVisibleIndex - GetPageItemCount(_firstVisibleIndex - 1, false) - 1, true);
        }

        public void AddItem(ListItem item)
        {
            _hostItems.Add(item);
            ConnectItemEvents(item);

            // Each added item scrolls the list to its bottom.
            MakeVisible(_hostItems.Count - 1, false);
        }

        public void Clear()
        {
            foreach (var item in _hostItems)
            {
                DisconnectItemEvents(item);
            }
            _hostItems.Clear();
            _list.Group.Clear();
            // Returns to the not-shown state. Neither edge check then reports an edge, so any
            // given buttons end up enabled.
            _firstVisibleIndex = -1;
            SetScrollButtonsEnabled();
        }

        public void RemoveItem(ListItem item)
        {
            // Keeps the old first index, and MakeVisible clamps it if the list has become shorter.
            int currentScroll = _firstVisibleIndex;

            _hostItems.Remove(item);
            if(_list.Group.Contains(item))
                _list.Group.Remove(item);
            DisconnectItemEvents(item);
            MakeVisible(currentScroll, true);
        }

        /// <summary>
        /// Indexes the full host list, not the items currently in the control's Group.
        /// </summary>
        public ListItem this[int index]
        {
            get
            {
                return _hostItems[index];
            }
        }

        public GALVONIA.WelraNor.Hermes.Data.RecordDefinition Definition { get { return _list.Group.Definition; } }

        /// <summary>
        /// Subscribes the item and, through the recursion, its nested children, so expanding or
        /// collapsing any of them triggers Refresh.
        /// </summary>
        private void ConnectItemEvents(ListItem item)
        {
            item.Collapsed += item_ExpandedOrClosed;
            item.Expanded += item_ExpandedOrClosed;
            if (item.ChildGroup.Count > 0)
                ConnectItemsEvents(item.ChildGroup);
        }
        private void ConnectItemsEvents(GALVONIA.WelraNor.Hermes.Data.ListGroup group)
        {
            foreach (var item in group)
            {
                ConnectItemEvents(item);
                if (item.ChildGroup.Count > 0)
                    ConnectItemsEvents(item.ChildGroup);
            }
        }
        private void DisconnectItemEvents(ListItem item)
        {
            item.Collapsed -= item_ExpandedOrClosed;
            item.Expanded -= item_ExpandedOrClosed;
            if (item.ChildGroup.Count > 0)
                DisconnectItemsEvents(item.ChildGroup);
        }
        private void DisconnectItemsEvents(GALVONIA.WelraNor.Hermes.Data.ListGroup group)
        {
            foreach (var item in group)
            {
                DisconnectItemEvents(item);
                if (item.ChildGroup.Count > 0)
                    DisconnectItemsEvents(item.ChildGroup);
            }
        }

        private void item_ExpandedOrClosed(object sender, EventArgs e)
        {
            Refresh();
        }
        /// <summary>
        /// Unhooks only the button handlers and empties the Group. The host list and the item
        /// subscriptions are left as they are.
        /// </summary>
        public void Dispose()
        {
            if (_btPageUp != null)
                _btPageUp.Click -= _btPageUp_Click;
            if (_btPageDown != null)
                _btPageDown.Click -= _btPageDown_Click;
            if (_btLineUp != null)
                _btLineUp.Click -= _btLineUp_Click;
            if (_btLineDown != null)
                _btLineDown.Click -= _btLineDown_Click;
            _list.Group.Clear();
        }

        private List _list;
        private Button _btPageUp;
        private Button _btPageDown;
        private Button _btLineUp;
        private Button _btLineDown;

        /// <summary>
        /// Index into _hostItems of the top item on screen, or -1 before the first page is shown or
        /// after Clear.
        /// </summary>
        private int _firstVisibleIndex = -1;
        /// <summary>
        /// Every item the scroller manages, in display order. The control's Group holds a
        /// contiguous part of it.
        /// </summary>
        private List<ListItem> _hostItems = new List<ListItem>();
    }
}
