// Stand-in for the missing third-party chart library: ChartStripLine (a shaded band across the chart area at an axis value range).
using System.Drawing;
using Syncfusion.Drawing;

namespace Syncfusion.Windows.Forms.Chart
{
    public class ChartStripLine
    {
        public ChartStripLine()
        {
            Enabled = true;
            Text = string.Empty;
            TextColor = Color.Black;
            TextAlignment = ContentAlignment.MiddleCenter;
            Interior = new BrushInfo(Color.FromArgb(120, Color.Gray));
        }

        public bool Enabled { get; set; }

        public bool Vertical { get; set; }

        public double Start { get; set; }

        public double End { get; set; }

        public double Width { get; set; }

        public string Text { get; set; }

        public Color TextColor { get; set; }

        public ContentAlignment TextAlignment { get; set; }

        public Font Font { get; set; }

        public BrushInfo Interior { get; set; }

        public bool ZOrder { get; set; }
    }
}
