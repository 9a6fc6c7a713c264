/*
 * Loads, per device-and-module key, the panel-builder settings for a tree-view screen, and unloads
 * them again. Each settings group is read under a key made from the "PanelBuilder." root plus a
 * group name. The settings are stored on the configuration entry that the base presenter already
 * holds for that key. InitializePresenter must set the root before any load runs, since every key
 * is built from it.
 */
using GUILibraryInterfaces.UIPresenter;
using System.Collections;
using System.Collections.Generic;

namespace ApplicativeFunctions
{
  public class PanelBuilderBusinessPresenter : CommonFmkBusinessLib.TreeViewScreen.TreeViewScreenBusinessPresenter
  {
    
    #region BusinessPresenter implements

    /// <summary>
    /// Stores the id and the configuration root, then leaves the remaining work to the base
    /// presenter. Both are assigned before the base call, so anything read during that call sees
    /// these values.
    /// </summary>
    public override bool InitializePresenter(string id)
    {
      this.panelId = id;
      // The trailing dot joins the root to each group name, giving keys such as
      // "PanelBuilder.Tabs".
      RootConfigName = "PanelBuilder.";

      return base.InitializePresenter(id);
    }

    #endregion

    #region CommonFmkBusinessLib.TreeViewScreen.TreeViewScreenBusinessPresenter implements
    
    protected override void LoadPanelConfigurations()
    {
      // Walks every supported device-and-module key. A key with no existing entry in
      // TreeViewPanelConfigurations is skipped silently, so this method fills in entries but never
      // creates them.
      foreach (string supportedDevicesAndModule in SupportedDevicesAndModules)
      {
        if (TreeViewPanelConfigurations.ContainsKey(supportedDevicesAndModule))
        {
          // Each assignment replaces the previous settings for that group, so reloading the same
          // key overwrites rather than merges.
          TreeViewPanelConfigurations[supportedDevicesAndModule].TreeViewScreenPanelConfiguration.RepresentationsSettings = GetRepresentationSettings(RootConfigName + "Representations", supportedDevicesAndModule);
          TreeViewPanelConfigurations[supportedDevicesAndModule].TreeViewScreenPanelConfiguration.TabSettings = GetTabSettings(RootConfigName + "Tabs", supportedDevicesAndModule);
          TreeViewPanelConfigurations[supportedDevicesAndModule].TreeViewScreenPanelConfiguration.TreeViewStylesSettings = GetStyleSettings(RootConfigName + "TreeViewStyles", supportedDevicesAndModule);
          TreeViewPanelConfigurations[supportedDevicesAndModule].TreeViewScreenPanelConfiguration.TreeViewStructureTabLinks = GetTreeViewStructureTabLinks(RootConfigName + "TreeViewStructureTabLinks", supportedDevicesAndModule);

          // The links call returns two results: the link settings as its value, and the per-node
          // representation availabilities through the out parameter. Both are stored on the same
          // entry.
          IDictionary<string, IList<string>> nodesRepresentationAvailabilities;
          TreeViewPanelConfigurations[supportedDevicesAndModule].TreeViewScreenPanelConfiguration.LinksSettings = GetLinkSettings(RootConfigName + "Links", supportedDevicesAndModule, out nodesRepresentationAvailabilities);
          TreeViewPanelConfigurations[supportedDevicesAndModule].TreeViewScreenPanelConfiguration.NodesRepresentationAvailabilities = nodesRepresentationAvailabilities;

          TreeViewPanelConfigurations[supportedDevicesAndModule].TreeViewScreenPanelConfiguration.FilterSettings = GetFilterSettings(RootConfigName + "Filters", supportedDevicesAndModule);
        }
      }
    }

    /// <summary>
    /// Does the same load as the parameterless overload, but for one key only. An unknown key
    /// leaves everything unchanged.
    /// </summary>
    protected override void LoadPanelConfigurations(string supportedDevicesAndModule)
    {
      if (TreeViewPanelConfigurations.ContainsKey(supportedDevicesAndModule))
      {
        TreeViewPanelConfigurations[supportedDevicesAndModule].TreeViewScreenPanelConfiguration.RepresentationsSettings = GetRepresentationSettings(RootConfigName + "Representations", supportedDevicesAndModule);
        TreeViewPanelConfigurations[supportedDevicesAndModule].TreeViewScreenPanelConfiguration.TabSettings = GetTabSettings(RootConfigName + "Tabs", supportedDevicesAndModule);
        TreeViewPanelConfigurations[supportedDevicesAndModule].TreeViewScreenPanelConfiguration.TreeViewStylesSettings = GetStyleSettings(RootConfigName + "TreeViewStyles", supportedDevicesAndModule);
        TreeViewPanelConfigurations[supportedDevicesAndModule].TreeViewScreenPanelConfiguration.TreeViewStructureTabLinks = GetTreeViewStructureTabLinks(RootConfigName + "TreeViewStructureTabLinks", supportedDevicesAndModule);

        IDictionary<string, IList<string>> nodesRepresentationAvailabilities;
        TreeViewPanelConfigurations[supportedDevicesAndModule].TreeViewScreenPanelConfiguration.LinksSettings = GetLinkSettings(RootConfigName + "Links", supportedDevicesAndModule, out nodesRepresentationAvailabilities);
        TreeViewPanelConfigurations[supportedDevicesAndModule].TreeViewScreenPanelConfiguration.NodesRepresentationAvailabilities = nodesRepresentationAvailabilities;

        TreeViewPanelConfigurations[supportedDevicesAndModule].TreeViewScreenPanelConfiguration.FilterSettings = GetFilterSettings(RootConfigName + "Filters", supportedDevicesAndModule);
      }
    }

    /// <summary>
    /// Empties all seven settings collections of the entry and then drops the entry itself. Nothing
    /// happens if the key is absent.
    /// </summary>
    protected override void UnloadPanelConfigurations(string supportedDevicesAndModule)
    {
      if (TreeViewPanelConfigurations.ContainsKey(supportedDevicesAndModule))
      {
        // Clear empties the collection objects themselves, so any other reference to these same
        // collections also sees them empty.
        TreeViewPanelConfigurations[supportedDevicesAndModule].TreeViewScreenPanelConfiguration.RepresentationsSettings.Clear();
        TreeViewPanelConfigurations[supportedDevicesAndModule].TreeViewScreenPanelConfiguration.TabSettings.Clear();
        TreeViewPanelConfigurations[supportedDevicesAndModule].TreeViewScreenPanelConfiguration.TreeViewStylesSettings.Clear();
        TreeViewPanelConfigurations[supportedDevicesAndModule].TreeViewScreenPanelConfiguration.TreeViewStructureTabLinks.Clear();
        TreeViewPanelConfigurations[supportedDevicesAndModule].TreeViewScreenPanelConfiguration.LinksSettings.Clear();
        TreeViewPanelConfigurations[supportedDevicesAndModule].TreeViewScreenPanelConfiguration.NodesRepresentationAvailabilities.Clear();
        TreeViewPanelConfigurations[supportedDevicesAndModule].TreeViewScreenPanelConfiguration.FilterSettings.Clear();

        // After removal, a later LoadPanelConfigurations for this key does nothing until an entry
        // for it exists again.
        TreeViewPanelConfigurations.Remove(supportedDevicesAndModule);
      }
    }
    #endregion
  }
}
