// Stand-in for the missing third-party chart library: ChartModel (the data of a chart: its series).
namespace Syncfusion.Windows.Forms.Chart
{
    public class ChartModel
    {
        internal ChartModel(ChartSeriesCollection series)
        {
            Series = series;
        }

        public ChartSeriesCollection Series { get; private set; }
    }
}
