using System.Data;
using GUILibraryInterfaces.DataObjects.Common;
using GUILibraryInterfaces.DataObjects.ExtPSGridGrouplingModel;

namespace CommonFmkHmiLib.Controls.ExtPSGridGrouping.UIModel
{
    /// <summary>
    /// A node (group bar) of the tree grid, kept in its node table row: id (node path), name,
    /// style and hidden state.
    /// </summary>
    public class NodeElement
    {
        public NodeElement(DataRow row, string id, GroupBarInfoDictionary groupBarSettings)
        {
            Row = row;
            Id = id;
            Name = id;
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

        public override string ToString()
        {
            return Name;
        }
    }
}
