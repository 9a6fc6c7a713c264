// Stand-in for the missing third-party grid control: SortColumnDescriptor (a field the records are sorted by).
using System;
using System.ComponentModel;

namespace Syncfusion.Grouping
{
    public class SortColumnDescriptor
    {
        private ListSortDirection sortDirection;

        public SortColumnDescriptor(string name)
            : this(name, ListSortDirection.Ascending)
        {
        }

        public SortColumnDescriptor(string name, ListSortDirection sortDirection)
        {
            Name = name;
            this.sortDirection = sortDirection;
        }

        public string Name { get; private set; }

        public ListSortDirection SortDirection
        {
            get { return sortDirection; }
            set
            {
                if (sortDirection != value)
                {
                    sortDirection = value;
                    EventHandler handler = Changed;
                    if (handler != null)
                    {
                        handler(this, EventArgs.Empty);
                    }
                }
            }
        }

        internal event EventHandler Changed;
    }
}
