/*
 * Displays the safety module's input/output parameters as value controls grouped in collapsible
 * containers, all of them built in InitializeComponent. BuildLayout must run before
 * SetControlValue does anything past the base call: initialState is true from the constructor
 * until BuildLayout clears it. After that, each incoming value triggers a mandatory-parameter
 * check, and a value on certain assignment controls also asks the presenter to check the
 * read/write status of a related parameter section. The Validated handler for SC08 remembers the
 * last accepted value and puts it back when the confirmation step cancels.
 */
using CommonDtmControls.CustomControls;
using CommonDtmPanels.Common;
using CommonDtmShared;
using CommonDtmShared.Common;
using CommonDtmShared.SafetyModule;
using CommonSafetyPanel.Common;
using GUILibraryInterfaces.UIPresenter;
using HMIDeviceLibrary;
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

namespace CommonSafetyPanel.Settings
{
    /// <summary>
    /// Panel holding the input/output settings of the safety module.
    /// </summary>
    public partial class Input_OutputPanel : CommonBaseSafetyPanel
    {
        /// <summary>
        /// Name of the parameter list sent with the SafetyCheckMandatory set and perform requests.
        /// </summary>
        string parameterList = "IOSectionParamList";

        /// <summary>
        /// panelContext
        /// </summary>
        private string panelContext;
        /// <summary>
        /// panelHeight
        /// </summary>
        int panelHeight;
        /// <summary>
        /// minPanelHeight
        /// </summary>
        int minPanelHeight;
        /// <summary>
        /// True from construction until the first BuildLayout; while true, SetControlValue only
        /// calls the base method.
        /// </summary>
        bool initialState;
        /// <summary>
        /// When true, the SC08 Validated handler accepts any change without the confirmation step
        /// or a revert.
        /// </summary>
        public bool fromResetMode = false;
        bool safetyDialogDisplayed = false;
        /// <summary>
        /// Last accepted SC08 value; the string "fromResetMode" tells the handler to reload the
        /// parameter's default and show the confirmation again.
        /// </summary>
        public string radioControlSelected = string.Empty;
        /// <summary>
        /// Constructor
        /// </summary>
        public Input_OutputPanel()
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            InitializeComponent();
            this.initialState = true;
            stopWatch.Stop();
        }

        /// <summary>
        /// Set the value of control
        /// </summary>
        /// <param name="controlInfo">Information about the control and its value</param>
        public override void SetControlValue(SketchviewControlInfo controlInfo)
        {

            // Values can arrive off the UI thread, so the call is queued onto the control's thread
            // and this invocation returns without touching any control.
            if (this.InvokeRequired)
            {
                this.BeginInvoke((MethodInvoker)delegate ()
                {
                    SetControlValue(controlInfo);
                });
                return;
            }

            base.SetControlValue(controlInfo);

            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();

            // A null controlInfo or a layout not yet built stops here, after the base method has
            // already applied the value.
            if (null != controlInfo && !initialState)
            {
                hmiPresenter?.SendSetInfoRequest("SafetyCheckMandatory", parameterList);

                #region InvokeCheckReadWrite

                // In this else-if chain each branch needs the control's current value to be
                // non-empty and equal to the incoming value, so one update sends at most one
                // read/write status request. SC56 and SC26 share a section list, and so do SC13
                // and SC18.
                if (controlInfo.Id.Equals(SC27SketchviewUserControl1.Name))
                {
                    if (!string.IsNullOrEmpty(SC27SketchviewUserControl1.Value.ToString())
                        && controlInfo.Value.Equals(this.SC27SketchviewUserControl1.Value))
                    {
                        hmiPresenter?.SendPerformActionRequest("CheckReadWriteStatus", "SS1SectionParamList");
                    }
                }
                else if (controlInfo.Id.Equals(this.SC25sketchviewUserControl2.Name))
                {
                    if (!string.IsNullOrEmpty(SC25sketchviewUserControl2.Value.ToString())
                        && controlInfo.Value.Equals(this.SC25sketchviewUserControl2.Value))
                    {
                        hmiPresenter?.SendPerformActionRequest("CheckReadWriteStatus", "SLSSectionParamList");
                    }
                }
                else if (controlInfo.Id.Equals(this.SC56SketchViewUserControl.Name))
                {
                    if (!string.IsNullOrEmpty(SC56SketchViewUserControl.Value.ToString())
                        && controlInfo.Value.Equals(this.SC56SketchViewUserControl.Value))
                    {
                        hmiPresenter?.SendPerformActionRequest("CheckReadWriteStatus", "SMSSectionParamList");
                    }
                }
                else if (controlInfo.Id.Equals(this.SC26sketchviewUserControl5.Name))
                {
                    if (!string.IsNullOrEmpty(SC26sketchviewUserControl5.Value.ToString())
                        && controlInfo.Value.Equals(this.SC26sketchviewUserControl5.Value))
                    {
                        hmiPresenter?.SendPerformActionRequest("CheckReadWriteStatus", "SMSSectionParamList");
                    }
                }
                else if (controlInfo.Id.Equals(this.SC12sketchviewUserControl1.Name))
                {
                    if (!string.IsNullOrEmpty(SC12sketchviewUserControl1.Value.ToString())
                        && controlInfo.Value.Equals(this.SC12sketchviewUserControl1.Value))
                    {
                        hmiPresenter?.SendPerformActionRequest("CheckReadWriteStatus", "GDLSectionParamList");
                    }
                }
                else if (controlInfo.Id.Equals(this.SC13SketchviewUserControl1.Name))
                {
                    if (!string.IsNullOrEmpty(SC13SketchviewUserControl1.Value.ToString())
                        && controlInfo.Value.Equals(this.SC13SketchviewUserControl1.Value))
                    {
                        hmiPresenter?.SendPerformActionRequest("CheckReadWriteStatus", "SBCSectionParamList");
                    }
                }
                else if (controlInfo.Id.Equals(this.SC18SketchViewUserControl1.Name))
                {
                    if (!string.IsNullOrEmpty(SC18SketchViewUserControl1.Value.ToString())
                        && controlInfo.Value.Equals(this.SC18SketchViewUserControl1.Value))
                    {
                        hmiPresenter?.SendPerformActionRequest("CheckReadWriteStatus", "SBCSectionParamList");
                    }
                }

                #endregion

                stopWatch.Stop();
            }
        }
        /// <summary>
        /// Build the panel from the passed context. 
        /// </summary>
        /// <param name="context"></param>
        public override void BuildLayout(string context)
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();

