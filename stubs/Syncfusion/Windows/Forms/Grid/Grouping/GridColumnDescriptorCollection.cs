// Stand-in for the missing third-party grid control: GridColumnDescriptorCollection (the columns a grouping grid table knows).
using System;
using System.Collections.ObjectModel;

namespace Syncfusion.Windows.Forms.Grid.Grouping
{
    public class GridColumnDescriptorCollection : Collection<GridColumnDescriptor>
    {
        /// <summary>Raised after a column was added, removed or changed.</summary>
        public event EventHandler Changed;

        /// <summary>The column with that name; null when there is none.</summary>
        public GridColumnDescriptor this[string name]
        {
            get
            {
                int index = IndexOf(name);
                return index >= 0 ? this[index] : null;
            }
        }

        public GridColumnDescriptor Add(string name)
        {
            GridColumnDescriptor column = new GridColumnDescriptor(name);
            Add(column);
            return column;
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

        protected override void InsertItem(int index, GridColumnDescriptor item)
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

        protected override void SetItem(int index, GridColumnDescriptor item)
        {
            this[index].Changed -= Item_Changed;
            base.SetItem(index, item);
            item.Changed += Item_Changed;
            OnChanged();
        }

        protected override void ClearItems()
        {
            foreach (GridColumnDescriptor column in Items)
            {
                column.Changed -= Item_Changed;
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
