namespace ScopePanel.CommonControls
{
    partial class SpinEditControl
    {
        private System.ComponentModel.IContainer components = null;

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
            this.textBox = new System.Windows.Forms.TextBox();
            this.spinEditExt = new ScopePanel.CommonControls.SpinEditExt();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditExt)).BeginInit();
            this.SuspendLayout();
            // 
            // textBox
            // 
            this.textBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox.Location = new System.Drawing.Point(0, 0);
            this.textBox.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.textBox.Name = "textBox";
            this.textBox.Size = new System.Drawing.Size(85, 20);
            this.textBox.TabIndex = 3;
            this.textBox.TextChanged += new System.EventHandler(this.OnTextBoxTextChanged);
            // 
            // spinEditExt
            // 
            this.spinEditExt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.spinEditExt.Decremented = null;
            this.spinEditExt.Incremented = null;
            this.spinEditExt.Location = new System.Drawing.Point(70, 0);
            this.spinEditExt.Name = "spinEditExt";
            this.spinEditExt.Size = new System.Drawing.Size(15, 20);
            this.spinEditExt.TabIndex = 4;
            // 
            // SpinEditControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.spinEditExt);
            this.Controls.Add(this.textBox);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(1);
            this.Name = "SpinEditControl";
            this.Size = new System.Drawing.Size(85, 21);
            ((System.ComponentModel.ISupportInitialize)(this.spinEditExt)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox textBox;
        private SpinEditExt spinEditExt;
    }
}