            // The base layout is built only once per instance and the first context is kept, but
            // initialState is cleared on every call.
            if (!layoutBuilt)
            {
                this.panelContext = context;

                base.BuildLayout(context);

                this.layoutBuilt = true;
            }

            this.initialState = false;

            stopWatch.Stop();
        }

        /// <summary>
        /// Collapsed containers get a 3-pixel bottom margin and expanded ones none; a null argument
        /// is ignored.
        /// </summary>
        public void SetMarginToPanel(CustomCollapseGroupContainer customCollapseGroupContainer)
        {
            if(customCollapseGroupContainer!=null)
            {
                if(customCollapseGroupContainer.Collapse)
                {
                    customCollapseGroupContainer.Margin = new Padding(3, 0, 3, 3);
                }
                else
                {
                    customCollapseGroupContainer.Margin = new Padding(3, 0, 3,0);
                }
            }
        }

        /// <summary>
        /// Shared SizeChanged handler for every group container; a sender that is not a
        /// CustomCollapseGroupContainer arrives as null and is ignored.
        /// </summary>
        private void OnSizeChanged(object sender, EventArgs e)
        {
            SetMarginToPanel(sender as CustomCollapseGroupContainer);
        }

        private void SC08SketchviewUserControl1_Validated(object sender, EventArgs e)
        {
            // On the first validation the stored value is empty, so it is loaded from the
            // parameter default and the confirmation is skipped. For example, with default A and
            // the control showing B, the change to B is accepted without a prompt.
            if (string.IsNullOrEmpty(this.radioControlSelected))
            {
                this.radioControlSelected = GetDefaultValue(SC08SketchviewUserControl1.LinkedParameterName);
                this.safetyDialogDisplayed = true;
            }
            else if (this.radioControlSelected.Equals("fromResetMode"))
            {
                this.safetyDialogDisplayed = false;
                this.radioControlSelected = GetDefaultValue(SC08SketchviewUserControl1.LinkedParameterName);
            }

            if (!this.fromResetMode && !string.IsNullOrEmpty(this.radioControlSelected) && !string.Equals(this.radioControlSelected, this.SC08SketchviewUserControl1.Value.ToString()))
            {
                CancelEventArgs cancelEventArgs = new CancelEventArgs();

                // OnSketchviewControl_Enter may set Cancel; when the confirmation is skipped,
                // Cancel stays false and the new value is accepted.
                if (!this.safetyDialogDisplayed)
                {
                    OnSketchviewControl_Enter(this.SC08SketchviewUserControl1, cancelEventArgs);
                }

                if (!cancelEventArgs.Cancel)
                {
                    this.radioControlSelected = this.SC08SketchviewUserControl1.Value.ToString();
                }
                else
                {
                    // On cancel, the control is set back to the last accepted value.
                    this.SC08SketchviewUserControl1.Value = this.radioControlSelected;
                }
            }

            // Reset so the confirmation is only skipped for the validation that set the flag.
            this.safetyDialogDisplayed = false;
        }
        private void CheckForMandatoryParams()
        {

            // Falls back to true when there is no presenter or the request returns null. The
            // result is then reported as the page's mandatory status, together with the panel
            // context and the IOModule position.
            var result = (bool?)hmiPresenter?.SendPerformActionRequest("SafetyCheckMandatory", parameterList) ?? true;
            ((HMIPresenter)hmiPresenter)?.SetInfo("PageStatus", new ArrayList() { panelContext, new ArrayList() { panelIdPositions.IOModule }, "PageMandateUpdated", result });
        }
    }
}
