// Stand-in for the missing third-party chart library: ChartControl (a WinForms control that keeps series and axes and paints line charts).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Syncfusion.Drawing;

namespace Syncfusion.Windows.Forms.Chart
{
    [ToolboxItem(true)]
    public class ChartControl : Control
    {
        private const int AxisLabelSpace = 48;
        private const int XAxisSpace = 34;

        private readonly ChartSeriesCollection series = new ChartSeriesCollection();
        private readonly ChartAxesCollection axes = new ChartAxesCollection();
        private readonly ChartRegionCollection regions = new ChartRegionCollection();
        private readonly ChartLegendsList legends = new ChartLegendsList();
        private int updateCount;
        private Point zoomStart = Point.Empty;
        private Rectangle zoomRect = Rectangle.Empty;

        public ChartControl()
            : this(true)
        {
        }

        public ChartControl(bool addDefaultSeries)
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
            PrimaryXAxis = new ChartAxis(ChartOrientation.Horizontal);
            PrimaryYAxis = new ChartAxis(ChartOrientation.Vertical);
            axes.Add(PrimaryXAxis);
            axes.Add(PrimaryYAxis);
            axes.Changed += (s, e) => HookAxes();
            HookAxes();
            series.Owner = this;
            series.Changed += (s, e) => Redraw();
            ChartArea = new ChartArea(this);
            Model = new ChartModel(series);
            Legend = new ChartLegend(this) { Name = "default" };
            legends.Add(Legend);
            Title = new ChartTitle();
            ChartInterior = new BrushInfo(Color.White);
            BackInterior = new BrushInfo(SystemColors.Control);
            ShowToolTips = true;
            CalcRegions = true;
            ScrollPrecision = 100;
            MinZoomFactorX = 0.0001;
            MinZoomFactorY = 0.0001;
            ZoomIn = Keys.Add;
            ZoomOut = Keys.Subtract;
            ZoomCancel = Keys.Escape;
            ShadowColor = new BrushInfo();
            AddRandomSeries = addDefaultSeries;
        }

        public event ChartRegionMouseEventHandler ChartRegionClick;

        public event ChartRegionMouseEventHandler ChartRegionMouseHover;

        public event ChartRegionMouseEventHandler ChartRegionMouseDown;

        public event ChartRegionMouseEventHandler ChartRegionMouseUp;

        public event ChartRegionMouseEventHandler ChartRegionMouseMove;

        public event ChartFormatAxisLabelEventHandler ChartFormatAxisLabel;

        [Browsable(false)]
        public ChartSeriesCollection Series
        {
            get { return series; }
        }

        [Browsable(false)]
        public ChartAxesCollection Axes
        {
            get { return axes; }
        }

        public ChartAxis PrimaryXAxis { get; private set; }

        public ChartAxis PrimaryYAxis { get; private set; }

        [Browsable(false)]
        public ChartArea ChartArea { get; private set; }

        [Browsable(false)]
        public ChartRegionCollection ChartRegions
        {
            get { return regions; }
        }

        [Browsable(false)]
        public ChartModel Model { get; private set; }

        public ChartLegend Legend { get; private set; }

        [Browsable(false)]
        public ChartLegendsList Legends
        {
            get { return legends; }
        }

        public ChartTitle Title { get; private set; }

        /// <summary>Fill of the plotting rectangle.</summary>
        public BrushInfo ChartInterior { get; set; }

        /// <summary>Fill of the whole control.</summary>
        public BrushInfo BackInterior { get; set; }

        public BrushInfo ShadowColor { get; set; }

        public bool ImprovePerformance { get; set; }

        public bool NeedPerformance { get; set; }

        /// <summary>Draws at most a few points per pixel column.</summary>
        public bool DropSeriesPoints { get; set; }

        /// <summary>
        /// ShowToolTips is only stored here and nothing reads it, so no tooltips ever appear; in
        /// Syncfusion, setting it to true shows tooltips for chart points.
        /// </summary>
        public bool ShowToolTips { get; set; }

