// Stand-in for the missing third-party chart library: ChartLegendsList (the legends of a chart, by index or name).
using System.Collections;
using System.Collections.Generic;

namespace Syncfusion.Windows.Forms.Chart
{
    public class ChartLegendsList : IEnumerable<ChartLegend>
    {
        private readonly List<ChartLegend> items = new List<ChartLegend>();

        public int Count
        {
            get { return items.Count; }
        }

        public ChartLegend this[int index]
        {
            get { return items[index]; }
        }

        public ChartLegend this[string name]
        {
            get { return items.Find(l => l.Name == name); }
        }

        public int Add(ChartLegend legend)
        {
            items.Add(legend);
            return items.Count - 1;
        }

        public void Remove(ChartLegend legend)
        {
            items.Remove(legend);
        }

        public IEnumerator<ChartLegend> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }
}
