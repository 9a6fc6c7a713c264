// Stand-in for the missing drive-family controls library: CustomFlowLayoutPanel, a double-buffered flow layout panel.
using System.Windows.Forms;

namespace DalvoNoControls.CustomControls
{
    /// <summary>
    /// A FlowLayoutPanel that paints double-buffered, so report pages that add and remove many
    /// entries do not flicker.
    /// </summary>
    public class CustomFlowLayoutPanel : FlowLayoutPanel
    {
        public CustomFlowLayoutPanel()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            DoubleBuffered = true;
        }
    }
}
