using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CommonFmkHmiLib.Controls.ExtPSTreeView;
using GUILibraryInterfaces.BaseClassContainer;
using GUILibraryInterfaces.DataObjects.TreeViewScreenPanel;
using GUILibraryInterfaces.FunctionalPanel;
using GUILibraryInterfaces.UIPresenter;
using Syncfusion.Windows.Forms.Tools;

namespace CommonFmkHmiLib.TreeViewScreenPanel
{
    /// <summary>
    /// A screen with tabs of tree views (built from the configuration its business presenter,
    /// a CommonFmkBusinessLib.TreeViewScreen.TreeViewScreenBusinessPresenter, reads) and the panel
    /// of the selected node. Subclasses place the tabs control and a display area, and show the
    /// panel in DisplayPanel.
    /// <para>
    /// When a node is selected, the screen finds the node's link in the current representation,
    /// opens the linked panel (through the panel provider, i.e. the GUI manager), keeps it in the
    /// list of its client owner, gives it its data (PreparePanelWithData: filter set and data set
    /// of the link), raises OnNodeSelected and then makes it the current panel.
    /// </para>
    /// </summary>
    public class TreeViewScreenPanel : FunctionalPanel
    {
        #region Delegates

        public delegate void SplitWindowGripClickHandler();

        public delegate void OnNodeSelectedEventHandler(ExtPSTreeView trView, TreeNodeAdv selectedNode, IPanelContainer panel);

        public delegate void OnNodeClickedEventHandler(ExtPSTreeView trView, TreeNodeAdv clickedNode, IPanelContainer panel);

        #endregion

        #region Constants

        public const string REGISTER_CLIENT = "REGISTER_CLIENT";
        public const string UNREGISTER_CLIENT = "UNREGISTER_CLIENT";
        public const string REPRESENTATION_MODE = "REPRESENTATION_MODE";
        public const string SELECT_NODE = "SELECT_NODE";
        public const string DATA_SOURCE_DATASET = "DATA_SOURCE_DATASET";
        public const string DATA_SOURCE_FILTERSET = "DATA_SOURCE_FILTERSET";
        public const string POPULATE_GRID = "POPULATE_GRID";

        #endregion

        #region Fields

        protected TreeViewTabsControl treeViewTabsControl;
        protected PictureBox pbxGrip;

        private readonly Dictionary<string, TreeViewScreenPanelConfiguration> configurations = new Dictionary<string, TreeViewScreenPanelConfiguration>(StringComparer.Ordinal);
        private readonly Dictionary<string, IList<IPanelContainer>> panelsListClientOwners = new Dictionary<string, IList<IPanelContainer>>(StringComparer.Ordinal);
        private readonly List<ExtPSTreeView> treeViews = new List<ExtPSTreeView>();
        private TreeViewScreenHMIPresenter treeViewScreenPresenter;
        private string representationModeId;
        private bool isPanelCollapsed;
        private bool treesBuilt;
        private bool isSynchronized;
        private IPanelContainer lastPreparedPanel;
        private LinkSetting lastPreparedLink;
        private bool initialSelectionPending;

        #endregion

        public TreeViewScreenPanel()
        {
            RootConfigName = string.Empty;

            treeViewTabsControl = new TreeViewTabsControl();
            treeViewTabsControl.Name = "treeViewTabsControl";
            treeViewTabsControl.Dock = DockStyle.Fill;
            treeViewTabsControl.SelectedIndexChanged += TreeViewTabsControl_SelectedIndexChanged;

            pbxGrip = new PictureBox();
            pbxGrip.Name = "pbxGrip";
            pbxGrip.Size = new Size(6, 40);
            pbxGrip.Cursor = Cursors.Hand;
            pbxGrip.BackColor = SystemColors.ControlDark;
            pbxGrip.Anchor = AnchorStyles.Left;
            pbxGrip.Click += PbxGrip_Click;
            Controls.Add(pbxGrip);
        }

        #region Events

        /// <summary>Raised when the grip beside the tree area is clicked (collapse/expand the tree area).</summary>
        public event SplitWindowGripClickHandler OnSplitWindowGripClicked;

