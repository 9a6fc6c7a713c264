// Stand-in for the missing third-party grid control: GridTableCellStyleInfoIdentity (which cell of which table a style is for).
using Syncfusion.Grouping;

namespace Syncfusion.Windows.Forms.Grid.Grouping
{
    public class GridTableCellStyleInfoIdentity
    {
        public GridTableCellStyleInfoIdentity(GridTable table, int rowIndex, int colIndex, Element displayElement, GridColumnDescriptor column)
        {
            Table = table;
            RowIndex = rowIndex;
            ColIndex = colIndex;
            DisplayElement = displayElement;
            Column = column;
        }

        public GridTable Table { get; private set; }
        public int RowIndex { get; private set; }
        public int ColIndex { get; private set; }
        public Element DisplayElement { get; private set; }

        /// <summary>The column of the cell; null for cells outside the columns (row headers).</summary>
        public GridColumnDescriptor Column { get; private set; }
    }
}
