// Stand-in for the missing third-party grid control: GridTableControlCellClickEventArgs and its handler (a click in a cell).
namespace Syncfusion.Windows.Forms.Grid.Grouping
{
    public delegate void GridTableControlCellClickEventHandler(object sender, GridTableControlCellClickEventArgs e);

    public class GridTableControlCellClickEventArgs : GridTableControlEventArgs
    {
        public GridTableControlCellClickEventArgs(GridTableControl tableControl, Syncfusion.Windows.Forms.Grid.GridCellClickEventArgs inner)
            : base(tableControl)
        {
            Inner = inner;
        }

        public Syncfusion.Windows.Forms.Grid.GridCellClickEventArgs Inner { get; private set; }
    }
}
