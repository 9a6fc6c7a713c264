/*
 * Extends the tree-view screen presenter for a services panel. It sets the configuration key
 * prefix, reacts to two GetInfoRqst identifiers by attaching or detaching a handler on a
 * synchronization attribute, and loads or unloads per-device tree-view settings. On subscription
 * it scans parameter-manager bricks for the first one holding the environment model, hooks that
 * attribute's ValueChanged event and pushes the current state at once. Each change is then sent as
 * an HMI event. The synchronizedAttr field is shared by subscribe and unsubscribe, so unsubscribe
 * can only detach from the attribute found by the last subscribe.
 */
using System.Collections.Generic;
using CommonFmkBusinessLib.TreeViewScreen;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;

namespace ServicesPanelPresenter
{
    public class ServicesPanelBusinessPresenter : TreeViewScreenBusinessPresenter
    {
        #region "Subscribe for value changed" attributes

        private const string _ENVIRONMENT_MODELID = "Environment";
        /// <summary>
        /// Passed unchanged to GetAttribute, and only after the brick's port has confirmed the
        /// environment model exists.
        /// </summary>
        private const string _SYNCHRONIZATION_ATTR_PATH = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value";
        /// <summary>
        /// Set by InitializeExtraDataPMModel. It stays null if no brick has the model or the path
        /// resolves to nothing, which is why unsubscribe checks it.
        /// </summary>
        private ParametersManager.Valorizations.Attributes.IAttribute synchronizedAttr;

        #endregion

        public override bool InitializePresenter(string id)
        {
            panelId = id;
            // Prefixes every configuration key built below; for example "Services." + "Tabs" gives
            // "Services.Tabs".
            RootConfigName = "Services.";

            base.InitializePresenter(id);
            return true;
        }

        public override UiResponseMessage  TreatCurrentRequest(UiRequestMessage request)
        {
            #region Synchronization subscription

            // The two InfoId checks are independent. Whether a request matches one of them or
            // neither, it still reaches the base handler at the end.
            if (request is GetInfoRqst)
            {
                if ((request as GetInfoRqst).InfoId == "SUBSCRIBE_SYNCHRONIZED_VALUECHANGE")
                    SubscribeForSynchronizedValueChange(request);
                if ((request as GetInfoRqst).InfoId == "UNSUBSCRIBE_SYNCHRONIZED_VALUECHANGE")
                    UnSubscribeForSynchronizedValueChange(request);
            }

            #endregion

            return base.TreatCurrentRequest(request);
        }

        #region Synchronization subscription

        /// <summary>
        /// The only check is for a null request; the response carries just the panel id.
        /// </summary>
        private UiResponseMessage SubscribeForSynchronizedValueChange(UiRequestMessage request)
        {
            GetInfoRsp response = new GetInfoRsp(panelId);

            if (request != null)
                InitializeExtraDataPMModel();

            return response;
        }

        private UiResponseMessage UnSubscribeForSynchronizedValueChange(UiRequestMessage request)
        {
            GetInfoRsp response = new GetInfoRsp(panelId);

            // The field is not cleared after detaching, so a second unsubscribe repeats the
            // removal, which does nothing for a delegate that is no longer attached.
            if (request != null && synchronizedAttr != null)
            {
                synchronizedAttr.ValueChanged -= OnSynchronizationChanged;
            }

            return response;
        }

        private void InitializeExtraDataPMModel()
        {
            // The first brick whose port returns the environment model is the one used; later
            // bricks are not examined.
            foreach (ParametersManager.Architecture.ParametersManagerBrick environment in kernel.ElementsProvider.GetElements<ParametersManager.Architecture.ParametersManagerBrick>())
            {
                if (environment.parameterManagerPort.GetModel(_ENVIRONMENT_MODELID) != null)
                {
                    synchronizedAttr = environment.parameterManagerPort.GetAttribute(_SYNCHRONIZATION_ATTR_PATH);
                    // A missing attribute stops the whole search rather than moving on to the next
                    // brick, leaving the field null.
                    if (synchronizedAttr == null)
                        break;
                    synchronizedAttr.ValueChanged += OnSynchronizationChanged;
                    // Sends the current state straight away, so the panel does not wait for the
                    // next change to learn it.
                    OnSynchronizationChanged(this, synchronizedAttr);
                    return;
                }
            }
        }

        /// <summary>
        /// The parameter shadows the field of the same name. An explicit cast of null yields null,
        /// which the check below handles.
        /// </summary>
        private void OnSynchronizationChanged(object sender, ParametersManager.Valorizations.Attributes.IAttribute synchronizedAttr)
        {
            ParametersManager.Valorizations.Attributes.Enum.EnumAttribute<uint> attr = (ParametersManager.Valorizations.Attributes.Enum.EnumAttribute<uint>)synchronizedAttr;
            bool synchronized = false;
            if(attr != null)
            {
                // A value of 0 maps to false and 1 to true. Any other value leaves synchronized at
                // its initial false.
                if ((uint)attr.AsObject() == 0)
                {
                    synchronized = false;
                }
                else if ((uint)attr.AsObject() == 1)
                {
                    synchronized = true;
                }

                // bool.ToString gives "True" or "False" as the event payload.
                HMIEventMessage message = new HMIEventMessage(panelId, "SYNCHRONIZED_STATE", synchronized.ToString());

                NotifyHMIEventOccured(new UiEventMessage[] { message }, false);
            }

        }

