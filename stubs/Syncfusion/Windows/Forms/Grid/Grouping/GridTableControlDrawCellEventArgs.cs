// Stand-in for the missing third-party grid control: GridTableControlDrawCellEventArgs and its handler (a cell about to be drawn).
namespace Syncfusion.Windows.Forms.Grid.Grouping
{
    public delegate void GridTableControlDrawCellEventHandler(object sender, GridTableControlDrawCellEventArgs e);

    public class GridTableControlDrawCellEventArgs : GridTableControlEventArgs
    {
        public GridTableControlDrawCellEventArgs(GridTableControl tableControl, Syncfusion.Windows.Forms.Grid.GridDrawCellEventArgs inner)
            : base(tableControl)
        {
            Inner = inner;
        }

        public Syncfusion.Windows.Forms.Grid.GridDrawCellEventArgs Inner { get; private set; }
    }
}
