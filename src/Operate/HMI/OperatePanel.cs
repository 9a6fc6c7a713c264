/*
 * Shows a drive's parameters in four lists (monitoring values, I/O terminals, drive settings and
 * motor settings), builds one control per parameter from data the presenter returns, and sends
 * user edits back as named presenter requests. CreateHMIPresenter must run before BuildLayout,
 * because BuildLayout calls Initialize, which queries the presenter and fills every list. Incoming
 * values arrive through SetControlValue and the public UpdateIOControl; each update re-posts
 * itself to the UI thread with BeginInvoke and then finds its control by Name, which holds the
 * parameter Id. Entering a setting control can raise a safety dialog. That flow is coordinated
 * through currentParameter, previousSettingControlInfo, IsControlValidated and isRemoveinProgress.
 * DestroyLayout and Unload unlink the presenter notifications and reset that editing state.
 */
namespace Operate.HMI
{
    #region Using Directives

    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.Linq;
    using System.Resources;
    using System.Security;
    using System.Windows.Forms;
    using DD.FM.Architecture;
    using GUILibraryInterfaces.FunctionalPanel;
    using GUILibraryInterfaces.DialogBox;
    using GUILibraryInterfaces.FunctionalPanel;
    using KernelInterfaces.Architecture;
    using Microsoft.VisualBasic.PowerPacks;
    using Operate.Common;
    using Operate.HMI.Properties;
    using Operate.HMIControls;
    using System.Collections.Generic;

    #endregion

    public class OperatePanel : FunctionalPanel
    {
        /// <summary>
        /// Marker stored in the Tag of each expand/collapse picture box. ExpandCollopsed compares
        /// Tag.ToString() against EXPANDED and COLLOPSED, so these strings must match what
        /// InitializeComponent assigns.
        /// </summary>
        private const string EXPANDED = "Expanded";

        private const string COLLOPSED = "Collopsed";
        #region Fields

        /// <summary>
        /// Set to true once a setting control finishes validation, and back to false when the user
        /// acknowledges a safety dialog. While it is true, OnSettingControl_Enter runs the safety
        /// check again, even when focus returns to the same parameter.
        /// </summary>
        private bool IsControlValidated;

        /// <summary>
        /// These delegates are bound once in the constructor. UpdateSettingControl,
        /// UpdateMonitoringControl and UpdateIOControl pass them to BeginInvoke to re-enter
        /// themselves on the UI thread.
        /// </summary>
        private readonly UpdateSettingParameterControlDelegate updateSettingParameterControlDelegate;

        private readonly UpdateMonitoringParameterControlDelegate updateMonitoringParameterControlDelegate;

        private readonly UpdateIOParameterControlDelegate updateIOParameterControlDelegate;

        /// <summary>
        /// Code of the setting control that last passed OnSettingControl_Enter. It is emptied by
        /// Unload, DestroyLayout and control removal, and set to null when the user cancels the
        /// safety dialog. In both cases the next entry counts as a new parameter.
        /// </summary>
        private string currentParameter = string.Empty;

        /// <summary>
        /// Filled in the Initialize* methods from the presenter. These lists are passed to the
        /// older selection dialog only when the newer dialog is not available.
        /// </summary>
        private IList<string> supportedSettingParameters;

        private IList<string> supportedMotorSettingParameters;

        private IList<string> supportedMonitoringParameters;

        private OperateHMIPresenter hmiPresenter;

        /// <summary>
        /// Resolved at the end of Initialize. It is used for the safety dialog, the parameter
        /// selection dialogs and the check for which dialog is available.
        /// </summary>
        private DD.FM.Architecture.FunctionsManagerBrick functionManager;

        /// <summary>
        /// Guards Unload and DestroyLayout so that a second teardown sends no second unlink
        /// request. BuildLayout clears it.
        /// </summary>
        private bool layoutDestroyed;

        /// <summary>
        /// One shared instance, reset in place rather than replaced. It holds the code of the
        /// setting entered before the current one and whether the user acknowledged the safety
        /// warning.
        /// </summary>
        private readonly SettingParamControlInfo previousSettingControlInfo;

        /// <summary>
        /// When false, only I/O controls whose Assigned is true are visible. IOShowAllClicked
        /// toggles it.
        /// </summary>
        private bool showAllIO;

        private System.Windows.Forms.SplitContainer splitContainerSettings;

        /// <summary>
        /// Lets flowLayoutPanelMotorMouseMove show the tooltip once and hide it later, instead of
        /// re-showing it on every mouse move.
        /// </summary>
        private bool isShown = false;
        private Point initIOLocation;

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Panel pnlMonitoring;

        protected System.Windows.Forms.SplitContainer splitContainer1;

        protected System.Windows.Forms.SplitContainer splitContainer2;

        protected System.Windows.Forms.Splitter splitter1;

        protected System.Windows.Forms.Panel pnlSettings;

        protected System.Windows.Forms.Panel InnerMonitoringPanel;

        protected System.Windows.Forms.Label lblMonitoring;

        protected System.Windows.Forms.Panel InnerSettingPanel;

        protected System.Windows.Forms.Label lblSettingHeader;

        protected System.Windows.Forms.Panel pnlDriveMonitoringHeader;

        protected System.Windows.Forms.Panel pnlIOTerminalHeader;

        protected System.Windows.Forms.Panel pnlDriveSettingsHeader;

        protected System.Windows.Forms.Panel pnlMotorHeader;

        protected System.Windows.Forms.PictureBox DriveMonitoringExpColps;

        protected System.Windows.Forms.PictureBox IOTerminalExpColps;

        protected System.Windows.Forms.PictureBox DriveSettingsExpColps;

        protected System.Windows.Forms.PictureBox MotorExpColps;

        protected System.Windows.Forms.PictureBox ShowAllIOPicBox;

        protected System.Windows.Forms.PictureBox DriveMonitoringAddPicBox;

        protected System.Windows.Forms.PictureBox DriveSettingAddPicBox;

        protected System.Windows.Forms.PictureBox MotorAddPicBox;

        protected Microsoft.VisualBasic.PowerPacks.ShapeContainer shapeContainer2;

        protected Microsoft.VisualBasic.PowerPacks.LineShape lineShape1;

        protected Microsoft.VisualBasic.PowerPacks.ShapeContainer shapeContainer1;

        protected Microsoft.VisualBasic.PowerPacks.LineShape lineShape2;

        protected Microsoft.VisualBasic.PowerPacks.ShapeContainer shapeContainer4;

        protected Microsoft.VisualBasic.PowerPacks.LineShape lineShape4;

        protected Microsoft.VisualBasic.PowerPacks.ShapeContainer shapeContainer3;

        protected Microsoft.VisualBasic.PowerPacks.LineShape lineShape3;

        protected System.Windows.Forms.Label label2;

        protected System.Windows.Forms.Label label3;

        protected System.Windows.Forms.Label label4;

        protected System.Windows.Forms.Label label5;

        protected System.Windows.Forms.FlowLayoutPanel flowLayoutPanelMonitoring;

        protected System.Windows.Forms.FlowLayoutPanel flowLayoutPanelIO;

        protected System.Windows.Forms.FlowLayoutPanel flowLayoutPanelMotorSettings;

        protected System.Windows.Forms.FlowLayoutPanel flowLayoutPanelSettings;

        protected System.Windows.Forms.PictureBox picBoxMonitoringModified;

        protected System.Windows.Forms.PictureBox picBoxDriveSettingsModified;

        protected System.Windows.Forms.PictureBox picBoxMotorModified;

        protected System.Windows.Forms.Label lblLastUpdatedTimeStamp;

