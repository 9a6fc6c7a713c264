// Stand-in for the missing third-party HTML converter: HtmlConverter (lays out simple HTML - headings, paragraphs, tables - into an image).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Syncfusion.Pdf.HtmlToPdf;

namespace Syncfusion.HtmlConverter
{
    public class HtmlConverter : IDisposable
    {
        private const int Padding = 8;

        /// <summary>
        /// Renders <paramref name="html"/> at <paramref name="width"/> pixels; a height of -1 (or less than the
        /// content) makes the image as tall as the content.
        /// </summary>
        public HtmlToPdfResult Convert(string html, string baseUrl, ImageType type, int width, int height, AspectRatio aspectRatio)
        {
            if (width <= 0)
            {
                width = 800;
            }
            // Only headings, paragraphs, list items, line breaks and tables are laid out here, in
            // one sans-serif font. Scripts, style blocks and comments are dropped, inline styles
            // and images are ignored, and baseUrl is never read. The library's converter instead
            // renders the whole page with its styles and images, and resolves relative resources
            // against the base URL.
            List<HtmlBlock> blocks = Parse(html ?? string.Empty);
            Bitmap raster;
            using (Bitmap probe = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(probe))
            {
                int contentHeight = Layout(g, blocks, width, false);
                int h = height > 0 && aspectRatio != AspectRatio.ExpandToFit ? height : Math.Max(height, contentHeight);
                raster = new Bitmap(width, Math.Max(1, h));
            }
            using (Graphics g = Graphics.FromImage(raster))
            {
                g.Clear(Color.White);
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                Layout(g, blocks, width, true);
            }
            if (type == ImageType.Bitmap)
            {
                return new HtmlToPdfResult(raster);
            }
            Metafile metafile;
            using (Bitmap refBmp = new Bitmap(1, 1))
            using (Graphics refG = Graphics.FromImage(refBmp))
            {
                IntPtr hdc = refG.GetHdc();
                try
                {
                    metafile = new Metafile(new System.IO.MemoryStream(), hdc, new Rectangle(0, 0, raster.Width, raster.Height), MetafileFrameUnit.Pixel, EmfType.EmfPlusDual);
                }
                finally
                {
                    refG.ReleaseHdc(hdc);
                }
            }
            using (Graphics mg = Graphics.FromImage(metafile))
            {
                mg.DrawImage(raster, 0, 0, raster.Width, raster.Height);
            }
            RenderedImages.Remember(metafile, raster);
            return new HtmlToPdfResult(metafile);
        }

        public void Dispose()
        {
        }

        private sealed class HtmlBlock
        {
            public List<List<string>> Rows;
            public List<bool> HeaderRows;
            public string Text;
            public float Size = 9f;
            public bool Bold;
        }

        private static readonly Regex Drop = new Regex(@"<(script|style|head|title)[^>]*>.*?</\1\s*>", RegexOptions.Singleline | RegexOptions.IgnoreCase);
        private static readonly Regex Tag = new Regex(@"<(/?)([a-zA-Z0-9]+)[^>]*?>", RegexOptions.Singleline);

