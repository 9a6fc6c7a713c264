// Stand-in for the missing third-party PDF library: page orientation and layout enumerations.
namespace Syncfusion.Pdf
{
    public enum PdfPageOrientation
    {
        Portrait,
        Landscape
    }
}
