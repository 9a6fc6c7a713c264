using System.ComponentModel;
using Syncfusion.Windows.Forms.Tools;

namespace ScopePanel.CommonControls
{
    /// <summary>
    /// Tree of selectable parameters in the scope dialogs (the suite's advanced tree view with
    /// the look used by the scope screens).
    /// </summary>
    [ToolboxItem(false)]
    public class PSTreeViewAdv : TreeViewAdv
    {
        public PSTreeViewAdv()
        {
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        }
    }
}
