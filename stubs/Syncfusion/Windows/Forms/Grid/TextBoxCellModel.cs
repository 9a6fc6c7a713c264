// Stand-in for the missing third-party grid control: TextBoxCellModel (the built-in editable text cell type).
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Grid
{
    public class TextBoxCellModel : GridCellModelBase
    {
        public TextBoxCellModel(GridModel grid)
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
