using System;
using System.Collections.Generic;
using GALVONIA.WelraNor.Hermes;
using GALVONIA.WelraNor.Hermes.Forms;

namespace GALVONIA.VO.App.SolFrontend.Logic
{
    /// <summary>
    /// Abstract class for ordering related masks eg. Table, Order, KDS
    /// 
    /// The SelectionHelper simplifies the process of double selection within 
    /// ordering related masks. 
    /// 
    /// Situations, where the Helper is suitable:
    /// 
    /// Lists are not marked - direct action for one element or marking a group of objects by a second action
    /// 
    /// In a marked list one element is in a marked condition - each action behavior could be enabled
    /// for one element or the complete group of marked elements
    /// 
    /// </summary>
    class SelectionHelper<RECORD_TAG_TYPE> where RECORD_TAG_TYPE : class
    {
        GALVONIA.WelraNor.Hermes.Forms.List _lstData;
        HandleDirectActionDelegate _directAction;
        PreHandleClickEventDelegate _preHandleCellClick;

        public const string TEMPLATE_NAME_UNMARKED = "Default";
        public const string TEMPLATE_NAME_MARKED = "Marked";

        GetTemplateNameDelegate _getMarkTemplName = GetDefaultMarkTemplName;
        GetTemplateNameDelegate _getUnMarkTemplName = GetDefaultUnMarkTemplName;

        /// <summary>
        /// Defines the event handling type for a cell event eg. clicked directly no
        /// </summary>
        public enum EventHandleType
        {
            HANDLED,
            DIRECT,
            MARK
        }

        /// <summary>
        /// Delegate for providing the template name of a list item
        /// </summary>
        /// <param name="listItem">List item to get the template name for</param>
        public delegate string GetTemplateNameDelegate(ListItem listItem);

        /// <summary>
        /// Delegate for handling direct action on a list
        /// </summary>
        /// <param name="sender">The list, where the direct action should be fired</param>
        /// <param name="item">List item for direct action</param>
        /// <param name="type">GestureType that was used for direct action</param>
        public delegate void HandleDirectActionDelegate(object sender, ListItem item, GestureType type);

        /// <summary>
        /// Delegate for handling a specific event on a cell boundary
        /// </summary>
        /// <param name="sender">The list raising the event</param>
        /// <param name="cellIndex">Index of the cell the event was raised on</param>
        /// <returns>Describes the event handling type which should be used on cell level</returns>
        public delegate EventHandleType PreHandleClickEventDelegate(object sender, int cellIndex);

        public int? RegionClickExluida = null;

        /// <summary>
        /// Defines a selection helper using one data list and one delegate handling direct actions on the list
        /// </summary>
        /// <param name="lstData">List for providing data and ui interactivity</param>
        /// <param name="directOpenAction">Delegate to implement direct action on list</param>
        public SelectionHelper(GALVONIA.WelraNor.Hermes.Forms.List lstData, HandleDirectActionDelegate directOpenAction)
        {
            Init(lstData, directOpenAction, null);
        }

        /// <summary>
        /// Defines a selection helper using one data list, one delegate handling direct actions on the list and one delegate
        /// handling cell actions defining a custom handling type
        /// </summary>
        /// <param name="lstData">List for providing data and ui interactivity</param>
        /// <param name="directOpenAction">Delegate to implement direct action on the list</param>
        /// <param name="preHandleCellClick">Delegate to implement custom handling for specific events</param>
        public SelectionHelper(GALVONIA.WelraNor.Hermes.Forms.List lstData, HandleDirectActionDelegate directOpenAction, PreHandleClickEventDelegate preHandleCellClick)
        {
            Init(lstData, directOpenAction, preHandleCellClick);
        }

        /// <summary>
        /// Última celda clicada. 
        /// </summary>
        public int CeldaClicada {get;set;}
        


        void Init(GALVONIA.WelraNor.Hermes.Forms.List lstData, HandleDirectActionDelegate directOpenAction, PreHandleClickEventDelegate preHandleCellClick)
        {
            _lstData = lstData;

            _directAction = directOpenAction;
            _preHandleCellClick = preHandleCellClick;

            _lstData.CellRegionClick += _lstData_CellRegionEvent;
            _lstData.CellButtonClick += _lstData_CellButtonClick;
            _lstData.CellGesture += _lstData_CellGesture;
            _lstData.CellRegionGesture += _lstData_CellRegionGesture;
            _lstData.CellRegionClick += _lstData_CellRegionClick;
        }
        static string GetDefaultMarkTemplName(ListItem listItem) { return TEMPLATE_NAME_MARKED; }
        public GetTemplateNameDelegate MarkTemplateNameDelegate { get { return _getMarkTemplName; } set { _getMarkTemplName = value; } }

        static string GetDefaultUnMarkTemplName(ListItem listItem) { return TEMPLATE_NAME_UNMARKED; }
        public GetTemplateNameDelegate UnMarkTemplateNameDelegate { get { return _getUnMarkTemplName; } set { _getUnMarkTemplName = value; } }


