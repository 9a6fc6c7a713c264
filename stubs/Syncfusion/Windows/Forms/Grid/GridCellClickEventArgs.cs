// Stand-in for the missing third-party grid control: GridCellClickEventArgs (a mouse click in a cell).
using System.ComponentModel;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Grid
{
    public class GridCellClickEventArgs : CancelEventArgs
    {
        public GridCellClickEventArgs(int rowIndex, int colIndex, MouseEventArgs mouseEventArgs)
        {
            RowIndex = rowIndex;
            ColIndex = colIndex;
            MouseEventArgs = mouseEventArgs;
        }

        public int RowIndex { get; private set; }
        public int ColIndex { get; private set; }
        public MouseEventArgs MouseEventArgs { get; private set; }
    }
}
