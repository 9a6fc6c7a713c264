using System.Windows.Forms;

namespace DiagnosticPanel.Panels
{
    partial class CurrentFaultControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CurrentFaultControl));
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.lblAlarmDesc = new System.Windows.Forms.Label();
            this.lblCode = new System.Windows.Forms.Label();
            this.lblTimeStamp = new System.Windows.Forms.Label();
            this.lblOccurance = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.tableLayoutPanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
            this.tableLayoutPanel.Controls.Add(this.lblAlarmDesc, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.lblCode, 0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // lblAlarmDesc
            // 
            resources.ApplyResources(this.lblAlarmDesc, "lblAlarmDesc");
            this.lblAlarmDesc.Name = "lblAlarmDesc";
            // 
            // lblCode
            // 
            resources.ApplyResources(this.lblCode, "lblCode");
            this.lblCode.Name = "lblCode";
            // 
            // lblTimeStamp
            // 
            resources.ApplyResources(this.lblTimeStamp, "lblTimeStamp");
            this.lblTimeStamp.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblTimeStamp.Name = "lblTimeStamp";
            // 
            // lblOccurance
            // 
            resources.ApplyResources(this.lblOccurance, "lblOccurance");
            this.lblOccurance.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblOccurance.Name = "lblOccurance";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.lblOccurance, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblTimeStamp, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Controls.Add(this.tableLayoutPanel);
            this.flowLayoutPanel1.Controls.Add(this.tableLayoutPanel1);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // CurrentFaultControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Name = "CurrentFaultControl";
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.Label lblAlarmDesc;
        private System.Windows.Forms.Label lblCode;
        private System.Windows.Forms.Label lblTimeStamp;
        private System.Windows.Forms.Label lblOccurance;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private FlowLayoutPanel flowLayoutPanel1;
    }
}
