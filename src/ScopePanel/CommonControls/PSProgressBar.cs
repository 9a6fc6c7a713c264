/*
 * Draws the progress bar itself rather than leaving it to the system: a flat fill in ForeColor in
 * proportion to Value, a solid border, and optionally the whole-number percentage centred on top.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ScopePanel.CommonControls
{
    /// <summary>
    /// Progress bar of the recording time, drawn flat in its fore colour with the percentage.
    /// </summary>
    [ToolboxItem(false)]
    public class PSProgressBar : ProgressBar
    {
        public PSProgressBar()
        {
            // Without UserPaint the native bar paints itself and OnPaint never runs. The other two
            // flags skip the separate erase and double-buffer the drawing, so the clear-then-fill
            // does not flicker.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        /// <summary>
        /// Shows the percentage in the middle of the bar.
        /// </summary>
        [DefaultValue(true)]
        public bool ShowText { get; set; } = true;

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle bounds = this.ClientRectangle;
            e.Graphics.Clear(this.BackColor);
            int range = this.Maximum - this.Minimum;
            // The long cast stops Width times a large range from overflowing int. For example,
            // Width 200, Minimum 0, Maximum 100 and Value 25 give 200*25/100 = 50 pixels. A zero
            // range draws no fill.
            int width = range > 0 ? (int)((long)bounds.Width * (this.Value - this.Minimum) / range) : 0;
            using (Brush fill = new SolidBrush(this.ForeColor))
            {
                e.Graphics.FillRectangle(fill, 0, 0, width, bounds.Height);
            }

            ControlPaint.DrawBorder(e.Graphics, bounds, SystemColors.ControlDark, ButtonBorderStyle.Solid);
            if (this.ShowText && range > 0)
            {
                // Integer division truncates, so Value 2 of range 3 shows "66 %".
                string text = ((this.Value - this.Minimum) * 100 / range).ToString(System.Globalization.CultureInfo.CurrentCulture) + " %";
                TextRenderer.DrawText(e.Graphics, text, this.Font, bounds, Color.Black, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
        }
    }
}
