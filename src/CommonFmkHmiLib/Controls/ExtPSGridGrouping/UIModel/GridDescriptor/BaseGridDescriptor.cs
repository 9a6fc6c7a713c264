using System;
using System.Collections.Generic;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Grouping;

using GUILibraryInterfaces.DataObjects.ExtPSGridGrouplingModel;

using CommonFmkHmiLib.Controls.ExtPSGridGrouping.UIModel.DataTables;

namespace CommonFmkHmiLib.Controls.ExtPSGridGrouping.UIModel.GridDescriptor
{
    /// <summary>
    /// A base for grid descriptor
    /// </summary>
    internal abstract class BaseGridDescriptor : IGridDescriptor
    {
        #region Data Member

        /// <summary>
        /// The grid descriptor
        /// </summary>
        protected GridTableDescriptor m_gridDescriptor;
        /// <summary>
        /// The grid's setting
        /// </summary>
        protected GridSettingInfo m_gridSetting;
        /// <summary>
        /// Style passed in at construction. The flat descriptor's SetTableStyles and
        /// UpdateDescriptor use the style given to them, not this field.
        /// </summary>
        protected GridTableStyleInfo MGridTableStyleInfo;
        #endregion Data Member

        #region Abstract methods
        /// <summary>
        /// Takes the full grid client width. Indent and row header widths are subtracted before the
        /// columns are fitted.
        /// </summary>
        public abstract void ResizeAllColumns(int iGridClientWidth);
        public abstract void ResizeColumn(string columnId, int width);

        public abstract void SetTableOptions();

        public abstract void SetTableStyles(GridTableStyleInfo gridTableStyleInfo);
        /// <summary>
        /// Applies the style first and then the column sizes, so saved widths are set after the
        /// styling.
        /// </summary>
        public abstract void UpdateDescriptor(GridTableStyleInfo gridTableStyleInfo, Dictionary<string, int> columnSizeDict);
        #region Sort
        public abstract void SetSortedColumn(SortColumnDescriptorCollection sortedColumns);
        public abstract SortColumnDescriptorCollection GetSortedColumn();
        #endregion

        #region Order
        public abstract void SetColumnsOrder(GridVisibleColumnDescriptorCollection columnOrder);
        public abstract GridVisibleColumnDescriptorCollection GetColumnsOrder();
        #endregion

        #region Filter
        public abstract void SetRecordFilters(RecordFilterDescriptorCollection recordFilters);
        public abstract RecordFilterDescriptorCollection GetRecordFilters();
        #endregion Filter

        #region Column Size
        public abstract Dictionary<string, int> GetColumnSize();
        public abstract void SetColumnSize(Dictionary<string, int> columnSizeDict);
        #endregion Column Size

        #endregion Abstract methods

        #region Constructor & Destructor

        /// <summary>
        /// Initializes a new instance of the BaseGridDescriptor class using specified parameters
        /// </summary>
        /// <param name="gridDescriptor"></param>
        /// <param name="gridSetting"></param>
        public BaseGridDescriptor(GridTableDescriptor gridDescriptor, GridSettingInfo gridSetting, GridTableStyleInfo gridTableStyleInfo)
        {
            m_gridDescriptor = gridDescriptor;
            m_gridSetting = gridSetting;
            MGridTableStyleInfo = gridTableStyleInfo;
            AddEventHandlers();
        }

        /// <summary>
        /// The finalizer unhooks the LabelChanged handlers as a fallback. While a handler is still
        /// attached, the settings objects keep this instance reachable, so the finalizer cannot run
        /// until Release has been called or the settings themselves become unreachable.
        /// </summary>
        ~BaseGridDescriptor()
        {
            RemoveEventHandlers();
        }

        #endregion Constructor & Destructor

        #region Public method

        /// <summary>
        /// By default there are no node-level filters. Descriptors without a node level return
        /// null, so callers must handle null.
        /// </summary>
        public virtual RecordFilterDescriptorCollection GetNodeRecordFilters()
        {
            return null;
        }

        public virtual void SetNodeRecordFilters(RecordFilterDescriptorCollection recordFilters)
        {
        }

        /// <summary>
        /// Compares with an exact, case-sensitive Equals. Every column whose Name matches gets the
        /// header.
        /// </summary>
        public void SetColumnHeader(string columnId, string columnHeader)
        {
            foreach (GridColumnDescriptor column in m_gridDescriptor.Columns)
            {
                if (column.Name.Equals(columnId))
                {
                    column.HeaderText = columnHeader;
                }
            }
        }        
        #endregion Public method

        #region IGridDescriptor Members

        /// <summary>
        /// Release all resource
        /// </summary>
        public virtual void Release()
        {
            RemoveEventHandlers();
        }
        #endregion

