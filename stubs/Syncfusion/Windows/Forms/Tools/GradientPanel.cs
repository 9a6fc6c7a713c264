// Stand-in for the missing third-party WinForms library: GradientPanel (a Panel with a gradient background and a coloured border).
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Drawing;

namespace Syncfusion.Windows.Forms.Tools
{
    public class GradientPanel : Panel, System.ComponentModel.ISupportInitialize
    {
        private int initializing;

        /// <summary>Designer initialisation starts: layout is suspended until EndInit.</summary>
        public void BeginInit()
        {
            if (initializing++ == 0)
            {
                SuspendLayout();
            }
        }

        /// <summary>Designer initialisation ends: layout resumes and the control repaints.</summary>
        public void EndInit()
        {
            if (initializing > 0 && --initializing == 0)
            {
                ResumeLayout(true);
                Invalidate();
            }
        }

        private BrushInfo backgroundColor = new BrushInfo(SystemColors.Control);
        private Color borderColor = Color.Black;

        public GradientPanel()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            Border3DStyle = Border3DStyle.Flat;
            BorderSides = Border3DSide.All;
        }

        public BrushInfo BackgroundColor
        {
            get { return backgroundColor; }
            set { backgroundColor = value ?? new BrushInfo(); Invalidate(); }
        }

        public Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; Invalidate(); }
        }

        public Border3DStyle Border3DStyle { get; set; }

        public Border3DSide BorderSides { get; set; }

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
            if (BorderStyle == BorderStyle.FixedSingle)
            {
                ControlPaint.DrawBorder(e.Graphics, ClientRectangle, borderColor, ButtonBorderStyle.Solid);
            }
            else if (BorderStyle == BorderStyle.Fixed3D)
            {
                ControlPaint.DrawBorder3D(e.Graphics, ClientRectangle, Border3DStyle, BorderSides);
            }
        }
    }
}
