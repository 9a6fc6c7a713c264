// Stand-in for the missing third-party chart library: ChartSeries (a named list of points drawn against two axes).
using System;
using System.ComponentModel;
using System.Drawing;

namespace Syncfusion.Windows.Forms.Chart
{
    public class ChartSeries
    {
        private ChartPointIndexer points;
        private IChartSeriesModel seriesModel;
        private string text;

        public ChartSeries()
            : this(string.Empty)
        {
        }

        public ChartSeries(string name)
            : this(name, ChartSeriesType.Line)
        {
        }

        public ChartSeries(string name, ChartSeriesType type)
        {
            Name = name;
            Type = type;
            Visible = true;
            EnableStyles = true;
            Style = new ChartStyleInfo();
            LegendItem = new ChartLegendItem(name);
            LegendItem.Series = this;
            NewPoints();
        }

        public event EventHandler Changed;

        public string Name { get; set; }

        /// <summary>The text shown in the legend and tooltips; defaults to the name.</summary>
        public string Text
        {
            get { return string.IsNullOrEmpty(text) ? Name : text; }
            set { text = value; LegendItem.Text = value; OnChanged(); }
        }

        public ChartSeriesType Type { get; set; }

        public bool Visible { get; set; }

        public bool EnableStyles { get; set; }

        public ChartStyleInfo Style { get; set; }

        public ChartPointIndexer Points
        {
            get { return points; }
        }

        public ChartAxis XAxis { get; set; }

        public ChartAxis YAxis { get; set; }

        public string XAxisLabel { get; set; }

        public string YAxisLabel { get; set; }

        public ChartLegendItem LegendItem { get; set; }

        /// <summary>Format of point tooltips, e.g. "{2}" (kept for callers).</summary>
        public string PointsToolTipFormat { get; set; }

        /// <summary>Drawing order among the series (kept for callers; series are drawn in collection order).</summary>
        public int ZOrder { get; set; }

        /// <summary>Name of the legend that lists this series; empty for the chart's main legend.</summary>
        public string LegendName { get; set; }

        /// <summary>Marks a series whose data was loaded from a file rather than captured.</summary>
        public bool Imported { get; set; }

        internal ChartControl Owner { get; set; }

        /// <summary>The Y axis the series is drawn against (its own or the chart's primary one).</summary>
        public ChartAxis ActualYAxis
        {
            get { return YAxis ?? (Owner != null ? Owner.PrimaryYAxis : null); }
        }

        public Color Color
        {
            get { return Style.Interior.BackColor; }
            set { Style.Interior = new Syncfusion.Drawing.BrushInfo(value); }
        }

        /// <summary>An external data source; when set, the series draws from it instead of Points.</summary>
        public IChartSeriesModel SeriesModel
        {
            get { return seriesModel; }
            set
            {
                if (seriesModel != null)
                {
                    seriesModel.Changed -= SeriesModel_Changed;
                }
                seriesModel = value;
                if (seriesModel != null)
                {
                    seriesModel.Changed += SeriesModel_Changed;
                }
                OnChanged();
            }
        }

        /// <summary>Drops all points and any external model: the series starts empty.</summary>
        public void ResetSeriesModel()
        {
            SeriesModel = null;
            NewPoints();
            OnChanged();
        }

        /// <summary>Number of points from the model or the point list.</summary>
        public int PointCount
        {
            get { return seriesModel != null ? seriesModel.Count : points.Count; }
        }

        public bool GetPoint(int index, out double x, out double y)
        {
            if (seriesModel != null)
            {
                x = seriesModel.GetX(index);
                double[] ys = seriesModel.GetY(index);
                y = ys != null && ys.Length > 0 ? ys[0] : 0;
                return !seriesModel.GetEmpty(index);
            }
            ChartPoint p = points[index];
            x = p.X;
            y = p.YValues != null && p.YValues.Length > 0 ? p.YValues[0] : 0;
            return !p.IsEmpty;
        }

        private void NewPoints()
        {
            if (points != null)
            {
                points.Changed -= Points_Changed;
            }
            points = new ChartPointIndexer();
            points.Changed += Points_Changed;
        }

        private void Points_Changed(object sender, EventArgs e)
        {
            OnChanged();
        }

        private void SeriesModel_Changed(object sender, ListChangedEventArgs e)
        {
            OnChanged();
        }

        private void OnChanged()
        {
            EventHandler handler = Changed;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
