/*
 * Defines constant ids that serve as configuration, parameter and attribute keys when grid
 * presenters read their settings from parameter models. GridElementIdentifiers holds the
 * grid-level keys, plus nested names for fault columns, alarm columns and alarm attributes. The
 * other classes hold the keys for context menu entries, per-column settings and image columns. All
 * keys are compared with plain string equality, so any change must match the ids used in the
 * models.
 */
namespace ValdaDor.Diagnostics
{
    /// <summary>
    /// GridGeneralConfigId and GridParameterId together locate the one parameter whose attributes
    /// are matched against the attribute ids below.
    /// </summary>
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
        /// <summary>
        /// Names the attribute whose value selects the configuration that supplies the grid rows.
        /// </summary>
        public const string OptimizedRootDataSourceAttributeId = "OptimizedRootDataSourceId";

        public const string HandleContextMenuAttributeId = "HandleContextMenu";
        public const string HandleEnterKeyAttributeId = "HandleEnterKey";
        public const string HandleDeleteKeyAttributeId = "HandleDeleteKey";
        public const string DeleteActionAttributeId = "DeleteAction";

        /// <summary>
        /// Each parameter in this configuration becomes one column setting, in configuration order.
        /// </summary>
        public const string ColumnsConfigId = "Columns";

        /// <summary>
        /// Read into GridGeneralSetting.ReadOnly for the whole grid. ColumnElementIdentifiers holds
        /// a constant with the same text for per-column settings.
        /// </summary>
        public const string ReadOnlyAttribute = "ReadOnly";



        public class FaultColumnNames
        {
            public const string CodeParameterId = "Code";
            public const string FaultNameParameterId = "FaultName";
            public const string StatusParameterId = "Status";
            public const string CauseParameterId = "Cause";
            public const string RemedyParameterId = "Remedy";
            public const string PathParameterId = "Path";
        }

        public class AlarmColumnNames
        {
            public const string CodeParameterId = "Code";
            public const string AlarmNameParameterId = "AlarmName";
            public const string Group1ParameterId = "Group1";
            public const string Group2ParameterId = "Group2";
            public const string Group3ParameterId = "Group3";
            public const string Group4ParameterId = "Group4";
            public const string Group5ParameterId = "Group5";
            public const string PathParameterId = "Path";
        }

        /// <summary>
        /// These values equal the literal attribute names that the alarm presenter uses for group
        /// lookups, so the two must change together.
        /// </summary>
        public class AlarmAttributes
        {
            public const string AlarmOccuredAttribId = "AlarmOccured";
            public const string LongLabelAttribId = "LongLabel";
            public const string AlarmOccuredInGroup1AttrbId = "AlarmOccuredInGroup1";
            public const string AlarmOccuredInGroup2AttrbId = "AlarmOccuredInGroup2";
            public const string AlarmOccuredInGroup3AttrbId = "AlarmOccuredInGroup3";
            public const string AlarmOccuredInGroup4AttrbId = "AlarmOccuredInGroup4";
            public const string AlarmOccuredInGroup5AttrbId = "AlarmOccuredInGroup5";
        }
    }

    /// <summary>
    /// Keys for reading a context menu: its configuration id, the attributes of each entry, and the
    /// parameter ids of the entries.
    /// </summary>
    public class ContextMenuIdentifiers
    {
        public const string ContextMenuConfigId = "ContextMenu";

        public const string MenuElementTypeAttributeId = "MenuElementType";
        public const string MenuTextAttributeId = "MenuText";
        public const string MenuImageAttributeId = "MenuImage";
        public const string MenuEnabledAttributeId = "MenuEnabled";

        public class MenuItems
        {
            public const string UpdateParameterId = "Update";
            public const string Separator1ParameterId = "Separator1";
            public const string ClearParameterId = "Clear";
        }
    }

    /// <summary>
    /// Attribute names read for each column parameter of the Columns configuration.
    /// </summary>
    public class ColumnElementIdentifiers
    {
        public const string LabelAttributeId = "Label";
        public const string ColIndexAttributeId = "ColIndex";
        public const string ReadOnlyAttributeId = "ReadOnly";
        public const string VisibleAttributeId = "Visible";
        public const string ResizableAttributeId = "Resizable";
        public const string ColumnDisplayTypeAttributeId = "ColumnDisplayType";
        public const string IsSortableAttributeId = "IsSortable";
        public const string MutableAttributeId = "Mutable";
        public const string AutoSizeAttributeId = "AutoSizeMode";
        public const string FillWeightAttributeId = "FillWeight";
    }

    public class ImageColumnElementIdentifiers
    {
        public const string ImageLayoutAttributeId = "ImageLayout";
        public const string StateTrueBmpPathAttributeId = "StateTrue_BmpPath";
        public const string StateFalseBmpPathAttributeId = "StateFalse_BmpPath";
    }
}
