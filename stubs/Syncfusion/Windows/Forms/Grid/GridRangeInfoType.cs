// Stand-in for the missing third-party grid control: GridRangeInfoType.
namespace Syncfusion.Windows.Forms.Grid
{
    public enum GridRangeInfoType
    {
        Empty,
        Cells,
        Rows,
        Cols,
        Table
    }
}
