using System.Drawing;
using System.Windows.Forms;

namespace Garverio.Mobile.ClientApp
{
    public class DataGridTextBoxColumnEventsArgs
    {
        public int RowIndex;
        public Color BackColor;
        public Color ForeColor;
        public Font Font;

        public DataGridTextBoxColumnEventsArgs(int rowIndex, Color backColor, Color foreColor, Font font)
        {
            RowIndex = rowIndex;
            BackColor = backColor;
            ForeColor = foreColor;
            Font = font;
        }
    }

    public delegate void BeforePaintEventHandler(object sender, DataGridTextBoxColumnEventsArgs e);

    /// <summary>
    /// Text column whose colours and font are chosen row by row by the BeforePaint handler.
    /// </summary>
    public class CustomDataGridTextBoxColumn : DataGridTextBoxColumn
    {
        public event BeforePaintEventHandler BeforePaint;

        protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
        {
            DataGridTextBoxColumnEventsArgs e = new DataGridTextBoxColumnEventsArgs(rowNum,
                backBrush is SolidBrush ? ((SolidBrush)backBrush).Color : Color.White,
                foreBrush is SolidBrush ? ((SolidBrush)foreBrush).Color : Color.Black,
                DataGridTableStyle != null && DataGridTableStyle.DataGrid != null ? DataGridTableStyle.DataGrid.Font : Control.DefaultFont);
            if (BeforePaint != null)
                BeforePaint(this, e);

            using (Brush back = new SolidBrush(e.BackColor))
            using (Brush fore = new SolidBrush(e.ForeColor))
            {
                g.FillRectangle(back, bounds);
                object value = GetColumnValueAtRow(source, rowNum);
                string text = value == null ? "" : value.ToString();
                StringFormat format = new StringFormat(StringFormatFlags.NoWrap);
                format.Alignment = Alignment == HorizontalAlignment.Right ? StringAlignment.Far :
                    Alignment == HorizontalAlignment.Center ? StringAlignment.Center : StringAlignment.Near;
                g.DrawString(text, e.Font, fore, bounds, format);
            }
        }
    }
}
