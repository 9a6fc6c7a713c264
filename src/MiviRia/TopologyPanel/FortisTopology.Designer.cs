using System;
using System.ComponentModel;
using System.Windows.Forms;
using GUILibrary.Controls.WindowsForms.CollapsablePanel;
using ScopePanel.CommonControls;

namespace MiviRia.TopologyPanel
{
    public partial class FortisTopology : HMIDeviceLibrary.TopologyPanel.TopologyHMIPanel
    {
        /// <summary>
        /// Initializes all the controls on this panel.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FortisTopology));
            this.pnlFamily = new CustomPanel();
            this.rbAPMRegen = new System.Windows.Forms.RadioButton();
            this.lblAPMRegen = new System.Windows.Forms.Label();
            this.pnlAPMLowHarmonic = new CustomPanel();
            this.btnAPMRegen = new System.Windows.Forms.Button();
            this.rbAPMStandard = new System.Windows.Forms.RadioButton();
            this.lblAPMStandard = new System.Windows.Forms.Label();
            this.pnlAPMStandard = new CustomPanel();
            this.btnAPMStandard = new System.Windows.Forms.Button();
            this.rbMultiDrive = new System.Windows.Forms.RadioButton();
            this.lblMultiDrive = new System.Windows.Forms.Label();
            this.pnlMultiDrive = new CustomPanel();
            this.btnMultiDrive = new System.Windows.Forms.Button();
            this.radioBtnMCELH = new System.Windows.Forms.RadioButton();
            this.radioBtnMCECompact = new System.Windows.Forms.RadioButton();
            this.radioButtonFSP = new System.Windows.Forms.RadioButton();
            this.radioButtonStd = new System.Windows.Forms.RadioButton();
            this.lblMCE = new System.Windows.Forms.Label();
            this.lblFSP = new System.Windows.Forms.Label();
            this.pnlMCELH = new CustomPanel();
            this.btnMCELHD = new System.Windows.Forms.Button();
            this.pnlMCECompact = new CustomPanel();
            this.btnMCECompact = new System.Windows.Forms.Button();
            this.pnlFSP = new CustomPanel();
            this.btnFSP = new System.Windows.Forms.Button();
            this.lblMCECompact = new System.Windows.Forms.Label();
            this.lblStandard = new System.Windows.Forms.Label();
            this.pnlStdFly = new CustomPanel();
            this.btnStd = new System.Windows.Forms.Button();
            this.pnlHeaderFamily = new CustomPanel();
            this.lblNeraFamily = new System.Windows.Forms.Label();
            this.radioBtnMCE = new System.Windows.Forms.RadioButton();
            this.flowLayoutPnlMain = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlReference = new CustomPanel();
            this.cmbBoxIP = new System.Windows.Forms.ComboBox();
            this.lblIP = new System.Windows.Forms.Label();
            this.flowLayoutPanelVoltage = new System.Windows.Forms.FlowLayoutPanel();
            this.grpBox3phase = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel3Phase = new System.Windows.Forms.FlowLayoutPanel();
            this.radioBtn3phaseO1 = new System.Windows.Forms.RadioButton();
            this.radioBtn3phaseO2 = new System.Windows.Forms.RadioButton();
            this.radioBtn3phaseO3 = new System.Windows.Forms.RadioButton();
            this.radioBtn3phaseO4 = new System.Windows.Forms.RadioButton();
            this.radioBtn3phaseO5 = new System.Windows.Forms.RadioButton();
            this.radioBtn3phaseO6 = new System.Windows.Forms.RadioButton();
            this.pnlSeperator = new System.Windows.Forms.Panel();
            this.btnReset = new System.Windows.Forms.Button();
            this.txtBoxSearch = new System.Windows.Forms.TextBox();
            this.lstBox = new System.Windows.Forms.ListBox();
            this.cmbBoxVersion = new System.Windows.Forms.ComboBox();
            this.lblVersion = new System.Windows.Forms.Label();
            this.cmbBoxCurrent = new System.Windows.Forms.ComboBox();
            this.lblCurrent = new System.Windows.Forms.Label();
            this.cmbBoxPower = new System.Windows.Forms.ComboBox();
            this.rdBtnHP = new System.Windows.Forms.RadioButton();
            this.rdBtnKW = new System.Windows.Forms.RadioButton();
            this.lblPower = new System.Windows.Forms.Label();
            this.lblVoltage = new System.Windows.Forms.Label();
            this.pnlHeaderReference = new CustomPanel();
            this.pictureBoxRefMinimize = new System.Windows.Forms.PictureBox();
            this.lblReferenceFilter = new System.Windows.Forms.Label();
            this.panelOBMain = new CustomPanel();
            this.comboBoxOptionBoard3 = new System.Windows.Forms.ComboBox();
            this.lblOptionBoard3 = new System.Windows.Forms.Label();
            this.labelOptionBoard = new System.Windows.Forms.Label();
            this.comboBoxOptionBoard2 = new System.Windows.Forms.ComboBox();
            this.comboBoxOptionBoard1 = new System.Windows.Forms.ComboBox();
            this.lblOptionBoard2 = new System.Windows.Forms.Label();
            this.lblOptionBoard1 = new System.Windows.Forms.Label();
            this.panelOBHeader = new CustomPanel();
            this.lblOptionBoards = new System.Windows.Forms.Label();
            this.pictureBoxOBMinimize = new System.Windows.Forms.PictureBox();
            this.panelDeviceName = new CustomPanel();
            this.lblReferenceHardwareSelection = new System.Windows.Forms.Label();
            this.lblReferenceVoltageSelection = new System.Windows.Forms.Label();
            this.lblReferencePowerSelection = new System.Windows.Forms.Label();
            this.lblReference630 = new System.Windows.Forms.Label();
            this.lblRefereneATV = new System.Windows.Forms.Label();
            this.txtBoxDeviceName = new System.Windows.Forms.TextBox();
            this.lblDeviceName = new System.Windows.Forms.Label();
            this.lblReferenceHighlight = new System.Windows.Forms.Label();
            this.pnlSEPInformatioin = new Panel();
            this.label1 = new Label();
            this.pictureBox1 = new PictureBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.panelTopologyActions.SuspendLayout();
            this.pnlFamily.SuspendLayout();
            this.pnlAPMLowHarmonic.SuspendLayout();
            this.pnlAPMStandard.SuspendLayout();
            this.pnlMultiDrive.SuspendLayout();
            this.pnlMCELH.SuspendLayout();
            this.pnlMCECompact.SuspendLayout();
            this.pnlFSP.SuspendLayout();
            this.pnlStdFly.SuspendLayout();
            this.pnlHeaderFamily.SuspendLayout();
            this.flowLayoutPnlMain.SuspendLayout();
            this.pnlReference.SuspendLayout();
            this.flowLayoutPanelVoltage.SuspendLayout();
            this.grpBox3phase.SuspendLayout();
            this.flowLayoutPanel3Phase.SuspendLayout();
            this.pnlHeaderReference.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRefMinimize)).BeginInit();
            this.panelOBMain.SuspendLayout();
            this.panelOBHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxOBMinimize)).BeginInit();
            this.panelDeviceName.SuspendLayout();
            this.pnlSEPInformatioin.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            
            //
            // panelTopologyActions
            //
            resources.ApplyResources(this.panelTopologyActions, "panelTopologyActions");
            // 
            // psButtonHelp
            // 
            this.psButtonHelp.EVTClick.ActionType = GUILibraryInterfaces.Common.ActionType.Value;
            this.psButtonHelp.EVTClick.SynchronousServiceId = "";
            resources.ApplyResources(this.psButtonHelp, "psButtonHelp");
            this.psButtonHelp.PSBitmap.AttributeName = "";
            this.psButtonHelp.PSBitmap.AttributeType = "";
            this.psButtonHelp.PSBitmap.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Value;
            this.psButtonHelp.PSEnabled.AttributeName = "";
            this.psButtonHelp.PSEnabled.AttributeType = "";
            this.psButtonHelp.PSEnabled.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Value;
            this.psButtonHelp.PSLabel.AttributeName = "";
            this.psButtonHelp.PSLabel.AttributeType = "";
            this.psButtonHelp.PSLabel.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Value;
            this.psButtonHelp.PSToolTip.AttributeName = "";
            this.psButtonHelp.PSToolTip.AttributeType = "";
            this.psButtonHelp.PSToolTip.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Value;
            this.psButtonHelp.PSVisible.AttributeName = "";
            this.psButtonHelp.PSVisible.AttributeType = "";
            this.psButtonHelp.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Value;
            // 
            // psButtonCancel
            // 
            this.psButtonCancel.EVTClick.ActionType = GUILibraryInterfaces.Common.ActionType.Value;
            this.psButtonCancel.EVTClick.SynchronousServiceId = "";
            resources.ApplyResources(this.psButtonCancel, "psButtonCancel");
            this.psButtonCancel.PSBitmap.AttributeName = "";
            this.psButtonCancel.PSBitmap.AttributeType = "";
            this.psButtonCancel.PSBitmap.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Value;
            this.psButtonCancel.PSEnabled.AttributeName = "";
            this.psButtonCancel.PSEnabled.AttributeType = "";
            this.psButtonCancel.PSEnabled.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Value;
            this.psButtonCancel.PSLabel.AttributeName = "";
            this.psButtonCancel.PSLabel.AttributeType = "";
            this.psButtonCancel.PSLabel.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Value;
            this.psButtonCancel.PSToolTip.AttributeName = "";
            this.psButtonCancel.PSToolTip.AttributeType = "";
            this.psButtonCancel.PSToolTip.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Value;
            this.psButtonCancel.PSVisible.AttributeName = "";
            this.psButtonCancel.PSVisible.AttributeType = "";
            this.psButtonCancel.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Value;
            // 
            // psButtonOK
            // 
            this.psButtonOK.EVTClick.ActionType = GUILibraryInterfaces.Common.ActionType.Value;
            this.psButtonOK.EVTClick.SynchronousServiceId = "";
            resources.ApplyResources(this.psButtonOK, "psButtonOK");
            this.psButtonOK.PSBitmap.AttributeName = "";
            this.psButtonOK.PSBitmap.AttributeType = "";
            this.psButtonOK.PSBitmap.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Value;
            this.psButtonOK.PSEnabled.AttributeName = "";
            this.psButtonOK.PSEnabled.AttributeType = "";
            this.psButtonOK.PSEnabled.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Value;
            this.psButtonOK.PSLabel.AttributeName = "";
            this.psButtonOK.PSLabel.AttributeType = "";
            this.psButtonOK.PSLabel.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Value;
            this.psButtonOK.PSToolTip.AttributeName = "";
            this.psButtonOK.PSToolTip.AttributeType = "";
            this.psButtonOK.PSToolTip.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Value;
            this.psButtonOK.PSVisible.AttributeName = "";
            this.psButtonOK.PSVisible.AttributeType = "";
            this.psButtonOK.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Value;
            //
            //pnlFamily
            //
            resources.ApplyResources(this.pnlFamily, "pnlFamily");
            this.pnlFamily.BackColor = System.Drawing.Color.White;
            this.pnlFamily.BackColor2 = System.Drawing.Color.White;
            this.pnlFamily.BorderColor = System.Drawing.Color.DarkGray;
            this.pnlFamily.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlFamily.Controls.Add(this.rbAPMRegen);
            this.pnlFamily.Controls.Add(this.lblAPMRegen);
            this.pnlFamily.Controls.Add(this.pnlAPMLowHarmonic);
            this.pnlFamily.Controls.Add(this.rbAPMStandard);
            this.pnlFamily.Controls.Add(this.lblAPMStandard);
            this.pnlFamily.Controls.Add(this.pnlAPMStandard);
            this.pnlFamily.Controls.Add(this.rbMultiDrive);
            this.pnlFamily.Controls.Add(this.lblMultiDrive);
            this.pnlFamily.Controls.Add(this.pnlMultiDrive);
            this.pnlFamily.Controls.Add(this.radioBtnMCELH);
            this.pnlFamily.Controls.Add(this.radioBtnMCECompact);
            this.pnlFamily.Controls.Add(this.radioButtonFSP);
            this.pnlFamily.Controls.Add(this.radioButtonStd);
            this.pnlFamily.Controls.Add(this.lblMCE);
            this.pnlFamily.Controls.Add(this.lblFSP);
            this.pnlFamily.Controls.Add(this.pnlMCELH);
            this.pnlFamily.Controls.Add(this.pnlMCECompact);
            this.pnlFamily.Controls.Add(this.pnlFSP);
            this.pnlFamily.Controls.Add(this.lblMCECompact);
            this.pnlFamily.Controls.Add(this.lblStandard);
            this.pnlFamily.Controls.Add(this.pnlStdFly);
            this.pnlFamily.Controls.Add(this.pnlHeaderFamily);
            this.pnlFamily.Curvature = 6;
            this.pnlFamily.CurveMode = CornerCurveMode.All;
            this.pnlFamily.Name = "pnlFamily";
          
            //
            //radioButtonAPMRegen
            //
            resources.ApplyResources(this.rbAPMRegen, "rbAPMRegen");
            this.rbAPMRegen.ForeColor = System.Drawing.Color.FromArgb(79, 166, 0);
            this.rbAPMRegen.Name = "rbAPMRegen";
            this.rbAPMRegen.Tag = "APM Low Harmonic/Regen";
            this.rbAPMRegen.UseVisualStyleBackColor = true;
            this.rbAPMRegen.AutoCheck = false;
            this.rbAPMRegen.Click += ActionOnMouseClickOverFamily;
            this.rbAPMRegen.MouseLeave += ActionOnMouseLeaveFromFamily;
            this.rbAPMRegen.MouseHover += ActionOnMouseHoverOverFamily;
           
            //
            //lblAPMRegen
            //
            resources.ApplyResources(this.lblAPMRegen, "lblAPMRegen");
            this.lblAPMRegen.ForeColor = System.Drawing.Color.FromArgb(79, 166, 0);
            this.lblAPMRegen.Name = "lblAPMRegen";
            this.lblAPMRegen.Tag = "APM Low Harmonic/Regen";
            this.lblAPMRegen.Click += ActionOnMouseClickOverFamily;
            this.lblAPMRegen.MouseLeave += ActionOnMouseLeaveFromFamily;
            this.lblAPMRegen.MouseHover += ActionOnMouseHoverOverFamily;
            
            //
            //pnlAPMLowHarmonic
            //
            this.pnlAPMLowHarmonic.Controls.Add(this.btnAPMRegen);
            resources.ApplyResources(this.pnlAPMLowHarmonic, "pnlAPMLowHarmonic");
            this.pnlAPMLowHarmonic.Name = "pnlAPMLowHarmonic";
           this.pnlAPMLowHarmonic.Tag = "APM Low Harmonic/Regen";
            this.pnlAPMLowHarmonic.MouseClick += ActionOnMouseClickOverFamily;
            this.pnlAPMLowHarmonic.MouseLeave += ActionOnMouseLeaveFromFamily;
            this.pnlAPMLowHarmonic.MouseHover += ActionOnMouseHoverOverFamily;
            // 
            // btnAPMRegen
            // 
            this.btnAPMRegen.BackgroundImage = global::MiviRia.Properties.Resources.apmLh;
            resources.ApplyResources(this.btnAPMRegen, "btnAPMRegen");
            this.btnAPMRegen.Name = "btnAPMRegen";
            this.btnAPMRegen.Tag = "APM Low Harmonic/Regen";
            this.btnAPMRegen.UseVisualStyleBackColor = false;
            this.btnAPMRegen.Click += ActionOnMouseClickOverFamily;
            this.btnAPMRegen.MouseLeave += ActionOnMouseLeaveFromFamily;
            this.btnAPMRegen.MouseHover += ActionOnMouseHoverOverFamily;
            
            //
            //rbAPMStandard
            //
            resources.ApplyResources(this.rbAPMStandard, "rbAPMStandard");
            this.rbAPMStandard.ForeColor = System.Drawing.Color.FromArgb(79, 166, 0);
            this.rbAPMStandard.Name = "rbAPMStandard";
            this.rbAPMStandard.Tag = "APM Standard";
            this.rbAPMStandard.UseVisualStyleBackColor = true;
            this.rbAPMStandard.AutoCheck = false;
            this.rbAPMStandard.Click += ActionOnMouseClickOverFamily;
            this.rbAPMStandard.MouseLeave += ActionOnMouseLeaveFromFamily;
            this.rbAPMStandard.MouseHover += ActionOnMouseHoverOverFamily;
            
            //
            //lblAPMStandard
            //
            resources.ApplyResources(this.lblAPMStandard, "lblAPMStandard");
            this.lblAPMStandard.ForeColor = System.Drawing.Color.FromArgb(79, 166, 0);
            this.lblAPMStandard.Name = "lblAPMStandard";
            this.lblAPMStandard.Tag = "APM Standard";
            this.lblAPMStandard.Click += ActionOnMouseClickOverFamily;
            this.lblAPMStandard.MouseClick += ActionOnMouseClickOverFamily;
            this.lblAPMStandard.MouseLeave += ActionOnMouseLeaveFromFamily;
            this.lblAPMStandard.MouseHover += ActionOnMouseHoverOverFamily;
            
            //
            //pnlAPMStandard
            //
            this.pnlAPMStandard.Controls.Add(this.btnAPMStandard);
            resources.ApplyResources(this.pnlAPMStandard, "pnlAPMStandard");
            this.pnlAPMStandard.Name = "pnlAPMStandard";
            this.pnlAPMStandard.Tag = "APM Standard";
            this.pnlAPMStandard.Click += ActionOnMouseClickOverFamily;
            this.pnlAPMStandard.MouseLeave += ActionOnMouseLeaveFromFamily;
            this.pnlAPMStandard.MouseHover += ActionOnMouseHoverOverFamily;
            // 
            // btnAPMStandard
            // 
            this.btnAPMStandard.BackgroundImage = global::MiviRia.Properties.Resources.stdAPM;
            resources.ApplyResources(this.btnAPMStandard, "btnAPMStandard");
            this.btnAPMStandard.Name = "btnAPMStandard";
            this.btnAPMStandard.Tag = "APM Standard";
            this.btnAPMStandard.UseVisualStyleBackColor = false;
            this.btnAPMStandard.Click += ActionOnMouseClickOverFamily;
            this.btnAPMStandard.MouseLeave += ActionOnMouseLeaveFromFamily;
            this.btnAPMStandard.MouseHover += ActionOnMouseHoverOverFamily;
            
            //
            //rbMultiDrive
            //
            resources.ApplyResources(this.rbMultiDrive, "rbMultiDrive");
            this.rbMultiDrive.ForeColor = System.Drawing.Color.FromArgb(79, 166, 0);
            this.rbMultiDrive.Name = "rbMultiDrive";
            this.rbMultiDrive.Tag = "MultiDrive";
            this.rbMultiDrive.UseVisualStyleBackColor = true;
            this.rbMultiDrive.AutoCheck = false;
            this.rbMultiDrive.Click += ActionOnMouseClickOverFamily;
          
            //
            //lblMultiDrive
            //
            resources.ApplyResources(this.lblMultiDrive, "lblMultiDrive");
            this.lblMultiDrive.ForeColor = System.Drawing.Color.FromArgb(79, 166, 0);
            this.lblMultiDrive.Name = "lblMultiDrive";
            this.lblMultiDrive.Tag = "MultiDrive";
            this.lblMultiDrive.Click += ActionOnMouseClickOverFamily;
            
            //
            //pnlMultiDrive
            //
            this.pnlMultiDrive.Controls.Add(this.btnMultiDrive);
            resources.ApplyResources(this.pnlMultiDrive, "pnlMultiDrive");
            this.pnlMultiDrive.Name = "pnlMultiDrive";
            this.pnlMultiDrive.Tag = "MultiDrive";
            // 
            // btnMultiDrive
            // 
            resources.ApplyResources(this.btnMultiDrive, "btnMultiDrive");
            this.btnMultiDrive.Name = "btnMultiDrive";
            this.btnMultiDrive.Tag = "MultiDrive";
            this.btnMultiDrive.UseVisualStyleBackColor = false;
            this.btnMultiDrive.Click += ActionOnMouseClickOverFamily;
            //
            //radioButtonMCELHD
            //
            resources.ApplyResources(this.radioBtnMCELH, "radioBtnMCELH");
            this.radioBtnMCELH.ForeColor = System.Drawing.Color.FromArgb(79, 166, 0);
            this.radioBtnMCELH.Name = "radioBtnMCELH";
            this.radioBtnMCELH.Tag = "Regenerative";
            this.radioBtnMCELH.UseVisualStyleBackColor = true;
            this.radioBtnMCELH.AutoCheck = false;
            this.radioBtnMCELH.Click += ActionOnMouseClickOverFamily;
            this.radioBtnMCELH.MouseLeave += ActionOnMouseLeaveFromFamily;
            this.radioBtnMCELH.MouseHover += ActionOnMouseHoverOverFamily;
            //
            //radioButtonMCECompact
            //
            resources.ApplyResources(this.radioBtnMCECompact, "radioBtnMCECompact");
            this.radioBtnMCECompact.ForeColor = System.Drawing.Color.FromArgb(79, 166, 0);
            this.radioBtnMCECompact.Name = "radioBtnMCECompact";
            this.radioBtnMCECompact.Tag = "High Performance";
            this.radioBtnMCECompact.UseVisualStyleBackColor = true;
            this.radioBtnMCECompact.AutoCheck = false;
            this.radioBtnMCECompact.Click += ActionOnMouseClickOverFamily;
            this.radioBtnMCECompact.MouseLeave += ActionOnMouseLeaveFromFamily;
            this.radioBtnMCECompact.MouseHover += ActionOnMouseHoverOverFamily;
            //
            //radioButtonFSP
            //
            resources.ApplyResources(this.radioButtonFSP, "radioButtonFSP");
            this.radioButtonFSP.ForeColor = System.Drawing.Color.FromArgb(79, 166, 0);
            this.radioButtonFSP.Name = "radioButtonFSP";
            this.radioButtonFSP.Tag = "FSP";
            this.radioButtonFSP.UseVisualStyleBackColor = true;
            this.radioButtonFSP.AutoCheck = false;
            this.radioButtonFSP.Click += ActionOnMouseClickOverFamily;
            this.radioButtonFSP.MouseLeave += ActionOnMouseLeaveFromFamily;
            this.radioButtonFSP.MouseHover += ActionOnMouseHoverOverFamily;
            //
            //radioButtonStd
            //
            resources.ApplyResources(this.radioButtonStd, "radioButtonStd");
            this.radioButtonStd.ForeColor = System.Drawing.Color.FromArgb(79, 166, 0);
            this.radioButtonStd.Name = "radioButtonStd";
            this.radioButtonStd.Tag = "Standard";
            this.radioButtonStd.UseVisualStyleBackColor = true;
            this.radioButtonStd.AutoCheck = false;
            this.radioButtonStd.Click += ActionOnMouseClickOverFamily;
            this.radioButtonStd.MouseLeave += ActionOnMouseLeaveFromFamily;
            this.radioButtonStd.MouseHover += ActionOnMouseHoverOverFamily;
            //
            //lblRegenerativeFamily
            //
            resources.ApplyResources(this.lblMCE, "lblMCE");
            this.lblMCE.ForeColor = System.Drawing.Color.FromArgb(79, 166, 0);
            this.lblMCE.Name = "lblMCE";
            this.lblMCE.Tag = "Regenerative";
            this.lblMCE.Click += ActionOnMouseClickOverFamily;
            this.lblMCE.MouseClick += ActionOnMouseClickOverFamily;
            this.lblMCE.MouseLeave += ActionOnMouseLeaveFromFamily;
            this.lblMCE.MouseHover += ActionOnMouseHoverOverFamily;
            
            //
            //lblFSP
            //
            resources.ApplyResources(this.lblFSP, "lblFSP");
            this.lblFSP.ForeColor = System.Drawing.Color.FromArgb(79, 166, 0);
            this.lblFSP.Name = "lblFSP";
            this.lblFSP.Tag = "FSP";
            this.lblFSP.Click += ActionOnMouseClickOverFamily;
            this.lblFSP.MouseClick += ActionOnMouseClickOverFamily;
            this.lblFSP.MouseLeave += ActionOnMouseLeaveFromFamily;
            this.lblFSP.MouseHover += ActionOnMouseHoverOverFamily;
            //
            //pnlMCELH
            //
            this.pnlMCELH.Controls.Add(this.btnMCELHD);
            resources.ApplyResources(this.pnlMCELH, "pnlMCELH");
            this.pnlMCELH.Name = "pnlMCELH";
            this.pnlMCELH.Tag = "Regenerative";
            this.pnlMCELH.Click += ActionOnMouseClickOverFamily;
            this.pnlMCELH.MouseLeave += ActionOnMouseLeaveFromFamily;
            this.pnlMCELH.MouseHover += ActionOnMouseHoverOverFamily;
            //
            //pnlMCECompact
            //
            this.pnlMCECompact.Controls.Add(this.btnMCECompact);
            resources.ApplyResources(this.pnlMCECompact, "pnlMCECompact");
            this.pnlMCECompact.Name = "pnlMCECompact";
            this.pnlMCECompact.Tag = "High Performance";
            this.pnlMCECompact.Click += ActionOnMouseClickOverFamily;
            this.pnlMCECompact.MouseLeave += ActionOnMouseLeaveFromFamily;
            this.pnlMCECompact.MouseHover += ActionOnMouseHoverOverFamily;
            
            //
            //pnlFSP
            //
            this.pnlFSP.Controls.Add(this.btnFSP);
            resources.ApplyResources(this.pnlFSP, "pnlFSP");
            this.pnlFSP.Name = "pnlFSP";
            this.pnlFSP.Tag = "FSP";
           
            //
            //btnMCELHD
            //
            resources.ApplyResources(this.btnMCELHD, "btnMCELHD");
            this.btnMCELHD.Name = "btnMCELHD";
            this.btnMCELHD.Tag = "Regenerative";
            this.btnMCELHD.UseVisualStyleBackColor = false;
            this.btnMCELHD.Click += ActionOnMouseClickOverFamily;
            this.btnMCELHD.MouseLeave += ActionOnMouseLeaveFromFamily;
            this.btnMCELHD.MouseHover += ActionOnMouseHoverOverFamily;
            //
            //btnMCECompact
            //
            this.btnMCECompact.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnMCECompact, "btnMCECompact");
            this.btnMCECompact.Name = "btnMCECompact";
            this.btnMCECompact.Tag = "High Performance";
            this.btnMCECompact.UseVisualStyleBackColor = false;
            this.btnMCECompact.Click += ActionOnMouseClickOverFamily;
            this.btnMCECompact.MouseLeave += ActionOnMouseLeaveFromFamily;
            this.btnMCECompact.MouseHover += ActionOnMouseHoverOverFamily;
            
            //
            //btnFSP
            //
            this.btnFSP.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnFSP, "btnFSP");
            this.btnFSP.Name = "btnFSP";
            this.btnFSP.Tag = "FSP";
            this.btnFSP.UseVisualStyleBackColor = false;
            this.btnFSP.Click += ActionOnMouseClickOverFamily;
            this.btnFSP.MouseLeave += ActionOnMouseLeaveFromFamily;
            this.btnFSP.MouseHover += ActionOnMouseHoverOverFamily;
            //
            //lblMCECompact
            //
            resources.ApplyResources(this.lblMCECompact, "lblMCECompact");
            this.lblMCECompact.ForeColor = System.Drawing.Color.FromArgb(79, 166, 0);
            this.lblMCECompact.Name = "lblMCECompact";
            this.lblMCECompact.Tag = "High Performance";
            this.lblMCECompact.Click += ActionOnMouseClickOverFamily;
           this.lblMCECompact.MouseClick += ActionOnMouseClickOverFamily;
            this.lblMCECompact.MouseLeave += ActionOnMouseLeaveFromFamily;
            this.lblMCECompact.MouseHover += ActionOnMouseHoverOverFamily;
            
            //
            //lblStandard
            //
            resources.ApplyResources(this.lblStandard, "lblStandard");
            this.lblStandard.ForeColor = System.Drawing.Color.FromArgb(79, 166, 0);
            this.lblStandard.Name = "lblStandard";
            this.lblStandard.Tag = "Standard";
            this.lblStandard.Click += ActionOnMouseClickOverFamily;
            this.lblStandard.MouseClick += ActionOnMouseClickOverFamily;
            this.lblStandard.MouseLeave += ActionOnMouseLeaveFromFamily;
            this.lblStandard.MouseHover += ActionOnMouseHoverOverFamily;
           
            //
            //pnlStdFly
            //
            this.pnlStdFly.Controls.Add(this.btnStd);
            resources.ApplyResources(this.pnlStdFly, "pnlStdFly");
            this.pnlStdFly.Name = "pnlStdFly";
            this.pnlStdFly.Tag = "Standard";
            this.pnlStdFly.MouseClick += ActionOnMouseClickOverFamily;
            this.pnlStdFly.MouseLeave += ActionOnMouseLeaveFromFamily;
            this.pnlStdFly.MouseHover += ActionOnMouseHoverOverFamily;
            
            //
            //btnStd
            //
            this.btnStd.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnStd, "btnStd");
            this.btnStd.Name = "btnStd";
            this.btnStd.Tag = "Standard";
            this.btnStd.UseVisualStyleBackColor = false;
            this.btnStd.Click += ActionOnMouseClickOverFamily;
            this.btnStd.MouseLeave += ActionOnMouseLeaveFromFamily;
            this.btnStd.MouseHover += ActionOnMouseHoverOverFamily;
           
            //
            //pnlHeaderFamily
            //
            this.pnlHeaderFamily.BackColor = System.Drawing.Color.Gainsboro;
            this.pnlHeaderFamily.BackColor2 = System.Drawing.Color.WhiteSmoke;
            this.pnlHeaderFamily.BorderColor = System.Drawing.Color.DarkGray;
            this.pnlHeaderFamily.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlHeaderFamily.Controls.Add(this.lblNeraFamily);

            this.pnlHeaderFamily.Curvature = 6;
            this.pnlHeaderFamily.CurveMode = CornerCurveMode.All;
            resources.ApplyResources(this.pnlHeaderFamily, "pnlHeaderFamily");
            this.pnlHeaderFamily.GradientMode = LinearGradientMode.Vertical;
            this.pnlHeaderFamily.Name = "pnlHeaderFamily";
        
            //
            //lblNeraFamily
            //
            resources.ApplyResources(this.lblNeraFamily, "lblNeraFamily");
            this.lblNeraFamily.ForeColor = System.Drawing.Color.ForestGreen;
            this.lblNeraFamily.Name = "lblNeraFamily";
          
            //
            //radioBtnMCE
            //
            resources.ApplyResources(this.radioBtnMCE, "radioBtnMCE");
            this.radioBtnMCE.ForeColor = System.Drawing.Color.FromArgb(79, 166, 0);
            this.radioBtnMCE.Name = "radioBtnMCE";
            this.radioBtnMCE.TabStop = true;
            this.radioBtnMCE.Tag = "MCE";
            this.radioBtnMCE.UseVisualStyleBackColor = true;
            //
            //flowLayoutPnlMain
            //
            resources.ApplyResources(this.flowLayoutPnlMain, "flowLayoutPnlMain");
            this.flowLayoutPnlMain.BackColor = System.Drawing.Color.Transparent;
            this.flowLayoutPnlMain.Controls.Add(this.pnlFamily);
            this.flowLayoutPnlMain.Controls.Add(this.pnlReference);
            this.flowLayoutPnlMain.Controls.Add(this.panelOBMain);
            this.flowLayoutPnlMain.Controls.Add(this.panelDeviceName);
            this.flowLayoutPnlMain.Controls.Add(this.pnlSEPInformatioin);
            this.flowLayoutPnlMain.Name = "flowLayoutPnlMain";
            //
            //pnlReference
            //
            this.pnlReference.BackColor = System.Drawing.Color.White;
            this.pnlReference.BackColor2 = System.Drawing.Color.White;
            this.pnlReference.BorderColor = System.Drawing.Color.DarkGray;
            this.pnlReference.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlReference.Controls.Add(this.cmbBoxIP);
            this.pnlReference.Controls.Add(this.lblIP);
            this.pnlReference.Controls.Add(this.flowLayoutPanelVoltage);
            this.pnlReference.Controls.Add(this.pnlSeperator);
            this.pnlReference.Controls.Add(this.btnReset);
            this.pnlReference.Controls.Add(this.txtBoxSearch);
            this.pnlReference.Controls.Add(this.lstBox);
            this.pnlReference.Controls.Add(this.cmbBoxVersion);
            this.pnlReference.Controls.Add(this.lblVersion);
            this.pnlReference.Controls.Add(this.cmbBoxCurrent);
            this.pnlReference.Controls.Add(this.lblCurrent);
            this.pnlReference.Controls.Add(this.cmbBoxPower);
            this.pnlReference.Controls.Add(this.rdBtnHP);
            this.pnlReference.Controls.Add(this.rdBtnKW);
            this.pnlReference.Controls.Add(this.lblPower);
            this.pnlReference.Controls.Add(this.lblVoltage);
            this.pnlReference.Controls.Add(this.pnlHeaderReference);
            this.pnlReference.Curvature = 6;
            this.pnlReference.CurveMode = CornerCurveMode.All;
            resources.ApplyResources(this.pnlReference, "pnlReference");
            this.pnlReference.Name = "pnlReference";

            
            //
            //cmbBoxIP
            //
            this.cmbBoxIP.DropDownHeight = 90;
            this.cmbBoxIP.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBoxIP.ForeColor = System.Drawing.Color.FromArgb(79, 166, 0);
            resources.ApplyResources(this.cmbBoxIP, "cmbBoxIP");
            this.cmbBoxIP.FormattingEnabled = true;
            this.cmbBoxIP.Name = "cmbBoxIP";
            this.cmbBoxIP.Tag = "IP";
            this.cmbBoxIP.SelectionChangeCommitted += SetFilterForIP;
            
            //
            //lblIP
            //
            resources.ApplyResources(this.lblIP, "lblIP");
            this.lblIP.ForeColor = System.Drawing.Color.DimGray;
            this.lblIP.Name = "lblIP";
            //
            //flowLayoutPanelVoltage
            //
            this.flowLayoutPanelVoltage.Controls.Add(this.grpBox3phase);
            resources.ApplyResources(this.flowLayoutPanelVoltage, "flowLayoutPanelVoltage");
            this.flowLayoutPanelVoltage.Name = "flowLayoutPanelVoltage";
            //
            //grpBox3phase
            //
            this.grpBox3phase.Controls.Add(this.flowLayoutPanel3Phase);
            resources.ApplyResources(this.grpBox3phase, "grpBox3phase");
            this.grpBox3phase.ForeColor = System.Drawing.Color.FromArgb(79, 166, 0);
            this.grpBox3phase.Name = "grpBox3phase";
            this.grpBox3phase.TabStop = false;
            //
            //flowLayoutPanel3Phase
            //
            this.flowLayoutPanel3Phase.Controls.Add(this.radioBtn3phaseO1);
            this.flowLayoutPanel3Phase.Controls.Add(this.radioBtn3phaseO2);
            this.flowLayoutPanel3Phase.Controls.Add(this.radioBtn3phaseO3);
            this.flowLayoutPanel3Phase.Controls.Add(this.radioBtn3phaseO4);
            this.flowLayoutPanel3Phase.Controls.Add(this.radioBtn3phaseO5);
            this.flowLayoutPanel3Phase.Controls.Add(this.radioBtn3phaseO6);
            resources.ApplyResources(this.flowLayoutPanel3Phase, "flowLayoutPanel3Phase");
            this.flowLayoutPanel3Phase.Name = "flowLayoutPanel3Phase";
            //
            //radioBtn3phaseO1
            //
            resources.ApplyResources(this.radioBtn3phaseO1, "radioBtn3phaseO1");
            this.radioBtn3phaseO1.ForeColor = System.Drawing.Color.DimGray;
            this.radioBtn3phaseO1.Name = "radioBtn3phaseO1";
            this.radioBtn3phaseO1.TabStop = true;
            this.radioBtn3phaseO1.Tag = "ThreePhase";
            this.radioBtn3phaseO1.UseVisualStyleBackColor = true;
            this.radioBtn3phaseO1.Click += SetFilterForVoltage;
            //
            //radioBtn3phaseO2
            //
            resources.ApplyResources(this.radioBtn3phaseO2, "radioBtn3phaseO2");
            this.radioBtn3phaseO2.ForeColor = System.Drawing.Color.DimGray;
            this.radioBtn3phaseO2.Name = "radioBtn3phaseO2";
            this.radioBtn3phaseO2.TabStop = true;
            this.radioBtn3phaseO2.Tag = "ThreePhase";
            this.radioBtn3phaseO2.UseVisualStyleBackColor = true;
            this.radioBtn3phaseO2.Click += SetFilterForVoltage;
            //
            //radioBtn3phaseO3
            //
            resources.ApplyResources(this.radioBtn3phaseO3, "radioBtn3phaseO3");
            this.radioBtn3phaseO3.ForeColor = System.Drawing.Color.DimGray;
            this.radioBtn3phaseO3.Name = "radioBtn3phaseO3";
            this.radioBtn3phaseO3.TabStop = true;
            this.radioBtn3phaseO3.Tag = "ThreePhase";
            this.radioBtn3phaseO3.UseVisualStyleBackColor = true;
            this.radioBtn3phaseO3.Click += SetFilterForVoltage;
            //
            //radioBtn3phaseO4
            //
            resources.ApplyResources(this.radioBtn3phaseO4, "radioBtn3phaseO4");
            this.radioBtn3phaseO4.ForeColor = System.Drawing.Color.DimGray;
            this.radioBtn3phaseO4.Name = "radioBtn3phaseO4";
            this.radioBtn3phaseO4.TabStop = true;
            this.radioBtn3phaseO4.Tag = "ThreePhase";
            this.radioBtn3phaseO4.UseVisualStyleBackColor = true;
            this.radioBtn3phaseO4.Click += SetFilterForVoltage;
            //
            //radioBtn3phaseO5
            //
            resources.ApplyResources(this.radioBtn3phaseO5, "radioBtn3phaseO5");
            this.radioBtn3phaseO5.ForeColor = System.Drawing.Color.DimGray;
            this.radioBtn3phaseO5.Name = "radioBtn3phaseO5";
            this.radioBtn3phaseO5.TabStop = true;
            this.radioBtn3phaseO5.Tag = "ThreePhase";
            this.radioBtn3phaseO5.UseVisualStyleBackColor = true;
            this.radioBtn3phaseO5.Click += SetFilterForVoltage;
            //
            //radioBtn3phaseO6
            //
            resources.ApplyResources(this.radioBtn3phaseO6, "radioBtn3phaseO6");
            this.radioBtn3phaseO6.ForeColor = System.Drawing.Color.DimGray;
            this.radioBtn3phaseO6.Name = "radioBtn3phaseO6";
            this.radioBtn3phaseO6.TabStop = true;
            this.radioBtn3phaseO6.Tag = "ThreePhase";
            this.radioBtn3phaseO6.UseVisualStyleBackColor = true;
            this.radioBtn3phaseO6.Click += SetFilterForVoltage;
           
            //
            //pnlSeperator
            //
            this.pnlSeperator.BackColor = System.Drawing.Color.FromArgb(79, 166, 0);
            resources.ApplyResources(this.pnlSeperator, "pnlSeperator");
            this.pnlSeperator.Name = "pnlSeperator";
            
            //
            //btnReset
            //
            resources.ApplyResources(this.btnReset, "btnReset");
            this.btnReset.Name = "btnReset";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += ClickOnResetButton;
            
            //
            //txtBoxSearch
            //
            this.txtBoxSearch.BackColor = System.Drawing.Color.White;
            this.txtBoxSearch.ForeColor = System.Drawing.Color.FromArgb(79, 166, 0);
            resources.ApplyResources(this.txtBoxSearch,"txtBoxSearch");
            this.txtBoxSearch.Name = "txtBoxSearch";
            this.txtBoxSearch.TextChanged += ChangeReferenceName;
            this.txtBoxSearch.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBoxSearch_KeyPress);

            //
            //lstBox
            //
            resources.ApplyResources(this.lstBox, "lstBox");
            this.lstBox.ForeColor = System.Drawing.Color.DimGray;
            this.lstBox.FormattingEnabled = true;
            this.lstBox.Name = "lstBox";
            this.lstBox.SelectedValueChanged += new System.EventHandler(this.lstBox_SelectedValueChanged);
            //
            //cmbBoxVersion
            //
            this.cmbBoxVersion.DropDownHeight = 50;
            this.cmbBoxVersion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBoxVersion.ForeColor = System.Drawing.Color.FromArgb(79, 166, 0);
            resources.ApplyResources(this.cmbBoxVersion,"cmbBoxVersion");
            this.cmbBoxVersion.FormattingEnabled = true;
            this.cmbBoxVersion.Name = "cmbBoxVersion";
           
            this.cmbBoxVersion.SelectionChangeCommitted += new System.EventHandler(cmbBoxVersion_SelectionChangeCommitted);
            //
            //lblVersion
            //
            resources.ApplyResources(this.lblVersion, "lblVersion");
            this.lblVersion.ForeColor = System.Drawing.Color.DimGray;
            this.lblVersion.Name = "lblVersion";

            //
            //cmbBoxCurrent
            //
            this.cmbBoxCurrent.DropDownHeight = 90;
            this.cmbBoxCurrent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBoxCurrent.ForeColor = System.Drawing.Color.FromArgb(79, 166, 0);
            resources.ApplyResources(this.cmbBoxCurrent, "cmbBoxCurrent");
            this.cmbBoxCurrent.FormattingEnabled = true;
            this.cmbBoxCurrent.Name = "cmbBoxCurrent";
            this.cmbBoxCurrent.Tag = "Current";
            this.cmbBoxCurrent.SelectionChangeCommitted += SetFilterForCurrent;
            
            //
            //lblCurrent
            //
            resources.ApplyResources(this.lblCurrent, "lblCurrent");
            this.lblCurrent.ForeColor = System.Drawing.Color.DimGray;
            this.lblCurrent.Name = "lblCurrent";
            
            //
            //cmbBoxPower
            //
            this.cmbBoxPower.DropDownHeight = 90;
            this.cmbBoxPower.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBoxPower.ForeColor = System.Drawing.Color.FromArgb(79, 166, 0);
            resources.ApplyResources(this.cmbBoxPower, "cmbBoxPower");
            this.cmbBoxPower.FormattingEnabled = true;
            this.cmbBoxPower.Name = "cmbBoxPower";
            this.cmbBoxPower.Tag = "Power";
            this.cmbBoxPower.SelectionChangeCommitted += SetFilterForPower;
            //
            //rdBtnHP
            //
            resources.ApplyResources(this.rdBtnHP, "rdBtnHP");
            this.rdBtnHP.ForeColor = System.Drawing.Color.DimGray;
            this.rdBtnHP.Name = "rdBtnHP";
            this.rdBtnHP.TabStop = true;
            this.rdBtnHP.UseVisualStyleBackColor = true;
            this.rdBtnHP.Click += ToggleDisplayKWtoHP;
            // 
            // rdBtnKW
            // 
            resources.ApplyResources(this.rdBtnKW, "rdBtnKW");
            this.rdBtnKW.ForeColor = System.Drawing.Color.DimGray;
            this.rdBtnKW.Name = "rdBtnKW";
            this.rdBtnKW.TabStop = true;
            this.rdBtnKW.UseVisualStyleBackColor = true;
            this.rdBtnKW.Click += ToggleDisplayKWtoHP;
            //
            //lblPower
            //
            resources.ApplyResources(this.lblPower, "lblPower");
            this.lblPower.ForeColor = System.Drawing.Color.DimGray;
            this.lblPower.Name = "lblPower";
            //
            //lblVoltage
            //
            resources.ApplyResources(this.lblVoltage, "lblVoltage");
            this.lblVoltage.ForeColor = System.Drawing.Color.DimGray;
            this.lblVoltage.Name = "lblVoltage";
            //
            //pnlHeaderReference
            //
            this.pnlHeaderReference.BackColor = System.Drawing.Color.Gainsboro;
            this.pnlHeaderReference.BackColor2 = System.Drawing.Color.WhiteSmoke;
            this.pnlHeaderReference.BorderColor = System.Drawing.Color.DarkGray;
            this.pnlHeaderReference.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlHeaderReference.Controls.Add(this.pictureBoxRefMinimize);
            this.pnlHeaderReference.Controls.Add(this.lblReferenceFilter);
            this.pnlHeaderReference.Curvature = 6;
            this.pnlHeaderReference.CurveMode = CornerCurveMode.All;
            resources.ApplyResources(this.pnlHeaderReference, "pnlHeaderReference");
            this.pnlHeaderReference.GradientMode = LinearGradientMode.Vertical;
            this.pnlHeaderReference.Name = "pnlHeaderReference";
            
            //
            //pictureBoxRefMinimize
            //
            resources.ApplyResources(this.pictureBoxRefMinimize, "pictureBoxRefMinimize");
            this.pictureBoxRefMinimize.Name = "pictureBoxRefMinimize";
            this.pictureBoxRefMinimize.TabStop = false;
            this.pictureBoxRefMinimize.Click += ToggleExpandCollapseOfRefernceSection;
            //
            //lblReferenceFilter
            //
            resources.ApplyResources(this.lblReferenceFilter, "lblReferenceFilter");
            this.lblReferenceFilter.ForeColor = System.Drawing.Color.ForestGreen;
            this.lblReferenceFilter.Name = "lblReferenceFilter";
            
            //
            //panelOBMain
            //
            this.panelOBMain.BackColor = System.Drawing.Color.White;
            this.panelOBMain.BackColor2 = System.Drawing.Color.White;
            this.panelOBMain.BorderColor = System.Drawing.Color.DarkGray;
            this.panelOBMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelOBMain.Controls.Add(this.comboBoxOptionBoard3);
            this.panelOBMain.Controls.Add(this.lblOptionBoard3);
            this.panelOBMain.Controls.Add(this.labelOptionBoard);
            this.panelOBMain.Controls.Add(this.comboBoxOptionBoard2);
            this.panelOBMain.Controls.Add(this.comboBoxOptionBoard1);
            this.panelOBMain.Controls.Add(this.lblOptionBoard2);
            this.panelOBMain.Controls.Add(this.lblOptionBoard1);
            this.panelOBMain.Controls.Add(this.panelOBHeader);
            this.panelOBMain.Curvature = 6;
            this.panelOBMain.CurveMode = CornerCurveMode.All;
            resources.ApplyResources(this.panelOBMain, "panelOBMain");
            this.panelOBMain.Name = "panelOBMain";
            //
            //comboBoxOptionBoard3
            //
            this.comboBoxOptionBoard3.Name = COMBO_OPTION_BOARD3;
            this.comboBoxOptionBoard3.DropDownHeight = 200;
            this.comboBoxOptionBoard3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxOptionBoard3.DropDownWidth = 108;
            resources.ApplyResources(this.comboBoxOptionBoard3, COMBO_OPTION_BOARD3);
            this.comboBoxOptionBoard3.ForeColor = System.Drawing.Color.FromArgb(79, 166, 0);
            this.comboBoxOptionBoard3.FormattingEnabled = true;
            this.comboBoxOptionBoard3.Tag = "OptionBoard3";
            this.comboBoxOptionBoard3.SelectedIndexChanged += OnComboBoxSelectedIndexChanged;
            this.comboBoxOptionBoard3.SelectionChangeCommitted += OptionBoardSelectionChangeCommitted;
            //
            //lblOptionBoard3
            //
            resources.ApplyResources(this.lblOptionBoard3, "lblOptionBoard3");
            this.lblOptionBoard3.ForeColor = System.Drawing.Color.Gray;
            this.lblOptionBoard3.Name = "lblOptionBoard3";
            //
            //labelOptionBoard
            //
            resources.ApplyResources(this.labelOptionBoard, "labelOptionBoard");
            this.labelOptionBoard.ForeColor = System.Drawing.Color.DarkRed;
            this.labelOptionBoard.Name = "labelOptionBoard";
            //
            //comboBoxOptionBoard2
            //
            this.comboBoxOptionBoard2.DropDownHeight = 100;
            this.comboBoxOptionBoard2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxOptionBoard2.DropDownWidth = 108;
            this.comboBoxOptionBoard2.Name = COMBO_OPTION_BOARD2;
            resources.ApplyResources(this.comboBoxOptionBoard2, COMBO_OPTION_BOARD2);
            this.comboBoxOptionBoard2.ForeColor = System.Drawing.Color.FromArgb(79, 166, 0);
            this.comboBoxOptionBoard2.FormattingEnabled = true;
            this.comboBoxOptionBoard2.Tag = "OptionBoard2";            
            this.comboBoxOptionBoard2.SelectedIndexChanged += OnComboBoxSelectedIndexChanged;
            this.comboBoxOptionBoard2.SelectionChangeCommitted += OptionBoardSelectionChangeCommitted;
          //
            //comboBoxOptionBoard1
            //
            this.comboBoxOptionBoard1.DropDownHeight = 200;
            this.comboBoxOptionBoard1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxOptionBoard1.DropDownWidth = 108;
            this.comboBoxOptionBoard1.Name = COMBO_OPTION_BOARD1;
            resources.ApplyResources(this.comboBoxOptionBoard1, COMBO_OPTION_BOARD1);
            this.comboBoxOptionBoard1.ForeColor = System.Drawing.Color.FromArgb(79, 166, 0);
            this.comboBoxOptionBoard1.FormattingEnabled = true;
            this.comboBoxOptionBoard1.Tag = "OptionBoard1";            
            this.comboBoxOptionBoard1.SelectedIndexChanged += OnComboBoxSelectedIndexChanged;
            this.comboBoxOptionBoard1.SelectionChangeCommitted += OptionBoardSelectionChangeCommitted;
            //
            //lblOptionBoard2
            //
            resources.ApplyResources(this.lblOptionBoard2, "lblOptionBoard2");
            this.lblOptionBoard2.ForeColor = System.Drawing.Color.Gray;
            this.lblOptionBoard2.Name = "lblOptionBoard2";
            //
            //lblOptionBoard1
            //
            resources.ApplyResources(this.lblOptionBoard1, "lblOptionBoard1");
            this.lblOptionBoard1.ForeColor = System.Drawing.Color.Gray;
            this.lblOptionBoard1.Name = "lblOptionBoard1";

            //
            //panelOBHeader
            //
            this.panelOBHeader.BackColor = System.Drawing.Color.Gainsboro;
            this.panelOBHeader.BackColor2 = System.Drawing.Color.WhiteSmoke;
            this.panelOBHeader.BorderColor = System.Drawing.Color.DarkGray;
            this.panelOBHeader.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelOBHeader.Controls.Add(this.lblOptionBoards);
            this.panelOBHeader.Controls.Add(this.pictureBoxOBMinimize);
            this.panelOBHeader.Curvature = 6;
            this.panelOBHeader.CurveMode = CornerCurveMode.All;
            resources.ApplyResources(this.panelOBHeader, "panelOBHeader");
            this.panelOBHeader.GradientMode = LinearGradientMode.Vertical;
            this.panelOBHeader.Name = "panelOBHeader";
          
            //
            //lblOptionBoards
            //
            resources.ApplyResources(this.lblOptionBoards, "lblOptionBoards");
            this.lblOptionBoards.ForeColor = System.Drawing.Color.ForestGreen;
            this.lblOptionBoards.Name = "lblOptionBoards";
           
            //
            //pictureBoxOBMinimize
            //
            resources.ApplyResources(this.pictureBoxOBMinimize, "pictureBoxOBMinimize");
            this.pictureBoxOBMinimize.Name = "pictureBoxOBMinimize";
            this.pictureBoxOBMinimize.TabStop = false;
            this.pictureBoxOBMinimize.Click += ToggleCollapseExpandOfOptionBoard;
            
            //
            //panelDeviceName
            //
            this.panelDeviceName.BackColor = System.Drawing.Color.FromArgb(79, 166, 0);
            this.panelDeviceName.BackColor2 = System.Drawing.Color.White;
            this.panelDeviceName.Controls.Add(this.lblReferenceHardwareSelection);
            this.panelDeviceName.Controls.Add(this.lblReferenceVoltageSelection);
            this.panelDeviceName.Controls.Add(this.lblReferencePowerSelection);
            this.panelDeviceName.Controls.Add(this.lblReference630);
            this.panelDeviceName.Controls.Add(this.lblRefereneATV);
            this.panelDeviceName.Controls.Add(this.txtBoxDeviceName);
            this.panelDeviceName.Controls.Add(this.lblDeviceName);
            this.panelDeviceName.Controls.Add(this.lblReferenceHighlight);
            this.panelDeviceName.Curvature = 6;
           
            resources.ApplyResources(this.panelDeviceName, "panelDeviceName");
            this.panelDeviceName.ForeColor = System.Drawing.Color.White;
            this.panelDeviceName.Name = "panelDeviceName";
            //
            //lblReferenceHardwareSelection
            //
            resources.ApplyResources(this.lblReferenceHardwareSelection, "lblReferenceHardwareSelection");
            this.lblReferenceHardwareSelection.Name = "lblReferenceHardwareSelection";
            //
            //lblReferenceVoltageSelection
            //
            resources.ApplyResources(this.lblReferenceVoltageSelection, "lblReferenceVoltageSelection");
            this.lblReferenceVoltageSelection.Name = "lblReferenceVoltageSelection";
            //
            //lblReferencePowerSelection
            //
            resources.ApplyResources(this.lblReferencePowerSelection, "lblReferencePowerSelection");
            this.lblReferencePowerSelection.Name = "lblReferencePowerSelection";
            
            //
            //lblReference630
            //
            resources.ApplyResources(this.lblReference630, "lblReference630");
            this.lblReference630.Name = "lblReference630";
            //
            //lblRefereneATV
            //
            resources.ApplyResources(this.lblRefereneATV, "lblRefereneATV");
            this.lblRefereneATV.Name = "lblRefereneATV";
            
            //
            //txtBoxDeviceName
            //
            this.txtBoxDeviceName.BackColor = System.Drawing.Color.White;
            this.txtBoxDeviceName.ForeColor = System.Drawing.Color.DimGray;
            resources.ApplyResources(this.txtBoxDeviceName, "txtBoxDeviceName");
            this.txtBoxDeviceName.Name = "txtBoxDeviceName";
            this.txtBoxDeviceName.TextChanged += new System.EventHandler(this.txtBoxDeviceName_TextChanged);
            this.txtBoxDeviceName.KeyDown += ValidateDeviceName;
            //
            //lblDeviceName
            //
            resources.ApplyResources(this.lblDeviceName, "lblDeviceName");
            this.lblDeviceName.Name = "lblDeviceName";
            //
            //lblReferenceHighlight
            //
            resources.ApplyResources(this.lblReferenceHighlight, "lblReferenceHighlight");
            this.lblReferenceHighlight.Name = "lblReferenceHighlight";
           
            //
            //pnlSEPInformatioin
            //
            this.pnlSEPInformatioin.Controls.Add(this.label1);
            this.pnlSEPInformatioin.Controls.Add(this.pictureBox1);
            resources.ApplyResources(this.pnlSEPInformatioin, "pnlSEPInformatioin");
            this.pnlSEPInformatioin.Name = "pnlSEPInformatioin";
            //
            //label1
            //
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.FromArgb(79, 166, 0);
            this.label1.Name = "label1";
            //
            //pictureBox1
            //
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            
            // 
            // FortisTopology
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.White;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.flowLayoutPnlMain);
            this.Name = "FortisTopology";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Value;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Value;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Value;
            
            this.Controls.SetChildIndex(this.panelTopologyActions, 0);
            this.Controls.SetChildIndex(this.flowLayoutPnlMain, 0);
            
            //
            // panelTopologyActions
            //
            this.panelTopologyActions.ResumeLayout(false);
            //
            // pnlFamily
            //
            this.pnlFamily.ResumeLayout(false);
            this.pnlFamily.PerformLayout();
            //
            //pnlAPMLowHarmonic
            //
            this.pnlAPMLowHarmonic.ResumeLayout(false);
            //
            //pnlAPMStandard
            //
            this.pnlAPMStandard.ResumeLayout(false);
            //
            //pnlMultiDrive
            //
            this.pnlMultiDrive.ResumeLayout(false);
            //
            //pnlMCELH
            //
            this.pnlMCELH.ResumeLayout(false);
            //
            //pnlMCECompact
            //
            this.pnlMCECompact.ResumeLayout(false);
            //
            //pnlFSP
            //
            this.pnlFSP.ResumeLayout(false);
            //
            //pnlStdFly
            //
            this.pnlStdFly.ResumeLayout(false);
            //
            //pnlHeaderFamily
            //
            this.pnlHeaderFamily.ResumeLayout(false);
            this.pnlHeaderFamily.PerformLayout();
            //
            //flowLayoutPnlMain
            //
            this.flowLayoutPnlMain.ResumeLayout(false);
            //
            //pnlReference
            //
            this.pnlReference.ResumeLayout(false);
            this.pnlReference.PerformLayout();
            //
            //flowLayoutPanelVoltage
            //
            this.flowLayoutPanelVoltage.ResumeLayout(false);
            //
            //grpBox3phase
            //
            this.grpBox3phase.ResumeLayout(false);
            //
            //flowLayoutPanel3Phase
            //
            this.flowLayoutPanel3Phase.ResumeLayout(false);
            this.flowLayoutPanel3Phase.PerformLayout();
            //
            //pnlHeaderReference
            //
            this.pnlHeaderReference.ResumeLayout(false);
            this.pnlHeaderReference.PerformLayout();
            //
            //pictureBoxRefMinimize
            //
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRefMinimize)).EndInit();
            //
            //panelOBMain
            //
            this.panelOBMain.ResumeLayout(false);
            this.panelOBMain.PerformLayout();
            //
            //panelOBHeader
            //
            this.panelOBHeader.ResumeLayout(false);
            this.panelOBHeader.PerformLayout();
            //
            //pictureBoxOBMinimize
            //
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxOBMinimize)).EndInit();
            //
            //panelDeviceName
            //
            this.panelDeviceName.ResumeLayout(false);
            this.panelDeviceName.PerformLayout();
            //
            //pnlSEPInformatioin
            //
            this.pnlSEPInformatioin.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
