// Stand-in for the missing third-party grid control: CheckBoxCellModel (the built-in check box cell type).
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Grid
{
    public class CheckBoxCellModel : GridCellModelBase
    {
        public CheckBoxCellModel(GridModel grid)
            : base(grid)
        {
        }

        public override bool IsEditable
        {
            get { return true; }
        }

        public override GridCellRendererBase CreateRenderer(Control control)
        {
            return new GridCheckBoxCellRenderer(control, this);
        }
    }
}
