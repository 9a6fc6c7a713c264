/*
 * Builds one StyleApplicationSetting from a configuration-model item, reading each placement
 * attribute with SettingReader defaults and resolving its "StyleId" against style definitions read
 * beforehand, so the definitions must be loaded first.
 */
using System.Collections.Generic;
using GUILibraryInterfaces.DataObjects.Common;
using ParametersManager.Valorizations.Configurations;

namespace CommonFmkBusinessLib.ExtPSGridGrouping.Model.Style
{
    /// <summary>
    /// Where a style applies (on a cell value, a column or a group bar), read from one
    /// configuration of the "StyleApplications" configuration; Style is the definition named by
    /// its "StyleId".
    /// </summary>
    public class StyleApplicationSetting
    {
        public string Id { get; set; }

        public eStyleApplicationType Type { get; set; }

        public string StyleElementValue { get; set; }

        public StyleDefinitionSetting Style { get; set; }

        public string ColumnId { get; set; }

        public string GroupBarId { get; set; }

        public string NodeId { get; set; }

        public int AreaNumber { get; set; }

        public static StyleApplicationSetting FromConfiguration(SettingItem configuration, IDictionary<string, StyleDefinitionSetting> styles)
        {
            StyleApplicationSetting setting = new StyleApplicationSetting();
            // The item's own id is the fallback, so configuration must not be null here even
            // though SettingReader accepts null items.
            setting.Id = SettingReader.GetString(configuration, "Id", configuration.Id);
            setting.Type = SettingReader.GetEnum(configuration, "Type", eStyleApplicationType.OnCell);
            setting.StyleElementValue = SettingReader.GetString(configuration, "StyleElementValue", null);
            setting.ColumnId = SettingReader.GetString(configuration, "ColumnId", null);
            setting.GroupBarId = SettingReader.GetString(configuration, "GroupBarId", null);
            setting.NodeId = SettingReader.GetString(configuration, "NodeId", null);
            // Missing target ids stay null, and a missing or non-numeric AreaNumber becomes 0.
            setting.AreaNumber = SettingReader.GetInt(configuration, "AreaNumber", 0);
            string styleId = SettingReader.GetString(configuration, "StyleId", null);
            StyleDefinitionSetting style;
            // The definition instance is shared, not copied; a missing or unknown StyleId, or a
            // null dictionary, leaves Style null, and releasing a shared definition affects every
            // application pointing at it.
            if (styleId != null && styles != null && styles.TryGetValue(styleId, out style))
            {
                setting.Style = style;
            }
            return setting;
        }

        public override string ToString()
        {
            return Id;
        }
    }
}
