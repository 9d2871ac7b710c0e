/*
 * Floating single-choice list shown near a touch point. The constructor sizes and places the popup
 * from the item count and the anchor, then adds one button per item with the item in its Tag. A
 * click records the item and hides the form. The static PideListaFlotante reports (true,
 * SelectedItem) to the caller's action on Hidden and (false, null) on PopupCancelled.
 */
using GALVONIA.WelraNor.Hermes;
using GALVONIA.WelraNor.Hermes.Forms;
using GALVONIA.POS.BusinessLayer;
using GALVONIA.VO.BusinessLayer.Objects;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GALVONIA.VO.App.SolFrontend
{
    /// <summary>
    /// Lista flotante de opciones: al pulsar un item el formulario se oculta y el item queda disponible en SelectedItem.
    /// </summary>
    class dlgSingleSideSelection : PopupForm
    {
        private System.Drawing.Point _anchorLocation;
        private const int ENTRY_HEIGHT = 20;
        private const int SCREEN_WIDTH = 272;
        private const int SCREEN_HEIGHT = 480;
        private const int POP_WIDTH = 151;

        /// <summary>
        /// Read while the constructor creates the buttons, so setting UsedButtonStyle afterwards
        /// does not restyle buttons that already exist.
        /// </summary>
        private string _usedButtonStyle = "Flat";
        public string UsedButtonStyle 
        {
            get { return _usedButtonStyle; }
            set { _usedButtonStyle = value; }
        }


        public dlgSingleSideSelection(IHermesDevice target, System.Drawing.Point anchorLocation, IItemGroup sourceItems) : base(target)
        {
            _anchorLocation = anchorLocation;
            redimensionar(sourceItems.Items.Count);
            cargarItems(sourceItems);
        }

        /// <summary>
        /// Height is 20 per item, capped at the screen height: 30 items give 600, which becomes
        /// 480. The popup opens right of the anchor unless it would pass the 272-pixel width. With
        /// X = 200, 200 + 151 exceeds 272, so left becomes 49. A negative left is clamped to 0.
        /// </summary>
        private void redimensionar(int numItems)
        {
            this.Width = POP_WIDTH;
            if (ENTRY_HEIGHT * numItems > SCREEN_HEIGHT)
            {
                this.Height = SCREEN_HEIGHT;
            }
            else {
                this.Height = ENTRY_HEIGHT * numItems;
            }
           
            int left = _anchorLocation.X;
            if (_anchorLocation.X + this.Width > SCREEN_WIDTH)
                left = _anchorLocation.X - this.Width;
            else 
                left = _anchorLocation.X;


            // Opens below the anchor when it fits, otherwise above it, otherwise at the top. With
            // Y = 400 and height 100, 500 exceeds 480, so top becomes 300.
            if (_anchorLocation.Y + this.Height <= SCREEN_HEIGHT)
                this.Top = _anchorLocation.Y;
            else if (_anchorLocation.Y - this.Height >=0 && _anchorLocation.Y - this.Height <= SCREEN_HEIGHT)
                this.Top = _anchorLocation.Y - this.Height;
            else 
                this.Top = 0;

            if (left < 0)
                left = 0;

            this.Left = left;

            


        }

        private void cargarItems(IItemGroup _source)
        {
            for (int i = 0; i < _source.Items.Count; i++)
            {
                IItem it = _source.Items[i];
                Button bt = new Button(this);
                // Buttons stack 20 pixels apart while their top stays under 480. From index 24 on,
                // every button gets top 479, so those buttons overlap at the bottom.
                if (ENTRY_HEIGHT * i < SCREEN_HEIGHT)
                {
                    bt.Top = ENTRY_HEIGHT * i;
                }
                else
                    bt.Top = SCREEN_HEIGHT-1;
                bt.Left = 0;
                bt.Height = ENTRY_HEIGHT;
                
                bt.Width = POP_WIDTH;
                bt.Style = UsedButtonStyle;

                // Names with line breaks are shown on a single line of the button.
                bt.Text = it.Name.Replace("\n", " ").Trim();
                bt.Tag = it;
                bt.Click += new EventHandler(bt_Click);

                
            }
        }

        private IItem _selectedItem = null;
        public IItem SelectedItem 
        {
            get { return _selectedItem; }
        }

        /// <summary>
        /// SelectedItem must be set before Hide, because the Hidden handler in PideListaFlotante
        /// reads it.
        /// </summary>
        void bt_Click(object sender, EventArgs e)
        {
            Button b = (Button)sender;
            _selectedItem = (IItem)b.Tag;
            this.Hide();
        }

        #region Static
        /// <summary>
        /// Wraps each string in an Item that has only its Name set. The callback therefore receives
        /// that Item, and the caller can read the chosen text from Name.
        /// </summary>
        public static void PideListaFlotante(IHermesDevice device, System.Drawing.Point touchLocation, List<string> listaOpciones, Action<bool, IItem> actionResultado)
        {
            ItemGroup list = new ItemGroup();
            foreach (string s in listaOpciones)
            {
                Item it = new Item();
                it.Name = s;
                list.AddItem(it);
            }
            PideListaFlotante(device, touchLocation, list, actionResultado);
        }

        public static void PideListaFlotante(IHermesDevice device, System.Drawing.Point touchLocation, IItemGroup sourceItems, Action<bool, IItem> actionResultado)
        {
            dlgSingleSideSelection f = new dlgSingleSideSelection(device, touchLocation, sourceItems);
            // A cancelled popup reports false with no item. Hiding after a click reports true with
            // the item from that button's Tag.
            f.PopupCancelled += new EventHandler((object sender, EventArgs e) => 
                {
                    actionResultado.Invoke(false, null);
                });
            f.Hidden += new EventHandler((object sender, EventArgs e) => 
                {
                    actionResultado.Invoke(true, ((dlgSingleSideSelection)sender).SelectedItem);
                });            
            f.Show();
        }


        #endregion
    }
}
