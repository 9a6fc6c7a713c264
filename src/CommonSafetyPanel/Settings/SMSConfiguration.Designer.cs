namespace CommonSafetyPanel.Settings
{
    partial class SMSConfiguration
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblSMSDesc;
        private CommonDtmControls.CustomControls.CustomCollapseGroupContainer customCollapseGroupContainer1;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SMSConfiguration));
            this.customCollapseGroupContainer1 = new CommonDtmControls.CustomControls.CustomCollapseGroupContainer();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.SC57SketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.SC58SketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.SC59SketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.SC60SketchviewUserControl1 = new CommonDtmPanels.Common.SketchviewUserControl();
            this.SC61sketchviewUserControl1 = new CommonDtmPanels.Common.SketchviewUserControl();
            this.lblSMSDesc = new System.Windows.Forms.Label();
            this.errorInfoProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.SMSMainPanel = new System.Windows.Forms.PictureBox();
            this.customCollapseGroupContainer1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorInfoProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SMSMainPanel)).BeginInit();
            this.SuspendLayout();
            // 
            // customCollapseGroupContainer1
            // 
            this.customCollapseGroupContainer1.BackColor = System.Drawing.Color.White;
            this.customCollapseGroupContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.customCollapseGroupContainer1.Collapse = false;
            this.customCollapseGroupContainer1.Controls.Add(this.flowLayoutPanel1);
            this.customCollapseGroupContainer1.LabelText = "Safety Function SMS Settings";
            this.customCollapseGroupContainer1.LabelTextBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(173)))), ((int)(((byte)(60)))));
            this.customCollapseGroupContainer1.LabelTextForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.customCollapseGroupContainer1, "customCollapseGroupContainer1");
            this.customCollapseGroupContainer1.Name = "customCollapseGroupContainer1";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.SC57SketchViewUserControl);
            this.flowLayoutPanel1.Controls.Add(this.SC58SketchViewUserControl);
            this.flowLayoutPanel1.Controls.Add(this.SC59SketchViewUserControl);
            this.flowLayoutPanel1.Controls.Add(this.SC60SketchviewUserControl1);
            this.flowLayoutPanel1.Controls.Add(this.SC61sketchviewUserControl1);
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // SC57SketchViewUserControl
            // 
            this.SC57SketchViewUserControl.ControlVisible = true;
            this.SC57SketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("SC57SketchViewUserControl.EnumItems")));
            this.SC57SketchViewUserControl.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.SC57SketchViewUserControl, "SC57SketchViewUserControl");
            this.SC57SketchViewUserControl.GroupName = null;
            this.SC57SketchViewUserControl.HideLongLabel = true;
            this.SC57SketchViewUserControl.HideModifySymbol = false;
            this.SC57SketchViewUserControl.InfoToolTipText = "Set the SMS speed limit 1 in the positive direction";
            this.SC57SketchViewUserControl.IsAcceptDiscard = false;
            this.SC57SketchViewUserControl.IsMandatoryField = false;
            this.SC57SketchViewUserControl.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.SC57SketchViewUserControl.LabelText = "SC57 : SMS pos speed 1";
            this.SC57SketchViewUserControl.LabelWidth = 286F;
            this.SC57SketchViewUserControl.LinkedParameterName = "SC57";
            this.SC57SketchViewUserControl.MaxValue = null;
            this.SC57SketchViewUserControl.MinValue = null;
            this.SC57SketchViewUserControl.ModifiedFs = true;
            this.SC57SketchViewUserControl.Name = "SC57SketchViewUserControl";
            this.SC57SketchViewUserControl.RadioNOTEXT = "";
            this.SC57SketchViewUserControl.RadioYESTEXT = "";
            this.SC57SketchViewUserControl.ShowInfoIcon = true;
            this.SC57SketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.ValueProviderUserControl;
            this.SC57SketchViewUserControl.ToolTipDelay = 5000;
            this.SC57SketchViewUserControl.Value = "";
            this.SC57SketchViewUserControl.ValueControlEnabled = true;
            this.SC57SketchViewUserControl.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.SC57SketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.EnumerationUserControlDropDwn;
            this.SC57SketchViewUserControl.ValueControlWidth = 200F;
            this.SC57SketchViewUserControl.WTooltipText = "";
            // 
            // SC58SketchViewUserControl
            // 
            this.SC58SketchViewUserControl.ControlVisible = true;
            this.SC58SketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("SC58SketchViewUserControl.EnumItems")));
            this.SC58SketchViewUserControl.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.SC58SketchViewUserControl, "SC58SketchViewUserControl");
            this.SC58SketchViewUserControl.GroupName = null;
            this.SC58SketchViewUserControl.HideLongLabel = true;
            this.SC58SketchViewUserControl.HideModifySymbol = false;
            this.SC58SketchViewUserControl.InfoToolTipText = "Set the SMS speed limit 1 in the negative direction";
            this.SC58SketchViewUserControl.IsAcceptDiscard = false;
            this.SC58SketchViewUserControl.IsMandatoryField = false;
            this.SC58SketchViewUserControl.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.SC58SketchViewUserControl.LabelText = "SC58 : SMS neg speed 1";
            this.SC58SketchViewUserControl.LabelWidth = 286F;
            this.SC58SketchViewUserControl.LinkedParameterName = "SC58";
            this.SC58SketchViewUserControl.MaxValue = null;
            this.SC58SketchViewUserControl.MinValue = null;
            this.SC58SketchViewUserControl.ModifiedFs = true;
            this.SC58SketchViewUserControl.Name = "SC58SketchViewUserControl";
            this.SC58SketchViewUserControl.RadioNOTEXT = "";
            this.SC58SketchViewUserControl.RadioYESTEXT = "";
            this.SC58SketchViewUserControl.ShowInfoIcon = true;
            this.SC58SketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.ValueProviderUserControl;
            this.SC58SketchViewUserControl.ToolTipDelay = 5000;
            this.SC58SketchViewUserControl.Value = "";
            this.SC58SketchViewUserControl.ValueControlEnabled = true;
            this.SC58SketchViewUserControl.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.SC58SketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.EnumerationUserControlDropDwn;
            this.SC58SketchViewUserControl.ValueControlWidth = 200F;
            this.SC58SketchViewUserControl.WTooltipText = "";
            // 
            // SC59SketchViewUserControl
            // 
            this.SC59SketchViewUserControl.ControlVisible = true;
            this.SC59SketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("SC59SketchViewUserControl.EnumItems")));
            this.SC59SketchViewUserControl.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.SC59SketchViewUserControl, "SC59SketchViewUserControl");
            this.SC59SketchViewUserControl.GroupName = null;
            this.SC59SketchViewUserControl.HideLongLabel = true;
            this.SC59SketchViewUserControl.HideModifySymbol = false;
            this.SC59SketchViewUserControl.InfoToolTipText = "Set the SMS speed limit 2 in the positive direction";
            this.SC59SketchViewUserControl.IsAcceptDiscard = false;
            this.SC59SketchViewUserControl.IsMandatoryField = false;
            this.SC59SketchViewUserControl.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.SC59SketchViewUserControl.LabelText = "SC59 : SMS pos speed 2";
            this.SC59SketchViewUserControl.LabelWidth = 286F;
            this.SC59SketchViewUserControl.LinkedParameterName = "SC59";
            this.SC59SketchViewUserControl.MaxValue = null;
            this.SC59SketchViewUserControl.MinValue = null;
            this.SC59SketchViewUserControl.ModifiedFs = true;
            this.SC59SketchViewUserControl.Name = "SC59SketchViewUserControl";
            this.SC59SketchViewUserControl.RadioNOTEXT = "";
            this.SC59SketchViewUserControl.RadioYESTEXT = "";
            this.SC59SketchViewUserControl.ShowInfoIcon = true;
            this.SC59SketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.ValueProviderUserControl;
            this.SC59SketchViewUserControl.ToolTipDelay = 5000;
            this.SC59SketchViewUserControl.Value = "";
            this.SC59SketchViewUserControl.ValueControlEnabled = true;
            this.SC59SketchViewUserControl.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.SC59SketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.EnumerationUserControlDropDwn;
            this.SC59SketchViewUserControl.ValueControlWidth = 200F;
            this.SC59SketchViewUserControl.WTooltipText = "";
            // 
            // SC60SketchviewUserControl1
            // 
            this.SC60SketchviewUserControl1.ControlVisible = true;
            this.SC60SketchviewUserControl1.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("SC60SketchviewUserControl1.EnumItems")));
            this.SC60SketchviewUserControl1.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.SC60SketchviewUserControl1, "SC60SketchviewUserControl1");
            this.SC60SketchviewUserControl1.GroupName = null;
            this.SC60SketchviewUserControl1.HideLongLabel = true;
            this.SC60SketchviewUserControl1.HideModifySymbol = false;
            this.SC60SketchviewUserControl1.InfoToolTipText = "Set the SMS speed limit 2 in negative direction";
            this.SC60SketchviewUserControl1.IsAcceptDiscard = false;
            this.SC60SketchviewUserControl1.IsMandatoryField = false;
            this.SC60SketchviewUserControl1.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.SC60SketchviewUserControl1.LabelText = "SC60 : SMS neg speed 2";
            this.SC60SketchviewUserControl1.LabelWidth = 286F;
            this.SC60SketchviewUserControl1.LinkedParameterName = "SC60";
            this.SC60SketchviewUserControl1.MaxValue = null;
            this.SC60SketchviewUserControl1.MinValue = null;
            this.SC60SketchviewUserControl1.ModifiedFs = true;
            this.SC60SketchviewUserControl1.Name = "SC60SketchviewUserControl1";
            this.SC60SketchviewUserControl1.RadioNOTEXT = "";
            this.SC60SketchviewUserControl1.RadioYESTEXT = "";
            this.SC60SketchviewUserControl1.ShowInfoIcon = true;
            this.SC60SketchviewUserControl1.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.ValueProviderUserControl;
            this.SC60SketchviewUserControl1.ToolTipDelay = 5000;
            this.SC60SketchviewUserControl1.Value = "";
            this.SC60SketchviewUserControl1.ValueControlEnabled = true;
            this.SC60SketchviewUserControl1.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.SC60SketchviewUserControl1.ValueControlType = CommonDtmShared.Common.ValueControlType.EnumerationUserControlDropDwn;
            this.SC60SketchviewUserControl1.ValueControlWidth = 200F;
            this.SC60SketchviewUserControl1.WTooltipText = "";
            // 
            // SC61sketchviewUserControl1
            // 
            this.SC61sketchviewUserControl1.ControlVisible = true;
            this.SC61sketchviewUserControl1.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("SC61sketchviewUserControl1.EnumItems")));
            this.SC61sketchviewUserControl1.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.SC61sketchviewUserControl1, "SC61sketchviewUserControl1");
            this.SC61sketchviewUserControl1.GroupName = null;
            this.SC61sketchviewUserControl1.HideLongLabel = true;
            this.SC61sketchviewUserControl1.HideModifySymbol = false;
            this.SC61sketchviewUserControl1.InfoToolTipText = "Set the reaction to a frequency limit violation.";
            this.SC61sketchviewUserControl1.IsAcceptDiscard = false;
            this.SC61sketchviewUserControl1.IsMandatoryField = false;
            this.SC61sketchviewUserControl1.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.SC61sketchviewUserControl1.LabelText = "SC61 : SMS speed violation reaction";
            this.SC61sketchviewUserControl1.LabelWidth = 286F;
            this.SC61sketchviewUserControl1.LinkedParameterName = "SC61";
            this.SC61sketchviewUserControl1.MaxValue = "";
            this.SC61sketchviewUserControl1.MinValue = "";
            this.SC61sketchviewUserControl1.ModifiedFs = true;
            this.SC61sketchviewUserControl1.Name = "SC61sketchviewUserControl1";
            this.SC61sketchviewUserControl1.RadioNOTEXT = "";
            this.SC61sketchviewUserControl1.RadioYESTEXT = "";
            this.SC61sketchviewUserControl1.ShowInfoIcon = true;
            this.SC61sketchviewUserControl1.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.ValueProviderUserControl;
            this.SC61sketchviewUserControl1.ToolTipDelay = 5000;
            this.SC61sketchviewUserControl1.Value = "";
            this.SC61sketchviewUserControl1.ValueControlEnabled = true;
            this.SC61sketchviewUserControl1.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.SC61sketchviewUserControl1.ValueControlType = CommonDtmShared.Common.ValueControlType.NumericControl;
            this.SC61sketchviewUserControl1.ValueControlWidth = 200F;
            this.SC61sketchviewUserControl1.WTooltipText = "";
            // 
            // lblSMSDesc
            // 
            resources.ApplyResources(this.lblSMSDesc, "lblSMSDesc");
            this.lblSMSDesc.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblSMSDesc.Name = "lblSMSDesc";
            // 
            // errorInfoProvider
            // 
            this.errorInfoProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorInfoProvider.ContainerControl = this;
            resources.ApplyResources(this.errorInfoProvider, "errorInfoProvider");
            // 
            // SMSMainPanel
            // 
            resources.ApplyResources(this.SMSMainPanel, "SMSMainPanel");
            this.SMSMainPanel.Name = "SMSMainPanel";
            this.SMSMainPanel.TabStop = false;
            // 
            // SMSConfiguration
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.SMSMainPanel);
            this.Controls.Add(this.customCollapseGroupContainer1);
            this.Controls.Add(this.lblSMSDesc);
            resources.ApplyResources(this, "$this");
            this.Name = "SMSConfiguration";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.customCollapseGroupContainer1.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorInfoProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SMSMainPanel)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.ErrorProvider errorInfoProvider;
        private CommonDtmPanels.Common.SketchviewUserControl SC57SketchViewUserControl;
        private CommonDtmPanels.Common.SketchviewUserControl SC61sketchviewUserControl1;
        private CommonDtmPanels.Common.SketchviewUserControl SC58SketchViewUserControl;
        private CommonDtmPanels.Common.SketchviewUserControl SC60SketchviewUserControl1;
        private CommonDtmPanels.Common.SketchviewUserControl SC59SketchViewUserControl;
        private System.Windows.Forms.PictureBox SMSMainPanel;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
    }

}
