// Stand-in for the missing third-party grid control: GridStyleInfo (appearance and content of one cell).
using System.Drawing;
using Syncfusion.Drawing;

namespace Syncfusion.Windows.Forms.Grid
{
    /// <summary>
    /// Keeps each cell value unset until assigned, and the getters fall back to fixed defaults such
    /// as TextBox for CellType and the cell value's ToString for Text. BackColor and Interior clear
    /// each other, so the later one wins, and Interior builds a solid brush from BackColor when
    /// only that was set. ModifyStyle copies just the values the other style set, passing fonts and
    /// borders to ApplyFrom on this style's own objects, and a CellValue counts as set even when
    /// null was assigned.
    /// </summary>
    public class GridStyleInfo
    {
        private Color? backColor;
        private Color? textColor;
        private BrushInfo interior;
        private GridFontInfo font;
        private GridBordersInfo borders;
        private string cellType;
        private object cellValue;
        private bool cellValueSet;
        private string text;
        private object tag;
        private bool? enabled;
        private bool? readOnly;
        private GridShowButtons? showButtons;
        private GridHorizontalAlignment? horizontalAlignment;
        private Image backgroundImage;
        private GridBackgroundImageMode? backgroundImageMode;
        private string format;

        public Color BackColor
        {
            get { return backColor ?? Color.Empty; }
            set { backColor = value; interior = null; }
        }

        public Color TextColor
        {
            get { return textColor ?? Color.Empty; }
            set { textColor = value; }
        }

        public BrushInfo Interior
        {
            get
            {
                if (interior != null) return interior;
                return backColor != null ? new BrushInfo(backColor.Value) : BrushInfo.Empty;
            }
            set { interior = value; backColor = null; }
        }

        public GridFontInfo Font
        {
            get { return font ?? (font = new GridFontInfo()); }
            set { font = value; }
        }

        public GridBordersInfo Borders
        {
            get { return borders ?? (borders = new GridBordersInfo()); }
            set { borders = value; }
        }

        public string CellType
        {
            get { return cellType ?? GridCellTypeName.TextBox; }
            set { cellType = value; }
        }

        public object CellValue
        {
            get { return cellValue; }
            set { cellValue = value; cellValueSet = true; }
        }

        public string Text
        {
            get { return text ?? (cellValue == null ? string.Empty : cellValue.ToString()); }
            set { text = value; }
        }

        public object Tag
        {
            get { return tag; }
            set { tag = value; }
        }

        public bool Enabled
        {
            get { return enabled ?? true; }
            set { enabled = value; }
        }

        public bool ReadOnly
        {
            get { return readOnly ?? false; }
            set { readOnly = value; }
        }

        public GridShowButtons ShowButtons
        {
            get { return showButtons ?? GridShowButtons.ShowCurrentCell; }
            set { showButtons = value; }
        }

        public GridHorizontalAlignment HorizontalAlignment
        {
            get { return horizontalAlignment ?? GridHorizontalAlignment.Left; }
            set { horizontalAlignment = value; }
        }

        public Image BackgroundImage
        {
            get { return backgroundImage; }
            set { backgroundImage = value; }
        }

        public GridBackgroundImageMode BackgroundImageMode
        {
            get { return backgroundImageMode ?? GridBackgroundImageMode.Normal; }
            set { backgroundImageMode = value; }
        }

        public string Format
        {
            get { return format ?? string.Empty; }
            set { format = value; }
        }

        public bool HasBackColor { get { return backColor != null; } }
        public bool HasTextColor { get { return textColor != null; } }
        public bool HasInterior { get { return interior != null && !interior.IsEmpty; } }
        public bool HasFont { get { return font != null && !font.IsEmpty; } }
        public bool HasCellType { get { return cellType != null; } }
        public bool HasHorizontalAlignment { get { return horizontalAlignment != null; } }

        /// <summary>Copies every value that <paramref name="other"/> sets over the ones of this style.</summary>
        public void ModifyStyle(GridStyleInfo other)
        {
            if (other == null)
            {
                return;
            }
            if (other.backColor != null) { backColor = other.backColor; interior = null; }
            if (other.interior != null) { interior = other.interior; backColor = null; }
            if (other.textColor != null) textColor = other.textColor;
            if (other.font != null) Font.ApplyFrom(other.font);
            if (other.borders != null) Borders.ApplyFrom(other.borders);
            if (other.cellType != null) cellType = other.cellType;
            if (other.cellValueSet) CellValue = other.cellValue;
            if (other.text != null) text = other.text;
            if (other.tag != null) tag = other.tag;
            if (other.enabled != null) enabled = other.enabled;
            if (other.readOnly != null) readOnly = other.readOnly;
            if (other.showButtons != null) showButtons = other.showButtons;
            if (other.horizontalAlignment != null) horizontalAlignment = other.horizontalAlignment;
            if (other.backgroundImage != null) backgroundImage = other.backgroundImage;
            if (other.backgroundImageMode != null) backgroundImageMode = other.backgroundImageMode;
            if (other.format != null) format = other.format;
        }
    }
}
