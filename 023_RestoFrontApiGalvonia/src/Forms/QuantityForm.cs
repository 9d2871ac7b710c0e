/*
 * Asks the user for a new quantity for one or more order items and exposes the result in
 * NewQuantity. Show stores the chosen list items, displays a shortened list of their product
 * names, clears the input and resets NewQuantity to null. OK triggers a postback; its completion
 * handler parses the typed text, keeps only positive numbers and hides the form. Cancel, empty
 * input, unparseable input or a non-positive value all leave NewQuantity null, so callers read
 * NewQuantity after the form closes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using GALVONIA.WelraNor.Hermes;
using GALVONIA.WelraNor.Hermes.Forms;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.Galvonia.Helpers;
using Resto.Front.Api.Galvonia.Resources;

namespace Resto.Front.Api.Galvonia.Forms
{
    internal class QuantityForm : BaseForm
    {
        private Panel pnlQuantity;
        private Label lblQuantity;
        private Panel pnlActionBar;
        private Button btnCancel;
        private Button btnOk;
        private Label lblProductName;
        private Textbox txtQuantity;
        private Keyboard kbdQuantity;

        private readonly List<ListItem> listItems = new List<ListItem>();

        public QuantityForm(IHermesDevice device)
            : base(device)
        {
        }

        public IEnumerable<ListItem> ListItems
        {
            // Callers get a read-only view, so only Show changes the item list.
            get { return listItems.AsReadOnly(); }
        }

        public decimal? NewQuantity { get; private set; }

        protected override void OnLoad()
        {
            btnOk.Click += BtnOk_Click;
            btnCancel.Click += BtnCancel_Click;
            PostbackComplete += QuantityForm_PostbackComplete;
        }

        public void Show(ICollection<ListItem> _listItems)
        {
            listItems.Set(_listItems);

            // Items whose tag is not an order product item are kept in the list but left out of
            // the displayed names.
            var orderItems = _listItems
                .Select(s => s.Tag)
                .OfType<Tag<IOrderProductItem>>()
                .Select(oi => oi.Value)
                .ToList();
            lblProductName.Text = GetOrderShortDetails(orderItems);
            txtQuantity.Text = string.Empty;
            txtQuantity.SetFocus();
            NewQuantity = null;

            Show();
        }

        private static string GetOrderShortDetails(IEnumerable<IOrderProductItem> products)
        {
            var names = products.Select(p => p.Product.GetShortName());
            var linedString = GalvoniaMessagesHelper.SplitString(names.Join(", "), 24, 4, "\n");
            var splittedLines = linedString.Split(new[] { "\n" }, StringSplitOptions.None);
            // When the split result has a non-blank fifth line, that line is replaced by "..." to
            // show more names exist; the whole text is then cut to 113 characters.
            if (splittedLines.Length > 4 && !string.IsNullOrWhiteSpace(splittedLines[4]))
            {
                splittedLines[4] = "...";
            }
            return GalvoniaMessagesHelper.TrimStringSize(splittedLines.Join("\n"), 113);
        }

        public override void Localize()
        {
            lblQuantity.Text = GalvoniaResources.LblAmount;
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            NewQuantity = null;
            Hide();
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            DoPostback();
        }

        private void QuantityForm_PostbackComplete(object sender, EventArgs e)
        {
            // The text is read only after the postback completes, so it holds what the device sent
            // back.
            var speqIt = txtQuantity.Text;
            if (string.IsNullOrEmpty(speqIt))
            {
                Hide();
                return;
            }

            var currentCulture = CultureInfo.CurrentCulture;
            var currentDecimalSign = currentCulture.NumberFormat.NumberDecimalSeparator;
            // A typed comma is treated as the decimal point: under a culture using ".", "1,5"
            // becomes "1.5" and parses as 1.5.
            if (currentDecimalSign != ",")
            {
                speqIt = speqIt.Replace(",", currentDecimalSign);
            }
            // Zero and negative values are rejected just like unparseable text, leaving
            // NewQuantity null.
            if (!decimal.TryParse(speqIt, NumberStyles.Any, currentCulture, out decimal newQuantity)
                || !(newQuantity > 0))
            {
                Hide();
                return;
            }

            NewQuantity = newQuantity;

            Hide();
        }

        protected override string GetResourceFormName()
        {
            return "QuantityForm";
        }
    }
}
