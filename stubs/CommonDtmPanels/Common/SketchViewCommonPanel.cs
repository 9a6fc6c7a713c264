// Stand-in for the missing common panels library: SketchViewCommonPanel, a sketch view page whose value controls are bound to parameters.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CommonDtmShared.Common;
using GUILibraryInterfaces.Common;
using GUILibraryInterfaces.UIPresenter;
using HMIDeviceLibrary.SketchView;
using HMIDeviceLibrary.Wizard;

namespace CommonDtmPanels.Common
{
    /// <summary>
    /// Sketch view page (also usable as a wizard page). Its SketchviewUserControls are bound by
    /// LinkedParameterName to parameters: PopulateSketchViewControlsList asks the business side
    /// (SketchViewCommonBusinessPresenter, action "Initialize") for their values, SetControlValue
    /// shows values, and a value the user changes is written back (action "WriteEditModeValue").
    /// </summary>
    public class SketchViewCommonPanel : SketchViewBase, IWizardPage, ISketchViewCommonPanel
    {
        public const string ACTION_INITIALIZE = "Initialize";
        public const string ACTION_WRITE = "WriteEditModeValue";
        public const string ACTION_START_MONITORING = "StartMonitoringService";
        public const string ACTION_STOP_MONITORING = "StopMonitoringService";

        protected SketchViewCommonHMIPresenter hmiPresenter;
        protected bool isTooltipNeeded;

        /// <summary>Last online state of the device known to the page.</summary>
        protected bool isOnline;

        /// <summary>Shows a control value (used to re-post SetControlValue to the UI thread).</summary>
        public delegate void SetControlValueDelegate(SketchviewControlInfo controlInfo);

        /// <summary>SetControlValue of this page (the most derived override).</summary>
        protected SetControlValueDelegate setControlValueDelegate;
        protected bool layoutBuilt;
        protected Dictionary<string, SketchviewControlInfo> controlsInfo = new Dictionary<string, SketchviewControlInfo>();
        protected Dictionary<string, SketchviewUserControl> userControls = new Dictionary<string, SketchviewUserControl>();
        private readonly Dictionary<string, object> customValues = new Dictionary<string, object>();
        private readonly Dictionary<string, IWizardPage> childPages = new Dictionary<string, IWizardPage>();
        private readonly HashSet<SketchviewUserControl> boundControls = new HashSet<SketchviewUserControl>();
        private bool isPageEnabled = true;

        public SketchViewCommonPanel()
        {
            setControlValueDelegate = SetControlValue;
        }

        public event PageEnableStateChangeDelegate PageEnableStateChangedEvent;

        #region Presenter and layout

        public override HMIPresenter CreateHMIPresenter(string id)
        {
            if (hmiPresenter == null)
            {
                hmiPresenter = new SketchViewCommonHMIPresenter(id, this);
                SketchViewPresenter = hmiPresenter;
            }
            return hmiPresenter;
        }

        public override HMIPresenter GetHMIPresenter(string id)
        {
            return hmiPresenter ?? CreateHMIPresenter(id);
        }

        public override void BuildLayout(string context)
        {
            base.BuildLayout(context);
            layoutBuilt = true;
            StartMonitoring();
        }

        public override void DestroyLayout()
        {
            StopMonitoring();
            layoutBuilt = false;
            base.DestroyLayout();
        }

        /// <summary>Tab page hosting the panel; the monitoring service pauses while another tab is shown.</summary>
        public string PanelHostedTabName { get; set; }

        /// <summary>Synchronous device service that starts the panel's monitoring (null: none).</summary>
        public string ServiceToMonitorLauncherID { get; set; }

        /// <summary>Cyclic service the launcher starts, paused and continued with the tab.</summary>
        public string ServiceToMonitorID { get; set; }

        private bool monitoringStarted;

