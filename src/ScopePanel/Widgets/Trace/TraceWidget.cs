/*
 * Hosts the oscilloscope chart and its toolbar, and passes data between them and a presenter.
 * Button clicks and chart events go out as named action requests through SendPerformActionRequest,
 * while public methods push channels, traces and sampling settings from outside into the chart.
 * The acquisition state comes in through ScopesStatusManagement, whose setter looks for
 * transitions to start a one-second countdown or refetch slow-motion data, then recomputes which
 * toolbar controls are enabled. The start, stop, force-trigger and keep-trace buttons are enabled
 * only when their own flag and allowModification are both true, so either one can change first.
 * HmiPresenter, Toolbar and ColorManager must be assigned before the members that use them run.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ArchitectureLayer.Architecture;
using Oscilloscope.Graph;
using Oscilloscope.Graph.Components;
using Oscilloscope.Graph.Data;
using ScopeCommon;
using ScopePanel.Properties;

#endregion

namespace ScopePanel.Widgets.Trace
{
    /// <summary>
    /// Widget to display a graph to visualise user provided parameters.
    /// </summary>
    [ToolboxItem(false)]
    public sealed partial class TraceWidget : UserControl
    {
        #region Delegates

        /// <summary>
        /// Lets SetForceTriggerVisible call itself again on the UI thread through Invoke when a
        /// background thread sets ForceTriggerSupported.
        /// </summary>
        private delegate void InvokeSetForceTriggerVisible(bool isVisible);

        /// <summary>
        /// Lets UpdateTrace queue itself on the UI thread through BeginInvoke when trace data
        /// arrives from another thread.
        /// </summary>
        private delegate void InvokeUpdateTrace(string traceId, Dictionary<double, double> data);

        #endregion

        #region Fields

        /// <summary>
        /// Created in the constructor before SetLanguage, which attaches every tooltip text to this
        /// single instance.
        /// </summary>
        private readonly ToolTip toolTip;

        /// <summary>
        /// The current acquisition state. The setter pushes it into the chart, and
        /// UpdateButtonStatus derives the toolbar enabled states from it.
        /// </summary>
        private ScopeCommon.ScopeStates scopesStatusManagement;

        /// <summary>
        /// Holds the state from before the latest assignment, so the setter can react to leaving
        /// STARTING or STARTED rather than to the new value alone.
        /// </summary>
        private ScopeCommon.ScopeStates lastScopeState;

        /// <summary>
        /// Seconds left on the countdown label. It is seeded when the state leaves STARTING, and
        /// each timer tick lowers it by one while it is above zero.
        /// </summary>
        private double remainingTime = 0;

        private bool forceTriggerSupported;

        private bool keepTrace;

        /// <summary>
        /// Last value given to the progress bar. It stays within the bar's 0 to 100 range, because
        /// the setter rejects anything outside it.
        /// </summary>
        private int remainingRecordingTime;

        private bool remainingRecordingTimeVisible;

        private bool supportedRemainingRecordingTime;

        /// <summary>
        /// Duration reported by the presenter. For SCOPE it is used as is, and for other scope
        /// types it is divided by 1,000,000 before the trigger delay is subtracted.
        /// </summary>
        private double samplingDuration;

        /// <summary>
        /// Ticks every 1000 ms once started. It is only started when the state leaves
        /// DATA_ACQUISITION_STARTING.
        /// </summary>
        private System.Windows.Forms.Timer timer;

        private Color color = SystemColors.ButtonShadow;

        private ScopeCommon.TraceDisplayType displayType;

        /// <summary>
        /// Window size kept by SetTraceSamplingWindow so that PrepareScopeDataAcquisition can apply
        /// it again for the slow-motion scope.
        /// </summary>
        private double _windowSize;

        /// <summary>
        /// Sampling duration kept by SetTraceSampling or SetTraceSamplingWindow. It is applied
        /// again before an acquisition starts and when multi-view is toggled.
        /// </summary>
        private double _samplingDuration;
        /// <summary>
        /// Derived as windowSize / 180 * 1000 and passed to the chart with slow-motion updates. For
        /// example, a window size of 360 gives 2000.
        /// </summary>
        private double _samplingRate;

        /// <summary>
        /// The requested enabled flags, kept apart from the buttons. A button's Enabled value is
        /// the flag AND allowModification, so it can be recomputed whenever either side changes.
        /// </summary>
        private bool startEnable;
        private bool stopEnable;
        private bool forceTriggerStartEnable;

        #endregion

        #region Events

        /// <summary>
        /// Occurs on showing trace in full screen mode.
        /// </summary>
        public event EventHandler<EventArgs> TraceFullScreenEvent = delegate { };

        /// <summary>
        /// Occurs on keep trace toggle button changed.
        /// </summary>
        public event EventHandler KeepTraceChanged = delegate { };

        /// <summary>
        /// Occurs on showing the help content.
        /// </summary>
        public event EventHandler<EventArgs> ShowHelpEvent = delegate { };

        #endregion

        #region Construction

        /// <summary>
        /// Widget to display a graph to visualise user provided parameters.
        /// </summary>
        public TraceWidget()
        {
            // Must run first, because the lines below subscribe to scopeControl and touch
            // btnShowGrid, and both are created here.
            InitializeComponent();

            this.toolTip = new ToolTip();

            // Needs the tooltip created on the line above.
            SetLanguage();

            // These chart events are mostly passed on to the presenter as action requests. Channel
            // deletion instead returns the channel's color to the color manager.
            this.scopeControl.TraceSelected += new EventHandler<TraceEventArgs>(this.scopeTrace_TraceSelected);
            this.scopeControl.TraceRemoved += new EventHandler<TraceEventArgs>(this.scopeTrace_TraceRemoved);
            this.scopeControl.TraceCommentAdd += this.scopeTrace_TraceCommentAdd;
            this.scopeControl.AutoScaleApplied += this.scopeControl_AutoScaleApplied;
            this.scopeControl.TraceChannelDeleted += this.ScopeControl_TraceChannelDeleted;

            // Created here but not started. The state setter starts it when a countdown begins.
            this.timer = new System.Windows.Forms.Timer();
            this.timer.Tick += new EventHandler(timer_Tick);

            //Initial value of grid checkbox
            this.scopeControl.ShowGridlines = true;
            // The designer leaves the chart's gridlines off, so they are switched on here and the
            // toggle is set to match. btnShowGrid_Click only flips the chart value, so both must
            // start in agreement.
            btnShowGrid.Checked = true;
        }

        #endregion

        #region Properties

        public IKernel kernel { get; set; }

        /// <summary>
        /// Gets the scope <see cref="ScopeControl"/>.
        /// </summary>
        /// <value>The scope control object. </value>
        public ScopeControl ScopeControl
        {
            get
            {
                return this.scopeControl;
            }
        }

        /// <summary>
        /// Gets or sets the parameter chart border color.
        /// </summary>
        /// <value>The parameter chart border color.</value>
        [Browsable(true)]
        public Color BorderColor
        {
            get
            {
                return this.color;
            }

            set
            {
                this.color = value;
                this.Invalidate(this.Bounds);
            }
        }

        /// <summary>
        /// Gets or sets the trace display Type.
        /// </summary>
        /// <value>The trace display Type.</value>
        public ScopeCommon.TraceDisplayType DisplayType
        {
            get
            {
                return this.displayType;
            }

            set
            {
                // Assigning the current value does nothing, so the toolbar is only touched on a
                // real change.
                if (this.displayType != value)
                {
                    this.displayType = value;                    

                    this.scopeControl.DisplayType = displayType;

                    // Keeps the toolbar FFT switch in step with the type: FFT checks it, and any
                    // other type clears it if it is checked. Toolbar must be assigned before this
                    // runs.
                    if (displayType != ScopeCommon.TraceDisplayType.FFT && Toolbar.SwitchFftChecked)
                    {
                        Toolbar.SwitchFftChecked = false;
                    }
                    else if (displayType == ScopeCommon.TraceDisplayType.FFT)
                    {
                        Toolbar.SwitchFftChecked = true;
                    }
                }
            }
        }

        /// <summary>
        /// Write-only. AddChannelTrace, RemoveChannel(string) and the chart's channel-deleted
        /// handler all take colors from it or return colors to it.
        /// </summary>
        public TraceColorManager ColorManager
        {
            set
            {
                this.colorManager = value;
            }
        }

        /// <summary>
        /// Returns true in every case.
        /// </summary>
        public bool TraceFullScreenEnabled
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Text of the status label. LoadData also writes the label directly.
        /// </summary>
        public string AcquisitionStatus
        {
            get
            {
                return lblRecordingStatus.Text;
            }

            set
            {
                lblRecordingStatus.Text = value;
            }
        }

        public bool StartEnable
        {
            get
            {
                return this.startEnable;
            }

            set
            {
                // For example, StartEnable = true while modification is not allowed leaves the
                // button disabled. A later SetAllowModification(true) enables it from the stored
                // flag.
                this.startEnable = value;
                this.btnStartTrace.Enabled = this.startEnable && allowModification;
            }
        }

        public bool StopEnable
        {
            get
            {
                return this.stopEnable;
            }

            set
            {
                this.stopEnable = value;
                this.btnStopTrace.Enabled = this.stopEnable && allowModification;
            }
        }

        public bool ForceTriggerStartEnable
        {
            get
            {
                return this.forceTriggerStartEnable;
            }

            set
            {
                this.forceTriggerStartEnable = value;
                this.btnForceTrigger.Enabled = this.forceTriggerStartEnable && allowModification;
            }
        }

        /// <summary>
        /// Reads and writes the button's visibility directly on the calling thread. Unlike
        /// ForceTriggerSupported, it neither records the field nor marshals to the UI thread.
        /// </summary>
        public bool IsForceTriggerSupported
        {
            get
            {
                return this.btnForceTrigger.Visible;
            }

            set
            {
                this.btnForceTrigger.Visible = value;
            }
        }

        public int RemainingRecordingTime
        {
            get
            {
                return this.remainingRecordingTime;
            }

            set
            {                
                // Only values from 0 to 100 that differ from the current one are applied, matching
                // the bar's designer range. A value of 120 or -1 is ignored and the previous value
                // stays.
                if (value >= 0 && value <= 100 && this.remainingRecordingTime != value)
                {
                    this.remainingRecordingTime = value;
                    this.pbRemainingTime.Value = this.remainingRecordingTime;
                    // Repaints the bar at once instead of waiting for the next paint message.
                    this.pbRemainingTime.Refresh();
                }
            }
        }

        public bool RemainingRecordingTimeVisible
        {
            get
            {
                return this.remainingRecordingTimeVisible;
            }

            set
            {
                this.remainingRecordingTimeVisible = value;
                // The countdown label and the progress bar are always shown or hidden together.
                // UpdateButtonStatus sets this for each state.
                this.lblSamplingDuration.Visible = this.remainingRecordingTimeVisible;
                this.pbRemainingTime.Visible = this.remainingRecordingTimeVisible;
            }
        }

        public bool SupportedRemainingRecordingTime
        {
            get
            {
                return this.supportedRemainingRecordingTime;
            }

            set
            {
                this.supportedRemainingRecordingTime = value;
                // When remaining time is not supported, the bar shows an indeterminate marquee at
                // speed 30. Otherwise it shows blocks filled from RemainingRecordingTime.
                if (!this.supportedRemainingRecordingTime)
                {
                    this.pbRemainingTime.Style = ProgressBarStyle.Marquee;
                    this.pbRemainingTime.MarqueeAnimationSpeed = 30;
                }
                else
                {
                    this.pbRemainingTime.Style = ProgressBarStyle.Blocks;
                }
            }
        }

        private void SetForceTriggerVisible(bool isVisible)
        {
            // Off the UI thread, Invoke blocks until this same method has run again on the UI
            // thread, where InvokeRequired is false.
            if (this.InvokeRequired)
            {
                var invoker = new InvokeSetForceTriggerVisible(SetForceTriggerVisible);
                Invoke(invoker, isVisible);
            }
            else
            {
                this.btnForceTrigger.Visible = isVisible;
            }
        }

        public bool ForceTriggerSupported
        {
            get
            {
                return this.forceTriggerSupported;
            }

            set
            {
                this.forceTriggerSupported = value;
                // Stores the flag first, then shows or hides the button on the UI thread.
                SetForceTriggerVisible(value); 
            }
        }

        public bool KeepTrace
        {
            get
            {
                return this.keepTrace;
            }

            set
            {
                // Every assignment runs all of these steps, even when the value does not change.
                // KeepTraceChanged subscribers see the new field value before the chart and the
                // presenter have been updated.
                this.keepTrace = value;
                this.btnKeepTrace.Checked = value;
                this.KeepTraceChanged.Invoke(this, EventArgs.Empty);
                // Resetting firstRun makes the next ManageKeepTrace call skip reordering the trace
                // ages and only clear the flag.
                this.firstRun = true;

                this.scopeControl.IsKeepTraceActive = keepTrace;

                this.SendPerformActionRequest("SetKeepTrace", keepTrace);
            }
        }

        void timer_Tick(object sender, EventArgs e)
        {
            // Counts down one second per tick while the value is above zero. At zero or below the
            // label is no longer updated.
            if (remainingTime > 0.00)
            {
                remainingTime = remainingTime - 1;
                TimeSpan timeLeft = TimeSpan.FromSeconds(remainingTime);
                // TimeSpan.Hours runs from 0 to 23, so a day prefix is added from one day up. For
                // example, 90060 seconds is 1 day, 1 hour, 1 minute and 0 seconds, shown as
                // 01d:01h:01m:00s.
                string durationText = string.Format("{0:D2}h:{1:D2}m:{2:D2}s", timeLeft.Hours, timeLeft.Minutes, timeLeft.Seconds);
                if (timeLeft.Days > 0)
                {
                    durationText = string.Format("{0:D2}d:{1:D2}h:{2:D2}m:{3:D2}s", timeLeft.Days, timeLeft.Hours, timeLeft.Minutes, timeLeft.Seconds);
                }

                this.lblSamplingDuration.Text = durationText;
            }
        }

        /// <summary>
        /// Gets or sets the scope start stop status.
        /// </summary>
        /// <value>The scope start stop status. </value>
        public ScopeCommon.ScopeStates ScopesStatusManagement
        {
            get
            {
                return this.scopesStatusManagement;
            }

            set
            {
                // Captured before the overwrite. Assigning the same state twice in a row makes
                // lastScopeState equal to that state.
                this.lastScopeState = this.scopesStatusManagement;

                this.scopesStatusManagement = value;
                this.scopeControl.ScopesStatusManagement = scopesStatusManagement;

                // Runs on any transition out of STARTING. HmiPresenter must be set, and "Duration"
                // must return a boxed double or the cast throws.
                if (this.lastScopeState == ScopeStates.DATA_ACQUISITION_STARTING)
                {
                    this.samplingDuration = (double)this.HmiPresenter.SendGetInfoRequest("Duration");

                    object[] triggerDelay = this.HmiPresenter.SendGetInfoRequest("TriggerDelay") as object[];

                    // For SCOPE the remaining time is duration minus the first trigger delay
                    // entry: 10 and 2 give 8 s, shown as 00h:00m:08s. If triggerDelay is null, the
                    // previous remainingTime is kept.
                    if (this.scopeType == ScopeType.SCOPE)
                    {
                        if (triggerDelay != null)
                        {
                            double timeDone = ((double)(triggerDelay[0]));
                            this.remainingTime = this.samplingDuration - timeDone;
                        }
                    }
                    else
                    {
                        // For other scope types both branches require exactly two entries and
                        // compute the same value. For example, a duration of 30,000,000 and a
                        // delay of 5 give 25 s.
                        if (triggerDelay != null && triggerDelay.Length == 2 && triggerDelay[1] == null)
                        {
                            double timeDone = ((double)(triggerDelay[0]));
                            this.remainingTime = (this.samplingDuration / 1000000) - timeDone;
                        }
                        else if (triggerDelay != null && triggerDelay.Length == 2)
                        {
                            double timeDone = ((double)(triggerDelay[0]));
                            this.remainingTime = (this.samplingDuration / 1000000) - timeDone;
                        }

                    }

                    // Shows the starting value at once. The timer's first tick comes one second
                    // later and subtracts one.
                    TimeSpan timeLeft = TimeSpan.FromSeconds(remainingTime);
                    string durationText = string.Format("{0:D2}h:{1:D2}m:{2:D2}s", timeLeft.Hours, timeLeft.Minutes, timeLeft.Seconds);
                    if (timeLeft.Days > 0)
                    {
                        durationText = string.Format("{0:D2}d:{1:D2}h:{2:D2}m:{3:D2}s", timeLeft.Days, timeLeft.Hours, timeLeft.Minutes, timeLeft.Seconds);
                    }

                    this.lblSamplingDuration.Text = durationText;

                    // The interval is set before Start, so the first tick already uses one-second
                    // steps.
                    this.timer.Interval = 1000;
                    this.timer.Start(); 
                }

                // Slow-motion scope leaving STARTED: the chart is cleared and refilled with every
                // trace fetched from the presenter. BeginUpdate and EndUpdate put the whole refill
                // into one update.
                if ((scopeType == ScopeCommon.ScopeType.SLOW_MOTION_SCOPE && lastScopeState == ScopeStates.DATA_ACQUISITION_STARTED)) 
                {
                    scopeControl.BeginUpdate();
                    scopeControl.ClearDataPoints();

                    IList<TraceControlInfo> listTraceControlInfo =
                        this.SendPerformActionRequest("FetchTraceDataList") as IList<TraceControlInfo>;

                    if (listTraceControlInfo != null)
                    {
                        foreach (TraceControlInfo traceControlInfo in listTraceControlInfo)
                        {
                            scopeControl.UpdateTraceData(traceControlInfo.TraceId, traceControlInfo.Data);

                        }
                    }
                    scopeControl.AutoScale();
                    scopeControl.ManageScrollSlowScope();

                    ScopeControl.ClearMinValueData();
                    scopeControl.EndUpdate();
                }
                else if (this.scopeType == ScopeCommon.ScopeType.SLOW_MOTION_SCOPE && this.scopeControl.ScopesStatusManagement == ScopeCommon.ScopeStates.DATA_ACQUISITION_STARTING )
                {
                    scopeControl.AutoScale();
                    
                }
                // Runs on every assignment, so toolbar states follow each state change.
                this.UpdateButtonStatus();
            }
        }

        private void UpdateButtonStatus()
        {
            // Keep trace needs both a stopped acquisition and allowModification. Multi-view and
            // the cursor tools only need a stopped acquisition.
            this.btnKeepTrace.Enabled = this.scopesStatusManagement == ScopeStates.DATA_ACQUISITION_STOPPED && allowModification;

            this.btnMultiView.Enabled = this.scopesStatusManagement == ScopeStates.DATA_ACQUISITION_STOPPED;

            // Toolbar must be assigned before any state change reaches here.
            this.Toolbar.CursorEnabled = this.scopesStatusManagement == ScopeStates.DATA_ACQUISITION_STOPPED;
            this.Toolbar.SingleCursorEnabled = this.scopesStatusManagement == ScopeStates.DATA_ACQUISITION_STOPPED;
            this.Toolbar.VerticalCursorEnabled = this.scopesStatusManagement == ScopeStates.DATA_ACQUISITION_STOPPED;
            this.Toolbar.HorizontalCursorEnabled = this.scopesStatusManagement == ScopeStates.DATA_ACQUISITION_STOPPED;

            // The countdown and progress bar are visible only while STARTED or
            // WAITING_FOR_TRIGGER. Every running state disables delete-all on the chart, and
            // STOPPED refreshes it. Any other state value leaves the visibility unchanged.
            switch (this.scopesStatusManagement)
            {
                case ScopeCommon.ScopeStates.UNDEFINED:
                    this.RemainingRecordingTimeVisible = false;

                    break;
                case ScopeCommon.ScopeStates.DATA_ACQUISITION_STOPPED:
                    this.RemainingRecordingTimeVisible = false;
                    this.scopeControl.RefreshScopeControl();
                    break;
                case ScopeCommon.ScopeStates.DATA_ACQUISITION_STARTING:
                    this.RemainingRecordingTimeVisible = false;
                    this.scopeControl.DisableDeleteAllTrace();
                    break;
                case ScopeCommon.ScopeStates.DATA_ACQUISITION_STARTED:
                    this.RemainingRecordingTimeVisible = true;
                    this.scopeControl.DisableDeleteAllTrace();
                    break;
                case ScopeCommon.ScopeStates.WAITING_FOR_TRIGGER:
                    this.RemainingRecordingTimeVisible = true;
                    this.scopeControl.DisableDeleteAllTrace();
                    break;

            }
        }

        /// <summary>
        /// The wrapper SendPerformActionRequest accepts a null presenter, but LoadData and the
        /// state setter call it directly, so it must be set before those run.
        /// </summary>
        public ScopePresenter HmiPresenter { get; set; }

        public bool FirstRun
        {
            get
            {
                return this.firstRun;
            }

            set
            {
                this.firstRun = value;
            }
        }

        /// <summary>
        /// Write-only. LoadData overwrites it with the presenter's ActiveScopeType.
        /// </summary>
        public ScopeType ScopeType
        {
            set
            {
                this.scopeType = value;
            }
        }

        /// <summary>
        /// Used by DisplayType, UpdateButtonStatus and GroupYAxis without a check, so it must be
        /// assigned first.
        /// </summary>
        public Tools Toolbar { get; set; }

        #endregion

        #region Methods

        #region Public Methods

        /// <summary>
        /// True at start and after every KeepTrace assignment. ManageKeepTrace consumes it by
        /// skipping one age reorder.
        /// </summary>
        private bool firstRun = true;

        private ScopeCommon.ScopeType scopeType;

        /// <summary>
        /// False by default, so every button gated by it stays disabled until
        /// SetAllowModification(true) is called.
        /// </summary>
        private bool allowModification;

        private TraceColorManager colorManager;

        /// <summary>
        /// Loads the widget data.
        /// </summary>
        public void LoadData()
        {
            // Each key is cast straight to its type, so the presenter must return matching values.
            // The keep-trace button follows the start flag here, the same rule
            // SetAllowModification uses.
            bool startEnable = (bool)this.HmiPresenter.GetInfo("Acquisition_StartEnable");
            this.StartEnable = startEnable;
            this.StopEnable = (bool)this.HmiPresenter.GetInfo("Acquisition_StopEnable");
            this.btnKeepTrace.Enabled = startEnable && allowModification;
            this.lblRecordingStatus.Text = this.HmiPresenter.GetInfo("Acquisition_Status") as string;
            this.scopeType = (ScopeType)this.HmiPresenter.GetInfo("ActiveScopeType");
        }

        #endregion

        #region Private Methods

        #region Localization

        /// <summary>
        /// Attaches the localized tooltip texts from the resources to the toolbar controls and the
        /// status elements.
        /// </summary>
        void SetLanguage()
        {
            this.toolTip.SetToolTip(this.btnKeepTrace, Resources.Tooltip_Command_Trace_KeeTrace);
            this.toolTip.SetToolTip(this.btnFullScreen, Resources.Tooltip_Command_Trace_ToggleFullScreen);
            this.toolTip.SetToolTip(this.btnShowGrid, Resources.Tooltip_Command_Trace_ToggleGridLine);
            this.toolTip.SetToolTip(this.btnMultiView, Resources.Tooltip_Command_Trace_ToggleMultiView);
            this.toolTip.SetToolTip(this.btnStartTrace, Resources.Tooltip_Command_Trace_StartTrace);
            this.toolTip.SetToolTip(this.btnStopTrace, Resources.Tooltip_Command_Trace_StopTrace);
            this.toolTip.SetToolTip(this.btnForceTrigger, Resources.Tooltip_Command_Trace_ForceTrigger);
            this.toolTip.SetToolTip(this.lblRecordingStatus, Resources.Tooltip_Command_TraceRecordingStatus);
            this.toolTip.SetToolTip(this.pbRemainingTime, Resources.Tooltip_Command_Trace_RemainingTimeStatus);
        }

        #endregion

        /// <summary>
        /// Thin wrappers around the chart's batch update, used by SetTraceDisplayType.
        /// </summary>
        private void BeginUpdate()
        {
            this.scopeControl.BeginUpdate();
        }

        private void EndUpdate()
        {
            this.scopeControl.EndUpdate();
        }

        /// <summary>
        /// Shorthand for actions that take no argument. It passes null arguments.
        /// </summary>
        private object SendPerformActionRequest(string actionId)
        {
            return this.SendPerformActionRequest(actionId, null);
        }

        /// <summary>
        /// Returns null when no presenter is set. Callers that cast the result with "as" then get
        /// null and skip their work.
        /// </summary>
        private object SendPerformActionRequest(string actionId, object arguments)
        {
            object result = null;
            if (this.HmiPresenter != null)
            {
                result = this.HmiPresenter.SendPerformActionRequest(actionId, arguments);
            }

            return result;
        }

        #endregion
        #endregion

        #region event methods

        #region Scope

        /// <summary>
        /// This event is handler is used to manage trace details panel.
        /// </summary>
        /// <param name="sender"> </param>
        /// <param name="args"> Event arguments containing the name of the clicked Trace</param>
        private void scopeTrace_TraceRemoved(object sender, TraceEventArgs args)
        {
            this.SendPerformActionRequest("TraceDeleted", args.TraceId);
        }

        private void scopeTrace_TraceCommentAdd(object sender, TraceEventArgs args)
        {
            // Both this chart event and AddTraceComment send the same action with a trace id.
            this.SendPerformActionRequest("AddCommentTrace", args.TraceId);
        }

        private void scopeControl_AutoScaleApplied(object sender, EventArgs e)
        {
            this.SendPerformActionRequest("AutoScaleApplied");
        }

        private void ScopeControl_TraceChannelDeleted(object sender, TraceEventArgs e)
        {
            // Returns the deleted channel's color to the pool so AddChannelTrace can reuse it.
            // ColorManager must be set.
            this.colorManager.SetColorAsUnUsed(e.Color);
        }

        /// <summary>
        /// This event is handler is used to manage trace details panel.
        /// </summary>
        /// <param name="sender"> </param>
        /// <param name="args"> Event arguments containing the name of the selected Trace</param>
        private void scopeTrace_TraceSelected(object sender, TraceEventArgs args)
        {
            // The presenter receives channel id, trace id and trace age as a three-element array
            // in that order.
            this.SendPerformActionRequest("SelectTrace", new object[] { args.ChannelId, args.TraceId, args.TraceAge });
        }

        #endregion

        #region Widget

        /// <summary>
        /// Paint widget with the rounded corners.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!this.DesignMode)
            {
                // Drawn after the base paint so the border lies on top. Width - 1 and Height - 1
                // keep the right and bottom edges inside the client area. The corner radius is 5,
                // and drawing is skipped in the designer.
                this.DrawRoundRect(e.Graphics, new Pen(Color.Gray, 1), 0, 0, this.Width - 1, this.Height - 1, 5);
            }
        }

        private void DrawRoundRect(Graphics g, Pen p, float x, float y, float width, float height, float radius)
        {
            // Builds the outline clockwise from just right of the top-left corner. Each corner is
            // a 90-degree arc inside a 2×radius square, starting at 270 (top right), 0 (bottom
            // right), 90 (bottom left) and 180 (top left).
            GraphicsPath gp = new GraphicsPath();

            ////Top line + Corner top right
            gp.AddLine(x + radius, y, x + width - (radius * 2), y);
            gp.AddArc(x + width - (radius * 2), y, radius * 2, radius * 2, 270, 90);

            ////Right line + Corner bottom right
            gp.AddLine(x + width, y + radius, x + width, y + height - (radius * 2));
            gp.AddArc(x + width - (radius * 2), y + height - (radius * 2), radius * 2, radius * 2, 0, 90);

            ////Bottom line + Corner bottom left
            gp.AddLine(x + width - (radius * 2), y + height, x + radius, y + height);
            gp.AddArc(x, y + height - (radius * 2), radius * 2, radius * 2, 90, 90);


            ////Left line + Corner top left
            gp.AddLine(x, y + height - (radius * 2), x, y + radius);
            gp.AddArc(x, y, radius * 2, radius * 2, 180, 90);
            gp.CloseFigure();
            // The path is drawn once and disposed straight after, since it is only used for this
            // paint.
            g.DrawPath(p, gp);
            gp.Dispose();
        }

        #endregion
        /// <summary>
        /// Handles the Click event of the MultiView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btnMultiView_Click(object sender, EventArgs e)
        {
            // The previous enabled states are recorded and restored rather than set to true, so
            // buttons disabled by the acquisition state stay disabled after the switch.
            bool multiViewEnabled = this.btnMultiView.Enabled;
            bool keepTraceEnabled = this.btnKeepTrace.Enabled;
            bool fullScreenEnabled = this.btnFullScreen.Enabled;
            bool showGridEnabled = this.btnShowGrid.Enabled;

            this.btnMultiView.Enabled = false;
            this.btnKeepTrace.Enabled = false;
            this.btnFullScreen.Enabled = false;
            this.btnShowGrid.Enabled = false;

            // Flips the layout. For SCOPE the stored sampling duration is applied again to the new
            // layout.
            this.scopeControl.AllowMultiview = !this.scopeControl.AllowMultiview;
            if (this.scopeType == ScopeType.SCOPE)
            {
                scopeControl.SetTraceSampling(_samplingDuration);
            }

            this.btnMultiView.Enabled = multiViewEnabled;
            this.btnKeepTrace.Enabled = keepTraceEnabled;
            this.btnFullScreen.Enabled = fullScreenEnabled;
            this.btnShowGrid.Enabled = showGridEnabled;

        }

        /// <summary>
        /// Handles the Click event of the FullScreen control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btnFullScreen_Click(object sender, EventArgs e)
        {
            // The event is initialized with an empty handler, so it is never null and can be
            // raised without subscribers.
            this.TraceFullScreenEvent(this, EventArgs.Empty);
        }

        /// <summary>
        /// Handles the Click event of the btnForceTrigger control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btnForceTrigger_Click(object sender, EventArgs e)
        {
            this.SendPerformActionRequest("ForceTrigger");
        }

        /// <summary>
        /// Handles the Click event of the btnStopTrace control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btnStopTrace_Click(object sender, EventArgs e)
        {
            this.SendPerformActionRequest("StopDataAcquisition");
        }

        /// <summary>
        /// Handles the Click event of the btnStartTrace control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btnStartTrace_Click(object sender, EventArgs e)
        {
            // The button is disabled during the synchronous request, so a second click is not
            // handled while the request runs.
            if (this.btnStartTrace.Enabled)
            {
                this.btnStartTrace.Enabled = false;
                this.SendPerformActionRequest("PrepareStartDataAcquisition");
                this.btnStartTrace.Enabled = true;
            }
        }

        /// <summary>
        /// Prepares the scope data acquisition.
        /// </summary>
        public void PrepareScopeDataAcquisition()
        {
            // Applies the stored sampling settings for the current scope type, then asks the
            // presenter to start. Both keep-trace branches do the same. If the settings were never
            // set, the fields hold zero.
            if (this.KeepTrace)
            {
                if (this.scopeType == ScopeType.SCOPE)
                {
                    scopeControl.SetTraceSampling(_samplingDuration);
                }
                else if (this.scopeType == ScopeType.SLOW_MOTION_SCOPE)
                {
                    scopeControl.SetTraceSamplingWindow(_windowSize, _samplingDuration);

                }
            }
            else if (this.scopeType == ScopeType.SCOPE)
            {
                scopeControl.SetTraceSampling(_samplingDuration);
            }
            else if (this.scopeType == ScopeType.SLOW_MOTION_SCOPE)
            {
                scopeControl.SetTraceSamplingWindow(_windowSize, _samplingDuration);
            }
            this.SendPerformActionRequest("StartDataAcquisition");
        }

        /// <summary>
        /// Manages the keep trace.
        /// </summary>
        /// <param name="list">The trace data of the channels.</param>
        public void ManageKeepTrace(IList<TraceControlInfo> list)
        {
            // Only acts with keep trace on. The first call after KeepTrace changes only clears
            // firstRun, and later calls rotate the four trace ages for each channel.
            if (this.KeepTrace)
            {
                if (!this.firstRun)
                {
                    if (list != null)
                    {
                        foreach (TraceControlInfo traceData in list)
                        {
                            // Updates the chart's active-trace index from the old value to the new
                            // one. It sits outside the try, so an exception here stops the loop.
                            this.scopeControl.UpdateTraceAge(traceData.ChannelId, traceData.OldActioveTrace, traceData.ActiveTrace);

                            try
                            {
                                // The active slot becomes CurrentTrace, and the slots after it
                                // wrap around as Fifth, Forth and Third. For example, with
                                // ActiveTrace 2: Id2 is current, Id3 fifth, Id4 forth and Id1
                                // third. Other values change no ages.
                                switch (traceData.ActiveTrace)
                                {
                                    case 1:
                                        this.scopeControl.UpdateTraceAge(traceData.ChannelId, traceData.TraceId1, Oscilloscope.Graph.Data.TraceAge.CurrentTrace);
                                        this.scopeControl.UpdateTraceAge(traceData.ChannelId, traceData.TraceId2, Oscilloscope.Graph.Data.TraceAge.FifthTrace);
                                        this.scopeControl.UpdateTraceAge(traceData.ChannelId, traceData.TraceId3, Oscilloscope.Graph.Data.TraceAge.ForthTrace);
                                        this.scopeControl.UpdateTraceAge(traceData.ChannelId, traceData.TraceId4, Oscilloscope.Graph.Data.TraceAge.ThirdTrace);
                                        break;
                                    case 2:
                                        this.scopeControl.UpdateTraceAge(traceData.ChannelId, traceData.TraceId1, Oscilloscope.Graph.Data.TraceAge.ThirdTrace);
                                        this.scopeControl.UpdateTraceAge(traceData.ChannelId, traceData.TraceId2, Oscilloscope.Graph.Data.TraceAge.CurrentTrace);
                                        this.scopeControl.UpdateTraceAge(traceData.ChannelId, traceData.TraceId3, Oscilloscope.Graph.Data.TraceAge.FifthTrace);
                                        this.scopeControl.UpdateTraceAge(traceData.ChannelId, traceData.TraceId4, Oscilloscope.Graph.Data.TraceAge.ForthTrace);
                                        break;
                                    case 3:
                                        this.scopeControl.UpdateTraceAge(traceData.ChannelId, traceData.TraceId1, Oscilloscope.Graph.Data.TraceAge.ForthTrace);
                                        this.scopeControl.UpdateTraceAge(traceData.ChannelId, traceData.TraceId2, Oscilloscope.Graph.Data.TraceAge.ThirdTrace);
                                        this.scopeControl.UpdateTraceAge(traceData.ChannelId, traceData.TraceId3, Oscilloscope.Graph.Data.TraceAge.CurrentTrace);
                                        this.scopeControl.UpdateTraceAge(traceData.ChannelId, traceData.TraceId4, Oscilloscope.Graph.Data.TraceAge.FifthTrace);
                                        break;
                                    case 4:
                                        this.scopeControl.UpdateTraceAge(traceData.ChannelId, traceData.TraceId1, Oscilloscope.Graph.Data.TraceAge.FifthTrace);
                                        this.scopeControl.UpdateTraceAge(traceData.ChannelId, traceData.TraceId2, Oscilloscope.Graph.Data.TraceAge.ForthTrace);
                                        this.scopeControl.UpdateTraceAge(traceData.ChannelId, traceData.TraceId3, Oscilloscope.Graph.Data.TraceAge.ThirdTrace);
                                        this.scopeControl.UpdateTraceAge(traceData.ChannelId, traceData.TraceId4, Oscilloscope.Graph.Data.TraceAge.CurrentTrace);
                                        break;

                                }
                            }
                            catch (Exception)
                            {
                            }

                        }
                    }
                }
                else
                {
                    // Consumes the flag set by KeepTrace, so rotation starts with the following
                    // call.
                    this.firstRun = false;
                }
            }
        }

        public void ResetTraceAge(string channelId)
        {
            // Clears the fifth-trace marker and resets the channel's active-trace index from 0 to
            // 1.
            this.scopeControl.FifthTraceReached = false;
            scopeControl.UpdateTraceAge(channelId, 0, 1);
        }
        #endregion

        #region Copy Trace Image
        internal void CopyTraceImage(string fileName, System.Drawing.Imaging.ImageFormat imgFormat)
        {
            this.scopeControl.SaveTraceImage(fileName, imgFormat);
        }

        internal void CopyTraceImageToClipboard()
        {
            // Off the UI thread the copy is queued with BeginInvoke, so this returns before the
            // clipboard is written.
            if (InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(delegate()
                {
                    this.scopeControl.CopyToClipboardTraceImage();
                }));
            }
            else
            {
                this.scopeControl.CopyToClipboardTraceImage();
            }
        }
        #endregion

        /// <summary>
        /// Handles the Click event of the btnKeepTrace control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btnKeepTrace_Click(object sender, EventArgs e)
        {
            // Goes through the property, so the presenter, the chart, firstRun and
            // KeepTraceChanged are all updated.
            this.KeepTrace = !this.KeepTrace;
        }

        private void btnShowGrid_Click(object sender, EventArgs e)
        {
            // Flips the chart setting without reading the button, which relies on both starting in
            // agreement in the constructor.
            scopeControl.ShowGridlines = !scopeControl.ShowGridlines;
        }

        #region Public methods

        public void ChangeTraceSelection(string channelId, bool isSelected)
        {
            this.scopeControl.SelectChannel(channelId);
        }

        public void GroupYAxis(bool groupYAxis)
        {
            // Sets the toolbar check to match, then applies the grouping to the chart.
            this.Toolbar.YAxisGroupingChecked = groupYAxis;
            this.scopeControl.GroupYAxisAsUnits(groupYAxis);
        }

        /// <summary>
        /// Adds a channel with its trace. An existing channel of the same parameter is replaced and its traces are kept.
        /// </summary>
        /// <param name="channelData">The channel data.</param>
        public void AddChannel(TraceControlInfo channelData)
        {
            // The new channel takes the current gridline setting, so it matches the channels
            // already shown.
            ChannelGraphInfo channelInfo = new ChannelGraphInfo(channelData.ChannelId, channelData.DisplayText, channelData.AxisLabelX, channelData.AxisLabelY, channelData.Color, channelData.Enabled);
            channelInfo.DeviceName = channelData.DeviceName;
            channelInfo.ParameterPath = channelData.Path;
            channelInfo.ShowGridLines = this.scopeControl.ShowGridlines;

            // A copy is iterated, because adding and removing channels below changes the chart's
            // own collection.
            Dictionary<string, ChannelGraphInfo> existingChannels = new Dictionary<string, ChannelGraphInfo>(this.scopeControl.Channels);
            List<string> oldTraceIds = new List<string>();
            List<string> oldChannelIds = new List<string>();

            if (existingChannels.Count > 0)
            {
                bool channelReplaced = false;
                foreach (KeyValuePair<string, ChannelGraphInfo> channel in existingChannels)
                {
                    // Only the first channel with the same parameter path is replaced. Its trace
                    // ids are collected, the new channel is added, and then the old traces and
                    // channel are removed.
                    if (channel.Value.ParameterPath.Equals(channelData.Path) && !channelReplaced)
                    {
                        // This reference is taken before removal and is read afterwards to copy
                        // the old traces' ages, types and points onto the new channel.
                        Dictionary<string, TraceGraphInfo> oldTraces = channel.Value.Traces;
                        foreach (KeyValuePair<string, TraceGraphInfo> oldTrace in oldTraces)
                        {
                            oldTraceIds.Add(oldTrace.Value.Id);
                        }

                        oldChannelIds.Add(channel.Value.Id);
                        this.scopeControl.AddChannel(channelInfo);

                        foreach (string traceId in oldTraceIds)
                        {
                            this.scopeControl.RemoveTrace(traceId);
                        }

                        foreach (string channelId in oldChannelIds)
                        {
                            this.scopeControl.RemoveChannel(channelId);
                        }

                        // The incoming data becomes the current trace. The old traces are then
                        // re-created under the new channel id with their previous ages.
                        TraceGraphInfo currentTrace = new TraceGraphInfo(channelData.TraceId, channelData.ChannelId, Oscilloscope.Graph.Data.TraceAge.CurrentTrace, channelData.Type);
                        this.scopeControl.AddTrace(currentTrace, channelData.ChannelId);
                        currentTrace.AddTracePoints(channelData.Data);

                        foreach (KeyValuePair<string, TraceGraphInfo> oldTrace in oldTraces)
                        {
                            TraceGraphInfo copiedTrace = new TraceGraphInfo(oldTrace.Value.Id, channelData.ChannelId, oldTrace.Value.Age, oldTrace.Value.Type);
                            this.scopeControl.AddTrace(copiedTrace, channelData.ChannelId);
                            copiedTrace.AddTracePoints(oldTrace.Value.TraceData);
                        }

                        channelReplaced = true;
                        break;
                    }
                }

                // No path matched, so the channel and its first trace are added alongside the
                // existing ones.
                if (!channelReplaced)
                {
                    this.scopeControl.AddChannel(channelInfo);
                    TraceGraphInfo newTrace = new TraceGraphInfo(channelData.TraceId, channelData.ChannelId, Oscilloscope.Graph.Data.TraceAge.CurrentTrace, channelData.Type);
                    this.scopeControl.AddTrace(newTrace, channelData.ChannelId);
                    newTrace.AddTracePoints(channelData.Data);
                }
            }
            else
            {
                this.scopeControl.AddChannel(channelInfo);
                TraceGraphInfo firstTrace = new TraceGraphInfo(channelData.TraceId, channelData.ChannelId, Oscilloscope.Graph.Data.TraceAge.CurrentTrace, channelData.Type);
                this.scopeControl.AddTrace(firstTrace, channelData.ChannelId);
                firstTrace.AddTracePoints(channelData.Data);
            }

            // Every branch ends with a refresh and then a rescale for the new data.
            this.scopeControl.RefreshScopeControl();
            this.scopeControl.AutoScale();
        }

        public void OnParameterUnitChanged(TraceControlInfo traceControlInfo)
        {
            // Null info is ignored. Otherwise the unit is updated by device name and parameter
            // path.
            if (traceControlInfo != null)
            {
                this.scopeControl.UpdateUnit(traceControlInfo.DeviceName, traceControlInfo.Path, traceControlInfo.Unit);
            }
        }

        /// <summary>
        /// Adds a trace on its own channel, or on the channel already showing the same parameter.
        /// </summary>
        /// <param name="traceData">The trace data.</param>
        public void AddChannelTrace(TraceControlInfo traceData)
        {
            // A color is reserved before it is known whether a new channel is needed. It is
            // released below if an existing channel is reused.
            Color traceColor = this.colorManager.GetUnUsedColor();
            this.colorManager.SetColorAsUsed(traceColor);

            // The new channel uses the trace id as its channel id.
            ChannelGraphInfo channelInfo = new ChannelGraphInfo(traceData.TraceId, traceData.DisplayText, traceData.AxisLabelX, traceData.AxisLabelY, traceColor);
            channelInfo.ShowGridLines = this.scopeControl.ShowGridlines;
            channelInfo.ParameterPath = traceData.Path;
            channelInfo.DeviceName = traceData.DeviceName;

            foreach (KeyValuePair<string, ChannelGraphInfo> channel in this.scopeControl.Channels)
            {
                // A channel with the same display text and path takes the trace instead. The loop
                // does not break, so if several match, the last one is used.
                if (channel.Value.DisplayText.Equals(traceData.DisplayText) && channel.Value.ParameterPath.Equals(traceData.Path))
                {
                    channelInfo = channel.Value;
                    this.colorManager.SetColorAsUnUsed(traceColor);
                }
            }

            // Passed again even when reused. The trace is then attached to the chosen channel's
            // id.
            this.scopeControl.AddChannel(channelInfo);
            TraceGraphInfo traceInfo = new TraceGraphInfo(traceData.TraceId, channelInfo.Id, Oscilloscope.Graph.Data.TraceAge.CurrentTrace, traceData.Type);
            this.scopeControl.AddTrace(traceInfo, channelInfo.Id);
            traceInfo.AddTracePoints(traceData.Data);

            this.scopeControl.RefreshScopeControl();
            this.AutoScale();
        }

        public void ClearDataPoints()
        {
            this.scopeControl.ClearDataPoints();
        }

        public void RefreshScopeControl()
        {
            this.scopeControl.RefreshScopeControl();
        }

        public void AddCustomCursor(object value)
        {
            this.scopeControl.ShowPerformaceCursor(value);
        }

        public void ShowLegend(object value)
        {
            this.scopeControl.LegendsVisible = (bool)value;
            this.scopeControl.ShowLegendInSavedImage(this.scopeControl.LegendsVisible);
        }

        public void ClearTraceHMI()
        {
            this.scopeControl.ClearTraceHMI();
        }

        public void ClearDataPoints(string traceId)
        {
            this.scopeControl.ClearDataPoints(traceId);
        }

        public void SetTraceSampling(double samplingDuration)
        {
            // Stored so that PrepareScopeDataAcquisition and the multi-view toggle can apply it
            // again.
            this._samplingDuration = samplingDuration;
            this.scopeControl.SetTraceSampling(samplingDuration);
        }

        public void SetTraceSamplingWindow(double windowSize, double duration)
        {
            this._windowSize = windowSize;
            this._samplingDuration = duration;
            // Double arithmetic keeps fractions. For example, a window size of 90 gives 90 / 180 *
            // 1000 = 500.
            this._samplingRate = windowSize / 180 * 1000;
            this.scopeControl.SetTraceSamplingWindow(windowSize, duration);
        }

        public void AutoScale()
        {
            this.scopeControl.AutoScale();
        }

        /// <summary>
        /// Adds the kept traces of a channel, or removes all but the active one when keep trace is switched off.
        /// </summary>
        /// <param name="channelId">The channel id.</param>
        /// <param name="keepTraceActive">If set to <c>true</c> keep trace is active.</param>
        public void UpdateChannelOnKeepTraceChange(string channelId, bool keepTraceActive)
        {
            // On enable, every trace for the channel is fetched and added. Each trace's age is the
            // cast of its position in the list, starting at 0.
            if (keepTraceActive)
            {
                int traceAge = 0;
                IList<TraceControlInfo> traceDataList = this.SendPerformActionRequest("GetTraceDataForChannel", channelId) as IList<TraceControlInfo>;
                if (traceDataList != null)
                {
                    foreach (TraceControlInfo traceData in traceDataList)
                    {
                        TraceGraphInfo traceInfo = new TraceGraphInfo(traceData.TraceId, traceData.ChannelId, (Oscilloscope.Graph.Data.TraceAge)traceAge, traceData.Type);
                        traceInfo.AddTracePoints(traceData.Data);
                        this.scopeControl.AddTrace(traceInfo, traceData.ChannelId);
                        traceAge++;
                    }
                }

                this.scopeControl.UpdateLegends();
            }
            else
            {
                // On disable, a trace stays only if its ActiveTrace equals its 1-based position.
                // For example, if all four entries report ActiveTrace 3, only the third remains.
                IList<TraceControlInfo> traceList = this.SendPerformActionRequest("GetTraceListForChannel", channelId) as IList<TraceControlInfo>;
                int traceNumber = 1;
                if (traceList != null)
                {
                    foreach (TraceControlInfo traceData in traceList)
                    {
                        if (traceData.ActiveTrace != traceNumber)
                        {
                            this.scopeControl.RemoveTrace(traceData.TraceId);
                        }

                        traceNumber++;
                    }
                }

                this.scopeControl.RefreshScopeControl();
            }
        }

        /// <summary>
        /// Removes by channel id without returning the channel's color. RemoveChannel(string) does
        /// return it.
        /// </summary>
        public void RemoveChannel(TraceControlInfo channelData)
        {
            this.scopeControl.RemoveChannel(channelData.ChannelId);
        }

        public void RemoveTrace(string traceId)
        {
            this.scopeControl.RemoveTrace(traceId);
        }

        public void RemoveChannel(string traceId)
        {
            TraceGraphInfo traceInfo;
            ChannelGraphInfo channelInfo;
            // Finds the channel owning the trace to release its color. Channels made by
            // AddChannelTrace use the trace id as their id, so the same string then removes the
            // channel.
            this.scopeControl.GetChannelAndTraceByTraceId(out traceInfo, out channelInfo, traceId);
            if (channelInfo != null)
            {
                this.colorManager.SetColorAsUnUsed(channelInfo.Color);
            }

            this.scopeControl.RemoveChannel(traceId);
        }

        public void ChangeTraceColor(string channelId, Color channelColor)
        {
            this.scopeControl.SetChannelColor(channelId, channelColor);
        }

        public void InvertYAxis(string channelId, bool isInverted)
        {
            this.scopeControl.InvertChannelYAxis(channelId, isInverted);
        }

        public void ApplyScaling(string channelId, ChannelScalingInfo scallingInfo, string parentChannelId)
        {
            this.scopeControl.ApplyScaling(channelId, scallingInfo, parentChannelId);
        }

        public void ShowTrace(string channelId, bool showTrace)
        {
            this.scopeControl.SetChannelVisibility(channelId, showTrace);
        }

        /// <summary>
        /// Off the UI thread this queues the call with BeginInvoke and returns at once. The
        /// dictionary is passed by reference, so it should not be changed until the call has run.
        /// </summary>
        public void UpdateTrace(string traceId, Dictionary<double, double> data)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new InvokeUpdateTrace(UpdateTrace), traceId, data);
            }
            else
            {
                this.UpdateTraceData(traceId, data);
            }
        }

        public void UpdateTraceData(string traceId, Dictionary<double, double> data)
        {
            // SCOPE data replaces the trace and rescales on every update. Slow-motion data goes
            // through the derived sampling rate without rescaling. Other scope types are ignored.
            if (this.scopeType == ScopeType.SCOPE)
            {
                this.scopeControl.UpdateTraceData(traceId, data);
                this.scopeControl.UpdateLegends();
                this.scopeControl.AutoScale();
            }
            else if (this.scopeType == ScopeType.SLOW_MOTION_SCOPE)
            {
                this.scopeControl.UpdateTrace(traceId, data, this._samplingRate);
                this.scopeControl.UpdateLegends();
            }
        }

        public void AddTraceComment()
        {
            TraceGraphInfo selectedTrace;
            ChannelGraphInfo selectedChannel;
            // Sends a comment request only when the chart reports a selection with both the trace
            // and the channel present.
            if (this.scopeControl.GetChannelAndTraceSelected(out selectedTrace, out selectedChannel) && selectedTrace != null && selectedChannel != null)
            {
                this.SendPerformActionRequest("AddCommentTrace", selectedTrace.Id);
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// Occurs on showing the help content.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            // Forwards the original sender and arguments, not this widget.
            this.ShowHelpEvent(sender, e);  
        }
        #endregion

        #region Overriden Methods
        /// <summary>
        /// Overrides the <see cref="Control.OnSizeChanged"/> method.
        /// </summary>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected override void OnSizeChanged(EventArgs e)
        {
            // Base handling is queued so it runs after the current message. Before the handle
            // exists, the base method is not called at all, so those size changes raise no
            // SizeChanged.
            if (this.IsHandleCreated)
            {
                this.BeginInvoke((MethodInvoker)delegate
                    {
                        base.OnSizeChanged(e);
                    });
            }
        }

        #endregion

        #region Interface methods
        public void SetTraceDisplayType(TraceDisplayType selectedDisplayMode)
        {
            // The property syncs the toolbar FFT switch and the chart type. Non-offline traces are
            // then rebuilt from fresh presenter data inside one update, and offline traces keep
            // their points.
            this.DisplayType = selectedDisplayMode;
            this.BeginUpdate();

            IList<TraceControlInfo> listTraceControlInfo = this.SendPerformActionRequest("FetchTraceDataList") as IList<TraceControlInfo>;

            if (listTraceControlInfo != null)
            {
                foreach (TraceControlInfo traceControlInfo in listTraceControlInfo)
                {
                    if(traceControlInfo.Type != ScopeCommon.TraceType.OFFLINE )
                    {
                        this.ClearDataPoints(traceControlInfo.TraceId);
                        this.UpdateTraceData(traceControlInfo.TraceId, traceControlInfo.Data);
                    }
                }
            }

            // The rescale runs after EndUpdate, so it sees all the refilled data.
            EndUpdate();
            AutoScale();
        }

        public void SetAllowModification(bool allowModification)
        {
            this.allowModification = allowModification;

            // State-based buttons are recomputed first. The flag-gated buttons below then override
            // keep trace with startEnable AND allowModification.
            this.UpdateButtonStatus();
            this.btnForceTrigger.Enabled = this.forceTriggerStartEnable & allowModification;
            this.btnStartTrace.Enabled = this.startEnable & allowModification;
            this.btnStopTrace.Enabled = this.stopEnable & allowModification;
            this.btnKeepTrace.Enabled = this.startEnable & allowModification;
        }
        #endregion
    }
}
