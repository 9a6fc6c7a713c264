// Stand-in for the missing third-party chart library: ChartStripLineCollection (strip lines of one axis).
using System;
using System.Collections;
using System.Collections.Generic;

namespace Syncfusion.Windows.Forms.Chart
{
    public class ChartStripLineCollection : IEnumerable<ChartStripLine>
    {
        private readonly List<ChartStripLine> items = new List<ChartStripLine>();

        internal event EventHandler Changed;

        public int Count
        {
            get { return items.Count; }
        }

        public ChartStripLine this[int index]
        {
            get { return items[index]; }
        }

        public int Add(ChartStripLine line)
        {
            items.Add(line);
            OnChanged();
            return items.Count - 1;
        }

        public void Remove(ChartStripLine line)
        {
            items.Remove(line);
            OnChanged();
        }

        public void RemoveAt(int index)
        {
            items.RemoveAt(index);
            OnChanged();
        }

        public void Clear()
        {
            items.Clear();
            OnChanged();
        }

        public bool Contains(ChartStripLine line)
        {
            return items.Contains(line);
        }

        public IEnumerator<ChartStripLine> GetEnumerator()
        {
            // A copy, so that callers may remove lines while they walk the collection.
            return new List<ChartStripLine>(items).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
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
