/*
 * Lets the user pick a sampling rate, a sampling duration and a trace display mode, reading the
 * options and current values through HmiPresenter get requests and writing choices back with set
 * requests. LoadData binds the combo boxes to a SamplingInfo, selects the items matching the
 * current Duration and Rate, sends them back and collapses the widget to its header, with the
 * loading flag muting the rate and duration handlers meanwhile. The SelectionChangeCommitted
 * handlers record which of the two combos the user touched last, and that combo's value-changed
 * handler then uses rdcList to pick a matching value in the other combo. For a fast scope the
 * duration is shown as read-only formatted text instead of a combo.
 */
using ScopeCommon;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace ScopePanel.Widgets.Sampling
{
    [ToolboxItem(true)]
    public sealed partial class SamplingWidget : CommonControls.WidgetBase
    {
        /// <summary>
        /// Starts true, so the first CollapsePanel call expands the widget; LoadData resets it to
        /// true after shrinking to the header.
        /// </summary>
        bool isPanelMinimized = true;
        private readonly ToolTip toopTip = new ToolTip();
        private ScopeStates scopesStatusManagement;
        /// <summary>
        /// Rate and duration pairs taken from SamplingInfo.SupportedRdc in LoadData; the two
        /// value-changed handlers search it to couple the combos.
        /// </summary>
        private IList<Rdc> rdcList;
        private System.Drawing.Size OriginalPanelSize;
        /// <summary>
        /// True only while LoadData runs; the rate and duration value-changed handlers do nothing
        /// while it is set.
        /// </summary>
        private bool loading = false;
        /// <summary>
        /// This flag and rateChanged are set as a pair by the SelectionChangeCommitted handlers, so
        /// at most one is true and it names the combo the user changed last.
        /// </summary>
        private bool durationChanged = false;
        private bool rateChanged = false;
        private ScopeType scopeType;

        /// <summary>
        /// Constructor
        /// </summary>
        public SamplingWidget()
        {
            // Controls must exist before SetLanguage, UpdateButtonStatus and the subscriptions
            // below; the SelectionChangeCommitted handlers are wired inside InitializeComponent.
            InitializeComponent();

            SetLanguage();
            // Runs with scopesStatusManagement at its default, so the controls stay disabled
            // unless that default is INITIALIZED and modification is allowed.
            UpdateButtonStatus();

            //subscribe to the SelectedValueChanged event
            cmbSamplingDuration.SelectedValueChanged += cmbSamplingDuration_SelectedValueChanged;

            //subscribe to the SelectedValueChanged event
            cmbSamplingRate.SelectedValueChanged += cmbSamplingRate_SelectedValueChanged;

            // This handler has no loading guard, so the SelectedIndex set in LoadData or
            // ChangeDisplayMode always sends TraceDisplayMode.
            cmbDisplayMode.SelectedValueChanged += cmbDisplayMode_SelectedValueChanged;
        }


        /// <summary>
        /// gets the sampling duration
        /// </summary>
        private double? SelectedSamplingDuration
        {
            // Null when the combo is empty or has no RateDuration selected. A positive item value
            // is returned as is; otherwise the presenter's current Duration is used if positive,
            // else the item value. Example: item Value 0 with presenter Duration 2.5 gives 2.5.
            // Each read sends a Duration get request.
            get
            {
                double? samplingDuration = null;
                if (cmbSamplingDuration.Items.Count > 0)
                {
                    RateDuration objRateDuration = cmbSamplingDuration.SelectedItem as RateDuration;
                    if (objRateDuration != null)
                    {
                        double duration = (double)HmiPresenter.SendGetInfoRequest("Duration");
                        samplingDuration = objRateDuration.Value > 0 ? objRateDuration.Value : (duration > 0 ? duration : objRateDuration.Value);
                    }
                }
                return samplingDuration;
            }
        }


        /// <summary>
        /// gets the sampling rate
        /// </summary>
        private double? SelectedSamplingRate
        {
            // Null when the combo is empty or has no RateDuration selected; otherwise the item
            // value unchanged, with no fallback.
            get
            {
                double? samplingRate = null;
                if (cmbSamplingRate.Items.Count > 0)
                {
                    RateDuration objRateDuration = cmbSamplingRate.SelectedItem as RateDuration;
                    if (objRateDuration != null)
                    {
                        samplingRate = objRateDuration.Value;
                    }
                }
                return samplingRate;
            }
        }

        /// <summary>
        /// Toggles between an expanded height of 150 and the header height, swapping the button
        /// image and IsExpanded to match; the flag flips only after the size change.
        /// </summary>
        public override void CollapsePanel()
        {
            if (this.isPanelMinimized)
            {
                this.Height = 150;
                dtnCollapse.Image = ScopePanel.Properties.Resources.Down_Filled;
                IsExpanded = true;
            }
            else
            {
                this.Height = pnlHeader.Height;
                dtnCollapse.Image = ScopePanel.Properties.Resources.Up;
                IsExpanded = false;
            }
            this.isPanelMinimized = !this.isPanelMinimized;
        }

        private void ClearHMI()
        {
            UpdateButtonStatus();
        }

        public void LoadData()
        {
            // Marshals the whole load onto the UI thread with a blocking Invoke before touching
            // any control.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => { LoadData(); }));
                return;
            }

            loading = true;
            // Refreshes control enabling from the current state before the combos are rebound.
            ClearHMI();

            scopeType = (ScopeType)HmiPresenter.SendGetInfoRequest("ActiveScopeType");

            SamplingInfo samplingData = HmiPresenter.SendGetInfoRequest("SamplingData") as SamplingInfo;

            if (scopeType == ScopeType.FastScope)
            {
                txtSamplingDuration.Visible = true;
                cmbSamplingDuration.Visible = false;
            }
            else
            {
                txtSamplingDuration.Visible = false;
                cmbSamplingDuration.Visible = true;
            }


            // The old list is detached before the new one is bound; DisplayMember and ValueMember
            // then point at the RateDuration Label and Value properties.
            cmbSamplingDuration.DataSource = null;
            var supportedDurations = samplingData.SupportedDurations;
            cmbSamplingDuration.DataSource = supportedDurations;
            cmbSamplingDuration.DisplayMember = "Label";
            cmbSamplingDuration.ValueMember = "Value";

            cmbSamplingRate.DataSource = null;
            var supportedRates = samplingData.SupportedRates;
            cmbSamplingRate.DataSource = supportedRates;
            cmbSamplingRate.DisplayMember = "Label";
            cmbSamplingRate.ValueMember = "Value";
            var supportedPresetRates = samplingData.SupportedPresetRates;
            // Stored for the coupling done in the rate and duration handlers.
            rdcList = samplingData.SupportedRdc;
            if (cmbDisplayMode.Items.Count > 0)
            {
                cmbDisplayMode.SelectedIndex = 0;
            }

            //get current selected parameters from GN
            HmiPresenter.SendGetInfoRequest("CurrentChannelParameters");
            var samplingDuration = (double)HmiPresenter.SendGetInfoRequest("Duration");

            // For a fast scope the text box shows the current duration and that same value is sent
            // back as Duration.
            if(scopeType == ScopeType.FastScope)
            {
                txtSamplingDuration.Text = GetFastScopeSampingDuration(samplingDuration);
                HmiPresenter.SendSetInfoRequest("Duration", samplingDuration);
            }

            // Exact double equality; if no item matches, the combo keeps whatever selection the
            // binding left.
            foreach (var item in cmbSamplingDuration.Items)
            {
                RateDuration objRateDuration = item as RateDuration;
                if (objRateDuration != null && objRateDuration.Value == samplingDuration)
                {
                    //Found the current selection
                    cmbSamplingDuration.SelectedItem = objRateDuration;
                    break;
                }
            }

            var samplingRate = (double)HmiPresenter.SendGetInfoRequest("Rate");
            foreach (var item in cmbSamplingRate.Items)
            {
                RateDuration objRate = item as RateDuration;
                if (objRate != null && objRate.Value == samplingRate)
                {
                    //Found the current selection
                    cmbSamplingRate.SelectedItem = objRate;
                    break;
                }
            }

            var presetRate = HmiPresenter.SendGetInfoRequest("PresetRate");

            // Writes the final selections back, so a duration or rate with no exact item match is
            // replaced by the combo's selection, and a non-positive duration item may be replaced
            // by the current Duration as described in SelectedSamplingDuration.
            if (SelectedSamplingDuration != null)
            {
                HmiPresenter.SendSetInfoRequest("Duration", SelectedSamplingDuration.Value);
            }
            if (SelectedSamplingRate != null)
            {
                HmiPresenter.SendSetInfoRequest("Rate", SelectedSamplingRate.Value);
            }

            UpdateButtonStatus();

            // Size is captured before the widget shrinks to its header, and isPanelMinimized is
            // set so the next CollapsePanel call expands it.
            OriginalPanelSize = Size;
            Height = pnlHeader.Height;
            Width = pnlHeader.Width;

            dtnCollapse.Image = ScopePanel.Properties.Resources.Up;
            isPanelMinimized = true;
            loading = false;
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            Invalidate();
            base.OnSizeChanged(e);

            // Widens every child of flpWorkspace to its client width minus 6 pixels so the
            // controls track the widget width.
            foreach (Control childControl in flpWorkspace.Controls)
            {
                childControl.Width = flpWorkspace.ClientSize.Width - 6;
            }
        }

        public double GetSelectedSamplingDuration()
        {
            // Reading Value on a null result throws InvalidOperationException, so callers need
            // LoadData to have filled and selected the duration combo.
            return SelectedSamplingDuration.Value;
        }

        internal void SetLanguage()
        {
            TitleText = ScopePanel.Properties.Resources.Title_Sampling;
            toopTip.SetToolTip(this.btnHelp, ScopePanel.Properties.Resources.Tooltip_Command_SamplingHelp);
            toopTip.SetToolTip(this.dtnCollapse, ScopePanel.Properties.Resources.Tooltip_Command_Widget_Collapse);
        }

        public ArchitectureLayer.Architecture.IKernel Kernel { get; set; }

        #region UI Events
        /// <summary>
        /// updates buttons state
        /// </summary>
        private void UpdateButtonStatus()
        {
            // All four controls share one rule: enabled only when the state is INITIALIZED and
            // AllowModification is true.
            pnlBody.Enabled = scopesStatusManagement == ScopeStates.INITIALIZED && AllowModification;
            cmbSamplingRate.Enabled = scopesStatusManagement == ScopeStates.INITIALIZED && AllowModification;
            cmbDisplayMode.Enabled = scopesStatusManagement == ScopeStates.INITIALIZED && AllowModification;
            cmbSamplingDuration.Enabled = scopesStatusManagement == ScopeStates.INITIALIZED && AllowModification;
        }

        private void cmbDisplayMode_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (cmbDisplayMode.SelectedIndex != -1)
                {
                    // The combo position is cast straight to TraceDisplayType, so the item order
                    // from the resources must follow that enum's order; any exception from the
                    // send is swallowed.
                    HmiPresenter.SendSetInfoRequest("TraceDisplayMode", (TraceDisplayType)cmbDisplayMode.SelectedIndex);
                }
            }
            catch (Exception)
            {

            }

        }
        /// <summary>
        /// executed when the rate selected is changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbSamplingRate_SelectedValueChanged(object sender, EventArgs e)
        {
            // update sampling rate value
            if (!loading)
            {
                var selectedRateData = cmbSamplingRate.SelectedItem as RateDuration;

                if (selectedRateData == null)
                {
                    return;
                }

                var samplingRate = selectedRateData.Value;
                // The rate is sent on every non-loading change, whether made by the user or by the
                // duration handler.
                HmiPresenter.SendSetInfoRequest("Rate", samplingRate);

                // Only when the user committed a rate change: the first rdcList entry with this
                // rate whose duration is in the duration combo decides the new duration. Selecting
                // it fires the duration handler, which sends Duration but does not cascade back
                // because durationChanged is false.
                if (rateChanged)
                {
                    bool done = false;
                    foreach (var item in rdcList)
                    {
                        if (item.Rate == selectedRateData.Value)
                        {
                            foreach (RateDuration obj in cmbSamplingDuration.Items)
                            {
                                if (obj.Value == item.Duration)
                                {
                                    cmbSamplingDuration.SelectedItem = obj;
                                    done = true;
                                }
                                if (done) break;
                            }
                        }

                        if (done) break;
                    }
                }

                // For a fast scope the duration is read back from the presenter after the rate
                // change, shown, and sent again as Duration.
                if(scopeType == ScopeType.FastScope)
                {
                    var samplingDuration = (double)HmiPresenter.SendGetInfoRequest("Duration");
                    txtSamplingDuration.Text = GetFastScopeSampingDuration(samplingDuration);
                    HmiPresenter.SendSetInfoRequest("Duration", samplingDuration);
                }
            }

        }

        /// <summary>
        /// executed when the duration selected is changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbSamplingDuration_SelectedValueChanged(object sender, EventArgs e)
        {
            // update sampling duration value
            if (!loading)
            {
                var selectedRateData = cmbSamplingDuration.SelectedItem as RateDuration;

                if (selectedRateData == null)
                {
                    return;
                }

                var samplingDuration = selectedRateData.Value;
                // Mirrors the rate handler: sends the duration, then, only after a user-committed
                // duration change, selects the rate from the first matching rdcList entry whose
                // rate is in the rate combo.
                HmiPresenter.SendSetInfoRequest("Duration", samplingDuration);

                if (durationChanged)
                {
                    bool done = false;
                    foreach (var item in rdcList)
                    {
                        if (item.Duration == selectedRateData.Value)
                        {
                            foreach (RateDuration obj in cmbSamplingRate.Items)
                            {
                                if (obj.Value == item.Rate)
                                {
                                    cmbSamplingRate.SelectedItem = obj;
                                    done = true;
                                }
                                if (done) break;
                            }
                            // Stops at the first pair that selected a rate, skipping the remaining
                            // rdcList entries.
                            if (done) return;
                        }
                    }
                }
            }
        }

        private void cmbSamplingDuration_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // SelectionChangeCommitted is raised by user selection, not by code setting
            // SelectedItem, so these flags tell user edits apart from the coupling updates.
            durationChanged = true;
            rateChanged = false;
        }

        private void cmbSamplingRate_SelectionChangeCommitted(object sender, EventArgs e)
        {
            rateChanged = true;
            durationChanged = false;
        }

        #endregion


        /// <summary>
        /// True selects index 0 and false selects index 2; index 1 is never chosen here. Either
        /// assignment fires the display-mode handler.
        /// </summary>
        public void ChangeDisplayMode(bool timeDisplayMode)
        {
            if (timeDisplayMode)
            {
                cmbDisplayMode.SelectedIndex = 0;
            }
            else
            {
                cmbDisplayMode.SelectedIndex = 2;
            }

        }

        public void UpdateFastScopeDuration(double samplingDuration)
        {
            if (this.InvokeRequired)
            {
                // Unlike LoadData, this marshals with BeginInvoke, so a call from another thread
                // returns before the text is updated.
                this.BeginInvoke(new MethodInvoker(() => UpdateFastScopeDuration(samplingDuration)));
                return;
            }

            // Ignored unless the scope type stored by the last LoadData is FastScope.
            if (scopeType == ScopeType.FastScope)
            {
                txtSamplingDuration.Text = GetFastScopeSampingDuration(samplingDuration);
                HmiPresenter.SendSetInfoRequest("Duration", samplingDuration);
            }
        }

        private string GetFastScopeSampingDuration(double samplingDuration)
        {
            // Example: 3725.5 seconds gives "01 h: 02 m: 05 s: 500 ms"; 90000 seconds has one
            // whole day, so the day form "01 d: 01 h: 00 m: 00 s: 000 ms" replaces it.
            TimeSpan time = TimeSpan.FromSeconds(samplingDuration);

            string str = string.Format("{0:D2} h: {1:D2} m: {2:D2} s: {3:D3} ms", time.Hours, time.Minutes, time.Seconds, time.Milliseconds);
            if( time.Days > 0)
            {
                str = string.Format("{0:D2} d: {1:D2} h: {2:D2} m: {3:D2} s: {4:D3} ms", time.Days, time.Hours, time.Minutes, time.Seconds, time.Milliseconds);
            }
            return str;
        }

        #region Properties
        /// <summary>
        /// Sets the state of the acquisition
        /// </summary>
        public ScopeStates ScopesStatusManagement
        {
            get
            {
                return scopesStatusManagement;
            }
            set
            {
                // Every state change re-evaluates which controls are enabled.
                scopesStatusManagement = value;
                UpdateButtonStatus();
            }
        }

        public override void SetAllowModification(bool allowModification)
        {
            base.SetAllowModification(allowModification);
            UpdateButtonStatus();
            // Overrides UpdateButtonStatus for the three combos, enabling them from
            // allowModification alone, while pnlBody keeps the combined state rule.
            cmbDisplayMode.Enabled = allowModification;
            cmbSamplingDuration.Enabled = allowModification;
            cmbSamplingRate.Enabled = allowModification;
        }
        #endregion
    }
}