        /// <summary>Splits the HTML into text blocks (headings, paragraphs, line breaks) and tables of cell texts.</summary>
        private static List<HtmlBlock> Parse(string html)
        {
            List<HtmlBlock> blocks = new List<HtmlBlock>();
            string s = Drop.Replace(html, string.Empty);
            s = Regex.Replace(s, @"<!--.*?-->", string.Empty, RegexOptions.Singleline);
            StringBuilder text = new StringBuilder();
            HtmlBlock table = null;
            List<string> row = null;
            StringBuilder cell = null;
            bool bold = false;
            float size = 9f;
            bool headerCell = false;
            int pos = 0;
            Action flush = () =>
            {
                string t = Clean(text.ToString());
                if (t.Length > 0)
                {
                    blocks.Add(new HtmlBlock { Text = t, Bold = bold, Size = size });
                }
                text.Length = 0;
            };
            foreach (Match m in Tag.Matches(s))
            {
                string between = s.Substring(pos, m.Index - pos);
                pos = m.Index + m.Length;
                if (cell != null)
                {
                    cell.Append(between);
                }
                else if (table == null)
                {
                    text.Append(between);
                }
                bool close = m.Groups[1].Value == "/";
                string name = m.Groups[2].Value.ToLowerInvariant();
                switch (name)
                {
                    case "table":
                        if (!close)
                        {
                            flush();
                            table = new HtmlBlock { Rows = new List<List<string>>(), HeaderRows = new List<bool>() };
                        }
                        else if (table != null)
                        {
                            if (table.Rows.Count > 0)
                            {
                                blocks.Add(table);
                            }
                            table = null;
                            row = null;
                            cell = null;
                        }
                        break;
                    case "tr":
                        if (table != null && !close)
                        {
                            row = new List<string>();
                            table.Rows.Add(row);
                            table.HeaderRows.Add(false);
                        }
                        break;
                    case "td":
                    case "th":
                        if (table != null && row != null)
                        {
                            if (!close)
                            {
                                cell = new StringBuilder();
                                headerCell = name == "th";
                            }
                            else if (cell != null)
                            {
                                row.Add(Clean(cell.ToString()));
                                if (headerCell)
                                {
                                    table.HeaderRows[table.HeaderRows.Count - 1] = true;
                                }
                                cell = null;
                            }
                        }
                        break;
                    case "br":
                        if (cell != null)
                        {
                            cell.Append(' ');
                        }
                        else if (table == null)
                        {
                            flush();
                        }
                        break;
                    case "b":
                    case "strong":
                        if (table == null)
                        {
                            text.Append(' ');
                        }
                        break;
                    case "h1":
                    case "h2":
                    case "h3":
                    case "h4":
                    case "h5":
                    case "h6":
                        if (table == null)
                        {
                            flush();
                            bold = !close;
                            size = close ? 9f : 16f - (2 * (name[1] - '1'));
                        }
                        break;
                    case "p":
                    case "div":
                    case "li":
                    case "ul":
                    case "ol":
                    case "body":
                    case "hr":
                        if (table == null)
                        {
                            flush();
                        }
                        break;
                }
            }
            if (pos < s.Length && table == null)
            {
                text.Append(s.Substring(pos));
            }
            flush();
            return blocks;
        }

        private static string Clean(string s)
        {
            return Regex.Replace(WebUtility.HtmlDecode(s), @"\s+", " ").Trim();
        }

        /// <summary>Draws (or only measures) the blocks; returns the content height.</summary>
        private static int Layout(Graphics g, List<HtmlBlock> blocks, int width, bool draw)
        {
            float y = Padding;
            float inner = width - (2 * Padding);
            foreach (HtmlBlock b in blocks)
            {
                if (b.Rows == null)
                {
                    using (Font f = new Font(FontFamily.GenericSansSerif, b.Size, b.Bold ? FontStyle.Bold : FontStyle.Regular))
                    {
                        SizeF sz = g.MeasureString(b.Text, f, (int)inner);
                        if (draw)
                        {
                            g.DrawString(b.Text, f, Brushes.Black, new RectangleF(Padding, y, inner, sz.Height + 2));
                        }
                        y += sz.Height + 4;
                    }
                    continue;
                }
                int columns = 1;
                foreach (List<string> r in b.Rows)
                {
                    columns = Math.Max(columns, r.Count);
                }
                float colWidth = inner / columns;
                for (int i = 0; i < b.Rows.Count; i++)
                {
                    List<string> r = b.Rows[i];
                    using (Font f = new Font(FontFamily.GenericSansSerif, 8.5f, b.HeaderRows[i] ? FontStyle.Bold : FontStyle.Regular))
                    {
                        float rowHeight = f.GetHeight(g) + 4;
                        for (int c = 0; c < r.Count; c++)
                        {
                            float w = c == r.Count - 1 ? inner - (c * colWidth) : colWidth;
                            rowHeight = Math.Max(rowHeight, g.MeasureString(r[c], f, (int)Math.Max(1, w - 4)).Height + 4);
                        }
                        if (draw)
                        {
                            for (int c = 0; c < r.Count; c++)
                            {
                                float w = c == r.Count - 1 ? inner - (c * colWidth) : colWidth;
                                RectangleF rect = new RectangleF(Padding + (c * colWidth), y, w, rowHeight);
                                if (b.HeaderRows[i])
                                {
                                    g.FillRectangle(Brushes.Gainsboro, rect);
                                }
                                g.DrawRectangle(Pens.Gray, rect.X, rect.Y, rect.Width, rect.Height);
                                g.DrawString(r[c], f, Brushes.Black, new RectangleF(rect.X + 2, rect.Y + 2, rect.Width - 4, rect.Height - 2));
                            }
                        }
                        y += rowHeight;
                    }
                }
                y += 6;
            }
            return (int)Math.Ceiling(y + Padding);
        }
    }
}