        /// <summary>
        /// Adds toggle one or multiple marked items
        /// 
        /// eg. delete one item or multiple items
        /// </summary>
        /// <param name="tgBt">Muss be identical to the used button within the template for this custom action</param>
        /// <param name="doActionCallback">Executed handling callback</param>
        public void AddFunctionToggleButton(ToggleButton tgBt, EventHandler<DoMarkedEventArgs> doActionCallback)
        {
            _tgButtons.Add(tgBt, doActionCallback);
            tgBt.Click += new EventHandler(tgBt_Click);
        }

        
        /// <summary>
        /// Adds a custom action on a simple marked list with one or multiple elements
        /// 
        /// eg. print items or other group oriented operations
        /// </summary>
        /// <param name="bt">Muss be identical to the used button within the template for this custom action</param>
        /// <param name="doActionCallback">Executed callback</param>
        public void AddFunctionButton(GALVONIA.WelraNor.Hermes.Forms.Button bt, EventHandler<DoMarkedEventArgs> doActionCallback)
        {
            _normalBts.Add(bt, doActionCallback);
            bt.Click += new EventHandler(bt_Click);
        }


        ///// <summary>
        ///// Adds a custom action on a dropdown list with one or multiple elements
        ///// </summary>
        ///// <param name="item">Muss be identical to the used button within the template for this custom action</param>
        ///// <param name="doActionCallback">Executed callback</param>
        public void AddFunctionDropDownMenuItem(MenuItem item, EventHandler<DoMarkedEventArgs> doActionCallback)
        {
            _menuItems.Add(item, doActionCallback);
            item.Click += new EventHandler(item_Click);
        }

        public ICollection<ListItem> GetMarkedRecords()
        {
            LinkedList<ListItem> marked = new LinkedList<ListItem>();

            foreach ( ListItem item in _lstData.Group )
            {
                IIsMarked rec = (IIsMarked) item.Tag;
                if ( rec.IsMarked ) marked.AddLast(item);
            }

            return marked;
        }
        Dictionary<ToggleButton, EventHandler<DoMarkedEventArgs>> _tgButtons = new Dictionary<ToggleButton, EventHandler<DoMarkedEventArgs>>(4);
        Dictionary<GALVONIA.WelraNor.Hermes.Forms.Button, EventHandler<DoMarkedEventArgs>> _normalBts = new Dictionary<GALVONIA.WelraNor.Hermes.Forms.Button, EventHandler<DoMarkedEventArgs>>(6);
        Dictionary<MenuItem, EventHandler<DoMarkedEventArgs>> _menuItems = new Dictionary<MenuItem, EventHandler<DoMarkedEventArgs>>(8);

        public class DoMarkedEventArgs : EventArgs
        {
            ICollection<ListItem> _recData;
            public DoMarkedEventArgs(ListItem rec)
            {
                _recData = new ListItem[] { rec };
            }
            public DoMarkedEventArgs(ICollection<ListItem> data)
            {
                _recData = data;
            }
            public ICollection<ListItem> Items
            {
                get { return _recData; }
                set { _recData = value; }
            }

            public ListItem GetFirst()
            {
                System.Collections.Generic.IEnumerator<ListItem> enu = _recData.GetEnumerator();
                if (!enu.MoveNext()) return null;

                return (ListItem)enu.Current;
            }
        }

        void FireCallback(HandleDirectActionDelegate target, object sender, ListItem rec, GestureType gestType)
        {
            target(sender, rec, gestType);
            MarkListItem(rec, false);
        }

        void FireCallback(EventHandler<DoMarkedEventArgs> target, object sender, ICollection<ListItem> data)
        {
            target(sender, new DoMarkedEventArgs(data));
            MarkRecords(data, false);
        }

        ToggleButton GetCheckedButton()
        {
            foreach (ToggleButton bt in _tgButtons.Keys)
            {
                if (bt.Checked) return bt;
            }
            return null;
        }

        void MarkListItem(ListItem rec, bool set)
        {
            IIsMarked recTag = (IIsMarked)rec.Tag;
            recTag.IsMarked = set;

            if (set)
            {
                rec.TemplateName = MarkTemplateNameDelegate(rec);
            }
            else
            {
                rec.TemplateName = UnMarkTemplateNameDelegate(rec);
            }
        }

        bool IsItemMarked(ListItem item)
        {
            if ( item.TemplateName == MarkTemplateNameDelegate(item)) return true; else return false;
            
        }

        void MarkRecords(IEnumerable<ListItem> recs, bool set)
        {
            foreach (ListItem item in recs)
            {
                MarkListItem(item, set);
            }
        }

