// Stand-in for the missing third-party WinForms library: the BeforeSelect event of TreeViewAdv and its arguments.
using System.Collections.Generic;
using System.ComponentModel;

namespace Syncfusion.Windows.Forms.Tools
{
    public class TreeViewAdvCancelableSelectionEventArgs : CancelEventArgs
    {
        public TreeViewAdvCancelableSelectionEventArgs(IEnumerable<TreeNodeAdv> selectedNodes)
        {
            SelectedNodes = new SelectedNodesCollection(selectedNodes);
        }

        /// <summary>The nodes that would be selected.</summary>
        public SelectedNodesCollection SelectedNodes { get; private set; }
    }

    public delegate void TreeNodeAdvBeforeSelectEventHandler(object sender, TreeViewAdvCancelableSelectionEventArgs args);
}
