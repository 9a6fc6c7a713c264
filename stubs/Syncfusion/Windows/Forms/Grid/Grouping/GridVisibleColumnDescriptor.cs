// Stand-in for the missing third-party grid control: GridVisibleColumnDescriptor (a column shown, by name, in display order).
namespace Syncfusion.Windows.Forms.Grid.Grouping
{
    public class GridVisibleColumnDescriptor
    {
        public GridVisibleColumnDescriptor(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
