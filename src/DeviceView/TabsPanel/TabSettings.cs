/*
 * Holds the look of a tab panel as settable properties with defaults: colors as hex strings such
 * as "#87D300", fonts, padding, border widths and header curve and gap sizes.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace DeviceView.TabsPanel
{
    class TabSettings
    {
        public string Design { get; set; } = "V1";
        public string BackColor { get; set; } = "#FFFFFF";
        public string TabBackColor { get; set; } = "#87D300";
        public string TabForeColor { get; set; } = "#FFFFFF";
        public string TabPageBackColor { get; set; } = "#FFFFFF";
        public Padding TabPagePadding { get; set; } = new Padding(0, 0, 0, 0);
        /// <summary>
        /// Font sizes are in pixels, not points, and default to 15 here, 16 for the selected tab
        /// and 14 for disabled tabs.
        /// </summary>
        public Font TabFont { get; set; } = new Font("Arial", 15f, FontStyle.Bold, GraphicsUnit.Pixel);
        public Font SelectedTabFont { get; set; } = new Font("Arial", 16f, FontStyle.Bold, GraphicsUnit.Pixel);
        public string SelectedTabForeColor { get; set; } = "#4fa600";
        public string SelectedTabBackColor { get; set; } = "#ffffff";
        public Font DisabledTabFont { get; set; } = new Font("Arial", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
        /// <summary>
        /// These defaults equal TabForeColor and TabBackColor, so unless changed, disabled tabs
        /// differ from normal ones only by their regular 14-pixel font.
        /// </summary>
        public string DisbaledTabForeColor { get; set; } = "#FFFFFF";
        public string DisbaledTabBackColor { get; set; } = "#87D300";
        public string TabBorderColor { get; set; } = "#87d300";
        public float TabBorderWidth { get; set; } = 1f;
        public float TabHeaderBorderWidth { get; set; } = 1f;
        public int TabHeaderCurve { get; set; } = 8;
        public int TabHeaderGap { get; set; } = 5;
    }
}
