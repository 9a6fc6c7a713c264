// Stand-in for the missing third-party chart library: ChartLegendItem (one entry of a legend).
using System.Drawing;

namespace Syncfusion.Windows.Forms.Chart
{
    public class ChartLegendItem
    {
        public ChartLegendItem()
        {
            ItemStyle = new ChartLegendItemStyle();
            Visible = true;
        }

        public ChartLegendItem(string text)
            : this()
        {
            Text = text;
        }

        public string Text { get; set; }

        public bool Visible { get; set; }

        public ChartLegendItemStyle ItemStyle { get; set; }

        public Color TextColor { get; set; }

        internal ChartSeries Series { get; set; }
    }

    /// <summary>Look of a legend entry.</summary>
    public class ChartLegendItemStyle
    {
        public ChartLegendItemStyle()
        {
            Symbol = new ChartSymbolInfo();
            ShowSymbol = true;
        }

        public bool ShowSymbol { get; set; }

        public ChartSymbolInfo Symbol { get; set; }

        public Font Font { get; set; }
    }
}
