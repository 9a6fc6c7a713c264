// Stand-in for the missing third-party grid control: GridTableControlMouseEventArgs and its handler (a mouse event of the table control).
namespace Syncfusion.Windows.Forms.Grid.Grouping
{
    public delegate void GridTableControlMouseEventHandler(object sender, GridTableControlMouseEventArgs e);

    public class GridTableControlMouseEventArgs : GridTableControlEventArgs
    {
        public GridTableControlMouseEventArgs(GridTableControl tableControl, System.Windows.Forms.MouseEventArgs inner)
            : base(tableControl)
        {
            Inner = inner;
        }

        public System.Windows.Forms.MouseEventArgs Inner { get; private set; }
    }
}
