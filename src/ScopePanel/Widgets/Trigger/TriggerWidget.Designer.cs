namespace ScopePanel.Widgets.Trigger
{
	/// <summary>
	/// Description of TriggerWidget
	/// </summary>
	partial class TriggerWidget
	{
		#pragma warning disable 649
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components;
		#pragma warning restore
		
		/// <summary>
		/// Disposes resources used by the control.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
				{
				if (components != null)
					{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			((System.ComponentModel.ISupportInitialize)(this.pnlHeader)).BeginInit();
			this.pnlHeader.SuspendLayout();
			this.pnlParent.SuspendLayout();
			this.pnlBody.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlButtonsContainer
			// 
			this.pnlButtonsContainer.Location = new System.Drawing.Point(0, 305);
			this.pnlButtonsContainer.Size = new System.Drawing.Size(349, 26);
			// 
			// pnlWidgetSpecificControls
			// 
			this.pnlWidgetSpecificControls.Location = new System.Drawing.Point(0, 305);
			this.pnlWidgetSpecificControls.Size = new System.Drawing.Size(349, 0);
			// 
			// pnlflpWorkspaceContainer
			// 
			this.pnlflpWorkspaceContainer.Margin = new System.Windows.Forms.Padding(1);
			// 
			// pnlHeader
			// 
			this.pnlHeader.AutoSize = false;
			this.pnlHeader.Size = new System.Drawing.Size(348, 31);
			// 
			// pnlParent
			// 
			this.pnlParent.Location = new System.Drawing.Point(2, 2);
			this.pnlParent.Margin = new System.Windows.Forms.Padding(1);
			this.pnlParent.Size = new System.Drawing.Size(348, 379);
			// 
			// btnHelp
			// 
			this.btnHelp.FlatAppearance.BorderSize = 0;
			this.btnHelp.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.btnHelp.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.btnHelp.Location = new System.Drawing.Point(260, 2);
			this.btnHelp.Tag = "HHID=DTMHelp::IDH_TRIGGER_WINDOW;";
			// 
			// btnAdd
			// 
			this.btnAdd.FlatAppearance.BorderSize = 0;
			this.btnAdd.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.btnAdd.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.btnAdd.Location = new System.Drawing.Point(185, 2);
			// 
			// btnDelete
			// 
			this.btnDelete.FlatAppearance.BorderSize = 0;
			this.btnDelete.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.btnDelete.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.btnDelete.Location = new System.Drawing.Point(235, 2);
			// 
			// btnEdit
			// 
			this.btnEdit.FlatAppearance.BorderSize = 0;
			this.btnEdit.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.btnEdit.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.btnEdit.Location = new System.Drawing.Point(210, 2);
			// 
			// dtnCollapse
			// 
			this.dtnCollapse.FlatAppearance.BorderSize = 0;
			this.dtnCollapse.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.dtnCollapse.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.dtnCollapse.Location = new System.Drawing.Point(313, 2);
			// 
			// pnlBody
			// 
			this.pnlBody.Location = new System.Drawing.Point(0, 31);
			this.pnlBody.Size = new System.Drawing.Size(348, 348);
			// 
			// TriggerWidget
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Margin = new System.Windows.Forms.Padding(1);
			this.Name = "TriggerWidget";
			this.Padding = new System.Windows.Forms.Padding(2);
			this.TitleText = "Trigger";
			this.WidgetIcon = global::ScopePanel.Properties.Resources.trigger;
			((System.ComponentModel.ISupportInitialize)(this.pnlHeader)).EndInit();
			this.pnlHeader.ResumeLayout(false);
			this.pnlHeader.PerformLayout();
			this.pnlParent.ResumeLayout(false);
			this.pnlBody.ResumeLayout(false);
			this.pnlBody.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
