// Stand-in for the missing third-party chart library: ChartAxis (range, zoom, grid and label settings of one axis).
using System;
using System.Drawing;
using Syncfusion.Windows.Forms.Chart.Scrolling;

namespace Syncfusion.Windows.Forms.Chart
{
    public class ChartAxis
    {
        /// <summary>Scroll positions per full range (the scroll bar's Maximum).</summary>
        internal const int ScrollResolution = 1000;

        private MinMaxInfo range = new MinMaxInfo(0, 1, 0.2);
        private double zoomFactor = 1.0;
        private double zoomPosition;
        private bool isVisible = true;
        private RectangleF rect;
        private ChartScrollBar scrollBar;
        private PointF? locationOverride;
        private float? dimensionOverride;

        public ChartAxis()
            : this(ChartOrientation.Horizontal)
        {
        }

        public ChartAxis(ChartOrientation orientation)
        {
            Orientation = orientation;
            GridLineType = new ChartLineInfo { ForeColor = Color.LightGray };
            LineType = new ChartLineInfo();
            StripLines = new ChartStripLineCollection();
            StripLines.Changed += (s, e) => OnAppearanceChanged();
            DesiredIntervals = 6;
            ForeColor = Color.Black;
            TitleColor = Color.Black;
            DrawGrid = true;
            RoundingPlaces = 2;
            RangeType = ChartAxisRangeType.Auto;
            Font = new Font(FontFamily.GenericSansSerif, 8f);
            TitleFont = Font;
        }

        public event EventHandler VisibleRangeChanged;

        public event EventHandler DimensionsChanged;

        public event EventHandler Zoomed;

        internal event EventHandler AppearanceChanged;

        public ChartOrientation Orientation { get; set; }

        /// <summary>The full range; setting it switches the axis to a fixed range.</summary>
        public MinMaxInfo Range
        {
            get { return range; }
            set
            {
                range = value ?? new MinMaxInfo(0, 1, 0.2);
                RangeType = ChartAxisRangeType.Set;
                OnVisibleRangeChanged();
            }
        }

        /// <summary>The shown part of the range, from ZoomFactor and ZoomPosition.</summary>
        public MinMaxInfo VisibleRange
        {
            get
            {
                double delta = range.Delta;
                double min = range.Min + (zoomPosition * delta);
                double max = min + (zoomFactor * delta);
                double interval = range.Interval * zoomFactor;
                if (interval <= 0)
                {
                    interval = DesiredIntervals > 0 ? (max - min) / DesiredIntervals : (max - min);
                }
                return new MinMaxInfo(min, max, interval);
            }
        }

        /// <summary>The shown part of the range (same as VisibleRange).</summary>
        public MinMaxInfo ZoomedRange
        {
            get { return VisibleRange; }
        }

        /// <summary>The zoom position as a fraction of the scroll bar's length.</summary>
        public double GetScrollBarValueFromZoomPosition()
        {
            return zoomPosition;
        }

        public double ZoomFactor
        {
            get { return zoomFactor; }
            set
            {
                double v = double.IsNaN(value) || value <= 0 ? 1.0 : Math.Min(1.0, value);
                if (v != zoomFactor)
                {
                    zoomFactor = v;
                    zoomPosition = Math.Max(0, Math.Min(zoomPosition, 1.0 - zoomFactor));
                    OnZoomed();
                }
            }
        }

        public double ZoomPosition
        {
            get { return zoomPosition; }
            set
            {
                double v = double.IsNaN(value) ? 0 : Math.Max(0, Math.Min(value, 1.0 - zoomFactor));
                if (v != zoomPosition)
                {
                    zoomPosition = v;
                    OnZoomed();
                }
            }
        }

        public bool IsVisible
        {
            get { return isVisible; }
            set { isVisible = value; OnAppearanceChanged(); }
        }

        public ChartLineInfo GridLineType { get; set; }

        public ChartLineInfo LineType { get; set; }

        public ChartStripLineCollection StripLines { get; private set; }

        public int DesiredIntervals { get; set; }

        public ChartAxisEdgeLabelsDrawingMode EdgeLabelsDrawingMode { get; set; }

        public StringAlignment LabelAlignment { get; set; }

        public ChartLabelIntersectAction LabelIntersectAction { get; set; }

        public int LabelRotateAngle { get; set; }

        public bool MakeBreaks { get; set; }

        public bool PreferZero { get; set; }

        public bool ForceZero { get; set; }

        public Color ForeColor { get; set; }

        public Color TitleColor { get; set; }

        public string Title { get; set; }

        public Font Font { get; set; }

        public Font TitleFont { get; set; }

        public bool DrawGrid { get; set; }

        /// <summary>Places the axis on the opposite side of the chart area.</summary>
        public bool OpposedPosition { get; set; }

        public int RoundingPlaces { get; set; }

        public bool Inversed { get; set; }

        public ChartAxisRangePaddingType RangePaddingType { get; set; }

        public ChartAxisRangeType RangeType { get; set; }

        public ChartValueType ValueType { get; set; }

