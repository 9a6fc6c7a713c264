// Stand-in for the missing third-party grid control: GridCaptionRow (the caption row above a table, display row 0).
using Syncfusion.Grouping;

namespace Syncfusion.Windows.Forms.Grid.Grouping
{
    public class GridCaptionRow : Element
    {
    }
}
