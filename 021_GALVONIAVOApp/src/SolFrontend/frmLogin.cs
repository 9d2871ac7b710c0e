/*
 * Runs the clerk login screen for a device. OnLoad fills the clerk list from the "Users" record
 * set and wires the handlers. Tapping a clerk marks that row and stores the clerk in the PIN
 * textbox's Tag. The PIN pad is shown only when the clerk has a password. When a postback
 * completes, the typed PIN is checked against that clerk. On success the shared "frmTables" form
 * opens, and its Hidden event clears the login so the screen can be used again.
 */
using System;
using System.Collections.Generic;
using GALVONIA.WelraNor.Hermes;
using GALVONIA.WelraNor.Hermes.Forms;
using GALVONIA.WelraNor.Extensions.Logic;
using Label=GALVONIA.WelraNor.Hermes.Forms.Label;
using Panel=GALVONIA.WelraNor.Hermes.Forms.Panel;
using GALVONIA.POS.BusinessLayer.Generic;
using GALVONIA.POS.BusinessLayer;
using GALVONIA.VO.BusinessLayer.Objects;
using NLog;
using Lantavia.fo;
using GALVONIA.VO.App.SolFrontend.Logic;
using GALVONIA.VO.BusinessLayer;


namespace GALVONIA.VO.App.SolFrontend {

    class frmLogin : BusinessForm {
        private static Logger _logger = LogManager.GetLogger("GALVONIA.Demo.App.Forms.frmLogin");

        private Label _lblHeader;
        private Label _lblPinText;
		private List _clerkList;
        private Textbox _tbPIN;
        private Keyboard _numpad;
        private Panel Panel110;
        private Button Button111;
        private ToggleButton ToggleButton112;
        private ToggleButton _btKeys;
        private Button _btLogin;
		private Button _btDoShow;
		/// <summary>
		/// Non-null only while the tables form opened by ShowTables is up; Login_PostbackComplete
		/// skips verification while it is set.
		/// </summary>
		frmTables _tables = null;
        public frmLogin(IHermesDevice device) : base(device) {
			LoggedInUser = null;
        }

        protected override void OnLoad() {
            _clerkList.Group.Append(RecordSets["Users"]);

            _clerkList.CellButtonClick += new EventHandler<ListCellButtonClickEventArgs>(_clerkList_CellEvent);
			_btDoShow.Click += new EventHandler(_btDoShow_Click);
			PostbackComplete += new EventHandler(Login_PostbackComplete);

            // Starts hidden, which also clears any clerk left in the PIN textbox's Tag and any PIN
            // text.
            ShowPinPad(false);
            LoadBusinessForms();
        }

		void _btDoShow_Click(object sender, EventArgs e)
		{
		}

        void showMain_Destroying(object sender, EventArgs e) {
            this.Show();
        }

        void RemoveMarks() {
            foreach (ListItem item in _clerkList.Group)
                item.TemplateName = "Default";
        }

		/// <summary>
		/// Runs after every postback. It acts only when no tables form is open and a clerk was
		/// chosen in the list.
		/// </summary>
		void Login_PostbackComplete(object sender, EventArgs e)
		{
			if (_tables == null)
			{
				IClerk clerk = _tbPIN.Tag as IClerk;
				if (clerk != null)
				{
					if (clerk.Actions.VerifyPassword(_tbPIN.Text))
					{
                        ShowTables(clerk);
					}
					else
					{
						// The callback hides the PIN pad, so the clerk must be picked again before
						// another attempt.
						MessageBox.Show(Device, "Contraseña incorrecta", MessageBoxButtons.Ok, null, mbox_Closed);
						RemoveMarks();
					}

				}
			}
		}

        protected override void OnDisposed() {
            SOLApp.Instance.Log("frmLogin.OnDisposed");
            base.OnDisposed();
        }
		
		/// <summary>
		/// Only rows whose Tag is a Clerk are handled; any other row just hides the PIN pad and
		/// clears the pending clerk.
		/// </summary>
		void _clerkList_CellEvent(object sender, ListCellEventArgs e) {
            Clerk c = e.Item.Tag as Clerk;
            if (c != null) {
                RemoveMarks();
                e.Item.TemplateName = "Marked";
                // For example, a clerk whose Password is "" gets no PIN pad and logs in with an
                // empty PIN text.
                if (c.Password != "")
                {
                    ShowPinPad(true);
                }
                else
                {
                    ShowPinPad(false);
                }
                // Set after ShowPinPad, because ShowPinPad(false) would otherwise null this Tag
                // again.
                _tbPIN.Tag = c;
                // Re-enabled here because ShowPinPad(false) disables it, so passwordless clerks
                // can still log in.
                _btLogin.Enabled = true;
            }
            else
                ShowPinPad(false);
		}

		private void ShowTables(IClerk clerk)
		{
			this.LoggedInUser = clerk;
			// Stores the clerk's waiter id against this device's serial number.
			Lantavia.fo.Tablas.camareros.actualizaIdCamareroLogueado(Device.SerialNumber, ((Clerk)clerk).LantaviaObject.idCamarero);
            _tables = BusinessForms["frmTables"] as frmTables;
			_tables.Hidden += new EventHandler(tables_Hidden);
			this._tables.Show();
			RemoveMarks();
			ShowPinPad(false);
		}

		void tables_Hidden(object sender, EventArgs e)
		{
			if (_tables != null)
			{
				// A new delegate for the same target and method compares equal, so this removes
				// the subscription added in ShowTables.
				_tables.Hidden -= new EventHandler(tables_Hidden);
                LoggedInUser = null;
                // Clearing _tables lets the next postback verify a login again.
                _tables = null;
			}
		}

		void mbox_Closed(MessageBoxCloseReason reason, object state)
		{
			ShowPinPad(false);
		}

		private void ShowPinPad(bool show)
		{
			this._lblPinText.Visible = show;
			this._tbPIN.Visible = show;
			this._numpad.Visible = show;
			this._btLogin.Enabled = show;
			_btKeys.Checked = show;
			// Hiding also drops the chosen clerk and the typed PIN, so the next postback finds no
			// clerk to verify.
			if (!show)
			{
				_tbPIN.Tag = null;
				_tbPIN.Text = "";
			}
			else
				_tbPIN.SetFocus();
		}



        protected override string GetResourceFormName() {
            return "frmLogin";
        }
    }
}
