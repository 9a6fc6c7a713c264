namespace ScopePanel.Widgets.Sampling
{
	sealed partial class SamplingWidget
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Coomponent Designer generated code

		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SamplingWidget));
            this.lblDisplayMode = new Syncfusion.Windows.Forms.Tools.GradientLabel();
            this.lblSamplingRate = new Syncfusion.Windows.Forms.Tools.GradientLabel();
            this.lblSamplingDuration = new Syncfusion.Windows.Forms.Tools.GradientLabel();
            this.cmbSamplingRate = new System.Windows.Forms.ComboBox();
            this.cmbDisplayMode = new System.Windows.Forms.ComboBox();
            this.cmbSamplingDuration = new System.Windows.Forms.ComboBox();
            this.txtSamplingDuration = new System.Windows.Forms.TextBox();
            this.pnlflpWorkspaceContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlHeader)).BeginInit();
            this.pnlHeader.SuspendLayout();
            this.pnlParent.SuspendLayout();
            this.pnlBody.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlButtonsContainer
            // 
            resources.ApplyResources(this.pnlButtonsContainer, "pnlButtonsContainer");
            // 
            // pnlWidgetSpecificControls
            // 
            resources.ApplyResources(this.pnlWidgetSpecificControls, "pnlWidgetSpecificControls");
            // 
            // pnlflpWorkspaceContainer
            // 
            this.pnlflpWorkspaceContainer.Controls.Add(this.cmbSamplingDuration);
            this.pnlflpWorkspaceContainer.Controls.Add(this.cmbDisplayMode);
            this.pnlflpWorkspaceContainer.Controls.Add(this.cmbSamplingRate);
            this.pnlflpWorkspaceContainer.Controls.Add(this.lblSamplingDuration);
            this.pnlflpWorkspaceContainer.Controls.Add(this.lblSamplingRate);
            this.pnlflpWorkspaceContainer.Controls.Add(this.lblDisplayMode);
            this.pnlflpWorkspaceContainer.Controls.Add(this.txtSamplingDuration);
            resources.ApplyResources(this.pnlflpWorkspaceContainer, "pnlflpWorkspaceContainer");
            this.pnlflpWorkspaceContainer.Controls.SetChildIndex(this.txtSamplingDuration, 0);
            this.pnlflpWorkspaceContainer.Controls.SetChildIndex(this.lblDisplayMode, 0);
            this.pnlflpWorkspaceContainer.Controls.SetChildIndex(this.lblSamplingRate, 0);
            this.pnlflpWorkspaceContainer.Controls.SetChildIndex(this.lblSamplingDuration, 0);
            this.pnlflpWorkspaceContainer.Controls.SetChildIndex(this.cmbSamplingRate, 0);
            this.pnlflpWorkspaceContainer.Controls.SetChildIndex(this.cmbDisplayMode, 0);
            this.pnlflpWorkspaceContainer.Controls.SetChildIndex(this.cmbSamplingDuration, 0);
            // 
            // pnlHeader
            // 
            resources.ApplyResources(this.pnlHeader, "pnlHeader");
            // 
            // pnlParent
            // 
            resources.ApplyResources(this.pnlParent, "pnlParent");
            // 
            // btnHelp
            // 
            this.btnHelp.FlatAppearance.BorderSize = 0;
            this.btnHelp.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnHelp.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnHelp, "btnHelp");
            // 
            // btnAdd
            // 
            this.btnAdd.FlatAppearance.BorderSize = 0;
            this.btnAdd.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.btnAdd.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.btnAdd, "btnAdd");
            // 
            // btnDelete
            // 
            this.btnDelete.FlatAppearance.BorderSize = 0;
            this.btnDelete.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.btnDelete.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.btnDelete, "btnDelete");
            // 
            // btnEdit
            // 
            this.btnEdit.FlatAppearance.BorderSize = 0;
            this.btnEdit.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.btnEdit.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.btnEdit, "btnEdit");
            // 
            // dtnCollapse
            // 
            this.dtnCollapse.FlatAppearance.BorderSize = 0;
            this.dtnCollapse.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.dtnCollapse.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.dtnCollapse, "dtnCollapse");
            // 
            // pnlBody
            // 
            resources.ApplyResources(this.pnlBody, "pnlBody");
            // 
            // btnblank
            // 
            this.btnblank.FlatAppearance.BorderSize = 0;
            this.btnblank.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnblank.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnblank, "btnblank");
            // 
            // lblDisplayMode
            // 
            this.lblDisplayMode.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.BackwardDiagonal, System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(240)))), ((int)(((byte)(247))))), System.Drawing.Color.White);
            this.lblDisplayMode.BorderSides = ((System.Windows.Forms.Border3DSide)((((System.Windows.Forms.Border3DSide.Left | System.Windows.Forms.Border3DSide.Top) 
            | System.Windows.Forms.Border3DSide.Right) 
            | System.Windows.Forms.Border3DSide.Bottom)));
            this.lblDisplayMode.BorderStyle = System.Windows.Forms.Border3DStyle.Flat;
            resources.ApplyResources(this.lblDisplayMode, "lblDisplayMode");
            this.lblDisplayMode.Name = "lblDisplayMode";
            // 
            // lblSamplingRate
            // 
            this.lblSamplingRate.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.BackwardDiagonal, System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(240)))), ((int)(((byte)(247))))), System.Drawing.Color.White);
            this.lblSamplingRate.BorderSides = ((System.Windows.Forms.Border3DSide)((((System.Windows.Forms.Border3DSide.Left | System.Windows.Forms.Border3DSide.Top) 
            | System.Windows.Forms.Border3DSide.Right) 
            | System.Windows.Forms.Border3DSide.Bottom)));
            this.lblSamplingRate.BorderStyle = System.Windows.Forms.Border3DStyle.Flat;
            resources.ApplyResources(this.lblSamplingRate, "lblSamplingRate");
            this.lblSamplingRate.Name = "lblSamplingRate";
            // 
            // lblSamplingDuration
            // 
            this.lblSamplingDuration.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.BackwardDiagonal, System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(240)))), ((int)(((byte)(247))))), System.Drawing.Color.White);
            this.lblSamplingDuration.BorderSides = ((System.Windows.Forms.Border3DSide)((((System.Windows.Forms.Border3DSide.Left | System.Windows.Forms.Border3DSide.Top) 
            | System.Windows.Forms.Border3DSide.Right) 
            | System.Windows.Forms.Border3DSide.Bottom)));
            this.lblSamplingDuration.BorderStyle = System.Windows.Forms.Border3DStyle.Flat;
            resources.ApplyResources(this.lblSamplingDuration, "lblSamplingDuration");
            this.lblSamplingDuration.Name = "lblSamplingDuration";
            // 
            // cmbSamplingRate
            // 
            this.cmbSamplingRate.BackColor = System.Drawing.Color.GhostWhite;
            this.cmbSamplingRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSamplingRate.FormattingEnabled = true;
            resources.ApplyResources(this.cmbSamplingRate, "cmbSamplingRate");
            this.cmbSamplingRate.Name = "cmbSamplingRate";
            this.cmbSamplingRate.SelectionChangeCommitted += new System.EventHandler(this.cmbSamplingRate_SelectionChangeCommitted);
            // 
            // cmbDisplayMode
            // 
            this.cmbDisplayMode.BackColor = System.Drawing.Color.GhostWhite;
            this.cmbDisplayMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDisplayMode.FormattingEnabled = true;
            this.cmbDisplayMode.Items.AddRange(new object[] {
            resources.GetString("cmbDisplayMode.Items"),
            resources.GetString("cmbDisplayMode.Items1"),
            resources.GetString("cmbDisplayMode.Items2")});
            resources.ApplyResources(this.cmbDisplayMode, "cmbDisplayMode");
            this.cmbDisplayMode.Name = "cmbDisplayMode";
            // 
            // cmbSamplingDuration
            // 
            resources.ApplyResources(this.cmbSamplingDuration, "cmbSamplingDuration");
            this.cmbSamplingDuration.BackColor = System.Drawing.Color.GhostWhite;
            this.cmbSamplingDuration.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSamplingDuration.FormattingEnabled = true;
            this.cmbSamplingDuration.Name = "cmbSamplingDuration";
            this.cmbSamplingDuration.SelectionChangeCommitted += new System.EventHandler(this.cmbSamplingDuration_SelectionChangeCommitted);
            // 
            // txtSamplingDuration
            // 
            this.txtSamplingDuration.BackColor = System.Drawing.Color.GhostWhite;
            resources.ApplyResources(this.txtSamplingDuration, "txtSamplingDuration");
            this.txtSamplingDuration.Name = "txtSamplingDuration";
            this.txtSamplingDuration.ReadOnly = true;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SamplingWidget";
            this.pnlflpWorkspaceContainer.ResumeLayout(false);
            this.pnlflpWorkspaceContainer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlHeader)).EndInit();
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.pnlParent.ResumeLayout(false);
            this.pnlParent.PerformLayout();
            this.pnlBody.ResumeLayout(false);
            this.pnlBody.PerformLayout();
            this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.ComboBox cmbSamplingDuration;
		private System.Windows.Forms.ComboBox cmbDisplayMode;
		private System.Windows.Forms.ComboBox cmbSamplingRate;
		private Syncfusion.Windows.Forms.Tools.GradientLabel lblSamplingDuration;
		private Syncfusion.Windows.Forms.Tools.GradientLabel lblSamplingRate;
		private Syncfusion.Windows.Forms.Tools.GradientLabel lblDisplayMode;
		private System.Windows.Forms.TextBox txtSamplingDuration;
	}
}
