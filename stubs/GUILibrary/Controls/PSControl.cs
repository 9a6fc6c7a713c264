// Stand-in for the missing GUI library: PSControl, base of the monitoring widgets (a double-buffered Control whose values can be bound to model attributes).
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GUILibrary.Controls
{
    /// <summary>
    /// Base of the widgets of the GUI library: a double-buffered control that repaints when a
    /// value changes. The PS* properties of subclasses (PropertyModel) name the model
    /// attributes the values are bound to.
    /// </summary>
    public abstract class PSControl : Control
    {
        protected PSControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
        }

        /// <summary>Type name of the object the widget shows (free text kept for the binding).</summary>
        [DefaultValue(null)]
        public string PropertyObjectType { get; set; }

        /// <summary>Sets a field and repaints when the value changed.</summary>
        protected void SetAndInvalidate<T>(ref T field, T value)
        {
            if (!Equals(field, value))
            {
                field = value;
                Invalidate();
            }
        }

        /// <summary>Draws a centred text.</summary>
        protected static void DrawCenteredText(Graphics graphics, string text, Font font, Color color, PointF center)
        {
            if (string.IsNullOrEmpty(text))
            {
                return;
            }
            SizeF size = graphics.MeasureString(text, font);
            using (SolidBrush brush = new SolidBrush(color))
            {
                graphics.DrawString(text, font, brush, center.X - size.Width / 2, center.Y - size.Height / 2);
            }
        }
    }
}
