// Stand-in for the missing third-party chart library: ChartAreaCursorCollection (interactive cursors of a chart area).
using System;
using System.Collections;
using System.Collections.Generic;

namespace Syncfusion.Windows.Forms.Chart
{
    public class ChartAreaCursorCollection : IEnumerable<ChartInteractiveCursor>
    {
        private readonly List<ChartInteractiveCursor> items = new List<ChartInteractiveCursor>();

        internal event EventHandler Changed;

        public int Count
        {
            get { return items.Count; }
        }

        public ChartInteractiveCursor this[int index]
        {
            get { return items[index]; }
        }

        public void Add(ChartInteractiveCursor cursor)
        {
            items.Add(cursor);
            OnChanged();
        }

        public void Remove(ChartInteractiveCursor cursor)
        {
            items.Remove(cursor);
            OnChanged();
        }

        public void Clear()
        {
            items.Clear();
            OnChanged();
        }

        public IEnumerator<ChartInteractiveCursor> GetEnumerator()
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