        /// <summary>Raised when a node is selected, with the panel linked to it (null when none).</summary>
        public event OnNodeSelectedEventHandler OnNodeSelected;

        /// <summary>Raised when a node is clicked, also when it is already selected.</summary>
        public event OnNodeClickedEventHandler OnNodeClicked;

        #endregion

        #region Properties

        /// <summary>Prefix of the screen's configuration sections ("Services.", "Monitoring.", ...).</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string RootConfigName { get; set; }

        /// <summary>The tree area is collapsed (kept by the subclasses that own the splitter).</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsPanelCollapsed
        {
            get { return isPanelCollapsed; }
            set { isPanelCollapsed = value; }
        }

        /// <summary>The panel of the selected node.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IPanelContainer CurrentSelectedPanel { get; protected set; }

        /// <summary>The tree view of the active tab.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ExtPSTreeView CurrentSelectedTreeView
        {
            get
            {
                TabPage page = treeViewTabsControl.SelectedTab;
                return page != null ? page.Controls.OfType<ExtPSTreeView>().FirstOrDefault() : null;
            }
        }

        /// <summary>The selected node of the active tree view.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TreeNodeAdv CurrentSelectedNode
        {
            get
            {
                ExtPSTreeView tree = CurrentSelectedTreeView;
                return tree != null ? tree.SelectedNode : null;
            }
        }

        /// <summary>The representation links are chosen in (the configuration's default at first).</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string CurrentRepresentationModeId
        {
            get
            {
                if (!string.IsNullOrEmpty(representationModeId))
                {
                    return representationModeId;
                }
                TreeViewScreenPanelConfiguration configuration = GetConfiguration(CurrentSelectedTreeView);
                return configuration != null ? configuration.GetDefaultRepresentationId() : null;
            }
        }

        /// <summary>Last synchronization state given to the screen.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsSynchronized
        {
            get { return isSynchronized; }
        }

        /// <summary>Devices and modules whose panels were opened by the screen.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IList<string> ClientOwnerIds
        {
            get { return panelsListClientOwners.Keys.ToList(); }
        }

        /// <summary>The panels opened by the screen, by client owner.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IDictionary<string, IList<IPanelContainer>> PanelsListClientOwners
        {
            get { return panelsListClientOwners; }
        }

        /// <summary>The tree views of every tab.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IList<ExtPSTreeView> TreeViews
        {
            get { return treeViews.AsReadOnly(); }
        }

        #endregion

        #region Presenter

        /// <summary>Creates the screen presenter; subclasses return their own.</summary>
        public virtual TreeViewScreenHMIPresenter CreatePresenter(string id)
        {
            if (treeViewScreenPresenter == null)
            {
                panelId = id;
                treeViewScreenPresenter = new TreeViewScreenHMIPresenter(this);
            }
            return treeViewScreenPresenter;
        }

        public override HMIPresenter CreateHMIPresenter(string id)
        {
            treeViewScreenPresenter = CreatePresenter(id);
            return treeViewScreenPresenter;
        }

        #endregion

        #region Layout

        public override void BuildLayout(string context)
        {
            base.BuildLayout(context);
            if (!treesBuilt)
            {
                LoadTrees();
            }
            else
            {
                // The panel shown before DestroyLayout gets its layout back.
                PanelContainer current = CurrentSelectedPanel as PanelContainer;
                if (current != null && !current.IsUnloaded && !current.IsLayoutBuilt)
                {
                    current.BuildLayout(string.Empty);
                }
            }
        }

        public override void DestroyLayout()
        {
            if (CurrentSelectedPanel != null && !CurrentSelectedPanel.IsUnloaded)
            {
                CurrentSelectedPanel.DestroyLayout();
            }
            base.DestroyLayout();
        }

        public override void Unload()
        {
            foreach (IList<IPanelContainer> panels in panelsListClientOwners.Values)
            {
                foreach (IPanelContainer panel in panels)
                {
                    if (panel != null && !panel.IsUnloaded)
                    {
                        panel.Unload();
                    }
                }
            }
            panelsListClientOwners.Clear();
            CurrentSelectedPanel = null;
            lastPreparedPanel = null;
            lastPreparedLink = null;
            base.Unload();
        }

