// Stand-in for the missing third-party grid control: SortColumnDescriptorCollection (the sort keys of a table, first is strongest).
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Syncfusion.Grouping
{
    public class SortColumnDescriptorCollection : Collection<SortColumnDescriptor>
    {
        /// <summary>Raised after every change (also of a key's direction), so the table can sort again.</summary>
        public event EventHandler Changed;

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

        public bool Contains(string name)
        {
            return IndexOf(name) >= 0;
        }

        public int IndexOf(string name)
        {
            for (int i = 0; i < Count; i++)
            {
                if (this[i].Name == name)
                {
                    return i;
                }
            }
            return -1;
        }

        public void Remove(string name)
        {
            int index = IndexOf(name);
            if (index >= 0)
            {
                RemoveAt(index);
            }
        }

        public SortColumnDescriptor this[string name]
        {
            get
            {
                int index = IndexOf(name);
                return index >= 0 ? this[index] : null;
            }
        }

        /// <summary>Replaces the keys by copies of the ones of <paramref name="other"/>.</summary>
        public void InitializeFrom(SortColumnDescriptorCollection other)
        {
            if (ReferenceEquals(other, this))
            {
                return;
            }
            foreach (SortColumnDescriptor sort in Items)
            {
                sort.Changed -= Item_Changed;
            }
            Items.Clear();
            if (other != null)
            {
                foreach (SortColumnDescriptor sort in other)
                {
                    SortColumnDescriptor copy = new SortColumnDescriptor(sort.Name, sort.SortDirection);
                    copy.Changed += Item_Changed;
                    Items.Add(copy);
                }
            }
            OnChanged();
        }

        protected override void InsertItem(int index, SortColumnDescriptor item)
        {
            base.InsertItem(index, item);
            item.Changed += Item_Changed;
            OnChanged();
        }

        protected override void RemoveItem(int index)
        {
            this[index].Changed -= Item_Changed;
            base.RemoveItem(index);
            OnChanged();
        }

        protected override void SetItem(int index, SortColumnDescriptor item)
        {
            this[index].Changed -= Item_Changed;
            base.SetItem(index, item);
            item.Changed += Item_Changed;
            OnChanged();
        }

        protected override void ClearItems()
        {
            foreach (SortColumnDescriptor sort in Items)
            {
                sort.Changed -= Item_Changed;
            }
            base.ClearItems();
            OnChanged();
        }

        private void Item_Changed(object sender, EventArgs e)
        {
            OnChanged();
        }

        private void OnChanged()
        {
            EventHandler handler = Changed;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