        protected System.Windows.Forms.ToolTip toolTip1;
        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Builds the child controls, then binds the three update delegates and creates the shared
        /// previous-setting record. The split positions are set again in BuildLayout.
        /// </summary>
        public OperatePanel()
        {
            this.InitializeComponent();
            // Initial split at half the container width. BuildLayout later overrides this with
            // half the container height.
            this.splitContainer1.SplitterDistance = this.splitContainer1.Width / 2;
            // The delegates are assigned here because their fields are readonly.
            this.updateSettingParameterControlDelegate = this.UpdateSettingControl;
            this.updateMonitoringParameterControlDelegate = this.UpdateMonitoringControl;
            this.updateIOParameterControlDelegate = this.UpdateIOControl;
            this.previousSettingControlInfo = new SettingParamControlInfo();
            this.showAllIO = false;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Creates the presenter on the first call and returns the cached one afterwards, so a
        /// later call with a different id still gets the first presenter. Initialize dereferences
        /// hmiPresenter, so this must run before BuildLayout.
        /// </summary>
        public override GUILibraryInterfaces.UIPresenter.HMIPresenter CreateHMIPresenter(string id)
        {
            return this.hmiPresenter ?? (this.hmiPresenter = new OperateHMIPresenter(id, this));
        }

        /// <summary>
        /// Unlike DestroyLayout, this resets editing state without detaching handlers or clearing
        /// the lists; both guard the unlink with layoutDestroyed.
        /// </summary>
        public override void Unload()
        {
            if (!this.layoutDestroyed)
            {
                // Asks the presenter to stop sending parameter notifications before the layout is
                // marked as destroyed.
                this.UnlinkAllControls();
                this.layoutDestroyed = true;
                this.currentParameter = string.Empty;
                this.previousSettingControlInfo.Code = string.Empty;
                this.previousSettingControlInfo.SafetyValidated = false;
                // Clearing this stops the next OnSettingControl_Enter from treating the previous
                // edit as validated.
                this.IsControlValidated = false;
            }

            base.Unload();
        }

        /// <summary>
        /// Tears the lists down: unlinks notifications, resets editing state, detaches every
        /// handler GetSettingControlsToAdd and GetMonitoringControlsToAdd attached, then empties
        /// the three lists. The I/O list is left as is.
        /// </summary>
        public override void DestroyLayout()
        {
            if (this.layoutDestroyed == false)
            {
                this.UnlinkAllControls();
                this.layoutDestroyed = true;
                this.currentParameter = string.Empty;
                this.previousSettingControlInfo.Code = string.Empty;
                this.previousSettingControlInfo.SafetyValidated = false;

                // The foreach casts each child to SettingParameterControl, so these panels must
                // hold only that control type or the loop throws InvalidCastException.
                foreach (SettingParameterControl control in this.flowLayoutPanelSettings.Controls)
                {
                    control.Validated -= this.OnSettingControl_Validated;
                    control.GotFocus -= this.OnSettingControl_GotFocus;
                    control.Enter -= this.OnSettingControl_Enter;
                    control.ControlRemoved -= this.OnSettingControl_Removed;

                    // The three numeric events are attached only to numeric controls, so they are
                    // detached under the same test.
                    if (control.ValueControlType == ValueControlType.Numeric)
                    {
                        control.NumericNotValidatedChanged -= this.OnSettingControl_NumericNotValidatedChanged;
                        control.NumericIncremented -= this.OnSettingControl_NumericIncremented;
                        control.NumericDecremented -= this.OnSettingControl_NumericDecremented;
                    }
                }

                // Detaches both monitoring handlers so that removed monitoring controls no longer
                // call back into this panel.
                foreach (MonitoringParameterControl control in this.flowLayoutPanelMonitoring.Controls)
                {
                    control.ControlRemoved -= this.OnMonitoringControl_Removed;
                    control.UnitChanged -= this.OnMonitoringControlUnitChanged;
                }

                foreach (SettingParameterControl control in this.flowLayoutPanelMotorSettings.Controls)
                {
                    control.Validated -= this.OnSettingControl_Validated;
                    control.GotFocus -= this.OnSettingControl_GotFocus;
                    control.Enter -= this.OnSettingControl_Enter;
                    control.ControlRemoved -= this.OnSettingControl_Removed;

                    if (control.ValueControlType == ValueControlType.Numeric)
                    {
                        control.NumericNotValidatedChanged -= this.OnSettingControl_NumericNotValidatedChanged;
                        control.NumericIncremented -= this.OnSettingControl_NumericIncremented;
                        control.NumericDecremented -= this.OnSettingControl_NumericDecremented;
                    }
                }

                // Clearing after detaching means any control that is still alive raises nothing
                // into this panel.
                if (this.flowLayoutPanelMonitoring != null)
                {
                    this.flowLayoutPanelMonitoring.Controls.Clear();
                }

                if (this.flowLayoutPanelMotorSettings != null)
                {
                    this.flowLayoutPanelMotorSettings.Controls.Clear();
                }

                if (this.flowLayoutPanelSettings != null)
                {
                    this.flowLayoutPanelSettings.Controls.Clear();
                }
            }

            base.DestroyLayout();
        }

        /// <summary>
        /// Runs the base layout first, then Initialize, which fills the lists from the presenter,
        /// then resets the flags and proportions.
        /// </summary>
        public override void BuildLayout(string context)
        {
            base.BuildLayout(context);            
            this.Initialize();
            this.layoutDestroyed = false;
            // The monitoring area takes half the panel width, and each split container puts its
            // divider at half its height. For example, a container 600 high gets a distance of
            // 300, so the two sections start equal.
            this.pnlMonitoring.Width = this.Width / 2;
            this.splitContainer1.SplitterDistance = this.splitContainer1.Height / 2;
            this.splitContainer2.SplitterDistance = this.splitContainer2.Height / 2;
        }

        /// <summary>
        /// Dispatches a pushed value by its runtime type to the matching update method. Each of
        /// those methods marshals itself to the UI thread. A null value or any other type is
        /// ignored.
        /// </summary>
        public void SetControlValue(object newValue)
        {
            var settingParamControlInfo = newValue as SettingParamControlInfo;
            if (settingParamControlInfo != null)
            {
                this.UpdateSettingControl(settingParamControlInfo);
            }
            else
            {
                var ioParamControlInfo = newValue as IOParamControlInfo;
                if (ioParamControlInfo != null)
                {
                    // The argument is statically an IOParamControlInfo, so this binds to the
                    // private single-control overload, not the public overload that rebuilds the
                    // whole list.
                    this.UpdateIOControl(ioParamControlInfo);
                }
                else
                {
                    var monitoringParamControlInfo = newValue as MonitoringParamControlInfo;
                    if (monitoringParamControlInfo != null)
                    {
                        this.UpdateMonitoringControl(monitoringParamControlInfo);
                    }
                    else
                    {
                        var timeStampInfo = newValue as TimeStampInfo;
                        if (timeStampInfo != null)
                        {
                            this.UpdateOperateSettingsTimeStamp(timeStampInfo);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shows or hides a group's "modified" icon. Unlike the other updates, it uses Invoke, so a
        /// caller on a worker thread waits until the UI has changed.
        /// </summary>
        public void SetGroupModifiedState(object newValue)
        {
            if (this.InvokeRequired)
            {
                MethodInvoker methodA =
                    delegate
                    {
                        this.SetGroupModifiedState(newValue);
                    };
                this.Invoke(methodA);

                return;
            }

            if (newValue != null)
            {
                // The expected value is a two-element array holding a group name and a bool. For
                // example, {"Settings", true} shows the drive settings icon, and {"Monitoring",
                // false} hides the monitoring icon. Other names change nothing.
                var newValueArray = newValue as object[];
                if (newValueArray != null && newValueArray.Length == 2)
                {
                    var propList = newValueArray[0] as string;
                    // An unboxing cast: if the second element is not a bool, this throws instead
                    // of being skipped.
                    var propValue = (bool)newValueArray[1];

                    if (string.Equals(propList, "Settings"))
                    {
                        this.picBoxDriveSettingsModified.Visible = propValue;
                    }
                    else if (string.Equals(propList, "Monitoring"))
                    {
                        this.picBoxMonitoringModified.Visible = propValue;
                    }
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Disposes the designer component container, which owns toolTip1, before the base class
        /// disposes the control tree.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Order matters here. The presenter is first told to initialize, then each list is filled
        /// from the current parameters, and then I/O visibility is reapplied to the newly created
        /// I/O controls.
        /// </summary>
        private void Initialize()
        {
            this.hmiPresenter.SendPerformActionRequest("Initialize", null);
            this.InitializeMonitoringPanel();
            this.InitializeSettingPanel();
            this.InitializeIOPanel();
            this.InitializeMotorSettingPanel();
            this.ShowAllIO(this.showAllIO);
            // The element id is the kernel's DomainId with a fixed suffix. The safety dialog and
            // the add handlers use this element.
            functionManager = kernel.ElementsProvider.GetElement<DD.FM.Architecture.FunctionsManagerBrick>(kernel.DomainId + "#FunctionModule#FunctionModule.DD.UserFunctions");
        }

        /// <summary>
        /// Fills the monitoring list once. A null result, or one of another type, leaves the list
        /// empty, but the supported list is still fetched.
        /// </summary>
        private void InitializeMonitoringPanel()
        {
            var monitoringParameters = this.hmiPresenter.SendGetInfoRequest("GetCurrentMonitoringParameters") as IList<MonitoringParamControlInfo>;
            if (monitoringParameters != null)
            {
                var monitoringControlsToAdd = this.GetMonitoringControlsToAdd(monitoringParameters);

                // Layout is suspended while the whole batch is added, then performed once, rather
                // than once per control.
                this.flowLayoutPanelMonitoring.SuspendLayout();
                this.flowLayoutPanelMonitoring.Controls.AddRange(monitoringControlsToAdd);
                this.flowLayoutPanelMonitoring.ResumeLayout(false);
                this.flowLayoutPanelMonitoring.PerformLayout();
            }

            this.supportedMonitoringParameters = this.hmiPresenter.SendGetInfoRequest("GetSupportedMonitoringParameters") as IList<string>;
        }

        /// <summary>
        /// Same pattern as the monitoring list, using setting control infos. The supported setting
        /// list is fetched even when the current list is null.
        /// </summary>
        private void InitializeSettingPanel()
        {
            var settingControlInfos = this.hmiPresenter.SendGetInfoRequest("GetCurrentSettingParameters") as IList<SettingParamControlInfo>;
            if (settingControlInfos != null)
            {
                var settingControlsToAdd = this.GetSettingControlsToAdd(settingControlInfos);

                this.flowLayoutPanelSettings.SuspendLayout();
                this.flowLayoutPanelSettings.Controls.AddRange(settingControlsToAdd);
                this.flowLayoutPanelSettings.ResumeLayout(false);
                this.flowLayoutPanelSettings.PerformLayout();
            }

            this.supportedSettingParameters = this.hmiPresenter.SendGetInfoRequest("GetSupportedSettingParameters") as IList<string>;
        }

        /// <summary>
        /// Uses the same builder as the drive settings, so motor controls share every handler.
        /// RemoveSettingControl tells the two kinds apart by their Id prefix.
        /// </summary>
        private void InitializeMotorSettingPanel()
        {
            var settingControlInfos = this.hmiPresenter.SendGetInfoRequest("GetCurrentMotorSettingParameters") as IList<SettingParamControlInfo>;
            if (settingControlInfos != null)
            {
                var settingControlsToAdd = this.GetSettingControlsToAdd(settingControlInfos);

                this.flowLayoutPanelMotorSettings.SuspendLayout();
                this.flowLayoutPanelMotorSettings.Controls.AddRange(settingControlsToAdd);
                this.flowLayoutPanelMotorSettings.ResumeLayout(false);
                this.flowLayoutPanelMotorSettings.PerformLayout();
            }

            this.supportedMotorSettingParameters = this.hmiPresenter.SendGetInfoRequest("GetSupportedMotorSettingParameters") as IList<string>;
        }

        /// <summary>
        /// Adds one I/O control per info. AddIOControl skips null entries and Ids that are already
        /// present, and runs a layout pass on the I/O list after each add.
        /// </summary>
        private void InitializeIOPanel()
        {
            var iOControlInfos = this.hmiPresenter.SendGetInfoRequest("GetCurrentInputOutputTerminalParameters") as IList<IOParamControlInfo>;
            if (iOControlInfos != null)
            {
                this.SuspendLayout();
                foreach (var controlInfo in iOControlInfos)
                {
                    this.AddIOControl(controlInfo);
                }

                this.ResumeLayout(false);
                this.PerformLayout();
            }
        }

        /// <summary>
        /// Stores the flag and reapplies it. Each I/O control ends up visible when it is assigned
        /// or when all I/O is shown; for example, Assigned false with show false hides the control.
        /// </summary>
        private void ShowAllIO(bool show)
        {
            this.showAllIO = show;

            // The foreach casts every child to IOParameterControl, so the I/O list must hold only
            // that control type.
            foreach (IOParameterControl control in this.flowLayoutPanelIO.Controls)
            {
                if (control != null)
                {
                    control.Visible = true;
                    control.Visible = control.Assigned || this.showAllIO;
                }
            }
        }

        /// <summary>
        /// Decides whether entering a setting control needs a safety acknowledgment. Entry is
        /// cancelled if the user declines. A dialog result of 0 cancels, 1 records the
        /// acknowledgment, and any other value changes nothing further.
        /// </summary>
        private void OnSettingControl_Enter(object sender, CancelEventArgs e)
        {
            var settingParamControl = sender as SettingParameterControl;
            if (settingParamControl != null && !string.IsNullOrEmpty(settingParamControl.Code))
            {
                // The check runs when no parameter is current, when a different code is entered,
                // or after the last edit was validated. Refocusing the same unvalidated control
                // skips it.
                if (string.IsNullOrEmpty(this.currentParameter) || !string.Equals(this.currentParameter, settingParamControl.Code) || this.IsControlValidated == true)
                {
                    // Shifts the last current code into the previous slot before the new code
                    // becomes current.
                    this.previousSettingControlInfo.Code = this.currentParameter; // previous code could be null;
                    if (!string.IsNullOrEmpty(this.previousSettingControlInfo.Code))
                    {
                        // Moving away from a known parameter drops its acknowledgment, so a newly
                        // entered parameter needs its own.
                        this.previousSettingControlInfo.SafetyValidated = false;
                    }

                    this.currentParameter = settingParamControl.Code;

                    var controlInfo = new SettingParamControlInfo { Code = settingParamControl.Code };
                    // The safety message is requested for every qualifying entry, even when no
                    // dialog is shown afterwards.
                    var safetyRequestResult = this.hmiPresenter.SendPerformActionRequest("GetSafetyMessage", controlInfo);

                    // Logically this is !SafetyValidated || IsControlValidated. The dialog is
                    // skipped only while an acknowledgment stands and no validation has happened
                    // since.
                    if (!this.previousSettingControlInfo.SafetyValidated || (this.previousSettingControlInfo.SafetyValidated && IsControlValidated == true))
                    {
                        // While OnSettingControl_Removed runs, isRemoveinProgress is true, so
                        // focus changes during removal raise no dialog.
                        if (!this.isRemoveinProgress && safetyRequestResult != null)
                        {
                            var safetyMessageInfo = safetyRequestResult as object[];
                            // Expected shape: element 1 is the text for the showMessage argument,
                            // element 2 is the badge, and element 3 is a nested three-element
                            // array holding title, description and safety type name. Element 0 is
                            // not read here.
                            if (safetyMessageInfo != null && safetyMessageInfo.Length == 4)
                            {
                                var showMessage = safetyMessageInfo[1].ToString();
                                var badge = safetyMessageInfo[2].ToString();
                                var possibleResultsInfo = safetyMessageInfo[3] as object[];

                                if (possibleResultsInfo != null && possibleResultsInfo.Length == 3)
                                {
                                    var titleTextInfo = possibleResultsInfo[0].ToString();
                                    var descTextInfo = possibleResultsInfo[1].ToString();

                                    // Enum.Parse throws if the third nested element is not a
                                    // member name of SafetyParams.eSafetyType. The button type is
                                    // left at its default value.
                                    var safetyParamsInfo = new SafetyParams(
                                        (SafetyParams.eSafetyType)
                                        Enum.Parse(typeof(SafetyParams.eSafetyType), possibleResultsInfo[2].ToString()),
                                        descTextInfo,
                                        default(SafetyParams.ePopupButtonType),
                                        badge,
                                        showMessage,
                                        titleTextInfo,
                                        string.Empty);

                                    var dialogResult = functionManager.DisplayComplexDialogBoxNoBorder(DialogIds.SafetyWarning, safetyParamsInfo);
                                    if (dialogResult != null && dialogResult.Length > 0 && dialogResult[0] is int)
                                    {
                                        // The first element of the dialog result must be a boxed
                                        // int; otherwise the entry proceeds without changing the
                                        // safety state.
                                        var buttonType = (int)dialogResult[0];
                                        if (buttonType == 0)
                                        {
                                            // Cancel path: the acknowledgment is cleared and
                                            // currentParameter is set to null. This makes the next
                                            // entry, even into the same control, ask again, and
                                            // e.Cancel refuses this entry.
                                            this.previousSettingControlInfo.SafetyValidated = false;
                                            this.currentParameter = null;
                                            e.Cancel = true;
                                            return;
                                        }
                                        
                                        if (buttonType == 1)
                                        {
                                            // Accept path: the acknowledgment is recorded and
                                            // IsControlValidated is cleared. Re-entering this
                                            // control before it validates therefore shows no
                                            // second dialog.
                                            this.previousSettingControlInfo.SafetyValidated = true;
                                            this.IsControlValidated = false;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// On focus, the control's displayed value is replaced with the value the presenter returns
        /// for edit mode for this code.
        /// </summary>
        private void OnSettingControl_GotFocus(object sender, EventArgs e)
        {
            var settingParamControl = sender as SettingParameterControl;
            if (settingParamControl != null)
            {
                var controlInfo = new SettingParamControlInfo { Code = settingParamControl.Code };
                settingParamControl.Value = this.hmiPresenter.SendPerformActionRequest("GetEditModeValue", controlInfo);
            }
        }

        /// <summary>
        /// Commits or reverts an edit when a setting control validates. Afterwards the safety
        /// acknowledgment is cleared and IsControlValidated is set, so the next Enter runs the
        /// safety check again.
        /// </summary>
        private void OnSettingControl_Validated(object sender, EventArgs e)
        {
            var settingParamControl = sender as SettingParameterControl;
            if (settingParamControl != null)
            {
                // A null control value is sent as an empty string, so the presenter always
                // receives a string Value.
                var controlInfo = new SettingParamControlInfo
                {
                    Code = settingParamControl.Code,
                    ValueControlType = settingParamControl.ValueControlType,
                    Value = settingParamControl.Value == null ? string.Empty : settingParamControl.Value.ToString()
                };

                var isValidatedByEnter = false;
                var isValidatedByEscape = false;

                // Only a KeyEventArgs carries a key. Plain validation, such as losing focus,
                // leaves both flags false and is written as a normal, non-Enter commit.
                var keyEventArgs = e as KeyEventArgs;
                if (keyEventArgs != null)
                {
                    switch (keyEventArgs.KeyCode)
                    {
                        case Keys.Return:
                            isValidatedByEnter = true;
                            break;

                        case Keys.Escape:
                            isValidatedByEscape = true;
                            break;
                    }
                }

                this.previousSettingControlInfo.SafetyValidated = false;
                if (isValidatedByEscape)
                {
                    // Escape asks the presenter to restore the last validated numeric value. The
                    // control's Value is not reassigned here, so the restored value must arrive
                    // through a later update.
                    this.hmiPresenter.SendSetInfoRequest("RestorePreviouslyValidatedNumericValue", controlInfo);
                }
                else
                {
                    // The presenter receives the edit together with whether Enter confirmed it,
                    // and the value it returns is shown in the control.
                    settingParamControl.Value =
                        this.hmiPresenter.SendPerformActionRequest(
                            "WriteEditModeValue",
                            new object[] { controlInfo, isValidatedByEnter });
                }

                this.IsControlValidated = true;
            }
        }

        /// <summary>
        /// Sends the current text, or an empty string when the value is null, and displays whatever
        /// value the presenter computes. The step size is decided entirely by the presenter.
        /// </summary>
        private void OnSettingControl_NumericIncremented(object sender, EventArgs<string> e)
        {
            var settingParamControl = sender as SettingParameterControl;
            if (settingParamControl != null)
            {
                var controlInfo = new SettingParamControlInfo
                                      {
                                          Code = settingParamControl.Code,
                                          Value = settingParamControl.Value == null ? string.Empty : settingParamControl.Value.ToString()
                                      };

                settingParamControl.Value = this.hmiPresenter.SendPerformActionRequest("GetIncrementedEditModeValue", controlInfo);
            }
        }

        /// <summary>
        /// Mirror of the increment handler, using the decrement request.
        /// </summary>
        private void OnSettingControl_NumericDecremented(object sender, EventArgs<string> e)
        {
            var settingParamControl = sender as SettingParameterControl;
            if (settingParamControl != null)
            {
                var controlInfo = new SettingParamControlInfo
                                      {
                                          Code = settingParamControl.Code,
                                          Value = settingParamControl.Value == null ? string.Empty : settingParamControl.Value.ToString()
                                      };

                settingParamControl.Value = this.hmiPresenter.SendPerformActionRequest("GetDecrementedEditModeValue", controlInfo);
            }
        }

        /// <summary>
        /// Reports the control's NumericNotValidated flag for its code to the presenter. The
        /// control's value is left unchanged.
        /// </summary>
        private void OnSettingControl_NumericNotValidatedChanged(object sender, EventArgs e)
        {
            var settingParamControl = sender as SettingParameterControl;
            if (settingParamControl != null)
            {
                var controlInfo = new SettingParamControlInfo
                                      {
                                          Code = settingParamControl.Code,
                                          ControlNotValidated = settingParamControl.NumericNotValidated
                                      };

                this.hmiPresenter.SendSetInfoRequest("MarkParameterValidatedStatusChanged", controlInfo);
            }
        }
        /// <summary>
        /// True only while OnSettingControl_Removed runs; OnSettingControl_Enter reads it to
        /// suppress the safety dialog.
        /// </summary>
        bool isRemoveinProgress=false;

        /// <summary>
        /// Removes the sending control and resets the editing state, so the next Enter starts
        /// fresh. The flag brackets the removal so that any Enter raised meanwhile shows no dialog.
        /// </summary>
        private void OnSettingControl_Removed(object sender, EventArgs e)
        {
            isRemoveinProgress = true;
            this.RemoveSettingControl(sender as SettingParameterControl);
            this.currentParameter = string.Empty;
            this.previousSettingControlInfo.Code = string.Empty;
            this.previousSettingControlInfo.SafetyValidated = false;
            isRemoveinProgress = false;
        }

        /// <summary>
        /// The cast yields null for any other sender, and RemoveMonitoringControl ignores null.
        /// </summary>
        private void OnMonitoringControl_Removed(object sender, EventArgs e)
        {
            this.RemoveMonitoringControl(sender as MonitoringParameterControl);
        }

        /// <summary>
        /// On a unit change, the presenter reformats the current value for the selected unit and
        /// then stores the choice. The returned value is cast to string, so a non-string result
        /// throws InvalidCastException.
        /// </summary>
        private void OnMonitoringControlUnitChanged(object sender, EventArgs e)
        {
            var monitoringParamControl = sender as MonitoringParameterControl;
            if (monitoringParamControl != null)
            {
                var controlInfo = new MonitoringParamControlInfo
                {
                    Code = monitoringParamControl.Code,
                    Value = monitoringParamControl.Value == null ? string.Empty : monitoringParamControl.Value.ToString(),                    
                    Unit = monitoringParamControl.Unit,
                    SelectedUnit = monitoringParamControl.SelectedUnit
                };

                monitoringParamControl.Value = (string)this.hmiPresenter.SendPerformActionRequest("GetFormattedDisplayValue", controlInfo);
                this.hmiPresenter.SendPerformActionRequest("PersistParametrUnit", controlInfo);
            }
        }

        /// <summary>
        /// Lets the user choose motor setting parameters, and rebuilds the motor list only when the
        /// chosen list differs. Add/remove mode is switched on with the presenter for the duration.
        /// Nothing happens when modification is not allowed.
        /// </summary>
        private void OnAddMotorSettingControlClick(object sender, EventArgs e)
        {
            if (!this.AllowModification)
            {
                return;
            }

            this.hmiPresenter.SendPerformActionRequest("SetAddRemoveMode", true);

            // Each entry is the bare code, or "code § long label" when a long label exists. For
            // example, code ABC with label L becomes "ABC § L", so IsModified compares entries in
            // that format.
            var currentParameters = new List<string>(this.flowLayoutPanelMotorSettings.Controls.Count);
            foreach (var control in this.flowLayoutPanelMotorSettings.Controls)
            {
                var settingControl = control as SettingParameterControl;
                if (settingControl != null)
                {
                    if (string.IsNullOrEmpty(settingControl.LongLabel))
                    {
                        currentParameters.Add(settingControl.Code);
                    }
                    else
                    {
                        currentParameters.Add(string.Format(CultureInfo.InvariantCulture, "{0} § {1}", settingControl.Code, settingControl.LongLabel));
                    }
                }
            }

            var selectedParameters = new List<string>(0);
            // The newer dialog is driven by presenter group ids. When it is not available, the
            // older dialog receives the supported list that was cached during initialization.
            if (this.functionManager.IsDisplayComplexDialogBoxAvailable(DialogIds.NewParameterSelection))
            {
                var groupID = Convert.ToString(this.hmiPresenter.SendGetInfoRequest("GetSupportedMotorGroup"));
                var selectedGroupID = Convert.ToString(this.hmiPresenter.SendGetInfoRequest("GetCurrentMotorSettingGroup"));
                selectedParameters = this.ShowParameterSelectionDialog(groupID, selectedGroupID, currentParameters) as List<string>;
            }
            else
            {
                selectedParameters = this.ShowParameterSelectionDialog(this.supportedMotorSettingParameters, currentParameters) as List<string>;
            }

            // If the selected parameters list is different then the current paramters then only change the controls / else do not change the controls - start
            if (this.IsModified(currentParameters, selectedParameters))
            {
                // The presenter returns the infos for the whole new selection. The list is cleared
                // and rebuilt from them rather than patched.
                var settingControlInfos = this.hmiPresenter.SendPerformActionRequest("AddMotorSettingParameters", selectedParameters) as IList<SettingParamControlInfo>;
                if (settingControlInfos != null)
                {
                    // Enter is detached from both setting lists before the swap. Afterwards only
                    // the drive settings list gets it back; the new motor controls carry the Enter
                    // handler attached by GetSettingControlsToAdd.
                    this.UnregisterEnterEventForSettingParamControl(this.flowLayoutPanelMotorSettings.Controls);
                    this.UnregisterEnterEventForSettingParamControl(this.flowLayoutPanelSettings.Controls);

                    var settingControlsToAdd = this.GetSettingControlsToAdd(settingControlInfos);

                    this.flowLayoutPanelMotorSettings.SuspendLayout();
                    this.flowLayoutPanelMotorSettings.Controls.Clear();
                    this.flowLayoutPanelMotorSettings.Controls.AddRange(settingControlsToAdd);
                    this.flowLayoutPanelMotorSettings.ResumeLayout(false);
                    this.flowLayoutPanelMotorSettings.PerformLayout();

                    this.RegisterEnterEventForSettingParamControl(this.flowLayoutPanelSettings.Controls);
                }
            }

            // If the selected parameters list is different then the current paramters then only change the controls / else do not change the controls - end
            this.hmiPresenter.SendPerformActionRequest("SetAddRemoveMode", false);
        }

        /// <summary>
        /// Walks the collection from the end and casts each child to SettingParameterControl, so a
        /// child of another type throws. A null or empty collection does nothing, and removing a
        /// handler that was never attached is harmless.
        /// </summary>
        private void UnregisterEnterEventForSettingParamControl(Control.ControlCollection controls)
        {
            if (controls != null && controls.Count > 0)
            {
                for (var i = controls.Count - 1; i >= 0; i--)
                {
                    ((SettingParameterControl)controls[i]).Enter -= 
                        this.OnSettingControl_Enter;
                } 
            }
        }

        /// <summary>
        /// Counterpart of the method above. Calling it on controls that already carry the handler
        /// subscribes it a second time, so it fires twice.
        /// </summary>
        private void RegisterEnterEventForSettingParamControl(Control.ControlCollection controls)
        {
            if (controls != null && controls.Count > 0)
            {
                for (var i = controls.Count - 1; i >= 0; i--)
                {
                    ((SettingParameterControl)controls[i]).Enter +=
                        this.OnSettingControl_Enter;
                }
            }
        }

        /// <summary>
        /// Same flow as the motor version, for the drive settings list. The roles of the two lists
        /// are swapped: the motor list gets its Enter handler back after the rebuild.
        /// </summary>
        private void OnAddSettingControlClick(object sender, EventArgs e)
        {
            if (!this.AllowModification)
            {
                return;
            }

            this.hmiPresenter.SendPerformActionRequest("SetAddRemoveMode", true);

            var currentParameters = new List<string>(this.flowLayoutPanelSettings.Controls.Count);
            foreach (var control in this.flowLayoutPanelSettings.Controls)
            {
                var settingControl = control as SettingParameterControl;
                if (settingControl != null)
                {
                    if (string.IsNullOrEmpty(settingControl.LongLabel))
                    {
                        currentParameters.Add(settingControl.Code);
                    }
                    else
                    {
                        currentParameters.Add(string.Format(CultureInfo.InvariantCulture, "{0} § {1}", settingControl.Code, settingControl.LongLabel));
                    }
                }
            }

            var selectedParameters = new List<string>(0);
            if (this.functionManager.IsDisplayComplexDialogBoxAvailable(DialogIds.NewParameterSelection))
            {
                var groupID = Convert.ToString(this.hmiPresenter.SendGetInfoRequest("GetSupportedSettingsGroup"));
                var selectedGroupID = Convert.ToString(this.hmiPresenter.SendGetInfoRequest("GetCurrentSettingsGroup"));
                selectedParameters = this.ShowParameterSelectionDialog(groupID, selectedGroupID, currentParameters) as List<string>;
            }
            else
            {
                selectedParameters = this.ShowParameterSelectionDialog(this.supportedSettingParameters, currentParameters) as List<string>;
            }

            // If the selected parameters list is different then the current paramters then only change the controls / else do not change the controls - start
            if (this.IsModified(currentParameters, selectedParameters))
            {
                // On a change, the presenter returns the infos for the full new selection. A null
                // result leaves the current controls untouched.
                var settingControlInfos = this.hmiPresenter.SendPerformActionRequest("AddSettingParameters", selectedParameters) as IList<SettingParamControlInfo>;
                if (settingControlInfos != null)
                {
                    this.UnregisterEnterEventForSettingParamControl(
                        this.flowLayoutPanelSettings.Controls);
                    this.UnregisterEnterEventForSettingParamControl(
                        this.flowLayoutPanelMotorSettings.Controls); 

                    var settingControlsToAdd = this.GetSettingControlsToAdd(settingControlInfos);

                    this.flowLayoutPanelSettings.SuspendLayout();
                    this.flowLayoutPanelSettings.Controls.Clear();
                    this.flowLayoutPanelSettings.Controls.AddRange(settingControlsToAdd);
                    this.flowLayoutPanelSettings.ResumeLayout(false);
                    this.flowLayoutPanelSettings.PerformLayout();
                    this.RegisterEnterEventForSettingParamControl(
                        this.flowLayoutPanelMotorSettings.Controls);
                }
            }

            // If the selected parameters list is different then the current paramters then only change the controls / else do not change the controls - End
            this.hmiPresenter.SendPerformActionRequest("SetAddRemoveMode", false);
        }

        /// <summary>
        /// Method to check wheteher any modifications happened to the list
        /// </summary>
        /// <param name="currentParams">Current parameters list</param>
        /// <param name="selectedParams">Selected parameters list</param>
        /// <returns>true if anything changed in the list, else false</returns>
        private bool IsModified(List<string> currentParams, IList<string> selectedParams)
        {
            var isModified = false;

            if (currentParams.Count.Equals(selectedParams.Count))
            {
                for (var i = 0; i < selectedParams.Count; ++i)
                {
                    if (!currentParams[i].Equals(selectedParams[i]))
                    {
                        isModified = true;
                        break;
                    }
                }
            }
            else
            {
                isModified = true;               
            }

            return isModified;
        }

        /// <summary>
        /// Same selection flow for monitoring parameters. Monitoring controls need no Enter handler
        /// juggling, but any change also triggers a percentage-mode synchronization request.
        /// </summary>
        private void OnAddMonitoringControlClick(object sender, EventArgs e)
        {
            if (!this.AllowModification)
            {
                return;
            }

            this.hmiPresenter.SendPerformActionRequest("SetAddRemoveMode", true);

            var currentParameters = new List<string>(this.flowLayoutPanelMonitoring.Controls.Count);
            foreach (var control in this.flowLayoutPanelMonitoring.Controls)
            {
                var monitoringControl = control as MonitoringParameterControl;
                if (monitoringControl != null)
                {
                    if (string.IsNullOrEmpty(monitoringControl.LongLabel))
                    {
                        currentParameters.Add(monitoringControl.Code);
                    }
                    else
                    {
                        currentParameters.Add(
                            string.Format(
                                CultureInfo.InvariantCulture,
                                "{0} § {1}",
                                monitoringControl.Code,
                                monitoringControl.LongLabel));
                    }
                }
            }

            var selectedParameters = new List<string>(0);
            if (this.functionManager.IsDisplayComplexDialogBoxAvailable(DialogIds.NewParameterSelection))
            {
                var groupID = Convert.ToString(this.hmiPresenter.SendGetInfoRequest("GetSupportedMonitoringGroup"));
                var selectedGroupID = Convert.ToString(this.hmiPresenter.SendGetInfoRequest("GetCurrentMonitoringGroup"));
                selectedParameters = this.ShowParameterSelectionDialog(groupID, selectedGroupID, currentParameters) as List<string>;
            }
            else
            {
                selectedParameters = this.ShowParameterSelectionDialog(this.supportedMonitoringParameters, currentParameters) as List<string>;
            }

            // If the selected parameters list is different then the current paramters then only change the controls / else do not change the controls - start
            if (this.IsModified(currentParameters, selectedParameters))
            {
                // On a change, the presenter returns the infos for the full new monitoring
                // selection, and the list is cleared and rebuilt from them.
                var monitoringControlInfos = this.hmiPresenter.SendPerformActionRequest("AddMonitoringParameters", selectedParameters) as IList<MonitoringParamControlInfo>;
                if (monitoringControlInfos != null)
                {
                    var monitoringControlsToAdd = this.GetMonitoringControlsToAdd(monitoringControlInfos);

                    this.flowLayoutPanelMonitoring.SuspendLayout();
                    this.flowLayoutPanelMonitoring.Controls.Clear();
                    this.flowLayoutPanelMonitoring.Controls.AddRange(monitoringControlsToAdd);
                    this.flowLayoutPanelMonitoring.ResumeLayout(false);
                    this.flowLayoutPanelMonitoring.PerformLayout();
                }

                // Sent whenever the selection changed, even when the presenter returned no infos
                // and the list was not rebuilt.
                this.hmiPresenter.SendPerformActionRequest("SynchronizePercentageModeParametersGroup", monitoringControlInfos);
            }

            // If the selected parameters list is different then the current paramters then only change the controls / else do not change the controls - end
            this.hmiPresenter.SendPerformActionRequest("SetAddRemoveMode", false);
        }

        /// <summary>
        /// Dialog identifiers passed to the functions manager. ParameterSelection holds the same
        /// string that the older selection dialog call passes as a literal.
        /// </summary>
        private static class DialogIds
        {
            public const string ParameterSelection = "Operate.ParamSelectionDialog";

            public const string NewParameterSelection = "OperateParamSelectionDialog";

            public const string SafetyWarning = "SafetyWarningDialogId";
        }

        private static class DialogResult
        {
            public const string Ok = "OK";

            public const string Cancel = "Cancel";
        }

        /// <summary>
        /// Signatures of the cached delegates used to marshal typed updates to the UI thread.
        /// </summary>
        private delegate void UpdateIOParameterControlDelegate(IOParamControlInfo controlInfo);

        private delegate void UpdateMonitoringParameterControlDelegate(MonitoringParamControlInfo controlInfo);

        private delegate void UpdateParameterControlDelegate(ParamControlInfo controlInfo);

        private delegate void UpdateSettingParameterControlDelegate(SettingParamControlInfo controlInfo);

        /// <summary>
        /// Older selection dialog. It receives {supported, current}, and the first element of the
        /// result must itself be an object array. When that array has at least two entries and its
        /// first entry is a List&lt;string&gt;, that list is the selection.
        /// </summary>
        private IList<string> ShowParameterSelectionDialog(IList<string> supportedParameters, IList<string> currentParameters)
        {
            IList<string> retValue = new List<string>(0);

            if (this.functionManager != null)
            {
                // Both casts are unchecked: a null result, or a first element that is not an
                // object array, fails here rather than falling back.
                var dialogOutput = ((object[])this.functionManager.DisplayComplexDialogBox("Operate.ParamSelectionDialog", new object[] { supportedParameters, currentParameters }))[0] as object[];
                if (dialogOutput != null && dialogOutput.Length > 1)
                {
                    var selectedParameters = dialogOutput[0] as List<string>;
                    if (selectedParameters != null)
                    {
                        retValue = selectedParameters;
                    }
                }
                else
                {
                    // A missing or too-short dialog result returns the current list, so the
                    // caller's IsModified sees no change.
                    retValue = currentParameters;
                }
            }

            return retValue;
        }

        /// <summary>
        /// Newer selection dialog, configured with group ids instead of lists, and with internal
        /// parameters allowed. Its result is unpacked exactly like the older dialog's.
        /// </summary>
        private IList<string> ShowParameterSelectionDialog(string allParamsGroupId, string selectedParamsGroupId, IList<string> currentParameters)
        {
            ParameterSelectionDialogSettings parameterSelectionDialogSettings = null;
            parameterSelectionDialogSettings = new ParameterSelectionDialogSettings(allParamsGroupId, selectedParamsGroupId, 0, true, true, true);
            parameterSelectionDialogSettings.AllowInternalParameters = true;

            IList<string> retValue = new List<string>(0);
            
            // Without a functions manager, the empty list from above is returned.
            if (this.functionManager != null)
            {
                var dialogOutput = ((object[])this.functionManager.DisplayComplexDialogBox(DialogIds.NewParameterSelection, new object[] { parameterSelectionDialogSettings }))[0] as object[];
                if (dialogOutput != null && dialogOutput.Length > 1)
                {
                    var selectedParameters = dialogOutput[0] as List<string>;
                    if (selectedParameters != null)
                    {
                        retValue = selectedParameters;
                    }
                }
                else
                {
                    retValue = currentParameters;
                }
            }

            return retValue;
        }

        /// <summary>
        /// Creates one monitoring control per non-null info and hooks its removal and unit-change
        /// handlers. RemoveMonitoringControl and DestroyLayout detach exactly these.
        /// </summary>
        private Control[] GetMonitoringControlsToAdd(IList<MonitoringParamControlInfo> newlyAddedParameters)
        {
            var monitoringControlInfoToAdd = new List<Control>(newlyAddedParameters.Count);

            foreach (var monitoringParameterInfo in newlyAddedParameters)
            {
                if (monitoringParameterInfo != null)
                {
                    // Name is set to the parameter Id so that update methods can find the control
                    // with ContainsKey(Id). Remove buttons follow the current AllowModification
                    // value.
                    var monitoringParameterControl = new MonitoringParameterControl
                    {
                        Name = monitoringParameterInfo.Id,
                        Code = monitoringParameterInfo.Code,
                        LongLabel = monitoringParameterInfo.LongLabel,
                        RemoveButtonEnabled = this.AllowModification,
                        Value = monitoringParameterInfo.Value,
                        Unit = monitoringParameterInfo.Unit,
                        SelectedUnit = monitoringParameterInfo.SelectedUnit,
                        UnitChangeSupported = monitoringParameterInfo.UnitChangeSupported,
                        ToolTipText = " FactoryValue: " + monitoringParameterInfo.FactoryValue +
                                      "\n Range: " + monitoringParameterInfo.MinValue + " - " + monitoringParameterInfo.MaxValue
                    };
                    
                    // Init runs after every property is assigned, so it sees the complete
                    // configuration.
                    monitoringParameterControl.Init();

                    monitoringParameterControl.ControlRemoved += 
                        this.OnMonitoringControl_Removed;
                    monitoringParameterControl.UnitChanged += 
                        this.OnMonitoringControlUnitChanged;

                    monitoringControlInfoToAdd.Add(monitoringParameterControl);
                }
            }

            return monitoringControlInfoToAdd.ToArray();
        }

        /// <summary>
        /// Creates one setting control per non-null info, for both the drive and motor lists. It
        /// attaches the common handlers, plus the three numeric handlers when the value type is
        /// Numeric.
        /// </summary>
        private Control[] GetSettingControlsToAdd(IList<SettingParamControlInfo> newlyAddedParameters)
        {
            var settingControlInfoToAdd = new List<Control>(newlyAddedParameters.Count);

            foreach (var settingParameterInfo in newlyAddedParameters)
            {
                if (settingParameterInfo != null)
                {
                    // Direct mode holds when the kernel's DtmMode is Device; it is evaluated for
                    // each control as it is built.
                    bool IsDirectMode = kernel.DtmMode == DtmMode.Device;
                    var settingParameterControl = new SettingParameterControl
                    {
                        Name = settingParameterInfo.Id,
                        Code = settingParameterInfo.Code,
                        LongLabel = settingParameterInfo.LongLabel,
                        ValueControlType = settingParameterInfo.ValueControlType,
                        EnumItems = settingParameterInfo.EnumItems,
                        ValueControlEnabled = settingParameterInfo.ValueControlEnabled,
                        AllowModification = this.AllowModification,
                        RemoveButtonEnabled = this.AllowModification,
                        Value = settingParameterInfo.Value,
                        IsDirectMode = IsDirectMode,
                        ModifiedCv = settingParameterInfo.ModifiedCv,
                        ModifiedFs = settingParameterInfo.ModifiedFs
                    };

                    settingParameterControl.Validated += 
                        this.OnSettingControl_Validated;
                    settingParameterControl.GotFocus += 
                        this.OnSettingControl_GotFocus;
                    settingParameterControl.Enter += 
                        this.OnSettingControl_Enter;
                    settingParameterControl.ControlRemoved += 
                        this.OnSettingControl_Removed;

                    if (settingParameterControl.ValueControlType == ValueControlType.Numeric)
                    {
                        settingParameterControl.NumericNotValidatedChanged += 
                            this.OnSettingControl_NumericNotValidatedChanged;
                        settingParameterControl.NumericIncremented += 
                            this.OnSettingControl_NumericIncremented;
                        settingParameterControl.NumericDecremented += 
                            this.OnSettingControl_NumericDecremented;
                    }

                    settingControlInfoToAdd.Add(settingParameterControl);
                }
            }

            return settingControlInfoToAdd.ToArray();
        }

        /// <summary>
        /// Adds an I/O control unless one with the same Id already exists, so repeated infos are
        /// ignored. Bit and analog subtypes set the analog flag; other subtypes keep the base
        /// Activated value.
        /// </summary>
        private void AddIOControl(IOParamControlInfo controlInfo)
        {
            if (controlInfo != null && !this.flowLayoutPanelIO.Controls.ContainsKey(controlInfo.Id))
            {
                var paramLabel = controlInfo.Value;
                // Assigned terminals show the info's Value as their label, and unassigned ones
                // show the localized not-assigned text.
                if (controlInfo.Assigned)
                {
                    if (!string.Equals(controlInfo.Value, controlInfo.AssignedParamCode, StringComparison.InvariantCultureIgnoreCase))
                    {
                        paramLabel = controlInfo.Value;
                    }
                }
                else
                {
                    paramLabel = Operate.HMI.Properties.Resources.IO_NOT_ASSIGNED;
                }

                var control = new IOParameterControl
                {
                    Name = controlInfo.Id,
                    ActivatedStatus = controlInfo.Activated,
                    Code = controlInfo.Code,
                    AssignedParameterLabel = paramLabel,
                    Assigned = controlInfo.Assigned,
                    Visible = controlInfo.Assigned || this.showAllIO,
                    ToolTipText = controlInfo.LongLabel
                };

                var controlBitInfo = controlInfo as IOBitParamControlInfo;
                if (controlBitInfo != null)
                {
                    control.ActivatedStatus = controlBitInfo.Activated;
                    control.IsAnalogOutput = false;
                }
                else
                {
                    var controlAnalogInfo = controlInfo as IOAnalogParamControlInfo;
                    if (controlAnalogInfo != null)
                    {
                        control.ActivatedStatus = controlAnalogInfo.Activated;
                        control.IsAnalogOutput = true;
                        control.AnalogValue = controlAnalogInfo.AnalogValue;
                    }
                }

                this.flowLayoutPanelIO.Controls.Add(control);
                // A layout pass runs after each add, so large lists are laid out once per control.
                this.flowLayoutPanelIO.PerformLayout();
            }
        }

        /// <summary>
        /// Replaces the whole I/O list with controls built from an IList&lt;IOParamControlInfo&gt;.
        /// BeginInvoke means a caller on a worker thread returns before the list is rebuilt.
        /// </summary>
        public void UpdateIOControl(object controlInfo)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(
                    (MethodInvoker)
                    (() =>
                         {
                             this.UpdateIOControl(controlInfo);
                         }));
                return;
            }

            var ioControlInfo = controlInfo as IList<IOParamControlInfo>;
            // Every I/O control is removed first, so AddIOControl's duplicate check only filters
            // repeats within the new list.
            this.flowLayoutPanelIO.Controls.Clear();
            foreach (var controlInf in ioControlInfo)
            {
                this.AddIOControl(controlInf);
            }
        }

        /// <summary>
        /// Detaches all handlers, then asks the presenter, without waiting, to stop notifications
        /// for the parameter. The control is removed from the list its Id prefix names.
        /// </summary>
        private void RemoveSettingControl(SettingParameterControl control)
        {
            if (control != null)
            {
                var controlInfo = new SettingParamControlInfo { Id = control.Name, Code = control.Code };

                control.Validated -= this.OnSettingControl_Validated;
                control.GotFocus -= this.OnSettingControl_GotFocus;
                control.Enter -= this.OnSettingControl_Enter;
                control.ControlRemoved -= this.OnSettingControl_Removed;

                if (control.ValueControlType == ValueControlType.Numeric)
                {
                    control.NumericNotValidatedChanged -= this.OnSettingControl_NumericNotValidatedChanged;
                    control.NumericIncremented -= this.OnSettingControl_NumericIncremented;
                    control.NumericDecremented -= this.OnSettingControl_NumericDecremented;
                }

                this.hmiPresenter.SendPerformActionRequestAsync("UnlinkSettingParameterNotifications", controlInfo);

                // "MotorSetting_" does not start with "Setting_", so the two tests never overlap.
                // A control with neither prefix has its handlers detached but stays in place.
                if (controlInfo.Id.StartsWith("Setting_"))
                {
                    this.flowLayoutPanelSettings.Controls.Remove(control);
                }
                else if (controlInfo.Id.StartsWith("MotorSetting_"))
                {
                    this.flowLayoutPanelMotorSettings.Controls.Remove(control);
                }
            }
        }
        

        /// <summary>
        /// Same detach, unlink and remove steps as for settings, but there is only one monitoring
        /// list to choose from.
        /// </summary>
        private void RemoveMonitoringControl(MonitoringParameterControl control)
        {
            if (control != null)
            {
                var controlInfo = new MonitoringParamControlInfo { Id = control.Name, Code = control.Code };
                control.ControlRemoved -= this.OnMonitoringControl_Removed;
                control.UnitChanged -= this.OnMonitoringControlUnitChanged;

                this.hmiPresenter.SendPerformActionRequestAsync("UnlinkMonitoringParameterNotifications", controlInfo);
                this.flowLayoutPanelMonitoring.Controls.Remove(control);
            }
        }

        /// <summary>
        /// Applies a pushed setting value to the existing control whose Name equals the Id. The Id
        /// prefix picks the list; unknown Ids and Ids absent from the list are ignored.
        /// </summary>
        private void UpdateSettingControl(SettingParamControlInfo controlInfo)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(this.updateSettingParameterControlDelegate, new object[] { controlInfo });
                return;
            }

            if (controlInfo.Id.StartsWith("Setting_"))
            {
                if (this.flowLayoutPanelSettings.Controls.ContainsKey(controlInfo.Id))
                {
                    var settingParameterControl = this.flowLayoutPanelSettings.Controls[controlInfo.Id] as SettingParameterControl;
                    if (settingParameterControl != null)
                    {
                        // Enum items are replaced only when they differ, so an unchanged enum
                        // keeps its current item list.
                        if (settingParameterControl.ValueControlType == ValueControlType.Enum && 
                            !Utilities.AreEnumItemsEqual(settingParameterControl.EnumItems, controlInfo.EnumItems))
                        {
                            settingParameterControl.EnumItems = controlInfo.EnumItems;
                        }

                        settingParameterControl.Value = controlInfo.Value;
                        settingParameterControl.ModifiedCv = controlInfo.ModifiedCv;
                        settingParameterControl.ModifiedFs = controlInfo.ModifiedFs;
                        settingParameterControl.ValueControlEnabled = controlInfo.ValueControlEnabled;
                        // AllowModification is reapplied from the panel on every update, so pushed
                        // values cannot leave a control editable after modification was
                        // disallowed.
                        settingParameterControl.AllowModification = this.AllowModification;
                    }
                }
            }
            else if (controlInfo.Id.StartsWith("MotorSetting_"))
            {
                if (this.flowLayoutPanelMotorSettings.Controls.ContainsKey(controlInfo.Id))
                {
                    var settingParameterControl = this.flowLayoutPanelMotorSettings.Controls[controlInfo.Id] as SettingParameterControl;
                    if (settingParameterControl != null)
                    {
                        if (settingParameterControl.ValueControlType == ValueControlType.Enum &&
                            !Utilities.AreEnumItemsEqual(settingParameterControl.EnumItems, controlInfo.EnumItems))
                        {
                            settingParameterControl.EnumItems = controlInfo.EnumItems;
                        }

                        settingParameterControl.Value = controlInfo.Value;
                        settingParameterControl.ModifiedCv = controlInfo.ModifiedCv;
                        settingParameterControl.ModifiedFs = controlInfo.ModifiedFs;
                        settingParameterControl.ValueControlEnabled = controlInfo.ValueControlEnabled;
                        settingParameterControl.AllowModification = this.AllowModification;
                    }
                }
            }
        }

        /// <summary>
        /// Applies a pushed monitoring value. If the user picked a unit other than the base one and
        /// unit change is supported, the user's unit is kept and the incoming value is reformatted
        /// for it; otherwise the unit comes from the info.
        /// </summary>
        private void UpdateMonitoringControl(MonitoringParamControlInfo controlInfo)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(this.updateMonitoringParameterControlDelegate, new object[] { controlInfo });
                return;
            }

            if (this.flowLayoutPanelMonitoring.Controls.ContainsKey(controlInfo.Id))
            {
                var monitoringParameterControl = this.flowLayoutPanelMonitoring.Controls[controlInfo.Id] as MonitoringParameterControl;
                if (monitoringParameterControl != null)
                {
                    //If userchanged Select Unit then only restore the values. Else update the Info object with the current values from the control.
                    if (!string.Equals(monitoringParameterControl.SelectedUnit, monitoringParameterControl.Unit) && monitoringParameterControl.UnitChangeSupported)
                    {
                        // For example, with a base unit U1 and a selected unit U2, the incoming
                        // info is rewritten to U2 and its value comes from the presenter's
                        // formatting. The caller's info object is modified in place.
                        controlInfo.SelectedUnit = monitoringParameterControl.SelectedUnit;
                        
                        controlInfo.Value = (string)this.hmiPresenter.SendPerformActionRequest("GetFormattedDisplayValue", controlInfo);
                    }
                    else
                    {
                        monitoringParameterControl.SelectedUnit = controlInfo.SelectedUnit;
                        monitoringParameterControl.Unit = controlInfo.Unit;
                    }

                    monitoringParameterControl.Value = controlInfo.Value;                              
                }
            }
        }

        /// <summary>
        /// Updates one existing I/O control in place; infos for Ids not in the list are ignored.
        /// Visibility is recomputed with the show-all flag.
        /// </summary>
        private void UpdateIOControl(IOParamControlInfo controlInfo)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(this.updateIOParameterControlDelegate, new object[] { controlInfo });
                return;
            }

            if (this.flowLayoutPanelIO.Controls.ContainsKey(controlInfo.Id))
            {
                var iOParameterControl = this.flowLayoutPanelIO.Controls[controlInfo.Id] as IOParameterControl;
                if (iOParameterControl != null)
                {
                    var paramLabel = controlInfo.Value;
                    if (controlInfo.Assigned)
                    {
                        if (!string.Equals(controlInfo.Value, controlInfo.AssignedParamCode, StringComparison.InvariantCultureIgnoreCase))
                        {
                            paramLabel = controlInfo.Value;
                        }
                    }
                    else
                    {
                        paramLabel = Operate.HMI.Properties.Resources.IO_NOT_ASSIGNED;
                    }

                    iOParameterControl.Assigned = controlInfo.Assigned;
                    iOParameterControl.AssignedParameterLabel = paramLabel;
                    iOParameterControl.Visible = controlInfo.Assigned || this.showAllIO;

                    var controlBitInfo = controlInfo as IOBitParamControlInfo;
                    if (controlBitInfo != null)
                    {
                        iOParameterControl.ActivatedStatus = controlBitInfo.Activated;
                    }
                    else
                    {
                        var controlAnalogInfo = controlInfo as IOAnalogParamControlInfo;
                        if (controlAnalogInfo != null)
                        {
                            iOParameterControl.ActivatedStatus = controlAnalogInfo.Activated;
                            iOParameterControl.AnalogValue = controlAnalogInfo.AnalogValue;
                        }
                    }
                }
            }
        }

        private void UpdateOperateSettingsTimeStamp(TimeStampInfo timeStampInfo)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke((MethodInvoker)(() => this.UpdateOperateSettingsTimeStamp(timeStampInfo)));
            }
        }

        /// <summary>
        /// Fire-and-forget request to stop all parameter notifications for this panel.
        /// </summary>
        private void UnlinkAllControls()
        {
            this.hmiPresenter.SendPerformActionRequestAsync("UnlinkAllParameterNotifications", null);
        }

        /// <summary>
        /// Flips the show-all flag and reapplies it to every I/O control.
        /// </summary>
        private void IOShowAllClicked(object sender, EventArgs e)
        {
            this.showAllIO = !this.showAllIO;
            this.ShowAllIO(this.showAllIO);
        }

        /// <summary>
        /// When the pointer enters the monitoring list background, every child's remove button is
        /// hidden. The foreach cast requires every child to be a MonitoringParameterControl.
        /// </summary>
        private void FlowLayoutPanelMonitoringMouseEnter(object sender, EventArgs e)
        {
            foreach (MonitoringParameterControl mControl in this.flowLayoutPanelMonitoring.Controls)
            {
                mControl.RemoveButtonVisible = false;       
            }            
        }
        /// <summary>
        /// The base handler, and with it the SizeChanged event, is posted to run after the current
        /// message. Before the window handle exists, it is not raised at all.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            if (IsHandleCreated)
            { 
                BeginInvoke((MethodInvoker)(() => base.OnSizeChanged(e)));
            }
        }
        /// <summary>
        /// Keeps the monitoring area at half the panel width; for example, a width of 1000 gives
        /// 500.
        /// </summary>
        private void OperatePanel_Resize(object sender, EventArgs e)
        {
            this.pnlMonitoring.Width = this.Width / 2;
        }

        private void flowLayoutPanelSettings_MouseEnter(object sender, EventArgs e)
        {
            foreach (SettingParameterControl sControl in this.flowLayoutPanelSettings.Controls)
            {
                sControl.RemoveButtonVisible = false;
            }
        }

        /// <summary>
        /// Pushes the new permission to every existing monitoring and setting control. Newly built
        /// controls read AllowModification when they are created, and I/O controls are not
        /// affected.
        /// </summary>
        public override void SetAllowModificationValue(bool allowModification)
        {
            base.SetAllowModificationValue(allowModification);

            foreach (var control in this.flowLayoutPanelMonitoring.Controls)
            {
                var monitoringControl = control as MonitoringParameterControl;
                if (monitoringControl != null)
                {
                    monitoringControl.RemoveButtonEnabled = allowModification;
                }
            }

            foreach (var control in this.flowLayoutPanelSettings.Controls)
            {
                var settingControl = control as SettingParameterControl;
                if (settingControl != null)
                {
                    settingControl.RemoveButtonEnabled = allowModification;
                    settingControl.AllowModification = allowModification;
                }
            }

            foreach (var control in this.flowLayoutPanelMotorSettings.Controls)
            {
                var settingControl = control as SettingParameterControl;
                if (settingControl != null)
                {
                    settingControl.RemoveButtonEnabled = allowModification;
                    settingControl.AllowModification = allowModification;
                }
            }
        }
        /// <summary>
        /// The splitter takes the highlight colour while the pointer is over it, and goes back to
        /// white on leave.
        /// </summary>
        private void Splitter1MouseHover(object sender, EventArgs e)
        {
            this.splitter1.BackColor = Color.FromArgb(66, 180, 230);
        }

        private void Splitter1MouseLeave(object sender, EventArgs e)
        {
            this.splitter1.BackColor = Color.White;
        }

        private void Splitter1MouseMove(object sender, MouseEventArgs e)
        {
            this.splitter1.BackColor = Color.FromArgb(66, 180, 230);
        }

        /// <summary>
        /// Split containers use the same highlight on hover and return to Gainsboro, their designer
        /// background, on leave.
        /// </summary>
        private void SpliterMouseHover(object sender, EventArgs e)
        {
            var split = sender as SplitContainer;
            if(split!=null)
                split.BackColor = Color.FromArgb(66, 180, 230);
        }

        private void SpliterMouseLeave(object sender, EventArgs e)
        {
            var split = sender as SplitContainer;
            if (split != null)
                split.BackColor = Color.Gainsboro;
        }

        private void SpliterMouseMove(object sender, MouseEventArgs e)
        {
            var split = sender as SplitContainer;
            if (split != null)
                split.BackColor = Color.FromArgb(66, 180, 230);
        }
        
        /// <summary>
        /// Toggles one of four sections, chosen by the picture box Name. Collapsing stores the
        /// current SplitterDistance in that panel's Tag and shrinks the section to its header;
        /// expanding restores the stored distance.
        /// </summary>
        private void ExpandCollopsed(object sender, EventArgs e)
        {
            var pic = sender as PictureBox;
            if (pic != null)
            {
                switch (pic.Name)
                {
                    case "DriveMonitoringExpColps":
                        // A section can only toggle while its sibling in the same split container
                        // is not collapsed, so both halves are never collapsed together.
                        if (this.IOTerminalExpColps.Tag.ToString() != COLLOPSED)
                        {
                            // A top section collapses by moving the divider to its header height.
                            // The saved distance in Panel1.Tag is what the later (int) cast reads
                            // back.
                            if (this.DriveMonitoringExpColps.Tag.ToString() == EXPANDED)
                            {
                                //Save SplitterDistance, Before collapse
                                splitContainer2.Panel1.Tag = this.splitContainer2.SplitterDistance;

                                //Collapse Monitoring Panel
                                this.splitContainer2.SplitterDistance = pnlDriveMonitoringHeader.Height;
                                this.DriveMonitoringExpColps.Image = Resources.ExpandAll;
                                this.DriveMonitoringExpColps.Tag = COLLOPSED;
                            }
                            else
                            {
                                //Restore splitter distance - Expand DriveMonitoringPanel
                                this.splitContainer2.SplitterDistance = (int)splitContainer2.Panel1.Tag;
                                this.DriveMonitoringExpColps.Image = Resources.CollapseAll;
                                this.DriveMonitoringExpColps.Tag = EXPANDED;
                            }
                        }
                        break;
                    case "IOTerminalExpColps":
                        if (this.DriveMonitoringExpColps.Tag.ToString() != COLLOPSED)
                        {
                            // A bottom section collapses by moving the divider to the container
                            // height minus its header. For example, height 600 with a 30-pixel
                            // header gives 570, leaving only the header visible.
                            if (this.IOTerminalExpColps.Tag.ToString() == EXPANDED)
                            {
                                //Save SplitterDistance, Before collapse
                                splitContainer2.Panel2.Tag = this.splitContainer2.SplitterDistance;

                                //Collapse IOTerminal Panel
                                this.splitContainer2.SplitterDistance = (this.splitContainer2.Height - pnlIOTerminalHeader.Height);
                                this.IOTerminalExpColps.Image = Resources.CollapseAll;
                                this.IOTerminalExpColps.Tag = COLLOPSED;
                            }
                            else
                            {
                                //Restore splitter distance - Expand IOTerminalPanel
                                this.splitContainer2.SplitterDistance = (int)splitContainer2.Panel2.Tag;
                                this.IOTerminalExpColps.Image = Resources.ExpandAll;
                                this.IOTerminalExpColps.Tag = EXPANDED;
                            }
                        }
                        break;
                    case "DriveSettingsExpColps":
                        if (this.MotorExpColps.Tag.ToString() != COLLOPSED) 
                        {
                            // Same collapse and restore steps as the monitoring section, applied
                            // to the drive settings half of the settings split container.
                            if (this.DriveSettingsExpColps.Tag.ToString() == EXPANDED) 
                            {
                                //Save SplitterDistance, Before collapse
                                splitContainer1.Panel1.Tag = this.splitContainer1.SplitterDistance;

                                //Collapse DriveSetting Panel
                                this.splitContainer1.SplitterDistance = pnlDriveSettingsHeader.Height;
                                this.DriveSettingsExpColps.Image = Resources.ExpandAll;
                                this.DriveSettingsExpColps.Tag = COLLOPSED;
                            }
                            else
                            {
                                //Restore splitter distance - Expand DriveSettingsPanel
                                this.splitContainer1.SplitterDistance = (int)splitContainer1.Panel1.Tag;
                                this.DriveSettingsExpColps.Image = Resources.CollapseAll;
                                this.DriveSettingsExpColps.Tag = EXPANDED;
                            }
                        }
                        break;
                    case "MotorExpColps":
                        if (this.DriveSettingsExpColps.Tag.ToString() != COLLOPSED) 
                        {
                            // Same bottom-section arithmetic as the I/O terminals, applied to the
                            // motor settings half.
                            if (this.MotorExpColps.Tag.ToString() == EXPANDED)
                            {
                                //Save SplitterDistance, Before collapse
                                splitContainer1.Panel2.Tag = this.splitContainer1.SplitterDistance;

                                //Collapse Motor Panel
                                this.splitContainer1.SplitterDistance = (this.splitContainer1.Height - pnlMotorHeader.Height);
                                this.MotorExpColps.Image = Resources.CollapseAll;
                                this.MotorExpColps.Tag = COLLOPSED;
                            }
                            else
                            {
                                //Restore splitter distance - Expand MotorPanel
                                this.splitContainer1.SplitterDistance = (int)splitContainer1.Panel2.Tag;
                                this.MotorExpColps.Image = Resources.ExpandAll;
                                this.MotorExpColps.Tag = EXPANDED;
                            }
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// While the pointer is over a motor setting control, finds disabled controls three child
        /// levels down and shows their Text as a tooltip at the cursor. isShown limits this to
        /// once, until a control that does not contain the point hides it.
        /// </summary>
        private void flowLayoutPanelMotorMouseMove(object sender, MouseEventArgs e)
        {
            foreach (var setParamControl in flowLayoutPanelMotorSettings.Controls)
            {
                // Every child of the motor list is cast to SettingParameterControl, and every
                // nested child to Control, so other child types throw here.
                var cRectangle = ((SettingParameterControl)setParamControl).ClientRectangle;

                if (cRectangle.Contains(PointToClient(e.Location)))
                {
                    foreach (var itemL1 in ((SettingParameterControl)setParamControl).Controls)
                    {
                        foreach (var itemL2 in ((Control)itemL1).Controls)
                        {
                            foreach (var itemL3 in ((Control)itemL2).Controls)
                            {
                                var centerControl = (Control)itemL3;
                                if (centerControl.Enabled == false && isShown == false)
                                {
                                    //Set and show the text of tooltip
                                    this.toolTip1.SetToolTip(centerControl, centerControl.Text);
                                    var loc = this.PointToClient(Cursor.Position);
                                    this.toolTip1.Show(centerControl.Text, this, loc);
                                    this.isShown = true;
                                }
                            }
                        }
                    }
                }
                else
                {
                    if (isShown == true)
                    {
                        this.toolTip1.Hide(this);
                        this.isShown = false;
                    }
                }
            }
        }

        /// <summary>
        /// Builds the static control tree. The monitoring area holds splitContainer2, with
        /// monitoring above the I/O terminals, and the settings area holds splitContainer1, with
        /// drive settings above motor settings. splitter1 separates the two areas, and the four
        /// section Tags start as EXPANDED.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(OperatePanel));
            this.pnlMonitoring = new System.Windows.Forms.Panel();
            this.lblMonitoring = new System.Windows.Forms.Label();
            this.InnerMonitoringPanel = new System.Windows.Forms.Panel();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.flowLayoutPanelMonitoring = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlDriveMonitoringHeader = new System.Windows.Forms.Panel();
            this.picBoxMonitoringModified = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.DriveMonitoringAddPicBox = new System.Windows.Forms.PictureBox();
            this.DriveMonitoringExpColps = new System.Windows.Forms.PictureBox();
            this.shapeContainer2 = new Microsoft.VisualBasic.PowerPacks.ShapeContainer();
            this.lineShape1 = new Microsoft.VisualBasic.PowerPacks.LineShape();
            this.flowLayoutPanelIO = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlIOTerminalHeader = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.ShowAllIOPicBox = new System.Windows.Forms.PictureBox();
            this.IOTerminalExpColps = new System.Windows.Forms.PictureBox();
            this.shapeContainer1 = new Microsoft.VisualBasic.PowerPacks.ShapeContainer();
            this.lineShape2 = new Microsoft.VisualBasic.PowerPacks.LineShape();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.flowLayoutPanelSettings = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlDriveSettingsHeader = new System.Windows.Forms.Panel();
            this.DriveSettingAddPicBox = new System.Windows.Forms.PictureBox();
            this.picBoxDriveSettingsModified = new System.Windows.Forms.PictureBox();
            this.label4 = new System.Windows.Forms.Label();
            this.DriveSettingsExpColps = new System.Windows.Forms.PictureBox();
            this.shapeContainer4 = new Microsoft.VisualBasic.PowerPacks.ShapeContainer();
            this.lineShape4 = new Microsoft.VisualBasic.PowerPacks.LineShape();
            this.flowLayoutPanelMotorSettings = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlMotorHeader = new System.Windows.Forms.Panel();
            this.MotorAddPicBox = new System.Windows.Forms.PictureBox();
            this.picBoxMotorModified = new System.Windows.Forms.PictureBox();
            this.label5 = new System.Windows.Forms.Label();
            this.MotorExpColps = new System.Windows.Forms.PictureBox();
            this.shapeContainer3 = new Microsoft.VisualBasic.PowerPacks.ShapeContainer();
            this.lineShape3 = new Microsoft.VisualBasic.PowerPacks.LineShape();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.pnlSettings = new System.Windows.Forms.Panel();
            this.lblLastUpdatedTimeStamp = new System.Windows.Forms.Label();
            this.lblSettingHeader = new System.Windows.Forms.Label();
            this.InnerSettingPanel = new System.Windows.Forms.Panel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pnlMonitoring.SuspendLayout();
            this.InnerMonitoringPanel.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.pnlDriveMonitoringHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.picBoxMonitoringModified).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.DriveMonitoringAddPicBox).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.DriveMonitoringExpColps).BeginInit();
            this.pnlIOTerminalHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.ShowAllIOPicBox).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.IOTerminalExpColps).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.pnlDriveSettingsHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.DriveSettingAddPicBox).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.picBoxDriveSettingsModified).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.DriveSettingsExpColps).BeginInit();
            this.pnlMotorHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.MotorAddPicBox).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.picBoxMotorModified).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.MotorExpColps).BeginInit();
            this.pnlSettings.SuspendLayout();
            this.InnerSettingPanel.SuspendLayout();
            this.SuspendLayout();

