// Stand-in for the missing third-party grid control: SortColumnDescriptorCollection (the sort keys of a table, first is strongest).
using System.ComponentModel;

namespace Syncfusion.Grouping
{
    /// <summary>Changed is raised also when a key's direction changes, so the table can sort again.</summary>
    public class SortColumnDescriptorCollection : NamedDescriptorCollection<SortColumnDescriptor>
    {
        public SortColumnDescriptor Add(string name)
        {
            SortColumnDescriptor sort = new SortColumnDescriptor(name);
            Add(sort);
            return sort;
        }

        public SortColumnDescriptor Add(string name, ListSortDirection direction)
        {
            SortColumnDescriptor sort = new SortColumnDescriptor(name, direction);
            Add(sort);
            return sort;
        }

        protected override string NameOf(SortColumnDescriptor item)
        {
            return item.Name;
        }

        protected override void Watch(SortColumnDescriptor item, bool on)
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

        /// <summary>Replaces the keys by copies of the ones of <paramref name="other"/>.</summary>
        public void InitializeFrom(SortColumnDescriptorCollection other)
        {
            InitializeFrom(other, sort => new SortColumnDescriptor(sort.Name, sort.SortDirection));
        }
    }
}