        void bt_Click(object sender, EventArgs e)
        {
            Button bt = (Button)sender;
            EventHandler<DoMarkedEventArgs> doActCallback = _normalBts[bt];

            ICollection<ListItem> marked = GetMarkedRecords();

            FireCallback(doActCallback, bt, marked);

            
        }
        void tgBt_Click(object sender, EventArgs e)
        {
            ToggleButton bt = (ToggleButton)sender;

            ToggleButton checkedBt = GetCheckedButton();
            if (checkedBt != null)
            {
                if (checkedBt != bt) checkedBt.Checked = false;
            }

            ICollection<ListItem> marked = GetMarkedRecords();
            if (marked.Count > 0)
            {
                // Reset marking, because no visual feedback can be provided for a validation error
                bt.Checked = false;

                EventHandler<DoMarkedEventArgs> cbFunction = _tgButtons[bt];
                FireCallback(cbFunction, bt, marked);

                

            }
        }
        void item_Click(object sender, EventArgs e)
        {
            MenuItem item = (MenuItem)sender;

            EventHandler<DoMarkedEventArgs> doActCallback = _menuItems[item];

            ICollection<ListItem> marked = GetMarkedRecords();

            FireCallback(doActCallback, item, marked);
        }


        // Las siguientes propiedades son para guardar la última coordenada clicada para poder llamar al preview
        public System.Drawing.Point PointClicked { get; set; }

        void _lstData_CellButtonClick(object sender, ListCellButtonClickEventArgs e)
        {
            PointClicked = e.Location;
            CeldaClicada = e.CellIndex;
            HandleCellClickEvent(e.Item, e.CellIndex, GestureType.Click);
        }

        void _lstData_CellRegionClick(object sender, ListCellRegionClickEventArgs e)
        {
            CeldaClicada = e.Region;
            PointClicked = e.Location;
        }

        void _lstData_CellGesture(object sender, ListCellGestureEventArgs e)
        {
            CeldaClicada = e.CellIndex;
            HandleCellClickEvent(e.Item, e.CellIndex, e.Gesture.Type);
        }

        private void HandleCellClickEvent(ListItem item, int cellIndex, GestureType gestType)
        {
            Console.WriteLine("HandleCellEvent");
            ToggleButton checkedButt = GetCheckedButton();
            if (checkedButt == null && _directAction != null)
            {
                EventHandleType handleType = EventHandleType.DIRECT;
                if (_preHandleCellClick != null) handleType = _preHandleCellClick(this, cellIndex);

                switch (handleType)
                {
                    case EventHandleType.DIRECT:
                        FireCallback(_directAction, _lstData, item, gestType);
                        break;
                    case EventHandleType.MARK:
                        HandleItemMark(item);
                        break;
                }
            }

            if (checkedButt != null) HandleItemMark(item);
        }

        void _lstData_CellRegionEvent(object sender, ListCellRegionClickEventArgs e)
        {
            CeldaClicada = e.Region;
            HandleCellRegionClickEvent(e.Region, e.Item, GestureType.Click);
        }

        void _lstData_CellRegionGesture(object sender, ListCellRegionGestureEventArgs e)
        {
            CeldaClicada = e.Region;
            HandleCellRegionClickEvent(e.Region, e.Item, e.Gesture.Type);
        }

        private void HandleCellRegionClickEvent(int region, ListItem item, GestureType gestType)
        {
            CeldaClicada = region;
            if (RegionClickExluida != null) if (RegionClickExluida == region) return;
            ToggleButton checkedButt = GetCheckedButton();

            if (checkedButt == null && _directAction != null && (region == 1 || (region == 0 && gestType != GestureType.Click)))
                FireCallback(_directAction, _lstData, item, gestType);
            else
                HandleItemMark(item);
        }

        private void HandleItemMark(ListItem item)
        {
            ToggleButton checkedButt = GetCheckedButton();
            if (checkedButt != null)
            {
                if (_tgButtons.ContainsKey(checkedButt))
                {
                    ListItem[] arrRecs = new ListItem[1] { item };
                    FireCallback(_tgButtons[checkedButt], checkedButt, arrRecs);
                }
            }
            else
            {
                IIsMarked recTag = (IIsMarked)item.Tag;
                MarkListItem(item, !recTag.IsMarked);
            }
        }

        public void InvertListItemMark(ListItem item)
        {
            if ((object)item.Group != (object)_lstData.Group) throw new InvalidOperationException("Only items that are part of the list assigned to the selection helper can be handled.");

            IIsMarked recTag = (IIsMarked)item.Tag;
            MarkListItem(item, !recTag.IsMarked);
        }


        public bool Reset()
        {
            bool anyReset = false;
            foreach(ToggleButton bt in _tgButtons.Keys)
            {
                if (bt.Checked)
                {
                    anyReset = true;
                    bt.Checked = false;
                }
            }
            foreach (ListItem item in _lstData.Group)
            {
                if (IsItemMarked(item))
                {
                    anyReset = true;
                    MarkListItem(item, false);
                }
            }
            return anyReset;
        }
    }
}
