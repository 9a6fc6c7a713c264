/*
 * Describes a visual style, with font, colors and a bitmap, and loads and keeps that bitmap on
 * demand. It also computes the back color used for a selected cell.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
namespace GUILibraryInterfaces.DataObjects.Common
{
    [Serializable]
    public class StyleDefinitionSetting
    {
        #region properties

        public string StyleDefinationId { get; set; }
        public eStyleType StyleType { get; set; }

        //Font
        public string FontName { get; set; }
        public bool Bold { get; set; }
        public bool Italic { get; set; }
        public short FontSize { get; set; }
        public Color FontColor { get; set; }

        //Back Color
        public Color BackColor { get; set; }

        //Pic
        public string BitmapPath { get; set; }
        public int BitmapDisplayWidth { get; set; }
        public eBitmapDisplayMode BitmapDisplayMode { get; set; }
        public Image BitMapImage { get; set; }

        #endregion

        public Image GetBitmapImage(string imagePath)
        {
            // Loads only once; after the first call the cached image is returned, and later
            // imagePath arguments have no effect.
            if (BitMapImage == null)
            {
                try
                {
                    BitMapImage = Image.FromFile(imagePath);
                }
                catch (OutOfMemoryException )
                {
                    // Image.FromFile reports an unreadable image format with this exception, so a
                    // system error icon stands in.
                    BitMapImage = Bitmap.FromHicon(SystemIcons.Error.Handle);
                }
                catch (System.IO.FileNotFoundException )
                {
                    // A missing file gets the exclamation icon, so it can be told apart from an
                    // unreadable file.
                    BitMapImage = Bitmap.FromHicon(SystemIcons.Exclamation.Handle);
                }
                catch (ArgumentException )
                {
                    BitMapImage = Bitmap.FromHicon(SystemIcons.Error.Handle);
                }
            }
            return BitMapImage;
        }
        public static Color _GetSelectionBackColor(Color cellBackColor)
        {
            // Blends two parts cell color with one part system highlight per channel, using
            // integer division. A white cell with a highlight of (0,120,215) gives (170,210,241),
            // and the result is fully opaque.
            return Color.FromArgb((cellBackColor.R * 2 + SystemColors.Highlight.R) / 3,
                (cellBackColor.G * 2 + SystemColors.Highlight.G) / 3,
                (cellBackColor.B * 2 + SystemColors.Highlight.B) / 3);
        }
    }
}