            // pnlMonitoring
            this.pnlMonitoring.BackColor = System.Drawing.Color.Gainsboro;
            this.pnlMonitoring.Controls.Add(this.lblMonitoring);
            this.pnlMonitoring.Controls.Add(this.InnerMonitoringPanel);
            resources.ApplyResources(this.pnlMonitoring, "pnlMonitoring");
            this.pnlMonitoring.Name = "pnlMonitoring";

            // lblMonitoring
            resources.ApplyResources(this.lblMonitoring, "lblMonitoring");
            this.lblMonitoring.ForeColor = System.Drawing.Color.FromArgb(79, 166, 0);
            this.lblMonitoring.Name = "lblMonitoring";

            // InnerMonitoringPanel
            this.InnerMonitoringPanel.BackColor = System.Drawing.Color.White;
            this.InnerMonitoringPanel.Controls.Add(this.splitContainer2);
            resources.ApplyResources(this.InnerMonitoringPanel, "InnerMonitoringPanel");
            this.InnerMonitoringPanel.Name = "InnerMonitoringPanel";

            // splitContainer2
            this.splitContainer2.BackColor = System.Drawing.Color.Gainsboro;
            resources.ApplyResources(this.splitContainer2, "splitContainer2");
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Panel1.BackColor = System.Drawing.Color.White;
            this.splitContainer2.Panel1.Controls.Add(this.flowLayoutPanelMonitoring);
            this.splitContainer2.Panel1.Controls.Add(this.pnlDriveMonitoringHeader);
            this.splitContainer2.Panel2.BackColor = System.Drawing.Color.White;
            this.splitContainer2.Panel2.Controls.Add(this.flowLayoutPanelIO);
            this.splitContainer2.Panel2.Controls.Add(this.pnlIOTerminalHeader);
            this.splitContainer2.MouseLeave += new System.EventHandler(this.SpliterMouseLeave);
            this.splitContainer2.MouseHover += new System.EventHandler(this.SpliterMouseHover);
            this.splitContainer2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.SpliterMouseMove);

