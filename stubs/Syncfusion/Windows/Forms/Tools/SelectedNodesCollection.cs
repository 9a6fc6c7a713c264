// Stand-in for the missing third-party WinForms library: SelectedNodesCollection (the selected nodes of a TreeViewAdv).
using System.Collections.Generic;

namespace Syncfusion.Windows.Forms.Tools
{
    public class SelectedNodesCollection : List<TreeNodeAdv>
    {
        public SelectedNodesCollection()
        {
        }

        public SelectedNodesCollection(IEnumerable<TreeNodeAdv> nodes)
            : base(nodes ?? new TreeNodeAdv[0])
        {
        }
    }
}
