namespace CommonSafetyPanel.Settings
{
    partial class SlsSafetyPanel
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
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

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SlsSafetyPanel));
            this.label22 = new System.Windows.Forms.Label();
            this.SC40SketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.SC41SketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.SC43SketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.SC48sketchviewUserControl1 = new CommonDtmPanels.Common.SketchviewUserControl();
            this.SC49sketchviewUserControl2 = new CommonDtmPanels.Common.SketchviewUserControl();
            this.SC50SketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.SC51SketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.SC46SketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.SC47SketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.customCollapseGroupContainer1 = new CommonDtmControls.CustomControls.CustomCollapseGroupContainer();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.SC39SketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.SC42SketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.SC44SketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.SC52SketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.SC53SketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.SC54SketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.SlsMainPanel = new System.Windows.Forms.PictureBox();
            this.customCollapseGroupContainer1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SlsMainPanel)).BeginInit();
            this.SuspendLayout();

            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.label22.Name = "label22";
            // 
            // SC40SketchViewUserControl
            // 
            this.SC40SketchViewUserControl.ControlVisible = true;
            this.SC40SketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("SC40SketchViewUserControl.EnumItems")));
            this.SC40SketchViewUserControl.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.SC40SketchViewUserControl, "SC40SketchViewUserControl");
            this.SC40SketchViewUserControl.GroupName = null;
            this.SC40SketchViewUserControl.HideLongLabel = true;
            this.SC40SketchViewUserControl.HideModifySymbol = false;
            this.SC40SketchViewUserControl.InfoToolTipText = "Set the SLS deceleration ramp, according to which the drive decelerates the motor" +
    ". \r\n(SLS/SS2 Commanded Ramp > SLS/SS2 Monitored ramp)";
            this.SC40SketchViewUserControl.IsAcceptDiscard = false;
            this.SC40SketchViewUserControl.IsMandatoryField = false;
            this.SC40SketchViewUserControl.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.SC40SketchViewUserControl.LabelText = "SC40 : SLS/SS2 commanded ramp";
            this.SC40SketchViewUserControl.LabelWidth = 250F;
            this.SC40SketchViewUserControl.LinkedParameterName = "SC40";
            this.SC40SketchViewUserControl.MaxValue = null;
            this.SC40SketchViewUserControl.MinValue = null;
            this.SC40SketchViewUserControl.ModifiedFs = true;
            this.SC40SketchViewUserControl.Name = "SC40SketchViewUserControl";
            this.SC40SketchViewUserControl.RadioNOTEXT = "";
            this.SC40SketchViewUserControl.RadioYESTEXT = "";
            this.SC40SketchViewUserControl.ShowInfoIcon = true;
            this.SC40SketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.FirstGeneration;
            this.SC40SketchViewUserControl.ToolTipDelay = 5000;
            this.SC40SketchViewUserControl.Value = "";
            this.SC40SketchViewUserControl.ValueControlEnabled = true;
            this.SC40SketchViewUserControl.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.SC40SketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.TextBox;
            this.SC40SketchViewUserControl.ValueControlWidth = 175F;
            this.SC40SketchViewUserControl.WTooltipText = "";
            // 
            // SC41SketchViewUserControl
            // 
            this.SC41SketchViewUserControl.ControlVisible = true;
            this.SC41SketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("SC41SketchViewUserControl.EnumItems")));
            this.SC41SketchViewUserControl.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.SC41SketchViewUserControl, "SC41SketchViewUserControl");
            this.SC41SketchViewUserControl.GroupName = null;
            this.SC41SketchViewUserControl.HideLongLabel = true;
            this.SC41SketchViewUserControl.HideModifySymbol = false;
            this.SC41SketchViewUserControl.InfoToolTipText = "Set the SLS monitored deceleration ramp, according to which the motor deceleratio" +
    "n is monitored. \r\n(SLS/SS2 Monitored Ramp > SLS/SS2 Commanded ramp)";
            this.SC41SketchViewUserControl.IsAcceptDiscard = false;
            this.SC41SketchViewUserControl.IsDirectMode = true;
            this.SC41SketchViewUserControl.IsMandatoryField = false;
            this.SC41SketchViewUserControl.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.SC41SketchViewUserControl.LabelText = "SC41 : SLS/SS2 monitored ramp";
            this.SC41SketchViewUserControl.LabelWidth = 250F;
            this.SC41SketchViewUserControl.LinkedParameterName = "SC41";
            this.SC41SketchViewUserControl.MaxValue = null;
            this.SC41SketchViewUserControl.MinValue = null;
            this.SC41SketchViewUserControl.ModifiedFs = true;
            this.SC41SketchViewUserControl.Name = "SC41SketchViewUserControl";
            this.SC41SketchViewUserControl.RadioNOTEXT = "";
            this.SC41SketchViewUserControl.RadioYESTEXT = "";
            this.SC41SketchViewUserControl.ShowInfoIcon = true;
            this.SC41SketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.FirstGeneration;
            this.SC41SketchViewUserControl.ToolTipDelay = 5000;
            this.SC41SketchViewUserControl.Value = "";
            this.SC41SketchViewUserControl.ValueControlEnabled = true;
            this.SC41SketchViewUserControl.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.SC41SketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.TextBox;
            this.SC41SketchViewUserControl.ValueControlWidth = 175F;
            this.SC41SketchViewUserControl.WTooltipText = "";
            // 
            // SC43SketchViewUserControl
            // 
            this.SC43SketchViewUserControl.ControlVisible = true;
            this.SC43SketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("SC43SketchViewUserControl.EnumItems")));
            this.SC43SketchViewUserControl.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.SC43SketchViewUserControl, "SC43SketchViewUserControl");
            this.SC43SketchViewUserControl.GroupName = null;
            this.SC43SketchViewUserControl.HideLongLabel = true;
            this.SC43SketchViewUserControl.HideModifySymbol = false;
            this.SC43SketchViewUserControl.InfoToolTipText = "Set the offset for SLS monitored ramp.";
            this.SC43SketchViewUserControl.IsAcceptDiscard = false;
            this.SC43SketchViewUserControl.IsMandatoryField = false;
            this.SC43SketchViewUserControl.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.SC43SketchViewUserControl.LabelText = "SC43 : SLS/SS2 ramp trip threshold";
            this.SC43SketchViewUserControl.LabelWidth = 250F;
            this.SC43SketchViewUserControl.LinkedParameterName = "SC43";
            this.SC43SketchViewUserControl.MaxValue = null;
            this.SC43SketchViewUserControl.MinValue = null;
            this.SC43SketchViewUserControl.ModifiedFs = true;
            this.SC43SketchViewUserControl.Name = "SC43SketchViewUserControl";
            this.SC43SketchViewUserControl.RadioNOTEXT = "";
            this.SC43SketchViewUserControl.RadioYESTEXT = "";
            this.SC43SketchViewUserControl.ShowInfoIcon = true;
            this.SC43SketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.FirstGeneration;
            this.SC43SketchViewUserControl.ToolTipDelay = 5000;
            this.SC43SketchViewUserControl.Value = "";
            this.SC43SketchViewUserControl.ValueControlEnabled = true;
            this.SC43SketchViewUserControl.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.SC43SketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.TextBox;
            this.SC43SketchViewUserControl.ValueControlWidth = 175F;
            this.SC43SketchViewUserControl.WTooltipText = "";
            // 
            // SC48sketchviewUserControl1
            // 
            this.SC48sketchviewUserControl1.ControlVisible = true;
            this.SC48sketchviewUserControl1.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("SC48sketchviewUserControl1.EnumItems")));
            this.SC48sketchviewUserControl1.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.SC48sketchviewUserControl1, "SC48sketchviewUserControl1");
            this.SC48sketchviewUserControl1.GroupName = null;
            this.SC48sketchviewUserControl1.HideLongLabel = true;
            this.SC48sketchviewUserControl1.HideModifySymbol = false;
            this.SC48sketchviewUserControl1.InfoToolTipText = "Set the threshold frequency in the positive direction.\r\n(To monitor the motor s" +
    "peed in the positive direction, set the value other than zero).";
            this.SC48sketchviewUserControl1.IsAcceptDiscard = false;
            this.SC48sketchviewUserControl1.IsMandatoryField = false;
            this.SC48sketchviewUserControl1.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.SC48sketchviewUserControl1.LabelText = "SC48 : SLS pos threshold";
            this.SC48sketchviewUserControl1.LabelWidth = 250F;
            this.SC48sketchviewUserControl1.LinkedParameterName = "SC48";
            this.SC48sketchviewUserControl1.MaxValue = null;
            this.SC48sketchviewUserControl1.MinValue = null;
            this.SC48sketchviewUserControl1.ModifiedFs = true;
            this.SC48sketchviewUserControl1.Name = "SC48sketchviewUserControl1";
            this.SC48sketchviewUserControl1.RadioNOTEXT = "";
            this.SC48sketchviewUserControl1.RadioYESTEXT = "";
            this.SC48sketchviewUserControl1.ShowInfoIcon = true;
            this.SC48sketchviewUserControl1.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.FirstGeneration;
            this.SC48sketchviewUserControl1.ToolTipDelay = 5000;
            this.SC48sketchviewUserControl1.Value = "";
            this.SC48sketchviewUserControl1.ValueControlEnabled = true;
            this.SC48sketchviewUserControl1.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.SC48sketchviewUserControl1.ValueControlType = CommonDtmShared.Common.ValueControlType.TextBox;
            this.SC48sketchviewUserControl1.ValueControlWidth = 175F;
            this.SC48sketchviewUserControl1.WTooltipText = "";
            // 
            // SC49sketchviewUserControl2
            // 
            this.SC49sketchviewUserControl2.ControlVisible = true;
            this.SC49sketchviewUserControl2.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("SC49sketchviewUserControl2.EnumItems")));
            this.SC49sketchviewUserControl2.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.SC49sketchviewUserControl2, "SC49sketchviewUserControl2");
            this.SC49sketchviewUserControl2.GroupName = null;
            this.SC49sketchviewUserControl2.HideLongLabel = true;
            this.SC49sketchviewUserControl2.HideModifySymbol = false;
            this.SC49sketchviewUserControl2.InfoToolTipText = "Set the threshold frequency in the negative direction.\r\n(To monitor the motor s" +
    "peed in the negative direction, set the value other than zero).";
            this.SC49sketchviewUserControl2.IsAcceptDiscard = false;
            this.SC49sketchviewUserControl2.IsMandatoryField = false;
            this.SC49sketchviewUserControl2.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.SC49sketchviewUserControl2.LabelText = "SC49 : SLS neg threshold";
            this.SC49sketchviewUserControl2.LabelWidth = 250F;
            this.SC49sketchviewUserControl2.LinkedParameterName = "SC49";
            this.SC49sketchviewUserControl2.MaxValue = null;
            this.SC49sketchviewUserControl2.MinValue = null;
            this.SC49sketchviewUserControl2.ModifiedFs = true;
            this.SC49sketchviewUserControl2.Name = "SC49sketchviewUserControl2";
            this.SC49sketchviewUserControl2.RadioNOTEXT = "";
            this.SC49sketchviewUserControl2.RadioYESTEXT = "";
            this.SC49sketchviewUserControl2.ShowInfoIcon = true;
            this.SC49sketchviewUserControl2.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.FirstGeneration;
            this.SC49sketchviewUserControl2.ToolTipDelay = 5000;
            this.SC49sketchviewUserControl2.Value = "";
            this.SC49sketchviewUserControl2.ValueControlEnabled = true;
            this.SC49sketchviewUserControl2.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.SC49sketchviewUserControl2.ValueControlType = CommonDtmShared.Common.ValueControlType.TextBox;
            this.SC49sketchviewUserControl2.ValueControlWidth = 175F;
            this.SC49sketchviewUserControl2.WTooltipText = "";
            // 
            // SC50SketchViewUserControl
            // 
            this.SC50SketchViewUserControl.ControlVisible = true;
            this.SC50SketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("SC50SketchViewUserControl.EnumItems")));
            this.SC50SketchViewUserControl.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.SC50SketchViewUserControl, "SC50SketchViewUserControl");
            this.SC50SketchViewUserControl.GroupName = null;
            this.SC50SketchViewUserControl.HideLongLabel = true;
            this.SC50SketchViewUserControl.HideModifySymbol = false;
            this.SC50SketchViewUserControl.InfoToolTipText = "Set the set point frequency in the positive direction";
            this.SC50SketchViewUserControl.IsAcceptDiscard = false;
            this.SC50SketchViewUserControl.IsMandatoryField = false;
            this.SC50SketchViewUserControl.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.SC50SketchViewUserControl.LabelText = "SC50 : SLS pos set point";
            this.SC50SketchViewUserControl.LabelWidth = 250F;
            this.SC50SketchViewUserControl.LinkedParameterName = "SC50";
            this.SC50SketchViewUserControl.MaxValue = null;
            this.SC50SketchViewUserControl.MinValue = null;
            this.SC50SketchViewUserControl.ModifiedFs = true;
            this.SC50SketchViewUserControl.Name = "SC50SketchViewUserControl";
            this.SC50SketchViewUserControl.RadioNOTEXT = "";
            this.SC50SketchViewUserControl.RadioYESTEXT = "";
            this.SC50SketchViewUserControl.ShowInfoIcon = true;
            this.SC50SketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.FirstGeneration;
            this.SC50SketchViewUserControl.ToolTipDelay = 5000;
            this.SC50SketchViewUserControl.Value = "";
            this.SC50SketchViewUserControl.ValueControlEnabled = true;
            this.SC50SketchViewUserControl.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.SC50SketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.TextBox;
            this.SC50SketchViewUserControl.ValueControlWidth = 175F;
            this.SC50SketchViewUserControl.WTooltipText = "";
            // 
            // SC51SketchViewUserControl
            // 
            this.SC51SketchViewUserControl.ControlVisible = true;
            this.SC51SketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("SC51SketchViewUserControl.EnumItems")));
            this.SC51SketchViewUserControl.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.SC51SketchViewUserControl, "SC51SketchViewUserControl");
            this.SC51SketchViewUserControl.GroupName = null;
            this.SC51SketchViewUserControl.HideLongLabel = true;
            this.SC51SketchViewUserControl.HideModifySymbol = false;
            this.SC51SketchViewUserControl.InfoToolTipText = "Set the set point frequency in the negative direction";
            this.SC51SketchViewUserControl.IsAcceptDiscard = false;
            this.SC51SketchViewUserControl.IsMandatoryField = false;
            this.SC51SketchViewUserControl.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.SC51SketchViewUserControl.LabelText = "SC51 : SLS neg set point";
            this.SC51SketchViewUserControl.LabelWidth = 250F;
            this.SC51SketchViewUserControl.LinkedParameterName = "SC51";
            this.SC51SketchViewUserControl.MaxValue = null;
            this.SC51SketchViewUserControl.MinValue = null;
            this.SC51SketchViewUserControl.ModifiedFs = true;
            this.SC51SketchViewUserControl.Name = "SC51SketchViewUserControl";
            this.SC51SketchViewUserControl.RadioNOTEXT = "";
            this.SC51SketchViewUserControl.RadioYESTEXT = "";
            this.SC51SketchViewUserControl.ShowInfoIcon = true;
            this.SC51SketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.FirstGeneration;
            this.SC51SketchViewUserControl.ToolTipDelay = 5000;
            this.SC51SketchViewUserControl.Value = "";
            this.SC51SketchViewUserControl.ValueControlEnabled = true;
            this.SC51SketchViewUserControl.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.SC51SketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.TextBox;
            this.SC51SketchViewUserControl.ValueControlWidth = 175F;
            this.SC51SketchViewUserControl.WTooltipText = "";
            // 
            // SC46SketchViewUserControl
            // 
            this.SC46SketchViewUserControl.ControlVisible = true;
            this.SC46SketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("SC46SketchViewUserControl.EnumItems")));
            this.SC46SketchViewUserControl.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.SC46SketchViewUserControl, "SC46SketchViewUserControl");
            this.SC46SketchViewUserControl.GroupName = null;
            this.SC46SketchViewUserControl.HideLongLabel = true;
            this.SC46SketchViewUserControl.HideModifySymbol = false;
            this.SC46SketchViewUserControl.InfoToolTipText = "Set the reference frequency in the positive direction for the activation of the s" +
    "afety function STO.\r\n(Only if the SC48: SLS Pos Threshold <>0)";
            this.SC46SketchViewUserControl.IsAcceptDiscard = false;
            this.SC46SketchViewUserControl.IsMandatoryField = false;
            this.SC46SketchViewUserControl.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.SC46SketchViewUserControl.LabelText = "SC46 : SLS pos standstill level";
            this.SC46SketchViewUserControl.LabelWidth = 250F;
            this.SC46SketchViewUserControl.LinkedParameterName = "SC46";
            this.SC46SketchViewUserControl.MaxValue = null;
            this.SC46SketchViewUserControl.MinValue = null;
            this.SC46SketchViewUserControl.ModifiedFs = true;
            this.SC46SketchViewUserControl.Name = "SC46SketchViewUserControl";
            this.SC46SketchViewUserControl.RadioNOTEXT = "";
            this.SC46SketchViewUserControl.RadioYESTEXT = "";
            this.SC46SketchViewUserControl.ShowInfoIcon = true;
            this.SC46SketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.FirstGeneration;
            this.SC46SketchViewUserControl.ToolTipDelay = 5000;
            this.SC46SketchViewUserControl.Value = "";
            this.SC46SketchViewUserControl.ValueControlEnabled = true;
            this.SC46SketchViewUserControl.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.SC46SketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.TextBox;
            this.SC46SketchViewUserControl.ValueControlWidth = 175F;
            this.SC46SketchViewUserControl.WTooltipText = "";
            // 
            // SC47SketchViewUserControl
            // 
            this.SC47SketchViewUserControl.ControlVisible = true;
            this.SC47SketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("SC47SketchViewUserControl.EnumItems")));
            this.SC47SketchViewUserControl.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.SC47SketchViewUserControl, "SC47SketchViewUserControl");
            this.SC47SketchViewUserControl.GroupName = null;
            this.SC47SketchViewUserControl.HideLongLabel = true;
            this.SC47SketchViewUserControl.HideModifySymbol = false;
            this.SC47SketchViewUserControl.InfoToolTipText = "Set the reference frequency in the negative direction for the activation of the s" +
    "afety function STO.\r\n(Only if the SC49: SLS Negative Threshold <> 0)";
            this.SC47SketchViewUserControl.IsAcceptDiscard = false;
            this.SC47SketchViewUserControl.IsMandatoryField = false;
            this.SC47SketchViewUserControl.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.SC47SketchViewUserControl.LabelText = "SC47 : SLS neg standstill level";
            this.SC47SketchViewUserControl.LabelWidth = 250F;
            this.SC47SketchViewUserControl.LinkedParameterName = "SC47";
            this.SC47SketchViewUserControl.MaxValue = null;
            this.SC47SketchViewUserControl.MinValue = null;
            this.SC47SketchViewUserControl.ModifiedFs = true;
            this.SC47SketchViewUserControl.Name = "SC47SketchViewUserControl";
            this.SC47SketchViewUserControl.RadioNOTEXT = "";
            this.SC47SketchViewUserControl.RadioYESTEXT = "";
            this.SC47SketchViewUserControl.ShowInfoIcon = true;
            this.SC47SketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.FirstGeneration;
            this.SC47SketchViewUserControl.ToolTipDelay = 5000;
            this.SC47SketchViewUserControl.Value = "";
            this.SC47SketchViewUserControl.ValueControlEnabled = true;
            this.SC47SketchViewUserControl.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.SC47SketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.TextBox;
            this.SC47SketchViewUserControl.ValueControlWidth = 175F;
            this.SC47SketchViewUserControl.WTooltipText = "";
            // 
            // customCollapseGroupContainer1
            // 
            resources.ApplyResources(this.customCollapseGroupContainer1, "customCollapseGroupContainer1");
            this.customCollapseGroupContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.customCollapseGroupContainer1.Collapse = false;
            this.customCollapseGroupContainer1.Controls.Add(this.flowLayoutPanel1);
            this.customCollapseGroupContainer1.LabelText = "Safety Function SLS Settings";
            this.customCollapseGroupContainer1.LabelTextBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(173)))), ((int)(((byte)(60)))));
            this.customCollapseGroupContainer1.LabelTextForeColor = System.Drawing.Color.White;
            this.customCollapseGroupContainer1.Name = "customCollapseGroupContainer1";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.SC39SketchViewUserControl);
            this.flowLayoutPanel1.Controls.Add(this.SC40SketchViewUserControl);
            this.flowLayoutPanel1.Controls.Add(this.SC41SketchViewUserControl);
            this.flowLayoutPanel1.Controls.Add(this.SC42SketchViewUserControl);
            this.flowLayoutPanel1.Controls.Add(this.SC43SketchViewUserControl);
            this.flowLayoutPanel1.Controls.Add(this.SC44SketchViewUserControl);
            this.flowLayoutPanel1.Controls.Add(this.SC48sketchviewUserControl1);
            this.flowLayoutPanel1.Controls.Add(this.SC49sketchviewUserControl2);
            this.flowLayoutPanel1.Controls.Add(this.SC50SketchViewUserControl);
            this.flowLayoutPanel1.Controls.Add(this.SC51SketchViewUserControl);
            this.flowLayoutPanel1.Controls.Add(this.SC46SketchViewUserControl);
            this.flowLayoutPanel1.Controls.Add(this.SC47SketchViewUserControl);
            this.flowLayoutPanel1.Controls.Add(this.SC52SketchViewUserControl);
            this.flowLayoutPanel1.Controls.Add(this.SC53SketchViewUserControl);
            this.flowLayoutPanel1.Controls.Add(this.SC54SketchViewUserControl);
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // SC39SketchViewUserControl
            // 
            this.SC39SketchViewUserControl.ControlVisible = true;
            this.SC39SketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("SC39SketchViewUserControl.EnumItems")));
            this.SC39SketchViewUserControl.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.SC39SketchViewUserControl, "SC39SketchViewUserControl");
            this.SC39SketchViewUserControl.GroupName = null;
            this.SC39SketchViewUserControl.HideLongLabel = true;
            this.SC39SketchViewUserControl.HideModifySymbol = false;
            this.SC39SketchViewUserControl.InfoToolTipText = "Select the SLS type to Set.";
            this.SC39SketchViewUserControl.IsAcceptDiscard = false;
            this.SC39SketchViewUserControl.IsMandatoryField = false;
            this.SC39SketchViewUserControl.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.SC39SketchViewUserControl.LabelText = "SC39 : SLS Type";
            this.SC39SketchViewUserControl.LabelWidth = 250F;
            this.SC39SketchViewUserControl.LinkedParameterName = "SC39";
            this.SC39SketchViewUserControl.MaxValue = "";
            this.SC39SketchViewUserControl.MinValue = "";
            this.SC39SketchViewUserControl.ModifiedFs = true;
            this.SC39SketchViewUserControl.Name = "SC39SketchViewUserControl";
            this.SC39SketchViewUserControl.RadioNOTEXT = "";
            this.SC39SketchViewUserControl.RadioYESTEXT = "";
            this.SC39SketchViewUserControl.ShowInfoIcon = true;
            this.SC39SketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.FirstGeneration;
            this.SC39SketchViewUserControl.ToolTipDelay = 5000;
            this.SC39SketchViewUserControl.Value = "";
            this.SC39SketchViewUserControl.ValueControlEnabled = true;
            this.SC39SketchViewUserControl.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.SC39SketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.ComboBox;
            this.SC39SketchViewUserControl.ValueControlWidth = 175F;
            this.SC39SketchViewUserControl.WTooltipText = "";

            // 
            // SC42SketchViewUserControl
            // 
            this.SC42SketchViewUserControl.ControlVisible = true;
            this.SC42SketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("SC42SketchViewUserControl.EnumItems")));
            this.SC42SketchViewUserControl.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.SC42SketchViewUserControl, "SC42SketchViewUserControl");
            this.SC42SketchViewUserControl.GroupName = null;
            this.SC42SketchViewUserControl.HideLongLabel = true;
            this.SC42SketchViewUserControl.HideModifySymbol = false;
            this.SC42SketchViewUserControl.InfoToolTipText = "Set the delay, during which the drive must start decelerating the motor. (The val" +
    "ue is pre-set to zero for SLS type 2)";
            this.SC42SketchViewUserControl.IsAcceptDiscard = false;
            this.SC42SketchViewUserControl.IsMandatoryField = false;
            this.SC42SketchViewUserControl.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.SC42SketchViewUserControl.LabelText = "SC42 : SLS/SS2 ramp delay";
            this.SC42SketchViewUserControl.LabelWidth = 250F;
            this.SC42SketchViewUserControl.LinkedParameterName = "SC42";
            this.SC42SketchViewUserControl.MaxValue = null;
            this.SC42SketchViewUserControl.MinValue = null;
            this.SC42SketchViewUserControl.ModifiedFs = true;
            this.SC42SketchViewUserControl.Name = "SC42SketchViewUserControl";
            this.SC42SketchViewUserControl.RadioNOTEXT = "";
            this.SC42SketchViewUserControl.RadioYESTEXT = "";
            this.SC42SketchViewUserControl.ShowInfoIcon = true;
            this.SC42SketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.FirstGeneration;
            this.SC42SketchViewUserControl.ToolTipDelay = 5000;
            this.SC42SketchViewUserControl.Value = "";
            this.SC42SketchViewUserControl.ValueControlEnabled = true;
            this.SC42SketchViewUserControl.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.SC42SketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.TextBox;
            this.SC42SketchViewUserControl.ValueControlWidth = 175F;
            this.SC42SketchViewUserControl.WTooltipText = "";
            // 
            // SC44SketchViewUserControl
            // 
            this.SC44SketchViewUserControl.ControlVisible = true;
            this.SC44SketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("SC44SketchViewUserControl.EnumItems")));
            this.SC44SketchViewUserControl.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.SC44SketchViewUserControl, "SC44SketchViewUserControl");
            this.SC44SketchViewUserControl.GroupName = null;
            this.SC44SketchViewUserControl.HideLongLabel = true;
            this.SC44SketchViewUserControl.HideModifySymbol = false;
            this.SC44SketchViewUserControl.InfoToolTipText = "Set the response for SLS monitored ramp violation. (This parameter is preset dep" +
    "ending on the selected SLS type)";
            this.SC44SketchViewUserControl.IsAcceptDiscard = false;
            this.SC44SketchViewUserControl.IsMandatoryField = false;
            this.SC44SketchViewUserControl.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.SC44SketchViewUserControl.LabelText = "SC44 : SLS/SS2 ramp violation reaction";
            this.SC44SketchViewUserControl.LabelWidth = 250F;
            this.SC44SketchViewUserControl.LinkedParameterName = "SC44";
            this.SC44SketchViewUserControl.MaxValue = "";
            this.SC44SketchViewUserControl.MinValue = "";
            this.SC44SketchViewUserControl.ModifiedFs = true;
            this.SC44SketchViewUserControl.Name = "SC44SketchViewUserControl";
            this.SC44SketchViewUserControl.RadioNOTEXT = "";
            this.SC44SketchViewUserControl.RadioYESTEXT = "";
            this.SC44SketchViewUserControl.ShowInfoIcon = true;
            this.SC44SketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.FirstGeneration;
            this.SC44SketchViewUserControl.ToolTipDelay = 5000;
            this.SC44SketchViewUserControl.Value = "";
            this.SC44SketchViewUserControl.ValueControlEnabled = true;
            this.SC44SketchViewUserControl.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.SC44SketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.ComboBox;
            this.SC44SketchViewUserControl.ValueControlWidth = 175F;
            this.SC44SketchViewUserControl.WTooltipText = "";
            // 

            // SC52SketchViewUserControl
            // 
            this.SC52SketchViewUserControl.ControlVisible = true;
            this.SC52SketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("SC52SketchViewUserControl.EnumItems")));
            this.SC52SketchViewUserControl.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.SC52SketchViewUserControl, "SC52SketchViewUserControl");
            this.SC52SketchViewUserControl.GroupName = null;
            this.SC52SketchViewUserControl.HideLongLabel = true;
            this.SC52SketchViewUserControl.HideModifySymbol = false;
            this.SC52SketchViewUserControl.InfoToolTipText = "Select the speed limit - This parameter is preset depending on the selected SLS " +
    "type. \r\n(Current Speed: Motor speed is limited to actual motor speed).";
            this.SC52SketchViewUserControl.IsAcceptDiscard = false;
            this.SC52SketchViewUserControl.IsMandatoryField = false;
            this.SC52SketchViewUserControl.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.SC52SketchViewUserControl.LabelText = "SC52 : SLS speed limitation";
            this.SC52SketchViewUserControl.LabelWidth = 250F;
            this.SC52SketchViewUserControl.LinkedParameterName = "SC52";
            this.SC52SketchViewUserControl.MaxValue = "";
            this.SC52SketchViewUserControl.MinValue = "";
            this.SC52SketchViewUserControl.ModifiedFs = true;
            this.SC52SketchViewUserControl.Name = "SC52SketchViewUserControl";
            this.SC52SketchViewUserControl.RadioNOTEXT = "";
            this.SC52SketchViewUserControl.RadioYESTEXT = "";
            this.SC52SketchViewUserControl.ShowInfoIcon = true;
            this.SC52SketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.FirstGeneration;
            this.SC52SketchViewUserControl.ToolTipDelay = 5000;
            this.SC52SketchViewUserControl.Value = "";
            this.SC52SketchViewUserControl.ValueControlEnabled = true;
            this.SC52SketchViewUserControl.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.SC52SketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.ComboBox;
            this.SC52SketchViewUserControl.ValueControlWidth = 175F;
            this.SC52SketchViewUserControl.WTooltipText = "";
            // 
            // SC53SketchViewUserControl
            // 
            this.SC53SketchViewUserControl.ControlVisible = true;
            this.SC53SketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("SC53SketchViewUserControl.EnumItems")));
            this.SC53SketchViewUserControl.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.SC53SketchViewUserControl, "SC53SketchViewUserControl");
            this.SC53SketchViewUserControl.GroupName = null;
            this.SC53SketchViewUserControl.HideLongLabel = true;
            this.SC53SketchViewUserControl.HideModifySymbol = false;
            this.SC53SketchViewUserControl.InfoToolTipText = "Set the response for SLS speed limit violation - This parameter is preset dependi" +
    "ng on the selected SLS type. ";
            this.SC53SketchViewUserControl.IsAcceptDiscard = false;
            this.SC53SketchViewUserControl.IsMandatoryField = false;
            this.SC53SketchViewUserControl.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.SC53SketchViewUserControl.LabelText = "SC53 : SLS speed violation reaction";
            this.SC53SketchViewUserControl.LabelWidth = 250F;
            this.SC53SketchViewUserControl.LinkedParameterName = "SC53";
            this.SC53SketchViewUserControl.MaxValue = "";
            this.SC53SketchViewUserControl.MinValue = "";
            this.SC53SketchViewUserControl.ModifiedFs = true;
            this.SC53SketchViewUserControl.Name = "SC53SketchViewUserControl";
            this.SC53SketchViewUserControl.RadioNOTEXT = "";
            this.SC53SketchViewUserControl.RadioYESTEXT = "";
            this.SC53SketchViewUserControl.ShowInfoIcon = true;
            this.SC53SketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.FirstGeneration;
            this.SC53SketchViewUserControl.ToolTipDelay = 5000;
            this.SC53SketchViewUserControl.Value = "";
            this.SC53SketchViewUserControl.ValueControlEnabled = true;
            this.SC53SketchViewUserControl.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.SC53SketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.ComboBox;
            this.SC53SketchViewUserControl.ValueControlWidth = 175F;
            this.SC53SketchViewUserControl.WTooltipText = "";
            // 
            // SC54SketchViewUserControl
            // 
            this.SC54SketchViewUserControl.ControlVisible = true;
            this.SC54SketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("SC54SketchViewUserControl.EnumItems")));
            this.SC54SketchViewUserControl.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.SC54SketchViewUserControl, "SC54SketchViewUserControl");
            this.SC54SketchViewUserControl.GroupName = null;
            this.SC54SketchViewUserControl.HideLongLabel = true;
            this.SC54SketchViewUserControl.HideModifySymbol = false;
            this.SC54SketchViewUserControl.InfoToolTipText = resources.GetString("SC54SketchViewUserControl.InfoToolTipText");
            this.SC54SketchViewUserControl.IsAcceptDiscard = false;
            this.SC54SketchViewUserControl.IsMandatoryField = false;
            this.SC54SketchViewUserControl.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.SC54SketchViewUserControl.LabelText = "SC54 : SLS wait time";
            this.SC54SketchViewUserControl.LabelWidth = 250F;
            this.SC54SketchViewUserControl.LinkedParameterName = "SC54";
            this.SC54SketchViewUserControl.MaxValue = null;
            this.SC54SketchViewUserControl.MinValue = null;
            this.SC54SketchViewUserControl.ModifiedFs = true;
            this.SC54SketchViewUserControl.Name = "SC54SketchViewUserControl";
            this.SC54SketchViewUserControl.RadioNOTEXT = "";
            this.SC54SketchViewUserControl.RadioYESTEXT = "";
            this.SC54SketchViewUserControl.ShowInfoIcon = true;
            this.SC54SketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.FirstGeneration;
            this.SC54SketchViewUserControl.ToolTipDelay = 5000;
            this.SC54SketchViewUserControl.Value = "";
            this.SC54SketchViewUserControl.ValueControlEnabled = true;
            this.SC54SketchViewUserControl.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.SC54SketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.TextBox;
            this.SC54SketchViewUserControl.ValueControlWidth = 175F;
            this.SC54SketchViewUserControl.WTooltipText = "";
            // 
            // SlsMainPanel
            // 
            resources.ApplyResources(this.SlsMainPanel, "SlsMainPanel");
            this.SlsMainPanel.Name = "SlsMainPanel";
            this.SlsMainPanel.TabStop = false;
            // 
            // SlsSafetyPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.SlsMainPanel);
            this.Controls.Add(this.customCollapseGroupContainer1);
            this.Controls.Add(this.label22);
            this.Name = "SlsSafetyPanel";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Equal;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Equal;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Equal;
            this.customCollapseGroupContainer1.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SlsMainPanel)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label22;
        private CommonDtmPanels.Common.SketchviewUserControl SC39SketchViewUserControl;
        private CommonDtmPanels.Common.SketchviewUserControl SC46SketchViewUserControl;
        private CommonDtmPanels.Common.SketchviewUserControl SC47SketchViewUserControl;
        private CommonDtmPanels.Common.SketchviewUserControl SC43SketchViewUserControl;
        private CommonDtmPanels.Common.SketchviewUserControl SC42SketchViewUserControl;
        private CommonDtmPanels.Common.SketchviewUserControl SC41SketchViewUserControl;
        private CommonDtmPanels.Common.SketchviewUserControl SC52SketchViewUserControl;
        private CommonDtmPanels.Common.SketchviewUserControl SC40SketchViewUserControl;
        private CommonDtmPanels.Common.SketchviewUserControl SC50SketchViewUserControl;
        private CommonDtmPanels.Common.SketchviewUserControl SC51SketchViewUserControl;
        private CommonDtmPanels.Common.SketchviewUserControl SC44SketchViewUserControl;
        private CommonDtmPanels.Common.SketchviewUserControl SC53SketchViewUserControl;
        private CommonDtmControls.CustomControls.CustomCollapseGroupContainer customCollapseGroupContainer1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private CommonDtmPanels.Common.SketchviewUserControl SC48sketchviewUserControl1;
        private CommonDtmPanels.Common.SketchviewUserControl SC49sketchviewUserControl2;
        private CommonDtmPanels.Common.SketchviewUserControl SC54SketchViewUserControl;
        private System.Windows.Forms.PictureBox SlsMainPanel;
    }
}