        /// <summary>Asks the business side to run the panel's monitoring service while it is shown.</summary>
        protected void StartMonitoring()
        {
            if (monitoringStarted || hmiPresenter == null || string.IsNullOrEmpty(ServiceToMonitorLauncherID))
            {
                return;
            }
            object started = hmiPresenter.SendPerformActionRequest(ACTION_START_MONITORING, new object[] { ServiceToMonitorLauncherID, ServiceToMonitorID, PanelHostedTabName });
            monitoringStarted = started is bool && (bool)started;
        }

        /// <summary>Asks the business side to end the panel's monitoring service.</summary>
        protected void StopMonitoring()
        {
            if (!monitoringStarted || hmiPresenter == null)
            {
                return;
            }
            hmiPresenter.SendPerformActionRequest(ACTION_STOP_MONITORING, new object[] { ServiceToMonitorLauncherID, ServiceToMonitorID, PanelHostedTabName });
            monitoringStarted = false;
        }

        public override void Unload()
        {
            StopMonitoring();
            layoutBuilt = false;
            base.Unload();
        }

        /// <summary>
        /// Gives every SketchviewUserControl without LinkedParameterName the code its name starts
        /// with ("accSketchviewUserControl" → "ACC").
        /// </summary>
        protected void BindLinkedParameterNames(Control.ControlCollection controls)
        {
            foreach (SketchviewUserControl control in FindUserControls(controls))
            {
                if (string.IsNullOrEmpty(control.LinkedParameterName) && !string.IsNullOrEmpty(control.Name))
                {
                    int cut = control.Name.IndexOf("Sketch", StringComparison.OrdinalIgnoreCase);
                    if (cut > 0)
                    {
                        control.LinkedParameterName = control.Name.Substring(0, cut).ToUpperInvariant();
                    }
                }
            }
        }

        /// <summary>Makes the page write a value the user changed (once per control).</summary>
        protected void BindEventHanders(Control.ControlCollection controls)
        {
            foreach (SketchviewUserControl control in FindUserControls(controls))
            {
                if (boundControls.Add(control))
                {
                    control.ValueChangedByUser += OnUserControlValueChanged;
                    control.Enter += OnUserControlEnter;
                }
            }
        }

        /// <summary>
        /// Collects the bound controls and asks the business side for their values.
        /// </summary>
        protected void PopulateSketchViewControlsList(Control.ControlCollection controls)
        {
            Dictionary<string, SketchviewControlInfo> request = new Dictionary<string, SketchviewControlInfo>();
            foreach (SketchviewUserControl control in FindUserControls(controls))
            {
                if (string.IsNullOrEmpty(control.Name))
                {
                    continue;
                }
                userControls[control.Name] = control;
                if (!string.IsNullOrEmpty(control.LinkedParameterName))
                {
                    request[control.Name] = control.ToControlInfo();
                }
            }
            if (hmiPresenter == null || request.Count == 0)
            {
                return;
            }
            Dictionary<string, SketchviewControlInfo> answer = hmiPresenter.SendPerformActionRequest(ACTION_INITIALIZE, request) as Dictionary<string, SketchviewControlInfo>;
            if (answer == null)
            {
                return;
            }
            foreach (SketchviewControlInfo info in answer.Values)
            {
                SetControlValue(info);
            }
        }

        private static IEnumerable<SketchviewUserControl> FindUserControls(Control.ControlCollection controls)
        {
            if (controls == null)
            {
                yield break;
            }
            foreach (Control control in controls)
            {
                SketchviewUserControl userControl = control as SketchviewUserControl;
                if (userControl != null)
                {
                    yield return userControl;
                    continue;
                }
                foreach (SketchviewUserControl inner in FindUserControls(control.Controls))
                {
                    yield return inner;
                }
            }
        }

        #endregion

        #region Values

