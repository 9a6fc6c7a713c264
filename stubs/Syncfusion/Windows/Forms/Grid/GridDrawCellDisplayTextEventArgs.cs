// Stand-in for the missing third-party grid control: GridDrawCellDisplayTextEventArgs (the text a cell is about to show).
using System.ComponentModel;

namespace Syncfusion.Windows.Forms.Grid
{
    public class GridDrawCellDisplayTextEventArgs : CancelEventArgs
    {
        public GridDrawCellDisplayTextEventArgs(int rowIndex, int colIndex, GridStyleInfo style, string displayText)
        {
            RowIndex = rowIndex;
            ColIndex = colIndex;
            Style = style;
            DisplayText = displayText;
        }

        public int RowIndex { get; private set; }
        public int ColIndex { get; private set; }
        public GridStyleInfo Style { get; private set; }
        public string DisplayText { get; set; }
    }
}
