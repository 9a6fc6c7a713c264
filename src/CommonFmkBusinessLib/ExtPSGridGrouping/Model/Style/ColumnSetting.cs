/*
 * Describes one grid column and builds it from a configuration item. FromConfiguration reads every
 * attribute with a fallback. Id falls back to the item's own id, Label to that Id, and
 * ColumnNumber to the item's position; the rest use the same defaults the constructor sets. It
 * then gathers the column's value styles from two places: a nested ElementValueStyles
 * configuration whose styles are built here, and an ElementValueStyles attribute listing ids of
 * grid-wide styles. Both go through AddElementValueStyle, where the first style for an id is kept.
 */
using System.Collections.Generic;
using System.ComponentModel;
using GUILibraryInterfaces.DataObjects.Common;
using GUILibraryInterfaces.DataObjects.ExtPSGridGrouplingModel;
using ParametersManager.Valorizations.Configurations;

namespace CommonFmkBusinessLib.ExtPSGridGrouping.Model.Style
{
    /// <summary>
    /// A column of the grid configuration, read from one parameter (or sub-configuration) of the
    /// "Columns" configuration: which parameter attributes it shows and edits, how it looks, sorts, filters
    /// and hides rows. Its "ElementValueStyles" sub-configuration holds the styles applied by
    /// value.
    /// </summary>
    public class ColumnSetting
    {
        /// <summary>
        /// Keyed by style Id. A null style, or a style whose Id is null, is never added.
        /// </summary>
        private readonly Dictionary<string, StyleDefinitionSetting> elementValueStyleDictionary = new Dictionary<string, StyleDefinitionSetting>();

        /// <summary>
        /// FromConfiguration reuses these values as fallbacks. DefaultWidth 100, "DisplayedValue"
        /// and "Value" apply whenever the configuration omits those attributes.
        /// </summary>
        public ColumnSetting()
        {
            AllowSort = true;
            IsResizeable = true;
            IsMoveable = true;
            Searchable = true;
            DefaultWidth = 100;
            DisplayParamAttribName = "DisplayedValue";
            EditParamAttribName = "Value";
        }

        public string Id { get; set; }

        public string Label { get; set; }

        public int ColumnNumber { get; set; }

        public eColumnDisplayType ColumnDisplayType { get; set; }

        public bool AllowFilter { get; set; }

        public bool AllowSort { get; set; }

        public bool AlwaysVisible { get; set; }

        public int AutoHideOrder { get; set; }

        public int DefaultWidth { get; set; }

        public string DisplayParamAttribName { get; set; }

        public string EditParamAttribName { get; set; }

        public string DependentParamAttribName { get; set; }

        public string FilterValue { get; set; }

        public bool Hidden { get; set; }

        public string HideRowElementName { get; set; }

        public eElementType HideRowElementType { get; set; }

        public string HideRowElementValue { get; set; }

        public bool IsFixedSize { get; set; }

        public bool IsMoveable { get; set; }

        public bool IsReadOnly { get; set; }

        public bool IsResizeable { get; set; }

        public string ReadOnlyAttributeName { get; set; }

        public string ReadOnlyPropertyName { get; set; }

        public bool Searchable { get; set; }

        public ListSortDirection? SortDirection { get; set; }

        public int SortOrder { get; set; }

        public string StyleElementName { get; set; }

        public eElementType StyleElementType { get; set; }

        public eStyleType StyleType { get; set; }

        /// <summary>Styles applied when the style element has a value (key: value / style id).</summary>
        public Dictionary<string, StyleDefinitionSetting> ElementValueStyleDictionary
        {
            get { return elementValueStyleDictionary; }
        }

