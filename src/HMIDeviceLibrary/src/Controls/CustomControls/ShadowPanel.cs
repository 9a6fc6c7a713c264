using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing.Drawing2D;

namespace HMIDeviceLibrary.src.Controls.CustomControls
{
    /// <summary>
    /// Panel that draws a gray frame over its own non-client area and a half-transparent gray
    /// rectangle on its parent, offset 4 pixels right and down, as a drop shadow.
    /// </summary>
    public class ShadowPanel : Panel
    {
        private System.ComponentModel.IContainer components;

        [DllImport("user32.dll", EntryPoint = "GetWindowDC")]
        private static extern IntPtr GetWindowDC(IntPtr hWnd);

        [DllImport("User32.dll", EntryPoint = "ReleaseDC")]
        private static extern int ReleaseDC(IntPtr hWnd, IntPtr hDc);
        public ShadowPanel()
        {
            InitializeComponent();

            // Fixed3D gives the panel a non-client border, which is the area the WM_NCPAINT
            // handler below paints over.
            BorderStyle = BorderStyle.Fixed3D;
            this.Paint += new PaintEventHandler(OnShadowDropped);
            this.DoubleBuffered = true;
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.UpdateStyles();
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        /// <summary>
        /// WM_NCPAINT is handled here and never reaches the base class, so the default 3D border is
        /// replaced by the custom frame.
        /// </summary>
        protected override void WndProc(ref Message m)
        {

            //adding Shadow Around the panel
            if (m.Msg == 0x85) // WM_NCPAINT
            {
                //Get the device context of the window
                IntPtr hWnd = GetWindowDC(m.HWnd);

                //Create the Graphics
                Graphics gfx = Graphics.FromHdc(hWnd);

                //convert the panel to a Rectangle because we need it for Graphics
                gfx.TranslateTransform(this.AutoScrollPosition.X, this.AutoScrollPosition.Y);
                // Subtracting 1 keeps the right and bottom edges inside the window; a 200x100
                // panel gives a rectangle ending at 199,99.
                Rectangle rectangle = new Rectangle(0, 0, this.Width - 1, this.Height - 1);

                //draw the first border
                Pen gp = new Pen(Color.Gray, 4);
                Pen gp2 = new Pen(Color.LightGray, 1);
                gfx.DrawRectangle(gp, rectangle);

                //draw the shadow (it's only an overlap folks)
                Point[] corners = new Point[]
                {
                    new Point( 0, this.Height - 1),

                    new Point(0,0),

                    new Point(this.Width - 1,0),
                };

                // The light line over the left and top edges sits on top of the 4-pixel gray
                // frame, so only the right and bottom edges stay dark.
                gfx.DrawLines(gp2, corners);

                //Clean Up
                gp2.Dispose();
                gp.Dispose();
                gfx.Dispose();

                //Release the device context
                ReleaseDC(this.Handle, hWnd);
                // Returning skips the base handler so the system does not draw its own frame over
                // this one.
                return;
            }

            // pass along all other messages
            base.WndProc(ref m);
        }

        /// <summary>
        /// Runs on every paint of the panel and draws on the parent's surface, so Parent must be
        /// set by then. The shadow is not part of the parent's own painting and can be cleared when
        /// the parent repaints.
        /// </summary>
        private void OnShadowDropped(object sender, PaintEventArgs e)
        {
            //Get My Parents Graphics
            Graphics ParentGraphics = this.Parent.CreateGraphics();

            //To make it easier to the transformation
            ParentGraphics.TranslateTransform(this.AutoScrollPosition.X, this.AutoScrollPosition.Y);

            //The Shadow only needs to be offset slightly
            Matrix ShadowMatrix = new Matrix(1, 0, 0, 1, 4, 4);

            //Get the Rectangle of me
            Rectangle ShadowBounds = new Rectangle(this.Left, this.Top, this.Width, this.Height);

            //Attach the transform to the graphics
            ParentGraphics.Transform = ShadowMatrix;
            // The assigned matrix replaces the scroll translation set above, so the shadow lands
            // at Left+4, Top+4 in parent coordinates; alpha 128 makes it half transparent.
            ParentGraphics.FillRectangle(new SolidBrush(System.Drawing.Color.FromArgb(128, System.Drawing.Color.Gray)), ShadowBounds);

            ParentGraphics.Dispose();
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
