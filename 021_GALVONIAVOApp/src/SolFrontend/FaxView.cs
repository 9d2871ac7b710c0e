/*
 * Shows a bitmap in a top-most, screen-centred window whose docked bottom button returns OK. The
 * bitmap is stored before the controls are built, and Load sizes the form from it and gives it to
 * the picture box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GALVONIA.VO.App.SolFrontend
{
    public class FaxView : Form
    {
        private Bitmap _faxBmp;
        private PictureBox _picture;
        private Button button1;
        private IContainer components = null;

        public FaxView(Bitmap faxBmp)
        {
            _faxBmp = faxBmp;
            InitializeComponent();
        }

        private void FaxView_Load(object sender, EventArgs e)
        {
            if (_faxBmp != null)
            {
                // A 600x400 bitmap gives a 610x410 form; with a null bitmap the designer size
                // stays.
                this.Width = _faxBmp.Width + 10;
                this.Height = _faxBmp.Height + 10;
            }
            _picture.Image = _faxBmp;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this._picture = new PictureBox();
            this.button1 = new Button();
            ((ISupportInitialize)(this._picture)).BeginInit();
            this.SuspendLayout();
            // 
            // _picture
            // 
            this._picture.Dock = DockStyle.Fill;
            this._picture.Location = new Point(0, 0);
            this._picture.Name = "_picture";
            this._picture.Size = new Size(292, 266);
            this._picture.SizeMode = PictureBoxSizeMode.AutoSize;
            this._picture.TabIndex = 0;
            this._picture.TabStop = false;
            // 
            // button1
            // 
            this.button1.DialogResult = DialogResult.OK;
            this.button1.Dock = DockStyle.Bottom;
            this.button1.Location = new Point(0, 243);
            this.button1.Name = "button1";
            this.button1.Size = new Size(292, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "Close (to be able to go on)";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // FaxView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(292, 266);
            this.Controls.Add(this.button1);
            this.Controls.Add(this._picture);
            this.Name = "FaxView";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "FaxView";
            this.TopMost = true;
            this.Load += new EventHandler(this.FaxView_Load);
            ((ISupportInitialize)(this._picture)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