        /// <summary>
        /// Asks the presenter for the configuration of every supported device or module and builds
        /// the tabs and trees; the first node with a link is selected.
        /// </summary>
        protected virtual void LoadTrees()
        {
            if (treeViewScreenPresenter == null)
            {
                return;
            }
            try
            {
                string[] owners = treeViewScreenPresenter.GetSupportedDevicesAndModules();
                if (owners == null)
                {
                    return;
                }
                foreach (string owner in owners)
                {
                    TreeViewScreenPanelConfiguration configuration = treeViewScreenPresenter.GetTreeViewScreenConfiguration(owner);
                    if (configuration != null)
                    {
                        configurations[owner ?? string.Empty] = configuration;
                    }
                }
            }
            catch (Exception ex)
            {
                // The screen stays empty (and is built again on the next BuildLayout) when its
                // business side cannot answer.
                System.Diagnostics.Trace.WriteLine("TreeViewScreenPanel " + PanelId + ": cannot read the tree configuration: " + ex.Message);
                return;
            }
            RebuildTrees();
            treesBuilt = true;
        }

        /// <summary>Builds the tabs and tree views again from the configurations held.</summary>
        protected void RebuildTrees()
        {
            treeViewTabsControl.SuspendLayout();
            try
            {
                foreach (ExtPSTreeView tree in treeViews)
                {
                    tree.AfterSelect -= Tree_AfterSelect;
                    tree.NodeClicked -= Tree_NodeClicked;
                }
                treeViews.Clear();
                treeViewTabsControl.TabPages.Clear();

                bool severalOwners = configurations.Count > 1;
                foreach (KeyValuePair<string, TreeViewScreenPanelConfiguration> entry in configurations)
                {
                    BuildOwnerTrees(entry.Key, entry.Value, severalOwners);
                }
            }
            finally
            {
                treeViewTabsControl.ResumeLayout(true);
            }
            // The first node is selected once the screen has a window (its panels are shown
            // then), not while it is still being built off screen.
            initialSelectionPending = true;
            if (IsHandleCreated)
            {
                BeginInvoke((MethodInvoker)SelectInitialNode);
            }
        }

