/*
 * Shows a parameter hierarchy as a tree, lets the user search it and pick leaf parameters, and
 * passes the picks back through Result. The caller supplies the tree, the parameters already in
 * use, the widget type and a selection limit through SetUserData. BuildLayout then builds the tree
 * and greys out parameters already in use, and the BeforeSelect handler refuses to select those or
 * any branch node. The search state (match list, cursor and changed flag) is shared by the text
 * box handlers and FindByText, so each Find Next or Enter press moves to the next match and wraps
 * round. Confirming stores {"OK", list} and cancelling stores {"Cancel"}.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GUILibraryInterfaces.DialogBox;
using ScopeCommon;
using ScopePanel.Properties;
using Syncfusion.Windows.Forms.Tools;

namespace ScopePanel.CommonControls
{
    [ToolboxItem(false)]
    public sealed partial class PSSelectParameterDialog : PSDialogBoxGeneric
    {
        #region Fields
        /// <summary>
        /// Upper bound on how many parameters may be picked. A value of -1 means no limit, as both
        /// BeforeSelect and ValidateOnOKDialog check.
        /// </summary>
        private int maxParameterAllowed;
        /// <summary>
        /// Index into nodeList of the match that the next Find Next shows. It wraps to 0 after the
        /// last match.
        /// </summary>
        private int parameterCount;
        /// <summary>
        /// Set on every text change so that the next search rebuilds nodeList instead of stepping
        /// through matches for the old text.
        /// </summary>
        private bool searchTextChanged;
        /// <summary>
        /// Matching nodes in depth-first tree order, filled by FindNodes and cleared whenever the
        /// dialog closes.
        /// </summary>
        private List<TreeNodeAdv> nodeList = new List<TreeNodeAdv>();
        /// <summary>
        /// Refilled on each confirm and handed out inside Result, so the caller receives this same
        /// list instance.
        /// </summary>
        private IList<ParamControlInfo> selectedParameters = new List<ParamControlInfo>();
        /// <summary>
        /// Text colour that marks a parameter already on the widget. BeforeSelect cancels any
        /// selection that includes a node with this colour.
        /// </summary>
        private readonly Color _selectedNodeColor = Color.Gray;
        private readonly ToolTip toolTip = new ToolTip();
        /// <summary>
        /// Decides which ParamControlInfo subtype each selected node's Tag is cast to on confirm.
        /// </summary>
        private WidgetType widgetType;
        private IList<ParamControlInfo> existingParameters;

        #endregion

        #region Properties

        /// <summary>
        /// Besides storing the limit, the setter switches the tree to multi-select and sets the
        /// confirm button caption: a limit of 1 shows the Select text, and any other value,
        /// including -1, shows the Add text.
        /// </summary>
        private int MaxParameterAllowed
        {
            get
            {
                return maxParameterAllowed;
            }
            set
            {
                maxParameterAllowed = value;
                tVParameter.SelectionMode = TreeSelectionMode.MultiSelectAll;
                btnAddOrSelect.Text = value == 1 ? Resources.Command_Parameter_Select : Resources.Command_Parameter_Add;

            }
        }
        /// <summary>
        /// Root of the hierarchy received through SetUserData. LoadTree turns it into tree nodes.
        /// </summary>
        private ParameterTreeInfo parameterList;
        #endregion

        #region Constructor
        /// <summary>
        /// The Enter-key search and the double-click confirm are wired here, beside the handlers
        /// hooked up by the designer.
        /// </summary>
        public PSSelectParameterDialog()
        {
            InitializeComponent();
            tbSearch.KeyDown += TbSearchKeyDown;
            tVParameter.DoubleClick += TVParameterDoubleClick;
        }
        #endregion  

        #region Public Methods

        /// <summary>
        /// Expects, in this order: [0] ParameterTreeInfo, [1] List&lt;ParamControlInfo&gt;, [2]
        /// WidgetType, [3] int limit. With three items or fewer, the fields keep their earlier
        /// values. Items 2 and 3 are unboxed, so they must be exactly those types.
        /// </summary>
        public override void SetUserData(params object[] userData)
        {
            base.SetUserData(userData);

            if (userData == null)
            {
                return;
            }
            if (userData.Length > 3)
            {
                parameterCount = 0;
                this.parameterList = userData[0] as ParameterTreeInfo;
                // The as-cast gives null for any other list type, and then BuildLayout greys out
                // nothing.
                this.existingParameters = userData[1] as List<ParamControlInfo>;
                this.widgetType = (WidgetType)userData[2];
                this.MaxParameterAllowed = (int)userData[3];
            }
        }

        /// <summary>
        /// Must run after SetUserData, because it builds the tree from the fields that call stored.
        /// </summary>
        public override void BuildLayout(string context)
        {
            base.BuildLayout(context);
            LoadTree(parameterList);
            if (existingParameters != null)
            {
                SetExistingParametersInTree();
            }
            // Clearing the box raises TbSearchText_TextChanged, which disables Find Next until the
            // user types.
            tbSearch.Text = string.Empty;
        }

        /// <summary>
        /// Drops the references to the lists and the tree data before the base class unloads.
        /// </summary>
        public override void Unload()
        {
            this.selectedParameters = null;
            this.nodeList = null;
            this.parameterList = null;
            this.existingParameters = null;
            base.Unload();
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Double-clicking with a selected node acts like pressing the confirm button, which still
        /// has to pass ValidateDialog. Any exception is caught and ignored here.
        /// </summary>
        private void TVParameterDoubleClick(object sender, EventArgs e)
        {
            try
            {
                if (tVParameter.SelectedNode != null)
                {
                    this.OnButtonClick(btnAddOrSelect, EventArgs.Empty);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Search parameter on Enter Key
        /// </summary>
        private void TbSearchKeyDown(object sender, KeyEventArgs e)
        {
            // Enter starts the same search as Find Next. That handler ignores the sender and the
            // event arguments, so null is passed for both.
            if (e.KeyCode == Keys.Return)
            {
                this.BtnFindNext_Click(null, null);
            }
        }

        /// <summary>
        /// Shared by both buttons and by double-click. Confirm closes the dialog only when
        /// ValidateDialog passes; otherwise nothing is stored and the dialog stays open.
        /// </summary>
        private void OnButtonClick(object sender, EventArgs e)
        {
            var button = sender as Button;
            bool closeDialog = false;
            if ((button == this.btnAddOrSelect) && this.ValidateDialog())
            {
                closeDialog = true;
                this.ValidateOnOKDialog();
            }
            else if (button == this.btnCancel)
            {
                closeDialog = true;
                this.CancelDialog();
            }

            if (closeDialog)
            {                
                // Clearing the matches here means the next search rebuilds its list.
                this.nodeList.Clear();
                this.CloseDialogBox();
            }
        }

        /// <summary>
        /// Walks SelectedNodes in order and casts each Tag to the type chosen by widgetType; a Tag
        /// of another type is added as null, and other widget types add nothing. For example, with
        /// a limit of 2 and three nodes selected, the loop stops after the second add.
        /// </summary>
        private void ValidateOnOKDialog()
        {
            this.selectedParameters.Clear();
            foreach (TreeNodeAdv treeNodeAdv in tVParameter.SelectedNodes)
            {
                switch (widgetType)
                {
                    case WidgetType.SpectrumAnalyzer:
                        this.selectedParameters.Add(treeNodeAdv.Tag as ChannelParamControlInfo);
                        break;
                    case WidgetType.Statistics:
                        this.selectedParameters.Add(treeNodeAdv.Tag as ParamControlInfo);
                        break;
                    case WidgetType.Setting:
                        this.selectedParameters.Add(treeNodeAdv.Tag as SettingParamControlInfo);
                        break;
                    case WidgetType.Trigger:
                        this.selectedParameters.Add(treeNodeAdv.Tag as TriggerParamControlInfo);
                        break;
                }
                if (this.MaxParameterAllowed != -1 && this.selectedParameters.Count >= this.MaxParameterAllowed)
                {
                    break;
                }
            }
            // Slot 0 holds {"OK", list}, with the marker first. SelectParameter.ValidateData reads
            // this layout.
            this.Result[0] = new object[2] { "OK", this.selectedParameters };
        }

        private void CancelDialog()
        {
            this.Result[0] = new object[1] { "Cancel" };
        }

        /// <summary>
        /// For each existing parameter, walks every top-level subtree. The cost is the number of
        /// existing parameters times the tree size.
        /// </summary>
        private void SetExistingParametersInTree()
        {
            foreach (ParamControlInfo existingParameter in this.existingParameters)
            {
                foreach (TreeNodeAdv node in tVParameter.Nodes)
                {
                    this.SetExistingParametersInTree(node, existingParameter.Path, existingParameter.DeviceName);
                }
            }
        }

        /// <summary>
        /// Depth-first walk. A node with a Tag is compared by Path and DeviceName and is not
        /// descended; a node without a Tag is descended. A match greys the node and returns from
        /// the current level only, so the loops of the ancestor levels carry on.
        /// </summary>
        private void SetExistingParametersInTree(TreeNodeAdv parent, string path, string deviceName)
        {

            foreach (TreeNodeAdv node in parent.Nodes)
            {
                if (node.Tag != null)
                {
                    var paraMeter = node.Tag as ParamControlInfo;

                    if (!(paraMeter != null && paraMeter.Path.Equals(path) && paraMeter.DeviceName.Equals(deviceName)))
                    {
                        continue;
                    }
                    node.TextColor = _selectedNodeColor;
                    return;
                }
                this.SetExistingParametersInTree(node, path, deviceName);
            }

        }

        private void BtnFindNext_Click(object sender, EventArgs e)
        {
            this.FindByText();
        }

        /// <summary>
        /// When the text has changed, rebuilds the matches and shows the first one. Otherwise shows
        /// the match at the cursor. The cursor then advances and wraps. Example with three matches:
        /// the first press shows index 0 and leaves the cursor at 1, the next presses show 1 and
        /// then 2, and the fourth press shows 0 again.
        /// </summary>
        private void FindByText()
        {
            var nodes = tVParameter.Nodes;
            if (this.searchTextChanged && this.nodeList.Count > 0)
            {
                // Both branches reset the cursor and clear the list, so any change of text
                // restarts the search from the top of the tree.
                if (this.parameterCount - 1 < 0) // last on list
                {
                    this.parameterCount = 0;
                    this.nodeList.Clear();
                }
                else
                {
                    this.parameterCount = 0;
                    this.nodeList.Clear();
                }

            }
            if (this.parameterCount == 0 && this.searchTextChanged)
            {
                if (this.nodeList.Count == 0)
                {
                    foreach (TreeNodeAdv node in nodes)
                    {
                        this.FindNodes(node);
                    }
                    if (this.nodeList.Count > 0)
                    {
                        tbSearch.ForeColor = Color.Black;
                        this.nodeList[this.parameterCount].TreeView.SelectedNode = this.nodeList[this.parameterCount];
                        this.nodeList[this.parameterCount].TreeView.ActiveNode = this.nodeList[this.parameterCount];
                        this.ExpandCurrentNode(this.nodeList[this.parameterCount]);
                        this.nodeList[this.parameterCount].TreeView.EnsureVisible(this.nodeList[this.parameterCount].TreeView.ActiveNode);
                    }
                    else
                    {
                        // Red text tells the user that the search found nothing. The next text
                        // change resets the colour to black.
                        tbSearch.ForeColor = Color.Red;
                    }
                }
                this.searchTextChanged = false;
                this.parameterCount = 0;
            }
            else
            {
                // The text has not changed since the last search, so this shows the match at the
                // current cursor. With no matches, nothing is selected.
                if (this.nodeList.Count > 0)
                {
                    this.nodeList[this.parameterCount].TreeView.SelectedNode = this.nodeList[this.parameterCount];
                    this.nodeList[this.parameterCount].TreeView.ActiveNode = this.nodeList[this.parameterCount];
                    this.ExpandCurrentNode(this.nodeList[this.parameterCount]);
                    this.nodeList[this.parameterCount].TreeView.EnsureVisible(this.nodeList[this.parameterCount].TreeView.ActiveNode);
                }
            }            
            // Example: with 3 matches and the cursor at 2, 3 - 1 > 2 is false, so the cursor wraps
            // to 0.
            if (this.nodeList.Count - 1 > this.parameterCount)
            {
                this.parameterCount++;
            }
            else
            {
                this.parameterCount = 0;
            }
        }

        /// <summary>
        /// A match hidden under a collapsed ancestor makes this climb to its top-level node and
        /// expand that whole subtree. A node that is already visible leaves the tree as it is.
        /// </summary>
        private void ExpandCurrentNode(TreeNodeAdv node)
        {
            if (!node.IsVisible)
            {
                while (node.Parent != null)
                {
                    node = node.Parent;
                }
                node.ExpandAll();
            }
        }

        /// <summary>
        /// Depth-first walk that descends every node. A tagged ParamControlInfo node is added when
        /// its Code or LongLabel contains the search text, compared in lower case. For example,
        /// "ab" matches Code "XAB1". Empty text matches every such node.
        /// </summary>
        private void FindNodes(TreeNodeAdv treeNode)
        {
            foreach (TreeNodeAdv node in treeNode.Nodes)
            {
                if (node.Tag != null)
                {
                    var parameterControlInfo = node.Tag as ParamControlInfo;
                    if (parameterControlInfo != null && (parameterControlInfo.Code.Equals(tbSearch.Text, StringComparison.CurrentCultureIgnoreCase) ||
                        parameterControlInfo.Code.ToLower().Contains(tbSearch.Text.ToLower()) || parameterControlInfo.LongLabel.ToLower().Contains(tbSearch.Text.ToLower())))
                    {
                        this.nodeList.Add(node);
                    }
                }
                this.FindNodes(node);
            }
        }

        /// <summary>
        /// Clears the red no-match colour, enables Find Next only when there is text, and flags the
        /// next search to start over.
        /// </summary>
        private void TbSearchText_TextChanged(object sender, EventArgs e)
        {
            this.tbSearch.ForeColor = Color.Black;
            this.btnFindNext.Enabled = !string.IsNullOrEmpty(this.tbSearch.Text);
            this.searchTextChanged = true;
        }

        /// <summary>
        /// Cancels a proposed selection that exceeds the limit or that contains a branch node or a
        /// greyed-out node, so only unused leaves can be chosen. Example: with a limit of 3,
        /// selecting a fourth node is cancelled.
        /// </summary>
        private void TVParameter_BeforeSelect(object sender, TreeViewAdvCancelableSelectionEventArgs args)
        {
            if (this.maxParameterAllowed != -1 && args.SelectedNodes.Count > this.maxParameterAllowed)
            {
                args.Cancel = true;
            }
            foreach (TreeNodeAdv node in args.SelectedNodes)
            {
                if (node.HasChildren || node.TextColor == this._selectedNodeColor)
                {
                    args.Cancel = true;
                }
            }
        }

        /// <summary>
        /// With no tree data, the tree stays empty and the confirm button is disabled. Otherwise a
        /// single root node is built and then fully expanded.
        /// </summary>
        private void LoadTree(ParameterTreeInfo parameterTree)
        {
            tVParameter.Nodes.Clear();
            if (parameterTree != null)
            {
                var node = new TreeNodeAdv();
                LoadTree2(parameterTree, node);
                tVParameter.Nodes.Add(node);
                tVParameter.ExpandAll();
            }
            else
            {
                btnAddOrSelect.Enabled = false;
            }
        }

        /// <summary>
        /// Copies the label onto the given node and adds one child node per ChildParameters item,
        /// carrying over that item's Tag, then recurses. The root node receives a label but no Tag.
        /// </summary>
        private static void LoadTree2(ParameterTreeInfo parameterTree, TreeNodeAdv parent)
        {
            if (parameterTree == null)
            {
                return;
            }

            parent.Text = parameterTree.Label;
            if (parameterTree.ChildParameters != null)
            {
                foreach (ParameterTreeInfo node in parameterTree.ChildParameters)
                {
                    var nodeAdv = new TreeNodeAdv(node.Label) { Tag = node.Tag };

                    parent.Nodes.Add(nodeAdv);
                    LoadTree2(node, nodeAdv);
                }
            }
        }

        #endregion
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);      
            ControlPaint.DrawBorder3D(e.Graphics, 0, this.btnAddOrSelect.Top - 10, this.Width, 1, Border3DStyle.Etched, Border3DSide.Top);
        }
    }
}
