/*
 * Serves fixed English texts and small pictures for the topology panels; the texts are constants
 * that ignore Culture. Each picture property draws a new bitmap on every read, using a few private
 * helpers. These make round letter icons, 64-pixel labelled tiles, 16-pixel arrows, and a 21-by-21
 * QR-like picture whose dark modules come from IsQrModuleDark. Because every read allocates, a
 * caller that keeps or replaces an image is responsible for disposing it.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;

namespace MiviRia.Properties
{
    /// <summary>
    /// Texts (English) and pictures of the topology panels. Every picture getter returns a new
    /// bitmap drawn in code, as a resource manager returns a new object on every call.
    /// </summary>
    public static class Resources
    {
        /// <summary>Culture of the texts (kept for callers; the texts are English).</summary>
        public static CultureInfo Culture { get; set; }

        public static string CONTROL_BOARD
        {
            get { return "Control board"; }
        }

        public static string DEVICE
        {
            get { return "Device"; }
        }

        public static string EMBEDDED_COMM_BOARD
        {
            get { return "Embedded communication board"; }
        }

        public static string POWER_BOARD
        {
            get { return "Power board"; }
        }

        public static string SLOT_A
        {
            get { return "Slot A"; }
        }

        public static string SLOT_B
        {
            get { return "Slot B"; }
        }

        public static string SLOT_C
        {
            get { return "Slot C"; }
        }

        public static string OPTION_BOARD_NONE
        {
            get { return "None"; }
        }

        public static string ModifyTitle
        {
            get { return "Modify topology"; }
        }

        public static string MODIFY_SAFETY_DIALOGBOX_HEADER
        {
            get { return "Changing the topology resets the configuration of the removed or replaced option boards."; }
        }

        public static string MODIFY_SAFETY_DIALOGBOX_BODY
        {
            get { return "Check the configuration of the device after the change before running the motor."; }
        }

        public static string MODIFY_SAFETY_DIALOGBOX_FAILURE
        {
            get { return "Failure to follow these instructions can result in unexpected equipment operation."; }
        }

        public static string ENTERED_WRONG_CHARACTER
        {
            get { return "This character is not allowed here."; }
        }

        /// <summary>Small "?" icon of the help column.</summary>
        public static Bitmap HelpManualIcon
        {
            get { return DrawRoundIcon(16, Color.FromArgb(66, 139, 202), "?"); }
        }

        /// <summary>Small "i" icon.</summary>
        public static Bitmap Info_icon
        {
            get { return DrawRoundIcon(24, Color.FromArgb(66, 139, 202), "i"); }
        }

        /// <summary>Picture of the QR-code button: three finder squares and a data pattern.</summary>
        public static Bitmap QR
        {
            get
            {
                // 21 modules at 2 pixels each give a 42 by 42 bitmap. Each dark module is a 2 by 2
                // square at (x*2, y*2).
                const int modules = 21;
                const int scale = 2;
                Bitmap bitmap = new Bitmap(modules * scale, modules * scale);
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    graphics.Clear(Color.White);
                    using (SolidBrush brush = new SolidBrush(Color.Black))
                    {
                        for (int y = 0; y < modules; y++)
                        {
                            for (int x = 0; x < modules; x++)
                            {
                                if (IsQrModuleDark(x, y, modules))
                                {
                                    graphics.FillRectangle(brush, x * scale, y * scale, scale, scale);
                                }
                            }
                        }
                    }
                }

                return bitmap;
            }
        }

        /// <summary>Background of the "APM regeneration" topology button.</summary>
        public static Bitmap apmLh
        {
            get { return DrawLabelledButton("APM", "Regen", Color.FromArgb(61, 205, 88)); }
        }

        /// <summary>Background of the "APM standard" topology button.</summary>
        public static Bitmap stdAPM
        {
            get { return DrawLabelledButton("APM", "Std", Color.FromArgb(66, 139, 202)); }
        }

        /// <summary>Arrow pointing down (section collapsed).</summary>
        public static Bitmap Down_Arrow
        {
            get { return DrawArrow(false); }
        }

        /// <summary>Arrow pointing up (section expanded).</summary>
        public static Bitmap Up_Arrow
        {
            get { return DrawArrow(true); }
        }

        private static Bitmap DrawRoundIcon(int size, Color color, string text)
        {
            Bitmap bitmap = new Bitmap(size, size);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            using (SolidBrush brush = new SolidBrush(color))
            using (Font font = new Font(FontFamily.GenericSansSerif, size * 0.55f, FontStyle.Bold, GraphicsUnit.Pixel))
            using (StringFormat format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            {
                graphics.SmoothingMode = SmoothingMode.AntiAlias;
                graphics.Clear(Color.Transparent);
                // The ellipse uses size-1 so its anti-aliased edge stays inside the bitmap. The
                // text height is 55 percent of size, e.g. 8.8 pixels for the 16-pixel icon.
                graphics.FillEllipse(brush, 0, 0, size - 1, size - 1);
                graphics.DrawString(text, font, Brushes.White, new RectangleF(0, 0, size, size), format);
            }

            return bitmap;
        }

        private static Bitmap DrawArrow(bool up)
        {
            const int size = 16;
            Bitmap bitmap = new Bitmap(size, size);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            using (SolidBrush brush = new SolidBrush(Color.FromArgb(90, 90, 90)))
            {
                graphics.SmoothingMode = SmoothingMode.AntiAlias;
                graphics.Clear(Color.Transparent);
                // Both triangles span x 3 to 13. The up arrow has its point at (8,5) above a base
                // at y 11; the down arrow is the reverse.
                PointF[] triangle = up
                    ? new[] { new PointF(3, 11), new PointF(13, 11), new PointF(8, 5) }
                    : new[] { new PointF(3, 5), new PointF(13, 5), new PointF(8, 11) };
                graphics.FillPolygon(brush, triangle);
            }

            return bitmap;
        }

        private static Bitmap DrawLabelledButton(string title, string subtitle, Color color)
        {
            const int size = 64;
            Bitmap bitmap = new Bitmap(size, size);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            using (SolidBrush brush = new SolidBrush(color))
            using (Pen pen = new Pen(Color.FromArgb(60, 60, 60)))
            using (Font titleFont = new Font(FontFamily.GenericSansSerif, 16f, FontStyle.Bold, GraphicsUnit.Pixel))
            using (Font subtitleFont = new Font(FontFamily.GenericSansSerif, 12f, FontStyle.Regular, GraphicsUnit.Pixel))
            using (StringFormat format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            {
                graphics.SmoothingMode = SmoothingMode.AntiAlias;
                graphics.Clear(Color.White);
                // The fill covers pixels 4 to 59. DrawRectangle draws one pixel beyond its width,
                // so a width of 55 outlines the same 4 to 59 square. The title sits in the band y
                // 8 to 34 and the subtitle in y 34 to 54.
                graphics.FillRectangle(brush, 4, 4, size - 8, size - 8);
                graphics.DrawRectangle(pen, 4, 4, size - 9, size - 9);
                graphics.DrawString(title, titleFont, Brushes.White, new RectangleF(0, 8, size, 26), format);
                graphics.DrawString(subtitle, subtitleFont, Brushes.White, new RectangleF(0, 34, size, 20), format);
            }

            return bitmap;
        }

        /// <summary>
        /// Decides one module in priority order: finder squares, then their blank corners, then the
        /// timing lines, then the data formula.
        /// </summary>
        private static bool IsQrModuleDark(int x, int y, int modules)
        {
            // Finder squares in three corners: 7x7 rings with a 3x3 centre.
            if (InFinder(x, y) || InFinder(x - (modules - 7), y) || InFinder(x, y - (modules - 7)))
            {
                return true;
            }

            // Shifting by modules-7 (14 for 21) places the other two finders at columns or rows 14
            // to 20. This test then blanks the rest of each 8 by 8 corner, which is the one-module
            // white border around each finder.
            if ((x < 8 && y < 8) || (x >= modules - 8 && y < 8) || (x < 8 && y >= modules - 8))
            {
                return false;
            }

            // Timing lines, then a fixed pseudo-random data pattern.
            if (x == 6 || y == 6)
            {
                // Row and column 6 alternate. For example, (6,9) sums to 15, which is odd, so
                // light; (6,10) sums to 16, so dark.
                return (x + y) % 2 == 0;
            }

            // Example: (10,10) gives 70+130+100=300, remainder 0, dark. (9,10) gives
            // 63+130+90=283, remainder 3, light.
            return ((x * 7 + y * 13 + x * y) % 5) < 2;
        }

        private static bool InFinder(int x, int y)
        {
            // Coordinates are relative to a finder's top-left corner; outside 0..6 the module is
            // not part of this finder.
            if (x < 0 || y < 0 || x > 6 || y > 6)
            {
                return false;
            }

            // The ring is the outer border at 0 or 6 and the centre covers 2 to 4. The band at 1
            // and 5 stays light.
            bool ring = x == 0 || y == 0 || x == 6 || y == 6;
            bool centre = x >= 2 && x <= 4 && y >= 2 && y <= 4;
            return ring || centre;
        }
    }
}
