// Stand-in for the missing Visual Basic PowerPacks: LineShape (a straight line between two points).
using System;
using System.Drawing;

namespace Microsoft.VisualBasic.PowerPacks
{
    public class LineShape : Shape
    {
        private Point start = new Point(0, 0);
        private Point end = new Point(100, 0);

        public LineShape()
        {
        }

        public LineShape(ShapeContainer parent)
        {
            Parent = parent;
        }

        public LineShape(int x1, int y1, int x2, int y2)
        {
            start = new Point(x1, y1);
            end = new Point(x2, y2);
        }

        public int X1
        {
            get { return start.X; }
            set { start.X = value; Invalidate(); }
        }

        public int Y1
        {
            get { return start.Y; }
            set { start.Y = value; Invalidate(); }
        }

        /// <summary>
        /// This stub declares no Y2, so the end point's y coordinate can only be set through the
        /// four-argument constructor, unlike PowerPacks, where LineShape also has a settable Y2
        /// property.
        /// </summary>
        public int X2
        {
            get { return end.X; }
            set { end.X = value; Invalidate(); }
        }

        internal override void Paint(Graphics g)
        {
            using (Pen pen = CreateBorderPen())
            {
                g.DrawLine(pen, start, end);
            }
        }

        internal override bool HitTest(Point p)
        {
            double dx = end.X - start.X;
            double dy = end.Y - start.Y;
            double len2 = (dx * dx) + (dy * dy);
            double t = len2 == 0 ? 0 : Math.Max(0, Math.Min(1, (((p.X - start.X) * dx) + ((p.Y - start.Y) * dy)) / len2));
            double px = start.X + (t * dx) - p.X;
            double py = start.Y + (t * dy) - p.Y;
            return Math.Sqrt((px * px) + (py * py)) <= Math.Max(3, BorderWidth);
        }
    }
}
