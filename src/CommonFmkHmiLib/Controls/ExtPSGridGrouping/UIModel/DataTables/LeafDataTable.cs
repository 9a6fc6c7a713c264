using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CommonFmkHmiLib.Controls.ExtPSGridGrouping.UIModel.Dictionaries;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid.Grouping;

namespace CommonFmkHmiLib.Controls.ExtPSGridGrouping.UIModel.DataTables
{
    /// <summary>
    /// The parameter rows of the grid; each row holds the RowCellDictionary of its cells and its
    /// rank (insertion order, the default sort). It also keeps the selected cells.
    /// </summary>
    public class LeafDataTable : ItemDataTable
    {
        public const string RowDictionaryColumnName = "ExtPSGridGrouping_RowDictionary";
        public const string RankColumnName = "ExtPSGridGrouping_Rank";

        private readonly List<SelectedCellIdentity> selectedCellRange = new List<SelectedCellIdentity>();
        private int nextRank;

        public LeafDataTable()
            : base("ExtPSGridGrouping_LeafTable")
        {
        }

        /// <summary>The selected cells, in selection order.</summary>
        public List<SelectedCellIdentity> SelectedCellRange
        {
            get { return selectedCellRange; }
        }

        protected override void AddInternalColumns(DataTable table)
        {
            table.Columns.Add(RowDictionaryColumnName, typeof(object));
            table.Columns.Add(RankColumnName, typeof(int));
        }

        protected override void InitializeRow(DataRow row)
        {
            row[RankColumnName] = nextRank++;
        }

        protected override void OnRowRemoving(DataRow row)
        {
            RowCellDictionary cells = row[RowDictionaryColumnName] as RowCellDictionary;
            if (cells != null)
            {
                selectedCellRange.RemoveAll(s => s.CellElement != null && cells.Dictionary.ContainsValue(s.CellElement));
            }
        }

        /// <summary>The cell of a row id and column id, or null.</summary>
        public CellElement GetCell(string rowId, string colId)
        {
            return GetCell(FindRow(rowId), colId);
        }

        /// <summary>The cell shown at a grid cell (and its row), or null.</summary>
        public CellElement GetCell(GridTableCellStyleInfoIdentity identity, out DataRow dataRow)
        {
            dataRow = null;
            if (identity == null || identity.Column == null)
            {
                return null;
            }
            dataRow = GetRow(identity.DisplayElement);
            return GetCell(dataRow, identity.Column.Name);
        }

        /// <summary>The cell at a row and column index of a table control, or null.</summary>
        public CellElement GetCell(GridTableControl tableControl, int rowIndex, int colIndex)
        {
            if (tableControl == null || tableControl.Table == null)
            {
                return null;
            }
            ElementCollection elements = tableControl.Table.DisplayElements;
            if (rowIndex < 0 || rowIndex >= elements.Count)
            {
                return null;
            }
            GridVisibleColumnDescriptorCollection columns = tableControl.TableDescriptor.VisibleColumns;
            int columnPosition = colIndex - 1;
            if (columnPosition < 0 || columnPosition >= columns.Count)
            {
                return null;
            }
            return GetCell(GetRow(elements[rowIndex]), columns[columnPosition].Name);
        }

        /// <summary>Makes a cell the only selected cell (null or an empty identity clears the selection).</summary>
        public void SelectCell(SelectedCellIdentity cell, bool multiSelection)
        {
            SelectCell(cell, Keys.None, multiSelection);
        }

        /// <summary>
        /// Changes the selection for a click with modifier keys: Control toggles the cell in a
        /// multi-selection; otherwise the cell becomes the only selected cell (an empty identity
        /// clears the selection).
        /// </summary>
        public void SelectCell(SelectedCellIdentity cell, Keys modifierKeys, bool multiSelection)
        {
            bool add = multiSelection && (modifierKeys & Keys.Control) == Keys.Control;
            if (!add)
            {
                foreach (SelectedCellIdentity selected in selectedCellRange)
                {
                    if (selected.CellElement != null)
                    {
                        selected.CellElement.SetSelectedState(false);
                    }
                }
                selectedCellRange.Clear();
            }
            if (cell == null || cell.CellElement == null)
            {
                return;
            }
            int index = selectedCellRange.FindIndex(s => s.CellElement == cell.CellElement);
            if (index >= 0)
            {
                if (add)
                {
                    selectedCellRange[index].CellElement.SetSelectedState(false);
                    selectedCellRange.RemoveAt(index);
                }
                return;
            }
            if (cell.CellElement.SetSelectedState(true))
            {
                selectedCellRange.Add(cell);
            }
        }

        private static CellElement GetCell(DataRow row, string colId)
        {
            if (row == null || colId == null)
            {
                return null;
            }
            RowCellDictionary cells = row[RowDictionaryColumnName] as RowCellDictionary;
            CellElement cell;
            return cells != null && cells.Dictionary.TryGetValue(colId, out cell) ? cell : null;
        }
    }
}
