// Stand-in for the missing third-party grid control: GridCellButton (a button drawn in a cell).
using System.Drawing;

namespace Syncfusion.Windows.Forms.Grid
{
    public class GridCellButton
    {
        public GridCellButton(GridCellRendererBase control)
        {
            Renderer = control;
        }

        public GridCellRendererBase Renderer { get; private set; }

        public string Text { get; set; }

        public Rectangle Bounds { get; set; }
    }
}
