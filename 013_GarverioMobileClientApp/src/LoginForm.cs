/*
 * A login dialog. InitializeForm fills cmbUser from one of three data sets chosen by
 * AppCore.ProgramClientType, and for HotelManager also fills cmbDest. btnLogin_Click checks the
 * typed password with CheckLogin, using a different rule for each client type, then stores the
 * outcome in _result and closes the form; the caller reads Result, SelectedUser and
 * SelectedPrnDest afterwards. On Windows CE the user picks from the combo box and a soft input
 * panel is used; on other platforms btnSelectUser opens lbxUsers, a list box that copies the
 * combo's items and writes the chosen name back.
 */
using Garverio.Mobile.Definitions;
using Microsoft.WindowsCE.Forms;
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Garverio.Mobile.Metadata;
using Garverio.Mobile.Utilities;

namespace Garverio.Mobile.ClientApp
{
    public partial class LoginForm : Garverio.Mobile.ClientApp.BaseForm
    {
        /// <summary>
        /// Declared as Component and set only on Windows CE, so it is null elsewhere or when
        /// creating the input panel fails.
        /// </summary>
        private Component _inputPanel;

        public LoginForm()
        {
            InitializeComponent();
            InitializeForm();
        }

        private void InitializeForm()
        {
            AppCore.PrepareForm(this);

            // Overrides the designer's Maximized state, so the form is maximized only on Pocket PC
            // or Smartphone devices.
            this.WindowState = FormWindowState.Normal;
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                if (PlatformDetection.IsPPCOrSmartPhone())
                {
                    this.WindowState = FormWindowState.Maximized;
                }
            }

            // Starts as NO, so closing the form any way other than a successful login reports NO
            // to the caller.
            _result = LoginDialogResult.NO;

            InitInputPanel();

            lblProgDesc.Text = AppCore.GetProgramDesc();
            ipnlVersion.Text = AppCore.GetProgramVersion();

            switch (AppCore.ProgramClientType)
            {
                case ProgramClientType.Receipt:
                    cmbUser.BeginUpdate();
                    for (int i = 0; i < AppCore.GMDataSet.Waiters.Count; i++)
                    {
                        cmbUser.Items.Add(new Waiter(AppCore.GMDataSet.Waiters[i].Id,
                            AppCore.GMDataSet.Waiters[i].Name,
                            AppCore.GMDataSet.Waiters[i].Password,
                            AppCore.GMDataSet.Waiters[i].LeftHanded,
                            AppCore.GMDataSet.Waiters[i].WaiterRights,
                            AppCore.GMDataSet.Waiters[i].AllowedDocs,
                            AppCore.GMDataSet.Waiters[i].PrintDest));
                    }
                    cmbUser.EndUpdate();

                    // Nascondo i controlli relativi a Destinazioni di stampa (lato PH)
                    lblDest.Visible = false;
                    cmbDest.Visible = false;
                    break;
                case ProgramClientType.HotelManager:
                    cmbUser.BeginUpdate();
                    for (int i = 0; i < AppCore.HMDataSet.Users.Count; i++)
                    {
                        cmbUser.Items.Add(new User(AppCore.HMDataSet.Users[i].Name,
                            AppCore.HMDataSet.Users[i].Password));
                    }
                    cmbUser.EndUpdate();
                    cmbDest.BeginUpdate();
                    for (int i = 0; i < AppCore.HMDataSet.PrnDests.Count; i++)
                    {
                        cmbDest.Items.Add(new PrintDestination(AppCore.HMDataSet.PrnDests[i].Id,
                            AppCore.HMDataSet.PrnDests[i].Name));
                    }
                    // Appended after the real destinations, so its index equals PrnDests.Count;
                    // with 3 destinations it sits at index 3.
                    cmbDest.Items.Add(new PrintDestination(0, "Nessuna destinazione"));
                    cmbDest.EndUpdate();

                    // The index saved by btnLogin_Click is restored only if it is in range; the
                    // default -1 or a stale index past the end leaves no selection.
                    int phSelDest = AppCore.Settings.GetValue("LoginPHDest", -1);
                    if (phSelDest >= 0 && phSelDest < cmbDest.Items.Count)
                    {
                        cmbDest.SelectedIndex = phSelDest;
                    }
                    break;
                case ProgramClientType.RetailManager:
                    cmbUser.BeginUpdate();
                    for (int i = 0; i < AppCore.RMDataSet.Sellers.Count; i++)
                    {
                        cmbUser.Items.Add(new Seller(AppCore.RMDataSet.Sellers[i].Id,
                            AppCore.RMDataSet.Sellers[i].Description,
                            AppCore.RMDataSet.Sellers[i].PasswordHash,
                            AppCore.RMDataSet.Sellers[i].AllowChargeOff
                            ));
                    }
                    cmbUser.EndUpdate();
                    lblDest.Visible = false;
                    cmbDest.Visible = false;
                    break;
            }

