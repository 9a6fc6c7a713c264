// Stand-in for the missing third-party PDF library: PdfFont and PdfTrueTypeFont (a font size and style taken from a GDI+ font).
using System.Drawing;
using PdfSharp.Drawing;

namespace Syncfusion.Pdf.Graphics
{
    public abstract class PdfFont
    {
        protected PdfFont(string name, float size, FontStyle style)
        {
            Name = name;
            Size = size;
            Style = style;
        }

        public string Name { get; private set; }

        public float Size { get; private set; }

        public FontStyle Style { get; private set; }

        /// <summary>
        /// Fixed at 1.2 times the size here; Syncfusion computes it from the font's metrics.
        /// </summary>
        public float Height
        {
            get { return Size * 1.2f; }
        }

        internal XFont ToXFont()
        {
            XFontStyleEx style = XFontStyleEx.Regular;
            if ((Style & FontStyle.Bold) != 0)
            {
                style |= XFontStyleEx.Bold;
            }
            if ((Style & FontStyle.Italic) != 0)
            {
                style |= XFontStyleEx.Italic;
            }
            return new XFont(Name ?? "Arial", Size <= 0 ? 10 : Size, style);
        }
    }

    public class PdfTrueTypeFont : PdfFont
    {
        /// <summary>
        /// The unicode flag is ignored here, unlike Syncfusion.
        /// </summary>
        public PdfTrueTypeFont(Font font, bool unicode)
            : base(font != null ? font.Name : "Arial", font != null ? font.SizeInPoints : 10f, font != null ? font.Style : FontStyle.Regular)
        {
        }

        public PdfTrueTypeFont(Font font, float size)
            : base(font != null ? font.Name : "Arial", size, font != null ? font.Style : FontStyle.Regular)
        {
        }
    }
}
