// Stand-in for the missing third-party grid control: GridDrawCellEventArgs (a cell about to be drawn).
using System.ComponentModel;
using System.Drawing;

namespace Syncfusion.Windows.Forms.Grid
{
    public class GridDrawCellEventArgs : CancelEventArgs
    {
        public GridDrawCellEventArgs(int rowIndex, int colIndex, GridStyleInfo style, Rectangle bounds)
        {
            RowIndex = rowIndex;
            ColIndex = colIndex;
            Style = style;
            Bounds = bounds;
        }

        public int RowIndex { get; private set; }
        public int ColIndex { get; private set; }
        public GridStyleInfo Style { get; private set; }
        public Rectangle Bounds { get; private set; }
    }
}