        #endregion

        /// <summary>
        /// Fills only keys already present in TreeViewPanelConfigurations. Unlike the single-key
        /// overload, it does not set TreeViewStylesSettings or FilterSettings.
        /// </summary>
        protected override void LoadPanelConfigurations()
        {
            foreach (string supportedDevicesAndModule in this.SupportedDevicesAndModules)
            {
                if (TreeViewPanelConfigurations.ContainsKey(supportedDevicesAndModule))
                {
                    TreeViewPanelConfigurations[supportedDevicesAndModule].TreeViewScreenPanelConfiguration.RepresentationsSettings = GetRepresentationSettings(RootConfigName + "Representations", supportedDevicesAndModule);
                    TreeViewPanelConfigurations[supportedDevicesAndModule].TreeViewScreenPanelConfiguration.TabSettings = GetTabSettings(RootConfigName + "Tabs", supportedDevicesAndModule);
                    TreeViewPanelConfigurations[supportedDevicesAndModule].TreeViewScreenPanelConfiguration.TreeViewStructureTabLinks = GetTreeViewStructureTabLinks(RootConfigName + "TreeViewStructureTabLinks", supportedDevicesAndModule);
                    // Filled by GetLinkSettings through its out parameter and stored as
                    // NodesRepresentationAvailabilities.
                    IDictionary<string, IList<string>> dico;
                    TreeViewPanelConfigurations[supportedDevicesAndModule].TreeViewScreenPanelConfiguration.LinksSettings = GetLinkSettings(RootConfigName + "Links", supportedDevicesAndModule, out dico);
                    TreeViewPanelConfigurations[supportedDevicesAndModule].TreeViewScreenPanelConfiguration.NodesRepresentationAvailabilities = dico;
                }
            }
        }

        /// <summary>
        /// Loads one device or module, and also sets styles and filters. A key that is not already
        /// present is ignored.
        /// </summary>
        protected override void LoadPanelConfigurations(string supportedDevicesAndModule)
        {
            if (TreeViewPanelConfigurations.ContainsKey(supportedDevicesAndModule))
            {
                TreeViewPanelConfigurations[supportedDevicesAndModule].TreeViewScreenPanelConfiguration.RepresentationsSettings = GetRepresentationSettings(RootConfigName + "Representations", supportedDevicesAndModule);
                TreeViewPanelConfigurations[supportedDevicesAndModule].TreeViewScreenPanelConfiguration.TabSettings = GetTabSettings(RootConfigName + "Tabs", supportedDevicesAndModule);
                TreeViewPanelConfigurations[supportedDevicesAndModule].TreeViewScreenPanelConfiguration.TreeViewStylesSettings = GetStyleSettings(RootConfigName + "TreeViewStyles", supportedDevicesAndModule);
                TreeViewPanelConfigurations[supportedDevicesAndModule].TreeViewScreenPanelConfiguration.TreeViewStructureTabLinks = GetTreeViewStructureTabLinks(RootConfigName + "TreeViewStructureTabLinks", supportedDevicesAndModule);
                IDictionary<string, IList<string>> dico;
                TreeViewPanelConfigurations[supportedDevicesAndModule].TreeViewScreenPanelConfiguration.LinksSettings = GetLinkSettings(RootConfigName + "Links", supportedDevicesAndModule, out dico);
                TreeViewPanelConfigurations[supportedDevicesAndModule].TreeViewScreenPanelConfiguration.NodesRepresentationAvailabilities = dico;
                TreeViewPanelConfigurations[supportedDevicesAndModule].TreeViewScreenPanelConfiguration.FilterSettings = GetFilterSettings(RootConfigName + "Filters", supportedDevicesAndModule);
            }
        }

        /// <summary>
        /// A key that is not present is ignored. Otherwise each collection is emptied before the
        /// entry is removed, so anything else still holding these collection objects sees them
        /// empty.
        /// </summary>
        protected override void UnloadPanelConfigurations(string supportedDevicesAndModule)
        {
            if (TreeViewPanelConfigurations.ContainsKey(supportedDevicesAndModule))
            {
                TreeViewPanelConfigurations[supportedDevicesAndModule].TreeViewScreenPanelConfiguration.RepresentationsSettings.Clear();
                TreeViewPanelConfigurations[supportedDevicesAndModule].TreeViewScreenPanelConfiguration.TabSettings.Clear();
                TreeViewPanelConfigurations[supportedDevicesAndModule].TreeViewScreenPanelConfiguration.TreeViewStylesSettings.Clear();
                TreeViewPanelConfigurations[supportedDevicesAndModule].TreeViewScreenPanelConfiguration.TreeViewStructureTabLinks.Clear();
                TreeViewPanelConfigurations[supportedDevicesAndModule].TreeViewScreenPanelConfiguration.LinksSettings.Clear();
                TreeViewPanelConfigurations[supportedDevicesAndModule].TreeViewScreenPanelConfiguration.NodesRepresentationAvailabilities.Clear();
                TreeViewPanelConfigurations[supportedDevicesAndModule].TreeViewScreenPanelConfiguration.FilterSettings.Clear();
                TreeViewPanelConfigurations.Remove(supportedDevicesAndModule);
            }
        }
    }
}
