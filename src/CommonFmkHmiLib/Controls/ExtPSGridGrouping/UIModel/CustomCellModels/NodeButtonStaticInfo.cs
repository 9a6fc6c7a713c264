using System.Drawing;

namespace CommonFmkHmiLib.Controls.ExtPSGridGrouping.UIModel.CustomCellModels
{
    /// <summary>
    /// How the expand/collapse button of a group bar cell looks: its image, indentation level,
    /// flat style and whether it can be clicked. The grid puts it in the cell style's Tag.
    /// </summary>
    public class NodeButtonStaticInfo
    {
        /// <summary>Width in pixels of one indentation level.</summary>
        public const int IndentWidth = 16;

        public NodeButtonStaticInfo()
        {
            Enabled = true;
        }

        public Image ButtonImage { get; set; }

        /// <summary>Indentation level (0: none).</summary>
        public int Indent { get; set; }

        public bool FlatStyle { get; set; }

        public bool Enabled { get; set; }

        /// <summary>Left offset of the button in the cell.</summary>
        public int IndentPixels
        {
            get { return Indent * IndentWidth; }
        }
    }
}
