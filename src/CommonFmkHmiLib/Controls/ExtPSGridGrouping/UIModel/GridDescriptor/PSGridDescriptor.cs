/*
 * Implements the grid descriptor for the parameter grid by forwarding almost every call to one
 * FlatGridDescriptor built on the grid's table descriptor. Only two things are handled here. The
 * node filters are kept in a private collection that callers fill, and read only through copies.
 * The record row height is set after the table options, from the grid settings' default font. The
 * hierarchy levels passed in tree mode are only kept for callers; grid mode passes null.
 */
using System.Collections.Generic;
using GUILibraryInterfaces.DataObjects.ExtPSGridGrouplingModel;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid.Grouping;

namespace CommonFmkHmiLib.Controls.ExtPSGridGrouping.UIModel.GridDescriptor
{
    /// <summary>
    /// The descriptor of the parameter grid: the parameter columns are set up by a flat grid
    /// descriptor on the grid's table descriptor; in tree mode it also keeps the hierarchy levels
    /// and the filters that hide nodes (group bars).
    /// </summary>
    public class PSGridDescriptor : IGridDescriptor
    {
        private readonly GridGroupingControl grid;
        private readonly GridSettingInfo gridSetting;
        /// <summary>
        /// Built once in the constructor for both modes, so column, sort, order, filter and width
        /// calls all reach the same table descriptor.
        /// </summary>
        private readonly BaseGridDescriptor columnsDescriptor;
        /// <summary>
        /// Never replaced: SetNodeRecordFilters refills it in place and GetNodeRecordFilters hands
        /// out copies, so no caller holds a reference to it.
        /// </summary>
        private readonly RecordFilterDescriptorCollection nodeRecordFilters = new RecordFilterDescriptorCollection();

        /// <summary>Grid mode: one flat table of parameters.</summary>
        public PSGridDescriptor(GridGroupingControl grid, GridSettingInfo gridSetting, GridTableStyleInfo gridTableStyleInfo)
            : this(grid, gridSetting, null, gridTableStyleInfo)
        {
        }

        /// <summary>Tree mode: nodes of the hierarchy levels with their parameters.</summary>
        public PSGridDescriptor(GridGroupingControl grid, GridSettingInfo gridSetting, HierarchyLevelList hierarchyLevels, GridTableStyleInfo gridTableStyleInfo)
        {
            this.grid = grid;
            this.gridSetting = gridSetting;
            HierarchyLevels = hierarchyLevels;
            // grid.TableDescriptor is read here, so the grid must not be null; gridSetting is
            // passed on as given.
            columnsDescriptor = new FlatGridDescriptor(grid.TableDescriptor, gridSetting, gridTableStyleInfo);
        }

        /// <summary>The hierarchy levels (null in grid mode).</summary>
        public HierarchyLevelList HierarchyLevels { get; private set; }

        public void ResizeAllColumns(int iGridClientWidth)
        {
            columnsDescriptor.ResizeAllColumns(iGridClientWidth);
        }

        /// <summary>Fits the columns to the grid width left beside its vertical scroll bar (when shown).</summary>
        public void ResizeAllColumns(Syncfusion.Windows.Forms.VScrollBarCustomDraw verticalScrollBar)
        {
            int width = grid.ClientSize.Width;
            if (verticalScrollBar != null && verticalScrollBar.Visible)
            {
                // Example: a client width of 500 and a visible 17-pixel bar give 483; with no bar
                // or a hidden one, all 500 pixels are used.
                width -= verticalScrollBar.Width;
            }
            columnsDescriptor.ResizeAllColumns(width);
        }

        public void ResizeColumn(string columnId, int width)
        {
            columnsDescriptor.ResizeColumn(columnId, width);
        }

        public void SetTableOptions()
        {
            columnsDescriptor.SetTableOptions();
            // Runs after the column descriptor's table options, so the row height written here is
            // the one that stays.
            UpdateGridHeaderBarHeight();
        }

        public void SetTableStyles(GridTableStyleInfo gridTableStyleInfo)
        {
            columnsDescriptor.SetTableStyles(gridTableStyleInfo);
        }

        public void UpdateDescriptor(GridTableStyleInfo gridTableStyleInfo, Dictionary<string, int> columnSizeDict)
        {
            columnsDescriptor.UpdateDescriptor(gridTableStyleInfo, columnSizeDict);
        }

        /// <summary>Sets the row height of the grid from its default font.</summary>
        public void UpdateGridHeaderBarHeight()
        {
            if (gridSetting == null || gridSetting.DefaultFont == null)
            {
                // Without settings or a default font, the row height is left as it is.
                return;
            }
            // Font height plus 8, raised to ColumnHeaderHeight when that is larger: a font height
            // of 13 gives 21, a header height of 24 makes it 24, and a header height of 18 keeps
            // 21.
            int height = gridSetting.DefaultFont.Height + 8;
            if (gridSetting.ColumnHeaderHeight > height)
            {
                height = gridSetting.ColumnHeaderHeight;
            }
            grid.TableDescriptor.TableOptions.RecordRowHeight = height;
        }

        public void SetSortedColumn(SortColumnDescriptorCollection sortedColumns)
        {
            columnsDescriptor.SetSortedColumn(sortedColumns);
        }

        public SortColumnDescriptorCollection GetSortedColumn()
        {
            return columnsDescriptor.GetSortedColumn();
        }

        public void SetColumnsOrder(GridVisibleColumnDescriptorCollection columnOrder)
        {
            columnsDescriptor.SetColumnsOrder(columnOrder);
        }

        public GridVisibleColumnDescriptorCollection GetColumnsOrder()
        {
            return columnsDescriptor.GetColumnsOrder();
        }

        public void SetRecordFilters(RecordFilterDescriptorCollection recordFilters)
        {
            columnsDescriptor.SetRecordFilters(recordFilters);
        }

        public RecordFilterDescriptorCollection GetRecordFilters()
        {
            return columnsDescriptor.GetRecordFilters();
        }

        /// <summary>The filters hiding nodes (tree mode); a copy.</summary>
        public RecordFilterDescriptorCollection GetNodeRecordFilters()
        {
            RecordFilterDescriptorCollection copy = new RecordFilterDescriptorCollection();
            // A new collection is built on each call, so changes to the result do not reach the
            // stored filters.
            copy.InitializeFrom(nodeRecordFilters);
            return copy;
        }

        public void SetNodeRecordFilters(RecordFilterDescriptorCollection recordFilters)
        {
            // Cleared first so that only the given filters remain; null leaves no node filters.
            nodeRecordFilters.Clear();
            if (recordFilters != null)
            {
                nodeRecordFilters.InitializeFrom(recordFilters);
            }
        }

        public Dictionary<string, int> GetColumnSize()
        {
            return columnsDescriptor.GetColumnSize();
        }

        public void SetColumnSize(Dictionary<string, int> columnSizeDict)
        {
            columnsDescriptor.SetColumnSize(columnSizeDict);
        }

        public void SetColumnHeader(string columnId, string columnHeader)
        {
            columnsDescriptor.SetColumnHeader(columnId, columnHeader);
        }

        public void Release()
        {
            columnsDescriptor.Release();
            // HierarchyLevels is not cleared here.
            nodeRecordFilters.Clear();
        }
    }
}
