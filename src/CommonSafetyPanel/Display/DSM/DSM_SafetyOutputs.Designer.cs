namespace CommonSafetyPanel.Display.DSM
{
  partial class DSM_SafetyOutputs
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

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DSM_SafetyOutputs));
      this.lblSafetyOutputs = new System.Windows.Forms.Label();
      this.lblPinNo = new System.Windows.Forms.Label();
      this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
      this.iPin11 = new CommonSafetyControls.SafetyAssignmentControl();
      this.iPin17 = new CommonSafetyControls.SafetyAssignmentControl();
      this.iPin23 = new CommonSafetyControls.SafetyAssignmentControl();
      this.iPin15 = new CommonSafetyControls.SafetyAssignmentControl();
      this.iPin21 = new CommonSafetyControls.SafetyAssignmentControl();
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.lblLabelsName = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.label3 = new System.Windows.Forms.Label();
      this.label4 = new System.Windows.Forms.Label();
      this.label5 = new System.Windows.Forms.Label();
      this.label6 = new System.Windows.Forms.Label();
      this.sq3AssignmentControl = new CommonSafetyControls.SafetyAssignmentControl();
      this.sq2bAssignmentControl = new CommonSafetyControls.SafetyAssignmentControl();
      this.sq2aAssignmentControl = new CommonSafetyControls.SafetyAssignmentControl();
      this.sq1AssignmentControl = new CommonSafetyControls.SafetyAssignmentControl();
      this.lblAssignments = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this.pictureBox2 = new System.Windows.Forms.PictureBox();
      this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
      this.tableLayoutPanel2.SuspendLayout();
      this.tableLayoutPanel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
      this.tableLayoutPanel3.SuspendLayout();
      this.SuspendLayout();
      // 
      // lblSafetyOutputs
      // 
      resources.ApplyResources(this.lblSafetyOutputs, "lblSafetyOutputs");
      this.lblSafetyOutputs.ForeColor = System.Drawing.Color.FromArgb(50, 173, 60);
      this.lblSafetyOutputs.Name = "lblSafetyOutputs";
      // 
      // lblPinNo
      // 
      resources.ApplyResources(this.lblPinNo, "lblPinNo");
      this.lblPinNo.BackColor = System.Drawing.Color.FromArgb(159, 164, 160);
      this.lblPinNo.ForeColor = System.Drawing.Color.White;
      this.lblPinNo.Name = "lblPinNo";
      // 
      // tableLayoutPanel2
      // 
      this.tableLayoutPanel2.BackColor = System.Drawing.Color.White;
      resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
      this.tableLayoutPanel2.Controls.Add(this.iPin11, 0, 5);
      this.tableLayoutPanel2.Controls.Add(this.iPin17, 0, 4);
      this.tableLayoutPanel2.Controls.Add(this.iPin23, 0, 3);
      this.tableLayoutPanel2.Controls.Add(this.iPin15, 0, 2);
      this.tableLayoutPanel2.Controls.Add(this.lblPinNo, 0, 0);
      this.tableLayoutPanel2.Controls.Add(this.iPin21, 0, 1);
      this.tableLayoutPanel2.Name = "tableLayoutPanel2";
      // 
      // iPin11
      // 
      this.iPin11.AssignmentBackColor = System.Drawing.Color.White;
      this.iPin11.AssignmentBorderStyle = System.Windows.Forms.BorderStyle.None;
      this.iPin11.AssignmentDescription = "Safety Function GDL";
      this.iPin11.AssignmentDescTextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.iPin11.AssignmentForeColor = System.Drawing.SystemColors.ControlText;
      this.iPin11.AssignmentLabelHeight = 19;
      this.iPin11.AssignmentLabelVisible = false;
      this.iPin11.AssignmentLabelWidth = 255;
      resources.ApplyResources(this.iPin11, "iPin11");
      this.iPin11.Name = "iPin11";
      this.iPin11.StatusBackColor = System.Drawing.Color.White;
      this.iPin11.StatusBorderStyle = System.Windows.Forms.BorderStyle.None;
      this.iPin11.StatusForeColor = System.Drawing.SystemColors.ControlText;
      this.iPin11.StatusLabelHeight = 23;
      this.iPin11.StatusLabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.iPin11.StatusLabelVisible = true;
      this.iPin11.StatusLabelWidth = 27;
      this.iPin11.StatusText = "11";
      // 
      // iPin17
      // 
      this.iPin17.AssignmentBackColor = System.Drawing.Color.White;
      this.iPin17.AssignmentBorderStyle = System.Windows.Forms.BorderStyle.None;
      this.iPin17.AssignmentDescription = "Safety Function GDL";
      this.iPin17.AssignmentDescTextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.iPin17.AssignmentForeColor = System.Drawing.SystemColors.ControlText;
      this.iPin17.AssignmentLabelHeight = 19;
      this.iPin17.AssignmentLabelVisible = false;
      this.iPin17.AssignmentLabelWidth = 255;
      resources.ApplyResources(this.iPin17, "iPin17");
      this.iPin17.Name = "iPin17";
      this.iPin17.StatusBackColor = System.Drawing.Color.White;
      this.iPin17.StatusBorderStyle = System.Windows.Forms.BorderStyle.None;
      this.iPin17.StatusForeColor = System.Drawing.SystemColors.ControlText;
      this.iPin17.StatusLabelHeight = 23;
      this.iPin17.StatusLabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.iPin17.StatusLabelVisible = true;
      this.iPin17.StatusLabelWidth = 27;
      this.iPin17.StatusText = "17";
      // 
      // iPin23
      // 
      this.iPin23.AssignmentBackColor = System.Drawing.Color.White;
      this.iPin23.AssignmentBorderStyle = System.Windows.Forms.BorderStyle.None;
      this.iPin23.AssignmentDescription = "Safety Function GDL";
      this.iPin23.AssignmentDescTextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.iPin23.AssignmentForeColor = System.Drawing.SystemColors.ControlText;
      this.iPin23.AssignmentLabelHeight = 19;
      this.iPin23.AssignmentLabelVisible = false;
      this.iPin23.AssignmentLabelWidth = 255;
      resources.ApplyResources(this.iPin23, "iPin23");
      this.iPin23.Name = "iPin23";
      this.iPin23.StatusBackColor = System.Drawing.Color.White;
      this.iPin23.StatusBorderStyle = System.Windows.Forms.BorderStyle.None;
      this.iPin23.StatusForeColor = System.Drawing.SystemColors.ControlText;
      this.iPin23.StatusLabelHeight = 23;
      this.iPin23.StatusLabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.iPin23.StatusLabelVisible = true;
      this.iPin23.StatusLabelWidth = 27;
      this.iPin23.StatusText = "23";
      // 
      // iPin15
      // 
      this.iPin15.AssignmentBackColor = System.Drawing.Color.White;
      this.iPin15.AssignmentBorderStyle = System.Windows.Forms.BorderStyle.None;
      this.iPin15.AssignmentDescription = "Safety Function GDL";
      this.iPin15.AssignmentDescTextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.iPin15.AssignmentForeColor = System.Drawing.SystemColors.ControlText;
      this.iPin15.AssignmentLabelHeight = 19;
      this.iPin15.AssignmentLabelVisible = false;
      this.iPin15.AssignmentLabelWidth = 255;
      resources.ApplyResources(this.iPin15, "iPin15");
      this.iPin15.Name = "iPin15";
      this.iPin15.StatusBackColor = System.Drawing.Color.White;
      this.iPin15.StatusBorderStyle = System.Windows.Forms.BorderStyle.None;
      this.iPin15.StatusForeColor = System.Drawing.SystemColors.ControlText;
      this.iPin15.StatusLabelHeight = 23;
      this.iPin15.StatusLabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.iPin15.StatusLabelVisible = true;
      this.iPin15.StatusLabelWidth = 27;
      this.iPin15.StatusText = "15";
      // 
      // iPin21
      // 
      this.iPin21.AssignmentBackColor = System.Drawing.Color.White;
      this.iPin21.AssignmentBorderStyle = System.Windows.Forms.BorderStyle.None;
      this.iPin21.AssignmentDescription = "Safety Function GDL";
      this.iPin21.AssignmentDescTextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.iPin21.AssignmentForeColor = System.Drawing.SystemColors.ControlText;
      this.iPin21.AssignmentLabelHeight = 19;
      this.iPin21.AssignmentLabelVisible = false;
      this.iPin21.AssignmentLabelWidth = 255;
      resources.ApplyResources(this.iPin21, "iPin21");
      this.iPin21.Name = "iPin21";
      this.iPin21.StatusBackColor = System.Drawing.Color.White;
      this.iPin21.StatusBorderStyle = System.Windows.Forms.BorderStyle.None;
      this.iPin21.StatusForeColor = System.Drawing.SystemColors.ControlText;
      this.iPin21.StatusLabelHeight = 23;
      this.iPin21.StatusLabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.iPin21.StatusLabelVisible = true;
      this.iPin21.StatusLabelWidth = 27;
      this.iPin21.StatusText = "21";
      // 
      // tableLayoutPanel1
      // 
      this.tableLayoutPanel1.BackColor = System.Drawing.Color.White;
      resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
      this.tableLayoutPanel1.Controls.Add(this.lblLabelsName, 0, 0);
      this.tableLayoutPanel1.Controls.Add(this.label2, 0, 1);
      this.tableLayoutPanel1.Controls.Add(this.label3, 0, 2);
      this.tableLayoutPanel1.Controls.Add(this.label4, 0, 3);
      this.tableLayoutPanel1.Controls.Add(this.label5, 0, 4);
      this.tableLayoutPanel1.Controls.Add(this.label6, 0, 5);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      // 
      // lblLabelsName
      // 
      resources.ApplyResources(this.lblLabelsName, "lblLabelsName");
      this.lblLabelsName.BackColor = System.Drawing.Color.FromArgb(159, 164, 160);
      this.lblLabelsName.ForeColor = System.Drawing.Color.White;
      this.lblLabelsName.Name = "lblLabelsName";
      // 
      // label2
      // 
      resources.ApplyResources(this.label2, "label2");
      this.label2.Name = "label2";
      // 
      // label3
      // 
      resources.ApplyResources(this.label3, "label3");
      this.label3.Name = "label3";
      // 
      // label4
      // 
      resources.ApplyResources(this.label4, "label4");
      this.label4.Name = "label4";
      // 
      // label5
      // 
      resources.ApplyResources(this.label5, "label5");
      this.label5.Name = "label5";
      // 
      // label6
      // 
      resources.ApplyResources(this.label6, "label6");
      this.label6.Name = "label6";
      // 
      // sq3AssignmentControl
      // 
      this.sq3AssignmentControl.AssignmentBackColor = System.Drawing.Color.White;
      this.sq3AssignmentControl.AssignmentBorderStyle = System.Windows.Forms.BorderStyle.None;
      this.sq3AssignmentControl.AssignmentDescription = "Not Assigned";
      this.sq3AssignmentControl.AssignmentDescTextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.sq3AssignmentControl.AssignmentForeColor = System.Drawing.SystemColors.ControlText;
      this.sq3AssignmentControl.AssignmentLabelHeight = 25;
      this.sq3AssignmentControl.AssignmentLabelVisible = true;
      this.sq3AssignmentControl.AssignmentLabelWidth = 255;
      resources.ApplyResources(this.sq3AssignmentControl, "sq3AssignmentControl");
      this.sq3AssignmentControl.Name = "sq3AssignmentControl";
      this.sq3AssignmentControl.StatusBackColor = System.Drawing.Color.White;
      this.sq3AssignmentControl.StatusBorderStyle = System.Windows.Forms.BorderStyle.None;
      this.sq3AssignmentControl.StatusForeColor = System.Drawing.SystemColors.ControlText;
      this.sq3AssignmentControl.StatusLabelHeight = 19;
      this.sq3AssignmentControl.StatusLabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.sq3AssignmentControl.StatusLabelVisible = false;
      this.sq3AssignmentControl.StatusLabelWidth = 71;
      this.sq3AssignmentControl.StatusText = "Status";
      // 
      // sq2bAssignmentControl
      // 
      this.sq2bAssignmentControl.AssignmentBackColor = System.Drawing.Color.White;
      this.sq2bAssignmentControl.AssignmentBorderStyle = System.Windows.Forms.BorderStyle.None;
      this.sq2bAssignmentControl.AssignmentDescription = "Not Assigned";
      this.sq2bAssignmentControl.AssignmentDescTextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.sq2bAssignmentControl.AssignmentForeColor = System.Drawing.SystemColors.ControlText;
      this.sq2bAssignmentControl.AssignmentLabelHeight = 25;
      this.sq2bAssignmentControl.AssignmentLabelVisible = true;
      this.sq2bAssignmentControl.AssignmentLabelWidth = 255;
      resources.ApplyResources(this.sq2bAssignmentControl, "sq2bAssignmentControl");
      this.sq2bAssignmentControl.Name = "sq2bAssignmentControl";
      this.sq2bAssignmentControl.StatusBackColor = System.Drawing.Color.White;
      this.sq2bAssignmentControl.StatusBorderStyle = System.Windows.Forms.BorderStyle.None;
      this.sq2bAssignmentControl.StatusForeColor = System.Drawing.SystemColors.ControlText;
      this.sq2bAssignmentControl.StatusLabelHeight = 19;
      this.sq2bAssignmentControl.StatusLabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.sq2bAssignmentControl.StatusLabelVisible = false;
      this.sq2bAssignmentControl.StatusLabelWidth = 71;
      this.sq2bAssignmentControl.StatusText = "Status";
      // 
      // sq2aAssignmentControl
      // 
      this.sq2aAssignmentControl.AssignmentBackColor = System.Drawing.Color.White;
      this.sq2aAssignmentControl.AssignmentBorderStyle = System.Windows.Forms.BorderStyle.None;
      this.sq2aAssignmentControl.AssignmentDescription = "Not Assigned";
      this.sq2aAssignmentControl.AssignmentDescTextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.sq2aAssignmentControl.AssignmentForeColor = System.Drawing.SystemColors.ControlText;
      this.sq2aAssignmentControl.AssignmentLabelHeight = 25;
      this.sq2aAssignmentControl.AssignmentLabelVisible = true;
      this.sq2aAssignmentControl.AssignmentLabelWidth = 255;
      resources.ApplyResources(this.sq2aAssignmentControl, "sq2aAssignmentControl");
      this.sq2aAssignmentControl.Name = "sq2aAssignmentControl";
      this.sq2aAssignmentControl.StatusBackColor = System.Drawing.Color.White;
      this.sq2aAssignmentControl.StatusBorderStyle = System.Windows.Forms.BorderStyle.None;
      this.sq2aAssignmentControl.StatusForeColor = System.Drawing.SystemColors.ControlText;
      this.sq2aAssignmentControl.StatusLabelHeight = 19;
      this.sq2aAssignmentControl.StatusLabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.sq2aAssignmentControl.StatusLabelVisible = false;
      this.sq2aAssignmentControl.StatusLabelWidth = 71;
      this.sq2aAssignmentControl.StatusText = "Status";
      // 
      // sq1AssignmentControl
      // 
      resources.ApplyResources(this.sq1AssignmentControl, "sq1AssignmentControl");
      this.sq1AssignmentControl.AssignmentBackColor = System.Drawing.Color.White;
      this.sq1AssignmentControl.AssignmentBorderStyle = System.Windows.Forms.BorderStyle.None;
      this.sq1AssignmentControl.AssignmentDescription = "Not Assigned";
      this.sq1AssignmentControl.AssignmentDescTextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.sq1AssignmentControl.AssignmentForeColor = System.Drawing.SystemColors.ControlText;
      this.sq1AssignmentControl.AssignmentLabelHeight = 25;
      this.sq1AssignmentControl.AssignmentLabelVisible = true;
      this.sq1AssignmentControl.AssignmentLabelWidth = 255;
      this.sq1AssignmentControl.Name = "sq1AssignmentControl";
      this.sq1AssignmentControl.StatusBackColor = System.Drawing.Color.White;
      this.sq1AssignmentControl.StatusBorderStyle = System.Windows.Forms.BorderStyle.None;
      this.sq1AssignmentControl.StatusForeColor = System.Drawing.SystemColors.ControlText;
      this.sq1AssignmentControl.StatusLabelHeight = 19;
      this.sq1AssignmentControl.StatusLabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.sq1AssignmentControl.StatusLabelVisible = false;
      this.sq1AssignmentControl.StatusLabelWidth = 71;
      this.sq1AssignmentControl.StatusText = "Status";
      // 
      // lblAssignments
      // 
      resources.ApplyResources(this.lblAssignments, "lblAssignments");
      this.lblAssignments.BackColor = System.Drawing.Color.FromArgb(159, 164, 160);
      this.lblAssignments.ForeColor = System.Drawing.Color.White;
      this.lblAssignments.Name = "lblAssignments";
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.BackColor = System.Drawing.Color.FromArgb(159, 164, 160);
      this.label1.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
      this.label1.Name = "label1";
      // 
      // pictureBox2
      // 
      resources.ApplyResources(this.pictureBox2, "pictureBox2");
      this.pictureBox2.Image = global::CommonSafetyPanel.Properties.Resources.LabelsLeft;
      this.pictureBox2.Name = "pictureBox2";
      this.pictureBox2.TabStop = false;
      // 
      // tableLayoutPanel3
      // 
      this.tableLayoutPanel3.BackColor = System.Drawing.Color.White;
      resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
      this.tableLayoutPanel3.Controls.Add(this.sq2aAssignmentControl, 0, 2);
      this.tableLayoutPanel3.Controls.Add(this.sq2bAssignmentControl, 0, 3);
      this.tableLayoutPanel3.Controls.Add(this.sq3AssignmentControl, 0, 4);
      this.tableLayoutPanel3.Controls.Add(this.sq1AssignmentControl, 0, 1);
      this.tableLayoutPanel3.Controls.Add(this.pictureBox2, 1, 1);
      this.tableLayoutPanel3.Controls.Add(this.label1, 1, 0);
      this.tableLayoutPanel3.Controls.Add(this.lblAssignments, 0, 0);
      this.tableLayoutPanel3.Name = "tableLayoutPanel3";
      // 
      // DSM_SafetyOutputs
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      resources.ApplyResources(this, "$this");
      this.Controls.Add(this.tableLayoutPanel3);
      this.Controls.Add(this.tableLayoutPanel1);
      this.Controls.Add(this.tableLayoutPanel2);
      this.Controls.Add(this.lblSafetyOutputs);
      this.Name = "DSM_SafetyOutputs";
      this.tableLayoutPanel2.ResumeLayout(false);
      this.tableLayoutPanel2.PerformLayout();
      this.tableLayoutPanel1.ResumeLayout(false);
      this.tableLayoutPanel1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
      this.tableLayoutPanel3.ResumeLayout(false);
      this.tableLayoutPanel3.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private System.Windows.Forms.Label lblSafetyOutputs;
    private CommonSafetyControls.SafetyAssignmentControl iPin11;
    private CommonSafetyControls.SafetyAssignmentControl iPin17;
    private CommonSafetyControls.SafetyAssignmentControl iPin23;
    private CommonSafetyControls.SafetyAssignmentControl iPin15;
    private System.Windows.Forms.Label lblPinNo;
    private CommonSafetyControls.SafetyAssignmentControl iPin21;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.Label lblLabelsName;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.Label label6;
    private CommonSafetyControls.SafetyAssignmentControl sq3AssignmentControl;
    private CommonSafetyControls.SafetyAssignmentControl sq2bAssignmentControl;
    private CommonSafetyControls.SafetyAssignmentControl sq2aAssignmentControl;
    private CommonSafetyControls.SafetyAssignmentControl sq1AssignmentControl;
    private System.Windows.Forms.Label lblAssignments;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.PictureBox pictureBox2;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
  }
}
