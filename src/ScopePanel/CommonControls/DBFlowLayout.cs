using System.ComponentModel;
using System.Windows.Forms;

namespace ScopePanel.CommonControls
{
    /// <summary>
    /// Double-buffered flow layout holding the rows of a scope widget.
    /// </summary>
    [ToolboxItem(false)]
    public class DBFlowLayout : FlowLayoutPanel
    {
        public DBFlowLayout()
        {
            this.DoubleBuffered = true;
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
        }
    }
}