            // Only Receipt keeps the digit keypad; for the other types Login and Cancel move up to
            // the keypad's first row (top 199 in the designer).
            if (AppCore.ProgramClientType != ProgramClientType.Receipt)
            {
                btnKB0.Visible = false;
                btnKB1.Visible = false;
                btnKB2.Visible = false;
                btnKB3.Visible = false;
                btnKB4.Visible = false;
                btnKB5.Visible = false;
                btnKB6.Visible = false;
                btnKB7.Visible = false;
                btnKB8.Visible = false;
                btnKB9.Visible = false;
                btnLogin.Top = btnKB1.Top;
                btnCancel.Top = btnKB1.Top;
            }

            lbxUsers.Visible = false;

            // On Windows CE the combo box is shown directly; elsewhere btnSelectUser, placed over
            // the combo, stands in for it and opens lbxUsers.
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                btnSelectUser.Visible = false;
                cmbUser.Visible = true;
                cmbUser.Focus();
            }
            else
            {
                btnSelectUser.Visible = true;
                cmbUser.Visible = false;
                btnSelectUser.Focus();
            }
        }

        private LoginDialogResult _result;
        public LoginDialogResult Result
        {
            get
            {
                return _result;
            }
        }

        private void InitInputPanel()
        {
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                try
                {
                    // Any exception is ignored; ShowInputPanel skips the panel when _inputPanel is
                    // null.
                    _inputPanel = new InputPanel();
                    (_inputPanel as InputPanel).Enabled = false;
                }
                catch
                {
                }
            }
            else
            {
                _inputPanel = null;
            }
        }

        private void ShowInputPanel(bool bShow)
        {
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                if (_inputPanel != null)
                {
                    (_inputPanel as InputPanel).Enabled = bShow; 
                }
            }
        }

        /// <summary>
        /// Returns the combo's displayed text, not the selected Waiter, User or Seller object.
        /// </summary>
        public string SelectedUser
        {
            get { return cmbUser.Text; }
        }

        /// <summary>
        /// Null when nothing is selected, which is the case for Receipt and RetailManager because
        /// their cmbDest is never filled.
        /// </summary>
        public Garverio.Mobile.Metadata.PrintDestination SelectedPrnDest
        {
            get
            {
                return (cmbDest.SelectedItem as PrintDestination);
            }
        }

        #region events handling

        private void btnCancel_Click(object sender, EventArgs e)
        {
            _result = LoginDialogResult.NO;
            this.Close();
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            // For HotelManager a print destination is required; cmbDest is a DropDownList, so its
            // text is empty until an item is chosen.
            if (AppCore.ProgramClientType == Garverio.Mobile.Definitions.ProgramClientType.HotelManager &&
                    cmbDest.Text.Trim() == "")
            {
                MessageBox.Show("Selezionare una destinazione di stampa");
                return;
            }
            // Saved before the password check, so the destination is kept even when login fails;
            // for the other types it stores -1, which InitializeForm's range check ignores.
            AppCore.Settings.SetValue("LoginPHDest", cmbDest.SelectedIndex);
            if (CheckLogin())
            {
                _result = LoginDialogResult.OK;
                this.Close();
            }
            else
            {
                MessageBox.Show("Nome utente o password non corretti");
            }
        }

        /// <summary>
        /// Returns false when no user is selected, except for RetailManager with an empty user
        /// list, which returns true.
        /// </summary>
        private bool CheckLogin()
        {
            if (cmbUser.SelectedItem != null)
            {
                switch (AppCore.ProgramClientType)
                {
                    case ProgramClientType.Receipt:
                        // Receipt compares the stored plain password with the typed one, both
                        // trimmed.
                        if ((cmbUser.SelectedItem as Waiter).Password.Trim() == txtPassword.Text.Trim())
                        {
                            return true;
                        }
                        break;
                    case ProgramClientType.HotelManager:
                        // HotelManager decodes the stored value with SimpleEncrypter and compares
                        // it with the trimmed input.
                        string pwd = Encryption.SimpleEncrypter.DecodePassword((cmbUser.SelectedItem as User).Password.Trim());
                        if (pwd == txtPassword.Text.Trim())
                        {
                            return true;
                        }
                        break;
                    case ProgramClientType.RetailManager:
                        // RetailManager compares upper-cased hashes; the MD5 of the untrimmed
                        // input is computed only when the stored hash has non-blank content.
                        string sellerPasswordHash = (cmbUser.SelectedItem as Seller).PasswordHash.ToUpper();
                        string passwordHash = "";
                        if (sellerPasswordHash.Trim().Length > 0)
                        {
                            passwordHash = Encryption.MD5Encrypter.GetHash(txtPassword.Text).ToUpper();
                        }

                        if (sellerPasswordHash == passwordHash)
                        {
                            return true;
                        }
                        break;
                }
            }
            else if (AppCore.ProgramClientType == Garverio.Mobile.Definitions.ProgramClientType.RetailManager &&
                    cmbUser.Items.Count == 0)
            {
                return true;
            }

            return false;    
        }

        private void txtPassword_GotFocus(object sender, EventArgs e)
        {
            // Receipt uses the on-screen digit keypad, so the soft input panel is shown only for
            // the other types.
            if (AppCore.ProgramClientType != ProgramClientType.Receipt)
            {
                ShowInputPanel(true);
            }
        }

        private void txtPassword_LostFocus(object sender, EventArgs e)
        {
            if (AppCore.ProgramClientType != ProgramClientType.Receipt)
            {
                ShowInputPanel(false); 
            }
        }

        private void btnKBClick(object sender, EventArgs e)
        {
            // Appends the button's Tag, a digit string set in the designer; pressing 4 then 2
            // leaves "42" in the password box.
            txtPassword.Text += (sender as Garverio.Mobile.UserInterface.ImageButton).Tag;
        }

        private void btnClearPassword_Click(object sender, EventArgs e)
        {
            txtPassword.Text = "";
        }

        private void cmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Moving focus here fires txtPassword_GotFocus, which for non-Receipt types brings up
            // the input panel.
            txtPassword.Focus();
        }

        private void lbxUsers_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Returns early when the list has no selection.
            if (lbxUsers.SelectedItem == null)
            {
                return;
            }
            // Copies the chosen text into both the combo and the button label, then hides the
            // overlay.
            cmbUser.Text = lbxUsers.SelectedItem.ToString();
            btnSelectUser.Text = lbxUsers.SelectedItem.ToString();
            lbxUsers.Visible = false;
        }

        private void btnSelectUser_Click(object sender, EventArgs e)
        {
            // Places the list over the password box; with designer coordinates it is 246 wide
            // (twice 123) and 267 high (imgLogoBox bottom 401 minus top 134).
            lbxUsers.Top = txtPassword.Top;
            lbxUsers.Left = txtPassword.Left;
            lbxUsers.Width = (cmbUser.Width * 2);
            lbxUsers.Height = imgLogoBox.Bottom - txtPassword.Top ;
            // Cleared and refilled on each open, so the list always matches the current combo
            // items.
            lbxUsers.Items.Clear();
            for (int i = 0; i < cmbUser.Items.Count; i++)
            {
                lbxUsers.Items.Add(cmbUser.Items[i]);
            }
            lbxUsers.Visible = true;
        }
        #endregion
    }
}
