// Stand-in for the missing third-party chart library: the plain horizontal and vertical scroll bars an axis owns.
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Chart.Scrolling
{
    internal sealed class ChartAxisHScrollBar : ChartScrollBar
    {
        protected override ScrollBar CreateScrollBar()
        {
            return new HScrollBar();
        }

        protected override void OnLayout()
        {
            if (m_zoomButton.Visible)
            {
                m_zoomButton.Bounds = new Rectangle(0, 0, m_zoomButton.Width, Height);
                m_scrollBar.Bounds = new Rectangle(m_zoomButton.Right, 0, Width - m_zoomButton.Width, Height);
            }
            else
            {
                m_scrollBar.Bounds = ClientRectangle;
            }
        }
    }

    internal sealed class ChartAxisVScrollBar : ChartScrollBar
    {
        protected override ScrollBar CreateScrollBar()
        {
            return new VScrollBar();
        }

        protected override void OnLayout()
        {
            if (m_zoomButton.Visible)
            {
                m_zoomButton.Bounds = new Rectangle(0, 0, Width, m_zoomButton.Height);
                m_scrollBar.Bounds = new Rectangle(0, m_zoomButton.Bottom, Width, Height - m_zoomButton.Height);
            }
            else
            {
                m_scrollBar.Bounds = ClientRectangle;
            }
        }
    }
}