        /// <summary>Selects the first linked node of the active tree when no node is selected yet.</summary>
        private void SelectInitialNode()
        {
            if (!initialSelectionPending || IsDisposed)
            {
                return;
            }
            initialSelectionPending = false;
            ExtPSTreeView current = CurrentSelectedTreeView;
            if (current != null && current.SelectedNode == null)
            {
                SelectFirstLinkedNode(current);
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (initialSelectionPending)
            {
                BeginInvoke((MethodInvoker)SelectInitialNode);
            }
        }

        private void BuildOwnerTrees(string owner, TreeViewScreenPanelConfiguration configuration, bool severalOwners)
        {
            IList<TreeViewStructureTabLink> tabLinks = configuration.TreeViewStructureTabLinks ?? new List<TreeViewStructureTabLink>();
            IList<LinkSetting> links = configuration.LinksSettings ?? new List<LinkSetting>();
            List<TabSetting> tabs = (configuration.TabSettings ?? new List<TabSetting>()).OrderBy(t => t.Order).ToList();

            List<TreeViewStructureTabLink> placements = new List<TreeViewStructureTabLink>();
            foreach (TabSetting tab in tabs)
            {
                if (!tab.Visible)
                {
                    continue;
                }
                placements.AddRange(tabLinks.Where(l => l.TabId == tab.Id));
            }
            placements.AddRange(tabLinks.Where(l => !placements.Contains(l) && !tabs.Any(t => t.Id == l.TabId)));
            if (placements.Count == 0)
            {
                // No structure: one tab per tree view named in the links.
                foreach (string treeViewName in links.Select(l => l.TreeViewName).Where(n => !string.IsNullOrEmpty(n)).Distinct())
                {
                    placements.Add(new TreeViewStructureTabLink(treeViewName, treeViewName));
                }
            }

            foreach (TreeViewStructureTabLink placement in placements)
            {
                TabSetting tab = tabs.FirstOrDefault(t => t.Id == placement.TabId);
                string text = tab != null && !string.IsNullOrEmpty(tab.Text) ? tab.Text : placement.TabId;
                if (severalOwners)
                {
                    text += " (" + owner + ")";
                }
                TabPage page = new TabPage(text);
                page.Name = owner + "|" + placement.TabId + "|" + placement.TreeViewName;
                if (tab != null)
                {
                    page.ToolTipText = tab.ToolTip;
                }

                ExtPSTreeView tree = new ExtPSTreeView();
                tree.Name = placement.TreeViewName;
                tree.OwnerId = owner;
                tree.TabId = placement.TabId;
                tree.Dock = DockStyle.Fill;
                foreach (TreeViewStyleSetting style in (configuration.TreeViewStylesSettings ?? new List<TreeViewStyleSetting>())
                    .Where(s => string.IsNullOrEmpty(s.TreeViewName) || s.TreeViewName == "*" || s.TreeViewName == placement.TreeViewName))
                {
                    tree.ApplyStyle(style);
                }

                tree.BeginUpdate();
                TreeNodeAdv root = null;
                if (!string.IsNullOrEmpty(placement.RootText))
                {
                    root = new TreeNodeAdv(placement.RootText);
                    tree.Nodes.Add(root);
                }
                foreach (LinkSetting link in links.Where(l => l.TreeViewName == placement.TreeViewName))
                {
                    if (tree.FindNode(link.NodeFullPath) == null)
                    {
                        tree.AddNodePath(link.NodeFullPath, configuration.GetNodeText(placement.TreeViewName, link.NodeFullPath), root);
                    }
                }
                tree.ExpandAll();
                tree.EndUpdate();
                UpdateNodesAvailability(tree, configuration);

                tree.AfterSelect += Tree_AfterSelect;
                tree.NodeClicked += Tree_NodeClicked;
                page.Controls.Add(tree);
                treeViewTabsControl.TabPages.Add(page);
                treeViews.Add(tree);
            }
        }

        /// <summary>Greys the nodes that have no link in the current representation.</summary>
        private void UpdateNodesAvailability(ExtPSTreeView tree, TreeViewScreenPanelConfiguration configuration)
        {
            string representation = !string.IsNullOrEmpty(representationModeId) ? representationModeId : configuration.GetDefaultRepresentationId();
            foreach (TreeNodeAdv node in tree.AllNodes())
            {
                IList<string> available;
                string key = TreeViewScreenPanelConfiguration.GetNodeKey(tree.Name, node.Tag as string);
                bool linked = configuration.NodesRepresentationAvailabilities != null
                    && configuration.NodesRepresentationAvailabilities.TryGetValue(key, out available)
                    && (representation == null || available.Contains(representation) || available.Count == 1);
                bool hasLinkedChild = node.Nodes.Count > 0;
                node.TextColor = linked || hasLinkedChild ? Color.Empty : SystemColors.GrayText;
            }
        }

        private void SelectFirstLinkedNode(ExtPSTreeView tree)
        {
            TreeViewScreenPanelConfiguration configuration = GetConfiguration(tree);
            if (configuration == null)
            {
                return;
            }
            foreach (TreeNodeAdv node in tree.AllNodes())
            {
                if (configuration.FindLink(CurrentRepresentationModeId, tree.Name, node.Tag as string) != null)
                {
                    tree.SelectedNode = node;
                    return;
                }
            }
        }

        #endregion

        #region Node selection

        private void Tree_AfterSelect(object sender, EventArgs e)
        {
            ExtPSTreeView tree = sender as ExtPSTreeView;
            if (tree == null || tree != CurrentSelectedTreeView)
            {
                return;
            }
            SelectNode(tree, tree.SelectedNode);
        }

        private void Tree_NodeClicked(object sender, TreeNodeAdvClickedEventArgs e)
        {
            ExtPSTreeView tree = sender as ExtPSTreeView;
            OnNodeClickedEventHandler handler = OnNodeClicked;
            if (tree == null || handler == null)
            {
                return;
            }
            IPanelContainer panel = GetNodePanel(tree, e.Node);
            handler(tree, e.Node, panel);
        }

        private void TreeViewTabsControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            ExtPSTreeView tree = CurrentSelectedTreeView;
            if (tree == null)
            {
                return;
            }
            if (tree.SelectedNode == null)
            {
                SelectFirstLinkedNode(tree);
            }
            else
            {
                SelectNode(tree, tree.SelectedNode);
            }
        }

