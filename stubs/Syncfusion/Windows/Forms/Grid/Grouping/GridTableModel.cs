// Stand-in for the missing third-party grid control: GridTableModel (the grid model behind a grouping grid's table control).

namespace Syncfusion.Windows.Forms.Grid.Grouping
{
    public class GridTableModel : GridModel
    {
        public GridTableModel(GridTable table)
        {
            Table = table;
        }

        public GridTable Table { get; private set; }
    }
}
