using System;

namespace GUILibraryInterfaces.DataObjects.TreeViewScreenPanel
{
    /// <summary>
    /// Link of a tree view screen: which panel shows a node of a tree view in a representation
    /// mode, and which data source (and client owner) that panel is fed from.
    /// </summary>
    [Serializable]
    public class LinkSetting
    {
        public LinkSetting()
        {
        }

        public LinkSetting(string representationId, string treeViewName, string nodeFullPath, string panelId)
        {
            RepresentationId = representationId;
            TreeViewName = treeViewName;
            NodeFullPath = nodeFullPath;
            PanelId = panelId;
        }

        /// <summary>Id of the link in the configuration.</summary>
        public string Id { get; set; }

        /// <summary>Representation mode (e.g. "GridRepresentation", "SketchRepresentation").</summary>
        public string RepresentationId { get; set; }

        /// <summary>Name of the tree view holding the node.</summary>
        public string TreeViewName { get; set; }

        /// <summary>Full path of the node in its tree view.</summary>
        public string NodeFullPath { get; set; }

        /// <summary>Panel shown for the node.</summary>
        public string PanelId { get; set; }

        /// <summary>Data source (group or configuration path) the panel shows.</summary>
        public string DataSourceId { get; set; }

        /// <summary>Owner id the panel's data requests are made for.</summary>
        public string ClientOwnerId { get; set; }

        public override string ToString()
        {
            return string.Format("{0}/{1} -> {2} ({3})", TreeViewName, NodeFullPath, PanelId, DataSourceId);
        }
    }
}