        /// <summary>
        /// Runs the node selection: opens the linked panel, prepares it, tells the presenter the
        /// active node, raises OnNodeSelected and makes the panel the current one.
        /// </summary>
        protected virtual void SelectNode(ExtPSTreeView tree, TreeNodeAdv node)
        {
            if (tree == null || node == null)
            {
                return;
            }
            IPanelContainer panel = GetNodePanel(tree, node);
            LinkSetting link = GetNodeLinkSetting(tree, node);
            if (treeViewScreenPresenter != null)
            {
                treeViewScreenPresenter.SetActiveNode(null, link != null && !string.IsNullOrEmpty(link.DataSourceId) ? link.DataSourceId : node.Tag as string);
            }
            if (panel != null)
            {
                // The link first (a grid builds its data from it), then what the screen adds.
                PrepareLinkedData(panel);
                PreparePanelWithData(panel);
            }
            OnNodeSelectedEventHandler handler = OnNodeSelected;
            if (handler != null)
            {
                handler(tree, node, panel);
            }
            CurrentSelectedPanel = panel;
        }

        /// <summary>The link of a node in the current representation, or null.</summary>
        protected LinkSetting GetNodeLinkSetting(ExtPSTreeView tree, TreeNodeAdv node)
        {
            if (tree == null || node == null)
            {
                return null;
            }
            TreeViewScreenPanelConfiguration configuration = GetConfiguration(tree);
            string representation = !string.IsNullOrEmpty(representationModeId) ? representationModeId
                : configuration != null ? configuration.GetDefaultRepresentationId() : null;
            LinkSetting link = configuration != null ? configuration.FindLink(representation, tree.Name, node.Tag as string) : null;
            if (link == null && treeViewScreenPresenter != null)
            {
                link = treeViewScreenPresenter.GetNodeLink(representation, tree.Name, node.Tag as string);
            }
            return link;
        }

        /// <summary>
        /// The panel linked to a node (opened through the panel provider and kept in the list of
        /// its client owner), or null when the node has no link or the panel cannot be opened.
        /// </summary>
        protected IPanelContainer GetNodePanel(ExtPSTreeView tree, TreeNodeAdv node)
        {
            LinkSetting link = GetNodeLinkSetting(tree, node);
            if (link == null || string.IsNullOrEmpty(link.PanelId))
            {
                return null;
            }
            string owner = link.ClientOwnerId ?? tree.OwnerId ?? string.Empty;
            IList<IPanelContainer> panels;
            if (panelsListClientOwners.TryGetValue(owner, out panels))
            {
                IPanelContainer known = panels.FirstOrDefault(p => p != null && p.PanelId == link.PanelId && !p.IsUnloaded);
                if (known != null)
                {
                    return known;
                }
            }
            IPanelContainer panel;
            try
            {
                panel = GetPanel(link.PanelId);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine("TreeViewScreenPanel: cannot open panel " + link.PanelId + ": " + ex.Message);
                return null;
            }
            if (panel == null)
            {
                return null;
            }
            if (!panelsListClientOwners.TryGetValue(owner, out panels))
            {
                panels = new List<IPanelContainer>();
                panelsListClientOwners[owner] = panels;
            }
            if (!panels.Contains(panel))
            {
                panels.Add(panel);
            }
            return panel;
        }

        private TreeViewScreenPanelConfiguration GetConfiguration(ExtPSTreeView tree)
        {
            if (tree == null)
            {
                return configurations.Values.FirstOrDefault();
            }
            TreeViewScreenPanelConfiguration configuration;
            return configurations.TryGetValue(tree.OwnerId ?? string.Empty, out configuration) ? configuration : null;
        }

