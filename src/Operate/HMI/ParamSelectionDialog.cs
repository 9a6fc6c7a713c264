using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using GUILibraryInterfaces.DialogBox;
using Syncfusion.Windows.Forms.Tools;
using System.Drawing;

namespace Operate.HMI
{
    /// <summary>
    /// This file contains code which enables parameter selection
    /// </summary>
    public partial class ParamSelectionDialog : PSDialogBoxGeneric
    {
        #region Variables.

        // Selected tree node color
        private readonly Color selectedNodeColor;

        // Persist the last searched item
        private string lastSearchedItem;

        // Serach Items List
        private List<TreeNodeAdv> searchItems;

        // Keep track of the last searched items index 
        private int lastSearchedItemIndex;

        // supported Parameters
        private IList<string> supportedParameters;

        // currently selected Parameters
        private IList<string> currentParameters;

        #endregion


        #region Constructors.

        /// <summary>
        /// Constructor.
        /// </summary>
        public ParamSelectionDialog()
        {
            InitializeComponent();

            selectedNodeColor = Color.Gray;
        }
        #endregion


        #region "Public Overrrides"

        /// <summary>
        /// Sets the required data for the dialog box.
        /// </summary>
        /// <param name="userData"></param>
        public override void SetUserData(params object[] userData)
        {
            base.SetUserData(userData);

            // At least two arguments are needed: the supported list and the current list, both as
            // List<string>. Any other type is treated as an empty list, and fewer arguments leave
            // the dialog unpopulated.
            if (userData != null && userData.Length > 1)
            {
                supportedParameters = userData[0] as List<string>;
                currentParameters = userData[1] as List<string>;

                if (supportedParameters == null)
                {
                    supportedParameters = new List<string>();
                }

                if (currentParameters == null)
                {
                    currentParameters = new List<string>();
                }

                PopulateTreeViewNodes();
                PopulateListView();
                lbSelectedParameter.SelectedIndex = -1;

                // Add stays enabled only while some supported parameters are not yet chosen and a
                // tree node is selected.
                btnAdd.Enabled = (supportedParameters.Count != currentParameters.Count) && treeView.SelectedNode != null;
                btnRemove.Enabled = currentParameters.Count != 0 && lbSelectedParameter.SelectedIndex != -1;
                btnMoveDown.Enabled = btnMoveUp.Enabled = currentParameters.Count > 1 && lbSelectedParameter.SelectedIndex != -1;
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Populate the Tree Vew Nodes
        /// </summary>
        private void PopulateTreeViewNodes()
        {
            if (supportedParameters != null && currentParameters != null)
            {
                foreach (string cata in supportedParameters)
                {
                    TreeNodeAdv catNode = new TreeNodeAdv(cata);
                    treeView.Nodes.Add(catNode);

                    if (currentParameters.Contains(cata))
                    {
                        // The gray text color marks a parameter as already chosen. Selection, add
                        // and double-click checks all compare against this color, so it acts as
                        // the "already added" flag.
                        catNode.TextColor = selectedNodeColor;
                    }
                }
            }
        }

        /// <summary>
        /// Populate the List View
        /// </summary>
        private void PopulateListView()
        {
            if (currentParameters != null)
            {
                string[] temp = new string[currentParameters.Count];
                currentParameters.CopyTo(temp, 0);
                lbSelectedParameter.Items.AddRange(temp);
            }
        }


        /// <summary>
        /// Search the tree nodes and list view for the specified search items
        /// </summary>
        private void SearchTree()
        {
            if (treeView.Nodes.Count > 0 && !string.IsNullOrEmpty(txtSearchBox.Text))
            {
                // A new or changed keyword rebuilds the match list. Pressing Find Next again with
                // the same text steps through the earlier matches instead of searching again.
                if (string.IsNullOrEmpty(this.lastSearchedItem) || !string.Equals(txtSearchBox.Text, this.lastSearchedItem))
                {
                    if (searchItems == null)
                    {
                        searchItems = new List<TreeNodeAdv>(treeView.Nodes.Count);
                    }
                    else
                    {
                        searchItems.Clear();
                    }
                    lastSearchedItemIndex = 0;

                    // Both sides are upper-cased with the invariant culture, so the match ignores
                    // case and does not depend on the operator's locale.
                    string keyword = txtSearchBox.Text.ToUpperInvariant();
                    foreach (TreeNodeAdv category in treeView.Nodes)
                    {
                        if (category.Text.ToUpperInvariant().Contains(keyword))
                        {
                            searchItems.Add(category);
                        }
                    }

                    if (searchItems.Count > 0)
                    {
                        this.treeView.SelectedNode = searchItems[0];
                        this.treeView.ActiveNode = searchItems[0];
                        this.treeView.ActiveNode.TreeView.EnsureVisible(this.treeView.ActiveNode);
                        // The index now points at the next match to show. For example, with 3
                        // matches, match 0 is shown and the index becomes 1.
                        lastSearchedItemIndex++;
                        txtSearchBox.ForeColor = Color.Black;
                    }
                    else
                    {
                        txtSearchBox.ForeColor = Color.Red;
                    }
                    this.lastSearchedItem = txtSearchBox.Text;
                }
                else
                {
                    // When the list is empty, the branch is skipped, the index is reset, and
                    // nothing is selected.
                    if (searchItems.Count > 0 && lastSearchedItemIndex < searchItems.Count)
                    {
                        this.treeView.SelectedNode = searchItems[lastSearchedItemIndex];
                        this.treeView.ActiveNode = searchItems[lastSearchedItemIndex];
                        this.treeView.ActiveNode.TreeView.EnsureVisible(treeView.ActiveNode);
                        lastSearchedItemIndex++;
                    }
                    else
                    {
                        lastSearchedItemIndex = 0;
                    }
                }

                // Wraps the cycle. After the last of 3 matches the index is 3, so it goes back to
                // 0 and the next Find Next shows the first match again.
                if (searchItems != null && lastSearchedItemIndex == searchItems.Count)
                {
                    lastSearchedItemIndex = 0;
                }
            }
        }

        /// <summary>
        /// Sets result to the selected parameters.
        /// </summary>
        private void ValidateDialog()
        {
            List<string> SelectedParam = new List<string>(lbSelectedParameter.Items.Count);

            foreach (string param in lbSelectedParameter.Items)
            {
                // Only the part before the first ':' is kept, trimmed. For example, "Speed : rpm"
                // becomes "Speed". An item without a colon is kept whole.
                string paramName = param.Split(':')[0].Trim();
                SelectedParam.Add(paramName); 
            }

            (Result as object[])[0] = new object[] { SelectedParam, "OK" };
        }

        /// <summary>
        /// Cancels the selection of parameters.
        /// </summary>
        private void CancelDialog()
        {
            (Result as object[])[0] = new object[] { "Cancel" };
        }


        /// <summary>
        /// Move Selected Item Up/Down 
        /// </summary>
        /// <param name="direction">Direction in which selected item must be Moved</param>
        private void MoveItem(int direction)
        {
            // Checking selected item 
            if (lbSelectedParameter.SelectedItem == null || lbSelectedParameter.SelectedIndex < 0)
            {
                return;
            }

            // The direction is -1 for up and +1 for down. For example, index 2 with -1 gives 1,
            // and a result outside the list leaves the order unchanged.
            int newIndex = lbSelectedParameter.SelectedIndex + direction;

            // Checking bounds of the range 
            if (newIndex < 0 || newIndex >= lbSelectedParameter.Items.Count)
            {
                return;
            }

            // Getting selected item 
            String selectedParameter = lbSelectedParameter.Items[lbSelectedParameter.SelectedIndex].ToString();

            // Removing removable element 
            lbSelectedParameter.Items.RemoveAt(lbSelectedParameter.SelectedIndex);

            // Insert it in new position 
            lbSelectedParameter.Items.Insert(newIndex, selectedParameter);

            // Restore selection 
            lbSelectedParameter.SetSelected(newIndex, true);

            // Buttons are refreshed after the move, because the item may now be at the head or
            // tail, where moving further is blocked.
            UpdateButtonStatus();
        }

        /// <summary>
        /// Update button status based on selection
        /// </summary>
        private void UpdateButtonStatus()
        {
            btnAdd.Enabled = (supportedParameters.Count != lbSelectedParameter.Items.Count) && treeView.SelectedNode != null;
            btnRemove.Enabled = lbSelectedParameter.Items.Count > 0 && lbSelectedParameter.SelectedIndex != -1;
            // Move Up is disabled at index 0, and Move Down is disabled at the last index, so
            // MoveItem's bounds check is seldom reached from the buttons.
            btnMoveUp.Enabled = (lbSelectedParameter.SelectedIndex > 0) && lbSelectedParameter.Items.Count > 1;
            btnMoveDown.Enabled = lbSelectedParameter.SelectedIndex < lbSelectedParameter.Items.Count - 1 && lbSelectedParameter.SelectedIndex != -1;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Handles Close and Cancel button button click.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCloseCancelButtonClick(object sender, EventArgs e)
        {
            Button senderButton = sender as Button;

            // Only the Close button commits the list. Cancel writes a "Cancel" marker. In both
            // cases the dialog is closed afterwards.
            if (senderButton == btnClose)
            {
                ValidateDialog();
            }
            else if (senderButton == btnCancel)
            {
                CancelDialog();
            }
            CloseDialogBox();
        }

        /// <summary>
        /// Handles FInd Next button click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnFindNextButtonClick(object sender, EventArgs e)
        {
            SearchTree();
        }

        /// <summary>
        /// Handles search box text change event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSearchBoxTextChanged(object sender, EventArgs e)
        {
            TextBox txtbox = sender as TextBox;
            if (txtbox != null)
            {
                txtbox.ForeColor = Color.Black;
                btnFindNext.Enabled = !string.IsNullOrEmpty(txtbox.Text.Trim());
            }
        }

        /// <summary>
        /// Handles Enter key event for search keyword textbox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSearchBoxKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Enter)
            {
                SearchTree();
            }
        }

        /// <summary>
        /// Let Tree Nodes can be selected when values to retrieve
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void OnTreeViewBeforeSelect(object sender, TreeViewAdvCancelableSelectionEventArgs args)
        {
            foreach (TreeNodeAdv node in args.SelectedNodes)
            {
                // Selection is vetoed for nodes that have children or are already chosen. Because
                // one such node cancels the whole multi-selection, a mixed selection cannot be
                // made.
                if (node.HasChildren || node.TextColor == selectedNodeColor)
                {
                    args.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Handle the Tree View after selection is complete
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTreeViewAfterSelect(object sender, EventArgs e)
        {
            if (treeView.SelectedNodes.Count > 0 && treeView.SelectedNode.TextColor != selectedNodeColor)
            {
                {
                    btnAdd.Enabled = true;
                }
            }
            else
            {
                btnAdd.Enabled = false;
            }
        }

        /// <summary>
        /// Handles Add button click event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnAddButtonClick(object sender, EventArgs e)
        {
            foreach (TreeNodeAdv curNode in treeView.SelectedNodes)
            {
                if (curNode != null && curNode.TextColor != selectedNodeColor)
                {
                    lbSelectedParameter.Items.Add(curNode.Text);
                    curNode.TextColor = selectedNodeColor;
                    // This runs once per added node. The state is then recomputed by
                    // UpdateButtonStatus after the selection is cleared.
                    btnAdd.Enabled = false;
                }
            }
            // The selection is cleared so that Add cannot add the same nodes again, and so that
            // Add is disabled until a new node is picked.
            treeView.SelectedNode = null;
            UpdateButtonStatus();
        }

        /// <summary>
        /// handles remove button click event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnRemoveButtonClick(object sender, EventArgs e)
        {
            string[] removeitems = new string[lbSelectedParameter.SelectedItems.Count];
            // The selected items are copied first, because removing from Items while enumerating
            // the live SelectedItems collection would change it during iteration.
            lbSelectedParameter.SelectedItems.CopyTo(removeitems, 0);
            foreach (string item in removeitems)
            {
                if (!string.IsNullOrEmpty(item) && lbSelectedParameter.Items.Contains(item))
                {
                    lbSelectedParameter.Items.Remove(item);

                    foreach (TreeNodeAdv node in treeView.Nodes)
                    {
                        if (node.Text.Equals(item))
                        {
                            // Restoring black un-marks the node, so it can be selected and added
                            // again. Matching uses the full item text.
                            node.TextColor = System.Drawing.Color.Black;
                        }
                    }
                }
            }

            UpdateButtonStatus();
        }

        /// <summary>
        /// handles move-up button click event, so that the selected element moves one step above in the list
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnMoveUpButtonClick(object sender, EventArgs e)
        {
            MoveItem(-1);   // '-1' is used to move item one step towards 'head' 
        }

        /// <summary>
        /// handles move-down button click event, so that the selected element moves one step down in the list
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnMoveDownButtonClick(object sender, EventArgs e)
        {
            MoveItem(1); // '+1' is used to move item one step towards 'tail' 
        }

        /// <summary>
        /// Checks whether selected paramter changed, if anything changed based on this event,it will updates the button status
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSelectedParameterSelectedIndexChanged(object sender, System.EventArgs e)
        {
            UpdateButtonStatus();
        }

        /// <summary>
        /// handles mouse button double click event, to use it instead of Remove mothod
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSelectedParameterMouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // A double-click removes every currently selected item, not only the one under the
            // cursor.
            OnRemoveButtonClick(this, EventArgs.Empty);
        }

        /// <summary>
        /// Handles Mouse Double Click event on Tree
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void treeView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            MouseEventArgs EventArgs = e;
            if (EventArgs != null)
            {
                TreeNodeAdv selectedNode = treeView.GetNodeAtPoint(EventArgs.Location);

                // Nodes that are already chosen are ignored, so a double-click never adds a
                // duplicate to the list.
                if (selectedNode != null && selectedNode.TextColor != selectedNodeColor)
                {
                    OnMouseDoubleButtonClick(selectedNode);
                }
            }
        }

        /// <summary>
        /// Handles Mouse Double Click event on Tree
        /// </summary>
        /// <param name="selectedNode"></param>
        private void OnMouseDoubleButtonClick(TreeNodeAdv selectedNode)
        {
            if (selectedNode != null && selectedNode.TextColor != selectedNodeColor)
            {
                lbSelectedParameter.Items.Add(selectedNode.Text);
                selectedNode.TextColor = selectedNodeColor;
                btnAdd.Enabled = false;
            }
            treeView.SelectedNode = null;
            UpdateButtonStatus();
        }

        #endregion


        #region Code generated by designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        private IContainer components = null;
        #endregion

    }
}
