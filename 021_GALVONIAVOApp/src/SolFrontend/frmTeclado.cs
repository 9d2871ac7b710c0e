/*
 * Collects one text value on a Hermes device with either a numeric or an alphanumeric keyboard.
 * Init picks the keyboard, resets Resultado to ERROR and hooks the form's events; OK triggers a
 * postback whose completion handler validates the text when Obligatorio is set, stores it as OK
 * and hides the form, while Cancel stores an empty ERROR result. Hiding unhooks all four handlers,
 * so Init must run before each showing.
 */
using System;
using GALVONIA.WelraNor.Hermes;
using GALVONIA.WelraNor.Hermes.Forms;
using GALVONIA.VO.App.SolFrontend.Logic;
using GALVONIA.POS.BusinessLayer;
using GALVONIA.POS.BusinessLayer.Generic;
using Lantavia.fo;

namespace GALVONIA.VO.App.SolFrontend
{
    class frmTeclado: BusinessForm
    {

        /// <summary>
        /// Read by the caller after the form hides; State is OK only when the postback handler
        /// accepted the text.
        /// </summary>
        public ActionResult<string> Resultado;

        private Keyboard _keyboardNumeric;
        private Textbox _textBox;
        private Label _label;
        private Panel _pnlActionBar;
        private Button _btCancel;
        private ToggleButton _btMedio1;
        private Button _btOK;
        private ToggleButton _btMedio2;
        private Keyboard _keyboardAlphanumeric;
        private List _list;
        private Textbox TextBoxHidden;

        public frmTeclado(IHermesDevice device)
            : base(device)
        {
        }

        public Keyboard TecladoNumerico
        {
            get { return _keyboardNumeric; }
        }

        public Keyboard TecladoAlphanumerico
        {
            get { return _keyboardAlphanumeric; }
        }

        public Textbox TextBox
        {
            get{ return _textBox;}
        }

        public Label Label
        {
            get { return _label; }
        }

        public Button BotonCancelar { get { return _btCancel; } }

        public Button BotonOK { get { return _btOK; } }

        public ToggleButton BotonMedio1 { get { return _btMedio1; } }

        public ToggleButton BotonMedio2 { get { return _btMedio2; } }

        public bool Obligatorio { get; set; }


        /// <summary>
        /// The parameter defaults to true, so a bare Init() shows the numeric keyboard.
        /// </summary>
        public void Init(bool numerico = true)
        { 
            if (numerico){ 
                TecladoAlphanumerico.Visible = false;
                TecladoNumerico.Visible = true;
            }
            else
            {
                TecladoAlphanumerico.Visible = true;
                TecladoNumerico.Visible = false;
            }
            TextBoxHidden.Visible = true;
            TextBoxHidden.SetFocus();       // se posiciona el foco en un textbos oculto para no lanzar la rutina del TextBoxFocusToAlphaNumeric que
            TextBoxHidden.Visible = false;  // nos muestra el teclado, luego lo ocultamos

            // Starting as ERROR means a form hidden by any path other than the OK or Cancel
            // handlers reports failure.
            Resultado = new ActionResult<string>(ActionResult.ActionState.ERROR);

            TextBox.BringToFront();
                       
            // These subscriptions last only until the form is hidden, when frmTeclado_Hidden
            // removes them.
            this.Hidden += new EventHandler(frmTeclado_Hidden);
            this.PostbackComplete +=new EventHandler(frmTeclado_PostbackComplete);
            BotonOK.Click += new EventHandler(BotonOK_Click);
            BotonCancelar.Click += new EventHandler(BotonCancelar_Click);
        }
        

        void frmTeclado_PostbackComplete(object sender, EventArgs e)
        {
            if (Obligatorio)
            {                
                // With the numeric keyboard the text must convert to a non-zero decimal: "0" is
                // rejected and the form stays open for another try.
                if (TecladoNumerico.Visible && AccesoDatos.ToDecimal(this.TextBox.Text, decimal.Zero) == 0)
                {
                    MessageBox.Show(this.Device, "Debe introducir un valor");
                }
                else if (TecladoAlphanumerico.Visible && this.TextBox.Text.Length == 0)
                {
                    MessageBox.Show(this.Device, "Debe introducir un valor");
                }
                else
                {
                    Resultado.Data = this.TextBox.Text;
                    Resultado.State = ActionResult.ActionState.OK;
                    this.Hide();
                }
            }
            else
            {
                // When input isn't mandatory any text, including an empty one, is accepted as OK.
                Resultado.Data = this.TextBox.Text;
                Resultado.State = ActionResult.ActionState.OK;
                this.Hide();
            }
        }

        private void BotonOK_Click(object sender, EventArgs e)
        {
            // No validation here; it runs in frmTeclado_PostbackComplete once the postback
            // finishes.
            DoPostback();
        }

        private void BotonCancelar_Click(object sender, EventArgs e)
        {
            // Cancel always reports an empty string with ERROR, discarding whatever was typed.
            Resultado.Data = "";
            Resultado.State = ActionResult.ActionState.ERROR;
            this.Hide();
        }

        void frmTeclado_Hidden(object sender, EventArgs e)
        {
            // Unhooking here lets the same form be reused with a fresh Init without handlers
            // accumulating.
            this.Hidden -= new EventHandler(frmTeclado_Hidden);
            this.PostbackComplete -= new EventHandler(frmTeclado_PostbackComplete);
            BotonCancelar.Click -= new EventHandler(BotonCancelar_Click);
            BotonOK.Click -= new EventHandler(BotonOK_Click);
        }


		protected override string GetResourceFormName()
		{
            return "frmTeclado";
		}
    }
}
