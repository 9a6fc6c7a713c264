// Stand-in for the missing third-party grid control: ComboBoxCellModel (the built-in choice list cell type).
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Grid
{
    public class ComboBoxCellModel : GridCellModelBase
    {
        public ComboBoxCellModel(GridModel grid)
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
