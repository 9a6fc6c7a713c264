/*
 * Lays out the scope screen from docked controls and shares one TraceColorManager between the
 * trace view and the channel list. It also acts as the hub between the widgets and a single
 * ScopePresenter. CreateHMIPresenter has to run before BuildLayout and the toolbar commands,
 * because each of them returns quietly while no presenter exists. BuildLayout reads the scope
 * description once to set toolbar support, limits, direct mode and widget visibility, then
 * ReloadData refills every widget. ScopeTypeChanged repeats the toolbar and reload steps when the
 * business side switches type. The acquisition state and the configure flag both feed UpdateTools.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ArchitectureLayer.Architecture;
using GUILibraryInterfaces.BaseClassContainer;
using GUILibraryInterfaces.UIPresenter;
using ScopeCommon;
using ScopePanel.Widgets.CaptureData;
using ScopePanel.Widgets.Channels;
using ScopePanel.Widgets.Sampling;
using ScopePanel.Widgets.Settings;
using ScopePanel.Widgets.Trace;
using ScopePanel.Widgets.Trigger;
using ScopePanel.CommonControls;

namespace ScopePanel
{
    /// <summary>
    /// The oscilloscope screen: the toolbar on top, the trace view filling the screen and, on the
    /// right, the channel, sampling, trigger, parameter settings and capture data widgets. It
    /// creates the scope's HMI presenter, gives it to every widget, and forwards the toolbar
    /// commands to the scope's business presenter.
    /// </summary>
    public class ScopePanelContainer : PanelContainer
    {
        private readonly Tools tools;
        private readonly Panel widgetsPanel;
        private readonly Splitter splitter;
        /// <summary>
        /// Null until CreateHMIPresenter runs, and every method that needs the presenter checks for
        /// it.
        /// </summary>
        private ScopePresenter presenter;
        /// <summary>
        /// Starts at STOPPED. The toolbar is updated only when this value or ScopeConfigureEnable
        /// is assigned.
        /// </summary>
        private ScopeStates scopesStatusManagement = ScopeStates.STOPPED;
        private bool scopeConfigureEnable = true;
        /// <summary>
        /// Only Slow or Fast is ever stored here, because BuildLayout and ScopeTypeChanged map
        /// every other value to Slow.
        /// </summary>
        private ScopeType scopeType = ScopeType.Slow;

        public ScopePanelContainer()
        {
            // Layout is suspended while the children are added and docked, then resumed without
            // forcing a layout pass.
            this.SuspendLayout();
            // The toolbar keeps a reference back to this container through ScopePanel.
            this.tools = new Tools { Dock = DockStyle.Top, Height = 54, ScopePanel = this };
            this.TraceWidget = new TraceWidget { Dock = DockStyle.Fill, Toolbar = this.tools };
            // AutoScroll lets the stacked widgets scroll when together they are taller than the
            // screen.
            this.widgetsPanel = new Panel { Dock = DockStyle.Right, Width = 340, AutoScroll = true, BackColor = SystemColors.Control };
            this.splitter = new Splitter { Dock = DockStyle.Right, Width = 4 };
            this.ChannelWidget = new ChannelWidget { Dock = DockStyle.Top };
            this.SamplingWidget = new SamplingWidget { Dock = DockStyle.Top };
            this.TriggerWidget = new TriggerWidget { Dock = DockStyle.Top };
            this.SettingsWidget = new ParameterSettingsWidget { Dock = DockStyle.Top };
            this.CaptureDataWidget = new CaptureDataWidget { Dock = DockStyle.Top };

            // Top-docked controls added last are shown first: channels, sampling, trigger,
            // settings, capture data from top to bottom.
            this.widgetsPanel.Controls.Add(this.CaptureDataWidget);
            this.widgetsPanel.Controls.Add(this.SettingsWidget);
            this.widgetsPanel.Controls.Add(this.TriggerWidget);
            this.widgetsPanel.Controls.Add(this.SamplingWidget);
            this.widgetsPanel.Controls.Add(this.ChannelWidget);

            // Docking is applied from the last added control to the first. The toolbar takes the
            // full top strip, the widget panel takes the right edge, the splitter sits just left
            // of it, and the trace view fills what remains.
            this.Controls.Add(this.TraceWidget);
            this.Controls.Add(this.splitter);
            this.Controls.Add(this.widgetsPanel);
            this.Controls.Add(this.tools);
            this.Size = new Size(1100, 700);

            // The trace view and the channel rows share one colour pool, so a channel keeps the
            // colour of its trace.
            TraceColorManager colorManager = new TraceColorManager();
            this.TraceWidget.ColorManager = colorManager;
            this.ChannelWidget.ColorManager = colorManager;

            // The toolbar buttons only request a switch. The screen changes when the business side
            // answers through ScopeTypeChanged.
            this.tools.SlowScopeClickEvent += (s, e) => this.RequestScopeType(ScopeType.Slow);
            this.tools.FastScopeClickEvent += (s, e) => this.RequestScopeType(ScopeType.Fast);
            // The parameter settings and capture data widgets are not given the kernel.
            this.SetKernel(KernelRegistry.Current);
            // Puts the 34-pixel toolbar on top, with the chart panel and the chart filling the
            // rest. Each is applied only when the designer left that control undocked at the
            // origin.
            DockWhenUnplaced(this.TraceWidget, "pnlTraceToolbar", DockStyle.Top, 34);
            DockWhenUnplaced(this.TraceWidget, "pnlChart", DockStyle.Fill, 0);
            DockWhenUnplaced(this.TraceWidget, "scopeControl", DockStyle.Fill, 0);
            this.ResumeLayout(false);
        }

        public TraceWidget TraceWidget { get; private set; }

        public ChannelWidget ChannelWidget { get; private set; }

        public SamplingWidget SamplingWidget { get; private set; }

        public TriggerWidget TriggerWidget { get; private set; }

        public ParameterSettingsWidget SettingsWidget { get; private set; }

        public CaptureDataWidget CaptureDataWidget { get; private set; }

        public Tools Toolbar
        {
            get { return this.tools; }
        }

        public ScopePresenter Presenter
        {
            get { return this.presenter; }
        }

        /// <summary>
        /// Acquisition state: given to every widget (each decides what may be edited).
        /// </summary>
        public ScopeStates ScopesStatusManagement
        {
            get
            {
                return this.scopesStatusManagement;
            }
            set
            {
                // The value is stored before the widgets are told, because UpdateTools reads this
                // field together with scopeConfigureEnable.
                this.scopesStatusManagement = value;
                this.TraceWidget.ScopesStatusManagement = value;
                this.ChannelWidget.ScopesStatusManagement = value;
                this.SamplingWidget.ScopesStatusManagement = value;
                this.TriggerWidget.ScopesStatusManagement = value;
                this.SettingsWidget.ScopesStatusManagement = value;
                this.CaptureDataWidget.ScopesStatusManagement = value;
                this.UpdateTools();
            }
        }

        /// <summary>
        /// False while the scope is being configured on the device: no scope switch or file
        /// command meanwhile.
        /// </summary>
        public bool ScopeConfigureEnable
        {
            get
            {
                return this.scopeConfigureEnable;
            }
            set
            {
                this.scopeConfigureEnable = value;
                this.UpdateTools();
            }
        }

        /// <summary>
        /// Kernel given to the widgets for their dialogs.
        /// </summary>
        public void SetKernel(IKernel kernel)
        {
            this.TraceWidget.kernel = kernel;
            this.ChannelWidget.Kernel = kernel;
            this.SamplingWidget.Kernel = kernel;
            this.TriggerWidget.Kernel = kernel;
        }

        public override HMIPresenter CreateHMIPresenter(string id)
        {
            // Each call replaces the presenter and hands the new one to all six widgets, so they
            // always use the same instance as this container.
            this.presenter = new ScopePresenter(id, this);
            this.TraceWidget.HmiPresenter = this.presenter;
            this.ChannelWidget.HmiPresenter = this.presenter;
            this.SamplingWidget.HmiPresenter = this.presenter;
            this.TriggerWidget.HmiPresenter = this.presenter;
            this.SettingsWidget.HmiPresenter = this.presenter;
            this.CaptureDataWidget.HmiPresenter = this.presenter;
            return this.presenter;
        }

        public override HMIPresenter GetHMIPresenter(string id)
        {
            // Falls back to the base lookup only while no presenter has been created.
            return this.presenter ?? base.GetHMIPresenter(id);
        }

        /// <summary>
        /// Asks the scope's description (supported scopes, visible widgets, limits) and loads every
        /// widget.
        /// </summary>
        public override void BuildLayout(string context)
        {
            // The base layout runs first. Without a presenter, the widgets stay empty because
            // there is nothing to ask.
            base.BuildLayout(context);
            if (this.presenter == null)
            {
                return;
            }

            // A null or differently typed answer skips all description settings, leaving only
            // ReloadData to run.
            ScopeControlInfo info = this.presenter.SendGetInfoRequest("InitializeScope") as ScopeControlInfo;
            if (info != null)
            {
                this.tools.SlowScopeSupported = info.SlowScopeSupported;
                this.tools.FastScopeSupported = info.FastScopeSupported;
                this.tools.CaptureEnabled = info.CaptureSupported;
                this.tools.ShowPerformanceCursor = info.PerformanceCursorSupported;
                // Any selected type other than Fast is treated as Slow.
                this.scopeType = info.SelectedScopeType == ScopeType.Fast ? ScopeType.Fast : ScopeType.Slow;
                this.ScopeTypeSelection(this.scopeType);
                this.ChannelWidget.MaxParametersAllowed = info.MaxChannelParameter;
                this.SettingsWidget.MaxParametersAllowed = info.MaxSettingParameter;
                this.CaptureDataWidget.MaxParametersAllowed = info.MaxCaptureParameter;
                this.TriggerWidget.MaxParametersAllowed = info.MaxTriggerParameter;
                // Direct mode goes only to the five side widgets, since Widgets leaves out the
                // trace view.
                foreach (WidgetBase widget in this.Widgets)
                {
                    widget.IsDirectMode = info.IsDirectMode;
                }

                // The sampling widget is not toggled here, so it keeps its current visibility.
                this.ToggleWidget(WidgetType.Channel, info.ChannelVisible);
                this.ToggleWidget(WidgetType.Trigger, info.TriggerVisible);
                this.ToggleWidget(WidgetType.Settings, info.SettingsVisible);
                // Capture data stays hidden when capture is unsupported, even if the description
                // asks for it to be shown.
                this.ToggleWidget(WidgetType.CaptureData, info.CaptureDataVisible && info.CaptureSupported);
                this.TraceWidget.ScopeType = this.scopeType;
            }

            this.ReloadData();
        }

        /// <summary>
        /// Reloads every widget from the business side. The trace view is emptied first: the
        /// channel widget adds every channel (and its trace) to it again.
        /// </summary>
        public void ReloadData()
        {
            if (this.presenter == null)
            {
                return;
            }

            this.TraceWidget.ClearTraceHMI();
            this.TraceWidget.LoadData();
            // This runs after the trace view has been cleared. Moving it before ClearTraceHMI
            // would wipe out the traces the channels add back.
            this.ChannelWidget.LoadData();
            this.SamplingWidget.LoadData();
            this.TriggerWidget.LoadData();
            this.SettingsWidget.LoadData();
            this.CaptureDataWidget.LoadData();
        }

        /// <summary>
        /// Shows or hides a widget and keeps the toolbar toggle in step.
        /// </summary>
        public void ToggleWidget(WidgetType widgetType, bool visible)
        {
            // WidgetType.Trace has no toolbar toggle, and any other value changes nothing.
            switch (widgetType)
            {
                case WidgetType.Channel:
                    this.ChannelWidget.Visible = visible;
                    this.tools.ChannelChecked = visible;
                    break;
                case WidgetType.SAMPLING:
                    this.SamplingWidget.Visible = visible;
                    this.tools.SamplingChecked = visible;
                    break;
                case WidgetType.Trigger:
                    this.TriggerWidget.Visible = visible;
                    this.tools.TriggerChecked = visible;
                    break;
                case WidgetType.Settings:
                    this.SettingsWidget.Visible = visible;
                    this.tools.SettingsChecked = visible;
                    break;
                case WidgetType.CaptureData:
                    this.CaptureDataWidget.Visible = visible;
                    this.tools.CaptureChecked = visible;
                    break;
                case WidgetType.Trace:
                    this.TraceWidget.Visible = visible;
                    break;
            }
        }

        /// <summary>
        /// The business side switched the scope type: the toolbar and the widgets follow.
        /// </summary>
        public void ScopeTypeChanged(ScopeType newScopeType)
        {
            // The type is normalised the same way as in BuildLayout, then the whole screen reloads
            // for the new type.
            this.scopeType = newScopeType == ScopeType.Fast ? ScopeType.Fast : ScopeType.Slow;
            this.ScopeTypeSelection(this.scopeType);
            this.TraceWidget.ScopeType = this.scopeType;
            this.ReloadData();
        }

        /// <summary>
        /// Selects the scope type in the toolbar.
        /// </summary>
        public void ScopeTypeSelection(ScopeType selectedScopeType)
        {
            // Only the chosen button is set to true; the other one is not cleared here.
            if (selectedScopeType == ScopeType.Fast)
            {
                this.tools.FastScopeSelected = true;
            }
            else
            {
                this.tools.SlowScopeSelected = true;
            }
        }

        public void AddTraceComment()
        {
            this.TraceWidget.AddTraceComment();
        }

        public void ClearTraceHMI()
        {
            this.TraceWidget.ClearTraceHMI();
        }

        public void DeleteAllTraces()
        {
            // Traces are cleared on screen only when the business side answers with exactly true
            // (a boxed bool). Null, false or any other answer leaves them shown.
            if (this.presenter != null && Equals(this.presenter.SendPerformActionRequest("DeleteAllTrace"), true))
            {
                this.TraceWidget.ClearTraceHMI();
            }
        }

        public void SaveScopeConfiguration()
        {
            this.Perform("SaveScopeConfiguration");
        }

        public void OpenScopeConfiguration()
        {
            this.Perform("OpenScopeConfiguration");
        }

        public void SaveAll()
        {
            this.Perform("SaveAll");
        }

        public void ImportScopeTrace()
        {
            this.Perform("ImportScopeTraces");
        }

        public void ExportScopeTrace()
        {
            this.Perform("ExportScopeTraces");
        }

        public void SaveCopyTraceImage()
        {
            this.Perform("SaveCopyTraceImage");
        }

        public void GetFftConfiguration()
        {
            this.Perform("GetFftConfiguration");
        }

        public void ShowPerformanceCursor()
        {
            this.Perform("ShowPerformanceCursor");
        }

        /// <summary>
        /// Switches the traces between time and spectrum display.
        /// </summary>
        public void SwitchFFT(bool fft)
        {
            if (this.presenter != null)
            {
                // Nothing changes locally, and without a presenter the call is ignored.
                this.presenter.SendSetInfoRequest("TraceDisplayMode", fft ? TraceDisplayType.FFT : TraceDisplayType.Time);
            }
        }

        /// <summary>
        /// The trace view's designer takes the placement of its toolbar, chart panel and chart from
        /// its form resources; when those give none (control still undocked at the default position),
        /// the chart is docked so that it fills the view under its toolbar.
        /// </summary>
        private static void DockWhenUnplaced(Control owner, string childName, DockStyle dock, int height)
        {
            // Passing true to Find searches all nested children, so the named controls are found
            // however deep they sit.
            foreach (Control child in owner.Controls.Find(childName, true))
            {
                // A control that is already docked, re-anchored or moved away from (0, 0) counts
                // as placed and is left alone.
                if (child.Dock != DockStyle.None || child.Anchor != (AnchorStyles.Top | AnchorStyles.Left) || child.Location != Point.Empty)
                {
                    continue;
                }

                child.Dock = dock;
                // A height of 0 means keep the current height; the Fill-docked controls use it
                // because height has no effect on them.
                if (height > 0)
                {
                    child.Height = height;
                }
            }
        }

        private WidgetBase[] Widgets
        {
            // Builds a new array on each call, listing the five side widgets in top-to-bottom
            // order.
            get { return new WidgetBase[] { this.ChannelWidget, this.SamplingWidget, this.TriggerWidget, this.SettingsWidget, this.CaptureDataWidget }; }
        }

        private object Perform(string actionId)
        {
            // Returns the presenter's answer, or null when there is no presenter yet, so toolbar
            // commands do nothing before CreateHMIPresenter.
            return this.presenter != null ? this.presenter.SendPerformActionRequest(actionId) : null;
        }

        private void RequestScopeType(ScopeType requested)
        {
            // Clicking the type already active, or acting before a presenter exists, sends
            // nothing. scopeType itself is never changed here.
            if (this.presenter == null || requested == this.scopeType)
            {
                return;
            }

            this.presenter.SendSetInfoRequest("ScopeTypeChanged", requested);
        }

        private void UpdateTools()
        {
            // Idle requires both STOPPED and no configuration under way. For example, STOPPED with
            // ScopeConfigureEnable false still disables every command below.
            bool idle = this.scopesStatusManagement == ScopeStates.STOPPED && this.scopeConfigureEnable;
            this.tools.ScopeTypeEnabled = idle;
            this.tools.OpenConfigEnabled = idle;
            this.tools.SaveConfigEnabled = idle;
            this.tools.SaveAllEnabled = idle;
            this.tools.ImportEnabled = idle;
            this.tools.ExportEnabled = idle;
            this.tools.CopyTraceEnabled = idle;
            this.tools.CopyClipboardEnabled = idle;
            this.tools.FFTSettingsEnabled = idle;
        }
    }
}
