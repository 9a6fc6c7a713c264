// Stand-in for the missing third-party grid control: GridCheckBoxCellRenderer (renderer of check box cells).
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Grid
{
    public class GridCheckBoxCellRenderer : GridCellRendererBase
    {
        public GridCheckBoxCellRenderer(Control grid, GridCellModelBase cellModel)
            : base(grid, cellModel)
        {
        }
    }
}
