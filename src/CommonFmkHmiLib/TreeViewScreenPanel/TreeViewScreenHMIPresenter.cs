using System.Collections.Generic;
using GUILibraryInterfaces.DataObjects.TreeViewScreenPanel;
using GUILibraryInterfaces.UIPresenter;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;

namespace CommonFmkHmiLib.TreeViewScreenPanel
{
    /// <summary>
    /// Screen presenter of a tree view screen: asks the business presenter
    /// (CommonFmkBusinessLib.TreeViewScreen.TreeViewScreenBusinessPresenter) for the supported
    /// devices and modules, their configurations and node links, and tells it the active node.
    /// </summary>
    public class TreeViewScreenHMIPresenter : HMIPresenter
    {
        public const string GET_SUPPORTED_DEVICES_AND_MODULES = "GetSupportedDevicesAndModules";
        public const string GET_TREEVIEW_SCREEN_CONFIGURATION = "GetTreeViewScreenConfiguration";
        public const string GET_NODE_LINK = "GetNodeLink";
        public const string SET_ACTIVE_NODE = "SetActiveNode";

        private readonly Dictionary<string, TreeViewScreenPanelConfiguration> configurations = new Dictionary<string, TreeViewScreenPanelConfiguration>();

        public TreeViewScreenHMIPresenter(TreeViewScreenPanel panel)
            : base(panel.PanelId, panel)
        {
        }

        /// <summary>Ids of the devices and modules the screen has a configuration for (null when the request fails).</summary>
        public string[] GetSupportedDevicesAndModules()
        {
            return PerformAction(GET_SUPPORTED_DEVICES_AND_MODULES, null) as string[];
        }

        /// <summary>The configuration of a device or module (kept for later link look-ups).</summary>
        public TreeViewScreenPanelConfiguration GetTreeViewScreenConfiguration(string ownerId)
        {
            TreeViewScreenPanelConfiguration configuration = PerformAction(GET_TREEVIEW_SCREEN_CONFIGURATION, ownerId) as TreeViewScreenPanelConfiguration;
            if (configuration != null)
            {
                configurations[ownerId ?? string.Empty] = configuration;
            }
            return configuration;
        }

        /// <summary>The link of a node in a representation: from the configurations received, else from the business presenter.</summary>
        public LinkSetting GetNodeLink(string representationId, string treeViewName, string nodeFullPath)
        {
            foreach (TreeViewScreenPanelConfiguration configuration in configurations.Values)
            {
                LinkSetting link = configuration.FindLink(representationId, treeViewName, nodeFullPath);
                if (link != null)
                {
                    return link;
                }
            }
            return PerformAction(GET_NODE_LINK, new object[] { representationId, treeViewName, nodeFullPath }) as LinkSetting;
        }

        /// <summary>Tells the business presenter the active tab and node (a short synchronous request, so it never overlaps the screen's other requests).</summary>
        public void SetActiveNode(string activeTab, string activeNode)
        {
            PerformAction(SET_ACTIVE_NODE, new object[] { activeTab, activeNode });
        }

        /// <summary>Sends one action synchronously; the Result of its answer, or null.</summary>
        protected object PerformAction(string actionId, object arguments)
        {
            PerformActionRqst request = new PerformActionRqst(panelId, actionId);
            request.Arguments = arguments;
            UiResponseMessage[] responses = SendRequestsSync(new UiRequestMessage[] { request });
            if (responses != null && responses.Length > 0)
            {
                PerformActionRspExt response = responses[0] as PerformActionRspExt;
                if (response != null)
                {
                    return response.Result;
                }
            }
            return null;
        }

        protected override void NotifyAsyncRequestFinish(UiResponseMessage[] responseMessages)
        {
        }
    }
}
