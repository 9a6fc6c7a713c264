// Stand-in for the missing third-party WinForms library: GradientLabel (a Label with a gradient background and 3D border sides).
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Drawing;

namespace Syncfusion.Windows.Forms.Tools
{
    public class GradientLabel : Label
    {
        private BrushInfo backgroundColor = new BrushInfo(SystemColors.Control);
        private Border3DStyle borderStyle = Border3DStyle.Flat;
        private Border3DSide borderSides = Border3DSide.All;

        public GradientLabel()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        public BrushInfo BackgroundColor
        {
            get { return backgroundColor; }
            set { backgroundColor = value ?? new BrushInfo(); Invalidate(); }
        }

        /// <summary>3D style of the border; the plain Label border style is not used.</summary>
        public new Border3DStyle BorderStyle
        {
            get { return borderStyle; }
            set { borderStyle = value; Invalidate(); }
        }

        public Border3DSide BorderSides
        {
            get { return borderSides; }
            set { borderSides = value; Invalidate(); }
        }

        [DefaultValue(false)]
        public bool DrawBorder { get; set; } = true;

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            if (backgroundColor != null && !backgroundColor.IsEmpty)
            {
                backgroundColor.Fill(e.Graphics, ClientRectangle);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (DrawBorder && borderSides != 0)
            {
                ControlPaint.DrawBorder3D(e.Graphics, ClientRectangle, borderStyle, borderSides);
            }
        }
    }
}
