// Stand-in for the missing third-party grid control: GridVisibleColumnDescriptorCollection (the columns shown, in display order).
using System;
using System.Collections.ObjectModel;

namespace Syncfusion.Windows.Forms.Grid.Grouping
{
    public class GridVisibleColumnDescriptorCollection : Collection<GridVisibleColumnDescriptor>
    {
        /// <summary>Raised after every change of the order or content.</summary>
        public event EventHandler Changed;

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

        public GridVisibleColumnDescriptor this[string name]
        {
            get
            {
                int index = IndexOf(name);
                return index >= 0 ? this[index] : null;
            }
        }

        /// <summary>Replaces the columns by the ones of <paramref name="other"/>, in its order.</summary>
        public void InitializeFrom(GridVisibleColumnDescriptorCollection other)
        {
            if (ReferenceEquals(other, this))
            {
                return;
            }
            Items.Clear();
            if (other != null)
            {
                foreach (GridVisibleColumnDescriptor column in other)
                {
                    Items.Add(new GridVisibleColumnDescriptor(column.Name));
                }
            }
            OnChanged();
        }

        protected override void InsertItem(int index, GridVisibleColumnDescriptor item)
        {
            base.InsertItem(index, item);
            OnChanged();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            OnChanged();
        }

        protected override void SetItem(int index, GridVisibleColumnDescriptor item)
        {
            base.SetItem(index, item);
            OnChanged();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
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
