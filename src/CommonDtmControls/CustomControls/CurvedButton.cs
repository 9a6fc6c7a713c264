/*
 * Button that clips itself to a rounded rectangle and draws a thin grey outline along that edge
 * each time it paints.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace CommonDtmControls.CustomControls
{
    public class CurvedButton : Button
    {
        public CurvedButton()
        {
            InitializeComponent();
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            // The standard button face is painted first, so the outline drawn below lands on top
            // of it.
            base.OnPaint(pe);
            var rectField = new Rectangle(0, 0, this.Width, this.Height);
            var gPath = CommonCurvedFunctionClass.GetRoundedEdge(rectField, 10);       
            // The region is rebuilt on every paint so the clip keeps up with the current size.
            // Outside the path the control is neither drawn nor reached by the mouse.
            this.Region = new Region(gPath);
            using (var pen = new Pen(Color.FromArgb(159, 160, 164), 1.75f))
            {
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
