// Stand-in for the missing drive-family controls library: CurvedPanel, a panel drawn with rounded corners and a coloured border.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DalvoNoControls.CustomControls
{
    /// <summary>
    /// A Panel whose outline is a rounded rectangle (radius Curvature) drawn with BorderColor and
    /// BorderWidth; the region is clipped to the outline so the corners stay transparent.
    /// </summary>
    public class CurvedPanel : Panel
    {
        private Color borderColor = Color.Gray;
        private int borderWidth = 1;
        private int curvature = 4;

        public CurvedPanel()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint, true);
        }

        [DefaultValue(typeof(Color), "Gray")]
        public Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; Invalidate(); }
        }

        [DefaultValue(1)]
        public int BorderWidth
        {
            get { return borderWidth; }
            set { borderWidth = Math.Max(0, value); Invalidate(); }
        }

        /// <summary>Radius of the rounded corners in pixels.</summary>
        [DefaultValue(4)]
        public int Curvature
        {
            get { return curvature; }
            set { curvature = Math.Max(0, value); UpdateRegion(); Invalidate(); }
        }

        /// <summary>Builds the rounded outline of the given rectangle.</summary>
        public static GraphicsPath CreateRoundedPath(Rectangle bounds, int radius)
        {
            GraphicsPath path = new GraphicsPath();
            int diameter = Math.Min(radius * 2, Math.Min(bounds.Width, bounds.Height));
            if (diameter <= 0)
            {
                path.AddRectangle(bounds);
                return path;
            }
            Rectangle arc = new Rectangle(bounds.Location, new Size(diameter, diameter));
            path.AddArc(arc, 180, 90);
            arc.X = bounds.Right - diameter;
            path.AddArc(arc, 270, 90);
            arc.Y = bounds.Bottom - diameter;
            path.AddArc(arc, 0, 90);
            arc.X = bounds.Left;
            path.AddArc(arc, 90, 90);
            path.CloseFigure();
            return path;
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            UpdateRegion();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (borderWidth <= 0 || Width <= borderWidth || Height <= borderWidth)
            {
                return;
            }
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            int inset = (borderWidth + 1) / 2;
            Rectangle outline = new Rectangle(inset, inset, Width - 1 - 2 * inset + 1, Height - 1 - 2 * inset + 1);
            using (GraphicsPath path = CreateRoundedPath(outline, curvature))
            using (Pen pen = new Pen(borderColor, borderWidth))
            {
                e.Graphics.DrawPath(pen, path);
            }
        }

        private void UpdateRegion()
        {
            if (Width <= 0 || Height <= 0)
            {
                return;
            }
            using (GraphicsPath path = CreateRoundedPath(new Rectangle(0, 0, Width, Height), curvature))
            {
                Region = new Region(path);
            }
        }
    }
}