        public string Format { get; set; }

        public string DateTimeFormat { get; set; }

        public bool AutoSize { get; set; }

        /// <summary>Where the axis line was last drawn, in chart control coordinates.</summary>
        public RectangleF Rect
        {
            get { return rect; }
        }

        /// <summary>The scroll bar that follows the zoom of this axis.</summary>
        public ChartScrollBar ScrollBar
        {
            get
            {
                if (scrollBar == null)
                {
                    scrollBar = Orientation == ChartOrientation.Horizontal ? (ChartScrollBar)new ChartAxisHScrollBar() : new ChartAxisVScrollBar();
                    scrollBar.ChartAxis = this;
                    scrollBar.ValueChanged += (s, e) =>
                    {
                        if (scrollBar.Maximum > 0)
                        {
                            ZoomPosition = (double)scrollBar.Value / scrollBar.Maximum;
                        }
                    };
                    SyncScrollBar();
                }
                return scrollBar;
            }
        }

        /// <summary>
        /// Origin of the axis line in chart control coordinates. Setting it pins the axis there
        /// (e.g. to line up the Y axes of stacked charts) for the following layouts.
        /// </summary>
        public PointF Location
        {
            get
            {
                return rect.Location;
            }
            set
            {
                locationOverride = value;
                SetRect(rect);
            }
        }

        /// <summary>
        /// Length of the axis line in pixels (width of a horizontal axis, height of a vertical one).
        /// Setting it fixes the length for the following layouts.
        /// </summary>
        public float Dimension
        {
            get
            {
                return Orientation == ChartOrientation.Horizontal ? rect.Width : rect.Height;
            }
            set
            {
                dimensionOverride = value;
                SetRect(rect);
            }
        }

        internal void SetRect(RectangleF value)
        {
            if (locationOverride.HasValue)
            {
                value.Location = locationOverride.Value;
            }

            if (dimensionOverride.HasValue)
            {
                if (Orientation == ChartOrientation.Horizontal)
                {
                    value.Width = dimensionOverride.Value;
                }
                else
                {
                    value.Height = dimensionOverride.Value;
                }
            }

            if (value != rect)
            {
                rect = value;
                EventHandler handler = DimensionsChanged;
                if (handler != null)
                {
                    handler(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>Sets the full range computed from the data, without switching to a fixed range.</summary>
        internal void SetAutoRange(MinMaxInfo value)
        {
            if (value.Min != range.Min || value.Max != range.Max || value.Interval != range.Interval)
            {
                range = value;
                OnVisibleRangeChanged();
            }
        }

        /// <summary>The axis value under the given control point along this axis.</summary>
        public double GetRealValue(Point point)
        {
            return GetRealValue(point.X, point.Y);
        }

        internal double GetRealValue(float x, float y)
        {
            MinMaxInfo vr = VisibleRange;
            double fraction;
            if (Orientation == ChartOrientation.Horizontal)
            {
                fraction = rect.Width > 0 ? (x - rect.Left) / rect.Width : 0;
            }
            else
            {
                fraction = rect.Height > 0 ? (rect.Bottom - y) / rect.Height : 0;
            }
            if (Inversed)
            {
                fraction = 1 - fraction;
            }
            return vr.Min + (fraction * vr.Delta);
        }

        /// <summary>The control coordinate of <paramref name="value"/> along this axis.</summary>
        public float GetCoordinateFromValue(double value)
        {
            MinMaxInfo vr = VisibleRange;
            double fraction = vr.Delta != 0 ? (value - vr.Min) / vr.Delta : 0;
            if (Inversed)
            {
                fraction = 1 - fraction;
            }
            if (Orientation == ChartOrientation.Horizontal)
            {
                return (float)(rect.Left + (fraction * rect.Width));
            }
            return (float)(rect.Bottom - (fraction * rect.Height));
        }

        /// <summary>Formats a value as an axis label with RoundingPlaces decimals.</summary>
        public string FormatValue(double value)
        {
            if (!string.IsNullOrEmpty(Format))
            {
                return value.ToString(Format);
            }
            return Math.Round(value, Math.Max(0, Math.Min(15, RoundingPlaces))).ToString();
        }

        private void OnVisibleRangeChanged()
        {
            SyncScrollBar();
            EventHandler handler = VisibleRangeChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
            OnAppearanceChanged();
        }

        private void OnZoomed()
        {
            SyncScrollBar();
            EventHandler handler = Zoomed;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
            OnVisibleRangeChanged();
        }

        private void SyncScrollBar()
        {
            if (scrollBar == null)
            {
                return;
            }
            scrollBar.Minimum = 0;
            scrollBar.Maximum = ScrollResolution;
            scrollBar.LargeChange = Math.Max(1, (int)Math.Round(zoomFactor * ScrollResolution));
            scrollBar.SmallChange = Math.Max(1, scrollBar.LargeChange / 10);
            scrollBar.SetValueSilently((int)Math.Round(zoomPosition * ScrollResolution));
        }

        private void OnAppearanceChanged()
        {
            EventHandler handler = AppearanceChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
