// Stand-in for the missing third-party chart library: ChartLineInfo (colour, width and dash of a drawn line).
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Syncfusion.Windows.Forms.Chart
{
    public class ChartLineInfo
    {
        public ChartLineInfo()
        {
            ForeColor = Color.Black;
            Width = 1f;
            DashStyle = DashStyle.Solid;
        }

        public Color ForeColor { get; set; }

        public Color Color
        {
            get { return ForeColor; }
            set { ForeColor = value; }
        }

        public Color BackColor { get; set; }

        public float Width { get; set; }

        public DashStyle DashStyle { get; set; }

        public float[] DashPattern { get; set; }

        public Pen CreatePen(Color fallback)
        {
            Pen pen = new Pen(ForeColor.IsEmpty ? fallback : ForeColor, Width <= 0 ? 1f : Width);
            pen.DashStyle = DashStyle;
            if (DashStyle == DashStyle.Custom)
            {
                if (DashPattern != null && DashPattern.Length > 0)
                {
                    pen.DashPattern = DashPattern;
                }
                else
                {
                    pen.DashStyle = DashStyle.Solid;
                }
            }
            return pen;
        }
    }
}