            // flowLayoutPanelMonitoring
            resources.ApplyResources(this.flowLayoutPanelMonitoring, "flowLayoutPanelMonitoring");
            this.flowLayoutPanelMonitoring.Name = "flowLayoutPanelMonitoring";
            this.flowLayoutPanelMonitoring.MouseEnter += new System.EventHandler(this.FlowLayoutPanelMonitoringMouseEnter);

            // pnlDriveMonitoringHeader
            this.pnlDriveMonitoringHeader.Controls.Add(this.picBoxMonitoringModified);
            this.pnlDriveMonitoringHeader.Controls.Add(this.label2);
            this.pnlDriveMonitoringHeader.Controls.Add(this.DriveMonitoringAddPicBox);
            this.pnlDriveMonitoringHeader.Controls.Add(this.DriveMonitoringExpColps);
            this.pnlDriveMonitoringHeader.Controls.Add(this.shapeContainer2);
            resources.ApplyResources(this.pnlDriveMonitoringHeader, "pnlDriveMonitoringHeader");
            this.pnlDriveMonitoringHeader.Name = "pnlDriveMonitoringHeader";

            // picBoxMonitoringModified
            resources.ApplyResources(this.picBoxMonitoringModified, "picBoxMonitoringModified");
            this.picBoxMonitoringModified.Name = "picBoxMonitoringModified";
            this.picBoxMonitoringModified.TabStop = false;

