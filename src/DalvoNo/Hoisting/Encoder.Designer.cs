namespace DalvoNo.Hoisting
{
    partial class Encoder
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Encoder));
            this.grpEncoder = new System.Windows.Forms.GroupBox();
            this.pgiSketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.picEncoderStep2 = new System.Windows.Forms.PictureBox();
            this.picEncoderStep1 = new System.Windows.Forms.PictureBox();
            this.lblEncoderStep1 = new System.Windows.Forms.Label();
            this.lblEncoderStep2 = new System.Windows.Forms.Label();
            this.grpEncoderCheck = new System.Windows.Forms.GroupBox();
            this.encSketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.lblEncoderCheckComboInfo = new System.Windows.Forms.Label();
            this.picEncoderCheckStep2 = new System.Windows.Forms.PictureBox();
            this.picEncoderCheckStep1 = new System.Windows.Forms.PictureBox();
            this.lblEncoderCheckStep1 = new System.Windows.Forms.Label();
            this.lblEncoderCheckStep2 = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.label4 = new System.Windows.Forms.Label();
            this.o2ctSketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.panelAdvancedSettings = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelNoEncoder = new System.Windows.Forms.Label();
            this.grpEncoder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picEncoderStep2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picEncoderStep1)).BeginInit();
            this.grpEncoderCheck.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picEncoderCheckStep2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picEncoderCheckStep1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.panelAdvancedSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpEncoder
            // 
            this.grpEncoder.Controls.Add(this.pgiSketchViewUserControl);
            this.grpEncoder.Controls.Add(this.picEncoderStep2);
            this.grpEncoder.Controls.Add(this.picEncoderStep1);
            this.grpEncoder.Controls.Add(this.lblEncoderStep1);
            this.grpEncoder.Controls.Add(this.lblEncoderStep2);
            resources.ApplyResources(this.grpEncoder, "grpEncoder");
            this.grpEncoder.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(149)))), ((int)(((byte)(48)))));
            this.grpEncoder.Name = "grpEncoder";
            this.grpEncoder.TabStop = false;
            // 
            // pgiSketchViewUserControl
            // 
            this.pgiSketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("pgiSketchViewUserControl.EnumItems")));
            resources.ApplyResources(this.pgiSketchViewUserControl, "pgiSketchViewUserControl");
            this.pgiSketchViewUserControl.GroupName = null;
            this.pgiSketchViewUserControl.HideLongLabel = true;
            this.pgiSketchViewUserControl.HideModifySymbol = false;
            this.pgiSketchViewUserControl.IsAcceptDiscard = false;
            this.pgiSketchViewUserControl.LabelText = "PGI";
            this.pgiSketchViewUserControl.LabelWidth = 240F;
            this.pgiSketchViewUserControl.LinkedParameterName = "PGI";
            this.pgiSketchViewUserControl.MaxValue = null;
            this.pgiSketchViewUserControl.MinValue = null;
            this.pgiSketchViewUserControl.Name = "pgiSketchViewUserControl";
            this.pgiSketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.LONGLABELCONTROLTYPE;
            this.pgiSketchViewUserControl.Value = "";
            this.pgiSketchViewUserControl.ValueControlEnabled = true;
            this.pgiSketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.COMBOBOX;
            this.pgiSketchViewUserControl.ValueControlWidth = 100F;
            this.pgiSketchViewUserControl.WTooltipText = "";
            // 
            // picEncoderStep2
            // 
            resources.ApplyResources(this.picEncoderStep2, "picEncoderStep2");
            this.picEncoderStep2.Name = "picEncoderStep2";
            this.picEncoderStep2.TabStop = false;
            // 
            // picEncoderStep1
            // 
            resources.ApplyResources(this.picEncoderStep1, "picEncoderStep1");
            this.picEncoderStep1.Name = "picEncoderStep1";
            this.picEncoderStep1.TabStop = false;
            // 
            // lblEncoderStep1
            // 
            resources.ApplyResources(this.lblEncoderStep1, "lblEncoderStep1");
            this.lblEncoderStep1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblEncoderStep1.Name = "lblEncoderStep1";
            // 
            // lblEncoderStep2
            // 
            resources.ApplyResources(this.lblEncoderStep2, "lblEncoderStep2");
            this.lblEncoderStep2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblEncoderStep2.Name = "lblEncoderStep2";
            // 
            // grpEncoderCheck
            // 
            this.grpEncoderCheck.Controls.Add(this.encSketchViewUserControl);
            this.grpEncoderCheck.Controls.Add(this.lblEncoderCheckComboInfo);
            this.grpEncoderCheck.Controls.Add(this.picEncoderCheckStep2);
            this.grpEncoderCheck.Controls.Add(this.picEncoderCheckStep1);
            this.grpEncoderCheck.Controls.Add(this.lblEncoderCheckStep1);
            this.grpEncoderCheck.Controls.Add(this.lblEncoderCheckStep2);
            resources.ApplyResources(this.grpEncoderCheck, "grpEncoderCheck");
            this.grpEncoderCheck.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(149)))), ((int)(((byte)(48)))));
            this.grpEncoderCheck.Name = "grpEncoderCheck";
            this.grpEncoderCheck.TabStop = false;
            // 
            // encSketchViewUserControl
            // 
            this.encSketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("encSketchViewUserControl.EnumItems")));
            resources.ApplyResources(this.encSketchViewUserControl, "encSketchViewUserControl");
            this.encSketchViewUserControl.GroupName = null;
            this.encSketchViewUserControl.HideLongLabel = true;
            this.encSketchViewUserControl.HideModifySymbol = false;
            this.encSketchViewUserControl.IsAcceptDiscard = false;
            this.encSketchViewUserControl.LabelText = "ENC";
            this.encSketchViewUserControl.LabelWidth = 170F;
            this.encSketchViewUserControl.LinkedParameterName = "ENC";
            this.encSketchViewUserControl.MaxValue = "";
            this.encSketchViewUserControl.MinValue = "";
            this.encSketchViewUserControl.Name = "encSketchViewUserControl";
            this.encSketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.LONGLABELCONTROLTYPE;
            this.encSketchViewUserControl.Value = "";
            this.encSketchViewUserControl.ValueControlEnabled = true;
            this.encSketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.COMBOBOX;
            this.encSketchViewUserControl.ValueControlWidth = 190F;
            this.encSketchViewUserControl.WTooltipText = "";
            // 
            // lblEncoderCheckComboInfo
            // 
            resources.ApplyResources(this.lblEncoderCheckComboInfo, "lblEncoderCheckComboInfo");
            this.lblEncoderCheckComboInfo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblEncoderCheckComboInfo.Name = "lblEncoderCheckComboInfo";
            // 
            // picEncoderCheckStep2
            // 
            resources.ApplyResources(this.picEncoderCheckStep2, "picEncoderCheckStep2");
            this.picEncoderCheckStep2.Name = "picEncoderCheckStep2";
            this.picEncoderCheckStep2.TabStop = false;
            // 
            // picEncoderCheckStep1
            // 
            resources.ApplyResources(this.picEncoderCheckStep1, "picEncoderCheckStep1");
            this.picEncoderCheckStep1.Name = "picEncoderCheckStep1";
            this.picEncoderCheckStep1.TabStop = false;
            // 
            // lblEncoderCheckStep1
            // 
            resources.ApplyResources(this.lblEncoderCheckStep1, "lblEncoderCheckStep1");
            this.lblEncoderCheckStep1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblEncoderCheckStep1.Name = "lblEncoderCheckStep1";
            // 
            // lblEncoderCheckStep2
            // 
            resources.ApplyResources(this.lblEncoderCheckStep2, "lblEncoderCheckStep2");
            this.lblEncoderCheckStep2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblEncoderCheckStep2.Name = "lblEncoderCheckStep2";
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
            // o2ctSketchViewUserControl
            // 
            this.o2ctSketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("o2ctSketchViewUserControl.EnumItems")));
            resources.ApplyResources(this.o2ctSketchViewUserControl, "o2ctSketchViewUserControl");
            this.o2ctSketchViewUserControl.GroupName = null;
            this.o2ctSketchViewUserControl.HideLongLabel = true;
            this.o2ctSketchViewUserControl.HideModifySymbol = false;
            this.o2ctSketchViewUserControl.IsAcceptDiscard = false;
            this.o2ctSketchViewUserControl.LabelText = "O2CT";
            this.o2ctSketchViewUserControl.LabelWidth = 50F;
            this.o2ctSketchViewUserControl.LinkedParameterName = "O2CT";
            this.o2ctSketchViewUserControl.MaxValue = "";
            this.o2ctSketchViewUserControl.MinValue = "";
            this.o2ctSketchViewUserControl.Name = "o2ctSketchViewUserControl";
            this.o2ctSketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.LONGLABELCONTROLTYPE;
            this.o2ctSketchViewUserControl.Value = "";
            this.o2ctSketchViewUserControl.ValueControlEnabled = true;
            this.o2ctSketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.LABEL;
            this.o2ctSketchViewUserControl.ValueControlWidth = 70F;
            this.o2ctSketchViewUserControl.WTooltipText = "";
            // 
            // panelAdvancedSettings
            // 
            this.panelAdvancedSettings.Controls.Add(this.pictureBox1);
            this.panelAdvancedSettings.Controls.Add(this.label1);
            resources.ApplyResources(this.panelAdvancedSettings, "panelAdvancedSettings");
            this.panelAdvancedSettings.Name = "panelAdvancedSettings";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::DalvoNo.Properties.Resources.AdvancedIcon;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Name = "label1";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.pictureBox2);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // labelNoEncoder
            // 
            resources.ApplyResources(this.labelNoEncoder, "labelNoEncoder");
            this.labelNoEncoder.Name = "labelNoEncoder";
            // 
            // Encoder
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.labelNoEncoder);
            this.Controls.Add(this.panelAdvancedSettings);
            this.Controls.Add(this.o2ctSketchViewUserControl);
            this.Controls.Add(this.grpEncoderCheck);
            this.Controls.Add(this.grpEncoder);
            this.Name = "Encoder";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.SET;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.SET;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.SET;
            this.grpEncoder.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picEncoderStep2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picEncoderStep1)).EndInit();
            this.grpEncoderCheck.ResumeLayout(false);
            this.grpEncoderCheck.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picEncoderCheckStep2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picEncoderCheckStep1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.panelAdvancedSettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox grpEncoder;
        private System.Windows.Forms.PictureBox picEncoderStep2;
        private System.Windows.Forms.PictureBox picEncoderStep1;
        private System.Windows.Forms.Label lblEncoderStep1;
        private System.Windows.Forms.Label lblEncoderStep2;
        private System.Windows.Forms.GroupBox grpEncoderCheck;
        private System.Windows.Forms.Label lblEncoderCheckComboInfo;
        private System.Windows.Forms.PictureBox picEncoderCheckStep2;
        private System.Windows.Forms.PictureBox picEncoderCheckStep1;
        private System.Windows.Forms.Label lblEncoderCheckStep1;
        private System.Windows.Forms.Label lblEncoderCheckStep2;
        private CommonDtmPanels.Common.SketchviewUserControl pgiSketchViewUserControl;
        private CommonDtmPanels.Common.SketchviewUserControl encSketchViewUserControl;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label label4;
        private CommonDtmPanels.Common.SketchviewUserControl o2ctSketchViewUserControl;
        private System.Windows.Forms.Panel panelAdvancedSettings;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelNoEncoder;
    }
}
