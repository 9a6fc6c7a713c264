using System;
using System.Drawing;
using System.Globalization;

namespace DeviceView.TabsPanel
{
    /// <summary>
    /// Colours of the tab settings, written as HTML hex texts ("#RRGGBB", "#AARRGGBB", "#RGB").
    /// </summary>
    public static class ColorExtensions
    {
        /// <summary>
        /// The colour a hex text stands for ("#3DCD58", "3DCD58", "#F80FF", ...); a named colour
        /// ("White") is also accepted. Empty or unreadable text gives Color.Empty.
        /// </summary>
        public static Color HexToColor(this string hex)
        {
            if (string.IsNullOrWhiteSpace(hex))
            {
                return Color.Empty;
            }

            string text = hex.Trim();
            if (text.StartsWith("#", StringComparison.Ordinal))
            {
                text = text.Substring(1);
            }

            if (text.Length == 3)
            {
                text = new string(new[] { text[0], text[0], text[1], text[1], text[2], text[2] });
            }

            uint value;
            if ((text.Length == 6 || text.Length == 8)
                && uint.TryParse(text, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value))
            {
                if (text.Length == 6)
                {
                    value |= 0xFF000000;
                }

                return Color.FromArgb(unchecked((int)value));
            }

            Color named = Color.FromName(hex.Trim());
            return named.IsKnownColor ? named : Color.Empty;
        }
    }
}
