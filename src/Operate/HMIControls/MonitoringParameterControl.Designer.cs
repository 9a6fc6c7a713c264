namespace Operate.HMIControls
{
	partial class MonitoringParameterControl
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
			this.lblLongLabel = new System.Windows.Forms.Label();
			this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.lblValue = new System.Windows.Forms.Label();
			this.lblCode = new System.Windows.Forms.Label();
			this.dudUnit = new System.Windows.Forms.DomainUpDown();
			this.picRemove = new System.Windows.Forms.PictureBox();
			this.tableLayoutPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picRemove)).BeginInit();
			this.SuspendLayout();
			// 
			// lblLongLabel
			// 
			this.lblLongLabel.AutoEllipsis = true;
			this.lblLongLabel.AutoSize = true;
			this.lblLongLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblLongLabel.Location = new System.Drawing.Point(53, 6);
			this.lblLongLabel.Margin = new System.Windows.Forms.Padding(3, 6, 2, 0);
			this.lblLongLabel.Name = "lblLongLabel";
			this.lblLongLabel.Size = new System.Drawing.Size(123, 24);
			this.lblLongLabel.TabIndex = 24;
			this.lblLongLabel.Text = "Long Label";
			// 
			// tableLayoutPanel
			// 
			this.tableLayoutPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.tableLayoutPanel.ColumnCount = 5;
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 128F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 117F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 53F));
			this.tableLayoutPanel.Controls.Add(this.lblValue, 0, 0);
			this.tableLayoutPanel.Controls.Add(this.lblLongLabel, 0, 0);
			this.tableLayoutPanel.Controls.Add(this.lblCode, 0, 0);
			this.tableLayoutPanel.Controls.Add(this.dudUnit, 3, 0);
			this.tableLayoutPanel.Controls.Add(this.picRemove, 4, 0);
			this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel.Name = "tableLayoutPanel";
			this.tableLayoutPanel.RowCount = 1;
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(417, 30);
			this.tableLayoutPanel.TabIndex = 0;
			// 
			// lblValue
			// 
			this.lblValue.AutoEllipsis = true;
			this.lblValue.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblValue.Location = new System.Drawing.Point(181, 0);
			this.lblValue.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
			this.lblValue.Name = "lblValue";
			this.lblValue.Size = new System.Drawing.Size(112, 30);
			this.lblValue.TabIndex = 82;
			this.lblValue.Text = "Value";
			this.lblValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblCode
			// 
			this.lblCode.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblCode.AutoEllipsis = true;
			this.lblCode.AutoSize = true;
			this.lblCode.ForeColor = System.Drawing.Color.Black;
			this.lblCode.Location = new System.Drawing.Point(3, 8);
			this.lblCode.Margin = new System.Windows.Forms.Padding(3, 0, 10, 0);
			this.lblCode.Name = "lblCode";
			this.lblCode.Size = new System.Drawing.Size(32, 14);
			this.lblCode.TabIndex = 81;
			this.lblCode.Text = "Code";
			// 
			// dudUnit
			// 
			this.dudUnit.Location = new System.Drawing.Point(298, 3);
			this.dudUnit.Name = "dudUnit";
			this.dudUnit.ReadOnly = true;
			this.dudUnit.Size = new System.Drawing.Size(46, 20);
			this.dudUnit.TabIndex = 0;
			this.dudUnit.TextAlign = System.Windows.Forms.HorizontalAlignment.Left; // Mono lays the up-down text box under its spinner, which hid the end of a centred unit
			this.dudUnit.SelectedItemChanged += new System.EventHandler(this.OnUnitChanged);
			// 
			// picRemove
			// 
			this.picRemove.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.picRemove.Image = Operate.HMIControls.Properties.Resources.Remove;
			this.picRemove.Location = new System.Drawing.Point(357, 7);
			this.picRemove.Margin = new System.Windows.Forms.Padding(10, 1, 1, 0);
			this.picRemove.Name = "picRemove";
			this.picRemove.Size = new System.Drawing.Size(16, 16);
			this.picRemove.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picRemove.TabIndex = 80;
			this.picRemove.TabStop = false;
			this.picRemove.Visible = false;
			this.picRemove.Click += new System.EventHandler(this.OnRemoveClick);
			// 
			// MonitoringParameterControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoSize = false; // Mono shrinks an AutoSize control around its anchored table to nothing; Windows keeps the design size
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.tableLayoutPanel);
			this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Margin = new System.Windows.Forms.Padding(1);
			this.Name = "MonitoringParameterControl";
			this.Size = new System.Drawing.Size(500, 38);
			this.tableLayoutPanel.ResumeLayout(false);
			this.tableLayoutPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.picRemove)).EndInit();
			this.ResumeLayout(false);

		}

		private System.Windows.Forms.Label lblLongLabel;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
		private System.Windows.Forms.PictureBox picRemove;
		private System.Windows.Forms.Label lblCode;
		private System.Windows.Forms.Label lblValue;
		private System.Windows.Forms.DomainUpDown dudUnit;
		#endregion
	}
}
