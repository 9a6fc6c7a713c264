/*
 * Identifies one selected cell of the grouping grid, with its table control and its row and column
 * index when they are known; an index of -1 means the position is unknown.
 */
using Syncfusion.Windows.Forms.Grid.Grouping;

namespace CommonFmkHmiLib.Controls.ExtPSGridGrouping.UIModel
{
    /// <summary>A selected cell: the cell element and, when known, where it is shown (table control, row and column index).</summary>
    public class SelectedCellIdentity
    {
        public SelectedCellIdentity()
        {
            RowIndex = -1;
            ColIndex = -1;
        }

        public SelectedCellIdentity(CellElement cellElement)
            : this()
        {
            CellElement = cellElement;
        }

        public SelectedCellIdentity(GridTableControl tableControl, int rowIndex, int colIndex, CellElement cellElement)
        {
            TableControl = tableControl;
            RowIndex = rowIndex;
            ColIndex = colIndex;
            CellElement = cellElement;
        }

        public GridTableControl TableControl { get; private set; }

        public int RowIndex { get; private set; }

        public int ColIndex { get; private set; }

        public CellElement CellElement { get; private set; }

        public bool IsEmpty
        {
            // Depends only on CellElement, so a cell given a position but a null element still
            // counts as empty.
            get { return CellElement == null; }
        }

        public override string ToString()
        {
            // Reads RowId and ColumnId from the cell's Info; for example, row id P1 and column
            // Value give P1[Value].
            return CellElement != null ? CellElement.Info.RowId + "[" + CellElement.Info.ColumnId + "]" : "(none)";
        }
    }
}
