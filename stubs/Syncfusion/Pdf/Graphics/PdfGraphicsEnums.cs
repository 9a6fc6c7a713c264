// Stand-in for the missing third-party PDF library: units, text alignments and layout enumerations.
namespace Syncfusion.Pdf.Graphics
{
    public enum PdfGraphicsUnit
    {
        Centimeter,
        Pica,
        Pixel,
        Point,
        Inch,
        Document,
        Millimeter
    }

    public enum PdfTextAlignment
    {
        Left,
        Center,
        Right,
        Justify
    }

    public enum PdfVerticalAlignment
    {
        Top,
        Middle,
        Bottom
    }

    public enum PdfLayoutBreakType
    {
        FitPage,
        FitElement,
        FitColumnsToPage
    }

    public enum PdfLayoutType
    {
        Paginate,
        OnePage
    }
}