        /// <summary>
        /// AddRandomSeries is only stored in this stub and no sample series is ever added, whereas
        /// Syncfusion uses it to fill the chart with random data at design time.
        /// </summary>
        public bool AddRandomSeries { get; set; }

        /// <summary>
        /// DisplayChartContextMenu and DisplaySeriesContextMenu are only stored here and no context
        /// menu is ever shown; in Syncfusion they show the chart's built-in context menus on
        /// right-click.
        /// </summary>
        public bool DisplayChartContextMenu { get; set; }

        public bool DisplaySeriesContextMenu { get; set; }

        public int ElementsSpacing { get; set; }

        public double MinZoomFactorX { get; set; }

        public double MinZoomFactorY { get; set; }

        /// <summary>Whether mouse selection and zoom commands act on X.</summary>
        public bool EnableXZooming { get; set; }

        /// <summary>Whether mouse selection and zoom commands act on Y.</summary>
        public bool EnableYZooming { get; set; }

        public Keys ZoomIn { get; set; }

        public Keys ZoomOut { get; set; }

        public Keys ZoomCancel { get; set; }

        public int ScrollPrecision { get; set; }

        /// <summary>True while a mouse zoom is being applied.</summary>
        [Browsable(false)]
        public bool InZoomTransaction { get; private set; }

        public bool CalcRegions { get; set; }

        public bool ShowLegendInSavedImage { get; set; }

        public bool ShowLegend
        {
            get { return Legend.Visible; }
            set { Legend.Visible = value; Redraw(); }
        }

        public double ZoomFactorY
        {
            get { return PrimaryYAxis.ZoomFactor; }
            set { PrimaryYAxis.ZoomFactor = value; }
        }

        public void BeginUpdate()
        {
            updateCount++;
        }

        public void EndUpdate()
        {
            if (updateCount > 0)
            {
                updateCount--;
            }
            Redraw();
        }

        public void Redraw()
        {
            if (updateCount == 0 && !IsDisposed)
            {
                Invalidate();
            }
        }

        public Graphics GetGraphics()
        {
            return CreateGraphics();
        }

        public Rectangle GetChartAreaBounds()
        {
            Layout_();
            return ChartArea.RenderBounds;
        }

