// Stand-in for the missing third-party chart library: the event arguments and handlers a chart raises.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Chart
{
    public class ChartRegionMouseEventArgs : EventArgs
    {
        public ChartRegionMouseEventArgs(ChartRegion region, Point point, MouseButtons button)
        {
            Region = region;
            Point = point;
            Button = button;
        }

        public ChartRegion Region { get; private set; }

        public Point Point { get; private set; }

        public MouseButtons Button { get; private set; }
    }

    public delegate void ChartRegionMouseEventHandler(object sender, ChartRegionMouseEventArgs e);

    public class ChartFormatAxisLabelEventArgs : EventArgs
    {
        public ChartFormatAxisLabelEventArgs(ChartAxis axis, double value, string label)
        {
            Axis = axis;
            Value = value;
            Label = label;
        }

        public ChartAxis Axis { get; private set; }

        public ChartOrientation AxisOrientation
        {
            get { return Axis != null ? Axis.Orientation : ChartOrientation.Horizontal; }
        }

        public double Value { get; private set; }

        public string Label { get; set; }

        public bool Handled { get; set; }
    }

    public delegate void ChartFormatAxisLabelEventHandler(object sender, ChartFormatAxisLabelEventArgs e);
}
