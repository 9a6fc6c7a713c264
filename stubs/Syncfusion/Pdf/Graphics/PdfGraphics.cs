// Stand-in for the missing third-party PDF library: PdfGraphics (records drawing operations, replayed onto a PDFsharp page on save).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using PdfSharp.Drawing;

namespace Syncfusion.Pdf.Graphics
{
    public class PdfGraphics
    {
        private readonly List<Action<XGraphics, float, float, PdfPageContext>> operations = new List<Action<XGraphics, float, float, PdfPageContext>>();

        internal PdfGraphics(SizeF size)
        {
            Size = size;
        }

        public SizeF Size { get; internal set; }

        public void DrawString(string text, PdfFont font, PdfBrush brush, PointF point)
        {
            DrawString(text, font, brush, new RectangleF(point, SizeF.Empty), new PdfStringFormat());
        }

        public void DrawString(string text, PdfFont font, PdfBrush brush, RectangleF bounds, PdfStringFormat format)
        {
            string s = text ?? string.Empty;
            Color color = brush != null ? brush.Color : Color.Black;
            PdfStringFormat f = format ?? new PdfStringFormat();
            // The string format is kept by reference and read only when the page is rendered on
            // save, so changing that object after this call also changes text already drawn,
            // unlike Syncfusion, which lays the text out at the call.
            AddText((p, c) => s, font, color, bounds, f);
        }

        internal void AddText(Func<PdfPageContext, PdfPageContext, string> text, PdfFont font, Color color, RectangleF bounds, PdfStringFormat format)
        {
            operations.Add((gfx, ox, oy, ctx) =>
            {
                XFont xfont = font.ToXFont();
                XBrush xbrush = new XSolidBrush(XColor.FromArgb(color.A, color.R, color.G, color.B));
                string s = text(ctx, ctx);
                XStringFormat xf = new XStringFormat();
                // Justify falls back to left alignment in this stub, unlike Syncfusion, which
                // justifies the text within the bounds.
                xf.Alignment = format.Alignment == PdfTextAlignment.Center ? XStringAlignment.Center : format.Alignment == PdfTextAlignment.Right ? XStringAlignment.Far : XStringAlignment.Near;
                xf.LineAlignment = format.LineAlignment == PdfVerticalAlignment.Middle ? XLineAlignment.Center : format.LineAlignment == PdfVerticalAlignment.Bottom ? XLineAlignment.Far : XLineAlignment.Near;
                if (bounds.Width <= 0 || bounds.Height <= 0)
                {
                    xf.LineAlignment = XLineAlignment.Near;
                    xf.Alignment = XStringAlignment.Near;
                    gfx.DrawString(s, xfont, xbrush, new XPoint(ox + bounds.X, oy + bounds.Y), xf);
                }
                else
                {
                    // PDFsharp's DrawString draws a single line without wrapping, so long text is
                    // not wrapped within the bounds as Syncfusion does.
                    gfx.DrawString(s, xfont, xbrush, new XRect(ox + bounds.X, oy + bounds.Y, bounds.Width, bounds.Height), xf);
                }
            });
        }

        /// <summary>Draws a raster image (PNG bytes) into <paramref name="bounds"/>.</summary>
        internal void AddImage(byte[] png, RectangleF bounds)
        {
            operations.Add((gfx, ox, oy, ctx) =>
            {
                using (MemoryStream ms = new MemoryStream(png))
                {
                    XImage image = XImage.FromStream(ms);
                    gfx.DrawImage(image, ox + bounds.X, oy + bounds.Y, bounds.Width, bounds.Height);
                }
            });
        }

        internal void Render(XGraphics gfx, float offsetX, float offsetY, PdfPageContext context)
        {
            foreach (Action<XGraphics, float, float, PdfPageContext> op in operations)
            {
                op(gfx, offsetX, offsetY, context);
            }
        }
    }
}
