/*
 * Wraps an int of font style flags in a value type that converts explicitly to and from int and
 * implicitly to and from System.Drawing.FontStyle. The implicit conversions let a grid setting be
 * passed straight to drawing code. Values combine with |, and equality, hashing and ToString all
 * work on the raw flags. No value is validated, so unknown bits pass through unchanged.
 */
using System;

namespace GUILibraryInterfaces.DataObjects.FlatGridModel
{
    /// <summary>
    /// Font style of a grid setting, stored as the numeric flags of the drawing font style
    /// (Regular 0, Bold 1, Italic 2, Underline 4, Strikeout 8). Converts from the number found in
    /// the configuration and to System.Drawing.FontStyle for building fonts.
    /// </summary>
    [Serializable]
    public struct FontStyle : IEquatable<FontStyle>
    {
        /// <summary>
        /// These combine with |, for example Bold | Italic gives flags 3.
        /// </summary>
        public static readonly FontStyle Regular = new FontStyle(0);
        public static readonly FontStyle Bold = new FontStyle(1);
        public static readonly FontStyle Italic = new FontStyle(2);
        public static readonly FontStyle Underline = new FontStyle(4);
        public static readonly FontStyle Strikeout = new FontStyle(8);

        /// <summary>
        /// default(FontStyle) has flags 0, which equals Regular.
        /// </summary>
        private readonly int flags;

        public FontStyle(int flags)
        {
            this.flags = flags;
        }

        public int Value
        {
            get { return flags; }
        }

        /// <summary>
        /// Explicit because any int is accepted without checking, for example 16.
        /// </summary>
        public static explicit operator FontStyle(int value)
        {
            return new FontStyle(value);
        }

        public static explicit operator int(FontStyle style)
        {
            return style.flags;
        }

        /// <summary>
        /// The cast to the enum does no range check, so the bits are carried over exactly.
        /// </summary>
        public static implicit operator System.Drawing.FontStyle(FontStyle style)
        {
            return (System.Drawing.FontStyle)style.flags;
        }

        public static implicit operator FontStyle(System.Drawing.FontStyle style)
        {
            return new FontStyle((int)style);
        }

        public static FontStyle operator |(FontStyle left, FontStyle right)
        {
            return new FontStyle(left.flags | right.flags);
        }

        public static bool operator ==(FontStyle left, FontStyle right)
        {
            return left.flags == right.flags;
        }

        public static bool operator !=(FontStyle left, FontStyle right)
        {
            return left.flags != right.flags;
        }

        public bool Equals(FontStyle other)
        {
            return flags == other.flags;
        }

        public override bool Equals(object obj)
        {
            return obj is FontStyle && Equals((FontStyle)obj);
        }

        public override int GetHashCode()
        {
            // Returning the flags keeps the hash consistent with Equals.
            return flags;
        }

        public override string ToString()
        {
            // The drawing enum is a flags enum, so 3 prints as "Bold, Italic" and 0 as "Regular".
            return ((System.Drawing.FontStyle)flags).ToString();
        }
    }
}
