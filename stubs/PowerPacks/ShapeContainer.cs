// Stand-in for the missing Visual Basic PowerPacks: ShapeContainer (a transparent control, docked over its parent, that paints its shapes).
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.VisualBasic.PowerPacks
{
    public class ShapeContainer : UserControl
    {
        public ShapeContainer()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            BackColor = Color.Transparent;
            Dock = DockStyle.Fill;
            Margin = new Padding(0);
            Padding = new Padding(0);
            Shapes = new ShapeCollection(this);
        }

        public ShapeCollection Shapes { get; private set; }

        /// <summary>The topmost visible shape at a container point, or null.</summary>
        public Shape GetChildAtPoint(Point p)
        {
            for (int i = Shapes.Count - 1; i >= 0; i--)
            {
                Shape s = Shapes[i];
                if (s.Visible && s.HitTest(p))
                {
                    return s;
                }
            }
            return null;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            foreach (Shape s in Shapes)
            {
                if (s.Visible)
                {
                    s.Paint(e.Graphics);
                }
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Shape s = GetChildAtPoint(e.Location);
            Cursor = s != null && s.Cursor != null ? s.Cursor : Cursors.Default;
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            Shape s = GetChildAtPoint(e.Location);
            if (s != null && s.Enabled)
            {
                s.RaiseClick();
            }
        }
    }
}
