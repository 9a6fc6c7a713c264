/*
 * Shows a tree-driven services screen: selecting a tree node fills the panel linked to that node
 * with data and shows it docked on the right side of a split container. A presenter is created
 * once by CreatePresenter. It looks up node links and sends requests to subscribe to
 * synchronized-state changes. BuildLayout or OnLoad subscribes once, guarded by isBuilLayout.
 * DestroyLayout and Unload unsubscribe and clear the flag, so the next build subscribes again. The
 * last synchronized state received is kept in isSyncState, so panels shown later start with it.
 * Clicking the grip or the split container collapses or restores the tree side.
 */
using System;
using System.Windows.Forms;
using CommonFmkHmiLib.Controls.ExtPSTreeView;
using CommonFmkHmiLib.TreeViewScreenPanel;
using GUILibraryInterfaces.BaseClassContainer;
using GUILibraryInterfaces.Common;
using GUILibraryInterfaces.DataObjects.TreeViewScreenPanel;
using GUILibraryInterfaces.FunctionalPanel;

namespace ServicesPanel
{
    public partial class MainServicesPanel : ServicesPanelBase
    {
        #region Fields

        /// <summary>
        /// Created on the first CreatePresenter call; every use checks it for null, so calls made
        /// before then send nothing.
        /// </summary>
        private ServicesPanelPresenter servicePanelPresenter;
        /// <summary>
        /// True from the first BuildLayout or OnLoad until the next DestroyLayout or Unload, so
        /// running both BuildLayout and OnLoad sends only one subscribe request.
        /// </summary>
        private bool isBuilLayout;
        /// <summary>
        /// Latest value passed to OnSynchronizedStateChanged; false until one arrives.
        /// </summary>
        private bool isSyncState;

        #endregion

        #region Ctors

        public MainServicesPanel()
        {
            InitializeComponent();
            RootConfigName = "Services.";
            OnSplitWindowGripClicked += DiagnosticPanel_OnSplitWindowGripClicked;
            // One handler both prepares and displays the panel linked to the selected node.
            OnNodeSelected += MainServicesPanel_OnNodeSelected;
        }

        #endregion

        #region public methods

