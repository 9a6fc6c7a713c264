namespace DiagnosticPanel.Panels
{
  partial class CurrentAlarmControl
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
    private System.Windows.Forms.Label lblTimeStamp;
    private System.Windows.Forms.Label lblLongLabel;
    private System.Windows.Forms.Label lblCode;
    private System.Windows.Forms.PictureBox picBoxProbableCause;
    private GUILibrary.Controls.WindowsForms.CollapsablePanel.CustomPanel cPnlSingleAlarm;
    private System.Windows.Forms.Label lblModule;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(
                           bool disposing
                           )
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CurrentAlarmControl));
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.lblCode = new System.Windows.Forms.Label();
            this.lblLongLabel = new System.Windows.Forms.Label();
            this.lblTimeStamp = new System.Windows.Forms.Label();
            this.picBoxProbableCause = new System.Windows.Forms.PictureBox();
            this.cPnlSingleAlarm = new GUILibrary.Controls.WindowsForms.CollapsablePanel.CustomPanel();
            this.lblModule = new System.Windows.Forms.Label();
            this.tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxProbableCause)).BeginInit();
            this.cPnlSingleAlarm.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
            this.tableLayoutPanel.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel.Controls.Add(this.lblModule, 3, 0);
            this.tableLayoutPanel.Controls.Add(this.lblCode, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.lblLongLabel, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.lblTimeStamp, 2, 0);
            this.tableLayoutPanel.Controls.Add(this.picBoxProbableCause, 4, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.Click += new System.EventHandler(this.tableLayoutPanel_Click);
            // 
            // lblCode
            // 
            resources.ApplyResources(this.lblCode, "lblCode");
            this.lblCode.Name = "lblCode";
            this.lblCode.Click += new System.EventHandler(this.lblCode_Click);
            // 
            // lblLongLabel
            // 
            resources.ApplyResources(this.lblLongLabel, "lblLongLabel");
            this.lblLongLabel.Name = "lblLongLabel";
            this.lblLongLabel.Click += new System.EventHandler(this.lblAlarmDesc_Click);
            // 
            // lblTimeStamp
            // 
            resources.ApplyResources(this.lblTimeStamp, "lblTimeStamp");
            this.lblTimeStamp.Name = "lblTimeStamp";
            this.lblTimeStamp.Click += new System.EventHandler(this.lblTimeStamp_Click);
            // 
            // picBoxProbableCause
            // 
            resources.ApplyResources(this.picBoxProbableCause, "picBoxProbableCause");
            this.picBoxProbableCause.Image = global::DiagnosticPanel.Properties.Resources.Information_icon;
            this.picBoxProbableCause.Name = "picBoxProbableCause";
            this.picBoxProbableCause.TabStop = false;
            this.picBoxProbableCause.MouseHover += new System.EventHandler(this.picBoxProbableCause_MouseHover);
            // 
            // cPnlSingleAlarm
            // 
            this.cPnlSingleAlarm.BackColor = System.Drawing.Color.White;
            this.cPnlSingleAlarm.BackColor2 = System.Drawing.Color.White;
            this.cPnlSingleAlarm.BorderColor = System.Drawing.Color.DarkGray;
            this.cPnlSingleAlarm.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cPnlSingleAlarm.Controls.Add(this.tableLayoutPanel);
            this.cPnlSingleAlarm.Curvature = 4;
            resources.ApplyResources(this.cPnlSingleAlarm, "cPnlSingleAlarm");
            this.cPnlSingleAlarm.Name = "cPnlSingleAlarm";
            // 
            // lblModule
            // 
            resources.ApplyResources(this.lblModule, "lblModule");
            this.lblModule.Name = "lblModule";
            // 
            // CurrentAlarmControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.cPnlSingleAlarm);
            this.Name = "CurrentAlarmControl";
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.CurrentAlarmControl_MouseMove);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxProbableCause)).EndInit();
            this.cPnlSingleAlarm.ResumeLayout(false);
            this.ResumeLayout(false);
        }

    #endregion
  }
}
