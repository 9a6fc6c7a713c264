// Stand-in for the missing third-party grid control: GridTableCellType.
namespace Syncfusion.Windows.Forms.Grid.Grouping
{
    public enum GridTableCellType
    {
        EmptyCell,
        CaptionCell,
        ColumnHeaderCell,
        RecordFieldCell,
        RecordRowHeaderCell,
        ColumnHeaderRowHeaderCell
    }
}
