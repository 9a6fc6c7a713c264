// Stand-in for the missing third-party grid control: GridVisibleColumnDescriptorCollection (the columns shown, in display order).
using System;
using Syncfusion.Grouping;

namespace Syncfusion.Windows.Forms.Grid.Grouping
{
    public class GridVisibleColumnDescriptorCollection : NamedDescriptorCollection<GridVisibleColumnDescriptor>
    {
        public GridVisibleColumnDescriptor Add(string name)
        {
            GridVisibleColumnDescriptor column = new GridVisibleColumnDescriptor(name);
            Add(column);
            return column;
        }

        public void Insert(int index, string name)
        {
            Insert(Math.Max(0, Math.Min(index, Count)), new GridVisibleColumnDescriptor(name));
        }

        protected override string NameOf(GridVisibleColumnDescriptor item)
        {
            return item.Name;
        }

        /// <summary>Replaces the columns by the ones of <paramref name="other"/>, in its order.</summary>
        public void InitializeFrom(GridVisibleColumnDescriptorCollection other)
        {
            InitializeFrom(other, column => new GridVisibleColumnDescriptor(column.Name));
        }
    }
}
