using System.Data;
using GUILibraryInterfaces.DataObjects.Common;
using GUILibraryInterfaces.DataObjects.ExtPSGridGrouplingModel;

namespace CommonFmkHmiLib.Controls.ExtPSGridGrouping.UIModel
{
    /// <summary>
    /// A node (group bar) of the tree grid, kept in its node table row: id (node path), name,
    /// style, hidden state, and the group bar settings that apply to it.
    /// </summary>
    public class NodeElement
    {
        private readonly GroupBarInfoDictionary groupBarSettings;

        public NodeElement(DataRow row, string id, GroupBarInfoDictionary groupBarSettings)
        {
            Row = row;
            Id = id;
            Name = id;
            this.groupBarSettings = groupBarSettings;
        }

        public DataRow Row { get; private set; }

        /// <summary>Node path.</summary>
        public string Id { get; private set; }

        public string Name { get; set; }

        /// <summary>Style of the group bar (null: the grid's group bar colours).</summary>
        public StyleDefinitionSetting Style { get; set; }

        /// <summary>The node is hidden (kept hidden over rebuilds).</summary>
        public bool HideNodeStatus { get; set; }

        /// <summary>The style was applied once to the grid cell.</summary>
        public bool IsStyleApplied { get; set; }

        /// <summary>The group bar setting of a node type id, or null.</summary>
        public GroupBarSettingInfo GetGroupBarSetting(string nodeTypeId)
        {
            if (groupBarSettings == null || nodeTypeId == null)
            {
                return null;
            }
            foreach (GroupBarSettingInfo setting in groupBarSettings.Values)
            {
                if (setting != null && setting.NodeTypeId == nodeTypeId)
                {
                    return setting;
                }
            }
            return null;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
