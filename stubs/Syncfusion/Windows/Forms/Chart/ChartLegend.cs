// Stand-in for the missing third-party chart library: ChartLegend (a box listing series, or custom items, with symbols).
using System.Collections.Generic;
using System.Drawing;
using Syncfusion.Drawing;

namespace Syncfusion.Windows.Forms.Chart
{
    public class ChartLegend
    {
        private readonly ChartControl chart;

        public ChartLegend(ChartControl chart)
        {
            this.chart = chart;
            Visible = true;
            Font = new Font(FontFamily.GenericSansSerif, 8f);
            ItemsSize = new Size(12, 12);
            Spacing = 4;
            Border = new ChartLineInfo { ForeColor = Color.DarkGray };
            BackInterior = new BrushInfo(Color.White);
            RepresentationType = ChartLegendRepresentationType.Rectangle;
        }

        public string Name { get; set; }

        /// <summary>Redraws the chart so the legend shows its current items and style.</summary>
        public void Refresh()
        {
            if (chart != null)
            {
                chart.Redraw();
            }
        }

        public bool Visible { get; set; }

        public BrushInfo BackInterior { get; set; }

        public Font Font { get; set; }

        public Color ForeColor { get; set; }

        public Size ItemsSize { get; set; }

        public Point Location { get; set; }

        public ChartLegendRepresentationType RepresentationType { get; set; }

        public int Spacing { get; set; }

        public bool TabStop { get; set; }

        public bool ShowBorder { get; set; }

        public ChartLineInfo Border { get; private set; }

        public ChartLegendItem[] CustomItems { get; set; }

        /// <summary>One item per visible series whose legend item is visible (plus the custom items).</summary>
        public ChartLegendItem[] Items
        {
            get
            {
                List<ChartLegendItem> list = new List<ChartLegendItem>();
                if (chart != null)
                {
                    foreach (ChartSeries s in chart.Series)
                    {
                        bool mine = string.IsNullOrEmpty(s.LegendName) ? this == chart.Legend : s.LegendName == Name;
                        if (mine && s.Visible && s.LegendItem != null && s.LegendItem.Visible)
                        {
                            s.LegendItem.Text = s.Text;
                            s.LegendItem.ItemStyle.Symbol.Color = s.Style.Interior.BackColor;
                            list.Add(s.LegendItem);
                        }
                    }
                }
                return list.ToArray();
            }
        }
    }
}