        /// <summary>
        /// Allow to build the panel layout according to the given context
        /// </summary>
        /// <param name="context"></param>
        public override void BuildLayout(string context)
        {
            // The base build runs on every call; only the subscription is guarded by the flag.
            base.BuildLayout(context);
            if (!isBuilLayout)
            {
                if (servicePanelPresenter != null)
                {
                    // With no presenter yet, nothing is sent but the flag is still set, so no
                    // subscription is sent until DestroyLayout or Unload clears it.
                    servicePanelPresenter.SubscribeForSynchronizedValueChange(true);
                }
                isBuilLayout = true;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            // Same guard as BuildLayout, so whichever runs first sends the subscription.
            if (!isBuilLayout)
            {
                if (servicePanelPresenter != null)
                {
                    servicePanelPresenter.SubscribeForSynchronizedValueChange(true);
                }
                isBuilLayout = true;
            }
            base.OnLoad(e);
        }

        /// <summary>
        /// Allows to destroy the layout currently built
        /// </summary>
        public override void DestroyLayout()
        {
            if (servicePanelPresenter != null)
            {
                // Unsubscribes before the base teardown; the flag is reset afterwards so the next
                // BuildLayout or OnLoad subscribes again.
                servicePanelPresenter.SubscribeForSynchronizedValueChange(false);
            }
            base.DestroyLayout();
            isBuilLayout = false;
        }

        /// <summary>
        /// Allows to unload the panel
        /// </summary>
        public override void Unload()
        {
            if (servicePanelPresenter != null)
            {
                servicePanelPresenter.SubscribeForSynchronizedValueChange(false);
            }
            base.Unload();
            isBuilLayout = false;
        }
        #endregion

        #region Event Handler

        void MainServicesPanel_OnNodeSelected(ExtPSTreeView trView, Syncfusion.Windows.Forms.Tools.TreeNodeAdv selectedNode, IPanelContainer panel)
        {
            // Preparation comes first because DisplayPanel builds the panel's layout right after
            // adding it, once it already holds its properties.
            PreparePanelWithData(panel);
            DisplayPanel(panel);
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Use to update panel properties before displaying it
        /// </summary>
        /// <param name="panelToDisplay"></param>
        protected override void PreparePanelWithData(IPanelContainer panelToDisplay)
        {
            // The presenter, tree view, panel, selected node, node Tag and representation mode
            // must all be present; otherwise no properties are set and the panel goes to the base
            // unchanged.
            if (servicePanelPresenter != null && CurrentSelectedTreeView != null && panelToDisplay != null
                && CurrentSelectedTreeView.SelectedNode != null && CurrentSelectedTreeView.SelectedNode.Tag != null && !string.IsNullOrEmpty(CurrentRepresentationModeId))
            {
                // The node Tag must hold the node's full path as a string; the cast throws for any
                // other type.
                string nodeFullPath = (string)CurrentSelectedNode.Tag;
                string treeViewName = CurrentSelectedTreeView.Name;

                // Looks up the link by representation mode, tree view name and node path; a null
                // result means no properties are pushed.
                LinkSetting linkRecord = servicePanelPresenter.GetNodeLink(CurrentRepresentationModeId, treeViewName, nodeFullPath);
                if (linkRecord != null)
                {
                    // Only FunctionalPanel instances receive the link and state; other panel types
                    // are shown without them.
                    var functionalPanel = panelToDisplay as FunctionalPanel;
                    if (functionalPanel != null)
                    {
                        functionalPanel.UpdatePropertyValue("POPULATE_GRID", linkRecord);
                        // Gives a newly shown panel the stored state so it matches the latest
                        // synchronized value.
                        functionalPanel.UpdatePropertyValue("SYNCHRONIZED_STATE", isSyncState);
                    }
                }
            }
            base.PreparePanelWithData(panelToDisplay);
        }

        /// <summary>
        /// Call when Synchronized internal state changed
        /// </summary>
        /// <param name="syncState"></param>
        public override void OnSynchronizedStateChanged(bool syncState)
        {
            // The panel on screen is updated at once; the stored value covers panels shown later.
            if (CurrentSelectedPanel != null)
            {
                FunctionalPanel functionalPanel = CurrentSelectedPanel as FunctionalPanel;
                if (functionalPanel != null)
                {
                    functionalPanel.UpdatePropertyValue("SYNCHRONIZED_STATE", syncState);
                }
            }
            isSyncState = syncState;
            base.OnSynchronizedStateChanged(syncState);
        }

        /// <summary>
        /// Use to display panel on the panel hosting the main treeview
        /// </summary>
        /// <param name="panelToDisplay"></param>
        protected override void DisplayPanel(IPanelContainer panelToDisplay)
        {
            // From a non-UI thread the call is re-posted to the UI thread without waiting, and
            // this call returns at once.
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)(() => DisplayPanel(panelToDisplay)));
                return;
            }
            if (CurrentSelectedPanel != null)
            {
                // The outgoing panel's layout is destroyed before its control is removed from the
                // display area.
                CurrentSelectedPanel.DestroyLayout();
            }
            // Removes every child, so a null panelToDisplay leaves the area empty.
            displayPanel1.Controls.Clear();
            if (panelToDisplay != null)
            {
                // The panel must also be a Control; the cast throws otherwise.
                displayPanel1.Controls.Add((Control)panelToDisplay);
                ((Control)panelToDisplay).Dock = DockStyle.Fill;
                // The layout is built with an empty context after the panel is added and docked.
                panelToDisplay.BuildLayout("");
            }
        }


        private void splitContainerAdv_Click(object sender, EventArgs e)
        {
            // Sets the collapse to the inverse of IsPanelCollapsed, then reads it back so both
            // agree; for example, false collapses Panel1 and IsPanelCollapsed becomes true.
            splitContainer.Panel1Collapsed = !IsPanelCollapsed;
            IsPanelCollapsed = splitContainer.Panel1Collapsed;
        }
        /// <summary>
        /// split window Grip click (collapse windows on a classic split grip click)
        /// </summary>
        private void DiagnosticPanel_OnSplitWindowGripClicked()
        {
            // Same toggle as a split container click, triggered by the grip.
            splitContainer.Panel1Collapsed = !IsPanelCollapsed;
            IsPanelCollapsed = splitContainer.Panel1Collapsed;
        }
        #endregion

        #region Override Methods
        public override TreeViewScreenHMIPresenter CreatePresenter(string id)
        {
            // Only the first call stores the id and creates the presenter; later calls return that
            // same presenter whatever id they pass.
            if (servicePanelPresenter == null)
            {
                panelId = id;
                servicePanelPresenter = new ServicesPanelPresenter(this);
            }
            return servicePanelPresenter;
        }

        #endregion
    }
}