            // label2
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";

            // DriveMonitoringAddPicBox
            resources.ApplyResources(this.DriveMonitoringAddPicBox, "DriveMonitoringAddPicBox");
            this.DriveMonitoringAddPicBox.Image = Operate.HMI.Properties.Resources.Add_Green;
            this.DriveMonitoringAddPicBox.Name = "DriveMonitoringAddPicBox";
            this.DriveMonitoringAddPicBox.TabStop = false;
            this.DriveMonitoringAddPicBox.Click += new System.EventHandler(this.OnAddMonitoringControlClick);

            // DriveMonitoringExpColps
            resources.ApplyResources(this.DriveMonitoringExpColps, "DriveMonitoringExpColps");
            this.DriveMonitoringExpColps.Name = "DriveMonitoringExpColps";
            this.DriveMonitoringExpColps.TabStop = false;
            this.DriveMonitoringExpColps.Tag = EXPANDED;
            this.DriveMonitoringExpColps.Click += new System.EventHandler(this.ExpandCollopsed);

            // shapeContainer2
            resources.ApplyResources(this.shapeContainer2, "shapeContainer2");
            this.shapeContainer2.Name = "shapeContainer2";
            this.shapeContainer2.Shapes.AddRange(new Microsoft.VisualBasic.PowerPacks.Shape[] { this.lineShape1 });
            this.shapeContainer2.TabStop = false;

