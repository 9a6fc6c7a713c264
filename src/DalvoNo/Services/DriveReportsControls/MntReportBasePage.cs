using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using HMIDeviceLibrary.SketchView;
using CommonDtmPanels.Common;
using CommonDtmShared.Common;
using Utilities = CommonDtmShared.Common.Utilities;
using CalveRen;
using static CalveRen.ReportTypes;
using DalvoNo.Properties;
using DalvoNoControls.CustomControls;
using DalvoNoControls;
using System.Collections.ObjectModel;
using GUILibraryInterfaces.UIPresenter;
using System.Linq;

namespace DalvoNo.Services.DriveReportsControls
{
    /// <summary>
    /// Base class for edit mode start sketch pages.
    /// </summary>
    public class MntReportBasePage : SketchViewBase
    {
        public Collection<MntReportUserControl> SketchviewControls { get; private set; }

        /// <summary>
        /// Flag to tell that the initial layout is set.
        /// </summary>
        protected bool _layoutBuilt;

        /// <summary>
        /// Holds the information for controls placed on this page. 
        /// Key = Control-Id, Value = control info
        /// </summary>
        protected Dictionary<string, MntReportControlInfo> controlsInfo;


        /// <summary>
        /// Maps id of the control to the control's instance.
        /// </summary>
        protected Dictionary<string, MntReportUserControl> userControls;

        /// <summary>
        /// Data structure for the page containing the values for start sketch.
        /// </summary>
        protected ReportPageData pageData = new ReportPageData();

        /// <summary>
        /// Presenter class for this control.
        /// </summary>
        protected MntReportBaseHmiPresenter hmiPresenter;

        /// <summary>
        /// Specifies whether tooltip is needed or not.
        /// This is required since all controls raise MouseEnter event whenever a take panel is opened,
        /// even though mouse isn't physically over the control.
        /// </summary>
        protected bool isTooltipNeeded;

        private IContainer components = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="MntReportBasePage"/> class.
        /// </summary>
        public MntReportBasePage()
        {
            InitializeComponent();
            SketchviewControls = new Collection<MntReportUserControl>();
        }

        /// <summary>
        /// Creates the instances of the Panel and the controls on it. 
        /// </summary>
        /// <param name="context">a context string</param>
        public override void BuildLayout(string context)
        {
            // The layout is built only once until DestroyLayout resets the flag.
            if (!_layoutBuilt)
            {
                base.BuildLayout(context);
                // Must run before SetControlValues, because it creates the userControls and
                // controlsInfo maps that SetControlValue reads. It snapshots SketchviewControls,
                // so that list must already be filled.
                InitializePanel();
                // A reply of any other type becomes null, and SetControlValues then does nothing.
                var controlValues = hmiPresenter.SendGetInfoRequest("InitData") as Dictionary<string, MntReportControlInfo>;
                SetControlValues(controlValues);
                Enabled = AllowModification;

                _layoutBuilt = true;
            }
        }

        /// <summary>
        /// Destroys layout to free memory.
        /// </summary>
        public override void DestroyLayout()
        {
            if (_layoutBuilt)
            {
                // Handlers are removed before SketchviewControls is cleared, because unbinding
                // walks that list.
                UnbindEventHandlers();
                SketchviewControls.Clear();
                controlsInfo.Clear();
                userControls.Clear();
                _layoutBuilt = false;
            }

            // Runs whether or not the layout was built.
            base.DestroyLayout();
        }

        /// <summary>
        /// Creates the HMI presenter of this panel. This is where the core communication with Viewer Core takes place.
        /// This presenter has to have same type as HMI service of the Viewer Core that is controlling this panel.  
        /// </summary>
        /// <param name="id">the id of the new presenter, </param>
        /// <returns>new instance of a HMIDeviceLibrary.Hmi.WinForms.HMIPresenter </returns>
        public override HMIPresenter CreateHMIPresenter(string id)
        {
            // One presenter is kept for the page. Later calls return it whatever id is passed.
            if (hmiPresenter == null)
            {
                hmiPresenter = new MntReportBaseHmiPresenter(id, this);
            }
            return hmiPresenter;
        }