        #region Event handlers

        /// <summary>
        /// Called when column label of CGridSettingInfo changed.
        /// </summary>
        /// <param name="strColumnId"></param>
        /// <param name="strNewLabel"></param>
        protected virtual void OnColumnLabelChanged(object sender, string strColumnId, string strNewLabel)
        {
        }

        #endregion Event handlers

        #region Private method

        /// <summary>
        /// Gets the width needed to display the column headers with the indicated table options,
        /// given a client width.
        /// </summary>
        /// <param name="tableOptions"></param>
        /// <param name="width"></param>
        /// <returns>The width needed to display the column headers</returns>
        protected static int _GetColumnHeadersClientWidth(GridTableOptionsStyleInfo tableOptions, int iWidth)
        {
            // Example: a width of 500 with a 20 pixel indent and a 30 pixel row header gives 450.
            // The result is clamped at 0, so a tiny grid never yields a negative width.
            int iClientWidth = iWidth;

            // Adjust for indent and row headers

            if (tableOptions.ShowTableIndent)
                iClientWidth -= tableOptions.IndentWidth;

            if (tableOptions.ShowRowHeader)
                iClientWidth -= tableOptions.RowHeaderWidth;

            iClientWidth = Math.Max(iClientWidth, 0);

            return iClientWidth;
        }

        /// <summary>
        /// Change the columns' width to fit the grid
        /// </summary>
        /// <param name="columnDescCollection"></param>
        /// <param name="iClientWidth"></param>
        /// <returns></returns>
        protected string[] CalculateColumnsWidth(GridColumnDescriptorCollection columnDescCollection, int iClientWidth)
        {
            // Each pass through the loop below hides at most one auto-hide column. The loop ends
            // when the columns fit or no candidates are left, so it runs at most once per
            // candidate plus one final pass.
            bool bAgain = true; // check to fit the grid or not
            int gridWidth = 0; // the grid width
            int totalDefaultColWidth = 0;
            int totalFixedWidth = 0;
            // Index of the last non-fixed column. It takes whatever width the proportional columns
            // leave, so rounding loss goes to that column. If every column is fixed, it stays 0.
            int columnDynamicIndex = 0;
            // the columns that must be hidden to fit the grid
            List<string> columnToHide = new List<string>();
            // the width of each column calculate
            int[] resizeWidth = new int[m_gridSetting.ColumnSettingsInfo.Count];

            // The columns auto hide
            List<ColumnSettingsInfo> auto_hide_columnInfo = new List<ColumnSettingsInfo>();

            int index;
            for (index = 0; index < m_gridSetting.ColumnSettingsInfo.Count; index++)
            {
                // A column is an auto-hide candidate when it is not AlwaysVisible or is already
                // Hidden. A Hidden column is also placed in columnToHide from the start, so it can
                // appear in that list twice.
                resizeWidth[index] = 0;
                // the default width am is saved to restore if columns are in auto hide status
                if (!m_gridSetting.ColumnSettingsInfo[index].AlwaysVisible ||
                    m_gridSetting.ColumnSettingsInfo[index].Hidden)
                {
                    // the column will appear in auto hide status
                    auto_hide_columnInfo.Add(m_gridSetting.ColumnSettingsInfo[index]);
                }

                if (m_gridSetting.ColumnSettingsInfo[index].Hidden)
                {
                    // the column is in auto hide status initialy
                    columnToHide.Add(m_gridSetting.ColumnSettingsInfo[index].Id);
                }
                
            }

            // After sorting, element 0 is always the next column to give up its space when the
            // grid is too narrow.
            auto_hide_columnInfo.Sort(ColumnSettingsInfo._CompareToByAutoHideOrder);
                
            // Totals are summed over all columns, including initially hidden ones. Only later
            // hiding subtracts a column's default width.
            for (index = 0; index < m_gridSetting.ColumnSettingsInfo.Count; index++)
            {
                if (m_gridSetting.ColumnSettingsInfo[index].IsFixedSize)
                {
                    totalFixedWidth += m_gridSetting.ColumnSettingsInfo[index].DefaultColWidth;
                }
                else
                {
                    totalDefaultColWidth += m_gridSetting.ColumnSettingsInfo[index].DefaultColWidth;
                    columnDynamicIndex = index;
                }
            }

            while(bAgain)
            {
                gridWidth = 0;
                // Calculate columns' width
                for (index = 0; index < m_gridSetting.ColumnSettingsInfo.Count; index++)
                {
                    int calculateWidth = 0;

                    if (m_gridSetting.ColumnSettingsInfo[index].IsFixedSize)
                    {
                        calculateWidth = m_gridSetting.ColumnSettingsInfo[index].DefaultColWidth;
                    }
                    else if (index == columnDynamicIndex)
                    {
                        // The remainder column gets the width minus the fixed total minus the
                        // widths already summed to its left. Columns to its right are not deducted
                        // here.
                        calculateWidth = iClientWidth - totalFixedWidth - gridWidth; // the remaining width
                    }
                    else
                    {
                        // Get the new width proportionally
                        if (totalDefaultColWidth > 0)
                        {
                            // Example: 600 free pixels, a default of 100 and a total of 300 gives
                            // 600 * 100 / 300 = 200. Integer division drops the fraction.
                            calculateWidth = (iClientWidth - totalFixedWidth) * m_gridSetting.ColumnSettingsInfo[index].DefaultColWidth
                                / totalDefaultColWidth;
                        }
                        else
                        {
                            calculateWidth = 0;
                        }

                    }

                    // A column is never set narrower than its default width. When space is short,
                    // the total therefore overflows and triggers hiding, rather than shrinking
                    // columns below their defaults.
                    resizeWidth[index] = Math.Max(m_gridSetting.ColumnSettingsInfo[index].DefaultColWidth,
                        calculateWidth);

                    // the total of width
                    if (!m_gridSetting.ColumnSettingsInfo[index].IsFixedSize
                        && !columnToHide.Contains(m_gridSetting.ColumnSettingsInfo[index].Id))
                        gridWidth += resizeWidth[index];
                }

                // Fixed widths stay in the comparison. Hiding a column reduces the matching total,
                // so the next pass spreads that freed space over the remaining columns.
                if (gridWidth + totalFixedWidth > iClientWidth && auto_hide_columnInfo.Count > 0)
                {
                    if (auto_hide_columnInfo[0].IsFixedSize)
                        totalFixedWidth -= auto_hide_columnInfo[0].DefaultColWidth;
                    else
                        totalDefaultColWidth -= auto_hide_columnInfo[0].DefaultColWidth;

                    columnToHide.Add(auto_hide_columnInfo[0].Id);
                    auto_hide_columnInfo.RemoveAt(0);
                }
                else
                {
                    // no more column to hide
                    bAgain = false;
                }
            }

            // Set the columns' width
            for (index = 0; index < m_gridSetting.ColumnSettingsInfo.Count; index++)
            {
                // Widths are written to every configured column, hidden ones included. The
                // descriptor collection must contain each settings Id.
                columnDescCollection[m_gridSetting.ColumnSettingsInfo[index].Id].Width = resizeWidth[index];
            }

            // returns the columns which will not be displayed
            return columnToHide.ToArray();
        }

