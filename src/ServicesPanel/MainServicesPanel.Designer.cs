using System.Windows.Forms;
using CommonFmkHmiLib.Controls;

namespace ServicesPanel
{
    public partial class MainServicesPanel
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.SplitContainer splitContainer;
        private System.Windows.Forms.Panel displayPanel1;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainServicesPanel));
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.displayPanel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.treeViewTabsControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxGrip)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeViewTabsControl
            // 
            resources.ApplyResources(this.treeViewTabsControl, "treeViewTabsControl");
            // 
            // splitContainer
            // 
            this.splitContainer.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.splitContainer, "splitContainerAdv");
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Click += new System.EventHandler(this.splitContainerAdv_Click);
            // 
            // splitContainerAdv.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.treeViewTabsControl);
            // 
            // splitContainerAdv.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.displayPanel1);
            this.splitContainer.SplitterDistance = 100;
            // 
            // displayPanel1
            // 
            resources.ApplyResources(this.displayPanel1, "displayPanel1");
            this.displayPanel1.Name = "displayPanel1";
            // 
            // MainServicesPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer);
            this.Name = "MainServicesPanel";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.Controls.SetChildIndex(this.splitContainer, 0);
            this.Controls.SetChildIndex(this.pbxGrip, 0);
            ((System.ComponentModel.ISupportInitialize)(this.treeViewTabsControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxGrip)).EndInit();
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
