namespace CommonDtmControls.CustomControls
{
    partial class CustomCollapseGroupContainer
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.picCollapse = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picCollapse)).BeginInit();
            this.SuspendLayout();
            // 
            // picCollapse
            // 
            this.picCollapse.BackColor = System.Drawing.Color.FromArgb(50, 173, 60);
            this.picCollapse.Image = global::CommonDtmControls.Properties.Resources.UPArrow;
            this.picCollapse.Location = new System.Drawing.Point(237, 1);
            this.picCollapse.Name = "picCollapse";
            this.picCollapse.Size = new System.Drawing.Size(24, 24);
            this.picCollapse.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picCollapse.TabIndex = 1;
            this.picCollapse.TabStop = false;
            this.picCollapse.Tag = "Collapse";
            this.picCollapse.Click += new System.EventHandler(this.picCollapse_Click);
            // 
            // CustomCollapseGroupContainer
            // 
            this.Controls.Add(this.picCollapse);
            this.Size = new System.Drawing.Size(263, 150);
            this.SizeChanged += new System.EventHandler(this.CustomCollapseGroupContainer_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.picCollapse)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.PictureBox picCollapse;
    }
}
