/*
 * Handles the diagnostic tree-view screen. Initialization sets the configuration prefix and
 * resolves two boolean parameter attributes from the parameter manager bricks. Request handling
 * answers a few diagnostic-specific GetInfo and SetInfo ids and passes every other request to the
 * base tree-view presenter. The configuration load and unload methods fill or clear the per-filter
 * settings using keys built from that prefix. InitializePresenter has to run before requests
 * arrive, because the persist attributes are only looked up there.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CommonFmkBusinessLib.TreeViewScreen;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;
using ParametersManager.Valorizations.Attributes;
using GUILibraryInterfaces.UIPresenter;
using ParametersManager.Architecture;
using System.Resources;
using DD.FM.Architecture;
using DD.FM;
using DiagnosticPresenter.Properties;

namespace DiagnosticPresenter
{
    /// <summary>
    /// Represents a diagnostic business presenter.
    /// </summary>
    public class DiagnosticBusinessPresenter : TreeViewScreenBusinessPresenter
    {
        /// <summary>
        /// The two model ids only choose which parameter manager brick is asked for an attribute;
        /// the two paths are then passed to that brick's GetAttribute.
        /// </summary>
        private const string _ENVIRONMENT_MODELID = "Environment";
        private const string _EXTRA_DATA_MODELID = "ExtraDataPM";
        private const string _PERSIST_ATTR_PATH = "MDL#ExtraDataPM|CFG#ErrorStaus|ATB#Persist";
        private const string _SHOW_PERSIST_ATTR_PATH = "MDL#Environment|CFG#ApplicativeStates|ATB#ShowPersistCheckbox";
        /// <summary>
        /// Both attributes are set in InitializePresenter and stay null if no brick holds the
        /// matching model or the kernel is missing.
        /// </summary>
        private IAttribute showPersistCheckboxAttribute;
        private IAttribute persistAttribute;
        /// <summary>
        /// Resolved on first use in ShowMessage and cached for later dialogs.
        /// </summary>
        private FunctionsManagerBrick functionManager;

        /// <summary>
        /// Treats the current request by processing the specified UI request message and returning the appropriate response message.
        /// </summary>
        /// <param name="request">The UI request message to be treated.</param>
        /// <returns>The response message indicating the result of the request.</returns>
        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            GetInfoRqst innerRequest;

            // The 'as' cast with a null check tests the request type and binds the typed request
            // in one step.
            if ((innerRequest = request as GetInfoRqst) != null)
            {
                if ("PersistDiagnostic".Equals(innerRequest.InfoId))
                {
                    // A missing attribute is reported as false, so the view gets a plain boolean
                    // even when no brick supplied the value.
                    return new GetInfoRsp(panelId) { Value = persistAttribute != null && persistAttribute.AsBoolean()};
                }
                else if ("ShowPersistDiagnostic".Equals(innerRequest.InfoId))
                {
                    return new GetInfoRsp(panelId) { Value = showPersistCheckboxAttribute != null && showPersistCheckboxAttribute.AsBoolean()};
                } 
                else if ("AskUserForConfirmation".Equals(innerRequest.InfoId))
                {
                    // The dialog blocks the request until the user answers, and the response
                    // carries true only when Yes is pressed.
                    return new GetInfoRsp(panelId) { Value = ShowMessage()};
                }
            }


            SetInfoRqst setInfoRequest;

            if ((setInfoRequest = request as SetInfoRqst) != null)
            {
                if ("PersistDiagnostic".Equals(setInfoRequest.InfoId))
                {
                    // The request value is passed on unchanged, with this presenter given as the
                    // source of the change.
                    persistAttribute.ChangeFrom(this, setInfoRequest.Value);
                    return new SetInfoRsp(panelId) { Success = true };
                }
            }

            // Any request that is not matched above, including other GetInfo and SetInfo ids, is
            // handled by the base tree-view presenter.
            return base.TreatCurrentRequest(request);
        }

        /// <summary>
        /// Initializes the presenter with the specified panel ID.
        /// </summary>
        /// <param name="id">The panel ID to initialize the presenter with.</param>
        /// <returns>True if the presenter was successfully initialized, false otherwise.</returns>
        public override bool InitializePresenter(string id)
        {
            panelId = id;

            // This prefix is joined with each section name in LoadPanelConfigurations, so
            // "Diagnostic." + "Tabs" gives the key "Diagnostic.Tabs".
            RootConfigName = "Diagnostic.";
            base.InitializePresenter(id);

            // Without a kernel both attributes stay null, and the method still reports success.
            if (kernel != null)
            {
                IList<ParametersManagerBrick> elements = kernel.ElementsProvider.GetElements<ParametersManagerBrick>();
                // The first brick whose port holds the Environment model supplies the checkbox
                // attribute, and the break ignores any later bricks that also hold it.
                foreach (ParametersManagerBrick parameterManager in elements)
                {
                    if (parameterManager.parameterManagerPort.GetModel(_ENVIRONMENT_MODELID) != null)
                    {
                        showPersistCheckboxAttribute = parameterManager.parameterManagerPort.GetAttribute(_SHOW_PERSIST_ATTR_PATH);
                        break;
                    }
                }
                // A second pass is needed because the ExtraDataPM model may be held by a different
                // brick than the Environment model.
                foreach (ParametersManagerBrick parameterManager in elements)
                {
                    if (parameterManager.parameterManagerPort.GetModel(_EXTRA_DATA_MODELID) != null)
                    {
                        persistAttribute = parameterManager.parameterManagerPort.GetAttribute(_PERSIST_ATTR_PATH);
                        break;
                    }
                }
            }

            // Returns true on every path, whether or not any attribute was found.
            return true;
        }

        /// <summary>
        /// Loads all panel configurations.
        /// </summary>
        protected override void LoadPanelConfigurations()
        {
            // Each supported filter gets its settings reloaded; filters without an entry in
            // TreeViewPanelConfigurations are skipped and no entry is created for them.
            foreach (string filter in SupportedDevicesAndModules)
            {
                if (TreeViewPanelConfigurations.ContainsKey(filter))
                {
                    TreeViewPanelConfigurations[filter].TreeViewScreenPanelConfiguration.RepresentationsSettings = GetRepresentationSettings(RootConfigName + "Representations", filter);
                    TreeViewPanelConfigurations[filter].TreeViewScreenPanelConfiguration.TabSettings = GetTabSettings(RootConfigName + "Tabs", filter);
                    TreeViewPanelConfigurations[filter].TreeViewScreenPanelConfiguration.TreeViewStylesSettings = GetStyleSettings(RootConfigName + "TreeViewStyles", filter);
                    TreeViewPanelConfigurations[filter].TreeViewScreenPanelConfiguration.TreeViewStructureTabLinks = GetTreeViewStructureTabLinks(RootConfigName + "TreeViewStructureTabLinks", filter);
                    IDictionary<string, IList<string>> availabilities;
                    // GetLinkSettings also returns, through the out parameter, which node
                    // representations are available, and the next line stores that on the same
                    // configuration.
                    TreeViewPanelConfigurations[filter].TreeViewScreenPanelConfiguration.LinksSettings = GetLinkSettings(RootConfigName + "Links", filter, out availabilities);
                    TreeViewPanelConfigurations[filter].TreeViewScreenPanelConfiguration.NodesRepresentationAvailabilities = availabilities;
                    TreeViewPanelConfigurations[filter].TreeViewScreenPanelConfiguration.FilterSettings = GetFilterSettings(RootConfigName + "Filters", filter);
                }
            }
        }

        /// <summary>
        /// Loads the panel configurations for a specific device and module.
        /// </summary>
        /// <param name="supportedDevicesAndModule">The supported device and module.</param>
        protected override void LoadPanelConfigurations(string supportedDevicesAndModule)
        {
            // Does the same loading as the loop body in the parameterless overload, but for one
            // filter; an unknown key leaves everything unchanged.
            if (TreeViewPanelConfigurations.ContainsKey(supportedDevicesAndModule))
            {
                TreeViewPanelConfigurations[supportedDevicesAndModule].TreeViewScreenPanelConfiguration.RepresentationsSettings = GetRepresentationSettings(RootConfigName + "Representations", supportedDevicesAndModule);
                TreeViewPanelConfigurations[supportedDevicesAndModule].TreeViewScreenPanelConfiguration.TabSettings = GetTabSettings(RootConfigName + "Tabs", supportedDevicesAndModule);
                TreeViewPanelConfigurations[supportedDevicesAndModule].TreeViewScreenPanelConfiguration.TreeViewStylesSettings = GetStyleSettings(RootConfigName + "TreeViewStyles", supportedDevicesAndModule);
                TreeViewPanelConfigurations[supportedDevicesAndModule].TreeViewScreenPanelConfiguration.TreeViewStructureTabLinks = GetTreeViewStructureTabLinks(RootConfigName + "TreeViewStructureTabLinks", supportedDevicesAndModule);
                IDictionary<string, IList<string>> availabilities;
                TreeViewPanelConfigurations[supportedDevicesAndModule].TreeViewScreenPanelConfiguration.LinksSettings = GetLinkSettings(RootConfigName + "Links", supportedDevicesAndModule, out availabilities);
                TreeViewPanelConfigurations[supportedDevicesAndModule].TreeViewScreenPanelConfiguration.NodesRepresentationAvailabilities = availabilities;
                TreeViewPanelConfigurations[supportedDevicesAndModule].TreeViewScreenPanelConfiguration.FilterSettings = GetFilterSettings(RootConfigName + "Filters", supportedDevicesAndModule);
            }
        }

        /// <summary>
        /// Unloads the panel configurations for the specified supported devices and module.
        /// </summary>
        /// <param name="supportedDevicesAndModule">The supported devices and module.</param>
        protected override void UnloadPanelConfigurations(string supportedDevicesAndModule)
        {
            // Every settings collection is cleared before the entry is removed, so any other
            // holder of the same collection objects sees them empty; an unknown key is a no-op.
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

        private bool ShowMessage()
        {
            bool confirm = false;
            // The functions manager is looked up only once per presenter, using a key made from
            // the kernel's domain id and a fixed suffix.
            if (kernel != null && functionManager == null)
            {
                functionManager = kernel.ElementsProvider.GetElement<FunctionsManagerBrick>
                (kernel.DomainId + "#FunctionModule#FunctionModule.DD.UserFunctions");
            }
            // A warning dialog with the standard style and a Yes button, whose title and text both
            // come from the resource strings.
            MsgConf msgConf = new MsgConf(MsgIco.ICO_WARNING, MsgStyle.MsgBoxStandard, MsgBt.ButtonYes, Properties.Resources.Warning_Persist_Error_Status_Title);
            MsgBt retConf = functionManager.DisplayMessageDialogBox(msgConf, new List<String>() { Properties.Resources.Warning_Persist_Error_Status});
            // Any result other than Yes, such as the dialog being closed, leaves the answer false.
            if (retConf == MsgBt.ButtonYes)
            {
                confirm = true;
            }

            return confirm;
        }
    }
}
