// Stand-in for the missing third-party PDF library: the font resolver PDFsharp draws text with (the Segoe WP faces its package ships).
using System;
using PdfSharp.Fonts;
using PdfSharp.WPFonts;

namespace Syncfusion.Pdf.Graphics
{
    internal sealed class PdfFontResolver : IFontResolver
    {
        private static readonly object Sync = new object();
        private static bool installed;

        /// <summary>Makes PDFsharp use this resolver unless the program set one already.</summary>
        public static void Install()
        {
            lock (Sync)
            {
                if (installed)
                {
                    return;
                }
                installed = true;
                try
                {
                    if (GlobalFontSettings.FontResolver == null)
                    {
                        GlobalFontSettings.FontResolver = new PdfFontResolver();
                    }
                }
                catch (InvalidOperationException)
                {
                    // A resolver was already in use: keep it.
                }
            }
        }

        public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
        {
            return new FontResolverInfo(isBold ? "SegoeWP-Bold" : "SegoeWP", false, isItalic);
        }

        public byte[] GetFont(string faceName)
        {
            return faceName == "SegoeWP-Bold" ? FontDataHelper.SegoeWPBold : FontDataHelper.SegoeWP;
        }
    }
}
