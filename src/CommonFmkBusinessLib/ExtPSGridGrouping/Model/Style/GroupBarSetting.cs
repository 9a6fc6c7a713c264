/*
 * Describes one kind of group bar in the tree grid, read from a configuration item by
 * FromConfiguration. Id falls back to the item's own id, NodeTypeId, LinkedAttributeName and
 * StyleElementName stay null when absent, and StyleElementType defaults to Attribute.
 */
using GUILibraryInterfaces.DataObjects.ExtPSGridGrouplingModel;
using ParametersManager.Valorizations.Configurations;

namespace CommonFmkBusinessLib.ExtPSGridGrouping.Model.Style
{
    /// <summary>A group bar (node row) kind of the tree grid: the node type it shows and the element its style follows.</summary>
    public class GroupBarSetting
    {
        public string Id { get; set; }

        public string NodeTypeId { get; set; }

        public string LinkedAttributeName { get; set; }

        public string StyleElementName { get; set; }

        public eElementType StyleElementType { get; set; }

        public static GroupBarSetting FromConfiguration(SettingItem configuration)
        {
            GroupBarSetting setting = new GroupBarSetting();
            // PSGridSetting drops a group bar whose Id ends up null, and a later bar with the same
            // Id replaces an earlier one.
            setting.Id = SettingReader.GetString(configuration, "Id", configuration.Id);
            setting.NodeTypeId = SettingReader.GetString(configuration, "NodeTypeId", null);
            setting.LinkedAttributeName = SettingReader.GetString(configuration, "LinkedAttributeName", null);
            setting.StyleElementName = SettingReader.GetString(configuration, "StyleElementName", null);
            setting.StyleElementType = SettingReader.GetEnum(configuration, "StyleElementType", eElementType.Attribute);
            return setting;
        }
    }
}
