namespace DalvoNo.MotorControl
{
    partial class MCPanelPage1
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MCPanelPage1));
            this.flowLayoutPanelParent = new System.Windows.Forms.FlowLayoutPanel();
            this.groupBox = new System.Windows.Forms.GroupBox();
            this.groupBoxFlowLayout = new System.Windows.Forms.FlowLayoutPanel();
            this.panelCtt = new System.Windows.Forms.Panel();
            this.cttSketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.label1 = new System.Windows.Forms.Label();
            this.panel5PointsPic = new System.Windows.Forms.Panel();
            this.picpanel1 = new System.Windows.Forms.Panel();
            this.labelU0 = new System.Windows.Forms.Label();
            this.labelU1 = new System.Windows.Forms.Label();
            this.labelU2 = new System.Windows.Forms.Label();
            this.labelU3 = new System.Windows.Forms.Label();
            this.labelU4 = new System.Windows.Forms.Label();
            this.labelU5 = new System.Windows.Forms.Label();
            this.labelUNS = new System.Windows.Forms.Label();
            this.labelF1 = new System.Windows.Forms.Label();
            this.labelF2 = new System.Windows.Forms.Label();
            this.labelF3 = new System.Windows.Forms.Label();
            this.labelF4 = new System.Windows.Forms.Label();
            this.labelF5 = new System.Windows.Forms.Label();
            this.labelFRS = new System.Windows.Forms.Label();            
            this.panel5Points = new System.Windows.Forms.Panel();
            this.f5SketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.f4SketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.f3SketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.f2SketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.f1SketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.u5SketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.u4SketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.u3SketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.u2SketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.u1SketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.panel2Points = new System.Windows.Forms.Panel();
            this.spguSketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.pflSketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.panelPhr = new System.Windows.Forms.Panel();
            this.phrSketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.label27 = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.radioPHRRev = new System.Windows.Forms.RadioButton();
            this.radioPHRFwd = new System.Windows.Forms.RadioButton();
            this.phrModifiedFs = new System.Windows.Forms.PictureBox();
            this.phrPicPencil = new System.Windows.Forms.PictureBox();
            this.groupBoxAsyncMotor = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.traSketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.idaSketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.lfaSketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.rsaSketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.bfrSketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.cosSketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.frsSketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.nspSketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.ncrSketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.unsSketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.nprSketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.panelBfr = new System.Windows.Forms.Panel();
            this.bfrModifiedFs = new System.Windows.Forms.PictureBox();
            this.bfrPicPencil = new System.Windows.Forms.PictureBox();
            this.radio60Hz = new System.Windows.Forms.RadioButton();
            this.radio50Hz = new System.Windows.Forms.RadioButton();
            this.panelMotorGraph = new System.Windows.Forms.Panel();
            this.lblMotorFrequency = new System.Windows.Forms.Label();
            this.panelMotorPic = new System.Windows.Forms.Panel();
            this.groupBoxTuning = new System.Windows.Forms.GroupBox();
            this.autModifiedFs = new System.Windows.Forms.PictureBox();
            this.autPicPencil = new System.Windows.Forms.PictureBox();
            this.stunSketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.tulSketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.tnlSketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.autSketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.panelAut = new System.Windows.Forms.Panel();
            this.rdobtnAutYes = new System.Windows.Forms.RadioButton();
            this.rdobtnAutNo = new System.Windows.Forms.RadioButton();
            this.label25 = new System.Windows.Forms.Label();
            this.groupBoxSyncMotor = new System.Windows.Forms.GroupBox();
            this.mcrSketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.astSketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.frssSketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.tqsSketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.rsasSketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.lqsSketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.ldsSketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.phsSketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.ppnsSketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.nspsSketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.ncrsSketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.flowLayoutPanelParent.SuspendLayout();
            this.groupBox.SuspendLayout();
            this.groupBoxFlowLayout.SuspendLayout();
            this.panelCtt.SuspendLayout();
            this.panel5PointsPic.SuspendLayout();
            this.panel5Points.SuspendLayout();
            this.panel2Points.SuspendLayout();
            this.panelPhr.SuspendLayout();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.phrModifiedFs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.phrPicPencil)).BeginInit();
            this.groupBoxAsyncMotor.SuspendLayout();
            this.panelBfr.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bfrModifiedFs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bfrPicPencil)).BeginInit();
            this.groupBoxTuning.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.autModifiedFs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.autPicPencil)).BeginInit();
            this.panelAut.SuspendLayout();
            this.groupBoxSyncMotor.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanelParent
            // 
            resources.ApplyResources(this.flowLayoutPanelParent, "flowLayoutPanelParent");
            this.flowLayoutPanelParent.Controls.Add(this.groupBox);
            this.flowLayoutPanelParent.Controls.Add(this.groupBoxAsyncMotor);
            this.flowLayoutPanelParent.Controls.Add(this.groupBoxTuning);
            this.flowLayoutPanelParent.Controls.Add(this.groupBoxSyncMotor);
            this.flowLayoutPanelParent.Name = "flowLayoutPanelParent";
            this.flowLayoutPanelParent.Paint += new System.Windows.Forms.PaintEventHandler(this.flowLayoutPanelParent_Paint);
            // 
            // groupBox
            // 
            resources.ApplyResources(this.groupBox, "groupBox");
            this.groupBox.Controls.Add(this.groupBoxFlowLayout);
            this.groupBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(149)))), ((int)(((byte)(48)))));
            this.groupBox.Name = "groupBox";
            this.groupBox.TabStop = false;
            // 
            // groupBoxFlowLayout
            // 
            resources.ApplyResources(this.groupBoxFlowLayout, "groupBoxFlowLayout");
            this.groupBoxFlowLayout.Controls.Add(this.panelCtt);
            this.groupBoxFlowLayout.Controls.Add(this.panel5PointsPic);
            this.groupBoxFlowLayout.Controls.Add(this.panel5Points);
            this.groupBoxFlowLayout.Controls.Add(this.panel2Points);
            this.groupBoxFlowLayout.Controls.Add(this.panelPhr);
            this.groupBoxFlowLayout.Name = "groupBoxFlowLayout";
            // 
            // panelCtt
            //             
            this.panelCtt.Controls.Add(this.cttSketchViewUserControl);
            this.panelCtt.Controls.Add(this.label1);
            resources.ApplyResources(this.panelCtt, "panelCtt");
            this.panelCtt.Name = "panelCtt";
            // 
            // cttSketchViewUserControl
            // 
            this.cttSketchViewUserControl.ControlVisible = true;
            this.cttSketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("cttSketchViewUserControl.EnumItems")));
            this.cttSketchViewUserControl.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.cttSketchViewUserControl, "cttSketchViewUserControl");
            this.cttSketchViewUserControl.GroupName = null;
            this.cttSketchViewUserControl.HideLongLabel = true;
            this.cttSketchViewUserControl.HideModifySymbol = false;
            this.cttSketchViewUserControl.InfoToolTipText = "";
            this.cttSketchViewUserControl.IsAcceptDiscard = false;
            this.cttSketchViewUserControl.IsMandatoryField = false;
            this.cttSketchViewUserControl.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.cttSketchViewUserControl.LabelText = "";
            this.cttSketchViewUserControl.LabelWidth = 1F;
            this.cttSketchViewUserControl.LinkedParameterName = "CTT";
            this.cttSketchViewUserControl.MaxValue = "";
            this.cttSketchViewUserControl.MinValue = "";
            this.cttSketchViewUserControl.Name = "cttSketchViewUserControl";
            this.cttSketchViewUserControl.RadioNOTEXT = "";
            this.cttSketchViewUserControl.RadioYESTEXT = "";
            this.cttSketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.SketchviewUserControlTypeCombo;
            this.cttSketchViewUserControl.ToolTipDelay = 5000;
            this.cttSketchViewUserControl.Value = "";
            this.cttSketchViewUserControl.ValueControlEnabled = true;
            this.cttSketchViewUserControl.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.cttSketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.ValueControlTypeEditable;
            this.cttSketchViewUserControl.ValueControlWidth = 300F;
            this.cttSketchViewUserControl.WTooltipText = "";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // panel5PointsPic
            // 
            this.panel5PointsPic.Controls.Add(this.picpanel1);
            this.panel5PointsPic.Controls.Add(this.labelU0);
            this.panel5PointsPic.Controls.Add(this.labelU1);
            this.panel5PointsPic.Controls.Add(this.labelU2);
            this.panel5PointsPic.Controls.Add(this.labelU3);
            this.panel5PointsPic.Controls.Add(this.labelU4);
            this.panel5PointsPic.Controls.Add(this.labelU5);
            this.panel5PointsPic.Controls.Add(this.labelUNS);
            this.panel5PointsPic.Controls.Add(this.labelF1);
            this.panel5PointsPic.Controls.Add(this.labelF2);
            this.panel5PointsPic.Controls.Add(this.labelF3);
            this.panel5PointsPic.Controls.Add(this.labelF4);
            this.panel5PointsPic.Controls.Add(this.labelF5);
            this.panel5PointsPic.Controls.Add(this.labelFRS);
            resources.ApplyResources(this.panel5PointsPic, "panel5PointsPic");
            this.panel5PointsPic.Name = "panel5PointsPic";
            // 
            // picpanel1
            // 
            this.picpanel1.BackgroundImage = global::DalvoNo.Properties.Resources.CTT_5_Pts;
            resources.ApplyResources(this.picpanel1, "picpanel1");
            this.picpanel1.Name = "picpanel1";
            // 
            // labelU0
            // 
            resources.ApplyResources(this.labelU0, "labelU0");
            this.labelU0.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(100)))), ((int)(((byte)(105)))));
            this.labelU0.Name = "labelU0";
            // 
            // labelU1
            // 
            resources.ApplyResources(this.labelU1, "labelU1");
            this.labelU1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(100)))), ((int)(((byte)(105)))));
            this.labelU1.Name = "labelU1";
            // 
            // labelU2
            // 
            resources.ApplyResources(this.labelU2, "labelU2");
            this.labelU2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(100)))), ((int)(((byte)(105)))));
            this.labelU2.Name = "labelU2";
            // 
            // labelU3
            // 
            resources.ApplyResources(this.labelU3, "labelU3");
            this.labelU3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(100)))), ((int)(((byte)(105)))));
            this.labelU3.Name = "labelU3";
            // 
            // labelU4
            // 
            resources.ApplyResources(this.labelU4, "labelU4");
            this.labelU4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(100)))), ((int)(((byte)(105)))));
            this.labelU4.Name = "labelU4";
            // 
            // labelU5
            // 
            resources.ApplyResources(this.labelU5, "labelU5");
            this.labelU5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(100)))), ((int)(((byte)(105)))));
            this.labelU5.Name = "labelU5";
            // 
            // labelUNS
            // 
            resources.ApplyResources(this.labelUNS, "labelUNS");
            this.labelUNS.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(100)))), ((int)(((byte)(105)))));
            this.labelUNS.Name = "labelUNS";
            // 
            // labelF1
            // 
            resources.ApplyResources(this.labelF1, "labelF1");
            this.labelF1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(100)))), ((int)(((byte)(105)))));
            this.labelF1.Name = "labelF1";
            // 
            // labelF2
            // 
            resources.ApplyResources(this.labelF2, "labelF2");
            this.labelF2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(100)))), ((int)(((byte)(105)))));
            this.labelF2.Name = "labelF2";
            // 
            // labelF3
            // 
            resources.ApplyResources(this.labelF3, "labelF3");
            this.labelF3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(100)))), ((int)(((byte)(105)))));
            this.labelF3.Name = "labelF3";
            // 
            // labelF4
            // 
            resources.ApplyResources(this.labelF4, "labelF4");
            this.labelF4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(100)))), ((int)(((byte)(105)))));
            this.labelF4.Name = "labelF4";
            // 
            // labelF5
            // 
            resources.ApplyResources(this.labelF5, "labelF5");
            this.labelF5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(100)))), ((int)(((byte)(105)))));
            this.labelF5.Name = "labelF5";
            // 
            // labelFRS
            // 
            resources.ApplyResources(this.labelFRS, "labelFRS");
            this.labelFRS.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(100)))), ((int)(((byte)(105)))));
            this.labelFRS.Name = "labelFRS";
            // 
            // panel5Points
            // 
            this.panel5Points.Controls.Add(this.f5SketchViewUserControl);
            this.panel5Points.Controls.Add(this.f4SketchViewUserControl);
            this.panel5Points.Controls.Add(this.f3SketchViewUserControl);
            this.panel5Points.Controls.Add(this.f2SketchViewUserControl);
            this.panel5Points.Controls.Add(this.f1SketchViewUserControl);
            this.panel5Points.Controls.Add(this.u5SketchViewUserControl);
            this.panel5Points.Controls.Add(this.u4SketchViewUserControl);
            this.panel5Points.Controls.Add(this.u3SketchViewUserControl);
            this.panel5Points.Controls.Add(this.u2SketchViewUserControl);
            this.panel5Points.Controls.Add(this.u1SketchViewUserControl);
            resources.ApplyResources(this.panel5Points, "panel5Points");
            this.panel5Points.Name = "panel5Points";
            // 
            // f5SketchViewUserControl
            // 
            this.f5SketchViewUserControl.ControlVisible = true;
            this.f5SketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("f5SketchViewUserControl.EnumItems")));
            this.f5SketchViewUserControl.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.f5SketchViewUserControl, "f5SketchViewUserControl");
            this.f5SketchViewUserControl.GroupName = null;
            this.f5SketchViewUserControl.HideLongLabel = true;
            this.f5SketchViewUserControl.HideModifySymbol = false;
            this.f5SketchViewUserControl.InfoToolTipText = "";
            this.f5SketchViewUserControl.IsAcceptDiscard = false;
            this.f5SketchViewUserControl.IsMandatoryField = false;
            this.f5SketchViewUserControl.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.f5SketchViewUserControl.LabelText = "F5   Freq point 5 on 5pt V/F :";
            this.f5SketchViewUserControl.LabelWidth = 205F;
            this.f5SketchViewUserControl.LinkedParameterName = "F5";
            this.f5SketchViewUserControl.MaxValue = null;
            this.f5SketchViewUserControl.MinValue = null;
            this.f5SketchViewUserControl.Name = "f5SketchViewUserControl";
            this.f5SketchViewUserControl.RadioNOTEXT = "";
            this.f5SketchViewUserControl.RadioYESTEXT = "";
            this.f5SketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.SketchviewUserControlTypeCombo;
            this.f5SketchViewUserControl.ToolTipDelay = 5000;
            this.f5SketchViewUserControl.Value = "";
            this.f5SketchViewUserControl.ValueControlEnabled = true;
            this.f5SketchViewUserControl.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.f5SketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.ValueControlTypeCombo;
            this.f5SketchViewUserControl.ValueControlWidth = 90F;
            this.f5SketchViewUserControl.WTooltipText = "";
            // 
            // f4SketchViewUserControl
            // 
            this.f4SketchViewUserControl.ControlVisible = true;
            this.f4SketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("f4SketchViewUserControl.EnumItems")));
            this.f4SketchViewUserControl.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.f4SketchViewUserControl, "f4SketchViewUserControl");
            this.f4SketchViewUserControl.GroupName = null;
            this.f4SketchViewUserControl.HideLongLabel = true;
            this.f4SketchViewUserControl.HideModifySymbol = false;
            this.f4SketchViewUserControl.InfoToolTipText = "";
            this.f4SketchViewUserControl.IsAcceptDiscard = false;
            this.f4SketchViewUserControl.IsMandatoryField = false;
            this.f4SketchViewUserControl.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.f4SketchViewUserControl.LabelText = "F4   Freq point 4 on 5pt V/F :";
            this.f4SketchViewUserControl.LabelWidth = 205F;
            this.f4SketchViewUserControl.LinkedParameterName = "F4";
            this.f4SketchViewUserControl.MaxValue = null;
            this.f4SketchViewUserControl.MinValue = null;
            this.f4SketchViewUserControl.Name = "f4SketchViewUserControl";
            this.f4SketchViewUserControl.RadioNOTEXT = "";
            this.f4SketchViewUserControl.RadioYESTEXT = "";
            this.f4SketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.SketchviewUserControlTypeCombo;
            this.f4SketchViewUserControl.ToolTipDelay = 5000;
            this.f4SketchViewUserControl.Value = "";
            this.f4SketchViewUserControl.ValueControlEnabled = true;
            this.f4SketchViewUserControl.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.f4SketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.ValueControlTypeCombo;
            this.f4SketchViewUserControl.ValueControlWidth = 90F;
            this.f4SketchViewUserControl.WTooltipText = "";
            // 
            // f3SketchViewUserControl
            // 
            this.f3SketchViewUserControl.ControlVisible = true;
            this.f3SketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("f3SketchViewUserControl.EnumItems")));
            this.f3SketchViewUserControl.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.f3SketchViewUserControl, "f3SketchViewUserControl");
            this.f3SketchViewUserControl.GroupName = null;
            this.f3SketchViewUserControl.HideLongLabel = true;
            this.f3SketchViewUserControl.HideModifySymbol = false;
            this.f3SketchViewUserControl.InfoToolTipText = "";
            this.f3SketchViewUserControl.IsAcceptDiscard = false;
            this.f3SketchViewUserControl.IsMandatoryField = false;
            this.f3SketchViewUserControl.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.f3SketchViewUserControl.LabelText = "F3   Freq point 3 on 5pt V/F :";
            this.f3SketchViewUserControl.LabelWidth = 205F;
            this.f3SketchViewUserControl.LinkedParameterName = "F3";
            this.f3SketchViewUserControl.MaxValue = null;
            this.f3SketchViewUserControl.MinValue = null;
            this.f3SketchViewUserControl.Name = "f3SketchViewUserControl";
            this.f3SketchViewUserControl.RadioNOTEXT = "";
            this.f3SketchViewUserControl.RadioYESTEXT = "";
            this.f3SketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.SketchviewUserControlTypeCombo;
            this.f3SketchViewUserControl.ToolTipDelay = 5000;
            this.f3SketchViewUserControl.Value = "";
            this.f3SketchViewUserControl.ValueControlEnabled = true;
            this.f3SketchViewUserControl.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.f3SketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.ValueControlTypeCombo;
            this.f3SketchViewUserControl.ValueControlWidth = 90F;
            this.f3SketchViewUserControl.WTooltipText = "";
            // 
            // f2SketchViewUserControl
            // 
            this.f2SketchViewUserControl.ControlVisible = true;
            this.f2SketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("f2SketchViewUserControl.EnumItems")));
            this.f2SketchViewUserControl.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.f2SketchViewUserControl, "f2SketchViewUserControl");
            this.f2SketchViewUserControl.GroupName = null;
            this.f2SketchViewUserControl.HideLongLabel = true;
            this.f2SketchViewUserControl.HideModifySymbol = false;
            this.f2SketchViewUserControl.InfoToolTipText = "";
            this.f2SketchViewUserControl.IsAcceptDiscard = false;
            this.f2SketchViewUserControl.IsMandatoryField = false;
            this.f2SketchViewUserControl.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.f2SketchViewUserControl.LabelText = "F2   Freq point 2 on 5pt V/F :";
            this.f2SketchViewUserControl.LabelWidth = 205F;
            this.f2SketchViewUserControl.LinkedParameterName = "F2";
            this.f2SketchViewUserControl.MaxValue = null;
            this.f2SketchViewUserControl.MinValue = null;
            this.f2SketchViewUserControl.Name = "f2SketchViewUserControl";
            this.f2SketchViewUserControl.RadioNOTEXT = "";
            this.f2SketchViewUserControl.RadioYESTEXT = "";
            this.f2SketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.SketchviewUserControlTypeCombo;
            this.f2SketchViewUserControl.ToolTipDelay = 5000;
            this.f2SketchViewUserControl.Value = "";
            this.f2SketchViewUserControl.ValueControlEnabled = true;
            this.f2SketchViewUserControl.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.f2SketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.ValueControlTypeCombo;
            this.f2SketchViewUserControl.ValueControlWidth = 90F;
            this.f2SketchViewUserControl.WTooltipText = "";
            // 
            // f1SketchViewUserControl
            // 
            this.f1SketchViewUserControl.ControlVisible = true;
            this.f1SketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("f1SketchViewUserControl.EnumItems")));
            this.f1SketchViewUserControl.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.f1SketchViewUserControl, "f1SketchViewUserControl");
            this.f1SketchViewUserControl.GroupName = null;
            this.f1SketchViewUserControl.HideLongLabel = true;
            this.f1SketchViewUserControl.HideModifySymbol = false;
            this.f1SketchViewUserControl.InfoToolTipText = "";
            this.f1SketchViewUserControl.IsAcceptDiscard = false;
            this.f1SketchViewUserControl.IsMandatoryField = false;
            this.f1SketchViewUserControl.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.f1SketchViewUserControl.LabelText = "F1   Freq point 1 on 5pt V/F :";
            this.f1SketchViewUserControl.LabelWidth = 205F;
            this.f1SketchViewUserControl.LinkedParameterName = "F1";
            this.f1SketchViewUserControl.MaxValue = null;
            this.f1SketchViewUserControl.MinValue = null;
            this.f1SketchViewUserControl.Name = "f1SketchViewUserControl";
            this.f1SketchViewUserControl.RadioNOTEXT = "";
            this.f1SketchViewUserControl.RadioYESTEXT = "";
            this.f1SketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.SketchviewUserControlTypeCombo;
            this.f1SketchViewUserControl.ToolTipDelay = 5000;
            this.f1SketchViewUserControl.Value = "";
            this.f1SketchViewUserControl.ValueControlEnabled = true;
            this.f1SketchViewUserControl.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.f1SketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.ValueControlTypeCombo;
            this.f1SketchViewUserControl.ValueControlWidth = 90F;
            this.f1SketchViewUserControl.WTooltipText = "";
            // 
            // u5SketchViewUserControl
            // 
            this.u5SketchViewUserControl.ControlVisible = true;
            this.u5SketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("u5SketchViewUserControl.EnumItems")));
            this.u5SketchViewUserControl.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.u5SketchViewUserControl, "u5SketchViewUserControl");
            this.u5SketchViewUserControl.GroupName = null;
            this.u5SketchViewUserControl.HideLongLabel = true;
            this.u5SketchViewUserControl.HideModifySymbol = false;
            this.u5SketchViewUserControl.InfoToolTipText = "";
            this.u5SketchViewUserControl.IsAcceptDiscard = false;
            this.u5SketchViewUserControl.IsMandatoryField = false;
            this.u5SketchViewUserControl.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.u5SketchViewUserControl.LabelText = "U5   Volt point 5 on 5pt V/F :";
            this.u5SketchViewUserControl.LabelWidth = 200F;
            this.u5SketchViewUserControl.LinkedParameterName = "U5";
            this.u5SketchViewUserControl.MaxValue = null;
            this.u5SketchViewUserControl.MinValue = null;
            this.u5SketchViewUserControl.Name = "u5SketchViewUserControl";
            this.u5SketchViewUserControl.RadioNOTEXT = "";
            this.u5SketchViewUserControl.RadioYESTEXT = "";
            this.u5SketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.SketchviewUserControlTypeCombo;
            this.u5SketchViewUserControl.ToolTipDelay = 5000;
            this.u5SketchViewUserControl.Value = "";
            this.u5SketchViewUserControl.ValueControlEnabled = true;
            this.u5SketchViewUserControl.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.u5SketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.ValueControlTypeCombo;
            this.u5SketchViewUserControl.ValueControlWidth = 90F;
            this.u5SketchViewUserControl.WTooltipText = "";
            // 
            // u4SketchViewUserControl
            // 
            this.u4SketchViewUserControl.ControlVisible = true;
            this.u4SketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("u4SketchViewUserControl.EnumItems")));
            this.u4SketchViewUserControl.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.u4SketchViewUserControl, "u4SketchViewUserControl");
            this.u4SketchViewUserControl.GroupName = null;
            this.u4SketchViewUserControl.HideLongLabel = true;
            this.u4SketchViewUserControl.HideModifySymbol = false;
            this.u4SketchViewUserControl.InfoToolTipText = "";
            this.u4SketchViewUserControl.IsAcceptDiscard = false;
            this.u4SketchViewUserControl.IsMandatoryField = false;
            this.u4SketchViewUserControl.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.u4SketchViewUserControl.LabelText = "U4   Volt point 4 on 5pt V/F :";
            this.u4SketchViewUserControl.LabelWidth = 200F;
            this.u4SketchViewUserControl.LinkedParameterName = "U4";
            this.u4SketchViewUserControl.MaxValue = null;
            this.u4SketchViewUserControl.MinValue = null;
            this.u4SketchViewUserControl.Name = "u4SketchViewUserControl";
            this.u4SketchViewUserControl.RadioNOTEXT = "";
            this.u4SketchViewUserControl.RadioYESTEXT = "";
            this.u4SketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.SketchviewUserControlTypeCombo;
            this.u4SketchViewUserControl.ToolTipDelay = 5000;
            this.u4SketchViewUserControl.Value = "";
            this.u4SketchViewUserControl.ValueControlEnabled = true;
            this.u4SketchViewUserControl.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.u4SketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.ValueControlTypeCombo;
            this.u4SketchViewUserControl.ValueControlWidth = 90F;
            this.u4SketchViewUserControl.WTooltipText = "";
            // 
            // u3SketchViewUserControl
            // 
            this.u3SketchViewUserControl.ControlVisible = true;
            this.u3SketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("u3SketchViewUserControl.EnumItems")));
            this.u3SketchViewUserControl.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.u3SketchViewUserControl, "u3SketchViewUserControl");
            this.u3SketchViewUserControl.GroupName = null;
            this.u3SketchViewUserControl.HideLongLabel = true;
            this.u3SketchViewUserControl.HideModifySymbol = false;
            this.u3SketchViewUserControl.InfoToolTipText = "";
            this.u3SketchViewUserControl.IsAcceptDiscard = false;
            this.u3SketchViewUserControl.IsMandatoryField = false;
            this.u3SketchViewUserControl.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.u3SketchViewUserControl.LabelText = "U3   Volt point 3 on 5pt V/F :";
            this.u3SketchViewUserControl.LabelWidth = 200F;
            this.u3SketchViewUserControl.LinkedParameterName = "U3";
            this.u3SketchViewUserControl.MaxValue = null;
            this.u3SketchViewUserControl.MinValue = null;
            this.u3SketchViewUserControl.Name = "u3SketchViewUserControl";
            this.u3SketchViewUserControl.RadioNOTEXT = "";
            this.u3SketchViewUserControl.RadioYESTEXT = "";
            this.u3SketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.SketchviewUserControlTypeCombo;
            this.u3SketchViewUserControl.ToolTipDelay = 5000;
            this.u3SketchViewUserControl.Value = "";
            this.u3SketchViewUserControl.ValueControlEnabled = true;
            this.u3SketchViewUserControl.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.u3SketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.ValueControlTypeCombo;
            this.u3SketchViewUserControl.ValueControlWidth = 90F;
            this.u3SketchViewUserControl.WTooltipText = "";
            // 
            // u2SketchViewUserControl
            // 
            this.u2SketchViewUserControl.ControlVisible = true;
            this.u2SketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("u2SketchViewUserControl.EnumItems")));
            this.u2SketchViewUserControl.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.u2SketchViewUserControl, "u2SketchViewUserControl");
            this.u2SketchViewUserControl.GroupName = null;
            this.u2SketchViewUserControl.HideLongLabel = true;
            this.u2SketchViewUserControl.HideModifySymbol = false;
            this.u2SketchViewUserControl.InfoToolTipText = "";
            this.u2SketchViewUserControl.IsAcceptDiscard = false;
            this.u2SketchViewUserControl.IsMandatoryField = false;
            this.u2SketchViewUserControl.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.u2SketchViewUserControl.LabelText = "U2   Volt point 2 on 5pt V/F :";
            this.u2SketchViewUserControl.LabelWidth = 200F;
            this.u2SketchViewUserControl.LinkedParameterName = "U2";
            this.u2SketchViewUserControl.MaxValue = null;
            this.u2SketchViewUserControl.MinValue = null;
            this.u2SketchViewUserControl.Name = "u2SketchViewUserControl";
            this.u2SketchViewUserControl.RadioNOTEXT = "";
            this.u2SketchViewUserControl.RadioYESTEXT = "";
            this.u2SketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.SketchviewUserControlTypeCombo;
            this.u2SketchViewUserControl.ToolTipDelay = 5000;
            this.u2SketchViewUserControl.Value = "";
            this.u2SketchViewUserControl.ValueControlEnabled = true;
            this.u2SketchViewUserControl.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.u2SketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.ValueControlTypeCombo;
            this.u2SketchViewUserControl.ValueControlWidth = 90F;
            this.u2SketchViewUserControl.WTooltipText = "";
            // 
            // u1SketchViewUserControl
            // 
            this.u1SketchViewUserControl.ControlVisible = true;
            this.u1SketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("u1SketchViewUserControl.EnumItems")));
            this.u1SketchViewUserControl.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.u1SketchViewUserControl, "u1SketchViewUserControl");
            this.u1SketchViewUserControl.GroupName = null;
            this.u1SketchViewUserControl.HideLongLabel = true;
            this.u1SketchViewUserControl.HideModifySymbol = false;
            this.u1SketchViewUserControl.InfoToolTipText = "";
            this.u1SketchViewUserControl.IsAcceptDiscard = false;
            this.u1SketchViewUserControl.IsMandatoryField = false;
            this.u1SketchViewUserControl.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.u1SketchViewUserControl.LabelText = "U1   Volt point 1 on 5pt V/F :";
            this.u1SketchViewUserControl.LabelWidth = 200F;
            this.u1SketchViewUserControl.LinkedParameterName = "U1";
            this.u1SketchViewUserControl.MaxValue = null;
            this.u1SketchViewUserControl.MinValue = null;
            this.u1SketchViewUserControl.Name = "u1SketchViewUserControl";
            this.u1SketchViewUserControl.RadioNOTEXT = "";
            this.u1SketchViewUserControl.RadioYESTEXT = "";
            this.u1SketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.SketchviewUserControlTypeCombo;
            this.u1SketchViewUserControl.ToolTipDelay = 5000;
            this.u1SketchViewUserControl.Value = "";
            this.u1SketchViewUserControl.ValueControlEnabled = true;
            this.u1SketchViewUserControl.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.u1SketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.ValueControlTypeCombo;
            this.u1SketchViewUserControl.ValueControlWidth = 90F;
            this.u1SketchViewUserControl.WTooltipText = "";
            // 
            // panel2Points
            // 
            this.panel2Points.Controls.Add(this.spguSketchViewUserControl);
            this.panel2Points.Controls.Add(this.pflSketchViewUserControl);
            resources.ApplyResources(this.panel2Points, "panel2Points");
            this.panel2Points.Name = "panel2Points";
            // 
            // spguSketchViewUserControl
            // 
            this.spguSketchViewUserControl.ControlVisible = true;
            this.spguSketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("spguSketchViewUserControl.EnumItems")));
            this.spguSketchViewUserControl.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.spguSketchViewUserControl, "spguSketchViewUserControl");
            this.spguSketchViewUserControl.GroupName = null;
            this.spguSketchViewUserControl.HideLongLabel = true;
            this.spguSketchViewUserControl.HideModifySymbol = false;
            this.spguSketchViewUserControl.InfoToolTipText = "";
            this.spguSketchViewUserControl.IsAcceptDiscard = false;
            this.spguSketchViewUserControl.IsMandatoryField = false;
            this.spguSketchViewUserControl.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.spguSketchViewUserControl.LabelText = "SPGU  Inertia factor :";
            this.spguSketchViewUserControl.LabelWidth = 200F;
            this.spguSketchViewUserControl.LinkedParameterName = "SPGU";
            this.spguSketchViewUserControl.MaxValue = null;
            this.spguSketchViewUserControl.MinValue = null;
            this.spguSketchViewUserControl.Name = "spguSketchViewUserControl";
            this.spguSketchViewUserControl.RadioNOTEXT = "";
            this.spguSketchViewUserControl.RadioYESTEXT = "";
            this.spguSketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.SketchviewUserControlTypeCombo;
            this.spguSketchViewUserControl.ToolTipDelay = 5000;
            this.spguSketchViewUserControl.Value = "";
            this.spguSketchViewUserControl.ValueControlEnabled = true;
            this.spguSketchViewUserControl.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.spguSketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.ValueControlTypeCombo;
            this.spguSketchViewUserControl.ValueControlWidth = 90F;
            this.spguSketchViewUserControl.WTooltipText = "";
            // 
            // pflSketchViewUserControl
            // 
            this.pflSketchViewUserControl.ControlVisible = true;
            this.pflSketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("pflSketchViewUserControl.EnumItems")));
            this.pflSketchViewUserControl.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.pflSketchViewUserControl, "pflSketchViewUserControl");
            this.pflSketchViewUserControl.GroupName = null;
            this.pflSketchViewUserControl.HideLongLabel = true;
            this.pflSketchViewUserControl.HideModifySymbol = false;
            this.pflSketchViewUserControl.InfoToolTipText = "";
            this.pflSketchViewUserControl.IsAcceptDiscard = false;
            this.pflSketchViewUserControl.IsMandatoryField = false;
            this.pflSketchViewUserControl.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.pflSketchViewUserControl.LabelText = "PFL  U/F Profile :";
            this.pflSketchViewUserControl.LabelWidth = 200F;
            this.pflSketchViewUserControl.LinkedParameterName = "PFL";
            this.pflSketchViewUserControl.MaxValue = null;
            this.pflSketchViewUserControl.MinValue = null;
            this.pflSketchViewUserControl.Name = "pflSketchViewUserControl";
            this.pflSketchViewUserControl.RadioNOTEXT = "";
            this.pflSketchViewUserControl.RadioYESTEXT = "";
            this.pflSketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.SketchviewUserControlTypeCombo;
            this.pflSketchViewUserControl.ToolTipDelay = 5000;
            this.pflSketchViewUserControl.Value = "";
            this.pflSketchViewUserControl.ValueControlEnabled = true;
            this.pflSketchViewUserControl.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.pflSketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.ValueControlTypeCombo;
            this.pflSketchViewUserControl.ValueControlWidth = 90F;
            this.pflSketchViewUserControl.WTooltipText = "";
            // 
            // panelPhr
            // 
            this.panelPhr.Controls.Add(this.phrSketchViewUserControl);
            this.panelPhr.Controls.Add(this.label27);
            this.panelPhr.Controls.Add(this.panel5);
            this.panelPhr.Controls.Add(this.phrModifiedFs);
            this.panelPhr.Controls.Add(this.phrPicPencil);
            resources.ApplyResources(this.panelPhr, "panelPhr");
            this.panelPhr.Name = "panelPhr";
            // 
            // phrSketchViewUserControl
            // 
            this.phrSketchViewUserControl.ControlVisible = true;
            this.phrSketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("phrSketchViewUserControl.EnumItems")));
            this.phrSketchViewUserControl.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.phrSketchViewUserControl, "phrSketchViewUserControl");
            this.phrSketchViewUserControl.GroupName = null;
            this.phrSketchViewUserControl.HideLongLabel = true;
            this.phrSketchViewUserControl.HideModifySymbol = false;
            this.phrSketchViewUserControl.InfoToolTipText = "";
            this.phrSketchViewUserControl.IsAcceptDiscard = false;
            this.phrSketchViewUserControl.IsMandatoryField = false;
            this.phrSketchViewUserControl.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.phrSketchViewUserControl.LabelText = "PHR";
            this.phrSketchViewUserControl.LabelWidth = 35F;
            this.phrSketchViewUserControl.LinkedParameterName = "PHR";
            this.phrSketchViewUserControl.MaxValue = "";
            this.phrSketchViewUserControl.MinValue = "";
            this.phrSketchViewUserControl.Name = "phrSketchViewUserControl";
            this.phrSketchViewUserControl.RadioNOTEXT = "";
            this.phrSketchViewUserControl.RadioYESTEXT = "";
            this.phrSketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.SketchviewUserControlTypeCombo;
            this.phrSketchViewUserControl.ToolTipDelay = 5000;
            this.phrSketchViewUserControl.Value = "";
            this.phrSketchViewUserControl.ValueControlEnabled = true;
            this.phrSketchViewUserControl.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.phrSketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.ValueControlTypeEditable;
            this.phrSketchViewUserControl.ValueControlWidth = 50F;
            this.phrSketchViewUserControl.WTooltipText = "";
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, "label27");
            this.label27.ForeColor = System.Drawing.Color.Black;
            this.label27.Name = "label27";
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.White;
            this.panel5.Controls.Add(this.pictureBox4);
            this.panel5.Controls.Add(this.pictureBox3);
            this.panel5.Controls.Add(this.pictureBox2);
            this.panel5.Controls.Add(this.pictureBox1);
            this.panel5.Controls.Add(this.radioPHRRev);
            this.panel5.Controls.Add(this.radioPHRFwd);
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = global::DalvoNo.Properties.Resources.RotationReverse;
            resources.ApplyResources(this.pictureBox4, "pictureBox4");
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = global::DalvoNo.Properties.Resources.RotationForward;
            resources.ApplyResources(this.pictureBox3, "pictureBox3");
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::DalvoNo.Properties.Resources.WireControl_uvwNew;
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Image = global::DalvoNo.Properties.Resources.Wirecontrol_UVW;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // radioPHRRev
            // 
            resources.ApplyResources(this.radioPHRRev, "radioPHRRev");
            this.radioPHRRev.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.radioPHRRev.Name = "radioPHRRev";
            this.radioPHRRev.Tag = "ACB";
            this.radioPHRRev.UseVisualStyleBackColor = true;
            this.radioPHRRev.CheckedChanged += new System.EventHandler(this.OnPHRRevRadioCheckedChanged);
            // 
            // radioPHRFwd
            // 
            resources.ApplyResources(this.radioPHRFwd, "radioPHRFwd");
            this.radioPHRFwd.Checked = true;
            this.radioPHRFwd.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.radioPHRFwd.Name = "radioPHRFwd";
            this.radioPHRFwd.TabStop = true;
            this.radioPHRFwd.Tag = "ABC";
            this.radioPHRFwd.UseVisualStyleBackColor = true;
            this.radioPHRFwd.CheckedChanged += new System.EventHandler(this.OnPHRFwdRadioCheckedChanged);
            // 
            // phrModifiedFs
            // 
            resources.ApplyResources(this.phrModifiedFs, "phrModifiedFs");
            this.phrModifiedFs.Name = "phrModifiedFs";
            this.phrModifiedFs.TabStop = false;
            this.toolTip1.SetToolTip(this.phrModifiedFs, resources.GetString("phrModifiedFs.ToolTip"));
            // 
            // phrPicPencil
            // 
            resources.ApplyResources(this.phrPicPencil, "phrPicPencil");
            this.phrPicPencil.Image = global::DalvoNo.Properties.Resources.Pencil;
            this.phrPicPencil.Name = "phrPicPencil";
            this.phrPicPencil.TabStop = false;
            this.toolTip1.SetToolTip(this.phrPicPencil, resources.GetString("phrPicPencil.ToolTip"));
            // 
            // groupBoxAsyncMotor
            // 
            resources.ApplyResources(this.groupBoxAsyncMotor, "groupBoxAsyncMotor");
            this.groupBoxAsyncMotor.Controls.Add(this.label4);
            this.groupBoxAsyncMotor.Controls.Add(this.label3);
            this.groupBoxAsyncMotor.Controls.Add(this.label2);
            this.groupBoxAsyncMotor.Controls.Add(this.traSketchViewUserControl);
            this.groupBoxAsyncMotor.Controls.Add(this.idaSketchViewUserControl);
            this.groupBoxAsyncMotor.Controls.Add(this.lfaSketchViewUserControl);
            this.groupBoxAsyncMotor.Controls.Add(this.rsaSketchViewUserControl);
            this.groupBoxAsyncMotor.Controls.Add(this.bfrSketchViewUserControl);
            this.groupBoxAsyncMotor.Controls.Add(this.cosSketchViewUserControl);
            this.groupBoxAsyncMotor.Controls.Add(this.frsSketchViewUserControl);
            this.groupBoxAsyncMotor.Controls.Add(this.nspSketchViewUserControl);
            this.groupBoxAsyncMotor.Controls.Add(this.ncrSketchViewUserControl);
            this.groupBoxAsyncMotor.Controls.Add(this.unsSketchViewUserControl);
            this.groupBoxAsyncMotor.Controls.Add(this.nprSketchViewUserControl);
            this.groupBoxAsyncMotor.Controls.Add(this.panelBfr);
            this.groupBoxAsyncMotor.Controls.Add(this.panelMotorGraph);
            this.groupBoxAsyncMotor.Controls.Add(this.lblMotorFrequency);
            this.groupBoxAsyncMotor.Controls.Add(this.panelMotorPic);
            this.groupBoxAsyncMotor.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(149)))), ((int)(((byte)(48)))));
            this.groupBoxAsyncMotor.Name = "groupBoxAsyncMotor";
            this.groupBoxAsyncMotor.TabStop = false;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label2.Name = "label2";
            // 
            // traSketchViewUserControl
            // 
            this.traSketchViewUserControl.ControlVisible = true;
            this.traSketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("traSketchViewUserControl.EnumItems")));
            this.traSketchViewUserControl.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.traSketchViewUserControl, "traSketchViewUserControl");
            this.traSketchViewUserControl.GroupName = null;
            this.traSketchViewUserControl.HideLongLabel = true;
            this.traSketchViewUserControl.HideModifySymbol = false;
            this.traSketchViewUserControl.InfoToolTipText = "";
            this.traSketchViewUserControl.IsAcceptDiscard = false;
            this.traSketchViewUserControl.IsMandatoryField = false;
            this.traSketchViewUserControl.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.traSketchViewUserControl.LabelText = "TRA  Rotor time constant :";
            this.traSketchViewUserControl.LabelWidth = 270F;
            this.traSketchViewUserControl.LinkedParameterName = "TRA";
            this.traSketchViewUserControl.MaxValue = null;
            this.traSketchViewUserControl.MinValue = null;
            this.traSketchViewUserControl.Name = "traSketchViewUserControl";
            this.traSketchViewUserControl.RadioNOTEXT = "";
            this.traSketchViewUserControl.RadioYESTEXT = "";
            this.traSketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.SketchviewUserControlTypeCombo;
            this.traSketchViewUserControl.ToolTipDelay = 5000;
            this.traSketchViewUserControl.Value = "";
            this.traSketchViewUserControl.ValueControlEnabled = true;
            this.traSketchViewUserControl.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.traSketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.ValueControlTypeCombo;
            this.traSketchViewUserControl.ValueControlWidth = 100F;
            this.traSketchViewUserControl.WTooltipText = "";
            // 
            // idaSketchViewUserControl
            // 
            this.idaSketchViewUserControl.ControlVisible = true;
            this.idaSketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("idaSketchViewUserControl.EnumItems")));
            this.idaSketchViewUserControl.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.idaSketchViewUserControl, "idaSketchViewUserControl");
            this.idaSketchViewUserControl.GroupName = null;
            this.idaSketchViewUserControl.HideLongLabel = true;
            this.idaSketchViewUserControl.HideModifySymbol = false;
            this.idaSketchViewUserControl.InfoToolTipText = "";
            this.idaSketchViewUserControl.IsAcceptDiscard = false;
            this.idaSketchViewUserControl.IsMandatoryField = false;
            this.idaSketchViewUserControl.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.idaSketchViewUserControl.LabelText = "IDA  Magnetizing current :";
            this.idaSketchViewUserControl.LabelWidth = 270F;
            this.idaSketchViewUserControl.LinkedParameterName = "IDA";
            this.idaSketchViewUserControl.MaxValue = null;
            this.idaSketchViewUserControl.MinValue = null;
            this.idaSketchViewUserControl.Name = "idaSketchViewUserControl";
            this.idaSketchViewUserControl.RadioNOTEXT = "";
            this.idaSketchViewUserControl.RadioYESTEXT = "";
            this.idaSketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.SketchviewUserControlTypeCombo;
            this.idaSketchViewUserControl.ToolTipDelay = 5000;
            this.idaSketchViewUserControl.Value = "";
            this.idaSketchViewUserControl.ValueControlEnabled = true;
            this.idaSketchViewUserControl.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.idaSketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.ValueControlTypeCombo;
            this.idaSketchViewUserControl.ValueControlWidth = 100F;
            this.idaSketchViewUserControl.WTooltipText = "";
            // 
            // lfaSketchViewUserControl
            // 
            this.lfaSketchViewUserControl.ControlVisible = true;
            this.lfaSketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("lfaSketchViewUserControl.EnumItems")));
            this.lfaSketchViewUserControl.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.lfaSketchViewUserControl, "lfaSketchViewUserControl");
            this.lfaSketchViewUserControl.GroupName = null;
            this.lfaSketchViewUserControl.HideLongLabel = true;
            this.lfaSketchViewUserControl.HideModifySymbol = false;
            this.lfaSketchViewUserControl.InfoToolTipText = "";
            this.lfaSketchViewUserControl.IsAcceptDiscard = false;
            this.lfaSketchViewUserControl.IsMandatoryField = false;
            this.lfaSketchViewUserControl.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.lfaSketchViewUserControl.LabelText = "LFA  AsyncMotor Stator inductance :";
            this.lfaSketchViewUserControl.LabelWidth = 270F;
            this.lfaSketchViewUserControl.LinkedParameterName = "LFA";
            this.lfaSketchViewUserControl.MaxValue = null;
            this.lfaSketchViewUserControl.MinValue = null;
            this.lfaSketchViewUserControl.Name = "lfaSketchViewUserControl";
            this.lfaSketchViewUserControl.RadioNOTEXT = "";
            this.lfaSketchViewUserControl.RadioYESTEXT = "";
            this.lfaSketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.SketchviewUserControlTypeCombo;
            this.lfaSketchViewUserControl.ToolTipDelay = 5000;
            this.lfaSketchViewUserControl.Value = "";
            this.lfaSketchViewUserControl.ValueControlEnabled = true;
            this.lfaSketchViewUserControl.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.lfaSketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.ValueControlTypeCombo;
            this.lfaSketchViewUserControl.ValueControlWidth = 100F;
            this.lfaSketchViewUserControl.WTooltipText = "";
            // 
            // rsaSketchViewUserControl
            // 
            this.rsaSketchViewUserControl.ControlVisible = true;
            this.rsaSketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("rsaSketchViewUserControl.EnumItems")));
            this.rsaSketchViewUserControl.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.rsaSketchViewUserControl, "rsaSketchViewUserControl");
            this.rsaSketchViewUserControl.GroupName = null;
            this.rsaSketchViewUserControl.HideLongLabel = true;
            this.rsaSketchViewUserControl.HideModifySymbol = false;
            this.rsaSketchViewUserControl.InfoToolTipText = "";
            this.rsaSketchViewUserControl.IsAcceptDiscard = false;
            this.rsaSketchViewUserControl.IsMandatoryField = false;
            this.rsaSketchViewUserControl.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.rsaSketchViewUserControl.LabelText = "RSA  AsyncMotor Stator resistance :";
            this.rsaSketchViewUserControl.LabelWidth = 270F;
            this.rsaSketchViewUserControl.LinkedParameterName = "RSA";
            this.rsaSketchViewUserControl.MaxValue = null;
            this.rsaSketchViewUserControl.MinValue = null;
            this.rsaSketchViewUserControl.Name = "rsaSketchViewUserControl";
            this.rsaSketchViewUserControl.RadioNOTEXT = "";
            this.rsaSketchViewUserControl.RadioYESTEXT = "";
            this.rsaSketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.SketchviewUserControlTypeCombo;
            this.rsaSketchViewUserControl.ToolTipDelay = 5000;
            this.rsaSketchViewUserControl.Value = "";
            this.rsaSketchViewUserControl.ValueControlEnabled = true;
            this.rsaSketchViewUserControl.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.rsaSketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.ValueControlTypeCombo;
            this.rsaSketchViewUserControl.ValueControlWidth = 100F;
            this.rsaSketchViewUserControl.WTooltipText = "";
            // 
            // bfrSketchViewUserControl
            // 
            this.bfrSketchViewUserControl.ControlVisible = true;
            this.bfrSketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("bfrSketchViewUserControl.EnumItems")));
            this.bfrSketchViewUserControl.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.bfrSketchViewUserControl, "bfrSketchViewUserControl");
            this.bfrSketchViewUserControl.GroupName = null;
            this.bfrSketchViewUserControl.HideLongLabel = true;
            this.bfrSketchViewUserControl.HideModifySymbol = false;
            this.bfrSketchViewUserControl.InfoToolTipText = "";
            this.bfrSketchViewUserControl.IsAcceptDiscard = false;
            this.bfrSketchViewUserControl.IsMandatoryField = false;
            this.bfrSketchViewUserControl.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.bfrSketchViewUserControl.LabelText = "BFR";
            this.bfrSketchViewUserControl.LabelWidth = 35F;
            this.bfrSketchViewUserControl.LinkedParameterName = "BFR";
            this.bfrSketchViewUserControl.MaxValue = "";
            this.bfrSketchViewUserControl.MinValue = "";
            this.bfrSketchViewUserControl.Name = "bfrSketchViewUserControl";
            this.bfrSketchViewUserControl.RadioNOTEXT = "";
            this.bfrSketchViewUserControl.RadioYESTEXT = "";
            this.bfrSketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.SketchviewUserControlTypeCombo;
            this.bfrSketchViewUserControl.ToolTipDelay = 5000;
            this.bfrSketchViewUserControl.Value = "";
            this.bfrSketchViewUserControl.ValueControlEnabled = true;
            this.bfrSketchViewUserControl.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.bfrSketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.ValueControlTypeEditable;
            this.bfrSketchViewUserControl.ValueControlWidth = 50F;
            this.bfrSketchViewUserControl.WTooltipText = "";
            // 
            // cosSketchViewUserControl
            // 
            this.cosSketchViewUserControl.ControlVisible = true;
            this.cosSketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("cosSketchViewUserControl.EnumItems")));
            this.cosSketchViewUserControl.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.cosSketchViewUserControl, "cosSketchViewUserControl");
            this.cosSketchViewUserControl.GroupName = null;
            this.cosSketchViewUserControl.HideLongLabel = true;
            this.cosSketchViewUserControl.HideModifySymbol = false;
            this.cosSketchViewUserControl.InfoToolTipText = "";
            this.cosSketchViewUserControl.IsAcceptDiscard = false;
            this.cosSketchViewUserControl.IsMandatoryField = false;
            this.cosSketchViewUserControl.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.cosSketchViewUserControl.LabelText = "COS  Motor 1 cosinus phi :";
            this.cosSketchViewUserControl.LabelWidth = 270F;
            this.cosSketchViewUserControl.LinkedParameterName = "COS";
            this.cosSketchViewUserControl.MaxValue = null;
            this.cosSketchViewUserControl.MinValue = null;
            this.cosSketchViewUserControl.Name = "cosSketchViewUserControl";
            this.cosSketchViewUserControl.RadioNOTEXT = "";
            this.cosSketchViewUserControl.RadioYESTEXT = "";
            this.cosSketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.SketchviewUserControlTypeCombo;
            this.cosSketchViewUserControl.ToolTipDelay = 5000;
            this.cosSketchViewUserControl.Value = "";
            this.cosSketchViewUserControl.ValueControlEnabled = true;
            this.cosSketchViewUserControl.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.cosSketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.ValueControlTypeCombo;
            this.cosSketchViewUserControl.ValueControlWidth = 100F;
            this.cosSketchViewUserControl.WTooltipText = "";
            // 
            // frsSketchViewUserControl
            // 
            this.frsSketchViewUserControl.ControlVisible = true;
            this.frsSketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("frsSketchViewUserControl.EnumItems")));
            this.frsSketchViewUserControl.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.frsSketchViewUserControl, "frsSketchViewUserControl");
            this.frsSketchViewUserControl.GroupName = null;
            this.frsSketchViewUserControl.HideLongLabel = true;
            this.frsSketchViewUserControl.HideModifySymbol = false;
            this.frsSketchViewUserControl.InfoToolTipText = "";
            this.frsSketchViewUserControl.IsAcceptDiscard = false;
            this.frsSketchViewUserControl.IsMandatoryField = false;
            this.frsSketchViewUserControl.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.frsSketchViewUserControl.LabelText = "FRS  Nominal motor frequency : ";
            this.frsSketchViewUserControl.LabelWidth = 270F;
            this.frsSketchViewUserControl.LinkedParameterName = "FRS";
            this.frsSketchViewUserControl.MaxValue = null;
            this.frsSketchViewUserControl.MinValue = null;
            this.frsSketchViewUserControl.Name = "frsSketchViewUserControl";
            this.frsSketchViewUserControl.RadioNOTEXT = "";
            this.frsSketchViewUserControl.RadioYESTEXT = "";
            this.frsSketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.SketchviewUserControlTypeCombo;
            this.frsSketchViewUserControl.ToolTipDelay = 5000;
            this.frsSketchViewUserControl.Value = "";
            this.frsSketchViewUserControl.ValueControlEnabled = true;
            this.frsSketchViewUserControl.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.frsSketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.ValueControlTypeCombo;
            this.frsSketchViewUserControl.ValueControlWidth = 100F;
            this.frsSketchViewUserControl.WTooltipText = "";
            // 
            // nspSketchViewUserControl
            // 
            this.nspSketchViewUserControl.ControlVisible = true;
            this.nspSketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("nspSketchViewUserControl.EnumItems")));
            this.nspSketchViewUserControl.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.nspSketchViewUserControl, "nspSketchViewUserControl");
            this.nspSketchViewUserControl.GroupName = null;
            this.nspSketchViewUserControl.HideLongLabel = true;
            this.nspSketchViewUserControl.HideModifySymbol = false;
            this.nspSketchViewUserControl.InfoToolTipText = "";
            this.nspSketchViewUserControl.IsAcceptDiscard = false;
            this.nspSketchViewUserControl.IsMandatoryField = false;
            this.nspSketchViewUserControl.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.nspSketchViewUserControl.LabelText = "NSP  Nominal motor speed : ";
            this.nspSketchViewUserControl.LabelWidth = 270F;
            this.nspSketchViewUserControl.LinkedParameterName = "NSP";
            this.nspSketchViewUserControl.MaxValue = null;
            this.nspSketchViewUserControl.MinValue = null;
            this.nspSketchViewUserControl.Name = "nspSketchViewUserControl";
            this.nspSketchViewUserControl.RadioNOTEXT = "";
            this.nspSketchViewUserControl.RadioYESTEXT = "";
            this.nspSketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.SketchviewUserControlTypeCombo;
            this.nspSketchViewUserControl.ToolTipDelay = 5000;
            this.nspSketchViewUserControl.Value = "";
            this.nspSketchViewUserControl.ValueControlEnabled = true;
            this.nspSketchViewUserControl.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.nspSketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.ValueControlTypeCombo;
            this.nspSketchViewUserControl.ValueControlWidth = 100F;
            this.nspSketchViewUserControl.WTooltipText = "";
            // 
            // ncrSketchViewUserControl
            // 
            this.ncrSketchViewUserControl.ControlVisible = true;
            this.ncrSketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("ncrSketchViewUserControl.EnumItems")));
            this.ncrSketchViewUserControl.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.ncrSketchViewUserControl, "ncrSketchViewUserControl");
            this.ncrSketchViewUserControl.GroupName = null;
            this.ncrSketchViewUserControl.HideLongLabel = true;
            this.ncrSketchViewUserControl.HideModifySymbol = false;
            this.ncrSketchViewUserControl.InfoToolTipText = "";
            this.ncrSketchViewUserControl.IsAcceptDiscard = false;
            this.ncrSketchViewUserControl.IsMandatoryField = false;
            this.ncrSketchViewUserControl.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.ncrSketchViewUserControl.LabelText = "NCR  Nominal motor current : ";
            this.ncrSketchViewUserControl.LabelWidth = 270F;
            this.ncrSketchViewUserControl.LinkedParameterName = "NCR";
            this.ncrSketchViewUserControl.MaxValue = null;
            this.ncrSketchViewUserControl.MinValue = null;
            this.ncrSketchViewUserControl.Name = "ncrSketchViewUserControl";
            this.ncrSketchViewUserControl.RadioNOTEXT = "";
            this.ncrSketchViewUserControl.RadioYESTEXT = "";
            this.ncrSketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.SketchviewUserControlTypeCombo;
            this.ncrSketchViewUserControl.ToolTipDelay = 5000;
            this.ncrSketchViewUserControl.Value = "";
            this.ncrSketchViewUserControl.ValueControlEnabled = true;
            this.ncrSketchViewUserControl.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.ncrSketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.ValueControlTypeCombo;
            this.ncrSketchViewUserControl.ValueControlWidth = 100F;
            this.ncrSketchViewUserControl.WTooltipText = "";
            // 
            // unsSketchViewUserControl
            // 
            this.unsSketchViewUserControl.ControlVisible = true;
            this.unsSketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("unsSketchViewUserControl.EnumItems")));
            this.unsSketchViewUserControl.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.unsSketchViewUserControl, "unsSketchViewUserControl");
            this.unsSketchViewUserControl.GroupName = null;
            this.unsSketchViewUserControl.HideLongLabel = true;
            this.unsSketchViewUserControl.HideModifySymbol = false;
            this.unsSketchViewUserControl.InfoToolTipText = "";
            this.unsSketchViewUserControl.IsAcceptDiscard = false;
            this.unsSketchViewUserControl.IsMandatoryField = false;
            this.unsSketchViewUserControl.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.unsSketchViewUserControl.LabelText = "UNS  Nominal motor voltage : ";
            this.unsSketchViewUserControl.LabelWidth = 270F;
            this.unsSketchViewUserControl.LinkedParameterName = "UNS";
            this.unsSketchViewUserControl.MaxValue = null;
            this.unsSketchViewUserControl.MinValue = null;
            this.unsSketchViewUserControl.Name = "unsSketchViewUserControl";
            this.unsSketchViewUserControl.RadioNOTEXT = "";
            this.unsSketchViewUserControl.RadioYESTEXT = "";
            this.unsSketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.SketchviewUserControlTypeCombo;
            this.unsSketchViewUserControl.ToolTipDelay = 5000;
            this.unsSketchViewUserControl.Value = "";
            this.unsSketchViewUserControl.ValueControlEnabled = true;
            this.unsSketchViewUserControl.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.unsSketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.ValueControlTypeCombo;
            this.unsSketchViewUserControl.ValueControlWidth = 100F;
            this.unsSketchViewUserControl.WTooltipText = "";
            // 
            // nprSketchViewUserControl
            // 
            this.nprSketchViewUserControl.ControlVisible = true;
            this.nprSketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("nprSketchViewUserControl.EnumItems")));
            this.nprSketchViewUserControl.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.nprSketchViewUserControl, "nprSketchViewUserControl");
            this.nprSketchViewUserControl.GroupName = null;
            this.nprSketchViewUserControl.HideLongLabel = true;
            this.nprSketchViewUserControl.HideModifySymbol = false;
            this.nprSketchViewUserControl.InfoToolTipText = "";
            this.nprSketchViewUserControl.IsAcceptDiscard = false;
            this.nprSketchViewUserControl.IsMandatoryField = false;
            this.nprSketchViewUserControl.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.nprSketchViewUserControl.LabelText = "NPR  Nominal motor power : ";
            this.nprSketchViewUserControl.LabelWidth = 270F;
            this.nprSketchViewUserControl.LinkedParameterName = "NPR";
            this.nprSketchViewUserControl.MaxValue = null;
            this.nprSketchViewUserControl.MinValue = null;
            this.nprSketchViewUserControl.Name = "nprSketchViewUserControl";
            this.nprSketchViewUserControl.RadioNOTEXT = "";
            this.nprSketchViewUserControl.RadioYESTEXT = "";
            this.nprSketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.SketchviewUserControlTypeCombo;
            this.nprSketchViewUserControl.ToolTipDelay = 5000;
            this.nprSketchViewUserControl.Value = "";
            this.nprSketchViewUserControl.ValueControlEnabled = true;
            this.nprSketchViewUserControl.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.nprSketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.ValueControlTypeCombo;
            this.nprSketchViewUserControl.ValueControlWidth = 100F;
            this.nprSketchViewUserControl.WTooltipText = "";
            // 
            // panelBfr
            // 
            this.panelBfr.BackColor = System.Drawing.Color.White;
            this.panelBfr.Controls.Add(this.bfrModifiedFs);
            this.panelBfr.Controls.Add(this.bfrPicPencil);
            this.panelBfr.Controls.Add(this.radio60Hz);
            this.panelBfr.Controls.Add(this.radio50Hz);
            this.panelBfr.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.panelBfr, "panelBfr");
            this.panelBfr.Name = "panelBfr";
            // 
            // bfrModifiedFs
            // 
            resources.ApplyResources(this.bfrModifiedFs, "bfrModifiedFs");
            this.bfrModifiedFs.Name = "bfrModifiedFs";
            this.bfrModifiedFs.TabStop = false;
            this.toolTip1.SetToolTip(this.bfrModifiedFs, resources.GetString("bfrModifiedFs.ToolTip"));
            // 
            // bfrPicPencil
            // 
            resources.ApplyResources(this.bfrPicPencil, "bfrPicPencil");
            this.bfrPicPencil.Image = global::DalvoNo.Properties.Resources.Pencil;
            this.bfrPicPencil.Name = "bfrPicPencil";
            this.bfrPicPencil.TabStop = false;
            this.toolTip1.SetToolTip(this.bfrPicPencil, resources.GetString("bfrPicPencil.ToolTip"));
            // 
            // radio60Hz
            // 
            resources.ApplyResources(this.radio60Hz, "radio60Hz");
            this.radio60Hz.Name = "radio60Hz";
            this.radio60Hz.Tag = "60Hz";
            this.radio60Hz.UseVisualStyleBackColor = true;
            this.radio60Hz.CheckedChanged += new System.EventHandler(this.OnBFR60HzRadioCheckedChanged);
            // 
            // radio50Hz
            // 
            resources.ApplyResources(this.radio50Hz, "radio50Hz");
            this.radio50Hz.Checked = true;
            this.radio50Hz.Name = "radio50Hz";
            this.radio50Hz.TabStop = true;
            this.radio50Hz.Tag = "50Hz";
            this.radio50Hz.UseVisualStyleBackColor = true;
            this.radio50Hz.CheckedChanged += new System.EventHandler(this.OnBFR50HzRadioCheckedChanged);
            // 
            // panelMotorGraph
            // 
            this.panelMotorGraph.BackgroundImage = global::DalvoNo.Properties.Resources.MotorSpeed;
            resources.ApplyResources(this.panelMotorGraph, "panelMotorGraph");
            this.panelMotorGraph.Name = "panelMotorGraph";
            // 
            // lblMotorFrequency
            // 
            resources.ApplyResources(this.lblMotorFrequency, "lblMotorFrequency");
            this.lblMotorFrequency.BackColor = System.Drawing.Color.White;
            this.lblMotorFrequency.ForeColor = System.Drawing.Color.Black;
            this.lblMotorFrequency.Name = "lblMotorFrequency";
            // 
            // panelMotorPic
            // 
            this.panelMotorPic.BackgroundImage = global::DalvoNo.Properties.Resources.Motor;
            resources.ApplyResources(this.panelMotorPic, "panelMotorPic");
            this.panelMotorPic.Name = "panelMotorPic";
            // 
            // groupBoxTuning
            // 
            this.groupBoxTuning.Controls.Add(this.autModifiedFs);
            this.groupBoxTuning.Controls.Add(this.autPicPencil);
            this.groupBoxTuning.Controls.Add(this.stunSketchViewUserControl);
            this.groupBoxTuning.Controls.Add(this.tulSketchViewUserControl);
            this.groupBoxTuning.Controls.Add(this.tnlSketchViewUserControl);
            this.groupBoxTuning.Controls.Add(this.autSketchViewUserControl);
            this.groupBoxTuning.Controls.Add(this.panelAut);
            this.groupBoxTuning.Controls.Add(this.label25);
            resources.ApplyResources(this.groupBoxTuning, "groupBoxTuning");
            this.groupBoxTuning.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(149)))), ((int)(((byte)(48)))));
            this.groupBoxTuning.Name = "groupBoxTuning";
            this.groupBoxTuning.TabStop = false;
            // 
            // autModifiedFs
            // 
            resources.ApplyResources(this.autModifiedFs, "autModifiedFs");
            this.autModifiedFs.Image = global::DalvoNo.Properties.Resources.wrench;
            this.autModifiedFs.Name = "autModifiedFs";
            this.autModifiedFs.TabStop = false;
            this.toolTip1.SetToolTip(this.autModifiedFs, resources.GetString("autModifiedFs.ToolTip"));
            // 
            // autPicPencil
            // 
            resources.ApplyResources(this.autPicPencil, "autPicPencil");
            this.autPicPencil.Image = global::DalvoNo.Properties.Resources.Pencil;
            this.autPicPencil.Name = "autPicPencil";
            this.autPicPencil.TabStop = false;
            this.toolTip1.SetToolTip(this.autPicPencil, resources.GetString("autPicPencil.ToolTip"));
            // 
            // stunSketchViewUserControl
            // 
            this.stunSketchViewUserControl.ControlVisible = true;
            this.stunSketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("stunSketchViewUserControl.EnumItems")));
            this.stunSketchViewUserControl.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.stunSketchViewUserControl, "stunSketchViewUserControl");
            this.stunSketchViewUserControl.GroupName = null;
            this.stunSketchViewUserControl.HideLongLabel = true;
            this.stunSketchViewUserControl.HideModifySymbol = false;
            this.stunSketchViewUserControl.InfoToolTipText = "";
            this.stunSketchViewUserControl.IsAcceptDiscard = false;
            this.stunSketchViewUserControl.IsMandatoryField = false;
            this.stunSketchViewUserControl.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.stunSketchViewUserControl.LabelText = "STUN  Tune selection :";
            this.stunSketchViewUserControl.LabelWidth = 270F;
            this.stunSketchViewUserControl.LinkedParameterName = "STUN";
            this.stunSketchViewUserControl.MaxValue = "";
            this.stunSketchViewUserControl.MinValue = "";
            this.stunSketchViewUserControl.Name = "stunSketchViewUserControl";
            this.stunSketchViewUserControl.RadioNOTEXT = "";
            this.stunSketchViewUserControl.RadioYESTEXT = "";
            this.stunSketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.SketchviewUserControlTypeCombo;
            this.stunSketchViewUserControl.ToolTipDelay = 5000;
            this.stunSketchViewUserControl.Value = "";
            this.stunSketchViewUserControl.ValueControlEnabled = true;
            this.stunSketchViewUserControl.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.stunSketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.ValueControlTypeEditable;
            this.stunSketchViewUserControl.ValueControlWidth = 200F;
            this.stunSketchViewUserControl.WTooltipText = "";
            // 
            // tulSketchViewUserControl
            // 
            this.tulSketchViewUserControl.ControlVisible = true;
            this.tulSketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("tulSketchViewUserControl.EnumItems")));
            this.tulSketchViewUserControl.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.tulSketchViewUserControl, "tulSketchViewUserControl");
            this.tulSketchViewUserControl.GroupName = null;
            this.tulSketchViewUserControl.HideLongLabel = true;
            this.tulSketchViewUserControl.HideModifySymbol = false;
            this.tulSketchViewUserControl.InfoToolTipText = "";
            this.tulSketchViewUserControl.IsAcceptDiscard = false;
            this.tulSketchViewUserControl.IsMandatoryField = false;
            this.tulSketchViewUserControl.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.tulSketchViewUserControl.LabelText = "TUL  Auto-tuning input assignment :";
            this.tulSketchViewUserControl.LabelWidth = 270F;
            this.tulSketchViewUserControl.LinkedParameterName = "TUL";
            this.tulSketchViewUserControl.MaxValue = "";
            this.tulSketchViewUserControl.MinValue = "";
            this.tulSketchViewUserControl.Name = "tulSketchViewUserControl";
            this.tulSketchViewUserControl.RadioNOTEXT = "";
            this.tulSketchViewUserControl.RadioYESTEXT = "";
            this.tulSketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.SketchviewUserControlTypeCombo;
            this.tulSketchViewUserControl.ToolTipDelay = 5000;
            this.tulSketchViewUserControl.Value = "";
            this.tulSketchViewUserControl.ValueControlEnabled = true;
            this.tulSketchViewUserControl.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.tulSketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.ValueControlTypeEditable;
            this.tulSketchViewUserControl.ValueControlWidth = 200F;
            this.tulSketchViewUserControl.WTooltipText = "";
            // 
            // tnlSketchViewUserControl
            // 
            this.tnlSketchViewUserControl.ControlVisible = true;
            this.tnlSketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("tnlSketchViewUserControl.EnumItems")));
            this.tnlSketchViewUserControl.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.tnlSketchViewUserControl, "tnlSketchViewUserControl");
            this.tnlSketchViewUserControl.GroupName = null;
            this.tnlSketchViewUserControl.HideLongLabel = true;
            this.tnlSketchViewUserControl.HideModifySymbol = false;
            this.tnlSketchViewUserControl.InfoToolTipText = "";
            this.tnlSketchViewUserControl.IsAcceptDiscard = false;
            this.tnlSketchViewUserControl.IsMandatoryField = false;
            this.tnlSketchViewUserControl.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.tnlSketchViewUserControl.LabelText = "TNL Response to Autotuning error :";
            this.tnlSketchViewUserControl.LabelWidth = 270F;
            this.tnlSketchViewUserControl.LinkedParameterName = "TNL";
            this.tnlSketchViewUserControl.MaxValue = "";
            this.tnlSketchViewUserControl.MinValue = "";
            this.tnlSketchViewUserControl.Name = "tnlSketchViewUserControl";
            this.tnlSketchViewUserControl.RadioNOTEXT = "";
            this.tnlSketchViewUserControl.RadioYESTEXT = "";
            this.tnlSketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.SketchviewUserControlTypeCombo;
            this.tnlSketchViewUserControl.ToolTipDelay = 5000;
            this.tnlSketchViewUserControl.Value = "";
            this.tnlSketchViewUserControl.ValueControlEnabled = true;
            this.tnlSketchViewUserControl.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.tnlSketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.ValueControlTypeEditable;
            this.tnlSketchViewUserControl.ValueControlWidth = 200F;
            this.tnlSketchViewUserControl.WTooltipText = "";
            // 
            // autSketchViewUserControl
            // 
            this.autSketchViewUserControl.ControlVisible = true;
            this.autSketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("autSketchViewUserControl.EnumItems")));
            this.autSketchViewUserControl.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.autSketchViewUserControl, "autSketchViewUserControl");
            this.autSketchViewUserControl.GroupName = null;
            this.autSketchViewUserControl.HideLongLabel = true;
            this.autSketchViewUserControl.HideModifySymbol = false;
            this.autSketchViewUserControl.InfoToolTipText = "";
            this.autSketchViewUserControl.IsAcceptDiscard = false;
            this.autSketchViewUserControl.IsMandatoryField = false;
            this.autSketchViewUserControl.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.autSketchViewUserControl.LabelText = "AUT";
            this.autSketchViewUserControl.LabelWidth = 35F;
            this.autSketchViewUserControl.LinkedParameterName = "AUT";
            this.autSketchViewUserControl.MaxValue = "";
            this.autSketchViewUserControl.MinValue = "";
            this.autSketchViewUserControl.Name = "autSketchViewUserControl";
            this.autSketchViewUserControl.RadioNOTEXT = "";
            this.autSketchViewUserControl.RadioYESTEXT = "";
            this.autSketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.SketchviewUserControlTypeCombo;
            this.autSketchViewUserControl.ToolTipDelay = 5000;
            this.autSketchViewUserControl.Value = "";
            this.autSketchViewUserControl.ValueControlEnabled = true;
            this.autSketchViewUserControl.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.autSketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.ValueControlTypeEditable;
            this.autSketchViewUserControl.ValueControlWidth = 50F;
            this.autSketchViewUserControl.WTooltipText = "";
            // 
            // panelAut
            // 
            this.panelAut.BackColor = System.Drawing.Color.White;
            this.panelAut.Controls.Add(this.rdobtnAutYes);
            this.panelAut.Controls.Add(this.rdobtnAutNo);
            this.panelAut.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.panelAut, "panelAut");
            this.panelAut.Name = "panelAut";
            // 
            // rdobtnAutYes
            // 
            resources.ApplyResources(this.rdobtnAutYes, "rdobtnAutYes");
            this.rdobtnAutYes.Name = "rdobtnAutYes";
            this.rdobtnAutYes.Tag = "YES";
            this.rdobtnAutYes.UseVisualStyleBackColor = true;
            this.rdobtnAutYes.CheckedChanged += new System.EventHandler(this.OnRdoBtnAutYesRadioCheckedChanged);
            // 
            // rdobtnAutNo
            // 
            resources.ApplyResources(this.rdobtnAutNo, "rdobtnAutNo");
            this.rdobtnAutNo.BackColor = System.Drawing.Color.White;
            this.rdobtnAutNo.Checked = true;
            this.rdobtnAutNo.Name = "rdobtnAutNo";
            this.rdobtnAutNo.TabStop = true;
            this.rdobtnAutNo.Tag = "NO";
            this.rdobtnAutNo.UseVisualStyleBackColor = false;
            this.rdobtnAutNo.CheckedChanged += new System.EventHandler(this.OnRdoBtnAutNoRadioCheckedChanged);
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.BackColor = System.Drawing.Color.White;
            this.label25.ForeColor = System.Drawing.Color.Black;
            this.label25.Name = "label25";
            // 
            // groupBoxSyncMotor
            // 
            this.groupBoxSyncMotor.Controls.Add(this.mcrSketchViewUserControl);
            this.groupBoxSyncMotor.Controls.Add(this.astSketchViewUserControl);
            this.groupBoxSyncMotor.Controls.Add(this.frssSketchViewUserControl);
            this.groupBoxSyncMotor.Controls.Add(this.tqsSketchViewUserControl);
            this.groupBoxSyncMotor.Controls.Add(this.rsasSketchViewUserControl);
            this.groupBoxSyncMotor.Controls.Add(this.lqsSketchViewUserControl);
            this.groupBoxSyncMotor.Controls.Add(this.ldsSketchViewUserControl);
            this.groupBoxSyncMotor.Controls.Add(this.phsSketchViewUserControl);
            this.groupBoxSyncMotor.Controls.Add(this.ppnsSketchViewUserControl);
            this.groupBoxSyncMotor.Controls.Add(this.nspsSketchViewUserControl);
            this.groupBoxSyncMotor.Controls.Add(this.ncrsSketchViewUserControl);
            resources.ApplyResources(this.groupBoxSyncMotor, "groupBoxSyncMotor");
            this.groupBoxSyncMotor.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(149)))), ((int)(((byte)(48)))));
            this.groupBoxSyncMotor.Name = "groupBoxSyncMotor";
            this.groupBoxSyncMotor.TabStop = false;
            // 
            // mcrSketchViewUserControl
            // 
            this.mcrSketchViewUserControl.ControlVisible = true;
            this.mcrSketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("mcrSketchViewUserControl.EnumItems")));
            this.mcrSketchViewUserControl.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.mcrSketchViewUserControl, "mcrSketchViewUserControl");
            this.mcrSketchViewUserControl.GroupName = null;
            this.mcrSketchViewUserControl.HideLongLabel = true;
            this.mcrSketchViewUserControl.HideModifySymbol = false;
            this.mcrSketchViewUserControl.InfoToolTipText = "";
            this.mcrSketchViewUserControl.IsAcceptDiscard = false;
            this.mcrSketchViewUserControl.IsMandatoryField = false;
            this.mcrSketchViewUserControl.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.mcrSketchViewUserControl.LabelText = "MCR  Max current of PSI alignment :";
            this.mcrSketchViewUserControl.LabelWidth = 270F;
            this.mcrSketchViewUserControl.LinkedParameterName = "MCR";
            this.mcrSketchViewUserControl.MaxValue = "";
            this.mcrSketchViewUserControl.MinValue = "";
            this.mcrSketchViewUserControl.Name = "mcrSketchViewUserControl";
            this.mcrSketchViewUserControl.RadioNOTEXT = "";
            this.mcrSketchViewUserControl.RadioYESTEXT = "";
            this.mcrSketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.SketchviewUserControlTypeCombo;
            this.mcrSketchViewUserControl.ToolTipDelay = 5000;
            this.mcrSketchViewUserControl.Value = "";
            this.mcrSketchViewUserControl.ValueControlEnabled = true;
            this.mcrSketchViewUserControl.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.mcrSketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.ValueControlTypeEditable;
            this.mcrSketchViewUserControl.ValueControlWidth = 100F;
            this.mcrSketchViewUserControl.WTooltipText = "";
            // 
            // astSketchViewUserControl
            // 
            this.astSketchViewUserControl.ControlVisible = true;
            this.astSketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("astSketchViewUserControl.EnumItems")));
            this.astSketchViewUserControl.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.astSketchViewUserControl, "astSketchViewUserControl");
            this.astSketchViewUserControl.GroupName = null;
            this.astSketchViewUserControl.HideLongLabel = true;
            this.astSketchViewUserControl.HideModifySymbol = false;
            this.astSketchViewUserControl.InfoToolTipText = "";
            this.astSketchViewUserControl.IsAcceptDiscard = false;
            this.astSketchViewUserControl.IsMandatoryField = false;
            this.astSketchViewUserControl.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.astSketchViewUserControl.LabelText = "AST  Auto angle setting type :";
            this.astSketchViewUserControl.LabelWidth = 270F;
            this.astSketchViewUserControl.LinkedParameterName = "AST";
            this.astSketchViewUserControl.MaxValue = "";
            this.astSketchViewUserControl.MinValue = "";
            this.astSketchViewUserControl.Name = "astSketchViewUserControl";
            this.astSketchViewUserControl.RadioNOTEXT = "";
            this.astSketchViewUserControl.RadioYESTEXT = "";
            this.astSketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.SketchviewUserControlTypeCombo;
            this.astSketchViewUserControl.ToolTipDelay = 5000;
            this.astSketchViewUserControl.Value = "";
            this.astSketchViewUserControl.ValueControlEnabled = true;
            this.astSketchViewUserControl.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.astSketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.ValueControlTypeEditable;
            this.astSketchViewUserControl.ValueControlWidth = 280F;
            this.astSketchViewUserControl.WTooltipText = "";
            // 
            // frssSketchViewUserControl
            // 
            this.frssSketchViewUserControl.ControlVisible = true;
            this.frssSketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("frssSketchViewUserControl.EnumItems")));
            this.frssSketchViewUserControl.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.frssSketchViewUserControl, "frssSketchViewUserControl");
            this.frssSketchViewUserControl.GroupName = null;
            this.frssSketchViewUserControl.HideLongLabel = true;
            this.frssSketchViewUserControl.HideModifySymbol = false;
            this.frssSketchViewUserControl.InfoToolTipText = "";
            this.frssSketchViewUserControl.IsAcceptDiscard = false;
            this.frssSketchViewUserControl.IsMandatoryField = false;
            this.frssSketchViewUserControl.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.frssSketchViewUserControl.LabelText = "FRSS Sync motor nominal freq :";
            this.frssSketchViewUserControl.LabelWidth = 270F;
            this.frssSketchViewUserControl.LinkedParameterName = "FRSS";
            this.frssSketchViewUserControl.MaxValue = null;
            this.frssSketchViewUserControl.MinValue = null;
            this.frssSketchViewUserControl.Name = "frssSketchViewUserControl";
            this.frssSketchViewUserControl.RadioNOTEXT = "";
            this.frssSketchViewUserControl.RadioYESTEXT = "";
            this.frssSketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.SketchviewUserControlTypeCombo;
            this.frssSketchViewUserControl.ToolTipDelay = 5000;
            this.frssSketchViewUserControl.Value = "";
            this.frssSketchViewUserControl.ValueControlEnabled = true;
            this.frssSketchViewUserControl.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.frssSketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.ValueControlTypeCombo;
            this.frssSketchViewUserControl.ValueControlWidth = 100F;
            this.frssSketchViewUserControl.WTooltipText = "";
            // 
            // tqsSketchViewUserControl
            // 
            this.tqsSketchViewUserControl.ControlVisible = true;
            this.tqsSketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("tqsSketchViewUserControl.EnumItems")));
            this.tqsSketchViewUserControl.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.tqsSketchViewUserControl, "tqsSketchViewUserControl");
            this.tqsSketchViewUserControl.GroupName = null;
            this.tqsSketchViewUserControl.HideLongLabel = true;
            this.tqsSketchViewUserControl.HideModifySymbol = false;
            this.tqsSketchViewUserControl.InfoToolTipText = "";
            this.tqsSketchViewUserControl.IsAcceptDiscard = false;
            this.tqsSketchViewUserControl.IsMandatoryField = false;
            this.tqsSketchViewUserControl.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.tqsSketchViewUserControl.LabelText = "TQS  Nominal motor torque :";
            this.tqsSketchViewUserControl.LabelWidth = 270F;
            this.tqsSketchViewUserControl.LinkedParameterName = "TQS";
            this.tqsSketchViewUserControl.MaxValue = null;
            this.tqsSketchViewUserControl.MinValue = null;
            this.tqsSketchViewUserControl.Name = "tqsSketchViewUserControl";
            this.tqsSketchViewUserControl.RadioNOTEXT = "";
            this.tqsSketchViewUserControl.RadioYESTEXT = "";
            this.tqsSketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.SketchviewUserControlTypeCombo;
            this.tqsSketchViewUserControl.ToolTipDelay = 5000;
            this.tqsSketchViewUserControl.Value = "";
            this.tqsSketchViewUserControl.ValueControlEnabled = true;
            this.tqsSketchViewUserControl.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.tqsSketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.ValueControlTypeCombo;
            this.tqsSketchViewUserControl.ValueControlWidth = 100F;
            this.tqsSketchViewUserControl.WTooltipText = "";
            // 
            // rsasSketchViewUserControl
            // 
            this.rsasSketchViewUserControl.ControlVisible = true;
            this.rsasSketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("rsasSketchViewUserControl.EnumItems")));
            this.rsasSketchViewUserControl.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.rsasSketchViewUserControl, "rsasSketchViewUserControl");
            this.rsasSketchViewUserControl.GroupName = null;
            this.rsasSketchViewUserControl.HideLongLabel = true;
            this.rsasSketchViewUserControl.HideModifySymbol = false;
            this.rsasSketchViewUserControl.InfoToolTipText = "";
            this.rsasSketchViewUserControl.IsAcceptDiscard = false;
            this.rsasSketchViewUserControl.IsMandatoryField = false;
            this.rsasSketchViewUserControl.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.rsasSketchViewUserControl.LabelText = "RSAS  Calculated SyncMotors stator R :";
            this.rsasSketchViewUserControl.LabelWidth = 270F;
            this.rsasSketchViewUserControl.LinkedParameterName = "RSAS";
            this.rsasSketchViewUserControl.MaxValue = null;
            this.rsasSketchViewUserControl.MinValue = null;
            this.rsasSketchViewUserControl.Name = "rsasSketchViewUserControl";
            this.rsasSketchViewUserControl.RadioNOTEXT = "";
            this.rsasSketchViewUserControl.RadioYESTEXT = "";
            this.rsasSketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.SketchviewUserControlTypeCombo;
            this.rsasSketchViewUserControl.ToolTipDelay = 5000;
            this.rsasSketchViewUserControl.Value = "";
            this.rsasSketchViewUserControl.ValueControlEnabled = true;
            this.rsasSketchViewUserControl.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.rsasSketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.ValueControlTypeCombo;
            this.rsasSketchViewUserControl.ValueControlWidth = 100F;
            this.rsasSketchViewUserControl.WTooltipText = "";
            // 
            // lqsSketchViewUserControl
            // 
            this.lqsSketchViewUserControl.ControlVisible = true;
            this.lqsSketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("lqsSketchViewUserControl.EnumItems")));
            this.lqsSketchViewUserControl.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.lqsSketchViewUserControl, "lqsSketchViewUserControl");
            this.lqsSketchViewUserControl.GroupName = null;
            this.lqsSketchViewUserControl.HideLongLabel = true;
            this.lqsSketchViewUserControl.HideModifySymbol = false;
            this.lqsSketchViewUserControl.InfoToolTipText = "";
            this.lqsSketchViewUserControl.IsAcceptDiscard = false;
            this.lqsSketchViewUserControl.IsMandatoryField = false;
            this.lqsSketchViewUserControl.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.lqsSketchViewUserControl.LabelText = "LQS   Sync motor q inductance :";
            this.lqsSketchViewUserControl.LabelWidth = 270F;
            this.lqsSketchViewUserControl.LinkedParameterName = "LQS";
            this.lqsSketchViewUserControl.MaxValue = null;
            this.lqsSketchViewUserControl.MinValue = null;
            this.lqsSketchViewUserControl.Name = "lqsSketchViewUserControl";
            this.lqsSketchViewUserControl.RadioNOTEXT = "";
            this.lqsSketchViewUserControl.RadioYESTEXT = "";
            this.lqsSketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.SketchviewUserControlTypeCombo;
            this.lqsSketchViewUserControl.ToolTipDelay = 5000;
            this.lqsSketchViewUserControl.Value = "";
            this.lqsSketchViewUserControl.ValueControlEnabled = true;
            this.lqsSketchViewUserControl.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.lqsSketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.ValueControlTypeCombo;
            this.lqsSketchViewUserControl.ValueControlWidth = 100F;
            this.lqsSketchViewUserControl.WTooltipText = "";
            // 
            // ldsSketchViewUserControl
            // 
            this.ldsSketchViewUserControl.ControlVisible = true;
            this.ldsSketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("ldsSketchViewUserControl.EnumItems")));
            this.ldsSketchViewUserControl.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.ldsSketchViewUserControl, "ldsSketchViewUserControl");
            this.ldsSketchViewUserControl.GroupName = null;
            this.ldsSketchViewUserControl.HideLongLabel = true;
            this.ldsSketchViewUserControl.HideModifySymbol = false;
            this.ldsSketchViewUserControl.InfoToolTipText = "";
            this.ldsSketchViewUserControl.IsAcceptDiscard = false;
            this.ldsSketchViewUserControl.IsMandatoryField = false;
            this.ldsSketchViewUserControl.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.ldsSketchViewUserControl.LabelText = "LDS   Sync motor d inductance :";
            this.ldsSketchViewUserControl.LabelWidth = 270F;
            this.ldsSketchViewUserControl.LinkedParameterName = "LDS";
            this.ldsSketchViewUserControl.MaxValue = null;
            this.ldsSketchViewUserControl.MinValue = null;
            this.ldsSketchViewUserControl.Name = "ldsSketchViewUserControl";
            this.ldsSketchViewUserControl.RadioNOTEXT = "";
            this.ldsSketchViewUserControl.RadioYESTEXT = "";
            this.ldsSketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.SketchviewUserControlTypeCombo;
            this.ldsSketchViewUserControl.ToolTipDelay = 5000;
            this.ldsSketchViewUserControl.Value = "";
            this.ldsSketchViewUserControl.ValueControlEnabled = true;
            this.ldsSketchViewUserControl.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.ldsSketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.ValueControlTypeCombo;
            this.ldsSketchViewUserControl.ValueControlWidth = 100F;
            this.ldsSketchViewUserControl.WTooltipText = "";
            // 
            // phsSketchViewUserControl
            // 
            this.phsSketchViewUserControl.ControlVisible = true;
            this.phsSketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("phsSketchViewUserControl.EnumItems")));
            this.phsSketchViewUserControl.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.phsSketchViewUserControl, "phsSketchViewUserControl");
            this.phsSketchViewUserControl.GroupName = null;
            this.phsSketchViewUserControl.HideLongLabel = true;
            this.phsSketchViewUserControl.HideModifySymbol = false;
            this.phsSketchViewUserControl.InfoToolTipText = "";
            this.phsSketchViewUserControl.IsAcceptDiscard = false;
            this.phsSketchViewUserControl.IsMandatoryField = false;
            this.phsSketchViewUserControl.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.phsSketchViewUserControl.LabelText = "PHS   Sync. EMF constant :";
            this.phsSketchViewUserControl.LabelWidth = 270F;
            this.phsSketchViewUserControl.LinkedParameterName = "PHS";
            this.phsSketchViewUserControl.MaxValue = null;
            this.phsSketchViewUserControl.MinValue = null;
            this.phsSketchViewUserControl.Name = "phsSketchViewUserControl";
            this.phsSketchViewUserControl.RadioNOTEXT = "";
            this.phsSketchViewUserControl.RadioYESTEXT = "";
            this.phsSketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.SketchviewUserControlTypeCombo;
            this.phsSketchViewUserControl.ToolTipDelay = 5000;
            this.phsSketchViewUserControl.Value = "";
            this.phsSketchViewUserControl.ValueControlEnabled = true;
            this.phsSketchViewUserControl.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.phsSketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.ValueControlTypeCombo;
            this.phsSketchViewUserControl.ValueControlWidth = 100F;
            this.phsSketchViewUserControl.WTooltipText = "";
            // 
            // ppnsSketchViewUserControl
            // 
            this.ppnsSketchViewUserControl.ControlVisible = true;
            this.ppnsSketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("ppnsSketchViewUserControl.EnumItems")));
            this.ppnsSketchViewUserControl.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.ppnsSketchViewUserControl, "ppnsSketchViewUserControl");
            this.ppnsSketchViewUserControl.GroupName = null;
            this.ppnsSketchViewUserControl.HideLongLabel = true;
            this.ppnsSketchViewUserControl.HideModifySymbol = false;
            this.ppnsSketchViewUserControl.InfoToolTipText = "";
            this.ppnsSketchViewUserControl.IsAcceptDiscard = false;
            this.ppnsSketchViewUserControl.IsMandatoryField = false;
            this.ppnsSketchViewUserControl.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.ppnsSketchViewUserControl.LabelText = "PPNS  Pole pairs number (sync) :";
            this.ppnsSketchViewUserControl.LabelWidth = 270F;
            this.ppnsSketchViewUserControl.LinkedParameterName = "PPNS";
            this.ppnsSketchViewUserControl.MaxValue = null;
            this.ppnsSketchViewUserControl.MinValue = null;
            this.ppnsSketchViewUserControl.Name = "ppnsSketchViewUserControl";
            this.ppnsSketchViewUserControl.RadioNOTEXT = "";
            this.ppnsSketchViewUserControl.RadioYESTEXT = "";
            this.ppnsSketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.SketchviewUserControlTypeCombo;
            this.ppnsSketchViewUserControl.ToolTipDelay = 5000;
            this.ppnsSketchViewUserControl.Value = "";
            this.ppnsSketchViewUserControl.ValueControlEnabled = true;
            this.ppnsSketchViewUserControl.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.ppnsSketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.ValueControlTypeCombo;
            this.ppnsSketchViewUserControl.ValueControlWidth = 100F;
            this.ppnsSketchViewUserControl.WTooltipText = "";
            // 
            // nspsSketchViewUserControl
            // 
            this.nspsSketchViewUserControl.ControlVisible = true;
            this.nspsSketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("nspsSketchViewUserControl.EnumItems")));
            this.nspsSketchViewUserControl.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.nspsSketchViewUserControl, "nspsSketchViewUserControl");
            this.nspsSketchViewUserControl.GroupName = null;
            this.nspsSketchViewUserControl.HideLongLabel = true;
            this.nspsSketchViewUserControl.HideModifySymbol = false;
            this.nspsSketchViewUserControl.InfoToolTipText = "";
            this.nspsSketchViewUserControl.IsAcceptDiscard = false;
            this.nspsSketchViewUserControl.IsMandatoryField = false;
            this.nspsSketchViewUserControl.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.nspsSketchViewUserControl.LabelText = "NSPS  Nominal sync mot speed :";
            this.nspsSketchViewUserControl.LabelWidth = 270F;
            this.nspsSketchViewUserControl.LinkedParameterName = "NSPS";
            this.nspsSketchViewUserControl.MaxValue = null;
            this.nspsSketchViewUserControl.MinValue = null;
            this.nspsSketchViewUserControl.Name = "nspsSketchViewUserControl";
            this.nspsSketchViewUserControl.RadioNOTEXT = "";
            this.nspsSketchViewUserControl.RadioYESTEXT = "";
            this.nspsSketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.SketchviewUserControlTypeCombo;
            this.nspsSketchViewUserControl.ToolTipDelay = 5000;
            this.nspsSketchViewUserControl.Value = "";
            this.nspsSketchViewUserControl.ValueControlEnabled = true;
            this.nspsSketchViewUserControl.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.nspsSketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.ValueControlTypeCombo;
            this.nspsSketchViewUserControl.ValueControlWidth = 100F;
            this.nspsSketchViewUserControl.WTooltipText = "";
            // 
            // ncrsSketchViewUserControl
            // 
            this.ncrsSketchViewUserControl.ControlVisible = true;
            this.ncrsSketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("ncrsSketchViewUserControl.EnumItems")));
            this.ncrsSketchViewUserControl.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.ncrsSketchViewUserControl, "ncrsSketchViewUserControl");
            this.ncrsSketchViewUserControl.GroupName = null;
            this.ncrsSketchViewUserControl.HideLongLabel = true;
            this.ncrsSketchViewUserControl.HideModifySymbol = false;
            this.ncrsSketchViewUserControl.InfoToolTipText = "";
            this.ncrsSketchViewUserControl.IsAcceptDiscard = false;
            this.ncrsSketchViewUserControl.IsMandatoryField = false;
            this.ncrsSketchViewUserControl.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.ncrsSketchViewUserControl.LabelText = "NCRS  Sync motor nominal current :";
            this.ncrsSketchViewUserControl.LabelWidth = 270F;
            this.ncrsSketchViewUserControl.LinkedParameterName = "NCRS";
            this.ncrsSketchViewUserControl.MaxValue = null;
            this.ncrsSketchViewUserControl.MinValue = null;
            this.ncrsSketchViewUserControl.Name = "ncrsSketchViewUserControl";
            this.ncrsSketchViewUserControl.RadioNOTEXT = "";
            this.ncrsSketchViewUserControl.RadioYESTEXT = "";
            this.ncrsSketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.SketchviewUserControlTypeCombo;
            this.ncrsSketchViewUserControl.ToolTipDelay = 5000;
            this.ncrsSketchViewUserControl.Value = "";
            this.ncrsSketchViewUserControl.ValueControlEnabled = true;
            this.ncrsSketchViewUserControl.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.ncrsSketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.ValueControlTypeCombo;
            this.ncrsSketchViewUserControl.ValueControlWidth = 100F;
            this.ncrsSketchViewUserControl.WTooltipText = "";
            // 
            // MCPanelPage1
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.flowLayoutPanelParent);
            this.Name = "MCPanelPage1";
            this.PSBackColor.AttributeName = null;
            this.PSBackColor.AttributeType = null;
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSVisible.AttributeName = null;
            this.PSVisible.AttributeType = null;
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSWidgetIdentifer.AttributeName = null;
            this.PSWidgetIdentifer.AttributeType = null;
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.flowLayoutPanelParent.ResumeLayout(false);
            this.flowLayoutPanelParent.PerformLayout();
            this.groupBox.ResumeLayout(false);
            this.groupBox.PerformLayout();
            this.groupBoxFlowLayout.ResumeLayout(false);
            this.panelCtt.ResumeLayout(false);
            this.panelCtt.PerformLayout();
            this.panel5PointsPic.ResumeLayout(false);
            this.panel5PointsPic.PerformLayout();
            this.panel5Points.ResumeLayout(false);
            this.panel2Points.ResumeLayout(false);
            this.panelPhr.ResumeLayout(false);
            this.panelPhr.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.phrModifiedFs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.phrPicPencil)).EndInit();
            this.groupBoxAsyncMotor.ResumeLayout(false);
            this.groupBoxAsyncMotor.PerformLayout();
            this.panelBfr.ResumeLayout(false);
            this.panelBfr.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bfrModifiedFs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bfrPicPencil)).EndInit();
            this.groupBoxTuning.ResumeLayout(false);
            this.groupBoxTuning.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.autModifiedFs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.autPicPencil)).EndInit();
            this.panelAut.ResumeLayout(false);
            this.panelAut.PerformLayout();
            this.groupBoxSyncMotor.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelParent;
        private System.Windows.Forms.GroupBox groupBoxAsyncMotor;
        private System.Windows.Forms.Panel panelMotorGraph;
        private System.Windows.Forms.Panel panelMotorPic;
        private System.Windows.Forms.Label lblMotorFrequency;
        private System.Windows.Forms.GroupBox groupBoxSyncMotor;
        private System.Windows.Forms.GroupBox groupBox;                
        private System.Windows.Forms.Panel picpanel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel5Points;
        private System.Windows.Forms.Panel panelCtt;
        private System.Windows.Forms.FlowLayoutPanel groupBoxFlowLayout;
        private System.Windows.Forms.Panel panel2Points;
        private CommonDtmPanels.Common.SketchviewUserControl cttSketchViewUserControl;
        private CommonDtmPanels.Common.SketchviewUserControl u1SketchViewUserControl;
        private CommonDtmPanels.Common.SketchviewUserControl u5SketchViewUserControl;
        private CommonDtmPanels.Common.SketchviewUserControl u4SketchViewUserControl;
        private CommonDtmPanels.Common.SketchviewUserControl u3SketchViewUserControl;
        private CommonDtmPanels.Common.SketchviewUserControl u2SketchViewUserControl;
        private CommonDtmPanels.Common.SketchviewUserControl f1SketchViewUserControl;
        private CommonDtmPanels.Common.SketchviewUserControl f5SketchViewUserControl;
        private CommonDtmPanels.Common.SketchviewUserControl f4SketchViewUserControl;
        private CommonDtmPanels.Common.SketchviewUserControl f3SketchViewUserControl;
        private CommonDtmPanels.Common.SketchviewUserControl f2SketchViewUserControl;
        private CommonDtmPanels.Common.SketchviewUserControl pflSketchViewUserControl;
        private System.Windows.Forms.Panel panelBfr;
        private System.Windows.Forms.PictureBox bfrPicPencil;
        private System.Windows.Forms.RadioButton radio60Hz;
        private System.Windows.Forms.RadioButton radio50Hz;
        private CommonDtmPanels.Common.SketchviewUserControl cosSketchViewUserControl;
        private CommonDtmPanels.Common.SketchviewUserControl frsSketchViewUserControl;
        private CommonDtmPanels.Common.SketchviewUserControl nspSketchViewUserControl;
        private CommonDtmPanels.Common.SketchviewUserControl ncrSketchViewUserControl;
        private CommonDtmPanels.Common.SketchviewUserControl unsSketchViewUserControl;
        private CommonDtmPanels.Common.SketchviewUserControl nprSketchViewUserControl;
        private CommonDtmPanels.Common.SketchviewUserControl lqsSketchViewUserControl;
        private CommonDtmPanels.Common.SketchviewUserControl ldsSketchViewUserControl;
        private CommonDtmPanels.Common.SketchviewUserControl phsSketchViewUserControl;
        private CommonDtmPanels.Common.SketchviewUserControl ppnsSketchViewUserControl;
        private CommonDtmPanels.Common.SketchviewUserControl nspsSketchViewUserControl;
        private CommonDtmPanels.Common.SketchviewUserControl ncrsSketchViewUserControl;
        private CommonDtmPanels.Common.SketchviewUserControl rsasSketchViewUserControl;
        private CommonDtmPanels.Common.SketchviewUserControl bfrSketchViewUserControl;
        private CommonDtmPanels.Common.SketchviewUserControl spguSketchViewUserControl;
        private CommonDtmPanels.Common.SketchviewUserControl traSketchViewUserControl;
        private CommonDtmPanels.Common.SketchviewUserControl idaSketchViewUserControl;
        private CommonDtmPanels.Common.SketchviewUserControl lfaSketchViewUserControl;
        private CommonDtmPanels.Common.SketchviewUserControl rsaSketchViewUserControl;
        private CommonDtmPanels.Common.SketchviewUserControl mcrSketchViewUserControl;
        private CommonDtmPanels.Common.SketchviewUserControl astSketchViewUserControl;
        private CommonDtmPanels.Common.SketchviewUserControl frssSketchViewUserControl;
        private CommonDtmPanels.Common.SketchviewUserControl tqsSketchViewUserControl;
        private System.Windows.Forms.Panel panelPhr;
        private CommonDtmPanels.Common.SketchviewUserControl phrSketchViewUserControl;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.RadioButton radioPHRRev;
        private System.Windows.Forms.RadioButton radioPHRFwd;
        private System.Windows.Forms.PictureBox phrPicPencil;
        private System.Windows.Forms.Label labelU0;
        private System.Windows.Forms.Label labelU1;
        private System.Windows.Forms.Label labelU5;
        private System.Windows.Forms.Label labelU4;
        private System.Windows.Forms.Label labelU3;
        private System.Windows.Forms.Label labelU2;
        private System.Windows.Forms.Label labelUNS;
        private System.Windows.Forms.Label labelF2;
        private System.Windows.Forms.Label labelF1;
        private System.Windows.Forms.Label labelFRS;
        private System.Windows.Forms.Label labelF5;
        private System.Windows.Forms.Label labelF4;
        private System.Windows.Forms.Label labelF3;
        private System.Windows.Forms.Panel panel5PointsPic;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.GroupBox groupBoxTuning;
        private CommonDtmPanels.Common.SketchviewUserControl stunSketchViewUserControl;
        private CommonDtmPanels.Common.SketchviewUserControl tulSketchViewUserControl;
        private CommonDtmPanels.Common.SketchviewUserControl tnlSketchViewUserControl;
        private CommonDtmPanels.Common.SketchviewUserControl autSketchViewUserControl;
        private System.Windows.Forms.Panel panelAut;
        private System.Windows.Forms.RadioButton rdobtnAutYes;
        private System.Windows.Forms.RadioButton rdobtnAutNo;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.PictureBox autPicPencil;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.PictureBox phrModifiedFs;
        private System.Windows.Forms.PictureBox bfrModifiedFs;
        private System.Windows.Forms.PictureBox autModifiedFs;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
