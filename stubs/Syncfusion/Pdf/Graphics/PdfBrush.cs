// Stand-in for the missing third-party PDF library: PdfBrush and PdfSolidBrush (fill colour of text and shapes).
using System.Drawing;

namespace Syncfusion.Pdf.Graphics
{
    public abstract class PdfBrush
    {
        internal abstract Color Color { get; }
    }

    public class PdfSolidBrush : PdfBrush
    {
        private readonly Color color;

        public PdfSolidBrush(Color color)
        {
            this.color = color;
        }

        internal override Color Color
        {
            get { return color; }
        }
    }
}
