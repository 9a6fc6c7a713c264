using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using CommonFmkHmiLib.Controls.ExtPSGridGrouping;
using GUILibraryInterfaces.UIPresenter;
using GUILibraryInterfaces.BaseClassContainer;
using System.Collections.Generic;
using CommonFmkHmiLib.Controls.ExtPSGridGrouping.UIModel;
using GUILibraryInterfaces.DataObjects;
using System.Linq;
using GUILibraryInterfaces.Common;
using GUILibraryInterfaces.DataObjects.Common;
using GUILibraryInterfaces.DataObjects.ExtPSGridGrouplingModel;
using GUILibraryInterfaces.DataObjects.TreeViewScreenPanel;

namespace CommonFmkHmiLib.HierarchicalGridPanel
{
    /// <summary>
    /// GRIDPANEL display one GridPanel.
    /// </summary>
    public class GridPanel : GUILibraryInterfaces.FunctionalPanel.FunctionalPanel
    {
        #region Properties

        /// <summary>
        /// DataSource property name
        /// </summary>
        protected const string _DATA_SOURCE_PMPORT_MODELID = "DATA_SOURCE_PMPORT_MODELID";

        /// <summary>
        /// DataSource property name
        /// </summary>
        protected const string _DATA_SOURCE_DATASET = "DATA_SOURCE_DATASET";

        /// <summary>
        /// Data source filter set property name
        /// </summary>
        public const string _DATA_SOURCE_FILTERSET = "DATA_SOURCE_FILTERSET";

        /// <summary>
        /// Environement property name
        /// </summary>
        protected const string _ENVIRONMENT_PMPORT_MODELID = "ENVIRONMENT_PMPORT_MODELID";

        /// <summary>
        /// Expand all property name
        /// </summary>
        protected const string _EXPAND_ALL = "EXPAND_ALL";

        /// <summary>
        /// Define if component can expand and collapse
        /// </summary>
        protected const string _EXPAND_SUPPORTED = "EXPAND_SUPPORTED";

        /// <summary>
        /// Define if component can search
        /// </summary>
        protected const string _SEARCH_SUPPORTED = "SEARCH_SUPPORTED";

        /// <summary>
        /// Search property name
        /// </summary>
        protected const string _SEARCH = "SEARCH";

        /// <summary>
        /// Return the last search result
        /// </summary>
        protected const string _LAST_SEARCH_SUCCESSFULL = "LAST_SEARCH_SUCCESSFULL";

        /// <summary>
        /// Defines visible attributes and there displayed section
        /// </summary>
        protected const string _VISIBLE_COLUMNS_ORDER = "VISIBLE_COLUMNS_ORDER";

        /// <summary>
        /// Headers/readonly attribute cells colors
        /// </summary>
        protected const string _COLORS = "COLORS";

        /// <summary>
        /// Signal a node owner have been removed
        /// </summary>
        protected const string _OWNER_REMOVED = "OWNER_REMOVED";

        /// <summary>
        /// Signal the synchronization status
        /// </summary>
        protected const string _SYNCHRONIZED_STATE = "SYNCHRONIZED_STATE";

        protected const string _DTM_THREADING_MODEL = "DTM_THREADING_MODEL";

        /// <summary>
        /// Parameter for Grid Load notification
        /// </summary>
        protected const string _LOAD_GRID_CONFIG_AND_DATA = "LOAD_GRID_CONFIG_AND_DATA";

        /// <summary>
        /// Hide column property name
        /// </summary>
        private const string _HIDE_COLUMN = "HideColumn";

        /// <summary>
        /// Show column property name
        /// </summary>
        private const string _SHOW_COLUMN = "ShowColumn";

        /// <summary>
        /// Set column header
        /// </summary>
        private const string _SET_COLUMN_HEADER = "SetColumnHeader";

        /// <summary>
        /// Populate Grid
        /// </summary>
        private const string _POPULATE_GRID = "POPULATE_GRID";

        /// <summary>
        /// The editing mode
        /// </summary>
        private const string _EDITING_MODE = "EDITING_MODE";

        #endregion //Properties

        #region Fields

