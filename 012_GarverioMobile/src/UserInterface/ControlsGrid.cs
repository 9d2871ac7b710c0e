/*
 * Lays controls out on a uniform grid. The area given by Top, Left, Width and Height is split into
 * RowsCount by ColumnsCount equal cells, and AdjustControl sizes a control to one cell and places
 * it at a zero-based row and column. Cell sizes use integer division, so leftover pixels stay
 * unused at the right and bottom edges. All six properties must be set before layout, and a zero
 * row or column count makes the division throw DivideByZeroException.
 */
using System.Windows.Forms;

namespace Garverio.Mobile.UserInterface
{
    public class ControlsGrid
    {
        #region Private members
        private int top;
        private int left;
        private int height;
        private int width;
        private int columnsCount;
        private int rowsCount;
        #endregion //Private members

        /// <summary>
        /// Example: Top 10, Left 0, Width 240, Height 300, 3 columns and 5 rows give 80 by 60
        /// cells, so row 2, column 1 lands at top 130, left 80.
        /// </summary>
        public void AdjustControl(int row, int column, Control control, bool visible)
        {
            control.SuspendLayout();

            control.Visible = visible;
            control.Top = top + getRowTop(row);
            control.Left = left + getColumnLeft(column);
            control.Height = GetCellsHeight();
            control.Width = GetCellsWidth();

            control.ResumeLayout();
        }

        /// <summary>
        /// The extra values are added after the grid position. With the 80-pixel cells of the
        /// example above, a forcedTop of -5 nudges the control up five pixels and an addedWidth of
        /// 80 lets it span a second column.
        /// </summary>
        public void AdjustControl(int row, int column, Control control, bool visible, int addedHeight, int addedWidth, int forcedTop, int forcedLeft)
        {
            control.SuspendLayout();

            control.Visible = visible;
            control.Top = top + getRowTop(row) + forcedTop;
            control.Left = left + getColumnLeft(column) + forcedLeft;
            control.Height = GetCellsHeight() + addedHeight;
            control.Width = GetCellsWidth() + addedWidth;

            control.ResumeLayout();
        }

        public int GetCellsWidth()
        {
            return this.width / this.columnsCount;
        }

        public int GetCellsHeight()
        {
            return this.height / this.rowsCount;
        }

        private int getRowTop(int row)
        {
            return row * GetCellsHeight();
        }

        private int getColumnLeft(int column)
        {
            return column * GetCellsWidth();
        }

        #region Properties
        public int Top
        {
            get { return this.top; }
            set { this.top = value; }
        }

        public int Left
        {
            get { return this.left; }
            set { this.left = value; }
        }

        public int Width
        {
            get { return this.width; }
            set { this.width = value; }
        }

        public int Height
        {
            get { return this.height; }
            set { this.height = value; }
        }

        public int ColumnsCount
        {
            get { return this.columnsCount; }
            set { this.columnsCount = value; }
        } 

        public int RowsCount
        {
            get { return this.rowsCount; }
            set { this.rowsCount = value; }
        }
        #endregion //Properties
    }
}
