// Stand-in for the missing third-party grid control: GridRangeInfo (a block of rows, columns or cells).
namespace Syncfusion.Windows.Forms.Grid
{
    /// <summary>
    /// Holds a range kind and bounds; Rows and Cols zero the unused bounds, Table spans to
    /// int.MaxValue, and ContainsRow accepts any row for Table or Cols.
    /// </summary>
    public class GridRangeInfo
    {
        private GridRangeInfo(GridRangeInfoType rangeType, int top, int left, int bottom, int right)
        {
            RangeType = rangeType;
            Top = top;
            Left = left;
            Bottom = bottom;
            Right = right;
        }

        public GridRangeInfoType RangeType { get; private set; }
        public int Top { get; private set; }
        public int Left { get; private set; }
        public int Bottom { get; private set; }
        public int Right { get; private set; }

        public static GridRangeInfo Rows(int top, int bottom)
        {
            return new GridRangeInfo(GridRangeInfoType.Rows, top, 0, bottom, 0);
        }

        public static GridRangeInfo Cols(int left, int right)
        {
            return new GridRangeInfo(GridRangeInfoType.Cols, 0, left, 0, right);
        }

        public static GridRangeInfo Cell(int row, int col)
        {
            return new GridRangeInfo(GridRangeInfoType.Cells, row, col, row, col);
        }

        public static GridRangeInfo Cells(int top, int left, int bottom, int right)
        {
            return new GridRangeInfo(GridRangeInfoType.Cells, top, left, bottom, right);
        }

        public static GridRangeInfo Table()
        {
            return new GridRangeInfo(GridRangeInfoType.Table, 0, 0, int.MaxValue, int.MaxValue);
        }

        public bool ContainsRow(int row)
        {
            return RangeType == GridRangeInfoType.Table || RangeType == GridRangeInfoType.Cols || (row >= Top && row <= Bottom);
        }
    }
}
