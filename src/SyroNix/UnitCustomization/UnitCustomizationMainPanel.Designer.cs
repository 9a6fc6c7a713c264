using static GUILibraryInterfaces.Common.PropertyModel;

namespace SyroNix.UnitCustomization
{
  partial class UnitCustomizationMainPanel
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;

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

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UnitCustomizationMainPanel));
      this.lblTitle = new System.Windows.Forms.Label();
      this.progressBar1 = new System.Windows.Forms.ProgressBar();
      this.lblDefaultSUCU = new System.Windows.Forms.Label();
      this.lblDefaultSUTP = new System.Windows.Forms.Label();
      this.lblDefaultVal = new System.Windows.Forms.Label();
      this.cmbboxSUCU = new System.Windows.Forms.ComboBox();
      this.cmbboxSUTP = new System.Windows.Forms.ComboBox();
      this.lblSucu = new System.Windows.Forms.Label();
      this.lblSutp = new System.Windows.Forms.Label();
      this.panel1 = new System.Windows.Forms.Panel();
      this.panel2 = new System.Windows.Forms.Panel();
      this.SuspendLayout();
      // 
      // buttonOK
      // 
      resources.ApplyResources(this.buttonOK, "buttonOK");
      // 
      // buttonApply
      // 
      resources.ApplyResources(this.buttonApply, "buttonApply");
      // 
      // buttonCancel
      // 
      resources.ApplyResources(this.buttonCancel, "buttonCancel");
      // 
      // lblTitle
      // 
      resources.ApplyResources(this.lblTitle, "lblTitle");
      this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(79, 166, 0);
      this.lblTitle.Name = "lblTitle";
      // 
      // progressBar1
      // 
      resources.ApplyResources(this.progressBar1, "progressBar1");
      this.progressBar1.Name = "progressBar1";
      // 
      // lblDefaultSUCU
      // 
      resources.ApplyResources(this.lblDefaultSUCU, "lblDefaultSUCU");
      this.lblDefaultSUCU.BackColor = System.Drawing.Color.White;
      this.lblDefaultSUCU.ForeColor = System.Drawing.Color.FromArgb(98, 100, 105);
      this.lblDefaultSUCU.Name = "lblDefaultSUCU";
      // 
      // lblDefaultSUTP
      // 
      resources.ApplyResources(this.lblDefaultSUTP, "lblDefaultSUTP");
      this.lblDefaultSUTP.BackColor = System.Drawing.Color.White;
      this.lblDefaultSUTP.ForeColor = System.Drawing.Color.FromArgb(98, 100, 105);
      this.lblDefaultSUTP.Name = "lblDefaultSUTP";
      // 
      // lblDefaultVal
      // 
      resources.ApplyResources(this.lblDefaultVal, "lblDefaultVal");
      this.lblDefaultVal.BackColor = System.Drawing.Color.White;
      this.lblDefaultVal.ForeColor = System.Drawing.Color.FromArgb(98, 100, 105);
      this.lblDefaultVal.Name = "lblDefaultVal";
      // 
      // cmbboxSUCU
      // 
      this.cmbboxSUCU.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      resources.ApplyResources(this.cmbboxSUCU, "cmbboxSUCU");
      this.cmbboxSUCU.FormattingEnabled = true;
      this.cmbboxSUCU.Name = "cmbboxSUCU";
      // 
      // cmbboxSUTP
      // 
      this.cmbboxSUTP.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      resources.ApplyResources(this.cmbboxSUTP, "cmbboxSUTP");
      this.cmbboxSUTP.FormattingEnabled = true;
      this.cmbboxSUTP.Name = "cmbboxSUTP";
      // 
      // lblSucu
      // 
      resources.ApplyResources(this.lblSucu, "lblSucu");
      this.lblSucu.Name = "lblSucu";
      // 
      // lblSutp
      // 
      resources.ApplyResources(this.lblSutp, "lblSutp");
      this.lblSutp.Name = "lblSutp";
      // 
      // panel1
      // 
      this.panel1.BackColor = System.Drawing.Color.FromArgb(79, 166, 0);
      resources.ApplyResources(this.panel1, "panel1");
      this.panel1.Name = "panel1";
      // 
      // panel2
      // 
      this.panel2.BackColor = System.Drawing.Color.FromArgb(98, 100, 105);
      resources.ApplyResources(this.panel2, "panel2");
      this.panel2.Name = "panel2";
      // 
      // UnitCustomizationMainPanel
      // 
      this.BackColor = System.Drawing.Color.White;
      this.Controls.Add(this.panel2);
      this.Controls.Add(this.progressBar1);
      this.Controls.Add(this.lblDefaultSUCU);
      this.Controls.Add(this.lblDefaultSUTP);
      this.Controls.Add(this.lblDefaultVal);
      this.Controls.Add(this.cmbboxSUCU);
      this.Controls.Add(this.cmbboxSUTP);
      this.Controls.Add(this.lblSucu);
      this.Controls.Add(this.lblSutp);
      this.Controls.Add(this.lblTitle);
      this.Controls.Add(this.panel1);
      this.Name = "UnitCustomizationMainPanel";
      this.PSBackColor.AttributeName = "";
      this.PSBackColor.AttributeType = "";
      this.PSBackColor.Operation = default(OperationValue);
      this.PSVisible.AttributeName = "";
      this.PSVisible.AttributeType = "";
      this.PSVisible.Operation = default(OperationValue);
      this.PSWidgetIdentifer.AttributeName = "";
      this.PSWidgetIdentifer.AttributeType = "";
      this.PSWidgetIdentifer.Operation = default(OperationValue);
      resources.ApplyResources(this, "$this");
      this.Controls.SetChildIndex(this.panel1, 0);
      this.Controls.SetChildIndex(this.lblTitle, 0);
      this.Controls.SetChildIndex(this.lblSutp, 0);
      this.Controls.SetChildIndex(this.lblSucu, 0);
      this.Controls.SetChildIndex(this.cmbboxSUTP, 0);
      this.Controls.SetChildIndex(this.cmbboxSUCU, 0);
      this.Controls.SetChildIndex(this.lblDefaultVal, 0);
      this.Controls.SetChildIndex(this.lblDefaultSUTP, 0);
      this.Controls.SetChildIndex(this.lblDefaultSUCU, 0);
      this.Controls.SetChildIndex(this.progressBar1, 0);
      this.Controls.SetChildIndex(this.panel2, 0);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private System.Windows.Forms.Label lblTitle;
    private System.Windows.Forms.ProgressBar progressBar1;
    private System.Windows.Forms.Label lblDefaultSUCU;
    private System.Windows.Forms.Label lblDefaultSUTP;
    private System.Windows.Forms.Label lblDefaultVal;
    private System.Windows.Forms.ComboBox cmbboxSUCU;
    private System.Windows.Forms.ComboBox cmbboxSUTP;
    private System.Windows.Forms.Label lblSucu;
    private System.Windows.Forms.Label lblSutp;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Panel panel2;
  }
}
