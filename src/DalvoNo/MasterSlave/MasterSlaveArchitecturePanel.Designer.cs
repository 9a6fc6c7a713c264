namespace DalvoNo.MasterSlave
{
    partial class MasterSlaveArchitecturePanel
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MasterSlaveArchitecturePanel));
            this.numUpDownControlTimeOut = new System.Windows.Forms.NumericUpDown();
            this.labelNoOfDevicesValue = new System.Windows.Forms.Label();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxCommunicationMonitoring = new System.Windows.Forms.GroupBox();
            this.txtNoOfDrivesPresent = new CommonDtmPanels.Common.SketchviewUserControl();
            this.txtRemoteDevicesPresent = new CommonDtmPanels.Common.SketchviewUserControl();
            this.txtApplicationStatus = new CommonDtmPanels.Common.SketchviewUserControl();
            this.panelHeader = new System.Windows.Forms.Panel();
            this.labelHeader = new System.Windows.Forms.Label();
            this.shapeContainer1 = new Microsoft.VisualBasic.PowerPacks.ShapeContainer();
            this.lineShape1 = new Microsoft.VisualBasic.PowerPacks.LineShape();
            this.groupBoxCommunicationSettings = new System.Windows.Forms.GroupBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.ipControlMulticast = new CommonDtmPanels.Common.SketchviewUserControl();
            this.numUpDownTimeOut = new CommonDtmPanels.Common.SketchviewUserControl();
            this.cmbNoOfDevices = new CommonDtmPanels.Common.SketchviewUserControl();
            this.labelMultiCastIP = new System.Windows.Forms.Label();
            this.groupBoxDeviceSettings = new System.Windows.Forms.GroupBox();
            this.cmbDeviceId = new CommonDtmPanels.Common.SketchviewUserControl();
            this.cmbDeviceRole = new CommonDtmPanels.Common.SketchviewUserControl();
            this.pnlInfo = new System.Windows.Forms.Panel();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownControlTimeOut)).BeginInit();
            this.tableLayoutPanel.SuspendLayout();
            this.groupBoxCommunicationMonitoring.SuspendLayout();
            this.panelHeader.SuspendLayout();
            this.groupBoxCommunicationSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBoxDeviceSettings.SuspendLayout();
            this.pnlInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            this.SuspendLayout();
            // 
            // numUpDownControlTimeOut
            // 
            resources.ApplyResources(this.numUpDownControlTimeOut, "numUpDownControlTimeOut");
            this.numUpDownControlTimeOut.Name = "numUpDownControlTimeOut";
            // 
            // labelNoOfDevicesValue
            // 
            resources.ApplyResources(this.labelNoOfDevicesValue, "labelNoOfDevicesValue");
            this.labelNoOfDevicesValue.Name = "labelNoOfDevicesValue";
            // 
            // tableLayoutPanel
            // 
            resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
            this.tableLayoutPanel.Controls.Add(this.groupBoxCommunicationMonitoring, 0, 3);
            this.tableLayoutPanel.Controls.Add(this.panelHeader, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.groupBoxCommunicationSettings, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.groupBoxDeviceSettings, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.pnlInfo, 0, 4);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // groupBoxCommunicationMonitoring
            // 
            this.tableLayoutPanel.SetColumnSpan(this.groupBoxCommunicationMonitoring, 3);
            this.groupBoxCommunicationMonitoring.Controls.Add(this.txtNoOfDrivesPresent);
            this.groupBoxCommunicationMonitoring.Controls.Add(this.txtRemoteDevicesPresent);
            this.groupBoxCommunicationMonitoring.Controls.Add(this.txtApplicationStatus);
            resources.ApplyResources(this.groupBoxCommunicationMonitoring, "groupBoxCommunicationMonitoring");
            this.groupBoxCommunicationMonitoring.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(149)))), ((int)(((byte)(48)))));
            this.groupBoxCommunicationMonitoring.Name = "groupBoxCommunicationMonitoring";
            this.groupBoxCommunicationMonitoring.TabStop = false;
            // 
            // txtNoOfDrivesPresent
            // 
            this.txtNoOfDrivesPresent.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("txtNoOfDrivesPresent.EnumItems")));
            resources.ApplyResources(this.txtNoOfDrivesPresent, "txtNoOfDrivesPresent");
            this.txtNoOfDrivesPresent.GroupName = null;
            this.txtNoOfDrivesPresent.HideLongLabel = true;
            this.txtNoOfDrivesPresent.IsAcceptDiscard = false;
            this.txtNoOfDrivesPresent.IsDirectMode = false;
            this.txtNoOfDrivesPresent.LabelText = "No of drives present:";
            this.txtNoOfDrivesPresent.LabelWidth = 290F;
            this.txtNoOfDrivesPresent.LinkedParameterName = "TFR";
            this.txtNoOfDrivesPresent.MaxValue = "";
            this.txtNoOfDrivesPresent.MinValue = "";
            this.txtNoOfDrivesPresent.ModifiedCv = false;
            this.txtNoOfDrivesPresent.Name = "txtNoOfDrivesPresent";
            this.txtNoOfDrivesPresent.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.StringValueType;
            this.txtNoOfDrivesPresent.Value = "";
            this.txtNoOfDrivesPresent.ValueControlEnabled = true;
            this.txtNoOfDrivesPresent.ValueControlType = CommonDtmShared.Common.ValueControlType.TextBox;
            this.txtNoOfDrivesPresent.ValueControlWidth = 130F;
            this.txtNoOfDrivesPresent.WTooltipText = "";
            // 
            // txtRemoteDevicesPresent
            // 
            this.txtRemoteDevicesPresent.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("txtRemoteDevicesPresent.EnumItems")));
            resources.ApplyResources(this.txtRemoteDevicesPresent, "txtRemoteDevicesPresent");
            this.txtRemoteDevicesPresent.GroupName = null;
            this.txtRemoteDevicesPresent.HideLongLabel = true;
            this.txtRemoteDevicesPresent.IsAcceptDiscard = false;
            this.txtRemoteDevicesPresent.IsDirectMode = false;
            this.txtRemoteDevicesPresent.LabelText = "All Remote Devices Present:";
            this.txtRemoteDevicesPresent.LabelWidth = 290F;
            this.txtRemoteDevicesPresent.LinkedParameterName = "DEC";
            this.txtRemoteDevicesPresent.MaxValue = "";
            this.txtRemoteDevicesPresent.MinValue = "";
            this.txtRemoteDevicesPresent.Name = "txtRemoteDevicesPresent";
            this.txtRemoteDevicesPresent.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.StringValueType;
            this.txtRemoteDevicesPresent.Value = "";
            this.txtRemoteDevicesPresent.ValueControlEnabled = true;
            this.txtRemoteDevicesPresent.ValueControlType = CommonDtmShared.Common.ValueControlType.TextBox;
            this.txtRemoteDevicesPresent.ValueControlWidth = 130F;
            this.txtRemoteDevicesPresent.WTooltipText = "";
            // 
            // txtApplicationStatus
            // 
            this.txtApplicationStatus.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("txtApplicationStatus.EnumItems")));
            resources.ApplyResources(this.txtApplicationStatus, "txtApplicationStatus");
            this.txtApplicationStatus.GroupName = null;
            this.txtApplicationStatus.HideLongLabel = true;
            this.txtApplicationStatus.IsAcceptDiscard = false;
            this.txtApplicationStatus.IsDirectMode = false;
            this.txtApplicationStatus.LabelText = "Application Status:";
            this.txtApplicationStatus.LabelWidth = 290F;
            this.txtApplicationStatus.LinkedParameterName = "ACC";
            this.txtApplicationStatus.MaxValue = "";
            this.txtApplicationStatus.MinValue = "";
            this.txtApplicationStatus.ModifiedCv = false;
            this.txtApplicationStatus.Name = "txtApplicationStatus";
            this.txtApplicationStatus.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.StringValueType;
            this.txtApplicationStatus.Value = "";
            this.txtApplicationStatus.ValueControlEnabled = true;
            this.txtApplicationStatus.ValueControlType = CommonDtmShared.Common.ValueControlType.TextBox;
            this.txtApplicationStatus.ValueControlWidth = 130F;
            this.txtApplicationStatus.WTooltipText = "";
            // 
            // panelHeader
            // 
            this.panelHeader.Controls.Add(this.labelHeader);
            this.panelHeader.Controls.Add(this.shapeContainer1);
            resources.ApplyResources(this.panelHeader, "panelHeader");
            this.panelHeader.Name = "panelHeader";
            // 
            // labelHeader
            // 
            resources.ApplyResources(this.labelHeader, "labelHeader");
            this.labelHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(149)))), ((int)(((byte)(48)))));
            this.labelHeader.Name = "labelHeader";
            // 
            // shapeContainer1
            // 
            resources.ApplyResources(this.shapeContainer1, "shapeContainer1");
            this.shapeContainer1.Name = "shapeContainer1";
            this.shapeContainer1.Shapes.AddRange(new Microsoft.VisualBasic.PowerPacks.Shape[] {
            this.lineShape1});
            this.shapeContainer1.TabStop = false;
            // 
            // lineShape1
            // 
            resources.ApplyResources(this.lineShape1, "lineShape1");
            this.lineShape1.Name = "lineShape1";
            this.lineShape1.Tag = "";
            // 
            // groupBoxCommunicationSettings
            // 
            this.groupBoxCommunicationSettings.Controls.Add(this.pictureBox1);
            this.groupBoxCommunicationSettings.Controls.Add(this.ipControlMulticast);
            this.groupBoxCommunicationSettings.Controls.Add(this.numUpDownTimeOut);
            this.groupBoxCommunicationSettings.Controls.Add(this.cmbNoOfDevices);
            this.groupBoxCommunicationSettings.Controls.Add(this.labelMultiCastIP);
            resources.ApplyResources(this.groupBoxCommunicationSettings, "groupBoxCommunicationSettings");
            this.groupBoxCommunicationSettings.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(149)))), ((int)(((byte)(48)))));
            this.groupBoxCommunicationSettings.Name = "groupBoxCommunicationSettings";
            this.groupBoxCommunicationSettings.TabStop = false;
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Image = global::DalvoNo.Properties.Resources.Help_gray;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // ipControlMulticast
            // 
            this.ipControlMulticast.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("ipControlMulticast.EnumItems")));
            resources.ApplyResources(this.ipControlMulticast, "ipControlMulticast");
            this.ipControlMulticast.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ipControlMulticast.GroupName = null;
            this.ipControlMulticast.HideLongLabel = false;
            this.ipControlMulticast.IsAcceptDiscard = false;
            this.ipControlMulticast.IsDirectMode = false;
            this.ipControlMulticast.LabelText = "Multicast IP:";
            this.ipControlMulticast.LabelWidth = 0F;
            this.ipControlMulticast.LinkedParameterName = "IC1{0}";
            this.ipControlMulticast.MaxValue = "";
            this.ipControlMulticast.MinValue = "";
            this.ipControlMulticast.ModifiedCv = false;
            this.ipControlMulticast.Name = "ipControlMulticast";
            this.ipControlMulticast.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.StringValueType;
            this.ipControlMulticast.Value = "...";
            this.ipControlMulticast.ValueControlEnabled = true;
            this.ipControlMulticast.ValueControlType = CommonDtmShared.Common.ValueControlType.IPAddress;
            this.ipControlMulticast.ValueControlWidth = 130F;
            this.ipControlMulticast.WTooltipText = "";
            // 
            // numUpDownTimeOut
            // 
            this.numUpDownTimeOut.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("numUpDownTimeOut.EnumItems")));
            resources.ApplyResources(this.numUpDownTimeOut, "numUpDownTimeOut");
            this.numUpDownTimeOut.GroupName = null;
            this.numUpDownTimeOut.HideLongLabel = true;
            this.numUpDownTimeOut.IsAcceptDiscard = false;
            this.numUpDownTimeOut.IsDirectMode = false;
            this.numUpDownTimeOut.LabelText = "Time - out:";
            this.numUpDownTimeOut.LabelWidth = 290F;
            this.numUpDownTimeOut.LinkedParameterName = "ACC";
            this.numUpDownTimeOut.MaxValue = null;
            this.numUpDownTimeOut.MinValue = null;
            this.numUpDownTimeOut.ModifiedCv = false;
            this.numUpDownTimeOut.Name = "numUpDownTimeOut";
            this.numUpDownTimeOut.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.StringValueType;
            this.numUpDownTimeOut.Value = "";
            this.numUpDownTimeOut.ValueControlEnabled = true;
            this.numUpDownTimeOut.ValueControlType = CommonDtmShared.Common.ValueControlType.NumericUpDown;
            this.numUpDownTimeOut.ValueControlWidth = 70F;
            this.numUpDownTimeOut.WTooltipText = "";
            // 
            // cmbNoOfDevices
            // 
            this.cmbNoOfDevices.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("cmbNoOfDevices.EnumItems")));
            resources.ApplyResources(this.cmbNoOfDevices, "cmbNoOfDevices");
            this.cmbNoOfDevices.GroupName = null;
            this.cmbNoOfDevices.HideLongLabel = true;
            this.cmbNoOfDevices.IsAcceptDiscard = false;
            this.cmbNoOfDevices.IsDirectMode = false;
            this.cmbNoOfDevices.LabelText = "Number of Devices:";
            this.cmbNoOfDevices.LabelWidth = 290F;
            this.cmbNoOfDevices.LinkedParameterName = "RPT";
            this.cmbNoOfDevices.MaxValue = "";
            this.cmbNoOfDevices.MinValue = "";
            this.cmbNoOfDevices.ModifiedCv = false;
            this.cmbNoOfDevices.Name = "cmbNoOfDevices";
            this.cmbNoOfDevices.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.StringValueType;
            this.cmbNoOfDevices.Value = "";
            this.cmbNoOfDevices.ValueControlEnabled = true;
            this.cmbNoOfDevices.ValueControlType = CommonDtmShared.Common.ValueControlType.EditableComboBox;
            this.cmbNoOfDevices.ValueControlWidth = 130F;
            this.cmbNoOfDevices.WTooltipText = "";
            // 
            // labelMultiCastIP
            // 
            resources.ApplyResources(this.labelMultiCastIP, "labelMultiCastIP");
            this.labelMultiCastIP.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelMultiCastIP.Name = "labelMultiCastIP";
            // 
            // groupBoxDeviceSettings
            // 
            this.tableLayoutPanel.SetColumnSpan(this.groupBoxDeviceSettings, 3);
            this.groupBoxDeviceSettings.Controls.Add(this.cmbDeviceId);
            this.groupBoxDeviceSettings.Controls.Add(this.cmbDeviceRole);
            resources.ApplyResources(this.groupBoxDeviceSettings, "groupBoxDeviceSettings");
            this.groupBoxDeviceSettings.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(149)))), ((int)(((byte)(48)))));
            this.groupBoxDeviceSettings.Name = "groupBoxDeviceSettings";
            this.groupBoxDeviceSettings.TabStop = false;
            // 
            // cmbDeviceId
            // 
            this.cmbDeviceId.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("cmbDeviceId.EnumItems")));
            resources.ApplyResources(this.cmbDeviceId, "cmbDeviceId");
            this.cmbDeviceId.GroupName = null;
            this.cmbDeviceId.HideLongLabel = true;
            this.cmbDeviceId.IsAcceptDiscard = false;
            this.cmbDeviceId.IsDirectMode = false;
            this.cmbDeviceId.LabelText = "Device ID:";
            this.cmbDeviceId.LabelWidth = 290F;
            this.cmbDeviceId.LinkedParameterName = "IPL";
            this.cmbDeviceId.MaxValue = "";
            this.cmbDeviceId.MinValue = "";
            this.cmbDeviceId.ModifiedCv = false;
            this.cmbDeviceId.Name = "cmbDeviceId";
            this.cmbDeviceId.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.StringValueType;
            this.cmbDeviceId.Value = "";
            this.cmbDeviceId.ValueControlEnabled = true;
            this.cmbDeviceId.ValueControlType = CommonDtmShared.Common.ValueControlType.EditableComboBox;
            this.cmbDeviceId.ValueControlWidth = 130F;
            this.cmbDeviceId.WTooltipText = "";
            // 
            // cmbDeviceRole
            // 
            this.cmbDeviceRole.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("cmbDeviceRole.EnumItems")));
            resources.ApplyResources(this.cmbDeviceRole, "cmbDeviceRole");
            this.cmbDeviceRole.GroupName = null;
            this.cmbDeviceRole.HideLongLabel = true;
            this.cmbDeviceRole.IsAcceptDiscard = false;
            this.cmbDeviceRole.IsDirectMode = false;
            this.cmbDeviceRole.LabelText = "Device Role:";
            this.cmbDeviceRole.LabelWidth = 290F;
            this.cmbDeviceRole.LinkedParameterName = "BFR";
            this.cmbDeviceRole.MaxValue = "";
            this.cmbDeviceRole.MinValue = "";
            this.cmbDeviceRole.ModifiedCv = false;
            this.cmbDeviceRole.Name = "cmbDeviceRole";
            this.cmbDeviceRole.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.StringValueType;
            this.cmbDeviceRole.Value = "";
            this.cmbDeviceRole.ValueControlEnabled = true;
            this.cmbDeviceRole.ValueControlType = CommonDtmShared.Common.ValueControlType.EditableComboBox;
            this.cmbDeviceRole.ValueControlWidth = 130F;
            this.cmbDeviceRole.WTooltipText = "";
            // 
            // pnlInfo
            // 
            this.pnlInfo.Controls.Add(this.pictureBox5);
            this.pnlInfo.Controls.Add(this.label2);
            resources.ApplyResources(this.pnlInfo, "pnlInfo");
            this.pnlInfo.Name = "pnlInfo";
            // 
            // pictureBox5
            // 
            resources.ApplyResources(this.pictureBox5, "pictureBox5");
            this.pictureBox5.Image = global::DalvoNo.Properties.Resources.Help_gray;
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.TabStop = false;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // MasterSlaveArchitecturePanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "MasterSlaveArchitecturePanel";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Get;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Get;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Get;
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownControlTimeOut)).EndInit();
            this.tableLayoutPanel.ResumeLayout(false);
            this.groupBoxCommunicationMonitoring.ResumeLayout(false);
            this.panelHeader.ResumeLayout(false);
            this.panelHeader.PerformLayout();
            this.groupBoxCommunicationSettings.ResumeLayout(false);
            this.groupBoxCommunicationSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBoxDeviceSettings.ResumeLayout(false);
            this.pnlInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.Panel panelHeader;
        private Microsoft.VisualBasic.PowerPacks.ShapeContainer shapeContainer1;
        private Microsoft.VisualBasic.PowerPacks.LineShape lineShape1;
        private System.Windows.Forms.Label labelHeader;
        private System.Windows.Forms.GroupBox groupBoxDeviceSettings;
        private System.Windows.Forms.GroupBox groupBoxCommunicationSettings;
        private System.Windows.Forms.Label labelNoOfDevicesValue;
        private System.Windows.Forms.Label labelMultiCastIP;
        private System.Windows.Forms.NumericUpDown numUpDownControlTimeOut;
        private System.Windows.Forms.GroupBox groupBoxCommunicationMonitoring;
        private CommonDtmPanels.Common.SketchviewUserControl cmbDeviceRole;
        private CommonDtmPanels.Common.SketchviewUserControl cmbNoOfDevices;
        private CommonDtmPanels.Common.SketchviewUserControl cmbDeviceId;
        private CommonDtmPanels.Common.SketchviewUserControl numUpDownTimeOut;
        private CommonDtmPanels.Common.SketchviewUserControl ipControlMulticast;
        private CommonDtmPanels.Common.SketchviewUserControl txtNoOfDrivesPresent;
        private CommonDtmPanels.Common.SketchviewUserControl txtRemoteDevicesPresent;
        private CommonDtmPanels.Common.SketchviewUserControl txtApplicationStatus;
        private System.Windows.Forms.PictureBox pictureBox5;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel pnlInfo;
    }
}
