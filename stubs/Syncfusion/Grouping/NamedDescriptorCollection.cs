// Stand-in for the missing third-party grid control: the base of its descriptor collections (found by name; Changed after every change).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Syncfusion.Grouping
{
    public abstract class NamedDescriptorCollection<T> : Collection<T> where T : class
    {
        /// <summary>Raised after every change, so the table the descriptors belong to can update.</summary>
        public event EventHandler Changed;

        protected abstract string NameOf(T item);

        /// <summary>Hooks (on) or unhooks an item's own change event; items without one are not watched.</summary>
        protected virtual void Watch(T item, bool on)
        {
        }

        /// <summary>The descriptor with that name; null when there is none.</summary>
        public T this[string name]
        {
            get
            {
                int index = IndexOf(name);
                return index >= 0 ? this[index] : null;
            }
        }

        public bool Contains(string name)
        {
            return IndexOf(name) >= 0;
        }

        public int IndexOf(string name)
        {
            for (int i = 0; i < Count; i++)
            {
                if (NameOf(this[i]) == name)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>Removes the first descriptor named <paramref name="name"/>.</summary>
        public void Remove(string name)
        {
            int index = IndexOf(name);
            if (index >= 0)
            {
                RemoveAt(index);
            }
        }

        /// <summary>Replaces the descriptors by <paramref name="copy"/> of each of <paramref name="other"/>.</summary>
        protected void InitializeFrom(IEnumerable<T> other, Func<T, T> copy)
        {
            if (ReferenceEquals(other, this))
            {
                return;
            }
            foreach (T item in Items)
            {
                Watch(item, false);
            }
            Items.Clear();
            if (other != null)
            {
                foreach (T item in other)
                {
                    T added = copy(item);
                    Watch(added, true);
                    Items.Add(added);
                }
            }
            OnChanged();
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            Watch(item, true);
            OnChanged();
        }

        protected override void RemoveItem(int index)
        {
            Watch(this[index], false);
            base.RemoveItem(index);
            OnChanged();
        }

        protected override void SetItem(int index, T item)
        {
            Watch(this[index], false);
            base.SetItem(index, item);
            Watch(item, true);
            OnChanged();
        }

        protected override void ClearItems()
        {
            foreach (T item in Items)
            {
                Watch(item, false);
            }
            base.ClearItems();
            OnChanged();
        }

        protected void Item_Changed(object sender, EventArgs e)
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
