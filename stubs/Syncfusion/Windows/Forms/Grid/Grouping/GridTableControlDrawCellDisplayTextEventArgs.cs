// Stand-in for the missing third-party grid control: GridTableControlDrawCellDisplayTextEventArgs and its handler (the text a cell is about to show).
namespace Syncfusion.Windows.Forms.Grid.Grouping
{
    public delegate void GridTableControlDrawCellDisplayTextEventHandler(object sender, GridTableControlDrawCellDisplayTextEventArgs e);

    public class GridTableControlDrawCellDisplayTextEventArgs : GridTableControlEventArgs
    {
        public GridTableControlDrawCellDisplayTextEventArgs(GridTableControl tableControl, Syncfusion.Windows.Forms.Grid.GridDrawCellDisplayTextEventArgs inner)
            : base(tableControl)
        {
            Inner = inner;
        }

        public Syncfusion.Windows.Forms.Grid.GridDrawCellDisplayTextEventArgs Inner { get; private set; }
    }
}
