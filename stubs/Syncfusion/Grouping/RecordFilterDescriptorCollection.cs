// Stand-in for the missing third-party grid control: RecordFilterDescriptorCollection (the record filters of a table; all must pass).
using System;
using System.Collections.ObjectModel;

namespace Syncfusion.Grouping
{
    public class RecordFilterDescriptorCollection : Collection<RecordFilterDescriptor>
    {
        /// <summary>Raised after every change, so the table the filters belong to can filter again.</summary>
        public event EventHandler Changed;

        public RecordFilterDescriptor Add(string name, FilterCompareOperator compareOperator, object compareValue)
        {
            RecordFilterDescriptor filter = new RecordFilterDescriptor(name, compareOperator, compareValue);
            Add(filter);
            return filter;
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

        /// <summary>Removes the first filter on the field <paramref name="name"/>.</summary>
        public void Remove(string name)
        {
            int index = IndexOf(name);
            if (index >= 0)
            {
                RemoveAt(index);
            }
        }

        public RecordFilterDescriptor this[string name]
        {
            get
            {
                int index = IndexOf(name);
                return index >= 0 ? this[index] : null;
            }
        }

        /// <summary>Replaces the filters by the ones of <paramref name="other"/>.</summary>
        public void InitializeFrom(RecordFilterDescriptorCollection other)
        {
            if (ReferenceEquals(other, this))
            {
                return;
            }
            Items.Clear();
            if (other != null)
            {
                foreach (RecordFilterDescriptor filter in other)
                {
                    Items.Add(filter);
                }
            }
            OnChanged();
        }

        /// <summary>True when the record passes every filter.</summary>
        public bool CompareRecord(Record record)
        {
            foreach (RecordFilterDescriptor filter in this)
            {
                if (!filter.CompareRecord(record))
                {
                    return false;
                }
            }
            return true;
        }

        protected override void InsertItem(int index, RecordFilterDescriptor item)
        {
            base.InsertItem(index, item);
            OnChanged();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            OnChanged();
        }

        protected override void SetItem(int index, RecordFilterDescriptor item)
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
