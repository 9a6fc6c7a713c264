/*
 * Reads one style definition from a configuration-model item into a StyleDefinitionSetting and,
 * when a bitmap path is given, loads the image into memory. The constructor's Arial 9, black on
 * white values are passed back as the defaults of the matching reads, so a missing or unreadable
 * attribute keeps them. The loaded image belongs to the style until Release disposes it.
 */
using System;
using System.Drawing;
using System.IO;
using GUILibraryInterfaces.DataObjects.Common;
using ParametersManager.Valorizations.Configurations;

namespace CommonFmkBusinessLib.ExtPSGridGrouping.Model.Style
{
    /// <summary>
    /// A style of the grid configuration (font, colours, bitmap), read from one configuration of
    /// the "StyleDefinitions" configuration (or of a column's "ElementValueStyles").
    /// </summary>
    public class StyleDefinitionSetting
    {
        public StyleDefinitionSetting()
        {
            FontName = "Arial";
            FontSize = 9;
            FontColor = Color.Black;
            BackColor = Color.White;
        }

        public string Id { get; set; }

        public eStyleType Type { get; set; }

        public string FontName { get; set; }

        public bool Bold { get; set; }

        public bool Italic { get; set; }

        public short FontSize { get; set; }

        public Color FontColor { get; set; }

        public Color BackColor { get; set; }

        /// <summary>Bitmap path relative to the bitmaps folder.</summary>
        public string BitmapPath { get; set; }

        public int BitmapDisplayWidth { get; set; }

        public eBitmapDisplayMode BitmapDisplayMode { get; set; }

        public Image BitMapImage { get; set; }

        /// <summary>Reads a style from its configuration; the bitmap is loaded through the path resolver when given.</summary>
        public static StyleDefinitionSetting FromConfiguration(SettingItem configuration, KernelGetFullAbsoluteBitmapsPath bitmapsPath)
        {
            StyleDefinitionSetting style = new StyleDefinitionSetting();
            // Same fallback to the item id as for style applications; the item must not be null.
            style.Id = SettingReader.GetString(configuration, "Id", configuration.Id);
            style.Type = SettingReader.GetEnum(configuration, "Type", eStyleType.Default);
            style.FontName = SettingReader.GetString(configuration, "FontName", style.FontName);
            style.Bold = SettingReader.GetBool(configuration, "Bold", false);
            style.Italic = SettingReader.GetBool(configuration, "Italic", false);
            // Read as an int with the current 9 as default, then narrowed to short.
            style.FontSize = (short)SettingReader.GetInt(configuration, "FontSize", style.FontSize);
            style.FontColor = SettingReader.GetColor(configuration, "FontColor", style.FontColor);
            style.BackColor = SettingReader.GetColor(configuration, "BackColor", style.BackColor);
            style.BitmapPath = SettingReader.GetString(configuration, "BitmapPath", null);
            style.BitmapDisplayWidth = SettingReader.GetInt(configuration, "BitmapDisplayWidth", 0);
            style.BitmapDisplayMode = SettingReader.GetEnum(configuration, "BitmapDisplayMode", eBitmapDisplayMode.CenterImage);
            if (!string.IsNullOrEmpty(style.BitmapPath))
            {
                // Without a resolver the path is used as given, so a relative path is taken from
                // the process's working directory.
                string fullPath = bitmapsPath != null ? bitmapsPath(style.BitmapPath) : style.BitmapPath;
                if (!string.IsNullOrEmpty(fullPath) && File.Exists(fullPath))
                {
                    try
                    {
                        // Copying into a new Bitmap and disposing the file-loaded image lets the
                        // file go, since an image from Image.FromFile keeps its file locked while
                        // it lives.
                        using (Image image = Image.FromFile(fullPath))
                        {
                            style.BitMapImage = new Bitmap(image);
                        }
                    }
                    catch (Exception ex)
                    {
                        // A corrupt or unreadable file only leaves BitMapImage null; the style is
                        // still returned.
                        System.Diagnostics.Trace.WriteLine("StyleDefinitionSetting: cannot load " + fullPath + ": " + ex.Message);
                    }
                }
            }
            return style;
        }

        public void Release()
        {
            if (BitMapImage != null)
            {
                BitMapImage.Dispose();
                // Clearing the property after disposal makes a second Release do nothing.
                BitMapImage = null;
            }
        }

        public override string ToString()
        {
            return Id;
        }
    }
}
