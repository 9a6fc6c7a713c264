// Stand-in for the missing third-party PDF library: PdfMetafile (a GDI+ metafile drawn at page width, split over pages when taller).
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Syncfusion.Pdf.Graphics
{
    public class PdfMetafile
    {
        private readonly Bitmap raster;

        /// <summary>
        /// Rasterizes the metafile here, so pages get bitmaps, while Syncfusion's PdfMetafile keeps
        /// the drawing as vector content.
        /// </summary>
        public PdfMetafile(Metafile metafile)
        {
            raster = Syncfusion.HtmlConverter.RenderedImages.ToBitmap(metafile);
        }

        public PdfMetafile(Image image)
        {
            raster = image != null ? new Bitmap(image) : null;
        }

        /// <summary>Draws the image scaled to the page's client width; with Paginate the rest flows onto new pages.</summary>
        public void Draw(PdfPage page, PointF location, PdfMetafileLayoutFormat format)
        {
            if (page == null || raster == null || raster.Width == 0 || raster.Height == 0)
            {
                return;
            }
            PdfDocument doc = page.Document;
            SizeF client = page.GetClientSize();
            float width = Math.Max(1, client.Width - location.X);
            float scale = width / raster.Width;
            bool paginate = format == null || format.Layout == PdfLayoutType.Paginate;
            int srcTop = 0;
            float y = location.Y;
            PdfPage current = page;
            while (srcTop < raster.Height)
            {
                float available = client.Height - y;
                int srcHeight = Math.Max(1, (int)Math.Floor(available / scale));
                if (!paginate)
                {
                    srcHeight = raster.Height - srcTop;
                }
                srcHeight = Math.Min(srcHeight, raster.Height - srcTop);
                using (Bitmap slice = raster.Clone(new Rectangle(0, srcTop, raster.Width, srcHeight), PixelFormat.Format32bppArgb))
                using (MemoryStream ms = new MemoryStream())
                {
                    slice.Save(ms, ImageFormat.Png);
                    current.Graphics.AddImage(ms.ToArray(), new RectangleF(location.X, y, width, srcHeight * scale));
                }
                srcTop += srcHeight;
                if (srcTop < raster.Height)
                {
                    current = doc.Pages.Add();
                    y = 0;
                }
            }
        }
    }

    public class PdfMetafileLayoutFormat
    {
        public PdfLayoutBreakType Break { get; set; }

        public PdfLayoutType Layout { get; set; }
    }
}
