namespace CommonSafetyPanel.Display
{
    partial class SafetyDisplayBasePanel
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SafetyDisplayBasePanel));
            this.safetyDisplayWarning1 = new CommonSafetyPanel.Dialogs.SafetyDisplayWarning();
            this.SuspendLayout();
            // 
            // safetyDisplayWarning1
            // 
            resources.ApplyResources(this.safetyDisplayWarning1, "safetyDisplayWarning1");
            this.safetyDisplayWarning1.Name = "safetyDisplayWarning1";
            // 
            // SafetyDisplayBasePanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.safetyDisplayWarning1);
            this.Name = "SafetyDisplayBasePanel";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.ResumeLayout(false);
        }

        #endregion

        private CommonSafetyPanel.Dialogs.SafetyDisplayWarning safetyDisplayWarning1;
    }
}
