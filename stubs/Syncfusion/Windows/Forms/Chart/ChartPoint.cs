// Stand-in for the missing third-party chart library: ChartPoint (an X value with one or more Y values).
namespace Syncfusion.Windows.Forms.Chart
{
    public class ChartPoint
    {
        public ChartPoint()
        {
            YValues = new double[] { 0 };
        }

        public ChartPoint(double x, double y)
        {
            X = x;
            YValues = new double[] { y };
        }

        public ChartPoint(double x, double[] yValues)
        {
            X = x;
            YValues = yValues ?? new double[] { 0 };
        }

        public double X { get; set; }

        public double[] YValues { get; set; }

        public bool IsEmpty { get; set; }
    }
}
