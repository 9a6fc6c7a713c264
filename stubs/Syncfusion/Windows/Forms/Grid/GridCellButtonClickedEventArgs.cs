// Stand-in for the missing third-party grid control: GridCellButtonClickedEventArgs (a click on a cell button).
using System.ComponentModel;

namespace Syncfusion.Windows.Forms.Grid
{
    public class GridCellButtonClickedEventArgs : CancelEventArgs
    {
        public GridCellButtonClickedEventArgs(int rowIndex, int colIndex, GridCellButton button)
        {
            RowIndex = rowIndex;
            ColIndex = colIndex;
            Button = button;
        }

        public int RowIndex { get; private set; }
        public int ColIndex { get; private set; }
        public GridCellButton Button { get; private set; }
    }
}
