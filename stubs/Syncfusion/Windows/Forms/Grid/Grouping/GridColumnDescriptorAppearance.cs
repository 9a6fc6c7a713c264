// Stand-in for the missing third-party grid control: GridColumnDescriptorAppearance (styles of the cells of one column).
namespace Syncfusion.Windows.Forms.Grid.Grouping
{
    public class GridColumnDescriptorAppearance
    {
        public GridColumnDescriptorAppearance()
        {
            AnyRecordFieldCell = new GridTableCellStyleInfo();
            ColumnHeaderCell = new GridTableCellStyleInfo();
        }

        public GridTableCellStyleInfo AnyRecordFieldCell { get; private set; }
        public GridTableCellStyleInfo ColumnHeaderCell { get; private set; }
    }
}
