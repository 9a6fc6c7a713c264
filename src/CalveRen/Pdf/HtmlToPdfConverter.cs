using System.Drawing;
using System.Drawing.Imaging;
using Syncfusion.HtmlConverter;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Graphics;

namespace CalveRen.Pdf
{
    /// <summary>
    /// Renders the HTML from PdfSettings into a single PdfDocument whose page is 16 inches wide,
    /// with an optional text header and a footer holding text and "Page x of y".
    /// </summary>
    public class HtmlToPdfConverter
    {
        /// <summary>
        /// Contains information about output settings.
        /// </summary>
        private readonly PdfSettings pdfSettings;

        /// <summary>
        /// Initializes a new instance of the <see cref="HtmlToPdfConverter" /> class.
        /// </summary>
        /// <param name="pdfSettings">The pdf conversion settings.</param>
        public HtmlToPdfConverter(PdfSettings pdfSettings)
        {
            // With a null argument the field stays null, and GetDocument then fails when it reads
            // the settings.
            if (pdfSettings != null)
            {
                this.pdfSettings = pdfSettings;
            }
        }

        /// <summary>
        /// Method that converts Html to pdf file.
        /// </summary>
        /// <returns>Pdf document</returns>
        public PdfDocument GetDocument()
        {
            // Initializes document.
            PdfDocument pdfResult = new PdfDocument();

            pdfResult.PageSettings.Orientation = PdfPageOrientation.Portrait;

            // Page width, all other things remains constant.
            PdfUnitConvertor convertUnitVal = new PdfUnitConvertor();
            // 16 inches at 72 points per inch gives 1152 points; only the width is changed, the
            // height is kept from the page settings.
            float pageWidth = convertUnitVal.ConvertUnits(16, PdfGraphicsUnit.Inch, PdfGraphicsUnit.Point);

            SizeF pageSize = new SizeF(pageWidth, pdfResult.PageSettings.Height);
            pdfResult.PageSettings.Size = pageSize;

            // Add a page to the document, after its size is set: a page keeps the settings it is
            // added with.
            PdfPage page = pdfResult.Pages.Add();

            // The header and footer below must be set before the HTML is drawn so the page client
            // size already leaves room for the templates.
            page.GetClientSize();

            // Adds header to the pdf.
            this.AddHeader(pdfResult, this.pdfSettings.Header);

            // Adds footer to the pdf output.
            AddFooter(pdfResult, this.pdfSettings.Footer);

            // Aspect ratio setting used while rendering.
            AspectRatio aspectRatio = AspectRatio.None;

            // Converts page width from point to pixel.
            float actualPageWidth = convertUnitVal.ConvertToPixels(page.GetClientSize().Width, PdfGraphicsUnit.Point);

            // Sets image scale value.
            float widthScale = -1;    // Keep this values.

            using (HtmlConverter converter = new HtmlConverter())
            {
                // A width scale of -1 is passed unchanged to the converter; the rendered width is
                // the client width in pixels, truncated to an int.
                using (Syncfusion.Pdf.HtmlToPdf.HtmlToPdfResult result = converter.Convert(this.pdfSettings.Html, string.Empty, ImageType.Metafile, (int)actualPageWidth, (int)widthScale, aspectRatio))
                {
                    if (result.RenderedImage == null)
                    {
                        // A failed render yields null instead of an empty document, so callers
                        // must handle a null result.
                        return null;
                    }

                    PdfMetafile element = new PdfMetafile(result.RenderedImage as Metafile);

                    PdfMetafileLayoutFormat layoutFormat = new PdfMetafileLayoutFormat();
                    // Paginate with FitPage lets a tall metafile flow onto further pages, each of
                    // which gets the same header and footer templates.
                    layoutFormat.Break = PdfLayoutBreakType.FitPage;
                    layoutFormat.Layout = PdfLayoutType.Paginate;

                    // Adds metafile into the pdf document.
                    element.Draw(page, PointF.Empty, layoutFormat);
                }
            }

            return pdfResult;
        }

        /// <summary>
        /// Method that adds header to the pdf document.
        /// </summary>
        /// <param name="doc">pdf document.</param>
        /// <param name="title">header text</param>
        private void AddHeader(PdfDocument doc, string title)
        {
            // An empty or null title leaves the document without a top template.
            if (string.IsNullOrEmpty(title))
            {
                return;
            }

            // Load Template.
            RectangleF bounds = new RectangleF(0, 0, doc.Pages[0].GetClientSize().Width, 50);
            PdfPageTemplateElement header = new PdfPageTemplateElement(bounds);

            // Header-Text Graphic.
            PdfSolidBrush brush = new PdfSolidBrush(Color.Gray);
            // The font name is passed as written; when Windows has no font by that name, GDI+
            // substitutes a default one.
            PdfFont font = new PdfTrueTypeFont(new Font("Aerial", 9f), true);

            // Set the Header-Text Alignment.
            PdfStringFormat format = new PdfStringFormat();
            format.Alignment = PdfTextAlignment.Right;
            format.LineAlignment = PdfVerticalAlignment.Middle;
            header.Graphics.DrawString(title, font, brush, bounds, format);
         
            doc.Template.Top = header;
        }

        /// <summary>
        /// Method that adds footer to the document.
        /// </summary>
        /// <param name="doc">Pdf document.</param>
        /// <param name="footerText">Footer text</param>
        private static void AddFooter(PdfDocument doc, string footerText)
        {
            // An empty or null footer text also drops the page numbers, since both are drawn only
            // here.
            if (string.IsNullOrEmpty(footerText))
            {
                return;
            }
            // Load Template.
            PdfPageTemplateElement footer = new PdfPageTemplateElement(new RectangleF(0, 0, doc.Pages[0].GetClientSize().Width, 50));  
           
            // Template-Text Graphic
            PdfSolidBrush brush = new PdfSolidBrush(Color.Gray);
            PdfFont font = new PdfTrueTypeFont(new Font("Helvetica", 6f, FontStyle.Bold), true);
         
            // Set the Template-Text Alignment.
            PdfStringFormat format = new PdfStringFormat();
            format.Alignment = PdfTextAlignment.Center;
            format.LineAlignment = PdfVerticalAlignment.Middle;
            // The footer text is drawn 18 points down inside the 50 point band, so it sits below
            // the band's own centre.
            footer.Graphics.DrawString(footerText, font, brush, new RectangleF(0, 18, footer.Width, footer.Height), format);
         
            format = new PdfStringFormat();
            format.Alignment = PdfTextAlignment.Right;
            format.LineAlignment = PdfVerticalAlignment.Bottom;
           
            PdfPageNumberField pageNumber = new PdfPageNumberField(font, brush);
            PdfPageCountField count = new PdfPageCountField(font, brush);
            PdfCompositeField compositeField = new PdfCompositeField(font, brush, "Page {0} of {1}", new PdfAutomaticField[] { pageNumber, count });
            compositeField.Bounds = footer.Bounds;
            // The page field is placed at a fixed point 470, 40 rather than from the page width,
            // so on this wide page it lands well left of the right edge.
            compositeField.Draw(footer.Graphics, new PointF(470, 40));
          
            doc.Template.Bottom = footer;
        }
    }
}
