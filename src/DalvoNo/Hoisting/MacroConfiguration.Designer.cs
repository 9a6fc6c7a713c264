namespace DalvoNo.Hoisting
{
    partial class MacroConfiguration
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MacroConfiguration));
            this.grpMacroConfiguration = new System.Windows.Forms.GroupBox();
            this.apptSketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.label7 = new System.Windows.Forms.Label();
            this.panelConfirmButton = new System.Windows.Forms.Panel();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.lblConfirm = new System.Windows.Forms.Label();
            this.lblMacroConfigurationInfo = new System.Windows.Forms.Label();
            this.cPanelConfirmFlash = new DalvoNoControls.CustomControls.CurvedPanel();
            this.curvedPanel2 = new DalvoNoControls.CustomControls.CurvedPanel();
            this.lblSafetyPrecautionInfo6_5 = new System.Windows.Forms.Label();
            this.picBullet1 = new System.Windows.Forms.PictureBox();
            this.lblSafetyPrecautionInfo6_4 = new System.Windows.Forms.Label();
            this.picBullet2 = new System.Windows.Forms.PictureBox();
            this.lblSafetyPrecautionInfo6_2 = new System.Windows.Forms.Label();
            this.picBullet3 = new System.Windows.Forms.PictureBox();
            this.lblSafetyPrecautionInfo6_3 = new System.Windows.Forms.Label();
            this.lblSafetyPrecautionInfo6_1 = new System.Windows.Forms.Label();
            this.picBullet5 = new System.Windows.Forms.PictureBox();
            this.lblSafetyPrecautionInfo6 = new System.Windows.Forms.Label();
            this.lblSafetyPrecautionInfo5 = new System.Windows.Forms.Label();
            this.picBullet6_1 = new System.Windows.Forms.PictureBox();
            this.lblSafetyPrecautionInfo3 = new System.Windows.Forms.Label();
            this.picBullet6_3 = new System.Windows.Forms.PictureBox();
            this.lblSafetyPrecautionInfo2 = new System.Windows.Forms.Label();
            this.picBullet6_2 = new System.Windows.Forms.PictureBox();
            this.lblSafetyPrecautionInfo4 = new System.Windows.Forms.Label();
            this.picBullet6_4 = new System.Windows.Forms.PictureBox();
            this.lblSafetyPrecautionInfo1 = new System.Windows.Forms.Label();
            this.picBullet6_5 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.lblSafetyPrecaution = new System.Windows.Forms.Label();
            this.grpMacroConfiguration.SuspendLayout();
            this.panelConfirmButton.SuspendLayout();
            this.curvedPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBullet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBullet2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBullet3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBullet5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBullet6_1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBullet6_3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBullet6_2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBullet6_4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBullet6_5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // grpMacroConfiguration
            // 
            this.grpMacroConfiguration.Controls.Add(this.apptSketchViewUserControl);
            this.grpMacroConfiguration.Controls.Add(this.label7);
            this.grpMacroConfiguration.Controls.Add(this.panelConfirmButton);
            this.grpMacroConfiguration.Controls.Add(this.lblConfirm);
            this.grpMacroConfiguration.Controls.Add(this.lblMacroConfigurationInfo);
            this.grpMacroConfiguration.Controls.Add(this.cPanelConfirmFlash);
            resources.ApplyResources(this.grpMacroConfiguration, "grpMacroConfiguration");
            this.grpMacroConfiguration.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(149)))), ((int)(((byte)(48)))));
            this.grpMacroConfiguration.Name = "grpMacroConfiguration";
            this.grpMacroConfiguration.TabStop = false;
            // 
            // apptSketchViewUserControl
            // 
            this.apptSketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("apptSketchViewUserControl.EnumItems")));
            resources.ApplyResources(this.apptSketchViewUserControl, "apptSketchViewUserControl");
            this.apptSketchViewUserControl.ForeColor = System.Drawing.Color.Black;
            this.apptSketchViewUserControl.GroupName = null;
            this.apptSketchViewUserControl.HideLongLabel = true;
            this.apptSketchViewUserControl.HideModifySymbol = false;
            this.apptSketchViewUserControl.IsAcceptDiscard = false;
            this.apptSketchViewUserControl.LabelText = "APPT";
            this.apptSketchViewUserControl.LabelWidth = 300F;
            this.apptSketchViewUserControl.LinkedParameterName = "APPT";
            this.apptSketchViewUserControl.MaxValue = "";
            this.apptSketchViewUserControl.MinValue = "";
            this.apptSketchViewUserControl.Name = "apptSketchViewUserControl";
            this.apptSketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.Parameter;
            this.apptSketchViewUserControl.Value = "";
            this.apptSketchViewUserControl.ValueControlEnabled = true;
            this.apptSketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.ComboBox;
            this.apptSketchViewUserControl.ValueControlWidth = 0F;
            this.apptSketchViewUserControl.WTooltipText = "";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label7.Name = "label7";
            // 
            // panelConfirmButton
            // 
            this.panelConfirmButton.Controls.Add(this.btnConfirm);
            resources.ApplyResources(this.panelConfirmButton, "panelConfirmButton");
            this.panelConfirmButton.Name = "panelConfirmButton";
            // 
            // btnConfirm
            // 
            resources.ApplyResources(this.btnConfirm, "btnConfirm");
            this.btnConfirm.BackgroundImage = global::DalvoNo.Properties.Resources.Tick_Green;
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // lblConfirm
            // 
            resources.ApplyResources(this.lblConfirm, "lblConfirm");
            this.lblConfirm.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblConfirm.Name = "lblConfirm";
            // 
            // lblMacroConfigurationInfo
            // 
            resources.ApplyResources(this.lblMacroConfigurationInfo, "lblMacroConfigurationInfo");
            this.lblMacroConfigurationInfo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblMacroConfigurationInfo.Name = "lblMacroConfigurationInfo";
            // 
            // cPanelConfirmFlash
            // 
            this.cPanelConfirmFlash.BackColor = System.Drawing.Color.Transparent;
            this.cPanelConfirmFlash.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(0)))), ((int)(((byte)(67)))));
            this.cPanelConfirmFlash.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cPanelConfirmFlash.BorderWidth = 2;
            this.cPanelConfirmFlash.Curvature = 4;
            resources.ApplyResources(this.cPanelConfirmFlash, "cPanelConfirmFlash");
            this.cPanelConfirmFlash.Name = "cPanelConfirmFlash";
            // 
            // curvedPanel2
            // 
            this.curvedPanel2.BackColor = System.Drawing.Color.Transparent;
            this.curvedPanel2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(127)))), ((int)(((byte)(0)))));
            this.curvedPanel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.curvedPanel2.BorderWidth = 2;
            this.curvedPanel2.Controls.Add(this.lblSafetyPrecautionInfo6_5);
            this.curvedPanel2.Controls.Add(this.picBullet1);
            this.curvedPanel2.Controls.Add(this.lblSafetyPrecautionInfo6_4);
            this.curvedPanel2.Controls.Add(this.picBullet2);
            this.curvedPanel2.Controls.Add(this.lblSafetyPrecautionInfo6_2);
            this.curvedPanel2.Controls.Add(this.picBullet3);
            this.curvedPanel2.Controls.Add(this.lblSafetyPrecautionInfo6_3);
            this.curvedPanel2.Controls.Add(this.lblSafetyPrecautionInfo6_1);
            this.curvedPanel2.Controls.Add(this.picBullet5);
            this.curvedPanel2.Controls.Add(this.lblSafetyPrecautionInfo6);
            this.curvedPanel2.Controls.Add(this.lblSafetyPrecautionInfo5);
            this.curvedPanel2.Controls.Add(this.picBullet6_1);
            this.curvedPanel2.Controls.Add(this.lblSafetyPrecautionInfo3);
            this.curvedPanel2.Controls.Add(this.picBullet6_3);
            this.curvedPanel2.Controls.Add(this.lblSafetyPrecautionInfo2);
            this.curvedPanel2.Controls.Add(this.picBullet6_2);
            this.curvedPanel2.Controls.Add(this.lblSafetyPrecautionInfo4);
            this.curvedPanel2.Controls.Add(this.picBullet6_4);
            this.curvedPanel2.Controls.Add(this.lblSafetyPrecautionInfo1);
            this.curvedPanel2.Controls.Add(this.picBullet6_5);
            this.curvedPanel2.Controls.Add(this.pictureBox1);
            this.curvedPanel2.Controls.Add(this.pictureBox2);
            this.curvedPanel2.Curvature = 4;
            resources.ApplyResources(this.curvedPanel2, "curvedPanel2");
            this.curvedPanel2.Name = "curvedPanel2";
            // 
            // lblSafetyPrecautionInfo6_5
            // 
            resources.ApplyResources(this.lblSafetyPrecautionInfo6_5, "lblSafetyPrecautionInfo6_5");
            this.lblSafetyPrecautionInfo6_5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblSafetyPrecautionInfo6_5.Name = "lblSafetyPrecautionInfo6_5";
            // 
            // picBullet1
            // 
            resources.ApplyResources(this.picBullet1, "picBullet1");
            this.picBullet1.Name = "picBullet1";
            this.picBullet1.TabStop = false;
            // 
            // lblSafetyPrecautionInfo6_4
            // 
            resources.ApplyResources(this.lblSafetyPrecautionInfo6_4, "lblSafetyPrecautionInfo6_4");
            this.lblSafetyPrecautionInfo6_4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblSafetyPrecautionInfo6_4.Name = "lblSafetyPrecautionInfo6_4";
            // 
            // picBullet2
            // 
            resources.ApplyResources(this.picBullet2, "picBullet2");
            this.picBullet2.Name = "picBullet2";
            this.picBullet2.TabStop = false;
            // 
            // lblSafetyPrecautionInfo6_2
            // 
            resources.ApplyResources(this.lblSafetyPrecautionInfo6_2, "lblSafetyPrecautionInfo6_2");
            this.lblSafetyPrecautionInfo6_2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblSafetyPrecautionInfo6_2.Name = "lblSafetyPrecautionInfo6_2";
            // 
            // picBullet3
            // 
            resources.ApplyResources(this.picBullet3, "picBullet3");
            this.picBullet3.Name = "picBullet3";
            this.picBullet3.TabStop = false;
            // 
            // lblSafetyPrecautionInfo6_3
            // 
            resources.ApplyResources(this.lblSafetyPrecautionInfo6_3, "lblSafetyPrecautionInfo6_3");
            this.lblSafetyPrecautionInfo6_3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblSafetyPrecautionInfo6_3.Name = "lblSafetyPrecautionInfo6_3";
            // 
            // lblSafetyPrecautionInfo6_1
            // 
            resources.ApplyResources(this.lblSafetyPrecautionInfo6_1, "lblSafetyPrecautionInfo6_1");
            this.lblSafetyPrecautionInfo6_1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblSafetyPrecautionInfo6_1.Name = "lblSafetyPrecautionInfo6_1";
            // 
            // picBullet5
            // 
            resources.ApplyResources(this.picBullet5, "picBullet5");
            this.picBullet5.Name = "picBullet5";
            this.picBullet5.TabStop = false;
            // 
            // lblSafetyPrecautionInfo6
            // 
            resources.ApplyResources(this.lblSafetyPrecautionInfo6, "lblSafetyPrecautionInfo6");
            this.lblSafetyPrecautionInfo6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblSafetyPrecautionInfo6.Name = "lblSafetyPrecautionInfo6";
            // 
            // lblSafetyPrecautionInfo5
            // 
            resources.ApplyResources(this.lblSafetyPrecautionInfo5, "lblSafetyPrecautionInfo5");
            this.lblSafetyPrecautionInfo5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblSafetyPrecautionInfo5.Name = "lblSafetyPrecautionInfo5";
            // 
            // picBullet6_1
            // 
            resources.ApplyResources(this.picBullet6_1, "picBullet6_1");
            this.picBullet6_1.Name = "picBullet6_1";
            this.picBullet6_1.TabStop = false;
            // 
            // lblSafetyPrecautionInfo3
            // 
            resources.ApplyResources(this.lblSafetyPrecautionInfo3, "lblSafetyPrecautionInfo3");
            this.lblSafetyPrecautionInfo3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblSafetyPrecautionInfo3.Name = "lblSafetyPrecautionInfo3";
            // 
            // picBullet6_3
            // 
            resources.ApplyResources(this.picBullet6_3, "picBullet6_3");
            this.picBullet6_3.Name = "picBullet6_3";
            this.picBullet6_3.TabStop = false;
            // 
            // lblSafetyPrecautionInfo2
            // 
            resources.ApplyResources(this.lblSafetyPrecautionInfo2, "lblSafetyPrecautionInfo2");
            this.lblSafetyPrecautionInfo2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblSafetyPrecautionInfo2.Name = "lblSafetyPrecautionInfo2";
            // 
            // picBullet6_2
            // 
            resources.ApplyResources(this.picBullet6_2, "picBullet6_2");
            this.picBullet6_2.Name = "picBullet6_2";
            this.picBullet6_2.TabStop = false;
            // 
            // lblSafetyPrecautionInfo4
            // 
            resources.ApplyResources(this.lblSafetyPrecautionInfo4, "lblSafetyPrecautionInfo4");
            this.lblSafetyPrecautionInfo4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblSafetyPrecautionInfo4.Name = "lblSafetyPrecautionInfo4";
            // 
            // picBullet6_4
            // 
            resources.ApplyResources(this.picBullet6_4, "picBullet6_4");
            this.picBullet6_4.Name = "picBullet6_4";
            this.picBullet6_4.TabStop = false;
            // 
            // lblSafetyPrecautionInfo1
            // 
            resources.ApplyResources(this.lblSafetyPrecautionInfo1, "lblSafetyPrecautionInfo1");
            this.lblSafetyPrecautionInfo1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblSafetyPrecautionInfo1.Name = "lblSafetyPrecautionInfo1";
            // 
            // picBullet6_5
            // 
            resources.ApplyResources(this.picBullet6_5, "picBullet6_5");
            this.picBullet6_5.Name = "picBullet6_5";
            this.picBullet6_5.TabStop = false;
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // pictureBox2
            // 
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // lblSafetyPrecaution
            // 
            resources.ApplyResources(this.lblSafetyPrecaution, "lblSafetyPrecaution");
            this.lblSafetyPrecaution.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(127)))), ((int)(((byte)(0)))));
            this.lblSafetyPrecaution.Name = "lblSafetyPrecaution";
            // 
            // MacroConfiguration
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lblSafetyPrecaution);
            this.Controls.Add(this.grpMacroConfiguration);
            this.Controls.Add(this.curvedPanel2);
            this.Name = "MacroConfiguration";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.grpMacroConfiguration.ResumeLayout(false);
            this.grpMacroConfiguration.PerformLayout();
            this.panelConfirmButton.ResumeLayout(false);
            this.curvedPanel2.ResumeLayout(false);
            this.curvedPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBullet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBullet2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBullet3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBullet5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBullet6_1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBullet6_3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBullet6_2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBullet6_4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBullet6_5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.GroupBox grpMacroConfiguration;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Panel panelConfirmButton;
        private System.Windows.Forms.Button btnConfirm;
        private System.Windows.Forms.Label lblConfirm;
        private System.Windows.Forms.Label lblMacroConfigurationInfo;
        private CommonDtmPanels.Common.SketchviewUserControl apptSketchViewUserControl;
        private System.Windows.Forms.PictureBox picBullet6_5;
        private System.Windows.Forms.Label lblSafetyPrecautionInfo1;
        private System.Windows.Forms.PictureBox picBullet6_4;
        private System.Windows.Forms.Label lblSafetyPrecautionInfo4;
        private System.Windows.Forms.PictureBox picBullet6_2;
        private System.Windows.Forms.Label lblSafetyPrecautionInfo2;
        private System.Windows.Forms.PictureBox picBullet6_3;
        private System.Windows.Forms.Label lblSafetyPrecautionInfo3;
        private System.Windows.Forms.PictureBox picBullet6_1;
        private System.Windows.Forms.Label lblSafetyPrecautionInfo5;
        private System.Windows.Forms.Label lblSafetyPrecautionInfo6;
        private System.Windows.Forms.PictureBox picBullet5;
        private System.Windows.Forms.Label lblSafetyPrecautionInfo6_1;
        private System.Windows.Forms.Label lblSafetyPrecautionInfo6_3;
        private System.Windows.Forms.PictureBox picBullet3;
        private System.Windows.Forms.Label lblSafetyPrecautionInfo6_2;
        private System.Windows.Forms.PictureBox picBullet2;
        private System.Windows.Forms.Label lblSafetyPrecautionInfo6_4;
        private System.Windows.Forms.PictureBox picBullet1;
        private System.Windows.Forms.Label lblSafetyPrecautionInfo6_5;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private DalvoNoControls.CustomControls.CurvedPanel cPanelConfirmFlash;
        private DalvoNoControls.CustomControls.CurvedPanel curvedPanel2;
        private System.Windows.Forms.Label lblSafetyPrecaution;
    }
}
