// Stand-in for the missing third-party chart library: ChartTitle (the text drawn above the chart area).
using System.Drawing;

namespace Syncfusion.Windows.Forms.Chart
{
    public class ChartTitle
    {
        public ChartTitle()
        {
            Font = new Font(FontFamily.GenericSansSerif, 10f, FontStyle.Bold);
            ForeColor = Color.Black;
            Visible = true;
        }

        public string Name { get; set; }

        public string Text { get; set; }

        public Font Font { get; set; }

        public Color ForeColor { get; set; }

        public bool Visible { get; set; }
    }
}
