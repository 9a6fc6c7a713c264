/*
 * Panel that trims its corners to a rounded rectangle and strokes a 2 px grey border along that
 * edge, so whatever it hosts appears inside a rounded frame.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace CommonDtmControls.CustomControls
{
    public class CurvedTextField : Panel
    {
        public CurvedTextField()
        {
            InitializeComponent();
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);

            // The path covers the full control bounds, and radius 10 gives corners with a 5 px
            // radius.
            var rectField = new Rectangle(0, 0, this.Width, this.Height);
            var gPath = CommonCurvedFunctionClass.GetRoundedEdge(rectField, 10);
            this.Region = new Region(gPath);
            using (var pen = new Pen(Color.FromArgb(159, 160, 164), 2))
            {
                // Inset keeps the stroke on the inner side of the path, inside the region just
                // set, instead of straddling an edge that the region cuts off.
                pen.Alignment = PenAlignment.Inset;
                pe.Graphics.DrawPath(pen, gPath);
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

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
