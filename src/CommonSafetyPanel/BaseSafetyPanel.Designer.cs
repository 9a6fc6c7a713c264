namespace CommonSafetyPanel
{
    using static GUILibraryInterfaces.Common.PropertyModel;
    partial class BaseSafetyPanel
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseSafetyPanel));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.panel1 = new System.Windows.Forms.Panel();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.labelHeader = new System.Windows.Forms.Label();
            this.pnlSelectionLayout = new System.Windows.Forms.FlowLayoutPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlContents = new System.Windows.Forms.FlowLayoutPanel();
            this.panelReset = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblTransferWarning = new System.Windows.Forms.Label();
            this.picTransferInfo = new System.Windows.Forms.PictureBox();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonCancel = new CommonDtmControls.CustomControls.CurvedButton();
            this.buttonModifyPassword = new CommonDtmControls.CustomControls.CurvedButton();
            this.btnSafetyReport = new CommonDtmControls.CustomControls.CurvedButton();
            this.buttonExport = new CommonDtmControls.CustomControls.CurvedButton();
            this.buttonTransfer = new CommonDtmControls.CustomControls.CurvedButton();
            this.curvedPanelControl2 = new CommonSafetyControls.CurvedPanelControl();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panelReset.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picTransferInfo)).BeginInit();
            this.flowLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.panel1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.tableLayoutPanel1);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.splitContainer3);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // splitContainer3
            // 
            resources.ApplyResources(this.splitContainer3, "splitContainer3");
            this.splitContainer3.Name = "splitContainer3";
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.Controls.Add(this.labelHeader);
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.Controls.Add(this.pnlSelectionLayout);
            // 
            // labelHeader
            // 
            resources.ApplyResources(this.labelHeader, "labelHeader");
            this.labelHeader.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.labelHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(173)))), ((int)(((byte)(60)))));
            this.labelHeader.Name = "labelHeader";
            // 
            // pnlSelectionLayout
            // 
            this.pnlSelectionLayout.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(237)))), ((int)(((byte)(237)))));
            resources.ApplyResources(this.pnlSelectionLayout, "pnlSelectionLayout");
            this.pnlSelectionLayout.Name = "pnlSelectionLayout";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.pnlContents, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panelReset, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // pnlContents
            // 
            resources.ApplyResources(this.pnlContents, "pnlContents");
            this.pnlContents.Name = "pnlContents";
            // 
            // panelReset
            // 
            this.panelReset.Controls.Add(this.panel2);
            this.panelReset.Controls.Add(this.flowLayoutPanel2);
            this.panelReset.Controls.Add(this.curvedPanelControl2);
            resources.ApplyResources(this.panelReset, "panelReset");
            this.panelReset.Name = "panelReset";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblTransferWarning);
            this.panel2.Controls.Add(this.picTransferInfo);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // lblTransferWarning
            // 
            resources.ApplyResources(this.lblTransferWarning, "lblTransferWarning");
            this.lblTransferWarning.Name = "lblTransferWarning";
            // 
            // picTransferInfo
            // 
            resources.ApplyResources(this.picTransferInfo, "picTransferInfo");
            this.picTransferInfo.Name = "picTransferInfo";
            this.picTransferInfo.TabStop = false;
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Controls.Add(this.buttonCancel);
            this.flowLayoutPanel2.Controls.Add(this.buttonModifyPassword);
            this.flowLayoutPanel2.Controls.Add(this.btnSafetyReport);
            this.flowLayoutPanel2.Controls.Add(this.buttonExport);
            this.flowLayoutPanel2.Controls.Add(this.buttonTransfer);
            resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.OnResetButtonClicked);
            // 
            // buttonModifyPassword
            // 
            resources.ApplyResources(this.buttonModifyPassword, "buttonModifyPassword");
            this.buttonModifyPassword.Name = "buttonModifyPassword";
            this.buttonModifyPassword.UseVisualStyleBackColor = true;
            this.buttonModifyPassword.Click += new System.EventHandler(this.buttonModifyPassword_Click);
            // 
            // btnSafetyReport
            // 
            resources.ApplyResources(this.btnSafetyReport, "btnSafetyReport");
            this.btnSafetyReport.Name = "btnSafetyReport";
            this.btnSafetyReport.UseVisualStyleBackColor = true;
            this.btnSafetyReport.Click += new System.EventHandler(this.btnSafetyReport_Click);
            // 
            // buttonExport
            // 
            resources.ApplyResources(this.buttonExport, "buttonExport");
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.UseVisualStyleBackColor = true;
            this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
            // 
            // buttonTransfer
            // 
            resources.ApplyResources(this.buttonTransfer, "buttonTransfer");
            this.buttonTransfer.Name = "buttonTransfer";
            this.buttonTransfer.UseVisualStyleBackColor = true;
            this.buttonTransfer.Click += new System.EventHandler(this.OnTransferButtonClicked);
            // 
            // curvedPanelControl2
            // 
            resources.ApplyResources(this.curvedPanelControl2, "curvedPanelControl2");
            this.curvedPanelControl2.Name = "curvedPanelControl2";
            // 
            // BaseSafetyPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.splitContainer1);
            this.Name = "BaseSafetyPanel";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = OperationValue.SetStaticValue;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = OperationValue.SetStaticValue;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = OperationValue.SetStaticValue;
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel1.PerformLayout();
            this.splitContainer3.Panel2.ResumeLayout(false);
            this.splitContainer3.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panelReset.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picTransferInfo)).EndInit();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion


        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label labelHeader;
        private System.Windows.Forms.FlowLayoutPanel pnlContents;
        private System.Windows.Forms.Panel panelReset;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private System.Windows.Forms.FlowLayoutPanel pnlSelectionLayout;
        private CommonSafetyControls.CurvedPanelControl curvedPanelControl2;
        private System.Windows.Forms.PictureBox picTransferInfo;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private CommonDtmControls.CustomControls.CurvedButton buttonTransfer;
        private CommonDtmControls.CustomControls.CurvedButton buttonExport;
        private CommonDtmControls.CustomControls.CurvedButton btnSafetyReport;
        private CommonDtmControls.CustomControls.CurvedButton buttonModifyPassword;
        private CommonDtmControls.CustomControls.CurvedButton buttonCancel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lblTransferWarning;
    }
}
