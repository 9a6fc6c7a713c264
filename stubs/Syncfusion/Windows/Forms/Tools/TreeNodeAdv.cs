// Stand-in for the missing third-party WinForms library: TreeNodeAdv (a tree node with its own text colour and help text).
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
    public class TreeNodeAdv : TreeNode
    {
        public TreeNodeAdv()
        {
        }

        public TreeNodeAdv(string text)
            : base(text)
        {
        }

        public TreeNodeAdv(string text, TreeNodeAdv[] children)
            : base(text, children)
        {
        }

        /// <summary>Colour of the node text (the node's ForeColor).</summary>
        public Color TextColor
        {
            get { return ForeColor; }
            set { ForeColor = value; }
        }

        public string Label
        {
            get { return Text; }
            set { Text = value; }
        }

        public bool HasChildren
        {
            get { return Nodes.Count > 0; }
        }

        public new TreeNodeAdv Parent
        {
            get { return base.Parent as TreeNodeAdv; }
        }

        public new TreeViewAdv TreeView
        {
            get { return base.TreeView as TreeViewAdv; }
        }
    }
}
