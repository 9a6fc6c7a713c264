namespace ScopePanel.Widgets.CaptureData
{
    partial class CaptureRowControl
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
            this.glParameterValue = new Syncfusion.Windows.Forms.Tools.GradientLabel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // glParameterValue
            // 
            this.glParameterValue.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.glParameterValue.BackgroundColor = new Syncfusion.Drawing.BrushInfo();
            this.glParameterValue.BorderSides = ((System.Windows.Forms.Border3DSide)((((System.Windows.Forms.Border3DSide.Left | System.Windows.Forms.Border3DSide.Top)
                        | System.Windows.Forms.Border3DSide.Right)
                        | System.Windows.Forms.Border3DSide.Bottom)));
            this.glParameterValue.BorderStyle = System.Windows.Forms.Border3DStyle.Flat;
            this.glParameterValue.Location = new System.Drawing.Point(198, 3);
            this.glParameterValue.Name = "glParameterValue";
            this.glParameterValue.Size = new System.Drawing.Size(76, 22);
            this.glParameterValue.TabIndex = 2;
            this.glParameterValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.glParameterValue.Click += new System.EventHandler(this.OnParameterSelect);
            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Location = new System.Drawing.Point(3, 8);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(23, 14);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "title";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTitle.Click += new System.EventHandler(this.OnParameterSelect);
            // 
            // CaptureRowControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.Controls.Add(this.glParameterValue);
            this.Controls.Add(this.lblTitle);
            this.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Name = "CaptureRowControl";
            this.Size = new System.Drawing.Size(279, 28);
            this.Click += new System.EventHandler(this.OnParameterSelect);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Syncfusion.Windows.Forms.Tools.GradientLabel glParameterValue;
        private System.Windows.Forms.Label lblTitle;
    }
}
