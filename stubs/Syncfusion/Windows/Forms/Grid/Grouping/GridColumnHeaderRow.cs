// Stand-in for the missing third-party grid control: GridColumnHeaderRow (the row of column headers, display row 1).
using Syncfusion.Grouping;

namespace Syncfusion.Windows.Forms.Grid.Grouping
{
    public class GridColumnHeaderRow : Element
    {
    }
}
