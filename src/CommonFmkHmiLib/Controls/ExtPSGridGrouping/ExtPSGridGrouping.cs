/*
 * Extends a Syncfusion grouping grid to show parameter rows grouped under a hierarchy of nodes,
 * either as one flat grid or as a tree of expandable node bars. A GridPanelHMIPresenter supplies a
 * NodeInfo-to-RowsInfo map. BuildDataSourceTables turns that map, once, into a node table and a
 * leaf table holding the parameter rows of every data set. PopulateGridView then copies the rows
 * under the selected data set into a flat table bound to the grid; in tree mode a one-row root
 * table sits on top. Each row carries a RowCellDictionary of CellElement objects, and cell events
 * flow back into the flat table and out to registered listeners. Column order, sorting, filtering,
 * hiding and search all go through the PSGridDescriptor. The expected call order is
 * SetHmiPresenter, GetInitialGridPanelData, then BuildGridByDataSourceId.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using CommonFmkHmiLib.Common;
using CommonFmkHmiLib.Controls.ExtPSGridGrouping.UIModel;
using CommonFmkHmiLib.Controls.ExtPSGridGrouping.UIModel.CustomCellModels;
using CommonFmkHmiLib.Controls.ExtPSGridGrouping.UIModel.DataTables;
using CommonFmkHmiLib.Controls.ExtPSGridGrouping.UIModel.Dictionaries;
using CommonFmkHmiLib.Controls.ExtPSGridGrouping.UIModel.GridDescriptor;
using CommonFmkHmiLib.HierarchicalGridPanel;
using GUILibrary.Controls.Syncfusion;
using GUILibraryInterfaces.Architecture;
using GUILibraryInterfaces.DataObjects.Common;
using GUILibraryInterfaces.DataObjects.ExtPSGridGrouplingModel;
using GUILibraryInterfaces.ExtPSGridGrouping;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Drawing;


namespace CommonFmkHmiLib.Controls.ExtPSGridGrouping
{
    /// <summary>
    /// Custom syncfusion grouping grid, classifying parameter data by node.
    /// </summary>
    public class ExtPSGridGrouping : PSGridGrouping, ICtrlParameterModels, IUICulture
    {
        #region "ENUM"

        /// <summary>
        /// Values index m_imageListGroupBarIcon.Images by cast, so their order must stay in step
        /// with the SetKeyName indices 0 to 5 in InitializeComponent; FilterInactive maps to index
        /// 5, whose key name is empty.
        /// </summary>
        internal enum eGridButtonImage
        {
            RightLevel, DownLevel, Right, Down, Filter, FilterInactive
        }

        #endregion

        #region "CONSTANTS"

        /// <summary>
        /// Column names shared by the node, leaf, root and flat tables. The Select filters, Search
        /// and several row lookups spell some of these names as string literals, so renaming one
        /// here means changing those literals too.
        /// </summary>
        private const string _ROW_AND_NODE_ID_COLUMN_NAME = "ExtPSGridGrouping_ItemId";
        private const string _ITEMS_PARENT_ID_COLUMN_NAME = "ExtPSGridGrouping_ParentId";
        private const string _ROW_NAME_COLUMN_NAME = "ExtPSGridGrouping_Name";
        /// <summary>
        /// Holds the same string as _ROW_NAME_COLUMN_NAME, so node rows and leaf rows both write
        /// their display name into a column of that one name.
        /// </summary>
        private const string _NODE_NAME_COLUMN = "ExtPSGridGrouping_Name";
        private const string _ROW_DICTIONARY_NAME = "ExtPSGridGrouping_RowDictionary";
        private const string _NODE_ELEMENT_COLUMN_NAME = "ExtPSGridGrouping_NodeElement";
        /// <summary>
        /// PopulateGridView adds the node and flat tables to Engine.SourceListSet under these two
        /// names in tree mode, and TableControlPrepareViewStyleInfo compares the table descriptor
        /// name against _LEAF_TABLE_NAME to draw borders only on parameter rows.
        /// </summary>
        private const string _NODE_TABLE_NAME = "ExtPSGridGrouping_NodeTable";
        private const string _LEAF_TABLE_NAME = "ExtPSGridGrouping_LeafTable";

        #endregion

        #region "DELEGATES"

        /// <summary>
        /// Delegate types for Invoke and BeginInvoke, letting Dispose, the cell event handlers and
        /// the bar colour setters re-run themselves on the control's thread when they are called
        /// from another thread.
        /// </summary>
        private delegate void DisposeDelegtae(bool disposing);
        private delegate void InvokeCellAfterStateTransition(object sender, StateTransitionEventArgs e);        
        private delegate void InvokeCellBeforeStateTransition(object sender, StateTransitionEventArgs e);
        private delegate void InvokeCellValueChanged(object sender, CellValueChangedEventArgs e);
        private delegate void InvokeSetBarsColors(GridVisualStyles headerBarStyle, Office2007ColorScheme scrollBarStyle, Color groupBarMainColor, Color groupBarDarkColor);
        private delegate void InvokeSetBarsDefaultTheme();

        #endregion

        #region "EVENTS"

        /// <summary>
        /// Private events: outside code attaches through RegisterFunctionOnBeforeStateTransition
        /// and its siblings. Cell_BeforeStateTransition and Cell_AfterStateTransition forward each
        /// cell transition to them on the UI thread.
        /// </summary>
        private event EventHandler<StateTransitionEventArgs> OnBeforeStateTransition;
        private event EventHandler<StateTransitionEventArgs> OnAfterStateTransition;

        #endregion

        #region "VARIABLE"

        /// <summary>
        /// Supplies grid settings, hierarchy levels and node information, and is handed to each
        /// CellElement. It must be set through SetHmiPresenter before GetInitialGridPanelData,
        /// GetUpdatedGridPanelData or BuildGridOnUpdate runs.
        /// </summary>
        private GridPanelHMIPresenter gridPanelHmiPresenter;
        /// <summary>
        /// When false at build time, BuildDataSourceTables pushes a read-only state into every
        /// CurrentValue cell; BuildGridOnGrpModified passes the value on to newly built rows.
        /// </summary>
        public bool _allowModification;
        private IContainer components;
        /// <summary>
        /// Cell type ids registered by RegisterCustomCellModel, kept so Dispose removes exactly
        /// these models from TableModel.CellModels.
        /// </summary>
        private Dictionary<string, System.Type> m_customCellModels = new Dictionary<string,System.Type>();
        /// <summary>
        /// Read-only flags saved by SuspendEditing, keyed by column id, and read back by
        /// ResumeEditing.
        /// </summary>
        private Dictionary<string, bool> m_previousReadOnlyStates = new Dictionary<string, bool>();
        /// <summary>
        /// Keys of expanded records, saved by PopulateGridView for each displayed data set, so
        /// switching back to a data set restores its tree expansion.
        /// </summary>
        private Dictionary<string, List<string>> m_expandedItems = new Dictionary<string, List<string>>();

        /// <summary>
        /// Current visual style built by SetGeneralStyles. It is replaced on every theme change and
        /// reaches the descriptor through ApplyTableStyle or SetTableStyles.
        /// </summary>
        private GridTableStyleInfo gridTableStyleInfo;

        /// <summary>
        /// Every node across all data sets; each row carries its NodeElement.
        /// </summary>
        private NodeDataTable m_nodeTable;
        /// <summary>
        /// Every parameter row across all data sets; each row carries its RowCellDictionary.
        /// UpdateFlatTable copies from this table.
        /// </summary>
        private LeafDataTable m_leafTable;
        /// <summary>
        /// One-row table holding only the node of the displayed data set; in tree mode it is the
        /// grid's top-level DataSource.
        /// </summary>
        private NodeDataTable m_rootTable;
        /// <summary>
        /// Rows of the displayed data set only, rebuilt by UpdateFlatTable. In grid mode it is the
        /// DataSource and in tree mode the leaf level. Most cell lookups by grid position go
        /// through it.
        /// </summary>
        private LeafDataTable m_flatTable;

        private HierarchyLevelList m_hierarchyLevelList;
        /// <summary>
        /// Data set currently shown; PopulateGridView builds the root row from its NodePath and
        /// NodeId.
        /// </summary>
        private NodeInfo m_selectedDisplayedDataSet;
        /// <summary>
        /// Wraps the grid's table descriptor: column order, sorting, record filters for rows and
        /// for nodes, column widths and styles. It is null until BuildDataSourceTables runs, and
        /// most public column and row methods do nothing while it is null.
        /// </summary>
        private PSGridDescriptor m_gridDescriptor;

        // The ImageList to attach to the ScrollBarCustomDraw control for the scroll buttons and the table group bar icons
        private System.Windows.Forms.ImageList m_imageListGroupBarIcon;

        /// <summary>
        /// Guards the cleanup block in Dispose, so handlers, tables and cell models are released
        /// once even if Dispose runs again.
        /// </summary>
        private bool m_bDisposed = false;
        /// <summary>
        /// Set true by PopulateGridView in tree mode; CanExpandAndCollapse requires it.
        /// </summary>
        private bool hasGroupBars;

        // Variables whose purpose is to behave well during a cell's edition
        private CellElement currentCellInEditing;
        /// <summary>
        /// Cell one column to the right of the cell whose editing started, captured in
        /// TableControlCurrentCellStartEditing.
        /// </summary>
        private CellElement modifiedCellInEditing;

        /// <summary>
        /// Copied from the settings by ApplyTableStyle.
        /// </summary>
        private bool hideNodeWithNoChild;

        // Variables related to the last search
        private SearchParameters m_currentSearch = new SearchParameters();
        /// <summary>
        /// Flat-table row id and column where the last Search hit. Together with m_currentSearch
        /// they let a repeated search with the same text and column continue after that hit instead
        /// of restarting.
        /// </summary>
        private string m_currentSearchItemId;
        private string m_currentSearchColumnName;
        /// <summary>
        /// Context menu whose single item copies through TableModel.CutPaste, the same path Ctrl+C
        /// takes.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip m_contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_copyToolStripMenuItem;

        /// <summary>
        /// Settings from the presenter: mode, columns, colours, fonts and selection rules.
        /// GridBuilt requires it, with a mode other than _NULL_.
        /// </summary>
        private GridSettingInfo gridSettingInfo;
        /// <summary>
        /// Maps each node to its parameter rows. The tables are built from it, and the
        /// BuildGridOn... methods keep it in step when groups change.
        /// </summary>
        private Dictionary<NodeInfo, RowsInfo> nodeInformation;
        /// <summary>
        /// Set true at the end of BuildDataSourceTables. While it is true, BuildGridByDataSourceId
        /// and BuildDataSourceTables skip rebuilding the tables.
        /// </summary>
        private bool IsDataSourceBuilt;
        /// <summary>
        /// Copied from the settings by ApplyTableStyle. In grid mode, UpdateFlatTable skips a
        /// second row with an already used name unless this is true.
        /// </summary>
        private bool allowDuplicateParameter;
        /// <summary>
        /// Maps ParameterId to every CurrentValue cell built for that parameter, so
        /// SetParameterReadOnly reaches all copies of a parameter across nodes without scanning the
        /// tables. BuildDataSourceTables recreates it empty; it is null before that.
        /// </summary>
        private Dictionary<string, List<CellElement>> nodeCellDictionary;
        #endregion

        #region "CONSTRUCTORS"

        /// <summary>
        /// Creates empty tables, so members that read them before the first build find tables
        /// rather than null, then registers the custom cell models. Int32NumericUpDown,
        /// UInt32NumericUpDown and GridCellTypeName.NumericUpDown all map to
        /// NumericUpDownCellModel.
        /// </summary>
        public ExtPSGridGrouping()
        {
            InitializeComponent();

            m_rootTable = new NodeDataTable();
            m_flatTable = new LeafDataTable();
            m_nodeTable = new NodeDataTable();
            m_leafTable = new LeafDataTable();

            RegisterCustomCellModel("NodeButtonStatic", typeof(NodeButtonStaticCellModel));
            RegisterCustomCellModel("Int32NumericUpDown", typeof(NumericUpDownCellModel));
            RegisterCustomCellModel("UInt32NumericUpDown", typeof(NumericUpDownCellModel));
            RegisterCustomCellModel(GridCellTypeName.NumericUpDown, typeof(NumericUpDownCellModel));
            RegisterCustomCellModel(GridCellTypeName.Static, typeof(StaticCellModel));
            RegisterCustomCellModel(GridCellTypeName.TextBox, typeof(TextBoxCellModel));
            RegisterCustomCellModel(GridCellTypeName.ComboBox, typeof(ComboBoxCellModel));
            RegisterCustomCellModel(GridCellTypeName.CheckBox, typeof(CheckBoxCellModel));

            // Turns off whole-control invalidation on list changes and enables Syncfusion's faster
            // drawing defaults; the cell handlers below call Refresh themselves after they change
            // values.
            this.InvalidateAllWhenListChanged = false;
            this.UseDefaultsForFasterDrawing = true;
        }

        #endregion

        #region "PROPERTIES"

        /// <summary>
        /// True once all four tables, the hierarchy levels and the settings exist and a grid mode
        /// other than _NULL_ is set. While ReleaseDataSourceTables has nulled the tables, for
        /// example during Dispose, it is false.
        /// </summary>
        public bool GridBuilt
        {
            get
            {
                bool retVal = false;
                if (m_rootTable != null && m_flatTable != null && m_nodeTable != null && m_leafTable != null
                    && m_hierarchyLevelList != null && gridSettingInfo != null && gridSettingInfo.GridMode != eGridMode._NULL_)
                {
                    retVal = true;
                }
                return retVal;
            }
        }
        /// <summary>
        /// Expand and collapse are offered only in tree mode, after PopulateGridView has built
        /// group bars, and while at least one node has no id filter.
        /// </summary>
        public bool CanExpandAndCollapse
        {
            get
            {
                bool retVal = false;
                if (this.GridBuilt && this.gridSettingInfo.GridMode == eGridMode.Tree && this.hasGroupBars && this.IsThereVisibleNodeOnFirstLevel())
                {
                    retVal = true;
                }
                return retVal;
            }
        }
        /// <summary>
        /// Checks the node table's NodeElements against the descriptor's GetRecordFilters, not
        /// against the node filters that HideNode uses. Returns false when there is no descriptor
        /// or displayed data set, or when the table is empty.
        /// </summary>
        private bool IsThereVisibleNodeOnFirstLevel()
        {
            bool retVal = false;
            if (this.m_gridDescriptor != null && this.m_selectedDisplayedDataSet != null)
            {
                RecordFilterDescriptorCollection recordFilters = this.m_gridDescriptor.GetRecordFilters();
                RecordFilterDescriptor tmpFilter = null;
                if (this.m_selectedDisplayedDataSet != null)
                {
                    // Stops at the first node that has no id filter.
                    foreach (DataRow dr in m_nodeTable.InnerTable.Rows)
                    {
                        NodeElement node = dr[_NODE_ELEMENT_COLUMN_NAME] as NodeElement;
                        if (node != null && !this.IsRecordFiltered(recordFilters, node.Id, out tmpFilter))
                        {
                            retVal = true;
                            break;
                        }
                    }
                }
            }
            return retVal;
        }
        /// <summary>
        /// Search needs only a built grid.
        /// </summary>
        public bool CanSearch
        {
            get
            {
                bool retVal = false;
                if (this.GridBuilt)
                {
                    retVal = true;
                }
                return retVal;
            }
        }

        public GridSettingInfo GridSetting
        {
            get { return this.gridSettingInfo; }
            set { this.gridSettingInfo = value;  }
        }

        public Dictionary<NodeInfo, RowsInfo> NodeInformation
        {
            get { return nodeInformation; }
            set { nodeInformation = value; }
        }

        /// <summary>
        /// Gets or sets the hierarchy levels 
        /// </summary>
        public HierarchyLevelList HierarchyLevels
        {
            get { return m_hierarchyLevelList; }
            set { m_hierarchyLevelList = value; }
        }

        public NodeInfo SelectedDisplayedDataSet
        {
            get
            {
                return m_selectedDisplayedDataSet;
            }
            set
            {
                m_selectedDisplayedDataSet = value;
            }
        }

        public void SetCellStyle(string rowId,string colId,StyleDefinitionSetting style)
        {
        }

        #region "DEFAULT Color"

        /// <summary>
        /// Falls back to RGB 217,217,217 when no settings are loaded; the two read-only colour
        /// properties below use the same fallback.
        /// </summary>
        public Color DefaultReadonlyBackColor
        {
            get
            {
                Color retColor = Color.FromArgb(217, 217, 217);
                if (gridSettingInfo != null)
                {
                    retColor = gridSettingInfo.DefaultReadonlyBackColor;
                }
                return retColor;
            }
        }

        #endregion

        #region "READONLY Color For Cell"

        public Color ReadOnlyCellBackColor
        {
            get 
            {
                Color retColor = Color.FromArgb(217, 217, 217);
                if (gridSettingInfo != null)
                {
                    retColor = gridSettingInfo.ReadOnlyCellBackColor;
                }
                return retColor; 
            }
            // Writes through to the settings. Without settings the assigned colour is dropped and
            // the getter keeps returning the fallback.
            set
            {
                if (gridSettingInfo != null)
                {
                    gridSettingInfo.ReadOnlyCellBackColor = value;
                }
            }
        }

        #endregion

        #region "READONLY Color For Column"

        public Color ReadOnlyColumnBackColor
        {
            get
            {
                Color retColor = Color.FromArgb(217, 217, 217);
                if (gridSettingInfo != null)
                {
                    retColor = gridSettingInfo.ReadOnlyColumnBackColor;
                }
                return retColor; 
            }
            set
            {
                if (gridSettingInfo != null)
                {
                    gridSettingInfo.ReadOnlyColumnBackColor = value;
                }
            }
        }

        #endregion

        #endregion

        #region "METHODS"

        /// <summary>
        /// The culture argument is not read. For a built grid, every cell of every leaf row,
        /// displayed or not, receives NotifyEditValueChanged; those cells stay wired to
        /// Cell_EditValueChanged, which copies raised values into the flat table.
        /// </summary>
        public void ChangeUICulture(CultureInfo newCulture)
        {
            if (this.GridBuilt)
            {
                foreach (DataRow dr in m_leafTable.InnerTable.Rows)
                {
                    RowCellDictionary rowDict = dr[_ROW_DICTIONARY_NAME] as RowCellDictionary;

                    if (rowDict != null)
                    {
                        foreach (CellElement cell in rowDict.Dictionary.Values)
                        {
                            cell.NotifyEditValueChanged();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// BeginInvoke queues the call without waiting, so from a worker thread this returns before
        /// layout is suspended. ResumeUI goes through the same queue, so the two calls stay in
        /// order.
        /// </summary>
        public void SuspendUI()
        {
            if (this.InvokeRequired)
                this.BeginInvoke((MethodInvoker)SuspendLayout);
            else
                SuspendLayout();
        }

        public void ResumeUI()
        {
            if (this.InvokeRequired)
                this.BeginInvoke((MethodInvoker)this.ResumeUI);
            else
            {
                ResumeLayout();
                // Invalidate(true) also repaints child controls such as the table control.
                Invalidate(true);
            }
        }

        #region "DISPOSE AND MOUSE WHEEL"
        /// <summary>
        /// Marshals to the UI thread asynchronously and returns, so a worker-thread caller does not
        /// wait for cleanup. The first run detaches handlers from displayed cells, removes the grid
        /// and table handlers, releases the four tables and unregisters the custom cell models. The
        /// descriptor is released on every call.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new DisposeDelegtae(this.Dispose), disposing);
                return;
            }

            if (!m_bDisposed)
            {
                int recordIndex;
                List<GridRecord> recordList = null;
                GridRecord record;
                string recordId;
                DataRow dataRow;
                RowCellDictionary rowDict;

                // The two-argument overload passes a null id, so the returned start index is 0 and
                // the loop visits every leaf record in the grid.
                recordIndex = GetLeafRecordList(this.Table.Records, ref recordList);
                for (; recordIndex < recordList.Count; recordIndex++)
                {
                    // Get the ids of records and columns
                    record = recordList[recordIndex];
                    recordId = string.Empty;
                    if (record.PrimaryKeys.Length > 0)
                    {
                        recordId = record.PrimaryKeys[0].ToString();
                    }

                    dataRow = m_flatTable.FindRow(recordId);
                    if (dataRow != null)
                    {
                        rowDict = dataRow["ExtPSGridGrouping_RowDictionary"] as RowCellDictionary;
                        GridVisibleColumnDescriptorCollection visibleColumn = m_gridDescriptor.GetColumnsOrder();

                        // Only cells in currently visible columns of displayed records are
                        // detached. Cells of hidden columns or of other data sets keep their
                        // subscriptions.
                        for (int i = 0; i < visibleColumn.Count; i++)
                        {
                            if (rowDict.Dictionary.ContainsKey(visibleColumn[i].Name))
                            {
                                CellElement cellElt = rowDict.Dictionary[visibleColumn[i].Name];

                                cellElt.BeforeStateTransition -= Cell_BeforeStateTransition;
                                cellElt.AfterStateTransition -= Cell_AfterStateTransition;

                                cellElt.EditValueChanged -= Cell_EditValueChanged;
                                cellElt.ReadOnlyChanged -= Cell_ReadOnlyChanged;
                                cellElt.DefaultAndRangeValueChanged -= Cell_DefaultAndRangeValueChanged;
                            }
                        }
                    }
                }
                // Handlers must come off before ReleaseDataSourceTables, because that call nulls
                // m_flatTable, whose inner table carries the ColumnChanged subscription.
                RemoveTableEventHandlers();

                ReleaseDataSourceTables();

                // Removes only the models this control registered.
                foreach (string customCellId in m_customCellModels.Keys)
                {
                    this.TableModel.CellModels.Remove(customCellId);
                }
                m_bDisposed = true;
            }
            if (m_gridDescriptor != null)
            {
                m_gridDescriptor.Release();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Scrolls exactly one row per wheel event, whatever the size of Delta. A positive Delta
        /// (wheel turned away from the user) moves the top row up by one; anything else moves it
        /// down by one.
        /// </summary>
        protected override void OnTableControlMouseWheel(GridTableControlMouseEventArgs e)
        {
            int incValue = 1;
            if (e.Inner.Delta > 0)
            {
                incValue = -incValue;
            }
            e.TableControl.SetTopRow(e.TableControl.TopRowIndex + incValue);
        }
        #endregion

        #region "INITIALIZATION METHODS"
        /// <summary>
        /// Builds the context menu with its copy item and loads the group-bar icon list from
        /// resources, registering image keys in the same order as eGridButtonImage. Also hooks
        /// ForeColorChanged and FontChanged, so those property changes reach the settings.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExtPSGridGrouping));
            m_imageListGroupBarIcon = new System.Windows.Forms.ImageList(this.components);
            this.m_contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.m_copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_contextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // m_imageListGroupBarIcon
            // 
            this.m_imageListGroupBarIcon.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_imageListGroupBarIcon.ImageStream")));
            this.m_imageListGroupBarIcon.TransparentColor = System.Drawing.Color.Transparent;
            this.m_imageListGroupBarIcon.Images.SetKeyName(0, "RightLevel.ico");
            this.m_imageListGroupBarIcon.Images.SetKeyName(1, "DownLevel.ico");
            this.m_imageListGroupBarIcon.Images.SetKeyName(2, "Right.ico");
            this.m_imageListGroupBarIcon.Images.SetKeyName(3, "Down.ico");
            this.m_imageListGroupBarIcon.Images.SetKeyName(4, "Filter.ico");
            this.m_imageListGroupBarIcon.Images.SetKeyName(5, "");

            // 
            // m_contextMenuStrip
            // 
            this.m_contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_copyToolStripMenuItem});
            this.m_contextMenuStrip.Name = "m_contextMenuStrip";
            resources.ApplyResources(this.m_contextMenuStrip, "m_contextMenuStrip");
            // 
            // m_copyToolStripMenuItem
            // 
            resources.ApplyResources(this.m_copyToolStripMenuItem, "m_copyToolStripMenuItem");
            this.m_copyToolStripMenuItem.Name = "m_copyToolStripMenuItem";
            this.m_copyToolStripMenuItem.Click += new System.EventHandler(this.m_copyToolStripMenuItem_Click);
            this.ContextMenuStrip = this.m_contextMenuStrip;
            this.PSText.AttributeName = "";
            this.PSText.AttributeType = "";
            this.PSText.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue._NULL_;
            this.ForeColorChanged += new System.EventHandler(this.ExtPSGridGrouping_ForeColorChanged);
            this.FontChanged += new System.EventHandler(this.ExtPSGridGrouping_FontChanged);
            this.m_contextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #region "Event Methods"

        /// <summary>
        /// Abort callback that Image.GetThumbnailImage requires; returning false means the
        /// thumbnail is never aborted.
        /// </summary>
        private bool ExtPSGridGrouping_GetThumbnailImageAbort()
        {
            return false;
        }

        /// <summary>
        /// Style query for every cell. A hit on a node row gets node-bar styling; otherwise a
        /// flat-table cell gets cell styling. Anything else, such as headers, keeps the default
        /// style.
        /// </summary>
        private void ExtPSGridGrouping_QueryCellStyleInfo(object sender, GridTableCellStyleInfoEventArgs e)
        {
            NodeElement node = m_nodeTable.GetNode(e.TableCellIdentity, m_rootTable);

            if (node != null)
            {
                SetNodeStyle(node, e);
            }
            else
            {
                DataRow dataRow;
                CellElement cell = m_flatTable.GetCell(e.TableCellIdentity, out dataRow);
                if (cell != null)
                {
                    SetCellStyle(cell, dataRow, e);
                }
            }
        }

        /// <summary>
        /// Maps a grid cell identity to its row, column and parameter ids; returns null when the
        /// identity is not a parameter cell.
        /// </summary>
        public CellDescriptor GetCell(GridTableCellStyleInfoIdentity tableCellIdentity)
        {
            CellDescriptor celldescriptor = null;
            DataRow dataRow;
            CellElement cell = m_flatTable.GetCell(tableCellIdentity, out dataRow);
            if (cell != null)
            {
                celldescriptor = new CellDescriptor(cell.Info.RowId, cell.Info.ColumnId, cell.Info.ParamId );
            }
            return celldescriptor;
        }

        /// <summary>
        /// In tree mode with ShowParameterTableBorders set, draws the style's GridBorder on the
        /// left of column index 1 and on the right of the last visible column. Each parameter block
        /// then appears framed under its node bar.
        /// </summary>
        private void ExtPSGridGrouping_TableControlPrepareViewStyleInfo(object sender, GridTableControlPrepareViewStyleInfoEventArgs e)
        {
            if (e.TableControl.TableDescriptor.Name == _LEAF_TABLE_NAME
                && gridSettingInfo != null && gridSettingInfo.GridMode == eGridMode.Tree
                && gridSettingInfo.ShowParameterTableBorders)
            {
                if (e.Inner.ColIndex == 1)
                {
                    e.Inner.Style.Borders.Left = gridTableStyleInfo.GridBorder;
                }
                else if (e.Inner.ColIndex == e.TableControl.TableDescriptor.VisibleColumns.Count)
                {
                    e.Inner.Style.Borders.Right = gridTableStyleInfo.GridBorder;
                }
            }
        }

        /// <summary>
        /// Clicking the node button toggles expansion of that record; only records of the node
        /// table react.
        /// </summary>
        private void ExtPSGridGrouping_TableControlCellButtonClicked(object sender, GridTableControlCellButtonClickedEventArgs e)
        {
            if (e.Inner.Button is NodeButtonStaticCellButton)
            {
                Element element = e.TableControl.Table.DisplayElements[e.Inner.RowIndex];
                if (e.TableControl.TableDescriptor.Name == _NODE_TABLE_NAME && Element.IsRecord(element))
                {
                    Record record = Element.GetRecord(element);
                    record.IsExpanded = !record.IsExpanded;
                }
            }
        }

        /// <summary>
        /// Display text comes from the CellElement rather than the raw DataRow value. While the
        /// cell is being edited, the editor's text is left alone.
        /// </summary>
        private void ExtPSGridGrouping_TableControlDrawCellDisplayText(object sender, GridTableControlDrawCellDisplayTextEventArgs e)
        {
            DataRow dataRow;
            GridTableCellStyleInfo style = e.Inner.Style as GridTableCellStyleInfo;
            CellElement cell = m_flatTable.GetCell(style.TableCellIdentity, out dataRow);
            if (cell != null && !cell.IsEdited)
            {
                e.Inner.DisplayText = cell.ToString();
            }
        }

        /// <summary>
        /// Check boxes need a bool CellValue. The cell's string is parsed with bool.TryParse, which
        /// ignores case, so True or false in any casing works; any other text leaves the style
        /// value unchanged.
        /// </summary>
        private void ExtPSGridGrouping_TableControlDrawCell(object sender, GridTableControlDrawCellEventArgs e)
        {
            DataRow dataRow;
            GridTableCellStyleInfo style = e.Inner.Style as GridTableCellStyleInfo;
            CellElement cell = m_flatTable.GetCell(style.TableCellIdentity, out dataRow);
            if (cell != null && !cell.IsEdited && e.Inner.Style.CellType == GridCellTypeName.CheckBox)
            {
                bool newCellValue = false;
                if (bool.TryParse(cell.ToString(), out newCellValue))
                {
                    e.Inner.Style.CellValue = newCellValue;
                }
            }
        }

        /// <summary>
        /// Marks the cell as edited before the editor opens, and cancels editing when the cell
        /// refuses that state. m_flatTable_ColumnChanged checks the same edited flag before it
        /// writes values back.
        /// </summary>
        private void ExtPSGridGrouping_TableControlCurrentCellStartEditing(object sender, GridTableControlCancelEventArgs e)
        {
            this.currentCellInEditing = m_flatTable.GetCell(e.TableControl, e.TableControl.CurrentCell.RowIndex, e.TableControl.CurrentCell.ColIndex);
            // Takes the next column of the same row; it is null when that column holds no
            // parameter cell.
            this.modifiedCellInEditing = m_flatTable.GetCell(e.TableControl, e.TableControl.CurrentCell.RowIndex, e.TableControl.CurrentCell.ColIndex + 1);

            if(currentCellInEditing != null && !this.currentCellInEditing.SetEditedState(true))
            {
                e.Inner.Cancel = true;
            }

        }

        /// <summary>
        /// Clears the edited state set when editing started. Without this the cell would keep its
        /// buttons and keep skipping the formatted display text.
        /// </summary>
        private void ExtPSGridGrouping_TableControlCurrentCellEditingComplete(object sender, GridTableControlEventArgs e)
        {
            if (currentCellInEditing != null)
            {
                this.currentCellInEditing.SetEditedState(false);
            }
        }

        /// <summary>
        /// Check box clicks go through the same selection logic as ordinary cell clicks.
        /// </summary>
        private void ExtPSGridGrouping_TableControlCheckBoxClick(object sender, GridTableControlCellClickEventArgs e)
        {
            ExtPSGridGrouping_TableControlCellClick(sender, e);
        }

        /// <summary>
        /// Samples the modifier keys here and passes them to SelectCell, which uses them to replace
        /// or extend the selection. Either mouse button ends a pending edit by focusing the
        /// control. Only the left button changes the selection, so a right click opens the context
        /// menu over the existing selection.
        /// </summary>
        private void ExtPSGridGrouping_TableControlCellClick(object sender, GridTableControlCellClickEventArgs e)
        {

            Keys modKeys = ModifierKeys;

            if ((e.Inner.MouseEventArgs.Button == System.Windows.Forms.MouseButtons.Left) || (e.Inner.MouseEventArgs.Button == System.Windows.Forms.MouseButtons.Right))
            {
                CellElement cellClicked = m_flatTable.GetCell(e.TableControl, e.Inner.RowIndex, e.Inner.ColIndex);
                if (cellClicked != null)
                {
                    if (currentCellInEditing != null && ((currentCellInEditing.State & eCellStates._Edited) == eCellStates._Edited))
                    {
                        this.Focus();
                    }

                    if (e.Inner.MouseEventArgs.Button == System.Windows.Forms.MouseButtons.Left)
                        lock (this)
                        {
                            // lock(this) orders selection changes against Search, SetSelectedCells
                            // and the table rebuilds, which lock the same object.
                            m_flatTable.SelectCell(new SelectedCellIdentity(e.TableControl, e.Inner.RowIndex, e.Inner.ColIndex, cellClicked), modKeys, gridSettingInfo.MultiSelection);
                        }
                }
            }
        }

        /// <summary>
        /// Only a real change of font is stored in the settings; the header bar height is then
        /// recomputed.
        /// </summary>
        private void ExtPSGridGrouping_FontChanged(object sender, EventArgs e)
        {
            if (gridSettingInfo != null && !this.Font.Equals(gridSettingInfo.DefaultFont))
            {
                gridSettingInfo.DefaultFont = this.Font;

                if (m_gridDescriptor != null)
                {
                    m_gridDescriptor.UpdateGridHeaderBarHeight();
                }
            }
        }

        /// <summary>
        /// Stores the new text colour in the settings and re-applies the current table style
        /// through the descriptor.
        /// </summary>
        private void ExtPSGridGrouping_ForeColorChanged(object sender, EventArgs e)
        {
            if (gridSettingInfo != null)
            {
                gridSettingInfo.DefaultTextColor = this.ForeColor;

                if (m_gridDescriptor != null)
                {
                    m_gridDescriptor.SetTableStyles(gridTableStyleInfo);
                }
            }
        }


        #region "Dictionary Events"

        /// <summary>
        /// Runs whenever a flat-table value changes. Only a cell in edited state whose proposed
        /// value differs is written back through WriteEditModeValueOfEditionAttribute. Values that
        /// Cell_EditValueChanged pushes into non-edited cells therefore do not echo back. If the
        /// write fails, EditModeValue keeps its old value and handling stops.
        /// </summary>
        private void m_flatTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            CellElement cell;
            RowCellDictionary dataDict = e.Row["ExtPSGridGrouping_RowDictionary"] as RowCellDictionary;
            if (dataDict != null && dataDict.Dictionary.ContainsKey(e.Column.ColumnName))
            {
                cell = dataDict.Dictionary[e.Column.ColumnName];
                if (cell.IsEdited && cell.Info.EditModeValue != e.ProposedValue.ToString())
                {
                    string oldValue = cell.Info.EditModeValue;
                    if (!cell.WriteEditModeValueOfEditionAttribute(e.ProposedValue.ToString()))
                    {
                        cell.Info.EditModeValue = oldValue;
                        return;
                    }
                    cell.Info.EditModeValue = e.ProposedValue.ToString();
                }
            }
        }
        
        #endregion

        #region "Clipboard Context Menu Methods"

        /// <summary>
        /// The menu item and Ctrl+C both go through TableModel.CutPaste.Copy, whose ClipboardCopy
        /// event TableModel_ClipboardCopy handles.
        /// </summary>
        private void m_copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.TableModel.CutPaste.Copy();
        }

        /// <summary>
        /// Ctrl+C copies. Ctrl+X and Ctrl+V are marked handled, so the grid does nothing for them.
        /// Ctrl+A selects every visible cell of every leaf record.
        /// </summary>
        private void ExtPSGridGrouping_TableControlKeyDown(object sender, GridTableControlKeyEventArgs e)
        {
            if (e.Inner.Control)
            {
                if (e.Inner.KeyCode == System.Windows.Forms.Keys.C)
                {
                    // Copy Selected cells
                    this.TableModel.CutPaste.Copy();
                    // Marked handled so the grid's own Ctrl+C processing does not run as well.
                    e.Inner.Handled = true;
                }
                else if (e.Inner.KeyCode == System.Windows.Forms.Keys.X
                    || e.Inner.KeyCode == System.Windows.Forms.Keys.V)
                {
                    // Disabled because not supported yet
                    e.Inner.Handled = true;
                }
                else if (e.Inner.KeyCode == System.Windows.Forms.Keys.A)
                {
                    // The start index is 0 (null id), so every leaf record is visited. Each
                    // unselected cell is added with Control and with multi-selection forced on,
                    // whatever the MultiSelection setting says.
                    int recordIndex;
                    List<GridRecord> recordList = null;
                    recordIndex = this.GetLeafRecordList(this.Table.Records, ref recordList);
                    GridVisibleColumnDescriptorCollection visibleColumns = m_gridDescriptor.GetColumnsOrder();
                    int firstColumn = 0;
                    int lastColumn = visibleColumns.Count;
                    for (; recordIndex < recordList.Count; recordIndex++)
                    {
                        // Get the ids of records and columns
                        GridRecord record = recordList[recordIndex];
                        string recordId = string.Empty;
                        if (record.PrimaryKeys.Length > 0)
                        {
                            recordId = record.PrimaryKeys[0].ToString();
                        }

                        DataRow dataRow = m_flatTable.FindRow(recordId);

                        if (dataRow != null)
                        {
                            RowCellDictionary rowDict = dataRow["ExtPSGridGrouping_RowDictionary"] as RowCellDictionary;
                            for (int i = firstColumn; i < lastColumn; i++)
                            {
                                if (rowDict.Dictionary.ContainsKey(visibleColumns[i].Name))
                                {
                                    CellElement cell = rowDict.Dictionary[visibleColumns[i].Name];
                                    if (!cell.IsSelected)
                                    {
                                        m_flatTable.SelectCell(new SelectedCellIdentity(cell), Keys.Control, true);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a tab-separated text block limited to the smallest column range that covers every
        /// selected cell. The first pass finds that range over all leaf records. The second writes
        /// one line for each record that has a selected cell; unselected cells inside the range
        /// become empty fields, and bitmap-style cells contribute their bitmap path.
        /// </summary>
        private void TableModel_ClipboardCopy(object sender, GridCutPasteEventArgs e)
        {
            int recordIndex;
            List<GridRecord> recordList = null;

            recordIndex = this.GetLeafRecordList(this.Table.Records, ref recordList);
            GridVisibleColumnDescriptorCollection visibleColumns = m_gridDescriptor.GetColumnsOrder();
            // With no selection, nothing reaches the clipboard and the event stays unhandled.
            if (m_flatTable.SelectedCellRange.Count > 0)
            {
                // The bounds start inverted, so the first selected column sets both.
                int firstColumn = visibleColumns.Count;
                int lastColumn = 0;
                string copiedValue = string.Empty;


                for (; recordIndex < recordList.Count; recordIndex++)
                {
                    // Get the ids of records and columns
                    GridRecord record = recordList[recordIndex];
                    string recordId = string.Empty;
                    if (record.PrimaryKeys.Length > 0)
                    {
                        recordId = record.PrimaryKeys[0].ToString();
                    }

                    DataRow dataRow = m_flatTable.FindRow(recordId);

                    if (dataRow != null)
                    {
                        RowCellDictionary rowDict = dataRow["ExtPSGridGrouping_RowDictionary"] as RowCellDictionary;
                        for (int i = 0; i < visibleColumns.Count; i++)
                        {
                            if (rowDict.Dictionary.ContainsKey(visibleColumns[i].Name) && rowDict.Dictionary[visibleColumns[i].Name].IsSelected)
                            {
                                if (firstColumn > i)
                                {
                                    firstColumn = i;
                                }
                                if (lastColumn < i)
                                {
                                    lastColumn = i;
                                }
                            }
                        }
                    }
                }

                for (recordIndex = 0; recordIndex < recordList.Count; recordIndex++)
                {
                    // Get the ids of records and columns
                    GridRecord record = recordList[recordIndex];
                    string recordId = string.Empty;
                    if (record.PrimaryKeys.Length > 0)
                    {
                        recordId = record.PrimaryKeys[0].ToString();
                    }

                    DataRow dataRow = m_flatTable.FindRow(recordId);

                    if (dataRow != null)
                    {
                        bool atLeastOneSelected = false;
                        RowCellDictionary rowDict = dataRow["ExtPSGridGrouping_RowDictionary"] as RowCellDictionary;

                        // Example: for range columns 1 to 3, a row with columns 1 and 3 selected
                        // writes A, two tabs, C and a newline. A row with nothing selected writes
                        // two tabs and then takes them back at the last column.
                        for (int i = firstColumn; i <= lastColumn; i++)
                        {
                            if (rowDict.Dictionary.ContainsKey(visibleColumns[i].Name))
                            {
                                CellElement cell = rowDict.Dictionary[visibleColumns[i].Name];
                                if (cell.IsSelected)
                                {
                                    atLeastOneSelected = true;
                                    if (cell.DefaultStyleType == eStyleType._CellValue)
                                    {
                                        copiedValue += cell.Info.DisplayedValue;
                                    }
                                    else if (cell.DefaultStyleType == eStyleType._Bitmap)
                                    {
                                        if (cell.Style != null)
                                        {
                                            copiedValue += cell.Style.BitmapPath;
                                        }
                                    }
                                }

                                if (i != lastColumn)
                                {
                                    copiedValue += "\t";
                                }
                                else if (atLeastOneSelected)
                                {
                                    copiedValue += Environment.NewLine;
                                }
                                else
                                {
                                    // Takes back the (lastColumn - firstColumn) tabs this row
                                    // added, for example 2 tabs for columns 1 to 3. That count
                                    // matches only when every column in the range exists in the
                                    // row dictionary.
                                    copiedValue = copiedValue.Substring(0, copiedValue.Length - ((lastColumn - firstColumn) * "\t".Length));
                                }
                            }
                        }
                    }
                }

                // Passing true keeps the text on the clipboard after the application exits.
                // Marking the event handled stops the grid's default copy.
                Clipboard.SetDataObject(new DataObject(copiedValue), true);
                e.Handled = true;
            }
        }

        #endregion

        #region "Cell Event Methods"

        /// <summary>
        /// The reset decision is read from the event data before marshalling. Invoke is
        /// synchronous, so the cell waits until the UI thread has cancelled editing and notified
        /// listeners.
        /// </summary>
        private void Cell_BeforeStateTransition(object sender, StateTransitionEventArgs e)
        {
            // If a cell under edition becomes active, its edit mode is cancelled

            bool resetEditMode = false;
            if (e.CellState == eCellStates._Active && e.StateValue && (e.CellCurrentState & eCellStates._Edited) == eCellStates._Edited)
            {
                resetEditMode = true;
            }

            if (this.InvokeRequired)
            {
                this.Invoke(new InvokeCellBeforeStateTransition(this.Cell_BeforeStateTransition), sender, e);
                return;
            }

            // A cell that becomes active while being edited loses the edit: the editor is
            // cancelled and the current element cleared.
            if (resetEditMode && sender is CellElement)
            {
                CancelEdit();
                this.Table.CurrentElement = null;
            }

            // Listeners registered through RegisterFunctionOnBeforeStateTransition run after the
            // edit reset.
            if (this.OnBeforeStateTransition != null)
            {
                this.OnBeforeStateTransition(sender, e);
            }
        }

        /// <summary>
        /// Marshals synchronously, then forwards to the listeners registered through
        /// RegisterFunctionOnAfterStateTransition.
        /// </summary>
        private void Cell_AfterStateTransition(object sender, StateTransitionEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new InvokeCellAfterStateTransition(this.Cell_AfterStateTransition), sender, e);
                return;
            }

            if (this.OnAfterStateTransition != null)
            {
                this.OnAfterStateTransition(sender, e);
            }
        }

        /// <summary>
        /// Copies a cell's new value into its flat-table column and repaints. BeginInvoke does not
        /// wait, so from a worker thread the value appears later. Nothing happens before the
        /// control is created or when the row is not in the flat table, that is, not in the
        /// displayed data set.
        /// </summary>
        private void Cell_EditValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new InvokeCellValueChanged(this.Cell_EditValueChanged), sender, e);
                return;
            }

            if (this.Created)
            {
                try
                {
                    DataRow dataRow = m_flatTable.FindRow(e.RowId);
                    if (dataRow != null)
                    {
                        // Writing the DataRow raises ColumnChanged, which
                        // m_flatTable_ColumnChanged ignores unless the cell is in edited state.
                        dataRow[e.ColId] = e.Value;

                        this.Refresh();
                    }
                }
                catch (System.NullReferenceException) { }
            }
        }

        private void Cell_ReadOnlyChanged(object sender, CellValueChangedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new InvokeCellValueChanged(this.Cell_ReadOnlyChanged), sender, e);
                return;
            }
        }

        #endregion

        #endregion

        #region "IMPLEMENTATION METHODS"

        /// <summary>
        /// Loads the settings and hierarchy levels only when both are still null, applying the
        /// default blue theme so the style picks up the new font and text colour. Node information
        /// is loaded only while it is null, so repeated calls keep the first data.
        /// rebuildDataSource is passed on to the presenter.
        /// </summary>
        public void GetInitialGridPanelData(string clientOwnerId, string selectedDataSourceId, bool rebuildDataSource)
        {            
            if (gridSettingInfo == null && m_hierarchyLevelList == null )
            {
                gridSettingInfo = this.gridPanelHmiPresenter.GetGridSettings(clientOwnerId);
                SetDefaultBlueTheme();
                m_hierarchyLevelList = this.gridPanelHmiPresenter.GetHierarchyLevelList(clientOwnerId);
            }

            if (nodeInformation == null)
            {
                nodeInformation = this.gridPanelHmiPresenter.GetNodeInformation(clientOwnerId, selectedDataSourceId, rebuildDataSource);
            }
        }

        /// <summary>
        /// Loads settings and hierarchy the first time, as above, but always replaces the node
        /// information with the presenter's updated set for the data source.
        /// </summary>
        public void GetUpdatedGridPanelData(string clientOwnerId, string selectedDataSourceId)
        {            
            if (gridSettingInfo == null && m_hierarchyLevelList == null)
            {
                gridSettingInfo = this.gridPanelHmiPresenter.GetGridSettings(clientOwnerId);
                SetDefaultBlueTheme();
                m_hierarchyLevelList = this.gridPanelHmiPresenter.GetHierarchyLevelList(clientOwnerId);
            }

            nodeInformation = this.gridPanelHmiPresenter.GetUpdatedNodeInformation(selectedDataSourceId);
        }

        /// <summary>
        /// Builds the tables on first use, then repopulates only when the selected data set differs
        /// from the displayed one. selectedDataSourceId must match a NodeId in NodeInformation;
        /// otherwise the lookup returns null and the Equals call below throws.
        /// </summary>
        public void BuildGridByDataSourceId(string selectedDataSourceId)
        {
            // Cancel edition to be safe
            this.CancelEdit();

            // If the source nodes and rows have changed, build and refresh
            if (!IsDataSourceBuilt)
            {
                // Does nothing once IsDataSourceBuilt is set. nodeInformation must already be
                // loaded.
                BuildDataSourceTables(nodeInformation);
            }

            // If data being displayed is not the selected one, refresh
            NodeInfo selectedNodeInfo = GetNodeInfoBySelectedDataSourceId(selectedDataSourceId);
            
            // NodeInfo equality decides. An equal data set leaves the grid as it is, apart from
            // the cancelled edit.
            if (selectedNodeInfo.Equals(SelectedDisplayedDataSet))
                return;

            SelectedDisplayedDataSet = selectedNodeInfo;

            PopulateGridView();

        }

        public void BuildGridOnModification(string selectedDataSourceId)
        {
            SelectedDisplayedDataSet = GetNodeInfoBySelectedDataSourceId(selectedDataSourceId);            

            PopulateGridView();
        }

        /// <summary>
        /// Replaces the rows of changed groups. For each group already known, its old leaf and node
        /// rows are removed, using orginalNodeInfo's rows when available, and its entry is
        /// replaced. Node and leaf rows are then created for every group in newNodeInfo and given
        /// read-only state. The view is rebuilt only when the displayed data set was among the
        /// changed groups.
        /// </summary>
        public void BuildGridOnGrpModified(Dictionary<NodeInfo, RowsInfo> newNodeInfo,
            Dictionary<NodeInfo, RowsInfo> orginalNodeInfo)
        {
            this.CancelEdit();
            if (newNodeInfo != null)
            {
                bool updateGrid = false;
                // When any parameter in the node has been modified
                foreach (NodeInfo nodeInfo in newNodeInfo.Keys)
                {
                    // Groups not yet known skip this block; only the create calls below handle
                    // them.
                    if (nodeInformation.ContainsKey(nodeInfo))
                    {
                        // Delete modified node
                        lock (this)
                        {
                            Dictionary<NodeInfo, RowsInfo> tmpRow = new Dictionary<NodeInfo, RowsInfo>();
                            // RemoveFromLeafTable also deletes this key from nodeInformation,
                            // which is why the entry is written back by index right after.
                            tmpRow.Add(nodeInfo, orginalNodeInfo.ContainsKey(nodeInfo) ? orginalNodeInfo[nodeInfo] : nodeInformation[nodeInfo]);
                            RemoveFromLeafTable(tmpRow);
                            RemoveNodeTable(tmpRow);

                            // Modify grid
                            nodeInformation[nodeInfo] = newNodeInfo[nodeInfo];
                        }


                        // Check if updating the displayed data
                        if (SelectedDisplayedDataSet.Equals(nodeInfo))
                        {
                            updateGrid = true;
                        }
                    }
                }

                // Runs for every entry of newNodeInfo, including groups missing from
                // nodeInformation; those get table rows here but no nodeInformation entry.
                CreateNodeTable(newNodeInfo);
                CreateLeafTable(newNodeInfo);

                SetAllowModificationValueInIndividualCellsForNewGrp(this._allowModification, newNodeInfo);

                if (updateGrid)
                {
                    PopulateGridView();
                }
            }
        }

        /// <summary>
        /// Under the lock, removes the groups' leaf rows, node rows and nodeInformation entries,
        /// without repopulating the displayed view.
        /// </summary>
        public void BuildGridOnGrpRemoved(Dictionary<NodeInfo, RowsInfo> oldNodeInfo)
        {
            if (oldNodeInfo != null)
            {
                // When any node has been removed
                lock (this)
                {
                    this.CancelEdit();
                    RemoveFromLeafTable(oldNodeInfo);
                    RemoveNodeTable(oldNodeInfo);

                    foreach (KeyValuePair<NodeInfo, RowsInfo> item in oldNodeInfo)
                    {
                        if (nodeInformation.ContainsKey(item.Key))
                        {
                            nodeInformation.Remove(item.Key);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reloads the hierarchy levels, fetches the updated node information from the presenter
        /// and applies it as a group modification, with the current map as the original rows.
        /// </summary>
        public void BuildGridOnUpdate(Dictionary<NodeInfo, RowsInfo> newNodeRowsInfo, string clientOwnerId, string currentDatasource)
        {
            this.CancelEdit();
            m_hierarchyLevelList = gridPanelHmiPresenter.GetHierarchyLevelList (clientOwnerId);
            newNodeRowsInfo = gridPanelHmiPresenter.GetUpdatedNodeInformation();
            BuildGridOnGrpModified(newNodeRowsInfo, this.nodeInformation);
        }

        /// <summary>
        /// Linear scan for the first NodeInfo whose NodeId matches; returns null when none does.
        /// </summary>
        private NodeInfo GetNodeInfoBySelectedDataSourceId(string selectedDataSourceId )
        {
            NodeInfo selectedNodeInfo = null;
            foreach (NodeInfo nodeInfo in this.NodeInformation.Keys)
            {
                if (nodeInfo.NodeId == selectedDataSourceId)
                {
                    selectedNodeInfo = new NodeInfo();
                    selectedNodeInfo = nodeInfo;
                    break;
                }
            }
            return selectedNodeInfo;
        }

        public void SetHmiPresenter(GridPanelHMIPresenter gridPanelHmiPresenter)
        {
            this.gridPanelHmiPresenter = gridPanelHmiPresenter;
        }

        #region "Cells registration method"
        /// <summary>
        /// Creates the model through a constructor that takes the table model's GridModel, and
        /// registers it under customCellId. Any exception is swallowed, so a type without such a
        /// constructor simply stays unregistered.
        /// </summary>
        public void RegisterCustomCellModel(string customCellId, Type customCellType)
        {
            GridCellModelBase customCellModel = null;
            try
            {
                customCellModel = Activator.CreateInstance(customCellType, new object[] { this.TableModel.Rows.Model }) as GridCellModelBase;
                if (customCellModel != null)
                {
                    this.TableModel.CellModels.Add(customCellId, customCellModel);
                    this.m_customCellModels.Add(customCellId, customCellType);
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region "Color Banner Management"

        /// <summary>
        /// Invoke waits for the UI thread. This only rebuilds gridTableStyleInfo and the settings'
        /// group-bar colours; unlike SetBarsColors it does not call ApplyTableStyle. Node bars take
        /// the new colours on their next style query.
        /// </summary>
        public void SetBarsDefaultBlueTheme()
        {
            /// This method is called as interface and may be called from a non main thread
            /// Call the real style application on the one and only GUI thread
            if (this.InvokeRequired)
            {
                Invoke(new InvokeSetBarsDefaultTheme(this.SetBarsDefaultBlueTheme));
            }
            else
            {
                if (gridSettingInfo != null)
                {
                    SetDefaultBlueTheme();
                }
            }
        }

        /// <summary>
        /// Same as the blue variant but with the orange group-bar colours; the header and scroll
        /// bars keep the Office2007 blue schemes.
        /// </summary>
        public void SetBarsDefaultOrangeTheme()
        {
            /// This method is called as interface and may be called from a non main thread
            /// Call the real style application on the one and only GUI thread
            if (this.InvokeRequired)
            {
                Invoke(new InvokeSetBarsDefaultTheme(this.SetBarsDefaultOrangeTheme));
            }
            else
            {
                if (gridSettingInfo != null)
                {
                    SetDefaultOrangeTheme();
                }
            }
        }

        /// <summary>
        /// Applies the caller's colours together with the settings' current grid back and line
        /// colours, then ApplyTableStyle, synchronously on the UI thread. Ignored until settings
        /// are loaded.
        /// </summary>
        public void SetBarsColors(GridVisualStyles headerBarStyle,
            Office2007ColorScheme scrollBarStyle, Color groupBarMainColor,
            Color groupBarDarkColor)
        {
            /// This method is called as interface and may be called from a non main thread
            /// Call the real style application on the one and only GUI thread
            if (this.InvokeRequired)
            {
                Invoke(new InvokeSetBarsColors(this.SetBarsColors),headerBarStyle, scrollBarStyle, groupBarMainColor, groupBarDarkColor);
            }
            else
            {
                if (gridSettingInfo != null)
                {
                    SetGeneralStyles(headerBarStyle, scrollBarStyle, groupBarMainColor, groupBarDarkColor, gridSettingInfo.GridBackColor, gridSettingInfo.GridLineColor);
                    ApplyTableStyle();
                }
            }
        }
        #endregion

        public void ExpandAllGroups()
        {
            this.Table.ExpandAllRecords();
        }

        /// <summary>
        /// Cancels any edit and clears the current element before collapsing, then re-expands each
        /// top-level record row so the first level stays visible. In tree mode that is the single
        /// root node row.
        /// </summary>
        public void CollapseAllGroups()
        {
            this.CancelEdit();
            this.Table.CurrentElement = null;
            this.Table.CollapseAllRecords();

            if (this.Table.Elements.Count > 0)
            {
                foreach (Element element in this.Table.Elements)
                {
                    if (element is GridRecordRow)
                    {
                        Element.GetRecord(element).IsExpanded = true;
                    }
                }
            }
        }

        /// <summary>
        /// Null handlers are ignored. A handler added twice is called twice, as with any C# event.
        /// </summary>
        public void RegisterFunctionOnBeforeStateTransition(EventHandler<StateTransitionEventArgs> handlerToRegister)
        {
            if (handlerToRegister != null)
            {
                this.OnBeforeStateTransition += handlerToRegister;
            }
        }

        public void UnregisterFunctionOnBeforeStateTransition(EventHandler<StateTransitionEventArgs> handlerToUnregister)
        {
            if (handlerToUnregister != null)
            {
                this.OnBeforeStateTransition -= handlerToUnregister;
            }
        }

        public void RegisterFunctionOnAfterStateTransition(EventHandler<StateTransitionEventArgs> handlerToRegister)
        {
            if (handlerToRegister != null)
            {
                this.OnAfterStateTransition += handlerToRegister;
            }
        }

        public void UnregisterFunctionOnAfterStateTransition(EventHandler<StateTransitionEventArgs> handlerToUnregister)
        {
            if (handlerToUnregister != null)
            {
                this.OnAfterStateTransition -= handlerToUnregister;
            }
        }

        /// <summary>
        /// Finds the next cell whose displayed text contains dataValue, ignoring case, and selects
        /// it. With a visible columnName only that column is searched; otherwise every visible
        /// column is searched in display order. A repeat call with the same text and column
        /// continues after the last hit, Forward or Backward through the leaf records in display
        /// order. Returns false when nothing more matches.
        /// </summary>
        public bool Search(string dataValue, string columnName, eSearchWay way)
        {
            bool bFound = false;
            lock (this)
            {

                if (this.GridBuilt)
                {
                    // Search for the selected data set
                    int startIndex;
                    // incValue is +1 forward and -1 backward; it steps both the record index and
                    // the end bound.
                    int incValue = 1;
                    List<GridRecord> recordList = null;
                    startIndex = 0;
                    GridVisibleColumnDescriptorCollection visibleColumns;
                    bool searchForColumnSeparately = true;

                    // Get the displayed columns
                    visibleColumns = m_gridDescriptor.GetColumnsOrder();

                    // Get the value of searchForColumnSeparately
                    if (string.IsNullOrEmpty(columnName) || !visibleColumns.Contains(columnName))
                    {
                        // An empty or non-visible column name means every visible column is
                        // searched.
                        searchForColumnSeparately = false;
                    }

                    // Get the good increment value according to the search way
                    if (way == eSearchWay.Backward)
                    {
                        incValue = -incValue;
                    }

                    // Restart case, taken for new text or column or when the remembered row has
                    // left the flat table. Example with 10 leaf records: Forward starts at index 0
                    // and runs to 9; Backward starts at 10 - 1 = 9 and runs down to 0.
                    if (!m_flatTable.ContainsRow(m_currentSearchItemId) || !this.m_currentSearch.SameParameters(dataValue, columnName))
                    {
                        this.m_currentSearch = new SearchParameters(dataValue, columnName);
                        this.m_currentSearchColumnName = string.Empty;
                        startIndex = GetLeafRecordList(this.Table.Records, ref recordList);
                        if (way == eSearchWay.Backward)
                        {
                            startIndex = recordList.Count + incValue;
                        }
                    }
                    else
                    {
                        m_flatTable.InnerTable.Select("ExtPSGridGrouping_ItemId = '" + EscapeFilterValue(m_currentSearchItemId) + "'");
                        // Continue case: starts at the record after the last hit, or before it
                        // when searching Backward.
                        startIndex = GetLeafRecordList(this.Table.Records, m_currentSearchItemId, ref recordList) + incValue;
                        // When all columns are searched and the last hit was not in the last
                        // visible column, the start moves back to the same record, so the column
                        // loop resumes after that column. After the last column, the column is
                        // cleared and the next record starts from its first column.
                        if (!searchForColumnSeparately && !string.IsNullOrEmpty(this.m_currentSearchColumnName))
                        {
                            if (visibleColumns.IndexOf(this.m_currentSearchColumnName) < visibleColumns.Count - 1)
                            {
                                startIndex -= incValue;
                            }
                            else
                            {
                                // We keep looking from the next lines
                                // Reset the current Column value
                                this.m_currentSearchColumnName = string.Empty;
                            }
                        }
                    }

                    // The loop stops one step past endIndex: at recordList.Count going forward and
                    // at -1 going backward.
                    int endIndex;
                    if (way == eSearchWay.Forward)
                    {
                        endIndex = recordList.Count - incValue;
                    }
                    else
                    {
                        endIndex = 0;
                    }
                    for (int i = startIndex; !bFound && i != endIndex + incValue; i += incValue)
                    {
                        GridRecord record = recordList[i];
                        string recordId = string.Empty;
                        if (record.PrimaryKeys.Length > 0)
                        {
                            recordId = record.PrimaryKeys[0].ToString();
                        }

                        DataRow row = m_flatTable.FindRow(recordId);
                        if (row != null)
                        {
                            RowCellDictionary rowDict = row["ExtPSGridGrouping_RowDictionary"] as RowCellDictionary;
                            // Set before the test, so after the loop it names the record where the
                            // search stopped.
                            m_currentSearchItemId = row["ExtPSGridGrouping_ItemId"] as string;

                            if (!searchForColumnSeparately)
                            {
                                // Skips columns up to and including the remembered one; with no
                                // remembered column, every column is tested.
                                bool isFirstToLoop = false;
                                foreach (GridVisibleColumnDescriptor columnDesc in visibleColumns)
                                {
                                    if (isFirstToLoop == false)
                                    {
                                        // Column must be reset
                                        if (string.IsNullOrEmpty(m_currentSearchColumnName))
                                        {
                                            isFirstToLoop = true;
                                        }
                                        else if (columnDesc.Name == m_currentSearchColumnName)
                                        {
                                            isFirstToLoop = true;
                                            continue;
                                        }
                                        else
                                        {
                                            continue;
                                        }
                                    }

                                    m_currentSearchColumnName = columnDesc.Name;
                                    // The column is stored before the test because
                                    // SearchSelectCurrentCell reads m_currentSearchColumnName to
                                    // pick the cell.
                                    bFound = SearchSelectCurrentCell(record, rowDict, dataValue);

                                    if (bFound)
                                    {
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                m_currentSearchColumnName = columnName;
                                bFound = SearchSelectCurrentCell(record, rowDict, dataValue);
                            }

                            // A miss clears the column, so the next record starts from its first
                            // column.
                            if (!bFound)
                            {
                                m_currentSearchColumnName = string.Empty;
                            }
                            else if (this.ExpandAllParentRecords(this.Table.Records, recordId))
                            {
                                // Scrolls again only when a parent had to be expanded, since the
                                // ScrollInView inside SearchSelectCurrentCell ran while the record
                                // was still collapsed.
                                this.TableControl.ScrollInView(record);
                            }
                        }
                    }
                }
            }

            // A failed search forgets the row it stopped on.
            if (!bFound)
            {
                this.m_currentSearchItemId = string.Empty;
            }
            return bFound;
        }

        /// <summary>
        /// Updates the displayed flat-table cell with UpdateCellElementInfo and the leaf-table cell
        /// with UpdateCellElementInfoOnly. A row outside the displayed data set exists only in the
        /// leaf table.
        /// </summary>
        public void SetCellValue(CellValueChangedEventArgs cellValueArgs)
        {
            if (this.m_flatTable != null)
            {
                CellElement cellElement = m_flatTable.GetCell(cellValueArgs.RowId, cellValueArgs.ColId);

                if (cellElement != null && cellElement.Info != null)
                {
                    cellElement.UpdateCellElementInfo(cellValueArgs);
                }
            }
            if (this.m_leafTable != null)
            {
                CellElement cellElement = m_leafTable.GetCell(cellValueArgs.RowId, cellValueArgs.ColId);
                if (cellElement != null && cellElement.Info != null)
                {
                    cellElement.UpdateCellElementInfoOnly(cellValueArgs);
                }
            }
        }

        /// <summary>
        /// All configured columns in settings order, visible or hidden.
        /// </summary>
        public ColumnDescriptorCollection GetColumns()
        {
            ColumnDescriptorCollection columns = new ColumnDescriptorCollection();
            if (this.gridSettingInfo != null)
            {
                foreach (ColumnSettingsInfo columnSetting in this.gridSettingInfo.ColumnSettingsInfo)
                {
                    columns.Add(new ColumnDescriptor(columnSetting.Id, columnSetting.Label));
                }
            }
            return columns;
        }

        /// <summary>
        /// Visible columns in display order, with each column's Searchable flag; ids without
        /// settings are skipped.
        /// </summary>
        public ColumnDescriptorCollection GetColumnOrder()
        {
            ColumnDescriptorCollection columnOrder = new ColumnDescriptorCollection();

            if (this.m_gridDescriptor != null)
            {
                foreach (GridVisibleColumnDescriptor columnDesc in this.m_gridDescriptor.GetColumnsOrder())
                {
                    ColumnSettingsInfo colSetting = this.gridSettingInfo.ColumnSettingsInfo[columnDesc.Name];
                    if (colSetting != null)
                    {
                        columnOrder.Add(new ColumnDescriptor(colSetting.Id, colSetting.Label, colSetting.Searchable));
                    }
                }
            }

            return columnOrder;
        }

        /// <summary>
        /// Ids without column settings are dropped. Configured columns left out of the list are
        /// then reported by GetHiddenColumns, but their Hidden flag is not set.
        /// </summary>
        public void SetColumnOrder(ColumnDescriptorCollection columnOrder)
        {
            if (this.gridSettingInfo != null && m_gridDescriptor != null && columnOrder != null)
            {
                GridVisibleColumnDescriptorCollection descOrder = new GridVisibleColumnDescriptorCollection();

                foreach (ColumnDescriptor columnDesc in columnOrder)
                {
                    ColumnSettingsInfo colSetting = this.gridSettingInfo.ColumnSettingsInfo[columnDesc.Id];
                    if (colSetting != null)
                    {
                        descOrder.Add(colSetting.Id);
                    }
                }

                this.m_gridDescriptor.SetColumnsOrder(descOrder);
            }
        }

        /// <summary>
        /// Sets the Hidden flag, removes the column from the visible order and refits the widths to
        /// the client width. A column that is already hidden is left alone.
        /// </summary>
        public void HideColumn(string columnName)
        {
            if (this.m_gridDescriptor != null)
            {
                GridVisibleColumnDescriptorCollection descList = new GridVisibleColumnDescriptorCollection();

                descList = m_gridDescriptor.GetColumnsOrder();
                ColumnSettingsInfo colSetting = this.gridSettingInfo.ColumnSettingsInfo[columnName];

                if (descList.Contains(columnName))
                {
                    if (colSetting != null)
                    {
                        colSetting.Hidden = true;
                    }

                    descList.Remove(columnName);
                    m_gridDescriptor.SetColumnsOrder(descList);
                    m_gridDescriptor.ResizeAllColumns(this.ClientSize.Width);
                }
            }
        }

        /// <summary>
        /// Reinserts a hidden column near its configured Number. A Number n with 0 &lt; n &lt;
        /// visible count goes to index n - 1; for example, Number 3 with 5 visible columns lands at
        /// index 2. Number 0 goes first, and a Number at or past the count is appended. Without a
        /// descriptor only the Hidden flag is cleared.
        /// </summary>
        public void ShowColumn(string columnName)
        {
            if (this.gridSettingInfo != null && m_gridDescriptor != null)
            {
                GridVisibleColumnDescriptorCollection descList = new GridVisibleColumnDescriptorCollection();

                descList = m_gridDescriptor.GetColumnsOrder();
                ColumnSettingsInfo colSetting = this.gridSettingInfo.ColumnSettingsInfo[columnName];

                if (colSetting != null && !descList.Contains(columnName))
                {
                    colSetting.Hidden = false;
                    if (colSetting.Number < descList.Count)
                    {
                        if (colSetting.Number > 0)
                        {
                            descList.Insert(colSetting.Number - 1, columnName);
                        }
                        else
                        {
                            descList.Insert(colSetting.Number, columnName);
                        }
                    }
                    else
                    {
                        descList.Add(columnName);
                    }

                    m_gridDescriptor.SetColumnsOrder(descList);
                    m_gridDescriptor.ResizeAllColumns(this.ClientSize.Width);
                }
            }
            else if (this.gridSettingInfo != null)
            {
                ColumnSettingsInfo colSetting = this.gridSettingInfo.ColumnSettingsInfo[columnName];

                if (colSetting != null)
                {
                    colSetting.Hidden = false;
                }
            }
        }

        /// <summary>
        /// Refits the column widths to the current client width.
        /// </summary>
        public void ResizeAllColumns()
        {
            if (this.m_gridDescriptor != null)
            {
                this.m_gridDescriptor.ResizeAllColumns(this.ClientSize.Width);
            }
        }

        /// <summary>
        /// Empty headers are ignored. The label is stored in the settings and, once the descriptor
        /// exists, shown in the header.
        /// </summary>
        public void SetColumnHeader(string columnId, string columnHeader)
        {
            if (this.gridSettingInfo != null && !string.IsNullOrEmpty(columnHeader))
            {
                ColumnSettingsInfo colSetting = this.gridSettingInfo.ColumnSettingsInfo[columnId];

                if (colSetting != null)
                {
                    colSetting.Label = columnHeader;

                    if (this.m_gridDescriptor != null)
                    {
                        this.m_gridDescriptor.SetColumnHeader(columnId, columnHeader);
                    }
                }
            }
        }

        /// <summary>
        /// Changes only the setting; no repaint is requested here.
        /// </summary>
        public void SetColumnReadOnlyState(string columnName, bool bReadOnly)
        {
            if (this.gridSettingInfo != null)
            {
                ColumnSettingsInfo colSetting = this.gridSettingInfo.ColumnSettingsInfo[columnName];
                if (colSetting != null)
                {
                    colSetting.IsReadOnly = bReadOnly;
                }
            }
        }

        #region "Column Readonly state Management"
        /// <summary>
        /// Forces every configured column read-only and records its former state. Calls must
        /// alternate with ResumeEditing: a second SuspendEditing would record the forced true
        /// flags, and ResumeEditing would then leave every column read-only.
        /// </summary>
        public void SuspendEditing()
        {
            this.m_previousReadOnlyStates.Clear();
            foreach (ColumnDescriptor columnDesc in this.GetColumns())
            {
                ColumnSettingsInfo colSetting = this.gridSettingInfo.ColumnSettingsInfo[columnDesc.Id];
                this.m_previousReadOnlyStates.Add(columnDesc.Id, colSetting.IsReadOnly);
                if (!colSetting.IsReadOnly)
                {
                    colSetting.IsReadOnly = true;
                }
            }
        }

        /// <summary>
        /// Restores only the columns that were writable before SuspendEditing. Columns that were
        /// already read-only, or were added since, stay as they are.
        /// </summary>
        public void ResumeEditing()
        {
            foreach (ColumnDescriptor columnDesc in this.GetColumns())
            {
                if (m_previousReadOnlyStates.ContainsKey(columnDesc.Id))
                {
                    ColumnSettingsInfo colSetting = this.gridSettingInfo.ColumnSettingsInfo[columnDesc.Id];
                    if (!m_previousReadOnlyStates[columnDesc.Id])
                    {
                        colSetting.IsReadOnly = false;
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Configured columns absent from the visible order, returned in settings order.
        /// </summary>
        public ColumnDescriptorCollection GetHiddenColumns()
        {
            ColumnDescriptorCollection hiddenCols = new ColumnDescriptorCollection();
            if (this.gridSettingInfo != null && m_gridDescriptor != null)
            {
                GridVisibleColumnDescriptorCollection visibleCols = m_gridDescriptor.GetColumnsOrder();

                foreach (ColumnSettingsInfo colSetting in this.gridSettingInfo.ColumnSettingsInfo)
                {
                    if (!visibleCols.Contains(colSetting.Id))
                    {
                        hiddenCols.Add(new ColumnDescriptor(colSetting.Id, colSetting.Label));
                    }
                }
            }
            return hiddenCols;
        }

        /// <summary>
        /// Clears every Hidden flag and shows all columns in settings order, which discards the
        /// current column order; widths are not refitted here.
        /// </summary>
        public void ShowAllColumns()
        {
            if (this.gridSettingInfo != null && m_gridDescriptor != null)
            {
                GridVisibleColumnDescriptorCollection visibleCols = new GridVisibleColumnDescriptorCollection();
                foreach (ColumnSettingsInfo colSetting in this.gridSettingInfo.ColumnSettingsInfo)
                {
                    colSetting.Hidden = false;
                    visibleCols.Add(colSetting.Id);
                }
                m_gridDescriptor.SetColumnsOrder(visibleCols);
            }
        }

        /// <summary>
        /// Adds, redirects or removes one column in the descriptor's sort list; columns without
        /// settings are ignored. Existing sort columns keep their place, and a newly sorted column
        /// is appended after them.
        /// </summary>
        public void SortColumn(string columnName, eColumnSortDirection direction)
        {
            if (this.gridSettingInfo != null && m_gridDescriptor != null)
            {
                SortColumnDescriptorCollection sortedColumns = m_gridDescriptor.GetSortedColumn();

                if (this.gridSettingInfo.ColumnSettingsInfo[columnName] != null)
                {
                    if (direction == eColumnSortDirection.Unsorted)
                    {
                        if (sortedColumns.Contains(columnName))
                        {
                            sortedColumns.Remove(columnName);
                        }
                    }
                    else
                    {
                        if (!sortedColumns.Contains(columnName))
                        {
                            sortedColumns.Add(columnName);
                        }

                        if (direction == eColumnSortDirection.Ascending)
                        {
                            sortedColumns[columnName].SortDirection = ListSortDirection.Ascending;
                        }
                        else
                        {
                            sortedColumns[columnName].SortDirection = ListSortDirection.Descending;
                        }
                    }
                    m_gridDescriptor.SetSortedColumn(sortedColumns);
                }
            }
        }

        /// <summary>
        /// Adds one Equals filter per key/value pair on top of the existing filters; earlier column
        /// filters stay. Without a descriptor the new filters are built and then dropped.
        /// </summary>
        public void SetColumnFilters(Dictionary<string, string> filters)
        {
            RecordFilterDescriptorCollection recordFilters = null;

            if (m_gridDescriptor != null)
            {
                recordFilters = m_gridDescriptor.GetRecordFilters();
            }

            if (recordFilters == null)
            {
                recordFilters = new RecordFilterDescriptorCollection();
            }

            if (filters != null)
            {
                foreach (KeyValuePair<string, string> filter in filters)
                {
                    recordFilters.Add(filter.Key, FilterCompareOperator.Equals, filter.Value);
                }
            }

            if (m_gridDescriptor != null)
            {
                m_gridDescriptor.SetRecordFilters(recordFilters);
            }
        }

        /// <summary>
        /// Reports the flat table's current selection, skipping cells with no row or column id.
        /// </summary>
        public CellDescriptorCollection GetSelectedCells()
        {
            CellDescriptorCollection cells = new CellDescriptorCollection();
            if (this.m_flatTable != null)
            {
                foreach (SelectedCellIdentity element in m_flatTable.SelectedCellRange)
                {
                    string rowId = element.CellElement.Info.RowId;
                    string colId = element.CellElement.Info.ColumnId;
                    string paramId = element.CellElement.Info.ParamId;
                    if (rowId != null && colId != null)
                    {
                        cells.Add(new CellDescriptor(rowId, colId, paramId));
                    }
                }
            }

            return cells;
        }

        /// <summary>
        /// Replaces the selection: the first cell found is selected with no modifier and every
        /// later one with Control, like a click followed by Ctrl+clicks. An empty collection clears
        /// the selection. Ids that are not found are skipped, and when none is found the old
        /// selection stays.
        /// </summary>
        public void SetSelectedCells(CellDescriptorCollection selectedCells)
        {
            if (this.m_flatTable != null && selectedCells != null)
            {
                bool isFirstCell = true;
                if (selectedCells.Count == 0)
                {
                    m_flatTable.SelectCell(new SelectedCellIdentity(), this.gridSettingInfo.MultiSelection);
                }
                foreach (CellDescriptor cellDesc in selectedCells)
                {
                    DataRow dataRow = m_flatTable.FindRow(cellDesc.RowId);
                    if (dataRow != null)
                    {
                        RowCellDictionary rowDict = dataRow["ExtPSGridGrouping_RowDictionary"] as RowCellDictionary;
                        if (rowDict.Dictionary.ContainsKey(cellDesc.ColumnId))
                        {
                            Keys modKeys = Keys.Control;
                            if (isFirstCell == true)
                            {
                                modKeys = Keys.None;
                                isFirstCell = false;
                            }
                            lock (this)
                            {
                                m_flatTable.SelectCell(new SelectedCellIdentity(rowDict.Dictionary[cellDesc.ColumnId]), modKeys, this.gridSettingInfo.MultiSelection);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rows of the displayed data set only, as held by the flat table.
        /// </summary>
        public RowDescriptorCollection GetRows()
        {
            RowDescriptorCollection rows = new RowDescriptorCollection();
            if (this.m_flatTable != null)
            {
                rows = m_flatTable.RowDescriptors;
            }
            return rows;
        }

        /// <summary>
        /// Removes every row-id filter but leaves the column value filters set by SetColumnFilters.
        /// </summary>
        public void ShowAllRows()
        {
            if (this.m_gridDescriptor != null)
            {
                RecordFilterDescriptorCollection recordFilters = m_gridDescriptor.GetRecordFilters();
                while (recordFilters.Contains(_ROW_AND_NODE_ID_COLUMN_NAME))
                {
                    recordFilters.Remove(_ROW_AND_NODE_ID_COLUMN_NAME);
                }
                m_gridDescriptor.SetRecordFilters(recordFilters);
            }
        }

        /// <summary>
        /// Hides a row by adding a NotEquals filter on its id. A row that is already hidden gets no
        /// second filter, and rows outside the displayed data set are ignored.
        /// </summary>
        public void HideRow(RowDescriptor rowDesc)
        {
            if (this.m_flatTable != null && this.m_gridDescriptor != null)
            {
                RecordFilterDescriptorCollection recordFilters = this.m_gridDescriptor.GetRecordFilters();

                if (this.m_flatTable.ContainsRow(rowDesc.Id))
                {
                    RecordFilterDescriptor filter;
                    if (!IsRecordFiltered(recordFilters, rowDesc.Id, out filter))
                    {
                        recordFilters.Add(_ROW_AND_NODE_ID_COLUMN_NAME, FilterCompareOperator.NotEquals, rowDesc.Id);
                        this.m_gridDescriptor.SetRecordFilters(recordFilters);
                    }
                }
            }
        }

        /// <summary>
        /// Hides every displayed row with the given name, so all rows sharing that name disappear.
        /// The name is quoted through EscapeFilterValue.
        /// </summary>
        public void HideRow(string rowName)
        {
            if (this.m_flatTable != null && this.m_gridDescriptor != null)
            {
                RecordFilterDescriptorCollection recordFilters = this.m_gridDescriptor.GetRecordFilters();

                DataRow[] rowList = m_flatTable.InnerTable.Select("ExtPSGridGrouping_Name = '" + EscapeFilterValue(rowName) + "'");
                foreach (DataRow row in rowList)
                {
                    RecordFilterDescriptor filter;
                    if (!IsRecordFiltered(recordFilters, (string)row[_ROW_AND_NODE_ID_COLUMN_NAME], out filter))
                    {
                        recordFilters.Add(_ROW_AND_NODE_ID_COLUMN_NAME, FilterCompareOperator.NotEquals, row[_ROW_AND_NODE_ID_COLUMN_NAME]);
                    }
                }
                this.m_gridDescriptor.SetRecordFilters(recordFilters);
            }
        }

        /// <summary>
        /// Removes the id filter of a displayed row; the filters are written back even when the row
        /// was not hidden.
        /// </summary>
        public void ShowRow(RowDescriptor rowDesc)
        {
            if (this.m_flatTable != null && this.m_gridDescriptor != null)
            {
                RecordFilterDescriptorCollection recordFilters = this.m_gridDescriptor.GetRecordFilters();

                if (this.m_flatTable.ContainsRow(rowDesc.Id))
                {
                    RecordFilterDescriptor filter = null;
                    if (IsRecordFiltered(recordFilters, rowDesc.Id, out filter))
                    {
                        recordFilters.Remove(filter);
                    }
                    this.m_gridDescriptor.SetRecordFilters(recordFilters);
                }
            }
        }

        /// <summary>
        /// Collects the matching filters first and removes them after the loop, since removing
        /// during the foreach would break the enumeration. Two rows with the same id in the Select
        /// result would make Dictionary.Add throw.
        /// </summary>
        public void ShowRow(string rowName)
        {
            if (this.m_flatTable != null && this.m_gridDescriptor != null)
            {
                RecordFilterDescriptorCollection recordFilters = this.m_gridDescriptor.GetRecordFilters();

                RecordFilterDescriptorCollection descList = new RecordFilterDescriptorCollection();
                DataRow[] rowList = m_flatTable.InnerTable.Select("ExtPSGridGrouping_Name = '" + EscapeFilterValue(rowName) + "'");
                Dictionary<string, DataRow> rowToShowList = new Dictionary<string, DataRow>();
                foreach (DataRow row in rowList)
                {
                    rowToShowList.Add(row[_ROW_AND_NODE_ID_COLUMN_NAME] as string, row);
                }
                foreach (RecordFilterDescriptor filter in recordFilters)
                {
                    if (filter.Name == _ROW_AND_NODE_ID_COLUMN_NAME && filter.Conditions.Count > 0
                        && rowToShowList.ContainsKey(filter.Conditions[0].CompareText))
                    {
                        descList.Add(filter);
                    }
                }
                foreach (RecordFilterDescriptor filter in descList)
                {
                    recordFilters.Remove(filter);
                }
                this.m_gridDescriptor.SetRecordFilters(recordFilters);
            }
        }

        /// <summary>
        /// Rebuilds the hidden row list from the id filters, using each filter's compare text as
        /// the row id.
        /// </summary>
        public RowDescriptorCollection GetHiddenRows()
        {
            RowDescriptorCollection hiddenRows = new RowDescriptorCollection();
            if (this.m_gridDescriptor != null)
            {
                foreach (RecordFilterDescriptor filterDesc in m_gridDescriptor.GetRecordFilters())
                {
                    if (filterDesc.Name == _ROW_AND_NODE_ID_COLUMN_NAME && filterDesc.Conditions.Count > 0)
                    {
                        hiddenRows.Add(new RowDescriptor(filterDesc.Conditions[0].CompareText));
                    }
                }
            }
            return hiddenRows;
        }

        public void ReloadRowData(RowDescriptor rowDesc, List<string> columnIdList)
        {
            DataRow dataRow = this.m_flatTable.FindRow(rowDesc.Id);
            if (dataRow != null)
            {
                RowCellDictionary dataDict = dataRow[_ROW_DICTIONARY_NAME] as RowCellDictionary;
                foreach (ColumnSettingsInfo columnSetting in this.gridSettingInfo.ColumnSettingsInfo)
                {
                    if (columnIdList == null || columnIdList.Contains(columnSetting.Id))
                    {
                    }
                }
            }
        }

        public void ReloadRowData(string rowName, List<string> columnIdList)
        {
            DataRow[] rowList = m_flatTable.InnerTable.Select("ExtPSGridGrouping_Name = '" + EscapeFilterValue(rowName) + "'");

            foreach (DataRow row in rowList)
            {
                RowCellDictionary dataDict = row[_ROW_DICTIONARY_NAME] as RowCellDictionary;

                foreach (ColumnSettingsInfo columnSetting in this.gridSettingInfo.ColumnSettingsInfo)
                {
                    if (columnIdList == null || columnIdList.Contains(columnSetting.Id))
                    {
                    }
                }
            }
        }

        public void SetRowsReadOnlyState(List<string> rowNameList, List<string> columnIdList, bool isReadOnly)
        {
            List<DataRow> rowsnList = new List<DataRow>();
            foreach (string rowName in rowNameList)
            {
                DataRow[] rows = m_flatTable.InnerTable.Select("ExtPSGridGrouping_Name = '" + EscapeFilterValue(rowName) + "'");
                if (rows.Length > 0)
                {
                    rowsnList.AddRange(rows);
                }
            }

            foreach (DataRow row in rowsnList)
            {
                RowCellDictionary dataDict = row[_ROW_DICTIONARY_NAME] as RowCellDictionary;

                foreach (ColumnSettingsInfo columnSetting in this.gridSettingInfo.ColumnSettingsInfo)
                {
                    if (columnIdList == null || columnIdList.Contains(columnSetting.Id))
                    {
                    }
                }
            }
        }

        public void ReloadAllRowsData()
        {
            foreach (DataRow row in m_flatTable.InnerTable.Rows)
            {
                RowCellDictionary dataDict = row[_ROW_DICTIONARY_NAME] as RowCellDictionary;

                foreach (ColumnSettingsInfo columnSetting in this.gridSettingInfo.ColumnSettingsInfo)
                {
                }
            }
        }

        /// <summary>
        /// Node hiding uses the separate node record filters, with the same id column name. Unknown
        /// nodes and nodes already hidden are ignored.
        /// </summary>
        public void HideNode(RowDescriptor nodeDesc)
        {
            if (this.m_flatTable != null && this.m_gridDescriptor != null)
            {
                RecordFilterDescriptorCollection recordFilters = this.m_gridDescriptor.GetNodeRecordFilters();

                if (this.m_nodeTable.ContainsRow(nodeDesc.Id))
                {
                    RecordFilterDescriptor filter;
                    if (!IsRecordFiltered(recordFilters, nodeDesc.Id, out filter))
                    {
                        recordFilters.Add(_ROW_AND_NODE_ID_COLUMN_NAME, FilterCompareOperator.NotEquals, nodeDesc.Id);
                        this.m_gridDescriptor.SetNodeRecordFilters(recordFilters);
                    }
                }
            }
        }

        /// <summary>
        /// nodeName is matched against the item id column, not the name column, so it must be a
        /// node id; PopulateGridView calls it with node.Id.
        /// </summary>
        public void HideNode(string nodeName)
        {
            if (this.m_flatTable != null && this.m_gridDescriptor != null)
            {
                RecordFilterDescriptorCollection recordFilters = this.m_gridDescriptor.GetNodeRecordFilters();

                DataRow[] nodeList = m_nodeTable.InnerTable.Select("ExtPSGridGrouping_ItemId = '" + EscapeFilterValue(nodeName) + "'");
                foreach (DataRow node in nodeList)
                {
                    RecordFilterDescriptor filter;
                    if (!IsRecordFiltered(recordFilters, (string)node[_ROW_AND_NODE_ID_COLUMN_NAME], out filter))
                    {
                        recordFilters.Add(_ROW_AND_NODE_ID_COLUMN_NAME, FilterCompareOperator.NotEquals, node[_ROW_AND_NODE_ID_COLUMN_NAME]);
                    }
                }
                this.m_gridDescriptor.SetNodeRecordFilters(recordFilters);
            }
        }

        public void ShowNode(RowDescriptor nodeDesc)
        {
            if (this.m_flatTable != null && this.m_gridDescriptor != null)
            {
                RecordFilterDescriptorCollection recordFilters = this.m_gridDescriptor.GetNodeRecordFilters();

                if (this.m_nodeTable.ContainsRow(nodeDesc.Id))
                {
                    RecordFilterDescriptor filter = null;
                    if (IsRecordFiltered(recordFilters, nodeDesc.Id, out filter))
                    {
                        recordFilters.Remove(filter);
                    }
                    this.m_gridDescriptor.SetNodeRecordFilters(recordFilters);
                }
            }
        }

        /// <summary>
        /// Same collect-then-remove pattern as ShowRow(string), matched against node ids.
        /// </summary>
        public void ShowNode(string nodeName)
        {
            if (this.m_flatTable != null && this.m_gridDescriptor != null)
            {
                RecordFilterDescriptorCollection recordFilters = this.m_gridDescriptor.GetNodeRecordFilters();

                RecordFilterDescriptorCollection descList = new RecordFilterDescriptorCollection();
                DataRow[] nodeList = m_nodeTable.InnerTable.Select("ExtPSGridGrouping_ItemId = '" + EscapeFilterValue(nodeName) + "'");
                Dictionary<string, DataRow> nodeToShowList = new Dictionary<string, DataRow>();
                foreach (DataRow node in nodeList)
                {
                    nodeToShowList.Add(node[_ROW_AND_NODE_ID_COLUMN_NAME] as string, node);
                }
                foreach (RecordFilterDescriptor filter in recordFilters)
                {
                    if (filter.Name == _ROW_AND_NODE_ID_COLUMN_NAME && filter.Conditions.Count > 0
                        && nodeToShowList.ContainsKey(filter.Conditions[0].CompareText))
                    {
                        descList.Add(filter);
                    }
                }
                foreach (RecordFilterDescriptor filter in descList)
                {
                    recordFilters.Remove(filter);
                }
                this.m_gridDescriptor.SetNodeRecordFilters(recordFilters);
            }
        }

        /// <summary>
        /// Removes every node-id filter.
        /// </summary>
        public void ShowAllNodes()
        {
            if (this.m_gridDescriptor != null)
            {
                RecordFilterDescriptorCollection recordFilters = this.m_gridDescriptor.GetNodeRecordFilters();
                while (recordFilters.Contains(_ROW_AND_NODE_ID_COLUMN_NAME))
                {
                    recordFilters.Remove(_ROW_AND_NODE_ID_COLUMN_NAME);
                }
                this.m_gridDescriptor.SetNodeRecordFilters(recordFilters);
            }
        }

        public RowDescriptorCollection GetHiddenNodes()
        {
            RowDescriptorCollection hiddenNodes = new RowDescriptorCollection();
            if (this.m_gridDescriptor != null)
            {
                foreach (RecordFilterDescriptor filterDesc in m_gridDescriptor.GetNodeRecordFilters())
                {

                    if (filterDesc.Name == _ROW_AND_NODE_ID_COLUMN_NAME && filterDesc.Conditions.Count > 0)
                    {
                        hiddenNodes.Add(new RowDescriptor(filterDesc.Conditions[0].CompareText));
                    }
                }
            }
            return hiddenNodes;
        }
        #endregion

        #region "PRIVATE METHODS"

        /// <summary>
        /// Doubles single quotes for DataTable.Select string literals; for example, it's becomes
        /// it''s. A quote in a name therefore cannot end the literal early. null stays null.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Finds the first filter on the id column whose first condition compares against
        /// rowIdFilter. A filter with several conditions is judged by its first one only.
        /// </summary>
        private bool IsRecordFiltered(RecordFilterDescriptorCollection recordFilters, string rowIdFilter, out RecordFilterDescriptor filter)
        {
            filter = null;

            foreach (RecordFilterDescriptor filterDesc in recordFilters)
            {
                if (filterDesc.Name == _ROW_AND_NODE_ID_COLUMN_NAME && filterDesc.Conditions.Count > 0
                    && filterDesc.Conditions[0].CompareText == rowIdFilter)
                {
                    filter = filterDesc;
                    break;
                }
            }
            return filter != null;
        }

        /// <summary>
        /// Selects the current cell.
        /// </summary>
        /// <returns>False if cell not found</returns>
        private bool SearchSelectCurrentCell(GridRecord record, RowCellDictionary rowDict, string dataValueFilter)
        {
            // Tests only valid cells whose style shows their value, by a case-insensitive
            // substring match on DisplayedValue. A match on a row hidden by an id filter is
            // skipped. Every miss clears the whole selection, so nothing stays selected after an
            // unsuccessful search.
            bool bFound = false;
            // Each row dictionary must hold a cell for the current search column, or this indexer
            // throws.
            CellElement cell = rowDict.Dictionary[m_currentSearchColumnName];
            
            if (cell.IsValid && cell.DefaultStyleType == eStyleType._CellValue)
            {
                string cellText = cell.Info.DisplayedValue;
                if (cellText != null && cellText.ToLower().Contains(dataValueFilter.ToLower()) && m_gridDescriptor != null)
                {
                    RecordFilterDescriptorCollection recordFilters = this.m_gridDescriptor.GetRecordFilters();

                    RecordFilterDescriptor filter = null;
                    if (!IsRecordFiltered(recordFilters, cell.Info.RowId, out filter))
                    {
                        m_flatTable.SelectCell(new SelectedCellIdentity(cell), this.gridSettingInfo.MultiSelection);
                        this.TableControl.ScrollInView(record);
                        this.Refresh();
                        bFound = true;
                    }
                }
            }

            // Deselect every selected cell
            if (!bFound)
            {
                m_flatTable.SelectCell(null, this.gridSettingInfo.MultiSelection);
            }

            return bFound;
        }

        /// <summary>
        /// With a null id, the returned index is always 0.
        /// </summary>
        private int GetLeafRecordList(IEnumerable tableRecords, ref List<GridRecord> recordList)
        {
            return this.GetLeafRecordList(tableRecords, null, ref recordList);
        }

        /// <summary>
        /// Collects the leaf records.
        /// </summary>
        /// <returns>The index of the record with the given id, 0 if not found</returns>
        private int GetLeafRecordList(IEnumerable tableRecords, string recordId, ref List<GridRecord> recordList)
        {
            return this.GetLeafRecordList(tableRecords, recordId, 0, ref recordList);
        }

        /// <summary>
        /// Walks the record tree depth first in display order. It collects records without nested
        /// tables whose key is a leaf-table row, which leaves node records out. recordIndex is
        /// passed down and returned through each level, so a match found deep in the tree reaches
        /// the caller. Example: leaf records R1, R2, R3 and the id of R2 give a list of three and
        /// the index 1.
        /// </summary>
        private int GetLeafRecordList(IEnumerable tableRecords, string recordId, int recordIndex, ref List<GridRecord> recordList)
        {
            if (recordList == null)
            {
                recordList = new List<GridRecord>();
            }
            foreach (GridRecord record in tableRecords)
            {
                if (!record.HasNestedTables)
                {
                    // Leaf records must carry a primary key here; a keyless one would throw.
                    string childRecordId = record.PrimaryKeys[0].ToString();

                    if (m_leafTable.ContainsRow(childRecordId))
                    {
                        recordList.Add(record);
                        // The index is the record's position in the list built so far, so only
                        // leaf records count.
                        if (!String.IsNullOrEmpty(recordId) && childRecordId == recordId)
                        {
                            recordIndex = recordList.IndexOf(record);
                        }
                    }
                }
                else
                {
                    foreach (NestedTable table in record.NestedTables)
                    {
                        recordIndex = this.GetLeafRecordList(table.Records, recordId, recordIndex, ref recordList);
                    }
                }
            }
            return recordIndex;
        }

        /// <summary>
        /// Expands each record whose key HierarchyLevelList._IsSubElementOf accepts for recordId,
        /// and recurses only into those records' nested tables. Returns true when at least one
        /// record was newly expanded, which tells Search that the layout changed.
        /// </summary>
        private bool ExpandAllParentRecords(IEnumerable tableRecords, string recordId)
        {
            bool bResult = false;

            foreach (GridRecord record in tableRecords)
            {
                if (record.PrimaryKeys.Length > 0 && HierarchyLevelList._IsSubElementOf(recordId, record.PrimaryKeys[0].ToString()))
                {
                    if (!record.IsExpanded)
                    {
                        record.IsExpanded = true;
                        bResult = true;
                    }
                    if (record.HasNestedTables)
                    {
                        foreach (NestedTable table in record.NestedTables)
                        {
                            // The |= keeps the result true once any nested record was expanded.
                            bResult |= ExpandAllParentRecords(table.Records, recordId);
                        }
                    }
                }
            }

            return bResult;
        }

        /// <summary>
        /// Records every expanded record key at every level. Nested tables are walked whether or
        /// not their parent is expanded.
        /// </summary>
        private void GetExpandedRecords(IEnumerable tableRecords, ref List<string> expandedRecords)
        {
            if (expandedRecords == null)
            {
                expandedRecords = new List<string>();
            }

            foreach (GridRecord record in tableRecords)
            {
                if (record.PrimaryKeys.Length > 0)
                {
                    if (record.IsExpanded)
                    {
                        expandedRecords.Add(record.PrimaryKeys[0].ToString());
                    }
                    if (record.HasNestedTables)
                    {
                        foreach (NestedTable table in record.NestedTables)
                        {
                            this.GetExpandedRecords(table.Records, ref expandedRecords);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Expands the records whose keys are listed; unlisted records are left as they are, not
        /// collapsed.
        /// </summary>
        private void SetExpandedRecords(IEnumerable tableRecords, List<string> recordsToExpand)
        {
            foreach (GridRecord record in tableRecords)
            {
                if (record.PrimaryKeys.Length > 0)
                {
                    if (recordsToExpand.Contains(record.PrimaryKeys[0].ToString()))
                    {
                        record.IsExpanded = true;
                    }
                    if (record.HasNestedTables)
                    {
                        foreach (NestedTable table in record.NestedTables)
                        {
                            this.SetExpandedRecords(table.Records, recordsToExpand);
                        }
                    }
                }
            }
        }
        #endregion


        /// <summary>
        /// Blue group-bar colours with fixed grid back and line colours; the settings' bar colours
        /// are overwritten as well.
        /// </summary>
        public void SetDefaultBlueTheme()
        {
            this.SetGeneralStyles(GridVisualStyles.Office2007Blue, Office2007ColorScheme.Blue,
                    Color.FromArgb(147, 198, 227), Color.FromArgb(0, 153, 203), Color.FromArgb(241, 242, 246), Color.FromArgb(48, 48, 48));   
        }

        /// <summary>
        /// Differs from the blue theme only in its two group-bar colours.
        /// </summary>
        public void SetDefaultOrangeTheme()
        {
            this.SetGeneralStyles(GridVisualStyles.Office2007Blue, Office2007ColorScheme.Blue,
                    Color.FromArgb(255, 205, 122), Color.FromArgb(254, 159, 65), Color.FromArgb(241, 242, 246), Color.FromArgb(48, 48, 48));
        }

        /// <summary>
        /// Rebuilds gridTableStyleInfo from scratch, so properties set on the previous object are
        /// lost. Font and text colour are copied from the settings when they are loaded. The bar
        /// and back colours are written into the settings, because SetNodeStyle reads bar colours
        /// from there. The border and the hatched invalid-cell brush are fixed.
        /// </summary>
        public void SetGeneralStyles(GridVisualStyles headerBarStyle, Office2007ColorScheme scrollBarStyle,
            Color groupBarMainColor, Color groupBarDarkColor, Color gridBackColor, Color gridLineColor)
        {
            this.gridTableStyleInfo = new GridTableStyleInfo();

            // set table styles

            this.gridTableStyleInfo.HeaderBarStyle = headerBarStyle;

            this.gridTableStyleInfo.ScrollBarStyle = scrollBarStyle;

            this.gridTableStyleInfo.GroupBarMainColor = groupBarMainColor;

            this.gridTableStyleInfo.GroupBarDarkColor = groupBarDarkColor;

            this.gridTableStyleInfo.GridBackColor = gridBackColor;

            this.gridTableStyleInfo.GridLineColor = gridLineColor;

            if (gridSettingInfo != null)
            {
                this.gridTableStyleInfo.DefaultFont = this.gridSettingInfo.DefaultFont;

                this.gridTableStyleInfo.DefaultTextColor = this.gridSettingInfo.DefaultTextColor;

                this.gridSettingInfo.GridBackColor = gridBackColor;
                this.gridSettingInfo.GroupBarDarkColor = groupBarDarkColor;
                this.gridSettingInfo.GroupBarMainColor = groupBarMainColor;
            }

            // set grid settings

            this.gridTableStyleInfo.GridBorder = new GridBorder(GridBorderStyle.Solid, Color.DimGray, GridBorderWeight.Medium);
            this.gridTableStyleInfo.InvalidCellStyle = new BrushInfo(PatternStyle.LightUpwardDiagonal, Color.Gray, Color.LightGray);

        }

        /// <summary>
        /// Requires gridSettingInfo and gridTableStyleInfo, so a theme must be set first;
        /// GetInitialGridPanelData does that. It also copies allowDuplicateParameter, which
        /// UpdateFlatTable reads, so a change to that setting takes effect only after this runs.
        /// </summary>
        public void ApplyTableStyle()
        {
            this.GridVisualStyles = this.gridTableStyleInfo.HeaderBarStyle;

            this.hideNodeWithNoChild = this.gridSettingInfo.HideNodeWithNoChild;
            allowDuplicateParameter = gridSettingInfo.AllowDuplicateParameter;

            if (this.m_gridDescriptor != null)
            {
                this.m_gridDescriptor.SetTableStyles(this.gridTableStyleInfo);
            }

            // Scroll bar behavior
            this.TableControl.Office2007ScrollBars = true;
            this.TableControl.Office2007ScrollBarsColorScheme = this.gridTableStyleInfo.ScrollBarStyle;
            this.TableControl.VScrollBehavior = GridScrollbarMode.Automatic;

            // Resize the rows
            this.SetRowHeights();
        }

        /// <summary>
        /// When the custom vertical scroll bar appears or disappears after creation, the columns
        /// are refitted to the remaining width.
        /// </summary>
        private void OnControlAddedOrRemoved(object sender, ControlEventArgs e)
        {
            if (e.Control is VScrollBarCustomDraw && this.Created && m_gridDescriptor != null)
            {
                this.m_gridDescriptor.ResizeAllColumns(e.Control as VScrollBarCustomDraw);
            }
        }

        /// <summary>
        /// Keeps a grey current-cell border when focus leaves and turns off the grid's list-box
        /// selection, because selection is tracked by the flat table's SelectCell. Exceptions from
        /// the options are ignored.
        /// </summary>
        private void SetSelectionOptions()
        {
            try
            {
                this.TableModel.Options.ShowCurrentCellBorderBehavior = GridShowCurrentCellBorder.GrayWhenLostFocus;
                this.TableOptions.ListBoxSelectionMode = SelectionMode.None;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Builds everything once from the node map, in this order: detach old handlers, release
        /// old tables, create fresh tables with columns, add node and leaf rows, then create the
        /// descriptor, styles and handlers. gridSettingInfo must be loaded and a theme applied.
        /// GridMode must be Grid or Tree; otherwise m_gridDescriptor stays null and SetTableOptions
        /// throws.
        /// </summary>
        private void BuildDataSourceTables(Dictionary<NodeInfo, RowsInfo> nodesInformation)
        {
            if (nodesInformation != null && !IsDataSourceBuilt)
            {
                // clear dictionary
                nodeCellDictionary = new Dictionary<string,List<CellElement>>();

                RemoveTableEventHandlers();

                ReleaseDataSourceTables();

                // Creating the global tables 
                m_rootTable = new NodeDataTable();
                m_flatTable = new LeafDataTable();
                m_nodeTable = new NodeDataTable();
                m_leafTable = new LeafDataTable();

                // Create the columns for the leaf tables
                CreateLeafTableColumns(m_flatTable);
                // Both leaf-shaped tables get one string column per configured column, appended in
                // settings order; AddRowInRightOrder relies on that order.
                CreateLeafTableColumns(m_leafTable);

                // Nodes first, then leaf rows. CreateLeafTable also fills nodeCellDictionary,
                // which was reset just above.
                CreateNodeTable(nodesInformation);
                CreateLeafTable(nodesInformation);

                // The filter header uses the Filter and FilterInactive images and reads its values
                // from the flat table.
                gridSettingInfo.FilterHeaderSetting = new FilterHeaderSetting(m_imageListGroupBarIcon.Images[(int)eGridButtonImage.Filter], m_imageListGroupBarIcon.Images[(int)eGridButtonImage.FilterInactive], m_flatTable.InnerTable);

                // Any previous descriptor is released before a new one is built for the mode.
                if (m_gridDescriptor != null)
                {
                    m_gridDescriptor.Release();
                    m_gridDescriptor = null;
                }
                if (gridSettingInfo.GridMode == eGridMode.Grid)
                {
                    // Only tree mode passes the hierarchy levels to the descriptor.
                    m_gridDescriptor = new PSGridDescriptor(this, this.gridSettingInfo, this.gridTableStyleInfo);
                }
                else if (gridSettingInfo.GridMode == eGridMode.Tree)
                {
                    m_gridDescriptor = new PSGridDescriptor(this, this.gridSettingInfo, m_hierarchyLevelList, this.gridTableStyleInfo);
                }

                this.ShowGroupDropArea = false;
                m_gridDescriptor.SetTableOptions();

                // Apply different styles to the table descriptor
                m_gridDescriptor.SetTableStyles(this.gridTableStyleInfo);

                // Apply different selection options to the table descriptor
                this.SetSelectionOptions();

                // Update the grid style
                this.ApplyTableStyle();

                AddTableEventHandlers();
                // Read-only state is pushed into the cells only when modification is disallowed;
                // otherwise the cells keep what their info already holds.
                if (!this._allowModification)
                {
                    SetAllowModificationValueInIndividualCells(this._allowModification);
                }

                IsDataSourceBuilt = true;
            }
        }

        /// <summary>
        /// Adds one node row per NodeInfo with its NodePath and NodeParentPath, which
        /// RemoveNodeTable later uses to find the node and its children. The NodeElement is stored
        /// in the row, so style queries can reach it from a record.
        /// </summary>
        private void CreateNodeTable(Dictionary<NodeInfo, RowsInfo> nodesInformation)
        {
            foreach (NodeInfo nodeInfo in nodesInformation.Keys)
            {
                DataRow row = m_nodeTable.AddRow(nodeInfo.NodePath, nodeInfo.NodeParentPath, nodeInfo.NodeId);
                NodeElement node = new NodeElement(row, nodeInfo.NodePath, gridSettingInfo.GroupBarSettings);
                node.Name = nodeInfo.NodeName;
                row[_NODE_NAME_COLUMN] = node.Name;
                row[_NODE_ELEMENT_COLUMN_NAME] = node;
            }
        }

        /// <summary>
        /// Removes each node's direct children (rows whose parent id is its NodePath) and then the
        /// node itself; deeper descendants are not searched.
        /// </summary>
        private void RemoveNodeTable(Dictionary<NodeInfo, RowsInfo> nodesInformation)
        {
            foreach (NodeInfo nodeInfo in nodesInformation.Keys)
            {
                List<RowDescriptor> rowsToDelete = m_nodeTable.SelectRowFromParentId(nodeInfo.NodePath);
                foreach (RowDescriptor row in rowsToDelete)
                {
                    m_nodeTable.RemoveRow(row.Id, true);
                }
                m_nodeTable.RemoveRow(nodeInfo.NodePath, true);
            }
        }

        /// <summary>
        /// Public form of the detach loop in Dispose: only cells in visible columns on leaf records
        /// currently in the grid are unsubscribed.
        /// </summary>
        public void RemoveUICellElementEventHandlers()
        {
            int recordIndex;
            List<GridRecord> recordList = null;
            GridRecord record;
            string recordId;
            DataRow dataRow;
            RowCellDictionary rowDict;

            recordIndex = GetLeafRecordList(this.Table.Records, ref recordList);
            for (; recordIndex < recordList.Count; recordIndex++)
            {
                // Get the ids of records and columns
                record = recordList[recordIndex];
                recordId = string.Empty;
                if (record.PrimaryKeys.Length > 0)
                {
                    recordId = record.PrimaryKeys[0].ToString();
                }

                dataRow = m_flatTable.FindRow(recordId);
                if (dataRow != null)
                {
                    rowDict = dataRow["ExtPSGridGrouping_RowDictionary"] as RowCellDictionary;
                    GridVisibleColumnDescriptorCollection visibleColumn = m_gridDescriptor.GetColumnsOrder();

                    for (int i = 0; i < visibleColumn.Count; i++)
                    {
                        if (rowDict.Dictionary.ContainsKey(visibleColumn[i].Name))
                        {
                            CellElement cellElt = rowDict.Dictionary[visibleColumn[i].Name];

                            cellElt.BeforeStateTransition -= Cell_BeforeStateTransition;
                            cellElt.AfterStateTransition -= Cell_AfterStateTransition;

                            cellElt.EditValueChanged -= Cell_EditValueChanged;
                            cellElt.ReadOnlyChanged -= Cell_ReadOnlyChanged;
                            cellElt.DefaultAndRangeValueChanged -= Cell_DefaultAndRangeValueChanged;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds one leaf row and one RowCellDictionary per RowInfo. Each CellElementInfo becomes
        /// a CellElement subscribed to the five cell events, and its EditModeValue, or DBNull, goes
        /// into the column named by its ColumnId. That column must exist from
        /// CreateLeafTableColumns. A ColumnId repeated within a row makes Dictionary.Add throw.
        /// Groups with null rows are skipped.
        /// </summary>
        private void CreateLeafTable(Dictionary<NodeInfo, RowsInfo> nodesInformation)
        {
            foreach (RowsInfo rowsInfo in nodesInformation.Values)
            {
                if (rowsInfo == null)
                    continue;
                foreach (RowInfo rowInfo in rowsInfo)
                {
                    // Check if NodeCellDictionary already exists for a given parameter otherwise, create new 
                    if (!nodeCellDictionary.ContainsKey(rowInfo.ParameterId))
                    {
                        nodeCellDictionary.Add(rowInfo.ParameterId, new List<CellElement>());
                    }

                    RowCellDictionary dataDict = new RowCellDictionary();
                    DataRow leafRow = m_leafTable.AddRow(rowInfo.ParameterPath, rowInfo.ParentPath, rowInfo.ParameterId);

                    leafRow[_ROW_DICTIONARY_NAME] = dataDict;

                    foreach (CellElementInfo cellInfo in rowInfo.CellElements)
                    {
                        CellElement cell = new CellElement(this.gridPanelHmiPresenter, gridSettingInfo);
                        cell.Info = cellInfo;
                        // Flag columns holding the text True switch to a named style: ModifiedCV,
                        // Modified and PresetParameter become bitmap cells, while CompareValue
                        // keeps value display with IsDifferentFromValue. StyleElementValue is
                        // written on the info object itself.
                        if (cellInfo.ColumnId == "ModifiedCV" && cellInfo.EditModeValue == "True")
                        {
                            cellInfo.StyleElementValue = "StyleModified";
                            cell.DefaultStyleType = eStyleType._Bitmap;
                        }
                        if (cellInfo.ColumnId == "Modified" && cellInfo.EditModeValue == "True")
                        {
                            cellInfo.StyleElementValue = "StyleModified1";
                            cell.DefaultStyleType = eStyleType._Bitmap;
                        }
                        if (cellInfo.ColumnId == "CompareValue" && cellInfo.EditModeValue == "True")
                        {
                            cellInfo.StyleElementValue = "IsDifferentFromValue";
                            cell.DefaultStyleType = eStyleType._CellValue;
                        }
                        if (cellInfo.ColumnId == "PresetParameter" && cellInfo.EditModeValue == "True")
                        {
                            cellInfo.StyleElementValue = "StyleModified";
                            cell.DefaultStyleType = eStyleType._Bitmap;
                        }
                        
                        // Add entry to nodeCelleDictionary if ColumnId is "CurrentValue"
                        if (cellInfo.ColumnId == "CurrentValue")
                        {
                            // Only CurrentValue cells are indexed by parameter, which is all
                            // SetParameterReadOnly uses.
                            nodeCellDictionary[rowInfo.ParameterId].Add(cell);
                        }
                        cell.BeforeStateTransition += Cell_BeforeStateTransition;
                        cell.AfterStateTransition += Cell_AfterStateTransition;
                        cell.EditValueChanged += Cell_EditValueChanged;
                        cell.ReadOnlyChanged += Cell_ReadOnlyChanged;
                        cell.DefaultAndRangeValueChanged += Cell_DefaultAndRangeValueChanged;

                        dataDict.Dictionary.Add(cell.Info.ColumnId, cell);

                        if (cellInfo.EditModeValue != null)
                        {
                            leafRow[cellInfo.ColumnId] = cellInfo.EditModeValue;
                        }
                        else
                        {
                            leafRow[cellInfo.ColumnId] = DBNull.Value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For each known group, unsubscribes and deletes its leaf rows, then drops the group from
        /// nodeInformation. An empty row list in the argument falls back to the rows in
        /// nodeInformation, so the group's current rows are removed. Groups missing from
        /// nodeInformation are ignored entirely.
        /// </summary>
        private void RemoveFromLeafTable(Dictionary<NodeInfo, RowsInfo> nodesInformation)
        {
            List<NodeInfo> removedNodes = new List<NodeInfo>();
            foreach (KeyValuePair<NodeInfo, RowsInfo> item in nodesInformation)
            {
                if (nodeInformation.ContainsKey(item.Key))
                {
                    RowsInfo rowsInfo = item.Value;
                    // With a null RowsInfo, ?. yields null rather than 0, so the fallback is
                    // skipped and the row loop does not run.
                    if (rowsInfo?.Count == 0)
                        rowsInfo = nodeInformation[ item.Key];
                    if (rowsInfo != null)
                    {
                        foreach (RowInfo row in rowsInfo)
                        {
                            DataRow dr = m_leafTable.FindRow(row.ParameterPath);
                            if (dr != null)
                            {
                                RowCellDictionary rowCellDict = dr[_ROW_DICTIONARY_NAME] as RowCellDictionary;

                                // Detaches only cells in visible columns, like the other detach
                                // loops; m_gridDescriptor must exist.
                                GridVisibleColumnDescriptorCollection visibleColumn = m_gridDescriptor.GetColumnsOrder();

                                for (int i = 0; i < visibleColumn.Count; i++)
                                {
                                    if (rowCellDict.Dictionary.ContainsKey(visibleColumn[i].Name))
                                    {
                                        CellElement cell = rowCellDict.Dictionary[visibleColumn[i].Name];

                                        cell.BeforeStateTransition -= Cell_BeforeStateTransition;
                                        cell.AfterStateTransition -= Cell_AfterStateTransition;

                                        cell.EditValueChanged -= Cell_EditValueChanged;
                                        cell.ReadOnlyChanged -= Cell_ReadOnlyChanged;
                                        cell.DefaultAndRangeValueChanged -= Cell_DefaultAndRangeValueChanged;
                                    }
                                }
                                m_leafTable.RemoveRow(row.ParameterPath, true);
                            }
                        }
                    }
                    // Archive the removed item to remove from dictionary
                    removedNodes.Add(item.Key);
                }
            }
            
            // Remove the node from the dictionary

            foreach (NodeInfo nodeInfo in removedNodes)
            {

                // Removed after the loop, since the dictionary cannot change while it is being
                // enumerated.
                nodeInformation.Remove(nodeInfo);
            }
        }

        /// <summary>
        /// Like Cell_EditValueChanged but without a repaint: the value goes into the flat row's
        /// column when the row is displayed.
        /// </summary>
        private void Cell_DefaultAndRangeValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new InvokeCellValueChanged(this.Cell_DefaultAndRangeValueChanged), sender, e);
                return;
            }
            if (this.Created && m_flatTable != null)
            {
                DataRow dataRow = m_flatTable.FindRow(e.RowId);
                if (dataRow != null)
                {
                    dataRow[e.ColId] = e.Value;
                }
            }
        }

        /// <summary>
        /// Releases and then nulls all four tables. They must be recreated before anything reads
        /// them again, as BuildDataSourceTables does.
        /// </summary>
        private void ReleaseDataSourceTables()
        {
            if (m_rootTable != null)
            {
                m_rootTable.Release();
            }
            if (m_flatTable != null)
            {
                m_flatTable.Release();
            }
            if (m_nodeTable != null)
            {
                m_nodeTable.Release();
            }
            if (m_leafTable != null)
            {
                m_leafTable.Release();
            }
            m_rootTable = null;
            m_flatTable = null;
            m_nodeTable = null;
            m_leafTable = null;
        }

        /// <summary>
        /// Rebuilds the view of the selected data set: saves the tree expansion, builds a one-row
        /// root table, refills the flat table, binds the tables for the mode, refreshes the
        /// descriptor, then restores expansion and node hiding. Returns early, changing nothing,
        /// when node information, settings or the selection is missing. Layout is suspended and any
        /// edit cancelled first, and the rebuild runs under lock(this).
        /// </summary>
        private void PopulateGridView()
        {
            System.Diagnostics.Stopwatch watch = System.Diagnostics.Stopwatch.StartNew();

            // Check if the node hierarchy and the selected node are valid
            if (this.NodeInformation == null || this.gridSettingInfo == null || this.SelectedDisplayedDataSet == null)
            {
                // If not, nothing can be displayed yet, returning
                watch.Stop();
                return;
            }

            // Invalidate user interface during refresh
            this.SuspendLayout();
        
            this.CancelEdit();
            this.Table.CurrentElement = null;


            this.TableModel.ResetGridCells();


            lock (this)
            {
                DataRow rootRow;

                #region "Storge current expanded/collapsed state"

                /// Storge current expanded/collapsed state.
                if (this.m_rootTable != null && m_rootTable.InnerTable.Rows.Count > 0 && gridSettingInfo.GridMode == eGridMode.Tree)
                {
                    List<string> expandedRecords = null;
                    // Saved under the item id of the root row still in place, that is, the
                    // previously displayed data set; restoration below looks up the new set's
                    // NodePath.
                    string nodeId = m_rootTable.InnerTable.Rows[0]["ExtPSGridGrouping_ItemId"] as string;
                    GetExpandedRecords(this.Table.Records, ref expandedRecords);

                    // Archive nodes info
                    if (m_expandedItems.ContainsKey(nodeId))
                    {
                        m_expandedItems[nodeId] = expandedRecords;
                    }
                    else
                    {
                        m_expandedItems.Add(nodeId, expandedRecords);
                    }
                }

                /// Release node table and refresh
                if (m_rootTable != null)
                {
                    // Only the root table is replaced; m_nodeTable and m_leafTable stay and are
                    // shared by every data set.
                    m_rootTable.Release();
                }
                m_rootTable = new NodeDataTable();

                #endregion

                #region "Prepare records in leaf table"

                /// Build a new table: build flat table and node trees
                rootRow = m_rootTable.AddRow(this.SelectedDisplayedDataSet.NodePath, null, this.SelectedDisplayedDataSet.NodeId);
                // The root NodeElement styles the top bar, and SetNodeButtonStyle computes node
                // levels relative to it.
                rootRow["ExtPSGridGrouping_NodeElement"] = new NodeElement(rootRow, this.SelectedDisplayedDataSet.NodePath, this.gridSettingInfo.GroupBarSettings);
                
                // Update Flat Table based on the selected node
                this.UpdateFlatTable(null);

                // Set the elements in the proper place in the grid
                if (gridSettingInfo.GridMode == eGridMode.Grid)
                {
                    /// Populate Grid View with info from Flat Table
                    this.DataSource = this.m_flatTable.InnerTable;
                }
                else if (gridSettingInfo.GridMode == eGridMode.Tree)
                {
                    // Relations are reset, then the root table becomes the DataSource and the node
                    // and flat tables join SourceListSet under _NODE_TABLE_NAME and
                    // _LEAF_TABLE_NAME.
                    this.Engine.Table.TableDescriptor.ResetRelations();
                    this.DataSource = m_rootTable.InnerTable;
                    this.Engine.SourceListSet.Add(_NODE_TABLE_NAME, m_nodeTable.InnerTable);
                    this.Engine.SourceListSet.Add(_LEAF_TABLE_NAME, m_flatTable.InnerTable);
                    hasGroupBars = true;
                }
                #endregion

                #region Update some grid view settings
                /// Update some grid view settings
                if (this.Created && this.m_gridDescriptor != null)
                {
                    // Options and widths are refreshed only once the control is created, since
                    // ResizeAllColumns uses the client width.
                    this.m_gridDescriptor.SetTableOptions();
                    this.m_gridDescriptor.ResizeAllColumns(this.ClientSize.Width);
                }

                this.UpdateGridDescriptor();
                if (this.m_gridDescriptor != null)
                {
                    // Re-applies the descriptor's current sort so the new rows are sorted the same
                    // way.
                    this.m_gridDescriptor.SetSortedColumn(this.m_gridDescriptor.GetSortedColumn());
                }
                #endregion

                #region Set Expanded Records and Select the First Element
                // Set node / records expanded appropriately
                if (gridSettingInfo.GridMode == eGridMode.Tree)
                {
                    // Restores the expansion saved for this data set, then expands the first
                    // top-level record so the first node level is shown.
                    if (m_expandedItems.ContainsKey(this.SelectedDisplayedDataSet.NodePath))
                    {
                        SetExpandedRecords(this.Table.Records, m_expandedItems[this.SelectedDisplayedDataSet.NodePath]);
                    }
                    // Set the node at the right expended level
                    if (this.Table.Records.Count > 0)
                    {
                        this.Table.Records[0].SetExpanded(true, true, false);
                    }

                    // Nodes whose NodeElement reports HideNodeStatus are hidden again through node
                    // filters after every rebuild.
                    foreach (DataRow row in m_nodeTable.InnerTable.Rows)
                    {
                        NodeElement node = row["ExtPSGridGrouping_NodeElement"] as NodeElement;
                        if (node != null)
                        {
                            if (node.HideNodeStatus)
                            {
                                HideNode(node.Id);
                            }
                        }
                    }
                }
                #endregion
            }
            // ResumeLayout(true) performs the pending layout at once.
            this.ResumeLayout(true);

            watch.Stop();
        }

        /// <summary>
        /// Keeps the nodes whose NodePath contains the displayed set's NodePath anywhere as a
        /// substring; for example, Root/A matches both Root/A/B and X/Root/A.
        /// </summary>
        private Dictionary<NodeInfo, RowsInfo> GetSelectedGroupNodes(Dictionary<NodeInfo, RowsInfo> nodesCollection)
        {
            Dictionary<NodeInfo, RowsInfo> selectedGrpNodesCollection = new Dictionary<NodeInfo, RowsInfo>();
            foreach (NodeInfo nodeInfo in nodesCollection.Keys)
            {
                if (nodeInfo.NodePath.Contains(this.SelectedDisplayedDataSet.NodePath))
                {
                    selectedGrpNodesCollection.Add(nodeInfo, nodesCollection[nodeInfo]);
                }
            }
            return selectedGrpNodesCollection;
        }

        /// <summary>
        /// Refreshes the descriptor only when UpdateFlatTable added at least one row.
        /// </summary>
        private void UpdateGrid(string changedId)
        {
            if (this.UpdateFlatTable(changedId))
            {
                this.UpdateGridDescriptor();
            }
        }

        private void UpdateGridDescriptor()
        {
            // Setting table column descriptor + hide/show columns + set column widths + filter headers
            if (gridTableStyleInfo != null && this.m_gridDescriptor != null)
            {
                m_gridDescriptor.UpdateDescriptor(gridTableStyleInfo, m_gridDescriptor.GetColumnSize());
            }
        }

        /// <summary>
        /// Refills the flat table from the leaf table with the rows below the root node. With a
        /// null or empty changedId, or one below the root, the flat table is cleared and rebuilt;
        /// otherwise nothing changes. Returns true when at least one row was added. Column default
        /// widths are reset first and recomputed as rows are added.
        /// </summary>
        private bool UpdateFlatTable(string changedId)
        {
            bool returnValue = false;

            foreach (ColumnSettingsInfo columnSetting in this.gridSettingInfo.ColumnSettingsInfo)
            {
                columnSetting.ResetDefaultColumnWidth();
            }
            // The root table must already hold its row; PopulateGridView adds it before calling
            // this.
            string nodeTableName = m_rootTable.InnerTable.Rows[0]["ExtPSGridGrouping_ItemId"] as string;

            Stopwatch watch = Stopwatch.StartNew();

            if (string.IsNullOrEmpty(changedId) ||
                HierarchyLevelList._IsSubElementOf(changedId, nodeTableName))
            {
                this.m_flatTable.Clear();

                List<string> afterNames = new List<string>();
                foreach (DataRow leafRow in m_leafTable.InnerTable.Rows)
                {
                    string rowGuidWithItemGuidId = (string)leafRow[_ROW_AND_NODE_ID_COLUMN_NAME];

                    DataRow flatRow = m_flatTable.FindRow(rowGuidWithItemGuidId);
                    // A leaf row qualifies when its id lies below the root node and its parent id
                    // is not empty.
                    if (HierarchyLevelList._IsSubElementOf(rowGuidWithItemGuidId, nodeTableName) && !string.IsNullOrEmpty((string)leafRow[_ITEMS_PARENT_ID_COLUMN_NAME]))
                    {
                        if (flatRow == null || string.IsNullOrEmpty((string)flatRow[_ITEMS_PARENT_ID_COLUMN_NAME]))
                        {
                            if (gridSettingInfo.GridMode == eGridMode.Grid)
                            {
                                string rowName = (string)leafRow[_ROW_NAME_COLUMN_NAME];

                                // Grid mode keeps only the first row of each name unless
                                // duplicates are allowed; for example, two rows named P under
                                // different nodes produce one row.
                                if (afterNames.Contains(rowName) && !allowDuplicateParameter)
                                    continue;
                                else
                                    afterNames.Add(rowName);
                            }
                            AddRowInRightOrder(leafRow);

                            returnValue = true;
                        }
                    }
                }
            }
            watch.Stop();
            return returnValue;
        }

        /// <summary>
        /// Copies one leaf row into the flat table. The flat row references the same
        /// RowCellDictionary object, so both tables see the same CellElements. Values are written
        /// by position from the leaf table's InternalColumnsCount onward, in settings order.
        /// Example: with 4 internal columns and 3 configured columns, values go to positions 4, 5
        /// and 6.
        /// </summary>
        private void AddRowInRightOrder(DataRow leafDataRow)
        {
            if (leafDataRow != null)
            {
                DataRow flatRow = m_flatTable.AddRow(leafDataRow[_ROW_AND_NODE_ID_COLUMN_NAME] as string, leafDataRow[_ITEMS_PARENT_ID_COLUMN_NAME] as string, leafDataRow[_ROW_NAME_COLUMN_NAME] as string);

                flatRow[_ROW_DICTIONARY_NAME] = leafDataRow[_ROW_DICTIONARY_NAME];

                int colPosition = m_leafTable.InternalColumnsCount;

                RowCellDictionary rowCellDict = flatRow[_ROW_DICTIONARY_NAME] as RowCellDictionary;
                string rowId = flatRow[_ROW_AND_NODE_ID_COLUMN_NAME] as string;
                bool bHide = false;
                Dictionary<string, int> columnHeaderWidthList = new Dictionary<string, int>();
                // One Graphics measures all text for the row and is disposed by the using block.
                using (Graphics graphics = this.CreateGraphics())
                {
                    foreach (ColumnSettingsInfo columnSetting in this.gridSettingInfo.ColumnSettingsInfo)
                    {
                        // Every configured column must have a cell in the row's dictionary, or
                        // this indexer throws.
                        CellElement cell = rowCellDict.Dictionary[columnSetting.Id];
                        // Keys.W concatenates as the letter W, so each measured width includes one
                        // extra wide character as margin.
                        columnHeaderWidthList.Add(columnSetting.Id, (int)graphics.MeasureString(columnSetting.Label + Keys.W, this.Font).Width);


                        if (cell.Info.EditModeValue != null)
                        {
                            flatRow[colPosition] = cell.Info.EditModeValue;
                        }
                        else
                        {
                            flatRow[colPosition] = DBNull.Value;
                        }
                        bHide = bHide || cell.Info.HideRow;

                        ++colPosition;
                    }
                    this.CalculateColumnsDefaultWidth(graphics, columnHeaderWidthList, rowCellDict);
                }
                // Hidden state is applied through row filters once the row exists.
                this.ProcessHideRow(rowId, flatRow);
            }
        }

        /// <summary>
        /// Updates each column's default width from its measured displayed value (empty when null)
        /// and its measured label, both padded with W.
        /// </summary>
        private void CalculateColumnsDefaultWidth(Graphics g, Dictionary<string, int> columnLabelWidthDict, RowCellDictionary rowDict)
        {
            foreach (ColumnSettingsInfo columnSetting in this.gridSettingInfo.ColumnSettingsInfo)
            {
                string valueToCheck = null;
                if (rowDict != null)
                {
                    valueToCheck = rowDict.Dictionary[columnSetting.Id].Info.DisplayedValue;
                }
                if (string.IsNullOrEmpty(valueToCheck))
                {
                    valueToCheck = string.Empty;
                }
                columnSetting.CalculateDefaultWidth(
                    (int)g.MeasureString(valueToCheck + Keys.W, this.Font).Width,
                    columnLabelWidthDict[columnSetting.Id]
                    );
            }
        }

        /// <summary>
        /// A row is hidden when any of its cells has HideRow set and shown otherwise, so a row
        /// whose flags clear becomes visible on the next rebuild.
        /// </summary>
        private void ProcessHideRow(string rowId, DataRow dataRow)
        {
            if (dataRow == null)
            {
                dataRow = m_flatTable.FindRow(rowId);
            }

            if (dataRow != null)
            {
                RowCellDictionary rowDict = dataRow[_ROW_DICTIONARY_NAME] as RowCellDictionary;
                bool rowHide = false;
                foreach (ColumnSettingsInfo columnSetting in this.gridSettingInfo.ColumnSettingsInfo)
                {
                    CellElement cell = rowDict.Dictionary[columnSetting.Id];
                    rowHide = rowHide || cell.Info.HideRow;
                }

                if (rowHide)
                {
                    this.HideRow(new RowDescriptor(rowId));
                }
                else
                {
                    this.ShowRow(new RowDescriptor(rowId));
                }
            }
        }

        #region "Parameters + Nodes Hide Management"

        /// <summary>
        /// Deletes the leaf rows whose parent id is nodeId.
        /// </summary>
        private void ClearNode(string nodeId)
        {
            // Remove the link between this id node and all the parameter ids tied to it
            List<RowDescriptor> paramIds = m_leafTable.SelectRowFromParentId(nodeId);

            foreach (RowDescriptor paramId in paramIds)
            {
                m_leafTable.RemoveRow(paramId.Id, true);
            }
        }

        /// <summary>
        /// Adds only the columns that are missing, so existing columns are never added twice.
        /// DataColumnCollection.Add with a name creates a string column.
        /// </summary>
        private void CreateLeafTableColumns(LeafDataTable dataTable)
        {
            foreach (ColumnSettingsInfo columnSetting in this.gridSettingInfo.ColumnSettingsInfo)
            {
                if (dataTable.InnerTable.Columns[columnSetting.Id] == null)
                {
                    dataTable.InnerTable.Columns.Add(columnSetting.Id);
                }
            }
        }
        #endregion

        #region "Node and cell's style"

        /// <summary>
        /// Computes the node button for a node row from levels relative to the displayed root node.
        /// The root's own bar gets indent 0 and a disabled button; deeper nodes get indent level -
        /// rootLevel - 1. Nodes exactly one level below the root use the Level icons. Example: root
        /// at level 2, node at level 4 gives indent 1 and the plain Right or Down icon.
        /// </summary>
        private void SetNodeButtonStyle(GridTableCellStyleInfo style)
        {
            if (Element.IsRecord(style.TableCellIdentity.DisplayElement))
            {
                NodeButtonStaticInfo nodeButton = new NodeButtonStaticInfo();
                Record record = Element.GetRecord(style.TableCellIdentity.DisplayElement);

                string nodeId = record.PrimaryKeys[0].ToString();

                bool lastLevelNode = false;

                // Indentation to working out.
                int thisLevel = m_hierarchyLevelList.GetRelativeLevelFromPath(nodeId);

                if (this.m_rootTable.InnerTable.Rows.Count > 0)
                {
                    NodeElement rootNode = this.m_rootTable.InnerTable.Rows[0][_NODE_ELEMENT_COLUMN_NAME] as NodeElement;
                    if (rootNode != null)
                    {
                        int rootLevel = m_hierarchyLevelList.GetRelativeLevelFromPath(rootNode.Id);
                        if (thisLevel - rootLevel == 1)
                        {
                            lastLevelNode = true;
                        }
                        nodeButton.FlatStyle = true;
                        if (thisLevel == rootLevel)
                        {
                            nodeButton.Indent = 0;
                            nodeButton.Enabled = false;
                        }
                        else
                        {
                            nodeButton.Indent = thisLevel - rootLevel - 1;
                            nodeButton.Enabled = true;
                        }
                    }

                    // Expanded nodes show a Down icon and collapsed nodes a Right icon, using the
                    // Level variant for nodes one level below the root.
                    if (record.IsExpanded)
                    {
                        if (lastLevelNode)
                        {
                            nodeButton.ButtonImage = m_imageListGroupBarIcon.Images[(int)eGridButtonImage.DownLevel];
                        }
                        else
                        {
                            nodeButton.ButtonImage = m_imageListGroupBarIcon.Images[(int)eGridButtonImage.Down];
                        }
                    }
                    else
                    {
                        if (lastLevelNode)
                        {
                            nodeButton.ButtonImage = m_imageListGroupBarIcon.Images[(int)eGridButtonImage.RightLevel];
                        }
                        else
                        {
                            nodeButton.ButtonImage = m_imageListGroupBarIcon.Images[(int)eGridButtonImage.Right];
                        }
                    }
                    style.Tag = nodeButton;
                }
            }
        }

        /// <summary>
        /// A node's own style wins only when it names a font with a positive size. Otherwise bar
        /// colours come from the settings: the last hierarchy level gets the solid main colour and
        /// other levels a vertical gradient to the dark colour. When UniversalNodeStyle is set,
        /// every level gets the gradient.
        /// </summary>
        private void SetNodeStyle(NodeElement node, GridTableCellStyleInfoEventArgs e)
        {
            if (node != null)
            {
                bool default_setting = true;
                StyleDefinitionSetting nodeStyle = node.Style;
                SetNodeButtonStyle(e.Style);

                if (nodeStyle != null)
                {
                    if (nodeStyle.FontName != string.Empty && nodeStyle.FontSize > 0)
                    {
                        default_setting = false;
                    }
                }

                if (!default_setting)
                {
                    e.Style.BackColor = nodeStyle.BackColor;
                    e.Style.TextColor = nodeStyle.FontColor;
                    e.Style.Font.Facename = nodeStyle.FontName;
                    e.Style.Font.Bold = nodeStyle.Bold;
                    e.Style.Font.Italic = nodeStyle.Italic;
                    e.Style.Font.Size = nodeStyle.FontSize;
                }
                else if (this.gridSettingInfo != null)
                {
                    if (!this.gridSettingInfo.UniversalNodeStyle)
                    {
                        //-->DEFINE GROUP BARS COLOR MODIFICATION HERE-->
                        if (m_hierarchyLevelList.IsLastLevel(node.Id))
                        {
                            e.Style.Interior = new BrushInfo(this.gridSettingInfo.GroupBarMainColor);
                        }
                        else
                        {
                            e.Style.Interior = new BrushInfo(GradientStyle.Vertical, this.gridSettingInfo.GroupBarMainColor, this.gridSettingInfo.GroupBarDarkColor);
                        }
                    }
                    else
                    {
                        e.Style.Interior = new BrushInfo(GradientStyle.Vertical, this.gridSettingInfo.GroupBarMainColor, this.gridSettingInfo.GroupBarDarkColor);
                    }
                }

                // Marks the node as styled after each style query.
                node.IsStyleApplied = true;
            }
        }

        /// <summary>
        /// Styles a parameter cell. Its cell type comes from the cell info, with buttons shown only
        /// while the cell is edited. When not edited, a null DisplayedValue gives a disabled static
        /// cell with the hatched brush. Otherwise read-only colours apply, then the cell's own
        /// style sets colours and font, a bitmap or a check box. Selected cells get a derived
        /// selection colour.
        /// </summary>
        private void SetCellStyle(CellElement cell, DataRow dataRow, GridTableCellStyleInfoEventArgs e)
        {
            if (cell.Info.CellType != null && this.gridSettingInfo != null && this.gridSettingInfo.EditionWidgetSettings != null)
            {
                e.Style.CellType = cell.Info.CellType;
                e.Style.Tag = cell;
                if (cell.IsEdited)
                {
                    e.Style.ShowButtons = GridShowButtons.Show;
                }
                else
                {
                    e.Style.ShowButtons = GridShowButtons.Hide;
                }
            }
            if (!cell.IsEdited)
            {
                StyleDefinitionSetting cellStyle = cell.Style;

                if (cell.Info.DisplayedValue == null)
                {
                    e.Style.Enabled = false;
                    e.Style.CellType = GridCellTypeName.Static;
                    e.Style.Interior = this.gridTableStyleInfo.InvalidCellStyle;
                }
                else
                {
                    // The column read-only colour takes precedence over the cell read-only colour.
                    if (cell.IsColumnReadOnly)
                    {
                        e.Style.BackColor = this.gridSettingInfo.ReadOnlyColumnBackColor;
                    }
                    else if (cell.IsReadOnly)
                    {
                        e.Style.BackColor = this.gridSettingInfo.ReadOnlyCellBackColor;
                    }

                    if (cell.ColumnDisplayType == eColumnDisplayType.ReadOnly && cell.DefaultStyleType == eStyleType._Bitmap)
                    {
                        e.Style.CellType = GridCellTypeName.Static;
                    }

                    if (cell.Style != null)
                    {
                        if (cell.Style.StyleType == eStyleType._CellValue)
                        {
                            // The font is applied only when the style names a font with a positive
                            // size; otherwise only the colours are applied.
                            if (cell.Style.FontName != string.Empty && cellStyle.FontSize > 0)
                            {
                                e.Style.BackColor = cellStyle.BackColor;
                                e.Style.TextColor = cellStyle.FontColor;
                                e.Style.Font.Facename = cellStyle.FontName;
                                e.Style.Font.Bold = cellStyle.Bold;
                                e.Style.Font.Italic = cellStyle.Italic;
                                e.Style.Font.Size = cellStyle.FontSize;
                            }
                            else
                            {
                                e.Style.BackColor = cellStyle.BackColor;
                                e.Style.TextColor = cellStyle.FontColor;
                            }

                        }
                        else if (cell.Style.StyleType == eStyleType._Bitmap)
                        {
                            System.Drawing.Image bitmapImage = cell.Style.GetBitmapImage(cellStyle.BitmapPath);
                            if (bitmapImage != null)
                            {
                                // Scales the height to keep the aspect ratio at the display width,
                                // capped below the row height. Example: a 32x16 image shown 20
                                // wide gives 16 * 20 / 32 = 10; with a row height of 10 it becomes
                                // 9.
                                int bitmapImageHeight = bitmapImage.Height * cell.Style.BitmapDisplayWidth / bitmapImage.Width;
                                if (bitmapImageHeight >= this.TableOptions.RecordRowHeight)
                                {
                                    bitmapImageHeight = this.TableOptions.RecordRowHeight - 1;
                                }
                                // GetThumbnailImage requires an abort callback and callback data;
                                // IntPtr.Zero is passed as the data.
                                e.Style.BackgroundImage = bitmapImage.GetThumbnailImage(cellStyle.BitmapDisplayWidth, bitmapImageHeight, new Image.GetThumbnailImageAbort(this.ExtPSGridGrouping_GetThumbnailImageAbort), IntPtr.Zero);
                                switch (cell.Style.BitmapDisplayMode)
                                {
                                    case eBitmapDisplayMode._Fit:
                                        e.Style.BackgroundImageMode = GridBackgroundImageMode.Fit;
                                        break;
                                    case eBitmapDisplayMode._Stretch:
                                        e.Style.BackgroundImageMode = GridBackgroundImageMode.Stretch;
                                        break;
                                    case eBitmapDisplayMode._Center:
                                    default:
                                        e.Style.BackgroundImageMode = GridBackgroundImageMode.Center;
                                        break;
                                }

                            }
                            // Bitmap cells are made static so they do not open an editor.
                            e.Style.CellType = GridCellTypeName.Static;
                        }
                        else if (cell.Style.StyleType == eStyleType._CheckBox)
                        {
                            e.Style.CellType = GridCellTypeName.CheckBox;
                            // Check boxes are disabled for read-only cells.
                            e.Style.Enabled = !cell.IsReadOnly;
                            e.Style.HorizontalAlignment = GridHorizontalAlignment.Center;
                        }
                    }
                }
                if (cell.IsSelected)
                {
                    // The selection colour is derived from whatever back colour was set above.
                    e.Style.BackColor = StyleDefinitionSetting._GetSelectionBackColor(e.Style.BackColor);
                }
            }
            if (e.Style.CellType == GridCellTypeName.CheckBox && e.Style.HorizontalAlignment != GridHorizontalAlignment.Center)
            {
                e.Style.HorizontalAlignment = GridHorizontalAlignment.Center;
            }
        }



        #endregion

        #region "Table appareance properties management"

        /// <summary>
        /// Tree mode sets row 0's height to 0; grid mode sizes row 0 to its content. Does nothing
        /// before GridBuilt.
        /// </summary>
        private void SetRowHeights()
        {
            if (this.GridBuilt)
            {
                if (this.gridSettingInfo.GridMode == eGridMode.Tree)
                {
                    this.TableControl.Model.RowHeights.SetRange(0, 0, 0);
                }
                else
                {
                    this.TableControl.Model.RowHeights.ResizeToFit(GridRangeInfo.Rows(0, 0));
                }
            }
        }
        #endregion

        #region "Event Management"
        /// <summary>
        /// Subscribes every grid, model, flat-table and table-control handler.
        /// RemoveTableEventHandlers detaches the same set, so any handler added here needs a
        /// matching removal there. The ColumnChanged subscription binds to the current m_flatTable,
        /// so this must run after that table is created.
        /// </summary>
        private void AddTableEventHandlers()
        {
            this.TableControlPrepareViewStyleInfo += new GridTableControlPrepareViewStyleInfoEventHandler(this.ExtPSGridGrouping_TableControlPrepareViewStyleInfo);
            this.TableControlDrawCellDisplayText += new GridTableControlDrawCellDisplayTextEventHandler(this.ExtPSGridGrouping_TableControlDrawCellDisplayText);
            this.TableControlDrawCell += new GridTableControlDrawCellEventHandler(this.ExtPSGridGrouping_TableControlDrawCell);
            this.TableControlCurrentCellStartEditing += new GridTableControlCancelEventHandler(this.ExtPSGridGrouping_TableControlCurrentCellStartEditing);
            this.TableControlCurrentCellEditingComplete += new GridTableControlEventHandler(this.ExtPSGridGrouping_TableControlCurrentCellEditingComplete);
            this.TableControlCheckBoxClick += new GridTableControlCellClickEventHandler(this.ExtPSGridGrouping_TableControlCheckBoxClick);
            this.TableControlCurrentCellChanging += new GridTableControlCancelEventHandler(this.ExtPSGridGrouping_TableControlCurrentCellChanging);
            this.TableControlCurrentCellChanged += new GridTableControlEventHandler(this.ExtPSGridGrouping_TableControlCurrentCellChanged);
            this.TableControlCellButtonClicked += new GridTableControlCellButtonClickedEventHandler(this.ExtPSGridGrouping_TableControlCellButtonClicked);
            this.TableControlCellClick += new GridTableControlCellClickEventHandler(this.ExtPSGridGrouping_TableControlCellClick);

            // The model's copy path raises ClipboardCopy for both Ctrl+C and the menu item.
            this.TableModel.ClipboardCopy += new GridCutPasteEventHandler(TableModel_ClipboardCopy);
            this.TableControlKeyDown += new GridTableControlKeyEventHandler(ExtPSGridGrouping_TableControlKeyDown);

            this.QueryCellStyleInfo += new GridTableCellStyleInfoEventHandler(ExtPSGridGrouping_QueryCellStyleInfo);

            this.m_flatTable.InnerTable.ColumnChanged += new DataColumnChangeEventHandler(m_flatTable_ColumnChanged);

            this.TableControl.ControlAdded += new ControlEventHandler(OnControlAddedOrRemoved);
            this.TableControl.ControlRemoved += new ControlEventHandler(OnControlAddedOrRemoved);
        }

        /// <summary>
        /// The custom check box renderer can start its own editing without StartEditing. In that
        /// case the cell is put into edited state here, and the cell change is cancelled if the
        /// cell refuses.
        /// </summary>
        private void ExtPSGridGrouping_TableControlCurrentCellChanging(object sender, GridTableControlCancelEventArgs e)
        {
            if (e.TableControl.CurrentCell != null && e.TableControl.CurrentCell.Renderer is Controls.ExtPSGridGrouping.UIModel.CustomCellModels.CheckBoxCellRenderer
                && (e.TableControl.CurrentCell.Renderer as CheckBoxCellRenderer).IsInCustomizedEditing)
            {
                this.currentCellInEditing = m_flatTable.GetCell(e.TableControl, e.TableControl.CurrentCell.RowIndex, e.TableControl.CurrentCell.ColIndex);
                if (currentCellInEditing != null && !currentCellInEditing.SetEditedState(true))
                {
                    e.Inner.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Once the current cell has changed, ends any edited state that a check box edit left
        /// behind.
        /// </summary>
        private void ExtPSGridGrouping_TableControlCurrentCellChanged(object sender, GridTableControlEventArgs e)
        {
            if (e.TableControl.CurrentCell != null && e.TableControl.CurrentCell.Renderer.CurrentStyle.CellType == GridCellTypeName.CheckBox
                && currentCellInEditing != null && currentCellInEditing.IsEdited)
            {
                currentCellInEditing.SetEditedState(false);
            }
        }

        /// <summary>
        /// Removing a new delegate instance works because delegates compare by target and method.
        /// The ColumnChanged handler is removed only while the flat table exists, so this must run
        /// before ReleaseDataSourceTables.
        /// </summary>
        private void RemoveTableEventHandlers()
        {
            if (m_flatTable != null)
            {
                m_flatTable.InnerTable.ColumnChanged -= new DataColumnChangeEventHandler(m_flatTable_ColumnChanged);
            }
            this.QueryCellStyleInfo -= ExtPSGridGrouping_QueryCellStyleInfo;

            this.TableModel.ClipboardCopy -= TableModel_ClipboardCopy;
            this.TableControlKeyDown -= new GridTableControlKeyEventHandler(ExtPSGridGrouping_TableControlKeyDown);

            this.TableControlPrepareViewStyleInfo -= this.ExtPSGridGrouping_TableControlPrepareViewStyleInfo;
            this.TableControlDrawCellDisplayText -= this.ExtPSGridGrouping_TableControlDrawCellDisplayText;
            this.TableControlDrawCell -= this.ExtPSGridGrouping_TableControlDrawCell;
            this.TableControlCurrentCellStartEditing -= this.ExtPSGridGrouping_TableControlCurrentCellStartEditing;
            this.TableControlCurrentCellEditingComplete -= this.ExtPSGridGrouping_TableControlCurrentCellEditingComplete;
            this.TableControlCheckBoxClick -= this.ExtPSGridGrouping_TableControlCheckBoxClick;
            this.TableControlCurrentCellChanging -= this.ExtPSGridGrouping_TableControlCurrentCellChanging;
            this.TableControlCurrentCellChanged -= this.ExtPSGridGrouping_TableControlCurrentCellChanged;
            this.TableControlCellButtonClicked -= this.ExtPSGridGrouping_TableControlCellButtonClicked;
            this.TableControlCellClick -= new GridTableControlCellClickEventHandler(this.ExtPSGridGrouping_TableControlCellClick);

            this.TableControl.ControlAdded -= new ControlEventHandler(OnControlAddedOrRemoved);
            this.TableControl.ControlRemoved -= new ControlEventHandler(OnControlAddedOrRemoved);
        }

        #endregion

        #region "INTERFACE IMPLEMENTATION"
        public bool SelectDisplayedData(string dataSetId)
        {
            return true;
        }

        #region "Cell Readonly Management"
        /// <summary>
        /// Only the row's CurrentValue cell is updated, first in the leaf table and then in the
        /// flat table.
        /// </summary>
        public void SetCellReadOnlyState(CellValueChangedEventArgs cellReadonlyChangedEventArgs)
        {
            if (m_leafTable != null)
            {
                CellElement cellElement = m_leafTable.GetCell(cellReadonlyChangedEventArgs.RowId, "CurrentValue");

                if (cellElement != null && cellElement.Info != null)
                {
                    cellElement.UpdateCellReadOnlyElementInfo(cellReadonlyChangedEventArgs);
                }
            }

            if (m_flatTable != null)
            {
                CellElement cellElement = m_flatTable.GetCell(cellReadonlyChangedEventArgs.RowId, "CurrentValue");

                if (cellElement != null && cellElement.Info != null)
                {
                    cellElement.UpdateCellReadOnlyElementInfo(cellReadonlyChangedEventArgs);
                }
            }
        }
        #endregion

        #region "Parameter Readonly Management"
        // Network Config Upgrade: Readonly When Configuration is ON/OFF
        public void SetParameterReadOnly(List<String> parameterIdList, bool readOnly, bool allowModification)
        {
            // Updates the read-only state of every CurrentValue cell of each listed parameter
            // through nodeCellDictionary, which must already be built; unknown ids are ignored.
            // Drawing is suspended around the loop.
            this.BeginUpdate();

            foreach (String paramId in parameterIdList)
            {
                if (nodeCellDictionary.ContainsKey(paramId))
                {
                    foreach (CellElement cellElement in nodeCellDictionary[paramId])
                    {
                        cellElement.UpdateCellReadOnlyInfo(readOnly, allowModification);
                    }
                }
            }

            // EndUpdate(true) ends the batch, and Refresh then repaints the whole control.
            this.EndUpdate(true);
            this.Refresh();
        }
        #endregion

        #region "Cell Default & Range Management"

        /// <summary>
        /// Updates the default and range information in both tables, then repaints.
        /// </summary>
        public void SetDefaultAndRangeCells(CellValueChangedEventArgs cellDefaultAndRangeChangedEventArgs)
        {
            if (m_flatTable != null)
            {
                CellElement cellElement = m_flatTable.GetCell(cellDefaultAndRangeChangedEventArgs.RowId, cellDefaultAndRangeChangedEventArgs.ColId);

                if (cellElement != null && cellElement.Info != null)
                {
                    cellElement.UpdateCellDefaultAndRangeElementInfo(cellDefaultAndRangeChangedEventArgs);
                }
            }
            if (m_leafTable != null)
            {
                CellElement cellElement = m_leafTable.GetCell(cellDefaultAndRangeChangedEventArgs.RowId, cellDefaultAndRangeChangedEventArgs.ColId);
                if (cellElement != null && cellElement.Info != null)
                {
                    cellElement.UpdateCellDefaultAndRangeElementInfo(cellDefaultAndRangeChangedEventArgs);
                }
            }
            this.Refresh();
        }

        #endregion
        #endregion
        #region "Grid Panel is Read only"
        /// <summary>
        /// Applies allowModification to the CurrentValue cell of every leaf row of every data set.
        /// </summary>
        public void SetAllowModificationValueInIndividualCells(bool allowModification)
        {

            //This method is updating the CurrentValue Cell for corresponding readonly status and Edited attributes

            foreach (DataRow leafRow in m_leafTable.InnerTable.Rows)
            {
                RowCellDictionary dataDict = leafRow[_ROW_DICTIONARY_NAME] as RowCellDictionary;
                if (dataDict != null)
                {
                    if (dataDict.Dictionary.ContainsKey("CurrentValue"))
                    {
                        CellElement cell = dataDict.Dictionary["CurrentValue"];

                        if (cell != null)
                        {
                            cell.UpdateCellReadOnlyElementInfo(allowModification);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The same update, limited to rows of the given groups that exist in the leaf table. Every
        /// RowsInfo in newNode must be non-null.
        /// </summary>
        public void SetAllowModificationValueInIndividualCellsForNewGrp(bool allowModification, IDictionary<NodeInfo, RowsInfo> newNode)
        {

            //This method is updating the CurrentValue Cell for newly added in Grp and also to existing cell onto corresponding readonly status and Edited attributes
            foreach (RowsInfo rowInfo in newNode.Values)
            {
                foreach (RowInfo newRow in rowInfo)
                {
                    DataRow leafRow = m_leafTable.FindRow(newRow.ParameterPath);

                    if (leafRow != null)
                    {
                        RowCellDictionary dataDict = leafRow[_ROW_DICTIONARY_NAME] as RowCellDictionary;
                        if (dataDict != null)
                        {
                            if (dataDict.Dictionary.ContainsKey("CurrentValue"))
                            {
                                CellElement cell = dataDict.Dictionary["CurrentValue"];

                                if (cell != null)
                                {
                                    cell.UpdateCellReadOnlyElementInfo(allowModification);
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion
        #endregion
    }
}
