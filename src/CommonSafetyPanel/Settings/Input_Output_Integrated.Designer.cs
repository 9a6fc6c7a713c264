namespace CommonSafetyPanel.Settings
{
    partial class Input_Output_Integrated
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Input_Output_Integrated));
            this.flpInputOutput = new System.Windows.Forms.FlowLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.customCollapseGroupContainer1 = new CommonDtmControls.CustomControls.CustomCollapseGroupContainer();
            this.sketchviewUserControl3 = new CommonDtmPanels.Common.SketchviewUserControl();
            this.SC08SketchviewUserControl1 = new CommonDtmPanels.Common.SketchviewUserControl();
            this.customCollapseGroupContainer2 = new CommonDtmControls.CustomControls.CustomCollapseGroupContainer();
            this.SketchviewUserControl1 = new CommonDtmPanels.Common.SketchviewUserControl();
            this.customCollapseGroupContainer3 = new CommonDtmControls.CustomControls.CustomCollapseGroupContainer();
            this.sketchviewUserControl4 = new CommonDtmPanels.Common.SketchviewUserControl();
            this.SC10SketchviewUserControl1 = new CommonDtmPanels.Common.SketchviewUserControl();
            this.SketchviewUserControl2 = new CommonDtmPanels.Common.SketchviewUserControl();
            this.customCollapseGroupContainer4 = new CommonDtmControls.CustomControls.CustomCollapseGroupContainer();
            this.sketchviewUserControl6 = new CommonDtmPanels.Common.SketchviewUserControl();
            this.sketchviewUserControl5 = new CommonDtmPanels.Common.SketchviewUserControl();
            this.customCollapseGroupContainer6 = new CommonDtmControls.CustomControls.CustomCollapseGroupContainer();
            this.SC13SketchviewUserControl1 = new CommonDtmPanels.Common.SketchviewUserControl();
            this.SC12sketchviewUserControl1 = new CommonDtmPanels.Common.SketchviewUserControl();
            this.customCollapseGroupContainer5 = new CommonDtmControls.CustomControls.CustomCollapseGroupContainer();
            this.SC21SketchViewUserControl1 = new CommonDtmPanels.Common.SketchviewUserControl();
            this.SC20SketchViewUserControl1 = new CommonDtmPanels.Common.SketchviewUserControl();
            this.SC19SketchViewUserControl1 = new CommonDtmPanels.Common.SketchviewUserControl();
            this.SC18SketchViewUserControl1 = new CommonDtmPanels.Common.SketchviewUserControl();
            this.flpInputOutput.SuspendLayout();
            this.customCollapseGroupContainer1.SuspendLayout();
            this.customCollapseGroupContainer2.SuspendLayout();
            this.customCollapseGroupContainer3.SuspendLayout();
            this.customCollapseGroupContainer4.SuspendLayout();
            this.customCollapseGroupContainer6.SuspendLayout();
            this.customCollapseGroupContainer5.SuspendLayout();
            this.SuspendLayout();
            // 
            // flpInputOutput
            // 
            this.flpInputOutput.AccessibleRole = System.Windows.Forms.AccessibleRole.ScrollBar;
            resources.ApplyResources(this.flpInputOutput, "flpInputOutput");
            this.flpInputOutput.Controls.Add(this.label1);
            this.flpInputOutput.Controls.Add(this.customCollapseGroupContainer1);
            this.flpInputOutput.Controls.Add(this.customCollapseGroupContainer2);
            this.flpInputOutput.Controls.Add(this.customCollapseGroupContainer3);
            this.flpInputOutput.Controls.Add(this.customCollapseGroupContainer4);
            this.flpInputOutput.Controls.Add(this.customCollapseGroupContainer6);
            this.flpInputOutput.Controls.Add(this.customCollapseGroupContainer5);
            this.flpInputOutput.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.flpInputOutput.Name = "flpInputOutput";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.label1.Name = "label1";
            // 
            // customCollapseGroupContainer1
            // 
            this.customCollapseGroupContainer1.Collapse = false;
            this.customCollapseGroupContainer1.Controls.Add(this.sketchviewUserControl3);
            this.customCollapseGroupContainer1.Controls.Add(this.SC08SketchviewUserControl1);
            this.customCollapseGroupContainer1.LabelText = "   Manual/Automatic Start";
            this.customCollapseGroupContainer1.LabelTextBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(173)))), ((int)(((byte)(60)))));
            this.customCollapseGroupContainer1.LabelTextForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.customCollapseGroupContainer1, "customCollapseGroupContainer1");
            this.customCollapseGroupContainer1.Name = "customCollapseGroupContainer1";
            this.customCollapseGroupContainer1.SizeChanged += new System.EventHandler(this.OnSizeChanged);
            // 
            // sketchviewUserControl3
            // 
            this.sketchviewUserControl3.BackColor = System.Drawing.Color.White;
            this.sketchviewUserControl3.ControlVisible = true;
            this.sketchviewUserControl3.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("sketchviewUserControl3.EnumItems")));
            this.sketchviewUserControl3.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.sketchviewUserControl3, "sketchviewUserControl3");
            this.sketchviewUserControl3.GroupName = null;
            this.sketchviewUserControl3.HideModifySymbol = false;
            this.sketchviewUserControl3.InfoToolTipText = "Select the start signal to the safety related input";
            this.sketchviewUserControl3.IsAcceptDiscard = false;
            this.sketchviewUserControl3.IsMandatoryField = false;
            this.sketchviewUserControl3.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.sketchviewUserControl3.LabelText = "SC09 : Start Input assignment";
            this.sketchviewUserControl3.LabelWidth = 245F;
            this.sketchviewUserControl3.LinkedParameterName = "";
            this.sketchviewUserControl3.MaxValue = "";
            this.sketchviewUserControl3.MinValue = "";
            this.sketchviewUserControl3.ModifiedFs = true;
            this.sketchviewUserControl3.Name = "sketchviewUserControl3";
            this.sketchviewUserControl3.RadioNOTEXT = "";
            this.sketchviewUserControl3.RadioYESTEXT = "";
            this.sketchviewUserControl3.ShowInfoIcon = true;
            this.sketchviewUserControl3.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.Normal;
            this.sketchviewUserControl3.ToolTipDelay = 5000;
            this.sketchviewUserControl3.Value = "";
            this.sketchviewUserControl3.ValueControlEnabled = true;
            this.sketchviewUserControl3.ValueControlType = CommonDtmShared.Common.ValueControlType.Label;
            this.sketchviewUserControl3.ValueControlWidth = 246F;
            this.sketchviewUserControl3.WTooltipText = "";
            // 
            // SC08SketchviewUserControl1
            // 
            this.SC08SketchviewUserControl1.BackColor = System.Drawing.Color.White;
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
            this.SC08SketchviewUserControl1.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.Normal;
            this.SC08SketchviewUserControl1.ToolTipDelay = 5000;
            this.SC08SketchviewUserControl1.Value = "";
            this.SC08SketchviewUserControl1.ValueControlEnabled = true;
            this.SC08SketchviewUserControl1.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.SC08SketchviewUserControl1.ValueControlType = CommonDtmShared.Common.ValueControlType.RadioButton;
            this.SC08SketchviewUserControl1.ValueControlWidth = 245F;
            this.SC08SketchviewUserControl1.WTooltipText = "";
            // 
            // customCollapseGroupContainer2
            // 
            this.customCollapseGroupContainer2.Collapse = false;
            this.customCollapseGroupContainer2.Controls.Add(this.SketchviewUserControl1);
            this.customCollapseGroupContainer2.LabelText = "   Emergency Stop Assignment";
            this.customCollapseGroupContainer2.LabelTextBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(173)))), ((int)(((byte)(60)))));
            this.customCollapseGroupContainer2.LabelTextForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.customCollapseGroupContainer2, "customCollapseGroupContainer2");
            this.customCollapseGroupContainer2.Name = "customCollapseGroupContainer2";
            this.customCollapseGroupContainer2.SizeChanged += new System.EventHandler(this.OnSizeChanged);
            // 
            // SketchviewUserControl1
            // 
            this.SketchviewUserControl1.BackColor = System.Drawing.Color.White;
            this.SketchviewUserControl1.ControlVisible = true;
            this.SketchviewUserControl1.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("SketchviewUserControl1.EnumItems")));
            this.SketchviewUserControl1.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.SketchviewUserControl1, "SketchviewUserControl1");
            this.SketchviewUserControl1.GroupName = null;
            this.SketchviewUserControl1.HideModifySymbol = false;
            this.SketchviewUserControl1.InfoToolTipText = "Select a safety related inputs (dual channel) to activate the safety function SS1.";
            this.SketchviewUserControl1.IsAcceptDiscard = false;
            this.SketchviewUserControl1.IsMandatoryField = false;
            this.SketchviewUserControl1.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.SketchviewUserControl1.LabelText = "SC27 : Function SS1 assignment";
            this.SketchviewUserControl1.LabelWidth = 245F;
            this.SketchviewUserControl1.LinkedParameterName = "";
            this.SketchviewUserControl1.MaxValue = "";
            this.SketchviewUserControl1.MinValue = "";
            this.SketchviewUserControl1.ModifiedFs = true;
            this.SketchviewUserControl1.Name = "SketchviewUserControl1";
            this.SketchviewUserControl1.RadioNOTEXT = "";
            this.SketchviewUserControl1.RadioYESTEXT = "";
            this.SketchviewUserControl1.ShowInfoIcon = true;
            this.SketchviewUserControl1.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.Normal;
            this.SketchviewUserControl1.ToolTipDelay = 5000;
            this.SketchviewUserControl1.Value = "";
            this.SketchviewUserControl1.ValueControlEnabled = true;
            this.SketchviewUserControl1.ValueControlType = CommonDtmShared.Common.ValueControlType.Label;
            this.SketchviewUserControl1.ValueControlWidth = 246F;
            this.SketchviewUserControl1.WTooltipText = "";
            // 
            // customCollapseGroupContainer3
            // 
            this.customCollapseGroupContainer3.Collapse = false;
            this.customCollapseGroupContainer3.Controls.Add(this.sketchviewUserControl4);
            this.customCollapseGroupContainer3.Controls.Add(this.SC10SketchviewUserControl1);
            this.customCollapseGroupContainer3.Controls.Add(this.SketchviewUserControl2);
            this.customCollapseGroupContainer3.LabelText = "   Guard Door Lock Settings";
            this.customCollapseGroupContainer3.LabelTextBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(173)))), ((int)(((byte)(60)))));
            this.customCollapseGroupContainer3.LabelTextForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.customCollapseGroupContainer3, "customCollapseGroupContainer3");
            this.customCollapseGroupContainer3.Name = "customCollapseGroupContainer3";
            this.customCollapseGroupContainer3.SizeChanged += new System.EventHandler(this.OnSizeChanged);
            // 
            // sketchviewUserControl4
            // 
            this.sketchviewUserControl4.BackColor = System.Drawing.Color.White;
            this.sketchviewUserControl4.ControlVisible = true;
            this.sketchviewUserControl4.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("sketchviewUserControl4.EnumItems")));
            this.sketchviewUserControl4.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.sketchviewUserControl4, "sketchviewUserControl4");
            this.sketchviewUserControl4.GroupName = null;
            this.sketchviewUserControl4.HideModifySymbol = false;
            this.sketchviewUserControl4.InfoToolTipText = "Select the guard acknowledge function is Selected to the safety-related input";
            this.sketchviewUserControl4.IsAcceptDiscard = false;
            this.sketchviewUserControl4.IsMandatoryField = false;
            this.sketchviewUserControl4.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.sketchviewUserControl4.LabelText = "SC11 : GuardAck Input assignment";
            this.sketchviewUserControl4.LabelWidth = 245F;
            this.sketchviewUserControl4.LinkedParameterName = "";
            this.sketchviewUserControl4.MaxValue = "";
            this.sketchviewUserControl4.MinValue = "";
            this.sketchviewUserControl4.ModifiedFs = true;
            this.sketchviewUserControl4.Name = "sketchviewUserControl4";
            this.sketchviewUserControl4.RadioNOTEXT = "";
            this.sketchviewUserControl4.RadioYESTEXT = "";
            this.sketchviewUserControl4.ShowInfoIcon = true;
            this.sketchviewUserControl4.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.Normal;
            this.sketchviewUserControl4.ToolTipDelay = 5000;
            this.sketchviewUserControl4.Value = "";
            this.sketchviewUserControl4.ValueControlEnabled = true;
            this.sketchviewUserControl4.ValueControlType = CommonDtmShared.Common.ValueControlType.Label;
            this.sketchviewUserControl4.ValueControlWidth = 246F;
            this.sketchviewUserControl4.WTooltipText = "";
            // 
            // SC10SketchviewUserControl1
            // 
            this.SC10SketchviewUserControl1.BackColor = System.Drawing.Color.White;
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
            this.SC10SketchviewUserControl1.RadioNOTEXT = "GUARD ACK Inactive";
            this.SC10SketchviewUserControl1.RadioYESTEXT = "GUARD ACT Active";
            this.SC10SketchviewUserControl1.ShowInfoIcon = true;
            this.SC10SketchviewUserControl1.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.Normal;
            this.SC10SketchviewUserControl1.ToolTipDelay = 5000;
            this.SC10SketchviewUserControl1.Value = "";
            this.SC10SketchviewUserControl1.ValueControlEnabled = true;
            this.SC10SketchviewUserControl1.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.SC10SketchviewUserControl1.ValueControlType = CommonDtmShared.Common.ValueControlType.RadioButton;
            this.SC10SketchviewUserControl1.ValueControlWidth = 309F;
            this.SC10SketchviewUserControl1.WTooltipText = "";
            // 
            // SketchviewUserControl2
            // 
            this.SketchviewUserControl2.BackColor = System.Drawing.Color.White;
            this.SketchviewUserControl2.ControlVisible = true;
            this.SketchviewUserControl2.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("SketchviewUserControl2.EnumItems")));
            this.SketchviewUserControl2.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.SketchviewUserControl2, "SketchviewUserControl2");
            this.SketchviewUserControl2.GroupName = null;
            this.SketchviewUserControl2.HideModifySymbol = false;
            this.SketchviewUserControl2.InfoToolTipText = "Select the safety-related input for safety function GDL.";
            this.SketchviewUserControl2.IsAcceptDiscard = false;
            this.SketchviewUserControl2.IsMandatoryField = false;
            this.SketchviewUserControl2.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.SketchviewUserControl2.LabelText = "SC22 : Function GUARD assignment";
            this.SketchviewUserControl2.LabelWidth = 245F;
            this.SketchviewUserControl2.LinkedParameterName = "";
            this.SketchviewUserControl2.MaxValue = "";
            this.SketchviewUserControl2.MinValue = "";
            this.SketchviewUserControl2.ModifiedFs = true;
            this.SketchviewUserControl2.Name = "SketchviewUserControl2";
            this.SketchviewUserControl2.RadioNOTEXT = "";
            this.SketchviewUserControl2.RadioYESTEXT = "";
            this.SketchviewUserControl2.ShowInfoIcon = true;
            this.SketchviewUserControl2.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.Normal;
            this.SketchviewUserControl2.ToolTipDelay = 5000;
            this.SketchviewUserControl2.Value = "";
            this.SketchviewUserControl2.ValueControlEnabled = true;
            this.SketchviewUserControl2.ValueControlType = CommonDtmShared.Common.ValueControlType.Label;
            this.SketchviewUserControl2.ValueControlWidth = 246F;
            this.SketchviewUserControl2.WTooltipText = "";
            // 
            // customCollapseGroupContainer4
            // 
            this.customCollapseGroupContainer4.Collapse = false;
            this.customCollapseGroupContainer4.Controls.Add(this.sketchviewUserControl6);
            this.customCollapseGroupContainer4.Controls.Add(this.sketchviewUserControl5);
            this.customCollapseGroupContainer4.LabelText = "   Machine Mode Setup";
            this.customCollapseGroupContainer4.LabelTextBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(173)))), ((int)(((byte)(60)))));
            this.customCollapseGroupContainer4.LabelTextForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.customCollapseGroupContainer4, "customCollapseGroupContainer4");
            this.customCollapseGroupContainer4.Name = "customCollapseGroupContainer4";
            this.customCollapseGroupContainer4.SizeChanged += new System.EventHandler(this.OnSizeChanged);
            // 
            // sketchviewUserControl6
            // 
            this.sketchviewUserControl6.BackColor = System.Drawing.Color.White;
            this.sketchviewUserControl6.ControlVisible = true;
            this.sketchviewUserControl6.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("sketchviewUserControl6.EnumItems")));
            this.sketchviewUserControl6.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.sketchviewUserControl6, "sketchviewUserControl6");
            this.sketchviewUserControl6.GroupName = null;
            this.sketchviewUserControl6.HideModifySymbol = false;
            this.sketchviewUserControl6.InfoToolTipText = "";
            this.sketchviewUserControl6.IsAcceptDiscard = false;
            this.sketchviewUserControl6.IsMandatoryField = false;
            this.sketchviewUserControl6.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.sketchviewUserControl6.LabelText = "SC23 : Function SETUPENABLE assignment";
            this.sketchviewUserControl6.LabelWidth = 245F;
            this.sketchviewUserControl6.LinkedParameterName = "";
            this.sketchviewUserControl6.MaxValue = "";
            this.sketchviewUserControl6.MinValue = "";
            this.sketchviewUserControl6.ModifiedFs = true;
            this.sketchviewUserControl6.Name = "sketchviewUserControl6";
            this.sketchviewUserControl6.RadioNOTEXT = "";
            this.sketchviewUserControl6.RadioYESTEXT = "";
            this.sketchviewUserControl6.ShowInfoIcon = true;
            this.sketchviewUserControl6.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.Normal;
            this.sketchviewUserControl6.ToolTipDelay = 5000;
            this.sketchviewUserControl6.Value = "";
            this.sketchviewUserControl6.ValueControlEnabled = true;
            this.sketchviewUserControl6.ValueControlType = CommonDtmShared.Common.ValueControlType.Label;
            this.sketchviewUserControl6.ValueControlWidth = 246F;
            this.sketchviewUserControl6.WTooltipText = "";
            // 
            // sketchviewUserControl5
            // 
            this.sketchviewUserControl5.BackColor = System.Drawing.Color.White;
            this.sketchviewUserControl5.ControlVisible = true;
            this.sketchviewUserControl5.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("sketchviewUserControl5.EnumItems")));
            this.sketchviewUserControl5.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.sketchviewUserControl5, "sketchviewUserControl5");
            this.sketchviewUserControl5.GroupName = null;
            this.sketchviewUserControl5.HideModifySymbol = false;
            this.sketchviewUserControl5.InfoToolTipText = "";
            this.sketchviewUserControl5.IsAcceptDiscard = false;
            this.sketchviewUserControl5.IsMandatoryField = false;
            this.sketchviewUserControl5.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.sketchviewUserControl5.LabelText = "SC24 : Function SETUPMODE assignment";
            this.sketchviewUserControl5.LabelWidth = 245F;
            this.sketchviewUserControl5.LinkedParameterName = "";
            this.sketchviewUserControl5.MaxValue = "";
            this.sketchviewUserControl5.MinValue = "";
            this.sketchviewUserControl5.ModifiedFs = true;
            this.sketchviewUserControl5.Name = "sketchviewUserControl5";
            this.sketchviewUserControl5.RadioNOTEXT = "";
            this.sketchviewUserControl5.RadioYESTEXT = "";
            this.sketchviewUserControl5.ShowInfoIcon = true;
            this.sketchviewUserControl5.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.Normal;
            this.sketchviewUserControl5.ToolTipDelay = 5000;
            this.sketchviewUserControl5.Value = "";
            this.sketchviewUserControl5.ValueControlEnabled = true;
            this.sketchviewUserControl5.ValueControlType = CommonDtmShared.Common.ValueControlType.Label;
            this.sketchviewUserControl5.ValueControlWidth = 246F;
            this.sketchviewUserControl5.WTooltipText = "";
            // 
            // customCollapseGroupContainer6
            // 
            this.customCollapseGroupContainer6.Collapse = false;
            this.customCollapseGroupContainer6.Controls.Add(this.SC13SketchviewUserControl1);
            this.customCollapseGroupContainer6.Controls.Add(this.SC12sketchviewUserControl1);
            this.customCollapseGroupContainer6.LabelText = "   Interlock Settings";
            this.customCollapseGroupContainer6.LabelTextBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(173)))), ((int)(((byte)(60)))));
            this.customCollapseGroupContainer6.LabelTextForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.customCollapseGroupContainer6, "customCollapseGroupContainer6");
            this.customCollapseGroupContainer6.Name = "customCollapseGroupContainer6";
            this.customCollapseGroupContainer6.SizeChanged += new System.EventHandler(this.OnSizeChanged);
            // 
            // SC13SketchviewUserControl1
            // 
            this.SC13SketchviewUserControl1.BackColor = System.Drawing.Color.White;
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
            this.SC13SketchviewUserControl1.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.Normal;
            this.SC13SketchviewUserControl1.ToolTipDelay = 5000;
            this.SC13SketchviewUserControl1.Value = "";
            this.SC13SketchviewUserControl1.ValueControlEnabled = true;
            this.SC13SketchviewUserControl1.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.SC13SketchviewUserControl1.ValueControlType = CommonDtmShared.Common.ValueControlType.ComboBox;
            this.SC13SketchviewUserControl1.ValueControlWidth = 246F;
            this.SC13SketchviewUserControl1.WTooltipText = "";
            // 
            // SC12sketchviewUserControl1
            // 
            this.SC12sketchviewUserControl1.BackColor = System.Drawing.Color.White;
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
            this.SC12sketchviewUserControl1.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.Normal;
            this.SC12sketchviewUserControl1.ToolTipDelay = 5000;
            this.SC12sketchviewUserControl1.Value = "";
            this.SC12sketchviewUserControl1.ValueControlEnabled = true;
            this.SC12sketchviewUserControl1.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.SC12sketchviewUserControl1.ValueControlType = CommonDtmShared.Common.ValueControlType.ComboBox;
            this.SC12sketchviewUserControl1.ValueControlWidth = 246F;
            this.SC12sketchviewUserControl1.WTooltipText = "";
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
            // 
            // SC21SketchViewUserControl1
            // 
            this.SC21SketchViewUserControl1.BackColor = System.Drawing.Color.White;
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
            this.SC21SketchViewUserControl1.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.Normal;
            this.SC21SketchViewUserControl1.ToolTipDelay = 5000;
            this.SC21SketchViewUserControl1.Value = "";
            this.SC21SketchViewUserControl1.ValueControlEnabled = true;
            this.SC21SketchViewUserControl1.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.SC21SketchViewUserControl1.ValueControlType = CommonDtmShared.Common.ValueControlType.ComboBox;
            this.SC21SketchViewUserControl1.ValueControlWidth = 246F;
            this.SC21SketchViewUserControl1.WTooltipText = "";
            // 
            // SC20SketchViewUserControl1
            // 
            this.SC20SketchViewUserControl1.BackColor = System.Drawing.Color.White;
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
            this.SC20SketchViewUserControl1.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.Normal;
            this.SC20SketchViewUserControl1.ToolTipDelay = 5000;
            this.SC20SketchViewUserControl1.Value = "";
            this.SC20SketchViewUserControl1.ValueControlEnabled = true;
            this.SC20SketchViewUserControl1.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.SC20SketchViewUserControl1.ValueControlType = CommonDtmShared.Common.ValueControlType.ComboBox;
            this.SC20SketchViewUserControl1.ValueControlWidth = 246F;
            this.SC20SketchViewUserControl1.WTooltipText = "";
            // 
            // SC19SketchViewUserControl1
            // 
            this.SC19SketchViewUserControl1.BackColor = System.Drawing.Color.White;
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
            this.SC19SketchViewUserControl1.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.Normal;
            this.SC19SketchViewUserControl1.ToolTipDelay = 5000;
            this.SC19SketchViewUserControl1.Value = "";
            this.SC19SketchViewUserControl1.ValueControlEnabled = true;
            this.SC19SketchViewUserControl1.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.SC19SketchViewUserControl1.ValueControlType = CommonDtmShared.Common.ValueControlType.TextBox;
            this.SC19SketchViewUserControl1.ValueControlWidth = 246F;
            this.SC19SketchViewUserControl1.WTooltipText = "";
            // 
            // SC18SketchViewUserControl1
            // 
            this.SC18SketchViewUserControl1.BackColor = System.Drawing.Color.White;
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
            this.SC18SketchViewUserControl1.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.Normal;
            this.SC18SketchViewUserControl1.ToolTipDelay = 10000;
            this.SC18SketchViewUserControl1.Value = "";
            this.SC18SketchViewUserControl1.ValueControlEnabled = true;
            this.SC18SketchViewUserControl1.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.SC18SketchViewUserControl1.ValueControlType = CommonDtmShared.Common.ValueControlType.ComboBox;
            this.SC18SketchViewUserControl1.ValueControlWidth = 246F;
            this.SC18SketchViewUserControl1.WTooltipText = "";
            // 
            // Input_Output_Integrated
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.flpInputOutput);
            resources.ApplyResources(this, "$this");
            this.Name = "Input_Output_Integrated";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.flpInputOutput.ResumeLayout(false);
            this.flpInputOutput.PerformLayout();
            this.customCollapseGroupContainer1.ResumeLayout(false);
            this.customCollapseGroupContainer2.ResumeLayout(false);
            this.customCollapseGroupContainer3.ResumeLayout(false);
            this.customCollapseGroupContainer4.ResumeLayout(false);
            this.customCollapseGroupContainer6.ResumeLayout(false);
            this.customCollapseGroupContainer5.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel flpInputOutput;
        private System.Windows.Forms.Label label1;
        private CommonDtmControls.CustomControls.CustomCollapseGroupContainer customCollapseGroupContainer1;
        private CommonDtmPanels.Common.SketchviewUserControl SC08SketchviewUserControl1;
        private CommonDtmControls.CustomControls.CustomCollapseGroupContainer customCollapseGroupContainer2;
        private CommonDtmPanels.Common.SketchviewUserControl SketchviewUserControl2;
        private CommonDtmPanels.Common.SketchviewUserControl SketchviewUserControl1;
        private CommonDtmControls.CustomControls.CustomCollapseGroupContainer customCollapseGroupContainer3;
        private CommonDtmPanels.Common.SketchviewUserControl SC10SketchviewUserControl1;
        private CommonDtmControls.CustomControls.CustomCollapseGroupContainer customCollapseGroupContainer4;
        private CommonDtmPanels.Common.SketchviewUserControl SC12sketchviewUserControl1;
        private CommonDtmPanels.Common.SketchviewUserControl SC13SketchviewUserControl1;
        private CommonDtmControls.CustomControls.CustomCollapseGroupContainer customCollapseGroupContainer5;
        private CommonDtmPanels.Common.SketchviewUserControl SC21SketchViewUserControl1;
        private CommonDtmPanels.Common.SketchviewUserControl SC20SketchViewUserControl1;
        private CommonDtmPanels.Common.SketchviewUserControl SC19SketchViewUserControl1;
        private CommonDtmPanels.Common.SketchviewUserControl SC18SketchViewUserControl1;
        private CommonDtmControls.CustomControls.CustomCollapseGroupContainer customCollapseGroupContainer6;
        private CommonDtmPanels.Common.SketchviewUserControl sketchviewUserControl3;
        private CommonDtmPanels.Common.SketchviewUserControl sketchviewUserControl4;
        private CommonDtmPanels.Common.SketchviewUserControl sketchviewUserControl6;
        private CommonDtmPanels.Common.SketchviewUserControl sketchviewUserControl5;
    }
}
