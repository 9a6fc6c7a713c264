/*
 * Shows the enabled printable data of the activated context as a check-box tree and keeps node
 * checks and element selection in step both ways. BuildLayout reads the context manager from a
 * property, subscribes the Cancel button and builds the tree. Each node's Tag links it to its
 * element, and the element's selectedStateChangedEvent updates the node, while user checks set the
 * element's IsSelected. Each element's selection at build time is recorded in a static dictionary,
 * and Cancel restores those values. DestroyLayout unsubscribes, then clears the tree and the
 * dictionary.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using GUILibraryInterfaces.DialogBox;

using SYSATIX.PrintManager.Services;

namespace SYSATIX.PrintManagerScreen.display
{
    internal partial class PrintManagerScreen : PSDialogBoxStandard
    {       
        public PrintManagerScreen()
        {
            InitializeComponent();
        }

        //------- PrintManager instances ----
        private PrintableDataSetContextManager printableDataSetContextManager;        
        /// <summary>
        /// Static, so every instance of the screen shares it. It maps Id joined with Title to the
        /// IsSelected value first seen for that key and is emptied only by
        /// ReleasePrintableDatasTreeView. Elements whose joined keys are equal share one entry, and
        /// the first value is kept.
        /// </summary>
        private static Dictionary<string, bool> checkStatusDictionary = new Dictionary<string, bool>();
                
        //--------------- Tree View for printable datas

        protected void BuildPrintableDatasTreeView()
        {
            //------- retrieve Printable datas for current context
            PrintableDataSetContext currentDataContext = printableDataSetContextManager.ActivatedContext;
            // Needs printableDataSetContextManager, which BuildLayout sets just before calling
            // this. Nodes are appended rather than replaced, so the tree must be released before
            // it is built again. With no activated context nothing is added.
            if (currentDataContext != null)
            {
                IList<PrintableDataSet> currentDataSetsGroup = currentDataContext.RootPrintableDataSetList;
                int lastIndexForGroups = currentDataSetsGroup.Count;

                for (int dataSetIndex = 0; dataSetIndex < lastIndexForGroups; ++dataSetIndex)
                {
                    var dataSetNode = _BuildPrintableDataSetTreeViewNodes(currentDataSetsGroup[dataSetIndex]);
                    // A null comes back for a disabled set, a set without printable data, or a
                    // missing or disabled root group, and that set gets no node.
                    if (dataSetNode != null)
                    {
                        printableDatasTreeView.Nodes.Add(dataSetNode);
                    }
                }
            }
            printableDatasTreeView.ExpandAll();
        }

        protected void ReleasePrintableDatasTreeView()
        {
            printableDatasTreeView.Nodes.Clear();
            // Emptying the baseline lets the next build record fresh selection states for Cancel
            // to restore.
            checkStatusDictionary.Clear();
        }

        /// <summary>
        /// Returns the subtree of the set's root group only if the set is enabled, has printable
        /// data, and its root group is non-null and enabled; otherwise it returns null.
        /// </summary>
        protected static TreeNode _BuildPrintableDataSetTreeViewNodes(PrintableDataSet printableDataSet)
        {
            TreeNode dataSetNode = null;

            if (printableDataSet.IsEnabled && printableDataSet.HasPrintableDatas)
            {
                PrintableDataGroup printableDataset_RootElement = printableDataSet.RootPrintableDataElement;
                if (printableDataset_RootElement != null && printableDataset_RootElement.IsEnabled)
                {
                    dataSetNode = _BuildPrintableDataTreeViewNodes(printableDataset_RootElement);
                }
            }
            return dataSetNode;
        }

        protected static TreeNode _BuildPrintableDataTreeViewNodes(PrintableDataElement printableDataElement)
        {
            TreeNode elementNode = null;

            // A node is made only if the element and its owner are both enabled. A null result
            // drops the element's whole subtree.
            if (printableDataElement.IsEnabled && printableDataElement.Owner.IsEnabled)
            {
                elementNode = new TreeNode(printableDataElement.Title);

                // The Tag lets the AfterCheck handler find the element. The same object is
                // subscribed to the element's event below, which links the two in both directions.
                var datas = new PrintableDatasTreeViewNodeData(printableDataElement, elementNode);
                elementNode.Tag = datas;

                elementNode.Checked = printableDataElement.IsSelected;

                // For example, Id "7" and Title "Header" give the key "7Header". Only the first
                // value per key is stored, so rebuilding before a release keeps the original
                // baseline.
                string key = printableDataElement.Id + printableDataElement.Title;
                if (!checkStatusDictionary.ContainsKey(key))
                {
                    checkStatusDictionary.Add(key, printableDataElement.IsSelected);
                }

                // Each build adds one subscription per element, after which selection changes made
                // elsewhere reach this node.
                printableDataElement.selectedStateChangedEvent += datas.UpdateTreeNodeFromPrintableDataElementSelectedState;

                IList<PrintableDataElement> childrenPrintableDataElement = printableDataElement.Childs;
                int printableDataElementIndex = 0;
                int lastElementIndex = childrenPrintableDataElement.Count;
                while (printableDataElementIndex < lastElementIndex)
                {
                    PrintableDataElement childPrintableDataElement = childrenPrintableDataElement[printableDataElementIndex];

                    // Children also need an owner with printable data. The recursive call then
                    // re-checks that the child is enabled and that its owner is enabled.
                    if (childPrintableDataElement.IsEnabled
                        && childPrintableDataElement.Owner.HasPrintableDatas
                        )
                    {
                        var childNode = _BuildPrintableDataTreeViewNodes(childPrintableDataElement);
                        if (childNode != null)
                        {
                            elementNode.Nodes.Add(childNode);
                        }
                    }

                    ++printableDataElementIndex;

                } // while PrintableDataElement
            }
            return elementNode;
        }


        private void _PrintableDatasTreeViewItemSelection(object sender, TreeViewEventArgs eventDatas)
        {
            //only react to changes that were not made by code.
            if (eventDatas.Action != TreeViewAction.Unknown)
            {                
                TreeNode checkedNode = eventDatas.Node;
                // The cast relies on every node coming from _BuildPrintableDataTreeViewNodes,
                // which always sets the Tag.
                PrintableDatasTreeViewNodeData nodeData = (PrintableDatasTreeViewNodeData)checkedNode.Tag;
                // If the element raises its selection event for this change, the node already has
                // the same Checked value, so the guard in
                // UpdateTreeNodeFromPrintableDataElementSelectedState leaves it alone.
                nodeData.MyPrintableDataElement.IsSelected = checkedNode.Checked;
            }
        }
        
        // ---------- Class PrintableDatasTreeViewNodeData

        private class PrintableDatasTreeViewNodeData
        {
            /// <summary>
            /// Pairs one element with its tree node. The node's Tag points here and the element's
            /// event points at the update method.
            /// </summary>
            private readonly PrintableDataElement printableDataElement;
            private readonly TreeNode treeNode;

            /// <summary>
            /// STR constantes
            /// </summary>
            protected const string _ErrorMsgInvalidPrintableDataElement = "{0}-{1} : the given printable data element (parameter \"{2}\") is not the one managed by this instance : \"{3}\" is not valid, \"{4}\" is expected.";
            protected const string _ErrorMsgNullParameter = "{0}-{1} : null is not allowed for parameter : \"{2}\".";
            protected const string _FunctionNamePrintableDatasTreeViewNodeData = "PrintableDatasTreeViewNodeData";
            protected const string _FunctionNameUpdateTreeNodeFromPrintableDataElementSelectedState = "UpdateTreeNodeFromPrintableDataElementSelectedState";
            protected const string _ParameterNameChangedElement = "changedElement";
            protected const string _ParameterNameMyElement = "myElement";
            protected const string _ParameterNameMyElementTreeNode = "myElementTreeNode";

            public PrintableDatasTreeViewNodeData(PrintableDataElement myElement, TreeNode myElementTreeNode)
            {
                this.printableDataElement = myElement;
                this.treeNode = myElementTreeNode;
            }

            public PrintableDataElement MyPrintableDataElement
            {
                get { return printableDataElement; }
            }

            public void UpdateTreeNodeFromPrintableDataElementSelectedState(PrintableDataElement changedElement, bool isSelected)
            {
                
                // The node is written only when it differs, so a change that started at the node
                // does not set Checked a second time.
                if (treeNode.Checked != isSelected)
                    treeNode.Checked = isSelected;

               
            }
        }

        // ---------- Class PrintableDatasTreeViewNodeData

        //------- GUI Interface methods.
        /** \brief This function defines the Layout of the Screen.
                  Create all the widgets and define its implementation.

*/
        public override void BuildLayout(string context)
        {
            // Every BuildLayout adds a subscription. The matching removal happens in
            // DestroyLayout, which builds an equal delegate for the same method and instance.
            HandleCommandBarButtonEvents(true);

            base.BuildLayout(context);

            // The tree build below dereferences this, so the property must hold a
            // PrintableDataSetContextManager.
            printableDataSetContextManager = (PrintableDataSetContextManager)GetPropertyValue(printableDataSetContextManagerProperty);

            // Layout is suspended from outer to inner and resumed in reverse order, so the nodes
            // added by the build are laid out in one pass.
            SuspendLayout();
            layoutPanel.SuspendLayout();
            printableDatasTreeView.SuspendLayout();
            BuildPrintableDatasTreeView();
            printableDatasTreeView.ResumeLayout();
            layoutPanel.ResumeLayout();
            ResumeLayout();
        }

        private void HandleCommandBarButtonEvents(bool subscribe)
        {
            if (subscribe)
            {
                CommandBar.buttonCancel.Click += new System.EventHandler(ButtonCancel_Click);
            }
            else
            {
                CommandBar.buttonCancel.Click -= new System.EventHandler(ButtonCancel_Click);
            }
        }
        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            // Cancel puts each element's IsSelected back to the value recorded when the tree was
            // built.
            ResetPrintableDataCheckStatus();
        }
        private void ResetPrintableDataCheckStatus()
        {
            // Applies the same set and group filters as BuildPrintableDatasTreeView, so it visits
            // the elements whose states were recorded.
            if (printableDataSetContextManager.ActivatedContext != null)
            {
                IList<PrintableDataSet> currentDataSetsGroup = printableDataSetContextManager.ActivatedContext.RootPrintableDataSetList;
                for (int index = 0; index < currentDataSetsGroup.Count; ++index)
                {
                    PrintableDataSet printableData = currentDataSetsGroup[index];
                    if (printableData.IsEnabled && printableData.HasPrintableDatas)
                    {
                        PrintableDataGroup group = printableData.RootPrintableDataElement;
                        // This brace-less if controls the ResetPrintableDataNodes call after the
                        // blank line.
                        if (group != null && group.IsEnabled)

                            ResetPrintableDataNodes(group);
                    }
                }
            }
        }
        private void ResetPrintableDataNodes(PrintableDataElement dataElement)
        {
            if (dataElement.IsEnabled && dataElement.Owner.IsEnabled)
            {
                string key = dataElement.Id + dataElement.Title;
                // An element with no recorded entry keeps its current selection.
                if (checkStatusDictionary.ContainsKey(key))
                {
                    dataElement.IsSelected = checkStatusDictionary[key];
                }

                IList<PrintableDataElement> childrenPrintableDataElement = dataElement.Childs;
                int lastElementIndex = childrenPrintableDataElement.Count;
                for (int printableDataElementIndex = 0; printableDataElementIndex < lastElementIndex; printableDataElementIndex++)
                {
                    PrintableDataElement childPrintableDataElement = childrenPrintableDataElement[printableDataElementIndex];
                    // Uses the same child filter as the tree build, so recursion follows the same
                    // shape as the displayed tree.
                    if (childPrintableDataElement.IsEnabled && childPrintableDataElement.Owner.HasPrintableDatas)
                        ResetPrintableDataNodes(childPrintableDataElement);
                }
            } // is enabled
        }

        public override void DestroyLayout()
        {
            // Unsubscribing first means Cancel no longer resets selections once the layout is torn
            // down.
            HandleCommandBarButtonEvents(false);

            SuspendLayout();
            layoutPanel.SuspendLayout();
            printableDatasTreeView.SuspendLayout();
            // Clears the nodes and the shared baseline dictionary together.
            ReleasePrintableDatasTreeView();
            printableDatasTreeView.ResumeLayout();
            layoutPanel.ResumeLayout();
            ResumeLayout();

            // The base teardown runs last, after this screen's own content has been released.
            base.DestroyLayout();
        }
        //------- end GUI Interface methods.
    }

}
