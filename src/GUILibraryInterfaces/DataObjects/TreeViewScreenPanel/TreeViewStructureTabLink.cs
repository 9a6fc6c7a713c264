using System;

namespace GUILibraryInterfaces.DataObjects.TreeViewScreenPanel
{
    /// <summary>
    /// Puts a tree view (by name) on a tab of a tree view screen.
    /// </summary>
    [Serializable]
    public class TreeViewStructureTabLink
    {
        public TreeViewStructureTabLink()
        {
        }

        public TreeViewStructureTabLink(string tabId, string treeViewName)
        {
            TabId = tabId;
            TreeViewName = treeViewName;
        }

        public string TabId { get; set; }

        public string TreeViewName { get; set; }

        /// <summary>Text of the root node; empty puts the nodes at the top level.</summary>
        public string RootText { get; set; }

        public override string ToString()
        {
            return TabId + " -> " + TreeViewName;
        }
    }
}