        /// <summary>Draws the chart into a bitmap of the control's size.</summary>
        public Bitmap SaveImage()
        {
            int w = Math.Max(1, Width);
            int h = Math.Max(1, Height);
            Bitmap bmp = new Bitmap(w, h);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                Draw(g, new Rectangle(0, 0, w, h), ShowLegendInSavedImage || Legend.Visible);
            }
            return bmp;
        }

        /// <summary>Saves the chart as an image file; the format follows the extension (PNG by default).</summary>
        public void SaveImage(string fileName)
        {
            using (Bitmap bmp = SaveImage())
            {
                string ext = System.IO.Path.GetExtension(fileName ?? string.Empty).ToLowerInvariant();
                ImageFormat format = ImageFormat.Png;
                if (ext == ".jpg" || ext == ".jpeg")
                {
                    format = ImageFormat.Jpeg;
                }
                else if (ext == ".bmp")
                {
                    format = ImageFormat.Bmp;
                }
                else if (ext == ".gif")
                {
                    format = ImageFormat.Gif;
                }
                bmp.Save(fileName, format);
            }
        }

        /// <summary>Multiplies the zoom factor of each zoomable axis by <paramref name="factor"/>, keeping the centre.</summary>
        internal void ZoomAxes(double factor)
        {
            if (EnableXZooming)
            {
                ZoomAxis(PrimaryXAxis, factor, MinZoomFactorX);
            }
            if (EnableYZooming)
            {
                foreach (ChartAxis axis in axes)
                {
                    if (axis.Orientation == ChartOrientation.Vertical)
                    {
                        ZoomAxis(axis, factor, MinZoomFactorY);
                    }
                }
            }
            Redraw();
        }

        internal void ResetZoom()
        {
            foreach (ChartAxis axis in axes)
            {
                axis.ZoomPosition = 0;
                axis.ZoomFactor = 1;
            }
            Redraw();
        }

        private static void ZoomAxis(ChartAxis axis, double factor, double minFactor)
        {
            double centre = axis.ZoomPosition + (axis.ZoomFactor / 2);
            double newFactor = Math.Max(minFactor > 0 ? minFactor : 0.0001, Math.Min(1.0, axis.ZoomFactor * factor));
            axis.ZoomFactor = newFactor;
            axis.ZoomPosition = centre - (newFactor / 2);
        }

        private void HookAxes()
        {
            foreach (ChartAxis axis in axes)
            {
                axis.AppearanceChanged -= Axis_AppearanceChanged;
                axis.AppearanceChanged += Axis_AppearanceChanged;
            }
            Redraw();
        }

        private void Axis_AppearanceChanged(object sender, EventArgs e)
        {
            Redraw();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Draw(e.Graphics, ClientRectangle, Legend.Visible);
            if (!zoomRect.IsEmpty)
            {
                using (Pen pen = new Pen(Color.Gray) { DashStyle = DashStyle.Dash })
                {
                    e.Graphics.DrawRectangle(pen, zoomRect);
                }
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == ZoomIn)
            {
                ZoomAxes(0.5);
            }
            else if (e.KeyCode == ZoomOut)
            {
                ZoomAxes(2.0);
            }
            else if (e.KeyCode == ZoomCancel)
            {
                ResetZoom();
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            RaiseRegionEvent(ChartRegionMouseDown, e);
            if (e.Button == MouseButtons.Left && (EnableXZooming || EnableYZooming) && ChartArea.RenderBounds.Contains(e.Location))
            {
                zoomStart = e.Location;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            RaiseRegionEvent(ChartRegionMouseMove, e);
            RaiseRegionEvent(ChartRegionMouseHover, e);
            if (zoomStart != Point.Empty && e.Button == MouseButtons.Left)
            {
                Rectangle area = ChartArea.RenderBounds;
                int x1 = EnableXZooming ? Math.Min(zoomStart.X, e.X) : area.Left;
                int x2 = EnableXZooming ? Math.Max(zoomStart.X, e.X) : area.Right;
                int y1 = EnableYZooming ? Math.Min(zoomStart.Y, e.Y) : area.Top;
                int y2 = EnableYZooming ? Math.Max(zoomStart.Y, e.Y) : area.Bottom;
                zoomRect = Rectangle.Intersect(area, Rectangle.FromLTRB(x1, y1, x2, y2));
                Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            RaiseRegionEvent(ChartRegionMouseUp, e);
            if (zoomStart != Point.Empty && zoomRect.Width > 4 && zoomRect.Height > 4)
            {
                ApplyZoomRectangle(zoomRect);
            }
            zoomStart = Point.Empty;
            zoomRect = Rectangle.Empty;
            Invalidate();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            RaiseRegionEvent(ChartRegionClick, e);
        }

        private void ApplyZoomRectangle(Rectangle rect)
        {
            InZoomTransaction = true;
            try
            {
                Rectangle area = ChartArea.RenderBounds;
                if (EnableXZooming && area.Width > 0)
                {
                    ChartAxis axis = PrimaryXAxis;
                    double from = axis.ZoomPosition + ((double)(rect.Left - area.Left) / area.Width * axis.ZoomFactor);
                    double factor = Math.Max(MinZoomFactorX, (double)rect.Width / area.Width * axis.ZoomFactor);
                    axis.ZoomFactor = factor;
                    axis.ZoomPosition = from;
                }
                if (EnableYZooming && area.Height > 0)
                {
                    foreach (ChartAxis axis in axes)
                    {
                        if (axis.Orientation != ChartOrientation.Vertical)
                        {
                            continue;
                        }
                        double from = axis.ZoomPosition + ((double)(area.Bottom - rect.Bottom) / area.Height * axis.ZoomFactor);
                        double factor = Math.Max(MinZoomFactorY, (double)rect.Height / area.Height * axis.ZoomFactor);
                        axis.ZoomFactor = factor;
                        axis.ZoomPosition = from;
                    }
                }
            }
            finally
            {
                InZoomTransaction = false;
            }
            Redraw();
        }

        private void RaiseRegionEvent(ChartRegionMouseEventHandler handler, MouseEventArgs e)
        {
            if (handler != null)
            {
                handler(this, new ChartRegionMouseEventArgs(regions.HitTest(e.Location), e.Location, e.Button));
            }
        }

        private ChartAxis XAxisOf(ChartSeries s)
        {
            return s.XAxis ?? PrimaryXAxis;
        }

        private ChartAxis YAxisOf(ChartSeries s)
        {
            return s.YAxis ?? PrimaryYAxis;
        }

        /// <summary>Sets the full range of every auto-ranged axis from the data drawn against it.</summary>
        private void ComputeAutoRanges()
        {
            foreach (ChartAxis axis in axes)
            {
                if (axis.RangeType != ChartAxisRangeType.Auto)
                {
                    continue;
                }
                double min = double.MaxValue;
                double max = double.MinValue;
                foreach (ChartSeries s in series)
                {
                    if (!s.Visible)
                    {
                        continue;
                    }
                    bool isX = XAxisOf(s) == axis;
                    bool isY = YAxisOf(s) == axis;
                    if (!isX && !isY)
                    {
                        continue;
                    }
                    int n = s.PointCount;
                    for (int i = 0; i < n; i++)
                    {
                        double x, y;
                        s.GetPoint(i, out x, out y);
                        double v = isX ? x : y;
                        if (double.IsNaN(v) || double.IsInfinity(v))
                        {
                            continue;
                        }
                        min = Math.Min(min, v);
                        max = Math.Max(max, v);
                    }
                }
                if (min > max)
                {
                    continue;
                }
                if (axis.ForceZero)
                {
                    min = Math.Min(min, 0);
                    max = Math.Max(max, 0);
                }
                if (max == min)
                {
                    min -= 0.5;
                    max += 0.5;
                }
                double interval = ChartMath.NiceInterval(max - min, axis.DesiredIntervals > 0 ? axis.DesiredIntervals : 6);
                if (axis.RangePaddingType != ChartAxisRangePaddingType.Exact)
                {
                    min = ChartMath.Round(min, interval, false);
                    max = ChartMath.Round(max, interval, true);
                }
                axis.SetAutoRange(new MinMaxInfo(min, max, interval));
            }
        }

        private List<ChartAxis> VisibleVerticalAxes()
        {
            List<ChartAxis> list = new List<ChartAxis>();
            foreach (ChartAxis axis in axes)
            {
                if (axis.Orientation == ChartOrientation.Vertical && axis.IsVisible)
                {
                    list.Add(axis);
                }
            }
            return list;
        }

        private int LegendWidth(Graphics g, bool showLegend)
        {
            if (!showLegend)
            {
                return 0;
            }
            int width = 0;
            foreach (ChartLegend legend in legends)
            {
                if (!legend.Visible)
                {
                    continue;
                }
                foreach (ChartLegendItem item in LegendEntries(legend))
                {
                    SizeF size = g.MeasureString(item.Text ?? string.Empty, legend.Font);
                    width = Math.Max(width, (int)size.Width + legend.ItemsSize.Width + (3 * legend.Spacing));
                }
            }
            return Math.Min(width, Math.Max(0, Width / 3));
        }

        private static List<ChartLegendItem> LegendEntries(ChartLegend legend)
        {
            List<ChartLegendItem> list = new List<ChartLegendItem>(legend.Items);
            if (legend.CustomItems != null)
            {
                foreach (ChartLegendItem item in legend.CustomItems)
                {
                    if (item != null && item.Visible)
                    {
                        list.Add(item);
                    }
                }
            }
            return list;
        }

        private void Layout_()
        {
            using (Graphics g = CreateGraphics())
            {
                ComputeLayout(g, ClientRectangle, Legend.Visible);
            }
        }

        private void ComputeLayout(Graphics g, Rectangle bounds, bool showLegend)
        {
            ComputeAutoRanges();
            Rectangle area = bounds;
            area.Inflate(-4, -4);
            if (Title.Visible && !string.IsNullOrEmpty(Title.Text))
            {
                int h = (int)g.MeasureString(Title.Text, Title.Font).Height + 4;
                area = Rectangle.FromLTRB(area.Left, area.Top + h, area.Right, area.Bottom);
            }
            int legendWidth = LegendWidth(g, showLegend);
            if (legendWidth > 0)
            {
                area = Rectangle.FromLTRB(area.Left, area.Top, area.Right - legendWidth - 4, area.Bottom);
            }
            ChartArea.Bounds = area;
            List<ChartAxis> vertical = VisibleVerticalAxes();
            int left = area.Left + (vertical.Count * AxisLabelSpace);
            int bottom = area.Bottom - (PrimaryXAxis.IsVisible ? XAxisSpace : 4);
            Rectangle render = Rectangle.FromLTRB(Math.Min(left, area.Right - 10), area.Top + 6, Math.Max(area.Left + 10, area.Right - 8), Math.Max(area.Top + 10, bottom));
            ChartArea.RenderBounds = render;
            foreach (ChartAxis axis in axes)
            {
                if (axis.Orientation == ChartOrientation.Horizontal)
                {
                    axis.SetRect(new RectangleF(render.Left, render.Bottom, render.Width, 1));
                }
                else
                {
                    int index = vertical.IndexOf(axis);
                    float x = index >= 0 ? render.Left - (index * AxisLabelSpace) : render.Left;
                    axis.SetRect(new RectangleF(x, render.Top, 1, render.Height));
                }
            }
        }

        private string AxisLabel(ChartAxis axis, double value)
        {
            string text = axis.FormatValue(value);
            ChartFormatAxisLabelEventHandler handler = ChartFormatAxisLabel;
            if (handler != null)
            {
                ChartFormatAxisLabelEventArgs args = new ChartFormatAxisLabelEventArgs(axis, value, text);
                handler(this, args);
                text = args.Label;
            }
            return text;
        }

        private static IEnumerable<double> Ticks(MinMaxInfo range, int desired)
        {
            double interval = range.Interval;
            if (interval <= 0 || range.Delta / interval > 200)
            {
                interval = ChartMath.NiceInterval(range.Delta, desired > 0 ? desired : 6);
            }
            if (interval <= 0 || double.IsNaN(interval))
            {
                yield break;
            }
            double first = ChartMath.Round(range.Min, interval, true);
            for (double v = first; v <= range.Max + (interval * 1e-9); v += interval)
            {
                yield return Math.Abs(v) < interval * 1e-9 ? 0 : v;
            }
        }

        /// <summary>Paints the whole chart into <paramref name="bounds"/>.</summary>
        protected void Draw(Graphics g, Rectangle bounds, bool showLegend)
        {
            ComputeLayout(g, bounds, showLegend);
            Rectangle render = ChartArea.RenderBounds;
            if (BackInterior != null && !BackInterior.IsEmpty)
            {
                BackInterior.Fill(g, bounds);
            }
            else
            {
                using (Brush b = new SolidBrush(BackColor))
                {
                    g.FillRectangle(b, bounds);
                }
            }
            if (ChartInterior != null)
            {
                ChartInterior.Fill(g, render);
            }
            if (Title.Visible && !string.IsNullOrEmpty(Title.Text))
            {
                using (Brush b = new SolidBrush(Title.ForeColor))
                using (StringFormat sf = new StringFormat { Alignment = StringAlignment.Center })
                {
                    g.DrawString(Title.Text, Title.Font, b, new RectangleF(bounds.Left, bounds.Top + 2, bounds.Width, 30), sf);
                }
            }

            DrawGrid(g, render);
            DrawStripLines(g, render);

            regions.Clear();
            if (CalcRegions)
            {
                regions.Add(new ChartRegion(ChartRegionType.ChartArea, -1, null, render));
            }
            Region oldClip = g.Clip;
            g.SetClip(render);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            for (int i = 0; i < series.Count; i++)
            {
                DrawSeries(g, series[i], i, render);
            }
            DrawCursors(g, render);
            g.SmoothingMode = SmoothingMode.Default;
            g.Clip = oldClip;

            DrawAxes(g, render);
            if (showLegend)
            {
                DrawLegends(g, bounds);
            }
        }

        private void DrawGrid(Graphics g, Rectangle render)
        {
            if (PrimaryXAxis.DrawGrid)
            {
                using (Pen pen = PrimaryXAxis.GridLineType.CreatePen(Color.LightGray))
                {
                    foreach (double v in Ticks(PrimaryXAxis.VisibleRange, PrimaryXAxis.DesiredIntervals))
                    {
                        float x = PrimaryXAxis.GetCoordinateFromValue(v);
                        g.DrawLine(pen, x, render.Top, x, render.Bottom);
                    }
                }
            }
            ChartAxis yAxis = null;
            foreach (ChartAxis axis in VisibleVerticalAxes())
            {
                yAxis = axis;
                break;
            }
            if (yAxis != null && yAxis.DrawGrid)
            {
                using (Pen pen = yAxis.GridLineType.CreatePen(Color.LightGray))
                {
                    foreach (double v in Ticks(yAxis.VisibleRange, yAxis.DesiredIntervals))
                    {
                        float y = yAxis.GetCoordinateFromValue(v);
                        g.DrawLine(pen, render.Left, y, render.Right, y);
                    }
                }
            }
        }

        private void DrawStripLines(Graphics g, Rectangle render)
        {
            foreach (ChartAxis axis in axes)
            {
                foreach (ChartStripLine line in axis.StripLines)
                {
                    if (!line.Enabled)
                    {
                        continue;
                    }
                    double end = line.End > line.Start ? line.End : line.Start + line.Width;
                    float a = axis.GetCoordinateFromValue(line.Start);
                    float b = axis.GetCoordinateFromValue(end);
                    RectangleF r = axis.Orientation == ChartOrientation.Horizontal
                        ? RectangleF.FromLTRB(Math.Min(a, b), render.Top, Math.Max(Math.Max(a, b), Math.Min(a, b) + 1), render.Bottom)
                        : RectangleF.FromLTRB(render.Left, Math.Min(a, b), render.Right, Math.Max(Math.Max(a, b), Math.Min(a, b) + 1));
                    r.Intersect(render);
                    if (r.Width <= 0 || r.Height <= 0)
                    {
                        continue;
                    }
                    if (line.Interior != null)
                    {
                        line.Interior.Fill(g, Rectangle.Round(r));
                    }
                    if (!string.IsNullOrEmpty(line.Text))
                    {
                        using (Brush brush = new SolidBrush(line.TextColor))
                        {
                            g.DrawString(line.Text, line.Font ?? Font, brush, r.Location);
                        }
                    }
                }
            }
        }

        private void DrawSeries(Graphics g, ChartSeries s, int index, Rectangle render)
        {
            if (!s.Visible)
            {
                return;
            }
            int n = s.PointCount;
            if (n == 0)
            {
                return;
            }
            ChartAxis xAxis = XAxisOf(s);
            ChartAxis yAxis = YAxisOf(s);
            List<PointF> points = new List<PointF>(Math.Min(n, 20000));
            int step = 1;
            if (DropSeriesPoints && render.Width > 0 && n > render.Width * 4)
            {
                step = n / (render.Width * 4);
            }
            for (int i = 0; i < n; i += step)
            {
                double x, y;
                if (!s.GetPoint(i, out x, out y) || double.IsNaN(y) || double.IsInfinity(y))
                {
                    continue;
                }
                points.Add(new PointF(xAxis.GetCoordinateFromValue(x), yAxis.GetCoordinateFromValue(y)));
            }
            if (points.Count == 0)
            {
                return;
            }
            Color color = s.Style.Interior.BackColor.IsEmpty ? s.Style.Border.ForeColor : s.Style.Interior.BackColor;
            if (s.Style.HighlightInterior != null)
            {
                color = ControlPaint.Light(color);
            }
            GraphicsPath path = new GraphicsPath();
            // Every series type except Scatter is drawn here as a polyline with optional symbols,
            // whereas Syncfusion draws each type, such as columns, bars, areas or pies, in its own
            // form.
            if (points.Count > 1 && s.Type != ChartSeriesType.Scatter)
            {
                path.AddLines(points.ToArray());
                using (Pen pen = s.Style.Border.CreatePen(color))
                {
                    pen.Color = color;
                    g.DrawLines(pen, points.ToArray());
                }
            }
            ChartSymbolShape shape = s.Style.Symbol.Shape;
            if (shape != ChartSymbolShape.None || points.Count == 1 || s.Type == ChartSeriesType.Scatter)
            {
                Size size = s.Style.Symbol.Size;
                Color symbolColor = s.Style.Symbol.Color.IsEmpty ? color : s.Style.Symbol.Color;
                using (Brush brush = new SolidBrush(symbolColor))
                {
                    foreach (PointF p in points)
                    {
                        RectangleF r = new RectangleF(p.X - (size.Width / 2f), p.Y - (size.Height / 2f), size.Width, size.Height);
                        if (shape == ChartSymbolShape.Circle)
                        {
                            g.FillEllipse(brush, r);
                        }
                        else
                        {
                            g.FillRectangle(brush, r);
                        }
                        path.AddRectangle(r);
                    }
                }
            }
            if (CalcRegions)
            {
                regions.Add(new ChartRegion(ChartRegionType.Series, index, path, path.GetBounds()));
            }
            else
            {
                path.Dispose();
            }
        }

        private void DrawCursors(Graphics g, Rectangle render)
        {
            foreach (ChartInteractiveCursor cursor in ChartArea.InteractiveCursors)
            {
                if (!cursor.Visible || cursor.Series == null)
                {
                    continue;
                }
                if (double.IsNaN(cursor.XValue))
                {
                    MinMaxInfo vr = XAxisOf(cursor.Series).VisibleRange;
                    cursor.XValue = cursor.IsHorizontalMove ? vr.Min + (vr.Delta * 0.75) : vr.Min + (vr.Delta * 0.25);
                }
                float x = XAxisOf(cursor.Series).GetCoordinateFromValue(cursor.XValue);
                double yv = cursor.GetYValue();
                using (Pen pen = new Pen(cursor.Color))
                {
                    g.DrawLine(pen, x, render.Top, x, render.Bottom);
                    if (!double.IsNaN(yv))
                    {
                        float y = YAxisOf(cursor.Series).GetCoordinateFromValue(yv);
                        g.DrawLine(pen, render.Left, y, render.Right, y);
                    }
                }
            }
        }

        private void DrawAxes(Graphics g, Rectangle render)
        {
            ChartAxis x = PrimaryXAxis;
            if (x.IsVisible)
            {
                using (Pen pen = x.LineType.CreatePen(Color.Black))
                using (Brush brush = new SolidBrush(x.ForeColor))
                using (StringFormat sf = new StringFormat { Alignment = StringAlignment.Center })
                {
                    g.DrawLine(pen, render.Left, render.Bottom, render.Right, render.Bottom);
                    foreach (double v in Ticks(x.VisibleRange, x.DesiredIntervals))
                    {
                        float px = x.GetCoordinateFromValue(v);
                        g.DrawLine(pen, px, render.Bottom, px, render.Bottom + 3);
                        g.DrawString(AxisLabel(x, v), x.Font, brush, px, render.Bottom + 4, sf);
                    }
                    if (!string.IsNullOrEmpty(x.Title))
                    {
                        using (Brush tb = new SolidBrush(x.TitleColor))
                        {
                            g.DrawString(x.Title, x.TitleFont, tb, render.Left + (render.Width / 2f), render.Bottom + 18, sf);
                        }
                    }
                }
            }
            foreach (ChartAxis axis in VisibleVerticalAxes())
            {
                float ax = axis.Rect.Left;
                using (Pen pen = axis.LineType.CreatePen(Color.Black))
                using (Brush brush = new SolidBrush(axis.ForeColor))
                using (StringFormat sf = new StringFormat { Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Center })
                {
                    g.DrawLine(pen, ax, render.Top, ax, render.Bottom);
                    foreach (double v in Ticks(axis.VisibleRange, axis.DesiredIntervals))
                    {
                        float py = axis.GetCoordinateFromValue(v);
                        g.DrawLine(pen, ax - 3, py, ax, py);
                        g.DrawString(AxisLabel(axis, v), axis.Font, brush, ax - 4, py, sf);
                    }
                    if (!string.IsNullOrEmpty(axis.Title))
                    {
                        using (Brush tb = new SolidBrush(axis.TitleColor))
                        {
                            g.DrawString(axis.Title, axis.TitleFont, tb, ax - AxisLabelSpace + 2, render.Top - 2);
                        }
                    }
                }
            }
        }

        private void DrawLegends(Graphics g, Rectangle bounds)
        {
            int legendWidth = LegendWidth(g, true);
            if (legendWidth <= 0)
            {
                return;
            }
            int top = ChartArea.Bounds.Top;
            foreach (ChartLegend legend in legends)
            {
                if (!legend.Visible)
                {
                    continue;
                }
                List<ChartLegendItem> entries = LegendEntries(legend);
                if (entries.Count == 0)
                {
                    continue;
                }
                int lineHeight = Math.Max(legend.ItemsSize.Height, legend.Font.Height) + legend.Spacing / 2;
                Rectangle box = new Rectangle(bounds.Right - legendWidth - 4, top, legendWidth, (entries.Count * lineHeight) + legend.Spacing);
                if (legend.BackInterior != null)
                {
                    legend.BackInterior.Fill(g, box);
                }
                if (legend.ShowBorder)
                {
                    using (Pen pen = legend.Border.CreatePen(Color.DarkGray))
                    {
                        g.DrawRectangle(pen, box);
                    }
                }
                int y = box.Top + (legend.Spacing / 2);
                using (Brush text = new SolidBrush(legend.ForeColor.IsEmpty ? ForeColor : legend.ForeColor))
                {
                    foreach (ChartLegendItem item in entries)
                    {
                        if (item.ItemStyle.ShowSymbol)
                        {
                            Color c = item.ItemStyle.Symbol.Color;
                            if (item.Series != null)
                            {
                                c = item.Series.Style.Interior.BackColor;
                            }
                            using (Brush sb = new SolidBrush(c.IsEmpty ? Color.Black : c))
                            {
                                g.FillRectangle(sb, box.Left + legend.Spacing, y + 1, legend.ItemsSize.Width, legend.ItemsSize.Height);
                            }
                        }
                        g.DrawString(item.Text ?? string.Empty, legend.Font, text, box.Left + (2 * legend.Spacing) + legend.ItemsSize.Width, y);
                        y += lineHeight;
                    }
                }
                top = box.Bottom + 6;
            }
        }
    }
}
