// Stand-in for the missing third-party chart library: ChartSeriesCollection (the series of a chart, by index or name).
using System;
using System.Collections;
using System.Collections.Generic;

namespace Syncfusion.Windows.Forms.Chart
{
    public class ChartSeriesCollection : IEnumerable<ChartSeries>
    {
        private readonly List<ChartSeries> items = new List<ChartSeries>();

        internal ChartControl Owner { get; set; }

        public event EventHandler Changed;

        public int Count
        {
            get { return items.Count; }
        }

        public ChartSeries this[int index]
        {
            get { return index >= 0 && index < items.Count ? items[index] : null; }
        }

        public ChartSeries this[string name]
        {
            get { return items.Find(s => s.Name == name); }
        }

        public int Add(ChartSeries series)
        {
            if (series == null)
            {
                return -1;
            }
            items.Add(series);
            series.Owner = Owner;
            series.Changed += Series_Changed;
            OnChanged();
            return items.Count - 1;
        }

        public void Insert(int index, ChartSeries series)
        {
            items.Insert(index, series);
            series.Owner = Owner;
            series.Changed += Series_Changed;
            OnChanged();
        }

        public void Remove(ChartSeries series)
        {
            if (series != null && items.Remove(series))
            {
                series.Changed -= Series_Changed;
                OnChanged();
            }
        }

        public void RemoveAt(int index)
        {
            Remove(this[index]);
        }

        public bool Contains(ChartSeries series)
        {
            return items.Contains(series);
        }

        public int IndexOf(ChartSeries series)
        {
            return items.IndexOf(series);
        }

        public void Clear()
        {
            foreach (ChartSeries s in items)
            {
                s.Changed -= Series_Changed;
            }
            items.Clear();
            OnChanged();
        }

        public IEnumerator<ChartSeries> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return items.GetEnumerator();
        }

        private void Series_Changed(object sender, EventArgs e)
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
