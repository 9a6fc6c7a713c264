// Stand-in for the missing third-party HTML converter: keeps the raster each produced metafile was recorded from.
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;

namespace Syncfusion.HtmlConverter
{
    internal static class RenderedImages
    {
        private static readonly ConditionalWeakTable<Metafile, Bitmap> Rasters = new ConditionalWeakTable<Metafile, Bitmap>();

        public static void Remember(Metafile metafile, Bitmap raster)
        {
            Rasters.Add(metafile, raster);
        }

        /// <summary>The raster a metafile was made from, or the metafile played back into a new bitmap.</summary>
        public static Bitmap ToBitmap(Metafile metafile)
        {
            if (metafile == null)
            {
                return null;
            }
            Bitmap raster;
            if (Rasters.TryGetValue(metafile, out raster))
            {
                return raster;
            }
            Bitmap bmp = new Bitmap(System.Math.Max(1, metafile.Width), System.Math.Max(1, metafile.Height));
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                g.DrawImage(metafile, 0, 0, bmp.Width, bmp.Height);
            }
            return bmp;
        }
    }
}
