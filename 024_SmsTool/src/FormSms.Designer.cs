using System;
using System.Windows.Forms;

namespace SmsTool
{
    partial class FormSms
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox TextTelefono;
        private System.Windows.Forms.Button ButtonSendSMS;
        private System.Windows.Forms.CheckBox CheckUnicode;
        private System.Windows.Forms.CheckBox CheckAlert;
        private System.Windows.Forms.CheckBox CheckAutoClose;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox ComboOperatore;
        private Label label5;
        private System.Windows.Forms.TextBox TextTimeOut;
        private Label label4;
        private System.Windows.Forms.TextBox TextBaudRate;
        private System.Windows.Forms.ComboBox ComboCom;
        private Label label2;
        private Label label1;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.TextTelefono = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.CheckAutoClose = new System.Windows.Forms.CheckBox();
            this.ButtonSendSMS = new System.Windows.Forms.Button();
            this.CheckUnicode = new System.Windows.Forms.CheckBox();
            this.CheckAlert = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ComboOperatore = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.TextTimeOut = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.TextBaudRate = new System.Windows.Forms.TextBox();
            this.ComboCom = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(342, 254);
            this.panel1.TabIndex = 0;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.TextTelefono);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.CheckAutoClose);
            this.groupBox2.Controls.Add(this.ButtonSendSMS);
            this.groupBox2.Controls.Add(this.CheckUnicode);
            this.groupBox2.Controls.Add(this.CheckAlert);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(0, 133);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(342, 121);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Dati per invio del messaggio:";
            // 
            // TextTelefono
            // 
            this.TextTelefono.Location = new System.Drawing.Point(142, 20);
            this.TextTelefono.Name = "TextTelefono";
            this.TextTelefono.Size = new System.Drawing.Size(184, 21);
            this.TextTelefono.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 23);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(93, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Numero Telefono:";
            // 
            // CheckAutoClose
            // 
            this.CheckAutoClose.AutoSize = true;
            this.CheckAutoClose.Checked = true;
            this.CheckAutoClose.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CheckAutoClose.Location = new System.Drawing.Point(13, 98);
            this.CheckAutoClose.Name = "CheckAutoClose";
            this.CheckAutoClose.Size = new System.Drawing.Size(111, 17);
            this.CheckAutoClose.TabIndex = 4;
            this.CheckAutoClose.Text = "Chiudi dopo l\'invio";
            this.CheckAutoClose.UseVisualStyleBackColor = true;
            // 
            // ButtonSendSMS
            // 
            this.ButtonSendSMS.Location = new System.Drawing.Point(251, 94);
            this.ButtonSendSMS.Name = "ButtonSendSMS";
            this.ButtonSendSMS.Size = new System.Drawing.Size(75, 23);
            this.ButtonSendSMS.TabIndex = 5;
            this.ButtonSendSMS.Text = "Invia SMS";
            this.ButtonSendSMS.UseVisualStyleBackColor = true;
            this.ButtonSendSMS.Click += new System.EventHandler(this.ButtonSendSMS_Click);
            // 
            // CheckUnicode
            // 
            this.CheckUnicode.AutoSize = true;
            this.CheckUnicode.Location = new System.Drawing.Point(13, 75);
            this.CheckUnicode.Name = "CheckUnicode";
            this.CheckUnicode.Size = new System.Drawing.Size(119, 17);
            this.CheckUnicode.TabIndex = 3;
            this.CheckUnicode.Text = "Invia come Unicode";
            this.CheckUnicode.UseVisualStyleBackColor = true;
            // 
            // CheckAlert
            // 
            this.CheckAlert.AutoSize = true;
            this.CheckAlert.Location = new System.Drawing.Point(13, 52);
            this.CheckAlert.Name = "CheckAlert";
            this.CheckAlert.Size = new System.Drawing.Size(104, 17);
            this.CheckAlert.TabIndex = 2;
            this.CheckAlert.Text = "Invia come Alert";
            this.CheckAlert.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ComboOperatore);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.TextTimeOut);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.TextBaudRate);
            this.groupBox1.Controls.Add(this.ComboCom);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(342, 133);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Connessione al telefono:";
            // 
            // ComboOperatore
            // 
            this.ComboOperatore.FormattingEnabled = true;
            this.ComboOperatore.Location = new System.Drawing.Point(144, 103);
            this.ComboOperatore.Name = "ComboOperatore";
            this.ComboOperatore.Size = new System.Drawing.Size(184, 21);
            this.ComboOperatore.TabIndex = 7;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 106);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(61, 13);
            this.label5.TabIndex = 6;
            this.label5.Text = "Operatore:";
            // 
            // TextTimeOut
            // 
            this.TextTimeOut.Location = new System.Drawing.Point(144, 74);
            this.TextTimeOut.Name = "TextTimeOut";
            this.TextTimeOut.Size = new System.Drawing.Size(184, 21);
            this.TextTimeOut.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 77);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(49, 13);
            this.label4.TabIndex = 4;
            this.label4.Text = "Timeout:";
            // 
            // TextBaudRate
            // 
            this.TextBaudRate.Location = new System.Drawing.Point(144, 47);
            this.TextBaudRate.Name = "TextBaudRate";
            this.TextBaudRate.Size = new System.Drawing.Size(184, 21);
            this.TextBaudRate.TabIndex = 3;
            this.TextBaudRate.Text = "9600";
            // 
            // ComboCom
            // 
            this.ComboCom.FormattingEnabled = true;
            this.ComboCom.Location = new System.Drawing.Point(144, 20);
            this.ComboCom.Name = "ComboCom";
            this.ComboCom.Size = new System.Drawing.Size(184, 21);
            this.ComboCom.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 50);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(61, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Baud Rate:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(34, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "COM:";
            // 
            // FormSms
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(342, 254);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormSms";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Sms Tool";
            this.panel1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
