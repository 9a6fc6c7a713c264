namespace CommonSafetyPanel.Display.ISM
{
    partial class ISM_SafetyInputs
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ISM_SafetyInputs));
            this.lblSafetyInputs = new System.Windows.Forms.Label();
            this.lblPinNo = new System.Windows.Forms.Label();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.iPin16 = new CommonSafetyControls.SafetyAssignmentControl();
            this.iPin8 = new CommonSafetyControls.SafetyAssignmentControl();
            this.iPin22 = new CommonSafetyControls.SafetyAssignmentControl();
            this.iPin4 = new CommonSafetyControls.SafetyAssignmentControl();
            this.iPin18 = new CommonSafetyControls.SafetyAssignmentControl();
            this.iPin6 = new CommonSafetyControls.SafetyAssignmentControl();
            this.iPin20 = new CommonSafetyControls.SafetyAssignmentControl();
            this.iPin10 = new CommonSafetyControls.SafetyAssignmentControl();
            this.iPin24 = new CommonSafetyControls.SafetyAssignmentControl();
            this.iPin14 = new CommonSafetyControls.SafetyAssignmentControl();
            this.iPin12 = new CommonSafetyControls.SafetyAssignmentControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblLabelsName = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblAssignments = new System.Windows.Forms.Label();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.SI3AssignmentControl = new CommonSafetyControls.SafetyAssignmentControl();
            this.SI4AssignmentControl = new CommonSafetyControls.SafetyAssignmentControl();
            this.SI2AssignmentControl = new CommonSafetyControls.SafetyAssignmentControl();
            this.SI6AssignmentControl = new CommonSafetyControls.SafetyAssignmentControl();
            this.SI7AssignmentControl = new CommonSafetyControls.SafetyAssignmentControl();
            this.SI5AssignmentControl = new CommonSafetyControls.SafetyAssignmentControl();
            this.SI1AssignmentControl = new CommonSafetyControls.SafetyAssignmentControl();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSafetyInputs
            // 
            resources.ApplyResources(this.lblSafetyInputs, "lblSafetyInputs");
            this.lblSafetyInputs.ForeColor = System.Drawing.Color.FromArgb(50, 173, 60);
            this.lblSafetyInputs.Name = "lblSafetyInputs";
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
            this.tableLayoutPanel2.Controls.Add(this.iPin16, 0, 9);
            this.tableLayoutPanel2.Controls.Add(this.iPin8, 0, 8);
            this.tableLayoutPanel2.Controls.Add(this.iPin22, 0, 7);
            this.tableLayoutPanel2.Controls.Add(this.iPin4, 0, 6);
            this.tableLayoutPanel2.Controls.Add(this.iPin18, 0, 5);
            this.tableLayoutPanel2.Controls.Add(this.iPin6, 0, 4);
            this.tableLayoutPanel2.Controls.Add(this.iPin20, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.iPin10, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.lblPinNo, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.iPin24, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.iPin14, 0, 10);
            this.tableLayoutPanel2.Controls.Add(this.iPin12, 0, 11);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // iPin16
            // 
            this.iPin16.AssignmentBackColor = System.Drawing.Color.White;
            this.iPin16.AssignmentBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.iPin16.AssignmentDescription = "Safety Function GDL";
            this.iPin16.AssignmentDescTextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.iPin16.AssignmentForeColor = System.Drawing.SystemColors.ControlText;
            this.iPin16.AssignmentLabelHeight = 19;
            this.iPin16.AssignmentLabelVisible = false;
            this.iPin16.AssignmentLabelWidth = 255;
            resources.ApplyResources(this.iPin16, "iPin16");
            this.iPin16.Name = "iPin16";
            this.iPin16.StatusBackColor = System.Drawing.Color.White;
            this.iPin16.StatusBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.iPin16.StatusForeColor = System.Drawing.SystemColors.ControlText;
            this.iPin16.StatusLabelHeight = 23;
            this.iPin16.StatusLabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.iPin16.StatusLabelVisible = true;
            this.iPin16.StatusLabelWidth = 27;
            this.iPin16.StatusText = "16";
            // 
            // iPin8
            // 
            this.iPin8.AssignmentBackColor = System.Drawing.Color.White;
            this.iPin8.AssignmentBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.iPin8.AssignmentDescription = "Safety Function GDL";
            this.iPin8.AssignmentDescTextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.iPin8.AssignmentForeColor = System.Drawing.SystemColors.ControlText;
            this.iPin8.AssignmentLabelHeight = 19;
            this.iPin8.AssignmentLabelVisible = false;
            this.iPin8.AssignmentLabelWidth = 255;
            resources.ApplyResources(this.iPin8, "iPin8");
            this.iPin8.Name = "iPin8";
            this.iPin8.StatusBackColor = System.Drawing.Color.White;
            this.iPin8.StatusBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.iPin8.StatusForeColor = System.Drawing.SystemColors.ControlText;
            this.iPin8.StatusLabelHeight = 23;
            this.iPin8.StatusLabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.iPin8.StatusLabelVisible = true;
            this.iPin8.StatusLabelWidth = 27;
            this.iPin8.StatusText = "8";
            // 
            // iPin22
            // 
            this.iPin22.AssignmentBackColor = System.Drawing.Color.White;
            this.iPin22.AssignmentBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.iPin22.AssignmentDescription = "Safety Function GDL";
            this.iPin22.AssignmentDescTextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.iPin22.AssignmentForeColor = System.Drawing.SystemColors.ControlText;
            this.iPin22.AssignmentLabelHeight = 19;
            this.iPin22.AssignmentLabelVisible = false;
            this.iPin22.AssignmentLabelWidth = 255;
            resources.ApplyResources(this.iPin22, "iPin22");
            this.iPin22.Name = "iPin22";
            this.iPin22.StatusBackColor = System.Drawing.Color.White;
            this.iPin22.StatusBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.iPin22.StatusForeColor = System.Drawing.SystemColors.ControlText;
            this.iPin22.StatusLabelHeight = 23;
            this.iPin22.StatusLabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.iPin22.StatusLabelVisible = true;
            this.iPin22.StatusLabelWidth = 27;
            this.iPin22.StatusText = "22";
            // 
            // iPin4
            // 
            this.iPin4.AssignmentBackColor = System.Drawing.Color.White;
            this.iPin4.AssignmentBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.iPin4.AssignmentDescription = "Safety Function GDL";
            this.iPin4.AssignmentDescTextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.iPin4.AssignmentForeColor = System.Drawing.SystemColors.ControlText;
            this.iPin4.AssignmentLabelHeight = 19;
            this.iPin4.AssignmentLabelVisible = false;
            this.iPin4.AssignmentLabelWidth = 255;
            resources.ApplyResources(this.iPin4, "iPin4");
            this.iPin4.Name = "iPin4";
            this.iPin4.StatusBackColor = System.Drawing.Color.White;
            this.iPin4.StatusBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.iPin4.StatusForeColor = System.Drawing.SystemColors.ControlText;
            this.iPin4.StatusLabelHeight = 23;
            this.iPin4.StatusLabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.iPin4.StatusLabelVisible = true;
            this.iPin4.StatusLabelWidth = 27;
            this.iPin4.StatusText = "4";
            // 
            // iPin18
            // 
            this.iPin18.AssignmentBackColor = System.Drawing.Color.White;
            this.iPin18.AssignmentBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.iPin18.AssignmentDescription = "Safety Function GDL";
            this.iPin18.AssignmentDescTextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.iPin18.AssignmentForeColor = System.Drawing.SystemColors.ControlText;
            this.iPin18.AssignmentLabelHeight = 19;
            this.iPin18.AssignmentLabelVisible = false;
            this.iPin18.AssignmentLabelWidth = 255;
            resources.ApplyResources(this.iPin18, "iPin18");
            this.iPin18.Name = "iPin18";
            this.iPin18.StatusBackColor = System.Drawing.Color.White;
            this.iPin18.StatusBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.iPin18.StatusForeColor = System.Drawing.SystemColors.ControlText;
            this.iPin18.StatusLabelHeight = 23;
            this.iPin18.StatusLabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.iPin18.StatusLabelVisible = true;
            this.iPin18.StatusLabelWidth = 27;
            this.iPin18.StatusText = "18";
            // 
            // iPin6
            // 
            this.iPin6.AssignmentBackColor = System.Drawing.Color.White;
            this.iPin6.AssignmentBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.iPin6.AssignmentDescription = "Safety Function GDL";
            this.iPin6.AssignmentDescTextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.iPin6.AssignmentForeColor = System.Drawing.SystemColors.ControlText;
            this.iPin6.AssignmentLabelHeight = 19;
            this.iPin6.AssignmentLabelVisible = false;
            this.iPin6.AssignmentLabelWidth = 255;
            resources.ApplyResources(this.iPin6, "iPin6");
            this.iPin6.Name = "iPin6";
            this.iPin6.StatusBackColor = System.Drawing.Color.White;
            this.iPin6.StatusBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.iPin6.StatusForeColor = System.Drawing.SystemColors.ControlText;
            this.iPin6.StatusLabelHeight = 23;
            this.iPin6.StatusLabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.iPin6.StatusLabelVisible = true;
            this.iPin6.StatusLabelWidth = 27;
            this.iPin6.StatusText = "6";
            // 
            // iPin20
            // 
            this.iPin20.AssignmentBackColor = System.Drawing.Color.White;
            this.iPin20.AssignmentBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.iPin20.AssignmentDescription = "Safety Function GDL";
            this.iPin20.AssignmentDescTextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.iPin20.AssignmentForeColor = System.Drawing.SystemColors.ControlText;
            this.iPin20.AssignmentLabelHeight = 19;
            this.iPin20.AssignmentLabelVisible = false;
            this.iPin20.AssignmentLabelWidth = 255;
            resources.ApplyResources(this.iPin20, "iPin20");
            this.iPin20.Name = "iPin20";
            this.iPin20.StatusBackColor = System.Drawing.Color.White;
            this.iPin20.StatusBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.iPin20.StatusForeColor = System.Drawing.SystemColors.ControlText;
            this.iPin20.StatusLabelHeight = 23;
            this.iPin20.StatusLabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.iPin20.StatusLabelVisible = true;
            this.iPin20.StatusLabelWidth = 27;
            this.iPin20.StatusText = "20";
            // 
            // iPin10
            // 
            this.iPin10.AssignmentBackColor = System.Drawing.Color.White;
            this.iPin10.AssignmentBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.iPin10.AssignmentDescription = "Safety Function GDL";
            this.iPin10.AssignmentDescTextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.iPin10.AssignmentForeColor = System.Drawing.SystemColors.ControlText;
            this.iPin10.AssignmentLabelHeight = 19;
            this.iPin10.AssignmentLabelVisible = false;
            this.iPin10.AssignmentLabelWidth = 255;
            resources.ApplyResources(this.iPin10, "iPin10");
            this.iPin10.Name = "iPin10";
            this.iPin10.StatusBackColor = System.Drawing.Color.White;
            this.iPin10.StatusBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.iPin10.StatusForeColor = System.Drawing.SystemColors.ControlText;
            this.iPin10.StatusLabelHeight = 23;
            this.iPin10.StatusLabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.iPin10.StatusLabelVisible = true;
            this.iPin10.StatusLabelWidth = 27;
            this.iPin10.StatusText = "10";
            // 
            // iPin24
            // 
            this.iPin24.AssignmentBackColor = System.Drawing.Color.White;
            this.iPin24.AssignmentBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.iPin24.AssignmentDescription = "Safety Function GDL";
            this.iPin24.AssignmentDescTextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.iPin24.AssignmentForeColor = System.Drawing.SystemColors.ControlText;
            this.iPin24.AssignmentLabelHeight = 19;
            this.iPin24.AssignmentLabelVisible = false;
            this.iPin24.AssignmentLabelWidth = 255;
            resources.ApplyResources(this.iPin24, "iPin24");
            this.iPin24.Name = "iPin24";
            this.iPin24.StatusBackColor = System.Drawing.Color.White;
            this.iPin24.StatusBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.iPin24.StatusForeColor = System.Drawing.SystemColors.ControlText;
            this.iPin24.StatusLabelHeight = 23;
            this.iPin24.StatusLabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.iPin24.StatusLabelVisible = true;
            this.iPin24.StatusLabelWidth = 27;
            this.iPin24.StatusText = "24";
            // 
            // iPin14
            // 
            this.iPin14.AssignmentBackColor = System.Drawing.Color.White;
            this.iPin14.AssignmentBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.iPin14.AssignmentDescription = "Safety Function GDL";
            this.iPin14.AssignmentDescTextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.iPin14.AssignmentForeColor = System.Drawing.SystemColors.ControlText;
            this.iPin14.AssignmentLabelHeight = 19;
            this.iPin14.AssignmentLabelVisible = false;
            this.iPin14.AssignmentLabelWidth = 255;
            resources.ApplyResources(this.iPin14, "iPin14");
            this.iPin14.Name = "iPin14";
            this.iPin14.StatusBackColor = System.Drawing.Color.White;
            this.iPin14.StatusBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.iPin14.StatusForeColor = System.Drawing.SystemColors.ControlText;
            this.iPin14.StatusLabelHeight = 23;
            this.iPin14.StatusLabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.iPin14.StatusLabelVisible = true;
            this.iPin14.StatusLabelWidth = 27;
            this.iPin14.StatusText = "14";
            // 
            // iPin12
            // 
            this.iPin12.AssignmentBackColor = System.Drawing.Color.White;
            this.iPin12.AssignmentBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.iPin12.AssignmentDescription = "Safety Function GDL";
            this.iPin12.AssignmentDescTextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.iPin12.AssignmentForeColor = System.Drawing.SystemColors.ControlText;
            this.iPin12.AssignmentLabelHeight = 19;
            this.iPin12.AssignmentLabelVisible = false;
            this.iPin12.AssignmentLabelWidth = 255;
            resources.ApplyResources(this.iPin12, "iPin12");
            this.iPin12.Name = "iPin12";
            this.iPin12.StatusBackColor = System.Drawing.Color.White;
            this.iPin12.StatusBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.iPin12.StatusForeColor = System.Drawing.SystemColors.ControlText;
            this.iPin12.StatusLabelHeight = 23;
            this.iPin12.StatusLabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.iPin12.StatusLabelVisible = true;
            this.iPin12.StatusLabelWidth = 27;
            this.iPin12.StatusText = "12";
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
            this.tableLayoutPanel1.Controls.Add(this.label7, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.label8, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.label9, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.label10, 0, 9);
            this.tableLayoutPanel1.Controls.Add(this.label11, 0, 10);
            this.tableLayoutPanel1.Controls.Add(this.label12, 0, 11);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Paint += new System.Windows.Forms.PaintEventHandler(this.tableLayoutPanel1_Paint);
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
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.pictureBox2, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.lblAssignments, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.pictureBox3, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.pictureBox4, 0, 3);
            this.tableLayoutPanel3.Controls.Add(this.pictureBox5, 0, 4);
            this.tableLayoutPanel3.Controls.Add(this.SI3AssignmentControl, 1, 2);
            this.tableLayoutPanel3.Controls.Add(this.SI4AssignmentControl, 1, 3);
            this.tableLayoutPanel3.Controls.Add(this.SI2AssignmentControl, 1, 4);
            this.tableLayoutPanel3.Controls.Add(this.SI6AssignmentControl, 1, 5);
            this.tableLayoutPanel3.Controls.Add(this.SI7AssignmentControl, 1, 6);
            this.tableLayoutPanel3.Controls.Add(this.SI5AssignmentControl, 1, 7);
            this.tableLayoutPanel3.Controls.Add(this.SI1AssignmentControl, 1, 1);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // pictureBox2
            // 
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Image = global::CommonSafetyPanel.Properties.Resources.Labels;
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.FromArgb(159, 164, 160);
            this.label1.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.label1.Name = "label1";
            // 
            // lblAssignments
            // 
            resources.ApplyResources(this.lblAssignments, "lblAssignments");
            this.lblAssignments.BackColor = System.Drawing.Color.FromArgb(159, 164, 160);
            this.lblAssignments.ForeColor = System.Drawing.Color.White;
            this.lblAssignments.Name = "lblAssignments";
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = global::CommonSafetyPanel.Properties.Resources.Labels;
            resources.ApplyResources(this.pictureBox3, "pictureBox3");
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.TabStop = false;
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = global::CommonSafetyPanel.Properties.Resources.Labels;
            resources.ApplyResources(this.pictureBox4, "pictureBox4");
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.TabStop = false;
            // 
            // pictureBox5
            // 
            this.pictureBox5.Image = global::CommonSafetyPanel.Properties.Resources.Labels;
            resources.ApplyResources(this.pictureBox5, "pictureBox5");
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.TabStop = false;
            // 
            // SI3AssignmentControl
            // 
            resources.ApplyResources(this.SI3AssignmentControl, "SI3AssignmentControl");
            this.SI3AssignmentControl.AssignmentBackColor = System.Drawing.Color.White;
            this.SI3AssignmentControl.AssignmentBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.SI3AssignmentControl.AssignmentDescription = "Mode Selection Switch";
            this.SI3AssignmentControl.AssignmentDescTextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.SI3AssignmentControl.AssignmentForeColor = System.Drawing.SystemColors.ControlText;
            this.SI3AssignmentControl.AssignmentLabelHeight = 25;
            this.SI3AssignmentControl.AssignmentLabelVisible = true;
            this.SI3AssignmentControl.AssignmentLabelWidth = 255;
            this.SI3AssignmentControl.Name = "SI3AssignmentControl";
            this.SI3AssignmentControl.StatusBackColor = System.Drawing.Color.White;
            this.SI3AssignmentControl.StatusBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.SI3AssignmentControl.StatusForeColor = System.Drawing.SystemColors.ControlText;
            this.SI3AssignmentControl.StatusLabelHeight = 19;
            this.SI3AssignmentControl.StatusLabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.SI3AssignmentControl.StatusLabelVisible = false;
            this.SI3AssignmentControl.StatusLabelWidth = 71;
            this.SI3AssignmentControl.StatusText = "Status";
            // 
            // SI4AssignmentControl
            // 
            resources.ApplyResources(this.SI4AssignmentControl, "SI4AssignmentControl");
            this.SI4AssignmentControl.AssignmentBackColor = System.Drawing.Color.White;
            this.SI4AssignmentControl.AssignmentBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.SI4AssignmentControl.AssignmentDescription = "Enable Switch";
            this.SI4AssignmentControl.AssignmentDescTextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.SI4AssignmentControl.AssignmentForeColor = System.Drawing.SystemColors.ControlText;
            this.SI4AssignmentControl.AssignmentLabelHeight = 25;
            this.SI4AssignmentControl.AssignmentLabelVisible = true;
            this.SI4AssignmentControl.AssignmentLabelWidth = 255;
            this.SI4AssignmentControl.Name = "SI4AssignmentControl";
            this.SI4AssignmentControl.StatusBackColor = System.Drawing.Color.White;
            this.SI4AssignmentControl.StatusBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.SI4AssignmentControl.StatusForeColor = System.Drawing.SystemColors.ControlText;
            this.SI4AssignmentControl.StatusLabelHeight = 19;
            this.SI4AssignmentControl.StatusLabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.SI4AssignmentControl.StatusLabelVisible = false;
            this.SI4AssignmentControl.StatusLabelWidth = 71;
            this.SI4AssignmentControl.StatusText = "Status";
            // 
            // SI2AssignmentControl
            // 
            resources.ApplyResources(this.SI2AssignmentControl, "SI2AssignmentControl");
            this.SI2AssignmentControl.AssignmentBackColor = System.Drawing.Color.White;
            this.SI2AssignmentControl.AssignmentBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.SI2AssignmentControl.AssignmentDescription = "Guard Door Lock";
            this.SI2AssignmentControl.AssignmentDescTextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.SI2AssignmentControl.AssignmentForeColor = System.Drawing.SystemColors.ControlText;
            this.SI2AssignmentControl.AssignmentLabelHeight = 25;
            this.SI2AssignmentControl.AssignmentLabelVisible = true;
            this.SI2AssignmentControl.AssignmentLabelWidth = 255;
            this.SI2AssignmentControl.Name = "SI2AssignmentControl";
            this.SI2AssignmentControl.StatusBackColor = System.Drawing.Color.White;
            this.SI2AssignmentControl.StatusBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.SI2AssignmentControl.StatusForeColor = System.Drawing.SystemColors.ControlText;
            this.SI2AssignmentControl.StatusLabelHeight = 19;
            this.SI2AssignmentControl.StatusLabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.SI2AssignmentControl.StatusLabelVisible = false;
            this.SI2AssignmentControl.StatusLabelWidth = 71;
            this.SI2AssignmentControl.StatusText = "Status";
            // 
            // SI6AssignmentControl
            // 
            this.SI6AssignmentControl.AssignmentBackColor = System.Drawing.Color.White;
            this.SI6AssignmentControl.AssignmentBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.SI6AssignmentControl.AssignmentDescription = "Guard Ack button";
            this.SI6AssignmentControl.AssignmentDescTextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.SI6AssignmentControl.AssignmentForeColor = System.Drawing.SystemColors.ControlText;
            this.SI6AssignmentControl.AssignmentLabelHeight = 25;
            this.SI6AssignmentControl.AssignmentLabelVisible = true;
            this.SI6AssignmentControl.AssignmentLabelWidth = 255;
            resources.ApplyResources(this.SI6AssignmentControl, "SI6AssignmentControl");
            this.SI6AssignmentControl.Name = "SI6AssignmentControl";
            this.SI6AssignmentControl.StatusBackColor = System.Drawing.Color.White;
            this.SI6AssignmentControl.StatusBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.SI6AssignmentControl.StatusForeColor = System.Drawing.SystemColors.ControlText;
            this.SI6AssignmentControl.StatusLabelHeight = 19;
            this.SI6AssignmentControl.StatusLabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.SI6AssignmentControl.StatusLabelVisible = false;
            this.SI6AssignmentControl.StatusLabelWidth = 71;
            this.SI6AssignmentControl.StatusText = "Status";
            this.SI6AssignmentControl.Load += new System.EventHandler(this.safetyAssignmentControl5_Load);
            // 
            // SI7AssignmentControl
            // 
            this.SI7AssignmentControl.AssignmentBackColor = System.Drawing.Color.White;
            this.SI7AssignmentControl.AssignmentBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.SI7AssignmentControl.AssignmentDescription = "Not Assigned";
            this.SI7AssignmentControl.AssignmentDescTextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.SI7AssignmentControl.AssignmentForeColor = System.Drawing.SystemColors.ControlText;
            this.SI7AssignmentControl.AssignmentLabelHeight = 25;
            this.SI7AssignmentControl.AssignmentLabelVisible = true;
            this.SI7AssignmentControl.AssignmentLabelWidth = 255;
            resources.ApplyResources(this.SI7AssignmentControl, "SI7AssignmentControl");
            this.SI7AssignmentControl.Name = "SI7AssignmentControl";
            this.SI7AssignmentControl.StatusBackColor = System.Drawing.Color.White;
            this.SI7AssignmentControl.StatusBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.SI7AssignmentControl.StatusForeColor = System.Drawing.SystemColors.ControlText;
            this.SI7AssignmentControl.StatusLabelHeight = 19;
            this.SI7AssignmentControl.StatusLabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.SI7AssignmentControl.StatusLabelVisible = false;
            this.SI7AssignmentControl.StatusLabelWidth = 71;
            this.SI7AssignmentControl.StatusText = "Status";
            // 
            // SI5AssignmentControl
            // 
            this.SI5AssignmentControl.AssignmentBackColor = System.Drawing.Color.White;
            this.SI5AssignmentControl.AssignmentBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.SI5AssignmentControl.AssignmentDescription = "Start Switch";
            this.SI5AssignmentControl.AssignmentDescTextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.SI5AssignmentControl.AssignmentForeColor = System.Drawing.SystemColors.ControlText;
            this.SI5AssignmentControl.AssignmentLabelHeight = 25;
            this.SI5AssignmentControl.AssignmentLabelVisible = true;
            this.SI5AssignmentControl.AssignmentLabelWidth = 255;
            resources.ApplyResources(this.SI5AssignmentControl, "SI5AssignmentControl");
            this.SI5AssignmentControl.Name = "SI5AssignmentControl";
            this.SI5AssignmentControl.StatusBackColor = System.Drawing.Color.White;
            this.SI5AssignmentControl.StatusBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.SI5AssignmentControl.StatusForeColor = System.Drawing.SystemColors.ControlText;
            this.SI5AssignmentControl.StatusLabelHeight = 19;
            this.SI5AssignmentControl.StatusLabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.SI5AssignmentControl.StatusLabelVisible = false;
            this.SI5AssignmentControl.StatusLabelWidth = 71;
            this.SI5AssignmentControl.StatusText = "Status";
            // 
            // SI1AssignmentControl
            // 
            resources.ApplyResources(this.SI1AssignmentControl, "SI1AssignmentControl");
            this.SI1AssignmentControl.AssignmentBackColor = System.Drawing.Color.White;
            this.SI1AssignmentControl.AssignmentBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.SI1AssignmentControl.AssignmentDescription = "Safety Function SS1";
            this.SI1AssignmentControl.AssignmentDescTextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.SI1AssignmentControl.AssignmentForeColor = System.Drawing.SystemColors.ControlText;
            this.SI1AssignmentControl.AssignmentLabelHeight = 27;
            this.SI1AssignmentControl.AssignmentLabelVisible = true;
            this.SI1AssignmentControl.AssignmentLabelWidth = 255;
            this.SI1AssignmentControl.Name = "SI1AssignmentControl";
            this.SI1AssignmentControl.StatusBackColor = System.Drawing.Color.White;
            this.SI1AssignmentControl.StatusBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.SI1AssignmentControl.StatusForeColor = System.Drawing.SystemColors.ControlText;
            this.SI1AssignmentControl.StatusLabelHeight = 19;
            this.SI1AssignmentControl.StatusLabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.SI1AssignmentControl.StatusLabelVisible = false;
            this.SI1AssignmentControl.StatusLabelWidth = 71;
            this.SI1AssignmentControl.StatusText = "Status";
            // 
            // ISM_SafetyInputs
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tableLayoutPanel3);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.tableLayoutPanel2);
            this.Controls.Add(this.lblSafetyInputs);
            this.Name = "ISM_SafetyInputs";
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Label lblSafetyInputs;
        private CommonSafetyControls.SafetyAssignmentControl iPin22;
        private CommonSafetyControls.SafetyAssignmentControl iPin18;
        private CommonSafetyControls.SafetyAssignmentControl iPin6;
        private CommonSafetyControls.SafetyAssignmentControl iPin20;
        private CommonSafetyControls.SafetyAssignmentControl iPin4;
        private CommonSafetyControls.SafetyAssignmentControl iPin10;
        private System.Windows.Forms.Label lblPinNo;
        private CommonSafetyControls.SafetyAssignmentControl iPin24;
        private CommonSafetyControls.SafetyAssignmentControl iPin12;
        private CommonSafetyControls.SafetyAssignmentControl iPin16;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private CommonSafetyControls.SafetyAssignmentControl iPin8;
        private CommonSafetyControls.SafetyAssignmentControl iPin14;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label lblLabelsName;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblAssignments;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.PictureBox pictureBox5;
        private CommonSafetyControls.SafetyAssignmentControl SI1AssignmentControl;
        private CommonSafetyControls.SafetyAssignmentControl SI3AssignmentControl;
        private CommonSafetyControls.SafetyAssignmentControl SI4AssignmentControl;
        private CommonSafetyControls.SafetyAssignmentControl SI2AssignmentControl;
        private CommonSafetyControls.SafetyAssignmentControl SI6AssignmentControl;
        private CommonSafetyControls.SafetyAssignmentControl SI7AssignmentControl;
        private CommonSafetyControls.SafetyAssignmentControl SI5AssignmentControl;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
    }
}
