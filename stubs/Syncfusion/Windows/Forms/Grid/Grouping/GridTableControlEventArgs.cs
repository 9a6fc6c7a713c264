// Stand-in for the missing third-party grid control: GridTableControlEventArgs and its handler (an event of a grouping grid's table control).
using System;

namespace Syncfusion.Windows.Forms.Grid.Grouping
{
    public delegate void GridTableControlEventHandler(object sender, GridTableControlEventArgs e);

    public class GridTableControlEventArgs : EventArgs
    {
        public GridTableControlEventArgs(GridTableControl tableControl)
        {
            TableControl = tableControl;
        }

        public GridTableControl TableControl { get; private set; }
    }
}
