using static GUILibraryInterfaces.Common.PropertyModel;

namespace DalvoNo.Hoisting
{
    partial class HighSpeedHoisting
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HighSpeedHoisting));
            this.rsdSketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.hsoSketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.sclSketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.cloSketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.ospSketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.tosSketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.corSketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.cofSketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.rstlSketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.SuspendLayout();
            // 
            // rsdSketchViewUserControl
            // 
            this.rsdSketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("rsdSketchViewUserControl.EnumItems")));
            resources.ApplyResources(this.rsdSketchViewUserControl, "rsdSketchViewUserControl");
            this.rsdSketchViewUserControl.GroupName = null;
            this.rsdSketchViewUserControl.HideLongLabel = true;
            this.rsdSketchViewUserControl.HideModifySymbol = false;
            this.rsdSketchViewUserControl.IsAcceptDiscard = false;
            this.rsdSketchViewUserControl.IsDirectMode = false;
            this.rsdSketchViewUserControl.LabelText = "RSD";
            this.rsdSketchViewUserControl.LabelWidth = 300F;
            this.rsdSketchViewUserControl.LinkedParameterName = "RSD";
            this.rsdSketchViewUserControl.MaxValue = "";
            this.rsdSketchViewUserControl.MinValue = "";
            this.rsdSketchViewUserControl.ModifiedCv = false;
            this.rsdSketchViewUserControl.ModifiedFs = false;
            this.rsdSketchViewUserControl.Name = "rsdSketchViewUserControl";
            this.rsdSketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.VectorLabel;
            this.rsdSketchViewUserControl.Value = "";
            this.rsdSketchViewUserControl.ValueControlEnabled = true;
            this.rsdSketchViewUserControl.ValueControlReadOly = false;
            this.rsdSketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.MaskedTextBox;
            this.rsdSketchViewUserControl.ValueControlWidth = 135F;
            this.rsdSketchViewUserControl.WTooltipText = "";
            // 
            // hsoSketchViewUserControl
            // 
            this.hsoSketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("hsoSketchViewUserControl.EnumItems")));
            resources.ApplyResources(this.hsoSketchViewUserControl, "hsoSketchViewUserControl");
            this.hsoSketchViewUserControl.GroupName = null;
            this.hsoSketchViewUserControl.HideLongLabel = true;
            this.hsoSketchViewUserControl.HideModifySymbol = false;
            this.hsoSketchViewUserControl.IsAcceptDiscard = false;
            this.hsoSketchViewUserControl.IsDirectMode = false;
            this.hsoSketchViewUserControl.LabelText = "HSO";
            this.hsoSketchViewUserControl.LabelWidth = 300F;
            this.hsoSketchViewUserControl.LinkedParameterName = "HSO";
            this.hsoSketchViewUserControl.MaxValue = "";
            this.hsoSketchViewUserControl.MinValue = "";
            this.hsoSketchViewUserControl.ModifiedCv = false;
            this.hsoSketchViewUserControl.ModifiedFs = false;
            this.hsoSketchViewUserControl.Name = "hsoSketchViewUserControl";
            this.hsoSketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.VectorLabel;
            this.hsoSketchViewUserControl.Value = "";
            this.hsoSketchViewUserControl.ValueControlEnabled = true;
            this.hsoSketchViewUserControl.ValueControlReadOly = false;
            this.hsoSketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.MaskedTextBox;
            this.hsoSketchViewUserControl.ValueControlWidth = 135F;
            this.hsoSketchViewUserControl.WTooltipText = "";
            // 
            // sclSketchViewUserControl
            // 
            this.sclSketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("sclSketchViewUserControl.EnumItems")));
            resources.ApplyResources(this.sclSketchViewUserControl, "sclSketchViewUserControl");
            this.sclSketchViewUserControl.GroupName = null;
            this.sclSketchViewUserControl.HideLongLabel = true;
            this.sclSketchViewUserControl.HideModifySymbol = false;
            this.sclSketchViewUserControl.IsAcceptDiscard = false;
            this.sclSketchViewUserControl.IsDirectMode = false;
            this.sclSketchViewUserControl.LabelText = "SCL";
            this.sclSketchViewUserControl.LabelWidth = 300F;
            this.sclSketchViewUserControl.LinkedParameterName = "SCL";
            this.sclSketchViewUserControl.MaxValue = null;
            this.sclSketchViewUserControl.MinValue = null;
            this.sclSketchViewUserControl.ModifiedCv = false;
            this.sclSketchViewUserControl.ModifiedFs = false;
            this.sclSketchViewUserControl.Name = "sclSketchViewUserControl";
            this.sclSketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.VectorLabel;
            this.sclSketchViewUserControl.Value = "";
            this.sclSketchViewUserControl.ValueControlEnabled = true;
            this.sclSketchViewUserControl.ValueControlReadOly = false;
            this.sclSketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.NumericUpDown;
            this.sclSketchViewUserControl.ValueControlWidth = 135F;
            this.sclSketchViewUserControl.WTooltipText = "";
            // 
            // cloSketchViewUserControl
            // 
            this.cloSketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("cloSketchViewUserControl.EnumItems")));
            resources.ApplyResources(this.cloSketchViewUserControl, "cloSketchViewUserControl");
            this.cloSketchViewUserControl.GroupName = null;
            this.cloSketchViewUserControl.HideLongLabel = true;
            this.cloSketchViewUserControl.HideModifySymbol = false;
            this.cloSketchViewUserControl.IsAcceptDiscard = false;
            this.cloSketchViewUserControl.IsDirectMode = false;
            this.cloSketchViewUserControl.LabelText = "CLO";
            this.cloSketchViewUserControl.LabelWidth = 300F;
            this.cloSketchViewUserControl.LinkedParameterName = "CLO";
            this.cloSketchViewUserControl.MaxValue = null;
            this.cloSketchViewUserControl.MinValue = null;
            this.cloSketchViewUserControl.ModifiedCv = false;
            this.cloSketchViewUserControl.ModifiedFs = false;
            this.cloSketchViewUserControl.Name = "cloSketchViewUserControl";
            this.cloSketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.VectorLabel;
            this.cloSketchViewUserControl.Value = "";
            this.cloSketchViewUserControl.ValueControlEnabled = true;
            this.cloSketchViewUserControl.ValueControlReadOly = false;
            this.cloSketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.NumericUpDown;
            this.cloSketchViewUserControl.ValueControlWidth = 135F;
            this.cloSketchViewUserControl.WTooltipText = "";
            // 
            // ospSketchViewUserControl
            // 
            this.ospSketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("ospSketchViewUserControl.EnumItems")));
            resources.ApplyResources(this.ospSketchViewUserControl, "ospSketchViewUserControl");
            this.ospSketchViewUserControl.GroupName = null;
            this.ospSketchViewUserControl.HideLongLabel = true;
            this.ospSketchViewUserControl.HideModifySymbol = false;
            this.ospSketchViewUserControl.IsAcceptDiscard = false;
            this.ospSketchViewUserControl.IsDirectMode = false;
            this.ospSketchViewUserControl.LabelText = "OSP";
            this.ospSketchViewUserControl.LabelWidth = 300F;
            this.ospSketchViewUserControl.LinkedParameterName = "OSP";
            this.ospSketchViewUserControl.MaxValue = null;
            this.ospSketchViewUserControl.MinValue = null;
            this.ospSketchViewUserControl.ModifiedCv = false;
            this.ospSketchViewUserControl.ModifiedFs = false;
            this.ospSketchViewUserControl.Name = "ospSketchViewUserControl";
            this.ospSketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.VectorLabel;
            this.ospSketchViewUserControl.Value = "";
            this.ospSketchViewUserControl.ValueControlEnabled = true;
            this.ospSketchViewUserControl.ValueControlReadOly = false;
            this.ospSketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.NumericUpDown;
            this.ospSketchViewUserControl.ValueControlWidth = 135F;
            this.ospSketchViewUserControl.WTooltipText = "";
            // 
            // tosSketchViewUserControl
            // 
            this.tosSketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("tosSketchViewUserControl.EnumItems")));
            resources.ApplyResources(this.tosSketchViewUserControl, "tosSketchViewUserControl");
            this.tosSketchViewUserControl.GroupName = null;
            this.tosSketchViewUserControl.HideLongLabel = true;
            this.tosSketchViewUserControl.HideModifySymbol = false;
            this.tosSketchViewUserControl.IsAcceptDiscard = false;
            this.tosSketchViewUserControl.IsDirectMode = false;
            this.tosSketchViewUserControl.LabelText = "TOS";
            this.tosSketchViewUserControl.LabelWidth = 300F;
            this.tosSketchViewUserControl.LinkedParameterName = "TOS";
            this.tosSketchViewUserControl.MaxValue = null;
            this.tosSketchViewUserControl.MinValue = null;
            this.tosSketchViewUserControl.ModifiedCv = false;
            this.tosSketchViewUserControl.ModifiedFs = false;
            this.tosSketchViewUserControl.Name = "tosSketchViewUserControl";
            this.tosSketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.VectorLabel;
            this.tosSketchViewUserControl.Value = "";
            this.tosSketchViewUserControl.ValueControlEnabled = true;
            this.tosSketchViewUserControl.ValueControlReadOly = false;
            this.tosSketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.NumericUpDown;
            this.tosSketchViewUserControl.ValueControlWidth = 135F;
            this.tosSketchViewUserControl.WTooltipText = "";
            // 
            // corSketchViewUserControl
            // 
            this.corSketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("corSketchViewUserControl.EnumItems")));
            resources.ApplyResources(this.corSketchViewUserControl, "corSketchViewUserControl");
            this.corSketchViewUserControl.GroupName = null;
            this.corSketchViewUserControl.HideLongLabel = true;
            this.corSketchViewUserControl.HideModifySymbol = false;
            this.corSketchViewUserControl.IsAcceptDiscard = false;
            this.corSketchViewUserControl.IsDirectMode = false;
            this.corSketchViewUserControl.LabelText = "COR";
            this.corSketchViewUserControl.LabelWidth = 300F;
            this.corSketchViewUserControl.LinkedParameterName = "COR";
            this.corSketchViewUserControl.MaxValue = null;
            this.corSketchViewUserControl.MinValue = null;
            this.corSketchViewUserControl.ModifiedCv = false;
            this.corSketchViewUserControl.ModifiedFs = false;
            this.corSketchViewUserControl.Name = "corSketchViewUserControl";
            this.corSketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.VectorLabel;
            this.corSketchViewUserControl.Value = "";
            this.corSketchViewUserControl.ValueControlEnabled = true;
            this.corSketchViewUserControl.ValueControlReadOly = false;
            this.corSketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.NumericUpDown;
            this.corSketchViewUserControl.ValueControlWidth = 135F;
            this.corSketchViewUserControl.WTooltipText = "";
            // 
            // cofSketchViewUserControl
            // 
            this.cofSketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("cofSketchViewUserControl.EnumItems")));
            resources.ApplyResources(this.cofSketchViewUserControl, "cofSketchViewUserControl");
            this.cofSketchViewUserControl.GroupName = null;
            this.cofSketchViewUserControl.HideLongLabel = true;
            this.cofSketchViewUserControl.HideModifySymbol = false;
            this.cofSketchViewUserControl.IsAcceptDiscard = false;
            this.cofSketchViewUserControl.IsDirectMode = false;
            this.cofSketchViewUserControl.LabelText = "COF";
            this.cofSketchViewUserControl.LabelWidth = 300F;
            this.cofSketchViewUserControl.LinkedParameterName = "COF";
            this.cofSketchViewUserControl.MaxValue = null;
            this.cofSketchViewUserControl.MinValue = null;
            this.cofSketchViewUserControl.ModifiedCv = false;
            this.cofSketchViewUserControl.ModifiedFs = false;
            this.cofSketchViewUserControl.Name = "cofSketchViewUserControl";
            this.cofSketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.VectorLabel;
            this.cofSketchViewUserControl.Value = "";
            this.cofSketchViewUserControl.ValueControlEnabled = true;
            this.cofSketchViewUserControl.ValueControlReadOly = false;
            this.cofSketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.NumericUpDown;
            this.cofSketchViewUserControl.ValueControlWidth = 135F;
            this.cofSketchViewUserControl.WTooltipText = "";
            // 
            // rstlSketchViewUserControl
            // 
            this.rstlSketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("rstlSketchViewUserControl.EnumItems")));
            resources.ApplyResources(this.rstlSketchViewUserControl, "rstlSketchViewUserControl");
            this.rstlSketchViewUserControl.GroupName = null;
            this.rstlSketchViewUserControl.HideLongLabel = true;
            this.rstlSketchViewUserControl.HideModifySymbol = false;
            this.rstlSketchViewUserControl.IsAcceptDiscard = false;
            this.rstlSketchViewUserControl.IsDirectMode = false;
            this.rstlSketchViewUserControl.LabelText = "RSTL";
            this.rstlSketchViewUserControl.LabelWidth = 300F;
            this.rstlSketchViewUserControl.LinkedParameterName = "RSTL";
            this.rstlSketchViewUserControl.MaxValue = null;
            this.rstlSketchViewUserControl.MinValue = null;
            this.rstlSketchViewUserControl.ModifiedCv = false;
            this.rstlSketchViewUserControl.ModifiedFs = false;
            this.rstlSketchViewUserControl.Name = "rstlSketchViewUserControl";
            this.rstlSketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.VectorLabel;
            this.rstlSketchViewUserControl.Value = "";
            this.rstlSketchViewUserControl.ValueControlEnabled = true;
            this.rstlSketchViewUserControl.ValueControlReadOly = false;
            this.rstlSketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.NumericUpDown;
            this.rstlSketchViewUserControl.ValueControlWidth = 135F;
            this.rstlSketchViewUserControl.WTooltipText = "";
            // 
            // HighSpeedHoisting
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.rsdSketchViewUserControl);
            this.Controls.Add(this.rstlSketchViewUserControl);
            this.Controls.Add(this.cofSketchViewUserControl);
            this.Controls.Add(this.corSketchViewUserControl);
            this.Controls.Add(this.tosSketchViewUserControl);
            this.Controls.Add(this.ospSketchViewUserControl);
            this.Controls.Add(this.cloSketchViewUserControl);
            this.Controls.Add(this.sclSketchViewUserControl);
            this.Controls.Add(this.hsoSketchViewUserControl);
            this.Name = "HighSpeedHoisting";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = OperationValue.None;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = OperationValue.None;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = OperationValue.None;
            this.ResumeLayout(false);

        }
        #endregion

        private CommonDtmPanels.Common.SketchviewUserControl hsoSketchViewUserControl;
        private CommonDtmPanels.Common.SketchviewUserControl sclSketchViewUserControl;
        private CommonDtmPanels.Common.SketchviewUserControl cloSketchViewUserControl;
        private CommonDtmPanels.Common.SketchviewUserControl ospSketchViewUserControl;
        private CommonDtmPanels.Common.SketchviewUserControl tosSketchViewUserControl;
        private CommonDtmPanels.Common.SketchviewUserControl corSketchViewUserControl;
        private CommonDtmPanels.Common.SketchviewUserControl cofSketchViewUserControl;
        private CommonDtmPanels.Common.SketchviewUserControl rstlSketchViewUserControl;
        private CommonDtmPanels.Common.SketchviewUserControl rsdSketchViewUserControl;
    }
}
