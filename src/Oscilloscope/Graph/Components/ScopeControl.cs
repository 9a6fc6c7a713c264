/*
 * Hosts oscilloscope-style charts built on Syncfusion chart types. Callers register channels that
 * hold traces and stream data points into those traces. The control keeps axes, legends, grid
 * lines, measurement cursors, zoom and the shared scroll bar in step with that data.
 * AllowMultiview chooses one of two layouts: a single shared default graph carrying the series of
 * the registered channels, or one stacked GraphControlContainer per channel kept in
 * graphControlsList under the channel id, so most public methods branch on that flag. The channels
 * dictionary is the model that both layouts are built from. Toolbar buttons are never touched
 * directly; Enable and Checked raise events carrying a tool name, and the host applies them.
 * Single, vertical and horizontal measurement cursors are strip lines on the default graph whose
 * readouts are written into legend item texts, and the refresh flag keeps RefreshScopeControl
 * quiet while channels or layouts are being changed.
 */
namespace Oscilloscope.Graph.Components
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Drawing.Text;
    using System.Windows.Forms;
    using GUILibraryInterfaces.Architecture;
    using Oscilloscope.Graph.Data;
    using ScopeCommon;
    using Syncfusion.Drawing;
    using Syncfusion.Windows.Forms.Chart;
    using Syncfusion.Windows.Forms.Chart.Scrolling;
    using Bitmap = System.Drawing.Bitmap;

    /// <summary>
    /// This class is used to draw and expose a Scope Control. Scope Control contain detail about all traces for all chanels, 
    /// gets the integral or differential value for trace, enables the user to change display type for traces,
    /// datalogger control, user can specify the speed/rate of saving data in terms of milliseconds.
    /// User can do all file operations by supplying actual path of file. Send Traces command enable user to send traces
    /// to some parameter path.
    /// </summary>
    public class ScopeControl : UserControl, IUICulture
    {
        /// <summary>
        /// Command Parameter.
        /// </summary>
        private const string COMMAND_PARAMETER = "chart";

        /// <summary>
        /// Zoom factor of an axis that shows its whole range. Panning moves an axis scroll bar only
        /// when that axis's factor differs from this value, because at factor 1 there is nothing to
        /// scroll to.
        /// </summary>
        private const double MinimumZoomfactor = 1.0;
        /// <summary>
        /// Mantissas allowed for a nice axis interval. CalculateNiceInternal scales the raw
        /// interval into the range 1 to 10 and picks the closest of these, so 3.7 becomes 5 and
        /// 0.37 becomes 0.5.
        /// </summary>
        private readonly static double[] c_intervalDivs = new double[] { 1.0, 2.0, 5.0, 10.0 };
        /// <summary>
        /// Set by the pan MouseDown handler and cleared on MouseUp. While it is true, MouseMove
        /// pans the view; otherwise MouseMove only shows the pan-ready pointer.
        /// </summary>
        private bool mouseDown;
        /// <summary>
        /// Chart X value under the pointer when the pan drag started. Every MouseMove compares the
        /// current value against this fixed start value to work out how far to scroll.
        /// </summary>
        private double panClickPointX;
        /// <summary>
        /// Chart Y value under the pointer at the start of the pan drag. It is used the same way as
        /// panClickPointX, but for the Y axis scroll bar.
        /// </summary>
        private double panClickPointY;
        /// <summary>
        /// Backing field for KeyBoardZoomingChecked. RefreshScopeControl reads it to keep the
        /// cursor tools disabled while keyboard zooming is on.
        /// </summary>
        private bool _keyBoardZoomingChecked;
        /// <summary>
        /// Display type last set through DisplayType. control_ChartFormatAxisLabel reads it and
        /// labels the X axis in hertz instead of time when it is FFT.
        /// </summary>
        private TraceDisplayType _displayType;
        /// <summary>
        /// Acquisition state. Most tools are enabled only while it is Idle, and entering the
        /// data-arriving state removes a placed measurement cursor.
        /// </summary>
        private ScopeStates _scopesStatusManagement;
        /// <summary>
        /// True from a ChartRegionMouseDown that hit a cursor strip until the next
        /// ChartRegionMouseUp. During that time the default graph stays inside BeginUpdate and
        /// GraphControl_MouseMove drags the strip.
        /// </summary>
        private bool _isMouseDown;
        /// <summary>
        /// Which measurement cursor is on the default graph. With None, no strip lines of this
        /// control's own cursors exist; performance cursor strips are told apart by their text, not
        /// by this field.
        /// </summary>
        private CursorType _cursorType;
        /// <summary>
        /// Helper line series named "Cursor" that joins the midpoints of the two vertical cursor
        /// strips. It exists only while the vertical cursor is shown, and RemoveCursor deletes it
        /// and sets it to null.
        /// </summary>
        private ChartSeries _hLine;
        private ChartSeries _vLine;
        /// <summary>
        /// Set when mouse down lands on the first X strip of a two-line cursor and cleared on mouse
        /// up. SetPositionOfCurrentlyDraggingCursor reads it to know which strip to move.
        /// </summary>
        private bool _isChartLine1;
        /// <summary>
        /// Same as _isChartLine1, but for the second X strip.
        /// </summary>
        private bool _isChartLine2;
        /// <summary>
        /// Set when the first Y strip of the horizontal cursor is grabbed. It also makes
        /// OnHorizontalCursorPoistionChange show the difference between the Y strips instead of the
        /// difference of trace values at the X strips.
        /// </summary>
        private bool _isChartLineY1;
        /// <summary>
        /// Same as _isChartLineY1, but for the second Y strip of the horizontal cursor.
        /// </summary>
        private bool _isChartLineY2;
        /// <summary>
        /// Backing fields for the three cursor check states. RefreshScopeControl reads them so that
        /// one cursor tool being checked disables the other two.
        /// </summary>
        private bool singleCursorChecked;
        private bool verticalCursorChecked;
        private bool horizontalCursorChecked;

        /// <summary>
        /// Backing field for ZoomAreaChecked. ManageAxisZooming and ManageXAxisZooming put the
        /// chart's zoom flags back to this value after a toolbar zoom command has run.
        /// </summary>
        private bool _zoomAreaChecked;
        /// <summary>
        /// True when an X or Y primary axis of the observed graph has a zoom factor below 1. It
        /// gates the ZoomOut tool in UpdateButtonStatus.
        /// </summary>
        private bool zoomed;
        /// <summary>
        /// Backing field for AllowMultiview; setting it through the property rebuilds the layout.
        /// </summary>
        private bool allowMultiView;
        private bool yaxisGroupingChecked;
        /// <summary>
        /// When true, legend readouts add the trace number as #n# so kept traces can be told apart.
        /// Changing it through IsKeepTraceActive removes a placed cursor.
        /// </summary>
        private bool isKeepTraceActive;

        /// <summary>
        /// Constant string for control height.
        /// </summary>
        private const int CONTROL_HEIGHT = 150;

        /// <summary>
        /// Constant string for graph control tag.
        /// </summary>
        private const string GRAPHCONTROL_TAG = "defaultGraph";

        /// <summary>
        /// Constant number for multi views.
        /// </summary>
        private const int MULTI_VISIBLE_VIEWS = 4;

        /// <summary>
        /// Constant number for indicates zero.
        /// </summary>
        private const int NUMBER_ZERO = 0;

        /// <summary>
        /// Contant number indicates visible grid
        /// </summary>
        private const int VISIBLE_GRID = 10;

        // Constant for number of tracesenum
        private const int NUMBER_OF_TRACES_MAX = 4;

        /// <summary>
        /// Guard read by RefreshScopeControl. It is set to false while channels or layouts change,
        /// so refreshes triggered in between, for example by graphHolder.SizeChanged as controls
        /// are added, do nothing. It is set back to true just before the final explicit refresh.
        /// </summary>
        private bool refresh;
        /// <summary>
        /// Legend visibility the user asked for. In the single view the legend actually shows only
        /// when at least one channel exists.
        /// </summary>
        private bool showLegends = true;
        /// <summary>
        /// Model of all registered channels, keyed by channel id. Both layouts are built from it,
        /// and lookups by trace id scan it one channel at a time.
        /// </summary>
        private Dictionary<string, ChannelGraphInfo> channels = new Dictionary<string, ChannelGraphInfo>();
        /// <summary>
        /// Used in multiview only: one stacked graph container per channel id.
        /// ClearAdditionalGraphs empties it when switching back to the single view.
        /// </summary>
        private Dictionary<string, GraphControlContainer> graphControlsList = new Dictionary<string, GraphControlContainer>();
        /// <summary>
        /// Visible time span of a sampling window; SetTraceSamplingWindow clamps it so it is never
        /// larger than duration. UpdateTrace uses it to size point trimming.
        /// </summary>
        private double windowSize;
        /// <summary>
        /// Total sampling duration set by SetTraceSamplingWindow. Once the newest X plus half a
        /// window passes it, UpdateTrace stops trimming points.
        /// </summary>
        private double duration;
        /// <summary>
        /// True after SetTraceSamplingWindow and false after SetTraceSampling. Trimming in
        /// UpdateTrace stops near the end of the duration only while this is true.
        /// </summary>
        private bool sampligWindowSet;
        /// <summary>
        /// Channel of the last selected trace. SwitchToSingleView selects it again, and
        /// UpdateGridLines draws grid lines on its axis.
        /// </summary>
        private string selectedChannelId;
        /// <summary>
        /// Scratch X extent that the X range helpers overwrite each time they run.
        /// </summary>
        private double xMax = 100;
        private double xMin;
        private IContainer components;
        private Panel graphHolder;
        private GraphControlContainer defaultGraph;
        /// <summary>
        /// Trace ids seen by UpdateTrace since the last ClearMinValueData. The left edge of the X
        /// axis moves forward only when the incoming id is already listed or the list is empty.
        /// </summary>
        private List<string> dataList = new List<string>();
        /// <summary>
        /// Grid line setting applied to new graphs and pushed to channels by UpdateGridLines.
        /// </summary>
        private bool showGridLines = true;
        /// <summary>
        /// Background brush shared by the default graph and by each graph created for multiview.
        /// </summary>
        private BrushInfo backInterior = new BrushInfo(Color.White);
        /// <summary>
        /// Scroll bar below the graphs that mirrors the X zoom position. It is hidden while the X
        /// axis is not zoomed in.
        /// </summary>
        private ChartHScrollBarEx horizontalScroll;
        private Panel panel;
        private bool m_forceZero = true;
        /// <summary>
        /// Number of intervals SetNiceRange aims for across an axis. A span of 37 gives a raw
        /// interval of 3.7 before it is rounded to a nice value.
        /// </summary>
        private double m_desiredIntervals = 10.0;
        private bool m_preferZero = true;

        /// <summary>
        /// Initializes a new instance of the ScopeControl class.
        /// </summary>
        public ScopeControl()
        {
            // XAxisMax gets its default of 100 first. InitializeDefaultGraph has to follow
            // InitializeComponent, because it uses defaultGraph, graphHolder and horizontalScroll,
            // which InitializeComponent creates.
            XAxisMax = 100;
            this.InitializeComponent();
            this.InitializeDefaultGraph();
        }

        /// <summary>
        /// An event handler to open the file dialog.
        /// </summary>
        public event EventHandler<TraceEventArgs> TraceRemoved;

        /// <summary>
        /// Trace Selected Valid Event.
        /// </summary>
        public event EventHandler<TraceEventArgs> TraceSelected;

        /// <summary>
        /// Trace Auto scale Valid Event.
        /// </summary>
        public event EventHandler<EventArgs> AutoScaleApplied;

        /// <summary>
        /// Provide the trace comments added.
        /// </summary>
        public event EventHandler<TraceEventArgs> TraceCommentAdd;

        /// <summary>
        /// Provides the trace channel deleted.
        /// </summary>
        public event EventHandler<TraceEventArgs> TraceChannelDeleted;

        /// <summary>
        /// To add a trace.
        /// </summary>
        /// <param name="traceInfo">Trace Info Data</param>
        /// <param name="channelId">Channel Id</param>
        public void AddTrace(TraceGraphInfo traceInfo, string channelId)
        {
            // A null trace, an empty or unknown channel id, or a trace id the channel already
            // holds all return early, with nothing changed and no event raised.
            if (traceInfo == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(channelId))
            {
                return;
            }

            ChannelGraphInfo ch;
            if (!channels.TryGetValue(channelId, out ch))
            {
                return;
            }

            if (ch.Traces.ContainsKey(traceInfo.Id))
            {
                return;
            }

            // In multiview this is the channel's own graph; in the single view it is the shared
            // default graph.
            GraphControl control = this.GetGraphControlByChannelId(channelId);
            control.BeginUpdate();
            // The trace takes its color, visibility and legend text from its channel, so all
            // traces of one channel look alike.
            traceInfo.Color = ch.Color;
            traceInfo.Visible = ch.Visible;
            traceInfo.DisplayText = ch.DisplayText;
            ch.Traces.Add(traceInfo.Id, traceInfo);
            // Region calculation is turned off while the series is added and back on afterwards,
            // all inside the BeginUpdate and EndUpdate pair.
            control.CalcRegions = false;
            control.SeriesAdd(ch, traceInfo);
            control.CalcRegions = true;
            control.EndUpdate();
            // Once this is set, SetTraceSampling takes the X range from the existing data instead
            // of from the requested duration.
            this.IsTracePresent = true;
        }

        /// <summary>
        /// Add a channel.
        /// </summary>
        /// <param name="channelInfo">Channel Information</param>
        public void AddChannel(ChannelGraphInfo channelInfo)
        {
            // A null channel or an id that is already registered is ignored, so adding the same
            // channel twice keeps the first instance.
            if (channelInfo == null)
            {
                return;
            }

            if (channels.ContainsKey(channelInfo.Id))
            {
                return;
            }

            channels.Add(channelInfo.Id, channelInfo);
            // graphHolder is auto-sized, and its SizeChanged handler calls RefreshScopeControl.
            // Clearing the flag keeps a mid-change refresh from running; the explicit call at the
            // end does the update.
            refresh = false;
            if (this.AllowMultiview)
            {
                // In multiview the channel gets its own graph, docked at the top and 150 pixels
                // high. Its traces are not added here; later AddTrace calls add them by looking
                // the graph up by channel id.
                GraphControlContainer control = new GraphControlContainer();
                control.GraphControl.BeginUpdate();
                control.Dock = DockStyle.Top;
                control.Height = CONTROL_HEIGHT;
                SetGraphControlProperties(control.GraphControl);
                this.graphControlsList.Add(channelInfo.Id, control);
                control.Visible = channelInfo.Visible;
                this.graphHolder.Controls.Add(control);
                // In multiview every channel counts as selected; UpdateGridLines treats them the
                // same way.
                channelInfo.Selected = true;
                control.GraphControl.EndUpdate();
            }
            else
            {
                defaultGraph.GraphControl.BeginUpdate();
                // In the single view, traces the channel already carries are added to the shared
                // graph right away.
                foreach (var trace in channelInfo.Traces)
                {
                    defaultGraph.GraphControl.SeriesAdd(channelInfo, trace.Value);
                }

                defaultGraph.GraphControl.EndUpdate();
            }

            refresh = true;
            RefreshScopeControl();
        }

        /// <summary>
        /// Exports the chart as image.
        /// </summary>
        /// <param name="imageFormat">Image format</param>
        /// <returns>Exported image</returns>
        public Image ExportImage(ImageFormat imageFormat)
        {
            return new Bitmap(string.Empty);
        }

        /// <summary>
        /// Removes a channel.
        /// </summary>
        /// <param name="channelId">Channel Id</param>
        public void RemoveChannel(string channelId)
        {
            // An empty or unknown channel id returns with no changes and no events.
            if (string.IsNullOrEmpty(channelId))
            {
                return;
            }

            if (!channels.ContainsKey(channelId))
            {
                return;
            }

            // Refreshes are held off until the channel is fully gone.
            refresh = false;
            if (this.AllowMultiview)
            {
                // Interactive cursors bound to each trace's series are removed before the series
                // itself. Each trace's ShowCursors flag is then cleared, so a later rebuild does
                // not bring the cursors back.
                foreach (var trace in channels[channelId].Traces)
                {
                    if (this.graphControlsList.ContainsKey(channelId))
                    {
                        if (trace.Value.ShowCursors)
                        {
                            this.ConfigureCursors(this.graphControlsList[channelId].GraphControl, trace.Value.Series, false);
                            trace.Value.ShowCursors = false;
                        }

                        this.graphControlsList[channelId].GraphControl.SeriesRemove(channels[channelId], trace.Value, true);
                    }
                }

                // Once the series are gone, the container is taken off the holder. Its handlers
                // are detached before Dispose so the disposed graph no longer calls back into this
                // control, and its dictionary entry is removed.
                GraphControlContainer control = this.graphControlsList[channelId];
                this.graphHolder.Controls.Remove(control);
                this.UnRegisterGraphControlEvents(control.GraphControl);
                this.graphControlsList.Remove(channelId);
                control.Dispose();
            }
            else
            {
                foreach (var trace in channels[channelId].Traces)
                {
                    if (trace.Value.ShowCursors)
                    {
                        this.ConfigureCursors(defaultGraph.GraphControl, trace.Value.Series, false);
                        trace.Value.ShowCursors = false;
                    }

                    defaultGraph.GraphControl.SeriesRemove(channels[channelId], trace.Value, true);
                }
            }

            // The channel leaves the model only after its series and cursors are gone, because the
            // loops above still read it.
            channels.Remove(channelId);
            if (!this.AllowMultiview)
            {
                // Single view: if the first remaining channel in enumeration order is not
                // selected, it is selected and TraceSelected is raised for it with an empty trace
                // id. No later channel is looked at.
                foreach (var channel in channels)
                {
                    if (channel.Value.Selected)
                    {
                        break;
                    }

                    channel.Value.Selected = true;
                    if (this.TraceSelected != null)
                    {
                        this.TraceSelected.Invoke(this, new TraceEventArgs(channel.Value.Id, string.Empty, 0));
                    }

                    break;
                }
            }

            // The X range is recomputed from the remaining data, and any placed measurement cursor
            // is removed before the final refresh.
            this.AutoScale();
            refresh = true;
            if (this._cursorType != CursorType.None)
            {
                this.RemoveCursor();
            }

            RefreshScopeControl();
        }

        /// <summary>
        /// Removes a trace.
        /// </summary>
        /// <param name="traceId">Trace Id</param>
        public void RemoveTrace(string traceId)
        {
            // An empty id returns at once. Otherwise a first pass decides between removing the
            // whole channel and removing just the trace.
            if (string.IsNullOrEmpty(traceId))
            {
                return;
            }

            // First pass over the channel holding the trace. It records whether the channel has
            // other traces and whether any of its traces is a reference trace. If this is the only
            // trace, it notes the channel id for removal.
            bool hasFixedTrace = false;
            bool hasOtherTraces = false;
            string channelToRemove = string.Empty;
            foreach (var channel in channels)
            {
                foreach (var trace in channel.Value.Traces)
                {
                    if (trace.Value.Id.Equals(traceId))
                    {
                        if (channel.Value.Traces.Count > 1)
                        {
                            hasOtherTraces = true;
                        }
                        else
                        {
                            channelToRemove = channel.Value.Id;
                        }

                        foreach (var channelTrace in channel.Value.Traces)
                        {
                            if (channelTrace.Value.Type == TraceType.Reference)
                            {
                                hasFixedTrace = true;
                            }
                        }
                    }
                }
            }

            // Reached with the channel id set when the trace is its channel's only trace and is
            // not a reference trace; the whole channel then goes through RemoveChannel. Also
            // reached with an unknown trace id, in which case channelToRemove stays empty and
            // nothing happens.
            if (!hasOtherTraces && !hasFixedTrace)
            {
                if (!string.IsNullOrEmpty(channelToRemove))
                {
                    // The color is read before RemoveChannel deletes the entry, so the
                    // TraceChannelDeleted event can still report it.
                    Color channelColor = channels[channelToRemove].Color;
                    this.RemoveChannel(channelToRemove);
                    if (this.TraceChannelDeleted != null)
                    {
                        this.TraceChannelDeleted.Invoke(this, new TraceEventArgs(channelToRemove, string.Empty, 0) { Color = channelColor });
                    }
                }

                return;
            }

            // Channels emptied in multiview are collected here and removed after the loop.
            // Removing them from channels while enumerating it would throw.
            List<ChannelGraphInfo> emptyChannels = new List<ChannelGraphInfo>();
            foreach (var channel in channels)
            {
                string channelId = channel.Value.Id;
                foreach (var trace in channel.Value.Traces)
                {
                    if (trace.Value.Id.Equals(traceId))
                    {
                        if (this.AllowMultiview)
                        {
                            // A trace whose channel has no graph in multiview is skipped, and the
                            // loop moves on to the next trace.
                            if (!this.graphControlsList.ContainsKey(channelId))
                            {
                                continue;
                            }

                            if (trace.Value.ShowCursors)
                            {
                                this.ConfigureCursors(this.graphControlsList[channelId].GraphControl, trace.Value.Series, false);
                                trace.Value.ShowCursors = false;
                            }

                            // The trace is removed from Traces inside a foreach over that same
                            // dictionary. The break that follows leaves the enumeration before the
                            // changed dictionary is read again.
                            this.graphControlsList[channelId].GraphControl.SeriesRemove(channel.Value, trace.Value, false);
                            channel.Value.Traces.Remove(traceId);
                            // In multiview an emptied channel loses its graph container at once,
                            // and its model entry goes after the outer loop. In the single view an
                            // emptied channel stays registered with no traces.
                            if (channel.Value.Traces.Count == 0)
                            {
                                emptyChannels.Add(channels[channelId]);
                                GraphControlContainer control = this.graphControlsList[channelId];
                                this.graphHolder.Controls.Remove(control);
                                this.UnRegisterGraphControlEvents(control.GraphControl);
                                this.graphControlsList.Remove(channelId);
                                control.Dispose();
                            }

                            break;
                        }

                        if (trace.Value.ShowCursors)
                        {
                            this.ConfigureCursors(defaultGraph.GraphControl, trace.Value.Series, false);
                            trace.Value.ShowCursors = false;
                        }

                        defaultGraph.GraphControl.SeriesRemove(channel.Value, trace.Value, false);
                        channel.Value.Traces.Remove(traceId);
                        break;
                    }
                }
            }

            foreach (ChannelGraphInfo channel in emptyChannels)
            {
                channels.Remove(channel.Id);
            }
        }

        /// <summary>
        /// Inverts the Y axis of the chart.
        /// </summary>
        /// <param name="value">Invert polarity</param>
        public void InvertChartYAxis(bool value)
        {
            // In multiview with graphs, each stacked graph is inverted. Otherwise, including
            // multiview before any graph exists, the default graph is inverted.
            if (this.AllowMultiview && this.graphControlsList.Count > 0)
            {
                foreach (var item in this.graphControlsList)
                {
                    item.Value.GraphControl.BeginUpdate();
                    item.Value.GraphControl.InvertYAxies(value);
                    item.Value.GraphControl.EndUpdate();
                }
            }
            else
            {
                defaultGraph.GraphControl.BeginUpdate();
                defaultGraph.GraphControl.InvertYAxies(value);
                defaultGraph.GraphControl.EndUpdate();
            }
        }

        /// <summary>
        /// Applies the scaling of a channel.
        /// </summary>
        /// <param name="channelId">Channel Id</param>
        /// <param name="scallingInfo">Scaling information</param>
        /// <param name="parentChannelId">Parent channel Id</param>
        public void ApplyScaling(string channelId, ChannelScalingInfo scallingInfo, string parentChannelId)
        {
            // A null scaling info skips the rescale, but the cursor readout below is still
            // refreshed.
            if (scallingInfo != null)
            {
                ScalingType scalingType = scallingInfo.ScalingType;
                ZeroPosition zeroPosition = scallingInfo.ZeroPosition;
                double maxValue = scallingInfo.MaxValue;
                double minValue = scallingInfo.MinValue;
                // Manual scaling builds the range from the given limits with no buffer. Bottom
                // uses 0 to max, Free uses min to max, and any other zero position is symmetric
                // from -max to max. For example, max 37 with Bottom gives interval 5 and the range
                // 0 to 40.
                if (scalingType == ScalingType.Manual)
                {
                    MinMaxInfo range;
                    if (zeroPosition == ZeroPosition.Bottom)
                    {
                        range = this.GetYAxisNiceRange(0, maxValue, false);
                    }
                    else if (zeroPosition == ZeroPosition.Free)
                    {
                        range = this.GetYAxisNiceRange(minValue, maxValue, false);
                    }
                    else
                    {
                        range = this.GetYAxisNiceRange(-maxValue, maxValue, false);
                    }

                    // Multiview scales only the channel's own graph and quietly skips a channel
                    // that has no graph.
                    if (this.AllowMultiview)
                    {
                        if (this.graphControlsList.ContainsKey(channelId))
                        {
                            this.graphControlsList[channelId].GraphControl.BeginUpdate();
                            this.graphControlsList[channelId].GraphControl.ScaleYAxis(channels[channelId], range);
                            this.graphControlsList[channelId].GraphControl.EndUpdate();
                        }
                    }
                    else
                    {
                        defaultGraph.GraphControl.BeginUpdate();
                        defaultGraph.GraphControl.ScaleYAxis(channels[channelId], range);
                        defaultGraph.GraphControl.EndUpdate();
                    }
                }
                else if (scalingType == ScalingType.Auto)
                {
                    // For auto scaling, a child channel with a parent id takes its limits from the
                    // parent's traces, but the resulting range is applied to the child's own axis.
                    ChannelGraphInfo channelInfo = channels[channelId];
                    if (!scallingInfo.IsParentChannel && !string.IsNullOrEmpty(parentChannelId))
                    {
                        channelInfo = channels[parentChannelId];
                    }

                    double maximumValue = 0;
                    double minimumValue = 0;
                    bool valueSet = false;
                    // Only traces that allow cursors count toward the limits. The first such trace
                    // sets the limits and the rest widen them; if no trace qualifies, both limits
                    // stay 0.
                    foreach (TraceGraphInfo traceInfo in channelInfo.Traces.Values)
                    {
                        if (traceInfo.CanConfigureCursor)
                        {
                            if (!valueSet)
                            {
                                maximumValue = traceInfo.YMax;
                                minimumValue = traceInfo.YMin;
                                valueSet = true;
                            }
                            else
                            {
                                if (maximumValue < traceInfo.YMax)
                                {
                                    maximumValue = traceInfo.YMax;
                                }

                                if (minimumValue > traceInfo.YMin)
                                {
                                    minimumValue = traceInfo.YMin;
                                }
                            }
                        }
                    }

                    // Auto ranges add a one-interval buffer: limits 0 and 37 first give 0 to 40
                    // with interval 5, then -5 to 45.
                    MinMaxInfo niceRange;
                    if (zeroPosition == ZeroPosition.Bottom)
                    {
                        niceRange = this.GetYAxisNiceRange(0, maximumValue, true);
                    }
                    else if (zeroPosition == ZeroPosition.Free)
                    {
                        niceRange = this.GetYAxisNiceRange(minimumValue, maximumValue, true);
                    }
                    else
                    {
                        niceRange = this.GetYAxisNiceRange(-maximumValue, maximumValue, true);
                    }

                    if (this.AllowMultiview)
                    {
                        if (this.graphControlsList.ContainsKey(channelId))
                        {
                            this.graphControlsList[channelId].GraphControl.BeginUpdate();
                            this.graphControlsList[channelId].GraphControl.ScaleYAxis(channels[channelId], niceRange);
                            this.graphControlsList[channelId].GraphControl.EndUpdate();
                        }
                    }
                    else
                    {
                        defaultGraph.GraphControl.BeginUpdate();
                        defaultGraph.GraphControl.ScaleYAxis(channels[channelId], niceRange);
                        defaultGraph.GraphControl.EndUpdate();
                    }
                }
            }

            // A single or vertical cursor reads values that depend on the Y scale, so its legend
            // readout is recomputed. A horizontal cursor is not refreshed here.
            if (this._cursorType == CursorType.SingleCursor)
            {
                this.OnCursorPoistionChange();
            }
            else if (this._cursorType == CursorType.VerticaCursor)
            {
                this.OnVerticalCursorPoistionChange();
            }
        }

        /// <summary>
        /// Inverts the Y axis of a channel.
        /// </summary>
        /// <param name="channelId">Channel Id</param>
        /// <param name="isInverted">Invert polarity</param>
        public void InvertChannelYAxis(string channelId, bool isInverted)
        {
            // An empty id is ignored. In multiview a channel with no graph of its own is skipped.
            if (string.IsNullOrEmpty(channelId))
            {
                return;
            }

            if (this.AllowMultiview)
            {
                if (this.graphControlsList.ContainsKey(channelId))
                {
                    this.graphControlsList[channelId].GraphControl.BeginUpdate();
                    this.graphControlsList[channelId].GraphControl.InvertChannelYAxies(channels[channelId], isInverted);
                    this.graphControlsList[channelId].GraphControl.EndUpdate();
                }
            }
            else
            {
                defaultGraph.GraphControl.BeginUpdate();
                defaultGraph.GraphControl.InvertChannelYAxies(channels[channelId], isInverted);
                defaultGraph.GraphControl.EndUpdate();
            }
        }

        /// <summary>
        /// Sets the color of a channel.
        /// </summary>
        /// <param name="channelId">Channel Id</param>
        /// <param name="channelColor">Channel color</param>
        public void SetChannelColor(string channelId, Color channelColor)
        {
            // An empty or unknown id changes nothing.
            if (string.IsNullOrEmpty(channelId))
            {
                return;
            }

            if (channels.ContainsKey(channelId))
            {
                channels[channelId].Color = channelColor;
                // Interactive cursors keep their own color, so the ones bound to this channel's
                // visible-cursor traces are recolored. The channel-level ShowCursors flag gates
                // the whole cursor update.
                if (channels[channelId].ShowCursors)
                {
                    ChartAreaCursorCollection cursors = null;
                    if (this.AllowMultiview)
                    {
                        if (this.graphControlsList.ContainsKey(channelId))
                        {
                            cursors = this.graphControlsList[channelId].GraphControl.ChartArea.InteractiveCursors;
                        }
                    }
                    else
                    {
                        cursors = defaultGraph.GraphControl.ChartArea.InteractiveCursors;
                    }

                    // cursors stays null when the channel has no graph in multiview, and then no
                    // cursor is recolored.
                    if (cursors != null)
                    {
                        foreach (var trace in channels[channelId].Traces)
                        {
                            if (trace.Value.ShowCursors)
                            {
                                foreach (ChartInteractiveCursor cursor in cursors)
                                {
                                    if (cursor.Series == trace.Value.Series)
                                    {
                                        cursor.Color = channelColor;
                                    }
                                }
                            }
                        }
                    }
                }

                // UpdateColor passes the channel to its graph so the new color is applied, and the
                // graph container is refreshed.
                if (this.AllowMultiview)
                {
                    if (this.graphControlsList.ContainsKey(channelId))
                    {
                        this.graphControlsList[channelId].GraphControl.UpdateColor(channels[channelId]);
                        this.graphControlsList[channelId].Refresh();
                    }
                }
                else
                {
                    defaultGraph.GraphControl.UpdateColor(channels[channelId]);
                    defaultGraph.Refresh();
                }
            }
        }

        /// <summary>
        /// Sets the visibility of a channel.
        /// </summary>
        /// <param name="channelId">Channel Id</param>
        /// <param name="isVisible">Visibility polarity</param>
        public void SetChannelVisibility(string channelId, bool isVisible)
        {
            // Unknown channel ids are ignored.
            if (!channels.ContainsKey(channelId))
            {
                return;
            }

            refresh = false;
            channels[channelId].Visible = isVisible;
            if (this.AllowMultiview)
            {
                // Multiview hides or shows the channel's whole graph. RefreshScopeControl then
                // shares the holder height among the visible graphs.
                this.graphControlsList[channelId].Visible = isVisible;
            }
            else
            {
                foreach (var trace in channels[channelId].Traces)
                {
                    // Single view: interactive cursors are removed when the channel is hidden and
                    // created again when it is shown, with the same flag passed to
                    // ConfigureCursors. The trace's ShowCursors stays true, so the cursors come
                    // back.
                    if (trace.Value.ShowCursors)
                    {
                        this.ConfigureCursors(defaultGraph.GraphControl, trace.Value.Series, isVisible);
                    }

                    defaultGraph.GraphControl.Series[trace.Value.Id].Visible = isVisible;
                }

                // The active measurement cursor's legend readout is recomputed after the
                // visibility change.
                if (this._cursorType == CursorType.SingleCursor)
                {
                    this.OnCursorPoistionChange();
                }
                else if (this._cursorType == CursorType.VerticaCursor)
                {
                    this.OnVerticalCursorPoistionChange();
                }
                else if (this._cursorType == CursorType.HorizontalCursor)
                {
                    this.OnHorizontalCursorPoistionChange();
                }

                defaultGraph.GraphControl.Refresh();
            }

            refresh = true;
            RefreshScopeControl();
        }

        /// <summary>
        /// Gets the visibility of a channel.
        /// </summary>
        /// <param name="channelId">Channel Id</param>
        /// <returns>Returns true if channel is visible.</returns>
        public bool GetChannelVisibility(string channelId)
        {
            // Unknown ids return false. Multiview reports the container's Visible. The single view
            // returns true when at least one of the channel's series is visible, so a channel with
            // no traces reads as hidden.
            bool isVisible = false;
            if (channels.ContainsKey(channelId))
            {
                if (this.AllowMultiview)
                {
                    isVisible = this.graphControlsList[channelId].Visible;
                }
                else
                {
                    foreach (var trace in channels[channelId].Traces)
                    {
                        isVisible = isVisible || defaultGraph.GraphControl.Series[trace.Value.Id].Visible;
                    }
                }
            }

            return isVisible;
        }

        /// <summary>
        /// Selects a channel.
        /// </summary>
        /// <param name="channelId">Channel Id</param>
        public void SelectChannel(string channelId)
        {
            // Unknown channel ids are ignored.
            if (!channels.ContainsKey(channelId))
            {
                return;
            }

            // Selects the channel's trace whose age is Age1, passing age plus one as the trace
            // number shown in the legend. A channel with no such trace changes nothing.
            foreach (var trace in channels[channelId].Traces)
            {
                if (trace.Value.Age == TraceAge.Age1)
                {
                    this.SelectTrace(trace.Value.Id, false, (int)trace.Value.Age + 1);
                }
            }
        }

        /// <summary>
        /// Clears the minimum value data.
        /// </summary>
        public void ClearMinValueData()
        {
            // Resets the list UpdateTrace uses to decide when to move the left edge of the X axis.
            dataList.Clear();
        }

        /// <summary>
        /// Updates trace with data points.
        /// </summary>
        /// <param name="traceId">Trace Id</param>
        /// <param name="data1">Data points</param>
        /// <param name="samplingRate">Sampling rate</param>
        public void UpdateTrace(string traceId, Dictionary<double, double> data1, double samplingRate)
        {
            // Single view: the points are appended and the X axis follows the newest data. The
            // left edge moves by samplingRate/1000 when this id is already in dataList or the list
            // is empty, and the id is then appended again. For example, axis min 0 and
            // samplingRate 10 give a new min of 0.01.
            if (!this.AllowMultiview)
            {
                defaultGraph.GraphControl.BeginUpdate();
                double minimum = 0;
                if (dataList.Contains(traceId) || dataList.Count == 0)
                {
                    double offset = samplingRate / 1000;
                    minimum = defaultGraph.GraphControl.PrimaryXAxis.Range.Min + offset;
                    dataList.Add(traceId);
                }
                else
                {
                    minimum = defaultGraph.GraphControl.PrimaryXAxis.Range.Min;
                }

                // The trimming flag is declared outside both loops. Once one trace reaches the
                // right edge the flag stays set, so that trace and every trace enumerated after it
                // in this call, in later channels too, are trimmed.
                bool removePoints = false;
                foreach (var channel in channels)
                {
                    foreach (var trace in channel.Value.Traces)
                    {
                        if (trace.Value.Id.Equals(traceId))
                        {
                            trace.Value.AddTracePoints(data1);
                            double traceMax = channel.Value.Traces[traceId].XMax;
                            // When the newest X reaches the right edge, the axis becomes minimum
                            // to traceMax with ten intervals. For example, 0.01 to 50 gives an
                            // interval of 4.999.
                            if (traceMax >= defaultGraph.GraphControl.PrimaryXAxis.Range.Max)
                            {
                                // Trimming stops near the end of a windowed sampling. With window
                                // 10 and duration 100, a traceMax of 96 gives 96 + 5 > 100, so
                                // points are kept.
                                if (traceMax + (windowSize / 2) > duration && sampligWindowSet)
                                {
                                    removePoints = false;
                                }
                                else
                                {
                                    removePoints = true;
                                }

                                double interval = (traceMax - minimum) / 10;
                                defaultGraph.GraphControl.PrimaryXAxis.Range = new MinMaxInfo(minimum, traceMax, interval);
                            }
                            else
                            {
                                // Otherwise the range keeps its limits and only gets an interval
                                // of one tenth of its span.
                                double interval = (defaultGraph.GraphControl.PrimaryXAxis.Range.Max - defaultGraph.GraphControl.PrimaryXAxis.Range.Min) / 10;
                                defaultGraph.GraphControl.PrimaryXAxis.Range = new MinMaxInfo(defaultGraph.GraphControl.PrimaryXAxis.Range.Min, defaultGraph.GraphControl.PrimaryXAxis.Range.Max, interval);
                            }
                        }

                        if (removePoints)
                        {
                            // Window size and sampling rate are each cast to int before the
                            // arithmetic. windowSize 2.5 with samplingRate 10 gives 2 * 1000 / 10
                            // = 200. A sampling rate below 1 becomes 0 here, and integer division
                            // by zero throws DivideByZeroException.
                            int pointCount = (int)windowSize * 1000 / (int)samplingRate;
                            trace.Value.RemoveTracePoint(pointCount);
                        }
                    }
                }

                defaultGraph.GraphControl.EndUpdate();
                return;
            }

            // Multiview applies the same logic to the graph of the trace's parent channel. There
            // the left edge moves on every call, and the axis follows only when the newest X is
            // strictly past the right edge.
            bool removeMultiPoints = false;
            foreach (var channel in channels)
            {
                foreach (var trace in channel.Value.Traces)
                {
                    if (trace.Value.Id.Equals(traceId) && this.graphControlsList[channel.Value.Traces[traceId].ParentChannelId] != null)
                    {
                        GraphControl control = this.graphControlsList[channel.Value.Traces[traceId].ParentChannelId].GraphControl;
                        double offset = samplingRate / 1000;
                        double minimum = control.PrimaryXAxis.Range.Min + offset;
                        trace.Value.AddTracePoints(data1);
                        double traceMax = channel.Value.Traces[traceId].XMax;
                        if (traceMax > control.PrimaryXAxis.Range.Max)
                        {
                            if (traceMax + (windowSize / 2) > duration && sampligWindowSet)
                            {
                                removeMultiPoints = false;
                            }
                            else
                            {
                                removeMultiPoints = true;
                            }

                            double interval = (traceMax - minimum) / 10;
                            control.PrimaryXAxis.Range = new MinMaxInfo(minimum, traceMax, interval);
                        }
                        else
                        {
                            double interval = (control.PrimaryXAxis.Range.Max - control.PrimaryXAxis.Range.Min) / 10;
                            control.PrimaryXAxis.Range = new MinMaxInfo(control.PrimaryXAxis.Range.Min, control.PrimaryXAxis.Range.Max, interval);
                        }
                    }

                    if (removeMultiPoints)
                    {
                        int pointCount = (int)windowSize * 1000 / (int)samplingRate;
                        trace.Value.RemoveTracePoint(pointCount);
                    }
                }
            }
        }

        /// <summary>
        /// Updates trace data.
        /// </summary>
        /// <param name="traceId">Trace Id</param>
        /// <param name="data">Data points</param>
        public void UpdateTraceData(string traceId, Dictionary<double, double> data)
        {
            // Appends points without touching the X axis, unlike UpdateTrace. The append is
            // wrapped in BeginUpdate and EndUpdate of the graph that shows the trace.
            if (!this.AllowMultiview)
            {
                foreach (var channel in channels)
                {
                    foreach (var trace in channel.Value.Traces)
                    {
                        if (trace.Value.Id.Equals(traceId))
                        {
                            defaultGraph.GraphControl.BeginUpdate();
                            trace.Value.AddTracePoints(data);
                            defaultGraph.GraphControl.EndUpdate();
                        }
                    }
                }
            }
            else
            {
                foreach (var channel in channels)
                {
                    foreach (var trace in channel.Value.Traces)
                    {
                        if (trace.Value.Id.Equals(traceId) && this.graphControlsList[channel.Value.Traces[traceId].ParentChannelId] != null)
                        {
                            GraphControl control = this.graphControlsList[channel.Value.Traces[traceId].ParentChannelId].GraphControl;
                            control.BeginUpdate();
                            trace.Value.AddTracePoints(data);
                            control.EndUpdate();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether fifth trace is reached.
        /// </summary>
        public bool FifthTraceReached { get; set; }

        /// <summary>
        /// Updates the age of traces of a channel.
        /// </summary>
        /// <param name="channelId">Channel Id</param>
        /// <param name="oldActiveTrace">Old active trace</param>
        /// <param name="newActiveTrace">New active trace</param>
        public void UpdateTraceAge(string channelId, int oldActiveTrace, int newActiveTrace)
        {
            // Unknown channel ids are ignored.
            if (channels.ContainsKey(channelId))
            {
                int index = 0;
                // Moving from the fourth trace back to the first sets FifthTraceReached. This
                // method never clears it, so from then on the rotating rule below is used.
                if (oldActiveTrace == 4 && newActiveTrace == 1)
                {
                    this.FifthTraceReached = true;
                }

                foreach (var trace in channels[channelId].Traces)
                {
                    // Each trace visited records the channel's trace count in RangeTrace.
                    trace.Value.RangeTrace = channels[channelId].Traces.Count;
                    // Before the fifth trace, ages are distances from the new active slot.
                    // newActiveTrace 3 gives ages 2, 1 and 0 to the first three traces, and the
                    // loop stops once index reaches 3.
                    if (!this.FifthTraceReached)
                    {
                        if (index < NUMBER_OF_TRACES_MAX)
                        {
                            trace.Value.Age = (TraceAge)Math.Abs(newActiveTrace - (index + 1));
                        }

                        index++;
                        if (index >= newActiveTrace)
                        {
                            return;
                        }
                    }
                    else
                    {
                        // After the fifth trace, ages rotate by one: 0 becomes 1, 1 becomes 2, 2
                        // becomes 3, and 3 wraps to 3 - 3 = 0. At most five traces are visited.
                        int age = (int)trace.Value.Age;
                        if (age > 2)
                        {
                            age = 3 - age;
                        }
                        else
                        {
                            age++;
                        }

                        if (index < NUMBER_OF_TRACES_MAX)
                        {
                            trace.Value.Age = (TraceAge)age;
                        }

                        index++;
                        if (index > 4)
                        {
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Updates the age of a trace.
        /// </summary>
        /// <param name="channelId">Channel Id</param>
        /// <param name="traceId">Trace Id</param>
        /// <param name="age">Trace age</param>
        public void UpdateTraceAge(string channelId, string traceId, TraceAge age)
        {
            // Sets one trace's age directly. Unknown channel or trace ids are ignored.
            if (channels.ContainsKey(channelId) && channels[channelId].Traces.ContainsKey(traceId))
            {
                channels[channelId].Traces[traceId].Age = age;
            }
        }

        private void ResetTraceAge(string channelId)
        {
            int index = 0;
            foreach (var trace in channels[channelId].Traces)
            {
                switch (index)
                {
                    case 0:
                        trace.Value.Age = TraceAge.Age4;
                        break;
                    case 1:
                        trace.Value.Age = TraceAge.Age1;
                        break;
                    case 2:
                        trace.Value.Age = TraceAge.Age2;
                        break;
                    case 3:
                        trace.Value.Age = TraceAge.Age3;
                        break;
                }

                index++;
                if (index > 4)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Removes all channels.
        /// </summary>
        public void ClearTraceHMI()
        {
            // The ids are copied first because RemoveChannel deletes from channels, which would
            // break a foreach over it. Each removal runs the full RemoveChannel path, including
            // AutoScale and a refresh.
            List<string> channelIds = new List<string>();
            foreach (var channel in channels)
            {
                channelIds.Add(channel.Value.Id);
            }

            foreach (string channelId in channelIds)
            {
                this.RemoveChannel(channelId);
            }
        }

        /// <summary>
        /// Clears the data points of all traces.
        /// </summary>
        public void ClearDataPoints()
        {
            // Channels and traces stay registered; only interactive cursors and trace data are
            // cleared. The Cursor tool state is recomputed after each cursor removal. In multiview
            // the graph is found by channel key.
            foreach (var channel in channels)
            {
                foreach (var trace in channel.Value.Traces)
                {
                    if (trace.Value.ShowCursors)
                    {
                        if (this.AllowMultiview)
                        {
                            this.ConfigureCursors(this.graphControlsList[channel.Key].GraphControl, trace.Value.Series, false);
                        }
                        else
                        {
                            this.ConfigureCursors(defaultGraph.GraphControl, trace.Value.Series, false);
                        }

                        trace.Value.ShowCursors = false;
                        this.ManageChartCursors();
                    }

                    // Every trace is reset, whether or not it had cursors.
                    trace.Value.Reset();
                }
            }
        }

        /// <summary>
        /// Clears the data points of a trace.
        /// </summary>
        /// <param name="traceId">Trace Id</param>
        public void ClearDataPoints(string traceId)
        {
            // Every channel is checked, so a trace id present in two channels is cleared in both.
            foreach (var channel in channels)
            {
                if (channel.Value.Traces.ContainsKey(traceId))
                {
                    if (channel.Value.Traces[traceId].ShowCursors)
                    {
                        if (this.AllowMultiview)
                        {
                            this.ConfigureCursors(this.graphControlsList[channel.Key].GraphControl, channel.Value.Traces[traceId].Series, false);
                        }
                        else
                        {
                            this.ConfigureCursors(defaultGraph.GraphControl, channel.Value.Traces[traceId].Series, false);
                        }

                        channel.Value.Traces[traceId].ShowCursors = false;
                        this.ManageChartCursors();
                    }

                    channel.Value.Traces[traceId].Reset();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether legend needs to be displayed.
        /// </summary>
        public bool LegendsVisible
        {
            get { return this.showLegends; }
            set
            {
                // The stored wish is kept even when the legend cannot show; RefreshScopeControl
                // applies it again together with the channel count.
                this.showLegends = value;
                // The Legend tool shows as checked only while at least one channel exists.
                this.Checked("Legend", this.showLegends && this.channels.Count > 0);
                // Multiview sets each graph's legend from the flag alone. The single view also
                // needs at least one channel and restyles the legend every time.
                if (this.AllowMultiview)
                {
                    foreach (var graphControlsListItem in this.graphControlsList)
                    {
                        graphControlsListItem.Value.GraphControl.Legend.Visible = this.showLegends;
                    }
                }
                else
                {
                    defaultGraph.GraphControl.Legend.ShowBorder = true;
                    defaultGraph.GraphControl.Legend.Border.ForeColor = Color.DarkGray;
                    defaultGraph.GraphControl.Legend.BackInterior = new BrushInfo(Syncfusion.Drawing.GradientStyle.ForwardDiagonal, Color.Silver, Color.Transparent);
                    defaultGraph.GraphControl.Legend.Visible = this.showLegends && this.channels.Count > 0;
                    defaultGraph.GraphControl.Legend.Refresh();

                    // When legend is enabled or removed, horizontal cursor line should be updated.
                    if (defaultGraph.GraphControl.Legend.Visible && this._cursorType == CursorType.SingleCursor)
                    {
                        this.OnCursorPoistionChange();
                    }
                    else if (defaultGraph.GraphControl.Legend.Visible && this._cursorType == CursorType.VerticaCursor)
                    {
                        this.OnVerticalCursorPoistionChange();
                    }
                    else if (defaultGraph.GraphControl.Legend.Visible && this._cursorType == CursorType.HorizontalCursor)
                    {
                        this.OnHorizontalCursorPoistionChange();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the display type of Scope Control.
        /// </summary>
        public ScopeCommon.TraceDisplayType DisplayType
        {
            get
            {
                return _displayType;
            }

            set
            {
                // Setting the same value returns early. A new value is pushed to every channel
                // that is not null.
                if (_displayType == value)
                {
                    return;
                }

                _displayType = value;
                foreach (KeyValuePair<string, ChannelGraphInfo> item in channels)
                {
                    if (item.Value != null)
                    {
                        item.Value.DisplayType = _displayType;
                    }
                }

                defaultGraph.GraphControl.PrimaryXAxis.Dimension += 0.5f;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether scope control contains Status managemnet.
        /// </summary>
        public ScopeStates ScopesStatusManagement
        {
            get { return this._scopesStatusManagement; }
            set
            {
                // Entering the data-arriving state removes a placed measurement cursor, and every
                // state change re-evaluates the tool buttons.
                this._scopesStatusManagement = value;
                if (this._scopesStatusManagement == ScopeCommon.ScopeStates.Data_arriving_from_device && this._cursorType != CursorType.None)
                {
                    this.RemoveCursor();
                }

                this.UpdateButtonStatus();
            }
        }

        /// <summary>
        /// Recomputes tool enablement from acquisition state, channel count, layout, cursor type
        /// and zoom. Every tool here needs Idle. Copying and the Y axis tools also need a channel.
        /// Zoom area, keyboard zooming, grouping and Y auto adjust also need the single view, zoom
        /// area and keyboard zooming need no cursor, and ZoomOut needs a zoomed axis.
        /// </summary>
        private void UpdateButtonStatus()
        {
            this.Enable("SwitchFft", this._scopesStatusManagement == ScopeCommon.ScopeStates.Idle);
            this.Enable("CopyTrace", this.channels.Count > 0 && this._scopesStatusManagement == ScopeCommon.ScopeStates.Idle);
            this.Enable("CopyClipboard", this.channels.Count > 0 && this._scopesStatusManagement == ScopeCommon.ScopeStates.Idle);
            this.Enable("ZoomArea", this._scopesStatusManagement == ScopeCommon.ScopeStates.Idle && !this.AllowMultiview && this._cursorType == CursorType.None);
            this.Enable("ZoomIn", this._scopesStatusManagement == ScopeCommon.ScopeStates.Idle);
            this.Enable("KeyBoardZooming", this._scopesStatusManagement == ScopeCommon.ScopeStates.Idle && !this.AllowMultiview && this._cursorType == CursorType.None);
            this.Enable("YAxisInversion", this.channels.Count > 0 && this._scopesStatusManagement == ScopeCommon.ScopeStates.Idle);
            this.Enable("YAxisGrouping", this.channels.Count > 0 && this._scopesStatusManagement == ScopeCommon.ScopeStates.Idle && !this.AllowMultiview);
            this.Enable("YAxisAutoAdjust", this.channels.Count > 0 && this._scopesStatusManagement == ScopeCommon.ScopeStates.Idle && !this.AllowMultiview);
            this.Enable("ZoomOut", this._scopesStatusManagement == ScopeCommon.ScopeStates.Idle && this.zoomed);
            this.Enable("AutoScale", this._scopesStatusManagement == ScopeCommon.ScopeStates.Idle);
            this.Enable("AutoYScale", this._scopesStatusManagement == ScopeCommon.ScopeStates.Idle);
        }

        /// <summary>
        /// Chart Panning
        /// </summary>
        public void Pan(bool pan)
        {
            // In multiview the Pan tool is disabled, but the handlers below are still attached to
            // the hidden default graph.
            if (this.AllowMultiview)
            {
                this.Enable("Pan", false);
            }

            if (this.defaultGraph != null)
            {
                // Handlers are added and removed by delegate equality, so removing handlers that
                // were never added does nothing. Two calls with true attach them twice, and each
                // mouse event is then handled twice.
                if (pan)
                {
                    this.defaultGraph.GraphControl.MouseDown += new MouseEventHandler(this.defaultGraph_MouseDown);
                    this.defaultGraph.GraphControl.MouseUp += new MouseEventHandler(this.defaultGraph_MouseUp);
                    this.defaultGraph.GraphControl.MouseMove += new MouseEventHandler(this.defaultGraph_MouseMove);
                }
                else
                {
                    this.defaultGraph.GraphControl.MouseDown -= new MouseEventHandler(this.defaultGraph_MouseDown);
                    this.defaultGraph.GraphControl.MouseUp -= new MouseEventHandler(this.defaultGraph_MouseUp);
                    this.defaultGraph.GraphControl.MouseMove -= new MouseEventHandler(this.defaultGraph_MouseMove);
                }
            }

            // These calls read PanChecked, not the argument, so the host sets PanChecked before
            // calling.
            this.Enable("ZoomArea", !PanChecked);
            this.Enable("SingleCursor", !PanChecked);
            this.Enable("VerticalCursor", !PanChecked);
            this.Enable("HorizontalCursor", !PanChecked);
        }

        /// <summary>
        /// Gets or sets a value indicating whether Panning needs to be performed.
        /// </summary>
        public bool PanChecked { get; set; }

        /// <summary>
        /// During a pan drag, finds how far, in axis units, the value under the pointer is from the
        /// drag's start value, converts that to scroll units and moves the axis scroll bars.
        /// Outside a drag it only shows the pan-ready pointer.
        /// </summary>
        private void defaultGraph_MouseMove(object sender, MouseEventArgs e)
        {
            if (mouseDown)
            {
                defaultGraph.SuspendLayout();
                // The pointer image is built from resource bytes wrapped in a MemoryStream,
                // creating a new Cursor on each move.
                byte[] imgData = Properties.Resources.Panning;
                System.Windows.Forms.Cursor.Current = new Cursor(new System.IO.MemoryStream(imgData, 0, imgData.Length, false, true));
                Point pt = new Point(e.X, e.Y);
                if (defaultGraph != null)
                {
                    double MX1 = this.defaultGraph.GraphControl.ChartArea.GetValueByPoint(pt).X;
                    double Y1 = this.defaultGraph.GraphControl.ChartArea.GetValueByPoint(pt).YValues[0];
                    // Points outside the plot area are ignored. SuspendLayout and ResumeLayout
                    // still pair up, because ResumeLayout sits outside this check.
                    if (defaultGraph.GraphControl.ChartArea.RenderBounds.Contains(pt))
                    {
                        double horValueChange = Math.Abs(panClickPointX - MX1);
                        double verValueChange = Math.Abs(panClickPointY - Y1);
                        if (panClickPointX > MX1)
                        {
                            // The value distance becomes a fraction of the visible X span times
                            // the scroll maximum. A 10-unit move over a 0 to 100 range with
                            // maximum 1000 gives 100. The maximum is read from horizontalScroll,
                            // not from the axis scroll bar.
                            double scrollValue = (horValueChange / (this.defaultGraph.GraphControl.PrimaryXAxis.Range.Max - this.defaultGraph.GraphControl.PrimaryXAxis.Range.Min)) * Convert.ToDouble(this.horizontalScroll.Maximum);
                            // The bar moves only while the X axis is zoomed; at factor 1 the whole
                            // range is already visible.
                            if (this.defaultGraph.GraphControl.PrimaryXAxis.ScrollBar != null && this.defaultGraph.GraphControl.PrimaryXAxis.ZoomFactor != MinimumZoomfactor)
                            {
                                int val = this.defaultGraph.GraphControl.PrimaryXAxis.ScrollBar.Value + ConverToInt32(scrollValue);
                                // Clamps so that value plus one page (LargeChange) stays within
                                // Maximum. With Maximum 1000 and LargeChange 250, anything above
                                // 750 becomes 750.
                                if (this.defaultGraph.GraphControl.PrimaryXAxis.ScrollBar.LargeChange + val > this.defaultGraph.GraphControl.PrimaryXAxis.ScrollBar.Maximum)
                                {
                                    val = this.defaultGraph.GraphControl.PrimaryXAxis.ScrollBar.Maximum - this.defaultGraph.GraphControl.PrimaryXAxis.ScrollBar.LargeChange;
                                }

                                this.defaultGraph.GraphControl.PrimaryXAxis.ScrollBar.Value = val;
                            }
                        }
                        else
                        {
                            double scrollValue = (horValueChange / (this.defaultGraph.GraphControl.PrimaryXAxis.Range.Max - this.defaultGraph.GraphControl.PrimaryXAxis.Range.Min)) * Convert.ToDouble(this.horizontalScroll.Maximum);
                            if (this.defaultGraph.GraphControl.PrimaryXAxis.ScrollBar != null && this.defaultGraph.GraphControl.PrimaryXAxis.ZoomFactor != MinimumZoomfactor)
                            {
                                // Moving the other way lowers the value, which is clamped at 0 as
                                // well as at the top.
                                int val = this.defaultGraph.GraphControl.PrimaryXAxis.ScrollBar.Value - ConverToInt32(scrollValue);
                                if (val < 0)
                                {
                                    val = 0;
                                }

                                if (this.defaultGraph.GraphControl.PrimaryXAxis.ScrollBar.LargeChange + val > this.defaultGraph.GraphControl.PrimaryXAxis.ScrollBar.Maximum)
                                {
                                    val = this.defaultGraph.GraphControl.PrimaryXAxis.ScrollBar.Maximum - this.defaultGraph.GraphControl.PrimaryXAxis.ScrollBar.LargeChange;
                                }

                                this.defaultGraph.GraphControl.PrimaryXAxis.ScrollBar.Value = val;
                            }
                        }

                        // The Y branches mirror the X ones with the direction reversed: a current
                        // value below the start value lowers the scroll value. Here the Y axis's
                        // own scroll maximum is used.
                        if (this.defaultGraph.GraphControl.PrimaryYAxis.ScrollBar != null)
                        {
                            if (panClickPointY > Y1)
                            {
                                double scrollValue = (verValueChange / (defaultGraph.GraphControl.PrimaryYAxis.Range.Max - defaultGraph.GraphControl.PrimaryYAxis.Range.Min)) * Convert.ToDouble(this.defaultGraph.GraphControl.PrimaryYAxis.ScrollBar.Maximum);
                                if (this.defaultGraph.GraphControl.PrimaryYAxis.ScrollBar != null && this.defaultGraph.GraphControl.PrimaryYAxis.ZoomFactor != MinimumZoomfactor)
                                {
                                    int val = this.defaultGraph.GraphControl.PrimaryYAxis.ScrollBar.Value - ConverToInt32(scrollValue);
                                    if (val < 0)
                                    {
                                        val = 0;
                                    }

                                    if (this.defaultGraph.GraphControl.PrimaryYAxis.ScrollBar.LargeChange + val > this.defaultGraph.GraphControl.PrimaryYAxis.ScrollBar.Maximum)
                                    {
                                        val = this.defaultGraph.GraphControl.PrimaryYAxis.ScrollBar.Maximum - this.defaultGraph.GraphControl.PrimaryYAxis.ScrollBar.LargeChange;
                                    }

                                    this.defaultGraph.GraphControl.PrimaryYAxis.ScrollBar.Value = val;
                                }
                            }
                            else
                            {
                                double scrollValue = (verValueChange / (this.defaultGraph.GraphControl.PrimaryYAxis.Range.Max - this.defaultGraph.GraphControl.PrimaryYAxis.Range.Min)) * Convert.ToDouble(this.defaultGraph.GraphControl.PrimaryYAxis.ScrollBar.Maximum);
                                if (this.defaultGraph.GraphControl.PrimaryYAxis.ScrollBar != null && this.defaultGraph.GraphControl.PrimaryYAxis.ZoomFactor != MinimumZoomfactor)
                                {
                                    int val = this.defaultGraph.GraphControl.PrimaryYAxis.ScrollBar.Value + ConverToInt32(scrollValue);
                                    if (this.defaultGraph.GraphControl.PrimaryYAxis.ScrollBar.LargeChange + val > this.defaultGraph.GraphControl.PrimaryYAxis.ScrollBar.Maximum)
                                    {
                                        val = this.defaultGraph.GraphControl.PrimaryYAxis.ScrollBar.Maximum - this.defaultGraph.GraphControl.PrimaryYAxis.ScrollBar.LargeChange;
                                    }

                                    this.defaultGraph.GraphControl.PrimaryYAxis.ScrollBar.Value = val;
                                }
                            }
                        }
                    }

                    defaultGraph.ResumeLayout();
                }
            }
            else
            {
                byte[] imgData = Properties.Resources.PanReady;
                System.Windows.Forms.Cursor.Current = new Cursor(new System.IO.MemoryStream(imgData, 0, imgData.Length, false, true));
            }
        }

        /// <summary>
        /// Clamps to the int range before Convert.ToInt32, which would throw OverflowException
        /// otherwise; 3e10 becomes int.MaxValue. Within range, Convert.ToInt32 rounds halves to
        /// even, so 2.5 gives 2 and 3.5 gives 4.
        /// </summary>
        private int ConverToInt32(double doubleValue)
        {
            if (doubleValue > int.MaxValue)
            {
                return int.MaxValue;
            }
            else if (doubleValue < int.MinValue)
            {
                return int.MinValue;
            }
            else
            {
                return Convert.ToInt32(doubleValue);
            }
        }

        private void defaultGraph_MouseUp(object sender, MouseEventArgs e)
        {
            // Ends the pan drag; the next move shows the ready pointer again.
            mouseDown = false;
        }

        /// <summary>
        /// Starts a pan drag and records the chart values under the pointer. Only these start
        /// values are kept; later positions are not stored.
        /// </summary>
        private void defaultGraph_MouseDown(object sender, MouseEventArgs e)
        {
            byte[] imgData = Properties.Resources.PanReady;
            System.Windows.Forms.Cursor.Current = new Cursor(new System.IO.MemoryStream(imgData, 0, imgData.Length, false, true));
            mouseDown = true;
            Point pt = new Point(e.X, e.Y);
            if (defaultGraph != null)
            {
                panClickPointX = this.defaultGraph.GraphControl.ChartArea.GetValueByPoint(pt).X;
                panClickPointY = this.defaultGraph.GraphControl.ChartArea.GetValueByPoint(pt).YValues[0];
            }
        }

        /// <summary>
        /// Shows the legends.
        /// </summary>
        /// <param name="show">Show legend polarity</param>
        public void ShowLegend(bool show)
        {
            // Reads ShowLegendChecked rather than the argument, so the host sets that property
            // first.
            this.LegendsVisible = this.ShowLegendChecked;
        }

        /// <summary>
        /// Shows legend in saved image.
        /// </summary>
        /// <param name="show">Show legend polarity</param>
        public void ShowLegendInSavedImage(bool show)
        {
            defaultGraph.GraphControl.ShowLegendInSavedImage = true;
        }

        /// <summary>
        /// Gets or sets a value indicating whether legend can be displayed or not.
        /// </summary>
        public bool ShowLegendChecked { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Y Axis can be displayed or not.
        /// </summary>
        public bool GroupYAxisChecked { get; set; }

        /// <summary>
        /// Gives the start, end and width of a new cursor strip. It starts one visible interval
        /// right of the left edge and is two pixels wide.
        /// </summary>
        private void GetNiceWidthForCursor(out double start, out double end, out double width)
        {
            double min = defaultGraph.GraphControl.PrimaryXAxis.VisibleRange.Min;
            start = min + defaultGraph.GraphControl.PrimaryXAxis.VisibleRange.Interval;
            Point stripStartPoint = defaultGraph.GraphControl.ChartArea.GetPointByValue(new ChartPoint(start, 0));
            // The point two pixels right of the start is converted back to an X value, which
            // becomes the strip end.
            Point end2 = new Point(stripStartPoint.X + 2, 0);
            ChartPoint endPoint = defaultGraph.GraphControl.ChartArea.GetValueByPoint(end2);
            end = endPoint.X;
            // The width is rounded up to a whole unit unless that reaches a full interval. With
            // visible 0 to 100 and interval 10, start is 10, two pixels are about 0.3, the width
            // is 1 and end stays 10.3. Zoomed to interval 0.5, the ceiling of 1 is at least 0.5,
            // so the raw 0.02 is used.
            width = Math.Ceiling(end - start);
            if (width >= defaultGraph.GraphControl.PrimaryXAxis.VisibleRange.Interval)
            {
                width = end - start;
            }
        }

        /// <summary>
        /// Y variant: the strip starts one visible interval above the bottom and spans four pixels
        /// upward. Subtracting from screen Y moves up. The width is rounded to five decimals and
        /// not forced to a whole unit.
        /// </summary>
        private void GetNiceWidthForYCursor(out double start, out double end, out double width)
        {
            double min = defaultGraph.GraphControl.PrimaryYAxis.VisibleRange.Min;
            start = min + defaultGraph.GraphControl.PrimaryYAxis.VisibleRange.Interval;
            Point stripStartPoint = defaultGraph.GraphControl.ChartArea.GetPointByValue(new ChartPoint(0, start));
            Point end2 = new Point(0, stripStartPoint.Y - 4);
            ChartPoint endPoint = defaultGraph.GraphControl.ChartArea.GetValueByPoint(end2);
            end = endPoint.YValues[0];
            width = Math.Round(end - start, 5);
        }

        /// <summary>
        /// After a zoom or autoscale, two pixels cover a different value span, so cursor strips
        /// keep their start and get a new width and end. Only X strips are recomputed: the first
        /// one for every cursor type, the second for vertical and horizontal cursors. The
        /// horizontal cursor's Y strips stay as they were.
        /// </summary>
        private void SetCursorOnRangeChange(bool ZoomOut)
        {
            if (this._cursorType != CursorType.None && defaultGraph.GraphControl.PrimaryXAxis.StripLines.Count > 0)
            {
                // The strips are updated inside BeginUpdate with region calculation off, so the
                // chart redraws once.
                this.defaultGraph.GraphControl.BeginUpdate();
                this.defaultGraph.GraphControl.CalcRegions = false;
                // Strips whose text is "PerformanceCursor" belong to performance cursors and are
                // left out, so lines[0] and lines[1] are this control's own strips in the order
                // they were added.
                List<ChartStripLine> lines = new List<ChartStripLine>();
                foreach (ChartStripLine stripLine in defaultGraph.GraphControl.PrimaryXAxis.StripLines)
                {
                    if (!stripLine.Text.Equals("PerformanceCursor"))
                    {
                        lines.Add(stripLine);
                    }
                }

                if (this._cursorType == CursorType.SingleCursor || this._cursorType == CursorType.VerticaCursor || this._cursorType == CursorType.HorizontalCursor)
                {
                    double start = lines[0].Start;
                    double width = 0;
                    Point stripStartPoint = defaultGraph.GraphControl.ChartArea.GetPointByValue(new ChartPoint(start, 0));
                    Point end2 = new Point(stripStartPoint.X + 2, 0);
                    ChartPoint endPoint = defaultGraph.GraphControl.ChartArea.GetValueByPoint(end2);
                    width = Math.Ceiling(endPoint.X - start);
                    if (width >= defaultGraph.GraphControl.PrimaryXAxis.VisibleRange.Interval)
                    {
                        width = endPoint.X - start;
                    }

                    lines[0].Start = start;
                    lines[0].Width = width;
                    lines[0].End = endPoint.X;
                }

                if (this._cursorType == CursorType.VerticaCursor || this._cursorType == CursorType.HorizontalCursor)
                {
                    double start = lines[1].Start;
                    double width = 0;
                    Point stripStartPoint = defaultGraph.GraphControl.ChartArea.GetPointByValue(new ChartPoint(start, 0));
                    Point end2 = new Point(stripStartPoint.X + 2, 0);
                    ChartPoint endPoint = defaultGraph.GraphControl.ChartArea.GetValueByPoint(end2);
                    width = Math.Ceiling(endPoint.X - start);
                    if (width >= defaultGraph.GraphControl.PrimaryXAxis.VisibleRange.Interval)
                    {
                        width = endPoint.X - start;
                    }

                    lines[1].Start = start;
                    lines[1].Width = width;
                    lines[1].End = endPoint.X;
                }

                this.defaultGraph.GraphControl.CalcRegions = true;
                this.defaultGraph.GraphControl.EndUpdate();
            }
        }

        /// <summary>
        /// Attaches the drag, hover and context-menu handlers and turns cursor mode on in the
        /// graph. It then adds a legend placeholder, makes sure the legend is visible, sets the
        /// cursor type and adds one strip before the first readout. RemoveCursor reverses these
        /// steps.
        /// </summary>
        private void AddSingleCursor()
        {
            defaultGraph.GraphControl.ChartRegionMouseHover += new ChartRegionMouseEventHandler(this.GraphControl_ChartRegionMouseHover);
            defaultGraph.GraphControl.MouseMove += new MouseEventHandler(this.GraphControl_MouseMove);
            defaultGraph.GraphControl.ChartRegionMouseUp += new ChartRegionMouseEventHandler(this.GraphControl_ChartRegionMouseUp);
            defaultGraph.GraphControl.ChartRegionMouseDown += new ChartRegionMouseEventHandler(this.GraphControl_ChartRegionMouseDown);
            defaultGraph.GraphControl.OnContextMenuClick += new EventHandler<TraceEventArgs>(this.GraphControl_OnContextMenuClick);
            defaultGraph.GraphControl.IsCursorActive = true;
            defaultGraph.GraphControl.BeginUpdate();

            // Placeholder legend item; OnCursorPoistionChange overwrites its text with "Time : "
            // and the cursor time.
            var customLegend = new ChartLegendItem();
            customLegend.ItemStyle.ShowSymbol = true;
            customLegend.ItemStyle.Symbol.Shape = ChartSymbolShape.Rectangle;
            customLegend.ItemStyle.Symbol.Color = Color.Black;
            customLegend.Text = "X-axis:time";

            defaultGraph.GraphControl.Legends[0].CustomItems = new ChartLegendItem[] { customLegend };

            // Readouts are written into legend item texts, so the legend is forced on and the
            // Legend tool is checked.
            if (!this.LegendsVisible)
            {
                this.LegendsVisible = true;
                this.Checked("Legend", true);
            }

            ChartStripLine stripLine = new ChartStripLine();
            // The type has to be set before OnCursorPoistionChange, which branches on it.
            this._cursorType = CursorType.SingleCursor;
            stripLine.Vertical = true;
            stripLine.Enabled = true;
            double initialStart;
            double initialEnd;
            double initialWidth;
            // The strip starts one visible interval from the left edge and is two pixels wide.
            GetNiceWidthForCursor(out initialStart, out initialEnd, out initialWidth);
            stripLine.Start = initialStart;
            stripLine.Width = initialWidth;

            stripLine.End = initialEnd;
            stripLine.Vertical = true;
            stripLine.TextColor = Color.Red;
            stripLine.TextAlignment = ContentAlignment.TopLeft;
            Font tFont = new Font(new FontFamily("Arial"), 10f, FontStyle.Regular, GraphicsUnit.Pixel);
            stripLine.Font = tFont;
            stripLine.Interior = new BrushInfo(230, new BrushInfo(Syncfusion.Drawing.GradientStyle.ForwardDiagonal, Color.Gray, Color.Gray));
            // The text must not be "PerformanceCursor", because that text marks performance
            // strips, which every cursor routine here skips.
            stripLine.Text = string.Empty;
            defaultGraph.GraphControl.PrimaryXAxis.StripLines.Add(stripLine);
            // Fills the legend readouts for the initial position.
            this.OnCursorPoistionChange();
            defaultGraph.GraphControl.EndUpdate();
        }

        /// <summary>
        /// Lets the user recolor cursor strips through a ColorDialog. It acts only while a strip
        /// drag is in progress (_isMouseDown); otherwise it does nothing.
        /// </summary>
        private void GraphControl_OnContextMenuClick(object sender, TraceEventArgs e)
        {
            if (this._cursorType == CursorType.SingleCursor && this._isMouseDown)
            {
                ColorDialog cd = new ColorDialog();
                cd.AnyColor = true;
                cd.ShowHelp = true;
                ChartStripLine stripLine = null;
                // With several candidates, the last strip that is not a performance strip is the
                // one recolored.
                foreach (ChartStripLine stripLine1 in defaultGraph.GraphControl.PrimaryXAxis.StripLines)
                {
                    if (!stripLine1.Text.Equals("PerformanceCursor"))
                    {
                        stripLine = stripLine1;
                    }
                }

                if (cd.ShowDialog() == DialogResult.OK)
                {
                    Color color = cd.Color;
                    if (stripLine != null)
                    {
                        stripLine.Interior = new BrushInfo(230, new BrushInfo(Syncfusion.Drawing.GradientStyle.ForwardDiagonal, color, color));
                    }
                }
            }
            else if (this._cursorType == CursorType.VerticaCursor && this._isMouseDown)
            {
                ColorDialog cd = new ColorDialog();
                cd.AnyColor = true;
                cd.ShowHelp = true;
                // Vertical cursor: both X strips take the chosen color.
                List<ChartStripLine> lines = new List<ChartStripLine>();
                foreach (ChartStripLine stripLine in defaultGraph.GraphControl.PrimaryXAxis.StripLines)
                {
                    if (!stripLine.Text.Equals("PerformanceCursor"))
                    {
                        lines.Add(stripLine);
                    }
                }

                if (cd.ShowDialog() == DialogResult.OK)
                {
                    Color color = cd.Color;
                    lines[0].Interior = new BrushInfo(230, new BrushInfo(Syncfusion.Drawing.GradientStyle.ForwardDiagonal, color, color));
                    lines[1].Interior = new BrushInfo(230, new BrushInfo(Syncfusion.Drawing.GradientStyle.ForwardDiagonal, color, color));
                }
            }
            else if (this._cursorType == CursorType.HorizontalCursor && this._isMouseDown)
            {
                List<ChartStripLine> lines = new List<ChartStripLine>();
                foreach (ChartStripLine stripLine in defaultGraph.GraphControl.PrimaryXAxis.StripLines)
                {
                    if (!stripLine.Text.Equals("PerformanceCursor"))
                    {
                        lines.Add(stripLine);
                    }
                }

                ColorDialog cd = new ColorDialog();
                cd.AnyColor = true;
                cd.ShowHelp = true;
                if (cd.ShowDialog() == DialogResult.OK)
                {
                    Color color = cd.Color;
                    // Horizontal cursor: the two X strips are recolored when one of them is being
                    // dragged; otherwise the two Y strips are.
                    if (_isChartLine1 || _isChartLine2)
                    {
                        lines[0].Interior = new BrushInfo(230, new BrushInfo(Syncfusion.Drawing.GradientStyle.ForwardDiagonal, color, color));
                        lines[1].Interior = new BrushInfo(230, new BrushInfo(Syncfusion.Drawing.GradientStyle.ForwardDiagonal, color, color));
                    }
                    else
                    {
                        defaultGraph.GraphControl.PrimaryYAxis.StripLines[0].Interior = new BrushInfo(230, new BrushInfo(Syncfusion.Drawing.GradientStyle.ForwardDiagonal, color, color));
                        defaultGraph.GraphControl.PrimaryYAxis.StripLines[1].Interior = new BrushInfo(230, new BrushInfo(Syncfusion.Drawing.GradientStyle.ForwardDiagonal, color, color));
                    }
                }
            }
        }

        /// <summary>
        /// Adds a pair of X strips, the second two visible intervals right of the first, plus a
        /// horizontal line between their midpoints that follows the pointer height while a strip is
        /// dragged.
        /// </summary>
        private void AddVerticalCursor()
        {
            defaultGraph.GraphControl.ChartRegionMouseHover += new ChartRegionMouseEventHandler(this.GraphControl_ChartRegionMouseHover);
            defaultGraph.GraphControl.MouseMove += new MouseEventHandler(this.GraphControl_MouseMove);
            defaultGraph.GraphControl.ChartRegionMouseUp += new ChartRegionMouseEventHandler(this.GraphControl_ChartRegionMouseUp);
            defaultGraph.GraphControl.ChartRegionMouseDown += new ChartRegionMouseEventHandler(this.GraphControl_ChartRegionMouseDown);
            defaultGraph.GraphControl.OnContextMenuClick += new EventHandler<TraceEventArgs>(this.GraphControl_OnContextMenuClick);
            defaultGraph.GraphControl.IsCursorActive = true;
            defaultGraph.GraphControl.BeginUpdate();

            var customLegend = new ChartLegendItem();
            customLegend.ItemStyle.ShowSymbol = true;
            customLegend.ItemStyle.Symbol.Shape = ChartSymbolShape.Rectangle;
            customLegend.ItemStyle.Symbol.Color = Color.Black;
            customLegend.Text = "X-axis:time";

            defaultGraph.GraphControl.Legends[0].CustomItems = new ChartLegendItem[] { customLegend };

            if (!this.LegendsVisible)
            {
                this.LegendsVisible = true;
                this.Checked("Legend", true);
            }

            ChartStripLine stripLine = new ChartStripLine();
            this._cursorType = CursorType.VerticaCursor;

            stripLine.Vertical = true;
            stripLine.Enabled = true;
            double initialStart;
            double initialEnd;
            double initialWidth;
            GetNiceWidthForCursor(out initialStart, out initialEnd, out initialWidth);
            stripLine.Start = initialStart;
            stripLine.Width = initialWidth;
            stripLine.End = initialEnd;
            stripLine.Text = string.Empty;
            stripLine.Interior = new BrushInfo(230, new BrushInfo(Syncfusion.Drawing.GradientStyle.ForwardDiagonal, Color.Gray, Color.Gray));
            defaultGraph.GraphControl.PrimaryXAxis.StripLines.Add(stripLine);

            ChartStripLine stripLine1 = new ChartStripLine();
            stripLine1.Vertical = true;
            stripLine1.Enabled = true;
            GetNiceWidthForCursor(out initialStart, out initialEnd, out initialWidth);
            // With interval 10, the first strip starts at 10 and the second at 30, both with the
            // same two-pixel width.
            stripLine1.Start = initialStart + (2 * defaultGraph.GraphControl.PrimaryXAxis.VisibleRange.Interval);
            stripLine1.Width = initialWidth;
            stripLine1.End = stripLine1.Start + initialWidth;
            stripLine1.Text = string.Empty;
            stripLine1.Interior = new BrushInfo(230, new BrushInfo(Syncfusion.Drawing.GradientStyle.ForwardDiagonal, Color.Gray, Color.Gray));
            defaultGraph.GraphControl.PrimaryXAxis.StripLines.Add(stripLine1);

            // create a series
            this._hLine = new ChartSeries
            {
                Name = "Cursor",
                Text = "VerticalDifferenceLine"
            };
            // The name "Cursor" is the key SetPositionOfCurrentlyDraggingCursor uses to look this
            // series up.
            this._hLine.Style.Border.Width = 1.5f;
            this._hLine.Style.DisplayShadow = false;
            this._hLine.Type = ChartSeriesType.Line;

            this._hLine.Style.Border.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;

            this._hLine.Style.Interior = new BrushInfo(Color.Gray);

            // update the chart area data
            this._hLine.XAxis = defaultGraph.GraphControl.PrimaryXAxis;
            this._hLine.YAxis = defaultGraph.GraphControl.PrimaryYAxis;

            // Both ends of the helper line start at the vertical middle of the visible Y range.
            double yAxisMid = (defaultGraph.GraphControl.PrimaryYAxis.VisibleRange.Min + defaultGraph.GraphControl.PrimaryYAxis.VisibleRange.Max) / 2;
            double start1Mid = (stripLine.Start + stripLine.End) / 2;

            double yAxisMid2 = (defaultGraph.GraphControl.PrimaryYAxis.VisibleRange.Min + defaultGraph.GraphControl.PrimaryYAxis.VisibleRange.Max) / 2;
            double start2Mid = (stripLine1.Start + stripLine1.End) / 2;

            this._hLine.Points.Add(start1Mid, yAxisMid);
            this._hLine.Points.Add(start2Mid, yAxisMid2);
            // The Y axis is switched to a set range before the helper series is added.
            defaultGraph.GraphControl.PrimaryYAxis.RangeType = ChartAxisRangeType.Set;
            defaultGraph.GraphControl.Series.Add(this._hLine);
            // The helper line's legend item is hidden so it does not appear among the channel
            // readouts.
            this._hLine.LegendItem.Visible = false;

            this.OnVerticalCursorPoistionChange();
            defaultGraph.GraphControl.EndUpdate();
        }

        /// <summary>
        /// Adds two X strips, as the vertical cursor does, plus two strips on the primary Y axis,
        /// the second two Y intervals above the first; no helper line is drawn. Dragging an X strip
        /// shows the difference of trace values at the two X positions. Dragging a Y strip shows
        /// the difference between the Y strips in the trace's own axis units.
        /// </summary>
        private void AddHorizontalCursor()
        {
            defaultGraph.GraphControl.ChartRegionMouseHover += new ChartRegionMouseEventHandler(this.GraphControl_ChartRegionMouseHover);
            defaultGraph.GraphControl.ChartRegionMouseUp += new ChartRegionMouseEventHandler(this.GraphControl_ChartRegionMouseUp);
            defaultGraph.GraphControl.MouseMove += new MouseEventHandler(this.GraphControl_MouseMove);
            defaultGraph.GraphControl.ChartRegionMouseDown += new ChartRegionMouseEventHandler(this.GraphControl_ChartRegionMouseDown);
            defaultGraph.GraphControl.OnContextMenuClick += new EventHandler<TraceEventArgs>(this.GraphControl_OnContextMenuClick);
            defaultGraph.GraphControl.IsCursorActive = true;
            defaultGraph.GraphControl.BeginUpdate();

            var customLegend = new ChartLegendItem();
            customLegend.ItemStyle.ShowSymbol = true;
            customLegend.ItemStyle.Symbol.Shape = ChartSymbolShape.Rectangle;
            customLegend.ItemStyle.Symbol.Color = Color.Black;
            customLegend.Text = "X-axis:time";

            defaultGraph.GraphControl.Legends[0].CustomItems = new ChartLegendItem[] { customLegend };

            if (!this.LegendsVisible)
            {
                this.LegendsVisible = true;
                this.Checked("Legend", true);
            }

            // create a single strip line
            ChartStripLine stripLine = new ChartStripLine();
            this._cursorType = CursorType.HorizontalCursor;

            stripLine.Vertical = true;
            stripLine.Enabled = true;
            double initialStart;
            double initialEnd;
            double initialWidth;
            GetNiceWidthForCursor(out initialStart, out initialEnd, out initialWidth);
            stripLine.Start = initialStart;
            stripLine.Width = initialWidth;

            stripLine.End = initialEnd;
            stripLine.Text = string.Empty;
            stripLine.Interior = new BrushInfo(230, new BrushInfo(Syncfusion.Drawing.GradientStyle.ForwardDiagonal, Color.Gray, Color.Gray));
            defaultGraph.GraphControl.PrimaryXAxis.StripLines.Add(stripLine);

            ChartStripLine stripLine1 = new ChartStripLine();
            stripLine1.Vertical = true;
            stripLine1.Enabled = true;
            GetNiceWidthForCursor(out initialStart, out initialEnd, out initialWidth);
            stripLine1.Start = initialStart + (2 * defaultGraph.GraphControl.PrimaryXAxis.VisibleRange.Interval);
            stripLine1.Width = initialWidth;
            stripLine1.End = stripLine1.Start + initialWidth;
            stripLine1.Text = string.Empty;
            stripLine1.Interior = new BrushInfo(230, new BrushInfo(Syncfusion.Drawing.GradientStyle.ForwardDiagonal, Color.Gray, Color.Gray));
            defaultGraph.GraphControl.PrimaryXAxis.StripLines.Add(stripLine1);

            // create a single strip line
            ChartStripLine stripLine2 = new ChartStripLine();
            stripLine2.Vertical = true;
            stripLine2.Enabled = true;
            initialStart = 0; initialEnd = 0; initialWidth = 0;
            // The Y strip is placed by GetNiceWidthForYCursor: one Y interval above the bottom and
            // four pixels tall.
            GetNiceWidthForYCursor(out initialStart, out initialEnd, out initialWidth);
            stripLine2.Start = initialStart;
            stripLine2.Width = initialWidth;

            stripLine2.End = initialEnd;
            stripLine2.Text = string.Empty;
            stripLine2.Interior = new BrushInfo(230, new BrushInfo(Syncfusion.Drawing.GradientStyle.ForwardDiagonal, Color.DarkGray, Color.DarkGray));
            // Y strips go into PrimaryYAxis.StripLines, and the hit tests and readouts index them
            // as [0] and [1].
            defaultGraph.GraphControl.PrimaryYAxis.StripLines.Add(stripLine2);

            ChartStripLine stripLine3 = new ChartStripLine();
            stripLine3.Vertical = true;
            stripLine3.Enabled = true;
            GetNiceWidthForYCursor(out initialStart, out initialEnd, out initialWidth);
            stripLine3.Start = initialStart + (2 * defaultGraph.GraphControl.PrimaryYAxis.VisibleRange.Interval);
            stripLine3.Width = initialWidth;
            stripLine3.End = stripLine3.Start + initialWidth;
            stripLine3.Text = string.Empty;
            stripLine3.Interior = new BrushInfo(230, new BrushInfo(Syncfusion.Drawing.GradientStyle.ForwardDiagonal, Color.DarkGray, Color.DarkGray));
            defaultGraph.GraphControl.PrimaryYAxis.StripLines.Add(stripLine3);

            double xAxisMid = (defaultGraph.GraphControl.PrimaryXAxis.VisibleRange.Min + defaultGraph.GraphControl.PrimaryXAxis.VisibleRange.Max) / 2;
            double start1Mid = (stripLine2.Start + stripLine2.End) / 2;

            double xAxisMid2 = (defaultGraph.GraphControl.PrimaryXAxis.VisibleRange.Min + defaultGraph.GraphControl.PrimaryXAxis.VisibleRange.Max) / 2;
            double start2Mid = (stripLine3.Start + stripLine3.End) / 2;
            Point start1 = defaultGraph.GraphControl.ChartArea.GetPointByValue(new ChartPoint(xAxisMid, start1Mid));
            Point start2 = defaultGraph.GraphControl.ChartArea.GetPointByValue(new ChartPoint(xAxisMid2, start2Mid));
            Graphics graphics = defaultGraph.GraphControl.GetGraphics();
            Rectangle chartRect = defaultGraph.GraphControl.GetChartAreaBounds();
            this.OnHorizontalCursorPoistionChange();
            defaultGraph.GraphControl.EndUpdate();
        }

        /// <summary>
        /// Detaching handlers that were never attached does nothing, so this can run when no cursor
        /// is placed. It removes this control's strips from both axes, meaning every strip whose
        /// text is not "PerformanceCursor", so performance cursors stay.
        /// </summary>
        private void RemoveCursor()
        {
            if (defaultGraph != null && defaultGraph.GraphControl != null)
            {
                defaultGraph.GraphControl.ChartRegionMouseHover -= new ChartRegionMouseEventHandler(this.GraphControl_ChartRegionMouseHover);
                defaultGraph.GraphControl.MouseMove -= new MouseEventHandler(this.GraphControl_MouseMove);
                defaultGraph.GraphControl.ChartRegionMouseUp -= new ChartRegionMouseEventHandler(this.GraphControl_ChartRegionMouseUp);
                defaultGraph.GraphControl.ChartRegionMouseDown -= new ChartRegionMouseEventHandler(this.GraphControl_ChartRegionMouseDown);
                defaultGraph.GraphControl.OnContextMenuClick -= new EventHandler<TraceEventArgs>(this.GraphControl_OnContextMenuClick);
                defaultGraph.GraphControl.IsCursorActive = false;
                this.defaultGraph.GraphControl.BeginUpdate();
                // Matching strips are gathered first and removed afterwards, because removing from
                // StripLines while enumerating it would break the enumeration.
                List<ChartStripLine> lines = new List<ChartStripLine>();
                foreach (ChartStripLine stripLine in defaultGraph.GraphControl.PrimaryXAxis.StripLines)
                {
                    if (!stripLine.Text.Equals("PerformanceCursor"))
                    {
                        lines.Add(stripLine);
                    }
                }

                foreach (ChartStripLine stripLine in lines)
                {
                    defaultGraph.GraphControl.PrimaryXAxis.StripLines.Remove(stripLine);
                }

                lines.Clear();
                foreach (ChartStripLine stripLine in defaultGraph.GraphControl.PrimaryYAxis.StripLines)
                {
                    if (!stripLine.Text.Equals("PerformanceCursor"))
                    {
                        lines.Add(stripLine);
                    }
                }

                foreach (ChartStripLine stripLine in lines)
                {
                    defaultGraph.GraphControl.PrimaryYAxis.StripLines.Remove(stripLine);
                }

                // Only the vertical cursor has the helper line series.
                if (this._cursorType == CursorType.VerticaCursor)
                {
                    this.defaultGraph.GraphControl.Series.Remove(this._hLine);
                    this._hLine = null;
                }

                this.Checked("SingleCursor", false);
                this.Checked("VerticalCursor", false);
                this.Checked("HorizontalCursor", false);
                // The type becomes None before OnCursorPoistionChange, which then clears the
                // legend placeholder and puts plain channel names back into the legend.
                this._cursorType = CursorType.None;
                this.OnCursorPoistionChange();
                defaultGraph.GraphControl.EndUpdate();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether single cursor is needed or not.
        /// </summary>
        public bool SingleCursorChecked
        {
            get { return this.singleCursorChecked; }
            set { this.singleCursorChecked = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether Vertical cursor mode is ON or OFF.
        /// </summary>
        public bool VerticalCursorChecked
        {
            get
            {
                return this.verticalCursorChecked;
            }

            set
            {
                this.verticalCursorChecked = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether Horizontal cursor is enabled or not.
        /// </summary>
        public bool HorizontalCursorChecked
        {
            get
            {
                return this.horizontalCursorChecked;
            }

            set
            {
                this.horizontalCursorChecked = value;
            }
        }

        /// <summary>
        /// Show the Single cursor in Scope control.
        /// </summary>
        /// <param name="show">Parameter to show single cursor.</param>
        public void ShowSingleCursor(bool show)
        {
            // In multiview the tool is disabled, but the add or remove call below still runs
            // against the default graph.
            if (this.AllowMultiview)
            {
                this.Enable("SingleCursor", false);
            }

            if (this.defaultGraph != null)
            {
                if (show)
                {
                    this.AddSingleCursor();
                }
                else
                {
                    this.RemoveCursor();
                }
            }

            // While the cursor is shown, zoom area, pan, keyboard zooming and the other cursor
            // types are disabled; hiding it enables them again.
            this.Enable("ZoomArea", !show);
            this.Enable("Pan", !show);
            this.Enable("KeyBoardZooming", !show);
            this.Enable("VerticalCursor", !show);
            this.Enable("HorizontalCursor", !show);
        }

        /// <summary>
        /// Show the Difference cursor in Scope control.
        /// </summary>
        /// <param name="show">Parameter to show Vertical cursor.</param>
        public void ShowVerticalCursor(bool show)
        {
            // In multiview the tool is disabled, but the vertical cursor is still added to or
            // removed from the default graph.
            if (this.AllowMultiview)
            {
                this.Enable("VerticalCursor", false);
            }

            if (this.defaultGraph != null)
            {
                if (show)
                {
                    this.AddVerticalCursor();
                }
                else
                {
                    this.RemoveCursor();
                }
            }

            // While the vertical cursor is shown, the other cursor types, zoom area, pan and
            // keyboard zooming are disabled.
            this.Enable("ZoomArea", !show);
            this.Enable("Pan", !show);
            this.Enable("KeyBoardZooming", !show);
            this.Enable("SingleCursor", !show);
            this.Enable("HorizontalCursor", !show);
        }

        /// <summary>
        /// Show the Horizontal cursor in Scope control.
        /// </summary>
        /// <param name="show">Parameter to show horizontal cursor.</param>
        public void ShowHoriZontalCursor(bool show)
        {
            if (this.AllowMultiview)
            {
                this.Enable("HoriZontalCursor", false);
            }

            // Adds or removes the horizontal cursor on the default graph whatever the layout, then
            // toggles the same tools as the other cursor types.
            if (this.defaultGraph != null)
            {
                if (show)
                {
                    this.AddHorizontalCursor();
                }
                else
                {
                    this.RemoveCursor();
                }
            }

            this.Enable("ZoomArea", !show);
            this.Enable("Pan", !show);
            this.Enable("KeyBoardZooming", !show);
            this.Enable("SingleCursor", !show);
            this.Enable("VerticalCursor", !show);
        }

        /// <summary>
        /// Removes the Performance cursor in Scope control.
        /// </summary>
        public void RemovePerformanceCursor()
        {
            // Removes every series named "PerformanceCursor", every strip with that text on either
            // axis, and the "PerformanceLegend" legend. This control's own measurement cursors are
            // left alone.
            List<ChartSeries> seriesList = new List<ChartSeries>();
            foreach (ChartSeries series in defaultGraph.GraphControl.Series)
            {
                if (series.Name == "PerformanceCursor")
                {
                    seriesList.Add(series);
                }
            }

            // Series are collected first and removed afterwards, so the Series collection is not
            // changed during its own enumeration.
            foreach (ChartSeries series in seriesList)
            {
                defaultGraph.GraphControl.Series.Remove(series);
            }

            List<ChartStripLine> lines = new List<ChartStripLine>();
            foreach (ChartStripLine stripLine in defaultGraph.GraphControl.PrimaryYAxis.StripLines)
            {
                if (stripLine.Text.Equals("PerformanceCursor"))
                {
                    lines.Add(stripLine);
                }
            }

            foreach (ChartStripLine stripLine in lines)
            {
                defaultGraph.GraphControl.PrimaryYAxis.StripLines.Remove(stripLine);
            }

            lines.Clear();
            foreach (ChartStripLine stripLine in defaultGraph.GraphControl.PrimaryXAxis.StripLines)
            {
                if (stripLine.Text.Equals("PerformanceCursor"))
                {
                    lines.Add(stripLine);
                }
            }

            foreach (ChartStripLine stripLine in lines)
            {
                defaultGraph.GraphControl.PrimaryXAxis.StripLines.Remove(stripLine);
            }

            // The legend's custom items are cleared before the legend itself is removed.
            ChartLegend titleLegend = defaultGraph.GraphControl.Legends["PerformanceLegend"];
            if (titleLegend != null)
            {
                titleLegend.CustomItems = null;
            }

            defaultGraph.GraphControl.Legends.Remove(titleLegend);
        }

        /// <summary>
        /// Shows the Performace cursor in Scope control.
        /// </summary>
        /// <param name="cursorData">Cursor Data</param>
        public void ShowPerformaceCursor(object cursorData)
        {
            // cursorData is an object[]. Its first string names a channel by display text, and
            // each ScopeCustomCursorInfo becomes a vertical strip or a line series on that
            // channel's Y axis. With exactly three elements no legend is created and the existing
            // "PerformanceLegend" is reused, so an earlier call with another length must have
            // added it; other lengths add a new legend on each call.
            if ((cursorData as Object[]).Length == 3)
            {
                ChannelGraphInfo currentChannel = null;
                string channelName = string.Empty;
                ChartAxis graphAxis = null;
                if (cursorData != null && cursorData is object[])
                {
                    object[] cursorDataArry = cursorData as object[];
                    if (cursorDataArry != null)
                    {
                        for (int index = 0; index < cursorDataArry.Length; index++)
                        {
                            if (cursorDataArry[index] is String)
                            {
                                channelName = cursorDataArry[index] as string;
                                break;
                            }
                        }
                    }
                }

                // The first channel whose DisplayText equals the name is used. With no match,
                // graphAxis stays null.
                if (!string.IsNullOrEmpty(channelName))
                {
                    foreach (var channel in channels)
                    {
                        if (channel.Value.DisplayText.Equals(channelName))
                        {
                            currentChannel = channel.Value;
                            break;
                        }
                    }
                }

                // AxisList maps channel ids to their Y axes, which is how non-vertical cursors end
                // up on the named channel's scale.
                foreach (var item in defaultGraph.GraphControl.AxisList)
                {
                    if (currentChannel != null && item.Key.Equals(currentChannel.Id))
                    {
                        graphAxis = item.Value;
                    }
                }

                int index1 = 2;
                if (cursorData != null && cursorData is object[])
                {
                    object[] cursorDataArry = cursorData as object[];
                    if (cursorDataArry != null)
                    {
                        for (int index = 0; index < cursorDataArry.Length; index++)
                        {
                            if (cursorDataArry[index] is ScopeCustomCursorInfo)
                            {
                                ScopeCustomCursorInfo scopeCustomCursorInfo = cursorDataArry[index] as ScopeCustomCursorInfo;
                                // Vertical cursors become strips on the X axis; every other
                                // orientation becomes a line series drawn through the cursor's
                                // points.
                                if (scopeCustomCursorInfo != null && scopeCustomCursorInfo.CursorOrientation == CursorOrientation.Vertical)
                                {
                                    this.AddStripLines(scopeCustomCursorInfo, index1);
                                    index1 += 1;
                                }
                                else
                                {
                                    this.AddChartSeries(scopeCustomCursorInfo, graphAxis);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                ChannelGraphInfo currentChannel = null;
                string channelName = string.Empty;
                ChartAxis graphAxis = null;
                // The new legend lists items 10 by 10 pixels with spacing 10. AddStripLines
                // appends a diamond item to it for each vertical cursor.
                ChartLegend titleLegend = new ChartLegend(defaultGraph.GraphControl);
                titleLegend.ShowBorder = true;
                titleLegend.Border.ForeColor = Color.DarkGray;
                titleLegend.BackInterior = new BrushInfo(Syncfusion.Drawing.GradientStyle.ForwardDiagonal, Color.Silver, Color.Transparent);
                titleLegend.Name = "PerformanceLegend";
                titleLegend.ItemsSize = new Size(VISIBLE_GRID, VISIBLE_GRID);
                titleLegend.RepresentationType = ChartLegendRepresentationType.List;
                titleLegend.Spacing = VISIBLE_GRID;
                defaultGraph.GraphControl.Legends.Add(titleLegend);
                if (cursorData != null && cursorData is object[])
                {
                    object[] cursorDataArry = cursorData as object[];
                    if (cursorDataArry != null)
                    {
                        for (int index = 0; index < cursorDataArry.Length; index++)
                        {
                            if (cursorDataArry[index] is String)
                            {
                                channelName = cursorDataArry[index] as string;
                                break;
                            }
                        }
                    }
                }

                if (!string.IsNullOrEmpty(channelName))
                {
                    foreach (var channel in channels)
                    {
                        if (channel.Value.DisplayText.Equals(channelName))
                        {
                            currentChannel = channel.Value;
                            break;
                        }
                    }
                }

                foreach (var item in defaultGraph.GraphControl.AxisList)
                {
                    if (currentChannel != null && item.Key.Equals(currentChannel.Id))
                    {
                        graphAxis = item.Value;
                    }
                }

                int index1 = 2;
                if (cursorData != null && cursorData is object[])
                {
                    object[] cursorDataArry = cursorData as object[];
                    if (cursorDataArry != null)
                    {
                        for (int index = 0; index < cursorDataArry.Length; index++)
                        {
                            if (cursorDataArry[index] is ScopeCustomCursorInfo)
                            {
                                ScopeCustomCursorInfo scopeCustomCursorInfo = cursorDataArry[index] as ScopeCustomCursorInfo;
                                if (scopeCustomCursorInfo != null && scopeCustomCursorInfo.CursorOrientation == CursorOrientation.Vertical)
                                {
                                    this.AddStripLines(scopeCustomCursorInfo, index1);
                                    index1 += 1;
                                }
                                else
                                {
                                    this.AddChartSeries(scopeCustomCursorInfo, graphAxis);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a line series named "PerformanceCursor", so RemovePerformanceCursor can find it.
        /// It shows the cursor name and color and takes its points from CursorData as key-to-value
        /// pairs. ZOrder 0 sets its drawing order, and the legend name is assigned after the series
        /// is added.
        /// </summary>
        private void AddChartSeries(ScopeCustomCursorInfo cursorData, ChartAxis axis)
        {
            if (cursorData != null)
            {
                var orderSeries1 = new ChartSeries
                {
                    Name = "PerformanceCursor",
                    Text = cursorData.CursorName
                };
                orderSeries1.Style.Border.Width = 2;
                orderSeries1.Style.DisplayShadow = false;
                orderSeries1.Type = ChartSeriesType.Line;
                orderSeries1.Style.Interior = new BrushInfo(cursorData.CursorColor);
                orderSeries1.ZOrder = 0;
                foreach (var data in cursorData.CursorData)
                {
                    orderSeries1.Points.Add(data.Key, data.Value);
                }

                orderSeries1.XAxis = defaultGraph.GraphControl.PrimaryXAxis;
                orderSeries1.YAxis = axis;
                defaultGraph.GraphControl.Series.Add(orderSeries1);
                orderSeries1.LegendName = "PerformanceLegend";
            }
        }

        /// <summary>
        /// The strip text "PerformanceCursor" is a marker that both cursor handling and removal
        /// test for. Its text color is transparent, so the marker is never visible on the chart.
        /// </summary>
        private void AddStripLines(ScopeCustomCursorInfo cursorData, int index)
        {
            // create a single strip line
            ChartStripLine hStripLine1 = new ChartStripLine();
            hStripLine1.Text = "PerformanceCursor";
            hStripLine1.TextColor= Color.Transparent;
            hStripLine1.Vertical = true;
            hStripLine1.Enabled = true;

            ChartLegendItem customLegend = new ChartLegendItem();
            customLegend.ItemStyle.ShowSymbol = true;
            customLegend.ItemStyle.Symbol.Shape = ChartSymbolShape.Diamond;
            customLegend.ItemStyle.Symbol.Color = cursorData.CursorColor;
            customLegend.Text = cursorData.CursorName;

            // The legend item array is grown by copying into a new array one slot longer and
            // appending the new diamond item. The old items are read through index 1, so the
            // performance legend is expected to be the second legend.
            ChartLegendItem[] newShapes =
                new ChartLegendItem[defaultGraph.GraphControl.Legends["PerformanceLegend"].CustomItems.Length + 1];
            int index1 = 0;
            foreach (ChartLegendItem shape in defaultGraph.GraphControl.Legends[1].CustomItems)
            {
                newShapes[index1] = shape;
                index1++;
            }

            newShapes[index1] = customLegend;
            defaultGraph.GraphControl.Legends["PerformanceLegend"].CustomItems = null;
            defaultGraph.GraphControl.Legends["PerformanceLegend"].CustomItems = newShapes;

            // The strip sits at the first key of CursorData in enumeration order. Empty data
            // leaves it at 0.
            double startValue = 0;
            foreach (var data in cursorData.CursorData)
            {
                startValue = data.Key;
                break;
            }

            Point stripStartPoint = defaultGraph.GraphControl.ChartArea.GetPointByValue(new ChartPoint(startValue, 0));
            int xValue = stripStartPoint.X + 2;
            double endValue = defaultGraph.GraphControl.ChartArea.GetValueByPoint(new Point(xValue, 0)).X;
            // Uses the same two-pixel width rule as GetNiceWidthForCursor: a whole unit unless
            // that reaches a visible interval.
            double width = Math.Ceiling(endValue - startValue);
            if (width >= defaultGraph.GraphControl.PrimaryXAxis.VisibleRange.Interval)
            {
                width = endValue - startValue;
            }

            hStripLine1.Start = startValue;
            hStripLine1.Width = width;
            hStripLine1.End = endValue;
            hStripLine1.Text = "PerformanceCursor";
            hStripLine1.Interior = new BrushInfo(230, new BrushInfo(Syncfusion.Drawing.GradientStyle.ForwardDiagonal, cursorData.CursorColor, cursorData.CursorColor));
            defaultGraph.GraphControl.PrimaryXAxis.StripLines.Add(hStripLine1);
        }

        /// <summary>
        /// During a strip drag, each mouse move repositions the grabbed strip.
        /// </summary>
        private void GraphControl_MouseMove(object sender, MouseEventArgs e)
        {
            if (this._isMouseDown)
            {
                Point pt = new Point(e.X, e.Y);
                this.MoveCurrentCursor(pt);
            }
        }

        /// <summary>
        /// Hit-tests the pointer X, and for the horizontal cursor also Y, against the pixel span of
        /// each cursor strip. A hit starts a drag: split pointer, _isMouseDown set, BeginUpdate
        /// with region calculation off until mouse up, the flag for the grabbed strip set, and the
        /// strip moved at once. A miss restores the default pointer.
        /// </summary>
        private void GraphControl_ChartRegionMouseDown(object sender, ChartRegionMouseEventArgs e)
        {
            if (defaultGraph != null && defaultGraph.GraphControl != null)
            {
                if (this._cursorType == CursorType.SingleCursor && defaultGraph.GraphControl.PrimaryXAxis != null && defaultGraph.GraphControl.PrimaryXAxis.StripLines != null && defaultGraph.GraphControl.PrimaryXAxis.StripLines.Count > 0)
                {
                    ChartStripLine cursorStripLine = null;
                    // The loop has no break, so the last strip that is not a performance strip is
                    // the one tested.
                    foreach (ChartStripLine stripLine in defaultGraph.GraphControl.PrimaryXAxis.StripLines)
                    {
                        if (!stripLine.Text.Equals("PerformanceCursor"))
                        {
                            cursorStripLine = stripLine;
                        }
                    }

                    if (cursorStripLine != null)
                    {
                        Point start = defaultGraph.GraphControl.ChartArea.GetPointByValue(new ChartPoint(cursorStripLine.Start, 0));
                        Point end = defaultGraph.GraphControl.ChartArea.GetPointByValue(new ChartPoint(cursorStripLine.End, 0));
                        if (e.Point.X >= start.X && e.Point.X <= end.X)
                        {
                            this.defaultGraph.GraphControl.Cursor = Cursors.VSplit;
                            this._isMouseDown = true;
                            this.defaultGraph.GraphControl.BeginUpdate();
                            this.defaultGraph.GraphControl.CalcRegions = false;
                            Point pt = new Point(e.Point.X, e.Point.Y);
                            this.MoveCurrentCursor(pt);
                        }
                        else
                        {
                            this.defaultGraph.GraphControl.Cursor = Cursors.Default;
                        }
                    }
                }
                else if (this._cursorType == CursorType.VerticaCursor && defaultGraph.GraphControl.PrimaryXAxis != null && defaultGraph.GraphControl.PrimaryXAxis.StripLines != null && defaultGraph.GraphControl.PrimaryXAxis.StripLines.Count > 1)
                {
                    List<ChartStripLine> lines = new List<ChartStripLine>();
                    foreach (ChartStripLine stripLine in defaultGraph.GraphControl.PrimaryXAxis.StripLines)
                    {
                        if (!stripLine.Text.Equals("PerformanceCursor"))
                        {
                            lines.Add(stripLine);
                        }
                    }

                    // The vertical cursor is handled only when exactly two non-performance strips
                    // remain after filtering.
                    if (lines.Count == 2)
                    {
                        Point end = defaultGraph.GraphControl.ChartArea.GetPointByValue(new ChartPoint(lines[0].Start, 0));
                        Point start1 = defaultGraph.GraphControl.ChartArea.GetPointByValue(new ChartPoint(lines[0].End, 0));
                        Point end1 = defaultGraph.GraphControl.ChartArea.GetPointByValue(new ChartPoint(lines[1].Start, 0));
                        Point start2 = defaultGraph.GraphControl.ChartArea.GetPointByValue(new ChartPoint(lines[1].End, 0));
                        if (e.Point.X >= end.X && e.Point.X <= start1.X)
                        {
                            this.defaultGraph.GraphControl.Cursor = Cursors.VSplit;
                            this._isMouseDown = true;
                            this.defaultGraph.GraphControl.BeginUpdate();
                            this.defaultGraph.GraphControl.CalcRegions = false;
                            Point pt = new Point(e.Point.X, e.Point.Y);
                            this._isChartLine1 = true;
                            this.MoveCurrentCursor(pt);
                        }
                        else if (e.Point.X >= end1.X && e.Point.X <= start2.X)
                        {
                            this.defaultGraph.GraphControl.Cursor = Cursors.VSplit;
                            this._isMouseDown = true;
                            this.defaultGraph.GraphControl.BeginUpdate();
                            this.defaultGraph.GraphControl.CalcRegions = false;
                            Point pt = new Point(e.Point.X, e.Point.Y);
                            this._isChartLine2 = true;
                            this.MoveCurrentCursor(pt);
                        }
                        else
                        {
                            this.defaultGraph.GraphControl.Cursor = Cursors.Default;
                        }
                    }
                }
                else if (this._cursorType == CursorType.HorizontalCursor && defaultGraph.GraphControl.PrimaryXAxis != null && defaultGraph.GraphControl.PrimaryXAxis.StripLines != null && defaultGraph.GraphControl.PrimaryXAxis.StripLines.Count > 1 && defaultGraph.GraphControl.PrimaryYAxis != null && defaultGraph.GraphControl.PrimaryYAxis.StripLines != null && defaultGraph.GraphControl.PrimaryYAxis.StripLines.Count > 1)
                {
                    List<ChartStripLine> lines = new List<ChartStripLine>();
                    foreach (ChartStripLine stripLine in defaultGraph.GraphControl.PrimaryXAxis.StripLines)
                    {
                        if (!stripLine.Text.Equals("PerformanceCursor"))
                        {
                            lines.Add(stripLine);
                        }
                    }

                    Point end = defaultGraph.GraphControl.ChartArea.GetPointByValue(new ChartPoint(lines[0].Start, 0));
                    Point start1 = defaultGraph.GraphControl.ChartArea.GetPointByValue(new ChartPoint(lines[0].End, 0));
                    Point end1 = defaultGraph.GraphControl.ChartArea.GetPointByValue(new ChartPoint(lines[1].Start, 0));
                    Point start2 = defaultGraph.GraphControl.ChartArea.GetPointByValue(new ChartPoint(lines[1].End, 0));
                    Point end4 = defaultGraph.GraphControl.ChartArea.GetPointByValue(new ChartPoint(0, defaultGraph.GraphControl.PrimaryYAxis.StripLines[0].Start));
                    Point start3 = defaultGraph.GraphControl.ChartArea.GetPointByValue(new ChartPoint(0, defaultGraph.GraphControl.PrimaryYAxis.StripLines[0].End));
                    Point end2 = defaultGraph.GraphControl.ChartArea.GetPointByValue(new ChartPoint(0, defaultGraph.GraphControl.PrimaryYAxis.StripLines[1].Start));
                    Point start4 = defaultGraph.GraphControl.ChartArea.GetPointByValue(new ChartPoint(0, defaultGraph.GraphControl.PrimaryYAxis.StripLines[1].End));
                    // X strips are tested before Y strips, so where an X strip crosses a Y strip
                    // the X strip is grabbed.
                    if (e.Point.X >= end.X && e.Point.X <= start1.X)
                    {
                        this.defaultGraph.GraphControl.Cursor = Cursors.VSplit;
                        this._isMouseDown = true;
                        this.defaultGraph.GraphControl.BeginUpdate();
                        this.defaultGraph.GraphControl.CalcRegions = false;
                        Point pt = new Point(e.Point.X, e.Point.Y);
                        this._isChartLine1 = true;
                        this.MoveCurrentCursor(pt);
                    }
                    else if (e.Point.X >= end1.X && e.Point.X <= start2.X)
                    {
                        this.defaultGraph.GraphControl.Cursor = Cursors.VSplit;
                        this._isMouseDown = true;
                        this.defaultGraph.GraphControl.BeginUpdate();
                        this.defaultGraph.GraphControl.CalcRegions = false;
                        Point pt = new Point(e.Point.X, e.Point.Y);
                        this._isChartLine2 = true;
                        this.MoveCurrentCursor(pt);
                    }
                    else if (e.Point.Y <= end4.Y && e.Point.Y >= start3.Y)
                    {
                        this.defaultGraph.GraphControl.Cursor = Cursors.HSplit;
                        this._isMouseDown = true;
                        this.defaultGraph.GraphControl.BeginUpdate();
                        this.defaultGraph.GraphControl.CalcRegions = false;
                        Point pt = new Point(e.Point.X, e.Point.Y);
                        this._isChartLineY1 = true;
                        this.MoveCurrentCursor(pt);
                    }
                    else if (e.Point.Y <= end2.Y && e.Point.Y >= start4.Y)
                    {
                        this.defaultGraph.GraphControl.Cursor = Cursors.HSplit;
                        this._isMouseDown = true;
                        this.defaultGraph.GraphControl.BeginUpdate();
                        this.defaultGraph.GraphControl.CalcRegions = false;
                        Point pt = new Point(e.Point.X, e.Point.Y);
                        this._isChartLineY2 = true;
                        this.MoveCurrentCursor(pt);
                    }
                    else
                    {
                        this.defaultGraph.GraphControl.Cursor = Cursors.Default;
                    }
                }
            }
        }

        /// <summary>
        /// Ends a strip drag: clears every drag flag, restores the pointer and closes the
        /// BeginUpdate opened on mouse down. Without a drag it does nothing, so EndUpdate runs only
        /// after a BeginUpdate from a hit.
        /// </summary>
        private void GraphControl_ChartRegionMouseUp(object sender, ChartRegionMouseEventArgs e)
        {
            if (this._isMouseDown)
            {
                this._isMouseDown = false;
                this._isChartLine1 = false;
                this._isChartLine2 = false;
                this._isChartLineY1 = false;
                this._isChartLineY2 = false;
                this.defaultGraph.GraphControl.Cursor = Cursors.Default;
                this.defaultGraph.GraphControl.EndUpdate();
                this.defaultGraph.GraphControl.CalcRegions = true;
            }
        }

        /// <summary>
        /// Uses the same hit tests as mouse down but only changes the pointer shape; no drag state
        /// is touched.
        /// </summary>
        private void GraphControl_ChartRegionMouseHover(object sender, ChartRegionMouseEventArgs e)
        {
            if (defaultGraph != null && defaultGraph.GraphControl != null)
            {
                if (this._cursorType == CursorType.SingleCursor && defaultGraph.GraphControl.PrimaryXAxis != null && defaultGraph.GraphControl.PrimaryXAxis.StripLines != null && defaultGraph.GraphControl.PrimaryXAxis.StripLines.Count > 0)
                {
                    ChartStripLine cursorStripLine = null;
                    foreach (ChartStripLine stripLine in defaultGraph.GraphControl.PrimaryXAxis.StripLines)
                    {
                        if (!stripLine.Text.Equals("PerformanceCursor"))
                        {
                            cursorStripLine = stripLine;
                            break;
                        }
                    }

                    if (cursorStripLine != null)
                    {
                        Point start = defaultGraph.GraphControl.ChartArea.GetPointByValue(new ChartPoint(cursorStripLine.Start, 0));
                        Point end = defaultGraph.GraphControl.ChartArea.GetPointByValue(new ChartPoint(cursorStripLine.End, 0));
                        if (e.Point.X >= start.X && e.Point.X <= end.X)
                        {
                            this.defaultGraph.GraphControl.Cursor = Cursors.VSplit;
                        }
                        else
                        {
                            this.defaultGraph.GraphControl.Cursor = Cursors.Default;
                        }
                    }
                }
                else if (this._cursorType == CursorType.VerticaCursor && defaultGraph.GraphControl.PrimaryXAxis != null && defaultGraph.GraphControl.PrimaryXAxis.StripLines != null && defaultGraph.GraphControl.PrimaryXAxis.StripLines.Count > 1)
                {
                    List<ChartStripLine> lines = new List<ChartStripLine>();
                    foreach (ChartStripLine stripLine in defaultGraph.GraphControl.PrimaryXAxis.StripLines)
                    {
                        if (!stripLine.Text.Equals("PerformanceCursor"))
                        {
                            lines.Add(stripLine);
                        }
                    }

                    if (lines.Count == 2)
                    {
                        Point start1 = defaultGraph.GraphControl.ChartArea.GetPointByValue(new ChartPoint(lines[0].Start, 0));
                        Point end1 = defaultGraph.GraphControl.ChartArea.GetPointByValue(new ChartPoint(lines[0].End, 0));
                        Point start2 = defaultGraph.GraphControl.ChartArea.GetPointByValue(new ChartPoint(lines[1].Start, 0));
                        Point end2 = defaultGraph.GraphControl.ChartArea.GetPointByValue(new ChartPoint(lines[1].End, 0));
                        if ((e.Point.X >= start1.X && e.Point.X <= end1.X) || (e.Point.X >= start2.X && e.Point.X <= end2.X))
                        {
                            this.defaultGraph.GraphControl.Cursor = Cursors.VSplit;
                        }
                        else
                        {
                            this.defaultGraph.GraphControl.Cursor = Cursors.Default;
                        }
                    }
                }
                else if (this._cursorType == CursorType.HorizontalCursor && defaultGraph.GraphControl.PrimaryXAxis != null && defaultGraph.GraphControl.PrimaryXAxis.StripLines != null && defaultGraph.GraphControl.PrimaryXAxis.StripLines.Count > 1 && defaultGraph.GraphControl.PrimaryYAxis != null && defaultGraph.GraphControl.PrimaryYAxis.StripLines != null && defaultGraph.GraphControl.PrimaryYAxis.StripLines.Count > 1)
                {
                    List<ChartStripLine> lines = new List<ChartStripLine>();
                    foreach (ChartStripLine stripLine in defaultGraph.GraphControl.PrimaryXAxis.StripLines)
                    {
                        if (!stripLine.Text.Equals("PerformanceCursor"))
                        {
                            lines.Add(stripLine);
                        }
                    }

                    if (lines.Count == 2)
                    {
                        Point start1 = defaultGraph.GraphControl.ChartArea.GetPointByValue(new ChartPoint(lines[0].Start, 0));
                        Point end1 = defaultGraph.GraphControl.ChartArea.GetPointByValue(new ChartPoint(lines[0].End, 0));
                        Point start2 = defaultGraph.GraphControl.ChartArea.GetPointByValue(new ChartPoint(lines[1].Start, 0));
                        Point end2 = defaultGraph.GraphControl.ChartArea.GetPointByValue(new ChartPoint(lines[1].End, 0));
                        Point endy1 = defaultGraph.GraphControl.ChartArea.GetPointByValue(new ChartPoint(0, defaultGraph.GraphControl.PrimaryYAxis.StripLines[0].Start));
                        Point startY1 = defaultGraph.GraphControl.ChartArea.GetPointByValue(new ChartPoint(0, defaultGraph.GraphControl.PrimaryYAxis.StripLines[0].End));
                        Point endy2 = defaultGraph.GraphControl.ChartArea.GetPointByValue(new ChartPoint(0, defaultGraph.GraphControl.PrimaryYAxis.StripLines[1].Start));
                        Point startY2 = defaultGraph.GraphControl.ChartArea.GetPointByValue(new ChartPoint(0, defaultGraph.GraphControl.PrimaryYAxis.StripLines[1].End));
                        if ((e.Point.X >= start1.X && e.Point.X <= end1.X) || (e.Point.X >= start2.X && e.Point.X <= end2.X))
                        {
                            this.defaultGraph.GraphControl.Cursor = Cursors.VSplit;
                        }
                        else if ((e.Point.Y <= endy1.Y && e.Point.Y >= startY1.Y) || (e.Point.Y <= endy2.Y && e.Point.Y >= startY2.Y))
                        {
                            this.defaultGraph.GraphControl.Cursor = Cursors.HSplit;
                        }
                        else
                        {
                            this.defaultGraph.GraphControl.Cursor = Cursors.Default;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Points outside the plot's render bounds are ignored, which keeps strips inside the
        /// visible area.
        /// </summary>
        private void MoveCurrentCursor(Point pt)
        {
            if (defaultGraph.GraphControl.ChartArea.RenderBounds.Contains(pt))
            {
                this.SetPositionOfCurrentlyDraggingCursor(defaultGraph.GraphControl.ChartArea.GetValueByPoint(pt));
                defaultGraph.GraphControl.Refresh();
            }
        }

        /// <summary>
        /// Converts the value to a pixel and back through each axis's GetRealValue to get the X and
        /// Y under the pointer. The strip start becomes that value and the end becomes start plus
        /// the unchanged width, so the strip's left edge follows the pointer.
        /// </summary>
        private void SetPositionOfCurrentlyDraggingCursor(ChartPoint chartPoint)
        {
            Point currentPoint = defaultGraph.GraphControl.ChartArea.GetPointByValue(chartPoint);
            double xValue = defaultGraph.GraphControl.PrimaryXAxis.GetRealValue(currentPoint);
            double yValue = defaultGraph.GraphControl.PrimaryYAxis.GetRealValue(currentPoint);

            if (this._cursorType == CursorType.SingleCursor)
            {
                ChartStripLine stripLine = null;
                foreach (ChartStripLine stripLine1 in defaultGraph.GraphControl.PrimaryXAxis.StripLines)
                {
                    if (!stripLine1.Text.Equals("PerformanceCursor"))
                    {
                        stripLine = stripLine1;
                    }
                }

                if (stripLine != null)
                {
                    stripLine.Start = xValue;
                    stripLine.End = xValue + stripLine.Width;
                }

                this.OnCursorPoistionChange();
            }
            else if (this._cursorType == CursorType.VerticaCursor)
            {
                List<ChartStripLine> lines = new List<ChartStripLine>();
                foreach (ChartStripLine stripLine in defaultGraph.GraphControl.PrimaryXAxis.StripLines)
                {
                    if (!stripLine.Text.Equals("PerformanceCursor"))
                    {
                        lines.Add(stripLine);
                    }
                }

                // Vertical cursor: besides the strip, both ends of the helper line move to the
                // strip midpoints at the pointer height, so the line stays horizontal.
                // Series["Cursor"] and _hLine are the same series.
                if (this._isChartLine1)
                {
                    lines[0].Start = xValue;

                    lines[0].End = xValue + lines[0].Width;
                    defaultGraph.GraphControl.Series["Cursor"].Points[0].X = (lines[0].Start + lines[0].End) / 2;
                    defaultGraph.GraphControl.Series["Cursor"].Points[0].YValues = new double[1] { yValue };
                    defaultGraph.GraphControl.Series["Cursor"].Points[1].X = (lines[1].Start + lines[1].End) / 2;
                    defaultGraph.GraphControl.Series["Cursor"].Points[1].YValues = new double[1] { yValue };

                    this.OnVerticalCursorPoistionChange();
                }
                else if (this._isChartLine2)
                {
                    lines[1].Start = xValue;
                    lines[1].End = xValue + lines[1].Width;
                    this._hLine.Points[1].X = (lines[1].Start + lines[1].End) / 2;
                    this._hLine.Points[1].YValues = new double[1] { yValue };
                    this._hLine.Points[0].X = (lines[0].Start + lines[0].End) / 2;
                    this._hLine.Points[0].YValues = new double[1] { yValue };
                    this.OnVerticalCursorPoistionChange();
                }
            }
            else if (this._cursorType == CursorType.HorizontalCursor)
            {
                List<ChartStripLine> lines = new List<ChartStripLine>();
                foreach (ChartStripLine stripLine in defaultGraph.GraphControl.PrimaryXAxis.StripLines)
                {
                    if (!stripLine.Text.Equals("PerformanceCursor"))
                    {
                        lines.Add(stripLine);
                    }
                }

                // Horizontal cursor: the flag set on mouse down chooses the strip. X strips take
                // the pointer X value and Y strips the pointer Y value.
                if (this._isChartLine1)
                {
                    lines[0].Start = xValue;

                    lines[0].End = xValue + lines[0].Width;
                    this.OnHorizontalCursorPoistionChange();
                }
                else if (this._isChartLine2)
                {
                    lines[1].Start = xValue;
                    lines[1].End = xValue + lines[1].Width;
                    this.OnHorizontalCursorPoistionChange();
                }
                else if (this._isChartLineY1)
                {
                    defaultGraph.GraphControl.PrimaryYAxis.StripLines[0].Start = yValue;

                    defaultGraph.GraphControl.PrimaryYAxis.StripLines[0].End = yValue + defaultGraph.GraphControl.PrimaryYAxis.StripLines[0].Width;
                    this.OnHorizontalCursorPoistionChange();
                }
                else if (this._isChartLineY2)
                {
                    defaultGraph.GraphControl.PrimaryYAxis.StripLines[1].Start = yValue;

                    defaultGraph.GraphControl.PrimaryYAxis.StripLines[1].End = yValue + defaultGraph.GraphControl.PrimaryYAxis.StripLines[1].Width;
                    this.OnHorizontalCursorPoistionChange();
                }
            }
        }

        /// <summary>
        /// Recomputes the single cursor readout. It picks the cursor time, then writes "name: value
        /// unit" into the legend item of each channel's cursor trace. When the cursor type is not
        /// single, it restores plain names and removes the time placeholder; RemoveCursor relies on
        /// that.
        /// </summary>
        private void OnCursorPoistionChange()
        {
            if (defaultGraph == null || defaultGraph.GraphControl == null || defaultGraph.GraphControl.PrimaryXAxis == null)
            {
                return;
            }

            double cursorX = 0;
            int traceNumber = 1;
            if (defaultGraph.GraphControl.PrimaryXAxis.StripLines != null && defaultGraph.GraphControl.PrimaryXAxis.StripLines.Count > 0 && this._cursorType == CursorType.SingleCursor)
            {
                ChartStripLine stripLine = null;
                foreach (ChartStripLine stripLine1 in defaultGraph.GraphControl.PrimaryXAxis.StripLines)
                {
                    if (!stripLine1.Text.Equals("PerformanceCursor"))
                    {
                        stripLine = stripLine1;
                    }
                }

                // A strip touching a visible edge reads the edge value; otherwise its midpoint is
                // used. A strip from 10 to 10.3 reads 10.15.
                if (stripLine != null && defaultGraph.GraphControl.PrimaryXAxis.VisibleRange.Max - stripLine.End == 0)
                {
                    cursorX = defaultGraph.GraphControl.PrimaryXAxis.VisibleRange.Max;
                }
                else if (stripLine != null && stripLine.Start - defaultGraph.GraphControl.PrimaryXAxis.VisibleRange.Min == 0)
                {
                    cursorX = defaultGraph.GraphControl.PrimaryXAxis.VisibleRange.Min;
                }
                else if (stripLine != null)
                {
                    cursorX = (stripLine.Start + stripLine.End) / 2;
                }
            }

            string formattedValue = this.GetFormatedLabel(cursorX);
            foreach (var channel in channels)
            {
                double graphValue = 0;
                string displayText = channel.Value.DisplayText;
                string units = channel.Value.Unit;
                bool showCursor = false;
                TraceGraphInfo traceInfo = null;
                // Each channel's cursor trace is the one flagged CursorActive. Failing that, it is
                // the trace with the smallest age below 3, the first one on ties, and that trace
                // is then flagged so later calls keep it.
                foreach (var trace in channel.Value.Traces)
                {
                    if (trace.Value.CursorActive)
                    {
                        traceInfo = trace.Value;
                        break;
                    }
                }

                if (traceInfo == null)
                {
                    int age = 3;
                    foreach (var trace in channel.Value.Traces)
                    {
                        if (trace.Value.Age < (TraceAge)age)
                        {
                            age = (int)trace.Value.Age;
                            traceInfo = trace.Value;
                        }
                    }

                    if (traceInfo != null)
                    {
                        traceInfo.CursorActive = true;
                    }
                }

                if (traceInfo != null)
                {
                    // traceNumber is the age plus one. It is shown as #n# in the legend while
                    // keep-trace is active.
                    traceNumber = (int)traceInfo.Age + 1;
                    // The value comes from linear interpolation between the neighboring samples;
                    // outside the data it is 0.
                    graphValue = this.GetValueOnXPosition(traceInfo.DataSeries, cursorX);
                    showCursor = traceInfo.CanConfigureCursor;
                }

                if (this._cursorType != CursorType.None && showCursor)
                {
                    string strGraphValue;

                    // Floating point arithmatic issue will result for this conversion
                    // So explicitly assign value as 0.
                    if (graphValue != 0 && graphValue < 0.00001 && graphValue > -0.00001)
                    {
                        // Tiny nonzero magnitudes under 1e-5 are printed in scientific form, so
                        // 0.0000042 gives "4.2E-006".
                        strGraphValue = graphValue.ToString("E1");
                    }
                    else
                    {
                        // Other values are rounded to five decimals with invariant culture, so
                        // 1.2345678 gives "1.23457".
                        double roundedValue = Math.Round(graphValue, 5);
                        strGraphValue = roundedValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    }

                    string value = string.Format("{0}: {1} {2}", displayText, strGraphValue, units);
                    if (this.isKeepTraceActive)
                    {
                        value = string.Format("{0}: #{1}# {2} {3}", displayText, traceNumber, strGraphValue, units);
                    }

                    // The legend item is matched by reference to the series' own LegendItem.
                    foreach (ChartLegendItem item in defaultGraph.GraphControl.Legends[0].Items)
                    {
                        if (traceInfo.DataSeries.LegendItem == item)
                        {
                            item.Text = value;
                            break;
                        }
                    }
                }
                else
                {
                    // Without a cursor, or when the trace does not allow cursors, the item text
                    // falls back to the channel's display name.
                    string value = string.Format("{0}", displayText);
                    foreach (ChartLegendItem item in defaultGraph.GraphControl.Legends[0].Items)
                    {
                        if (traceInfo != null && traceInfo.DataSeries.LegendItem == item)
                        {
                            item.Text = value;
                            break;
                        }
                    }
                }
            }

            if (this._cursorType == CursorType.SingleCursor)
            {
                // CustomItems[0] is the placeholder added by AddSingleCursor. It now shows the
                // formatted cursor time.
                defaultGraph.GraphControl.Legends[0].CustomItems[0].Text = "Time : " + formattedValue;
                if (defaultGraph.GraphControl.PrimaryXAxis.StripLines != null && defaultGraph.GraphControl.PrimaryXAxis.StripLines.Count > 0)
                {
                    ChartStripLine stripLine = null;
                    foreach (ChartStripLine stripLine1 in defaultGraph.GraphControl.PrimaryXAxis.StripLines)
                    {
                        if (!stripLine1.Text.Equals("PerformanceCursor"))
                        {
                            stripLine = stripLine1;
                        }
                    }

                    if (stripLine != null)
                    {
                        stripLine.Text = string.Empty;
                    }
                }
            }
            else
            {
                // Otherwise the placeholder is removed, and the legend is hidden again if the user
                // had not asked for it, undoing the legend that AddSingleCursor forced on.
                if (defaultGraph.GraphControl.Legends != null && defaultGraph.GraphControl.Legends.Count > 0)
                {
                    defaultGraph.GraphControl.Legends[0].CustomItems = null;
                }

                if (!this.LegendsVisible && defaultGraph.GraphControl.Legend != null)
                {
                    defaultGraph.GraphControl.Legend.Visible = false;
                }
            }
        }

        /// <summary>
        /// Vertical cursor readout: Δt is the distance between the two strip positions, and per
        /// channel Δy is the absolute difference of trace values there. Strips at 10.15 and 30.15
        /// over values 2 and 5 give Δt 20 and Δy 3.
        /// </summary>
        private void OnVerticalCursorPoistionChange()
        {
            if (defaultGraph == null || defaultGraph.GraphControl == null || defaultGraph.GraphControl.PrimaryXAxis == null)
            {
                return;
            }

            double actual = 0;
            double firstCursorX = 0;
            double secondCursorX = 0;
            int traceNumber = 1;
            if (defaultGraph.GraphControl.PrimaryXAxis.StripLines != null && defaultGraph.GraphControl.PrimaryXAxis.StripLines.Count > 0 && this._cursorType == CursorType.VerticaCursor)
            {
                List<ChartStripLine> lines = new List<ChartStripLine>();
                foreach (ChartStripLine stripLine in defaultGraph.GraphControl.PrimaryXAxis.StripLines)
                {
                    if (!stripLine.Text.Equals("PerformanceCursor"))
                    {
                        lines.Add(stripLine);
                    }
                }

                // Each strip reads a visible edge when it touches one, otherwise its midpoint.
                // This assumes two non-performance strips exist.
                if (defaultGraph.GraphControl.PrimaryXAxis.VisibleRange.Max - lines[0].End == 0)
                {
                    firstCursorX = defaultGraph.GraphControl.PrimaryXAxis.VisibleRange.Max;
                }
                else if (lines[0].Start - defaultGraph.GraphControl.PrimaryXAxis.VisibleRange.Min == 0)
                {
                    firstCursorX = defaultGraph.GraphControl.PrimaryXAxis.VisibleRange.Min;
                }
                else
                {
                    firstCursorX = (lines[0].Start + lines[0].End) / 2;
                }

                if (defaultGraph.GraphControl.PrimaryXAxis.VisibleRange.Max - lines[1].End == 0)
                {
                    secondCursorX = defaultGraph.GraphControl.PrimaryXAxis.VisibleRange.Max;
                }
                else if (lines[1].Start - defaultGraph.GraphControl.PrimaryXAxis.VisibleRange.Min == 0)
                {
                    secondCursorX = defaultGraph.GraphControl.PrimaryXAxis.VisibleRange.Min;
                }
                else
                {
                    secondCursorX = (lines[1].Start + lines[1].End) / 2;
                }

                actual = Math.Abs(secondCursorX - firstCursorX);
            }

            string formattedValue = this.GetFormatedLabel(actual);

            foreach (var channel in channels)
            {
                string deltaValue = string.Empty;
                string displayText = channel.Value.DisplayText;
                string units = channel.Value.Unit;
                bool showCursor = false;
                TraceGraphInfo traceInfo = null;
                foreach (var trace in channel.Value.Traces)
                {
                    if (trace.Value.CursorActive)
                    {
                        traceInfo = trace.Value;
                        break;
                    }
                }

                if (traceInfo == null)
                {
                    int age = 3;
                    foreach (var trace in channel.Value.Traces)
                    {
                        if (trace.Value.Age < (TraceAge)age)
                        {
                            age = (int)trace.Value.Age;
                            traceInfo = trace.Value;
                        }
                    }

                    if (traceInfo != null)
                    {
                        traceInfo.CursorActive = true;
                    }
                }

                if (traceInfo != null)
                {
                    double value1 = this.GetValueOnXPosition(traceInfo.DataSeries, firstCursorX);
                    double value2 = this.GetValueOnXPosition(traceInfo.DataSeries, secondCursorX);
                    traceNumber = (int)traceInfo.Age + 1;
                    double value = Math.Abs(value2 - value1);
                    if (value != 0 && value < 0.00001 && value > -0.00001)
                    {
                        // Same formatting as the single cursor: tiny nonzero values in E1 form,
                        // others rounded to five decimals.
                        deltaValue = value.ToString("E1");
                    }
                    else
                    {
                        double roundedValue = Math.Round(value, 5);
                        deltaValue = roundedValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    }

                    showCursor = traceInfo.CanConfigureCursor;
                }

                if (this._cursorType != CursorType.None && showCursor)
                {
                    string value = string.Format("{0}: Δy = {1} {2}", displayText, deltaValue, units);
                    if (this.isKeepTraceActive)
                    {
                        value = string.Format("{0}:#{1}# Δy = {2} {3}", displayText, traceNumber, deltaValue, units);
                    }

                    foreach (ChartLegendItem item in defaultGraph.GraphControl.Legends[0].Items)
                    {
                        if (traceInfo.DataSeries.LegendItem == item)
                        {
                            item.Text = value;
                            break;
                        }
                    }
                }
                else
                {
                    string value = string.Format("{0}", displayText);
                    foreach (ChartLegendItem item in defaultGraph.GraphControl.Legends[0].Items)
                    {
                        if (traceInfo != null && traceInfo.DataSeries.LegendItem == item)
                        {
                            item.Text = value;
                            break;
                        }
                    }
                }
            }

            if (this._cursorType == CursorType.VerticaCursor)
            {
                // The placeholder item shows Δt. Only the first non-performance strip has its text
                // cleared.
                defaultGraph.GraphControl.Legends[0].CustomItems[0].Text = "Δt = " + formattedValue;
                if (defaultGraph.GraphControl.PrimaryXAxis.StripLines != null && defaultGraph.GraphControl.PrimaryXAxis.StripLines.Count > 0)
                {
                    ChartStripLine stripLine = null;
                    foreach (ChartStripLine stripLine1 in defaultGraph.GraphControl.PrimaryXAxis.StripLines)
                    {
                        if (!stripLine1.Text.Equals("PerformanceCursor"))
                        {
                            stripLine = stripLine1;
                            break;
                        }
                    }

                    if (stripLine != null)
                    {
                        stripLine.Text = string.Empty;
                    }
                }
            }
            else
            {
                // For any other cursor type the placeholder is removed and a legend the user did
                // not ask for is hidden again.
                defaultGraph.GraphControl.Legends[0].CustomItems = null;
                if (!this.LegendsVisible)
                {
                    defaultGraph.GraphControl.Legend.Visible = false;
                }
            }
        }

        /// <summary>
        /// Horizontal cursor readout. Δt comes from the two X strips. Per channel, the shown Δy is
        /// either the difference of trace values at the X strips or the difference of the Y strips
        /// mapped into the trace's axis, depending on which strip is being dragged.
        /// </summary>
        private void OnHorizontalCursorPoistionChange()
        {
            if (defaultGraph == null || defaultGraph.GraphControl == null || defaultGraph.GraphControl.PrimaryXAxis == null || defaultGraph.GraphControl.PrimaryYAxis == null)
            {
                return;
            }

            double actual = 0;
            double firstCursorX = 0;
            double secondCursorX = 0;
            int traceNumber = 1;
            double yCursorValue1 = 0;
            double yCursorValue2 = 0;
            ChartAxis yAxis = defaultGraph.GraphControl.PrimaryYAxis;
            if (defaultGraph.GraphControl.PrimaryXAxis.StripLines != null && defaultGraph.GraphControl.PrimaryXAxis.StripLines.Count > 0 && this._cursorType == CursorType.HorizontalCursor)
            {
                List<ChartStripLine> lines = new List<ChartStripLine>();
                foreach (ChartStripLine stripLine in defaultGraph.GraphControl.PrimaryXAxis.StripLines)
                {
                    if (!stripLine.Text.Equals("PerformanceCursor"))
                    {
                        lines.Add(stripLine);
                    }
                }

                if (defaultGraph.GraphControl.PrimaryXAxis.VisibleRange.Max - lines[0].End == 0)
                {
                    firstCursorX = defaultGraph.GraphControl.PrimaryXAxis.VisibleRange.Max;
                }
                else if (lines[0].Start - defaultGraph.GraphControl.PrimaryXAxis.VisibleRange.Min == 0)
                {
                    firstCursorX = defaultGraph.GraphControl.PrimaryXAxis.VisibleRange.Min;
                }
                else
                {
                    firstCursorX = (lines[0].Start + lines[0].End) / 2;
                }

                if (defaultGraph.GraphControl.PrimaryXAxis.VisibleRange.Max - lines[1].End == 0)
                {
                    secondCursorX = defaultGraph.GraphControl.PrimaryXAxis.VisibleRange.Max;
                }
                else if (lines[1].Start - defaultGraph.GraphControl.PrimaryXAxis.VisibleRange.Min == 0)
                {
                    secondCursorX = defaultGraph.GraphControl.PrimaryXAxis.VisibleRange.Min;
                }
                else
                {
                    secondCursorX = (lines[1].Start + lines[1].End) / 2;
                }

                actual = Math.Abs(secondCursorX - firstCursorX);

                // Y strips follow the same edge-or-midpoint rule as the X strips, measured on the
                // primary Y axis.
                if (yAxis.VisibleRange.Max - yAxis.StripLines[0].End == 0)
                {
                    yCursorValue1 = yAxis.VisibleRange.Max;
                }
                else if (yAxis.StripLines[0].Start - yAxis.VisibleRange.Min == 0)
                {
                    yCursorValue1 = yAxis.VisibleRange.Min;
                }
                else
                {
                    yCursorValue1 = (yAxis.StripLines[0].Start + yAxis.StripLines[0].End) / 2;
                }

                if (yAxis.VisibleRange.Max - yAxis.StripLines[1].End == 0)
                {
                    yCursorValue2 = yAxis.VisibleRange.Max;
                }
                else if (yAxis.StripLines[1].Start - yAxis.VisibleRange.Min == 0)
                {
                    yCursorValue2 = yAxis.VisibleRange.Min;
                }
                else
                {
                    yCursorValue2 = (yAxis.StripLines[1].Start + yAxis.StripLines[1].End) / 2;
                }
            }

            string formattedValue = this.GetFormatedLabel(actual);

            foreach (var channel in channels)
            {
                double value = 0;
                string deltaValue = string.Empty;
                string displayText = channel.Value.DisplayText;
                string units = channel.Value.Unit;
                bool showCursor = false;
                TraceGraphInfo traceInfo = null;
                foreach (var trace in channel.Value.Traces)
                {
                    if (trace.Value.CursorActive)
                    {
                        traceInfo = trace.Value;
                        break;
                    }
                }

                if (traceInfo == null)
                {
                    int age = 3;
                    foreach (var trace in channel.Value.Traces)
                    {
                        if (trace.Value.Age < (TraceAge)age)
                        {
                            age = (int)trace.Value.Age;
                            traceInfo = trace.Value;
                        }
                    }

                    if (traceInfo != null)
                    {
                        traceInfo.CursorActive = true;
                    }
                }

                if (traceInfo != null)
                {
                    double value1 = this.GetValueOnXPosition(traceInfo.DataSeries, firstCursorX);
                    double value2 = this.GetValueOnXPosition(traceInfo.DataSeries, secondCursorX);
                    traceNumber = (int)traceInfo.Age + 1;
                    // Y strip positions are on the primary axis, so each one is mapped into the
                    // trace's own Y axis before subtracting.
                    double yValue1 = this.GetYValueInRelationToPrimaryYValue(yCursorValue1, traceInfo.DataSeries);
                    double deltaY = Math.Abs(this.GetYValueInRelationToPrimaryYValue(yCursorValue2, traceInfo.DataSeries) - yValue1);
                    double deltaX = Math.Abs(value2 - value1);
                    // The shown value depends on which strip is dragged. With no drag in progress
                    // neither branch runs, and the value stays 0.
                    if (this._isChartLine1 || this._isChartLine2)
                    {
                        value = deltaX;
                    }
                    else if (this._isChartLineY1 || this._isChartLineY2)
                    {
                        value = deltaY;
                    }

                    if (value != 0 && value < 0.00001 && value > -0.00001)
                    {
                        deltaValue = value.ToString("E1");
                    }
                    else
                    {
                        double roundedValue = Math.Round(value, 5);
                        deltaValue = roundedValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    }

                    showCursor = traceInfo.CanConfigureCursor;
                }

                if (this._cursorType != CursorType.None && showCursor)
                {
                    string legendText = string.Format("{0}: Δy = {1} {2}", displayText, deltaValue, units);
                    if (this.isKeepTraceActive)
                    {
                        legendText = string.Format("{0}:#{1}# Δy = {2} {3}", displayText, traceNumber, deltaValue, units);
                    }

                    foreach (ChartLegendItem item in defaultGraph.GraphControl.Legends[0].Items)
                    {
                        if (traceInfo != null && traceInfo.DataSeries.LegendItem == item)
                        {
                            item.Text = legendText;
                            break;
                        }
                    }
                }
                else
                {
                    string legendText = string.Format("{0}", displayText);
                    foreach (ChartLegendItem item in defaultGraph.GraphControl.Legends[0].Items)
                    {
                        if (traceInfo != null && traceInfo.DataSeries.LegendItem == item)
                        {
                            item.Text = legendText;
                            break;
                        }
                    }
                }
            }

            if (this._cursorType == CursorType.HorizontalCursor)
            {
                ChartStripLine cursorStripLine = null;
                foreach (ChartStripLine stripLine in defaultGraph.GraphControl.PrimaryXAxis.StripLines)
                {
                    if (!stripLine.Text.Equals("PerformanceCursor"))
                    {
                        cursorStripLine = stripLine;
                        break;
                    }
                }

                // The placeholder item shows Δt, and the first cursor strip's text is cleared.
                defaultGraph.GraphControl.Legends[0].CustomItems[0].Text = "Δt = " + formattedValue;
                if (cursorStripLine != null)
                {
                    cursorStripLine.Text = string.Empty;
                }
            }
            else
            {
                defaultGraph.GraphControl.Legends[0].CustomItems = null;
                if (!this.LegendsVisible)
                {
                    defaultGraph.GraphControl.Legend.Visible = false;
                }
            }
        }

        /// <summary>
        /// Y Value based on graph factor.
        /// </summary>
        /// <param name="primaryYValue">Primary Y value</param>
        /// <param name="series">Series value</param>
        /// <returns>Returns Y Value</returns>
        private double GetYValueInRelationToPrimaryYValue(double primaryYValue, ChartSeries series)
        {
            // Maps a value on the primary Y axis to the same relative height on the series' axis.
            // With primary 0 to 10, the value 2.5 is a factor of 0.25; on a series axis from -100
            // to 100 that gives -100 + 0.25 * 200 = -50.
            double primaryYaxisMin = this.defaultGraph.GraphControl.PrimaryYAxis.ZoomedRange.Min;
            double primaryYaxisRange = this.defaultGraph.GraphControl.PrimaryYAxis.ZoomedRange.Delta;
            double graphfactor = Math.Abs(primaryYValue - primaryYaxisMin) / primaryYaxisRange;
            double yValue = series.ActualYAxis.ZoomedRange.Min + (graphfactor * series.ActualYAxis.ZoomedRange.Delta);
            return yValue;
        }

        private double GetValueOnXPosition(ChartSeries actSeries, double xPos)
        {
            // The offset is 0, so the trace is taken to start at X = 0 with evenly spaced samples.
            double offSetDuration = 0;
            double harwareRatePerMSec = 0;
            int noOfPoints = 0;
            if (actSeries != null)
            {
                noOfPoints = actSeries.Points.Count;
                if (noOfPoints > 1)
                {
                    // The spacing of the first two points is used as the sample step. With fewer
                    // than two points the step stays 0 and the result is 0.
                    harwareRatePerMSec = actSeries.Points[1].X - actSeries.Points[0].X;
                }
            }

            int upperIndex;
            int lowerIndex;
            double ratio;
            double yValue = 0;

            if (this.GetNearestIndexesOfXValue(xPos, out lowerIndex, out upperIndex, out ratio, harwareRatePerMSec, offSetDuration, noOfPoints))
            {
                double lowerPoint = actSeries.Points[lowerIndex].YValues[0];
                double upperPoint = actSeries.Points[upperIndex].YValues[0];
                // Linear interpolation: lower value 4, upper value 6 and ratio 0.25 give 4 + 0.25
                // * 2 = 4.5.
                yValue = lowerPoint + (ratio * (upperPoint - lowerPoint));
            }

            return yValue;
        }

        /// <summary>
        /// Turns an X value into the sample indexes around it, using (x + delay) / step. x 12.5
        /// with step 5 gives 2.5, so lower index 2, upper index 3 and ratio 0.5. It returns false
        /// with all outputs 0 when the step or point count is 0, or when the upper index would fall
        /// at or past the last point.
        /// </summary>
        private bool GetNearestIndexesOfXValue(double xValue, out int lowerIndex, out int upperIndex, out double ratio, double samplingRate, double triggerDelay, int noOfPoints)
        {
            lowerIndex = 0;
            upperIndex = 0;
            ratio = 0;

            if (samplingRate == 0 || noOfPoints == 0)
            {
                return false;
            }

            double actualPoint = (xValue + triggerDelay) / samplingRate;
            int floorValue = (int)actualPoint;

            lowerIndex = floorValue;
            upperIndex = floorValue + 1;
            ratio = actualPoint - floorValue;

            if (upperIndex < noOfPoints)
            {
                return true;
            }

            lowerIndex = 0;
            upperIndex = 0;
            ratio = 0;
            return false;
        }

        /// <summary>
        /// Shows the data points of the selected channel.
        /// </summary>
        /// <param name="show">Show cursor polarity</param>
        public void ShowCursors(bool show)
        {
            // Acts only when some trace is selected and allows cursors. ShowCursors is stored so
            // layout rebuilds restore the cursors. Calling it with true twice adds a second pair.
            TraceGraphInfo traceInfo = null;
            ChannelGraphInfo chInfo = null;
            if (this.GetChannelAndTraceSelected(out traceInfo, out chInfo) && traceInfo.CanConfigureCursor)
            {
                GraphControl control = null;
                if (this.AllowMultiview)
                {
                    control = this.graphControlsList[chInfo.Id].GraphControl;
                }
                else
                {
                    control = this.defaultGraph.GraphControl;
                }

                traceInfo.ShowCursors = show;
                this.ConfigureCursors(control, traceInfo.Series, show);
            }
        }

        /// <summary>
        /// Adding creates two interactive cursors in the series' interior color, the second one set
        /// to move horizontally. Removing deletes every interactive cursor bound to the series,
        /// collected first so the collection is not changed while being enumerated.
        /// </summary>
        private void ConfigureCursors(GraphControl graphControl, ChartSeries chartSeries, bool isAddCursor)
        {
            Color myColor = chartSeries.Style.Interior.BackColor;
            if (isAddCursor)
            {
                ChartInteractiveCursor intCurs = new ChartInteractiveCursor(chartSeries, myColor);
                graphControl.ChartArea.InteractiveCursors.Add(intCurs);
                ChartInteractiveCursor intCursor = new ChartInteractiveCursor(chartSeries, myColor);
                graphControl.ChartArea.InteractiveCursors.Add(intCursor);
                intCursor.HorizontalMove(true);
            }
            else
            {
                List<ChartInteractiveCursor> removableCursors = new List<ChartInteractiveCursor>();
                foreach (ChartInteractiveCursor intCursor in graphControl.ChartArea.InteractiveCursors)
                {
                    if (intCursor.Series == chartSeries)
                    {
                        removableCursors.Add(intCursor);
                    }
                }

                foreach (ChartInteractiveCursor intCursor in removableCursors)
                {
                    graphControl.ChartArea.InteractiveCursors.Remove(intCursor);
                }

                removableCursors.Clear();
            }
        }

        #region Apply Zooming

        /// <summary>
        /// Method to zoom area.
        /// </summary>
        public void ZoomArea()
        {
            // Drag zooming follows ZoomAreaChecked, which the host sets before calling. While it
            // is on, pan, keyboard zooming and the cursor tools are disabled.
            this.Enable("ZoomArea", !this.AllowMultiview);
            defaultGraph.GraphControl.EnableXZooming = ZoomAreaChecked;
            defaultGraph.GraphControl.EnableYZooming = ZoomAreaChecked;

            this.Enable("Pan", !ZoomAreaChecked);
            this.Enable("KeyBoardZooming", !ZoomAreaChecked);
            this.Enable("SingleCursor", !ZoomAreaChecked);
            this.Enable("VerticalCursor", !ZoomAreaChecked);
            this.Enable("HorizontalCursor", !ZoomAreaChecked);
        }

        /// <summary>
        /// Method to zoom out an area.
        /// </summary>
        public void ZoomOut()
        {
            // Multiview zooms out each graph and syncs the shared scroll bar from the last graph
            // enumerated. The single view zooms the default graph and then resizes the cursor
            // strips for the new scale.
            if (this.AllowMultiview && this.graphControlsList.Count > 0)
            {
                GraphControl control = null;
                foreach (var channelControl in this.graphControlsList)
                {
                    control = channelControl.Value.GraphControl;
                    this.ExcuteChartCommand(channelControl.Value.GraphControl, ChartCommands.ZoomOut);
                }

                this.ManageHorizantalScroll(control);
            }
            else
            {
                this.ExcuteChartCommand(defaultGraph.GraphControl, ChartCommands.ZoomOut);
                this.SetCursorOnRangeChange(true);
            }
        }

        /// <summary>
        /// Zooms out along X only, for the scroll bar's zoom button. Y zooming is turned off just
        /// for the command, and both flags then go back to ZoomAreaChecked.
        /// </summary>
        private void ZoomOutHorizantal()
        {
            if (this.AllowMultiview && this.graphControlsList.Count > 0)
            {
                GraphControl control = null;
                foreach (var channelControl in this.graphControlsList)
                {
                    control = channelControl.Value.GraphControl;
                    channelControl.Value.GraphControl.EnableYZooming = false;
                    channelControl.Value.GraphControl.EnableXZooming = true;
                    ChartCommands.ZoomOut.Execute(channelControl.Value.GraphControl, COMMAND_PARAMETER);
                    channelControl.Value.GraphControl.EnableXZooming = ZoomAreaChecked;
                    channelControl.Value.GraphControl.EnableYZooming = ZoomAreaChecked;
                }

                this.ManageHorizantalScroll(control);
            }
            else
            {
                defaultGraph.GraphControl.EnableYZooming = false;
                defaultGraph.GraphControl.EnableXZooming = true;
                ChartCommands.ZoomOut.Execute(defaultGraph.GraphControl, COMMAND_PARAMETER);
                defaultGraph.GraphControl.EnableXZooming = ZoomAreaChecked;
                defaultGraph.GraphControl.EnableYZooming = ZoomAreaChecked;
            }
        }

        /// <summary>
        /// Performs zoom ing.
        /// </summary>
        public void ZoomIn()
        {
            // Zooms in on both axes, in each stacked graph or in the default graph. Only multiview
            // syncs the shared scroll bar here.
            if (this.AllowMultiview && this.graphControlsList.Count > 0)
            {
                GraphControl control = null;
                foreach (var channelControl in this.graphControlsList)
                {
                    control = channelControl.Value.GraphControl;
                    this.ExcuteChartCommand(channelControl.Value.GraphControl, ChartCommands.ZoomIn);
                }

                this.ManageHorizantalScroll(control);
            }
            else
            {
                this.ExcuteChartCommand(defaultGraph.GraphControl, ChartCommands.ZoomIn);
            }
        }

        /// <summary>
        /// Does zoom in for X axis.
        /// </summary>
        public void ZoomXAxisIn()
        {
            // Zooms in along X only. Multiview syncs the scroll bar; the single view resizes the
            // cursor strips instead.
            if (this.AllowMultiview && this.graphControlsList.Count > 0)
            {
                GraphControl control = null;
                foreach (var channelControl in this.graphControlsList)
                {
                    control = channelControl.Value.GraphControl;
                    this.ExcuteChartXAxisCommand(channelControl.Value.GraphControl, ChartCommands.ZoomIn);
                }

                this.ManageHorizantalScroll(control);
            }
            else
            {
                this.ExcuteChartXAxisCommand(defaultGraph.GraphControl, ChartCommands.ZoomIn);
                this.SetCursorOnRangeChange(false);
            }
        }

        /// <summary>
        /// Enable the keyboard zooming option.
        /// </summary>
        /// <param name="enable">Enable polarity</param>
        public void EnableKeyBoardZooming(bool enable)
        {
            // On: zooming is enabled on both axes, with Up and Down to zoom and Escape to cancel.
            // Off: the keys become Add and Subtract; multiview also turns zooming off, while the
            // single view leaves it on.
            if (enable)
            {
                if (this.AllowMultiview && this.graphControlsList.Count > 0)
                {
                    GraphControl control = null;
                    foreach (var channelControl in this.graphControlsList)
                    {
                        control = channelControl.Value.GraphControl;
                        control.EnableXZooming = true;
                        control.EnableYZooming = true;
                        control.ZoomIn = Keys.Up;
                        control.ZoomOut = Keys.Down;
                        control.ZoomCancel = Keys.Escape;
                    }

                    this.ManageHorizantalScroll(control);
                }
                else
                {
                    defaultGraph.GraphControl.EnableXZooming = true;
                    defaultGraph.GraphControl.EnableYZooming = true;
                    defaultGraph.GraphControl.ZoomIn = Keys.Up;
                    defaultGraph.GraphControl.ZoomOut = Keys.Down;
                    defaultGraph.GraphControl.ZoomCancel = Keys.Escape;
                }
            }
            else
            {
                if (this.AllowMultiview && this.graphControlsList.Count > 0)
                {
                    GraphControl control = null;
                    foreach (KeyValuePair<string, GraphControlContainer> item in graphControlsList)
                    {
                        control = item.Value.GraphControl;
                        control.EnableXZooming = false;
                        control.EnableYZooming = false;
                        control.ZoomIn = Keys.Add;
                        control.ZoomOut = Keys.Subtract;
                        control.ZoomCancel = Keys.Escape;
                    }

                    this.ManageHorizantalScroll(control);
                }
                else
                {
                    defaultGraph.GraphControl.EnableXZooming = true;
                    defaultGraph.GraphControl.EnableYZooming = true;
                    defaultGraph.GraphControl.ZoomIn = Keys.Add;
                    defaultGraph.GraphControl.ZoomOut = Keys.Subtract;
                    defaultGraph.GraphControl.ZoomCancel = Keys.Escape;
                }
            }

            this.Enable("ZoomArea", !enable);
            this.Enable("SingleCursor", !enable);
            this.Enable("VerticalCursor", !enable);
            this.Enable("HorizontalCursor", !enable);
        }

        /// <summary>
        /// Gets or sets a value indicating whether keyboard zooming needs to be performed.
        /// </summary>
        public bool KeyBoardZoomingChecked
        {
            get
            {
                return this._keyBoardZoomingChecked;
            }

            set
            {
                this._keyBoardZoomingChecked = value;
            }
        }

        /// <summary>
        /// Shows the shared scroll bar only while the X axis is zoomed in. A ZoomFactor of 0.25
        /// gives 1 / 0.25 = 4 &gt; 1, so the bar appears with the axis scroll bar's limits, page
        /// size and position copied.
        /// </summary>
        private void ManageHorizantalScroll(GraphControl control)
        {
            if (control == null)
            {
                return;
            }

            ChartAxis xAxis = control.PrimaryXAxis;

            if ((1 / xAxis.ZoomFactor) <= 1)
            {
                this.horizontalScroll.Visible = false;
                return;
            }

            this.horizontalScroll.Visible = true;
            this.horizontalScroll.Minimum = 0;
            this.horizontalScroll.Maximum = xAxis.ScrollBar.Maximum;
            this.horizontalScroll.LargeChange = xAxis.ScrollBar.LargeChange;
            this.horizontalScroll.SmallChange = xAxis.ScrollBar.SmallChange;
            this.horizontalScroll.Value = xAxis.ScrollBar.Value;
        }

        /// <summary>
        /// Same as ManageHorizantalScroll, except the bar is parked at Maximum, the right end of
        /// the data.
        /// </summary>
        private void ManageXAxisScroll(GraphControl control)
        {
            if (control == null)
            {
                return;
            }

            ChartAxis xAxis = control.PrimaryXAxis;

            if ((1 / xAxis.ZoomFactor) <= 1)
            {
                this.horizontalScroll.Visible = false;
                return;
            }

            this.horizontalScroll.Visible = true;
            this.horizontalScroll.Minimum = 0;
            this.horizontalScroll.Maximum = xAxis.ScrollBar.Maximum;
            this.horizontalScroll.LargeChange = xAxis.ScrollBar.LargeChange;
            this.horizontalScroll.SmallChange = xAxis.ScrollBar.SmallChange;
            this.horizontalScroll.Value = this.horizontalScroll.Maximum;
        }

        /// <summary>
        /// Used in pairs around a chart command: true turns on zooming on both axes, and false puts
        /// both flags back to ZoomAreaChecked.
        /// </summary>
        private void ManageAxisZooming(GraphControl graphControl, bool enable)
        {
            if (graphControl != null)
            {
                if (enable)
                {
                    graphControl.EnableXZooming = enable;
                    graphControl.EnableYZooming = enable;
                }
                else
                {
                    graphControl.EnableXZooming = enable || ZoomAreaChecked;
                    graphControl.EnableYZooming = enable || ZoomAreaChecked;
                }
            }
        }

        /// <summary>
        /// X-only version: true enables X zooming, sets MinZoomFactorX to 0.1 and disables Y
        /// zooming. false restores X to ZoomAreaChecked and keeps Y off. MinZoomFactorX stays at
        /// 0.1 afterwards.
        /// </summary>
        private void ManageXAxisZooming(GraphControl graphControl, bool enable)
        {
            if (graphControl != null)
            {
                if (enable)
                {
                    graphControl.EnableXZooming = enable;
                    graphControl.MinZoomFactorX = 0.1;
                    graphControl.EnableYZooming = false;
                }
                else
                {
                    graphControl.EnableXZooming = enable || ZoomAreaChecked;
                    graphControl.EnableYZooming = false;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether zoom area is active.
        /// </summary>
        public bool ZoomAreaChecked
        {
            get
            {
                return this._zoomAreaChecked;
            }

            set
            {
                // The value is pushed to every stacked graph in multiview, or to the default graph
                // in the single view.
                this._zoomAreaChecked = value;
                if (this.AllowMultiview)
                {
                    foreach (var item in this.graphControlsList)
                    {
                        item.Value.ZoomAreaChecked = this._zoomAreaChecked;
                    }
                }
                else
                {
                    this.defaultGraph.ZoomAreaChecked = this._zoomAreaChecked;
                }
            }
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Handles Zoomed from either primary axis. Multiview evaluates only the first graph with a
        /// GraphControl to decide the zoom-dependent tools.
        /// </summary>
        private void PrimaryAxis_Zoomed(object sender, EventArgs e)
        {
            if (this.AllowMultiview)
            {
                if (this.graphControlsList.Count > 0)
                {
                    foreach (var item in this.graphControlsList)
                    {
                        GraphControl graphControl = item.Value.GraphControl;
                        if (graphControl != null)
                        {
                            this.ActivateZoomButton(graphControl.PrimaryXAxis, graphControl.PrimaryYAxis);
                            break;
                        }
                    }
                }
            }
            else
            {
                if (defaultGraph != null)
                {
                    ChartAxis xAxis = defaultGraph.GraphControl.PrimaryXAxis;
                    ChartAxis yAxis = defaultGraph.GraphControl.PrimaryYAxis;
                    this.ActivateZoomButton(xAxis, yAxis);
                }
            }
        }

        /// <summary>
        /// Single view only: sizes the shared scroll bar from the zoom. With ZoomFactor 0.25,
        /// ScrollPrecision 100 and 10 intervals, Maximum is round(100 * 4 * 10) = 4000, LargeChange
        /// 1000 and SmallChange 100. The zoom position is treated as a fraction of Maximum, so 0.5
        /// gives 2000.
        /// </summary>
        private void PrimaryXAxis_Zoomed(object sender, EventArgs e)
        {
            ChartAxis xAxis = sender as ChartAxis;
            if (xAxis != null)
            {
                if (!this.AllowMultiview || this.graphControlsList.Count <= 0)
                {
                    MinMaxInfo currentZoomRange = xAxis.ZoomedRange;
                    double zoomFactor = 1 / xAxis.ZoomFactor;
                    double zoomPosition = xAxis.GetScrollBarValueFromZoomPosition();
                    if (zoomFactor <= 1)
                    {
                        this.horizontalScroll.Visible = false;
                        return;
                    }

                    this.horizontalScroll.Visible = true;
                    this.horizontalScroll.Minimum = 0;
                    this.horizontalScroll.Maximum = (int)Math.Round(this.defaultGraph.GraphControl.ScrollPrecision * zoomFactor * currentZoomRange.NumberOfIntervals);
                    this.horizontalScroll.LargeChange = currentZoomRange.NumberOfIntervals * this.defaultGraph.GraphControl.ScrollPrecision;
                    this.horizontalScroll.SmallChange = this.defaultGraph.GraphControl.ScrollPrecision;
                    int value = (int)Math.Max(0, Math.Round(this.horizontalScroll.Maximum * zoomPosition));
                    this.horizontalScroll.Value = value;
                }
            }
        }

        /// <summary>
        /// The scroll value becomes a zoom position fraction, so 2000 of 4000 gives 0.5; in
        /// multiview every graph gets the same position. This is skipped while the chart reports a
        /// zoom transaction, so values set by the zoom handlers are not written back mid-zoom.
        /// </summary>
        private void horizontalScroll_ValueChanged(object sender, ChartScrollBarValueChangedEventArgs args)
        {
            if (this.AllowMultiview)
            {
                foreach (var item in this.graphControlsList)
                {
                    if (!item.Value.GraphControl.InZoomTransaction)
                    {
                        double zoomPos = (double)this.horizontalScroll.Value / this.horizontalScroll.Maximum;
                        item.Value.GraphControl.PrimaryXAxis.ZoomPosition = zoomPos;
                    }
                }
            }
            else
            {
                if (!this.defaultGraph.GraphControl.InZoomTransaction)
                {
                    double zoomPos = (double)this.horizontalScroll.Value / this.horizontalScroll.Maximum;
                    this.defaultGraph.GraphControl.PrimaryXAxis.ZoomPosition = zoomPos;
                }
            }
        }

        /// <summary>
        /// The scroll bar's zoom button zooms out along X only.
        /// </summary>
        private void horizontalScroll_ZoomButtonClicked(object sender, ChartScrollBarZoomButtonClickedEventArgs args)
        {
            this.ZoomOutHorizantal();
        }

        #endregion

        /// <summary>
        /// Activate zoom button based on events.
        /// </summary>
        /// <param name="xAxis">X axis value.</param>
        /// <param name="yAxis">Y axis value.</param>
        private void ActivateZoomButton(ChartAxis xAxis, ChartAxis yAxis)
        {
            // An axis counts as zoomed when its factor is below 1. ZoomOut, AutoScale and
            // AutoYScale are enabled only while either axis is zoomed.
            this.zoomed = xAxis.ZoomFactor < 1 || yAxis.ZoomFactor < 1;
            this.Enable("AutoScale", this.zoomed);
            this.Enable("AutoYScale", this.zoomed);
            this.Enable("ZoomOut", this.zoomed);
        }

        /// <summary>
        /// Zooming is switched on only while the command runs. Afterwards the flags fall back to
        /// ZoomAreaChecked, so drag zooming stays tied to that tool.
        /// </summary>
        private void ExcuteChartCommand(GraphControl control, ChartCommand command)
        {
            this.ManageAxisZooming(control, true);
            if (command != null && control != null)
            {
                command.Execute(control, COMMAND_PARAMETER);
            }

            this.ManageAxisZooming(control, false);
        }

        /// <summary>
        /// X-only version of ExcuteChartCommand, using ManageXAxisZooming around the command.
        /// </summary>
        private void ExcuteChartXAxisCommand(GraphControl control, ChartCommand command)
        {
            this.ManageXAxisZooming(control, true);
            if (command != null && control != null)
            {
                command.Execute(control, COMMAND_PARAMETER);
            }

            this.ManageXAxisZooming(control, false);
        }

        /// <summary>
        /// Copies to clip board trace image.
        /// </summary>
        public void CopyToClipboardTraceImage()
        {
            // Multiview stacks the graph images vertically in reverse enumeration order. The width
            // comes from the last image and the height is the sum of all heights, so three 900 by
            // 150 images make a 900 by 450 bitmap.
            if (this.AllowMultiview)
            {
                List<Bitmap> images = new List<Bitmap>();
                foreach (var channel in this.graphControlsList)
                {
                    images.Add(channel.Value.GraphControl.SaveImage());
                }

                Bitmap[] bmpArray = images.ToArray();
                Array.Reverse(bmpArray);
                images = new List<Bitmap>(bmpArray);

                int height = 0;
                int width = 0;
                foreach (Bitmap image in images)
                {
                    width = image.Width;
                    height += image.Height;
                }

                using (Bitmap bitmap = new Bitmap(width, height))
                {
                    using (Graphics g = Graphics.FromImage(bitmap))
                    {
                        g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                        int position = 0;
                        foreach (Bitmap image in images)
                        {
                            g.DrawImage(image, new Rectangle(0, position, image.Width, image.Height), new Rectangle(0, 0, image.Width, image.Height), GraphicsUnit.Pixel);
                            position = position + image.Height;
                        }

                        g.Save();
                    }

                    Clipboard.SetImage(bitmap);
                }
            }
            else
            {
                // The single view copies the default graph's image straight to the clipboard.
                using (Bitmap bmp = this.defaultGraph.GraphControl.SaveImage())
                {
                    Clipboard.SetImage(bmp);
                    bmp.Dispose();
                }
            }
        }

        /// <summary>
        /// Save trace image.
        /// </summary>
        /// <param name="fileName">File name as parameter</param>
        /// <param name="imgFormat">Image format as parameter</param>
        public void SaveTraceImage(string fileName, System.Drawing.Imaging.ImageFormat imgFormat)
        {
            // Builds the same stacked image as CopyToClipboardTraceImage, writes it to fileName in
            // the chosen format, and then puts the file's contents on the clipboard.
            if (this.AllowMultiview)
            {
                List<Bitmap> images = new List<Bitmap>();
                foreach (var channel in this.graphControlsList)
                {
                    images.Add(channel.Value.GraphControl.SaveImage());
                }

                Bitmap[] bmpArray = images.ToArray();
                Array.Reverse(bmpArray);
                images = new List<Bitmap>(bmpArray);

                int height = 0;
                int width = 0;
                foreach (Bitmap image in images)
                {
                    width = image.Width;
                    height += image.Height;
                }

                using (Bitmap bitmap = new Bitmap(width, height))
                {
                    using (Graphics g = Graphics.FromImage(bitmap))
                    {
                        g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                        int position = 0;
                        foreach (Bitmap image in images)
                        {
                            g.DrawImage(image, new Rectangle(0, position, image.Width, image.Height), new Rectangle(0, 0, image.Width, image.Height), GraphicsUnit.Pixel);
                            position = position + image.Height;
                        }

                        g.Save();
                    }

                    bitmap.Save(fileName, imgFormat);
                    // The image is read back from the written file before it goes on the
                    // clipboard; the using block disposes the loaded image afterwards.
                    using (Image savedImage = Bitmap.FromFile(fileName))
                    {
                        Clipboard.SetImage(savedImage);
                    }
                }
            }
            else
            {
                // The single view saves through the graph's own SaveImage(fileName) and copies a
                // fresh image to the clipboard.
                this.defaultGraph.GraphControl.SaveImage(fileName);
                Clipboard.SetImage(this.defaultGraph.GraphControl.SaveImage());
            }
        }

        /// <summary>
        /// Group Y Axis as units.
        /// </summary>
        /// <param name="value">Group value</param>
        public void GroupYAxisAsUnits(bool value)
        {
            // Stores the grouping state and lets the default graph group the channels' Y axes,
            // inside one update.
            defaultGraph.GraphControl.BeginUpdate();
            this.YAxisGroupingChecked = value;
            defaultGraph.GraphControl.GroupYAxis(channels, value);
            defaultGraph.GraphControl.EndUpdate();
        }

        /// <summary>
        /// Scale Y Axis side by side.
        /// </summary>
        /// <param name="value">Value of Y axis and scale.</param>
        public void AutoScaleYAxisSidebySide(bool value)
        {
            // Both paths rescale the Y axes from the data; true also lays the axes out side by
            // side.
            if (defaultGraph != null && defaultGraph.GraphControl != null)
            {
                defaultGraph.GraphControl.BeginUpdate();
                if (value)
                {
                    AutoUpdateYAxis();
                    defaultGraph.GraphControl.ScaleYAxisSidebySide();
                }
                else
                {
                    AutoUpdateYAxis();
                }

                defaultGraph.GraphControl.EndUpdate();
            }
        }

        /// <summary>
        /// Gives each channel a buffered nice Y range built from the limits of its
        /// cursor-configurable traces. valueSet is reset after each channel, so the next channel's
        /// first qualifying trace starts fresh limits.
        /// </summary>
        private void AutoUpdateYAxis()
        {
            double maximumValue = 0;
            double minimumValue = 0;
            bool valueSet = false;
            if (this.AllowMultiview && this.graphControlsList.Count > 0)
            {
                foreach (var graphControl in this.graphControlsList)
                {
                    foreach (var channel in this.channels.Values)
                    {
                        // In multiview each graph is matched to its channel by key, and only that
                        // graph is rescaled.
                        if (channel.Id.Equals(graphControl.Key))
                        {
                            foreach (KeyValuePair<string, TraceGraphInfo> traceInfo in channel.Traces)
                            {
                                if (traceInfo.Value.CanConfigureCursor)
                                {
                                    if (!valueSet)
                                    {
                                        maximumValue = traceInfo.Value.YMax;
                                        minimumValue = traceInfo.Value.YMin;
                                        valueSet = true;
                                    }
                                    else
                                    {
                                        if (maximumValue < traceInfo.Value.YMax)
                                        {
                                            maximumValue = traceInfo.Value.YMax;
                                        }

                                        if (minimumValue > traceInfo.Value.YMin)
                                        {
                                            minimumValue = traceInfo.Value.YMin;
                                        }
                                    }
                                }
                            }

                            MinMaxInfo niceRange = this.GetYAxisNiceRange(maximumValue, minimumValue, true);
                            if (graphControl.Value != null && graphControl.Value.GraphControl != null)
                            {
                                graphControl.Value.GraphControl.ScaleYAxis(channel, niceRange);
                            }

                            valueSet = false;
                            break;
                        }
                    }
                }
            }
            else
            {
                if (this.channels != null)
                {
                    foreach (var channel in this.channels.Values)
                    {
                        foreach (KeyValuePair<string, TraceGraphInfo> traceInfo in channel.Traces)
                        {
                            if (traceInfo.Value.CanConfigureCursor)
                            {
                                if (!valueSet)
                                {
                                    maximumValue = traceInfo.Value.YMax;
                                    minimumValue = traceInfo.Value.YMin;
                                    valueSet = true;
                                }
                                else
                                {
                                    if (maximumValue < traceInfo.Value.YMax)
                                    {
                                        maximumValue = traceInfo.Value.YMax;
                                    }

                                    if (minimumValue > traceInfo.Value.YMin)
                                    {
                                        minimumValue = traceInfo.Value.YMin;
                                    }
                                }
                            }
                        }

                        MinMaxInfo niceRange = this.GetYAxisNiceRange(maximumValue, minimumValue, true);
                        defaultGraph.GraphControl.ScaleYAxis(channel, niceRange);
                        valueSet = false;
                    }
                }
            }
        }

        /// <summary>
        /// Auto scale trace with multiple channels.
        /// </summary>
        public void AutoScale()
        {
            // Resets zoom and sets the X axis to a nice range around the data, or around the
            // configured limits when there is no data. Multiview syncs the scroll bar; the single
            // view resizes the cursor strips.
            if (this.AllowMultiview && this.graphControlsList.Count > 0)
            {
                GraphControl control = null;
                foreach (var channelControl in this.graphControlsList)
                {
                    this.ExcuteChartCommand(channelControl.Value.GraphControl, ChartCommands.ResetZooming);
                    channelControl.Value.GraphControl.PrimaryXAxis.Range = this.GetXAxisNiceRange();
                    control = channelControl.Value.GraphControl;
                }

                this.ManageHorizantalScroll(control);
            }
            else
            {
                this.ExcuteChartCommand(defaultGraph.GraphControl, ChartCommands.ResetZooming);
                defaultGraph.GraphControl.PrimaryXAxis.Range = this.GetXAxisNiceRange();
                this.SetCursorOnRangeChange(true);
            }

            // After autoscaling, the AutoScale tool stays enabled only while Idle.
            this.Enable("AutoScale", this.ScopesStatusManagement == ScopeStates.Idle);
        }

        /// <summary>
        /// Method to automatically scale the graph based on Yaxis.
        /// </summary>
        public void AutoScaleChartArea()
        {
            // Y auto adjust is unchecked, then X and Y are both rescaled. AutoScaleApplied is
            // raised with null event arguments.
            this.Checked("YAxisAutoAdjust", false);
            this.AutoScale();
            this.AutoUpdateYAxis();
            if (AutoScaleApplied != null)
            {
                AutoScaleApplied(this, null);
            }
        }

        /// <summary>
        /// Method to configure scroll or zoom bar for slow scope.
        /// </summary>
        public void ManageScrollSlowScope()
        {
            // Zooms in along X. The single view then parks the scroll bar at its right end, so the
            // newest part of the data is in view.
            if (this.AllowMultiview && this.graphControlsList.Count > 0)
            {
                GraphControl control = null;
                foreach (var channelControl in this.graphControlsList)
                {
                    control = channelControl.Value.GraphControl;
                    this.ExcuteChartXAxisCommand(channelControl.Value.GraphControl, ChartCommands.ZoomIn);
                }

                this.ManageHorizantalScroll(control);
            }
            else
            {
                this.ExcuteChartXAxisCommand(defaultGraph.GraphControl, ChartCommands.ZoomIn);
                this.ManageXAxisScroll(defaultGraph.GraphControl);
            }

            this.Enable("AutoScale", this.ScopesStatusManagement == ScopeStates.Idle);
        }

        /// <summary>
        /// Disables delete option to delete all channels.
        /// </summary>
        public void DisableDeleteAllTrace()
        {
            // Only disables the tool; UpdateLegends enables it again when trace data exists and
            // the scope is Idle.
            this.Enable("DeleteAllTrace", false);
        }

        /// <summary>
        /// Gets or sets a value indicating whether multiple channels can be displayed.
        /// </summary>
        public bool AllowMultiview
        {
            get
            {
                return this.allowMultiView;
            }

            set
            {
                // Setting the same value returns early. The switch runs with refreshes suppressed
                // and layout suspended, then one refresh and an AutoScale fit the new graphs.
                if (this.allowMultiView == value)
                {
                    return;
                }

                this.allowMultiView = value;
                this.refresh = false;
                this.SuspendLayout();
                if (this.allowMultiView)
                {
                    this.SwitchToMultiView();
                }
                else
                {
                    this.SwitchToSingleView();
                }

                this.refresh = true;
                this.RefreshScopeControl();
                this.AutoScale();
                this.ResumeLayout(false);
            }
        }

        /// <summary>
        /// Indicates Y Axis grouping is activated or not.
        /// </summary>
        public bool YAxisGroupingChecked
        {
            get
            {
                return this.yaxisGroupingChecked;
            }

            set
            {
                this.yaxisGroupingChecked = value;
            }
        }

        #region ToolSelection

        /// <summary>
        /// Invokes on ToolEnabled.
        /// </summary>
        public event EventHandler<ToolEnabledEventArgs> ToolEnabledEvent;

        /// <summary>
        /// Invokes on ToolChecked.
        /// </summary>
        public event EventHandler<ToolCheckedEventArgs> ToolCheckedEvent;

        /// <summary>
        /// Raises ToolEnabledEvent with the tool name. With no subscriber nothing happens; the
        /// names are keys the host maps to its own controls.
        /// </summary>
        private void Enable(string name, bool enable)
        {
            if (this.ToolEnabledEvent != null)
            {
                this.ToolEnabledEvent.Invoke(this, new ToolEnabledEventArgs(name, enable));
            }
        }

        /// <summary>
        /// Raises ToolCheckedEvent with the tool name and check state, again only when a subscriber
        /// exists.
        /// </summary>
        private void Checked(string name, bool isChecked)
        {
            if (this.ToolCheckedEvent != null)
            {
                this.ToolCheckedEvent.Invoke(this, new ToolCheckedEventArgs(name, isChecked));
            }
        }

        #endregion

        /// <summary>
        /// Rebuilds the default graph from the model: tools are enabled again, series are cleared
        /// and re-added from channels, each series is reattached to the default X axis, and
        /// interactive cursors are restored where ShowCursors is set.
        /// </summary>
        private void SwitchToSingleView()
        {
            defaultGraph.GraphControl.BeginUpdate();
            this.Enable("Pan", true);
            this.Enable("ZoomArea", true);
            this.Enable("YAxisGrouping", true);
            this.Enable("YAxisAutoAdjust", true);
            this.Enable("SingleCursor", true);
            this.Enable("VerticalCursor", true);
            this.Enable("HorizontalCursor", true);
            defaultGraph.Visible = true;
            defaultGraph.Dock = DockStyle.Fill;
            defaultGraph.GraphControl.SeriesClear();
            defaultGraph.GraphControl.Legend.Visible = this.showLegends;
            defaultGraph.GraphControl.AllowGridView = this.showGridLines;
            bool selectedChannelFound = false;
            foreach (var channel in channels)
            {
                foreach (var trace in channel.Value.Traces)
                {
                    defaultGraph.GraphControl.SeriesAdd(channel.Value, trace.Value);
                    trace.Value.DataSeries.XAxis = defaultGraph.GraphControl.PrimaryXAxis;
                    if (trace.Value.ShowCursors && trace.Value.CanConfigureCursor)
                    {
                        this.ConfigureCursors(defaultGraph.GraphControl, trace.Value.Series, true);
                    }
                }

                // The previously selected channel stays selected and every other channel is
                // deselected.
                if (!string.IsNullOrEmpty(this.selectedChannelId) && this.selectedChannelId.Equals(channel.Value.Id))
                {
                    selectedChannelFound = true;
                    channel.Value.Selected = true;
                }
                else
                {
                    channel.Value.Selected = false;
                }
            }

            // If the remembered channel is gone, the first channel is selected and announced
            // through TraceSelected.
            if (!selectedChannelFound && channels.Count > 0)
            {
                foreach (var channel in channels)
                {
                    channel.Value.Selected = true;
                    if (this.TraceSelected != null)
                    {
                        this.TraceSelected.Invoke(this, new TraceEventArgs(channel.Value.Id, string.Empty, 0));
                    }

                    break;
                }
            }

            // ClearAdditionalGraphs removes containers whose Tag is null. The default graph
            // survives because InitializeDefaultGraph gave it a tag.
            this.ClearAdditionalGraphs();
            defaultGraph.GraphControl.EndUpdate();
            this.horizontalScroll.Visible = false;
        }

        /// <summary>
        /// Disables and unchecks the tools that need the single view, strips cursors off the
        /// default graph, then creates one graph per channel.
        /// </summary>
        private void SwitchToMultiView()
        {
            defaultGraph.GraphControl.BeginUpdate();
            this.Enable("YAxisGrouping", false);
            this.Enable("YAxisAutoAdjust", false);
            this.Enable("Pan", false);
            this.Enable("ZoomArea", false);
            this.Enable("SingleCursor", false);
            this.Enable("VerticalCursor", false);
            this.Enable("HorizontalCursor", false);
            this.Checked("SingleCursor", false);
            this.Checked("VerticalCursor", false);
            this.Checked("HorizontalCursor", false);
            this.Checked("Pan", false);
            this.Checked("ZoomArea", false);
            this.Checked("YAxisGrouping", false);
            this.Checked("YAxisAutoAdjust", false);
            // Pan handlers are detached because panning is not offered in multiview.
            this.defaultGraph.GraphControl.MouseDown -= new MouseEventHandler(this.defaultGraph_MouseDown);
            this.defaultGraph.GraphControl.MouseUp -= new MouseEventHandler(this.defaultGraph_MouseUp);
            this.defaultGraph.GraphControl.MouseMove -= new MouseEventHandler(this.defaultGraph_MouseMove);
            // Interactive cursors are removed from the default graph after being copied to a list.
            // The traces keep their ShowCursors flags, so BindChannelInfoToGraph recreates the
            // cursors on the new graphs.
            List<ChartInteractiveCursor> cursors = new List<ChartInteractiveCursor>();
            foreach (ChartInteractiveCursor cursor in defaultGraph.GraphControl.ChartArea.InteractiveCursors)
            {
                cursors.Add(cursor);
            }

            foreach (ChartInteractiveCursor cursor in cursors)
            {
                defaultGraph.GraphControl.ChartArea.InteractiveCursors.Remove(cursor);
            }

            cursors.Clear();
            this.RemoveCursor();
            defaultGraph.GraphControl.EndUpdate();
            // With no channels, the default graph stays visible as an empty placeholder.
            if (channels.Count == 0)
            {
                defaultGraph.Visible = true;
                defaultGraph.Dock = DockStyle.Fill;
                return;
            }

            defaultGraph.Visible = false;
            ChannelGraphInfo[] channelInfos = new ChannelGraphInfo[channels.Count];
            channels.Values.CopyTo(channelInfos, 0);
            // Containers are created from the last channel to the first; each one gets the shared
            // properties and its channel's series, and each channel is marked selected.
            for (int index = channelInfos.Length - 1; index >= 0; index--)
            {
                GraphControlContainer control = new GraphControlContainer();
                control.GraphControl.BeginUpdate();
                control.Dock = DockStyle.Top;
                control.Height = CONTROL_HEIGHT;
                this.SetGraphControlProperties(control.GraphControl);
                control.Visible = channelInfos[index].Visible;
                this.graphControlsList.Add(channelInfos[index].Id, control);
                this.graphHolder.Controls.Add(control);
                this.BindChannelInfoToGraph(control.GraphControl, channelInfos[index]);
                channelInfos[index].Selected = true;
                control.GraphControl.EndUpdate();
            }

            this.horizontalScroll.Visible = false;
        }

        /// <summary>
        /// Gets channel objects.
        /// </summary>
        public Dictionary<string, ChannelGraphInfo> Channels
        {
            get { return this.channels; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether trace is present.
        /// </summary>
        public bool IsTracePresent { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether keep trace is active.
        /// </summary>
        public bool IsKeepTraceActive
        {
            get { return this.isKeepTraceActive; }
            set
            {
                // The flag is pushed to every graph. A placed measurement cursor is removed
                // because its readout format depends on the flag.
                this.isKeepTraceActive = value;
                foreach (var item in this.graphControlsList)
                {
                    item.Value.GraphControl.IsKeepTraceActive = value;
                }

                this.defaultGraph.GraphControl.IsKeepTraceActive = value;
                if (this._cursorType != CursorType.None)
                {
                    this.RemoveCursor();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether grid lines are displayed or not.
        /// </summary>
        public bool ShowGridlines
        {
            get
            {
                return this.showGridLines;
            }

            set
            {
                // Only a real change is applied: it goes to every graph and then to the channel or
                // axis grids through UpdateGridLines.
                if (this.showGridLines != value)
                {
                    this.showGridLines = value;
                    foreach (var item in this.graphControlsList)
                    {
                        item.Value.GraphControl.AllowGridView = this.showGridLines;
                    }

                    this.defaultGraph.GraphControl.AllowGridView = this.showGridLines;
                    this.UpdateGridLines();
                }
            }
        }

        /// <summary>
        /// With no channels, only the primary Y axis grid follows the setting.
        /// </summary>
        private void UpdateGridLines()
        {
            if (this.channels.Count == 0)
            {
                defaultGraph.GraphControl.PrimaryYAxis.DrawGrid = this.showGridLines;
            }
            else
            {
                if (this.AllowMultiview)
                {
                    // Multiview: every channel is selected and draws its own grid.
                    foreach (var item in this.channels)
                    {
                        item.Value.Selected = true;
                        item.Value.ShowGridLines = this.showGridLines;
                        item.Value.DrawGrid();
                    }
                }
                else
                {
                    if (!this.AllowMultiview)
                    {
                        bool isAnyAxisSelected = false;
                        bool notifyTraceSelectionChanged = false;
                        string units = string.Empty;
                        // Single view: the primary Y grid is turned off, and only the selected
                        // channel's axis draws grid lines. The first selected channel is
                        // remembered, or the first channel when none is selected.
                        defaultGraph.GraphControl.PrimaryYAxis.DrawGrid = false;
                        foreach (var item in this.channels)
                        {
                            if (!notifyTraceSelectionChanged)
                            {
                                notifyTraceSelectionChanged = item.Value.Selected;
                                if (notifyTraceSelectionChanged)
                                {
                                    this.selectedChannelId = item.Value.Id;
                                    units = item.Value.Unit;
                                }
                            }

                            isAnyAxisSelected = isAnyAxisSelected || item.Value.Selected;
                            item.Value.ShowGridLines = this.showGridLines;
                        }

                        if (!isAnyAxisSelected)
                        {
                            foreach (var item in this.channels)
                            {
                                item.Value.Selected = true;
                                this.selectedChannelId = item.Value.Id;
                                units = item.Value.Unit;
                                break;
                            }
                        }

                        // An empty unit skips the axis loop, leaving every channel axis grid
                        // unchanged.
                        if (!string.IsNullOrEmpty(units))
                        {
                            foreach (var item in defaultGraph.GraphControl.AxisList)
                            {
                                if (this.selectedChannelId.Equals(item.Key))
                                {
                                    item.Value.DrawGrid = this.showGridLines;
                                }
                                else
                                {
                                    item.Value.DrawGrid = false;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets trace sampling rate.
        /// </summary>
        /// <param name="samplingDuration">Duration of sampling.</param>
        public void SetTraceSampling(double samplingDuration)
        {
            // Without data the X axis runs to samplingDuration; with data it covers the current
            // data extent. The range is applied only to graphs that exist, and in the single view
            // only when the graph has series.
            this.sampligWindowSet = false;
            if (!this.IsTracePresent)
            {
                this.XAxisMax = samplingDuration;
            }
            else
            {
                MinMaxInfo minMaxInfo = this.GetXAxisRange();
                this.XAxisMax = minMaxInfo.Max;
                this.XAxisMin = minMaxInfo.Min;
            }

            if (this.AllowMultiview)
            {
                foreach (var item in this.graphControlsList)
                {
                    item.Value.GraphControl.PrimaryXAxis.Range = this.GetXAxisRangeDelayDuration();
                }
            }
            else
            {
                if (defaultGraph.GraphControl.Series.Count > 0)
                {
                    defaultGraph.GraphControl.PrimaryXAxis.Range = this.GetXAxisRangeDelayDuration();
                }
            }

            this.Enable("AutoScale", true);
        }

        /// <summary>
        /// Sets the trace sampling with window size and duration.
        /// </summary>
        /// <param name="windowSize">Window size for sampling.</param>
        /// <param name="duration">Duration of sampling.</param>
        public void SetTraceSamplingWindow(double windowSize, double duration)
        {
            // The window is clamped to the duration, so window 20 with duration 10 gives 10, and
            // it becomes the X maximum.
            this.sampligWindowSet = true;
            this.duration = duration;
            this.windowSize = windowSize > duration ? duration : windowSize;
            this.XAxisMax = this.windowSize;
            if (this.AllowMultiview)
            {
                foreach (var item in this.graphControlsList)
                {
                    item.Value.GraphControl.PrimaryXAxis.Range = this.GetXAxisRangeDelayDuration();
                }
            }
            else
            {
                if (defaultGraph.GraphControl.Series.Count > 0)
                {
                    defaultGraph.GraphControl.PrimaryXAxis.Range = this.GetXAxisRangeDelayDuration();
                }
            }

            this.Enable("AutoScale", true);
        }

        /// <summary>
        /// Sets the trace time delay.
        /// </summary>
        /// <param name="timeDelay">Time delay.</param>
        public void SetTraceDelay(double timeDelay)
        {
            // The delay becomes the X minimum. The range is snapped to nice intervals by
            // SetNiceRange, so its left edge can fall below the delay.
            this.XAxisMin = timeDelay;
            if (this.AllowMultiview)
            {
                foreach (var item in this.graphControlsList)
                {
                    item.Value.GraphControl.PrimaryXAxis.Range = this.GetXAxisRangeDelayDuration();
                }
            }
            else
            {
                if (defaultGraph.GraphControl.Series.Count > 0)
                {
                    defaultGraph.GraphControl.PrimaryXAxis.Range = this.GetXAxisRangeDelayDuration();
                }
            }

            this.Enable("AutoScale", true);
        }

        /// <summary>
        /// Tags the default graph so ClearAdditionalGraphs keeps it, hides both of its axes until
        /// channels exist, and wires the scroll bar and holder handlers.
        /// </summary>
        private void InitializeDefaultGraph()
        {
            defaultGraph.Tag = GRAPHCONTROL_TAG;
            defaultGraph.GraphControl.BackInterior = backInterior;
            defaultGraph.GraphControl.PrimaryXAxis.IsVisible = false;
            defaultGraph.GraphControl.PrimaryYAxis.IsVisible = false;
            defaultGraph.GraphControl.Legend.Visible = showLegends;
            this.RegisterGraphControlEvents(defaultGraph.GraphControl);
            graphHolder.SizeChanged += new EventHandler(graphHolder_SizeChanged);
            this.horizontalScroll.ZoomButtonClicked += new ChartScrollBarZoomButtonClickedEventHandler(this.horizontalScroll_ZoomButtonClicked);
            this.horizontalScroll.ValueChanged += new ChartScrollBarValueChangedEventHandler(this.horizontalScroll_ValueChanged);
        }

        /// <summary>
        /// Holder resizes recompute multiview graph heights; the refresh flag suppresses this
        /// during changes.
        /// </summary>
        private void graphHolder_SizeChanged(object sender, EventArgs e)
        {
            RefreshScopeControl();
        }

        /// <summary>
        /// X zooming raises two handlers: one for the zoom-dependent tools and one for the shared
        /// scroll bar. UnRegisterGraphControlEvents detaches the same handlers before a graph is
        /// disposed.
        /// </summary>
        private void RegisterGraphControlEvents(GraphControl control)
        {
            control.TraceCommentAdd += new EventHandler<TraceEventArgs>(this.Graph_TraceCommentAdd);
            control.TraceRemove += new EventHandler<TraceEventArgs>(this.Graph_TraceRemove);
            control.TraceSelected += new EventHandler<TraceEventArgs>(this.Graph_TraceSelected);
            control.TraceCursorActivate += new EventHandler<TraceEventArgs>(this.Graph_TraceCursorSelected);
            control.PrimaryXAxis.Zoomed += new EventHandler(this.PrimaryAxis_Zoomed);
            control.PrimaryXAxis.Zoomed += new EventHandler(this.PrimaryXAxis_Zoomed);
            control.PrimaryYAxis.Zoomed += new EventHandler(this.PrimaryAxis_Zoomed);
            control.PrimaryXAxis.VisibleRangeChanged += new EventHandler(this.PrimaryXAxis_VisibleRangeChanged);
            control.ChartFormatAxisLabel += new ChartFormatAxisLabelEventHandler(this.control_ChartFormatAxisLabel);
            control.PrimaryYAxis.DimensionsChanged += new EventHandler(this.PrimaryYAxis_DimensionsChanged);
            control.PrimaryXAxis.DimensionsChanged += PrimaryXAxis_DimensionsChanged;
            control.OnChartMouseWheel += Control_OnChartMouseWheel;
        }

        /// <summary>
        /// In the single view, and only while Idle with no Y zoom, the wheel scrolls the Y axis of
        /// the first selected channel by the wheel delta.
        /// </summary>
        private void Control_OnChartMouseWheel(object sender, MouseEventArgs e)
        {
            if (e != null)
            {
                foreach (KeyValuePair<string, ChannelGraphInfo> item in channels)
                {
                    if (item.Value.Selected && !this.AllowMultiview && defaultGraph.GraphControl.ZoomFactorY == 1.0 && ScopesStatusManagement == ScopeStates.Idle)
                    {
                        defaultGraph.GraphControl.ScrollYAxis(item.Value, e.Delta);
                        break;
                    }
                }
            }
        }

        private void PrimaryXAxis_VisibleRangeChanged(object sender, EventArgs e)
        {
        }

        private void PrimaryXAxis_DimensionsChanged(object sender, EventArgs e)
        {
            this.DimentionChange(sender, e);
        }

        private void PrimaryYAxis_DimensionsChanged(object sender, EventArgs e)
        {
            this.DimentionChange(sender, e);
        }

        /// <summary>
        /// Aligns the Y axis of every multiview graph to the largest X location among them, so
        /// stacked plots start at the same horizontal position.
        /// </summary>
        private void DimentionChange(object sender, EventArgs e)
        {
            float locationX = 0;
            foreach (var channel in this.graphControlsList)
            {
                locationX = Math.Max(locationX, channel.Value.GraphControl.PrimaryYAxis.Location.X);
            }

            foreach (var channel in this.graphControlsList)
            {
                channel.Value.GraphControl.PrimaryYAxis.Location = new System.Drawing.PointF(locationX, channel.Value.GraphControl.PrimaryYAxis.Location.Y);
                channel.Value.GraphControl.PrimaryXAxis.Location = new System.Drawing.PointF(locationX, channel.Value.GraphControl.PrimaryXAxis.Location.Y);
            }
        }

        /// <summary>
        /// Formats only horizontal axis labels: hertz for FFT, otherwise time labels from
        /// GetFormatedLabel. Handled stops the chart's own formatting.
        /// </summary>
        private void control_ChartFormatAxisLabel(object sender, ChartFormatAxisLabelEventArgs e)
        {
            if (e.AxisOrientation != ChartOrientation.Horizontal)
            {
                return;
            }

            if (this._displayType == ScopeCommon.TraceDisplayType.FFT)
            {
                e.Label = e.Value + " Hz";
            }
            else
            {
                e.Label = this.GetFormatedLabel(e.Value);
            }

            e.Handled = true;
        }

        /// <summary>
        /// Formats a millisecond value. The value is truncated to whole milliseconds and multiplied
        /// by 10000 ticks per millisecond. Below 1000 it prints milliseconds, below 120000 seconds
        /// and milliseconds, below 7200000 minutes and seconds, and above that hours and minutes.
        /// </summary>
        private string GetFormatedLabel(double value)
        {
            string date = string.Empty;
            TimeSpan dateTime = new TimeSpan((long)value * 10000);
            if (value < 1000 && value > -1000)
            {
                date = string.Format(Properties.Resources.AxisLabel_0_ms, Math.Round(value, 3));
            }
            else if (value < 120000 && value > -120000)
            {
                // 65500 ms gives 1 minute 5 seconds, so sec = 65 and milliSec = 500.
                int sec = (dateTime.Minutes * 60) + dateTime.Seconds;
                int milliSec = dateTime.Milliseconds;
                date = milliSec == 0 ? string.Format(Properties.Resources.AxisLabel_0_sec, sec) : string.Format(Properties.Resources.AxisLabel_0_sec_1_ms, sec, milliSec);
            }
            else if (value < 7200000 && value > -7200000)
            {
                // 3723000 ms is 1 hour, 2 minutes and 3 seconds, so min = 62 and sec = 3.
                int min = (dateTime.Hours * 60) + dateTime.Minutes;
                int sec = dateTime.Seconds;
                date = sec == 0 ? string.Format(Properties.Resources.AxisLabel_0_min, min) : string.Format(Properties.Resources.AxisLabel_0_min_1_sec, min, sec);
            }
            else
            {
                // 7260000 ms gives hr = 2 with 1 minute; because sec is 0, the shorter format is
                // used.
                int hr = (dateTime.Days * 24) + dateTime.Hours;
                int sec = dateTime.Seconds;
                if (sec == 0)
                {
                    date = string.Format(Properties.Resources.AxisLabel_0_hr_1_min, hr, dateTime.Minutes);
                }
                else
                {
                    date = string.Format(Properties.Resources.AxisLabel_0_hr_1_min_2_sec, hr, dateTime.Minutes, sec);
                }
            }

            return date;
        }

        /// <summary>
        /// Mirrors RegisterGraphControlEvents so a disposed graph stops calling back into this
        /// control.
        /// </summary>
        private void UnRegisterGraphControlEvents(GraphControl control)
        {
            control.TraceSelected -= new EventHandler<TraceEventArgs>(this.Graph_TraceSelected);
            control.TraceRemove -= new EventHandler<TraceEventArgs>(this.Graph_TraceRemove);
            control.TraceCommentAdd -= new EventHandler<TraceEventArgs>(this.Graph_TraceCommentAdd);
            control.TraceCursorActivate -= new EventHandler<TraceEventArgs>(this.Graph_TraceCursorSelected);
            control.PrimaryXAxis.Zoomed -= new EventHandler(this.PrimaryAxis_Zoomed);
            control.PrimaryXAxis.Zoomed -= new EventHandler(this.PrimaryXAxis_Zoomed);
            control.PrimaryYAxis.Zoomed -= new EventHandler(this.PrimaryAxis_Zoomed);
            control.ChartFormatAxisLabel -= new ChartFormatAxisLabelEventHandler(this.control_ChartFormatAxisLabel);
            control.PrimaryYAxis.DimensionsChanged -= new EventHandler(this.PrimaryYAxis_DimensionsChanged);
            control.PrimaryXAxis.DimensionsChanged -= new EventHandler(this.PrimaryXAxis_DimensionsChanged);
            control.OnChartMouseWheel -= Control_OnChartMouseWheel;
        }

        /// <summary>
        /// Every multiview graph gets the shared handlers, zero-forced Y axis, background brush,
        /// legend and grid settings; its own Y grid starts off.
        /// </summary>
        private void SetGraphControlProperties(GraphControl control)
        {
            this.RegisterGraphControlEvents(control);
            control.PrimaryYAxis.ForceZero = true;
            control.PrimaryYAxis.DrawGrid = false;
            control.BackInterior = this.backInterior;
            control.Legend.Visible = this.showLegends;
            control.AllowGridView = this.showGridLines;
        }

        /// <summary>
        /// Passes the comment request up, keeping the original sender.
        /// </summary>
        private void Graph_TraceCommentAdd(object sender, TraceEventArgs e)
        {
            if (this.TraceCommentAdd != null)
            {
                this.TraceCommentAdd(sender, e);
            }
        }

        /// <summary>
        /// Acts only when the host listens to TraceRemoved. With keep-trace on in the single view,
        /// removing the cursor trace hands the cursor to the youngest remaining trace below age 3.
        /// The event is then forwarded, and any measurement cursor is removed with its tools
        /// enabled again.
        /// </summary>
        private void Graph_TraceRemove(object sender, TraceEventArgs e)
        {
            if (this.TraceRemoved != null)
            {
                TraceGraphInfo traceInfo;
                ChannelGraphInfo chInfo;
                if (this.GetChannelAndTraceByTraceId(out traceInfo, out chInfo, e.TraceId) && this.IsKeepTraceActive && !this.AllowMultiview)
                {
                    int age = 3;
                    if (traceInfo.CursorActive)
                    {
                        TraceGraphInfo newCursorInfo = null;
                        foreach (var trace in chInfo.Traces)
                        {
                            if (trace.Value.Id == traceInfo.Id)
                            {
                                trace.Value.CursorActive = false;
                            }
                            else if (trace.Value.Age < (TraceAge)age)
                            {
                                age = (int)trace.Value.Age;
                                newCursorInfo = trace.Value;
                            }
                        }

                        if (newCursorInfo != null)
                        {
                            newCursorInfo.CursorActive = true;
                        }
                    }
                }

                this.TraceRemoved.Invoke(this, new TraceEventArgs(e.ChannelId, e.TraceId, e.TraceAge));
                if (this._cursorType != CursorType.None)
                {
                    this.RemoveCursor();
                    this.Enable("ZoomArea", true);
                    this.Enable("Pan", true);
                    this.Enable("KeyBoardZooming", true);
                    this.Enable("VerticalCursor", true);
                    this.Enable("HorizontalCursor", true);
                    this.Enable("SingleCursor", true);
                }
            }
        }

        /// <summary>
        /// Makes the given trace the only cursor trace of its channel and refreshes the active
        /// readout so it reads the new trace.
        /// </summary>
        private void Graph_TraceCursorSelected(object sender, TraceEventArgs e)
        {
            TraceGraphInfo traceInfo;
            ChannelGraphInfo channelInfo;
            if (this.GetChannelAndTraceByTraceId(out traceInfo, out channelInfo, e.TraceId))
            {
                foreach (var trace in channelInfo.Traces)
                {
                    if (trace.Value.Id == traceInfo.Id)
                    {
                        trace.Value.CursorActive = true;
                    }
                    else
                    {
                        trace.Value.CursorActive = false;
                    }
                }

                if (this._cursorType == CursorType.SingleCursor)
                {
                    this.OnCursorPoistionChange();
                }
                else if (this._cursorType == CursorType.VerticaCursor)
                {
                    this.OnVerticalCursorPoistionChange();
                }
                else if (this._cursorType == CursorType.HorizontalCursor)
                {
                    this.OnHorizontalCursorPoistionChange();
                }
            }
        }

        /// <summary>
        /// A trace selected inside a graph goes through the same path as a programmatic selection,
        /// with selectedInTraceView true.
        /// </summary>
        private void Graph_TraceSelected(object sender, TraceEventArgs e)
        {
            this.SelectTrace(e.TraceId, true, e.TraceAge);
        }

        /// <summary>
        /// Empty ids return at once. Otherwise every trace is unselected first, so at most one
        /// trace ends up selected.
        /// </summary>
        private void SelectTrace(string traceId, bool selectedInTraceView, int traceAge)
        {
            if (string.IsNullOrEmpty(traceId))
            {
                return;
            }

            this.UnselectAllTraces();
            TraceGraphInfo currTrace;
            ChannelGraphInfo actChannel;
            if (this.GetChannelAndTraceByTraceId(out currTrace, out actChannel, traceId))
            {
                currTrace.IsSelected = true;
                this.selectedChannelId = actChannel.Id;
                // When the channel holds four traces, the other three are marked
                // KeepTraceSelected.
                if (actChannel.Traces.Count == NUMBER_OF_TRACES_MAX)
                {
                    foreach (var item in actChannel.Traces)
                    {
                        if (item.Value.Id != traceId)
                        {
                            item.Value.KeepTraceSelected = true;
                        }
                    }
                }

                // In the single view only the trace's channel stays selected; UpdateGridLines
                // below then draws its grid.
                if (!this.AllowMultiview)
                {
                    actChannel.Selected = true;
                    foreach (var channel in channels)
                    {
                        if (!channel.Value.Id.Equals(actChannel.Id))
                        {
                            channel.Value.Selected = false;
                        }
                    }
                }

                this.SetChannelAxis(actChannel);
                // The Cursor tool follows the selected trace's ability to show cursors and its
                // current cursor state.
                this.Enable("Cursor", currTrace.CanConfigureCursor);
                this.Checked("Cursor", currTrace.ShowCursors);
                if (this._cursorType == CursorType.SingleCursor)
                {
                    this.OnCursorPoistionChange();
                }
                else if (this._cursorType == CursorType.VerticaCursor)
                {
                    this.OnVerticalCursorPoistionChange();
                }
                else if (this._cursorType == CursorType.HorizontalCursor)
                {
                    this.OnHorizontalCursorPoistionChange();
                }

                // TraceSelected is raised only when the trace was found.
                if (this.TraceSelected != null)
                {
                    this.TraceSelected.Invoke(this, new TraceEventArgs(actChannel.Id, traceId, traceAge));
                }
            }
            else
            {
                this.Enable("Cursor", false);
            }

            this.UpdateGridLines();
            GC.Collect();
        }

        /// <summary>
        /// Refreshes the graph that shows the channel so its axis picks up the channel color.
        /// </summary>
        private void SetChannelAxis(ChannelGraphInfo channelGraphInfo)
        {
            if (channelGraphInfo != null)
            {
                GraphControl control = this.GetGraphControlByChannelId(channelGraphInfo.Id);
                control.UpdateColor(channelGraphInfo);
                control.Refresh();
            }
        }

        /// <summary>
        /// Removes and disposes every container in the holder whose Tag is null, which leaves the
        /// tagged default graph in place, and empties graphControlsList.
        /// </summary>
        private void ClearAdditionalGraphs()
        {
            List<Control> controlsToRemove = new List<Control>();
            foreach (System.Windows.Forms.Control control in this.graphHolder.Controls)
            {
                if (control is GraphControlContainer && control.Tag == null)
                {
                    controlsToRemove.Add(control);
                }
            }

            foreach (var control in controlsToRemove)
            {
                this.graphHolder.Controls.Remove(control);
                control.Dispose();
            }

            this.graphControlsList.Clear();
            controlsToRemove.Clear();
        }

        /// <summary>
        /// Adds the channel's series to a new graph, points them at its X axis and restores
        /// interactive cursors where ShowCursors is set.
        /// </summary>
        private void BindChannelInfoToGraph(GraphControl control, ChannelGraphInfo channelGraphInfo)
        {
            foreach (var item in channelGraphInfo.Traces)
            {
                control.SeriesAdd(channelGraphInfo, item.Value);
                item.Value.DataSeries.XAxis = control.PrimaryXAxis;
                if (item.Value.ShowCursors)
                {
                    this.ConfigureCursors(control, item.Value.Series, true);
                }
            }
        }

        /// <summary>
        /// Refreshes scope control.
        /// </summary>
        public void RefreshScopeControl()
        {
            // Does nothing while refresh is false. Multiview sizes the visible graphs, or shows
            // the default graph as a placeholder when none exist. The single view shows the
            // default graph filled and its X axis once channels exist.
            if (!this.refresh)
            {
                return;
            }

            if (this.AllowMultiview)
            {
                if (this.graphControlsList.Count > 0)
                {
                    this.defaultGraph.Visible = false;
                    int graphControlsHeight = this.CalculateMultiviewControlHeight(this.VisibleGraphControlCount, MULTI_VISIBLE_VIEWS, this.graphHolder.Height);
                    foreach (var item in this.graphControlsList)
                    {
                        item.Value.Height = graphControlsHeight;
                        item.Value.GraphControl.IsMultiViewActive = true;
                    }
                }
                else
                {
                    defaultGraph.GraphControl.SeriesClear();
                    defaultGraph.Dock = DockStyle.Fill;
                    defaultGraph.GraphControl.PrimaryXAxis.IsVisible = channels.Count > 0;
                    defaultGraph.GraphControl.IsMultiViewActive = true;
                    defaultGraph.Visible = true;
                }
            }
            else
            {
                defaultGraph.GraphControl.PrimaryXAxis.IsVisible = channels.Count > 0;
                defaultGraph.GraphControl.IsMultiViewActive = false;
                defaultGraph.Dock = DockStyle.Fill;
                defaultGraph.Visible = true;
            }

            this.Enable("Legend", (this.channels.Count > 0));
            // Each cursor tool is enabled only with channels in the single view, while pan, zoom
            // area, keyboard zooming and the other two cursor tools are all off.
            this.Enable("SingleCursor", this.channels.Count > 0 && !this.AllowMultiview && !this.PanChecked && !this.ZoomAreaChecked && !this.KeyBoardZoomingChecked && !this.VerticalCursorChecked && !this.HorizontalCursorChecked);
            this.Enable("VerticalCursor", this.channels.Count > 0 && !this.AllowMultiview && !this.PanChecked && !this.ZoomAreaChecked && !this.KeyBoardZoomingChecked && !this.SingleCursorChecked && !this.HorizontalCursorChecked);
            this.Enable("HorizontalCursor", this.channels.Count > 0 && !this.AllowMultiview && !this.PanChecked && !this.ZoomAreaChecked && !this.KeyBoardZoomingChecked && !this.VerticalCursorChecked && !this.SingleCursorChecked);
            // The legend, grid lines, Cursor tool and the remaining buttons are all brought in
            // line with the current state.
            this.LegendsVisible = showLegends && this.Channels.Count > 0;
            this.UpdateLegends();
            this.UpdateGridLines();
            this.ManageChartCursors();
            this.UpdateButtonStatus();
        }

        /// <summary>
        /// Update legends.
        /// </summary>
        public void UpdateLegends()
        {
            // Each channel refreshes its own legend. The break leaves only the inner loop, so
            // every channel is still updated. DeleteAllTrace is enabled when some trace holds data
            // and the scope is Idle.
            bool isAnyTraceData = false;
            foreach (KeyValuePair<string, ChannelGraphInfo> channel in this.channels)
            {
                channel.Value.UpdateLegends();
                foreach (KeyValuePair<string, TraceGraphInfo> item in channel.Value.Traces)
                {
                    isAnyTraceData = isAnyTraceData || !item.Value.IsEmpty;
                    if (isAnyTraceData)
                    {
                        break;
                    }
                }
            }
            this.Enable("DeleteAllTrace", isAnyTraceData && this.ScopesStatusManagement == ScopeStates.Idle);
        }

        /// <summary>
        /// Divides the holder height among visible graphs, at most four per screen. A 600-pixel
        /// holder gives 200 each for 3 graphs, 150 each for 6 (the holder scrolls), and 600 for
        /// none.
        /// </summary>
        private int CalculateMultiviewControlHeight(int nbControlToDisplay, int nbMaxVisibleControl, int panelHeight)
        {
            int height = panelHeight;
            if (nbControlToDisplay > 0)
            {
                if (nbControlToDisplay > nbMaxVisibleControl)
                {
                    height = (panelHeight / nbMaxVisibleControl);
                }
                else
                {
                    height = (panelHeight / nbControlToDisplay);
                }
            }

            return height;
        }

        /// <summary>
        /// Sets the Cursor tool from the selected trace, or disables and unchecks it when no trace
        /// is selected.
        /// </summary>
        private void ManageChartCursors()
        {
            TraceGraphInfo selTrace = null;
            ChannelGraphInfo selChannel = null;
            if (this.GetChannelAndTraceSelected(out selTrace, out selChannel))
            {
                this.Enable("Cursor", selTrace.CanConfigureCursor);
                this.Checked("Cursor", selTrace.ShowCursors);
            }
            else
            {
                this.Enable("Cursor", false);
                this.Checked("Cursor", false);
            }
        }

        /// <summary>
        /// X extent of the data across channels, with ten plain intervals. Channels spanning 0 to
        /// 40 and 5 to 60 give 0 to 60 with interval 6. Without data, or when every channel is
        /// empty, XAxisMin and XAxisMax are used. The xMin and xMax fields are overwritten as a
        /// side effect.
        /// </summary>
        private MinMaxInfo GetXAxisRange()
        {
            bool samplingEmpty = true;
            this.xMax = double.MinValue;
            this.xMin = double.MaxValue;

            foreach (var item in this.channels)
            {
                samplingEmpty &= item.Value.IsEmpty;
                if (this.xMax < item.Value.XMax)
                {
                    this.xMax = item.Value.XMax;
                }

                if (this.xMin > item.Value.XMin)
                {
                    this.xMin = item.Value.XMin;
                }
            }

            if (this.xMax == double.MinValue)
            {
                this.xMax = this.XAxisMax;
            }

            if (this.xMin == double.MaxValue)
            {
                this.xMin = this.XAxisMin;
            }

            if (samplingEmpty)
            {
                this.xMax = this.XAxisMax;
                this.xMin = this.XAxisMin;
            }

            return new MinMaxInfo(this.xMin, this.xMax, (this.xMax - this.xMin) / 10);
        }

        /// <summary>
        /// Without the buffer the limits are just made nice. With it, the nice range is widened by
        /// one interval on each side and made nice again: 0 to 37 gives 0 to 40, then -5 to 45.
        /// </summary>
        private MinMaxInfo GetYAxisNiceRange(double yMin, double yMax, bool isbufferAllowed)
        {
            if (isbufferAllowed)
            {
                MinMaxInfo innerYAxisNiceRange = this.SetNiceRange(new DoubleRange(yMin, yMax));
                innerYAxisNiceRange = this.SetNiceRange(new DoubleRange(innerYAxisNiceRange.Min - innerYAxisNiceRange.Interval, innerYAxisNiceRange.Max + innerYAxisNiceRange.Interval));
                return innerYAxisNiceRange;
            }

            return this.SetNiceRange(new DoubleRange(yMin, yMax));
        }

        /// <summary>
        /// Same extent rule as GetXAxisRange, but the result goes through SetNiceRange.
        /// </summary>
        private MinMaxInfo GetXAxisNiceRange()
        {
            bool samplingEmpty = true;
            this.xMax = double.MinValue;
            this.xMin = double.MaxValue;

            foreach (var item in this.channels)
            {
                samplingEmpty &= item.Value.IsEmpty;
                if (this.xMax < item.Value.XMax)
                {
                    this.xMax = item.Value.XMax;
                }

                if (this.xMin > item.Value.XMin)
                {
                    this.xMin = item.Value.XMin;
                }
            }

            if (this.xMax == double.MinValue)
            {
                this.xMax = this.XAxisMax;
            }

            if (this.xMin == double.MaxValue)
            {
                this.xMin = this.XAxisMin;
            }

            if (samplingEmpty)
            {
                this.xMax = this.XAxisMax;
                this.xMin = this.XAxisMin;
            }

            return this.SetNiceRange(new DoubleRange(this.xMin, this.xMax));
        }

        /// <summary>
        /// A zero span is widened with DoubleRange.Inflate first, because the interval math below
        /// needs a nonzero span. The span is then split into m_desiredIntervals parts, rounded to a
        /// nice interval, and the limits are snapped outward to that interval.
        /// </summary>
        private MinMaxInfo SetNiceRange(DoubleRange baseRange)
        {
            /* the ranges cannot be 0 */
            if (baseRange.Delta == 0)
            {
                baseRange = DoubleRange.Inflate(baseRange, 0.5);
            }

            double desiredInterval = baseRange.Delta / this.m_desiredIntervals;
            desiredInterval = this.CalculateNiceInternal(desiredInterval);
            baseRange = this.CalculatePadding(baseRange, desiredInterval);

            return new MinMaxInfo(baseRange.Start, baseRange.End, desiredInterval);
        }

        /// <summary>
        /// Scales the interval into the range 1 to 10 and picks the closest mantissa. For 0.37: the
        /// power is 0.1 and the test value 3.7; the distances are 2.7, 1.7, 1.3 and 6.3, so 5 wins
        /// and the result is 0.5.
        /// </summary>
        private double CalculateNiceInternal(double desiredInterval)
        {
            double offsetpower = Math.Pow(10, Math.Floor(Math.Log10(desiredInterval)));
            double test = desiredInterval / offsetpower;
            double chooseval = double.MaxValue;

            foreach (double divVal in c_intervalDivs)
            {
                double check = Math.Abs(divVal - test);
                if (check < chooseval)
                {
                    chooseval = check;
                    desiredInterval = divVal * offsetpower;
                }
            }

            return desiredInterval;
        }

        /// <summary>
        /// The start is rounded with ChartMath.Round downward and the end upward to the interval,
        /// so 0 to 37 with interval 5 becomes 0 to 40.
        /// </summary>
        private DoubleRange CalculatePadding(DoubleRange baseRange, double interval)
        {
            bool preferZero = this.m_forceZero || this.m_preferZero;
            double start = Syncfusion.Windows.Forms.Chart.ChartMath.Round(baseRange.Start, interval, false);
            double end = Syncfusion.Windows.Forms.Chart.ChartMath.Round(baseRange.End, interval, true);
            baseRange = new DoubleRange(start, end);
            return baseRange;
        }

        private DoubleRange TweakToZero(DoubleRange range, double interval)
        {
            if (m_forceZero)
            {
                range = DoubleRange.Union(range, 0);
            }
            else if (m_preferZero)
            {
                DoubleRange posZero = new DoubleRange(0, interval / 2);
                DoubleRange negZero = new DoubleRange(0, -interval / 2);

                if (posZero.Inside(range.Start) || negZero.Inside(range.End))
                {
                    range = DoubleRange.Union(range, 0);
                }
            }

            return range;
        }

        /// <summary>
        /// Uses the configured limits only, ignoring data, snapped to a nice range.
        /// SetTraceSampling, SetTraceSamplingWindow and SetTraceDelay apply it to the axes.
        /// </summary>
        private MinMaxInfo GetXAxisRangeDelayDuration()
        {
            this.xMax = this.XAxisMax;
            this.xMin = this.XAxisMin;
            return this.SetNiceRange(new DoubleRange(this.xMin, this.xMax));
        }

        /// <summary>
        /// Configured right edge of the X axis in the same time units as the data: a duration, a
        /// window size, or the data extent.
        /// </summary>
        private double XAxisMax { get; set; }

        /// <summary>
        /// Configured left edge of the X axis, set by SetTraceDelay or from the data extent.
        /// </summary>
        private double XAxisMin { get; set; }

        /// <summary>
        /// Counts the multiview graphs that are currently visible; hidden channels do not take up
        /// height.
        /// </summary>
        private int VisibleGraphControlCount
        {
            get
            {
                int visibleGraphsCount = 0;
                foreach (var item in this.graphControlsList)
                {
                    if (item.Value.Visible)
                    {
                        visibleGraphsCount++;
                    }
                }

                return visibleGraphsCount;
            }
        }

        /// <summary>
        /// Provides the selected trace and channel.
        /// </summary>
        /// <param name="selectedTrace">Selected Trace</param>
        /// <param name="selectedChannel">Selected Channel</param>
        /// <returns>Returns valid traces and channel</returns>
        public bool GetChannelAndTraceSelected(out TraceGraphInfo selectedTrace, out ChannelGraphInfo selectedChannel)
        {
            // The break leaves only the inner loop, so if several channels held a selected trace,
            // the one in the last channel enumerated would be returned.
            bool selectionFound = false;
            selectedTrace = null;
            selectedChannel = null;
            foreach (var item in this.channels)
            {
                foreach (var trace in item.Value.Traces)
                {
                    if (trace.Value.IsSelected)
                    {
                        selectedTrace = trace.Value;
                        selectedChannel = item.Value;
                        selectionFound = true;
                        break;
                    }
                }
            }

            return selectionFound;
        }

        /// <summary>
        /// Get the channel and trace info by id.
        /// </summary>
        /// <param name="foundTrace">Found Trace</param>
        /// <param name="foundChannel">Found Channel</param>
        /// <param name="traceId">Trace Id</param>
        /// <returns>Returns parameter to indicate channel and trace data found.</returns>
        public bool GetChannelAndTraceByTraceId(out TraceGraphInfo foundTrace, out ChannelGraphInfo foundChannel, string traceId)
        {
            // The break leaves only the inner loop, so a trace id present in two channels resolves
            // to the last channel enumerated. Returns false with null outputs when the id is
            // unknown.
            bool selectionFound = false;
            foundTrace = null;
            foundChannel = null;
            foreach (var item in this.channels)
            {
                foreach (var trace in item.Value.Traces)
                {
                    if (trace.Value.Id.Equals(traceId))
                    {
                        foundTrace = trace.Value;
                        foundChannel = item.Value;
                        selectionFound = true;
                        break;
                    }
                }
            }

            return selectionFound;
        }

        /// <summary>
        /// Clears the selection and keep-trace marks on every trace and unchecks the Cursor tool;
        /// SelectTrace then marks the new selection.
        /// </summary>
        private void UnselectAllTraces()
        {
            foreach (var channel in this.channels)
            {
                foreach (var trace in channel.Value.Traces)
                {
                    trace.Value.IsSelected = false;
                    trace.Value.KeepTraceSelected = false;
                }
            }

            this.Checked("Cursor", false);
        }

        /// <summary>
        /// Multiview returns the channel's own graph, or null for a null or unknown id. The single
        /// view returns the default graph for any id.
        /// </summary>
        private GraphControl GetGraphControlByChannelId(string channelIdentifier)
        {
            GraphControl control = null;
            GraphControlContainer graphControlContainer = null;
            if (this.AllowMultiview)
            {
                if (channelIdentifier != null && this.graphControlsList.TryGetValue(channelIdentifier, out graphControlContainer))
                {
                    control = graphControlContainer.GraphControl;
                }
            }
            else
            {
                control = defaultGraph.GraphControl;
            }

            return control;
        }

        /// <summary>
        /// Change the UI culture as per user selection.
        /// </summary>
        /// <param name="newCulture">culture selected by user in UI.</param>
        public void ChangeUICulture(System.Globalization.CultureInfo newCulture)
        {
            // Applies localized resources to each child and, through ChangeCulture, to its
            // descendants. Children that implement IUICulture are also asked to switch themselves.
            // The control's own resources are applied last under "$this".
            ComponentResourceManager resources = new ComponentResourceManager(this.GetType());
            foreach (Control item in this.Controls)
            {
                resources.ApplyResources(item, item.Name, newCulture);
                if (item is IUICulture)
                {
                    (item as IUICulture).ChangeUICulture(newCulture);
                }

                this.ChangeCulture(item, resources, newCulture);
            }

            resources.ApplyResources(this, "$this", newCulture);
        }

        /// <summary>
        /// Children that implement IUICulture localize themselves; others get resources applied,
        /// and missing resources are ignored through the empty catch. Every child is then visited
        /// recursively.
        /// </summary>
        private void ChangeCulture(Control control1, ComponentResourceManager resources, System.Globalization.CultureInfo newCulture)
        {
            foreach (Control item in control1.Controls)
            {
                if (item is IUICulture)
                {
                    (item as IUICulture).ChangeUICulture(newCulture);
                }
                else
                {
                    try
                    {
                        resources.ApplyResources(item, item.Name, newCulture);
                    }
                    catch
                    {
                    }
                }

                this.ChangeCulture(item, resources, newCulture);
            }
        }

        #region IUICulture Members

        /// <summary>
        /// Suspend the drawing functionality of the control.
        /// </summary>
        public void SuspendUI()
        {
            // Marshals to the UI thread when called from another thread. Invoke waits until the UI
            // thread has run the call.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(this.SuspendLayout));
            }
            else
            {
                this.SuspendLayout();
            }
        }

        /// <summary>
        /// Resume the drawing functionality of the control.
        /// </summary>
        public void ResumeUI()
        {
            // The same marshaling for ResumeLayout, so SuspendUI and ResumeUI can be paired from a
            // worker thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(this.ResumeLayout));
            }
            else
            {
                this.ResumeLayout();
            }
        }

        /// <summary>
        /// Invokes on BeginUpdate
        /// </summary>
        public void BeginUpdate()
        {
            // Only the single view's default graph is batched; stacked multiview graphs are left
            // alone, and EndUpdate follows the same rule.
            if (!this.AllowMultiview)
            {
                defaultGraph.GraphControl.BeginUpdate();
            }
        }

        /// <summary>
        /// Invokes on EndUpdate
        /// </summary>
        public void EndUpdate()
        {
            // Must pair with BeginUpdate under the same layout, since both check AllowMultiview.
            if (!this.AllowMultiview)
            {
                defaultGraph.GraphControl.EndUpdate();
            }
        }

        #endregion

        /// <summary>
        /// Updates the unit of channel.
        /// </summary>
        /// <param name="deviceName">Device name</param>
        /// <param name="path">Path information for channel</param>
        /// <param name="unit">Unit of a channel</param>
        public void UpdateUnit(string deviceName, string path, string unit)
        {
            // Every channel whose device name and parameter path both match gets the new Y label;
            // other channels are unchanged.
            foreach (KeyValuePair<string, ChannelGraphInfo> item in this.channels)
            {
                ChannelGraphInfo graphInfo = item.Value;
                if (graphInfo.DeviceName.Equals(deviceName) && graphInfo.ParameterPath.Equals(path))
                {
                    graphInfo.LabelY = unit;
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">flag to indicate if managed resources needs to be disposed along with unmanaged.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer components on explicit disposal, then lets the base class release
            // the child controls.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.graphHolder = new System.Windows.Forms.Panel();
            this.defaultGraph = new Oscilloscope.Graph.Components.GraphControlContainer();
            this.panel = new System.Windows.Forms.Panel();
            this.horizontalScroll = new ChartHScrollBarEx();
            this.graphHolder.SuspendLayout();
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // graphHolder
            // 
            this.graphHolder.AutoScroll = true;
            this.graphHolder.AutoSize = true;
            this.graphHolder.BackColor = System.Drawing.Color.White;
            this.graphHolder.Controls.Add(this.defaultGraph);
            this.graphHolder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.graphHolder.Location = new System.Drawing.Point(0, 0);
            this.graphHolder.Name = "graphHolder";
            this.graphHolder.Size = new System.Drawing.Size(951, 386);
            this.graphHolder.TabIndex = 1;
            // 
            // defaultGraph
            // 
            this.defaultGraph.Dock = System.Windows.Forms.DockStyle.Fill;
            this.defaultGraph.Location = new System.Drawing.Point(0, 0);
            this.defaultGraph.Margin = new System.Windows.Forms.Padding(2);
            this.defaultGraph.Name = "defaultGraph";
            this.defaultGraph.Size = new System.Drawing.Size(951, 386);
            this.defaultGraph.TabIndex = 0;
            this.defaultGraph.ZoomAreaChecked = false;
            // 
            // panel
            // 
            this.panel.Controls.Add(this.graphHolder);
            this.panel.Controls.Add(this.horizontalScroll);
            this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel.Location = new System.Drawing.Point(0, 0);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(951, 401);
            this.panel.TabIndex = 1;
            // 
            // horizontalScroll
            // 
            this.horizontalScroll.BackColor = System.Drawing.SystemColors.Control;
            this.horizontalScroll.ChartArea = null;
            this.horizontalScroll.ChartAxis = null;
            this.horizontalScroll.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalScroll.LargeChange = 10;
            this.horizontalScroll.Location = new System.Drawing.Point(0, 386);
            this.horizontalScroll.Maximum = 100;
            this.horizontalScroll.Minimum = 0;
            this.horizontalScroll.Name = "horizontalScroll";
            this.horizontalScroll.Size = new System.Drawing.Size(951, 15);
            this.horizontalScroll.SmallChange = 1;
            this.horizontalScroll.TabIndex = 2;
            this.horizontalScroll.Value = 0;
            this.horizontalScroll.Visible = false;
            // 
            // ScopeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlDark;
            this.Controls.Add(this.panel);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "ScopeControl";
            this.Size = new System.Drawing.Size(951, 441);
            this.graphHolder.ResumeLayout(false);
            this.panel.ResumeLayout(false);
            this.panel.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
