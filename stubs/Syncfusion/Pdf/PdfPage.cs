// Stand-in for the missing third-party PDF library: PdfPage (one page: its recorded drawing and its client area).
using System.Drawing;
using Syncfusion.Pdf.Graphics;

namespace Syncfusion.Pdf
{
    public class PdfPage
    {
        internal PdfPage(PdfDocument document)
        {
            Document = document;
            Graphics = new PdfGraphics(new SizeF(0, 0));
        }

        public PdfDocument Document { get; private set; }

        /// <summary>Drawing in client coordinates (inside margins and templates).</summary>
        public PdfGraphics Graphics { get; private set; }

        public SizeF Size
        {
            get { return Document.PageSettings.OrientedSize; }
        }

        /// <summary>The drawable size: page minus margins minus the top and bottom templates.</summary>
        public SizeF GetClientSize()
        {
            SizeF s = Size;
            float m = Document.PageSettings.Margins;
            float top = Document.Template.Top != null ? Document.Template.Top.Height : 0;
            float bottom = Document.Template.Bottom != null ? Document.Template.Bottom.Height : 0;
            return new SizeF(System.Math.Max(1, s.Width - (2 * m)), System.Math.Max(1, s.Height - (2 * m) - top - bottom));
        }
    }
}