            // lineShape1
            resources.ApplyResources(this.lineShape1, "lineShape1");
            this.lineShape1.Name = "lineShape1";

            // flowLayoutPanelIO
            resources.ApplyResources(this.flowLayoutPanelIO, "flowLayoutPanelIO");
            this.flowLayoutPanelIO.Name = "flowLayoutPanelIO";

            // pnlIOTerminalHeader
            this.pnlIOTerminalHeader.Controls.Add(this.label3);
            this.pnlIOTerminalHeader.Controls.Add(this.ShowAllIOPicBox);
            this.pnlIOTerminalHeader.Controls.Add(this.IOTerminalExpColps);
            this.pnlIOTerminalHeader.Controls.Add(this.shapeContainer1);
            resources.ApplyResources(this.pnlIOTerminalHeader, "pnlIOTerminalHeader");
            this.pnlIOTerminalHeader.Name = "pnlIOTerminalHeader";

            // label3
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";

            // ShowAllIOPicBox
            resources.ApplyResources(this.ShowAllIOPicBox, "ShowAllIOPicBox");
            this.ShowAllIOPicBox.Image = Operate.HMI.Properties.Resources.ShowAll;
            this.ShowAllIOPicBox.Name = "ShowAllIOPicBox";
            this.ShowAllIOPicBox.TabStop = false;
            this.ShowAllIOPicBox.Click += new System.EventHandler(this.IOShowAllClicked);

