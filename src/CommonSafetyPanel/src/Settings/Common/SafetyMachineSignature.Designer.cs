namespace CommonSafetyPanel.src.Settings.Common
{
  partial class SafetyMachineSignature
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SafetyMachineSignature));
      this.lblPrintSafetyReport = new System.Windows.Forms.Label();
      this.lblMachineSignature = new System.Windows.Forms.Label();
      this.btnGenerateReport = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // lblPrintSafetyReport
      // 
      resources.ApplyResources(this.lblPrintSafetyReport, "lblPrintSafetyReport");
      this.lblPrintSafetyReport.Name = "lblPrintSafetyReport";
      // 
      // lblMachineSignature
      // 
      resources.ApplyResources(this.lblMachineSignature, "lblMachineSignature");
      this.lblMachineSignature.Name = "lblMachineSignature";
      // 
      // btnGenerateReport
      // 
      this.btnGenerateReport.Image = global::CommonSafetyPanel.Properties.Resources.PrintIcon;
      resources.ApplyResources(this.btnGenerateReport, "btnGenerateReport");
      this.btnGenerateReport.Name = "btnGenerateReport";
      this.btnGenerateReport.UseVisualStyleBackColor = true;
      // 
      // SafetyMachineSignature
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      this.Controls.Add(this.btnGenerateReport);
      this.Controls.Add(this.lblMachineSignature);
      this.Controls.Add(this.lblPrintSafetyReport);
      resources.ApplyResources(this, "$this");
      this.Name = "SafetyMachineSignature";
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private System.Windows.Forms.Label lblPrintSafetyReport;
    private System.Windows.Forms.Label lblMachineSignature;
    private System.Windows.Forms.Button btnGenerateReport;
  }
}
