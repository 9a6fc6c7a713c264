// Stand-in for the missing third-party PDF library: the page number and count a page is drawn with (for automatic fields).
namespace Syncfusion.Pdf.Graphics
{
    internal sealed class PdfPageContext
    {
        public PdfPageContext(int pageNumber, int pageCount)
        {
            PageNumber = pageNumber;
            PageCount = pageCount;
        }

        public int PageNumber { get; private set; }

        public int PageCount { get; private set; }
    }
}
