/*
 * Holds the string keys used to read a grid's configuration: general grid options, row and
 * multiple selection, row header visibility, default cell colours and font, column header colours
 * and font, alternate row back colour, handling of the context menu and of the Delete and Enter
 * keys, the delete action, the column settings and the context menu.
 */
namespace EvlaFen.ParameterList
{
    public class GridElementIdentifiers
    {
        public const string GridGeneralConfigId = "GridGeneral";
        public const string GridParameterId = "Grid";
        public const string MultiSelectionAttributeId = "MultiSelection";
        public const string SelectionModeAttributeId = "SelectionMode";
        public const string RowHeadersVisibleAttributeId = "RowHeadersVisible";
        public const string DefaultBackColorAttributeId = "DefaultBackColor";
        public const string DefaultForeColorAttributeId = "DefaultForeColor";
        public const string DefaultSelectionBackColorAttributeId = "DefaultSelectionBackColor";
        public const string DefaultSelectionForeColorAttributeId = "DefaultSelectionForeColor";
        public const string DefaultFontFamilyAttributeId = "DefaultFontFamily";
        public const string DefaultFontSizeAttributeId = "DefaultFontSize";
        public const string ColHeaderBackColorAttributeId = "ColHeaderBackColor";
        public const string ColHeaderForeColorAttributeId = "ColHeaderForeColor";
        public const string ColHeaderFontFamilyAttributeId = "ColHeaderFontFamily";
        public const string ColHeaderFontSizeAttributeId = "ColHeaderFontSize";
        public const string ColHeaderFontStyleAttributeId = "ColHeaderFontStyle";
        public const string AlternateBackColorAttributeId = "AlternateBackColor";
        public const string HandleContextMenuAttributeId = "HandleContextMenu";
        public const string HandleDeleteKeyAttributeId = "HandleDeleteKey";
        public const string HandleEnterKeyAttributeId = "HandleEnterKey";
        public const string DeleteActionAttributeId = "DeleteAction";
        public const string ColumnsConfigId = "Columns";
        public const string ContextMenuId = "ContextMenu";
    }
}
