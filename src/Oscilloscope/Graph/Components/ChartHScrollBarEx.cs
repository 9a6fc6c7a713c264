/*
 * Lays out a horizontal chart scrollbar. The base class gets its bar from CreateScrollBar, and
 * OnLayout puts the zoom button, when visible, at the left edge, with the bar taking the rest of
 * the width.
 */
using System;
using System.ComponentModel;
using Syncfusion.Windows.Forms.Chart.Scrolling;
using System.Windows.Forms;
using System.Drawing;

namespace Oscilloscope.Graph.Components {
  /// <summary>
  /// Manages the horizontal scrollbar for the graph component.
  /// </summary>
  [ToolboxItem (false)]
  public sealed class ChartHScrollBarEx : ChartScrollBar {
    /// <inheritdoc/>
    protected override ScrollBar CreateScrollBar () {
      return new HScrollBar ();
    }

    /// <inheritdoc/>
    protected override void OnLayout () {
      if (m_zoomButton.Visible) {
        m_zoomButton.Bounds = new Rectangle (0, 0, m_zoomButton.Width, Height);
        // For example, with a 200-pixel-wide control and a 20-pixel button, the bar starts at x 20
        // and is 180 pixels wide.
        m_scrollBar.Bounds = new Rectangle (m_zoomButton.Right, 0, Width - m_zoomButton.Width, Height);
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
        // The rectangle spans the axis horizontally and ends at the chart area's bottom edge,
        // Dimension pixels tall.
        Rectangle rectBar = new Rectangle ((int)rectAxis.X, ChartArea.Bounds.Bottom - Dimension, (int)rectAxis.Width, dimension);

        SetPosition (rectBar);
      }
    }
  }
}
