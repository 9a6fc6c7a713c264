// Stand-in for the missing Visual Basic PowerPacks: SimpleShape (a shape with a bounding rectangle, back colour and fill).
using System.Drawing;

namespace Microsoft.VisualBasic.PowerPacks
{
    public abstract class SimpleShape : Shape
    {
        private Rectangle bounds = new Rectangle(0, 0, 75, 23);
        private Color backColor = SystemColors.Control;

        public Point Location
        {
            get { return bounds.Location; }
            set { bounds.Location = value; Invalidate(); }
        }

        public Size Size
        {
            get { return bounds.Size; }
            set { bounds.Size = value; Invalidate(); }
        }

        public Rectangle Bounds
        {
            get { return bounds; }
            set { bounds = value; Invalidate(); }
        }

        public int Left
        {
            get { return bounds.X; }
            set { bounds.X = value; Invalidate(); }
        }

        public int Top
        {
            get { return bounds.Y; }
            set { bounds.Y = value; Invalidate(); }
        }

        public int Width
        {
            get { return bounds.Width; }
            set { bounds.Width = value; Invalidate(); }
        }

        public int Height
        {
            get { return bounds.Height; }
            set { bounds.Height = value; Invalidate(); }
        }

        public Color BackColor
        {
            get { return backColor; }
            set { backColor = value; Invalidate(); }
        }

        /// <summary>Transparent draws only the border; Opaque also fills with BackColor.</summary>
        public BackStyle BackStyle { get; set; }

        public Color FillColor { get; set; } = Color.Black;

        public FillStyle FillStyle { get; set; } = FillStyle.Transparent;

        internal override bool HitTest(Point p)
        {
            return bounds.Contains(p);
        }

        protected void PaintFill(Graphics g, System.Action<Brush> fill)
        {
            if (BackStyle == BackStyle.Opaque)
            {
                using (Brush b = new SolidBrush(BackColor))
                {
                    fill(b);
                }
            }
            if (FillStyle == FillStyle.Solid)
            {
                using (Brush b = new SolidBrush(FillColor))
                {
                    fill(b);
                }
            }
        }
    }

    public enum BackStyle
    {
        Transparent,
        Opaque
    }

    public enum FillStyle
    {
        Transparent,
        Solid
    }
}
