namespace SmsTool
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Sends one test message with the connection settings of Program.Param, through FormSms.Test.
    /// </summary>
    public class FormTest : Form
    {
        private Panel panel1;
        private Label label1;
        private TextBox TextTelefono;
        private Label label2;
        private TextBox TextMessaggio;
        private Button ButtonInvia;
        private Label LabelEsito;

        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.label1 = new Label();
            this.TextTelefono = new TextBox();
            this.label2 = new Label();
            this.TextMessaggio = new TextBox();
            this.ButtonInvia = new Button();
            this.LabelEsito = new Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();

            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.LabelEsito);
            this.panel1.Controls.Add(this.ButtonInvia);
            this.panel1.Controls.Add(this.TextMessaggio);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.TextTelefono);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Name = "panel1";
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Blue;
            this.label1.Location = new System.Drawing.Point(11, 8);
            this.label1.Name = "label1";
            this.label1.Text = "Numero Telefono:";
            //
            // TextTelefono
            //
            this.TextTelefono.Location = new System.Drawing.Point(14, 24);
            this.TextTelefono.Name = "TextTelefono";
            this.TextTelefono.Size = new System.Drawing.Size(302, 21);
            this.TextTelefono.TabIndex = 1;
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Blue;
            this.label2.Location = new System.Drawing.Point(11, 52);
            this.label2.Name = "label2";
            this.label2.Text = "Testo del messaggio:";
            //
            // TextMessaggio
            //
            this.TextMessaggio.Location = new System.Drawing.Point(14, 68);
            this.TextMessaggio.MaxLength = 160;
            this.TextMessaggio.Multiline = true;
            this.TextMessaggio.Name = "TextMessaggio";
            this.TextMessaggio.Size = new System.Drawing.Size(302, 60);
            this.TextMessaggio.TabIndex = 2;
            this.TextMessaggio.Text = "Messaggio di prova";
            //
            // ButtonInvia
            //
            this.ButtonInvia.Location = new System.Drawing.Point(192, 136);
            this.ButtonInvia.Name = "ButtonInvia";
            this.ButtonInvia.Size = new System.Drawing.Size(124, 23);
            this.ButtonInvia.TabIndex = 3;
            this.ButtonInvia.Text = "Invia prova";
            this.ButtonInvia.UseVisualStyleBackColor = true;
            this.ButtonInvia.Click += new System.EventHandler(this.ButtonInvia_Click);
            //
            // LabelEsito
            //
            this.LabelEsito.AutoSize = true;
            this.LabelEsito.ForeColor = System.Drawing.Color.DimGray;
            this.LabelEsito.Location = new System.Drawing.Point(11, 141);
            this.LabelEsito.Name = "LabelEsito";

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(333, 170);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormTest";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Prova invio SMS";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        public FormTest()
        {
            this.InitializeComponent();

            if (Program.Param.Caption != "")
            {
                this.Text = Program.Param.Caption + " - prova";
            }
            this.TextTelefono.Text = Program.Param.Telefono;
        }

        private void ButtonInvia_Click(object sender, EventArgs e)
        {
            this.LabelEsito.Text = "Invio in corso...";
            this.LabelEsito.Refresh();

            if (FormSms.Test(this.TextMessaggio.Text, this.TextTelefono.Text))
            {
                this.LabelEsito.Text = "Messaggio inviato.";
            }
            else
            {
                this.LabelEsito.Text = "Invio non riuscito.";
            }
        }
    }
}
