// Stand-in for the missing third-party grid control: GridColumnDescriptorCollection (the columns a grouping grid table knows).
using Syncfusion.Grouping;

namespace Syncfusion.Windows.Forms.Grid.Grouping
{
    /// <summary>Changed is raised also when a column changes.</summary>
    public class GridColumnDescriptorCollection : NamedDescriptorCollection<GridColumnDescriptor>
    {
        public GridColumnDescriptor Add(string name)
        {
            GridColumnDescriptor column = new GridColumnDescriptor(name);
            Add(column);
            return column;
        }

        protected override string NameOf(GridColumnDescriptor item)
        {
            return item.Name;
        }

        protected override void Watch(GridColumnDescriptor item, bool on)
        {
            if (on)
            {
                item.Changed += Item_Changed;
            }
            else
            {
                item.Changed -= Item_Changed;
            }
        }
    }
}