        #endregion

        #region Overridables

        /// <summary>
        /// Gives a panel the data of the selected node before it is shown: the filters of the
        /// link's data source (DATA_SOURCE_FILTERSET) and the link itself (DATA_SOURCE_DATASET).
        /// A panel already given the same link is not given it again.
        /// </summary>
        protected virtual void PreparePanelWithData(IPanelContainer panelToDisplay)
        {
            PrepareLinkedData(panelToDisplay);
        }

        private void PrepareLinkedData(IPanelContainer panelToDisplay)
        {
            if (panelToDisplay == null)
            {
                return;
            }
            ExtPSTreeView tree = CurrentSelectedTreeView;
            LinkSetting link = GetNodeLinkSetting(tree, tree != null ? tree.SelectedNode : null);
            if (link == null || (ReferenceEquals(panelToDisplay, lastPreparedPanel) && ReferenceEquals(link, lastPreparedLink)))
            {
                return;
            }
            lastPreparedPanel = panelToDisplay;
            lastPreparedLink = link;
            TreeViewScreenPanelConfiguration configuration = GetConfiguration(tree);
            if (configuration != null)
            {
                Dictionary<string, string> filterSet = configuration.GetFilterSet(link.DataSourceId);
                if (filterSet.Count > 0)
                {
                    UpdatePanelProperty(panelToDisplay, DATA_SOURCE_FILTERSET, filterSet);
                }
            }
            if (HandlesUpdatePropertyValue(panelToDisplay))
            {
                // Grid panels take the whole link (data source and client owner), then show its data set (CommonFmkHmiLib.HierarchicalGridPanel.GridPanel
                // builds its view only on POPULATE_GRID; ServicesPanel.MainServicesPanel also sends it, ApplicativeFunctions.ApplicativeFunctionsPanel does not).
                UpdatePanelProperty(panelToDisplay, DATA_SOURCE_DATASET, link);
                UpdatePanelProperty(panelToDisplay, POPULATE_GRID, link);
            }
            else
            {
                // Other panels take the data source id.
                panelToDisplay.SetPropertyValue(DATA_SOURCE_DATASET, !string.IsNullOrEmpty(link.DataSourceId) ? link.DataSourceId : link.NodeFullPath);
            }
        }

        /// <summary>Shows a panel in the display area; the subclasses place it.</summary>
        protected virtual void DisplayPanel(IPanelContainer panelToDisplay)
        {
        }

        /// <summary>Called when the synchronization state of the device changes.</summary>
        public virtual void OnSynchronizedStateChanged(bool syncState)
        {
            isSynchronized = syncState;
        }

        /// <summary>Changes the representation; the selected node's panel is chosen again.</summary>
        public virtual void ChangeRepresentationMode(string representationId)
        {
            representationModeId = representationId;
            foreach (ExtPSTreeView tree in treeViews)
            {
                TreeViewScreenPanelConfiguration configuration = GetConfiguration(tree);
                if (configuration != null)
                {
                    UpdateNodesAvailability(tree, configuration);
                }
            }
            ExtPSTreeView current = CurrentSelectedTreeView;
            if (current != null && current.SelectedNode != null)
            {
                SelectNode(current, current.SelectedNode);
            }
        }

        public override void SetPropertyValue(string propertyName, object propertyValue)
        {
            base.SetPropertyValue(propertyName, propertyValue);
            switch (propertyName)
            {
                case REPRESENTATION_MODE:
                    ChangeRepresentationMode(propertyValue as string);
                    break;
                case SELECT_NODE:
                    SelectNodeByPath(ClientIdOf(propertyValue));
                    break;
                case REGISTER_CLIENT:
                    RegisterClient(ClientIdOf(propertyValue));
                    break;
                case UNREGISTER_CLIENT:
                    UnregisterClient(ClientIdOf(propertyValue));
                    break;
            }
        }

