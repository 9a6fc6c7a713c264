// Stand-in for the missing third-party grid control: GridBorder (one side of a cell border).
using System.Drawing;

namespace Syncfusion.Windows.Forms.Grid
{
    public class GridBorder
    {
        public static readonly GridBorder Empty = new GridBorder(GridBorderStyle.None, Color.Empty, GridBorderWeight.Thin);

        public GridBorder(GridBorderStyle style)
            : this(style, Color.Black, GridBorderWeight.Thin)
        {
        }

        public GridBorder(GridBorderStyle style, Color color)
            : this(style, color, GridBorderWeight.Thin)
        {
        }

        public GridBorder(GridBorderStyle style, Color color, GridBorderWeight weight)
        {
            Style = style;
            Color = color;
            Weight = weight;
        }

        public GridBorderStyle Style { get; private set; }
        public Color Color { get; private set; }
        public GridBorderWeight Weight { get; private set; }

        public bool IsEmpty
        {
            get { return Style == GridBorderStyle.None || Color.IsEmpty; }
        }

        public int Width
        {
            get
            {
                switch (Weight)
                {
                    case GridBorderWeight.Medium: return 2;
                    case GridBorderWeight.Thick: return 3;
                    default: return 1;
                }
            }
        }

        /// <summary>Draws this border along the line from p1 to p2; nothing when empty.</summary>
        public void Draw(Graphics g, Point p1, Point p2)
        {
            if (IsEmpty)
            {
                return;
            }
            using (Pen pen = new Pen(Color, Width))
            {
                switch (Style)
                {
                    case GridBorderStyle.Dotted: pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot; break;
                    case GridBorderStyle.Dashed: pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash; break;
                    case GridBorderStyle.DashDot: pen.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDot; break;
                    case GridBorderStyle.DashDotDot: pen.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot; break;
                }
                g.DrawLine(pen, p1, p2);
            }
        }
    }
}
