// Stand-in for the missing third-party chart library: ChartAxesCollection (all axes of a chart, primary ones first).
namespace Syncfusion.Windows.Forms.Chart
{
    public class ChartAxesCollection : ChartItemCollection<ChartAxis>
    {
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
    }
}
