using System.Windows.Forms;
using CommonDtmPanels.Common;

namespace DalvoNo.CatchOnFly
{
    partial class CatchOnFly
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CatchOnFly));
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblCatchOnFly = new System.Windows.Forms.Label();
            this.curvedPanel1 = new DalvoNoControls.CustomControls.CurvedPanel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblInfo = new System.Windows.Forms.Label();
            this.vcbSketchviewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.en51sketchviewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.rfrsketchviewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.btnEraseData = new System.Windows.Forms.Button();
            this.btnStartTrace = new System.Windows.Forms.Button();
            this.lblMotorFrequency = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.scopeControl1 = new Oscilloscope.Graph.Components.ScopeControl();
            this.lblHz = new System.Windows.Forms.Label();
            this.lblMs = new System.Windows.Forms.Label();
            this.curvedPanel2 = new DalvoNoControls.CustomControls.CurvedPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.curvedPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.curvedPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(149)))), ((int)(((byte)(48)))));
            this.panel1.Name = "panel1";
            // 
            // lblCatchOnFly
            // 
            resources.ApplyResources(this.lblCatchOnFly, "lblCatchOnFly");
            this.lblCatchOnFly.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(149)))), ((int)(((byte)(48)))));
            this.lblCatchOnFly.Name = "lblCatchOnFly";
            // 
            // curvedPanel1
            // 
            this.curvedPanel1.BackColor = System.Drawing.Color.Transparent;
            this.curvedPanel1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(180)))), ((int)(((byte)(230)))));
            this.curvedPanel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.curvedPanel1.BorderWidth = 2;
            this.curvedPanel1.Controls.Add(this.pictureBox1);
            this.curvedPanel1.Controls.Add(this.lblInfo);
            this.curvedPanel1.Curvature = 3;
            resources.ApplyResources(this.curvedPanel1, "curvedPanel1");
            this.curvedPanel1.Name = "curvedPanel1";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::DalvoNo.Properties.Resources.Bulb;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // lblInfo
            // 
            resources.ApplyResources(this.lblInfo, "lblInfo");
            this.lblInfo.ForeColor = System.Drawing.Color.DimGray;
            this.lblInfo.Name = "lblInfo";
            // 
            // vcbSketchviewUserControl
            // 
            this.vcbSketchviewUserControl.ControlVisible = true;
            this.vcbSketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("vcbSketchviewUserControl.EnumItems")));
            this.vcbSketchviewUserControl.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.vcbSketchviewUserControl, "vcbSketchviewUserControl");
            this.vcbSketchviewUserControl.ForeColor = System.Drawing.Color.Black;
            this.vcbSketchviewUserControl.GroupName = null;
            this.vcbSketchviewUserControl.HideLongLabel = true;
            this.vcbSketchviewUserControl.HideModifySymbol = false;
            this.vcbSketchviewUserControl.InfoToolTipText = "";
            this.vcbSketchviewUserControl.IsAcceptDiscard = false;
            this.vcbSketchviewUserControl.IsMandatoryField = false;
            this.vcbSketchviewUserControl.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.vcbSketchviewUserControl.LabelText = "Threshold (VCB)";
            this.vcbSketchviewUserControl.LabelWidth = 280F;
            this.vcbSketchviewUserControl.LinkedParameterName = "VCB";
            this.vcbSketchviewUserControl.MaxValue = null;
            this.vcbSketchviewUserControl.MinValue = null;
            this.vcbSketchviewUserControl.Name = "vcbSketchviewUserControl";
            this.vcbSketchviewUserControl.RadioNOTEXT = "";
            this.vcbSketchviewUserControl.RadioYESTEXT = "";
            this.vcbSketchviewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.ValueWithLabel;
            this.vcbSketchviewUserControl.ToolTipDelay = 5000;
            this.vcbSketchviewUserControl.Value = "";
            this.vcbSketchviewUserControl.ValueControlEnabled = true;
            this.vcbSketchviewUserControl.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.vcbSketchviewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.NumericUpDown;
            this.vcbSketchviewUserControl.ValueControlWidth = 80f;
            this.vcbSketchviewUserControl.WTooltipText = "";
            // 
            // en51sketchviewUserControl
            // 
            this.en51sketchviewUserControl.ControlVisible = true;
            this.en51sketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("en51sketchviewUserControl.EnumItems")));
            this.en51sketchviewUserControl.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.en51sketchviewUserControl, "en51sketchviewUserControl");
            this.en51sketchviewUserControl.ForeColor = System.Drawing.Color.Black;
            this.en51sketchviewUserControl.GroupName = null;
            this.en51sketchviewUserControl.HideLongLabel = true;
            this.en51sketchviewUserControl.HideModifySymbol = false;
            this.en51sketchviewUserControl.InfoToolTipText = "";
            this.en51sketchviewUserControl.IsAcceptDiscard = false;
            this.en51sketchviewUserControl.IsMandatoryField = false;
            this.en51sketchviewUserControl.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.en51sketchviewUserControl.LabelText = "Filter Measurement (EN51)";
            this.en51sketchviewUserControl.LabelWidth = 280F;
            this.en51sketchviewUserControl.LinkedParameterName = "EN51";
            this.en51sketchviewUserControl.MaxValue = null;
            this.en51sketchviewUserControl.MinValue = null;
            this.en51sketchviewUserControl.Name = "en51sketchviewUserControl";
            this.en51sketchviewUserControl.RadioNOTEXT = "";
            this.en51sketchviewUserControl.RadioYESTEXT = "";
            this.en51sketchviewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.ValueWithLabel;
            this.en51sketchviewUserControl.ToolTipDelay = 5000;
            this.en51sketchviewUserControl.Value = "";
            this.en51sketchviewUserControl.ValueControlEnabled = true;
            this.en51sketchviewUserControl.ValueControlTextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.en51sketchviewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.NumericUpDown;
            this.en51sketchviewUserControl.ValueControlWidth = 80f;
            this.en51sketchviewUserControl.WTooltipText = "";
            // 
            // rfrsketchviewUserControl
            // 
            this.rfrsketchviewUserControl.ControlVisible = true;
            this.rfrsketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("rfrsketchviewUserControl.EnumItems")));
            this.rfrsketchviewUserControl.ErrorInfoToolTipText = "";
            resources.ApplyResources(this.rfrsketchviewUserControl, "rfrsketchviewUserControl");
            this.rfrsketchviewUserControl.ForeColor = System.Drawing.Color.Black;
            this.rfrsketchviewUserControl.GroupName = null;
            this.rfrsketchviewUserControl.HideLongLabel = true;
            this.rfrsketchviewUserControl.HideModifySymbol = false;
            this.rfrsketchviewUserControl.InfoToolTipText = "";
            this.rfrsketchviewUserControl.IsAcceptDiscard = false;
            this.rfrsketchviewUserControl.IsMandatoryField = false;
            this.rfrsketchviewUserControl.LabelNameOrientation = System.Windows.Forms.RightToLeft.No;
            this.rfrsketchviewUserControl.LabelText = "Motor Frequency (RFR)";
            this.rfrsketchviewUserControl.LabelWidth = 280F;
            this.rfrsketchviewUserControl.LinkedParameterName = "RFR";
            this.rfrsketchviewUserControl.MaxValue = "";
            this.rfrsketchviewUserControl.MinValue = "";
            this.rfrsketchviewUserControl.Name = "rfrsketchviewUserControl";
            this.rfrsketchviewUserControl.RadioNOTEXT = "";
            this.rfrsketchviewUserControl.RadioYESTEXT = "";
            this.rfrsketchviewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.ValueWithLabel;
            this.rfrsketchviewUserControl.ToolTipDelay = 5000;
            this.rfrsketchviewUserControl.Value = "";
            this.rfrsketchviewUserControl.ValueControlEnabled = true;
            this.rfrsketchviewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.TextBoxReadonly;
            this.rfrsketchviewUserControl.ValueControlWidth = 80f;
            this.rfrsketchviewUserControl.WTooltipText = "";
            // 
            // btnEraseData
            // 
            this.btnEraseData.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            resources.ApplyResources(this.btnEraseData, "btnEraseData");
            this.btnEraseData.Name = "btnEraseData";
            this.btnEraseData.UseVisualStyleBackColor = false;
            this.btnEraseData.Click += new System.EventHandler(this.OnEraseTrace_Click);
            // 
            // btnStartTrace
            // 
            this.btnStartTrace.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            resources.ApplyResources(this.btnStartTrace, "btnStartTrace");
            this.btnStartTrace.Name = "btnStartTrace";
            this.btnStartTrace.UseVisualStyleBackColor = false;
            this.btnStartTrace.Click += new System.EventHandler(this.OnStartTrace_Click);
            // 
            // lblMotorFrequency
            // 
            resources.ApplyResources(this.lblMotorFrequency, "lblMotorFrequency");
            this.lblMotorFrequency.Name = "lblMotorFrequency";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::DalvoNo.Properties.Resources.Motor_frequency_Stability_graph;
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // scopeControl1
            // 
            this.scopeControl1.AllowMultiview = false;
            this.scopeControl1.BackColor = System.Drawing.SystemColors.ControlDark;
            this.scopeControl1.DisplayType = ScopeCommon.TraceDisplayType.Oscilloscope;
            this.scopeControl1.FifthTraceReached = false;
            this.scopeControl1.GroupYAxisChecked = false;
            this.scopeControl1.HorizontalCursorChecked = false;
            this.scopeControl1.IsKeepTraceActive = false;
            this.scopeControl1.IsTracePresent = false;
            this.scopeControl1.KeyBoardZoomingChecked = false;
            this.scopeControl1.LegendsVisible = true;
            resources.ApplyResources(this.scopeControl1, "scopeControl1");
            this.scopeControl1.Name = "scopeControl1";
            this.scopeControl1.PanChecked = false;
            this.scopeControl1.ScopesStatusManagement = ScopeCommon.ScopeStates.DefaultState;
            this.scopeControl1.ShowGridlines = true;
            this.scopeControl1.ShowLegendChecked = false;
            this.scopeControl1.SingleCursorChecked = false;
            this.scopeControl1.VerticalCursorChecked = false;
            this.scopeControl1.YAxisGroupingChecked = false;
            this.scopeControl1.ZoomAreaChecked = false;
            // 
            // lblHz
            // 
            resources.ApplyResources(this.lblHz, "lblHz");
            this.lblHz.Name = "lblHz";
            // 
            // lblMs
            // 
            resources.ApplyResources(this.lblMs, "lblMs");
            this.lblMs.Name = "lblMs";
            // 
            // curvedPanel2
            // 
            this.curvedPanel2.BackColor = System.Drawing.Color.Transparent;
            this.curvedPanel2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(180)))), ((int)(((byte)(230)))));
            this.curvedPanel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.curvedPanel2.BorderWidth = 2;
            this.curvedPanel2.Controls.Add(this.label1);
            this.curvedPanel2.Curvature = 3;
            resources.ApplyResources(this.curvedPanel2, "curvedPanel2");
            this.curvedPanel2.Name = "curvedPanel2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.DimGray;
            this.label1.Name = "label1";
            // 
            // CatchOnFly
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.curvedPanel2);
            this.Controls.Add(this.scopeControl1);
            this.Controls.Add(this.lblMs);
            this.Controls.Add(this.lblHz);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.lblMotorFrequency);
            this.Controls.Add(this.btnStartTrace);
            this.Controls.Add(this.btnEraseData);
            this.Controls.Add(this.rfrsketchviewUserControl);
            this.Controls.Add(this.en51sketchviewUserControl);
            this.Controls.Add(this.vcbSketchviewUserControl);
            this.Controls.Add(this.curvedPanel1);
            this.Controls.Add(this.lblCatchOnFly);
            this.Controls.Add(this.panel1);
            this.Name = "CatchOnFly";
            base.PSBackColor.AttributeName = "";
            base.PSBackColor.AttributeType = "";
            base.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Assign;
            base.PSVisible.AttributeName = "";
            base.PSVisible.AttributeType = "";
            base.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Assign;
            base.PSWidgetIdentifer.AttributeName = "";
            base.PSWidgetIdentifer.AttributeType = "";
            base.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Assign;
            this.curvedPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.curvedPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private Panel panel1;

        private Label lblCatchOnFly;
        private DalvoNoControls.CustomControls.CurvedPanel curvedPanel1;
        private PictureBox pictureBox1;
        private Label lblInfo;
        private SketchviewUserControl vcbSketchviewUserControl;
        private SketchviewUserControl en51sketchviewUserControl;
        private SketchviewUserControl rfrsketchviewUserControl;
        private Button btnEraseData;
        private Button btnStartTrace;
        private Label lblMotorFrequency;
        private PictureBox pictureBox2;
        private Oscilloscope.Graph.Components.ScopeControl scopeControl1;
        private Label lblHz;
        private Label lblMs;
        private DalvoNoControls.CustomControls.CurvedPanel curvedPanel2;
        private Label label1;
    }
}