        /// <summary>
        /// Update the collection of visible columns
        /// </summary>
        /// <param name="visibleColumns"></param>
        /// <param name="columnsIdToHide"></param>
        protected void UpdateVisibleColumns(GridVisibleColumnDescriptorCollection visibleColumns, string[] columnsIdToHide)
        {
            // A List copy is used for the Contains lookups below.
            List<string> lstColumnIdsToHide = new List<string>(columnsIdToHide);

            foreach (string colId in columnsIdToHide)
            {
                if (visibleColumns.Contains(colId))
                {
                    visibleColumns.Remove(colId);
                }
            }

            // Make visible the hidden columns if there is a place.
            foreach (ColumnSettingsInfo columnSettingInfo in m_gridSetting.ColumnSettingsInfo)
            {
                // Re-shows columns that are no longer hidden. Each one is placed next to its
                // nearest non-hidden neighbour in settings order, so the user's reordering is kept
                // as far as possible.
                if (!lstColumnIdsToHide.Contains(columnSettingInfo.Id) && !visibleColumns.Contains(columnSettingInfo.Id))
                {
                    int index = m_gridSetting.ColumnSettingsInfo.IndexOf(columnSettingInfo) - 1;

                    // Find a visible column at the left
                    for (; index >= 0 && lstColumnIdsToHide.Contains(
                        m_gridSetting.ColumnSettingsInfo[index].Id); index--) ;

                    if (index < 0)
                    {
                        // No visible column at the left
                        // Find a visible column at the right
                        index = m_gridSetting.ColumnSettingsInfo.IndexOf(columnSettingInfo) + 1;
                        for (; index < m_gridSetting.ColumnSettingsInfo.Count &&
                            lstColumnIdsToHide.Contains(m_gridSetting.ColumnSettingsInfo[index].Id); index++) ;

                        if (index == m_gridSetting.ColumnSettingsInfo.Count)
                        {
                            // No visible column at the right
                            // Add at the end
                            visibleColumns.Add(columnSettingInfo.Id);
                        }
                        else
                        {
                            // Insert at the current index of the column visible
                            int indexInserting = 0;
                            // If the right-hand neighbour is not in visibleColumns, IndexOf
                            // returns -1. Math.Max then inserts at the front.
                            indexInserting = Math.Max(0,
                                visibleColumns.IndexOf(m_gridSetting.ColumnSettingsInfo[index].Id));
                            visibleColumns.Insert(indexInserting, columnSettingInfo.Id);
                        }
                    }
                    else
                    {
                        // Insert at right of the column visible
                        int indexInserting = visibleColumns.IndexOf(m_gridSetting.ColumnSettingsInfo[index].Id) + 1;
                        visibleColumns.Insert(indexInserting, columnSettingInfo.Id);
                    }
                }
            }
        }

