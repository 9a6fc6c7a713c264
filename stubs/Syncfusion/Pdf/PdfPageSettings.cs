// Stand-in for the missing third-party PDF library: PdfPageSettings (size, orientation and margins of new pages, in points).
using System.Drawing;

namespace Syncfusion.Pdf
{
    public class PdfPageSettings
    {
        private SizeF size = new SizeF(595f, 842f);

        public PdfPageSettings()
        {
            Margins = 40f;
        }

        public PdfPageOrientation Orientation { get; set; }

        /// <summary>Page size in points (A4 by default); Orientation swaps the sides when drawn.</summary>
        public SizeF Size
        {
            get { return size; }
            set { size = value; }
        }

        public float Width
        {
            get { return size.Width; }
            set { size = new SizeF(value, size.Height); }
        }

        public float Height
        {
            get { return size.Height; }
            set { size = new SizeF(size.Width, value); }
        }

        /// <summary>The same margin on every side, in points.</summary>
        public float Margins { get; set; }

        internal SizeF OrientedSize
        {
            get
            {
                bool landscape = Orientation == PdfPageOrientation.Landscape;
                float w = landscape ? System.Math.Max(size.Width, size.Height) : size.Width;
                float h = landscape ? System.Math.Min(size.Width, size.Height) : size.Height;
                return new SizeF(w, h);
            }
        }
    }
}
