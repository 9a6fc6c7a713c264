// Stand-in for the missing third-party grid control: NumericUpDownCellModel (the built-in number spinner cell type).
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Grid
{
    public class NumericUpDownCellModel : GridCellModelBase
    {
        public NumericUpDownCellModel(GridModel grid)
            : base(grid)
        {
        }

        public override bool IsEditable
        {
            get { return true; }
        }

        public override GridCellRendererBase CreateRenderer(Control control)
        {
            return new GridCellRendererBase(control, this);
        }
    }
}
