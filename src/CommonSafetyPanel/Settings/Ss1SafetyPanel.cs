/*
 * A WinForms settings panel that lists the SS1 parameter controls and shows an illustration picked
 * from the SC36 value. BuildLayout reads the image folder from the presenter and then runs the
 * base layout. Each value the presenter sends arrives through SetControlValue, which moves it onto
 * the UI thread, applies it through the base class, and redraws the illustration when SC36
 * changes. Once the layout is built, every value sent this way also asks the presenter for a
 * mandatory-parameter check. OnHandleCreated redraws the illustration as well, so a type chosen
 * before the handle existed is still shown.
 */
using CommonDtmControls.CustomControls;
using CommonDtmPanels.Common;
using CommonDtmShared.Common;
using CommonSafetyPanel.Common;
using static GUILibraryInterfaces.Common.PropertyModel;
using GUILibraryInterfaces.UIPresenter;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace CommonSafetyPanel.Settings
{
    /// <summary>
    /// Settings panel for the SS1 function; its illustration follows SS1Configured, and value
    /// changes after layout trigger a mandatory-parameter check.
    /// </summary>
    public class Ss1SafetyPanel : CommonBaseSafetyPanel
    {
        #region [..........Variable Declaration..........]

        private string panelContext;
        private bool initialLoad;
        /// <summary>
        /// Supplies Ss1MandatoryParamList, the parameter names that MandatoryValuesSet compares
        /// against each control's LinkedParameterName.
        /// </summary>
        private CommonPanelData commonPanelData = new CommonPanelData();

        /// <summary>
        /// Null until BuildLayout reads it from the presenter, and stays null if the presenter or
        /// its answer is null. SetSS1TypeBasedControls leaves the image alone while it is null.
        /// </summary>
        public string GlobalImagePath { get; set; }

        public Ss1SafetyPanel()
        {
            InitializeComponent();
            // Stays true until BuildLayout finishes, so values pushed while the layout is built do
            // not trigger the mandatory check.
            initialLoad = true;
        }

        /// <summary>
        /// Null until an SC36 value is applied, so the illustration falls to the switch's default
        /// case until then.
        /// </summary>
        public string SS1Configured
        {
            get;
            private set;
        }

        #endregion [..........Variable Declaration..........]

        #region [..........View Call back functions..........]

        public override void BuildLayout(string context)
        {
            this.panelContext = context;
            // Read before base.BuildLayout, so values applied during the base build can already
            // load the matching image.
            GlobalImagePath = ((HMIPresenter)hmiPresenter)?.GetInfo("GetGlobalPathFromResource")?.ToString();
            base.BuildLayout(context);
            // Cleared only after base.BuildLayout, so values set during the base build are still
            // treated as initial load.
            initialLoad = false;
        }

        /// <summary>
        /// This is a list name passed to the presenter, not the parameters themselves.
        /// </summary>
        private string parameterList = "SS1SectionParamList";


        /// <summary>
        /// Method sets the control value.
        /// </summary>
        /// <param name="controlInfo">Item contains the details of the control</param>
        public override void SetControlValue(SketchviewControlInfo controlInfo)
        {
            // A null item is dropped entirely and does not trigger a mandatory check either.
            if (controlInfo is null)
                return;
            // Re-posts this call to the UI thread; the return stops a second, cross-thread pass.
            if (InvokeRequired)
            {
                // BeginInvoke queues the call and returns at once, so the value is applied after
                // this caller has moved on.
                BeginInvoke(setControlValueDelegate, new object[] { controlInfo });
                return;
            }
            // The base runs first, so the SS1 type check below compares against the control's
            // value after base processing.
            base.SetControlValue(controlInfo);
            // Use to set the SS1 TYPE Value
            if (String.Equals(controlInfo.Id, SC36SketchViewUserControl.Name)
                && !string.IsNullOrEmpty(SC36SketchViewUserControl.Value.ToString())
                && controlInfo.Value.Equals(SC36SketchViewUserControl.Value))
            {
                // "0" selects the external-request image and "1" the internal-request image; any
                // other value uses the external one.
                SS1Configured = GetEnumValueOfAttribute(controlInfo.ParameterCode);
                // Runs on the UI thread, so the image updates in the same pass as the value.
                SetSS1TypeBasedControls();
            }
            // Skipped while the layout is being built, so loading stored values does not request a
            // check.
            if (!initialLoad)
            {
                CheckForMandatoryParams();
            }
        }

        #endregion [..........View Call back functions..........]

        #region [..........Private Methods..........]

        /// <summary>
        /// The following function is to check whether or not the mandaotry data has been 
        /// filled up
        /// </summary>
        private void CheckForMandatoryParams()
        {
            // Only the list name is sent, and nothing is sent while hmiPresenter is null.
            hmiPresenter?.SendSetInfoRequest("SafetyCheckMandatory", this.parameterList);
        }

        /// <summary>
        /// Read value for MandatoryValuesSet
        /// </summary>
        private bool MandatoryValuesSet
        {
            get
            {
                // True unless a visible control from the SS1 mandatory list reports
                // MandatoryValue; a modified state from the presenter also makes it true.
                var checkMandatory = true;
                bool doNotShowWarning = false;
                // Scans the controls that InitializeComponent placed in flowLayoutPanel1, in the
                // order they were added.
                foreach (var item in flowLayoutPanel1.Controls)
                {
                    if (item != null && item is SketchviewUserControl)
                    {
                        var sketchControl = item as SketchviewUserControl;
                        // A hidden control is skipped even when it flags MandatoryValue. For
                        // example, a hidden SC30 is ignored, while a visible listed SC31 with
                        // MandatoryValue set ends the scan with false.
                        if (this.commonPanelData.Ss1MandatoryParamList.Contains(sketchControl.LinkedParameterName) && sketchControl.ControlVisible && sketchControl.MandatoryValue)
                        {
                            checkMandatory = false;
                            break;
                        }
                    }
                }

                // MODIFIED state
                doNotShowWarning = (bool)((HMIPresenter)hmiPresenter)?.GetInfo("IsParameterModified");
                return (checkMandatory || doNotShowWarning);

            }
        }

        /// <summary>
        /// Override method when handle created
        /// </summary>
        /// <param name="e">event args</param>
        protected override void OnHandleCreated(EventArgs e)
        {
            // The base runs first so that IsHandleCreated is already true when the image is set.
            base.OnHandleCreated(e);
            //Set the default image for the SS1 panel
            SetSS1TypeBasedControls();
        }
        /// <summary>
        /// Sets the panel image based on the SS1 configuration
        /// </summary>
        private void SetSS1TypeBasedControls()
        {
            // Before the handle exists the image is not touched; OnHandleCreated calls this again,
            // so a type set earlier still shows. Nor before BuildLayout has read the image folder.
            if (IsHandleCreated && GlobalImagePath != null)
            {
                // Cleared first so that a missing image file leaves the box empty rather than
                // showing the previous type's picture.
                SS1MainPanel.Image = null;
                string bitmapPath;
                // A null or unrecognised SS1Configured takes the default case.
                switch (SS1Configured)
                {
                    case "0": // External Request
                        bitmapPath = Path.Combine(GlobalImagePath, "SM_SS1Standard_ExternalRequest_DTM.png");
                        break;
                    case "1": // Internal Request
                        bitmapPath = Path.Combine(GlobalImagePath, "SM_SS1Standard_InternalRequest_DTM.png");
                        break;
                    default:
                        bitmapPath = Path.Combine(GlobalImagePath, "SM_SS1Standard_ExternalRequest_DTM.png");
                        break;
                }

                // Checking for the file first keeps a missing image from throwing in the Bitmap
                // constructor.
                if (File.Exists(bitmapPath))
                {
                    SS1MainPanel.Image = new Bitmap(bitmapPath);
                }
            }
        }
        #endregion [..........Private Methods..........]

        #region [..........Component Designer generated code..........]

        /// <summary>
        /// Disposed in Dispose only when it is not null.
        /// </summary>
        private IContainer components = null;
        private Label label34;
        private CustomCollapseGroupContainer customCollapseGroupContainer1;
        private FlowLayoutPanel flowLayoutPanel1;
        private SketchviewUserControl SC36SketchViewUserControl;
        private SketchviewUserControl SC30SketchViewUserControl;
        private SketchviewUserControl SC31SketchViewUserControl;
        private SketchviewUserControl SC32SketchViewUserControl;
        private SketchviewUserControl SC33SketchViewUserControl;
        private SketchviewUserControl SC34SketchViewUserControl;
        private SketchviewUserControl SC35SketchViewUserControl;
        /// <summary>
        /// Protected, unlike the other SketchviewUserControl fields, so subclasses can reach SC45.
        /// </summary>
        protected SketchviewUserControl SC45SketchViewUserControl;
        /// <summary>
        /// The designer gives it the embedded external-request picture, which stays visible until
        /// SetSS1TypeBasedControls first runs with a known image folder.
        /// </summary>
        private PictureBox SS1MainPanel;
        private BackgroundWorker backgroundWorker1;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The order of the flowLayoutPanel1.Controls.Add calls sets both the on-screen order and
        /// the order MandatoryValuesSet scans, with SC36 first. Layout is suspended while the
        /// controls are built and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Ss1SafetyPanel));
            this.label34 = new Label();
            this.SS1MainPanel = new PictureBox();
            this.backgroundWorker1 = new BackgroundWorker();
            this.customCollapseGroupContainer1 = new CustomCollapseGroupContainer();
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.SC36SketchViewUserControl = new SketchviewUserControl();
            this.SC30SketchViewUserControl = new SketchviewUserControl();
            this.SC31SketchViewUserControl = new SketchviewUserControl();
            this.SC32SketchViewUserControl = new SketchviewUserControl();
            this.SC33SketchViewUserControl = new SketchviewUserControl();
            this.SC34SketchViewUserControl = new SketchviewUserControl();
            this.SC35SketchViewUserControl = new SketchviewUserControl();
            this.SC45SketchViewUserControl = new SketchviewUserControl();
            ((ISupportInitialize)(this.SS1MainPanel)).BeginInit();
            this.customCollapseGroupContainer1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label34
            // 
            resources.ApplyResources(this.label34, "label34");
            this.label34.ForeColor = Color.FromArgb(51, 51, 51);
            this.label34.Name = "label34";
            // 
            // SS1MainPanel
            // 
            resources.ApplyResources(this.SS1MainPanel, "SS1MainPanel");
            this.SS1MainPanel.Image = global::CommonSafetyPanel.Properties.Resources.SM_SS1Standard_ExternalRequest_DTM;
            this.SS1MainPanel.Name = "SS1MainPanel";
            this.SS1MainPanel.TabStop = false;
            // 
            // customCollapseGroupContainer1
            // 
            this.customCollapseGroupContainer1.BorderStyle = BorderStyle.FixedSingle;
            this.customCollapseGroupContainer1.Collapse = false;
            this.customCollapseGroupContainer1.Controls.Add(this.flowLayoutPanel1);
            this.customCollapseGroupContainer1.LabelText = "Safety Function SS1 Settings";
            this.customCollapseGroupContainer1.LabelTextBackColor = Color.FromArgb(50, 173, 60);
            this.customCollapseGroupContainer1.LabelTextForeColor = Color.White;
            resources.ApplyResources(this.customCollapseGroupContainer1, "customCollapseGroupContainer1");
            this.customCollapseGroupContainer1.Name = "customCollapseGroupContainer1";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.SC36SketchViewUserControl);
            this.flowLayoutPanel1.Controls.Add(this.SC30SketchViewUserControl);
            this.flowLayoutPanel1.Controls.Add(this.SC31SketchViewUserControl);
            this.flowLayoutPanel1.Controls.Add(this.SC32SketchViewUserControl);
            this.flowLayoutPanel1.Controls.Add(this.SC33SketchViewUserControl);
            this.flowLayoutPanel1.Controls.Add(this.SC34SketchViewUserControl);
            this.flowLayoutPanel1.Controls.Add(this.SC35SketchViewUserControl);
            this.flowLayoutPanel1.Controls.Add(this.SC45SketchViewUserControl);
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // SC36SketchViewUserControl
            // 
            this.SC36SketchViewUserControl.BackColor = Color.White;
            this.SC36SketchViewUserControl.ControlVisible = true;
            this.SC36SketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("SC36SketchViewUserControl.EnumItems")));
            this.SC36SketchViewUserControl.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.SC36SketchViewUserControl, "SC36SketchViewUserControl");
            this.SC36SketchViewUserControl.GroupName = null;
            this.SC36SketchViewUserControl.HideLongLabel = true;
            this.SC36SketchViewUserControl.HideModifySymbol = false;
            this.SC36SketchViewUserControl.InfoToolTipText = resources.GetString("SC36SketchViewUserControl.InfoToolTipText");
            this.SC36SketchViewUserControl.IsAcceptDiscard = false;
            this.SC36SketchViewUserControl.IsMandatoryField = false;
            this.SC36SketchViewUserControl.LabelNameOrientation = RightToLeft.No;
            this.SC36SketchViewUserControl.LabelText = "SC36 : SS1 ramp down";
            this.SC36SketchViewUserControl.LabelWidth = 250F;
            this.SC36SketchViewUserControl.LinkedParameterName = "SC36";
            this.SC36SketchViewUserControl.MaxValue = "";
            this.SC36SketchViewUserControl.MinValue = "";
            this.SC36SketchViewUserControl.ModifiedFs = true;
            this.SC36SketchViewUserControl.Name = "SC36SketchViewUserControl";
            this.SC36SketchViewUserControl.RadioNOTEXT = "";
            this.SC36SketchViewUserControl.RadioYESTEXT = "";
            this.SC36SketchViewUserControl.ShowInfoIcon = true;
            this.SC36SketchViewUserControl.SketchviewUserControlType = SketchviewUserControlType.Normal;
            this.SC36SketchViewUserControl.ToolTipDelay = 5000;
            this.SC36SketchViewUserControl.Value = "";
            this.SC36SketchViewUserControl.ValueControlEnabled = true;
            this.SC36SketchViewUserControl.ValueControlTextAlignment = HorizontalAlignment.Right;
            this.SC36SketchViewUserControl.ValueControlType = ValueControlType.ComboBox;
            this.SC36SketchViewUserControl.ValueControlWidth = 175F;
            this.SC36SketchViewUserControl.WTooltipText = "";
            // 
            // SC30SketchViewUserControl
            // 
            this.SC30SketchViewUserControl.BackColor = Color.White;
            this.SC30SketchViewUserControl.ControlVisible = true;
            this.SC30SketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("SC30SketchViewUserControl.EnumItems")));
            this.SC30SketchViewUserControl.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.SC30SketchViewUserControl, "SC30SketchViewUserControl");
            this.SC30SketchViewUserControl.GroupName = null;
            this.SC30SketchViewUserControl.HideLongLabel = true;
            this.SC30SketchViewUserControl.HideModifySymbol = false;
            this.SC30SketchViewUserControl.InfoToolTipText = "Set the deceleration command ramp used when the motor frequency is higher than [SS1 Standstill Level] SC33. \r\n(Only if [SS1 Ramp Down] SC36 set to Auto Request)\r\n";
            this.SC30SketchViewUserControl.IsAcceptDiscard = false;
            this.SC30SketchViewUserControl.IsMandatoryField = false;
            this.SC30SketchViewUserControl.LabelNameOrientation = RightToLeft.No;
            this.SC30SketchViewUserControl.LabelText = "SC30 : SS1 commanded ramp";
            this.SC30SketchViewUserControl.LabelWidth = 250F;
            this.SC30SketchViewUserControl.LinkedParameterName = "SC30";
            this.SC30SketchViewUserControl.MaxValue = null;
            this.SC30SketchViewUserControl.MinValue = null;
            this.SC30SketchViewUserControl.ModifiedFs = true;
            this.SC30SketchViewUserControl.Name = "SC30SketchViewUserControl";
            this.SC30SketchViewUserControl.RadioNOTEXT = "";
            this.SC30SketchViewUserControl.RadioYESTEXT = "";
            this.SC30SketchViewUserControl.ShowInfoIcon = true;
            this.SC30SketchViewUserControl.SketchviewUserControlType = SketchviewUserControlType.Normal;
            this.SC30SketchViewUserControl.ToolTipDelay = 5000;
            this.SC30SketchViewUserControl.Value = "";
            this.SC30SketchViewUserControl.ValueControlEnabled = true;
            this.SC30SketchViewUserControl.ValueControlTextAlignment = HorizontalAlignment.Right;
            this.SC30SketchViewUserControl.ValueControlType = ValueControlType.TextBox;
            this.SC30SketchViewUserControl.ValueControlWidth = 175F;
            this.SC30SketchViewUserControl.WTooltipText = "";
            // 
            // SC31SketchViewUserControl
            // 
            this.SC31SketchViewUserControl.BackColor = Color.White;
            this.SC31SketchViewUserControl.ControlVisible = true;
            this.SC31SketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("SC31SketchViewUserControl.EnumItems")));
            this.SC31SketchViewUserControl.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.SC31SketchViewUserControl, "SC31SketchViewUserControl");
            this.SC31SketchViewUserControl.GroupName = null;
            this.SC31SketchViewUserControl.HideLongLabel = true;
            this.SC31SketchViewUserControl.HideModifySymbol = false;
            this.SC31SketchViewUserControl.InfoToolTipText = "Set the deceleration monitoring ramp used when the motor frequency is higher than [SS1 Standstill Level] SC33.";
            this.SC31SketchViewUserControl.IsAcceptDiscard = false;
            this.SC31SketchViewUserControl.IsMandatoryField = false;
            this.SC31SketchViewUserControl.LabelNameOrientation = RightToLeft.No;
            this.SC31SketchViewUserControl.LabelText = "SC31 : SS1 monitored ramp";
            this.SC31SketchViewUserControl.LabelWidth = 250F;
            this.SC31SketchViewUserControl.LinkedParameterName = "SC31";
            this.SC31SketchViewUserControl.MaxValue = null;
            this.SC31SketchViewUserControl.MinValue = null;
            this.SC31SketchViewUserControl.ModifiedFs = true;
            this.SC31SketchViewUserControl.Name = "SC31SketchViewUserControl";
            this.SC31SketchViewUserControl.RadioNOTEXT = "";
            this.SC31SketchViewUserControl.RadioYESTEXT = "";
            this.SC31SketchViewUserControl.ShowInfoIcon = true;
            this.SC31SketchViewUserControl.SketchviewUserControlType = SketchviewUserControlType.Normal;
            this.SC31SketchViewUserControl.ToolTipDelay = 5000;
            this.SC31SketchViewUserControl.Value = "";
            this.SC31SketchViewUserControl.ValueControlEnabled = true;
            this.SC31SketchViewUserControl.ValueControlTextAlignment = HorizontalAlignment.Right;
            this.SC31SketchViewUserControl.ValueControlType = ValueControlType.TextBox;
            this.SC31SketchViewUserControl.ValueControlWidth = 175F;
            this.SC31SketchViewUserControl.WTooltipText = "";
            // 
            // SC32SketchViewUserControl
            // 
            this.SC32SketchViewUserControl.BackColor = Color.White;
            this.SC32SketchViewUserControl.ControlVisible = true;
            this.SC32SketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("SC32SketchViewUserControl.EnumItems")));
            this.SC32SketchViewUserControl.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.SC32SketchViewUserControl, "SC32SketchViewUserControl");
            this.SC32SketchViewUserControl.GroupName = null;
            this.SC32SketchViewUserControl.HideLongLabel = true;
            this.SC32SketchViewUserControl.HideModifySymbol = false;
            this.SC32SketchViewUserControl.InfoToolTipText = "Set the offset for SS1 monitored ramp.";
            this.SC32SketchViewUserControl.IsAcceptDiscard = false;
            this.SC32SketchViewUserControl.IsMandatoryField = false;
            this.SC32SketchViewUserControl.LabelNameOrientation = RightToLeft.No;
            this.SC32SketchViewUserControl.LabelText = "SC32 : SS1 trip threshold";
            this.SC32SketchViewUserControl.LabelWidth = 250F;
            this.SC32SketchViewUserControl.LinkedParameterName = "SC32";
            this.SC32SketchViewUserControl.MaxValue = null;
            this.SC32SketchViewUserControl.MinValue = null;
            this.SC32SketchViewUserControl.ModifiedFs = true;
            this.SC32SketchViewUserControl.Name = "SC32SketchViewUserControl";
            this.SC32SketchViewUserControl.RadioNOTEXT = "";
            this.SC32SketchViewUserControl.RadioYESTEXT = "";
            this.SC32SketchViewUserControl.ShowInfoIcon = true;
            this.SC32SketchViewUserControl.SketchviewUserControlType = SketchviewUserControlType.Normal;
            this.SC32SketchViewUserControl.ToolTipDelay = 5000;
            this.SC32SketchViewUserControl.Value = "";
            this.SC32SketchViewUserControl.ValueControlEnabled = true;
            this.SC32SketchViewUserControl.ValueControlTextAlignment = HorizontalAlignment.Right;
            this.SC32SketchViewUserControl.ValueControlType = ValueControlType.TextBox;
            this.SC32SketchViewUserControl.ValueControlWidth = 175F;
            this.SC32SketchViewUserControl.WTooltipText = "";
            // 
            // SC33SketchViewUserControl
            // 
            this.SC33SketchViewUserControl.BackColor = Color.White;
            this.SC33SketchViewUserControl.ControlVisible = true;
            this.SC33SketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("SC33SketchViewUserControl.EnumItems")));
            this.SC33SketchViewUserControl.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.SC33SketchViewUserControl, "SC33SketchViewUserControl");
            this.SC33SketchViewUserControl.GroupName = null;
            this.SC33SketchViewUserControl.HideLongLabel = true;
            this.SC33SketchViewUserControl.HideModifySymbol = false;
            this.SC33SketchViewUserControl.InfoToolTipText = "Set the limit of the motor frequency monitoring and the start of the safety function STO.";
            this.SC33SketchViewUserControl.IsAcceptDiscard = false;
            this.SC33SketchViewUserControl.IsMandatoryField = false;
            this.SC33SketchViewUserControl.LabelNameOrientation = RightToLeft.No;
            this.SC33SketchViewUserControl.LabelText = "SC33 : SS1 Standstill level";
            this.SC33SketchViewUserControl.LabelWidth = 250F;
            this.SC33SketchViewUserControl.LinkedParameterName = "SC33";
            this.SC33SketchViewUserControl.MaxValue = null;
            this.SC33SketchViewUserControl.MinValue = null;
            this.SC33SketchViewUserControl.ModifiedFs = true;
            this.SC33SketchViewUserControl.Name = "SC33SketchViewUserControl";
            this.SC33SketchViewUserControl.RadioNOTEXT = "";
            this.SC33SketchViewUserControl.RadioYESTEXT = "";
            this.SC33SketchViewUserControl.ShowInfoIcon = true;
            this.SC33SketchViewUserControl.SketchviewUserControlType = SketchviewUserControlType.Normal;
            this.SC33SketchViewUserControl.ToolTipDelay = 5000;
            this.SC33SketchViewUserControl.Value = "";
            this.SC33SketchViewUserControl.ValueControlEnabled = true;
            this.SC33SketchViewUserControl.ValueControlTextAlignment = HorizontalAlignment.Right;
            this.SC33SketchViewUserControl.ValueControlType = ValueControlType.TextBox;
            this.SC33SketchViewUserControl.ValueControlWidth = 175F;
            this.SC33SketchViewUserControl.WTooltipText = "";
            // 
            // SC34SketchViewUserControl
            // 
            this.SC34SketchViewUserControl.BackColor = Color.White;
            this.SC34SketchViewUserControl.ControlVisible = true;
            this.SC34SketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("SC34SketchViewUserControl.EnumItems")));
            this.SC34SketchViewUserControl.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.SC34SketchViewUserControl, "SC34SketchViewUserControl");
            this.SC34SketchViewUserControl.GroupName = null;
            this.SC34SketchViewUserControl.HideLongLabel = true;
            this.SC34SketchViewUserControl.HideModifySymbol = false;
            this.SC34SketchViewUserControl.InfoToolTipText = "\"Set the delay at SS1 activation before starting the ramp monitoring. During this delay, the maximum motor frequency is stored \nfor the monitoring ramp.\"";
            this.SC34SketchViewUserControl.IsAcceptDiscard = false;
            this.SC34SketchViewUserControl.IsMandatoryField = false;
            this.SC34SketchViewUserControl.LabelNameOrientation = RightToLeft.No;
            this.SC34SketchViewUserControl.LabelText = "SC34 : SS1 delay";
            this.SC34SketchViewUserControl.LabelWidth = 250F;
            this.SC34SketchViewUserControl.LinkedParameterName = "SC34";
            this.SC34SketchViewUserControl.MaxValue = null;
            this.SC34SketchViewUserControl.MinValue = null;
            this.SC34SketchViewUserControl.ModifiedFs = true;
            this.SC34SketchViewUserControl.Name = "SC34SketchViewUserControl";
            this.SC34SketchViewUserControl.RadioNOTEXT = "";
            this.SC34SketchViewUserControl.RadioYESTEXT = "";
            this.SC34SketchViewUserControl.ShowInfoIcon = true;
            this.SC34SketchViewUserControl.SketchviewUserControlType = SketchviewUserControlType.Normal;
            this.SC34SketchViewUserControl.ToolTipDelay = 5000;
            this.SC34SketchViewUserControl.Value = "";
            this.SC34SketchViewUserControl.ValueControlEnabled = true;
            this.SC34SketchViewUserControl.ValueControlTextAlignment = HorizontalAlignment.Right;
            this.SC34SketchViewUserControl.ValueControlType = ValueControlType.TextBox;
            this.SC34SketchViewUserControl.ValueControlWidth = 175F;
            this.SC34SketchViewUserControl.WTooltipText = "";
            // 
            // SC35SketchViewUserControl
            // 
            this.SC35SketchViewUserControl.BackColor = Color.White;
            this.SC35SketchViewUserControl.ControlVisible = true;
            this.SC35SketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("SC35SketchViewUserControl.EnumItems")));
            this.SC35SketchViewUserControl.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.SC35SketchViewUserControl, "SC35SketchViewUserControl");
            this.SC35SketchViewUserControl.GroupName = null;
            this.SC35SketchViewUserControl.HideLongLabel = true;
            this.SC35SketchViewUserControl.HideModifySymbol = false;
            this.SC35SketchViewUserControl.InfoToolTipText = "Set the response to a ramp limit violation.";
            this.SC35SketchViewUserControl.IsAcceptDiscard = false;
            this.SC35SketchViewUserControl.IsMandatoryField = false;
            this.SC35SketchViewUserControl.LabelNameOrientation = RightToLeft.No;
            this.SC35SketchViewUserControl.LabelText = "SC35 : SS1 ramp violation restriction";
            this.SC35SketchViewUserControl.LabelWidth = 250F;
            this.SC35SketchViewUserControl.LinkedParameterName = "SC35";
            this.SC35SketchViewUserControl.MaxValue = "";
            this.SC35SketchViewUserControl.MinValue = "";
            this.SC35SketchViewUserControl.ModifiedFs = true;
            this.SC35SketchViewUserControl.Name = "SC35SketchViewUserControl";
            this.SC35SketchViewUserControl.RadioNOTEXT = "";
            this.SC35SketchViewUserControl.RadioYESTEXT = "";
            this.SC35SketchViewUserControl.ShowInfoIcon = true;
            this.SC35SketchViewUserControl.SketchviewUserControlType = SketchviewUserControlType.Normal;
            this.SC35SketchViewUserControl.ToolTipDelay = 5000;
            this.SC35SketchViewUserControl.Value = "";
            this.SC35SketchViewUserControl.ValueControlEnabled = true;
            this.SC35SketchViewUserControl.ValueControlTextAlignment = HorizontalAlignment.Right;
            this.SC35SketchViewUserControl.ValueControlType = ValueControlType.ComboBox;
            this.SC35SketchViewUserControl.ValueControlWidth = 175F;
            this.SC35SketchViewUserControl.WTooltipText = "";
            // 
            // SC45SketchViewUserControl
            // 
            this.SC45SketchViewUserControl.BackColor = Color.White;
            this.SC45SketchViewUserControl.ControlVisible = true;
            this.SC45SketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("SC45SketchViewUserControl.EnumItems")));
            this.SC45SketchViewUserControl.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.SC45SketchViewUserControl, "SC45SketchViewUserControl");
            this.SC45SketchViewUserControl.GroupName = null;
            this.SC45SketchViewUserControl.HideLongLabel = true;
            this.SC45SketchViewUserControl.HideModifySymbol = false;
            this.SC45SketchViewUserControl.InfoToolTipText = "\"Set the tolerance value for safety function SOS. \n(When the safety function SOS is activated the standstill position of the motor is monitored to be within the specified SOS tolerance value.)\"";
            this.SC45SketchViewUserControl.IsAcceptDiscard = false;
            this.SC45SketchViewUserControl.IsMandatoryField = false;
            this.SC45SketchViewUserControl.LabelNameOrientation = RightToLeft.No;
            this.SC45SketchViewUserControl.LabelText = "SC45 : SOS position tolerance";
            this.SC45SketchViewUserControl.LabelWidth = 250F;
            this.SC45SketchViewUserControl.LinkedParameterName = "SC45";
            this.SC45SketchViewUserControl.MaxValue = null;
            this.SC45SketchViewUserControl.MinValue = null;
            this.SC45SketchViewUserControl.ModifiedFs = true;
            this.SC45SketchViewUserControl.Name = "SC45SketchViewUserControl";
            this.SC45SketchViewUserControl.RadioNOTEXT = "";
            this.SC45SketchViewUserControl.RadioYESTEXT = "";
            this.SC45SketchViewUserControl.ShowInfoIcon = true;
            this.SC45SketchViewUserControl.SketchviewUserControlType = SketchviewUserControlType.Normal;
            this.SC45SketchViewUserControl.ToolTipDelay = 5000;
            this.SC45SketchViewUserControl.Value = "";
            this.SC45SketchViewUserControl.ValueControlEnabled = true;
            this.SC45SketchViewUserControl.ValueControlTextAlignment = HorizontalAlignment.Right;
            this.SC45SketchViewUserControl.ValueControlType = ValueControlType.TextBox;
            this.SC45SketchViewUserControl.ValueControlWidth = 175F;
            this.SC45SketchViewUserControl.WTooltipText = "";
            // 
            // Ss1SafetyPanel
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.SS1MainPanel);
            this.Controls.Add(this.customCollapseGroupContainer1);
            this.Controls.Add(this.label34);
            this.Name = "Ss1SafetyPanel";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = OperationValue.None;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = OperationValue.None;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = OperationValue.None;
            ((ISupportInitialize)(this.SS1MainPanel)).EndInit();
            this.customCollapseGroupContainer1.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion [..........Component Designer generated code..........]
    }
}
