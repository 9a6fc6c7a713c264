/*
 * Handles requests for a pump settings panel: action requests select a node in the device
 * functions tree, and info requests are answered from the presenter. InitializePresenter must run
 * first because it stores the panel id, the device parameter model, the function-links
 * configuration and the GUI manager, which later requests read. For an action, GetNotificationInfo
 * picks a pump panel id and GetAndLoadTreeNode looks up that panel's tree node in the links
 * configuration. It then asks the functions panel's presenter to select that node.
 */
using System;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;
using System.Windows;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations.Configurations;
using CalveRen;
using ParametersManager.Architecture;
using GUIDeviceLibrary.SketchView;
using ParametersManager.Valorizations.Attributes;
using GUIManager.Common;
using GUIManager.Architecture;
using GUILibraryInterfaces.UIPresenter;

namespace EvlaFen
{
    class PumpSettingsBusinessPresenter : SketchViewBaseBusinessPresenter
    {
        /// <summary>
        /// Holds the parameter model that links panel ids to tree nodes; InitializePresenter fills
        /// it.
        /// </summary>
        private ParametersManager.Architecture.ParametersManagerBrick _devicePm;  
        private ParametersManager.Architecture.ParametersManagerBrick envPm;
        private ParametersManagerBrick DeviceBrick;
        /// <summary>
        /// Parameters in this configuration carry a panelId attribute and a treeViewStructureNodeId
        /// attribute, which GetAndLoadTreeNode matches and reads.
        /// </summary>
        private IConfiguration functionsLnkConfiguration;
        private GUIManagerBrick guiManager;        
        private const string FuntionPanelID = "DeviceView.TabsPanel.DeviceFunctionsPanel";
        private const string PumpFunctionsPanelID = "PumpFunctionsPanel";
        private const string PumpProtectionPanelID = "PumpProtectionsPanel";
        private const string PumpApplicationPanelID = "PumpApplicationsPanel";
        private const string FunctionsLnkConfigurationPath = @"MDL#ExtraDataPM|CFG#Functions|CFG#Functions.Links";


        #region Presenter initialization
        public override bool InitializePresenter(string id)
        {
            bool _result = true;
            panelId = id;
            DeviceBrick = kernel.ElementsProvider.GetElement<ParametersManagerBrick>("FORTIS#DEV#Drive#DeviceModule.CD.ExtraData.ParameterModel");
            // The "as" cast leaves this null when the path does not resolve to a configuration,
            // and GetAndLoadTreeNode then finds no node.
            functionsLnkConfiguration = DeviceBrick.GetElement(FunctionsLnkConfigurationPath) as IConfiguration;
            guiManager = kernel.ElementsProvider.GetElements<GUIManagerBrick>()[0];
            // _result is never changed, so the return value is whatever the base initialization
            // returns.
            return _result && base.InitializePresenter(panelId);
        }       
        #endregion

        #region Request and Notificationhandling
        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            // return messages
            UiResponseMessage _response = null;

            // Request types other than these two get a null response and do not reach the base
            // handler.
            if (request is PerformActionRqst)
                    _response = GetNotificationInfo(request as PerformActionRqst);

            else if( request is GetInfoRqst)
            {
                // "IsPS3FDT" is answered by the base class directly, and every other id goes
                // through GetInfoIdValue. A null InfoId matches neither branch, so the response
                // stays null.
                if (((request as GetInfoRqst).InfoId != null) && 
                    ((request as GetInfoRqst).InfoId != "IsPS3FDT"))
                    _response = GetInfoIdValue((request as GetInfoRqst).InfoId);
                else if ((((request as GetInfoRqst).InfoId != null) &&
                         ((request as GetInfoRqst).InfoId == "IsPS3FDT")))                         
                    _response = base.GetInfoIdValue((request as GetInfoRqst).InfoId);
            }

            return _response;
        }

        /// <summary>
        /// Get Notification Information
        /// </summary>
        /// <param name="request">PerformActionRqst</param>
        /// <returns>UiResponseMessage</returns>
        public virtual UiResponseMessage GetNotificationInfo(PerformActionRqst request)
        {
            PerformActionRspExt _response = null;
            if (request != null && request.ActionId != null)
            {
                // The response is built with the panel id stored at initialization.
                _response = new PerformActionRspExt(panelId);
                _response.ActionId = request.ActionId;
              
                switch (request.ActionId)
                {
                    case "LoadPumpFunctionsPanel":
                        GetAndLoadTreeNode(PumpFunctionsPanelID);
                        break;

                    case "LoadPumpProtectionsPanel":
                       GetAndLoadTreeNode(PumpProtectionPanelID);
                         break;

                    case "LoadPumpApplicationsPanel":
                        GetAndLoadTreeNode(PumpApplicationPanelID);
                        break;

                    default:

                        break;                    

                }
                // Result is set to true for every non-null ActionId, including unknown ones and
                // lookups that found no tree node.
                _response.Result = true;
            }

            // A null request or a null ActionId gives a null response.
            return _response;
        }

        /// <summary>
        /// This parameter hides the class constant with the same name, so the loop below compares
        /// against the argument.
        /// </summary>
        private void GetAndLoadTreeNode(string PumpFunctionsPanelID)
        {
            string _structureNode = string.Empty;
            // get the treeviewStructureNodeId based on the required Panel id
            #region Find Treeview Structure node
            if (functionsLnkConfiguration != null)
            {
                foreach (IParameter _parameter in functionsLnkConfiguration.GetParameters())
                {
                    // Checking GetAttribute first skips parameters with no panelId attribute
                    // before their value is read. The break keeps only the first match.
                    if (_parameter.GetAttribute("panelId") != null &&
                        _parameter.GetAttributeValue("panelId").Equals(PumpFunctionsPanelID))
                    {
                        _structureNode = _parameter.GetAttribute("treeViewStructureNodeId").AsString();
                        break;
                    }
                }
            }
            #endregion

            #region For loading the loadtreenode
            // An empty node id means there was no configuration or no parameter matched, so no
            // selection is sent.
            if (!_structureNode.Equals(string.Empty) && guiManager != null)
            {
                PanelData tempPanelData = guiManager.GetPanelData(FuntionPanelID);
                if (tempPanelData != null)
                {
                    ApplicativeFunctions.ApplicativeFunctionsBusinessPresenter _functionBusinessPresenter = (ApplicativeFunctions.ApplicativeFunctionsBusinessPresenter)tempPanelData.Presenter;
                    // The selection is passed as a SELECT_NODE property on the functions panel,
                    // with the node id as its only argument.
                    if (_functionBusinessPresenter != null)
                    {
                        (_functionBusinessPresenter as BusinessPresenter).SetPropertyValue(FuntionPanelID, "SELECT_NODE", new object[] { _structureNode });
                    }
                }
            }
            #endregion
        }
        #endregion

    }
}
