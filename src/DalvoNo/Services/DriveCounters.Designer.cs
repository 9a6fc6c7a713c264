namespace DalvoNo.Services
{
    partial class DriveCounters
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
            if (disposing && (this.components != null) )
            {
                this.components.Dispose();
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
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.Panel = new System.Windows.Forms.Panel();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.NsmiReset = new System.Windows.Forms.Button();
            this.LthiReset = new System.Windows.Forms.Button();
            this.GthiReset = new System.Windows.Forms.Button();
            this.PthiReset = new System.Windows.Forms.Button();
            this.RthiReset = new System.Windows.Forms.Button();
            this.commonServiceUCNSMI = new DalvoNo.Services.CommonServiceUC();
            this.commonServiceUCLTHI = new DalvoNo.Services.CommonServiceUC();
            this.commonServiceUCGTHI = new DalvoNo.Services.CommonServiceUC();
            this.commonServicePTHI = new DalvoNo.Services.CommonServiceUC();
            this.commonServiceUCRTHI = new DalvoNo.Services.CommonServiceUC();
            this.label3 = new System.Windows.Forms.Label();
            this.Panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(148)))), ((int)(((byte)(49)))));
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(21, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(117, 18);
            this.label1.TabIndex = 3;
            this.label1.Text = "Drive Counters";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(149)))), ((int)(((byte)(48)))));
            this.panel1.Location = new System.Drawing.Point(5, 29);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(642, 3);
            this.panel1.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(100)))), ((int)(((byte)(105)))));
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(31, 51);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(140, 16);
            this.label2.TabIndex = 5;
            this.label2.Text = "Reset Drive Counters";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(100)))), ((int)(((byte)(105)))));
            this.panel2.Location = new System.Drawing.Point(14, 60);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(560, 2);
            this.panel2.TabIndex = 4;
            // 
            // Panel
            // 
            this.Panel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Panel.Controls.Add(this.label3);
            this.Panel.Controls.Add(this.btnRefresh);
            this.Panel.Controls.Add(this.NsmiReset);
            this.Panel.Controls.Add(this.LthiReset);
            this.Panel.Controls.Add(this.GthiReset);
            this.Panel.Controls.Add(this.PthiReset);
            this.Panel.Controls.Add(this.RthiReset);
            this.Panel.Controls.Add(this.commonServiceUCNSMI);
            this.Panel.Controls.Add(this.commonServiceUCLTHI);
            this.Panel.Controls.Add(this.commonServiceUCGTHI);
            this.Panel.Controls.Add(this.commonServicePTHI);
            this.Panel.Controls.Add(this.commonServiceUCRTHI);
            this.Panel.Location = new System.Drawing.Point(14, 72);
            this.Panel.Name = "Panel";
            this.Panel.Size = new System.Drawing.Size(557, 236);
            this.Panel.TabIndex = 6;
            // 
            // btnRefresh
            // 
            this.btnRefresh.Location = new System.Drawing.Point(9, 6);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(75, 23);
            this.btnRefresh.TabIndex = 12;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // NsmiReset
            // 
            this.NsmiReset.Location = new System.Drawing.Point(434, 190);
            this.NsmiReset.Name = "NsmiReset";
            this.NsmiReset.Size = new System.Drawing.Size(87, 27);
            this.NsmiReset.TabIndex = 11;
            this.NsmiReset.Text = "Reset";
            this.NsmiReset.UseVisualStyleBackColor = true;
            this.NsmiReset.Click += new System.EventHandler(this.ResetButtonClick);
            // 
            // LthiReset
            // 
            this.LthiReset.Location = new System.Drawing.Point(434, 152);
            this.LthiReset.Name = "LthiReset";
            this.LthiReset.Size = new System.Drawing.Size(87, 27);
            this.LthiReset.TabIndex = 10;
            this.LthiReset.Text = "Reset";
            this.LthiReset.UseVisualStyleBackColor = true;
            this.LthiReset.Click += new System.EventHandler(this.ResetButtonClick);
            // 
            // GthiReset
            // 
            this.GthiReset.Location = new System.Drawing.Point(434, 114);
            this.GthiReset.Name = "GthiReset";
            this.GthiReset.Size = new System.Drawing.Size(87, 27);
            this.GthiReset.TabIndex = 9;
            this.GthiReset.Text = "Reset";
            this.GthiReset.UseVisualStyleBackColor = true;
            this.GthiReset.Click += new System.EventHandler(this.ResetButtonClick);
            // 
            // PthiReset
            // 
            this.PthiReset.Location = new System.Drawing.Point(434, 78);
            this.PthiReset.Name = "PthiReset";
            this.PthiReset.Size = new System.Drawing.Size(87, 27);
            this.PthiReset.TabIndex = 7;
            this.PthiReset.Text = "Reset";
            this.PthiReset.UseVisualStyleBackColor = true;
            this.PthiReset.Click += new System.EventHandler(this.ResetButtonClick);
            // 
            // RthiReset
            // 
            this.RthiReset.Location = new System.Drawing.Point(434, 40);
            this.RthiReset.Name = "RthiReset";
            this.RthiReset.Size = new System.Drawing.Size(87, 27);
            this.RthiReset.TabIndex = 6;
            this.RthiReset.Text = "Reset";
            this.RthiReset.UseVisualStyleBackColor = true;
            this.RthiReset.Click += new System.EventHandler(this.ResetButtonClick);
            // 
            // commonServiceUCNSMI
            // 
            this.commonServiceUCNSMI.BackColor = System.Drawing.SystemColors.Control;
            this.commonServiceUCNSMI.Location = new System.Drawing.Point(9, 189);
            this.commonServiceUCNSMI.Name = "commonServiceUCNSMI";
            this.commonServiceUCNSMI.ParamCode = "NSMI";
            this.commonServiceUCNSMI.ParamDesc = "Number of motor starts";
            this.commonServiceUCNSMI.ParamValue = "";
            this.commonServiceUCNSMI.Size = new System.Drawing.Size(419, 29);
            this.commonServiceUCNSMI.TabIndex = 5;
            // 
            // commonServiceUCLTHI
            // 
            this.commonServiceUCLTHI.BackColor = System.Drawing.SystemColors.Control;
            this.commonServiceUCLTHI.Location = new System.Drawing.Point(9, 151);
            this.commonServiceUCLTHI.Name = "commonServiceUCLTHI";
            this.commonServiceUCLTHI.ParamCode = "LTHI";
            this.commonServiceUCLTHI.ParamDesc = "Limitation runtime";
            this.commonServiceUCLTHI.ParamValue = "";
            this.commonServiceUCLTHI.Size = new System.Drawing.Size(419, 29);
            this.commonServiceUCLTHI.TabIndex = 4;
            // 
            // commonServiceUCGTHI
            // 
            this.commonServiceUCGTHI.BackColor = System.Drawing.SystemColors.Control;
            this.commonServiceUCGTHI.Location = new System.Drawing.Point(9, 113);
            this.commonServiceUCGTHI.Name = "commonServiceUCGTHI";
            this.commonServiceUCGTHI.ParamCode = "GTHI";
            this.commonServiceUCGTHI.ParamDesc = "Generator runtime";
            this.commonServiceUCGTHI.ParamValue = "";
            this.commonServiceUCGTHI.Size = new System.Drawing.Size(419, 29);
            this.commonServiceUCGTHI.TabIndex = 3;
            // 
            // commonServicePTHI
            // 
            this.commonServicePTHI.BackColor = System.Drawing.SystemColors.Control;
            this.commonServicePTHI.Location = new System.Drawing.Point(9, 77);
            this.commonServicePTHI.Name = "commonServicePTHI";
            this.commonServicePTHI.ParamCode = "PTHI";
            this.commonServicePTHI.ParamDesc = "Power elapsed time";
            this.commonServicePTHI.ParamValue = "";
            this.commonServicePTHI.Size = new System.Drawing.Size(419, 29);
            this.commonServicePTHI.TabIndex = 1;
            // 
            // commonServiceUCRTHI
            // 
            this.commonServiceUCRTHI.BackColor = System.Drawing.SystemColors.Control;
            this.commonServiceUCRTHI.Location = new System.Drawing.Point(9, 39);
            this.commonServiceUCRTHI.Name = "commonServiceUCRTHI";
            this.commonServiceUCRTHI.ParamCode = "RTHI";
            this.commonServiceUCRTHI.ParamDesc = "Run elapsed time";
            this.commonServiceUCRTHI.ParamValue = "";
            this.commonServiceUCRTHI.Size = new System.Drawing.Size(419, 29);
            this.commonServiceUCRTHI.TabIndex = 0;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(101, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(176, 15);
            this.label3.TabIndex = 13;
            this.label3.Text = "Click to refresh all the counters";
            // 
            // DriveCounters
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.Panel);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel1);
            this.Name = "DriveCounters";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Set;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Set;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Set;
            this.Size = new System.Drawing.Size(656, 343);
            this.Panel.ResumeLayout(false);
            this.Panel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel Panel;
        private CommonServiceUC commonServiceUCRTHI;
        private CommonServiceUC commonServiceUCNSMI;
        private CommonServiceUC commonServiceUCLTHI;
        private CommonServiceUC commonServiceUCGTHI;
        private CommonServiceUC commonServicePTHI;
        private System.Windows.Forms.Button RthiReset;
        private System.Windows.Forms.Button NsmiReset;
        private System.Windows.Forms.Button LthiReset;
        private System.Windows.Forms.Button GthiReset;
        private System.Windows.Forms.Button PthiReset;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Label label3;
    }
}
