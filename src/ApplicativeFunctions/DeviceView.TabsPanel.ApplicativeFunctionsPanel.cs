/*
 * Tree-view screen whose left split pane holds the tree tabs and whose right pane shows the panel
 * picked from the tree. The constructor subscribes to node-selection and grip-click events, and
 * Unload removes both subscriptions. CreatePresenter builds a single presenter lazily. Selecting a
 * node swaps the right pane: the previous panel's layout is destroyed, the new panel is docked,
 * laid out and given the color palette. Splitter and grip clicks both toggle the tree pane.
 */
using CommonFmkHmiLib.Controls.ExtPSTreeView;
using CommonFmkHmiLib.TreeViewScreenPanel;
using GUILibraryInterfaces.BaseClassContainer;
using KernelInterfaces.Techno;
using Syncfusion.Windows.Forms.Tools;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ApplicativeFunctions
{
    public class ApplicativeFunctionsPanel : TreeViewScreenPanel
    {
        /// <summary>
        /// Property key under which the two-color palette is pushed to each displayed panel.
        /// </summary>
        const string _COLORS = "COLORS";

        Color darkColor;
        Color mainColor;

        ApplicativeFunctionsPanelPresenter applicativeFuntionsPanelPresenter;

        IContainer components;
        SplitContainer splitContainer;


        /// <summary>
        /// creator
        /// </summary>
        public ApplicativeFunctionsPanel()
        {
            InitializeComponent();

            RootConfigName = "Functions.";
            OnSplitWindowGripClicked += OnSelectedSplitWindowGripClicked;
            OnNodeSelected += OnApplicativeFuntionsNodeSelected;
        }


        public override void Unload()
        {
            base.Unload();

            OnSplitWindowGripClicked -= OnSelectedSplitWindowGripClicked;
            OnNodeSelected -= OnApplicativeFuntionsNodeSelected;
        }


        public override TreeViewScreenHMIPresenter CreatePresenter(string id)
        {
            // The presenter is created once; later calls return the same instance and leave
            // panelId unchanged, ignoring the new id.
            if (applicativeFuntionsPanelPresenter == null)
            {
                panelId = id;
                applicativeFuntionsPanelPresenter = new ApplicativeFunctionsPanelPresenter(this);
            }

            return applicativeFuntionsPanelPresenter;
        }

        /// <summary>
        /// displays the node selected
        /// </summary>
        /// <param name="trView"></param>
        /// <param name="selectedNode"></param>
        /// <param name="panel"></param>
        void OnApplicativeFuntionsNodeSelected(ExtPSTreeView trView, TreeNodeAdv selectedNode, IPanelContainer panel)
        {
            // Reselecting the panel already shown does nothing, so its layout is not destroyed and
            // rebuilt.
            if (panel != CurrentSelectedPanel)
            {
                DisplayPanel(panel);
            }
        }

        /// <summary>
        /// display the selected panel
        /// </summary>
        /// <param name="panelToDisplay"></param>
        protected override void DisplayPanel(IPanelContainer panelToDisplay)
        {
            // Off the UI thread the call is queued with BeginInvoke and returns before the swap
            // happens.
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)delegate () { DisplayPanel(panelToDisplay); });
            }
            else
            {
                // The old panel's layout is torn down before its control is removed from the right
                // pane.
                if (CurrentSelectedPanel != null)
                    CurrentSelectedPanel.DestroyLayout();

                splitContainer.Panel2.Controls.Clear();

                // A null panel leaves the right pane empty, but focus still returns to the tree.
                if (panelToDisplay != null)
                {
                    splitContainer.Panel2.Controls.Add((Control)panelToDisplay);
                    ((Control)panelToDisplay).Dock = DockStyle.Fill;
                    panelToDisplay.BuildLayout("");

                    // Colors are applied after BuildLayout, once the panel is docked and laid out.
                    UpdatePanelColors(panelToDisplay);
                }
                SetFocusOnTreeView();
            }
        }

        /// <summary>
        ///  UpdateColors
        /// </summary>
        /// <param name="panel"></param>
        void UpdatePanelColors(IPanelContainer panel)
        {
            // Palette order is main color first, dark color second.
            Color[] paletteColors = { mainColor, darkColor };

            if (panel != null)
                UpdatePanelProperty(panel, _COLORS, paletteColors);
        }


        #region splitter management

        private void splitContainerAdv_Click(object sender, EventArgs e)
        {
            // Collapse is toggled from the IsPanelCollapsed flag, then the splitter's actual state
            // is written back, so the flag and the pane stay in step.
            splitContainer.Panel1Collapsed = !IsPanelCollapsed;
            IsPanelCollapsed = splitContainer.Panel1Collapsed;
        }

        void OnSelectedSplitWindowGripClicked()
        {
            // Same toggle as the splitter click handler, so the grip and the splitter behave
            // identically.
            splitContainer.Panel1Collapsed = !IsPanelCollapsed;
            IsPanelCollapsed = splitContainer.Panel1Collapsed;
        }

        #endregion


        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Container components are released only on explicit disposal, not from a finalizer.
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// InitializeComponent
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ApplicativeFunctionsPanel));
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            ((System.ComponentModel.ISupportInitialize)(this.treeViewTabsControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxGrip)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeViewTabsControl
            // 
            resources.ApplyResources(this.treeViewTabsControl, "treeViewTabsControl");
            // 
            // pbxGrip
            // 
            resources.ApplyResources(this.pbxGrip, "pbxGrip");
            // 
            // splitContainerAdv
            // 
            resources.ApplyResources(this.splitContainer, "splitContainerAdv");
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainerAdv.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.treeViewTabsControl);
            this.splitContainer.SplitterDistance = 171;
            this.splitContainer.Click += new System.EventHandler(this.splitContainerAdv_Click);
            // 
            // ApplicativeFuntionsPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.splitContainer);
            this.Name = "ApplicativeFuntionsPanel";
            // 
            // PSBackColor
            // 
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.EQUALS;
            // 
            // PSVisible
            // 
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.EQUALS;
            // 
            // PSWidgetIdentifer
            // 
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.EQUALS;
            this.Controls.SetChildIndex(this.splitContainer, 0);
            this.Controls.SetChildIndex(this.pbxGrip, 0);
            ((System.ComponentModel.ISupportInitialize)(this.treeViewTabsControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxGrip)).EndInit();
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
