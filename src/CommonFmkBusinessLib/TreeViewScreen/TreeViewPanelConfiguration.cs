using GUILibraryInterfaces.DataObjects.TreeViewScreenPanel;

namespace CommonFmkBusinessLib.TreeViewScreen
{
    /// <summary>
    /// The tree view screen configuration of one supported device or module, as the business
    /// presenter keeps it.
    /// </summary>
    public class TreeViewPanelConfiguration
    {
        public TreeViewPanelConfiguration(string ownerId)
        {
            OwnerId = ownerId;
            TreeViewScreenPanelConfiguration = new TreeViewScreenPanelConfiguration(ownerId);
        }

        /// <summary>Device or module id.</summary>
        public string OwnerId { get; private set; }

        /// <summary>The settings sent to the screen.</summary>
        public TreeViewScreenPanelConfiguration TreeViewScreenPanelConfiguration { get; set; }
    }
}