        /// <summary>
        /// Last search successful
        /// </summary>
        protected bool m_bLastSearchSuccessfull;
        protected CommonFmkHmiLib.Controls.ExtPSGridGrouping.ExtPSGridGrouping psGrid1;
        private Boolean m_bDisposed = false;

        /// <summary>
        /// Current color definitions
        /// </summary>
        private Color currentBarMainColor;

        /// <summary>
        /// Current color definitions
        /// </summary>
        private Color currentBarDarkColor;

        /// <summary>
        /// The synchronized state
        /// </summary>
        private Boolean isSynchronized;

        /// <summary>
        /// Component designer.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private GridPanelHMIPresenter gridPanelHmiPresenter;
        private string currentDataSource;
        private string currentClientOwnerId;

        public bool test;

        private bool _rebuildDataSource;

        #endregion //Fields

        #region Public Methods/Constructors
        public GridPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This method is called by the designer.
        /// It initializes the component panel.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.psGrid1 = new CommonFmkHmiLib.Controls.ExtPSGridGrouping.ExtPSGridGrouping();
            ((System.ComponentModel.ISupportInitialize)(this.psGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // psGrid1
            // 
            this.psGrid1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.psGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.psGrid1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.psGrid1.GridSetting = null;
            this.psGrid1.GridVisualStyles = Syncfusion.Windows.Forms.GridVisualStyles.Office2007Blue;
            this.psGrid1.HierarchyLevels = null;
            this.psGrid1.InvalidateAllWhenListChanged = false;
            this.psGrid1.Location = new System.Drawing.Point(0, 0);
            this.psGrid1.Name = "psGrid1";
            this.psGrid1.NodeInformation = null;
            this.psGrid1.PropertyObjectType = null;
            this.psGrid1.PSText.AttributeName = "";
            this.psGrid1.PSText.AttributeType = "";
            this.psGrid1.PSText.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.GetValue;
            this.psGrid1.ReadOnlyCellBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(217)))), ((int)(((byte)(217)))));
            this.psGrid1.ReadOnlyColumnBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(217)))), ((int)(((byte)(217)))));
            this.psGrid1.SelectedDisplayedDataSet = null;
            this.psGrid1.Size = new System.Drawing.Size(910, 403);
            this.psGrid1.TabIndex = 0;
            this.psGrid1.Text = "psGrid1";
            this.psGrid1.UseDefaultsForFasterDrawing = true;
            this.psGrid1.VersionInfo = "1.0.0.0";
            // 
            // GridPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.psGrid1);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "GridPanel";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.GetValue;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.GetValue;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.GetValue;
            this.Size = new System.Drawing.Size(910, 403);
            this.Resize += new System.EventHandler(this.GridPanel_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.psGrid1)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Create the HMIPresenter for the panel component
        /// </summary>
        /// <param name="id">The panel unique id</param>
        /// <returns>The HMIPresenter for the panel</returns>
        public override HMIPresenter CreateHMIPresenter(string id)
        {
            //Initialize the HMIPresenter for the control
            panelId = id;
            // The presenter is created once and reused, so calling this again with another id
            // keeps the first presenter and only updates panelId.
            hmiPresenter = gridPanelHmiPresenter ?? (gridPanelHmiPresenter = new GridPanelHMIPresenter(id, this));
            psGrid1.SetHmiPresenter(hmiPresenter as GridPanelHMIPresenter);
            return hmiPresenter;
        }

        /// <summary>
        /// This function is overloaded in the component panel
        /// that want to build their layout by their self
        /// </summary>
        /// <param name="context"> telling the type of panel (Designer or Simu)</param>
        public override void BuildLayout(string context)
        {
            base.BuildLayout(context);
            // Setup runs only while the grid is not built, so a second layout pass does not reset
            // the properties or register the handlers twice.
            if (!psGrid1.GridBuilt)
            {
                // The footer panel is optional; with no id or no matching PanelContainer the grid
                // fills the whole panel.
                string footerPanelId = gridPanelHmiPresenter.GetInfo("FooterPanelId") as string;
                if (!string.IsNullOrEmpty(footerPanelId))  // Set Footer panel if exists.
                {
                    PanelContainer footerPanel = GetPanel(footerPanelId) as PanelContainer;
                    if (footerPanel != null)
                    {
                        footerPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
                        this.Controls.Add(footerPanel);
                        // The footer is added after the grid, so the grid is brought to the front
                        // to keep Fill docking from covering the bottom-docked footer.
                        psGrid1.BringToFront();
                    }
                }

                this.Dock = System.Windows.Forms.DockStyle.Fill;

                // Init Properties
                KeyValuePair<string, KeyValuePair<string, string>> valuePairSearch = new KeyValuePair<string, KeyValuePair<string, string>>();
                Dictionary<string, string> visibleAttributes = new Dictionary<string, string>();
                Dictionary<string, string> dataSourceFilterSet = new Dictionary<string, string>();

                // Every property gets a default before any data arrives, so later reads through
                // GetPropertyValue find a value.
                SetPropertyValue(_DATA_SOURCE_PMPORT_MODELID, new KeyValuePair<string, string>());
                SetPropertyValue(_DATA_SOURCE_DATASET, "");
                SetPropertyValue(_POPULATE_GRID, "");
                SetPropertyValue(_EXPAND_ALL, false);
                SetPropertyValue(_EXPAND_SUPPORTED, ExpandCollapseSupported());
                SetPropertyValue(_COLORS, null);
                SetPropertyValue(_SEARCH_SUPPORTED, SearchSupported());
                SetPropertyValue(_LAST_SEARCH_SUCCESSFULL, false);
                SetPropertyValue(_SEARCH, valuePairSearch);
                SetPropertyValue(_VISIBLE_COLUMNS_ORDER, visibleAttributes);
                SetPropertyValue(_SYNCHRONIZED_STATE, false);
                SetPropertyValue(_DTM_THREADING_MODEL, "");
                SetPropertyValue(_DATA_SOURCE_FILTERSET, dataSourceFilterSet);

                // These handlers are removed in Dispose; each registration here must have a
                // matching removal there.
                psGrid1.RegisterFunctionOnBeforeStateTransition(OnBeforeStateTransition);
                psGrid1.RegisterFunctionOnAfterStateTransition(OnAfterStateTransition);
                this.FontChanged += new System.EventHandler(GridPanel_FontChanged);
            }
        }

        /// <summary>
        /// Called when help is requested for the panel.
        /// </summary>
        /// <param name="helpEventArgs">Information about the event</param>
        protected override void OnDTMHelpRequested(CancelEventArgs helpEventArgs)
        {
            // if a row or a cell is selected, we show the help of its parameter
            CellDescriptorCollection currentCellProperties = psGrid1.GetSelectedCells();
            // Help opens only for the first selected cell's parameter; with nothing selected the
            // event is left unchanged.
            if (currentCellProperties != null && currentCellProperties.Count > 0)
            {
                HMIPresenter presenter = this.GetHMIPresenter(panelId);
                if (presenter != null)
                {
                    // Whether the help request is cancelled is left to the presenter's result.
                    bool cancelHelp = presenter.ShowHelp2("HHID=ProgrammingManual::" + currentCellProperties[0].ParamId);
                    helpEventArgs.Cancel = cancelHelp;
                }
            }
        }

        /// <summary>
        /// Apply the configurations from a resource
        /// </summary>
        /// <param name="buffer">The XML configuration</param>
        public override void SetConfiguration(string buffer)
        {
        }

        /// <summary>
        /// Gets the grid control 
        /// </summary>
        public ExtPSGridGrouping Grid
        {
            get { return psGrid1; }
        }

        /// <summary>
        /// Register Before cell transition.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event arguments.</param>
        protected virtual void OnBeforeStateTransition(object sender, StateTransitionEventArgs e)
        {
            // If the cell edit state is transiting to true and it's in edit state.
            if (e.CellState == eCellStates.ReadWrite && e.StateValue)
            {
                // Editing is refused by default; it is allowed only when there is an attribute
                // path and the safety confirmation succeeds.
                bool editStateAuthorized = false;
                if (e.AttributePath != null)
                {
                    editStateAuthorized = gridPanelHmiPresenter.GetSafetyMessageResult(e.AttributePath);
                }

                // Setting Cancel stops the cell from entering read-write state, so a refused
                // confirmation leaves the cell read-only.
                e.Cancel = !editStateAuthorized;

                if (!e.Cancel)
                {
                    // The attribute is marked as being edited only after approval;
                    // OnAfterStateTransition clears the mark when editing ends.
                    gridPanelHmiPresenter.SetEditingAttribute(e.AttributePath, true);
                }
            }
        }

        /// <summary>
        /// Called after a cell state transition to end the attribute editing and reapply the column filters.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event arguments.</param>
        protected virtual void OnAfterStateTransition(object sender, StateTransitionEventArgs e)
        {
            // Runs only when a cell leaves read-write state, the counterpart of the approval in
            // OnBeforeStateTransition.
            if (e.CellState == eCellStates.ReadWrite && !e.StateValue)
            {
                gridPanelHmiPresenter.SetEditingAttribute(e.AttributePath, false);

                object filterSetObject = GetPropertyValue(_DATA_SOURCE_FILTERSET);
                // A null filter set is also passed on, so filters are reapplied even when none are
                // stored.
                if (filterSetObject is Dictionary<string, string> || filterSetObject == null)
                {
                    psGrid1.SetColumnFilters(filterSetObject as Dictionary<string, string>);
                }
            }
        }

        /// <summary>
        /// Event raised when the font is changed.
        /// Update the font of the panel
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">Event parameters</param>
        private void GridPanel_FontChanged(object sender, System.EventArgs e)
        {
            // Font is reassigned only when it differs, to avoid redrawing the grid for an
            // unchanged font.
            if (!psGrid1.Font.Equals(this.Font))
            {
                psGrid1.Font = this.Font;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">The disposing flag</param>
        protected override void Dispose(bool disposing)
        {
            // The flag makes cleanup run once, since Unload calls Dispose and the container may
            // call it again.
            if (!m_bDisposed)
            {
                psGrid1.UnregisterFunctionOnBeforeStateTransition(OnBeforeStateTransition);

                psGrid1.UnregisterFunctionOnAfterStateTransition(OnAfterStateTransition);
                psGrid1.Dispose();
                // A new delegate over the same method and target is equal to the registered one,
                // so this removal works.
                this.FontChanged -= new EventHandler(GridPanel_FontChanged);
                m_bDisposed = true;
            }
            // The base Dispose is always called, even on repeated calls.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Send the panel state changes to HMIPresenter
        /// </summary>
        /// <param name="propertyName">The name of the property value to send</param>
        /// <param name="propertyValue">The value of the property to send</param>
        /// <returns>True when the set is a success</returns>
        public override bool UpdatePropertyValue(string propertyName, object propertyValue)
        {
            if (this.InvokeRequired)
            {
                // Invoke blocks until the UI thread has run the update, so the caller still gets
                // the real result; a non-bool return is treated as failure.
                object returnValue = this.Invoke(new Func<bool>(() => UpdatePropertyValue(propertyName, propertyValue)));
                return returnValue is bool && (bool)returnValue;
            }

            // The base class decides whether the value is accepted; the panel only acts on the
            // grid when it returns true.
            bool bResult = base.UpdatePropertyValue(propertyName, propertyValue);
            if (bResult == true)
            {
                switch (propertyName)
                {
                    case _EXPAND_ALL:
                        ExpandCollapseAll((bool)propertyValue);
                        break;
                    case _COLORS:
                        // The value must be a Color array with at least two entries: index 0 is
                        // the main bar color and index 1 the dark one. A null value, which
                        // BuildLayout stores at start, would throw here if it reaches this branch.
                        Color[] colors = (Color[])propertyValue;
                        Color mainColor = colors[0];
                        Color DarkColor = colors[1];
                        SetColors(mainColor, DarkColor);
                        break;
                    case _SEARCH:
                        KeyValuePair<string, KeyValuePair<string, string>> searchParameters = (KeyValuePair<string, KeyValuePair<string, string>>)propertyValue;
                        m_bLastSearchSuccessfull = Search(searchParameters.Key, searchParameters.Value.Key, searchParameters.Value.Value);
                        break;
                    case _SYNCHRONIZED_STATE:
                        isSynchronized = (bool)propertyValue;
                        break;
                    case _DATA_SOURCE_FILTERSET:
                        Dictionary<string, string> filterSet = propertyValue as Dictionary<string, string>;
                        if (filterSet != null)
                        {
                            psGrid1.SetColumnFilters(filterSet);
                        }
                        break;
                    case _DATA_SOURCE_DATASET:
                        LinkSetting linkSetting = propertyValue as LinkSetting;
                        // Links whose RepresentationId is "SketchRepresentation" are ignored, so
                        // the grid keeps its current data source.
                        if (linkSetting != null && linkSetting.RepresentationId != "SketchRepresentation")
                        {
                            currentClientOwnerId = linkSetting.ClientOwnerId;
                            currentDataSource = linkSetting.DataSourceId;
                            // The owner and data source ids are kept so that later rebuilds on
                            // group updates use the same source.
                            psGrid1.GetInitialGridPanelData(currentClientOwnerId, currentDataSource, _rebuildDataSource);
                        }
                        break;
                    case _POPULATE_GRID:
                        // The modification flag is copied to the grid before it is built, so the
                        // built cells get the current permission.
                        psGrid1._allowModification = AllowModification;
                        LinkSetting gridLinkSetting = propertyValue as LinkSetting;
                        if (gridLinkSetting != null && gridLinkSetting.RepresentationId != "SketchRepresentation")
                        {
                            currentDataSource = gridLinkSetting.DataSourceId;
                            psGrid1.BuildGridByDataSourceId(currentDataSource);
                        }
                        break;
                }
            }
            return bResult;
        }

        /// <summary>
        /// Notify the panel state changes triggered by the HMI factory to this panel
        /// </summary>
        /// <param name="propertyName">The name of the property to set</param>
        /// <param name="propertyValue">The value of the property to set</param>
        public override void SetPropertyValue(string propertyName, object propertyValue)
        {
            if (this.InvokeRequired)
            {
                // Unlike UpdatePropertyValue, this is queued with BeginInvoke, so the caller
                // returns before the value is applied and gets no result.
                this.BeginInvoke(new MethodInvoker(() => { SetPropertyValue(propertyName, propertyValue); }));
            }
            else
            {
                // The base value is stored first, so GetPropertyValue sees the new value even for
                // names this switch ignores.
                base.SetPropertyValue(propertyName, propertyValue);
                switch (propertyName)
                {
                    case _SEARCH:
                        // The value must be this exact nested pair type (search text, then column
                        // name and search way); any other type throws an InvalidCastException.
                        KeyValuePair<string, KeyValuePair<string, string>> searchParameters =
                            (KeyValuePair<string, KeyValuePair<string, string>>)propertyValue;
                        m_bLastSearchSuccessfull = Search(searchParameters.Key, searchParameters.Value.Key, searchParameters.Value.Value);
                        break;
                    case _OWNER_REMOVED:
                        break;
                    case _EDITING_MODE:
                        // A true value resumes cell editing and false suspends it; a non-bool
                        // value throws.
                        if ((bool)propertyValue)
                        {
                            psGrid1.ResumeEditing();
                        }
                        else
                        {
                            psGrid1.SuspendEditing();
                        }
                        break;
                    case _SYNCHRONIZED_STATE:
                        isSynchronized = (bool)propertyValue;
                        break;
                    case _DATA_SOURCE_FILTERSET:
                        if (propertyValue is Dictionary<string, string>)
                        {
                            psGrid1.SetColumnFilters((Dictionary<string, string>)propertyValue);
                        }
                        break;
                    case _HIDE_COLUMN:
                        if (propertyValue is string)
                        {
                            psGrid1.HideColumn(propertyValue as string);
                        }
                        break;
                    case _SHOW_COLUMN:
                        if (propertyValue is string)
                        {
                            psGrid1.ShowColumn(propertyValue as string);
                        }
                        break;
                    case _SET_COLUMN_HEADER:
                        object[] data = propertyValue as object[];
                        // Exactly two entries are required: the column name, then the header text.
                        // Anything else is ignored.
                        if (data != null && data.Length == 2)
                        {
                            psGrid1.SetColumnHeader(data[0] as string, data[1] as string);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Get state data
        /// </summary>
        /// <param name="propertyName">The name of the property value to get</param>
        /// <returns>The value</returns>
        public override object GetPropertyValue(string propertyName)
        {
            object returnValue = null;
            if (propertyName != null)
            {
                switch (propertyName)
                {
                    case _EXPAND_SUPPORTED:
                        returnValue = ExpandCollapseSupported();
                        break;
                    case _SEARCH_SUPPORTED:
                        returnValue = SearchSupported();
                        break;
                    case _LAST_SEARCH_SUCCESSFULL:
                        returnValue = m_bLastSearchSuccessfull;
                        break;
                    case _VISIBLE_COLUMNS_ORDER:
                        returnValue = VisibleColumnsOrder();
                        break;
                    default:
                        returnValue = base.GetPropertyValue(propertyName);
                        break;
                }
            }
            return returnValue;
        }

        public void SetColors(Color mainColor, Color darkColor)
        {
            // The grid bars are restyled only when one of the two colors really changes.
            if (!currentBarMainColor.Equals(mainColor) || !currentBarDarkColor.Equals(darkColor))
            {
                currentBarMainColor = mainColor;
                currentBarDarkColor = darkColor;
                psGrid1.SetBarsColors(Syncfusion.Windows.Forms.GridVisualStyles.Office2007Blue, Syncfusion.Windows.Forms.Office2007ColorScheme.Managed, mainColor, darkColor);
            }
        }

        /// <summary>
        /// Expand or collapse all data
        /// </summary>
        /// <param name="bExpand">Do we expand or collapse</param>
        private void ExpandCollapseAll(bool bExpand)
        {
            if (bExpand)
            {
                psGrid1.ExpandAllGroups();
                return;
            }
            psGrid1.CollapseAllGroups();
        }

        /// <summary>
        /// Can the data be expanded or collapsed
        /// </summary>
        /// <returns>True if data can be expanded or collapsed</returns>
        protected bool ExpandCollapseSupported()
        {
            return psGrid1.CanExpandAndCollapse;
        }

        /// <summary>
        /// Can you search in this widget
        /// </summary>
        /// <returns>True if search is supported</returns>
        protected bool SearchSupported()
        {
            return psGrid1.CanSearch;
        }

        /// <summary>
        /// Search a column containing the specified value and select it
        /// </summary>
        /// <param name="dataValue">The data value you want to search</param>
        /// <param name="columnName">The column you want to search in</param>
        /// <param name="strWay">The search way</param>
        /// <returns>True if you found something</returns>
        private bool Search(string dataValue, string columnName, string strWay)
        {
            bool bResult = false;
            if (strWay != null)
            {
                // A search way that Enum.Parse cannot read falls back to eSearchWay.used instead
                // of failing the search; a null way skips the search and returns false.
                eSearchWay searchWay = eSearchWay.used;
                try
                {
                    searchWay = (eSearchWay)Enum.Parse(typeof(eSearchWay), strWay);
                }
                catch { }
                bResult = psGrid1.Search(dataValue, columnName, searchWay);
            }
            return bResult;
        }

        /// <summary>
        /// Return the visible columns in the display order
        /// </summary>
        /// <returns>The section names in the appear order</returns>
        protected ColumnDescriptorCollection VisibleColumnsOrder()
        {
            return psGrid1.GetColumnOrder();
        }

        /// <summary>
        /// Do unloading action
        /// </summary>
        public override void Unload()
        {
            // Dispose runs before base.Unload, so the grid and its handlers are released first.
            Dispose();
            base.Unload();
        }

        protected override void OnSizeChanged(EventArgs e)
        { 
            // The base handling is posted to the message queue and skipped before the handle
            // exists, so size changes made before then raise no event here.
            if (this.IsHandleCreated)
            {
                this.BeginInvoke(new MethodInvoker(() => { base.OnSizeChanged(e); }));
            }
        }

        private void GridPanel_Resize(object sender, EventArgs e)
        {
            // The grid is sized by hand to match the panel, together with its Fill docking.
            psGrid1.Height = this.Height;
            psGrid1.Width = this.Width;
        }

        /// <summary>
        /// Lets the cell update methods re-post themselves to the UI thread with their argument.
        /// </summary>
        private delegate void SetCellChangesInvoker(CellValueChangedEventArgs displayValueArgs);

        public void SetCellValue(CellValueChangedEventArgs displayValueArgs)
        {
            if (InvokeRequired == true)
            {
                // Cell updates from other threads are queued on the UI thread; the call returns
                // before the grid changes.
                this.BeginInvoke(new SetCellChangesInvoker(SetCellValue), displayValueArgs);
                return;
            }
            psGrid1.SetCellValue(displayValueArgs);
        }

        public void SetCellReadOnlyState(CellValueChangedEventArgs cellReadonlyChangedEventArgs)
        {
            if (InvokeRequired == true)
            {
                this.BeginInvoke(new SetCellChangesInvoker(SetCellReadOnlyState), cellReadonlyChangedEventArgs);
                return;
            }
            psGrid1.SetCellReadOnlyState(cellReadonlyChangedEventArgs);
        }

        public void SetParameterReadOnly(List<string> parameterIdList, bool readOnly)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => { SetParameterReadOnly(parameterIdList, readOnly); }));
                return;
            }
            // The current modification permission is passed along so read-only changes agree with
            // it.
            psGrid1.SetParameterReadOnly(parameterIdList, readOnly, AllowModification);
        }

        public void SetDefaultAndRangeCells(CellValueChangedEventArgs cellDefaultAndRangeChangedEventArgs)
        {
            if (InvokeRequired == true)
            {
                this.BeginInvoke(new SetCellChangesInvoker(SetDefaultAndRangeCells), cellDefaultAndRangeChangedEventArgs);
                return;
            }
            psGrid1.SetDefaultAndRangeCells(cellDefaultAndRangeChangedEventArgs);
        }

        public void EnableDisableGrid(bool editingMode)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => { EnableDisableGrid(editingMode); }));
                return;
            }
            // The whole grid is turned on or off; true enables it.
            psGrid1.Enabled = editingMode;
        }
        public void Build()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => { Build(); }));
                return;
            }
            // The grid is rebuilt from the data source remembered by the last dataset or populate
            // update.
            Grid.BuildGridOnModification(currentDataSource);
        }

        public void Rebuild(Dictionary<NodeInfo, RowsInfo> newNodeInfo, Dictionary<NodeInfo, RowsInfo> originalNodeInfo)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => { Rebuild(newNodeInfo, originalNodeInfo); }));
                return;
            }
            Grid.BuildGridOnGrpModified(newNodeInfo, originalNodeInfo);
        }

        public void RebuildOnGroupUpdate(Dictionary<NodeInfo, RowsInfo> updatedNodeInfo)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => { RebuildOnGroupUpdate(updatedNodeInfo); }));
                return;
            }
            // Uses the owner and data source ids stored when the dataset link was last applied.
            Grid.BuildGridOnUpdate(updatedNodeInfo, currentClientOwnerId, currentDataSource);
        }

        public void UpdateOnGroupRemoval(Dictionary<NodeInfo, RowsInfo> updatedNodeInfo)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => { UpdateOnGroupRemoval(updatedNodeInfo); }));
                return;
            }
            Grid.BuildGridOnGrpRemoved(updatedNodeInfo);
        }
        #endregion //Public Methods/Constructors

        public override void SetAllowModificationValue(bool allowModification)
        {
            // The base value is set first, then the permission is pushed to each cell and the grid
            // is repainted so the change is seen at once.
            base.SetAllowModificationValue(allowModification);
            Grid.SetAllowModificationValueInIndividualCells(allowModification);
            Grid.Refresh();
        }
    }
}
