using static CalveRen.ReportTypes;
using DalvoNoControls;

namespace DalvoNo.Services.DriveReportsControls
{
    partial class MntReport4
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;

        private MntReportUserControl sketchviewUserControl9;
        private MntReportUserControl sketchviewUserControl8;
        private MntReportUserControl sketchviewUserControl7;
        private MntReportUserControl sketchviewUserControl6;
        private MntReportUserControl sketchviewUserControl5;
        private MntReportUserControl sketchviewUserControl10;
        private MntReportUserControl sketchviewUserControl11;
        private MntReportUserControl sketchviewUserControl12;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox1;
        private MntReportUserControl sketchviewUserControl14;
        private MntReportUserControl sketchviewUserControl15;
        private MntReportUserControl sketchviewUserControl16;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MntReport4));
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.sketchviewUserControl12 = new MntReportUserControl();
            this.sketchviewUserControl11 = new MntReportUserControl();
            this.sketchviewUserControl10 = new MntReportUserControl();
            this.sketchviewUserControl5 = new MntReportUserControl();
            this.sketchviewUserControl6 = new MntReportUserControl();
            this.sketchviewUserControl7 = new MntReportUserControl();
            this.sketchviewUserControl8 = new MntReportUserControl();
            this.sketchviewUserControl9 = new MntReportUserControl();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.sketchviewUserControl14 = new MntReportUserControl();
            this.sketchviewUserControl15 = new MntReportUserControl();
            this.sketchviewUserControl16 = new MntReportUserControl();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(16, 339);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(0, 15);
            this.label2.TabIndex = 152;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(360, 338);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(7, 15);
            this.label1.TabIndex = 167;
            this.label1.Text = "\r\n";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.sketchviewUserControl12);
            this.groupBox2.Controls.Add(this.sketchviewUserControl11);
            this.groupBox2.Controls.Add(this.sketchviewUserControl10);
            this.groupBox2.Controls.Add(this.sketchviewUserControl5);
            this.groupBox2.Controls.Add(this.sketchviewUserControl6);
            this.groupBox2.Controls.Add(this.sketchviewUserControl7);
            this.groupBox2.Controls.Add(this.sketchviewUserControl8);
            this.groupBox2.Controls.Add(this.sketchviewUserControl9);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.groupBox2.ForeColor = System.Drawing.Color.FromArgb(0, 149, 48);
            this.groupBox2.Location = new System.Drawing.Point(6, -3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(680, 285);
            this.groupBox2.TabIndex = 173;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Performances Test";
            // 
            // sketchviewUserControl12
            // 
            this.sketchviewUserControl12.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("sketchviewUserControl12.EnumItems")));
            this.sketchviewUserControl12.Font = new System.Drawing.Font("Arial", 9F);
            this.sketchviewUserControl12.GroupName = null;
            this.sketchviewUserControl12.HideLongLabel = true;
            this.sketchviewUserControl12.IsAcceptDiscard = false;
            this.sketchviewUserControl12.IsDirectMode = false;
            this.sketchviewUserControl12.LabelText = "Spare part check";
            this.sketchviewUserControl12.LabelWidth = 240F;
            this.sketchviewUserControl12.LinkedParameterName = "SparePartCheck";
            this.sketchviewUserControl12.Location = new System.Drawing.Point(19, 245);
            this.sketchviewUserControl12.Margin = new System.Windows.Forms.Padding(1);
            this.sketchviewUserControl12.MaxValue = "";
            this.sketchviewUserControl12.MinValue = "";
            this.sketchviewUserControl12.Name = "sketchviewUserControl12";
            this.sketchviewUserControl12.Size = new System.Drawing.Size(413, 29);
            this.sketchviewUserControl12.TabIndex = 174;
            this.sketchviewUserControl12.Value = "";
            this.sketchviewUserControl12.ValueControlEnabled = true;
            this.sketchviewUserControl12.ValueControlType = CommonDtmShared.Common.ValueControlType.Enum;
            this.sketchviewUserControl12.ValueControlWidth = 130F;
            this.sketchviewUserControl12.WTooltipText = "";
            // 
            // sketchviewUserControl11
            // 
            this.sketchviewUserControl11.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("sketchviewUserControl11.EnumItems")));
            this.sketchviewUserControl11.Font = new System.Drawing.Font("Arial", 9F);
            this.sketchviewUserControl11.GroupName = null;
            this.sketchviewUserControl11.HideLongLabel = true;
            this.sketchviewUserControl11.IsAcceptDiscard = false;
            this.sketchviewUserControl11.IsDirectMode = false;
            this.sketchviewUserControl11.LabelText = "Contracted maintenance procedure";
            this.sketchviewUserControl11.LabelWidth = 240F;
            this.sketchviewUserControl11.LinkedParameterName = "ContrMntProc";
            this.sketchviewUserControl11.Location = new System.Drawing.Point(19, 214);
            this.sketchviewUserControl11.Margin = new System.Windows.Forms.Padding(1);
            this.sketchviewUserControl11.MaxValue = "";
            this.sketchviewUserControl11.MinValue = "";
            this.sketchviewUserControl11.ModifiedCv = false;
            this.sketchviewUserControl11.Name = "sketchviewUserControl11";
            this.sketchviewUserControl11.Size = new System.Drawing.Size(413, 29);
            this.sketchviewUserControl11.TabIndex = 173;
            this.sketchviewUserControl11.Value = "";
            this.sketchviewUserControl11.ValueControlEnabled = true;
            this.sketchviewUserControl11.ValueControlType = CommonDtmShared.Common.ValueControlType.Enum;
            this.sketchviewUserControl11.ValueControlWidth = 130F;
            this.sketchviewUserControl11.WTooltipText = "";
            // 
            // sketchviewUserControl10
            // 
            this.sketchviewUserControl10.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("sketchviewUserControl10.EnumItems")));
            this.sketchviewUserControl10.Font = new System.Drawing.Font("Arial", 9F);
            this.sketchviewUserControl10.GroupName = null;
            this.sketchviewUserControl10.HideLongLabel = true;
            this.sketchviewUserControl10.IsAcceptDiscard = false;
            this.sketchviewUserControl10.IsDirectMode = false;
            this.sketchviewUserControl10.LabelText = "Deviation seriousness";
            this.sketchviewUserControl10.LabelWidth = 240F;
            this.sketchviewUserControl10.LinkedParameterName = "DevtnSeriousness";
            this.sketchviewUserControl10.Location = new System.Drawing.Point(19, 183);
            this.sketchviewUserControl10.Margin = new System.Windows.Forms.Padding(1);
            this.sketchviewUserControl10.MaxValue = "";
            this.sketchviewUserControl10.MinValue = "";
            this.sketchviewUserControl10.ModifiedCv = false;
            this.sketchviewUserControl10.Name = "sketchviewUserControl10";
            this.sketchviewUserControl10.Size = new System.Drawing.Size(413, 29);
            this.sketchviewUserControl10.TabIndex = 172;
            this.sketchviewUserControl10.Value = "";
            this.sketchviewUserControl10.ValueControlEnabled = true;
            this.sketchviewUserControl10.ValueControlType = CommonDtmShared.Common.ValueControlType.Enum;
            this.sketchviewUserControl10.ValueControlWidth = 130F;
            this.sketchviewUserControl10.WTooltipText = "";
            // 
            // sketchviewUserControl5
            // 
            this.sketchviewUserControl5.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("sketchviewUserControl5.EnumItems")));
            this.sketchviewUserControl5.Font = new System.Drawing.Font("Arial", 9F);
            this.sketchviewUserControl5.GroupName = null;
            this.sketchviewUserControl5.HideLongLabel = true;
            this.sketchviewUserControl5.IsAcceptDiscard = false;
            this.sketchviewUserControl5.IsDirectMode = false;
            this.sketchviewUserControl5.LabelText = "General deviations found";
            this.sketchviewUserControl5.LabelWidth = 240F;
            this.sketchviewUserControl5.LinkedParameterName = "GeneralDevsFound";
            this.sketchviewUserControl5.Location = new System.Drawing.Point(19, 152);
            this.sketchviewUserControl5.Margin = new System.Windows.Forms.Padding(1);
            this.sketchviewUserControl5.MaxValue = "";
            this.sketchviewUserControl5.MinValue = "";
            this.sketchviewUserControl5.ModifiedCv = false;
            this.sketchviewUserControl5.Name = "sketchviewUserControl5";
            this.sketchviewUserControl5.Size = new System.Drawing.Size(413, 29);
            this.sketchviewUserControl5.TabIndex = 171;
            this.sketchviewUserControl5.Value = "";
            this.sketchviewUserControl5.ValueControlEnabled = true;
            this.sketchviewUserControl5.ValueControlType = CommonDtmShared.Common.ValueControlType.Enum;
            this.sketchviewUserControl5.ValueControlWidth = 130F;
            this.sketchviewUserControl5.WTooltipText = "";
            // 
            // sketchviewUserControl6
            // 
            this.sketchviewUserControl6.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("sketchviewUserControl6.EnumItems")));
            this.sketchviewUserControl6.Font = new System.Drawing.Font("Arial", 9F);
            this.sketchviewUserControl6.GroupName = null;
            this.sketchviewUserControl6.HideLongLabel = true;
            this.sketchviewUserControl6.IsAcceptDiscard = false;
            this.sketchviewUserControl6.IsDirectMode = false;
            this.sketchviewUserControl6.LabelText = "Thermo graphic analysis";
            this.sketchviewUserControl6.LabelWidth = 240F;
            this.sketchviewUserControl6.LinkedParameterName = "ThermoGraAna";
            this.sketchviewUserControl6.Location = new System.Drawing.Point(19, 121);
            this.sketchviewUserControl6.Margin = new System.Windows.Forms.Padding(1);
            this.sketchviewUserControl6.MaxValue = "";
            this.sketchviewUserControl6.MinValue = "";
            this.sketchviewUserControl6.Name = "sketchviewUserControl6";
            this.sketchviewUserControl6.Size = new System.Drawing.Size(413, 29);
            this.sketchviewUserControl6.TabIndex = 170;
            this.sketchviewUserControl6.Value = "";
            this.sketchviewUserControl6.ValueControlEnabled = true;
            this.sketchviewUserControl6.ValueControlType = CommonDtmShared.Common.ValueControlType.Enum;
            this.sketchviewUserControl6.ValueControlWidth = 130F;
            this.sketchviewUserControl6.WTooltipText = "";
            // 
            // sketchviewUserControl7
            // 
            this.sketchviewUserControl7.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("sketchviewUserControl7.EnumItems")));
            this.sketchviewUserControl7.Font = new System.Drawing.Font("Arial", 9F);
            this.sketchviewUserControl7.GroupName = null;
            this.sketchviewUserControl7.HideLongLabel = true;
            this.sketchviewUserControl7.IsAcceptDiscard = false;
            this.sketchviewUserControl7.IsDirectMode = false;
            this.sketchviewUserControl7.LabelText = "Load test performed";
            this.sketchviewUserControl7.LabelWidth = 240F;
            this.sketchviewUserControl7.LinkedParameterName = "LoadTestDone";
            this.sketchviewUserControl7.Location = new System.Drawing.Point(19, 90);
            this.sketchviewUserControl7.Margin = new System.Windows.Forms.Padding(1);
            this.sketchviewUserControl7.MaxValue = "";
            this.sketchviewUserControl7.MinValue = "";
            this.sketchviewUserControl7.Name = "sketchviewUserControl7";
            this.sketchviewUserControl7.Size = new System.Drawing.Size(413, 29);
            this.sketchviewUserControl7.TabIndex = 169;
            this.sketchviewUserControl7.Value = "";
            this.sketchviewUserControl7.ValueControlEnabled = true;
            this.sketchviewUserControl7.ValueControlType = CommonDtmShared.Common.ValueControlType.Enum;
            this.sketchviewUserControl7.ValueControlWidth = 130F;
            this.sketchviewUserControl7.WTooltipText = "";
            // 
            // sketchviewUserControl8
            // 
            this.sketchviewUserControl8.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("sketchviewUserControl8.EnumItems")));
            this.sketchviewUserControl8.Font = new System.Drawing.Font("Arial", 9F);
            this.sketchviewUserControl8.GroupName = null;
            this.sketchviewUserControl8.HideLongLabel = true;
            this.sketchviewUserControl8.IsAcceptDiscard = false;
            this.sketchviewUserControl8.IsDirectMode = false;
            this.sketchviewUserControl8.LabelText = "Autotest performed";
            this.sketchviewUserControl8.LabelWidth = 240F;
            this.sketchviewUserControl8.LinkedParameterName = "AutoTestDone";
            this.sketchviewUserControl8.Location = new System.Drawing.Point(19, 59);
            this.sketchviewUserControl8.Margin = new System.Windows.Forms.Padding(1);
            this.sketchviewUserControl8.MaxValue = "";
            this.sketchviewUserControl8.MinValue = "";
            this.sketchviewUserControl8.Name = "sketchviewUserControl8";
            this.sketchviewUserControl8.Size = new System.Drawing.Size(413, 29);
            this.sketchviewUserControl8.TabIndex = 168;
            this.sketchviewUserControl8.Value = "";
            this.sketchviewUserControl8.ValueControlEnabled = true;
            this.sketchviewUserControl8.ValueControlType = CommonDtmShared.Common.ValueControlType.Enum;
            this.sketchviewUserControl8.ValueControlWidth = 130F;
            this.sketchviewUserControl8.WTooltipText = "";
            // 
            // sketchviewUserControl9
            // 
            this.sketchviewUserControl9.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("sketchviewUserControl9.EnumItems")));
            this.sketchviewUserControl9.Font = new System.Drawing.Font("Arial", 9F);
            this.sketchviewUserControl9.GroupName = null;
            this.sketchviewUserControl9.HideLongLabel = true;
            this.sketchviewUserControl9.IsAcceptDiscard = false;
            this.sketchviewUserControl9.IsDirectMode = false;
            this.sketchviewUserControl9.LabelText = "Hi-pot test";
            this.sketchviewUserControl9.LabelWidth = 240F;
            this.sketchviewUserControl9.LinkedParameterName = "HiPotTest";
            this.sketchviewUserControl9.Location = new System.Drawing.Point(19, 28);
            this.sketchviewUserControl9.Margin = new System.Windows.Forms.Padding(1);
            this.sketchviewUserControl9.MaxValue = "";
            this.sketchviewUserControl9.MinValue = "";
            this.sketchviewUserControl9.ModifiedCv = false;
            this.sketchviewUserControl9.Name = "sketchviewUserControl9";
            this.sketchviewUserControl9.Size = new System.Drawing.Size(413, 29);
            this.sketchviewUserControl9.TabIndex = 0;
            this.sketchviewUserControl9.Value = "";
            this.sketchviewUserControl9.ValueControlEnabled = true;
            this.sketchviewUserControl9.ValueControlType = CommonDtmShared.Common.ValueControlType.Enum;
            this.sketchviewUserControl9.ValueControlWidth = 130F;
            this.sketchviewUserControl9.WTooltipText = "";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.sketchviewUserControl14);
            this.groupBox1.Controls.Add(this.sketchviewUserControl15);
            this.groupBox1.Controls.Add(this.sketchviewUserControl16);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.groupBox1.ForeColor = System.Drawing.Color.FromArgb(0, 149, 48);
            this.groupBox1.Location = new System.Drawing.Point(6, 297);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(680, 156);
            this.groupBox1.TabIndex = 175;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Recommendation";
            // 
            // sketchviewUserControl14
            // 
            this.sketchviewUserControl14.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("sketchviewUserControl14.EnumItems")));
            this.sketchviewUserControl14.Font = new System.Drawing.Font("Arial", 9F);
            this.sketchviewUserControl14.GroupName = null;
            this.sketchviewUserControl14.HideLongLabel = true;
            this.sketchviewUserControl14.IsAcceptDiscard = false;
            this.sketchviewUserControl14.IsDirectMode = false;
            this.sketchviewUserControl14.LabelText = "Lifecycle status";
            this.sketchviewUserControl14.LabelWidth = 240F;
            this.sketchviewUserControl14.LinkedParameterName = "LifecycleSta";
            this.sketchviewUserControl14.Location = new System.Drawing.Point(19, 98);
            this.sketchviewUserControl14.Margin = new System.Windows.Forms.Padding(1);
            this.sketchviewUserControl14.MaxValue = "";
            this.sketchviewUserControl14.MinValue = "";
            this.sketchviewUserControl14.ModifiedCv = false;
            this.sketchviewUserControl14.Name = "sketchviewUserControl14";
            this.sketchviewUserControl14.Size = new System.Drawing.Size(413, 29);
            this.sketchviewUserControl14.TabIndex = 169;
            this.sketchviewUserControl14.Value = "";
            this.sketchviewUserControl14.ValueControlEnabled = true;
            this.sketchviewUserControl14.ValueControlType = CommonDtmShared.Common.ValueControlType.Enum;
            this.sketchviewUserControl14.ValueControlWidth = 130F;
            this.sketchviewUserControl14.WTooltipText = "";
            // 
            // sketchviewUserControl15
            // 
            this.sketchviewUserControl15.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("sketchviewUserControl15.EnumItems")));
            this.sketchviewUserControl15.Font = new System.Drawing.Font("Arial", 9F);
            this.sketchviewUserControl15.GroupName = null;
            this.sketchviewUserControl15.HideLongLabel = true;
            this.sketchviewUserControl15.IsAcceptDiscard = false;
            this.sketchviewUserControl15.IsDirectMode = false;
            this.sketchviewUserControl15.LabelText = "Greasing on Motor bearings recommended";
            this.sketchviewUserControl15.LabelWidth = 240F;
            this.sketchviewUserControl15.LinkedParameterName = "GreasOnMotorBeaRec";
            this.sketchviewUserControl15.Location = new System.Drawing.Point(19, 56);
            this.sketchviewUserControl15.Margin = new System.Windows.Forms.Padding(1);
            this.sketchviewUserControl15.MaxValue = "";
            this.sketchviewUserControl15.MinValue = "";
            this.sketchviewUserControl15.ModifiedCv = false;
            this.sketchviewUserControl15.Name = "sketchviewUserControl15";
            this.sketchviewUserControl15.Size = new System.Drawing.Size(413, 29);
            this.sketchviewUserControl15.TabIndex = 168;
            this.sketchviewUserControl15.Value = "";
            this.sketchviewUserControl15.ValueControlEnabled = true;
            this.sketchviewUserControl15.ValueControlType = CommonDtmShared.Common.ValueControlType.Enum;
            this.sketchviewUserControl15.ValueControlWidth = 130F;
            this.sketchviewUserControl15.WTooltipText = "";
            // 
            // sketchviewUserControl16
            // 
            this.sketchviewUserControl16.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("sketchviewUserControl16.EnumItems")));
            this.sketchviewUserControl16.Font = new System.Drawing.Font("Arial", 9F);
            this.sketchviewUserControl16.GroupName = null;
            this.sketchviewUserControl16.HideLongLabel = true;
            this.sketchviewUserControl16.IsAcceptDiscard = false;
            this.sketchviewUserControl16.IsDirectMode = false;
            this.sketchviewUserControl16.LabelText = "Recommended Improvements";
            this.sketchviewUserControl16.LabelWidth = 240F;
            this.sketchviewUserControl16.LinkedParameterName = "RecImprovements";
            this.sketchviewUserControl16.Location = new System.Drawing.Point(19, 25);
            this.sketchviewUserControl16.Margin = new System.Windows.Forms.Padding(1);
            this.sketchviewUserControl16.MaxValue = "";
            this.sketchviewUserControl16.MinValue = "";
            this.sketchviewUserControl16.Name = "sketchviewUserControl16";
            this.sketchviewUserControl16.Size = new System.Drawing.Size(413, 29);
            this.sketchviewUserControl16.TabIndex = 0;
            this.sketchviewUserControl16.Value = "";
            this.sketchviewUserControl16.ValueControlEnabled = true;
            this.sketchviewUserControl16.ValueControlType = CommonDtmShared.Common.ValueControlType.Enum;
            this.sketchviewUserControl16.ValueControlWidth = 130F;
            this.sketchviewUserControl16.WTooltipText = "";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label3.Location = new System.Drawing.Point(360, 338);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(7, 15);
            this.label3.TabIndex = 167;
            this.label3.Text = "\r\n";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label4.Location = new System.Drawing.Point(16, 339);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(0, 15);
            this.label4.TabIndex = 152;
            // 
            // MntReport4
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoScroll = true;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Location = new System.Drawing.Point(14, 17);
            this.Name = "MntReport4";
            this.Size = new System.Drawing.Size(693, 486);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
