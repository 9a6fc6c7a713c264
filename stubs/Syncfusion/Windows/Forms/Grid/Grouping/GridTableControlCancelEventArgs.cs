// Stand-in for the missing third-party grid control: GridTableControlCancelEventArgs and its handler (a cancelable event of the table control).
namespace Syncfusion.Windows.Forms.Grid.Grouping
{
    public delegate void GridTableControlCancelEventHandler(object sender, GridTableControlCancelEventArgs e);

    public class GridTableControlCancelEventArgs : GridTableControlEventArgs
    {
        public GridTableControlCancelEventArgs(GridTableControl tableControl, System.ComponentModel.CancelEventArgs inner)
            : base(tableControl)
        {
            Inner = inner;
        }

        public System.ComponentModel.CancelEventArgs Inner { get; private set; }
    }
}
