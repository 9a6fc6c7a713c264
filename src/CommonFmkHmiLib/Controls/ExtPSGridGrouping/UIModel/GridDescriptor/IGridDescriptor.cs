/*
 * Declares what the parameter grid needs from the object that configures its Syncfusion table
 * descriptor. Layout calls (resizing, table options, styles, headers) act on the descriptor
 * directly. The get/set pairs read out and put back the sort, visible column order, record
 * filters, node filters and column widths. Release ends the object's use.
 */
using System.Collections.Generic;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid.Grouping;

namespace CommonFmkHmiLib.Controls.ExtPSGridGrouping.UIModel.GridDescriptor
{
    /// <summary>
    /// What the parameter grid asks of the object that sets up its table descriptor: columns,
    /// their order, widths, sort and filters, table options and styles.
    /// </summary>
    public interface IGridDescriptor
    {
        void ResizeAllColumns(int iGridClientWidth);

        void ResizeColumn(string columnId, int width);

        void SetTableOptions();

        void SetTableStyles(GridTableStyleInfo gridTableStyleInfo);

        void UpdateDescriptor(GridTableStyleInfo gridTableStyleInfo, Dictionary<string, int> columnSizeDict);

        void SetSortedColumn(SortColumnDescriptorCollection sortedColumns);

        SortColumnDescriptorCollection GetSortedColumn();

        void SetColumnsOrder(GridVisibleColumnDescriptorCollection columnOrder);

        GridVisibleColumnDescriptorCollection GetColumnsOrder();

        void SetRecordFilters(RecordFilterDescriptorCollection recordFilters);

        RecordFilterDescriptorCollection GetRecordFilters();

        /// <summary>
        /// Node record filters are a separate collection from the record filters returned by
        /// GetRecordFilters.
        /// </summary>
        RecordFilterDescriptorCollection GetNodeRecordFilters();

        void SetNodeRecordFilters(RecordFilterDescriptorCollection recordFilters);

        Dictionary<string, int> GetColumnSize();

        void SetColumnSize(Dictionary<string, int> columnSizeDict);

        void SetColumnHeader(string columnId, string columnHeader);

        void Release();
    }
}
