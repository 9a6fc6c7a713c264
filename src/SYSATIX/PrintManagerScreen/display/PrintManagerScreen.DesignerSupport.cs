/*
 * Creates the screen's check-box tree view inside a table panel and routes every AfterCheck to
 * _PrintableDatasTreeViewItemSelection.
 */
using System.Windows.Forms;


namespace SYSATIX.PrintManagerScreen.display
{
    partial class PrintManagerScreen
    {
        private TableLayoutPanel layoutPanel;
        private TreeView printableDatasTreeView;


        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrintManagerScreen));
            this.layoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.printableDatasTreeView = new System.Windows.Forms.TreeView();
            this.layoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // layoutPanel
            // 
            resources.ApplyResources(this.layoutPanel, "layoutPanel");
            this.layoutPanel.Controls.Add(this.printableDatasTreeView, 0, 0);
            this.layoutPanel.Name = "layoutPanel";
            // 
            // printableDatasTreeView
            // 
            this.printableDatasTreeView.CheckBoxes = true;
            resources.ApplyResources(this.printableDatasTreeView, "printableDatasTreeView");
            this.printableDatasTreeView.Name = "printableDatasTreeView";
            this.printableDatasTreeView.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this._PrintableDatasTreeViewItemSelection);
            // 
            // PrintManagerScreen
            // 
            this.Controls.Add(this.layoutPanel);
            this.Name = "PrintManagerScreen";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Unknown;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Unknown;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Unknown;
            resources.ApplyResources(this, "$this");
            this.Controls.SetChildIndex(this.layoutPanel, 0);
            this.layoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