        /// <summary>
        /// Returns the presenter with the specified id. 
        /// </summary>
        /// <param name="id">the id of the presenter that is being returned</param>
        /// <returns>HMIDeviceLibrary.Hmi.WinForms.HMIPresenter instance having same ids.</returns>
        public override HMIPresenter GetHMIPresenter(string id)
        {
            // Ignores id, and returns null until CreateHMIPresenter has run.
            return hmiPresenter;
        }

        /// <summary>
        /// Sets AllowModification flag to allow/disallow modifications of this panel's editable controls.  
        /// </summary>
        /// <param name="allowModification">if set to <c>true</c> [allow modification].</param>
        public override void SetAllowModificationValue(bool allowModification)
        {
            if (InvokeRequired)
            {
                // Invoke blocks until the UI thread has applied the value.
                Invoke((new MethodInvoker(() => SetAllowModificationValue(allowModification))));
                return;
            }

            base.SetAllowModificationValue(allowModification);
            Enabled = AllowModification;
        }

        /// <summary>
        /// Initializes the panel. 
        /// </summary>
        public virtual void InitializePanel()
        {
            controlsInfo = new Dictionary<string, MntReportControlInfo>(SketchviewControls.Count);
            userControls = new Dictionary<string, MntReportUserControl>(SketchviewControls.Count);

            foreach (var control in SketchviewControls)
            {
                MntReportControlInfo controlInfo = new MntReportControlInfo
                {
                    Id = control.Name,
                    ValueControlType = control.ValueControlType,
                    EnumItems = control.EnumItems,
                    LongLabel = control.LabelText,
                    ParameterCode = control.LinkedParameterName,
                    ValueControlEnabled = control.ValueControlEnabled,
                    Value = control.Value,
                    ModifiedCv = control.Modified,
                    OptValue = control.OptControlValue,
                    OptValueControlType = control.OptValueControlType
                };

                // Dictionary.Add throws if two controls share a Name, so control names must be
                // unique on the page.
                controlsInfo.Add(controlInfo.Id, controlInfo);

                userControls.Add(controlInfo.Id, control);
            }

            // The service receives every control's initial state before the InitData reply is
            // applied in BuildLayout.
            hmiPresenter.SetInfo("Initialize", controlsInfo);
        }

        protected void BindEventHanders(Control.ControlCollection controls)
        {
            // Clears the list that UnbindEventHandlers walks. Only controls still in
            // SketchviewControls at unbind time are unsubscribed.
            SketchviewControls.Clear();
            foreach (Control control in controls)
            {
                var mntUc = control as MntReportUserControl;
                if (mntUc != null)
                {
                    // Each call adds another subscription, so binding twice makes every handler
                    // run twice.
                    mntUc.GotFocus += OnSketchviewControl_GotFocus;
                    mntUc.Enter += OnSketchviewControl_Enter;
                    mntUc.Validated += OnSketchviewControl_Validated;
                }
                else
                {
                    var controlType = control.GetType();
                    // Types are compared exactly, so subclasses of these containers are not
                    // searched.
                    if (controlType == typeof(GroupBox) ||
                        controlType == typeof(TableLayoutPanel) ||
                        controlType == typeof(FlowLayoutPanel) ||
                        controlType == typeof(CustomFlowLayoutPanel) ||
                        controlType == typeof(Panel) || 
                        controlType == typeof(CurvedPanel))
                    {
                        // Unlike PopulateSketchViewControlsList, this also descends into
                        // flowLayoutPanelSymmetric and flowLayoutPanelCustom. Controls there get
                        // handlers, but the handlers do nothing because their Id is not in
                        // controlsInfo.
                        BindEventHanders(control.Controls);
                    }
                }
            }
        }

