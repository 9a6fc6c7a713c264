/*
 * Shows a chart of curves that arrive through TorqueSpeedCurvePresenter. The first BuildLayout
 * sets the button flags, asks the presenter for the online state and the initial action states,
 * and sends an asynchronous request for the static curve file. The presenter routes the response
 * to DisplayStaticCurve, which draws one chart series per received series and then enables a 5
 * second timer. Each tick, if the panel is online and no upload is pending, requests the dynamic
 * curve file, and DisplayDynamicCurve then replaces the points of the existing series whose ids
 * match. The uploadingStaticCurve and uploadingDynCurve flags, shared by these steps, make ticks
 * skip while a request is outstanding. Button clicks forward to the presenter or raise ClosePanel,
 * and ButtonStatusUpdateEvent tells the host to reread the button flags.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Timers;
using CalveRen.Json;
using DalvoNo.Properties;
using GUILibraryInterfaces.UIPresenter;
using UIMessagesLibrary.UISpecificMessages;
using Syncfusion.Drawing;
using Syncfusion.Windows.Forms.Chart;
using HMIDeviceLibrary.SketchView;
using static CalveRen.MessageIds.Actions;

namespace DalvoNo.PumpFunctions
{
    public partial class TorqueSpeedCurve : SketchViewBase
    {
        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread pool thread, so OnTimerTick runs off the
        /// UI thread; the timer stays disabled until DisplayStaticCurve or SetOnlineState enables
        /// it.
        /// </summary>
        private readonly System.Timers.Timer timer;

        private bool _active;
        private bool isPS3FDT;
        private bool layoutBuilt;
        /// <summary>
        /// Cached online state: set from the presenter in BuildLayout, changed by SetOnlineState,
        /// and required by OnTimerTick before it polls.
        /// </summary>
        private bool online;
        private TorqueSpeedCurvePresenter presenter;
        private string seriesFormat;
        /// <summary>
        /// Last static curve list received, stored even when it is null or was not drawn;
        /// DisplayDynamicCurve does nothing while this is null.
        /// </summary>
        private List<StaticCurves> staticCurves;
        /// <summary>
        /// True from sending the static curve request until DisplayStaticCurve runs; ticks skip
        /// while it is set.
        /// </summary>
        private bool uploadingStaticCurve;
        /// <summary>
        /// Set by OnTimerTick when it sends a dynamic request and cleared by DisplayDynamicCurve,
        /// so at most one dynamic request is pending per tick cycle.
        /// </summary>
        private bool uploadingDynCurve;

        /// <summary>
        /// Only creates the timer; its Elapsed handler is attached in BuildLayout, so no tick work
        /// happens before the layout is built.
        /// </summary>
        public TorqueSpeedCurve()
        {
            InitializeComponent();
            timer = new System.Timers.Timer(5000);
        }

        /// <summary>
        /// Runs its setup once until Unload or DestroyLayout clears layoutBuilt, so repeated calls
        /// are no-ops; CreateHMIPresenter must have run first, because both presenter and
        /// SketchViewPresenter are used here.
        /// </summary>
        public override void BuildLayout(string context)
        {
            if (!layoutBuilt)
            {
                DiscardEnabled = true;
                CommitEnabled = true;
                HomeVisible = true;
                DiscardVisible = true;
                CommitVisible = true;
                HomeEnabled = true;
                layoutBuilt = true;

                base.BuildLayout(context);
                IntiChart();
                // GetInfo must return a boxed bool for both keys; a null or any other type makes
                // the unboxing cast throw.
                online = (bool)SketchViewPresenter.GetInfo("IsOnline");
                isPS3FDT = (bool)SketchViewPresenter.GetInfo("IsPS3FDT");
                // Commit and Discard are shown only when the device flag and the online state are
                // both true.
                ShowButtons(isPS3FDT && online);
                // The as-cast yields null for any other response type, in which case the enabled
                // flags set above keep their true defaults.
                Dictionary<GlobalActions, bool> dictOfActions = presenter.SendGetInfoRequest("GetInitialStateOfActions") as Dictionary<GlobalActions, bool>;
                if (dictOfActions != null)
                {
                    if (dictOfActions.ContainsKey(GlobalActions.Apply))
                        CommitEnabled = dictOfActions[GlobalActions.Apply];
                }
                if (dictOfActions != null)
                {
                    if (dictOfActions.ContainsKey(GlobalActions.Cancel))
                        DiscardEnabled = dictOfActions[GlobalActions.Cancel];
                }
                if (dictOfActions != null)
                {
                    if (dictOfActions.ContainsKey(GlobalActions.Restore))
                        CommitEnabled = dictOfActions[GlobalActions.Restore];
                }
                // Used as PointsToolTipFormat for every static series built in DisplayStaticCurve.
                seriesFormat = "Series {0}: {3},{4}";
                // Overrides the HomeEnabled = true set at the top, so Home follows the current
                // modification permission.
                HomeEnabled = AllowModification;
                uploadingStaticCurve = true;
                lblStatus.Text = Resources.PumpCharacteristic_Message_Uploading_Curves;
                // Asynchronous: the result comes back through the presenter's
                // NotifyAsyncRequestFinish, which calls DisplayStaticCurve, where the flag, status
                // text and spinner are reset.
                presenter.SendPerformActionRequestAsync("UploadStaticCurveFile", null);
                pbRefresh.Visible = true;
                // Attached once per build; Unload and DestroyLayout detach it and clear
                // layoutBuilt, so a rebuild does not subscribe the handler twice.
                timer.Elapsed += OnTimerTick;
            }
        }

        private void IntiChart()
        {
            chart1.Title = Resources.TorqueSpeedCurve_Title;
        }

        /// <summary>
        /// Changes only the visibility of Commit and Discard, then raises the event so the host
        /// rereads all flags.
        /// </summary>
        private void ShowButtons(bool show)
        {
            CommitVisible = show;
            DiscardVisible = show;
            RaiseButtonStatusChangedEvent();
        }

        /// <summary>
        /// Stops polling and resets layoutBuilt, so the next BuildLayout repeats the full setup,
        /// including a new static curve request.
        /// </summary>
        public override void Unload()
        {
            if (timer != null)
                timer.Enabled = false;
            if (timer != null)
                timer.Elapsed -= OnTimerTick;
            layoutBuilt = false;
            base.Unload();
        }

        /// <summary>
        /// Same teardown as Unload before the base layout is destroyed.
        /// </summary>
        public override void DestroyLayout()
        {
            if (timer != null)
                timer.Enabled = false;
            if (timer != null)
                timer.Elapsed -= OnTimerTick;
            layoutBuilt = false;
            base.DestroyLayout();
        }

        public override HMIPresenter CreateHMIPresenter(string id)
        {
            // Builds a new presenter on every call and stores it both in the base property and in
            // the typed field used by the rest of this class.
            return SketchViewPresenter = presenter = new TorqueSpeedCurvePresenter(id, this);
        }

        public override HMIPresenter GetHMIPresenter(string id)
        {
            return SketchViewPresenter;
        }

        /// <summary>
        /// Home and Commit follow the permission; Discard is left unchanged.
        /// </summary>
        public override void SetAllowModificationValue(bool allowModification)
        {
            base.SetAllowModificationValue(allowModification);
            HomeEnabled = allowModification;
            CommitEnabled = allowModification;
            RaiseButtonStatusChangedEvent();
        }

        #region Action buttons
        /// <summary>
        /// These flags are plain properties: setting them notifies nobody, so callers raise
        /// ButtonStatusUpdateEvent afterwards.
        /// </summary>
        public bool HomeEnabled { get; set; }
        public bool DiscardEnabled { get; set; }
        public bool CommitEnabled { get; set; }
        public bool DiscardVisible { get; set; }
        public bool CommitVisible { get; set; }
        public bool HomeVisible { get; set; }
        public event EventHandler<System.EventArgs> ButtonStatusUpdateEvent;
        public event EventHandler<System.ComponentModel.CancelEventArgs> ClosePanel;

        private void RaiseButtonStatusChangedEvent()
        {
            if (ButtonStatusUpdateEvent != null)
                ButtonStatusUpdateEvent(this, System.EventArgs.Empty);
        }

        /// <summary>
        /// Synchronous; the action result is ignored and the panel stays open.
        /// </summary>
        public void OnCommitClick()
        {
            presenter.SendPerformActionRequest("ApplyChanges", null);
        }

        /// <summary>
        /// The cancel action completes before ClosePanel is raised; the event args are not read
        /// after the handlers run.
        /// </summary>
        public void OnDiscardClick()
        {
            presenter.SendPerformActionRequest("CancelChanges", null);
            if (ClosePanel != null)
                ClosePanel(this, new System.ComponentModel.CancelEventArgs());
        }

        public void OnHomeClick()
        {
            if (ClosePanel != null)
            {
                ClosePanel(this, new System.ComponentModel.CancelEventArgs());
            }
        }
        #endregion Action buttons

        /// <summary>
        /// Does nothing when the state is unchanged. Going online requests the static curves again
        /// and enables the timer at once, but ticks skip until that upload finishes; going offline
        /// disables the timer.
        /// </summary>
        internal void SetOnlineState(bool isOnline)
        {
            if (online != isOnline)
            {
                online = isOnline;
                if (online)
                {
                    uploadingStaticCurve = true;
                    lblStatus.Text = Resources.PumpCharacteristic_Message_Uploading_Curves;
                    presenter.SendPerformActionRequestAsync("UploadStaticCurveFile", null);
                    pbRefresh.Visible = true;
                }
                timer.Enabled = online;
            }
        }

        /// <summary>
        /// The async response may arrive off the UI thread, so the call is re-posted with
        /// BeginInvoke. Only a list with exactly one curve is drawn, but the timer is enabled and
        /// the upload state reset in every case.
        /// </summary>
        internal void DisplayStaticCurve(List<StaticCurves> curves)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => DisplayStaticCurve(curves)));
                return;
            }

            staticCurves = curves;

            if (IsHandleCreated && curves != null && curves.Count == 1)
            {
                // Clears earlier series so a repeated upload replaces the drawing instead of
                // adding to it.
                chart1.Clear();
                StaticCurves staticCurve = curves[0];
                chart1.XAxisTitle = String.Format(Resources.TorqueSpeedCurve_XAxis_Title, staticCurve.XUnit);
                chart1.YAxisTitle = String.Format(Resources.TorqueSpeedCurve_YAxis_Title, staticCurve.YUnit);
                // Hidden extra axis carrying a series that draws a horizontal line at y = 0; its
                // end points are added after the curve series.
                ChartAxis xaxis = new ChartAxis(ChartOrientation.Horizontal)
                {
                    RangeType = ChartAxisRangeType.Set,
                    DrawGrid = false,
                    IsVisible = false,
                    OpposedPosition = true,
                    ForeColor = Color.FromArgb(98, 100, 105)
                };
                xaxis.LineType.ForeColor = Color.FromArgb(98, 100, 105);
                xaxis.LineType.BackColor = Color.FromArgb(98, 100, 105);
                chart1.ChartControl.Axes.Add(xaxis);
                ChartSeries xaxisSeries = new ChartSeries() { Type = ChartSeriesType.Line, XAxis = xaxis };
                xaxisSeries.Style.Interior = new BrushInfo(Color.FromArgb(66, 180, 230));
                chart1.AddSeries(xaxisSeries);

                // Built as horizontal, then turned vertical in the initializer, to carry the line
                // at x = 0.
                ChartAxis yaxis = new ChartAxis(ChartOrientation.Horizontal)
                {
                    RangeType = ChartAxisRangeType.Set,
                    DrawGrid = false,
                    IsVisible = false,
                    OpposedPosition = true,
                    Orientation = ChartOrientation.Vertical,
                    ForeColor = Color.FromArgb(98, 100, 105)
                };
                yaxis.LineType.ForeColor = Color.FromArgb(98, 100, 105);
                yaxis.LineType.BackColor = Color.FromArgb(98, 100, 105);
                chart1.ChartControl.Axes.Add(yaxis);
                var yaxisSeries = new ChartSeries() { Type = ChartSeriesType.Line, YAxis = yaxis };
                yaxisSeries.Style.Interior = new BrushInfo(Color.FromArgb(66, 180, 230));
                chart1.AddSeries(yaxisSeries);

                // Each series is named by its id, which DisplayDynamicCurve later uses to find it
                // with GetSeries.
                foreach (StaticSeries series in staticCurve.series)
                {
                    var curveSeries = new ChartSeries(series.id, ChartSeriesType.Line);
                    
                    
                    curveSeries.Style.Interior = new BrushInfo(GetColor(series.color));
                    curveSeries.Style.Border.DashStyle = GetDashStyle(series.dashStyle);
                    curveSeries.Style.Border.Width = GetWidth(series.width);
                    //Try to see if point is marked
                    ChartSymbolInfo symbolInfo= GetSymbol(series.marker);
                    // Unknown, null or empty marker names yield null and leave the library's
                    // default symbol.
                    if (symbolInfo != null) { curveSeries.Style.Symbol = symbolInfo; }

                    /* Point marking: if one point set symbol to diamond on same colour*/
                    if (symbolInfo == null && series.data.Count == 1)
                        curveSeries.Style.Symbol = GetSymbol("CustomIcon3", series.color);

                    // Each entry needs at least two values, x at index 0 and y at index 1; a
                    // shorter list throws ArgumentOutOfRangeException and extra values are
                    // ignored.
                    foreach (List<double> points in series.data)
                    {
                        curveSeries.Points.Add(points[0], points[1]);   
                    }
                    curveSeries.PointsToolTipFormat = seriesFormat;
                    chart1.AddSeries(curveSeries);
                }
                // Grey title background when the curve has no series, blue otherwise.
                chart1.CustomTitleBackColor = staticCurve.series.Count == 0 ? Color.FromArgb(159, 160, 164) : Color.FromArgb(66, 180, 230);
                // The primary axis ranges are read only after all series are added, so the zero
                // lines span the ranges at that moment; for example, an X range of 0 to 1.2 gives
                // a line from (0, 0) to (1.2, 0).
                xaxisSeries.Points.Add(chart1.ChartControl.PrimaryXAxis.Range.Min, 0);
                xaxisSeries.Points.Add(chart1.ChartControl.PrimaryXAxis.Range.Max, 0);

                yaxisSeries.Points.Add(0, chart1.ChartControl.PrimaryYAxis.Range.Min);
                yaxisSeries.Points.Add(0, chart1.ChartControl.PrimaryYAxis.Range.Max);
            }
            // Runs even if nothing was drawn, so polling starts regardless; OnTimerTick still
            // checks the online state.
            timer.Enabled = true;
            uploadingStaticCurve = false;
            lblStatus.Text = string.Empty;
            pbRefresh.Visible = false;

        }

        /// <summary>
        /// Changes only CommitEnabled, re-posted to the UI thread when called from another thread.
        /// </summary>
        public void SetActionState(bool newValue)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => SetActionState(newValue)));
                return;
            }
            CommitEnabled = newValue;
            RaiseButtonStatusChangedEvent();
        }

        public void SetActionButtonsVisiblity(bool isVisible)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => SetActionButtonsVisiblity(isVisible)));
                return;
            }
            ShowButtons(isVisible);
        }

        /// <summary>
        /// Needs a static curve list to have arrived first. Only chart series whose id matches are
        /// updated, and their points are replaced, not appended; unmatched ids are ignored.
        /// </summary>
        internal void DisplayDynamicCurve(List<DynamicCurve> curves)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => DisplayDynamicCurve(curves)));
                return;
            }
            if (IsHandleCreated && staticCurves != null && curves != null && curves.Count == 1)
            {
                foreach (DynamicSeries series in curves[0].series)
                {
                    // Get the series
                    ChartSeries chartSeries = chart1.GetSeries(series.id);
                    if (chartSeries != null)
                    {
                        chartSeries.Points.Clear();
                        foreach (List<double> points in series.data)
                        {
                            chartSeries.Points.Add(points[0], points[1]);
                        }
                    }
                }

            }
            // Cleared on every call, even when nothing was updated, so the next tick can request
            // again.
            uploadingDynCurve = false;
        }

        private void UpdateControlChecked(Control control, bool checkedState)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => UpdateControlChecked(control, checkedState)));
                return;
            }
            RadioButton rb = control as RadioButton;
            if (rb != null)
            {
                rb.Checked = checkedState;
                return;
            }
            CheckBox cb = control as CheckBox;
            if (cb != null)
            {
                cb.Checked = checkedState;
            }
        }

        /// <summary>
        /// Runs on a thread pool thread. The flag is set before sending, so following ticks skip
        /// until DisplayDynamicCurve clears it; checking Enabled skips a tick that fires after the
        /// timer was disabled.
        /// </summary>
        private void OnTimerTick(object sender, ElapsedEventArgs e)
        {
            if (!uploadingStaticCurve && !uploadingDynCurve && online)
                if (timer.Enabled)
                {
                    uploadingDynCurve = true;
                    presenter.SendPerformActionRequestAsync("UploadDynamicCurveFile", null);
                }
        }

        /// <summary>
        /// Maps marker names to symbols with a case-sensitive match. Only "circle" sets a fixed
        /// blue color; the other shapes keep the library's default color.
        /// </summary>
        private ChartSymbolInfo GetSymbol(string marker)
        {
            ChartSymbolInfo symbol = null;
            if (!String.IsNullOrEmpty(marker))
            {
                switch (marker)
                {
                    case "circle":
                        symbol = new ChartSymbolInfo()
                        {
                            Shape = ChartSymbolShape.Circle,
                            Size = new Size(8, 8),
                            Color = Color.FromArgb(66, 180, 230),
                            Border = { Color = Color.FromArgb(66, 180, 230) }
                        };
                        break;
                    case "CustomIcon1":
                        symbol = new ChartSymbolInfo()
                        {
                            Shape = ChartSymbolShape.Square,
                            Size = new Size(10, 10),
                        };
                        break;
                    case "CustomIcon2":
                        symbol = new ChartSymbolInfo()
                        {
                            Shape = ChartSymbolShape.Star,
                            Size = new Size(12, 12),
                        };
                        break;
                    case "CustomIcon3":
                        symbol = new ChartSymbolInfo()
                        {
                            Shape = ChartSymbolShape.Diamond,
                            Size = new Size(10, 10),
                        };
                        break;
                }
            }
            return symbol;
        }
        /// <summary>
        /// Same mapping as the overload above, except that "CustomIcon3" takes its fill and border
        /// color from the given color string.
        /// </summary>
        private ChartSymbolInfo GetSymbol(string marker,string color)
        {
            ChartSymbolInfo symbol = null;
            if (!String.IsNullOrEmpty(marker))
            {
                switch (marker)
                {
                    case "circle":
                        symbol = new ChartSymbolInfo()
                        {
                            Shape = ChartSymbolShape.Circle,
                            Size = new Size(8, 8),
                            Color = Color.FromArgb(66, 180, 230),
                            Border = { Color = Color.FromArgb(66, 180, 230) }
                        };
                        break;
                    case "CustomIcon1":
                        symbol = new ChartSymbolInfo()
                        {
                            Shape = ChartSymbolShape.Square,
                            Size = new Size(10, 10),
                        };
                        break;
                    case "CustomIcon2":
                        symbol = new ChartSymbolInfo()
                        {
                            Shape = ChartSymbolShape.Star,
                            Size = new Size(12, 12),
                        };
                        break;
                    case "CustomIcon3":
                        symbol = new ChartSymbolInfo()
                        {
                            Shape = ChartSymbolShape.Diamond,
                            Size = new Size(10, 10),
                            Color = GetColor(color),
                            Border = { Color = GetColor(color) }
                        };
                        break;
                }
            }
            return symbol;
        }

        /// <summary>
        /// Only the exact string "longdash" gives Dash; null, empty or any other value gives Solid.
        /// </summary>
        private System.Drawing.Drawing2D.DashStyle GetDashStyle(string dashStyle)
        {
            System.Drawing.Drawing2D.DashStyle style = System.Drawing.Drawing2D.DashStyle.Solid;
            if (!string.IsNullOrEmpty(dashStyle))
            {
                if (dashStyle == "longdash")
                {
                    style = System.Drawing.Drawing2D.DashStyle.Dash;
                }
                else
                {
                    style = System.Drawing.Drawing2D.DashStyle.Solid;
                }
            }
            return style;
        }

        /// <summary>
        /// Null or empty gives black; otherwise ColorTranslator.FromHtml parses an HTML color such
        /// as "#42B4E6" or a named color, and throws on a string it cannot parse.
        /// </summary>
        private Color GetColor(string color)
        {
            Color retVal = Color.Black;
            if (!String.IsNullOrEmpty(color))
            {
                retVal = System.Drawing.ColorTranslator.FromHtml(color);
            }
            return retVal;
        }

        /// <summary>
        /// A parsed width is enlarged by a quarter, so "2" gives 2.5 and "4" gives 5; a null, empty
        /// or unparseable value gives 1, and "0" gives 0.
        /// </summary>
        private float GetWidth(string width)
        {
            float widthF = 0;
            if (!string.IsNullOrEmpty(width) && float.TryParse( width , out widthF))
            {
                widthF = widthF + (widthF * ((float)25 / (float)100));//increase width by 25%
                return widthF;
            }
            return 1;
        }
    }
}
