// Stand-in for the missing third-party grid control: GridEngine (the data side of a grouping grid: its table and named source lists).
using Syncfusion.Grouping;

namespace Syncfusion.Windows.Forms.Grid.Grouping
{
    public class GridEngine
    {
        public GridEngine(GridTable table)
        {
            Table = table;
            SourceListSet = new SourceListSet();
        }

        public GridTable Table { get; private set; }

        public GridTableDescriptor TableDescriptor
        {
            get { return Table.TableDescriptor; }
        }

        public SourceListSet SourceListSet { get; private set; }
    }
}