        void UnbindEventHandlers()
        {
            if (SketchviewControls != null)
            {
                foreach (var control in SketchviewControls)
                {
                    control.GotFocus -= OnSketchviewControl_GotFocus;
                    control.Enter -= OnSketchviewControl_Enter;
                    control.Validated -= OnSketchviewControl_Validated;
                }
            }
        }

        /// <summary>
        /// Handles the GotFocus event of the SketchviewTakePanelUserControl/SketchviewControl
        /// Gets the value from DS402 for text boxes.
        /// </summary>
        /// <param name="sender">
        /// The source of the event.
        /// </param>
        /// <param name="e">
        /// The <see cref="T:System.EventArgs"/> instance containing the event data.
        /// </param>
        protected void OnSketchviewControl_GotFocus(Object sender, EventArgs e)
        {

            var control = sender as SketchviewUserControl;

            // controlsInfo is null until InitializePanel runs, so focus events before that are
            // ignored.
            if (control != null && controlsInfo != null)
            {
                MntReportControlInfo controlInfo;
                if (controlsInfo.TryGetValue(control.Name, out controlInfo))
                {
                    if (controlInfo.ValueControlType == ValueControlType.TextBox)
                    {
                        // The current control value is copied in first so the service request
                        // carries it. The action's result is not used.
                        controlInfo.Value = control.Value;
                        hmiPresenter.SendPerformActionRequest("GetEditModeValue", controlInfo);
                    }
                }
            }
        }

