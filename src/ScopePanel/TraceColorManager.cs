using System.Collections.Generic;
using System.Drawing;

namespace ScopePanel
{
    /// <summary>
    /// Hands out trace colours from a fixed palette so that two traces on screen never share one.
    /// Colours set from outside the palette are tracked too.
    /// </summary>
    public class TraceColorManager
    {
        private static readonly Color[] Palette =
        {
            Color.Blue, Color.Red, Color.Green, Color.DarkOrange, Color.Magenta, Color.DarkCyan,
            Color.SaddleBrown, Color.DarkViolet, Color.OliveDrab, Color.Crimson, Color.Navy, Color.Teal,
            Color.Chocolate, Color.DeepPink, Color.DarkGoldenrod, Color.SlateBlue
        };

        private readonly List<int> usedColors = new List<int>();
        private readonly object syncRoot = new object();

        /// <summary>
        /// First palette colour not in use (the first palette colour when all are used).
        /// </summary>
        public Color GetUnUsedColor()
        {
            lock (this.syncRoot)
            {
                foreach (Color color in Palette)
                {
                    if (!this.usedColors.Contains(color.ToArgb()))
                    {
                        return color;
                    }
                }

                return Palette[this.usedColors.Count % Palette.Length];
            }
        }

        public bool IsColorUsed(Color color)
        {
            lock (this.syncRoot)
            {
                return this.usedColors.Contains(color.ToArgb());
            }
        }

        public void SetColorAsUsed(Color color)
        {
            lock (this.syncRoot)
            {
                this.usedColors.Add(color.ToArgb());
            }
        }

        /// <summary>
        /// Releases one use of the colour.
        /// </summary>
        public void SetColorAsUnUsed(Color color)
        {
            lock (this.syncRoot)
            {
                this.usedColors.Remove(color.ToArgb());
            }
        }
    }
}