        /// <summary>
        /// Load the information from CGridSettingInfo into the CGridColumnSettingInfo
        /// </summary>
        /// <param name="gridDescriptor"></param>
        protected void LoadLeafColumns(GridTableDescriptor gridDescriptor)
        {
            //Load additional columns
            LeafDataTable leafTable = new LeafDataTable();

            // Rebuilds the whole column set. Leaf table columns come first as static read-only
            // cells, followed by the configured columns.
            gridDescriptor.Columns.Clear();

            foreach (System.Data.DataColumn dataColumn in leafTable.InnerTable.Columns)
            {
                GridColumnDescriptor columnDescriptor = new GridColumnDescriptor(dataColumn.Caption);
                // AnyRecordFieldCell must be readonly
                columnDescriptor.ReadOnly = true;
                columnDescriptor.Appearance.AnyRecordFieldCell.CellType = GridCellTypeName.Static;
                gridDescriptor.Columns.Add(columnDescriptor);
            }

            foreach (ColumnSettingsInfo columnSettingInfo in m_gridSetting.ColumnSettingsInfo)
            {
                GridColumnDescriptor columnDescriptor = new GridColumnDescriptor(columnSettingInfo.Id);

                columnDescriptor.ReadOnly = false;
                if (columnSettingInfo.AllowFilter)
                {
                    // This cell type name must match a cell model registered on the grid under
                    // that name.
                    columnDescriptor.Appearance.ColumnHeaderCell.CellType = "FilterColumnHeader";
                }
                if (columnSettingInfo.ColumnDisplayType == eColumnDisplayType.Normal &&
                    columnSettingInfo.StyleType == GUILibraryInterfaces.DataObjects.Common.eStyleType.ReadOnlyCell)
                {
                    columnDescriptor.Appearance.AnyRecordFieldCell.CellType = GridCellTypeName.Static;
                }
                else if (columnSettingInfo.ColumnDisplayType == eColumnDisplayType.Checkbox)
                {
                    columnDescriptor.Appearance.AnyRecordFieldCell.CellType = GridCellTypeName.CheckBox;
                }
                else
                {
                    // Edit mode
                    columnDescriptor.Appearance.AnyRecordFieldCell.CellType = GridCellTypeName.TextBox;
                }

                // No Label at all leads to issue when moving column around -> place a blank label
                if (string.IsNullOrEmpty(columnSettingInfo.Label))
                {
                    // A single space is used instead of an empty string; the existing comment
                    // above gives the reason.
                    columnDescriptor.HeaderText = new string(' ', 1);
                }
                else
                {
                    columnDescriptor.HeaderText = columnSettingInfo.Label;
                }

                gridDescriptor.Columns.Add(columnDescriptor);
			}

            // Initialize VisibleColumns
            gridDescriptor.VisibleColumns.Clear();
            foreach (ColumnSettingsInfo columnSettingInfo in m_gridSetting.ColumnSettingsInfo)
            {
                gridDescriptor.VisibleColumns.Add(columnSettingInfo.Id);
            }
        }

        /// <summary>
        /// Add handler for CGridSettingInfo's events.
        /// </summary>
        private void AddEventHandlers()
        {
            // AddEventHandlers and RemoveEventHandlers iterate over the same list. A column added
            // to the settings afterwards would therefore never be unsubscribed.
            if (m_gridSetting != null)
            {
                foreach (ColumnSettingsInfo columnSettingInfo in m_gridSetting.ColumnSettingsInfo)
                {
                    columnSettingInfo.LabelChanged +=
                    new ColumnSettingsInfo.LabelChangedEventHandler(this.OnColumnLabelChanged);
                }
            }
        }

        /// <summary>
        /// Remove handler from CGridSettingInfo's events.
        /// </summary>
        private void RemoveEventHandlers()
        {
            if (m_gridSetting != null)
            {
                foreach (ColumnSettingsInfo columnSettingInfo in m_gridSetting.ColumnSettingsInfo)
                {
                    columnSettingInfo.LabelChanged -=
                        new ColumnSettingsInfo.LabelChangedEventHandler(this.OnColumnLabelChanged);
                }
            }
        }

        #endregion Private method
    }
}
