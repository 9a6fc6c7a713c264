/*
 * A Syncfusion chart control that plots each trace as a series, gives each channel its own
 * vertical axis, and keeps unit-keyed bookkeeping so axes with the same unit can be counted,
 * grouped, scrolled and removed together. Hover tooltips run on two WinForms timers: MouseMove
 * restarts a show timer, whose tick hit-tests the cursor and shows a popup, then hands off to a
 * close timer that hides it again. A click on a series records its index, and the right-click menu
 * items read that index to raise trace events that carry the series name and an age number derived
 * from the line's dash style. Clean-up of handlers, timers and the popup runs through a Disposer
 * that is registered in the components container and disposed from Dispose.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Syncfusion.Windows.Forms.Chart;
using Syncfusion.Windows.Forms;
using System.Drawing;
using Oscilloscope.Graph.Data;
using Oscilloscope.Graph.Properties;
using ScopeCommon;

namespace Oscilloscope.Graph.Components
{
    /// <summary>
    /// UI Control for Graph Channel.
    /// </summary>
    [ToolboxItem(false)]
    public class GraphControl : ChartControl
    {
        /// <summary>
        /// Constant value of invalid region index.
        /// </summary>
        private const int INVALID_REGION_INDEX = -1;

        /// <summary>
        /// Trace removal requested
        /// </summary>
        [Category("Scope Graph Component")]
        [Browsable(true)]
        public event EventHandler<TraceEventArgs> TraceRemove;

        /// <summary>
        /// Trace comment add requested
        /// </summary>
        [Category("Scope Graph Component")]
        [Browsable(true)]
        public event EventHandler<TraceEventArgs> TraceCommentAdd;

        /// <summary>
        /// Trace cursor activation requested
        /// </summary>
        [Category("Scope Graph Component")]
        [Browsable(true)]
        public event EventHandler<TraceEventArgs> TraceCursorActivate;

        /// <summary>
        /// Serie Selected
        /// </summary>
        [Category("Scope Graph Component")]
        [Browsable(true)]
        public event EventHandler<TraceEventArgs> TraceSelected;

        /// <summary>
        /// Raised from OnMouseWheel with the original wheel arguments, before the base chart
        /// handles the wheel.
        /// </summary>
        public event EventHandler<MouseEventArgs> OnChartMouseWheel;

        /// <summary>
        /// Last client position seen by MouseMove; a MouseMove that reports the same position is
        /// ignored, so it neither hides the tooltip nor restarts the show timer.
        /// </summary>
        Point m_lastMousePoint = Point.Empty;
        /// <summary>
        /// Index of the series hit by the last ChartRegionClick, or INVALID_REGION_INDEX after a
        /// click on a non-series region or on the "Cursor" series; the context menu's Opening
        /// handler and every menu item handler read it.
        /// </summary>
        int clickedSeriesIndex = -1;
        /// <summary>
        /// Backing value for AllowGridView; setting the property also switches the primary X axis
        /// grid.
        /// </summary>
        private bool allowGridView;
        /// <summary>
        /// Per-unit trace counter: SeriesAdd sets it to 1 when a unit gets its first axis and adds
        /// 1 for each later trace of that unit, and SeriesRemove subtracts 1 or drops the entry.
        /// </summary>
        private readonly Dictionary<string, int> axesCount = new Dictionary<string, int>();
        /// <summary>
        /// Channel id to that channel's own vertical axis; this is the map that AxisList exposes
        /// and that every per-channel lookup uses.
        /// </summary>
        private readonly Dictionary<string, ChartAxis> axisList = new Dictionary<string, ChartAxis>();
        /// <summary>
        /// Unit to the first axis created for that unit; SeriesAdd uses it only to test whether the
        /// unit already has an entry in axesCount.
        /// </summary>
        private readonly Dictionary<string, ChartAxis> axisListbyUnit = new Dictionary<string, ChartAxis>();
        /// <summary>
        /// Keyed by channel id with the channel's unit as the value; ScrollYAxis walks it to find a
        /// visible axis that shares a hidden axis's unit.
        /// </summary>
        private readonly Dictionary<string, string> axisIdbyUnit = new Dictionary<string, string>();
        /// <summary>
        /// Backing value for XAxisColor; it starts as black in the constructor.
        /// </summary>
        private Color xAxisColor;
        /// <summary>
        /// Grid line colour shared by the primary X axis and every per-channel Y axis that
        /// SeriesAdd creates.
        /// </summary>
        private readonly Color _GridColor = Color.FromArgb(192, 192, 255);
        /// <summary>
        /// When set, tooltips add a trace age in front of the values, and the activate-trace menu
        /// item can be shown.
        /// </summary>
        private bool isKeepTraceActive;
        /// <summary>
        /// Together with isKeepTraceActive and isCursorActive, this decides whether the
        /// activate-trace menu item is visible.
        /// </summary>
        private bool isMultiviewActive;
        private bool isCursorActive;

        /// <summary>
        /// Popup that replaces the chart's built-in tooltips, which the constructor turns off.
        /// </summary>
        private ToolTipAdv m_toolTip;
        /// <summary>
        /// True while the popup is shown; every hide path checks it so HidePopup is called only on
        /// a shown popup.
        /// </summary>
        private Boolean m_toolTip_Visible = false;
        /// <summary>
        /// Show timer: MouseMove restarts it, and its first tick over a series shows the popup and
        /// stops it.
        /// </summary>
        private Timer m_toolTipTimer;
        /// <summary>
        /// Close timer: enabled when the popup appears, and its tick hides the popup after
        /// TOOLTIP_INTERVAL_CLOSE.
        /// </summary>
        private Timer m_toolTipTimer_Stop;

        /// <summary>
        /// InitializeComponent creates this container and adds the context menu to it; the
        /// constructor then adds the Disposer, so disposing it also runs OnDispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private ContextMenuStrip graphContextMenu;
        private ToolStripMenuItem toolStripDeleteTrace;
        private ToolStripMenuItem toolStripAddTraceComment;
        private ToolStripMenuItem toolStripActivateTrace;

        /// <summary>
        /// Initializes a new instance of the <see cref="GraphControl"/> class
        /// </summary>
        public GraphControl()
            : base(false)
        {
            // Must run first, because the lines below use toolStripActivateTrace and components,
            // which it creates.
            InitializeComponent();

            // These performance settings make the base chart drop series points that overlap when
            // it draws dense traces.
            this.ImprovePerformance = true;
            this.NeedPerformance = true;
            this.DropSeriesPoints = true;
            // Series clicks feed clickedSeriesIndex, and the three mouse handlers drive the
            // tooltip timers.
            this.ChartRegionClick += new ChartRegionMouseEventHandler(GraphControl_ChartRegionClick);
            this.MouseMove += new MouseEventHandler(GraphControl_MouseMove);
            this.MouseDown += new MouseEventHandler(GraphControl_MouseDown);
            this.MouseLeave += new EventHandler(GraphControl_MouseLeave);
            // Zooming or resizing along X changes the axis dimensions, which would leave a shown
            // popup over stale data, so this handler hides it.
            this.PrimaryXAxis.DimensionsChanged += new EventHandler(PrimaryXAxis_DimensionsChanged);
            // Built-in chart tooltips are turned off, so only the ToolTipAdv popup below appears.
            this.ShowToolTips = false; 
            this.xAxisColor = Color.Black;
            // Hidden until IsKeepTraceActive, IsCursorActive and IsMultiViewActive together allow
            // it.
            toolStripActivateTrace.Visible = false;
            this.m_toolTip = new ToolTipAdv(this);
            this.m_toolTip.BackgroundColor = new Syncfusion.Drawing.BrushInfo(SystemColors.Info);
            this.m_toolTip.ForeColor = SystemColors.InfoText; 
            this.m_toolTip.BorderStyle = BorderStyle.FixedSingle;

            // Not enabled here; the first MouseMove over a chart with series starts it.
            this.m_toolTipTimer = new Timer();
            this.m_toolTipTimer.Interval = Constants.TOOLTIP_INTERVAL;
            this.m_toolTipTimer.Tick += new EventHandler(ToolTipTick);

            this.m_toolTipTimer_Stop = new Timer();
            this.m_toolTipTimer_Stop.Interval = Constants.TOOLTIP_INTERVAL_CLOSE;
            m_toolTipTimer_Stop.Tick += new EventHandler(ToolTipTick1);

            if (components == null)
            {
                components = new System.ComponentModel.Container();
            }
            // The Disposer calls OnDispose when the container is disposed in Dispose(true).
            components.Add(new Disposer(OnDispose));

            // The primary Y axis is hidden because each channel's traces are bound to that
            // channel's own axis, which SeriesAdd creates.
            this.PrimaryYAxis.IsVisible = false;
            this.PrimaryXAxis.GridLineType.ForeColor = _GridColor;
        }

        /// <summary>
        /// Primaries the X axis_ dimensions changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        void PrimaryXAxis_DimensionsChanged(object sender, EventArgs e)
        {
            // The popup is hidden and the close timer stopped, while m_toolTip_Visible is left as
            // it is.
            if (m_toolTip_Visible)
            {
                m_toolTip.HidePopup(PopupCloseType.Deactivated);
                m_toolTipTimer_Stop.Enabled = false;
            }
        }

        /// <summary>
        /// Called when [dispose].
        /// </summary>
        private void OnDispose(bool disposing)
        {
            // Each handler attached in the constructor is removed, all event subscriber lists are
            // cleared, and the timers and popup are disposed and set to null, so a second call
            // skips them.
            ChartRegionClick -= new ChartRegionMouseEventHandler(GraphControl_ChartRegionClick);
            MouseMove -= new MouseEventHandler(GraphControl_MouseMove);
            MouseDown -= new MouseEventHandler(GraphControl_MouseDown);
            MouseLeave -= new EventHandler(GraphControl_MouseLeave);
            if (PrimaryXAxis != null)
            {
                this.PrimaryXAxis.DimensionsChanged -= new EventHandler(PrimaryXAxis_DimensionsChanged);
            }
            TraceSelected = null;
            TraceCommentAdd = null;
            TraceRemove = null;
            TraceCursorActivate = null;
            OnChartMouseWheel = null;
            OnContextMenuClick = null;
            if (m_toolTipTimer != null)
            {
                this.m_toolTipTimer.Tick -= new EventHandler(this.ToolTipTick);
                this.m_toolTipTimer.Dispose();
                this.m_toolTipTimer = null;
            }
            if (m_toolTipTimer_Stop != null)
            {
                this.m_toolTipTimer_Stop.Tick -= new EventHandler(this.ToolTipTick1);
                this.m_toolTipTimer_Stop.Dispose();
                this.m_toolTipTimer_Stop = null;
            }
            if (m_toolTip != null)
            {
                this.m_toolTip.Dispose();
                this.m_toolTip = null;
            }
        }
        /// <summary>
        /// Tools the tip tick.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        void ToolTipTick(object sender, EventArgs e)
        {
            // With no series there is nothing to hit-test, and the same early return guards every
            // mouse handler.
            if (Series.Count == 0)
            {
                return;
            }
            // A timer tick has no mouse data, so the current cursor position is read and converted
            // to client coordinates for the hit test.
            ChartRegion region = ChartRegions.HitTest(PointToClient(Control.MousePosition));
            // Mouse is within a region
            if (region != null && Control.MouseButtons == MouseButtons.None && region.Type == ChartRegionType.Series)
            {

                // The cursor pixel is turned into chart values for X, then back into a pixel point
                // that the series' own Y axis can read.
                ChartPoint point = ChartArea.GetValueByPoint(PointToClient(Control.MousePosition));
                Point curPoint = ChartArea.GetPointByValue(point);
                // Series are indexed by the region's SeriesIndex, which matches the chart's Series
                // collection order.
                ChartSeries curSerie = Series[region.SeriesIndex];
                // The series named "Cursor" never gets a tooltip.
                if (curSerie != null && curSerie.Name.Equals("Cursor"))
                {
                    return;
                }
                // The Y value comes from the series' own Y axis through GetRealValue, because
                // traces are bound to per-channel axes and not to the primary Y axis.
                double yValue = curSerie.YAxis.GetRealValue(curPoint);
                string labelY = curSerie.YAxisLabel;
                string labelX = curSerie.XAxisLabel;
                string traceName = curSerie.Text;
                string tooltipText;
                // The Y rounding follows the axis RoundingPlaces that axis_VisibleRangeChanged
                // sets from the visible interval, so the tooltip precision tracks the zoom level.
                int yAxisRoundinPlaces = Series[region.SeriesIndex].YAxis.RoundingPlaces;
                int xAxisRoundinPlaces = Series[region.SeriesIndex].XAxis.RoundingPlaces;

                // In keep-trace mode the format also takes the trace age from GetSeriesAge as its
                // first argument.
                if (isKeepTraceActive)
                {
                    // An X label of exactly "ms" makes the X value go through GetFormatedLabel,
                    // which scales it to ms, s, min or hr; any other label gives the rounded
                    // number followed by the label.
                    if ("ms".Equals(labelX))
                    {
                        tooltipText = string.Format(Resources.TOOLTIP_FORMATKT, GetSeriesAge(curSerie.Style.Border.DashStyle, curSerie.Style.Border.DashPattern), traceName, GetFormatedLabel(point.X), Math.Round(yValue, yAxisRoundinPlaces) + " " + labelY);
                    }
                    else
                    {
                        tooltipText = string.Format(Resources.TOOLTIP_FORMATKT, GetSeriesAge(curSerie.Style.Border.DashStyle, curSerie.Style.Border.DashPattern), traceName, Math.Round(point.X, xAxisRoundinPlaces) + " " + labelX, Math.Round(yValue, yAxisRoundinPlaces) + " " + labelY);
                    }
                }
                else
                {
                    if ("ms".Equals(labelX))
                    {
                        tooltipText = string.Format(Resources.TOOLTIP_FORMAT, traceName, GetFormatedLabel(point.X), Math.Round(yValue, yAxisRoundinPlaces) + " " + labelY);
                    }
                    else
                    {
                        tooltipText = string.Format(Resources.TOOLTIP_FORMAT, traceName, Math.Round(point.X, xAxisRoundinPlaces) + " " + labelX, Math.Round(yValue, yAxisRoundinPlaces) + " " + labelY);
                    }
                }

                // Control.MousePosition is in screen coordinates, which ShowPopup expects, and the
                // offset keeps the popup clear of the cursor.
                Point p = Control.MousePosition;
                p.Offset(Constants.TOOLTIP_OFFSET_X, Constants.TOOLTIP_OFFSET_Y);
                m_toolTip.Text = tooltipText;
                m_toolTip.ShowPopup(p);
                m_toolTip_Visible = true;
                // Stopping the show timer here means one popup per pause; the close timer takes
                // over and hides it later.
                m_toolTipTimer_Stop.Enabled = true;
                m_toolTipTimer.Enabled = false;
            }
            // Mouse is outside region
            else
            {
                // When not over a series, a shown popup is hidden, while the show timer keeps
                // running and checks again on its next tick.
                if (m_toolTip_Visible)
                {
                    m_toolTip.HidePopup(PopupCloseType.Deactivated);
                    m_toolTip_Visible = false;
                    m_toolTipTimer_Stop.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Close timer tick: it hides the popup once, then stops itself until ToolTipTick enables
        /// it again.
        /// </summary>
        void ToolTipTick1(object sender, EventArgs e)
        {
            if (m_toolTip_Visible)
            {
                m_toolTip.HidePopup(PopupCloseType.Deactivated);
                m_toolTip_Visible = false;
                m_toolTipTimer_Stop.Enabled = false;
            }
        }

        /// <summary>
        /// Maps a trace's border style to an age string: Solid gives "1", Dot "2", Custom with a
        /// four-element pattern "3", any other Custom "4", and every other style falls back to the
        /// "1" default. Callers turn it into a number with int.TryParse.
        /// </summary>
        private string GetSeriesAge(DashStyle dashStyle, Single[] dashPattern)
        {
            string value = "1";
            switch (dashStyle)
            {
                case DashStyle.Solid:
                    value = "1";
                    break;
                case DashStyle.Dot:
                    value = "2";
                    break;
                case DashStyle.Custom:
                    if (dashPattern.Length == 4)
                    {
                        value = "3";
                    }
                    else
                    {
                        value = "4";
                    }
                    break;
            }
            return value;
        }

        /// <summary>
        /// Formats a value in milliseconds. The value is cast to long before it is multiplied by
        /// 10000 ticks per millisecond, so the TimeSpan holds whole milliseconds. For example,
        /// 75500 gives 1 min 15.5 s, so the seconds branch shows 75 and 500; 5400000 gives the
        /// minutes branch 90 and 0 seconds; 9000000 gives the hours branch 2 and 30 minutes.
        /// </summary>
        private string GetFormatedLabel(double value)
        {
            string label = string.Empty;
            TimeSpan ts = new TimeSpan((long)value * 10000);
            // Under one second in either direction, the raw value is shown rounded to three
            // decimal places, without going through the TimeSpan.
            if (value < 1000 && value > -1000)
            {
                label = string.Format(Resources.AxisLabel_0_ms,Math.Round(value, 3));
            }
            else if (value < 120000 && value > -120000)
            {
                // Minutes are folded into seconds, so anything below 120 s is shown as seconds.
                int minutes = (ts.Minutes * 60) + ts.Seconds;
                int milliseconds = ts.Milliseconds;
                if (milliseconds == 0)
                {
                    label = string.Format(Resources.AxisLabel_0_sec, minutes);
                }
                else
                {
                    label = string.Format(Resources.AxisLabel_0_sec_1_ms, minutes, milliseconds);
                }
            }
            else if (value < 7200000 && value > -7200000)
            {
                // Hours are folded into minutes, so anything below 2 h is shown as minutes, with
                // seconds added only when they are non-zero.
                int totalHours = (ts.Hours * 60) + ts.Minutes;
                int seconds = ts.Seconds;
                if (seconds == 0)
                {
                    label = string.Format(Resources.AxisLabel_0_min, totalHours);
                }
                else
                {
                    label = string.Format(Resources.AxisLabel_0_min_1_sec, totalHours, seconds);
                }
            }
            else
            {
                // Days are folded into hours; the format with seconds is picked only when the
                // seconds part is non-zero.
                int totalHours = (ts.Days * 24) + ts.Hours;
                int seconds = ts.Seconds;
                if (seconds == 0)
                {
                    label = string.Format(Resources.AxisLabel_0_hr_1_min , totalHours, ts.Minutes);
                }
                else
                {
                    label = string.Format(Resources.AxisLabel_0_hr_1_min_2_sec, totalHours, ts.Minutes, seconds);
                }
            }
            return label;
        }

        /// <summary>
        /// Handles the MouseLeave event of the GraphControl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        void GraphControl_MouseLeave(object sender, EventArgs e)
        {
            if (Series.Count == 0)
            {
                return;
            }
            // Both timers are stopped so no popup appears after the cursor has left, but a popup
            // that is already shown is not hidden here.
            m_toolTipTimer.Enabled = false;
            m_toolTipTimer_Stop.Enabled = false;
        }

        void GraphControl_MouseDown(object sender, MouseEventArgs e)
        {
            if (Series.Count == 0)
            {
                return;
            }
            // A button press hides any popup before the click is handled.
            if (m_toolTip_Visible)
            {
                m_toolTip.HidePopup(PopupCloseType.Deactivated);
                m_toolTip_Visible = false;
                m_toolTipTimer_Stop.Enabled = false;
            }
        }

        /// <summary>
        /// Tool Tip Control
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.MouseEventArgs"/> instance containing the event data.</param>
        void GraphControl_MouseMove(object sender, MouseEventArgs e)
        {
            if (Series.Count == 0)
            {
                return;
            }
            Point mousePoint = new Point(e.X, e.Y);
            // Only a real change of position hides the popup and restarts the delay.
            if (m_lastMousePoint != mousePoint)
            {
                if (m_toolTip_Visible)
                {
                    m_toolTip.HidePopup();
                    m_toolTip_Visible = false;
                }
                // Disabling and then enabling the WinForms timer restarts its countdown, so the
                // popup appears only after the cursor rests for TOOLTIP_INTERVAL. The timer is not
                // started while a mouse button is held, for example during a drag.
                m_toolTipTimer.Enabled = false;
                m_toolTipTimer.Enabled = Control.MouseButtons == MouseButtons.None;
            }
            m_lastMousePoint = new Point(e.X, e.Y);
        }

        /// <summary>
        /// Handles the ChartRegionClick event of the GraphControl control.
        /// </summary>
        /// <param name="sender">Contains the event data.</param>
        /// <param name="e">The <see cref="Syncfusion.Windows.Forms.Chart.ChartRegionMouseEventArgs"/> instance containing the event data.</param>
        private void GraphControl_ChartRegionClick(object sender, ChartRegionMouseEventArgs e)
        {
            if (e != null && e.Region != null)
            {
                // The index is stored before any checks, so the context menu handlers see the
                // latest clicked series.
                clickedSeriesIndex = e.Region.SeriesIndex;
                if (clickedSeriesIndex != INVALID_REGION_INDEX)
                {
                    if (e.Region.Type == ChartRegionType.Series)
                    {
                        // Model.Series is indexed by the region's series index, the same index the
                        // tooltip uses on Series.
                        ChartSeries curSerie = Model.Series[clickedSeriesIndex];
                        // A click on the "Cursor" series counts as no trace, so the trace menu
                        // will not open for it.
                        if (curSerie != null && curSerie.Name.Equals("Cursor"))
                        {
                            clickedSeriesIndex = INVALID_REGION_INDEX;
                            return;
                        }
                        // The parsed age goes with the series name; the first TraceEventArgs
                        // argument is always null from this control.
                        if (curSerie != null && TraceSelected != null)
                        {
                            string sAge = GetSeriesAge(curSerie.Style.Border.DashStyle, curSerie.Style.Border.DashPattern);
                            int iAge = 0;
                            int.TryParse(sAge, out iAge);
                            TraceSelected(this, new TraceEventArgs(null, curSerie.Name, iAge));
                        }
                    }
                    else
                    {
                        // Non-series regions such as axes or the legend clear the selection, so
                        // the Opening handler cancels the trace menu.
                        clickedSeriesIndex = INVALID_REGION_INDEX;
                    }
                }
            }
        }

        /// <summary>
        /// Handles the Opening event of the graphContextMenu control.
        /// </summary>
        /// <param name="sender">Contains the event data.</param>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs"/> instance containing the event data.</param>
        private void graphContextMenu_Opening(object sender, CancelEventArgs e)
        {
            // With no trace clicked, OnContextMenuClick is raised with null event arguments and
            // the trace menu is cancelled, so the menu opens only over a trace series.
            if (clickedSeriesIndex == INVALID_REGION_INDEX)
            {
                if (OnContextMenuClick != null)
                {
                    OnContextMenuClick(sender, null);
                }
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Handles the Click event of the toolStripAddTraceComment control.
        /// </summary>
        /// <param name="sender">Contains the event data.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void toolStripAddTraceComment_Click(object sender, EventArgs e)
        {
            // Unlike TraceSelected, the sender passed on here and in the other menu handlers is
            // the menu item, not this control.
            if (clickedSeriesIndex != INVALID_REGION_INDEX)
            {
                ChartSeries curSerie = Model.Series[clickedSeriesIndex];
                if (curSerie != null && TraceCommentAdd != null)
                {
                    string sAge = GetSeriesAge(curSerie.Style.Border.DashStyle, curSerie.Style.Border.DashPattern);
                    int iAge = 0;
                    int.TryParse(sAge, out iAge);
                    TraceCommentAdd(sender, new TraceEventArgs(null, curSerie.Name, iAge));
                }
            }
        }

        /// <summary>
        /// Handles the Click event of the toolStripDeleteTrace control.
        /// </summary>
        /// <param name="sender">Contains the event data.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void toolStripDeleteTrace_Click(object sender, EventArgs e)
        {
            // The series is found again by its stored index, so this handler depends on the order
            // of the Series collection being unchanged since the click.
            if (clickedSeriesIndex != INVALID_REGION_INDEX)
            {
                ChartSeries curSerie = Model.Series[clickedSeriesIndex];
                if (curSerie != null && TraceRemove != null)
                {
                    string sAge = GetSeriesAge(curSerie.Style.Border.DashStyle, curSerie.Style.Border.DashPattern);
                    int iAge = 0;
                    int.TryParse(sAge, out iAge);
                    TraceRemove(sender, new TraceEventArgs(null, curSerie.Name, iAge));
                }
            }
        }
        #region GraphControl APIs

        /// <summary>
        /// Gets or sets a value indicating whether [allow grid view].
        /// </summary>
        /// <value><c>true</c> if [allow grid view]; otherwise, <c>false</c>.</value>
        [Category("Scope Graph Component")]
        [Browsable(true)]
        public bool AllowGridView
        {
            get
            {
                return allowGridView;
            }
            set
            {
                // Only the primary X axis grid is switched; grid drawing on the per-channel Y axes
                // is not changed here.
                allowGridView = value;
                PrimaryXAxis.DrawGrid = allowGridView;
            }
        }

        /// <summary>
        /// Gets or sets the dash style.
        /// </summary>
        /// <value>The dash style.</value>
        [Category("Scope Graph Component")]
        [Browsable(true)]
        public System.Drawing.Drawing2D.DashStyle DashStyle
        {
            get
            {
                // The getter reads the hidden primary Y axis, while the setter writes both primary
                // axes; the per-channel axes are not touched.
                return PrimaryYAxis.GridLineType.DashStyle;
            }
            set
            {
                PrimaryYAxis.GridLineType.DashStyle = value;
                PrimaryXAxis.GridLineType.DashStyle = value;
            }
        }

        /// <summary>
        /// Gets or sets the color of the graph background.
        /// </summary>
        /// <value>The color of the graph background.</value>
        [Category("Scope Graph Component")]
        [Browsable(true)]
        public System.Drawing.Color GraphBackgroundColor
        {
            get
            {
                return ChartInterior.BackColor;
            }
            set
            {
                // A new solid brush replaces the interior, and the getter reads its BackColor
                // back.
                ChartInterior = new Syncfusion.Drawing.BrushInfo(value);
            }
        }

        /// <summary>
        /// Gets or sets the Y axis max value.
        /// </summary>
        /// <value>The Y axis max value.</value>
        [Category("Scope Graph Component")]
        [Browsable(true)]
        public double YAxisMaxValue { get; set; }

        /// <summary>
        /// Gets or sets the color of the X axis.
        /// </summary>
        /// <value>The color of the X axis.</value>
        [Category("Scope Graph Component")]
        [Browsable(true)]
        public Color XAxisColor
        {
            get
            {
                return xAxisColor;
            }

            set
            {
                // The axis line is updated only when the colour actually changes.
                if (xAxisColor != value)
                {
                    xAxisColor = value;
                    PrimaryXAxis.LineType.ForeColor = xAxisColor;
                }
            }
        }

        /// <summary>
        /// Gets the Y axes by channel id.
        /// </summary>
        public Dictionary<string, ChartAxis> AxisList
        {
            get
            {
                // The live dictionary is returned, so changes a caller makes to it change this
                // control's axis map.
                return axisList;
            }
        }

        /// <summary>
        /// Adds the series.
        /// </summary>
        /// <param name="channelGraphInfo">The channel graph info.</param>
        /// <param name="traceInfo">The trace info.</param>
        internal void SeriesAdd(ChannelGraphInfo channelGraphInfo, TraceGraphInfo traceInfo)
        {
            // A unit that already has an axis counts one more trace. For example, for channels A
            // and B both in unit "V", A's first trace sets the count to 1, B's trace makes it 2 (B
            // gets its own axis, but the unit entry keeps A's axis), and another A trace makes it
            // 3.
            if (axisListbyUnit.ContainsKey(channelGraphInfo.Unit))
            {
                int traceCount = axesCount[channelGraphInfo.Unit];
                axesCount[channelGraphInfo.Unit] = ++traceCount;
            }
            string axisKey = channelGraphInfo.Id;
            // Each channel id gets exactly one vertical axis, styled with the channel's colour and
            // Y label, on the first trace added for it.
            if (!axisList.ContainsKey(axisKey))
            {
                ChartAxis axis = new ChartAxis(ChartOrientation.Vertical);

                axis.GridLineType.ForeColor = _GridColor;
                axis.DesiredIntervals = 10;
                axis.EdgeLabelsDrawingMode = ChartAxisEdgeLabelsDrawingMode.ClippingProtection;
                axis.LabelAlignment = StringAlignment.Near;
                axis.LabelIntersectAction = ChartLabelIntersectAction.Rotate;
                axis.MakeBreaks = false;
                axis.PreferZero = false;
                axis.ForeColor = channelGraphInfo.Color;
                axis.TitleColor = channelGraphInfo.Color;
                axis.LineType.Width = 1.5f;
                axis.LineType.ForeColor = channelGraphInfo.Color;
                axis.Title = channelGraphInfo.LabelY;
                Axes.Add(axis);
                // Only the first axis of a unit is recorded in the unit maps, and that is where
                // its count starts at 1.
                if (!axisListbyUnit.ContainsKey(channelGraphInfo.Unit))
                {
                    axisListbyUnit.Add(channelGraphInfo.Unit, axis);
                    axesCount.Add(channelGraphInfo.Unit, 1);
                }
                axisList.Add(axisKey, axis);
                axisIdbyUnit.Add(axisKey, channelGraphInfo.Unit);
                // Each new axis updates its own rounding places whenever its visible range
                // changes.
                axis.VisibleRangeChanged += new EventHandler(axis_VisibleRangeChanged);
            }

            // The series is bound to the channel's axis before it is added, then looked up by name
            // using traceInfo.Id to set the labels and text that the tooltip reads.
            traceInfo.DataSeries.YAxis = axisList[axisKey];
            Series.Add(traceInfo.DataSeries);
            Series[traceInfo.Id].XAxisLabel = channelGraphInfo.LabelX;
            Series[traceInfo.Id].YAxisLabel = channelGraphInfo.LabelY;
            Series[traceInfo.Id].Text = channelGraphInfo.DisplayText;
        }

        void axis_VisibleRangeChanged(object sender, EventArgs e)
        {
            // Rounding places are chosen by the size of the visible interval: at most 1e-6 gives
            // 7, 1e-5 gives 6, 1e-4 gives 5, 1e-3 gives 4, and anything larger gives 3. For
            // example, an interval of 0.0005 gives 4.
            ChartAxis axis = sender as ChartAxis;
            if (axis == null)
            {
                return;
            }
            if (axis.Range.Interval >= -0.000001 && axis.Range.Interval <= 0.000001)
            {
                axis.RoundingPlaces = 7;
            }
            else if (axis.Range.Interval >= -0.00001 && axis.Range.Interval <= 0.00001)
            {
                axis.RoundingPlaces = 6;
            }
            else if (axis.Range.Interval >= -0.0001 && axis.Range.Interval <= 0.0001)
            {
                axis.RoundingPlaces = 5;
            }
            else if (axis.Range.Interval >= -0.001 && axis.Range.Interval <= 0.001)
            {
                axis.RoundingPlaces = 4;
            }
            else if (axis.Range.Interval >= -0.01 && axis.Range.Interval <= 0.01)
            {
                axis.RoundingPlaces = 3;
            }
            else
            {
                axis.RoundingPlaces = 3;
            }
        }
        /// <summary>
        /// Clears all series.
        /// </summary>
        internal void SeriesClear()
        {
            // Only the per-channel axes and the four bookkeeping maps are cleared; the Series
            // collection itself is left unchanged.
            foreach (KeyValuePair<string, ChartAxis> item in axisList)
            {
                Axes.Remove(item.Value);
            }
            axisList.Clear();
            axesCount.Clear();
            axisListbyUnit.Clear();
            axisIdbyUnit.Clear();
        }

        /// <summary>
        /// Updates the color.
        /// </summary>
        /// <param name="channelGraphInfo">The channel graph info.</param>
        internal void UpdateColor(ChannelGraphInfo channelGraphInfo)
        {
            // Line, labels and title take the channel colour, and an unknown channel id is
            // ignored.
            if (axisList.ContainsKey(channelGraphInfo.Id))
            {
                axisList[channelGraphInfo.Id].LineType.ForeColor = channelGraphInfo.Color;
                axisList[channelGraphInfo.Id].ForeColor = channelGraphInfo.Color;
                axisList[channelGraphInfo.Id].TitleColor = channelGraphInfo.Color;
            }
        }

        /// <summary>
        /// Removes the series.
        /// </summary>
        /// <param name="channelGraphInfo">The channel graph info.</param>
        /// <param name="traceGraphInfo">The trace graph info.</param>
        /// <param name="isChannelRemove">if set to <c>true</c> the channel is being removed.</param>
        internal void SeriesRemove(ChannelGraphInfo channelGraphInfo, TraceGraphInfo traceGraphInfo, bool isChannelRemove)
        {
            // Three cases apply. When the channel is removed and its unit counts one trace, the
            // axis and all its map entries go. When the channel is removed and its axis is
            // visible, the axis goes and the unit count drops by one. In every other case only the
            // unit count drops. The series is removed even when the channel id has no axis.
            string channelId = channelGraphInfo.Id;
            if (axisList.ContainsKey(channelId))
            {
                int traceCount = 0;
                if (axesCount.ContainsKey(channelGraphInfo.Unit))
                {
                    traceCount = axesCount[channelGraphInfo.Unit];
                }

                ChartAxis c = axisList[channelId];
                // A count of 1 means this is the unit's last trace, so the unit entries are
                // dropped along with the axis.
                if (traceCount == 1 && isChannelRemove)
                {
                    c.VisibleRangeChanged -= new EventHandler(axis_VisibleRangeChanged);
                    Axes.Remove(c);
                    axisList.Remove(channelId);
                    axisIdbyUnit.Remove(channelId);
                    axesCount.Remove(channelGraphInfo.Unit);
                    axisListbyUnit.Remove(channelGraphInfo.Unit);
                }
                else
                {
                    // A hidden axis belongs to a grouped unit whose traces are drawn on another
                    // axis, so a channel removal leaves it in place and only lowers the count.
                    if (c.IsVisible && isChannelRemove)
                    {
                        c.VisibleRangeChanged -= new EventHandler(axis_VisibleRangeChanged);
                        Axes.Remove(c);
                        axisList.Remove(channelId);
                        axisIdbyUnit.Remove(channelId);
                        if (axesCount.ContainsKey(channelGraphInfo.Unit))
                        {
                            axesCount[channelGraphInfo.Unit] = axesCount[channelGraphInfo.Unit] - 1;
                        }
                    }
                    else
                    {
                        if (axesCount.ContainsKey(channelGraphInfo.Unit))
                        {
                            axesCount[channelGraphInfo.Unit] = axesCount[channelGraphInfo.Unit] - 1;
                        }
                    }
                }
            }
            Series.Remove(traceGraphInfo.Series);
        }

        /// <summary>
        /// Scales the Y axis.
        /// </summary>
        /// <param name="channelGraphInfo">The channel graph info.</param>
        /// <param name="range">The range.</param>
        internal void ScaleYAxis(ChannelGraphInfo channelGraphInfo, MinMaxInfo range)
        {
            // The range is applied as given, and an unknown channel id is ignored.
            string axisKey = channelGraphInfo.Id;
            if (axisList.ContainsKey(axisKey))
            {
                axisList[axisKey].Range = range;
            }
        }

        /// <summary>
        /// Scrolls the Y axis.
        /// </summary>
        /// <param name="channelGraphInfo">The channel graph info.</param>
        /// <param name="delta">The scroll delta.</param>
        internal void ScrollYAxis(ChannelGraphInfo channelGraphInfo, Double delta)
        {
            // Scrolling moves the range by one visible interval and keeps its span. For example, a
            // range 0..10 with interval 2 becomes 2..12 for a positive delta and -2..8 for a
            // negative one, and a delta of zero does nothing.
            string axisKey = channelGraphInfo.Id;
            if (axisList.ContainsKey(axisKey))
            {
                ChartAxis axis = axisList[axisKey];
                // When grouping has hidden this channel's axis, the first visible axis with the
                // same unit is scrolled, because that is the axis its traces are drawn against.
                if (!axis.IsVisible)
                {
                    foreach (KeyValuePair<string, string> item in axisIdbyUnit)
                    {
                        if (item.Value == channelGraphInfo.Unit && axisList[item.Key].IsVisible)
                        {
                            axis = axisList[item.Key];
                            break;
                        }
                    }
                }

                if (Math.Sign(delta) > 0)
                {
                    // scroll down
                    double max = axis.Range.Max, currentDelta = axis.Range.Delta, min = axis.Range.Min, interval = axis.VisibleRange.Interval;

                    max += interval;    
                    min = max - currentDelta;

                    axis.Range = new MinMaxInfo(min, max, interval);
                }
                else if (Math.Sign(delta) < 0)
                {
                    // scroll up
                    double max = axis.Range.Max, min = axis.Range.Min, currentDelta = axis.Range.Delta, interval = axis.VisibleRange.Interval;

                    max -= interval;
                    min = max - currentDelta;

                    axis.Range = new MinMaxInfo(min, max, interval);
                }
            }
        }

        /// <summary>
        /// Groups the Y axes.
        /// </summary>
        /// <param name="channelGraphInfoList">The channel graph infos.</param>
        /// <param name="grouped">if set to <c>true</c> [grouped].</param>
        internal void GroupYAxis(Dictionary<string, ChannelGraphInfo> channelGraphInfoList, bool grouped)
        {
            // Grouping requires every channel passed in to already have an axis from SeriesAdd,
            // because the axes are looked up with the dictionary indexer.
            if (grouped)
            {
                Dictionary<string, List<ChartAxis>> YAxisbyUnit = new Dictionary<string, List<ChartAxis>>();
                Dictionary<string, ChartAxis> YAxisbyTraceName = new Dictionary<string, ChartAxis>();
                foreach (KeyValuePair<string, ChannelGraphInfo> item in channelGraphInfoList)
                {
                    List<ChartAxis> lAxis = new List<ChartAxis>();
                    // A unit seen before gets this channel's axis added to its existing list; the
                    // first channel of a unit starts a new list.
                    if (YAxisbyUnit.ContainsKey(item.Value.Unit))
                    {
                        YAxisbyUnit.TryGetValue(item.Value.Unit, out lAxis);
                        ChartAxis axis = axisList[item.Value.Id];
                        YAxisbyTraceName.Add(item.Key, axis);
                        if (lAxis != null) lAxis.Add(axis);
                    }
                    else
                    {
                        ChartAxis axis = axisList[item.Value.Id];
                        if (axis != null)
                        {
                            lAxis.Add(axis);
                            YAxisbyTraceName.Add(item.Key, axis);
                        }

                        YAxisbyUnit.Add(item.Value.Unit, lAxis);
                    }
                }
                ChartAxis referenceYAxis = null;
                foreach (KeyValuePair<string, List<ChartAxis>> item in YAxisbyUnit)
                {
                    // Among axes of one unit, the one with the widest range span becomes the
                    // shared reference, and the first one wins ties. For example, with V ranges
                    // 0..5 and -10..10, the second axis (span 20) is kept.
                    if (item.Value.Count > 1)
                    {
                        referenceYAxis = item.Value[0];
                        foreach (ChartAxis axis in item.Value)
                        {
                            if (referenceYAxis.Range.Delta < axis.Range.Delta)
                            {
                                referenceYAxis = axis;
                            }
                        }
                        foreach (KeyValuePair<string, ChannelGraphInfo> channel in channelGraphInfoList)
                        {
                            // Every other axis of that unit is hidden and stops updating its
                            // rounding, and its traces are moved onto the reference axis.
                            if (channel.Value.Unit == item.Key && axisList[channel.Value.Id] != referenceYAxis)
                            {
                                ChartAxis yAxis = axisList[channel.Value.Id];
                                yAxis.IsVisible = false;
                                yAxis.VisibleRangeChanged -= new EventHandler(axis_VisibleRangeChanged);
                                foreach (TraceGraphInfo trace in channel.Value.Traces.Values)
                                {
                                    trace.DataSeries.YAxis = referenceYAxis;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Ungrouping shows each hidden channel axis again, subscribes it to range changes
                // again, and binds its traces back to it.
                foreach (ChannelGraphInfo item in channelGraphInfoList.Values)
                {
                    ChartAxis yAxis = axisList[item.Id];
                    if (yAxis.IsVisible == false)
                    {
                        yAxis.IsVisible = true;
                        yAxis.VisibleRangeChanged += new EventHandler(axis_VisibleRangeChanged);
                        foreach (TraceGraphInfo trace in item.Traces.Values)
                        {
                            trace.DataSeries.YAxis = yAxis;
                        }
                    }
                }
            }

        }


        /// <summary>
        /// Scales the Y axies side by side.
        /// </summary>
        internal void ScaleYAxisSidebySide()
        {
            // With n axes, each range is stretched to n times its span and shifted by its position
            // in the enumeration, so the traces fall into separate horizontal bands. For example,
            // with two axes ranged 0..10, the first becomes -10..10 (data in the top half) and the
            // second 0..20 (data in the bottom half).
            int pixelCount = 0;
            foreach (KeyValuePair<string, ChartAxis> item in axisList)
            {
                double delta = item.Value.Range.Delta;
                double maxDelta = delta * axisList.Count;
                ChartAxis axis = item.Value;
                axis.Range.Max += pixelCount * delta;
                axis.Range.Min = axis.Range.Max - maxDelta;
                pixelCount++;
            }
        }

        /// <summary>
        /// Invert all of the Y axies.
        /// </summary>
        internal void InvertYAxies(bool value)
        {
            // Every per-channel axis is inverted or restored; the hidden primary Y axis is left
            // unchanged.
            foreach (KeyValuePair<string, ChartAxis> item in axisList)
            {
                item.Value.Inversed = value;
            }
        }

        internal void InvertChannelYAxies(ChannelGraphInfo channelGraphInfo, bool value)
        {
            // An unknown channel id is ignored.
            if (axisList.ContainsKey(channelGraphInfo.Id))
            {
                axisList[channelGraphInfo.Id].Inversed = value;
            }
        }
        #endregion

        private void toolStripActivateTrace_Click(object sender, EventArgs e)
        {
            // This follows the same pattern as the other menu items and raises TraceCursorActivate
            // for the stored series.
            if (clickedSeriesIndex != INVALID_REGION_INDEX)
            {
                ChartSeries curSerie = Model.Series[clickedSeriesIndex];
                if (curSerie != null && TraceCursorActivate != null)
                {
                    string sAge = GetSeriesAge(curSerie.Style.Border.DashStyle, curSerie.Style.Border.DashPattern);
                    int iAge = 0;
                    int.TryParse(sAge, out iAge);
                    TraceCursorActivate(sender, new TraceEventArgs(null, curSerie.Name, iAge));
                }
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            // Subscribers see the wheel before the base chart handles it.
            if (OnChartMouseWheel != null)
            {
                OnChartMouseWheel(this, e);
            }
            base.OnMouseWheel(e);
        }

        /// <summary>
        /// Handles the CheckedChanged event of the toolStripActivateTrace control.
        /// </summary>
        /// <param name="sender">Contains the event data.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void toolStripActivateTrace_CheckedChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// IsKeepTraceActive
        /// </summary>
        public bool IsKeepTraceActive
        {
            set
            {
                // All three flags are evaluated together in each setter, so the menu item's
                // visibility does not depend on the order in which they are set. It is shown only
                // when keep-trace and cursor are active and multi-view is not.
                isKeepTraceActive = value;
                toolStripActivateTrace.Visible = isKeepTraceActive & !isMultiviewActive && isCursorActive;
            }
        }
        /// <summary>
        /// IsMultiViewActive
        /// </summary>
        public bool IsMultiViewActive
        {
            set
            {
                // The same visibility rule applies here as in IsKeepTraceActive, and it is
                // recomputed when multi-view changes.
                isMultiviewActive = value;
                toolStripActivateTrace.Visible = !isMultiviewActive & isKeepTraceActive && isCursorActive;
            }
        }
        /// <summary>
        /// OnContextMenuClick
        /// </summary>
        public event EventHandler<TraceEventArgs> OnContextMenuClick;
        /// <summary>
        /// IsCursorActive
        /// </summary>
        public bool IsCursorActive
        {
            set
            {
                // The same visibility rule applies here as well, and it is recomputed when the
                // cursor state changes.
                isCursorActive = value;
                toolStripActivateTrace.Visible = !isMultiviewActive & isKeepTraceActive && isCursorActive;
            }
        }
        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // Disposing the container disposes the context menu and runs OnDispose through the
                // Disposer, before the base chart is disposed.
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Initializes
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GraphControl));
            this.graphContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripDeleteTrace = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripAddTraceComment = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripActivateTrace = new System.Windows.Forms.ToolStripMenuItem();
            this.graphContextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // graphContextMenu
            // 
            resources.ApplyResources(this.graphContextMenu, "graphContextMenu");
            this.graphContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripDeleteTrace,
            this.toolStripAddTraceComment,
            this.toolStripActivateTrace});
            this.graphContextMenu.Name = "graphContextMenu";
            this.graphContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.graphContextMenu_Opening);
            // 
            // toolStripDeleteTrace
            // 
            this.toolStripDeleteTrace.Image = global::Oscilloscope.Graph.Properties.Resources.DeleteAllTraces_16_trans_2;
            this.toolStripDeleteTrace.Name = "toolStripDeleteTrace";
            resources.ApplyResources(this.toolStripDeleteTrace, "toolStripDeleteTrace");
            this.toolStripDeleteTrace.Click += new System.EventHandler(this.toolStripDeleteTrace_Click);
            // 
            // toolStripAddTraceComment
            // 
            this.toolStripAddTraceComment.Image = global::Oscilloscope.Graph.Properties.Resources.AddComment_16_trans;
            this.toolStripAddTraceComment.Name = "toolStripAddTraceComment";
            resources.ApplyResources(this.toolStripAddTraceComment, "toolStripAddTraceComment");
            this.toolStripAddTraceComment.Click += new System.EventHandler(this.toolStripAddTraceComment_Click);
            // 
            // toolStripActivateTrace
            // 
            this.toolStripActivateTrace.Image = global::Oscilloscope.Graph.Properties.Resources.AssignCursor2_16_trans;
            this.toolStripActivateTrace.Name = "toolStripActivateTrace";
            resources.ApplyResources(this.toolStripActivateTrace, "toolStripActivateTrace");
            this.toolStripActivateTrace.CheckedChanged += new System.EventHandler(this.toolStripActivateTrace_CheckedChanged);
            this.toolStripActivateTrace.Click += new System.EventHandler(this.toolStripActivateTrace_Click);
            // 
            // GraphControl
            // 
            this.AddRandomSeries = false;
            this.ContextMenuStrip = this.graphContextMenu;
            this.DisplayChartContextMenu = false;
            this.DisplaySeriesContextMenu = false;
            this.ElementsSpacing = 0;
            // 
            // GraphControl.Legend
            // 
            this.Legend.BackInterior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))))
            , System.Drawing.Color.Transparent);
            this.Legend.Font = ((System.Drawing.Font)(resources.GetObject("GraphControl.Legend.Font")));
            this.Legend.ItemsSize = new System.Drawing.Size(10, 10);
            this.Legend.Location = ((System.Drawing.Point)(resources.GetObject("GraphControl.Legend.Location")));
            this.Legend.RepresentationType = Syncfusion.Windows.Forms.Chart.ChartLegendRepresentationType.OneLine;
            this.Legend.Spacing = 10;
            this.Legend.TabStop = false;
            this.Legend.Visible = ((bool)(resources.GetObject("GraphControl.Legend.Visible")));
            resources.ApplyResources(this, "$this");
            this.MinZoomFactorX = 0.002D;
            this.PrimaryXAxis.DesiredIntervals = 10;
            this.PrimaryXAxis.EdgeLabelsDrawingMode = Syncfusion.Windows.Forms.Chart.ChartAxisEdgeLabelsDrawingMode.ClippingProtection;
            this.PrimaryXAxis.ForceZero = true;
            this.PrimaryXAxis.LabelIntersectAction = Syncfusion.Windows.Forms.Chart.ChartLabelIntersectAction.Rotate;
            this.PrimaryXAxis.LabelRotateAngle = 45;
            this.PrimaryXAxis.Range = new Syncfusion.Windows.Forms.Chart.MinMaxInfo(0D, 1D, 0.2D);
            this.PrimaryXAxis.RangePaddingType = Syncfusion.Windows.Forms.Chart.ChartAxisRangePaddingType.None;
            this.PrimaryXAxis.RangeType = Syncfusion.Windows.Forms.Chart.ChartAxisRangeType.Set;
            this.PrimaryXAxis.RoundingPlaces = 4;
            this.PrimaryYAxis.DesiredIntervals = 10;
            this.PrimaryYAxis.EdgeLabelsDrawingMode = Syncfusion.Windows.Forms.Chart.ChartAxisEdgeLabelsDrawingMode.ClippingProtection;
            this.PrimaryYAxis.LabelAlignment = System.Drawing.StringAlignment.Near;
            this.PrimaryYAxis.LabelIntersectAction = Syncfusion.Windows.Forms.Chart.ChartLabelIntersectAction.Rotate;
            this.PrimaryYAxis.PreferZero = false;
            this.PrimaryYAxis.RoundingPlaces = 3;
            this.ShadowColor = new Syncfusion.Drawing.BrushInfo();
            this.Title.Name = "Default";
            this.graphContextMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
