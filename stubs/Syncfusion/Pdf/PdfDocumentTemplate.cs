// Stand-in for the missing third-party PDF library: PdfDocumentTemplate (header and footer drawn on every page).
using Syncfusion.Pdf.Graphics;

namespace Syncfusion.Pdf
{
    public class PdfDocumentTemplate
    {
        public PdfPageTemplateElement Top { get; set; }

        public PdfPageTemplateElement Bottom { get; set; }
    }
}
