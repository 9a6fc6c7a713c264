/*
 * Shows a hoisting settings page built from two designer group boxes: one with four buttons wired
 * to handlers that call ShowAdvancePage with a fixed page key, and one with six sketch-view
 * controls linked to STP1, STP2, STP3, STPC, STO and SSB. STPC and SSB use pick lists and the rest
 * use fractional edit boxes. The host drives the panel through BuildLayout, OnSetContext,
 * OnSetActive, SetControlValue, DestroyLayout and Unload. The _layoutBuilt flag links the build to
 * the teardown calls, so the one-time binding repeats only after a teardown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CommonDtmPanels.Common;
using CommonDtmShared.Common;
using DalvoNo.Properties;

namespace DalvoNo.Hoisting
{
    /// <summary>
    /// Panel for stall monitoring (STPC, STP1–STP3), the torque-limit timeout (STO) and the stop
    /// type (SSB). It also has buttons that open the advanced hoisting pages.
    /// </summary>
    public class Optimisation : SketchViewCommonPanel
    {
        /// <summary>
        /// BuildLayout tests this twice before it changes, so within one call both guarded blocks
        /// either run together or are skipped together.
        /// </summary>
        private bool _layoutBuilt;
        private IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnBreakingSequence;
        private System.Windows.Forms.Button btnSpeedLoop;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnHighSpeedHoisting;
        private System.Windows.Forms.Button btnBrakingSequence;
        private System.Windows.Forms.Button btn;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnPresetSpeed;
        private System.Windows.Forms.GroupBox groupBox2;
        /// <summary>
        /// The numbers in these names do not follow the parameter order: control 2 is linked to
        /// STP1, 4 to STP2, 3 to STP3 and 1 to SSB.
        /// </summary>
        private CommonDtmPanels.Common.SketchviewUserControl sketchviewUserControl4;
        private CommonDtmPanels.Common.SketchviewUserControl sketchviewUserControl3;
        private CommonDtmPanels.Common.SketchviewUserControl sketchviewUserControl2;
        private CommonDtmPanels.Common.SketchviewUserControl stpcSketchViewUserControl;
        private CommonDtmPanels.Common.SketchviewUserControl stosketchviewUserControl1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private SketchviewUserControl sketchviewUserControl1;
       

        public Optimisation()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Binding runs once per built layout, so repeated builds do not attach handlers twice. The
        /// sketch-view control list is refreshed on every call. DestroyLayout and Unload reset the
        /// flag so that the next build rebinds.
        /// </summary>
        public override void BuildLayout(string context)
        {
            // On a first build, names and handlers are bound before the control list is populated,
            // and the base build runs only after both.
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
                // Set only after the base build and the tooltip flag, so later calls just
                // repopulate the control list.
                _layoutBuilt = true;
            }
        }

        public override void DestroyLayout()
        {
            // Cleared before the base teardown, so the next BuildLayout rebinds even if the base
            // call does not return normally.
            _layoutBuilt = false;
            base.DestroyLayout();
        }
        public override void Unload()
        {
            _layoutBuilt = false;
            base.Unload();
        }

        /// <summary>
        /// When called off the UI thread, the call is re-posted through BeginInvoke and repeated on
        /// the UI thread. There, only info with a non-null Value reaches the base.
        /// </summary>
        public override void SetControlValue(SketchviewControlInfo controlInfo)
        {
            // BeginInvoke does not wait, so the caller returns before the value is applied; the
            // posted delegate re-enters this method, where InvokeRequired is then false.
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(delegate
                {
                    SetControlValue(controlInfo);
                }));
            }
            else
            {
                // A null info or null Value is dropped without error, and this call leaves the
                // control's shown value as it was.
                if (controlInfo != null && controlInfo.Value != null)
                {
                    base.SetControlValue(controlInfo);
                }
            }
        }

        /// <summary>
        /// Runs after the base activation, so the cancel button stays disabled each time this panel
        /// becomes active.
        /// </summary>
        public override void OnSetActive(CancelEventArgs e)
        {
            base.OnSetActive(e);
            CancelButtonEnable = false;
        }

        public override void OnSetContext(string context)
        {
            // The base runs first, so the Title, Description and Image set below replace anything
            // it assigns.
            base.OnSetContext(context);
            Title = Resources.HoistingSettings_Header;
            Description = Resources.OptimizationPanelDesc;
            Image = Resources.Hoisting_Enabled;
        }

        /// <summary>
        /// Each page key is passed exactly as written and must match the name the advanced page is
        /// registered under.
        /// </summary>
        private void btnPresetSpeed_Click(object sender, EventArgs e)
        {
            ShowAdvancePage("Page10_PresetSpeeed");
        }

        private void btnHighSpeedHoisting_Click(object sender, EventArgs e)
        {
            ShowAdvancePage("Page10_HighSpeedHoisting");
        }

        private void btnSpeedLoop_Click(object sender, EventArgs e)
        {
            ShowAdvancePage("Page10_SpeedLoop");
        }

        /// <summary>
        /// Wired to btnBreakingSequence. The similarly named btnBrakingSequence has no click
        /// handler in this class.
        /// </summary>
        private void btnBreakingSequence_Click(object sender, EventArgs e)
        {
            ShowAdvancePage("Page10_BrakeSequence");
        }
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // When components is null, or when the call does not come from an explicit dispose,
            // only the base dispose runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Optimisation));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnBreakingSequence = new System.Windows.Forms.Button();
            this.btnSpeedLoop = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.btnPresetSpeed = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.btnHighSpeedHoisting = new System.Windows.Forms.Button();
            this.btnBrakingSequence = new System.Windows.Forms.Button();
            this.btn = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.sketchviewUserControl4 = new CommonDtmPanels.Common.SketchviewUserControl();
            this.sketchviewUserControl3 = new CommonDtmPanels.Common.SketchviewUserControl();
            this.sketchviewUserControl2 = new CommonDtmPanels.Common.SketchviewUserControl();
            this.stpcSketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.stosketchviewUserControl1 = new CommonDtmPanels.Common.SketchviewUserControl();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.sketchviewUserControl1 = new CommonDtmPanels.Common.SketchviewUserControl();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label2.Name = "label2";
            // 
            // btnBreakingSequence
            // 
            resources.ApplyResources(this.btnBreakingSequence, "btnBreakingSequence");
            this.btnBreakingSequence.ForeColor = System.Drawing.Color.Green;
            this.btnBreakingSequence.Name = "btnBreakingSequence";
            this.btnBreakingSequence.UseVisualStyleBackColor = true;
            this.btnBreakingSequence.Click += new System.EventHandler(this.btnBreakingSequence_Click);
            // 
            // btnSpeedLoop
            // 
            resources.ApplyResources(this.btnSpeedLoop, "btnSpeedLoop");
            this.btnSpeedLoop.ForeColor = System.Drawing.Color.Green;
            this.btnSpeedLoop.Name = "btnSpeedLoop";
            this.btnSpeedLoop.UseVisualStyleBackColor = true;
            this.btnSpeedLoop.Click += new System.EventHandler(this.btnSpeedLoop_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.btnPresetSpeed);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.btnHighSpeedHoisting);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.btnSpeedLoop);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.btnBreakingSequence);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(149)))), ((int)(((byte)(48)))));
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label4.Name = "label4";
            // 
            // btnPresetSpeed
            // 
            resources.ApplyResources(this.btnPresetSpeed, "btnPresetSpeed");
            this.btnPresetSpeed.ForeColor = System.Drawing.Color.Green;
            this.btnPresetSpeed.Name = "btnPresetSpeed";
            this.btnPresetSpeed.UseVisualStyleBackColor = true;
            this.btnPresetSpeed.Click += new System.EventHandler(this.btnPresetSpeed_Click);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label3.Name = "label3";
            // 
            // btnHighSpeedHoisting
            // 
            resources.ApplyResources(this.btnHighSpeedHoisting, "btnHighSpeedHoisting");
            this.btnHighSpeedHoisting.ForeColor = System.Drawing.Color.Green;
            this.btnHighSpeedHoisting.Name = "btnHighSpeedHoisting";
            this.btnHighSpeedHoisting.UseVisualStyleBackColor = true;
            this.btnHighSpeedHoisting.Click += new System.EventHandler(this.btnHighSpeedHoisting_Click);
            // 
            // btnBrakingSequence
            // 
            resources.ApplyResources(this.btnBrakingSequence, "btnBrakingSequence");
            this.btnBrakingSequence.ForeColor = System.Drawing.Color.Green;
            this.btnBrakingSequence.Name = "btnBrakingSequence";
            this.btnBrakingSequence.UseVisualStyleBackColor = true;
            // 
            // btn
            // 
            resources.ApplyResources(this.btn, "btn");
            this.btn.ForeColor = System.Drawing.Color.Green;
            this.btn.Name = "btn";
            this.btn.UseVisualStyleBackColor = true;
            // 
            // button3
            // 
            resources.ApplyResources(this.button3, "button3");
            this.button3.ForeColor = System.Drawing.Color.Green;
            this.button3.Name = "button3";
            this.button3.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.sketchviewUserControl1);
            this.groupBox2.Controls.Add(this.sketchviewUserControl4);
            this.groupBox2.Controls.Add(this.sketchviewUserControl3);
            this.groupBox2.Controls.Add(this.sketchviewUserControl2);
            this.groupBox2.Controls.Add(this.stpcSketchViewUserControl);
            this.groupBox2.Controls.Add(this.stosketchviewUserControl1);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.label7);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(149)))), ((int)(((byte)(48)))));
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // sketchviewUserControl4
            // 
            this.sketchviewUserControl4.ControlVisible = true;
            this.sketchviewUserControl4.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("sketchviewUserControl4.EnumItems")));
            resources.ApplyResources(this.sketchviewUserControl4, "sketchviewUserControl4");
            this.sketchviewUserControl4.GroupName = null;
            this.sketchviewUserControl4.HideLongLabel = true;
            this.sketchviewUserControl4.HideModifySymbol = false;
            this.sketchviewUserControl4.IsAcceptDiscard = false;
            this.sketchviewUserControl4.IsMandatoryField = false;
            this.sketchviewUserControl4.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.sketchviewUserControl4.LabelText = "STP2: Stall monitoring current level";
            this.sketchviewUserControl4.LabelWidth = 300F;
            this.sketchviewUserControl4.LinkedParameterName = "STP2";
            this.sketchviewUserControl4.MaxValue = null;
            this.sketchviewUserControl4.MinValue = null;
            this.sketchviewUserControl4.Name = "sketchviewUserControl4";
            this.sketchviewUserControl4.RadioNOTEXT = "";
            this.sketchviewUserControl4.RadioYESTEXT = "";
            this.sketchviewUserControl4.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.TextBoxControlWithFormating;
            this.sketchviewUserControl4.Value = "";
            this.sketchviewUserControl4.ValueControlEnabled = true;
            this.sketchviewUserControl4.ValueControlType = CommonDtmShared.Common.ValueControlType.EditBoxwithFractionaldigit;
            this.sketchviewUserControl4.ValueControlWidth = 135F;
            this.sketchviewUserControl4.WTooltipText = "";
            // 
            // sketchviewUserControl3
            // 
            this.sketchviewUserControl3.ControlVisible = true;
            this.sketchviewUserControl3.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("sketchviewUserControl3.EnumItems")));
            resources.ApplyResources(this.sketchviewUserControl3, "sketchviewUserControl3");
            this.sketchviewUserControl3.GroupName = null;
            this.sketchviewUserControl3.HideLongLabel = true;
            this.sketchviewUserControl3.HideModifySymbol = false;
            this.sketchviewUserControl3.IsAcceptDiscard = false;
            this.sketchviewUserControl3.IsMandatoryField = false;
            this.sketchviewUserControl3.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.sketchviewUserControl3.LabelText = "STP3: Stall monitoring frequency level";
            this.sketchviewUserControl3.LabelWidth = 300F;
            this.sketchviewUserControl3.LinkedParameterName = "STP3";
            this.sketchviewUserControl3.MaxValue = null;
            this.sketchviewUserControl3.MinValue = null;
            this.sketchviewUserControl3.Name = "sketchviewUserControl3";
            this.sketchviewUserControl3.RadioNOTEXT = "";
            this.sketchviewUserControl3.RadioYESTEXT = "";
            this.sketchviewUserControl3.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.TextBoxControlWithFormating;
            this.sketchviewUserControl3.Value = "";
            this.sketchviewUserControl3.ValueControlEnabled = true;
            this.sketchviewUserControl3.ValueControlType = CommonDtmShared.Common.ValueControlType.EditBoxwithFractionaldigit;
            this.sketchviewUserControl3.ValueControlWidth = 135F;
            this.sketchviewUserControl3.WTooltipText = "";
            // 
            // sketchviewUserControl2
            // 
            this.sketchviewUserControl2.ControlVisible = true;
            this.sketchviewUserControl2.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("sketchviewUserControl2.EnumItems")));
            resources.ApplyResources(this.sketchviewUserControl2, "sketchviewUserControl2");
            this.sketchviewUserControl2.GroupName = null;
            this.sketchviewUserControl2.HideLongLabel = true;
            this.sketchviewUserControl2.HideModifySymbol = false;
            this.sketchviewUserControl2.IsAcceptDiscard = false;
            this.sketchviewUserControl2.IsMandatoryField = false;
            this.sketchviewUserControl2.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.sketchviewUserControl2.LabelText = "STP1: Motor stall max time";
            this.sketchviewUserControl2.LabelWidth = 300F;
            this.sketchviewUserControl2.LinkedParameterName = "STP1";
            this.sketchviewUserControl2.MaxValue = null;
            this.sketchviewUserControl2.MinValue = null;
            this.sketchviewUserControl2.Name = "sketchviewUserControl2";
            this.sketchviewUserControl2.RadioNOTEXT = "";
            this.sketchviewUserControl2.RadioYESTEXT = "";
            this.sketchviewUserControl2.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.TextBoxControlWithFormating;
            this.sketchviewUserControl2.Value = "";
            this.sketchviewUserControl2.ValueControlEnabled = true;
            this.sketchviewUserControl2.ValueControlType = CommonDtmShared.Common.ValueControlType.EditBoxwithFractionaldigit;
            this.sketchviewUserControl2.ValueControlWidth = 135F;
            this.sketchviewUserControl2.WTooltipText = "";
            // 
            // stpcSketchViewUserControl
            // 
            this.stpcSketchViewUserControl.ControlVisible = true;
            this.stpcSketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("stpcSketchViewUserControl.EnumItems")));
            resources.ApplyResources(this.stpcSketchViewUserControl, "stpcSketchViewUserControl");
            this.stpcSketchViewUserControl.GroupName = null;
            this.stpcSketchViewUserControl.HideLongLabel = true;
            this.stpcSketchViewUserControl.HideModifySymbol = false;
            this.stpcSketchViewUserControl.IsAcceptDiscard = false;
            this.stpcSketchViewUserControl.IsMandatoryField = false;
            this.stpcSketchViewUserControl.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.stpcSketchViewUserControl.LabelText = "STPC: Stall monitoring activation";
            this.stpcSketchViewUserControl.LabelWidth = 300F;
            this.stpcSketchViewUserControl.LinkedParameterName = "STPC";
            this.stpcSketchViewUserControl.MaxValue = "";
            this.stpcSketchViewUserControl.MinValue = "";
            this.stpcSketchViewUserControl.Name = "stpcSketchViewUserControl";
            this.stpcSketchViewUserControl.RadioNOTEXT = "";
            this.stpcSketchViewUserControl.RadioYESTEXT = "";
            this.stpcSketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.TextBoxControlWithFormating;
            this.stpcSketchViewUserControl.Value = "";
            this.stpcSketchViewUserControl.ValueControlEnabled = true;
            this.stpcSketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.PickListBox;
            this.stpcSketchViewUserControl.ValueControlWidth = 135F;
            this.stpcSketchViewUserControl.WTooltipText = "";
            // 
            // stosketchviewUserControl1
            // 
            this.stosketchviewUserControl1.ControlVisible = true;
            this.stosketchviewUserControl1.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("stosketchviewUserControl1.EnumItems")));
            resources.ApplyResources(this.stosketchviewUserControl1, "stosketchviewUserControl1");
            this.stosketchviewUserControl1.GroupName = null;
            this.stosketchviewUserControl1.HideLongLabel = true;
            this.stosketchviewUserControl1.HideModifySymbol = false;
            this.stosketchviewUserControl1.IsAcceptDiscard = false;
            this.stosketchviewUserControl1.IsMandatoryField = false;
            this.stosketchviewUserControl1.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.stosketchviewUserControl1.LabelText = "STO: Torque/l limit. Timeout";
            this.stosketchviewUserControl1.LabelWidth = 300F;
            this.stosketchviewUserControl1.LinkedParameterName = "STO";
            this.stosketchviewUserControl1.MaxValue = null;
            this.stosketchviewUserControl1.MinValue = null;
            this.stosketchviewUserControl1.Name = "stosketchviewUserControl1";
            this.stosketchviewUserControl1.RadioNOTEXT = "";
            this.stosketchviewUserControl1.RadioYESTEXT = "";
            this.stosketchviewUserControl1.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.TextBoxControlWithFormating;
            this.stosketchviewUserControl1.Value = "";
            this.stosketchviewUserControl1.ValueControlEnabled = true;
            this.stosketchviewUserControl1.ValueControlType = CommonDtmShared.Common.ValueControlType.EditBoxwithFractionaldigit;
            this.stosketchviewUserControl1.ValueControlWidth = 135F;
            this.stosketchviewUserControl1.WTooltipText = "";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label5.Name = "label5";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label6.Name = "label6";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label7.Name = "label7";
            // 
            // sketchviewUserControl1
            // 
            this.sketchviewUserControl1.ControlVisible = true;
            this.sketchviewUserControl1.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("sketchviewUserControl1.EnumItems")));
            resources.ApplyResources(this.sketchviewUserControl1, "sketchviewUserControl1");
            this.sketchviewUserControl1.GroupName = null;
            this.sketchviewUserControl1.HideLongLabel = true;
            this.sketchviewUserControl1.HideModifySymbol = false;
            this.sketchviewUserControl1.IsAcceptDiscard = false;
            this.sketchviewUserControl1.IsMandatoryField = false;
            this.sketchviewUserControl1.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.sketchviewUserControl1.LabelText = "SSB: Stop type – Torque/l limit";
            this.sketchviewUserControl1.LabelWidth = 300F;
            this.sketchviewUserControl1.LinkedParameterName = "SSB";
            this.sketchviewUserControl1.MaxValue = "";
            this.sketchviewUserControl1.MinValue = "";
            this.sketchviewUserControl1.Name = "sketchviewUserControl1";
            this.sketchviewUserControl1.RadioNOTEXT = "";
            this.sketchviewUserControl1.RadioYESTEXT = "";
            this.sketchviewUserControl1.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.TextBoxControlWithFormating;
            this.sketchviewUserControl1.Value = "";
            this.sketchviewUserControl1.ValueControlEnabled = true;
            this.sketchviewUserControl1.ValueControlType = CommonDtmShared.Common.ValueControlType.PickListBox;
            this.sketchviewUserControl1.ValueControlWidth = 135F;
            this.sketchviewUserControl1.WTooltipText = "";
            // 
            // Optimisation
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "Optimisation";
            ((ISketchViewCommonPanel)(this)).PSBackColor.AttributeName = "";
            ((ISketchViewCommonPanel)(this)).PSBackColor.AttributeType = "";
            ((ISketchViewCommonPanel)(this)).PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Custom;
            ((ISketchViewCommonPanel)(this)).PSVisible.AttributeName = "";
            ((ISketchViewCommonPanel)(this)).PSVisible.AttributeType = "";
            ((ISketchViewCommonPanel)(this)).PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Custom;
            ((ISketchViewCommonPanel)(this)).PSWidgetIdentifer.AttributeName = "";
            ((ISketchViewCommonPanel)(this)).PSWidgetIdentifer.AttributeType = "";
            ((ISketchViewCommonPanel)(this)).PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Custom;
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
