/*
 * Sets up a Syncfusion grouping table descriptor for a flat list, driven by the column settings in
 * GridSettingInfo. SetTableOptions builds the column set and table options. ResizeAllColumns then
 * uses the base sizing and visibility helpers to fit the columns to the client width. Sort, column
 * order, filter and size state are copied in and out of the descriptor so they can be saved and
 * restored. A label change on a column setting reaches OnColumnLabelChanged through the handler
 * the base constructor registers, and updates that column's header.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;

using GUILibraryInterfaces.DataObjects.Common;

using GUILibraryInterfaces.DataObjects.ExtPSGridGrouplingModel;

using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Drawing;

namespace CommonFmkHmiLib.Controls.ExtPSGridGrouping.UIModel.GridDescriptor
{
    /// <summary>
    /// Contain the descriptor of the Syncfusion grid designed to display a flat collection
    /// </summary>
    internal sealed class FlatGridDescriptor : BaseGridDescriptor
    {
        #region Constructor & Destructor

        /// <summary>
        /// Initializes a new instance of the FlatGridDescriptor class using specified parameters
        /// </summary>
        /// <param name="gridDescriptor"></param>
        /// <param name="gridSetting"></param>
        public FlatGridDescriptor(GridTableDescriptor gridDescriptor, GridSettingInfo gridSetting, GridTableStyleInfo gridTableStyleInfo) :
            base(gridDescriptor, gridSetting, gridTableStyleInfo)
        {
        }

        #endregion Constructor & Destructor

        #region Event handlers

        /// <summary>
        /// Called when column label of CGridSettingInfo changed.
        /// </summary>
        /// <param name="strColumnId"></param>
        /// <param name="strNewLabel"></param>
        protected override void OnColumnLabelChanged(object sender, string strColumnId, string strNewLabel)
        {
            base.OnColumnLabelChanged(sender, strColumnId, strNewLabel);

            // The null check skips label changes for ids that have no column in the descriptor.
            GridColumnDescriptor columnDesc = m_gridDescriptor.Columns[strColumnId];
            if (columnDesc != null)
            {
                // An empty label becomes a single space, the same rule LoadLeafColumns applies, so
                // a header is never left blank.
                if (string.IsNullOrEmpty(strNewLabel))
                {
                    columnDesc.HeaderText = new string(' ', 1);
                }
                else
                {
                    columnDesc.HeaderText = strNewLabel;
                }
            }
        }

        #endregion Event handlers

        #region IGridDescriptor Members

        /// <summary>
        /// Resize the columns to fit the grid
        /// </summary>
        /// <param name="iGridClientWidth"></param>
        public override void ResizeAllColumns(int iGridClientWidth)
        {
            // Indent and row header widths are subtracted and the result is clamped at zero. For
            // example, 500 with a row header of 20 and the indent hidden gives 480.
            // CalculateColumnsWidth then sets the widths and returns the ids that do not fit.
            // UpdateVisibleColumns removes those ids and puts the others back next to their
            // nearest visible neighbour.
            int iClientWidth = BaseGridDescriptor._GetColumnHeadersClientWidth(m_gridDescriptor.TableOptions, iGridClientWidth);

            // Get columns to hide
            string[] columnsIdToHide = CalculateColumnsWidth(m_gridDescriptor.Columns, iClientWidth);

            // Update visible columns
            UpdateVisibleColumns(m_gridDescriptor.VisibleColumns, columnsIdToHide);
        }

        /// <summary>
        /// Sets the width as given, with no floor at DefaultColWidth as ResizeAllColumns applies.
        /// </summary>
        public override void ResizeColumn(string columnId, int width)
        {
            m_gridDescriptor.Columns[columnId].Width = width;
        }

        /// <summary>
        /// Covers every descriptor column, including the leaf-table columns. Dictionary.Add throws
        /// if two columns share a name.
        /// </summary>
        public override Dictionary<string, int> GetColumnSize()
        {
            Dictionary<string, int> sizeDictionary = new Dictionary<string, int>();
            foreach (GridColumnDescriptor columnDescriptor in m_gridDescriptor.Columns)
            {
                sizeDictionary.Add(columnDescriptor.Name, columnDescriptor.Width);
            }
            return sizeDictionary;
        }

        /// <summary>
        /// Only columns with a matching key change; extra keys in the dictionary are ignored.
        /// </summary>
        public override void SetColumnSize(Dictionary<string, int> columnSizeDict)
        {
            foreach (GridColumnDescriptor columnDescriptor in m_gridDescriptor.Columns)
            {
                if (columnSizeDict.ContainsKey(columnDescriptor.Name))
                {
                    columnDescriptor.Width = columnSizeDict[columnDescriptor.Name];
                }
            }
        }

        /// <summary>
        /// LoadLeafColumns clears and rebuilds Columns and VisibleColumns, so widths or order set
        /// before this call are lost. Call this first, then resize or restore sizes.
        /// </summary>
        public override void SetTableOptions()
        {
            // Sets all columns collection including additional leaf columns data
            LoadLeafColumns(m_gridDescriptor);

            // Frozen column
            m_gridDescriptor.FrozenColumn = String.Empty;
            // The first column is frozen only when it is always visible and cannot be moved;
            // otherwise FrozenColumn keeps the String.Empty set above.
            if (m_gridSetting.ColumnSettingsInfo.Count > 0 &&
                m_gridSetting.ColumnSettingsInfo[0].AlwaysVisible &&
                !m_gridSetting.ColumnSettingsInfo[0].IsMoveable)
            {
                m_gridDescriptor.FrozenColumn = m_gridSetting.ColumnSettingsInfo[0].Id;
            }

            m_gridDescriptor.TopLevelGroupOptions.ShowColumnHeaders = m_gridSetting.DisplayColumnHeader;
            m_gridDescriptor.TopLevelGroupOptions.ShowCaption = false;
            m_gridDescriptor.TopLevelGroupOptions.ShowAddNewRecordBeforeDetails = false;

            m_gridDescriptor.TableOptions.ShowRowHeader = m_gridSetting.DisplayRowHeader;
            // With the indent hidden, _GetColumnHeadersClientWidth never subtracts IndentWidth for
            // this grid.
            m_gridDescriptor.TableOptions.ShowTableIndent = false;

            m_gridDescriptor.ChildGroupOptions.ShowAddNewRecordBeforeDetails = false;
        }

        public override void SetTableStyles(GridTableStyleInfo gridTableStyleInfo)
        {
            m_gridDescriptor.TableOptions.GridVisualStyles = gridTableStyleInfo.HeaderBarStyle;
            m_gridDescriptor.TableOptions.GridLineBorder = new GridBorder(GridBorderStyle.Solid, gridTableStyleInfo.GridLineColor, GridBorderWeight.Thin);

            m_gridDescriptor.Appearance.AnyRecordFieldCell.Interior = BrushInfo.Empty;
            m_gridDescriptor.Appearance.AnyRecordFieldCell.BackColor = gridTableStyleInfo.GridBackColor;
            // All borders are set and then top and left are cleared, so each cell draws only its
            // right and bottom edges.
            m_gridDescriptor.Appearance.AnyRecordFieldCell.Borders.All = gridTableStyleInfo.GridBorder;
            m_gridDescriptor.Appearance.AnyRecordFieldCell.Borders.Top = GridBorder.Empty;
            m_gridDescriptor.Appearance.AnyRecordFieldCell.Borders.Left = GridBorder.Empty;

            m_gridDescriptor.Appearance.AnyCell.Font = new GridFontInfo(gridTableStyleInfo.DefaultFont);
            m_gridDescriptor.Appearance.AnyCell.TextColor = gridTableStyleInfo.DefaultTextColor;
        }

        /// <summary>
        /// Only styles and sizes are reapplied; columns, order, sorting and filters are left as
        /// they are.
        /// </summary>
        public override void UpdateDescriptor(GridTableStyleInfo gridSetting, Dictionary<string, int> columnSizeDict)
        {
            SetTableStyles(gridSetting);
            SetColumnSize(columnSizeDict);
        }

        #region Sort
        public override void SetSortedColumn(SortColumnDescriptorCollection sortedColumns)
        {
            // The rank entry is added to the passed collection after it has been assigned. An
            // empty input therefore ends up holding one ascending ExtPSGridGrouping_Rank sort.
            this.m_gridDescriptor.SortedColumns = sortedColumns;

            // The descriptor must contain the same number of SortColumnDescriptor that the list 
            // of columns or at least the columns that are applied to the tableGroup.
            // If it doesn't, we add the missing SortColumnDescriptor ourselves. 
            if (sortedColumns.Count == 0)
            {
                sortedColumns.Add(new SortColumnDescriptor("ExtPSGridGrouping_Rank", ListSortDirection.Ascending));
            }
        }

        public override SortColumnDescriptorCollection GetSortedColumn()
        {
            SortColumnDescriptorCollection sortColumnDescriptorCollection = new SortColumnDescriptorCollection();

            // Copied into a new collection with the rank sort removed. A saved sort then holds
            // only user columns, and restoring an empty one lets SetSortedColumn add the rank sort
            // again.
            sortColumnDescriptorCollection.InitializeFrom(this.m_gridDescriptor.SortedColumns);

            if (sortColumnDescriptorCollection.Contains("ExtPSGridGrouping_Rank"))
            {
                sortColumnDescriptorCollection.Remove("ExtPSGridGrouping_Rank");
            }

            return sortColumnDescriptorCollection;
        }
        #endregion

        #region Order
        public override void SetColumnsOrder(GridVisibleColumnDescriptorCollection columnOrder)
        {
            // InitializeFrom refills the descriptor's own collection instead of replacing the
            // instance.
            this.m_gridDescriptor.VisibleColumns.InitializeFrom(columnOrder);
        }

        public override GridVisibleColumnDescriptorCollection GetColumnsOrder()
        {
            // The caller gets a separate collection filled by InitializeFrom, not the descriptor's
            // own VisibleColumns.
            GridVisibleColumnDescriptorCollection gridVisibleColumnDescriptorCollection = new GridVisibleColumnDescriptorCollection();

            gridVisibleColumnDescriptorCollection.InitializeFrom(
                this.m_gridDescriptor.VisibleColumns);

            return gridVisibleColumnDescriptorCollection;
        }
        #endregion

        #region Filter
        public override void SetRecordFilters(RecordFilterDescriptorCollection recordFilters)
        {
            // Replaces the descriptor's filters with the contents of the given collection.
            this.m_gridDescriptor.RecordFilters.InitializeFrom(recordFilters);
        }

        public override RecordFilterDescriptorCollection GetRecordFilters()
        {
            // Returns a separate collection filled from the descriptor's filters, paired with
            // SetRecordFilters for saving and restoring.
            RecordFilterDescriptorCollection recordFilters = new RecordFilterDescriptorCollection();
            recordFilters.InitializeFrom(this.m_gridDescriptor.RecordFilters);

            return recordFilters;
        }
        #endregion Filter

        #endregion IGridDescriptor Members
    }
}
