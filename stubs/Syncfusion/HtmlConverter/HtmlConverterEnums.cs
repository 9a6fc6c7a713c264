// Stand-in for the missing third-party HTML converter: the output image kind and the aspect-ratio rule.
namespace Syncfusion.HtmlConverter
{
    public enum ImageType
    {
        Bitmap,
        Metafile
    }

    public enum AspectRatio
    {
        None,
        KeepWidth,
        ExpandToFit
    }
}
