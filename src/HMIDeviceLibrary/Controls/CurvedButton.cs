/*
 * Draws a button clipped to a rounded rectangle with a thin grey outline. The shape is rebuilt by
 * CommonCurvedFunctionClass.GetRoundedEdge on every paint.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace HMIDeviceLibrary.Controls
{
    public class CurvedButton : Button
    {
        private System.ComponentModel.IContainer components;

        public CurvedButton()
        {
            InitializeComponent();
            this.DoubleBuffered = true;
            // UserPaint, AllPaintingInWmPaint and OptimizedDoubleBuffer send all drawing through
            // OnPaint into an off-screen buffer, so the repeated region changes do not flicker.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.UpdateStyles();
        }

        protected override void OnPaint(PaintEventArgs pe)
        {


            base.OnPaint(pe);
            // Each corner arc fits a 10 by 10 box, giving a radius of 5. For an 80 by 30 button,
            // the top-right arc spans x 70 to 80 and y 0 to 10.
            GraphicsPath path = CommonCurvedFunctionClass.GetRoundedEdge(new Rectangle(0, 0, Width, Height), 10);
            // Setting Region clips both painting and mouse hits to the rounded path.
            this.Region =
            new Region(path);
            using (Pen pen = new Pen(Color.FromArgb(159, 160, 164), 1.75f)) {
                // Inset alignment keeps the 1.75-pixel stroke inside the path, so the new Region
                // does not cut it in half.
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
