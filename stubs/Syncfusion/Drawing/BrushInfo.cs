// Stand-in for the missing third-party drawing library: BrushInfo (solid, gradient or hatch fill description).
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Syncfusion.Drawing
{
    [Serializable]
    public class BrushInfo
    {
        public static readonly BrushInfo Empty = new BrushInfo();

        public BrushInfo()
        {
            Style = BrushStyle.Solid;
            BackColor = Color.Empty;
            ForeColor = Color.Empty;
            IsEmpty = true;
        }

        public BrushInfo(Color color)
        {
            Style = BrushStyle.Solid;
            BackColor = color;
            ForeColor = color;
        }

        public BrushInfo(GradientStyle gradientStyle, Color foreColor, Color backColor)
        {
            Style = gradientStyle == GradientStyle.None ? BrushStyle.Solid : BrushStyle.Gradient;
            GradientStyle = gradientStyle;
            ForeColor = foreColor;
            BackColor = backColor;
        }

        public BrushInfo(PatternStyle patternStyle, Color foreColor, Color backColor)
        {
            Style = BrushStyle.Pattern;
            PatternStyle = patternStyle;
            ForeColor = foreColor;
            BackColor = backColor;
        }

        /// <summary>A copy of <paramref name="brush"/> whose colours get the given alpha (0..255).</summary>
        public BrushInfo(int alpha, BrushInfo brush)
        {
            brush = brush ?? Empty;
            Style = brush.Style;
            GradientStyle = brush.GradientStyle;
            PatternStyle = brush.PatternStyle;
            IsEmpty = brush.IsEmpty;
            int a = Math.Max(0, Math.Min(255, alpha));
            BackColor = brush.BackColor.IsEmpty ? brush.BackColor : Color.FromArgb(a, brush.BackColor);
            ForeColor = brush.ForeColor.IsEmpty ? brush.ForeColor : Color.FromArgb(a, brush.ForeColor);
        }

        public BrushStyle Style { get; private set; }

        public GradientStyle GradientStyle { get; private set; }

        public PatternStyle PatternStyle { get; private set; }

        public Color BackColor { get; private set; }

        public Color ForeColor { get; private set; }

        public bool IsEmpty { get; private set; }

        /// <summary>Creates a GDI+ brush filling <paramref name="bounds"/> as described.</summary>
        public Brush CreateBrush(Rectangle bounds)
        {
            if (Style == BrushStyle.Gradient && bounds.Width > 0 && bounds.Height > 0)
            {
                LinearGradientMode mode = LinearGradientMode.Vertical;
                // PathEllipse and PathRectangle have no case here, so this stub draws them as a
                // vertical linear gradient, unlike Syncfusion, which paints them as radial path
                // gradients.
                switch (GradientStyle)
                {
                    case GradientStyle.Horizontal: mode = LinearGradientMode.Horizontal; break;
                    case GradientStyle.ForwardDiagonal: mode = LinearGradientMode.ForwardDiagonal; break;
                    case GradientStyle.BackwardDiagonal: mode = LinearGradientMode.BackwardDiagonal; break;
                }
                return new LinearGradientBrush(bounds, ForeColor, BackColor, mode);
            }
            if (Style == BrushStyle.Pattern)
            {
                HatchStyle hatch = HatchStyle.LightUpwardDiagonal;
                switch (PatternStyle)
                {
                    case PatternStyle.LightDownwardDiagonal: hatch = HatchStyle.LightDownwardDiagonal; break;
                    case PatternStyle.ForwardDiagonal: hatch = HatchStyle.ForwardDiagonal; break;
                    case PatternStyle.BackwardDiagonal: hatch = HatchStyle.BackwardDiagonal; break;
                    case PatternStyle.Cross: hatch = HatchStyle.Cross; break;
                    case PatternStyle.DiagonalCross: hatch = HatchStyle.DiagonalCross; break;
                    case PatternStyle.Horizontal: hatch = HatchStyle.Horizontal; break;
                    case PatternStyle.Vertical: hatch = HatchStyle.Vertical; break;
                }
                return new HatchBrush(hatch, ForeColor, BackColor);
            }
            return new SolidBrush(BackColor.IsEmpty ? Color.Transparent : BackColor);
        }

        /// <summary>Fills <paramref name="bounds"/> with this brush; an empty brush paints nothing.</summary>
        public void Fill(Graphics g, Rectangle bounds)
        {
            if (IsEmpty || g == null || bounds.Width <= 0 || bounds.Height <= 0)
            {
                return;
            }
            using (Brush b = CreateBrush(bounds))
            {
                g.FillRectangle(b, bounds);
            }
        }

        public override string ToString()
        {
            return Style == BrushStyle.Solid ? BackColor.Name : Style + " " + ForeColor.Name + " " + BackColor.Name;
        }
    }
}