        public static ColumnSetting FromConfiguration(SettingItem configuration, int number, KernelGetFullAbsoluteBitmapsPath bitmapsPath, IDictionary<string, StyleDefinitionSetting> gridStyles)
        {
            ColumnSetting column = new ColumnSetting();
            // A missing Id attribute gives the item's own id, and Label then repeats that Id.
            column.Id = SettingReader.GetString(configuration, "Id", configuration.Id);
            column.Label = SettingReader.GetString(configuration, "Label", column.Id);
            // number is the item's position, passed in by PSGridSetting, so a column without
            // ColumnNumber keeps its configuration order.
            column.ColumnNumber = SettingReader.GetInt(configuration, "ColumnNumber", number);
            column.ColumnDisplayType = SettingReader.GetEnum(configuration, "ColumnDisplayType", eColumnDisplayType.Text);
            column.AllowFilter = SettingReader.GetBool(configuration, "AllowFilter", false);
            column.AllowSort = SettingReader.GetBool(configuration, "AllowSort", true);
            column.AlwaysVisible = SettingReader.GetBool(configuration, "AlwaysVisible", false);
            column.AutoHideOrder = SettingReader.GetInt(configuration, "AutoHideOrder", 0);
            column.DefaultWidth = SettingReader.GetInt(configuration, "DefaultWidth", column.DefaultWidth);
            column.DisplayParamAttribName = SettingReader.GetString(configuration, "DisplayParamAttribName", column.DisplayParamAttribName);
            column.EditParamAttribName = SettingReader.GetString(configuration, "EditParamAttribName", column.EditParamAttribName);
            column.DependentParamAttribName = SettingReader.GetString(configuration, "DependentParamAttribName", null);
            column.FilterValue = SettingReader.GetString(configuration, "FilterValue", null);
            column.Hidden = SettingReader.GetBool(configuration, "Hidden", false);
            column.HideRowElementName = SettingReader.GetString(configuration, "HideRowElementName", null);
            column.HideRowElementType = SettingReader.GetEnum(configuration, "HideRowElementType", eElementType.Attribute);
            column.HideRowElementValue = SettingReader.GetString(configuration, "HideRowElementValue", null);
            column.IsFixedSize = SettingReader.GetBool(configuration, "IsFixedSize", false);
            column.IsMoveable = SettingReader.GetBool(configuration, "IsMoveable", true);
            column.IsReadOnly = SettingReader.GetBool(configuration, "IsReadOnly", false);
            column.IsResizeable = SettingReader.GetBool(configuration, "IsResizeable", true);
            column.ReadOnlyAttributeName = SettingReader.GetString(configuration, "ReadOnlyAttributeName", null);
            column.ReadOnlyPropertyName = SettingReader.GetString(configuration, "ReadOnlyPropertyName", null);
            column.Searchable = SettingReader.GetBool(configuration, "Searchable", true);
            string sort = SettingReader.GetString(configuration, "SortDirection", null);
            if (!string.IsNullOrEmpty(sort))
            {
                // Text starting with "Desc" in any letter case gives Descending, and any other
                // non-empty text gives Ascending; "descending" gives Descending and "Up" gives
                // Ascending. Empty or absent text leaves SortDirection null.
                column.SortDirection = sort.StartsWith("Desc", System.StringComparison.OrdinalIgnoreCase) ? ListSortDirection.Descending : ListSortDirection.Ascending;
            }
            column.SortOrder = SettingReader.GetInt(configuration, "SortOrder", 0);
            column.StyleElementName = SettingReader.GetString(configuration, "StyleElementName", null);
            column.StyleElementType = SettingReader.GetEnum(configuration, "StyleElementType", eElementType.Attribute);
            column.StyleType = SettingReader.GetEnum(configuration, "StyleType", eStyleType.Default);

            // Styles by value: an "ElementValueStyles" sub-configuration of styles, or an
            // "ElementValueStyles" attribute naming styles of the grid (ids separated by ';' or ',').
            IConfiguration styles = configuration.Configuration != null ? configuration.Configuration.GetSubConfiguration("ElementValueStyles") : null;
            if (styles != null)
            {
                // Nested styles are built with the grid's bitmap resolver. They are added before
                // the referenced grid styles, so they win when the ids clash.
                foreach (SettingItem styleItem in SettingItem.ItemsOf(styles))
                {
                    column.AddElementValueStyle(StyleDefinitionSetting.FromConfiguration(styleItem, bitmapsPath));
                }
            }
            string styleIds = SettingReader.GetString(configuration, "ElementValueStyles", null);
            if (!string.IsNullOrEmpty(styleIds) && gridStyles != null)
            {
                // Pieces are split on ';' or ',', empty ones are dropped, and the rest are
                // trimmed. "Warn; Err,,Ok" looks up Warn, Err and Ok. Ids not found in gridStyles
                // are skipped without error.
                foreach (string styleId in styleIds.Split(new[] { ';', ',' }, System.StringSplitOptions.RemoveEmptyEntries))
                {
                    StyleDefinitionSetting style;
                    if (gridStyles.TryGetValue(styleId.Trim(), out style))
                    {
                        column.AddElementValueStyle(style);
                    }
                }
            }
            return column;
        }

        private void AddElementValueStyle(StyleDefinitionSetting style)
        {
            if (style != null && style.Id != null && !elementValueStyleDictionary.ContainsKey(style.Id))
            {
                elementValueStyleDictionary.Add(style.Id, style);
            }
        }

        public override string ToString()
        {
            // Returns null when the column has no Id.
            return Id;
        }
    }
}
