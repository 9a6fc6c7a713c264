// Stand-in for the missing third-party chart library: ChartAreaCursorCollection (interactive cursors of a chart area).
namespace Syncfusion.Windows.Forms.Chart
{
    public class ChartAreaCursorCollection : ChartItemCollection<ChartInteractiveCursor>
    {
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
    }
}
