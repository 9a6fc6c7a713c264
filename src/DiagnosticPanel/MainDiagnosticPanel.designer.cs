namespace DiagnosticPanel
{
    using System.Drawing;
    using System.Windows.Forms;

    partial class MainDiagnosticPanel
    {
        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainDiagnosticPanel));
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.checkBoxPanel = new System.Windows.Forms.Panel();
            this.chkPersist = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.treeViewTabsControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxGrip)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.checkBoxPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeViewTabsControl
            // 
            resources.ApplyResources(this.treeViewTabsControl, "treeViewTabsControl");
            // 
            // pbxGrip
            // 
            resources.ApplyResources(this.pbxGrip, "pbxGrip");
            // 
            // splitContainer
            // 
            resources.ApplyResources(this.splitContainer, "splitContainerAdv");
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.treeViewTabsControl);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.checkBoxPanel);
            this.splitContainer.Panel2.AutoScroll = true;
            this.splitContainer.SplitterDistance = 171;
            this.splitContainer.Click += new System.EventHandler(this.splitContainerAdv_Click);
            // 
            // checkBoxPanel
            // 
            this.checkBoxPanel.BackColor = System.Drawing.Color.White;
            this.checkBoxPanel.Controls.Add(this.chkPersist);
            resources.ApplyResources(this.checkBoxPanel, "checkBoxPanel");
            this.checkBoxPanel.Name = "checkBoxPanel";
            // 
            // chkPersist
            // 
            resources.ApplyResources(this.chkPersist, "chkPersist");
            this.chkPersist.Name = "chkPersist";
            this.chkPersist.UseVisualStyleBackColor = true;
            this.chkPersist.CheckedChanged += new System.EventHandler(this.chkPersist_CheckedChanged);
            // 
            // MainDiagnosticPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.splitContainer);
            this.Name = "MainDiagnosticPanel";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.Controls.SetChildIndex(this.splitContainer, 0);
            this.Controls.SetChildIndex(this.pbxGrip, 0);
            ((System.ComponentModel.ISupportInitialize)(this.treeViewTabsControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxGrip)).EndInit();
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.checkBoxPanel.ResumeLayout(false);
            this.checkBoxPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer;
        private Panel checkBoxPanel;
        private CheckBox chkPersist;
    }
}
