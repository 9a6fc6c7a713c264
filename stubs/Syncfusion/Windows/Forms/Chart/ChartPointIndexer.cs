// Stand-in for the missing third-party chart library: ChartPointIndexer (the points of one series).
using System;
using System.Collections;
using System.Collections.Generic;

namespace Syncfusion.Windows.Forms.Chart
{
    public class ChartPointIndexer : IEnumerable<ChartPoint>
    {
        private readonly List<ChartPoint> points = new List<ChartPoint>();

        internal event EventHandler Changed;

        public int Count
        {
            get { return points.Count; }
        }

        public ChartPoint this[int index]
        {
            get { return points[index]; }
            set { points[index] = value; OnChanged(); }
        }

        public int Add(double x, double y)
        {
            return Add(new ChartPoint(x, y));
        }

        public int Add(double x, params double[] yValues)
        {
            return Add(new ChartPoint(x, yValues));
        }

        public int Add(ChartPoint point)
        {
            points.Add(point);
            OnChanged();
            return points.Count - 1;
        }

        public void Insert(int index, ChartPoint point)
        {
            points.Insert(index, point);
            OnChanged();
        }

        public void RemoveAt(int index)
        {
            points.RemoveAt(index);
            OnChanged();
        }

        public void Remove(ChartPoint point)
        {
            if (points.Remove(point))
            {
                OnChanged();
            }
        }

        public int IndexOf(ChartPoint point)
        {
            return points.IndexOf(point);
        }

        public void Clear()
        {
            points.Clear();
            OnChanged();
        }

        public IEnumerator<ChartPoint> GetEnumerator()
        {
            return points.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return points.GetEnumerator();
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
