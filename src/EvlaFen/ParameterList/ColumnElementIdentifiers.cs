/*
 * Holds the fixed string keys under which a grid column's settings are stored: its label, column
 * index, read-only, visible, resizable and mutable flags, display type, auto size mode and fill
 * weight.
 */
namespace EvlaFen.ParameterList
{
    public class ColumnElementIdentifiers
    {
        public const string LabelAttributeId = "Label";
        public const string ColIndexAttributeId = "ColIndex";
        public const string ReadOnlyAttributeId = "ReadOnly";
        public const string VisibleAttributeId = "Visible";
        public const string ResizableAttributeId = "Resizable";
        public const string ColumnDisplayTypeAttributeId = "ColumnDisplayType";
        public const string MutableAttributeId = "Mutable";
        /// <summary>
        /// Unlike the keys above, these two names have no AttributeId suffix.
        /// </summary>
        public const string AutoSizeMode = "AutoSizeMode";
        public const string FillWeight = "FillWeight";

    }
}
