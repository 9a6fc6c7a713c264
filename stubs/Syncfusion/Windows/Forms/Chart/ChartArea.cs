// Stand-in for the missing third-party chart library: ChartArea (the plotting rectangle and its value/pixel conversions).
using System.Drawing;

namespace Syncfusion.Windows.Forms.Chart
{
    public class ChartArea
    {
        private readonly ChartControl chart;

        internal ChartArea(ChartControl chart)
        {
            this.chart = chart;
            InteractiveCursors = new ChartAreaCursorCollection();
            InteractiveCursors.Changed += (s, e) => chart.Redraw();
        }

        /// <summary>The whole chart area including axis labels.</summary>
        public Rectangle Bounds { get; internal set; }

        /// <summary>The rectangle the series are plotted in.</summary>
        public Rectangle RenderBounds { get; internal set; }

        public ChartAreaCursorCollection InteractiveCursors { get; private set; }

        /// <summary>The value of the primary axes under a control point.</summary>
        public ChartPoint GetValueByPoint(Point point)
        {
            double x = chart.PrimaryXAxis.GetRealValue(point);
            double y = chart.PrimaryYAxis.GetRealValue(point);
            return new ChartPoint(x, y);
        }

        /// <summary>The control point of a value on the primary axes.</summary>
        public Point GetPointByValue(ChartPoint point)
        {
            double y = point.YValues != null && point.YValues.Length > 0 ? point.YValues[0] : 0;
            float px = chart.PrimaryXAxis.GetCoordinateFromValue(point.X);
            float py = chart.PrimaryYAxis.GetCoordinateFromValue(y);
            return new Point((int)System.Math.Round(px), (int)System.Math.Round(py));
        }
    }
}
