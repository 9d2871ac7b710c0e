/*
 * Shows a dish's name and unit and collects a quantity and a unit weight, returning one order per
 * unit when confirmed. The constructor builds the controls, prepares the form and the on-screen
 * keyboard, then fills the fields from the given plate. Every edit to either field recomputes the
 * read-only total, and key filters limit what can be typed. The caller shows the dialog, reads
 * UserAction after it closes and, on Confirm, calls GetOrdersList, which reads the text fields
 * directly.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;


using Garverio.Mobile;
using Garverio.Mobile.Utilities;
using Garverio.Mobile.UserInterface;
using Garverio.Mobile.UserInterface.Utilities;
using Garverio.Mobile.UserInterface.Drawing;
using Garverio.Mobile.Metadata;

using Microsoft.WindowsCE.Forms;

namespace Garverio.Mobile.ClientApp
{
	public class MUPlatesForm : BaseForm
	{
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Panel pnlTop;
		private ImagePanel pnlTitle;
		private System.Windows.Forms.Panel pnlBottom;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Panel pnlMain;


		#region Azioni dialogo
		/// <summary>
		/// Set only by the Confirm and Cancel buttons, so a dialog closed any other way reports the
		/// enum's default value.
		/// </summary>
		private InputDialogUserAction _userAction;
		#endregion

		#region Dati dialogo
		private Plate _plate;

		#endregion

		#region Disegno
		private System.Windows.Forms.PictureBox pbBackground;
		private System.Windows.Forms.PictureBox pictureBox3;
		private System.Windows.Forms.Label lblInfo;
		private System.Windows.Forms.PictureBox pictureBox2;
		private ImageButton btnCancel;
		private ImageButton btnClear;
		private ImageButton btnConfirm;
		private System.Windows.Forms.TextBox txtAmount;
		private System.Windows.Forms.Label lblAmount;
		private System.Windows.Forms.TextBox txtTotal;
		private System.Windows.Forms.Label lblTot;
		private System.Windows.Forms.TextBox txtUM;
		private System.Windows.Forms.Label lblUM;

		/// <summary>
		/// Typed as Component and cast only after a Windows CE check; it stays null off Windows CE
		/// or when creating the InputPanel throws.
		/// </summary>
		private System.ComponentModel.Component _inputPanel;

		private ImageButton btnClearUM;
		private ImageButton btnClearAmount;
		#endregion

		protected override void Dispose( bool disposing )
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			
			base.Dispose( disposing );
		}

		#region Codice generato da Progettazione Windows Form
		/// <summary>
		/// Metodo necessario per il supporto della finestra di progettazione. Non modificare
		/// il contenuto del metodo con l'editor di codice.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MUPlatesForm));
			this.pnlTop = new System.Windows.Forms.Panel();
			this.pnlTitle = new ImagePanel(this.components);
			this.pnlBottom = new System.Windows.Forms.Panel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.pnlMain = new System.Windows.Forms.Panel();
			this.btnClearUM = new ImageButton(this.components);
			this.btnClearAmount = new ImageButton(this.components);
			this.txtTotal = new System.Windows.Forms.TextBox();
			this.lblTot = new System.Windows.Forms.Label();
			this.txtUM = new System.Windows.Forms.TextBox();
			this.lblUM = new System.Windows.Forms.Label();
			this.txtAmount = new System.Windows.Forms.TextBox();
			this.lblAmount = new System.Windows.Forms.Label();
			this.btnCancel = new ImageButton(this.components);
			this.btnClear = new ImageButton(this.components);
			this.btnConfirm = new ImageButton(this.components);
			this.pictureBox3 = new System.Windows.Forms.PictureBox();
			this.lblInfo = new System.Windows.Forms.Label();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.pbBackground = new System.Windows.Forms.PictureBox();
			this.pnlTop.SuspendLayout();
			this.pnlBottom.SuspendLayout();
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlTop
			// 
			this.pnlTop.Controls.Add(this.pnlTitle);
			this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTop.Location = new System.Drawing.Point(0, 0);
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Size = new System.Drawing.Size(638, 20);
			// 
			// pnlTitle
			// 
			this.pnlTitle.Alignment = System.Drawing.StringAlignment.Near;
			this.pnlTitle.BackColor = System.Drawing.Color.Black;
			this.pnlTitle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlTitle.BackgroundImage")));
			this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlTitle.LineAlignment = System.Drawing.StringAlignment.Near;
			this.pnlTitle.Location = new System.Drawing.Point(0, 0);
			this.pnlTitle.Name = "pnlTitle";
			this.pnlTitle.PanelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.pnlTitle.PanelForeColor = System.Drawing.Color.White;
			this.pnlTitle.PanelText = "";
			this.pnlTitle.Size = new System.Drawing.Size(638, 20);
			// 
			// pnlBottom
			// 
			this.pnlBottom.Controls.Add(this.pictureBox1);
			this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlBottom.Location = new System.Drawing.Point(0, 428);
			this.pnlBottom.Name = "pnlBottom";
			this.pnlBottom.Size = new System.Drawing.Size(638, 27);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(638, 27);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.btnClearUM);
			this.pnlMain.Controls.Add(this.btnClearAmount);
			this.pnlMain.Controls.Add(this.txtTotal);
			this.pnlMain.Controls.Add(this.lblTot);
			this.pnlMain.Controls.Add(this.txtUM);
			this.pnlMain.Controls.Add(this.lblUM);
			this.pnlMain.Controls.Add(this.txtAmount);
			this.pnlMain.Controls.Add(this.lblAmount);
			this.pnlMain.Controls.Add(this.btnCancel);
			this.pnlMain.Controls.Add(this.btnClear);
			this.pnlMain.Controls.Add(this.btnConfirm);
			this.pnlMain.Controls.Add(this.pictureBox3);
			this.pnlMain.Controls.Add(this.lblInfo);
			this.pnlMain.Controls.Add(this.pictureBox2);
			this.pnlMain.Controls.Add(this.pbBackground);
			this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlMain.Location = new System.Drawing.Point(0, 20);
			this.pnlMain.Name = "pnlMain";
			this.pnlMain.Size = new System.Drawing.Size(638, 408);
			// 
			// btnClearUM
			// 
			this.btnClearUM.Alignment = System.Drawing.StringAlignment.Center;
			this.btnClearUM.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.btnClearUM.BackColor = System.Drawing.Color.Black;
			this.btnClearUM.BackgroundColor = System.Drawing.Color.Black;
			this.btnClearUM.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnClearUM.BackgroundImage")));
			this.btnClearUM.BackgroundImageDown = ((System.Drawing.Image)(resources.GetObject("btnClearUM.BackgroundImageDown")));
			this.btnClearUM.BackgroundMode = Garverio.Mobile.UserInterface.BackgroundMode.ScaleImage;
			this.btnClearUM.BorderColor = System.Drawing.Color.Black;
			this.btnClearUM.BorderWidth = 1;
			this.btnClearUM.ForeColor = System.Drawing.Color.White;
			this.btnClearUM.ForegroundColor = System.Drawing.Color.White;
			this.btnClearUM.Glyph = ((System.Drawing.Image)(resources.GetObject("btnClearUM.Glyph")));
			this.btnClearUM.LineAlignment = System.Drawing.StringAlignment.Center;
			this.btnClearUM.Location = new System.Drawing.Point(406, 83);
			this.btnClearUM.Name = "btnClearUM";
			this.btnClearUM.Size = new System.Drawing.Size(23, 29);
			this.btnClearUM.TabIndex = 34;
			this.btnClearUM.Text = "X";
			this.btnClearUM.Click += new System.EventHandler(this.btnClearUM_Click);
			// 
			// btnClearAmount
			// 
			this.btnClearAmount.Alignment = System.Drawing.StringAlignment.Center;
			this.btnClearAmount.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.btnClearAmount.BackColor = System.Drawing.Color.Black;
			this.btnClearAmount.BackgroundColor = System.Drawing.Color.Black;
			this.btnClearAmount.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnClearAmount.BackgroundImage")));
			this.btnClearAmount.BackgroundImageDown = ((System.Drawing.Image)(resources.GetObject("btnClearAmount.BackgroundImageDown")));
			this.btnClearAmount.BackgroundMode = Garverio.Mobile.UserInterface.BackgroundMode.ScaleImage;
			this.btnClearAmount.BorderColor = System.Drawing.Color.Black;
			this.btnClearAmount.BorderWidth = 1;
			this.btnClearAmount.ForeColor = System.Drawing.Color.White;
			this.btnClearAmount.ForegroundColor = System.Drawing.Color.White;
			this.btnClearAmount.Glyph = ((System.Drawing.Image)(resources.GetObject("btnClearAmount.Glyph")));
			this.btnClearAmount.LineAlignment = System.Drawing.StringAlignment.Center;
			this.btnClearAmount.Location = new System.Drawing.Point(406, 53);
			this.btnClearAmount.Name = "btnClearAmount";
			this.btnClearAmount.Size = new System.Drawing.Size(23, 29);
			this.btnClearAmount.TabIndex = 33;
			this.btnClearAmount.Text = "X";
			this.btnClearAmount.Click += new System.EventHandler(this.btnClearAmount_Click);
			// 
			// txtTotal
			// 
			this.txtTotal.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.txtTotal.BackColor = System.Drawing.SystemColors.Info;
			this.txtTotal.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
			this.txtTotal.Location = new System.Drawing.Point(327, 112);
			this.txtTotal.Name = "txtTotal";
			this.txtTotal.ReadOnly = true;
			this.txtTotal.Size = new System.Drawing.Size(79, 29);
			this.txtTotal.TabIndex = 25;
			// 
			// lblTot
			// 
			this.lblTot.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.lblTot.BackColor = System.Drawing.Color.Black;
			this.lblTot.ForeColor = System.Drawing.Color.White;
			this.lblTot.Location = new System.Drawing.Point(213, 112);
			this.lblTot.Name = "lblTot";
			this.lblTot.Size = new System.Drawing.Size(108, 20);
			this.lblTot.Text = "Tot.";
			this.lblTot.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txtUM
			// 
			this.txtUM.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.txtUM.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
			this.txtUM.Location = new System.Drawing.Point(327, 83);
			this.txtUM.Name = "txtUM";
			this.txtUM.Size = new System.Drawing.Size(79, 29);
			this.txtUM.TabIndex = 22;
			this.txtUM.TextChanged += new System.EventHandler(this.txtUM_TextChanged);
			this.txtUM.GotFocus += new System.EventHandler(this.txtUM_GotFocus);
			this.txtUM.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtUM_KeyPress);
			this.txtUM.LostFocus += new System.EventHandler(this.txtUM_LostFocus);
			// 
			// lblUM
			// 
			this.lblUM.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.lblUM.BackColor = System.Drawing.Color.Black;
			this.lblUM.ForeColor = System.Drawing.Color.White;
			this.lblUM.Location = new System.Drawing.Point(281, 83);
			this.lblUM.Name = "lblUM";
			this.lblUM.Size = new System.Drawing.Size(40, 20);
			this.lblUM.Text = "UM";
			this.lblUM.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txtAmount
			// 
			this.txtAmount.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.txtAmount.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
			this.txtAmount.Location = new System.Drawing.Point(327, 53);
			this.txtAmount.Name = "txtAmount";
			this.txtAmount.Size = new System.Drawing.Size(79, 29);
			this.txtAmount.TabIndex = 20;
			this.txtAmount.TextChanged += new System.EventHandler(this.txtAmount_TextChanged);
			this.txtAmount.GotFocus += new System.EventHandler(this.txtAmount_GotFocus);
			this.txtAmount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAmount_KeyPress);
			this.txtAmount.LostFocus += new System.EventHandler(this.txtAmount_LostFocus);
			// 
			// lblAmount
			// 
			this.lblAmount.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.lblAmount.BackColor = System.Drawing.Color.Black;
			this.lblAmount.ForeColor = System.Drawing.Color.White;
			this.lblAmount.Location = new System.Drawing.Point(283, 53);
			this.lblAmount.Name = "lblAmount";
			this.lblAmount.Size = new System.Drawing.Size(38, 23);
			this.lblAmount.Text = "Qt";
			this.lblAmount.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// btnCancel
			// 
			this.btnCancel.Alignment = System.Drawing.StringAlignment.Center;
			this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.btnCancel.BackColor = System.Drawing.Color.Black;
			this.btnCancel.BackgroundColor = System.Drawing.Color.Black;
			this.btnCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCancel.BackgroundImage")));
			this.btnCancel.BackgroundImageDown = ((System.Drawing.Image)(resources.GetObject("btnCancel.BackgroundImageDown")));
			this.btnCancel.BackgroundMode = Garverio.Mobile.UserInterface.BackgroundMode.ScaleImage;
			this.btnCancel.BorderColor = System.Drawing.Color.Black;
			this.btnCancel.BorderWidth = 1;
			this.btnCancel.ForeColor = System.Drawing.Color.White;
			this.btnCancel.ForegroundColor = System.Drawing.Color.White;
			this.btnCancel.Glyph = ((System.Drawing.Image)(resources.GetObject("btnCancel.Glyph")));
			this.btnCancel.LineAlignment = System.Drawing.StringAlignment.Center;
			this.btnCancel.Location = new System.Drawing.Point(363, 157);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(73, 50);
			this.btnCancel.TabIndex = 18;
			this.btnCancel.Text = "Annulla";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnClear
			// 
			this.btnClear.Alignment = System.Drawing.StringAlignment.Center;
			this.btnClear.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.btnClear.BackColor = System.Drawing.Color.Black;
			this.btnClear.BackgroundColor = System.Drawing.Color.Black;
			this.btnClear.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnClear.BackgroundImage")));
			this.btnClear.BackgroundImageDown = ((System.Drawing.Image)(resources.GetObject("btnClear.BackgroundImageDown")));
			this.btnClear.BackgroundMode = Garverio.Mobile.UserInterface.BackgroundMode.ScaleImage;
			this.btnClear.BorderColor = System.Drawing.Color.Black;
			this.btnClear.BorderWidth = 1;
			this.btnClear.ForeColor = System.Drawing.Color.White;
			this.btnClear.ForegroundColor = System.Drawing.Color.White;
			this.btnClear.Glyph = ((System.Drawing.Image)(resources.GetObject("btnClear.Glyph")));
			this.btnClear.LineAlignment = System.Drawing.StringAlignment.Center;
			this.btnClear.Location = new System.Drawing.Point(283, 157);
			this.btnClear.Name = "btnClear";
			this.btnClear.Size = new System.Drawing.Size(73, 50);
			this.btnClear.TabIndex = 17;
			this.btnClear.Text = "Pulisci";
			this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
			// 
			// btnConfirm
			// 
			this.btnConfirm.Alignment = System.Drawing.StringAlignment.Center;
			this.btnConfirm.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.btnConfirm.BackColor = System.Drawing.Color.Black;
			this.btnConfirm.BackgroundColor = System.Drawing.Color.Black;
			this.btnConfirm.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnConfirm.BackgroundImage")));
			this.btnConfirm.BackgroundImageDown = ((System.Drawing.Image)(resources.GetObject("btnConfirm.BackgroundImageDown")));
			this.btnConfirm.BackgroundMode = Garverio.Mobile.UserInterface.BackgroundMode.ScaleImage;
			this.btnConfirm.BorderColor = System.Drawing.Color.Black;
			this.btnConfirm.BorderWidth = 1;
			this.btnConfirm.ForeColor = System.Drawing.Color.White;
			this.btnConfirm.ForegroundColor = System.Drawing.Color.White;
			this.btnConfirm.Glyph = ((System.Drawing.Image)(resources.GetObject("btnConfirm.Glyph")));
			this.btnConfirm.LineAlignment = System.Drawing.StringAlignment.Center;
			this.btnConfirm.Location = new System.Drawing.Point(202, 157);
			this.btnConfirm.Name = "btnConfirm";
			this.btnConfirm.Size = new System.Drawing.Size(73, 50);
			this.btnConfirm.TabIndex = 16;
			this.btnConfirm.Text = "Conferma";
			this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
			// 
			// pictureBox3
			// 
			this.pictureBox3.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
			this.pictureBox3.Location = new System.Drawing.Point(213, 21);
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.Size = new System.Drawing.Size(62, 62);
			this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			// 
			// lblInfo
			// 
			this.lblInfo.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.lblInfo.BackColor = System.Drawing.Color.Black;
			this.lblInfo.ForeColor = System.Drawing.Color.White;
			this.lblInfo.Location = new System.Drawing.Point(283, 21);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Size = new System.Drawing.Size(142, 29);
			this.lblInfo.Text = "Info";
			// 
			// pictureBox2
			// 
			this.pictureBox2.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.pictureBox2.BackColor = System.Drawing.Color.Black;
			this.pictureBox2.Location = new System.Drawing.Point(202, 6);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(234, 145);
			// 
			// pbBackground
			// 
			this.pbBackground.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pbBackground.Image = ((System.Drawing.Image)(resources.GetObject("pbBackground.Image")));
			this.pbBackground.Location = new System.Drawing.Point(0, 0);
			this.pbBackground.Name = "pbBackground";
			this.pbBackground.Size = new System.Drawing.Size(638, 408);
			this.pbBackground.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			// 
			// MUPlatesForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(638, 455);
			this.Controls.Add(this.pnlMain);
			this.Controls.Add(this.pnlBottom);
			this.Controls.Add(this.pnlTop);
			this.MinimizeBox = false;
			this.Name = "MUPlatesForm";
			this.Text = "MUPlatesForm";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.pnlTop.ResumeLayout(false);
			this.pnlBottom.ResumeLayout(false);
			this.pnlMain.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		public MUPlatesForm(Plate plate)
		{
			InitializeComponent();
			InitializeForm(plate);
		}

		#region Routine di inizializzazione
		private void InitializeForm(Plate plate)
		{
			AppCore.PrepareForm(this);

			// Overrides the designer's Maximized state set in InitializeComponent.
			this.WindowState = System.Windows.Forms.FormWindowState.Normal;

			InitInputPanel();

			SetupDialog(plate);
		}
		#endregion

		#region Proprietà pubbliche
		public InputDialogUserAction UserAction
		{
			get { return _userAction; }
		}
		#endregion

		#region Metodi pubblici
		/// <summary>
		/// Reads the amount text fresh on each loop test; btnConfirm_Click only closes with Confirm
		/// once it parses as an integer. An amount of 3 yields three orders, each carrying the
		/// txtUM text and the plate's id and name.
		/// </summary>
		public OrdersList GetOrdersList()
		{
			OrdersList result = new OrdersList();

			for (int i = 0; i < Convert.ToInt32(txtAmount.Text); i++)
				result.Add(new Order(_plate.Id,txtUM.Text, 0,_plate.Name,0,0,0,"",false));

			return result;
		}
		#endregion

		#region Routine di inizializzazione
		private void SetupDialog(Plate plate)
		{
			_plate = plate;

			// This assignment fires UpdateTotal while txtUM is still empty, so the total briefly
			// reads 0 before the next assignment corrects it.
			this.txtAmount.Text = "1";
			this.lblUM.Text = _plate.MeasurementUnit;

			int i = 1;
			// The "F" format uses the current culture's default decimals, such as "1.00".
			this.txtUM.Text = i.ToString("F");

			lblTot.Text = "Tot.(" + _plate.MeasurementUnit + ")";
			this.lblInfo.Text = _plate.Name;						
		}
		#endregion

		#region Gestori eventi fissi
		private void btnConfirm_Click(object sender, System.EventArgs e)
		{
			// The -1 default marks text that failed to parse.
			if(Convertions.StringToIntDef(txtAmount.Text,-1) == -1 ||
				Convertions.StringToDoubleDef(txtUM.Text,-1) == -1)
			{
				MessageBox.Show("Quantità o Peso unitario non specificati correttamente");
				return;
			}
			// Normalizes the checked weight to "F" form; the TextChanged event refreshes the total.
			txtUM.Text = Convertions.StringToDoubleDef(txtUM.Text,0).ToString("F");

			_userAction = InputDialogUserAction.Confirm;
			this.Close();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			_userAction = InputDialogUserAction.Cancel;
			this.Close();		
		}
		#endregion

		#region Gestori eventi dei controlli
		private void txtAmount_TextChanged(object sender, System.EventArgs e)
		{
			UpdateTotal();
		}

		private void txtUM_TextChanged(object sender, System.EventArgs e)
		{
			UpdateTotal();
		}

		/// <summary>
		/// Unparsable or empty fields count as 0, so amount 3 with unit 2.50 gives 7.50, and a
		/// cleared field gives 0.00.
		/// </summary>
		private void UpdateTotal()
		{
			int _amount = Convertions.StringToIntDef(txtAmount.Text,0);
			double _unit = Convertions.StringToDoubleDef(txtUM.Text,0);

			double _tot = _amount * _unit;

			txtTotal.Text = _tot.ToString("F");
		}


		#endregion

		private void InitInputPanel()
		{
			if (Environment.OSVersion.Platform == PlatformID.WinCE)
			{
				try
				{
					// The panel starts hidden; the GotFocus handlers show it. Any exception here
					// leaves the field null, and ShowInputPanel then does nothing.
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
			if (Environment.OSVersion.Platform == PlatformID.WinCE && _inputPanel != null)
			{
				(_inputPanel as InputPanel).Enabled = bShow;
			}
		}

		private void txtAmount_GotFocus(object sender, System.EventArgs e)
		{
			ShowInputPanel(true);
		}

		private void txtUM_GotFocus(object sender, System.EventArgs e)
		{
			ShowInputPanel(true);
		}

		private void txtAmount_LostFocus(object sender, System.EventArgs e)
		{
			ShowInputPanel(false);
		}

		private void txtUM_LostFocus(object sender, System.EventArgs e)
		{
			ShowInputPanel(false);
		}

		private void txtAmount_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			bool valid = true;
			// Character code 8 is backspace; it and tab pass through, and every other non-digit is
			// swallowed.
			if(!(char.IsDigit(e.KeyChar) || e.KeyChar == 8 || e.KeyChar == '\t'))
				valid = false;			   

			e.Handled = !valid;

		}

		private void txtUM_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			bool valid = true;
			// Also allows the culture's currency decimal separator, so typing "2,5" works in a
			// comma-decimal culture.
			valid = char.IsDigit(e.KeyChar) || e.KeyChar.ToString() == NumberFormatInfo.CurrentInfo.CurrencyDecimalSeparator || e.KeyChar == 8 || e.KeyChar == '\t';

			e.Handled = !valid;
		}

		#region Pulsanti X
		private void btnClearAmount_Click(object sender, System.EventArgs e)
		{
			txtAmount.Text = "";
		}

		private void btnClearUM_Click(object sender, System.EventArgs e)
		{
			txtUM.Text = "";
		}

		private void btnClear_Click(object sender, System.EventArgs e)
		{
			// Each assignment fires TextChanged, so the total drops to 0.00.
			txtAmount.Text = "";
			txtUM.Text = "";
		}
		#endregion
	}
}
