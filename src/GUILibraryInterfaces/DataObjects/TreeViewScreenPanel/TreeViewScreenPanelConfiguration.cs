using System;
using System.Collections.Generic;
using System.Linq;

namespace GUILibraryInterfaces.DataObjects.TreeViewScreenPanel
{
    /// <summary>
    /// Everything a tree view screen needs for one device or module: representations, tabs, tree
    /// view styles and tab links, node links (node → panel and data source) and filters.
    /// </summary>
    [Serializable]
    public class TreeViewScreenPanelConfiguration
    {
        public TreeViewScreenPanelConfiguration()
        {
            RepresentationsSettings = new List<RepresentationSetting>();
            TabSettings = new List<TabSetting>();
            TreeViewStylesSettings = new List<TreeViewStyleSetting>();
            TreeViewStructureTabLinks = new List<TreeViewStructureTabLink>();
            LinksSettings = new List<LinkSetting>();
            NodesRepresentationAvailabilities = new Dictionary<string, IList<string>>();
            FilterSettings = new List<FilterSetting>();
            NodeTexts = new Dictionary<string, string>();
        }

        public TreeViewScreenPanelConfiguration(string ownerId)
            : this()
        {
            OwnerId = ownerId;
        }

        /// <summary>Device or module the configuration belongs to.</summary>
        public string OwnerId { get; set; }

        public IList<RepresentationSetting> RepresentationsSettings { get; set; }

        public IList<TabSetting> TabSettings { get; set; }

        public IList<TreeViewStyleSetting> TreeViewStylesSettings { get; set; }

        public IList<TreeViewStructureTabLink> TreeViewStructureTabLinks { get; set; }

        public IList<LinkSetting> LinksSettings { get; set; }

        /// <summary>Representation ids available for a node, by <see cref="GetNodeKey"/>.</summary>
        public IDictionary<string, IList<string>> NodesRepresentationAvailabilities { get; set; }

        public IList<FilterSetting> FilterSettings { get; set; }

        /// <summary>Texts shown for nodes, by <see cref="GetNodeKey"/> (a node without one shows its last path level).</summary>
        public IDictionary<string, string> NodeTexts { get; set; }

        /// <summary>The text of a node, or null when none is configured.</summary>
        public string GetNodeText(string treeViewName, string nodeFullPath)
        {
            string text;
            return NodeTexts != null && NodeTexts.TryGetValue(GetNodeKey(treeViewName, nodeFullPath), out text) ? text : null;
        }

        /// <summary>Key of a node in <see cref="NodesRepresentationAvailabilities"/>.</summary>
        public static string GetNodeKey(string treeViewName, string nodeFullPath)
        {
            return (treeViewName ?? string.Empty) + "|" + (nodeFullPath ?? string.Empty);
        }

        /// <summary>The default representation id (the one marked default, else the first), or null.</summary>
        public string GetDefaultRepresentationId()
        {
            if (RepresentationsSettings == null || RepresentationsSettings.Count == 0)
            {
                return null;
            }
            RepresentationSetting setting = RepresentationsSettings.FirstOrDefault(r => r.IsDefault) ?? RepresentationsSettings[0];
            return setting.Id;
        }

        /// <summary>
        /// The link of a node in a representation; with no link in that representation the first
        /// link of the node is taken when the node has only one representation. Null when none.
        /// </summary>
        public LinkSetting FindLink(string representationId, string treeViewName, string nodeFullPath)
        {
            if (LinksSettings == null)
            {
                return null;
            }
            List<LinkSetting> nodeLinks = LinksSettings.Where(l => l != null
                && string.Equals(l.TreeViewName, treeViewName, StringComparison.Ordinal)
                && string.Equals(l.NodeFullPath, nodeFullPath, StringComparison.Ordinal)).ToList();
            LinkSetting link = nodeLinks.FirstOrDefault(l => string.IsNullOrEmpty(representationId)
                || string.Equals(l.RepresentationId, representationId, StringComparison.Ordinal));
            if (link == null && nodeLinks.Count > 0 && nodeLinks.Select(l => l.RepresentationId).Distinct().Count() == 1)
            {
                link = nodeLinks[0];
            }
            return link;
        }

        /// <summary>The filters of a data source (column → value); filters with no data source apply to all.</summary>
        public Dictionary<string, string> GetFilterSet(string dataSourceId)
        {
            Dictionary<string, string> filterSet = new Dictionary<string, string>();
            if (FilterSettings != null)
            {
                foreach (FilterSetting filter in FilterSettings)
                {
                    if (filter != null && !string.IsNullOrEmpty(filter.ColumnName)
                        && (string.IsNullOrEmpty(filter.DataSourceId) || filter.DataSourceId == dataSourceId))
                    {
                        filterSet[filter.ColumnName] = filter.Value;
                    }
                }
            }
            return filterSet;
        }
    }
}
