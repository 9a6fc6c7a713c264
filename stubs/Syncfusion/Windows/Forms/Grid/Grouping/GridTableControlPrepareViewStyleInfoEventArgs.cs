// Stand-in for the missing third-party grid control: GridTableControlPrepareViewStyleInfoEventArgs and its handler (last change of a cell style before drawing).
namespace Syncfusion.Windows.Forms.Grid.Grouping
{
    public delegate void GridTableControlPrepareViewStyleInfoEventHandler(object sender, GridTableControlPrepareViewStyleInfoEventArgs e);

    public class GridTableControlPrepareViewStyleInfoEventArgs : GridTableControlEventArgs
    {
        public GridTableControlPrepareViewStyleInfoEventArgs(GridTableControl tableControl, Syncfusion.Windows.Forms.Grid.GridPrepareViewStyleInfoEventArgs inner)
            : base(tableControl)
        {
            Inner = inner;
        }

        public Syncfusion.Windows.Forms.Grid.GridPrepareViewStyleInfoEventArgs Inner { get; private set; }
    }
}
