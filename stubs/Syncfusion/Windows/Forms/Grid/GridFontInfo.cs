// Stand-in for the missing third-party grid control: GridFontInfo (font of a cell style, field by field).
using System.Drawing;

namespace Syncfusion.Windows.Forms.Grid
{
    public class GridFontInfo
    {
        private string facename;
        private float? size;
        private bool? bold;
        private bool? italic;
        private bool? underline;
        private bool? strikeout;

        public GridFontInfo()
        {
        }

        public GridFontInfo(Font font)
        {
            if (font != null)
            {
                facename = font.Name;
                size = font.Size;
                bold = font.Bold;
                italic = font.Italic;
                underline = font.Underline;
                strikeout = font.Strikeout;
            }
        }

        public string Facename
        {
            get { return facename ?? string.Empty; }
            set { facename = value; }
        }

        public float Size
        {
            get { return size ?? 0f; }
            set { size = value; }
        }

        public bool Bold
        {
            get { return bold ?? false; }
            set { bold = value; }
        }

        public bool Italic
        {
            get { return italic ?? false; }
            set { italic = value; }
        }

        public bool Underline
        {
            get { return underline ?? false; }
            set { underline = value; }
        }

        public bool Strikeout
        {
            get { return strikeout ?? false; }
            set { strikeout = value; }
        }

        public FontStyle FontStyle
        {
            get
            {
                FontStyle style = FontStyle.Regular;
                if (Bold) style |= FontStyle.Bold;
                if (Italic) style |= FontStyle.Italic;
                if (Underline) style |= FontStyle.Underline;
                if (Strikeout) style |= FontStyle.Strikeout;
                return style;
            }
            set
            {
                bold = (value & FontStyle.Bold) != 0;
                italic = (value & FontStyle.Italic) != 0;
                underline = (value & FontStyle.Underline) != 0;
                strikeout = (value & FontStyle.Strikeout) != 0;
            }
        }

        public bool IsEmpty
        {
            get { return string.IsNullOrEmpty(facename) && size == null && bold == null && italic == null && underline == null && strikeout == null; }
        }

        /// <summary>Copies every field that <paramref name="other"/> sets.</summary>
        internal void ApplyFrom(GridFontInfo other)
        {
            if (other == null)
            {
                return;
            }
            if (!string.IsNullOrEmpty(other.facename)) facename = other.facename;
            if (other.size != null && other.size > 0) size = other.size;
            if (other.bold != null) bold = other.bold;
            if (other.italic != null) italic = other.italic;
            if (other.underline != null) underline = other.underline;
            if (other.strikeout != null) strikeout = other.strikeout;
        }

        /// <summary>The GDI+ font: the fields set here over <paramref name="baseFont"/>.</summary>
        public Font GetFont(Font baseFont)
        {
            Font b = baseFont ?? Control.DefaultFont;
            string name = string.IsNullOrEmpty(facename) ? b.Name : facename;
            float em = (size != null && size > 0) ? size.Value : b.Size;
            FontStyle style = b.Style;
            if (bold != null) style = bold.Value ? style | FontStyle.Bold : style & ~FontStyle.Bold;
            if (italic != null) style = italic.Value ? style | FontStyle.Italic : style & ~FontStyle.Italic;
            if (underline != null) style = underline.Value ? style | FontStyle.Underline : style & ~FontStyle.Underline;
            if (strikeout != null) style = strikeout.Value ? style | FontStyle.Strikeout : style & ~FontStyle.Strikeout;
            try
            {
                return new Font(name, em, style);
            }
            catch (System.ArgumentException)
            {
                return new Font(b, style);
            }
        }

        private static class Control
        {
            public static Font DefaultFont
            {
                get { return System.Windows.Forms.Control.DefaultFont; }
            }
        }
    }
}
