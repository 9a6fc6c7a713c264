/*
 * Hosts a tree of tabs in the left pane of a split container and shows the panel for the chosen
 * node in the right-hand display area. Selecting or re-clicking a node hides the previous current
 * panel and shows or refreshes the chosen one. A panel's layout is built and the panel added to
 * the display area only the first time it is shown. When the KERNEL property arrives, the panel
 * subscribes to a synchronization attribute and recolors every client panel whenever that
 * attribute changes. DisplayPanel, ShowOrRefreshPanel, HidePanel and OnSynchronizationChanged
 * repost themselves with BeginInvoke when called off the UI thread.
 */
namespace DeviceView.TabsPanel.MonitoringPanel
{
    public class MonitoringPanel : CommonFmkHmiLib.TreeViewScreenPanel.TreeViewScreenPanel
    {
        #region Delegates
        /// <summary>
        /// Delegate signatures let the methods below repost themselves through BeginInvoke with
        /// their original arguments.
        /// </summary>
        private delegate void InvokeDisplayPanel( GUILibraryInterfaces.BaseClassContainer.IPanelContainer panelToDisplay );
        private delegate void InvokePanelFunction( GUILibraryInterfaces.BaseClassContainer.IPanelContainer panel );
        private delegate void InvokeOnSynchronizationChanged(object sender, ParametersManager.Valorizations.Attributes.IAttribute attribute);
        #endregion //Delegates

        private System.Windows.Forms.SplitContainer splitContainer;
        #region Constants

        private const string REGISTER_CLIENT = "REGISTER_CLIENT";
        private const string UNREGISTER_CLIENT = "UNREGISTER_CLIENT";

        private const string SHOW_DYNAMIC_PANEL = "SHOW_DYNAMIC_PANEL";

        private const string _ENVIRONMENT_MODELID = "Environment";
        /// <summary>
        /// Attribute path read from the Environment model; a value of 0 or 1 selects the
        /// not-synchronized or synchronized color pair in OnSynchronizationChanged.
        /// </summary>
        private const string _SYNCHRONIZATION_ATTR_PATH = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value";

        private const string _COLORS = "COLORS";

        #endregion //Constants

        #region Members
        private System.Windows.Forms.Panel displayPanel;

        /// <summary>
        /// Kept so the ValueChanged subscription can be removed when the kernel is later set to
        /// null.
        /// </summary>
        private ParametersManager.Valorizations.Attributes.IAttribute synchronizedAttr;
        private readonly System.Drawing.Color notSynchronizedMainColor = System.Drawing.Color.FromArgb(147, 198, 227);
        private readonly System.Drawing.Color notSynchronizedDarkColor = System.Drawing.Color.FromArgb(0, 153, 203);
        private readonly System.Drawing.Color synchronizedMainColor = System.Drawing.Color.FromArgb(255, 205, 122);
        private readonly System.Drawing.Color synchronizedDarkColor = System.Drawing.Color.FromArgb(254, 159, 65);
        /// <summary>
        /// Current color pair, sent to panels as a two-element array under the COLORS property; it
        /// starts as the not-synchronized pair.
        /// </summary>
        private System.Drawing.Color mainColor;
        private System.Drawing.Color darkColor;
        #endregion //Members