        /// <summary>
        /// Gives a property to a panel of the screen: through UpdatePropertyValue when the panel
        /// handles it (overrides it), else through SetPropertyValue.
        /// </summary>
        protected void UpdatePanelProperty(IPanelContainer panel, string propertyName, object propertyValue)
        {
            if (panel == null)
            {
                return;
            }
            if (HandlesUpdatePropertyValue(panel))
            {
                ((PanelContainer)panel).UpdatePropertyValue(propertyName, propertyValue);
            }
            else
            {
                panel.SetPropertyValue(propertyName, propertyValue);
            }
        }

        /// <summary>True when the panel's class overrides PanelContainer.UpdatePropertyValue.</summary>
        private static bool HandlesUpdatePropertyValue(IPanelContainer panel)
        {
            if (!(panel is PanelContainer))
            {
                return false;
            }
            System.Reflection.MethodInfo method = panel.GetType().GetMethod("UpdatePropertyValue", new[] { typeof(string), typeof(object) });
            return method != null && method.DeclaringType != typeof(PanelContainer);
        }

        /// <summary>
        /// Selects the node of a full path (in the first tree view that has it), showing its tab;
        /// false when no tree view has the node.
        /// </summary>
        public bool SelectNodeByPath(string nodeFullPath)
        {
            if (string.IsNullOrEmpty(nodeFullPath))
            {
                return false;
            }
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)delegate { SelectNodeByPath(nodeFullPath); });
                return true;
            }
            foreach (ExtPSTreeView tree in treeViews)
            {
                TreeNodeAdv node = tree.FindNode(nodeFullPath);
                if (node == null)
                {
                    continue;
                }
                TabPage page = tree.Parent as TabPage;
                if (page != null && treeViewTabsControl.SelectedTab != page)
                {
                    treeViewTabsControl.SelectedTab = page;
                }
                if (tree.SelectedNode != node)
                {
                    tree.SelectedNode = node;
                }
                tree.EnsureVisible(node);
                return true;
            }
            return false;
        }

        /// <summary>Gives the keyboard focus to the tree view of the active tab.</summary>
        protected void SetFocusOnTreeView()
        {
            ExtPSTreeView tree = CurrentSelectedTreeView;
            if (tree != null && tree.CanFocus)
            {
                tree.Focus();
            }
        }

        #endregion

        #region Clients

        /// <summary>The device or module id of a (un)register notice: a string, or the first element of an object[].</summary>
        private static string ClientIdOf(object propertyValue)
        {
            object[] values = propertyValue as object[];
            if (values != null)
            {
                return values.Length > 0 ? values[0] as string : null;
            }
            return propertyValue as string;
        }

        /// <summary>A device or module joined: its configuration is read and its trees added.</summary>
        protected virtual void RegisterClient(string ownerId)
        {
            if (string.IsNullOrEmpty(ownerId) || treeViewScreenPresenter == null || configurations.ContainsKey(ownerId))
            {
                return;
            }
            TreeViewScreenPanelConfiguration configuration = treeViewScreenPresenter.GetTreeViewScreenConfiguration(ownerId);
            if (configuration != null)
            {
                configurations[ownerId] = configuration;
                RebuildTrees();
            }
        }

        /// <summary>A device or module left: its panels are unloaded and its trees removed.</summary>
        protected virtual void UnregisterClient(string ownerId)
        {
            if (string.IsNullOrEmpty(ownerId))
            {
                return;
            }
            IList<IPanelContainer> panels;
            if (panelsListClientOwners.TryGetValue(ownerId, out panels))
            {
                foreach (IPanelContainer panel in panels)
                {
                    if (ReferenceEquals(panel, CurrentSelectedPanel))
                    {
                        DisplayPanel(null);
                        CurrentSelectedPanel = null;
                    }
                    if (!panel.IsUnloaded)
                    {
                        panel.Unload();
                    }
                }
                panelsListClientOwners.Remove(ownerId);
            }
            if (configurations.Remove(ownerId))
            {
                RebuildTrees();
            }
        }

        #endregion

        #region Grip

        private void PbxGrip_Click(object sender, EventArgs e)
        {
            SplitWindowGripClickHandler handler = OnSplitWindowGripClicked;
            if (handler != null)
            {
                handler();
            }
        }

        #endregion
    }
}
