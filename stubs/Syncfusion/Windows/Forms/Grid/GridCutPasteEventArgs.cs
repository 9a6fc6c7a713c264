// Stand-in for the missing third-party grid control: GridCutPasteEventArgs and GridCutPasteEventHandler (clipboard copy of the grid).
using System;

namespace Syncfusion.Windows.Forms.Grid
{
    public delegate void GridCutPasteEventHandler(object sender, GridCutPasteEventArgs e);

    public class GridCutPasteEventArgs : EventArgs
    {
        public GridCutPasteEventArgs(GridRangeInfo range)
        {
            Range = range;
        }

        public GridRangeInfo Range { get; private set; }

        /// <summary>Set by a handler that did the copy itself; the grid then copies nothing.</summary>
        public bool Handled { get; set; }
    }
}
