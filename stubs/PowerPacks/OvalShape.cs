// Stand-in for the missing Visual Basic PowerPacks: OvalShape (an ellipse in its bounding rectangle).
using System.Drawing;

namespace Microsoft.VisualBasic.PowerPacks
{
    public class OvalShape : SimpleShape
    {
        public OvalShape()
        {
        }

        public OvalShape(ShapeContainer parent)
        {
            Parent = parent;
        }

        internal override void Paint(Graphics g)
        {
            Rectangle r = Bounds;
            if (r.Width <= 0 || r.Height <= 0)
            {
                return;
            }
            PaintFill(g, b => g.FillEllipse(b, r));
            using (Pen pen = CreateBorderPen())
            {
                g.DrawEllipse(pen, r);
            }
        }
    }
}
