/*
 * Lays out a vertical chart scrollbar. The base class gets its bar from CreateScrollBar, and
 * OnLayout puts the zoom button, when visible, at the top edge, with the bar taking the rest of
 * the height.
 */
using System;
using System.ComponentModel;
using Syncfusion.Windows.Forms.Chart.Scrolling;
using System.Windows.Forms;
using System.Drawing;

namespace Oscilloscope.Graph.Components {
  /// <summary>
  /// Manages the vertical scrollbar for the graph component.
  /// </summary>
  [ToolboxItem (false)]
  public class ChartVScrollBarEx : ChartScrollBar {
    /// <inheritdoc/>
    protected override ScrollBar CreateScrollBar () {
      return new VScrollBar ();
    }

    /// <inheritdoc/>
    protected override void OnLayout () {
      if (m_zoomButton.Visible) {
        m_zoomButton.Bounds = new Rectangle (0, 0, Width, m_zoomButton.Height);
        // For example, with a 200-pixel-tall control and a 20-pixel button, the bar starts at y 20
        // and is 180 pixels tall.
        m_scrollBar.Bounds = new Rectangle (0, m_zoomButton.Bottom, Width, Height - m_zoomButton.Height);
      }
      else {
        m_scrollBar.Bounds = ClientRectangle;
      }
    }

    /// <inheritdoc/>
    [Obsolete ("This method isn't used anymore and might be deleted.")]
    [EditorBrowsable (EditorBrowsableState.Never)]
    public override void ResetScrollBar () {
      if (Visible && ShouldPosition) {
        int dimension = Dimension;
        RectangleF rectAxis = ChartAxis.Rect;
        // The rectangle spans the axis vertically and ends at the chart area's right edge,
        // Dimension pixels wide.
        Rectangle rectBar = new Rectangle (ChartArea.Bounds.Right - Dimension, (int)rectAxis.Top, dimension, (int)rectAxis.Height);

        SetPosition (rectBar);
      }
    }
  }
}
