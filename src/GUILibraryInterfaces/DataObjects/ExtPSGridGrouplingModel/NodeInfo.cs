using System;

namespace GUILibraryInterfaces.DataObjects.ExtPSGridGrouplingModel
{
    /// <summary>
    /// A node (group or configuration) of the hierarchical grid. Two NodeInfo are the same node
    /// when their NodePath is the same (or, without paths, their NodeId), so a node built again
    /// from the model finds its entry in a dictionary.
    /// </summary>
    [Serializable]
    public class NodeInfo : IEquatable<NodeInfo>
    {
        public string NodeId { get; set; }

        public string NodeName { get; set; }

        /// <summary>Absolute path of the node (see HierarchyLevelList).</summary>
        public string NodePath { get; set; }

        public string NodeParentPath { get; set; }

        public bool Equals(NodeInfo other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            if (NodePath != null || other.NodePath != null)
            {
                return string.Equals(NodePath, other.NodePath, StringComparison.Ordinal);
            }
            return string.Equals(NodeId, other.NodeId, StringComparison.Ordinal);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as NodeInfo);
        }

        public override int GetHashCode()
        {
            string key = NodePath ?? NodeId;
            return key != null ? StringComparer.Ordinal.GetHashCode(key) : 0;
        }

        public override string ToString()
        {
            return NodeName ?? NodeId;
        }
    }
}
