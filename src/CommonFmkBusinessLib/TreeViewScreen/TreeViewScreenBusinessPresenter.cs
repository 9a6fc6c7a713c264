/*
 * Serves the business side of a tree view screen from an XML configuration held by the GUI
 * manager. InitializePresenter parses that text once and registers one TreeViewPanelConfiguration
 * per Owner id; LoadPanelConfigurations then fills each with representations, tabs, styles, tab
 * links, node links and filters read from the sections named RootConfigName plus a kind. Sections
 * inside an Owner belong to it alone, while sections elsewhere are merged into every owner. Node
 * texts gathered while reading links are kept per owner and copied into a configuration each time
 * GetScreenConfiguration returns it. TreatCurrentRequest exposes these queries and SetActiveNode
 * through request messages.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using GUILibraryInterfaces.DataObjects.TreeViewScreenPanel;
using GUILibraryInterfaces.UIPresenter;
using GUIManager.Architecture;
using GUIManager.Common;
using KernelInterfaces.Techno;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using UIMessagesLibrary.UISpecificMessages;

namespace CommonFmkBusinessLib.TreeViewScreen
{
    /// <summary>
    /// Business side of a tree view screen (tree of nodes on the left, panel of the selected node
    /// on the right).
    /// <para>
    /// The settings come from the panel's configuration (GUI manager), grouped by supported device
    /// or module and by section; a section name is the screen's root name plus a section kind:
    /// <code>
    /// &lt;TreeViewScreen&gt;
    ///   &lt;Owner id="DEV#Drive"&gt;
    ///     &lt;Section name="Services.Representations"&gt;&lt;Item id="GridRepresentation" text="Grid" default="true"/&gt;&lt;/Section&gt;
    ///     &lt;Section name="Services.Tabs"&gt;&lt;Item id="TVServices" text="Services" order="0"/&gt;&lt;/Section&gt;
    ///     &lt;Section name="Services.TreeViewStyles"&gt;&lt;Item treeView="TVServices" font="Arial" size="10" foreColor="Black"/&gt;&lt;/Section&gt;
    ///     &lt;Section name="Services.TreeViewStructureTabLinks"&gt;&lt;Item tab="TVServices" treeView="TVServices"/&gt;&lt;/Section&gt;
    ///     &lt;Section name="Services.Links"&gt;&lt;Item representation="GridRepresentation" treeView="TVServices"
    ///        node="Services.Identification" text="Identification" panel="..." dataSource="ServicesDataSources.TVServices.Identification"/&gt;&lt;/Section&gt;
    ///     &lt;Section name="Services.Filters"&gt;&lt;Item dataSource="..." column="..." value="..."/&gt;&lt;/Section&gt;
    ///   &lt;/Owner&gt;
    /// &lt;/TreeViewScreen&gt;
    /// </code>
    /// Node full paths use '.' between levels. An owner's links without clientOwner get the owner id.
    /// Sections outside any Owner apply to every owner (or, with no Owner at all, make one
    /// configuration whose owner id is empty).
    /// </para>
    /// <para>
    /// Requests answered (PerformActionRqst, result in PerformActionRspExt.Result):
    /// "GetSupportedDevicesAndModules" → string[]; "GetTreeViewScreenConfiguration" (owner id) →
    /// TreeViewScreenPanelConfiguration; "GetNodeLink" ({owner id,} representation, tree view, node
    /// path) → LinkSetting; "SetActiveNode" (tab/tree view, data source) → writes the Environment
    /// ActiveTab/ActiveNode attributes.
    /// </para>
    /// </summary>
    public abstract class TreeViewScreenBusinessPresenter : FunctionalBusinessPresenter
    {
        /// <summary>
        /// Action and info ids compared by TreatCurrentRequest; callers send the same strings.
        /// </summary>
        public const string GET_SUPPORTED_DEVICES_AND_MODULES = "GetSupportedDevicesAndModules";
        public const string GET_TREEVIEW_SCREEN_CONFIGURATION = "GetTreeViewScreenConfiguration";
        public const string GET_NODE_LINK = "GetNodeLink";
        public const string SET_ACTIVE_NODE = "SetActiveNode";

        private const string _ENVIRONMENT_MODELID = "Environment";
        /// <summary>
        /// Full attribute paths inside the Environment model that SetActiveNode writes.
        /// </summary>
        private const string _ACTIVE_NODE_PATH = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#ActiveNode";
        private const string _ACTIVE_TAB_PATH = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#ActiveTab";

        /// <summary>
        /// Keyed by owner id with ordinal, case-sensitive comparison; filled in InitializePresenter
        /// and emptied per owner by UnloadPanelConfigurations.
        /// </summary>
        private readonly Dictionary<string, TreeViewPanelConfiguration> treeViewPanelConfigurations = new Dictionary<string, TreeViewPanelConfiguration>(StringComparer.Ordinal);
        /// <summary>
        /// Owner ids in document order without duplicates; it drives the loading and release loops.
        /// </summary>
        private readonly List<string> supportedDevicesAndModules = new List<string>();
        /// <summary>
        /// Owner id, then node key, then node text; filled by GetLinkSettings and copied out by
        /// GetScreenConfiguration.
        /// </summary>
        private readonly Dictionary<string, Dictionary<string, string>> nodeTexts = new Dictionary<string, Dictionary<string, string>>(StringComparer.Ordinal);
        /// <summary>
        /// Kept after initialisation because every section reader queries it through
        /// GetSectionItems.
        /// </summary>
        private XmlDocument configurationDocument;

        protected TreeViewScreenBusinessPresenter()
        {
            // With an empty root, section names are the bare kinds, such as "Links".
            RootConfigName = string.Empty;
        }

        #region Properties

        /// <summary>Prefix of every configuration section name ("Services.", "Diagnostic.", ...).</summary>
        public string RootConfigName { get; set; }

        /// <summary>Devices and modules the screen has a configuration for.</summary>
        public IList<string> SupportedDevicesAndModules
        {
            // Returns the live list, so changes made by callers affect later loading and requests.
            get { return supportedDevicesAndModules; }
        }

        /// <summary>Configuration of each supported device or module, by its id.</summary>
        public IDictionary<string, TreeViewPanelConfiguration> TreeViewPanelConfigurations
        {
            get { return treeViewPanelConfigurations; }
        }

        #endregion

        #region BusinessPresenter

        public override bool InitializePresenter(string id)
        {
            // Unlike the flat grid presenter, an empty or null id replaces panelId too.
            panelId = id;
            configurationDocument = ReadConfigurationDocument(id);

            // Cleared before reading so that reinitialising keeps no owners or texts from an
            // earlier configuration.
            supportedDevicesAndModules.Clear();
            treeViewPanelConfigurations.Clear();
            nodeTexts.Clear();
            if (configurationDocument != null)
            {
                foreach (XmlElement owner in configurationDocument.SelectNodes("//Owner"))
                {
                    // An Owner without an id gives the empty string, which then works as an owner
                    // id like any other.
                    string ownerId = owner.GetAttribute("id");
                    // A repeated Owner id is registered once; GetSectionItems later collects the
                    // sections of every Owner element sharing it.
                    if (!supportedDevicesAndModules.Contains(ownerId))
                    {
                        supportedDevicesAndModules.Add(ownerId);
                        treeViewPanelConfigurations[ownerId] = new TreeViewPanelConfiguration(ownerId);
                    }
                }
                // Sections outside any Owner make one configuration with no owner id.
                if (supportedDevicesAndModules.Count == 0 && configurationDocument.SelectSingleNode("//Section") != null)
                {
                    // Only when no Owner exists at all; if any Owner is present, owner-less
                    // sections are instead merged into each owner by GetSectionItems.
                    supportedDevicesAndModules.Add(string.Empty);
                    treeViewPanelConfigurations[string.Empty] = new TreeViewPanelConfiguration(string.Empty);
                }
            }
            // Must follow the registration above, since loading one owner returns early when it
            // has no dictionary entry.
            LoadPanelConfigurations();
            return true;
        }

        public override bool ReleasePresenter()
        {
            // A copy is iterated so an override of UnloadPanelConfigurations may change the list;
            // only the configurations go, while the owner list and node texts stay until the next
            // InitializePresenter.
            foreach (string owner in supportedDevicesAndModules.ToList())
            {
                UnloadPanelConfigurations(owner);
            }
            return true;
        }

        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            PerformActionRqst action = request as PerformActionRqst;
            if (action != null)
            {
                // Result and Success are not set for any action id the switch does not handle.
                PerformActionRspExt response = new PerformActionRspExt(panelId);
                switch (action.ActionId)
                {
                    case GET_SUPPORTED_DEVICES_AND_MODULES:
                        response.Result = supportedDevicesAndModules.ToArray();
                        response.Success = true;
                        return response;

                    case GET_TREEVIEW_SCREEN_CONFIGURATION:
                        {
                            // Arguments must be the owner id string; anything else becomes null
                            // and selects the first configuration.
                            TreeViewScreenPanelConfiguration configuration = GetScreenConfiguration(action.Arguments as string);
                            response.Result = configuration;
                            response.Success = configuration != null;
                            return response;
                        }

                    case GET_NODE_LINK:
                        {
                            object[] args = action.Arguments as object[];
                            LinkSetting link = null;
                            if (args != null && args.Length >= 3)
                            {
                                // Four arguments are owner, representation, tree view and node
                                // path; three omit the owner, so every owner is searched.
                                // Non-string arguments become null through as, and fewer than
                                // three give no link and Success false.
                                link = args.Length >= 4
                                    ? GetNodeLink(args[0] as string, args[1] as string, args[2] as string, args[3] as string)
                                    : GetNodeLink(null, args[0] as string, args[1] as string, args[2] as string);
                            }
                            response.Result = link;
                            response.Success = link != null;
                            return response;
                        }

                    case SET_ACTIVE_NODE:
                        {
                            object[] args = action.Arguments as object[];
                            // Short-circuits, so with fewer than two arguments SetActiveNode is
                            // not called; args[0] is the tab and args[1] the node.
                            response.Success = args != null && args.Length >= 2 && SetActiveNode(args[0] as string, args[1] as string);
                            return response;
                        }
                }
                return response;
            }

            GetInfoRqst info = request as GetInfoRqst;
            if (info != null)
            {
                // Only the two read-only queries are answered; for any other InfoId the response
                // carries the id with no value and Success not set.
                GetInfoRsp response = new GetInfoRsp(panelId) { InfoId = info.InfoId };
                if (info.InfoId == GET_SUPPORTED_DEVICES_AND_MODULES)
                {
                    response.Value = supportedDevicesAndModules.ToArray();
                    response.Success = true;
                }
                else if (info.InfoId == GET_TREEVIEW_SCREEN_CONFIGURATION)
                {
                    response.Value = GetScreenConfiguration(info.Arguments as string);
                    response.Success = response.Value != null;
                }
                // Result mirrors Value, so callers reading either get the same object.
                response.Result = response.Value;
                return response;
            }

            SetInfoRqst set = request as SetInfoRqst;
            if (set != null)
            {
                // Nothing on this screen can be set through SetInfoRqst, so it is always refused.
                return new SetInfoRsp(panelId) { Success = false };
            }
            // Any other request type gets an empty response.
            return new GetInfoRsp(panelId);
        }

        #endregion

        #region Loading (overridden by each screen)

        /// <summary>Fills the configuration of every supported device or module.</summary>
        protected virtual void LoadPanelConfigurations()
        {
            foreach (string owner in supportedDevicesAndModules)
            {
                LoadPanelConfigurations(owner);
            }
        }

        /// <summary>Fills the configuration of one device or module (every section).</summary>
        protected virtual void LoadPanelConfigurations(string supportedDevicesAndModule)
        {
            TreeViewPanelConfiguration entry;
            if (!treeViewPanelConfigurations.TryGetValue(supportedDevicesAndModule, out entry))
            {
                // An owner that was never registered, or was unloaded, is left alone.
                return;
            }
            TreeViewScreenPanelConfiguration configuration = entry.TreeViewScreenPanelConfiguration;
            // Section names are plain concatenation, so RootConfigName must end with its
            // separator: "Services." plus "Links" gives "Services.Links".
            configuration.RepresentationsSettings = GetRepresentationSettings(RootConfigName + "Representations", supportedDevicesAndModule);
            configuration.TabSettings = GetTabSettings(RootConfigName + "Tabs", supportedDevicesAndModule);
            configuration.TreeViewStylesSettings = GetStyleSettings(RootConfigName + "TreeViewStyles", supportedDevicesAndModule);
            configuration.TreeViewStructureTabLinks = GetTreeViewStructureTabLinks(RootConfigName + "TreeViewStructureTabLinks", supportedDevicesAndModule);
            IDictionary<string, IList<string>> availabilities;
            // Reading the links also fills nodeTexts for this owner and returns, through
            // availabilities, the representation ids of each node.
            configuration.LinksSettings = GetLinkSettings(RootConfigName + "Links", supportedDevicesAndModule, out availabilities);
            configuration.NodesRepresentationAvailabilities = availabilities;
            configuration.FilterSettings = GetFilterSettings(RootConfigName + "Filters", supportedDevicesAndModule);
        }

        /// <summary>Forgets the configuration of one device or module.</summary>
        protected virtual void UnloadPanelConfigurations(string supportedDevicesAndModule)
        {
            treeViewPanelConfigurations.Remove(supportedDevicesAndModule);
        }

        #endregion

        #region Settings readers

        protected IList<RepresentationSetting> GetRepresentationSettings(string sectionName, string supportedDevicesAndModule)
        {
            List<RepresentationSetting> settings = new List<RepresentationSetting>();
            foreach (XmlElement item in GetSectionItems(sectionName, supportedDevicesAndModule))
            {
                // The text falls back to the id only when the text attribute is absent, not when
                // it is empty, and only "1" or "true" marks the default representation.
                RepresentationSetting setting = new RepresentationSetting(Attr(item, "id"), Attr(item, "text") ?? Attr(item, "id"), ParseBool(Attr(item, "default")));
                // Every XML attribute, including those already mapped, is copied into Properties,
                // so attributes with no dedicated property stay available.
                CopyAttributes(item, setting.Properties);
                settings.Add(setting);
            }
            return settings;
        }

        protected IList<TabSetting> GetTabSettings(string sectionName, string supportedDevicesAndModule)
        {
            List<TabSetting> settings = new List<TabSetting>();
            foreach (XmlElement item in GetSectionItems(sectionName, supportedDevicesAndModule))
            {
                // A missing or non-numeric order becomes the item's position among those read so
                // far: the third item gets 2.
                TabSetting setting = new TabSetting(Attr(item, "id"), Attr(item, "text") ?? Attr(item, "id"), ParseInt(Attr(item, "order"), settings.Count));
                setting.ToolTip = Attr(item, "toolTip");
                // An absent visible attribute means visible; when present, only "1" or "true"
                // keeps the tab shown, so "yes" hides it.
                setting.Visible = Attr(item, "visible") == null || ParseBool(Attr(item, "visible"));
                CopyAttributes(item, setting.Properties);
                settings.Add(setting);
            }
            // OrderBy is stable, so equal orders keep document order: A with order 5, B with none
            // (so 1) and C with order 0 come out C, B, A.
            return settings.OrderBy(s => s.Order).ToList();
        }

        protected IList<TreeViewStyleSetting> GetStyleSettings(string sectionName, string supportedDevicesAndModule)
        {
            List<TreeViewStyleSetting> settings = new List<TreeViewStyleSetting>();
            foreach (XmlElement item in GetSectionItems(sectionName, supportedDevicesAndModule))
            {
                TreeViewStyleSetting setting = new TreeViewStyleSetting(Attr(item, "treeView"));
                setting.FontName = Attr(item, "font");
                float size;
                // A missing or unparsable size leaves FontSize as the constructor set it;
                // invariant culture makes "10.5" parse everywhere.
                if (float.TryParse(Attr(item, "size"), NumberStyles.Float, CultureInfo.InvariantCulture, out size))
                {
                    setting.FontSize = size;
                }
                setting.Bold = ParseBool(Attr(item, "bold"));
                // Colours are kept as raw text; nothing in this reader checks them.
                setting.ForeColor = Attr(item, "foreColor");
                setting.BackColor = Attr(item, "backColor");
                CopyAttributes(item, setting.Properties);
                settings.Add(setting);
            }
            return settings;
        }

        protected IList<TreeViewStructureTabLink> GetTreeViewStructureTabLinks(string sectionName, string supportedDevicesAndModule)
        {
            List<TreeViewStructureTabLink> settings = new List<TreeViewStructureTabLink>();
            foreach (XmlElement item in GetSectionItems(sectionName, supportedDevicesAndModule))
            {
                TreeViewStructureTabLink link = new TreeViewStructureTabLink(Attr(item, "tab"), Attr(item, "treeView"));
                link.RootText = Attr(item, "rootText");
                settings.Add(link);
            }
            return settings;
        }

        /// <summary>
        /// Reads the node links; nodesRepresentationAvailabilities receives, for each node (key
        /// treeView|nodePath), the representation ids it has a link in.
        /// </summary>
        protected IList<LinkSetting> GetLinkSettings(string sectionName, string supportedDevicesAndModule, out IDictionary<string, IList<string>> nodesRepresentationAvailabilities)
        {
            List<LinkSetting> settings = new List<LinkSetting>();
            nodesRepresentationAvailabilities = new Dictionary<string, IList<string>>(StringComparer.Ordinal);
            foreach (XmlElement item in GetSectionItems(sectionName, supportedDevicesAndModule))
            {
                LinkSetting link = new LinkSetting(Attr(item, "representation"), Attr(item, "treeView"), Attr(item, "node"), Attr(item, "panel"));
                link.Id = Attr(item, "id");
                link.DataSourceId = Attr(item, "dataSource");
                // A link without clientOwner takes the owner being loaded, also when the item
                // comes from a section shared by every owner.
                link.ClientOwnerId = Attr(item, "clientOwner") ?? supportedDevicesAndModule;
                settings.Add(link);

                // The same key identifies the node in nodeTexts and in the availabilities map.
                string key = TreeViewScreenPanelConfiguration.GetNodeKey(link.TreeViewName, link.NodeFullPath);
                string text = Attr(item, "text");
                if (!string.IsNullOrEmpty(text))
                {
                    Dictionary<string, string> ownerTexts;
                    // A null owner is stored under the empty string, matching how
                    // GetScreenConfiguration looks texts up.
                    if (!nodeTexts.TryGetValue(supportedDevicesAndModule ?? string.Empty, out ownerTexts))
                    {
                        ownerTexts = new Dictionary<string, string>(StringComparer.Ordinal);
                        nodeTexts[supportedDevicesAndModule ?? string.Empty] = ownerTexts;
                    }
                    // When several links of one owner name the same node, the last text read wins.
                    ownerTexts[key] = text;
                }
                IList<string> representations;
                // Every linked node gets an entry, even one whose links all lack a representation,
                // which then maps to an empty list.
                if (!nodesRepresentationAvailabilities.TryGetValue(key, out representations))
                {
                    representations = new List<string>();
                    nodesRepresentationAvailabilities[key] = representations;
                }
                // Each representation id is listed once per node: three links on one node with
                // representations R1, R1 and R2 give [R1, R2].
                if (link.RepresentationId != null && !representations.Contains(link.RepresentationId))
                {
                    representations.Add(link.RepresentationId);
                }
            }
            return settings;
        }

        protected IList<FilterSetting> GetFilterSettings(string sectionName, string supportedDevicesAndModule)
        {
            List<FilterSetting> settings = new List<FilterSetting>();
            foreach (XmlElement item in GetSectionItems(sectionName, supportedDevicesAndModule))
            {
                FilterSetting setting = new FilterSetting(Attr(item, "dataSource"), Attr(item, "column"), Attr(item, "value"));
                setting.Id = Attr(item, "id");
                CopyAttributes(item, setting.Properties);
                settings.Add(setting);
            }
            return settings;
        }

        #endregion

        #region Queries

        /// <summary>The configuration of a device or module (the first one when ownerId is empty).</summary>
        public TreeViewScreenPanelConfiguration GetScreenConfiguration(string ownerId)
        {
            TreeViewPanelConfiguration entry = null;
            if (string.IsNullOrEmpty(ownerId))
            {
                // With no owner id, the entry the dictionary enumerates first is returned, which
                // is the only one in the single-configuration case.
                entry = treeViewPanelConfigurations.Values.FirstOrDefault();
            }
            else
            {
                treeViewPanelConfigurations.TryGetValue(ownerId, out entry);
            }
            if (entry == null)
            {
                return null;
            }
            TreeViewScreenPanelConfiguration configuration = entry.TreeViewScreenPanelConfiguration;
            Dictionary<string, string> ownerTexts;
            if (configuration != null && nodeTexts.TryGetValue(entry.OwnerId ?? string.Empty, out ownerTexts))
            {
                // A fresh copy is assigned on each call, so changing the returned NodeTexts does
                // not alter the stored texts; an owner with no texts keeps whatever NodeTexts the
                // configuration already had.
                configuration.NodeTexts = new Dictionary<string, string>(ownerTexts);
            }
            return configuration;
        }

        /// <summary>The link of a node (searched in every owner when ownerId is empty).</summary>
        public LinkSetting GetNodeLink(string ownerId, string representationId, string treeViewName, string nodeFullPath)
        {
            foreach (TreeViewPanelConfiguration entry in treeViewPanelConfigurations.Values)
            {
                // An empty owner id turns this filter off, so the first owner whose configuration
                // holds a matching link wins.
                if (!string.IsNullOrEmpty(ownerId) && entry.OwnerId != ownerId)
                {
                    continue;
                }
                LinkSetting link = entry.TreeViewScreenPanelConfiguration.FindLink(representationId, treeViewName, nodeFullPath);
                if (link != null)
                {
                    return link;
                }
            }
            return null;
        }

        /// <summary>
        /// Writes the selected tab and node (its data source, else its tree view name) into the
        /// Environment model, where services read which node is shown.
        /// </summary>
        protected virtual bool SetActiveNode(string activeTab, string activeNode)
        {
            if (kernel == null)
            {
                return false;
            }
            // Only the first parameters manager holding the Environment model is written; the
            // method returns inside the loop whether or not anything changed.
            foreach (ParametersManagerBrick brick in kernel.ElementsProvider.GetElements<ParametersManagerBrick>())
            {
                if (brick.parameterManagerPort == null || brick.parameterManagerPort.GetModel(_ENVIRONMENT_MODELID) == null)
                {
                    continue;
                }
                bool written = false;
                IAttribute tabAttribute = brick.parameterManagerPort.GetAttribute(_ACTIVE_TAB_PATH);
                if (tabAttribute != null && activeTab != null)
                {
                    // The |= keeps true once either write succeeds; a null tab or node, or a
                    // missing attribute, skips that write.
                    written |= tabAttribute.ChangeFromString(this, activeTab);
                }
                IAttribute nodeAttribute = brick.parameterManagerPort.GetAttribute(_ACTIVE_NODE_PATH);
                if (nodeAttribute != null && activeNode != null)
                {
                    written |= nodeAttribute.ChangeFromString(this, activeNode);
                }
                return written;
            }
            // No manager holds the Environment model, so nothing was written.
            return false;
        }

        #endregion

        #region Configuration helpers

        private XmlDocument ReadConfigurationDocument(string id)
        {
            if (kernel == null || string.IsNullOrEmpty(id))
            {
                return null;
            }
            // The GUI manager of the kernel's own domain is preferred; any other is used only when
            // that lookup returns null.
            GUIManagerBrick guiManager = kernel.ElementsProvider.GetElement<GUIManagerBrick>(kernel.DomainId + GUIManagerBrick.ElementIdSuffix);
            if (guiManager == null)
            {
                guiManager = kernel.ElementsProvider.GetElements<GUIManagerBrick>().FirstOrDefault();
            }
            PanelData data = guiManager != null ? guiManager.GetPanelData(id) : null;
            if (data == null || string.IsNullOrEmpty(data.Configuration))
            {
                return null;
            }
            XmlDocument document = new XmlDocument();
            // A null resolver keeps the parser from fetching external DTDs or entities.
            document.XmlResolver = null;
            try
            {
                // The configuration may be several top elements; wrap them.
                document.LoadXml("<Configuration>" + data.Configuration + "</Configuration>");
            }
            catch (XmlException ex)
            {
                // A configuration that fails to parse gives a null document, so the screen starts
                // with no owners and empty settings.
                System.Diagnostics.Trace.WriteLine("TreeViewScreenBusinessPresenter: bad configuration of " + id + ": " + ex.Message);
                return null;
            }
            return document;
        }

        /// <summary>The items of a section of a device or module (sections outside any owner apply to every owner).</summary>
        protected IList<XmlElement> GetSectionItems(string sectionName, string supportedDevicesAndModule)
        {
            // Returned empty rather than null, so every reader simply produces an empty list when
            // no configuration was read.
            List<XmlElement> items = new List<XmlElement>();
            if (configurationDocument == null)
            {
                return items;
            }
            // Sections are searched anywhere in the document, and the name must match exactly,
            // including case.
            foreach (XmlElement section in configurationDocument.SelectNodes("//Section"))
            {
                if (section.GetAttribute("name") != sectionName)
                {
                    continue;
                }
                XmlElement owner = section.ParentNode as XmlElement;
                bool inOwner = owner != null && owner.Name == "Owner";
                // A section directly under another Owner is skipped; one whose parent is not an
                // Owner element, such as the root or any other wrapper, is included for every
                // owner.
                if (inOwner && owner.GetAttribute("id") != supportedDevicesAndModule)
                {
                    continue;
                }
                foreach (XmlNode child in section.ChildNodes)
                {
                    // Only child elements become items; text and comments inside a section are
                    // skipped, and items keep document order across matching sections.
                    XmlElement item = child as XmlElement;
                    if (item != null)
                    {
                        items.Add(item);
                    }
                }
            }
            return items;
        }

        private static string Attr(XmlElement item, string name)
        {
            // Keeps an absent attribute (null) apart from an empty one, so the callers' ??
            // fallbacks apply only when the attribute is missing.
            return item.HasAttribute(name) ? item.GetAttribute(name) : null;
        }

        private static void CopyAttributes(XmlElement item, IDictionary<string, string> target)
        {
            foreach (XmlAttribute attribute in item.Attributes)
            {
                // An existing entry with the same name is overwritten.
                target[attribute.Name] = attribute.Value;
            }
        }

        private static bool ParseBool(string text)
        {
            // Exactly "1" or "true" in any case; there is no trimming, so " true" is false.
            return text != null && (text == "1" || string.Equals(text, "true", StringComparison.OrdinalIgnoreCase));
        }

        private static int ParseInt(string text, int defaultValue)
        {
            int value;
            // Null, empty or non-integer text gives defaultValue; parsing uses invariant culture.
            return int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }

        #endregion
    }
}
