// Stand-in for the missing third-party HTML converter: HtmlToPdfResult (the image an HTML page was rendered to).
using System;
using System.Drawing;

namespace Syncfusion.Pdf.HtmlToPdf
{
    public class HtmlToPdfResult : IDisposable
    {
        public HtmlToPdfResult(Image renderedImage)
        {
            RenderedImage = renderedImage;
        }

        public Image RenderedImage { get; private set; }

        public void Dispose()
        {
        }
    }
}
