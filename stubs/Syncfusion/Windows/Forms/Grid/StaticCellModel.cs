// Stand-in for the missing third-party grid control: StaticCellModel (the built-in non-editable text cell type).
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Grid
{
    public class StaticCellModel : GridCellModelBase
    {
        public StaticCellModel(GridModel grid)
            : base(grid)
        {
        }

        public override bool IsEditable
        {
            get { return false; }
        }

        public override GridCellRendererBase CreateRenderer(Control control)
        {
            return new GridCellRendererBase(control, this);
        }
    }
}
