// Stand-in for the missing third-party chart library: ChartRegionCollection (the regions of the last drawing, topmost first).
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace Syncfusion.Windows.Forms.Chart
{
    public class ChartRegionCollection : IEnumerable<ChartRegion>
    {
        private readonly List<ChartRegion> items = new List<ChartRegion>();

        public int Count
        {
            get { return items.Count; }
        }

        public ChartRegion this[int index]
        {
            get { return items[index]; }
        }

        /// <summary>The topmost region under <paramref name="point"/>, or null.</summary>
        public ChartRegion HitTest(Point point)
        {
            for (int i = items.Count - 1; i >= 0; i--)
            {
                if (items[i].Contains(point))
                {
                    return items[i];
                }
            }
            return null;
        }

        internal void Add(ChartRegion region)
        {
            items.Add(region);
        }

        internal void Clear()
        {
            items.Clear();
        }

        public IEnumerator<ChartRegion> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }
}
