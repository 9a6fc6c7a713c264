// Stand-in for the missing third-party grid control: GridTableControlCellButtonClickedEventArgs and its handler (a click on a cell button).
namespace Syncfusion.Windows.Forms.Grid.Grouping
{
    public delegate void GridTableControlCellButtonClickedEventHandler(object sender, GridTableControlCellButtonClickedEventArgs e);

    public class GridTableControlCellButtonClickedEventArgs : GridTableControlEventArgs
    {
        public GridTableControlCellButtonClickedEventArgs(GridTableControl tableControl, Syncfusion.Windows.Forms.Grid.GridCellButtonClickedEventArgs inner)
            : base(tableControl)
        {
            Inner = inner;
        }

        public Syncfusion.Windows.Forms.Grid.GridCellButtonClickedEventArgs Inner { get; private set; }
    }
}
