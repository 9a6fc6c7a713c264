using static GUILibraryInterfaces.Common.PropertyModel;

namespace SyroNix.Diagnostic
{
    partial class DiagnosticsSummary
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiagnosticsSummary));
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.ucLastFault = new SummaryLabelValueControl();
            this.ucLastAlarm = new SummaryLabelValueControl();
            this.ucAlarmGroup1 = new SummaryLabelValueControl();
            this.ucAlarmGroup2 = new SummaryLabelValueControl();
            this.ucAlarmGroup3 = new SummaryLabelValueControl();
            this.ucAlarmGroup4 = new SummaryLabelValueControl();
            this.ucAlarmGroup5 = new SummaryLabelValueControl();
            this.ucDriveState = new SummaryLabelValueControl();
            this.ucDriveRunTime = new SummaryLabelValueControl();
            this.ucMotorRunTime = new SummaryLabelValueControl();
            this.ucNumberOfMotorStarts = new SummaryLabelValueControl();
            this.ucActiveEleOpPowerEstimation = new SummaryLabelValueControl();
            this.shapeContainer1 = new Microsoft.VisualBasic.PowerPacks.ShapeContainer();
            this.rectangleShape1 = new Microsoft.VisualBasic.PowerPacks.RectangleShape();
            this.panel9 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.ucLastFault);
            this.flowLayoutPanel1.Controls.Add(this.ucLastAlarm);
            this.flowLayoutPanel1.Controls.Add(this.ucAlarmGroup1);
            this.flowLayoutPanel1.Controls.Add(this.ucAlarmGroup2);
            this.flowLayoutPanel1.Controls.Add(this.ucAlarmGroup3);
            this.flowLayoutPanel1.Controls.Add(this.ucAlarmGroup4);
            this.flowLayoutPanel1.Controls.Add(this.ucAlarmGroup5);
            this.flowLayoutPanel1.Controls.Add(this.ucDriveState);
            this.flowLayoutPanel1.Controls.Add(this.ucDriveRunTime);
            this.flowLayoutPanel1.Controls.Add(this.ucMotorRunTime);
            this.flowLayoutPanel1.Controls.Add(this.ucNumberOfMotorStarts);
            this.flowLayoutPanel1.Controls.Add(this.ucActiveEleOpPowerEstimation);
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // ucLastFault
            // 
            this.ucLastFault.BackColor = System.Drawing.Color.WhiteSmoke;
            resources.ApplyResources(this.ucLastFault, "ucLastFault");
            this.ucLastFault.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ucLastFault.LabelNameColor = System.Drawing.Color.FromArgb(79, 166, 0);
            this.ucLastFault.LabelText = "";
            this.ucLastFault.LabelValue = "";
            this.ucLastFault.Name = "ucLastFault";
            // 
            // ucLastAlarm
            // 
            this.ucLastAlarm.BackColor = System.Drawing.Color.WhiteSmoke;
            resources.ApplyResources(this.ucLastAlarm, "ucLastAlarm");
            this.ucLastAlarm.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ucLastAlarm.LabelNameColor = System.Drawing.Color.FromArgb(79, 166, 0);
            this.ucLastAlarm.LabelText = "";
            this.ucLastAlarm.LabelValue = "";
            this.ucLastAlarm.Name = "ucLastAlarm";
            // 
            // ucAlarmGroup1
            // 
            this.ucAlarmGroup1.BackColor = System.Drawing.Color.WhiteSmoke;
            resources.ApplyResources(this.ucAlarmGroup1, "ucAlarmGroup1");
            this.ucAlarmGroup1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ucAlarmGroup1.LabelNameColor = System.Drawing.Color.FromArgb(79, 166, 0);
            this.ucAlarmGroup1.LabelText = "";
            this.ucAlarmGroup1.LabelValue = "";
            this.ucAlarmGroup1.Name = "ucAlarmGroup1";
            // 
            // ucAlarmGroup2
            // 
            this.ucAlarmGroup2.BackColor = System.Drawing.Color.WhiteSmoke;
            resources.ApplyResources(this.ucAlarmGroup2, "ucAlarmGroup2");
            this.ucAlarmGroup2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ucAlarmGroup2.LabelNameColor = System.Drawing.Color.FromArgb(79, 166, 0);
            this.ucAlarmGroup2.LabelText = "";
            this.ucAlarmGroup2.LabelValue = "";
            this.ucAlarmGroup2.Name = "ucAlarmGroup2";
            // 
            // ucAlarmGroup3
            // 
            this.ucAlarmGroup3.BackColor = System.Drawing.Color.WhiteSmoke;
            resources.ApplyResources(this.ucAlarmGroup3, "ucAlarmGroup3");
            this.ucAlarmGroup3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ucAlarmGroup3.LabelNameColor = System.Drawing.Color.FromArgb(79, 166, 0);
            this.ucAlarmGroup3.LabelText = "";
            this.ucAlarmGroup3.LabelValue = "";
            this.ucAlarmGroup3.Name = "ucAlarmGroup3";
            // 
            // ucAlarmGroup4
            // 
            this.ucAlarmGroup4.BackColor = System.Drawing.Color.WhiteSmoke;
            resources.ApplyResources(this.ucAlarmGroup4, "ucAlarmGroup4");
            this.ucAlarmGroup4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ucAlarmGroup4.LabelNameColor = System.Drawing.Color.FromArgb(79, 166, 0);
            this.ucAlarmGroup4.LabelText = "";
            this.ucAlarmGroup4.LabelValue = "";
            this.ucAlarmGroup4.Name = "ucAlarmGroup4";
            // 
            // ucAlarmGroup5
            // 
            this.ucAlarmGroup5.BackColor = System.Drawing.Color.WhiteSmoke;
            resources.ApplyResources(this.ucAlarmGroup5, "ucAlarmGroup5");
            this.ucAlarmGroup5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ucAlarmGroup5.LabelNameColor = System.Drawing.Color.FromArgb(79, 166, 0);
            this.ucAlarmGroup5.LabelText = "";
            this.ucAlarmGroup5.LabelValue = "";
            this.ucAlarmGroup5.Name = "ucAlarmGroup5";
            // 
            // ucDriveState
            // 
            this.ucDriveState.BackColor = System.Drawing.Color.WhiteSmoke;
            resources.ApplyResources(this.ucDriveState, "ucDriveState");
            this.ucDriveState.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ucDriveState.LabelNameColor = System.Drawing.Color.FromArgb(79, 166, 0);
            this.ucDriveState.LabelText = "";
            this.ucDriveState.LabelValue = "";
            this.ucDriveState.Name = "ucDriveState";
            // 
            // ucDriveRunTime
            // 
            this.ucDriveRunTime.BackColor = System.Drawing.Color.WhiteSmoke;
            resources.ApplyResources(this.ucDriveRunTime, "ucDriveRunTime");
            this.ucDriveRunTime.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ucDriveRunTime.LabelNameColor = System.Drawing.Color.FromArgb(79, 166, 0);
            this.ucDriveRunTime.LabelText = "";
            this.ucDriveRunTime.LabelValue = "";
            this.ucDriveRunTime.Name = "ucDriveRunTime";
            // 
            // ucMotorRunTime
            // 
            this.ucMotorRunTime.BackColor = System.Drawing.Color.WhiteSmoke;
            resources.ApplyResources(this.ucMotorRunTime, "ucMotorRunTime");
            this.ucMotorRunTime.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ucMotorRunTime.LabelNameColor = System.Drawing.Color.FromArgb(79, 166, 0);
            this.ucMotorRunTime.LabelText = "";
            this.ucMotorRunTime.LabelValue = "";
            this.ucMotorRunTime.Name = "ucMotorRunTime";
            // 
            // ucNumberOfMotorStarts
            // 
            this.ucNumberOfMotorStarts.BackColor = System.Drawing.Color.WhiteSmoke;
            resources.ApplyResources(this.ucNumberOfMotorStarts, "ucNumberOfMotorStarts");
            this.ucNumberOfMotorStarts.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ucNumberOfMotorStarts.LabelNameColor = System.Drawing.Color.FromArgb(79, 166, 0);
            this.ucNumberOfMotorStarts.LabelText = "";
            this.ucNumberOfMotorStarts.LabelValue = "";
            this.ucNumberOfMotorStarts.Name = "ucNumberOfMotorStarts";
            // 
            // ucActiveEleOpPowerEstimation
            // 
            resources.ApplyResources(this.ucActiveEleOpPowerEstimation, "ucActiveEleOpPowerEstimation");
            this.ucActiveEleOpPowerEstimation.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ucActiveEleOpPowerEstimation.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ucActiveEleOpPowerEstimation.LabelNameColor = System.Drawing.Color.FromArgb(79, 166, 0);
            this.ucActiveEleOpPowerEstimation.LabelText = "";
            this.ucActiveEleOpPowerEstimation.LabelValue = "";
            this.ucActiveEleOpPowerEstimation.Name = "ucActiveEleOpPowerEstimation";
            // 
            // shapeContainer1
            // 
            resources.ApplyResources(this.shapeContainer1, "shapeContainer1");
            this.shapeContainer1.Name = "shapeContainer1";
            this.shapeContainer1.Shapes.AddRange(new Microsoft.VisualBasic.PowerPacks.Shape[] {
            this.rectangleShape1});
            this.shapeContainer1.TabStop = false;
            // 
            // rectangleShape1
            // 
            resources.ApplyResources(this.rectangleShape1, "rectangleShape1");
            this.rectangleShape1.Name = "rectangleShape1";
            // 
            // panel9
            // 
            this.panel9.BackColor = System.Drawing.Color.FromArgb(0, 149, 48);
            resources.ApplyResources(this.panel9, "panel9");
            this.panel9.Name = "panel9";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.FromArgb(0, 149, 48);
            this.label1.Name = "label1";
            // 
            // DiagnosticsSummary
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel9);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.shapeContainer1);
            this.Name = "DiagnosticsSummary";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = default(OperationValue);
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = default(OperationValue);
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = default(OperationValue);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private SummaryLabelValueControl ucLastAlarm;
        private SummaryLabelValueControl ucAlarmGroup1;
        private SummaryLabelValueControl ucAlarmGroup2;
        private SummaryLabelValueControl ucAlarmGroup3;
        private SummaryLabelValueControl ucAlarmGroup4;
        private SummaryLabelValueControl ucAlarmGroup5;
        private SummaryLabelValueControl ucLastFault;
        private Microsoft.VisualBasic.PowerPacks.ShapeContainer shapeContainer1;
        private Microsoft.VisualBasic.PowerPacks.RectangleShape rectangleShape1;
        private SummaryLabelValueControl ucDriveState;
        private SummaryLabelValueControl ucDriveRunTime;
        private SummaryLabelValueControl ucMotorRunTime;
        private SummaryLabelValueControl ucNumberOfMotorStarts;
        private SummaryLabelValueControl ucActiveEleOpPowerEstimation;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.Label label1;
    }
}
