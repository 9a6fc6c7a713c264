using System.Collections.Generic;
using System.Drawing;

namespace Oscilloscope.Graph.Components
{
    /// <summary>
    /// A named custom cursor drawn on the chart: its colour, orientation and its (x, y) points.
    /// </summary>
    public class ScopeCustomCursorInfo
    {
        public ScopeCustomCursorInfo()
        {
            this.CursorData = new Dictionary<double, double>();
            this.CursorColor = Color.Black;
            this.CursorOrientation = CursorOrientation.Vertical;
        }

        public string CursorName { get; set; }

        public Color CursorColor { get; set; }

        public CursorOrientation CursorOrientation { get; set; }

        /// <summary>
        /// Points of the cursor, x as key and y as value.
        /// </summary>
        public Dictionary<double, double> CursorData { get; set; }
    }
}
