using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using GUILibraryInterfaces.DataObjects.TreeViewScreenPanel;
using Syncfusion.Windows.Forms.Tools;

namespace CommonFmkHmiLib.Controls.ExtPSTreeView
{
    /// <summary>
    /// Tree view of a tree view screen. Its nodes are built from node full paths ("A.B.C"); the
    /// Tag of every node is its full path (string), its Name too. The tree knows the device or
    /// module (OwnerId) and the tab it belongs to.
    /// </summary>
    public class ExtPSTreeView : TreeViewAdv
    {
        /// <summary>Separator between the levels of a node full path.</summary>
        public const char PathSeparator = '.';

        public ExtPSTreeView()
        {
            ShowLines = true;
            ShowPlusMinus = true;
            ShowRootLines = true;
            BorderStyle = BorderStyle.None;
        }

        /// <summary>Raised when a node is clicked with the mouse (also when it is already selected).</summary>
        public event EventHandler<TreeNodeAdvClickedEventArgs> NodeClicked;

        /// <summary>Device or module the tree belongs to.</summary>
        public string OwnerId { get; set; }

        /// <summary>Tab of the screen the tree is shown in.</summary>
        public string TabId { get; set; }

        /// <summary>
        /// Adds (or finds) the node of a full path, creating the missing levels, and returns it.
        /// </summary>
        public TreeNodeAdv AddNodePath(string nodeFullPath, string text)
        {
            return AddNodePath(nodeFullPath, text, null);
        }

        /// <summary>
        /// Adds (or finds) the node of a full path under a parent node (null: at the top level),
        /// creating the missing levels, and returns it.
        /// </summary>
        public TreeNodeAdv AddNodePath(string nodeFullPath, string text, TreeNodeAdv parent)
        {
            if (string.IsNullOrEmpty(nodeFullPath))
            {
                return null;
            }
            string[] parts = nodeFullPath.Split(PathSeparator);
            TreeNodeCollection nodes = parent != null ? parent.Nodes : Nodes;
            TreeNodeAdv node = null;
            string path = null;
            for (int i = 0; i < parts.Length; i++)
            {
                path = path == null ? parts[i] : path + PathSeparator + parts[i];
                TreeNodeAdv child = FindChild(nodes, path);
                if (child == null)
                {
                    child = new TreeNodeAdv(parts[i]);
                    child.Name = path;
                    child.Tag = path;
                    nodes.Add(child);
                }
                node = child;
                nodes = child.Nodes;
            }
            if (node != null && !string.IsNullOrEmpty(text))
            {
                node.Text = text;
            }
            return node;
        }

        /// <summary>The node of a full path, or null.</summary>
        public TreeNodeAdv FindNode(string nodeFullPath)
        {
            if (string.IsNullOrEmpty(nodeFullPath))
            {
                return null;
            }
            foreach (TreeNodeAdv node in AllNodes())
            {
                if (string.Equals(node.Tag as string, nodeFullPath, StringComparison.Ordinal))
                {
                    return node;
                }
            }
            return null;
        }

        /// <summary>Every node, depth first.</summary>
        public IEnumerable<TreeNodeAdv> AllNodes()
        {
            Stack<TreeNode> stack = new Stack<TreeNode>();
            for (int i = Nodes.Count - 1; i >= 0; i--)
            {
                stack.Push(Nodes[i]);
            }
            while (stack.Count > 0)
            {
                TreeNode node = stack.Pop();
                TreeNodeAdv adv = node as TreeNodeAdv;
                if (adv != null)
                {
                    yield return adv;
                }
                for (int i = node.Nodes.Count - 1; i >= 0; i--)
                {
                    stack.Push(node.Nodes[i]);
                }
            }
        }

        /// <summary>Selects the node of a full path; false when there is none.</summary>
        public bool SelectNode(string nodeFullPath)
        {
            TreeNodeAdv node = FindNode(nodeFullPath);
            if (node == null)
            {
                return false;
            }
            SelectedNode = node;
            EnsureVisible(node);
            return true;
        }

        /// <summary>Applies a style setting (font, colours) to the tree.</summary>
        public void ApplyStyle(TreeViewStyleSetting style)
        {
            if (style == null)
            {
                return;
            }
            if (!string.IsNullOrEmpty(style.FontName) || style.FontSize > 0 || style.Bold)
            {
                Font = new Font(string.IsNullOrEmpty(style.FontName) ? Font.FontFamily.Name : style.FontName,
                    style.FontSize > 0 ? style.FontSize : Font.Size,
                    style.Bold ? FontStyle.Bold : FontStyle.Regular);
            }
            Color color;
            if (TryParseColor(style.ForeColor, out color))
            {
                ForeColor = color;
            }
            if (TryParseColor(style.BackColor, out color))
            {
                BackColor = color;
            }
        }

        /// <summary>Reads a colour name or a #RRGGBB / #AARRGGBB value.</summary>
        public static bool TryParseColor(string text, out Color color)
        {
            color = Color.Empty;
            if (string.IsNullOrEmpty(text))
            {
                return false;
            }
            if (text[0] == '#')
            {
                int value;
                if (int.TryParse(text.Substring(1), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value))
                {
                    color = text.Length <= 7 ? Color.FromArgb(255, Color.FromArgb(value)) : Color.FromArgb(value);
                    return true;
                }
                return false;
            }
            color = Color.FromName(text);
            return color.IsKnownColor;
        }

        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
        {
            base.OnNodeMouseClick(e);
            TreeNodeAdv node = e.Node as TreeNodeAdv;
            EventHandler<TreeNodeAdvClickedEventArgs> handler = NodeClicked;
            if (node != null && handler != null && e.Button == MouseButtons.Left)
            {
                handler(this, new TreeNodeAdvClickedEventArgs(node));
            }
        }

        private static TreeNodeAdv FindChild(TreeNodeCollection nodes, string path)
        {
            foreach (TreeNode node in nodes)
            {
                if (string.Equals(node.Tag as string, path, StringComparison.Ordinal))
                {
                    return node as TreeNodeAdv;
                }
            }
            return null;
        }
    }

    /// <summary>The node clicked in an <see cref="ExtPSTreeView"/>.</summary>
    public class TreeNodeAdvClickedEventArgs : EventArgs
    {
        public TreeNodeAdvClickedEventArgs(TreeNodeAdv node)
        {
            Node = node;
        }

        public TreeNodeAdv Node { get; private set; }
    }
}
