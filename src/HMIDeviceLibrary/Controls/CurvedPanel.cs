/*
 * Gives a Panel the same rounded clip and grey outline as CurvedButton, but with a 1-pixel arc box
 * and a 0.5-pixel pen. The corners are almost square and the border is finer.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace HMIDeviceLibrary.Controls
{
    public class CurvedPanel : Panel
    {
        private System.ComponentModel.IContainer components;

        public CurvedPanel()
        {
            InitializeComponent();
            this.DoubleBuffered = true;
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.UpdateStyles();
        }

        protected override void OnPaint(PaintEventArgs pe)
        {           
            base.OnPaint(pe);
            // A radius of 1 puts each arc in a 1 by 1 box, which is only half a pixel of rounding.
            // The clip region is therefore nearly the full client rectangle.
            GraphicsPath path = CommonCurvedFunctionClass.GetRoundedEdge(new Rectangle(0, 0, Width, Height), 1);
            this.Region =
            new Region(path);
            using (Pen pen = new Pen(Color.FromArgb(159, 160, 164), 0.5f))
            {
                // Inset alignment draws the stroke inside the path, so the Region set just above
                // does not clip it away.
                pen.Alignment = PenAlignment.Inset;
                pe.Graphics.DrawPath(pen, path);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
