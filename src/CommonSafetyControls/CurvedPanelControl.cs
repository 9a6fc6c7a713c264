/*
 * Draws a Panel whose Region is reset on every paint to the path
 * CommonCurvedFunctionClass.GetRoundedEdge returns for the control's full bounds with argument 2,
 * so a resize also reshapes the clip.
 */
using CommonDtmShared;
using CommonDtmControls.CustomControls;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace CommonSafetyControls
{
    public partial class CurvedPanelControl : Panel
    {

        public CurvedPanelControl()
        {
            InitializeComponent();
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);

            var paintArea = new Rectangle(0, 0, this.Width, this.Height);
            GraphicsPath graphicsPath = CommonCurvedFunctionClass.GetRoundedEdge(paintArea, 2);

            Region = new Region(graphicsPath);

            using (Pen mpen = new Pen(Color.FromArgb(159, 160, 164), 2.0f))
            {
                // Inset keeps the 2-pixel stroke inside the path so the Region clip does not cut
                // off its outer half.
                mpen.Alignment = PenAlignment.Inset;
                pe.Graphics.DrawPath(mpen, graphicsPath);
            }
        }
    }
}
