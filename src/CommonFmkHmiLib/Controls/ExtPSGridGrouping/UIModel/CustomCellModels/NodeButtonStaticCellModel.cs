using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;

namespace CommonFmkHmiLib.Controls.ExtPSGridGrouping.UIModel.CustomCellModels
{
    /// <summary>
    /// Cell model "NodeButtonStatic": a static (not editable) group bar cell with an
    /// expand/collapse button.
    /// </summary>
    public class NodeButtonStaticCellModel : StaticCellModel
    {
        public NodeButtonStaticCellModel(GridModel grid)
            : base(grid)
        {
        }

        public override bool IsEditable
        {
            get { return false; }
        }

        public override GridCellRendererBase CreateRenderer(Control control)
        {
            return new NodeButtonStaticCellRenderer(control, this);
        }
    }

    /// <summary>Renderer of NodeButtonStatic cells: holds the node button.</summary>
    public class NodeButtonStaticCellRenderer : GridCellRendererBase
    {
        public NodeButtonStaticCellRenderer(Control grid, GridCellModelBase cellModel)
            : base(grid, cellModel)
        {
            Button = new NodeButtonStaticCellButton(this);
            AddButton(Button);
        }

        public NodeButtonStaticCellButton Button { get; private set; }
    }
}