        /// <summary>Shows a value sent by the business side in the control named controlInfo.Id.</summary>
        public virtual void SetControlValue(SketchviewControlInfo controlInfo)
        {
            if (controlInfo == null || string.IsNullOrEmpty(controlInfo.Id))
            {
                return;
            }
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)delegate { SetControlValue(controlInfo); });
                return;
            }
            controlsInfo[controlInfo.Id] = controlInfo;
            SketchviewUserControl control;
            if (userControls.TryGetValue(controlInfo.Id, out control))
            {
                control.Apply(controlInfo);
                if (!AllowModification)
                {
                    control.ValueControlEnabled = false;
                }
            }
        }

        /// <summary>A user control got the focus; a subclass may cancel.</summary>
        protected virtual void OnSketchviewControl_Enter(object sender, CancelEventArgs e)
        {
        }

        /// <summary>Writes the value of the user control (sender) through the business side.</summary>
        protected virtual void OnSketchviewControl_Validated(object sender, EventArgs e)
        {
            SketchviewUserControl control = sender as SketchviewUserControl;
            if (control == null || hmiPresenter == null || string.IsNullOrEmpty(control.LinkedParameterName))
            {
                return;
            }
            SketchviewControlInfo written = hmiPresenter.SendPerformActionRequest(ACTION_WRITE, control.ToControlInfo()) as SketchviewControlInfo;
            if (written != null)
            {
                SetControlValue(written);
            }
        }

        private void OnUserControlEnter(object sender, EventArgs e)
        {
            OnSketchviewControl_Enter(sender, new CancelEventArgs());
        }

        private void OnUserControlValueChanged(object sender, EventArgs e)
        {
            OnSketchviewControl_Validated(sender, e);
        }

        protected string GetCodeOfEnumeration(string parameterCode, string displayedValue)
        {
            return AskString("GetCodeOfEnumeration", parameterCode, displayedValue);
        }

        protected string GetDisplayedValueOfCode(string parameterCode, string code)
        {
            return AskString("GetDisplayedValueOfCode", parameterCode, code);
        }

        protected string GetDefaultValue(string parameterCode)
        {
            return AskString("GetDefaultValue", parameterCode, null);
        }

        protected string GetEditModeValue(string parameterCode)
        {
            return AskString("GetEditModeValue", parameterCode, null);
        }

        protected string GetEnumValueOfAttribute(string parameterCode)
        {
            return AskString("GetEnumValueOfAttribute", parameterCode, null);
        }

        private string AskString(string actionId, string parameterCode, string value)
        {
            if (hmiPresenter == null)
            {
                return null;
            }
            object result = hmiPresenter.SendPerformActionRequest(actionId, new object[] { parameterCode, value });
            return result != null ? result.ToString() : null;
        }

        protected void UpdateControlChecked(RadioButton control, bool isChecked)
        {
            if (control != null)
            {
                control.Checked = isChecked;
            }
        }

        protected void UpdateControlEnabled(Control control, bool enabled)
        {
            if (control != null)
            {
                control.Enabled = enabled && AllowModification;
            }
        }

        /// <summary>Value another page stored with SetCustomValue, or null.</summary>
        public object GetCustomValue(string key)
        {
            object value;
            return key != null && customValues.TryGetValue(key, out value) ? value : null;
        }

        public void SetCustomValue(string key, object value)
        {
            if (key != null)
            {
                customValues[key] = value;
            }
        }

        #endregion

        #region Wizard page

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public HMIDeviceLibrary.Wizard.Wizard BaseWizard { get; set; }

        public string PagePanelId { get; set; }

        private string id;

        public bool HasAdvancePage { get; set; }

        /// <summary>The page's id in its wizard; a page opened on its own answers its panel id.</summary>
        public string Id
        {
            get { return id ?? PanelId; }
            set { id = value; }
        }

        public bool HasMultipleAdvancePage { get; set; }

        public bool IsAdvancePage { get; set; }

        public string PageTitle { get; set; }

        [Category("Appearance")]
        public string Title { get; set; }

        [Category("Appearance")]
        public Image Image { get; set; }

        [Category("Appearance")]
        public string Description { get; set; }

        public bool IsPageEnabled
        {
            get { return isPageEnabled; }
            set
            {
                if (isPageEnabled != value)
                {
                    isPageEnabled = value;
                    PageEnableStateChangeDelegate handler = PageEnableStateChangedEvent;
                    if (handler != null)
                    {
                        handler(Id, value);
                    }
                }
            }
        }

        /// <summary>Enables the wizard's Next button.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool NextButtonEnable
        {
            get { return BaseWizard == null || BaseWizard.NextEnabled; }
            set { if (BaseWizard != null) BaseWizard.NextEnabled = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CancelButtonEnable
        {
            get { return BaseWizard == null || BaseWizard.CancelEnabled; }
            set { if (BaseWizard != null) BaseWizard.CancelEnabled = value; }
        }

        private bool advancedButtonVisible;
        private bool advancedButtonEnable;

        /// <summary>Shows the wizard's Advanced button for this page.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AdvancedButtonVisible
        {
            get { return BaseWizard != null ? BaseWizard.AdvancedVisible : advancedButtonVisible; }
            set
            {
                advancedButtonVisible = value;
                if (BaseWizard != null) BaseWizard.AdvancedVisible = value;
            }
        }

        /// <summary>Enables the wizard's Advanced button for this page.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AdvancedButtonEnable
        {
            get { return BaseWizard != null ? BaseWizard.AdvancedEnabled : advancedButtonEnable; }
            set
            {
                advancedButtonEnable = value;
                if (BaseWizard != null) BaseWizard.AdvancedEnabled = value;
            }
        }

        protected string GetActivePageId()
        {
            return BaseWizard != null ? BaseWizard.GetActivePageId() : Id;
        }

        protected bool ShowAdvancePage(string pageId)
        {
            return BaseWizard != null && BaseWizard.ShowPage(pageId);
        }

        public IWizardPage GetChildPage(string advancePageId)
        {
            IWizardPage page;
            return advancePageId != null && childPages.TryGetValue(advancePageId, out page) ? page : null;
        }

        public IWizardPage GetChildPage()
        {
            foreach (IWizardPage page in childPages.Values)
            {
                return page;
            }
            return null;
        }

        public void AddPage(IWizardPage childPage, string wizardContext)
        {
            if (childPage == null || childPage.Id == null)
            {
                return;
            }
            childPage.IsAdvancePage = true;
            childPage.BaseWizard = BaseWizard;
            childPages[childPage.Id] = childPage;
            HasAdvancePage = true;
            HasMultipleAdvancePage = childPages.Count > 1;
            childPage.OnSetContext(wizardContext);
        }

        /// <summary>Context the wizard gave the page (last OnSetContext value).</summary>
        [Browsable(false)]
        public string WizardContext { get; set; }

        public virtual void OnSetContext(string context)
        {
            WizardContext = context;
        }

        public virtual void OnSetActive(CancelEventArgs e)
        {
        }

        public virtual void OnWizardNext(WizardPageEventArgs e)
        {
        }

        public virtual void OnWizardBack(WizardPageEventArgs e)
        {
        }

        public virtual void OnWizardFinish(CancelEventArgs e)
        {
        }

        public virtual void OnWizardOk(CancelEventArgs e)
        {
        }

        public virtual void OnWizardCancel(CancelEventArgs e)
        {
        }

        public virtual void OnQueryCancel(CancelEventArgs e)
        {
        }

        #endregion

        public override void SynchronizedStateChanged(bool online)
        {
            isOnline = online;
            base.SynchronizedStateChanged(online);
        }

        public override void SetAllowModificationValue(bool allowModification)
        {
            base.SetAllowModificationValue(allowModification);
            foreach (SketchviewUserControl control in userControls.Values)
            {
                SketchviewControlInfo info;
                control.ValueControlEnabled = allowModification && (!controlsInfo.TryGetValue(control.Name, out info) || info.ValueControlEnabled);
            }
        }

        PropertyModel ISketchViewCommonPanel.PSBackColor
        {
            get { return PSBackColor; }
        }

        PropertyModel ISketchViewCommonPanel.PSVisible
        {
            get { return PSVisible; }
        }

        PropertyModel ISketchViewCommonPanel.PSWidgetIdentifer
        {
            get { return PSWidgetIdentifer; }
        }
    }
}
