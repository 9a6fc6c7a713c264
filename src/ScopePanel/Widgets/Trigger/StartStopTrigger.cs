/*
 * Hosts a start and a stop TriggerControl inside the designer's two group boxes, and lets them be
 * driven as one pair. Shared settings (supported types, filters, delays, the loading flag and
 * modification permission) fan out to both children. Each child's delay, filter and data events
 * are re-raised from this control, tagged StartStop.Start or StartStop.Stop. Those events are
 * dropped while this control's IsLoading is true. Selection is kept exclusive so that exactly one
 * child is marked selected after a click.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ScopeCommon;
using ScopePanel.CommonControls;

namespace ScopePanel.Widgets.Trigger
{
    [ToolboxItem(false)]
    public sealed partial class StartStopTrigger : UserControl
    {

        #region FIELDS

        /// <summary>
        /// Backing field for IsLoading; set it through the property so both children receive the
        /// same value.
        /// </summary>
        bool isLoading;
        /// <summary>
        /// This list and the two below are handed by reference to both children by their property
        /// setters; each stays null until its setter runs.
        /// </summary>
        private List<RateDuration> supportedTriggerDelay;
        private List<RateDuration> supportedTriggerFilter;
        private List<EnumDataObject> supportedTriggerType;

        /// <summary>
        /// Used only to build a ParameterDisplayService for each child in LoadParameterToControl.
        /// </summary>
        readonly ScopePresenter presenter;

        #endregion

        #region CONSTRUCTOR

        ScopeType scopeType;
        double samplingRate;
        /// <summary>
        /// Backing field for AllowModification, which also copies the value to both children.
        /// </summary>
        bool allowModification;

        /// <summary>
        /// InitializeComponent must run first, because grpStart and grpStop are created there and
        /// the children are added to them further down.
        /// </summary>
        public StartStopTrigger(ScopePresenter presenter)
        {
            InitializeComponent();

            this.presenter = presenter;

            // The children are created here rather than in InitializeComponent, so these designer
            // fields stay null until this point.
            startTrigger = new TriggerControl();
            stopTrigger = new TriggerControl();

            // The Name matters: Trigger_TriggerSelectedEvent compares it with "startTrigger" to
            // tell the children apart, so renaming it breaks selection.
            startTrigger.Name = "startTrigger";
            startTrigger.Dock = DockStyle.Fill;
            startTrigger.TrigView = TriggerType.TRANSIENT;
            // The start child begins selected and the stop child does not, so SelectedTrigger
            // reports Start until the user picks the other one.
            startTrigger.IsSelected = true;
            startTrigger.DrawConditionLine = false;
            startTrigger.ShowConditionPanel = false;

            stopTrigger.Name = "stopTrigger";
            stopTrigger.Dock = DockStyle.Fill;
            stopTrigger.TrigView = TriggerType.TRANSIENT;
            stopTrigger.IsSelected = false;
            stopTrigger.DrawConditionLine = false;
            stopTrigger.ShowConditionPanel = false;

            grpStart.Controls.Add(startTrigger);
            grpStop.Controls.Add(stopTrigger);
            startTrigger.IsSelected = true;

            // Event Register
            startTrigger.TriggerSelected += Trigger_TriggerSelectedEvent;
            // Both children share one selection handler, which works out the source from the
            // sender's Name.
            stopTrigger.TriggerSelected += Trigger_TriggerSelectedEvent;
            startTrigger.TriggerDataChanged += startTrigger_TriggerDataChanged;
            stopTrigger.TriggerDataChanged += stopTrigger_TriggerDataChanged;
            startTrigger.TriggerControlDelayChanged += startTrigger_TriggerControlDelayChanged;
            stopTrigger.TriggerControlDelayChanged += stopTrigger_TriggerControlDelayChanged;
            startTrigger.TriggerControlFilterChanged += startTrigger_TriggerControlFilterChanged;
            stopTrigger.TriggerControlFilterChanged += stopTrigger_TriggerControlFilterChanged;
        }

        #endregion

        #region PROPERTIES

        /// <summary>
        /// Copies the start and stop parameter info into their children, with each child's own
        /// IsLoading set true for the duration; this control's IsLoading is not changed here.
        /// </summary>
        internal void LoadParameterToControl(TriggerParamControlInfo startParameter, TriggerParamControlInfo stopParameter)
        {
            if (startTrigger != null)
            {
                startTrigger.IsLoading = true;
                startTrigger.ConditionWithNext = startParameter.ConditionLinkWithNext;
                startTrigger.Enable = startParameter.Enabled;
                startTrigger.Code = startParameter.Code;
                startTrigger.LongLabel = startParameter.LongLabel;
                startTrigger.Path = startParameter.Path;
                startTrigger.DeviceName = startParameter.DeviceName;
                startTrigger.SelectedDelay = startParameter.Delay;
                startTrigger.SelectedFilter = startParameter.Filter;
                startTrigger.SelectedType = startParameter.Type;
                // A new display service is built for each load, from the presenter and that
                // parameter.
                startTrigger.ParamterDisplay = new ParameterDisplayService(presenter, startParameter);
                startTrigger.ValueControlType = startParameter.ValueControlType;
                // The same EnumItems list feeds both the low and the high selectors.
                startTrigger.EnumItemsLow = startParameter.EnumItems;
                startTrigger.EnumItemsHigh = startParameter.EnumItems;
                startTrigger.ConditionWithNext = startParameter.ConditionLinkWithNext;
                startTrigger.LowLevel = startParameter.LowLevel;
                startTrigger.HighLevel = startParameter.HighLevel;
                startTrigger.Tooltip = startParameter.Tooltip;
                startTrigger.IsLoading = false;
            }

            if (stopTrigger != null)
            {
                stopTrigger.IsLoading = true;
                stopTrigger.ConditionWithNext = stopParameter.ConditionLinkWithNext;
                stopTrigger.Enable = stopParameter.Enabled;
                stopTrigger.Code = stopParameter.Code;
                stopTrigger.LongLabel = stopParameter.LongLabel;
                stopTrigger.Path = stopParameter.Path;
                stopTrigger.DeviceName = stopParameter.DeviceName;
                stopTrigger.SelectedDelay = stopParameter.Delay;
                stopTrigger.SelectedFilter = stopParameter.Filter;
                stopTrigger.SelectedType = stopParameter.Type;
                stopTrigger.ParamterDisplay = new ParameterDisplayService(presenter, stopParameter);
                stopTrigger.ValueControlType = stopParameter.ValueControlType;
                stopTrigger.EnumItemsLow = stopParameter.EnumItems;
                stopTrigger.EnumItemsHigh = stopParameter.EnumItems;
                stopTrigger.ConditionWithNext = stopParameter.ConditionLinkWithNext;
                stopTrigger.LowLevel = stopParameter.LowLevel;
                stopTrigger.HighLevel = stopParameter.HighLevel;
                stopTrigger.Tooltip = stopParameter.Tooltip;
                // Only the stop child hides its before-trigger option.
                stopTrigger.ShowBeforeTrigger = false;
                stopTrigger.IsLoading = false;
            }
        }

        /// <summary>
        /// Re-raises the change tagged Stop, reading the current delay from the child rather than
        /// from the event args. No null check is needed because TriggerDelayChanged starts with an
        /// empty delegate.
        /// </summary>
        void stopTrigger_TriggerControlDelayChanged(object sender, EventArgs e)
        {
            if (IsLoading)
                return;
            TriggerDelayChanged(stopTrigger, new TriggerDelayEventArgs(StartStop.Stop, stopTrigger.SelectedDelay));
        }

        void startTrigger_TriggerControlDelayChanged(object sender, EventArgs e)
        {
            if (IsLoading)
                return;
            TriggerDelayChanged(startTrigger, new TriggerDelayEventArgs(StartStop.Start, startTrigger.SelectedDelay));
        }

        /// <summary>
        /// Filter changes follow the same pattern as delay changes, forwarding the child's current
        /// SelectedFilter with the matching tag.
        /// </summary>
        void stopTrigger_TriggerControlFilterChanged(object sender, EventArgs e)
        {
            if (IsLoading)
                return;
            TriggerFilterChanged(stopTrigger, new TriggerFilterEventArgs(StartStop.Stop, stopTrigger.SelectedFilter));
        }

        void startTrigger_TriggerControlFilterChanged(object sender, EventArgs e)
        {
            if (IsLoading)
                return;
            TriggerFilterChanged(startTrigger, new TriggerFilterEventArgs(StartStop.Start, startTrigger.SelectedFilter));
        }

        /// <summary>
        /// Assigning this replaces the type list on both children at once; reading it returns
        /// whatever was last assigned.
        /// </summary>
        public List<EnumDataObject> SupportedTriggerType
        {
            get { return supportedTriggerType; }
            set
            {
                supportedTriggerType = value;

                startTrigger.SupportedTriggerTypes = supportedTriggerType;
                stopTrigger.SupportedTriggerTypes = supportedTriggerType;
            }
        }

        public List<RateDuration> SupportedTriggerFilter
        {
            get { return supportedTriggerFilter; }
            set
            {
                supportedTriggerFilter = value;

                startTrigger.SupportedTriggerFilter = supportedTriggerFilter;
                stopTrigger.SupportedTriggerFilter = supportedTriggerFilter;
            }
        }

        public List<RateDuration> SupportedTriggerDelay
        {
            get { return supportedTriggerDelay; }
            set
            {
                supportedTriggerDelay = value;

                startTrigger.SupportedTriggerDelay = supportedTriggerDelay;
                stopTrigger.SupportedTriggerDelay = supportedTriggerDelay;
            }
        }

        public TriggerControl StartTriggerControl
        {
            get { return startTrigger; }
        }

        public TriggerControl StopTriggerControl
        {
            get { return stopTrigger; }
        }

        /// <summary>
        /// Setting this also sets both children's IsLoading. While it is true, every relay handler
        /// here returns early, so no events leave this control.
        /// </summary>
        public bool IsLoading
        {
            get { return isLoading; }
            set
            {
                isLoading = value;
                startTrigger.IsLoading = isLoading;
                stopTrigger.IsLoading = isLoading;
            }
        }

        /// <summary>
        /// Stop is returned whenever the start child is not selected, even if neither child is
        /// marked selected.
        /// </summary>
        public StartStop SelectedTrigger
        {
            get
            {
                if (startTrigger.IsSelected)
                    return StartStop.Start;
                else
                    return StartStop.Stop;
            }
        }

        /// <summary>
        /// The getter falls back to 0 when the child is null; the other three delay and filter
        /// properties below do the same.
        /// </summary>
        public double SelectedStopDelay
        {
            get { return stopTrigger == null ? 0 : stopTrigger.SelectedDelay; }
            set { stopTrigger.SelectedDelay = value; }
        }

        public double SelectedStartFilter
        {
            get { return startTrigger == null ? 0 : startTrigger.SelectedFilter; }
            set { startTrigger.SelectedFilter = value; }
        }

        public double SelectedStopFilter
        {
            get { return stopTrigger == null ? 0 : stopTrigger.SelectedFilter; }
            set { stopTrigger.SelectedFilter = value; }
        }

        public double SelectedStartDelay
        {
            get { return startTrigger == null ? 0 : startTrigger.SelectedDelay; }
            set { startTrigger.SelectedDelay = value; }
        }

        /// <summary>
        /// The value is stored and also pushed to both children.
        /// </summary>
        public bool AllowModification
        {
            get { return allowModification; }
            set
            {
                allowModification = value;
                startTrigger.AllowModification = allowModification;
                stopTrigger.AllowModification = allowModification;
            }
        }

        #endregion

        /// <summary>
        /// Unlike the two events below, this one has no default handler, so its raisers check it
        /// for null first.
        /// </summary>
        public event EventHandler<TriggerInfoUpdatedEventArgs> TriggerDataChanged;
        public event EventHandler<TriggerDelayEventArgs> TriggerDelayChanged = delegate { };
        public event EventHandler<TriggerFilterEventArgs> TriggerFilterChanged = delegate { };

        /// <summary>
        /// Overwrites Type on the child's own args object with Stop, then re-raises it with this
        /// control as sender. If nobody is subscribed, the args are left untouched.
        /// </summary>
        void stopTrigger_TriggerDataChanged(object sender, TriggerInfoUpdatedEventArgs e)
        {
            if (IsLoading)
                return;

            if (TriggerDataChanged != null)
            {
                e.Type = StartStop.Stop;
                TriggerDataChanged(this, e);
            }
        }

        /// <summary>
        /// Same as the stop handler but tags the args Start.
        /// </summary>
        void startTrigger_TriggerDataChanged(object sender, TriggerInfoUpdatedEventArgs e)
        {
            if (IsLoading)
                return;

            if (TriggerDataChanged != null)
            {
                e.Type = StartStop.Start;
                TriggerDataChanged(this, e);
            }
        }

        /// <summary>
        /// Senders that are not TriggerControl are ignored. Any TriggerControl whose Name is not
        /// "startTrigger" selects the stop child. For example, a click on stopTrigger sets start to
        /// false and stop to true.
        /// </summary>
        void Trigger_TriggerSelectedEvent(object sender, EventArgs e)
        {
            TriggerControl trigger;
            trigger = sender as TriggerControl;

            if (trigger != null)
            {
                if (trigger.Name.Equals("startTrigger"))
                {
                    startTrigger.IsSelected = true;
                    stopTrigger.IsSelected = false;
                }
                else
                {
                    startTrigger.IsSelected = false;
                    stopTrigger.IsSelected = true;
                }
            }
        }
    }
}

#pragma warning restore 1591
