namespace DalvoNo.Services.AutotestControls
{
    partial class FanTestControl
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
            this.pbProgressIcon = new System.Windows.Forms.PictureBox();
            this.lblFanOperationTimeVal = new System.Windows.Forms.Label();
            this.lblFanSpeedVal = new System.Windows.Forms.Label();
            this.lblFCPT = new System.Windows.Forms.Label();
            this.lblFanSpeed = new System.Windows.Forms.Label();
            this.btnTest = new System.Windows.Forms.Button();
            this.lblFanStoppedTestResult = new System.Windows.Forms.Label();
            this.lblFanRunningTestResult = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblFanRunningStatus = new System.Windows.Forms.Label();
            this.lblFanOperationResult = new System.Windows.Forms.Label();
            this.lblFanTestResultVal = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbProgressIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // pbProgressIcon
            // 
            this.pbProgressIcon.Image = global::DalvoNo.Properties.Resources.ProgressIconII;
            this.pbProgressIcon.InitialImage = DalvoNo.Properties.Resources.ProgressIconII;
            this.pbProgressIcon.Location = new System.Drawing.Point(192, 44);
            this.pbProgressIcon.Name = "pbProgressIcon";
            this.pbProgressIcon.Size = new System.Drawing.Size(31, 31);
            this.pbProgressIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbProgressIcon.TabIndex = 18;
            this.pbProgressIcon.TabStop = false;
            // 
            // lblFanOperationTimeVal
            // 
            this.lblFanOperationTimeVal.AutoSize = true;
            this.lblFanOperationTimeVal.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFanOperationTimeVal.ForeColor = System.Drawing.Color.FromArgb(0, 149, 48);
            this.lblFanOperationTimeVal.Location = new System.Drawing.Point(166, 245);
            this.lblFanOperationTimeVal.Name = "lblFanOperationTimeVal";
            this.lblFanOperationTimeVal.Size = new System.Drawing.Size(0, 15);
            this.lblFanOperationTimeVal.TabIndex = 15;
            // 
            // lblFanSpeedVal
            // 
            this.lblFanSpeedVal.AutoSize = true;
            this.lblFanSpeedVal.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFanSpeedVal.ForeColor = System.Drawing.Color.FromArgb(0, 149, 48);
            this.lblFanSpeedVal.Location = new System.Drawing.Point(166, 201);
            this.lblFanSpeedVal.Name = "lblFanSpeedVal";
            this.lblFanSpeedVal.Size = new System.Drawing.Size(0, 15);
            this.lblFanSpeedVal.TabIndex = 14;
            // 
            // lblFCPT
            // 
            this.lblFCPT.AutoSize = true;
            this.lblFCPT.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFCPT.Location = new System.Drawing.Point(28, 240);
            this.lblFCPT.Name = "lblFCPT";
            this.lblFCPT.Size = new System.Drawing.Size(118, 15);
            this.lblFCPT.TabIndex = 13;
            this.lblFCPT.Text = "Fan operation time :";
            // 
            // lblFanSpeed
            // 
            this.lblFanSpeed.AutoSize = true;
            this.lblFanSpeed.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFanSpeed.Location = new System.Drawing.Point(28, 196);
            this.lblFanSpeed.Name = "lblFanSpeed";
            this.lblFanSpeed.Size = new System.Drawing.Size(72, 15);
            this.lblFanSpeed.TabIndex = 12;
            this.lblFanSpeed.Text = "Fan Speed :";
            // 
            // btnTest
            // 
            this.btnTest.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTest.Location = new System.Drawing.Point(31, 38);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(120, 32);
            this.btnTest.TabIndex = 11;
            this.btnTest.Text = "Test Now";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // lblFanStoppedTestResult
            // 
            this.lblFanStoppedTestResult.AutoSize = true;
            this.lblFanStoppedTestResult.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFanStoppedTestResult.ForeColor = System.Drawing.Color.FromArgb(0, 149, 48);
            this.lblFanStoppedTestResult.Location = new System.Drawing.Point(166, 152);
            this.lblFanStoppedTestResult.Name = "lblFanStoppedTestResult";
            this.lblFanStoppedTestResult.Size = new System.Drawing.Size(85, 15);
            this.lblFanStoppedTestResult.TabIndex = 22;
            this.lblFanStoppedTestResult.Text = "Not Launched";
            // 
            // lblFanRunningTestResult
            // 
            this.lblFanRunningTestResult.AutoSize = true;
            this.lblFanRunningTestResult.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFanRunningTestResult.ForeColor = System.Drawing.Color.FromArgb(0, 149, 48);
            this.lblFanRunningTestResult.Location = new System.Drawing.Point(166, 108);
            this.lblFanRunningTestResult.Name = "lblFanRunningTestResult";
            this.lblFanRunningTestResult.Size = new System.Drawing.Size(85, 15);
            this.lblFanRunningTestResult.TabIndex = 21;
            this.lblFanRunningTestResult.Text = "Not Launched";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(28, 152);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(107, 15);
            this.label3.TabIndex = 20;
            this.label3.Text = "Fan stopped test :";
            // 
            // lblFanRunningStatus
            // 
            this.lblFanRunningStatus.AutoSize = true;
            this.lblFanRunningStatus.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFanRunningStatus.Location = new System.Drawing.Point(28, 108);
            this.lblFanRunningStatus.Name = "lblFanRunningStatus";
            this.lblFanRunningStatus.Size = new System.Drawing.Size(104, 15);
            this.lblFanRunningStatus.TabIndex = 19;
            this.lblFanRunningStatus.Text = "Fan running test :";
            // 
            // lblFanOperationResult
            // 
            this.lblFanOperationResult.AutoSize = true;
            this.lblFanOperationResult.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFanOperationResult.Location = new System.Drawing.Point(28, 284);
            this.lblFanOperationResult.Name = "lblFanOperationResult";
            this.lblFanOperationResult.Size = new System.Drawing.Size(76, 15);
            this.lblFanOperationResult.TabIndex = 23;
            this.lblFanOperationResult.Text = "Test Result :";
            // 
            // lblFanTestResultVal
            // 
            this.lblFanTestResultVal.AutoSize = true;
            this.lblFanTestResultVal.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFanTestResultVal.ForeColor = System.Drawing.Color.FromArgb(0, 149, 48);
            this.lblFanTestResultVal.Location = new System.Drawing.Point(166, 284);
            this.lblFanTestResultVal.Name = "lblFanTestResultVal";
            this.lblFanTestResultVal.Size = new System.Drawing.Size(0, 15);
            this.lblFanTestResultVal.TabIndex = 24;
            // 
            // FanTestControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lblFanTestResultVal);
            this.Controls.Add(this.lblFanOperationResult);
            this.Controls.Add(this.lblFanStoppedTestResult);
            this.Controls.Add(this.lblFanRunningTestResult);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lblFanRunningStatus);
            this.Controls.Add(this.pbProgressIcon);
            this.Controls.Add(this.lblFanOperationTimeVal);
            this.Controls.Add(this.lblFanSpeedVal);
            this.Controls.Add(this.lblFCPT);
            this.Controls.Add(this.lblFanSpeed);
            this.Controls.Add(this.btnTest);
            this.Name = "FanTestControl";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.NONE;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.NONE;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.NONE;
            this.Size = new System.Drawing.Size(496, 344);
            ((System.ComponentModel.ISupportInitialize)(this.pbProgressIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.PictureBox pbProgressIcon;
        private System.Windows.Forms.Label lblFanOperationTimeVal;
        private System.Windows.Forms.Label lblFanSpeedVal;
        private System.Windows.Forms.Label lblFCPT;
        private System.Windows.Forms.Label lblFanSpeed;
        private System.Windows.Forms.Button btnTest;
        private System.Windows.Forms.Label lblFanStoppedTestResult;
        private System.Windows.Forms.Label lblFanRunningTestResult;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblFanRunningStatus;
        private System.Windows.Forms.Label lblFanOperationResult;
        private System.Windows.Forms.Label lblFanTestResultVal;
    }
}
