using System;
using System.Drawing;
using GUILibraryInterfaces.DataObjects.Common;

namespace GUILibraryInterfaces.DataObjects.ExtPSGridGrouplingModel
{
    /// <summary>
    /// Settings of a hierarchical grid as the page uses them: columns, group bars, edition
    /// widgets, styles, colours and behaviour. Built by the grid's business presenter from its
    /// configuration.
    /// </summary>
    [Serializable]
    public class GridSettingInfo
    {
        public GridSettingInfo()
        {
            ColumnSettingsInfo = new ListOfColumnSettingsInfo();
            GroupBarSettings = new GroupBarInfoDictionary();
            GridMode = eGridMode._NULL_;
            DisplayColumnHeader = true;
            ColumnHeaderHeight = 22;
            DefaultFont = new Font(FontFamily.GenericSansSerif, 8.25f);
            DefaultTextColor = Color.Black;
            DefaultReadonlyBackColor = Color.Gainsboro;
            ReadOnlyCellBackColor = Color.Gainsboro;
            ReadOnlyColumnBackColor = Color.WhiteSmoke;
            GridBackColor = Color.White;
            GridLineColor = Color.LightGray;
            GroupBarMainColor = Color.LightSteelBlue;
            GroupBarDarkColor = Color.SteelBlue;
        }

        public ListOfColumnSettingsInfo ColumnSettingsInfo { get; set; }

        /// <summary>Same list as ColumnSettingsInfo.</summary>
        public ListOfColumnSettingsInfo ColumnSettings
        {
            get { return ColumnSettingsInfo; }
            set { ColumnSettingsInfo = value; }
        }

        public GroupBarInfoDictionary GroupBarSettings { get; set; }

        /// <summary>Edition widgets by data type name (null when none is configured).</summary>
        public EditionWidgetInfoDictionary EditionWidgetSettings { get; set; }

        public SerializableDictionary<string, StyleDefinitionSetting> StyleDefinitionSettingDict { get; set; }

        public SerializableDictionary<string, StyleApplicationSetting> StyleApplicationSettingDict { get; set; }

        public eGridMode GridMode { get; set; }

        public bool DisplayColumnHeader { get; set; }

        public int ColumnHeaderHeight { get; set; }

        public bool DisplayRowHeader { get; set; }

        /// <summary>Every group bar gets the main colour (no gradient by level).</summary>
        public bool UniversalNodeStyle { get; set; }

        public bool HideNodeWithNoChild { get; set; }

        public bool AllowDuplicateParameter { get; set; }

        public bool MultiSelection { get; set; }

        /// <summary>Group or configuration the grid starts from (the whole model when empty).</summary>
        public string OptimizedRootDataSourceId { get; set; }

        public bool ShowParameterTableBorders { get; set; }

        public Font DefaultFont { get; set; }

        public Color DefaultTextColor { get; set; }

        public Color DefaultReadonlyBackColor { get; set; }

        public Color ReadOnlyCellBackColor { get; set; }

        public Color ReadOnlyColumnBackColor { get; set; }

        public Color GridBackColor { get; set; }

        public Color GridLineColor { get; set; }

        public Color GroupBarMainColor { get; set; }

        public Color GroupBarDarkColor { get; set; }

        /// <summary>Filter header of the page's grid (set by the page).</summary>
        [NonSerialized]
        private object filterHeaderSetting;

        public object FilterHeaderSetting
        {
            get { return filterHeaderSetting; }
            set { filterHeaderSetting = value; }
        }
    }
}
