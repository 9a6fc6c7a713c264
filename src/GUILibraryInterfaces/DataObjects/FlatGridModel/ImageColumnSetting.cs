using System;

namespace GUILibraryInterfaces.DataObjects.FlatGridModel
{
    /// <summary>
    /// A column whose boolean values are shown as one of two images.
    /// </summary>
    [Serializable]
    public class ImageColumnSetting : ColumnSetting
    {
        public ImageColumnSetting()
        {
            ColumnDisplayType = ColumnDisplayType.Image;
            ImageLayout = ImageLayout.Normal;
        }

        /// <summary>Full path of the image shown for true.</summary>
        public string StatusTrueImgPath { get; set; }

        /// <summary>Full path of the image shown for false.</summary>
        public string StatusFalseImgPath { get; set; }

        public ImageLayout ImageLayout { get; set; }
    }
}