            // IOTerminalExpColps
            resources.ApplyResources(this.IOTerminalExpColps, "IOTerminalExpColps");
            this.IOTerminalExpColps.Name = "IOTerminalExpColps";
            this.IOTerminalExpColps.TabStop = false;
            this.IOTerminalExpColps.Tag = EXPANDED;
            this.IOTerminalExpColps.Click += new System.EventHandler(this.ExpandCollopsed);

            // shapeContainer1
            resources.ApplyResources(this.shapeContainer1, "shapeContainer1");
            this.shapeContainer1.Name = "shapeContainer1";
            this.shapeContainer1.Shapes.AddRange(new Microsoft.VisualBasic.PowerPacks.Shape[] { this.lineShape2 });
            this.shapeContainer1.TabStop = false;

            // lineShape2
            resources.ApplyResources(this.lineShape2, "lineShape2");
            this.lineShape2.Name = "lineShape2";

            // splitContainer1
            this.splitContainer1.BackColor = System.Drawing.Color.Gainsboro;
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.flowLayoutPanelSettings);
            this.splitContainer1.Panel1.Controls.Add(this.pnlDriveSettingsHeader);
            this.splitContainer1.Panel2.Controls.Add(this.flowLayoutPanelMotorSettings);
            this.splitContainer1.Panel2.Controls.Add(this.pnlMotorHeader);
            this.splitContainer1.MouseLeave += new System.EventHandler(this.SpliterMouseLeave);
            this.splitContainer1.MouseHover += new System.EventHandler(this.SpliterMouseHover);
            this.splitContainer1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.SpliterMouseMove);

            // flowLayoutPanelSettings
            resources.ApplyResources(this.flowLayoutPanelSettings, "flowLayoutPanelSettings");
            this.flowLayoutPanelSettings.BackColor = System.Drawing.Color.White;
            this.flowLayoutPanelSettings.Name = "flowLayoutPanelSettings";
            this.flowLayoutPanelSettings.MouseEnter += new System.EventHandler(this.flowLayoutPanelSettings_MouseEnter);

            // pnlDriveSettingsHeader
            this.pnlDriveSettingsHeader.BackColor = System.Drawing.Color.White;
            this.pnlDriveSettingsHeader.Controls.Add(this.DriveSettingAddPicBox);
            this.pnlDriveSettingsHeader.Controls.Add(this.picBoxDriveSettingsModified);
            this.pnlDriveSettingsHeader.Controls.Add(this.label4);
            this.pnlDriveSettingsHeader.Controls.Add(this.DriveSettingsExpColps);
            this.pnlDriveSettingsHeader.Controls.Add(this.shapeContainer4);
            resources.ApplyResources(this.pnlDriveSettingsHeader, "pnlDriveSettingsHeader");
            this.pnlDriveSettingsHeader.Name = "pnlDriveSettingsHeader";

            // DriveSettingAddPicBox
            resources.ApplyResources(this.DriveSettingAddPicBox, "DriveSettingAddPicBox");
            this.DriveSettingAddPicBox.Image = Operate.HMI.Properties.Resources.Add_Green;
            this.DriveSettingAddPicBox.Name = "DriveSettingAddPicBox";
            this.DriveSettingAddPicBox.TabStop = false;
            this.DriveSettingAddPicBox.Click += new System.EventHandler(this.OnAddSettingControlClick);

            // picBoxDriveSettingsModified
            resources.ApplyResources(this.picBoxDriveSettingsModified, "picBoxDriveSettingsModified");
            this.picBoxDriveSettingsModified.Name = "picBoxDriveSettingsModified";
            this.picBoxDriveSettingsModified.TabStop = false;

            // label4
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";

            // DriveSettingsExpColps
            resources.ApplyResources(this.DriveSettingsExpColps, "DriveSettingsExpColps");
            this.DriveSettingsExpColps.Name = "DriveSettingsExpColps";
            this.DriveSettingsExpColps.TabStop = false;
            this.DriveSettingsExpColps.Tag = EXPANDED;
            this.DriveSettingsExpColps.Click += new System.EventHandler(this.ExpandCollopsed);

            // shapeContainer4
            resources.ApplyResources(this.shapeContainer4, "shapeContainer4");
            this.shapeContainer4.Name = "shapeContainer4";
            this.shapeContainer4.Shapes.AddRange(new Microsoft.VisualBasic.PowerPacks.Shape[] { this.lineShape4 });
            this.shapeContainer4.TabStop = false;

            // lineShape4
            resources.ApplyResources(this.lineShape4, "lineShape4");
            this.lineShape4.Name = "lineShape4";

            // flowLayoutPanelMotorSettings
            resources.ApplyResources(this.flowLayoutPanelMotorSettings, "flowLayoutPanelMotorSettings");
            this.flowLayoutPanelMotorSettings.BackColor = System.Drawing.Color.White;
            this.flowLayoutPanelMotorSettings.Name = "flowLayoutPanelMotorSettings";
            this.flowLayoutPanelMotorSettings.MouseMove += new System.Windows.Forms.MouseEventHandler(this.flowLayoutPanelMotorMouseMove);

            // pnlMotorHeader
            this.pnlMotorHeader.BackColor = System.Drawing.Color.White;
            this.pnlMotorHeader.Controls.Add(this.MotorAddPicBox);
            this.pnlMotorHeader.Controls.Add(this.picBoxMotorModified);
            this.pnlMotorHeader.Controls.Add(this.label5);
            this.pnlMotorHeader.Controls.Add(this.MotorExpColps);
            this.pnlMotorHeader.Controls.Add(this.shapeContainer3);
            resources.ApplyResources(this.pnlMotorHeader, "pnlMotorHeader");
            this.pnlMotorHeader.Name = "pnlMotorHeader";

            // MotorAddPicBox
            resources.ApplyResources(this.MotorAddPicBox, "MotorAddPicBox");
            this.MotorAddPicBox.Image = Operate.HMI.Properties.Resources.Add_Green;
            this.MotorAddPicBox.Name = "MotorAddPicBox";
            this.MotorAddPicBox.TabStop = false;
            this.MotorAddPicBox.Click += new System.EventHandler(this.OnAddMotorSettingControlClick);

            // picBoxMotorModified
            resources.ApplyResources(this.picBoxMotorModified, "picBoxMotorModified");
            this.picBoxMotorModified.Name = "picBoxMotorModified";
            this.picBoxMotorModified.TabStop = false;

            // label5
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";

            // MotorExpColps
            resources.ApplyResources(this.MotorExpColps, "MotorExpColps");
            this.MotorExpColps.Name = "MotorExpColps";
            this.MotorExpColps.TabStop = false;
            this.MotorExpColps.Tag = EXPANDED;
            this.MotorExpColps.Click += new System.EventHandler(this.ExpandCollopsed);

            // shapeContainer3
            resources.ApplyResources(this.shapeContainer3, "shapeContainer3");
            this.shapeContainer3.Name = "shapeContainer3";
            this.shapeContainer3.Shapes.AddRange(new Microsoft.VisualBasic.PowerPacks.Shape[] { this.lineShape3 });
            this.shapeContainer3.TabStop = false;

            // lineShape3
            resources.ApplyResources(this.lineShape3, "lineShape3");
            this.lineShape3.Name = "lineShape3";

            // splitter1
            this.splitter1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.splitter1, "splitter1");
            this.splitter1.Name = "splitter1";
            this.splitter1.TabStop = false;
            this.splitter1.MouseLeave += new System.EventHandler(this.Splitter1MouseLeave);
            this.splitter1.MouseHover += new System.EventHandler(this.Splitter1MouseHover);
            this.splitter1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Splitter1MouseMove);

            // pnlSettings
            this.pnlSettings.BackColor = System.Drawing.Color.Gainsboro;
            this.pnlSettings.Controls.Add(this.lblLastUpdatedTimeStamp);
            this.pnlSettings.Controls.Add(this.lblSettingHeader);
            this.pnlSettings.Controls.Add(this.InnerSettingPanel);
            resources.ApplyResources(this.pnlSettings, "pnlSettings");
            this.pnlSettings.Name = "pnlSettings";

            // lblLastUpdatedTimeStamp
            resources.ApplyResources(this.lblLastUpdatedTimeStamp, "lblLastUpdatedTimeStamp");
            this.lblLastUpdatedTimeStamp.ForeColor = System.Drawing.Color.FromArgb(79, 166, 0);
            this.lblLastUpdatedTimeStamp.Name = "lblLastUpdatedTimeStamp";

            // lblSettingHeader
            resources.ApplyResources(this.lblSettingHeader, "lblSettingHeader");
            this.lblSettingHeader.ForeColor = System.Drawing.Color.FromArgb(79, 166, 0);
            this.lblSettingHeader.Name = "lblSettingHeader";

            // InnerSettingPanel
            this.InnerSettingPanel.BackColor = System.Drawing.Color.White;
            this.InnerSettingPanel.Controls.Add(this.splitContainer1);
            resources.ApplyResources(this.InnerSettingPanel, "InnerSettingPanel");
            this.InnerSettingPanel.Name = "InnerSettingPanel";

            // OperatePanel
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pnlSettings);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.pnlMonitoring);
            this.Name = "OperatePanel";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.Resize += new System.EventHandler(this.OperatePanel_Resize);
            this.pnlMonitoring.ResumeLayout(false);
            this.pnlMonitoring.PerformLayout();
            this.InnerMonitoringPanel.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.pnlDriveMonitoringHeader.ResumeLayout(false);
            this.pnlDriveMonitoringHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.picBoxMonitoringModified).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.DriveMonitoringAddPicBox).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.DriveMonitoringExpColps).EndInit();
            this.pnlIOTerminalHeader.ResumeLayout(false);
            this.pnlIOTerminalHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.ShowAllIOPicBox).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.IOTerminalExpColps).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.pnlDriveSettingsHeader.ResumeLayout(false);
            this.pnlDriveSettingsHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.DriveSettingAddPicBox).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.picBoxDriveSettingsModified).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.DriveSettingsExpColps).EndInit();
            this.pnlMotorHeader.ResumeLayout(false);
            this.pnlMotorHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.MotorAddPicBox).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.picBoxMotorModified).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.MotorExpColps).EndInit();
            this.pnlSettings.ResumeLayout(false);
            this.pnlSettings.PerformLayout();
            this.InnerSettingPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

    }
}
