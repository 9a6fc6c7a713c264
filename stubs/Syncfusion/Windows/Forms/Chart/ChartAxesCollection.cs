// Stand-in for the missing third-party chart library: ChartAxesCollection (all axes of a chart, primary ones first).
using System;
using System.Collections;
using System.Collections.Generic;

namespace Syncfusion.Windows.Forms.Chart
{
    public class ChartAxesCollection : IEnumerable<ChartAxis>
    {
        private readonly List<ChartAxis> items = new List<ChartAxis>();

        internal event EventHandler Changed;

        public int Count
        {
            get { return items.Count; }
        }

        public ChartAxis this[int index]
        {
            get { return items[index]; }
        }

        public int Add(ChartAxis axis)
        {
            if (axis != null && !items.Contains(axis))
            {
                items.Add(axis);
                OnChanged();
            }
            return items.IndexOf(axis);
        }

        public void Remove(ChartAxis axis)
        {
            if (items.Remove(axis))
            {
                OnChanged();
            }
        }

        public bool Contains(ChartAxis axis)
        {
            return items.Contains(axis);
        }

        public int IndexOf(ChartAxis axis)
        {
            return items.IndexOf(axis);
        }

        public IEnumerator<ChartAxis> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return items.GetEnumerator();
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
