// Stand-in for the missing third-party PDF library: automatic fields (page number, page count, composite text) resolved per page.
using System.Drawing;

namespace Syncfusion.Pdf.Graphics
{
    public abstract class PdfAutomaticField
    {
        protected PdfAutomaticField(PdfFont font, PdfBrush brush)
        {
            Font = font;
            Brush = brush;
        }

        public PdfFont Font { get; set; }

        public PdfBrush Brush { get; set; }

        public RectangleF Bounds { get; set; }

        public PdfStringFormat StringFormat { get; set; }

        internal abstract string GetValue(PdfPageContext context);

        /// <summary>Draws the field's value (resolved for each page) at <paramref name="location"/>.</summary>
        public void Draw(PdfGraphics graphics, PointF location)
        {
            RectangleF r = new RectangleF(location, Bounds.Size);
            if (Bounds.Width > 0 && r.Right > Bounds.Right)
            {
                r.Width = System.Math.Max(0, Bounds.Right - location.X);
            }
            if (Bounds.Height > 0 && r.Bottom > Bounds.Bottom)
            {
                r.Height = System.Math.Max(0, Bounds.Bottom - location.Y);
            }
            if (r.Width <= 0 || r.Height <= 0)
            {
                r = new RectangleF(location, SizeF.Empty);
            }
            graphics.AddText((ctx, unused) => GetValue(ctx), Font, Brush != null ? Brush.Color : Color.Black, r, StringFormat ?? new PdfStringFormat());
        }
    }

    public class PdfPageNumberField : PdfAutomaticField
    {
        public PdfPageNumberField(PdfFont font, PdfBrush brush)
            : base(font, brush)
        {
        }

        internal override string GetValue(PdfPageContext context)
        {
            return context.PageNumber.ToString();
        }
    }

    public class PdfPageCountField : PdfAutomaticField
    {
        public PdfPageCountField(PdfFont font, PdfBrush brush)
            : base(font, brush)
        {
        }

        internal override string GetValue(PdfPageContext context)
        {
            return context.PageCount.ToString();
        }
    }

    public class PdfCompositeField : PdfAutomaticField
    {
        private readonly PdfAutomaticField[] fields;

        public PdfCompositeField(PdfFont font, PdfBrush brush, string text, params PdfAutomaticField[] fields)
            : base(font, brush)
        {
            Text = text;
            this.fields = fields ?? new PdfAutomaticField[0];
        }

        public string Text { get; set; }

        internal override string GetValue(PdfPageContext context)
        {
            object[] values = new object[fields.Length];
            for (int i = 0; i < fields.Length; i++)
            {
                values[i] = fields[i].GetValue(context);
            }
            return string.Format(Text ?? string.Empty, values);
        }
    }
}
