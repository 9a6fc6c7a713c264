namespace CommonSafetyPanel.Settings
{
    partial class Input_OutputPanel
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Input_OutputPanel));
            this.customCollapseGroupContainer3 = new CommonDtmControls.CustomControls.CustomCollapseGroupContainer();
            this.SC11SketchviewUserControl1 = new CommonDtmPanels.Common.SketchviewUserControl();
            this.SC10SketchviewUserControl1 = new CommonDtmPanels.Common.SketchviewUserControl();
            this.SC28sketchviewUserControl3 = new CommonDtmPanels.Common.SketchviewUserControl();
            this.customCollapseGroupContainer5 = new CommonDtmControls.CustomControls.CustomCollapseGroupContainer();
            this.SC21SketchViewUserControl1 = new CommonDtmPanels.Common.SketchviewUserControl();
            this.SC20SketchViewUserControl1 = new CommonDtmPanels.Common.SketchviewUserControl();
            this.SC19SketchViewUserControl1 = new CommonDtmPanels.Common.SketchviewUserControl();
            this.SC18SketchViewUserControl1 = new CommonDtmPanels.Common.SketchviewUserControl();
            this.customCollapseGroupContainer4 = new CommonDtmControls.CustomControls.CustomCollapseGroupContainer();
            this.SC12sketchviewUserControl1 = new CommonDtmPanels.Common.SketchviewUserControl();
            this.SC13SketchviewUserControl1 = new CommonDtmPanels.Common.SketchviewUserControl();
            this.customCollapseGroupContainer2 = new CommonDtmControls.CustomControls.CustomCollapseGroupContainer();
            this.SC56SketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.SC26sketchviewUserControl5 = new CommonDtmPanels.Common.SketchviewUserControl();
            this.SC25sketchviewUserControl2 = new CommonDtmPanels.Common.SketchviewUserControl();
            this.SC22sketchviewUserControl1 = new CommonDtmPanels.Common.SketchviewUserControl();
            this.SC27SketchviewUserControl1 = new CommonDtmPanels.Common.SketchviewUserControl();
            this.customCollapseGroupContainer1 = new CommonDtmControls.CustomControls.CustomCollapseGroupContainer();
            this.SC09SketchviewUserControl1 = new CommonDtmPanels.Common.SketchviewUserControl();
            this.SC08SketchviewUserControl1 = new CommonDtmPanels.Common.SketchviewUserControl();
            this.label1 = new System.Windows.Forms.Label();
            this.flpInputOutput = new System.Windows.Forms.FlowLayoutPanel();
            this.customCollapseGroupContainer3.SuspendLayout();
            this.customCollapseGroupContainer5.SuspendLayout();
            this.customCollapseGroupContainer4.SuspendLayout();
            this.customCollapseGroupContainer2.SuspendLayout();
            this.customCollapseGroupContainer1.SuspendLayout();
            this.flpInputOutput.SuspendLayout();
            this.SuspendLayout();
            // 
            // customCollapseGroupContainer3
            // 
            this.customCollapseGroupContainer3.Collapse = false;
            this.customCollapseGroupContainer3.Controls.Add(this.SC11SketchviewUserControl1);
            this.customCollapseGroupContainer3.Controls.Add(this.SC10SketchviewUserControl1);
            this.customCollapseGroupContainer3.Controls.Add(this.SC28sketchviewUserControl3);
            this.customCollapseGroupContainer3.LabelText = "   Guard Acknowledge Settings";
            this.customCollapseGroupContainer3.LabelTextBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(173)))), ((int)(((byte)(60)))));
            this.customCollapseGroupContainer3.LabelTextForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.customCollapseGroupContainer3, "customCollapseGroupContainer3");
            this.customCollapseGroupContainer3.Name = "customCollapseGroupContainer3";
            this.customCollapseGroupContainer3.SizeChanged += new System.EventHandler(this.OnSizeChanged);
            // 
            // SC11SketchviewUserControl1
            // 
            this.SC11SketchviewUserControl1.ControlVisible = true;
            this.SC11SketchviewUserControl1.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("SC11SketchviewUserControl1.EnumItems")));
            this.SC11SketchviewUserControl1.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.SC11SketchviewUserControl1, "SC11SketchviewUserControl1");
            this.SC11SketchviewUserControl1.GroupName = null;
            this.SC11SketchviewUserControl1.HideModifySymbol = false;
            this.SC11SketchviewUserControl1.InfoToolTipText = "Select the guard acknowledge function is Selected to the safety-related input";
            this.SC11SketchviewUserControl1.IsAcceptDiscard = false;
            this.SC11SketchviewUserControl1.IsMandatoryField = false;
            this.SC11SketchviewUserControl1.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.SC11SketchviewUserControl1.LabelText = "SC11 : GuardAck Input assignment";
            this.SC11SketchviewUserControl1.LabelWidth = 245F;
            this.SC11SketchviewUserControl1.LinkedParameterName = "SC11";
            this.SC11SketchviewUserControl1.MaxValue = "";
            this.SC11SketchviewUserControl1.MinValue = "";
            this.SC11SketchviewUserControl1.ModifiedFs = true;
            this.SC11SketchviewUserControl1.Name = "SC11SketchviewUserControl1";
            this.SC11SketchviewUserControl1.RadioNOTEXT = "";
            this.SC11SketchviewUserControl1.RadioYESTEXT = "";
            this.SC11SketchviewUserControl1.ShowInfoIcon = true;
            this.SC11SketchviewUserControl1.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.Default;
            this.SC11SketchviewUserControl1.Tag = "GuardAck";
            this.SC11SketchviewUserControl1.ToolTipDelay = 5000;
            this.SC11SketchviewUserControl1.Value = "";
            this.SC11SketchviewUserControl1.ValueControlEnabled = true;
            this.SC11SketchviewUserControl1.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.SC11SketchviewUserControl1.ValueControlType = CommonDtmShared.Common.ValueControlType.ComboBox;
            this.SC11SketchviewUserControl1.ValueControlWidth = 225F;
            this.SC11SketchviewUserControl1.WTooltipText = "";
            // 
            // SC10SketchviewUserControl1
            // 
            this.SC10SketchviewUserControl1.ControlVisible = true;
            this.SC10SketchviewUserControl1.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("SC10SketchviewUserControl1.EnumItems")));
            this.SC10SketchviewUserControl1.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.SC10SketchviewUserControl1, "SC10SketchviewUserControl1");
            this.SC10SketchviewUserControl1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.SC10SketchviewUserControl1.GroupName = null;
            this.SC10SketchviewUserControl1.HideModifySymbol = false;
            this.SC10SketchviewUserControl1.InfoToolTipText = "Activate/inactivate the guard acknowledge function";
            this.SC10SketchviewUserControl1.IsAcceptDiscard = false;
            this.SC10SketchviewUserControl1.IsMandatoryField = false;
            this.SC10SketchviewUserControl1.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.SC10SketchviewUserControl1.LabelText = "SC10 : Function GuardAck";
            this.SC10SketchviewUserControl1.LabelWidth = 240F;
            this.SC10SketchviewUserControl1.LinkedParameterName = "SC10";
            this.SC10SketchviewUserControl1.MaxValue = "";
            this.SC10SketchviewUserControl1.MinValue = "";
            this.SC10SketchviewUserControl1.ModifiedFs = true;
            this.SC10SketchviewUserControl1.Name = "SC10SketchviewUserControl1";
            this.SC10SketchviewUserControl1.RadioNOTEXT = "Inactive";
            this.SC10SketchviewUserControl1.RadioYESTEXT = "Active";
            this.SC10SketchviewUserControl1.ShowInfoIcon = true;
            this.SC10SketchviewUserControl1.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.Default;
            this.SC10SketchviewUserControl1.ToolTipDelay = 5000;
            this.SC10SketchviewUserControl1.Value = "";
            this.SC10SketchviewUserControl1.ValueControlEnabled = true;
            this.SC10SketchviewUserControl1.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.SC10SketchviewUserControl1.ValueControlType = CommonDtmShared.Common.ValueControlType.RadioButton;
            this.SC10SketchviewUserControl1.ValueControlWidth = 225F;
            this.SC10SketchviewUserControl1.WTooltipText = "";
            // 
            // SC28sketchviewUserControl3
            // 
            this.SC28sketchviewUserControl3.ControlVisible = true;
            this.SC28sketchviewUserControl3.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("SC28sketchviewUserControl3.EnumItems")));
            this.SC28sketchviewUserControl3.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.SC28sketchviewUserControl3, "SC28sketchviewUserControl3");
            this.SC28sketchviewUserControl3.GroupName = null;
            this.SC28sketchviewUserControl3.HideModifySymbol = false;
            this.SC28sketchviewUserControl3.InfoToolTipText = "Select the safety function SS2 to the safety-related input (Only if the encoder is  Setd)";
            this.SC28sketchviewUserControl3.IsAcceptDiscard = false;
            this.SC28sketchviewUserControl3.IsMandatoryField = false;
            this.SC28sketchviewUserControl3.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.SC28sketchviewUserControl3.LabelText = "SC28 : Function SS2 assignment";
            this.SC28sketchviewUserControl3.LabelWidth = 245F;
            this.SC28sketchviewUserControl3.LinkedParameterName = "SC28";
            this.SC28sketchviewUserControl3.MaxValue = "";
            this.SC28sketchviewUserControl3.MinValue = "";
            this.SC28sketchviewUserControl3.ModifiedFs = true;
            this.SC28sketchviewUserControl3.Name = "SC28sketchviewUserControl3";
            this.SC28sketchviewUserControl3.RadioNOTEXT = "";
            this.SC28sketchviewUserControl3.RadioYESTEXT = "";
            this.SC28sketchviewUserControl3.ShowInfoIcon = true;
            this.SC28sketchviewUserControl3.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.Default;
            this.SC28sketchviewUserControl3.Tag = "SS2";
            this.SC28sketchviewUserControl3.ToolTipDelay = 5000;
            this.SC28sketchviewUserControl3.Value = "";
            this.SC28sketchviewUserControl3.ValueControlEnabled = true;
            this.SC28sketchviewUserControl3.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.SC28sketchviewUserControl3.ValueControlType = CommonDtmShared.Common.ValueControlType.ComboBox;
            this.SC28sketchviewUserControl3.ValueControlWidth = 246F;
            this.SC28sketchviewUserControl3.WTooltipText = "";
            // 
            // customCollapseGroupContainer5
            // 
            this.customCollapseGroupContainer5.Collapse = false;
            this.customCollapseGroupContainer5.Controls.Add(this.SC21SketchViewUserControl1);
            this.customCollapseGroupContainer5.Controls.Add(this.SC20SketchViewUserControl1);
            this.customCollapseGroupContainer5.Controls.Add(this.SC19SketchViewUserControl1);
            this.customCollapseGroupContainer5.Controls.Add(this.SC18SketchViewUserControl1);
            this.customCollapseGroupContainer5.LabelText = "   Safety-Related Output Settings";
            this.customCollapseGroupContainer5.LabelTextBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(173)))), ((int)(((byte)(60)))));
            this.customCollapseGroupContainer5.LabelTextForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.customCollapseGroupContainer5, "customCollapseGroupContainer5");
            this.customCollapseGroupContainer5.Name = "customCollapseGroupContainer5";
            this.customCollapseGroupContainer5.SizeChanged += new System.EventHandler(this.OnSizeChanged);
            // 
            // SC21SketchViewUserControl1
            // 
            this.SC21SketchViewUserControl1.ControlVisible = true;
            this.SC21SketchViewUserControl1.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("SC21SketchViewUserControl1.EnumItems")));
            this.SC21SketchViewUserControl1.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.SC21SketchViewUserControl1, "SC21SketchViewUserControl1");
            this.SC21SketchViewUserControl1.GroupName = null;
            this.SC21SketchViewUserControl1.HideModifySymbol = false;
            this.SC21SketchViewUserControl1.InfoToolTipText = "Set the safety output to indicate the status of the safety module (status of the input, output, error, and so on)";
            this.SC21SketchViewUserControl1.IsAcceptDiscard = false;
            this.SC21SketchViewUserControl1.IsMandatoryField = false;
            this.SC21SketchViewUserControl1.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.SC21SketchViewUserControl1.LabelText = "SC21 :  SQ2B Function";
            this.SC21SketchViewUserControl1.LabelWidth = 245F;
            this.SC21SketchViewUserControl1.LinkedParameterName = "SC21";
            this.SC21SketchViewUserControl1.MaxValue = "";
            this.SC21SketchViewUserControl1.MinValue = "";
            this.SC21SketchViewUserControl1.ModifiedFs = true;
            this.SC21SketchViewUserControl1.Name = "SC21SketchViewUserControl1";
            this.SC21SketchViewUserControl1.RadioNOTEXT = "";
            this.SC21SketchViewUserControl1.RadioYESTEXT = "";
            this.SC21SketchViewUserControl1.ShowInfoIcon = true;
            this.SC21SketchViewUserControl1.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.Default;
            this.SC21SketchViewUserControl1.ToolTipDelay = 5000;
            this.SC21SketchViewUserControl1.Value = "";
            this.SC21SketchViewUserControl1.ValueControlEnabled = true;
            this.SC21SketchViewUserControl1.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.SC21SketchViewUserControl1.ValueControlType = CommonDtmShared.Common.ValueControlType.ComboBox;
            this.SC21SketchViewUserControl1.ValueControlWidth = 225F;
            this.SC21SketchViewUserControl1.WTooltipText = "";
            // 
            // SC20SketchViewUserControl1
            // 
            this.SC20SketchViewUserControl1.ControlVisible = true;
            this.SC20SketchViewUserControl1.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("SC20SketchViewUserControl1.EnumItems")));
            this.SC20SketchViewUserControl1.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.SC20SketchViewUserControl1, "SC20SketchViewUserControl1");
            this.SC20SketchViewUserControl1.GroupName = null;
            this.SC20SketchViewUserControl1.HideModifySymbol = false;
            this.SC20SketchViewUserControl1.InfoToolTipText = "Set the safety output which indicates the status of the safety module (status of the input, output, error, and so on)";
            this.SC20SketchViewUserControl1.IsAcceptDiscard = false;
            this.SC20SketchViewUserControl1.IsMandatoryField = false;
            this.SC20SketchViewUserControl1.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.SC20SketchViewUserControl1.LabelText = "SC20 : SQ2A Function";
            this.SC20SketchViewUserControl1.LabelWidth = 245F;
            this.SC20SketchViewUserControl1.LinkedParameterName = "SC20";
            this.SC20SketchViewUserControl1.MaxValue = "";
            this.SC20SketchViewUserControl1.MinValue = "";
            this.SC20SketchViewUserControl1.ModifiedFs = true;
            this.SC20SketchViewUserControl1.Name = "SC20SketchViewUserControl1";
            this.SC20SketchViewUserControl1.RadioNOTEXT = "";
            this.SC20SketchViewUserControl1.RadioYESTEXT = "";
            this.SC20SketchViewUserControl1.ShowInfoIcon = true;
            this.SC20SketchViewUserControl1.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.Default;
            this.SC20SketchViewUserControl1.ToolTipDelay = 5000;
            this.SC20SketchViewUserControl1.Value = "";
            this.SC20SketchViewUserControl1.ValueControlEnabled = true;
            this.SC20SketchViewUserControl1.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.SC20SketchViewUserControl1.ValueControlType = CommonDtmShared.Common.ValueControlType.ComboBox;
            this.SC20SketchViewUserControl1.ValueControlWidth = 225F;
            this.SC20SketchViewUserControl1.WTooltipText = "";
            // 
            // SC19SketchViewUserControl1
            // 
            this.SC19SketchViewUserControl1.ControlVisible = true;
            this.SC19SketchViewUserControl1.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("SC19SketchViewUserControl1.EnumItems")));
            this.SC19SketchViewUserControl1.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.SC19SketchViewUserControl1, "SC19SketchViewUserControl1");
            this.SC19SketchViewUserControl1.GroupName = null;
            this.SC19SketchViewUserControl1.HideModifySymbol = false;
            this.SC19SketchViewUserControl1.InfoToolTipText = "Set the delay after which the safety output is high (1).";
            this.SC19SketchViewUserControl1.IsAcceptDiscard = false;
            this.SC19SketchViewUserControl1.IsMandatoryField = false;
            this.SC19SketchViewUserControl1.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.SC19SketchViewUserControl1.LabelText = "SC19 : SQ1 Delay Time";
            this.SC19SketchViewUserControl1.LabelWidth = 245F;
            this.SC19SketchViewUserControl1.LinkedParameterName = "SC19";
            this.SC19SketchViewUserControl1.MaxValue = null;
            this.SC19SketchViewUserControl1.MinValue = null;
            this.SC19SketchViewUserControl1.ModifiedFs = true;
            this.SC19SketchViewUserControl1.Name = "SC19SketchViewUserControl1";
            this.SC19SketchViewUserControl1.RadioNOTEXT = "";
            this.SC19SketchViewUserControl1.RadioYESTEXT = "";
            this.SC19SketchViewUserControl1.ShowInfoIcon = true;
            this.SC19SketchViewUserControl1.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.Default;
            this.SC19SketchViewUserControl1.ToolTipDelay = 5000;
            this.SC19SketchViewUserControl1.Value = "";
            this.SC19SketchViewUserControl1.ValueControlEnabled = true;
            this.SC19SketchViewUserControl1.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.SC19SketchViewUserControl1.ValueControlType = CommonDtmShared.Common.ValueControlType.TextBox;
            this.SC19SketchViewUserControl1.ValueControlWidth = 225F;
            this.SC19SketchViewUserControl1.WTooltipText = "";
            // 
            // SC18SketchViewUserControl1
            // 
            this.SC18SketchViewUserControl1.ControlVisible = true;
            this.SC18SketchViewUserControl1.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("SC18SketchViewUserControl1.EnumItems")));
            this.SC18SketchViewUserControl1.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.SC18SketchViewUserControl1, "SC18SketchViewUserControl1");
            this.SC18SketchViewUserControl1.GroupName = null;
            this.SC18SketchViewUserControl1.HideModifySymbol = false;
            this.SC18SketchViewUserControl1.InfoToolTipText = resources.GetString("SC18SketchViewUserControl1.InfoToolTipText");
            this.SC18SketchViewUserControl1.IsAcceptDiscard = false;
            this.SC18SketchViewUserControl1.IsMandatoryField = false;
            this.SC18SketchViewUserControl1.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.SC18SketchViewUserControl1.LabelText = "SC18 : SQ1 Function";
            this.SC18SketchViewUserControl1.LabelWidth = 245F;
            this.SC18SketchViewUserControl1.LinkedParameterName = "SC18";
            this.SC18SketchViewUserControl1.MaxValue = "";
            this.SC18SketchViewUserControl1.MinValue = "";
            this.SC18SketchViewUserControl1.ModifiedFs = true;
            this.SC18SketchViewUserControl1.Name = "SC18SketchViewUserControl1";
            this.SC18SketchViewUserControl1.RadioNOTEXT = "";
            this.SC18SketchViewUserControl1.RadioYESTEXT = "";
            this.SC18SketchViewUserControl1.ShowInfoIcon = true;
            this.SC18SketchViewUserControl1.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.Default;
            this.SC18SketchViewUserControl1.ToolTipDelay = 10000;
            this.SC18SketchViewUserControl1.Value = "";
            this.SC18SketchViewUserControl1.ValueControlEnabled = true;
            this.SC18SketchViewUserControl1.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.SC18SketchViewUserControl1.ValueControlType = CommonDtmShared.Common.ValueControlType.ComboBox;
            this.SC18SketchViewUserControl1.ValueControlWidth = 225F;
            this.SC18SketchViewUserControl1.WTooltipText = "";
            // 
            // customCollapseGroupContainer4
            // 
            this.customCollapseGroupContainer4.Collapse = false;
            this.customCollapseGroupContainer4.Controls.Add(this.SC12sketchviewUserControl1);
            this.customCollapseGroupContainer4.Controls.Add(this.SC13SketchviewUserControl1);
            this.customCollapseGroupContainer4.LabelText = "   Interlock Settings";
            this.customCollapseGroupContainer4.LabelTextBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(173)))), ((int)(((byte)(60)))));
            this.customCollapseGroupContainer4.LabelTextForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.customCollapseGroupContainer4, "customCollapseGroupContainer4");
            this.customCollapseGroupContainer4.Name = "customCollapseGroupContainer4";
            this.customCollapseGroupContainer4.SizeChanged += new System.EventHandler(this.OnSizeChanged);
            // 
            // SC12sketchviewUserControl1
            // 
            this.SC12sketchviewUserControl1.ControlVisible = true;
            this.SC12sketchviewUserControl1.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("SC12sketchviewUserControl1.EnumItems")));
            this.SC12sketchviewUserControl1.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.SC12sketchviewUserControl1, "SC12sketchviewUserControl1");
            this.SC12sketchviewUserControl1.GroupName = null;
            this.SC12sketchviewUserControl1.HideModifySymbol = false;
            this.SC12sketchviewUserControl1.InfoToolTipText = "Set the output\r\nNone: Output is not used.\r\nBrake Feedback: Output is used for brake feedback signal. \r\nGuard Door Lock: Output is Selected to guard door lock function";
            this.SC12sketchviewUserControl1.IsAcceptDiscard = false;
            this.SC12sketchviewUserControl1.IsMandatoryField = false;
            this.SC12sketchviewUserControl1.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.SC12sketchviewUserControl1.LabelText = "SC12 : Output INTERLOCK function";
            this.SC12sketchviewUserControl1.LabelWidth = 245F;
            this.SC12sketchviewUserControl1.LinkedParameterName = "SC12";
            this.SC12sketchviewUserControl1.MaxValue = "";
            this.SC12sketchviewUserControl1.MinValue = "";
            this.SC12sketchviewUserControl1.ModifiedFs = true;
            this.SC12sketchviewUserControl1.Name = "SC12sketchviewUserControl1";
            this.SC12sketchviewUserControl1.RadioNOTEXT = "";
            this.SC12sketchviewUserControl1.RadioYESTEXT = "";
            this.SC12sketchviewUserControl1.ShowInfoIcon = true;
            this.SC12sketchviewUserControl1.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.Default;
            this.SC12sketchviewUserControl1.ToolTipDelay = 5000;
            this.SC12sketchviewUserControl1.Value = "";
            this.SC12sketchviewUserControl1.ValueControlEnabled = true;
            this.SC12sketchviewUserControl1.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.SC12sketchviewUserControl1.ValueControlType = CommonDtmShared.Common.ValueControlType.ComboBox;
            this.SC12sketchviewUserControl1.ValueControlWidth = 225F;
            this.SC12sketchviewUserControl1.WTooltipText = "";
            // 
            // SC13SketchviewUserControl1
            // 
            this.SC13SketchviewUserControl1.ControlVisible = true;
            this.SC13SketchviewUserControl1.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("SC13SketchviewUserControl1.EnumItems")));
            this.SC13SketchviewUserControl1.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.SC13SketchviewUserControl1, "SC13SketchviewUserControl1");
            this.SC13SketchviewUserControl1.GroupName = null;
            this.SC13SketchviewUserControl1.HideModifySymbol = false;
            this.SC13SketchviewUserControl1.InfoToolTipText = "Set the input\r\nNone: Input is not used.\r\nBrake Feedback: Intput is used for brake feedback signal. \r\nGuard Door Lock: Input is Selected to guard door lock function";
            this.SC13SketchviewUserControl1.IsAcceptDiscard = false;
            this.SC13SketchviewUserControl1.IsMandatoryField = false;
            this.SC13SketchviewUserControl1.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.SC13SketchviewUserControl1.LabelText = "SC13 : Input INTERLOCK function";
            this.SC13SketchviewUserControl1.LabelWidth = 245F;
            this.SC13SketchviewUserControl1.LinkedParameterName = "SC13";
            this.SC13SketchviewUserControl1.MaxValue = "";
            this.SC13SketchviewUserControl1.MinValue = "";
            this.SC13SketchviewUserControl1.ModifiedFs = true;
            this.SC13SketchviewUserControl1.Name = "SC13SketchviewUserControl1";
            this.SC13SketchviewUserControl1.RadioNOTEXT = "";
            this.SC13SketchviewUserControl1.RadioYESTEXT = "";
            this.SC13SketchviewUserControl1.ShowInfoIcon = true;
            this.SC13SketchviewUserControl1.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.Default;
            this.SC13SketchviewUserControl1.ToolTipDelay = 5000;
            this.SC13SketchviewUserControl1.Value = "";
            this.SC13SketchviewUserControl1.ValueControlEnabled = true;
            this.SC13SketchviewUserControl1.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.SC13SketchviewUserControl1.ValueControlType = CommonDtmShared.Common.ValueControlType.ComboBox;
            this.SC13SketchviewUserControl1.ValueControlWidth = 225F;
            this.SC13SketchviewUserControl1.WTooltipText = "";
            // 
            // customCollapseGroupContainer2
            // 
            this.customCollapseGroupContainer2.Collapse = false;
            this.customCollapseGroupContainer2.Controls.Add(this.SC56SketchViewUserControl);
            this.customCollapseGroupContainer2.Controls.Add(this.SC26sketchviewUserControl5);
            this.customCollapseGroupContainer2.Controls.Add(this.SC25sketchviewUserControl2);
            this.customCollapseGroupContainer2.Controls.Add(this.SC22sketchviewUserControl1);
            this.customCollapseGroupContainer2.Controls.Add(this.SC27SketchviewUserControl1);
            this.customCollapseGroupContainer2.LabelText = "   Safety Function Assignment";
            this.customCollapseGroupContainer2.LabelTextBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(173)))), ((int)(((byte)(60)))));
            this.customCollapseGroupContainer2.LabelTextForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.customCollapseGroupContainer2, "customCollapseGroupContainer2");
            this.customCollapseGroupContainer2.Name = "customCollapseGroupContainer2";
            this.customCollapseGroupContainer2.SizeChanged += new System.EventHandler(this.OnSizeChanged);
            // 
            // SC56SketchViewUserControl
            // 
            this.SC56SketchViewUserControl.ControlVisible = true;
            this.SC56SketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("SC56SketchViewUserControl.EnumItems")));
            this.SC56SketchViewUserControl.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.SC56SketchViewUserControl, "SC56SketchViewUserControl");
            this.SC56SketchViewUserControl.GroupName = null;
            this.SC56SketchViewUserControl.HideLongLabel = true;
            this.SC56SketchViewUserControl.HideModifySymbol = false;
            this.SC56SketchViewUserControl.InfoToolTipText = "Select SMS configuration as per the requirement";
            this.SC56SketchViewUserControl.IsAcceptDiscard = false;
            this.SC56SketchViewUserControl.IsMandatoryField = false;
            this.SC56SketchViewUserControl.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.SC56SketchViewUserControl.LabelText = "SC56 : SMS configuration";
            this.SC56SketchViewUserControl.LabelWidth = 245F;
            this.SC56SketchViewUserControl.LinkedParameterName = "SC56";
            this.SC56SketchViewUserControl.MandatoryValue = true;
            this.SC56SketchViewUserControl.MaxValue = "";
            this.SC56SketchViewUserControl.MinValue = "";
            this.SC56SketchViewUserControl.ModifiedFs = true;
            this.SC56SketchViewUserControl.Name = "SC56SketchViewUserControl";
            this.SC56SketchViewUserControl.RadioNOTEXT = "";
            this.SC56SketchViewUserControl.RadioYESTEXT = "";
            this.SC56SketchViewUserControl.ShowInfoIcon = true;
            this.SC56SketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.Default;
            this.SC56SketchViewUserControl.ToolTipDelay = 5000;
            this.SC56SketchViewUserControl.Value = "";
            this.SC56SketchViewUserControl.ValueControlEnabled = true;
            this.SC56SketchViewUserControl.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.SC56SketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.ComboBox;
            this.SC56SketchViewUserControl.ValueControlWidth = 225F;
            this.SC56SketchViewUserControl.WTooltipText = "";
            // 
            // SC26sketchviewUserControl5
            // 
            this.SC26sketchviewUserControl5.ControlVisible = true;
            this.SC26sketchviewUserControl5.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("SC26sketchviewUserControl5.EnumItems")));
            this.SC26sketchviewUserControl5.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.SC26sketchviewUserControl5, "SC26sketchviewUserControl5");
            this.SC26sketchviewUserControl5.GroupName = null;
            this.SC26sketchviewUserControl5.HideModifySymbol = false;
            this.SC26sketchviewUserControl5.InfoToolTipText = "Select the safety function SMS to the safety-related input.";
            this.SC26sketchviewUserControl5.IsAcceptDiscard = false;
            this.SC26sketchviewUserControl5.IsMandatoryField = false;
            this.SC26sketchviewUserControl5.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.SC26sketchviewUserControl5.LabelText = "SC26 : Function SMS assignment";
            this.SC26sketchviewUserControl5.LabelWidth = 245F;
            this.SC26sketchviewUserControl5.LinkedParameterName = "SC26";
            this.SC26sketchviewUserControl5.MaxValue = "";
            this.SC26sketchviewUserControl5.MinValue = "";
            this.SC26sketchviewUserControl5.ModifiedFs = true;
            this.SC26sketchviewUserControl5.Name = "SC26sketchviewUserControl5";
            this.SC26sketchviewUserControl5.RadioNOTEXT = "";
            this.SC26sketchviewUserControl5.RadioYESTEXT = "";
            this.SC26sketchviewUserControl5.ShowInfoIcon = true;
            this.SC26sketchviewUserControl5.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.Default;
            this.SC26sketchviewUserControl5.Tag = "SMS";
            this.SC26sketchviewUserControl5.ToolTipDelay = 5000;
            this.SC26sketchviewUserControl5.Value = "";
            this.SC26sketchviewUserControl5.ValueControlEnabled = true;
            this.SC26sketchviewUserControl5.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.SC26sketchviewUserControl5.ValueControlType = CommonDtmShared.Common.ValueControlType.ComboBox;
            this.SC26sketchviewUserControl5.ValueControlWidth = 225F;
            this.SC26sketchviewUserControl5.WTooltipText = "";
            // 
            // SC25sketchviewUserControl2
            // 
            this.SC25sketchviewUserControl2.ControlVisible = true;
            this.SC25sketchviewUserControl2.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("SC25sketchviewUserControl2.EnumItems")));
            this.SC25sketchviewUserControl2.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.SC25sketchviewUserControl2, "SC25sketchviewUserControl2");
            this.SC25sketchviewUserControl2.GroupName = null;
            this.SC25sketchviewUserControl2.HideModifySymbol = false;
            this.SC25sketchviewUserControl2.InfoToolTipText = "Select the safety function SLS to the safety-related input.";
            this.SC25sketchviewUserControl2.IsAcceptDiscard = false;
            this.SC25sketchviewUserControl2.IsMandatoryField = false;
            this.SC25sketchviewUserControl2.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.SC25sketchviewUserControl2.LabelText = "SC25 : Function SLS assignment";
            this.SC25sketchviewUserControl2.LabelWidth = 245F;
            this.SC25sketchviewUserControl2.LinkedParameterName = "SC25";
            this.SC25sketchviewUserControl2.MaxValue = "";
            this.SC25sketchviewUserControl2.MinValue = "";
            this.SC25sketchviewUserControl2.ModifiedFs = true;
            this.SC25sketchviewUserControl2.Name = "SC25sketchviewUserControl2";
            this.SC25sketchviewUserControl2.RadioNOTEXT = "";
            this.SC25sketchviewUserControl2.RadioYESTEXT = "";
            this.SC25sketchviewUserControl2.ShowInfoIcon = true;
            this.SC25sketchviewUserControl2.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.Default;
            this.SC25sketchviewUserControl2.Tag = "SLS";
            this.SC25sketchviewUserControl2.ToolTipDelay = 5000;
            this.SC25sketchviewUserControl2.Value = "";
            this.SC25sketchviewUserControl2.ValueControlEnabled = true;
            this.SC25sketchviewUserControl2.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.SC25sketchviewUserControl2.ValueControlType = CommonDtmShared.Common.ValueControlType.ComboBox;
            this.SC25sketchviewUserControl2.ValueControlWidth = 225F;
            this.SC25sketchviewUserControl2.WTooltipText = "";
            // 
            // SC22sketchviewUserControl1
            // 
            this.SC22sketchviewUserControl1.ControlVisible = true;
            this.SC22sketchviewUserControl1.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("SC22sketchviewUserControl1.EnumItems")));
            this.SC22sketchviewUserControl1.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.SC22sketchviewUserControl1, "SC22sketchviewUserControl1");
            this.SC22sketchviewUserControl1.GroupName = null;
            this.SC22sketchviewUserControl1.HideModifySymbol = false;
            this.SC22sketchviewUserControl1.InfoToolTipText = "Select the safety-related input for safety function GDL.";
            this.SC22sketchviewUserControl1.IsAcceptDiscard = false;
            this.SC22sketchviewUserControl1.IsMandatoryField = false;
            this.SC22sketchviewUserControl1.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.SC22sketchviewUserControl1.LabelText = "SC22 : Function GUARD assignment";
            this.SC22sketchviewUserControl1.LabelWidth = 245F;
            this.SC22sketchviewUserControl1.LinkedParameterName = "SC22";
            this.SC22sketchviewUserControl1.MaxValue = "";
            this.SC22sketchviewUserControl1.MinValue = "";
            this.SC22sketchviewUserControl1.ModifiedFs = true;
            this.SC22sketchviewUserControl1.Name = "SC22sketchviewUserControl1";
            this.SC22sketchviewUserControl1.RadioNOTEXT = "";
            this.SC22sketchviewUserControl1.RadioYESTEXT = "";
            this.SC22sketchviewUserControl1.ShowInfoIcon = true;
            this.SC22sketchviewUserControl1.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.Default;
            this.SC22sketchviewUserControl1.Tag = "GDL";
            this.SC22sketchviewUserControl1.ToolTipDelay = 5000;
            this.SC22sketchviewUserControl1.Value = "";
            this.SC22sketchviewUserControl1.ValueControlEnabled = true;
            this.SC22sketchviewUserControl1.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.SC22sketchviewUserControl1.ValueControlType = CommonDtmShared.Common.ValueControlType.ComboBox;
            this.SC22sketchviewUserControl1.ValueControlWidth = 246F;
            this.SC22sketchviewUserControl1.WTooltipText = "";
            // 
            // SC27SketchviewUserControl1
            // 
            this.SC27SketchviewUserControl1.ControlVisible = true;
            this.SC27SketchviewUserControl1.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("SC27SketchviewUserControl1.EnumItems")));
            this.SC27SketchviewUserControl1.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.SC27SketchviewUserControl1, "SC27SketchviewUserControl1");
            this.SC27SketchviewUserControl1.GroupName = null;
            this.SC27SketchviewUserControl1.HideModifySymbol = false;
            this.SC27SketchviewUserControl1.InfoToolTipText = "Select a safety related inputs (dual channel) to activate the safety function SS1.";
            this.SC27SketchviewUserControl1.IsAcceptDiscard = false;
            this.SC27SketchviewUserControl1.IsMandatoryField = false;
            this.SC27SketchviewUserControl1.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.SC27SketchviewUserControl1.LabelText = "SC27 : Function SS1 assignment";
            this.SC27SketchviewUserControl1.LabelWidth = 245F;
            this.SC27SketchviewUserControl1.LinkedParameterName = "SC27";
            this.SC27SketchviewUserControl1.MaxValue = "";
            this.SC27SketchviewUserControl1.MinValue = "";
            this.SC27SketchviewUserControl1.ModifiedFs = true;
            this.SC27SketchviewUserControl1.Name = "SC27SketchviewUserControl1";
            this.SC27SketchviewUserControl1.RadioNOTEXT = "";
            this.SC27SketchviewUserControl1.RadioYESTEXT = "";
            this.SC27SketchviewUserControl1.ShowInfoIcon = true;
            this.SC27SketchviewUserControl1.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.Default;
            this.SC27SketchviewUserControl1.Tag = "SS1";
            this.SC27SketchviewUserControl1.ToolTipDelay = 5000;
            this.SC27SketchviewUserControl1.Value = "";
            this.SC27SketchviewUserControl1.ValueControlEnabled = true;
            this.SC27SketchviewUserControl1.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.SC27SketchviewUserControl1.ValueControlType = CommonDtmShared.Common.ValueControlType.ComboBox;
            this.SC27SketchviewUserControl1.ValueControlWidth = 225F;
            this.SC27SketchviewUserControl1.WTooltipText = "";
            // 
            // customCollapseGroupContainer1
            // 
            this.customCollapseGroupContainer1.Collapse = false;
            this.customCollapseGroupContainer1.Controls.Add(this.SC09SketchviewUserControl1);
            this.customCollapseGroupContainer1.Controls.Add(this.SC08SketchviewUserControl1);
            this.customCollapseGroupContainer1.LabelText = "   Manual/Automatic Start";
            this.customCollapseGroupContainer1.LabelTextBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(173)))), ((int)(((byte)(60)))));
            this.customCollapseGroupContainer1.LabelTextForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.customCollapseGroupContainer1, "customCollapseGroupContainer1");
            this.customCollapseGroupContainer1.Name = "customCollapseGroupContainer1";
            this.customCollapseGroupContainer1.SizeChanged += new System.EventHandler(this.OnSizeChanged);
            // 
            // SC09SketchviewUserControl1
            // 
            this.SC09SketchviewUserControl1.ControlVisible = true;
            this.SC09SketchviewUserControl1.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("SC09SketchviewUserControl1.EnumItems")));
            this.SC09SketchviewUserControl1.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.SC09SketchviewUserControl1, "SC09SketchviewUserControl1");
            this.SC09SketchviewUserControl1.GroupName = null;
            this.SC09SketchviewUserControl1.HideModifySymbol = false;
            this.SC09SketchviewUserControl1.InfoToolTipText = "Select the start signal to the safety related input";
            this.SC09SketchviewUserControl1.IsAcceptDiscard = false;
            this.SC09SketchviewUserControl1.IsMandatoryField = false;
            this.SC09SketchviewUserControl1.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.SC09SketchviewUserControl1.LabelText = "SC09 : Start Input assignment";
            this.SC09SketchviewUserControl1.LabelWidth = 245F;
            this.SC09SketchviewUserControl1.LinkedParameterName = "SC09";
            this.SC09SketchviewUserControl1.MaxValue = "";
            this.SC09SketchviewUserControl1.MinValue = "";
            this.SC09SketchviewUserControl1.ModifiedFs = true;
            this.SC09SketchviewUserControl1.Name = "SC09SketchviewUserControl1";
            this.SC09SketchviewUserControl1.RadioNOTEXT = "";
            this.SC09SketchviewUserControl1.RadioYESTEXT = "";
            this.SC09SketchviewUserControl1.ShowInfoIcon = true;
            this.SC09SketchviewUserControl1.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.Default;
            this.SC09SketchviewUserControl1.Tag = "StartInput";
            this.SC09SketchviewUserControl1.ToolTipDelay = 5000;
            this.SC09SketchviewUserControl1.Value = "";
            this.SC09SketchviewUserControl1.ValueControlEnabled = true;
            this.SC09SketchviewUserControl1.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.SC09SketchviewUserControl1.ValueControlType = CommonDtmShared.Common.ValueControlType.ComboBox;
            this.SC09SketchviewUserControl1.ValueControlWidth = 225F;
            this.SC09SketchviewUserControl1.WTooltipText = "";
            // 
            // SC08SketchviewUserControl1
            // 
            this.SC08SketchviewUserControl1.ControlVisible = true;
            this.SC08SketchviewUserControl1.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("SC08SketchviewUserControl1.EnumItems")));
            this.SC08SketchviewUserControl1.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.SC08SketchviewUserControl1, "SC08SketchviewUserControl1");
            this.SC08SketchviewUserControl1.GroupName = null;
            this.SC08SketchviewUserControl1.HideModifySymbol = false;
            this.SC08SketchviewUserControl1.InfoToolTipText = resources.GetString("SC08SketchviewUserControl1.InfoToolTipText");
            this.SC08SketchviewUserControl1.IsAcceptDiscard = false;
            this.SC08SketchviewUserControl1.IsMandatoryField = false;
            this.SC08SketchviewUserControl1.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.SC08SketchviewUserControl1.LabelText = "SC08 : Start Mode";
            this.SC08SketchviewUserControl1.LabelWidth = 245F;
            this.SC08SketchviewUserControl1.LinkedParameterName = "SC08";
            this.SC08SketchviewUserControl1.MaxValue = "";
            this.SC08SketchviewUserControl1.MinValue = "";
            this.SC08SketchviewUserControl1.ModifiedFs = true;
            this.SC08SketchviewUserControl1.Name = "SC08SketchviewUserControl1";
            this.SC08SketchviewUserControl1.RadioNOTEXT = "Automatic";
            this.SC08SketchviewUserControl1.RadioYESTEXT = "Manual";
            this.SC08SketchviewUserControl1.ShowInfoIcon = true;
            this.SC08SketchviewUserControl1.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.Default;
            this.SC08SketchviewUserControl1.ToolTipDelay = 5000;
            this.SC08SketchviewUserControl1.Value = "";
            this.SC08SketchviewUserControl1.ValueControlEnabled = true;
            this.SC08SketchviewUserControl1.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.SC08SketchviewUserControl1.ValueControlType = CommonDtmShared.Common.ValueControlType.RadioButton;
            this.SC08SketchviewUserControl1.ValueControlWidth = 225F;
            this.SC08SketchviewUserControl1.WTooltipText = "";
            this.SC08SketchviewUserControl1.Validated += new System.EventHandler<System.EventArgs>(this.SC08SketchviewUserControl1_Validated);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.label1.Name = "label1";
            // 
            // flpInputOutput
            // 
            resources.ApplyResources(this.flpInputOutput, "flpInputOutput");
            this.flpInputOutput.Controls.Add(this.label1);
            this.flpInputOutput.Controls.Add(this.customCollapseGroupContainer1);
            this.flpInputOutput.Controls.Add(this.customCollapseGroupContainer2);
            this.flpInputOutput.Controls.Add(this.customCollapseGroupContainer4);
            this.flpInputOutput.Controls.Add(this.customCollapseGroupContainer5);
            this.flpInputOutput.Controls.Add(this.customCollapseGroupContainer3);
            this.flpInputOutput.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.flpInputOutput.Name = "flpInputOutput";
            // 
            // Input_OutputPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.flpInputOutput);
            resources.ApplyResources(this, "$this");
            this.Name = "Input_OutputPanel";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.customCollapseGroupContainer3.ResumeLayout(false);
            this.customCollapseGroupContainer5.ResumeLayout(false);
            this.customCollapseGroupContainer4.ResumeLayout(false);
            this.customCollapseGroupContainer2.ResumeLayout(false);
            this.customCollapseGroupContainer1.ResumeLayout(false);
            this.flpInputOutput.ResumeLayout(false);
            this.flpInputOutput.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private CommonDtmControls.CustomControls.CustomCollapseGroupContainer customCollapseGroupContainer3;
        private CommonDtmPanels.Common.SketchviewUserControl SC11SketchviewUserControl1;
        private CommonDtmPanels.Common.SketchviewUserControl SC10SketchviewUserControl1;
        private CommonDtmControls.CustomControls.CustomCollapseGroupContainer customCollapseGroupContainer5;
        private CommonDtmPanels.Common.SketchviewUserControl SC21SketchViewUserControl1;
        private CommonDtmPanels.Common.SketchviewUserControl SC20SketchViewUserControl1;
        private CommonDtmPanels.Common.SketchviewUserControl SC19SketchViewUserControl1;
        private CommonDtmPanels.Common.SketchviewUserControl SC18SketchViewUserControl1;
        private CommonDtmControls.CustomControls.CustomCollapseGroupContainer customCollapseGroupContainer4;
        private CommonDtmPanels.Common.SketchviewUserControl SC12sketchviewUserControl1;
        private CommonDtmPanels.Common.SketchviewUserControl SC13SketchviewUserControl1;
        private CommonDtmControls.CustomControls.CustomCollapseGroupContainer customCollapseGroupContainer2;
        private CommonDtmPanels.Common.SketchviewUserControl SC56SketchViewUserControl;
        private CommonDtmPanels.Common.SketchviewUserControl SC26sketchviewUserControl5;
        private CommonDtmPanels.Common.SketchviewUserControl SC22sketchviewUserControl1;
        private CommonDtmPanels.Common.SketchviewUserControl SC25sketchviewUserControl2;
        private CommonDtmPanels.Common.SketchviewUserControl SC27SketchviewUserControl1;
        private CommonDtmControls.CustomControls.CustomCollapseGroupContainer customCollapseGroupContainer1;
        private CommonDtmPanels.Common.SketchviewUserControl SC09SketchviewUserControl1;
        private CommonDtmPanels.Common.SketchviewUserControl SC08SketchviewUserControl1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.FlowLayoutPanel flpInputOutput;
        private CommonDtmPanels.Common.SketchviewUserControl SC28sketchviewUserControl3;
    }
}
