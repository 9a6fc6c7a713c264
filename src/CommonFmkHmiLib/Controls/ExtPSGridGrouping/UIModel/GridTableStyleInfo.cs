using System.Drawing;
using Syncfusion.Drawing;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;

namespace CommonFmkHmiLib.Controls.ExtPSGridGrouping.UIModel
{
    /// <summary>
    /// The look of the parameter grid as a whole: header and scroll bar themes, group bar, back
    /// and line colours, default font and text colour, the border of the parameter tables and the
    /// brush of invalid cells.
    /// </summary>
    public class GridTableStyleInfo
    {
        public GridTableStyleInfo()
        {
            HeaderBarStyle = GridVisualStyles.Office2007Blue;
            ScrollBarStyle = Office2007ColorScheme.Blue;
            GroupBarMainColor = Color.FromArgb(255, 205, 122);
            GroupBarDarkColor = Color.FromArgb(254, 159, 65);
            GridBackColor = Color.FromArgb(241, 242, 246);
            GridLineColor = Color.FromArgb(48, 48, 48);
            DefaultFont = new Font("Arial", 9F);
            DefaultTextColor = Color.Black;
        }

        public GridVisualStyles HeaderBarStyle { get; set; }

        public Office2007ColorScheme ScrollBarStyle { get; set; }

        public Color GroupBarMainColor { get; set; }

        public Color GroupBarDarkColor { get; set; }

        public Color GridBackColor { get; set; }

        public Color GridLineColor { get; set; }

        public Font DefaultFont { get; set; }

        public Color DefaultTextColor { get; set; }

        public GridBorder GridBorder { get; set; }

        public BrushInfo InvalidCellStyle { get; set; }
    }
}
