#pragma warning disable 1591

namespace ScopePanel.Widgets.Trigger
{
    partial class StartStopTrigger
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StartStopTrigger));
            grpStart = new System.Windows.Forms.GroupBox();
            grpStop = new System.Windows.Forms.GroupBox();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // grpStart
            // 
            resources.ApplyResources(grpStart, "grpStart");
            grpStart.Name = "grpStart";
            grpStart.TabStop = false;
            // 
            // grpStop
            // 
            resources.ApplyResources(grpStop, "grpStop");
            grpStop.Name = "grpStop";
            grpStop.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.Controls.Add(grpStart, 0, 0);
            tableLayoutPanel1.Controls.Add(grpStop, 0, 1);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // StartStopTrigger
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel1);
            Name = "StartStopTrigger";
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox grpStart;
        private System.Windows.Forms.GroupBox grpStop;
        private TriggerControl startTrigger;
        private TriggerControl stopTrigger;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    }
}

#pragma warning restore 1591
