// Stand-in for the missing third-party chart library: ChartStyleInfo (look of a series: line, fill, highlight, symbol).
using Syncfusion.Drawing;

namespace Syncfusion.Windows.Forms.Chart
{
    public class ChartStyleInfo
    {
        private BrushInfo interior = new BrushInfo(System.Drawing.Color.RoyalBlue);

        public ChartStyleInfo()
        {
            Border = new ChartLineInfo();
            Symbol = new ChartSymbolInfo();
            DisplayShadow = false;
        }

        public ChartLineInfo Border { get; set; }

        /// <summary>The fill; for a line series its colour is the line colour.</summary>
        public BrushInfo Interior
        {
            get { return interior; }
            set { interior = value ?? BrushInfo.Empty; }
        }

        public BrushInfo HighlightInterior { get; set; }

        public void ResetHihglightInterior()
        {
            HighlightInterior = null;
        }

        public bool DisplayShadow { get; set; }

        public bool DisplayText { get; set; }

        public string Text { get; set; }

        public ChartSymbolInfo Symbol { get; set; }

        public System.Drawing.Font Font { get; set; }

        public System.Drawing.Color TextColor { get; set; }
    }
}
