// Stand-in for the missing third-party grid control: GridPrepareViewStyleInfoEventArgs (last change of a cell style before drawing).
using System;

namespace Syncfusion.Windows.Forms.Grid
{
    public class GridPrepareViewStyleInfoEventArgs : EventArgs
    {
        public GridPrepareViewStyleInfoEventArgs(int rowIndex, int colIndex, GridStyleInfo style)
        {
            RowIndex = rowIndex;
            ColIndex = colIndex;
            Style = style;
        }

        public int RowIndex { get; private set; }
        public int ColIndex { get; private set; }
        public GridStyleInfo Style { get; private set; }
    }
}
