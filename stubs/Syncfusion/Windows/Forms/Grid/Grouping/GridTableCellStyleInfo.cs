// Stand-in for the missing third-party grid control: GridTableCellStyleInfo (cell style of a grouping grid, with the cell it is for).

namespace Syncfusion.Windows.Forms.Grid.Grouping
{
    public class GridTableCellStyleInfo : GridStyleInfo
    {
        public GridTableCellStyleInfo()
        {
        }

        public GridTableCellStyleInfo(GridTableCellStyleInfoIdentity identity)
        {
            TableCellIdentity = identity;
        }

        public GridTableCellStyleInfoIdentity TableCellIdentity { get; internal set; }
    }
}
