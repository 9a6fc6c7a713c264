// Stand-in for the missing third-party grid control: GridTableDescriptorAppearance (base styles of the cells of a table).
namespace Syncfusion.Windows.Forms.Grid.Grouping
{
    public class GridTableDescriptorAppearance
    {
        public GridTableDescriptorAppearance()
        {
            AnyCell = new GridTableCellStyleInfo();
            AnyRecordFieldCell = new GridTableCellStyleInfo();
            ColumnHeaderCell = new GridTableCellStyleInfo();
            AnyHeaderCell = new GridTableCellStyleInfo();
            RecordFieldCell = new GridTableCellStyleInfo();
            AlternateRecordFieldCell = new GridTableCellStyleInfo();
        }

        public GridTableCellStyleInfo AnyCell { get; private set; }
        public GridTableCellStyleInfo AnyRecordFieldCell { get; private set; }
        public GridTableCellStyleInfo RecordFieldCell { get; private set; }
        public GridTableCellStyleInfo AlternateRecordFieldCell { get; private set; }
        public GridTableCellStyleInfo ColumnHeaderCell { get; private set; }
        public GridTableCellStyleInfo AnyHeaderCell { get; private set; }
    }
}
