/*
 * Shows one enumeration parameter control plus a confirm button, and treats the macro as applied
 * when the code of the control's current value equals "HOST". While the macro is not applied and
 * the control is editable, a 500 ms timer flashes the border of the confirm panel, the confirm
 * button is enabled and the Next button is disabled. SetControlValue and OnSetActive both
 * recompute this state through the same two setters. Those setters re-post themselves to the UI
 * thread when needed and act only while this page is the active one. Confirming writes the
 * displayed value of "HOST" into the control, validates it and shows an information message.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using CommonDtmPanels.Common;
using CommonDtmShared.Common;
using DalvoNo.Properties;

namespace DalvoNo.Hoisting
{
    public partial class MacroConfiguration : SketchViewCommonPanel
    {
        #region "Constants"

        /// <summary>
        /// Compared with the enumeration code of the control's value, not with the displayed text.
        /// </summary>
        private const string HoistingConfigurationCode = "HOST";

        #endregion

        #region "Fields"

        /// <summary>
        /// Prevents binding names and handlers twice; DestroyLayout and Unload clear it so the next
        /// BuildLayout binds again.
        /// </summary>
        private bool _layoutBuilt;
        /// <summary>
        /// Lets the two UI setters re-post themselves through BeginInvoke when called off the UI
        /// thread.
        /// </summary>
        private delegate void ToggleActiveMacroConfigDelegate(bool enable);
        private const int flashingIntervalInMilliseconds = 500;
        readonly System.Timers.Timer flashTimer;
        readonly System.Drawing.Color inactiveBorderColor;
        readonly System.Drawing.Color activeBorderColor;
        private bool macroConfigurationApplied;
        /// <summary>
        /// Tells the next timer tick which border colour to paint; it flips on every tick.
        /// </summary>
        private bool onTick;
        private readonly ToggleActiveMacroConfigDelegate toggleActiveMacroConfigDelegate;
        private readonly ToggleActiveMacroConfigDelegate setNextButtonEnabledDelegate;

        #endregion

        #region Build / Destroy

        /// <summary>
        /// The sketch-view control list is refreshed on every call, while binding and the base
        /// build run only on the first call after a reset.
        /// </summary>
        public override void BuildLayout(string context)
        {
            // To avoid multiple binding
            if (!_layoutBuilt)
            {
                BindLinkedParameterNames(Controls);
                BindEventHanders(Controls);
            }
            PopulateSketchViewControlsList(Controls);

            if (!_layoutBuilt)
            {
                base.BuildLayout(context);
                isTooltipNeeded = true;
                _layoutBuilt = true;
            }
        }

        public override void DestroyLayout()
        {
            _layoutBuilt = false;
            base.DestroyLayout();
        }

        public override void Unload()
        {
            _layoutBuilt = false;
            base.Unload();
        }

        #endregion

        #region Constructor

        public MacroConfiguration()
        {
            InitializeComponent();
            inactiveBorderColor = System.Drawing.Color.FromArgb(255, 255, 255);
            activeBorderColor = System.Drawing.Color.FromArgb(177, 0, 67);
            // AutoReset keeps it firing every 500 ms until stopped, and SynchronizingObject raises
            // Elapsed on this control's thread, where the handler sets BorderColor.
            flashTimer = new System.Timers.Timer(flashingIntervalInMilliseconds) { AutoReset = true, SynchronizingObject = this };
            flashTimer.Elapsed += OnFlashTimerElapsed;
            toggleActiveMacroConfigDelegate = SetActiveMacroConfiguration;
            setNextButtonEnabledDelegate = SetNextButtonEnabled;
        }

        #endregion

        #region Protected Methods

        protected void DisplayInformationMessageBox(string[] msgStrings)
        {
            // The message strings are handed to the presenter under the "DisplayMsg" key.
            hmiPresenter.SetInfo("DisplayMsg", msgStrings as object);
        }

        #endregion

        #region Overridden Methods

        public override void SetControlValue(SketchviewControlInfo controlInfo)
        {
            // Only updates for the APPT control change the flashing and Next state; every update
            // still reaches the base class afterwards.
            if (controlInfo != null && controlInfo.Value != null &&
                string.Equals(controlInfo.Id, apptSketchViewUserControl.Name))
            {
                var displayedValue = GetCodeOfEnumeration(controlInfo.ParameterCode, controlInfo.Value.ToString());
                // For example, a value whose code is "HOST" gives true, so flashing stops, Confirm
                // is disabled and Next is enabled.
                macroConfigurationApplied = string.Equals(displayedValue, HoistingConfigurationCode);
                SetActiveMacroConfiguration(controlInfo.ValueControlEnabled && !macroConfigurationApplied);
                SetNextButtonEnabled(macroConfigurationApplied);
            }
            base.SetControlValue(controlInfo);
        }

        public override void OnSetContext(string context)
        {
            base.OnSetContext(context);
            Title = Resources.HoistingSettings_Header;
            Description = Resources.Hoisting_MacroConfig;
            Image = Resources.Hoisting_Enabled;
        }

        public override void OnSetActive(CancelEventArgs e)
        {
            base.OnSetActive(e);
            // Recomputed from the control's current value each time the page becomes active.
            macroConfigurationApplied = false;
            var displayedValue = GetCodeOfEnumeration(apptSketchViewUserControl.LinkedParameterName, apptSketchViewUserControl.Value.ToString());
            macroConfigurationApplied = string.Equals(displayedValue, HoistingConfigurationCode);
            SetActiveMacroConfiguration(apptSketchViewUserControl.ValueControlEnabled && !macroConfigurationApplied);
            SetNextButtonEnabled(macroConfigurationApplied);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Alternating colours on each 500 ms tick gives one full blink per second; Invalidate
        /// forces the curved panel to repaint the new border.
        /// </summary>
        private void OnFlashTimerElapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (onTick)
            {
                cPanelConfirmFlash.BorderColor = activeBorderColor;
                onTick = false;
            }
            else
            {
                cPanelConfirmFlash.BorderColor = inactiveBorderColor;
                onTick = true;
            }
            cPanelConfirmFlash.Invalidate();
        }

        private void SetActiveMacroConfiguration(bool enable)
        {
            // Callers may be on another thread, so the call is queued asynchronously and this
            // invocation returns at once.
            if (InvokeRequired)
            {
                BeginInvoke(toggleActiveMacroConfigDelegate, new object[] { enable });
                return;
            }
            // Does nothing while another page is active, so the timer is never started for a
            // hidden page.
            if (string.Equals(GetActivePageId(), Id))
            {
                if (enable)
                {
                    flashTimer.Start();
                }
                else
                {
                    // Resetting the border here keeps the panel from staying in the active colour
                    // when flashing stops mid-cycle.
                    flashTimer.Stop();
                    cPanelConfirmFlash.BorderColor = inactiveBorderColor;
                    cPanelConfirmFlash.Invalidate();
                }
                btnConfirm.Enabled = enable;
            }
        }

        private void SetNextButtonEnabled(bool enable)
        {
            if (InvokeRequired)
            {
                BeginInvoke(setNextButtonEnabledDelegate, new object[] { enable });
                return;
            }
            if (string.Equals(GetActivePageId(), Id))
            {
                NextButtonEnable = enable;
            }
        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            CancelEventArgs cancelEventArgs = new CancelEventArgs();
            // The base enter handler may set Cancel, in which case the value is left unchanged.
            OnSketchviewControl_Enter(apptSketchViewUserControl, cancelEventArgs);
            if (!cancelEventArgs.Cancel)
            {
                // The control holds displayed values, so the code is converted here, the reverse
                // of GetCodeOfEnumeration in SetControlValue.
                var value = GetDisplayedValueOfCode(apptSketchViewUserControl.LinkedParameterName,
                    HoistingConfigurationCode);
                apptSketchViewUserControl.Value = value;
                // Runs the base validation path with the new value, called with null event
                // arguments.
                OnSketchviewControl_Validated(apptSketchViewUserControl, null);
                DisplayInformationMessageBox(new[] { Resources.MacroConfiguration, Resources.HoistingMacroConfigurationAppliedText });
            }
        }

        #endregion
    }
}
