// Stand-in for the missing third-party PDF library: PdfStringFormat (horizontal and vertical text alignment).
namespace Syncfusion.Pdf.Graphics
{
    public class PdfStringFormat
    {
        public PdfStringFormat()
        {
        }

        public PdfStringFormat(PdfTextAlignment alignment)
        {
            Alignment = alignment;
        }

        public PdfTextAlignment Alignment { get; set; }

        public PdfVerticalAlignment LineAlignment { get; set; }
    }
}
