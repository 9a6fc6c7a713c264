// Stand-in for the missing third-party WinForms library: TreeViewAdv (a TreeView of TreeNodeAdv with multi-selection, help text and tooltip labels).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
    /// <summary>
    /// Unlike Syncfusion's TreeViewAdv, which draws its own nodes instead of deriving from the
    /// WinForms TreeView, this stub wraps TreeView. Layout, painting, expansion and the single
    /// focused node therefore follow TreeView. Extra selected nodes are only kept in selectedNodes
    /// and tinted by RefreshSelectionColors.
    /// </summary>
    public class TreeViewAdv : TreeView, ISupportInitialize
    {
        private readonly List<TreeNodeAdv> selectedNodes = new List<TreeNodeAdv>();
        private bool internalSelect;

        public TreeViewAdv()
        {
            HideSelection = false;
            FullRowSelect = true;
            BaseStylePairs = new StyleNamePairCollection();
            HelpTextControl = new Label { Visible = false, AutoSize = true };
            ToolTipControl = new Label { Visible = false, AutoSize = true };
            BorderColor = SystemColors.ControlDark;
        }

        /// <summary>Raised before the selection changes; setting Cancel keeps the old selection.</summary>
        public new event TreeNodeAdvBeforeSelectEventHandler BeforeSelect;

        /// <summary>Raised after the selection changed.</summary>
        public new event EventHandler AfterSelect;

        public StyleNamePairCollection BaseStylePairs { get; private set; }

        /// <summary>The label that shows a node's help text.</summary>
        public Label HelpTextControl { get; private set; }

        /// <summary>The label that shows a node's tooltip.</summary>
        public Label ToolTipControl { get; private set; }

        public Color BorderColor { get; set; }

        public TreeSelectionMode SelectionMode { get; set; }

        /// <summary>The focused node.</summary>
        public TreeNodeAdv ActiveNode
        {
            get { return base.SelectedNode as TreeNodeAdv; }
            set { SelectedNode = value; }
        }

        public new TreeNodeAdv SelectedNode
        {
            get { return base.SelectedNode as TreeNodeAdv; }
            set
            {
                selectedNodes.Clear();
                if (value != null)
                {
                    selectedNodes.Add(value);
                }
                internalSelect = true;
                try
                {
                    base.SelectedNode = value;
                }
                finally
                {
                    internalSelect = false;
                }
                RefreshSelectionColors();
                OnAfterSelectAdv();
            }
        }

        /// <summary>All selected nodes (one unless SelectionMode allows several, Ctrl+click adds).</summary>
        public SelectedNodesCollection SelectedNodes
        {
            get { return new SelectedNodesCollection(selectedNodes); }
        }

        /// <summary>Scrolls and expands so that <paramref name="node"/> is shown.</summary>
        public void EnsureVisible(TreeNodeAdv node)
        {
            if (node != null)
            {
                node.EnsureVisible();
            }
        }

        public TreeNodeAdv GetNodeAtPoint(Point point)
        {
            return GetNodeAt(point) as TreeNodeAdv;
        }

        public TreeNodeAdv GetNodeAtPoint(int x, int y)
        {
            return GetNodeAt(x, y) as TreeNodeAdv;
        }

        public void BeginInit()
        {
            BeginUpdate();
        }

        public void EndInit()
        {
            EndUpdate();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // Mono measures a node's width once and re-measures on a font change only when the handle
            // exists: a font taken on before (style, parent's font) left the texts wrapped in old widths.
            OnFontChanged(e);
        }

        protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
        {
            base.OnBeforeSelect(e);
            if (internalSelect)
            {
                return;
            }
            TreeNodeAdv node = e.Node as TreeNodeAdv;
            List<TreeNodeAdv> next = new List<TreeNodeAdv>();
            bool add = SelectionMode != TreeSelectionMode.Single && (ModifierKeys & Keys.Control) == Keys.Control;
            if (add)
            {
                next.AddRange(selectedNodes);
                if (SelectionMode == TreeSelectionMode.MultiSelectSameLevel)
                {
                    next.RemoveAll(n => node != null && n.Parent != node.Parent);
                }
            }
            if (node != null && !next.Contains(node))
            {
                next.Add(node);
            }
            TreeNodeAdvBeforeSelectEventHandler handler = BeforeSelect;
            if (handler != null)
            {
                TreeViewAdvCancelableSelectionEventArgs args = new TreeViewAdvCancelableSelectionEventArgs(next);
                handler(this, args);
                if (args.Cancel)
                {
                    e.Cancel = true;
                    return;
                }
            }
            selectedNodes.Clear();
            selectedNodes.AddRange(next);
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            if (internalSelect)
            {
                return;
            }
            RefreshSelectionColors();
            OnAfterSelectAdv();
        }

        private void OnAfterSelectAdv()
        {
            EventHandler handler = AfterSelect;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        private void RefreshSelectionColors()
        {
            if (SelectionMode == TreeSelectionMode.Single)
            {
                return;
            }
            foreach (TreeNode n in AllNodes(Nodes))
            {
                TreeNodeAdv adv = n as TreeNodeAdv;
                bool selected = adv != null && selectedNodes.Contains(adv);
                n.BackColor = selected && n != base.SelectedNode ? SystemColors.GradientInactiveCaption : Color.Empty;
            }
        }

        private static IEnumerable<TreeNode> AllNodes(TreeNodeCollection nodes)
        {
            foreach (TreeNode n in nodes)
            {
                yield return n;
                foreach (TreeNode c in AllNodes(n.Nodes))
                {
                    yield return c;
                }
            }
        }
    }
}
