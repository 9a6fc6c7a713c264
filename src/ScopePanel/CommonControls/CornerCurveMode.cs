/*
 * Bit flags naming which corners of a rectangle get a curve. Each corner owns one bit (TopLeft 1,
 * TopRight 2, BottomLeft 4, BottomRight 8), and every value from 0 to 15 has a named member.
 */
using System;

namespace ScopePanel.CommonControls
{
    [Flags]
    public enum CornerCurveMode
    {
        None = 0,
        TopLeft = 1,
        TopRight = 2,
        TopLeft_TopRight = TopLeft | TopRight,
        BottomLeft = 4,
        TopLeft_BottomLeft = TopLeft | BottomLeft,
        TopRight_BottomLeft = TopRight | BottomLeft,
        TopLeft_TopRight_BottomLeft = TopLeft | TopRight | BottomLeft,
        /// <summary>
        /// Members are listed in value order, so the ones from here on all include bit 8; for
        /// example, BottomRight_TopLeft is 8 | 1 = 9.
        /// </summary>
        BottomRight = 8,
        BottomRight_TopLeft = BottomRight | TopLeft,
        BottomRight_TopRight = BottomRight | TopRight,
        BottomRight_TopLeft_TopRight = BottomRight | TopLeft | TopRight,
        BottomRight_BottomLeft = BottomRight | BottomLeft,
        BottomRight_TopLeft_BottomLeft = BottomRight | TopLeft | BottomLeft,
        BottomRight_TopRight_BottomLeft = BottomRight | TopRight | BottomLeft,
        All = BottomRight | TopLeft | TopRight | BottomLeft
    }
}
