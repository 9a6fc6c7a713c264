// Stand-in for the missing third-party WinForms library: TreeNodeAdvStyleInfo (a named base style of tree nodes).
using System.Drawing;

namespace Syncfusion.Windows.Forms.Tools
{
    public class TreeNodeAdvStyleInfo
    {
        public bool EnsureDefaultOptionedChild { get; set; }

        public Color TextColor { get; set; }

        public Font Font { get; set; }
    }
}
