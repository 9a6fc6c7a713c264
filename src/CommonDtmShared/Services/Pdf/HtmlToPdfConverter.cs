/*
 * Renders an HTML string into a multi-page PDF. GetDocument builds a portrait document with pages
 * 16 inches wide, adds the first page, and attaches optional header and footer templates whose
 * text comes from PdfSettings. It then has the HTML converter draw the markup as a metafile sized
 * to the page's client width and lays that out across as many pages as it needs. Empty header or
 * footer text leaves that template off.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using Syncfusion.HtmlConverter;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Graphics;

namespace CommonDtmShared.Services.Pdf
{
    public class HtmlToPdfConverter
    {
        private readonly PdfSettings pdfSettings;
        public HtmlToPdfConverter(PdfSettings pdfSettings)
        {
            if (pdfSettings != null) this.pdfSettings = pdfSettings;
        }

        public PdfDocument GetDocument()
        {
            var doc = new PdfDocument();
            doc.PageSettings.Orientation = PdfPageOrientation.Portrait;
            const PdfGraphicsUnit fromUnit = PdfGraphicsUnit.Inch;
            const PdfGraphicsUnit toUnit = PdfGraphicsUnit.Point;
            var unitConvertor = new PdfUnitConvertor();
            // At 72 points per inch, 16 inches gives 1152 points; the height stays at the default
            // page height.
            var width = unitConvertor.ConvertUnits(16, fromUnit, toUnit);
            var size = new SizeF(width, doc.PageSettings.Height);
            doc.PageSettings.Size =  size;
            // The page is added after the size is set, as it keeps the settings it is added with.
            // It must exist before the header and footer are built, because both read their width
            // from Pages[0].
            var page = doc.Pages.Add();
            page.GetClientSize();
            // Both templates are set on doc.Template, so they repeat on every page that the layout
            // adds later.
            AddHeader(doc, pdfSettings.Header);
            AddFooter(doc, pdfSettings.Footer);
            const AspectRatio aspectRatio = AspectRatio.ExpandToFit;
            // The client width in points is turned into pixels so that the HTML renders as wide as
            // the area it will be drawn into.
            var htmlWidth = unitConvertor.ConvertToPixels(page.GetClientSize().Width, PdfGraphicsUnit.Point);
            // Only the width is fixed here; the paginating layout below splits whatever height
            // results across pages.
            const int htmlHeight = -1;
            using (var htmlConverter = new Syncfusion.HtmlConverter.HtmlConverter())
            using (var result = htmlConverter.Convert(pdfSettings.Html, "", ImageType.Metafile, (int)htmlWidth, htmlHeight, aspectRatio))
            {
                // With no rendered image the method returns null instead of a document, so callers
                // have to check for null.
                if (result.RenderedImage == null) return null;
                var metafile = new PdfMetafile(result.RenderedImage as Metafile);
                // Paginate together with FitPage lets tall output continue onto new pages instead
                // of stopping at the first one.
                var metafileLayoutFormat = new PdfMetafileLayoutFormat
                {
                    Break = PdfLayoutBreakType.FitPage,
                    Layout = PdfLayoutType.Paginate
                };
                // Drawing starts at the top-left corner of the first page's client area.
                metafile.Draw(page, PointF.Empty, metafileLayoutFormat);
            }
            return doc;
        }

        void AddHeader(PdfDocument doc, string title)
        {
            // A null or empty title skips the header entirely.
            if (string.IsNullOrEmpty(title)) return;
            // The band is 50 points tall and as wide as the first page's client area, and the
            // title is right-aligned and vertically centered in it.
            var headerBound = new RectangleF(0, 0, doc.Pages[0].GetClientSize().Width, 50);
            var headerTemplate = new PdfPageTemplateElement(headerBound);
            var brush = new PdfSolidBrush(Color.Gray);
            var font = new PdfTrueTypeFont(new Font("Aerial", 9), true);
            var format = new PdfStringFormat {Alignment = PdfTextAlignment.Right, LineAlignment = PdfVerticalAlignment.Middle};
            headerTemplate.Graphics.DrawString(title, font, brush, headerBound, format);
            doc.Template.Top = headerTemplate;
        }

        static void AddFooter(PdfDocument doc, string footerText)
        {
            if (string.IsNullOrEmpty(footerText)) return;
            var footerBound = new RectangleF(0, 0, doc.Pages[0].GetClientSize().Width, 50);
            var footerTemplate = new PdfPageTemplateElement(footerBound);
            var brush = new PdfSolidBrush(Color.Gray);
            var font = new PdfTrueTypeFont(new Font("Helvetica",6, FontStyle.Bold), true);
            var format = new PdfStringFormat {Alignment = PdfTextAlignment.Center, LineAlignment = PdfVerticalAlignment.Middle};
            // The footer text is centered in the band, shifted 18 points down from its top.
            footerTemplate.Graphics.DrawString(footerText, font, brush, new RectangleF(0, 18, footerTemplate.Width, footerTemplate.Height), format);
            format = new PdfStringFormat {Alignment = PdfTextAlignment.Right, LineAlignment = PdfVerticalAlignment.Bottom};
            var pageNumber = new PdfPageNumberField(font, brush);
            var count = new PdfPageCountField(font, brush);
            // On each page the composite field fills {0} with the current page number and {1} with
            // the total page count, for example "Page 2 of 5".
            var compositeField = new PdfCompositeField(font, brush, "Page {0} of {1}", pageNumber, count) {Bounds = footerTemplate.Bounds};
            // The page label is drawn at x 470, y 40 inside the 50-point band, near its bottom.
            compositeField.Draw(footerTemplate.Graphics, new PointF(470, 40));
            doc.Template.Bottom = footerTemplate;
        }
    }

    public class PdfSettings
    {
        public string Html { get; set; }
        public DateTime Date { get; set; }
        public string Header { get; set; }
        public string Footer { get; set; }

        /// <summary>
        /// Date is stamped with the local time at construction; Header and Footer stay null until
        /// they are set, so by default no header or footer is drawn.
        /// </summary>
        public PdfSettings(string html)
        {
            Html = html;
            Date = DateTime.Now;
        }
    }
}
