// Stand-in for the missing third-party PDF library: PdfDocument (pages recorded in memory, written with PDFsharp on Save).
using System;
using System.IO;
using PdfSharp.Drawing;
using Syncfusion.Pdf.Graphics;

namespace Syncfusion.Pdf
{
    public class PdfDocument : IDisposable
    {
        public PdfDocument()
        {
            PageSettings = new PdfPageSettings();
            Template = new PdfDocumentTemplate();
            Pages = new PdfPageCollection(this);
        }

        public PdfPageCollection Pages { get; private set; }

        public PdfPageSettings PageSettings { get; private set; }

        public PdfDocumentTemplate Template { get; set; }

        public void Save(string fileName)
        {
            using (FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                Save(fs);
            }
        }

        /// <summary>Writes every page: header template, page drawing, footer template.</summary>
        public void Save(Stream stream)
        {
            PdfFontResolver.Install();
            using (PdfSharp.Pdf.PdfDocument doc = new PdfSharp.Pdf.PdfDocument())
            {
                int count = Pages.Count;
                for (int i = 0; i < count; i++)
                {
                    PdfPage page = Pages[i];
                    PdfSharp.Pdf.PdfPage target = doc.AddPage();
                    target.Width = PdfSharp.Drawing.XUnit.FromPoint(page.Size.Width);
                    target.Height = PdfSharp.Drawing.XUnit.FromPoint(page.Size.Height);
                    float m = PageSettings.Margins;
                    float topHeight = Template.Top != null ? Template.Top.Height : 0;
                    PdfPageContext context = new PdfPageContext(i + 1, count);
                    using (XGraphics gfx = XGraphics.FromPdfPage(target))
                    {
                        if (Template.Top != null)
                        {
                            Template.Top.Graphics.Render(gfx, m, m, context);
                        }
                        page.Graphics.Render(gfx, m, m + topHeight, context);
                        if (Template.Bottom != null)
                        {
                            Template.Bottom.Graphics.Render(gfx, m, page.Size.Height - m - Template.Bottom.Height, context);
                        }
                    }
                }
                if (count == 0)
                {
                    doc.AddPage();
                }
                doc.Save(stream, false);
            }
        }

        /// <summary>
        /// Does nothing in this stub; Syncfusion's Close releases the document and its resources.
        /// </summary>
        public void Close(bool completely)
        {
        }

        public void Close()
        {
        }

        /// <summary>
        /// Empty here, unlike Syncfusion, where disposing releases the document's resources.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
