namespace CommonDtmControls.CustomControls
{
    using System.Windows.Forms;
    using CommonDtmShared.Common;

    /// <summary>
    /// Represents an <see cref="NumericUpDown"/> control that overrides some key events.
    /// </summary>
    public class NumericUpDownExt : NumericUpDown
    {
        /// <summary>
        /// Override method for OnMouseWheelEvent.
        /// </summary>
        /// <param name="e">OnMOuseWheel event argument.</param>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
        }
    }
}
