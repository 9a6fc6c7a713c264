// Stand-in for the missing third-party grid control: GridCellTypeName (names of the built-in cell types).
namespace Syncfusion.Windows.Forms.Grid
{
    public static class GridCellTypeName
    {
        public const string Static = "Static";
        public const string TextBox = "TextBox";
        public const string ComboBox = "ComboBox";
        public const string CheckBox = "CheckBox";
        public const string NumericUpDown = "NumericUpDown";
        public const string Header = "Header";
        public const string ColumnHeaderCell = "ColumnHeaderCell";
    }
}