        /// <summary>
        /// This function handles Validated event of Control.
        /// This is called to validate focus has completely shifted to another control.
        /// </summary>
        /// <param name="sender">
        /// The source of the event.
        /// </param>
        /// <param name="e">
        /// The <see cref="T:System.EventArgs"/> instance containing the event data.
        /// </param>
        protected void OnSketchviewControl_Validated(Object sender, EventArgs e)
        {
            var control = sender as MntReportUserControl;

            if (control != null && controlsInfo != null)
            {
                MntReportControlInfo controlInfo;
                if (controlsInfo.TryGetValue(control.Name, out controlInfo))
                {
                    controlInfo.Value = control.Value;

                    // Copy control's value into "OptValue" field so that it gets transferred to service
                    if (control.OptValueControlType == ValueControlType.DateTimePicker &&
                        control.OptControlValue != null)
                    {
                        controlInfo.OptValue = control.OptControlValue;
                    }

                    // Set autoSave true for all the controls, except AD(AdcwSequence) controls(AD1, AD2 etc.).
                    // For AD controls, parameters are saved only when a request is received from the FrontApplication.
                    bool autoSave = true;
                    // Matches any Id that begins with these two letters in any case, not only AD1,
                    // AD2 and the like.
                    if (controlInfo.Id.StartsWith("ad", StringComparison.InvariantCultureIgnoreCase))
                    {
                        autoSave = false;
                    }

                    bool isEnterEvent = false;
                    bool isEscapeEvent = false;
                    // WinForms raises Validated with plain EventArgs, so both flags stay false
                    // there. The Return and Escape paths apply only when a caller passes
                    // KeyEventArgs directly.
                    if (e is KeyEventArgs && ((KeyEventArgs)e).KeyCode == Keys.Return)
                    {
                        isEnterEvent = true;
                    }
                    else if (e is KeyEventArgs && ((KeyEventArgs)e).KeyCode == Keys.Escape)
                    {
                        isEscapeEvent = true;
                    }

                    if (isEscapeEvent)
                    {
                        // Escape sends a restore instead of a write, so the edited value is never
                        // written.
                        hmiPresenter.SendSetInfoRequest("RestorePreviouslyValidatedNumericValue", controlInfo);
                    }
                    else
                    {
                        // The receiver reads these arguments by position, so the order
                        // controlInfo, isEnterEvent, autoSave must be kept.
                        hmiPresenter.SendPerformActionRequest("WriteEditModeValue", new object[] { controlInfo, isEnterEvent, autoSave });
                    }
                }
            }
        }

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "e",
           Justification = "e is upcasted to KeyEventArgs")]
        protected void OnSketchviewControl_Enter(Object sender, CancelEventArgs e)
        {
        } 

        /// <summary>
        /// Set the value control values and limits from uiInfo dictionary
        /// </summary>
        /// <param name="uiInfo">Collection of control info</param>
        protected void SetControlValues(Dictionary<string, MntReportControlInfo> uiInfo)
        {
            // Empty input returns before any thread marshalling.
            if (uiInfo == null || uiInfo.Count == 0)
            {
                return;
            }

            if (InvokeRequired)
            {
                Invoke((new MethodInvoker(() => SetControlValues(uiInfo))));
                return;
            }

            foreach (var keyValuePair in uiInfo)
            {
                SetControlValue(keyValuePair.Value);
            }
        }

        /// <summary>
        /// Sets the control value.
        /// </summary>
        /// <param name="controlInfo">The control info.</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Don't crash control.")]
        public void SetControlValue(MntReportControlInfo controlInfo)
        {
            if (controlInfo == null)
            {
                return;
            }

            if (InvokeRequired)
            {
                Invoke((new MethodInvoker(() => SetControlValue(controlInfo))));
                return;
            }

            MntReportUserControl control;
            // Ids that have no control on this page are ignored. userControls must already exist,
            // that is, InitializePanel has run.
            if (userControls.TryGetValue(controlInfo.Id, out control))
            {
                if (controlInfo.ValueControlType == ValueControlType.ComboBox ||
                    controlInfo.ValueControlType == ValueControlType.EditableComboBox)
                {
                    // Items are replaced only when both sides are combo types and the lists
                    // differ, so an unchanged list is not reset.
                    if (control.ValueControlType == ValueControlType.ComboBox ||
                        control.ValueControlType == ValueControlType.EditableComboBox)
                    {
                        if (!Utilities.AreEnumItemsEqual(control.EnumItems, controlInfo.EnumItems))
                        {
                            control.EnumItems = controlInfo.EnumItems;
                        }
                    }
                }

                //Min-Max are set here too, so that they also show in a control that was
                //visible at the time of opening a panel
                if (controlInfo.ValueControlType == ValueControlType.TextBox)
                {
                    control.MinValue = controlInfo.MinValue;
                    control.MaxValue = controlInfo.MaxValue;

                    // The tooltip is written only once the handle exists and tooltips are enabled.
                    if (isTooltipNeeded && IsHandleCreated)
                    {
                        control.WTooltipText = string.Format(Resources.Tooltip_MinMax_Format, control.MinValue, control.MaxValue);
                    }
                }

                // A trailing space is always appended to the label.
                control.LabelText = string.Format("{0} ", controlInfo.LongLabel);
                control.Value = controlInfo.Value;
                control.ValueControlEnabled = controlInfo.ValueControlEnabled;
                control.IsDirectMode = controlInfo.IsDirectMode;

                if (controlInfo.OptValueControlType == ValueControlType.DateTimePicker)
                {
                    control.OptControlValue = controlInfo.OptValue;
                }

                // ModifiedCv reaches the control only after its handle is created, but the
                // dictionary below is updated regardless.
                if (IsHandleCreated)
                {
                    control.ModifiedCv = controlInfo.ModifiedCv;
                }

                //changing control view type has to be done in sync with UI update, which happens above, therefore setting in dictionary at last
                MntReportControlInfo info;
                // Runs after the UI update so the stored ModifiedCv matches what the control
                // shows.
                if (controlsInfo.TryGetValue(controlInfo.Id, out info) && info != null)
                {
                    controlsInfo[controlInfo.Id].ModifiedCv = controlInfo.ModifiedCv;
                }
            }
        }

        protected void PopulateSketchViewControlsList(Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                var mntUc = control as MntReportUserControl;
                if (mntUc != null)
                {
                    // Entries are appended without clearing first. Calling this twice duplicates
                    // controls, and InitializePanel would then fail on a duplicate Id.
                    SketchviewControls.Add(mntUc);
                }
                else
                {
                    var controlType = control.GetType();
                    if (controlType == typeof(GroupBox) ||
                        controlType == typeof(TableLayoutPanel) ||
                        controlType == typeof(CurvedPanel) ||
                        controlType == typeof(FlowLayoutPanel) ||
                        controlType == typeof(CustomFlowLayoutPanel) ||
                        controlType == typeof(Panel))
                    {
                        // Controls inside these two panels are never collected, so they get no
                        // controlsInfo entry and are left out of Initialize and value updates.
                        if (control.Name != "flowLayoutPanelSymmetric"
                        && control.Name != "flowLayoutPanelCustom")
                        {
                            PopulateSketchViewControlsList(control.Controls);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets report report data.
        /// </summary>
        public virtual ReportPageData GetReportData()
        {
            // Implement in derived class
            return null;
        }

        /// <summary>
        /// Gets the report elements from the specified group box
        /// </summary>
        /// <param name="groupBox">groupBox which will be queried</param>
        /// <returns>List on controls which meet the search criteria</returns>
        protected List<ReportElement> GetReportContent(GroupBox groupBox)
        {
            List<ReportElement> reportElements = new List<ReportElement>();

            // A null group box yields an empty list. Only direct children are read, and nested
            // containers are not searched.
            if (groupBox != null)
            {
                foreach (var cnt in groupBox.Controls)
                {
                    MntReportUserControl frmControl = cnt as MntReportUserControl;

                    if (frmControl != null)
                    {
                        ReportElement reportElem = new ReportElement();
                        reportElem.Label = frmControl.LabelText;

                        if (frmControl.ValueControlType == ValueControlType.DateTimePicker)
                        {
                            // Passed as text, so the result depends on how Value formats itself.
                            string valDateTime = FormatDateValue(frmControl.Value.ToString());
                            reportElem.Value = valDateTime;
                        }
                        else
                        {
                            reportElem.Value = frmControl.Value.ToString();
                        }

                        if (frmControl.OptValueControlType == ValueControlType.DateTimePicker
                            && frmControl.OptControlValue != null)
                        {
                            string valDateTime = FormatDateValue(frmControl.OptControlValue.ToString());
                            reportElem.OptionalValue = valDateTime;
                        }
                        reportElements.Add(reportElem);
                    }
                }
            }

            // The grid is filled so that last label is putted first
            // because that's the order of labels on start panel for seems
            reportElements.Reverse();

            return reportElements;
        }

        /// <summary>
        /// Formats a date value, reversing the order of its "/" separated elements
        /// </summary>
        /// <param name="date">date with "/" separated elements followed by the time</param>
        /// <returns>a formated date with "." separated elements in reversed order</returns>
        private string FormatDateValue(string date)
        {
            // Needs at least a date part and a time part separated by spaces, and the date part
            // must split into exactly three "/" pieces. Anything else is returned unchanged.
            // "A/B/C T" becomes "C.B.A T", and "A/B/C T P" becomes "C.B.A T P". With four or more
            // space-separated parts, everything after the second is dropped.
            string[] dateDateTime = date.Split(' ');
            if (dateDateTime != null && dateDateTime.Length >= 2)
            {
                string[] dateElements = dateDateTime[0].Split('/');
                if (dateElements != null && dateElements.Length == 3)
                {
                    date = dateElements[2] + '.' + dateElements[1] + '.' + dateElements[0] + ' ' + dateDateTime[1];
                    if (dateDateTime.Length == 3)
                    {
                        date = date + ' ' + dateDateTime[2];
                    }
                }
            }
            return date;
        }
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

        }
    }
}
