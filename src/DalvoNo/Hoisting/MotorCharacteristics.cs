/*
 * Shows a motor-rating page in a wizard: labelled value controls for seven linked drive
 * parameters, an encoder group and an autotune button. The constructor builds every child control.
 * BuildLayout then binds parameter names and handlers once per layout lifetime and refreshes
 * values on every call, while _layoutBuilt tracks that lifetime and DestroyLayout or Unload reset
 * it. Values reach the page through SetControlValue, which moves to the UI thread and keeps the
 * autotune flag for itself. Clicking autotune disables the button and sends a request, and only a
 * later enabled flag turns it back on.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CommonDtmPanels.Common;
using CommonDtmShared.Common;
using DalvoNo.Properties;
using HMIDeviceLibrary.Wizard;

namespace DalvoNo.Hoisting
{
    /// <summary>
    /// Panel for one wizard page; binding, value population, the wizard page list and hmiPresenter
    /// all come from SketchViewCommonPanel.
    /// </summary>
    public class MotorCharacteristics : SketchViewCommonPanel
    {
        #region Members

        /// <summary>
        /// Key under which the first wizard page stores whether closed-loop control is active.
        /// </summary>
        private const string ClosedLoopActive = "ClosedLoopActive";
        /// <summary>
        /// Becomes true only at the end of the first BuildLayout, after base.BuildLayout has run;
        /// while it stays true, later builds skip binding and the base layout.
        /// </summary>
        private bool _layoutBuilt;
        private IContainer components;

        private GroupBox grp23WireControl;
        private SketchviewUserControl ithSketchViewUserControl;
        private SketchviewUserControl nspSketchViewUserControl;
        private SketchviewUserControl ncrSketchViewUserControl;
        private SketchviewUserControl frsSketchViewUserControl;
        private SketchviewUserControl nprSketchViewUserControl;
        private SketchviewUserControl bfrSketchViewUserControl;
        private PictureBox pictureBox1;
        private PictureBox pictureBox2;
        private Label label4;
        private GroupBox groupBox1;
        private Label label1;
        private SketchviewUserControl enuSketchviewUserControl;
        private GroupBox groupBox2;
        private Button btnAutotune;
        private Label label3;
        private Label label2;
        private FlowLayoutPanel flowLayoutPanel1;
        private Label lblAutotune;

        #endregion

        #region Constructor

        /// <summary>
        ///     Constructor for the Motor Characteristics panel.
        /// </summary>
        public MotorCharacteristics()
        {
            // All child controls, their LinkedParameterName values and the autotune Click handler
            // exist only after this call, so it must run before BuildLayout walks Controls.
            InitializeComponent();
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Builds the layout and initializes controls
        /// </summary>
        /// <param name="context">DTM context</param>
        public override void BuildLayout(string context)
        {
            // Linked names and event handlers are bound only on the first build, so handlers are
            // not attached twice. DestroyLayout and Unload clear the flag so the next build binds
            // again.
            if (!_layoutBuilt)
            {
                // Walks the control tree created in InitializeComponent, whose controls carry the
                // names ITH, NSP, NCR, FRS, NPR, BFR and ENU.
                BindLinkedParameterNames(Controls);
                BindEventHanders(Controls);
            }

            // Control values are refreshed on every build, including rebuilds where the binding
            // above is skipped.
            PopulateSketchViewControlsList(Controls);
            // Every build starts with autotune disabled until the drive reports otherwise through
            // SetControlValue.
            btnAutotune.Enabled = false;
            // The base layout and the tooltip flag run once per layout lifetime, after this
            // build's values have been requested. Setting the flag last keeps the whole first
            // build, including the binding at the top, inside one call.
            if (!_layoutBuilt)
            {
                base.BuildLayout(context);
                isTooltipNeeded = true;
                _layoutBuilt = true;
            }
        }
        
        /// <summary>
        ///     Resets the Layout Built flag on going back to dashboard
        /// </summary>
        public override void DestroyLayout()
        {
            // With the flag cleared, the next BuildLayout binds names and handlers again and
            // reruns the base layout.
            _layoutBuilt = false;
            base.DestroyLayout();
        }

        /// <summary>
        ///     Resets the Boolean on re-starting the client
        /// </summary>
        public override void Unload()
        {
            _layoutBuilt = false;
            base.Unload();
        }

        /// <summary>
        /// This method gets called from PopulateSketchViewControlsList method for setting the value
        /// of different controls on the panel
        /// </summary>
        /// <param name="controlInfo">SketchviewControlInfo object containing the value for setting the control</param>
        public override void SetControlValue(SketchviewControlInfo controlInfo)
        {
            if (InvokeRequired)
            {
                // SetControlValue can be called off the UI thread, so the call is re-posted to the
                // UI thread and this pass stops there.
                BeginInvoke((MethodInvoker)delegate { SetControlValue(controlInfo); });
                return;
            }
            // A null controlInfo or a null Value is dropped here, so neither the button nor the
            // base handler sees it.
            if (controlInfo != null && controlInfo.Value != null)
            {
                // The "SetAutotuneEnabled" value is a drive-side flag, not a bound parameter. The
                // button's enabled state and its icon are set together so they always match; any
                // other id or a non-bool value goes to the base handler.
                if (string.Equals(controlInfo.Id, "SetAutotuneEnabled") && controlInfo.Value is bool)
                {
                    btnAutotune.Enabled = (bool)controlInfo.Value;
                    // For example, a boxed true gives an enabled button with Autotune_Icon, and
                    // false gives a disabled button with Autotune_Disabled.
                    btnAutotune.BackgroundImage = btnAutotune.Enabled ? Resources.Autotune_Icon : Resources.Autotune_Disabled;
                }
                else
                    base.SetControlValue(controlInfo);
            }
        }
        #endregion

        #region Public and protected methods

        /// <summary>
        ///     Setcontext method for the HMI
        /// </summary>
        /// <param name="context">String containing the HMI context</param>
        public override void OnSetContext(string context)
        {
            // Title, description and image are set after the base call, so these values replace
            // anything the base sets.
            base.OnSetContext(context);
            Title = Resources.HoistingSettings_Header;
            Description = Resources.MotorCharacteristicsPanelDesc;
            Image = Resources.Hoisting_Enabled;
        }
        /// <summary>
        ///     OnSetActive methods for widget
        /// </summary>
        /// <param name="e">Cancel Event Arguments</param>
        public override void OnSetActive(CancelEventArgs e)
        {
            base.OnSetActive(e);
            // Focus goes to a label so that no value control or the autotune button is focused
            // when the page opens.
            lblAutotune.Select();
            // The closed-loop flag is read from the first wizard page. If that page is not a
            // SketchViewCommonPanel, or the value is missing or not a bool, the encoder group
            // keeps its current visibility.
            var advancedSetting = BaseWizard.Pages[0] as SketchViewCommonPanel;
            if (advancedSetting != null)
            {
                object visibilityObj = advancedSetting.GetCustomValue(ClosedLoopActive);
                var value = visibilityObj as bool?;
                // The as bool? cast yields null for any non-bool object. A boxed true shows the
                // encoder group, a boxed false hides it, and a string such as "true" leaves it
                // unchanged.
                if (visibilityObj != null && value != null)
                    groupBox1.Visible = (bool)value;
            }
        }
        #endregion

        #region Event Handler

        /// <summary>
        /// Wired to btnAutotune.Click in InitializeComponent; it can only fire while
        /// SetControlValue has left the button enabled.
        /// </summary>
        private void OnAutotuneClick(object sender, EventArgs e)
        {
            // The button is disabled before the request so a second click cannot send another
            // "ExecuteAutotune". It is enabled again only when a later "SetAutotuneEnabled" value
            // of true arrives.
            btnAutotune.Enabled = false;
            // Nothing here re-enables the button if the request fails; only a later
            // SetAutotuneEnabled value of true does.
            hmiPresenter.SendGetInfoRequest("ExecuteAutotune");
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used from the Motor Characteristics panel
        /// </summary>
        /// <param name="disposing">A disposable event handler object</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on the explicit disposing path; base.Dispose then still
            // runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initializes the components for the Motor Characteritics panel
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(MotorCharacteristics));
            this.grp23WireControl = new System.Windows.Forms.GroupBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.label4 = new System.Windows.Forms.Label();
            this.ithSketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.nspSketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.ncrSketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.frsSketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.nprSketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.bfrSketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.enuSketchviewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lblAutotune = new System.Windows.Forms.Label();
            this.btnAutotune = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.grp23WireControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // grp23WireControl
            // 
            this.grp23WireControl.Controls.Add(this.pictureBox2);
            this.grp23WireControl.Controls.Add(this.label4);
            this.grp23WireControl.Controls.Add(this.ithSketchViewUserControl);
            this.grp23WireControl.Controls.Add(this.nspSketchViewUserControl);
            this.grp23WireControl.Controls.Add(this.ncrSketchViewUserControl);
            this.grp23WireControl.Controls.Add(this.frsSketchViewUserControl);
            this.grp23WireControl.Controls.Add(this.nprSketchViewUserControl);
            this.grp23WireControl.Controls.Add(this.bfrSketchViewUserControl);
            resources.ApplyResources(this.grp23WireControl, "grp23WireControl");
            this.grp23WireControl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(149)))), ((int)(((byte)(48)))));
            this.grp23WireControl.Name = "grp23WireControl";
            this.grp23WireControl.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::DalvoNo.Properties.Resources.AdvancedIcon;
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label4.Name = "label4";
            // 
            // ithSketchViewUserControl
            // 
            this.ithSketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("ithSketchViewUserControl.EnumItems")));
            resources.ApplyResources(this.ithSketchViewUserControl, "ithSketchViewUserControl");
            this.ithSketchViewUserControl.GroupName = null;
            this.ithSketchViewUserControl.HideLongLabel = true;
            this.ithSketchViewUserControl.HideModifySymbol = false;
            this.ithSketchViewUserControl.IsAcceptDiscard = false;
            this.ithSketchViewUserControl.LabelText = "Motor thermal current [ITH]";
            this.ithSketchViewUserControl.LabelWidth = 200F;
            this.ithSketchViewUserControl.LinkedParameterName = "ITH";
            this.ithSketchViewUserControl.MaxValue = null;
            this.ithSketchViewUserControl.MinValue = null;
            this.ithSketchViewUserControl.Name = "ithSketchViewUserControl";
            this.ithSketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.Label;
            this.ithSketchViewUserControl.Value = "";
            this.ithSketchViewUserControl.ValueControlEnabled = true;
            this.ithSketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.ListView;
            this.ithSketchViewUserControl.ValueControlWidth = 120F;
            this.ithSketchViewUserControl.WTooltipText = "";
            // 
            // nspSketchViewUserControl
            // 
            this.nspSketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("nspSketchViewUserControl.EnumItems")));
            resources.ApplyResources(this.nspSketchViewUserControl, "nspSketchViewUserControl");
            this.nspSketchViewUserControl.GroupName = null;
            this.nspSketchViewUserControl.HideLongLabel = true;
            this.nspSketchViewUserControl.HideModifySymbol = false;
            this.nspSketchViewUserControl.IsAcceptDiscard = false;
            this.nspSketchViewUserControl.LabelText = "Rated motor speed [NSP]";
            this.nspSketchViewUserControl.LabelWidth = 200F;
            this.nspSketchViewUserControl.LinkedParameterName = "NSP";
            this.nspSketchViewUserControl.MaxValue = null;
            this.nspSketchViewUserControl.MinValue = null;
            this.nspSketchViewUserControl.Name = "nspSketchViewUserControl";
            this.nspSketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.Label;
            this.nspSketchViewUserControl.Value = "";
            this.nspSketchViewUserControl.ValueControlEnabled = true;
            this.nspSketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.ListView;
            this.nspSketchViewUserControl.ValueControlWidth = 120F;
            this.nspSketchViewUserControl.WTooltipText = "";
            // 
            // ncrSketchViewUserControl
            // 
            this.ncrSketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("ncrSketchViewUserControl.EnumItems")));
            resources.ApplyResources(this.ncrSketchViewUserControl, "ncrSketchViewUserControl");
            this.ncrSketchViewUserControl.GroupName = null;
            this.ncrSketchViewUserControl.HideLongLabel = true;
            this.ncrSketchViewUserControl.HideModifySymbol = false;
            this.ncrSketchViewUserControl.IsAcceptDiscard = false;
            this.ncrSketchViewUserControl.LabelText = "Rated motor current [NCR]";
            this.ncrSketchViewUserControl.LabelWidth = 200F;
            this.ncrSketchViewUserControl.LinkedParameterName = "NCR";
            this.ncrSketchViewUserControl.MaxValue = null;
            this.ncrSketchViewUserControl.MinValue = null;
            this.ncrSketchViewUserControl.Name = "ncrSketchViewUserControl";
            this.ncrSketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.Label;
            this.ncrSketchViewUserControl.Value = "";
            this.ncrSketchViewUserControl.ValueControlEnabled = true;
            this.ncrSketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.ListView;
            this.ncrSketchViewUserControl.ValueControlWidth = 120F;
            this.ncrSketchViewUserControl.WTooltipText = "";
            // 
            // frsSketchViewUserControl
            // 
            this.frsSketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("frsSketchViewUserControl.EnumItems")));
            resources.ApplyResources(this.frsSketchViewUserControl, "frsSketchViewUserControl");
            this.frsSketchViewUserControl.GroupName = null;
            this.frsSketchViewUserControl.HideLongLabel = true;
            this.frsSketchViewUserControl.HideModifySymbol = false;
            this.frsSketchViewUserControl.IsAcceptDiscard = false;
            this.frsSketchViewUserControl.LabelText = "Rated motor frequency [FRS]";
            this.frsSketchViewUserControl.LabelWidth = 200F;
            this.frsSketchViewUserControl.LinkedParameterName = "FRS";
            this.frsSketchViewUserControl.MaxValue = null;
            this.frsSketchViewUserControl.MinValue = null;
            this.frsSketchViewUserControl.Name = "frsSketchViewUserControl";
            this.frsSketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.Label;
            this.frsSketchViewUserControl.Value = "";
            this.frsSketchViewUserControl.ValueControlEnabled = true;
            this.frsSketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.ListView;
            this.frsSketchViewUserControl.ValueControlWidth = 120F;
            this.frsSketchViewUserControl.WTooltipText = "";
            // 
            // nprSketchViewUserControl
            // 
            this.nprSketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("nprSketchViewUserControl.EnumItems")));
            resources.ApplyResources(this.nprSketchViewUserControl, "nprSketchViewUserControl");
            this.nprSketchViewUserControl.GroupName = null;
            this.nprSketchViewUserControl.HideLongLabel = true;
            this.nprSketchViewUserControl.HideModifySymbol = false;
            this.nprSketchViewUserControl.IsAcceptDiscard = false;
            this.nprSketchViewUserControl.LabelText = "Rated motor power [NPR]";
            this.nprSketchViewUserControl.LabelWidth = 200F;
            this.nprSketchViewUserControl.LinkedParameterName = "NPR";
            this.nprSketchViewUserControl.MaxValue = null;
            this.nprSketchViewUserControl.MinValue = null;
            this.nprSketchViewUserControl.Name = "nprSketchViewUserControl";
            this.nprSketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.Label;
            this.nprSketchViewUserControl.Value = "";
            this.nprSketchViewUserControl.ValueControlEnabled = true;
            this.nprSketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.ListView;
            this.nprSketchViewUserControl.ValueControlWidth = 120F;
            this.nprSketchViewUserControl.WTooltipText = "";
            // 
            // bfrSketchViewUserControl
            // 
            this.bfrSketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("bfrSketchViewUserControl.EnumItems")));
            resources.ApplyResources(this.bfrSketchViewUserControl, "bfrSketchViewUserControl");
            this.bfrSketchViewUserControl.GroupName = null;
            this.bfrSketchViewUserControl.HideLongLabel = true;
            this.bfrSketchViewUserControl.HideModifySymbol = false;
            this.bfrSketchViewUserControl.IsAcceptDiscard = false;
            this.bfrSketchViewUserControl.LabelText = "Standard motor frequency [BFR]";
            this.bfrSketchViewUserControl.LabelWidth = 200F;
            this.bfrSketchViewUserControl.LinkedParameterName = "BFR";
            this.bfrSketchViewUserControl.MaxValue = "";
            this.bfrSketchViewUserControl.MinValue = "";
            this.bfrSketchViewUserControl.Name = "bfrSketchViewUserControl";
            this.bfrSketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.Label;
            this.bfrSketchViewUserControl.Value = "";
            this.bfrSketchViewUserControl.ValueControlEnabled = true;
            this.bfrSketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.TextBox;
            this.bfrSketchViewUserControl.ValueControlWidth = 120F;
            this.bfrSketchViewUserControl.WTooltipText = "";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::DalvoNo.Properties.Resources.Motor;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.enuSketchviewUserControl);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(149)))), ((int)(((byte)(48)))));
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Name = "label1";
            // 
            // enuSketchviewUserControl
            // 
            this.enuSketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("enuSketchviewUserControl.EnumItems")));
            resources.ApplyResources(this.enuSketchviewUserControl, "enuSketchviewUserControl");
            this.enuSketchviewUserControl.GroupName = null;
            this.enuSketchviewUserControl.HideLongLabel = true;
            this.enuSketchviewUserControl.HideModifySymbol = false;
            this.enuSketchviewUserControl.IsAcceptDiscard = false;
            this.enuSketchviewUserControl.LabelText = "Encoder Usage [ENU]";
            this.enuSketchviewUserControl.LabelWidth = 200F;
            this.enuSketchviewUserControl.LinkedParameterName = "ENU";
            this.enuSketchviewUserControl.MaxValue = "";
            this.enuSketchviewUserControl.MinValue = "";
            this.enuSketchviewUserControl.Name = "enuSketchviewUserControl";
            this.enuSketchviewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.Label;
            this.enuSketchviewUserControl.Value = "";
            this.enuSketchviewUserControl.ValueControlEnabled = true;
            this.enuSketchviewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.TextBox;
            this.enuSketchviewUserControl.ValueControlWidth = 120F;
            this.enuSketchviewUserControl.WTooltipText = "";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lblAutotune);
            this.groupBox2.Controls.Add(this.btnAutotune);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label2);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(149)))), ((int)(((byte)(48)))));
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // lblAutotune
            // 
            resources.ApplyResources(this.lblAutotune, "lblAutotune");
            this.lblAutotune.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblAutotune.Name = "lblAutotune";
            // 
            // btnAutotune
            // 
            this.btnAutotune.BackgroundImage = global::DalvoNo.Properties.Resources.Autotune_Disabled;
            resources.ApplyResources(this.btnAutotune, "btnAutotune");
            this.btnAutotune.FlatAppearance.BorderSize = 0;
            this.btnAutotune.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(149)))), ((int)(((byte)(48)))));
            this.btnAutotune.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(211)))), ((int)(((byte)(0)))));
            this.btnAutotune.Name = "btnAutotune";
            this.btnAutotune.UseVisualStyleBackColor = true;
            this.btnAutotune.Click += new System.EventHandler(this.OnAutotuneClick);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label2.Name = "label2";
            //
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.groupBox1);
            this.flowLayoutPanel1.Controls.Add(this.groupBox2);
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // MotorCharacteristics
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.grp23WireControl);
            this.Name = "MotorCharacteristics";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.NONE;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.NONE;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.NONE;
            this.grp23WireControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
