using System;
using System.Collections.Generic;

namespace GUILibraryInterfaces.DataObjects.ExtPSGridGrouplingModel
{
    /// <summary>
    /// The node paths of a hierarchical grid, below a root path. Absolute paths are built as
    /// "parent|GRP#id", "parent|CFG#id" and "parent|PRM#id"; the level of a path is its number of
    /// segments below the root.
    /// </summary>
    [Serializable]
    public class HierarchyLevelList
    {
        public const char Separator = '|';

        private readonly string rootPath;
        private readonly List<string> levels = new List<string>();
        private readonly HashSet<string> leaves = new HashSet<string>(StringComparer.Ordinal);

        public HierarchyLevelList(string rootPath)
        {
            this.rootPath = rootPath ?? string.Empty;
        }

        /// <summary>Node paths in the order they were added (parents before children).</summary>
        public IList<string> Levels
        {
            get { return levels.AsReadOnly(); }
        }

        public void AddLevel(string path)
        {
            AddLevel(path, false);
        }

        /// <summary>Adds a path; a leaf (a parameter row) is never counted as a sub-level.</summary>
        public void AddLevel(string path, bool isLeaf)
        {
            if (string.IsNullOrEmpty(path))
            {
                return;
            }
            if (!levels.Contains(path))
            {
                levels.Add(path);
            }
            if (isLeaf)
            {
                leaves.Add(path);
            }
            else
            {
                leaves.Remove(path);
            }
        }

        /// <summary>Depth of the path below the root: 1 for a direct child; -1 when it is not below the root.</summary>
        public int GetRelativeLevelFromPath(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return -1;
            }
            string relative = path;
            if (rootPath.Length > 0)
            {
                if (!_IsSubElementOf(path, rootPath))
                {
                    return string.Equals(path, rootPath, StringComparison.Ordinal) ? 0 : -1;
                }
                relative = path.Substring(rootPath.Length).TrimStart(Separator);
            }
            return relative.Length == 0 ? 0 : relative.Split(Separator).Length;
        }

        /// <summary>True when no known node (leaves aside) lies below the path.</summary>
        public bool IsLastLevel(string path)
        {
            foreach (string level in levels)
            {
                if (!leaves.Contains(level) && _IsSubElementOf(level, path))
                {
                    return false;
                }
            }
            return true;
        }

        public static string _GetGroupAbsolutePath(string groupId, string parentPath)
        {
            return Combine(parentPath, "GRP#" + groupId);
        }

        public static string _GetConfigAbsolutePath(string configurationId, string parentPath)
        {
            return Combine(parentPath, "CFG#" + configurationId);
        }

        public static string _GetParameterAbsolutePath(string parameterId, string parentPath)
        {
            return Combine(parentPath, "PRM#" + parameterId);
        }

        /// <summary>True when elementPath lies strictly below parentPath.</summary>
        public static bool _IsSubElementOf(string elementPath, string parentPath)
        {
            if (string.IsNullOrEmpty(elementPath) || string.IsNullOrEmpty(parentPath) || elementPath.Length <= parentPath.Length)
            {
                return false;
            }
            return elementPath.StartsWith(parentPath, StringComparison.Ordinal) && elementPath[parentPath.Length] == Separator;
        }

        private static string Combine(string parentPath, string segment)
        {
            return string.IsNullOrEmpty(parentPath) ? segment : parentPath + Separator + segment;
        }
    }
}
