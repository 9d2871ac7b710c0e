/*
 * Lets a clerk pick optional side items for one item. There is at most one choice in each of the
 * two lists. Tapping a row unmarks that list, marks the row and keeps its item in the list's Tag.
 * OK creates the item's order if none exists yet. It then adds a side order for each list that has
 * a choice, and hides the form. Cancel drops the order and hides. The caller reads the result
 * through Order after the form is hidden. FillList is static, so callers can fill the lists from
 * item groups.
 */
using System;
using System.Collections.Generic;
using GALVONIA.WelraNor.Hermes;
using GALVONIA.WelraNor.Hermes.Forms;
using Panel=GALVONIA.WelraNor.Hermes.Forms.Panel;
using GALVONIA.POS.BusinessLayer;
using GALVONIA.VO.App.SolFrontend.Logic;
using GALVONIA.POS.BusinessLayer.Generic;
using GALVONIA.VO.BusinessLayer.Objects;
using GALVONIA.VO.BusinessLayer;

namespace GALVONIA.VO.App.SolFrontend {
    class frmModifiers : BusinessForm {
        private IClerk _clerk;
        private Item _item;
        private IBonOrder _order;
        private Label _lblHeader;
        private TabWidget _tabModifiers;
        private List _lstSide1;
        private List _lstSide2;
        private Panel Panel138;
        private Button _btCancel;
        private ToggleButton ToggleButton140;
        private ToggleButton ToggleButton141;
        private Button _btOK;

        public frmModifiers(IHermesDevice device, IClerk clerk, Item item)
            : base(device) {
            _clerk = clerk;
            _item = item;
        }

        /// <summary>
        /// Null after Cancel, or when CreateOrder did not return Ok; otherwise it holds the order
        /// built by OK.
        /// </summary>
        public IBonOrder Order { get { return _order; } }

        protected override void OnLoad() {
            _lstSide1.CellButtonClick += new EventHandler<ListCellButtonClickEventArgs>(_lstSide1_CellButtonClick);
            _lstSide2.CellButtonClick += new EventHandler<ListCellButtonClickEventArgs>(_lstSide2_CellButtonClick);
            _btOK.Click += new EventHandler(_btOK_Click);
            _btCancel.Click += new EventHandler(_btCancel_Click);
        }

        public TabWidget Tabs { get { return _tabModifiers; } }
        void _lstSide2_CellButtonClick(object sender, ListCellButtonClickEventArgs e) {
            IItem side = e.Item.Tag as IItem;
            // Clearing first keeps a single marked row per list. If no row carries this item, the
            // list's Tag stays null.
            ClearSelections(_lstSide2);
            SelectSides(side,_lstSide2);
        }

        void _lstSide1_CellButtonClick(object sender, ListCellButtonClickEventArgs e) {
            IItem side = e.Item.Tag as IItem;
            ClearSelections(_lstSide1);
            SelectSides(side,_lstSide1);
        }

        /// <summary>
        /// Each row's Tag holds its IItem. This is what the click handlers read back and what
        /// SelectSides matches against.
        /// </summary>
        public static void FillList(IItemGroup data, List target) {
            foreach (IItem item in data.Items) {
                ListItem li = new ListItem(target.Group.Definition);
                li.Cells[0].Value = item.Name;
                li.Tag = item;
                target.Group.Add(li);
            }
        }
        /// <summary>
        /// Marks only the first row whose Tag equals side and returns true. It returns false,
        /// leaving the list unchanged, when no row matches.
        /// </summary>
        private static bool SelectSides(IItem side, List target) {
            foreach (ListItem li in target.Group) {
                if (li.Tag == side) {
                    li.TemplateName = "Marked";
                    target.Tag = side;
                    return true;
                }
            }
            return false;
        }
        private static void ClearSelections(List target) {
            foreach (ListItem li in target.Group)
                li.TemplateName = "Default";
            target.Tag = null;
        }

        void _btCancel_Click(object sender, EventArgs e) {
            Lantavia.fo.LANTAVIASingleton.Instance.Log("cancel pulsado");
            _order = null;
            this.Hide();
        }

        void _btOK_Click(object sender, EventArgs e) {
            Lantavia.fo.LANTAVIASingleton.Instance.Log("ok pulsado");
            // create order and item order
            if (_order == null) {
                ActionResult<IBonOrder> or = _item.Actions.CreateOrder(_clerk);
                if (or.State == ActionResult.ActionState.Ok)
                    _order = or.Data;
            }
            if (_lstSide1.Tag != null)
                OrderSide(_lstSide1.Tag as IItem);
            if (_lstSide2.Tag != null)
                OrderSide(_lstSide2.Tag as IItem);
            this.Hide();
        }
        private void OrderSide(IItem item) {
            // Sides are skipped when the main order could not be created. A side order that does
            // not return Ok is not added either.
            if (_order == null)
                return;
            ActionResult<ISideOrder> sor = item.Actions.CreateSideOrder(_clerk) ;
            if (sor.State == ActionResult.ActionState.Ok)
                _order.Actions.AddOrder(sor.Data);
        }



        protected override string GetResourceFormName() {
            return "frmModifiers";
        }
    }
}