        public MonitoringPanel() : base()
        {
            this.InitializeComponent();
            this.InitializeComponent2();
            this.OnSplitWindowGripClicked += new SplitWindowGripClickHandler(MonitoringPanel_OnSplitWindowGripClicked);
        }
        /// <summary>
        /// Removing a newly created delegate detaches the constructor's handler because delegate
        /// equality compares target and method.
        /// </summary>
        ~MonitoringPanel()
        {
            this.OnSplitWindowGripClicked -= new SplitWindowGripClickHandler(MonitoringPanel_OnSplitWindowGripClicked);
        }
        #region Initialize Components
        /// <summary>
        /// Places the tree tabs in Panel1 and the display panel in Panel2, with the splitter at 199
        /// pixels; layout stays suspended until every setting is applied.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.displayPanel = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.treeViewTabsControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxGrip)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeViewTabsControl
            // 
            this.treeViewTabsControl.ActiveTabColor = System.Drawing.SystemColors.ControlLightLight;
            this.treeViewTabsControl.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.treeViewTabsControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.treeViewTabsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewTabsControl.FixedSingleBorderColor = System.Drawing.SystemColors.ActiveBorder;
            this.treeViewTabsControl.Font = new System.Drawing.Font("Arial", 10F);
            this.treeViewTabsControl.InactiveTabColor = System.Drawing.Color.Transparent;
            this.treeViewTabsControl.Size = new System.Drawing.Size(199, 576);
            this.treeViewTabsControl.TabPanelBackColor = System.Drawing.Color.Transparent;
            // 
            // pbxGrip
            // 
            this.pbxGrip.Location = new System.Drawing.Point(0, 294);
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Location = new System.Drawing.Point(6, 6);
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.treeViewTabsControl);
            this.splitContainer.Click += new System.EventHandler(this.splitContainerAdv_Click);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.displayPanel);
            this.splitContainer.Size = new System.Drawing.Size(992, 576);
            this.splitContainer.SplitterDistance = 199;
            this.splitContainer.TabIndex = 0;
            this.splitContainer.Text = "splitContainerAdv";
            // 
            // displayPanel
            // 
            this.displayPanel.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.displayPanel.Dock = System.Windows.Forms.DockStyle.Fill;            
            this.displayPanel.Location = new System.Drawing.Point(0, 0);
            this.displayPanel.Name = "displayPanel";
            this.displayPanel.Padding = new System.Windows.Forms.Padding(6);
            this.displayPanel.Size = new System.Drawing.Size(786, 576);
            this.displayPanel.TabIndex = 1;
            // 
            // MonitoringPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.splitContainer);
            this.Name = "MonitoringPanel";
            this.Padding = new System.Windows.Forms.Padding(6);
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.UNKNOWN;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.UNKNOWN;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.UNKNOWN;
            this.Size = new System.Drawing.Size(1004, 588);
            this.Controls.SetChildIndex(this.splitContainer, 0);
            this.Controls.SetChildIndex(this.pbxGrip, 0);
            ((System.ComponentModel.ISupportInitialize)(this.treeViewTabsControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxGrip)).EndInit();
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        private void InitializeComponent2()
        {
            this.RootConfigName = "Monitoring.";
            this.mainColor = notSynchronizedMainColor;
            this.darkColor = notSynchronizedDarkColor;

            this.OnNodeSelected += new CommonFmkHmiLib.TreeViewScreenPanel.TreeViewScreenPanel.OnNodeSelectedEventHandler(this.MonitoringPanel_OnNodeSelected);
            this.OnNodeClicked += new CommonFmkHmiLib.TreeViewScreenPanel.TreeViewScreenPanel.OnNodeClickedEventHandler(this.MonitoringPanel_OnNodeClicked);
        }
        #endregion //Initialize Components

        #region EventHandlers
        void MonitoringPanel_OnSplitWindowGripClicked()
        {
            // Reads the flag first, then refreshes it from the split container so the two stay in
            // step; for example, a false flag collapses the pane and the flag becomes true.
            splitContainer.Panel1Collapsed = !IsPanelCollapsed;
            IsPanelCollapsed = splitContainer.Panel1Collapsed;
        }
        #endregion //EventHandlers

        #region Functions

        public override void SetPropertyValue(string propertyName, object propertyValue)
        {
            // Invoke blocks the caller until the UI thread has applied the property, so the change
            // is done when the call returns.
            if ( this.InvokeRequired )
            {
                this.Invoke( new System.Windows.Forms.MethodInvoker(() => this.SetPropertyValue(propertyName, propertyValue)) );
                return;
            }

            // The base class handles every property first, and the cases below run after it.
            base.SetPropertyValue( propertyName , propertyValue );
            
            switch (propertyName)
            {
                case "KERNEL":
                    this.kernel = ( ArchitectureLayer.Architecture.IKernel )propertyValue;
                    if (this.kernel != null)
                    {
                        // Only the first brick exposing the Environment model is used; the breaks
                        // below end the search whether or not the attribute is found.
                        foreach (var brick in this.kernel.ElementsProvider.GetElements<ParametersManager.Architecture.ParametersManagerBrick >())
                        {
                            if (brick.parameterManagerPort.GetModel(_ENVIRONMENT_MODELID) != null)
                            {
                                synchronizedAttr = brick.parameterManagerPort.GetAttribute(_SYNCHRONIZATION_ATTR_PATH);
                                if (synchronizedAttr == null)
                                {
                                    break;
                                }

                                synchronizedAttr.ValueChanged += OnSynchronizationChanged;
                                // Applies the attribute's current value at once, so the colors are
                                // right before any change event fires.
                                OnSynchronizationChanged(this, synchronizedAttr);
                                break;
                            }
                        }
                    }
                    else
                    {
                        // Only unsubscribes; synchronizedAttr keeps its old reference.
                        if ( this.synchronizedAttr != null )
                        {
                            this.synchronizedAttr.ValueChanged -= OnSynchronizationChanged;
                        }
                    }
                    break;

                case REGISTER_CLIENT:
                case UNREGISTER_CLIENT:
                    break;

                // Because DisplayPanel destroys the current panel's layout before rebuilding it,
                // this tears down and rebuilds the current selected panel from scratch.
                case "UPDATE_CURRENT_SELECTED_PANEL":
                    DisplayPanel(this.CurrentSelectedPanel);
                    break;
            }
        }

        private void DisplayPanel(GUILibraryInterfaces.BaseClassContainer.IPanelContainer panelToDisplay)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new InvokeDisplayPanel(DisplayPanel), new object[] { panelToDisplay });
                return;
            }

            // A null panelToDisplay leaves the display area empty once the old layout is destroyed
            // and the controls are cleared.
            if (this.CurrentSelectedPanel != null)
            {
                this.CurrentSelectedPanel.DestroyLayout();
            }
            this.displayPanel.Controls.Clear();
            if (panelToDisplay == null)
            {
                return;
            }

            // The direct cast throws InvalidCastException if the panel is not a Control.
            System.Windows.Forms.Control item = (System.Windows.Forms.Control)panelToDisplay;
            this.displayPanel.Controls.Add(item);
            item.Dock = System.Windows.Forms.DockStyle.Fill;
            panelToDisplay.BuildLayout("");
        }

        private void MonitoringPanel_OnNodeSelected( CommonFmkHmiLib.Controls.ExtPSTreeView.ExtPSTreeView trView , Syncfusion.Windows.Forms.Tools.TreeNodeAdv selectedNode , GUILibraryInterfaces.BaseClassContainer.IPanelContainer panel )
        {
            // Reselecting the current panel skips hiding and just refreshes it.
            if (panel != CurrentSelectedPanel)
            {
                HidePanel( CurrentSelectedPanel );
            }

            ShowOrRefreshPanel(panel);
            // Colors are pushed to the panel on selection; the click handler below does not push
            // them.
            UpdatePanelColors(panel);
        }
        private void MonitoringPanel_OnNodeClicked( CommonFmkHmiLib.Controls.ExtPSTreeView.ExtPSTreeView trView , Syncfusion.Windows.Forms.Tools.TreeNodeAdv clickedNode , GUILibraryInterfaces.BaseClassContainer.IPanelContainer panel )
        {
            // Acts only when the clicked node is the tree's selected node, so clicking that node
            // again refreshes its panel.
            if ( ((Syncfusion.Windows.Forms.Tools.TreeViewAdv) trView).SelectedNode == clickedNode )
            {
                if (panel != CurrentSelectedPanel)
                {
                    HidePanel(CurrentSelectedPanel);
                }

                ShowOrRefreshPanel(panel);
            }
        }

        private void ShowOrRefreshPanel( GUILibraryInterfaces.BaseClassContainer.IPanelContainer panelToDisplay )
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke( new InvokePanelFunction( ShowOrRefreshPanel ) , new object[] { panelToDisplay } );
                return;
            }

            // Panels that are unloaded or are not Controls are ignored. A panel added once stays
            // in displayPanel's controls. Later calls only re-dock, show and bring it to front,
            // without rebuilding its layout.
            if (panelToDisplay is System.Windows.Forms.Control control && !panelToDisplay.IsUnloaded)
            {
                if(!displayPanel.Controls.Contains(control))
                {
                    panelToDisplay.BuildLayout("");
                    displayPanel.Controls.Add(control);
                }
                panelToDisplay.SetPropertyValue(SHOW_DYNAMIC_PANEL , true);
                control.Dock = System.Windows.Forms.DockStyle.Fill;
                control.Visible = true;
                control.BringToFront();
            }
        }
        private void HidePanel( GUILibraryInterfaces.BaseClassContainer.IPanelContainer panelToHide )
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke( new InvokePanelFunction( HidePanel ) , new object[] { panelToHide } );
                return;
            }

            if (panelToHide is System.Windows.Forms.Control control)
            {
                control.Visible = false;
                // The hidden panel stays in displayPanel's controls, so ShowOrRefreshPanel can
                // show it again without rebuilding its layout.
                control.Dock = System.Windows.Forms.DockStyle.None;
                panelToHide.SetPropertyValue(SHOW_DYNAMIC_PANEL , false );
            }
        }

        private void OnSynchronizationChanged(object sender, ParametersManager.Valorizations.Attributes.IAttribute attribute)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new InvokeOnSynchronizationChanged(OnSynchronizationChanged), new object[] { sender, attribute });
                return;
            }

            // The direct cast throws if the attribute is not an EnumAttribute<uint>, so the null
            // check only catches a null attribute; values other than 0 and 1 keep the previous
            // colors.
            ParametersManager.Valorizations.Attributes.Enum.EnumAttribute<uint> attr = (ParametersManager.Valorizations.Attributes.Enum.EnumAttribute<uint>)attribute;
            if (attr != null)
            {
                if ((uint)attr.AsObject() == 0)
                {
                    this.mainColor = notSynchronizedMainColor;
                    this.darkColor = notSynchronizedDarkColor;
                }
                else if ((uint)attr.AsObject() == 1)
                {
                    this.mainColor = synchronizedMainColor;
                    this.darkColor = synchronizedDarkColor;
                }
            }

            // Recolors every panel registered for every client owner, not just the panel currently
            // displayed.
            foreach (var clientOwnerId in base.ClientOwnerIds)
            {
                foreach (var pnlContainer in base.PanelsListClientOwners[clientOwnerId])
                {
                    UpdatePanelColors(pnlContainer);
                }
            }
        }
        private void UpdatePanelColors(GUILibraryInterfaces.BaseClassContainer.IPanelContainer panel)
        {
            // Index 0 holds the main color and index 1 the dark color.
            System.Drawing.Color[] value = { this.mainColor, this.darkColor };
            if (panel != null)
            {
                base.UpdatePanelProperty(panel, _COLORS, value);
            }
        }
        #endregion //Functions
        private void splitContainerAdv_Click(object sender, System.EventArgs e)
        {
            // Same toggle as the grip handler, run when the split container itself is clicked.
            splitContainer.Panel1Collapsed = !IsPanelCollapsed;
            IsPanelCollapsed = splitContainer.Panel1Collapsed;
        }


        protected override void OnSizeChanged(System.EventArgs e)
        {
            // Before the handle exists, base.OnSizeChanged is not called, so SizeChanged is not
            // raised. Afterwards, base handling is deferred to a later pass of the message loop
            // with the same event arguments.
            if (this.IsHandleCreated)
            {
                this.BeginInvoke( new System.Windows.Forms.MethodInvoker(() => base.OnSizeChanged(e)) );
            }
        }
    }
}
