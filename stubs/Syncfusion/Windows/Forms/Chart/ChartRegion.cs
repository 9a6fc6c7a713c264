// Stand-in for the missing third-party chart library: ChartRegion (a hit-testable area of a drawn chart: a series, the area, the legend).
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Syncfusion.Windows.Forms.Chart
{
    public class ChartRegion
    {
        private readonly GraphicsPath path;

        internal ChartRegion(ChartRegionType type, int seriesIndex, GraphicsPath path, RectangleF bounds)
        {
            Type = type;
            SeriesIndex = seriesIndex;
            this.path = path;
            Bounds = bounds;
        }

        public ChartRegionType Type { get; private set; }

        /// <summary>Index of the series hit, or -1.</summary>
        public int SeriesIndex { get; private set; }

        public RectangleF Bounds { get; private set; }

        internal bool Contains(Point point)
        {
            if (path != null)
            {
                using (Pen pen = new Pen(Color.Black, 6f))
                {
                    return path.IsOutlineVisible(point, pen);
                }
            }
            return Bounds.Contains(point);
        }
    }
}
