using System.Windows.Forms;

namespace CommonSafetyControls
{
    partial class SafetyAssignmentControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SafetyAssignmentControl));
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblStatusAssignment = new System.Windows.Forms.Label();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Controls.Add(this.lblStatus);
            this.flowLayoutPanel1.Controls.Add(this.lblStatusAssignment);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // lblStatus
            // 
            this.lblStatus.AutoEllipsis = true;
            resources.ApplyResources(this.lblStatus, "lblStatus");
            this.lblStatus.Name = "lblStatus";
            // 
            // lblStatusAssignment
            // 
            this.lblStatusAssignment.AutoEllipsis = true;
            resources.ApplyResources(this.lblStatusAssignment, "lblStatusAssignment");
            this.lblStatusAssignment.Name = "lblStatusAssignment";
            // 
            // SafetyAssignmentControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.flowLayoutPanel1);
            this.Name = "SafetyAssignmentControl";
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private Label lblStatus;
        private Label lblStatusAssignment;
        private FlowLayoutPanel flowLayoutPanel1;

        private SetStatusForeColorDelegate setStatusForeColorDelegate;
        private SetAssignmentForeColorDelegate setAssignmentForeColorDelegate;

        private SetStatusBackColorDelegate setStatusBackColorDelegate;
        private SetAssignmentBackColorDelegate setAssignmentBackColorDelegate;

        private SetAlignmentDelegate setAlignmentDelegate;

        private SetStatusTextDelegate setStatusTextDelegate;
        private SetAssignmentTextDelegate setAssignmentDescriptionDelegate;
    }
}
