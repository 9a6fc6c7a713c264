using System.ComponentModel;
using System.Windows.Forms;

namespace ScopePanel.CommonControls
{
    /// <summary>
    /// Double-buffered table layout (no flicker while rows are added or resized).
    /// </summary>
    [ToolboxItem(false)]
    public class DBTableLayout : TableLayoutPanel
    {
        public DBTableLayout()
        {
            this.DoubleBuffered = true;
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
        }
    }
}
