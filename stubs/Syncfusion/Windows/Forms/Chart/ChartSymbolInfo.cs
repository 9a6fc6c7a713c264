// Stand-in for the missing third-party chart library: ChartSymbolInfo (marker drawn at points and in legends).
using System.Drawing;

namespace Syncfusion.Windows.Forms.Chart
{
    public class ChartSymbolInfo
    {
        public ChartSymbolInfo()
        {
            Shape = ChartSymbolShape.None;
            Size = new Size(8, 8);
            Border = new ChartLineInfo();
        }

        public ChartSymbolShape Shape { get; set; }

        public Color Color { get; set; }

        public Size Size { get; set; }

        public ChartLineInfo Border { get; set; }
    }
}
