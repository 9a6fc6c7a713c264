// Stand-in for the missing third-party PDF library: PdfPageTemplateElement (a header or footer band drawn on every page).
using System.Drawing;

namespace Syncfusion.Pdf.Graphics
{
    public class PdfPageTemplateElement
    {
        public PdfPageTemplateElement(RectangleF bounds)
        {
            Bounds = bounds;
            Graphics = new PdfGraphics(bounds.Size);
        }

        public PdfPageTemplateElement(float width, float height)
            : this(new RectangleF(0, 0, width, height))
        {
        }

        public RectangleF Bounds { get; private set; }

        public float Width
        {
            get { return Bounds.Width; }
        }

        public float Height
        {
            get { return Bounds.Height; }
        }

        public PdfGraphics Graphics { get; private set; }
    }
}
