// Stand-in for the missing third-party grid control: GridTableControlKeyEventArgs and its handler (a key pressed in the table control).
namespace Syncfusion.Windows.Forms.Grid.Grouping
{
    public delegate void GridTableControlKeyEventHandler(object sender, GridTableControlKeyEventArgs e);

    public class GridTableControlKeyEventArgs : GridTableControlEventArgs
    {
        public GridTableControlKeyEventArgs(GridTableControl tableControl, System.Windows.Forms.KeyEventArgs inner)
            : base(tableControl)
        {
            Inner = inner;
        }

        public System.Windows.Forms.KeyEventArgs Inner { get; private set; }
    }
}
