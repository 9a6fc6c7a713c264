/*
 * Serves a safety wizard panel. Initialization reads the panel's XML configuration from the first
 * GUIManagerBrick. It loads the first Model element into the DeviceModule ExtraData parameter
 * model, unless a model with that id is already there, and keeps the model in wizardModel.
 * Requests go first to TreatWizardRequest, and what it leaves is split into info queries and
 * actions. Info id "GetPanels" turns the wizard model's "Pages" configuration into a
 * SafetyPanelInfo. Action "ShowDialog" opens a complex dialog box through the first
 * FunctionsManagerBrick and reports whether it returned 1.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using CommonDtmShared.SafetyModule;
using DD.FM.Architecture;
using GUIDeviceLibrary.SketchView;
using GUIManager.Architecture;
using GUIManager.Common;
using KernelInterfaces.Techno;
using ParametersManager.Architecture;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;
using UIMessagesLibrary.UISpecificMessages;

namespace CommonSafetyPresenter
{
    public partial class BaseSafetyPanelBusinessPresenter : SketchViewBaseBusinessPresenter
    {
        /// <summary>
        /// Set by InitializePresenter only when the configuration holds a Model element with a
        /// non-empty id; otherwise it stays null, and GetInfoIdValues dereferences it for
        /// "GetPanels".
        /// </summary>
        public IModel wizardModel;

        public override bool InitializePresenter(string id)
        {
            // Gets PanelData of panel in GUIManager.
            GUIManagerBrick GUIManagerInstance = this.kernel.ElementsProvider.GetElements<GUIManagerBrick>()[0];
            // A panel id unknown to the GUI manager, or a panel without configuration text, makes
            // initialization return false, because everything after this needs that XML.
            PanelData panelData = GUIManagerInstance.GetPanelData(id);
            if (panelData == null)
            {
                return false;
            }

            string configuration = panelData.Configuration;
            if (String.IsNullOrEmpty(configuration))
            {
                return false;
            }
            
            // XmlResolver is set to null before InnerXml so that external resources referenced by
            // the configuration are not fetched while it is parsed.
            XmlDocument config = new XmlDocument {XmlResolver = null, InnerXml = configuration};


            var modelNodes = config.GetElementsByTagName("Model");

            var parameterModelPath = this.kernel.DomainId + "#DEV#Drive#DeviceModule.CD.ExtraData.ParameterModel";
            var parametersManagerTable = this.kernel.ElementsProvider.GetElement<ParametersManagerBrick>(parameterModelPath);

            var modelId = "";
            var modelNodeXmlText = "";
            // Only the first Model element counts, and its whole OuterXml is the text handed to
            // the parameters manager.
            if (modelNodes.Count > 0)
            {
                modelId = modelNodes[0].Attributes["id"].Value;
                modelNodeXmlText = modelNodes[0].OuterXml;
            }

            if (!String.IsNullOrEmpty(modelNodeXmlText) && !String.IsNullOrEmpty(modelId))
            {
                // Loading only when GetModel finds nothing keeps a repeated initialization from
                // loading the same model again; either way the model is then read back by id.
                if (parametersManagerTable.GetModel(modelId) == null)
                {
                    parametersManagerTable.LoadModelFromResource(modelNodeXmlText);
                }
                wizardModel = parametersManagerTable.GetModel(modelId);
            }
           
            
                // Returns true even when no Model element was found, which leaves wizardModel
                // null.
                return true;
            

        }

        public override bool ReleasePresenter()
        {
            this.StopFollowingConnectionState();
            return true;
        }

        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            // Wizard handling gets the first chance. The routing below runs only when it returned
            // null and the request is not a SetInfoRqst, so a SetInfoRqst always yields whatever
            // TreatWizardRequest gave, possibly null.
            UiResponseMessage message = this.TreatWizardRequest(request);
            if (message == null && !(request is SetInfoRqst))
            {
                GetInfoRqst asvReq = request as GetInfoRqst;
                if (asvReq != null)
                {
                    // These two ids are answered by the base presenter; every other info id goes
                    // to GetInfoIdValues.
                    if (asvReq.InfoId == "IsPS3FDT" || asvReq.InfoId == "IsOnline")
                    {
                        message = base.GetInfoIdValue(asvReq.InfoId);
                    }
                    else
                    {
                        message = this.GetInfoIdValues(asvReq.InfoId);
                    }
                }
                else
                {
                    PerformActionRqst preq = request as PerformActionRqst;
                    if (preq != null)
                    {
                        message = this.PerformAction(preq.ActionId, preq.Arguments);
                    }
                }
            }
            return message;
        }

        /// <summary>
        /// This function is used to perform action requested by the HMI.
        /// </summary>
        /// <param name="actionId">Represents the action Id.</param>
        /// <param name="arguments">Represents the parameters associated with the particular action.</param>
        public virtual UiResponseMessage PerformAction(string actionId, object arguments)
        {
            // Success is never set to true here. The caller reads the dialog outcome from Result,
            // which is assigned only for "ShowDialog" with a string argument.
            PerformActionRspExt actionMessage = new PerformActionRspExt(this.panelId) { Success = false };
            switch (actionId)
            {
                case "ShowDialog":
                    string drivePath = arguments as string;
                    if (drivePath != null)
                    {
                        (actionMessage).Result = this.ShowDialog(drivePath);
                    }
                    break;               
                default:
                    break;
            }
            return actionMessage;
        }

        #region Private function

        bool ShowDialog(string PanelId)
        {
            bool result = false;
            if (PanelId == null)
            {
                return result;
            }

            IList<FunctionsManagerBrick> functionManagers = kernel.ElementsProvider.GetElements<FunctionsManagerBrick>();
            FunctionsManagerBrick functionBrick = functionManagers[0];
            object[] functionResult = functionBrick.DisplayComplexDialogBox(PanelId);

            // True only when the dialog returns a non-empty array whose first element is the int
            // 1; null, empty, non-int or any other number gives false.
            if ((functionResult != null) && (functionResult.Length > 0) && (functionResult[0] is int) && ((int)functionResult[0] == 1))
            {
                result = true;
            }
            return result;
        }

        private UiResponseMessage GetInfoIdValues(string infoId)
        {
            GetInfoRsp messageElem = new GetInfoRsp(this.panelId);
            switch (infoId)
            {
                case "GetPanels":
                    // Context serves both as the SafetyPanelInfo constructor argument and as its
                    // header text.
                    var configuration = wizardModel.GetConfiguration("Pages");
                    var context = ((IAttribute)configuration.GetAttribute("Context")).AsString();
                    var safetyPanelInfo = new SafetyPanelInfo(context);
                    safetyPanelInfo.PanelHeaderString = context;

                    // Each element of the Pages configuration becomes one entry keyed by its
                    // PanelId. PageTitle, PageTitleFontColor and SeparateDisplay are optional and
                    // fall back to empty, "Black" and false.
                    foreach (var configurationElement in configuration.GetParameters())
                    {
                        var contextId = ((IElement)configurationElement).Id;
                        string strPanelId = ((IAttribute)configurationElement.GetAttribute("PanelId")).AsString();
                        string panelTitle = "";
                        string panelTitleFontColor = "Black";
                        bool panelSeparateDisplayString = false;

                        var attribute = configurationElement.GetAttribute("PageTitle");
                        if (attribute != null)
                        {
                            panelTitle = ((IAttribute)attribute).AsString();
                        }

                        var attribute2 = configurationElement.GetAttribute("PageTitleFontColor");
                        if (attribute2 != null)
                        {
                            panelTitleFontColor = ((IAttribute)attribute2).AsString();
                        }

                        var attribute3 = configurationElement.GetAttribute("SeparateDisplay");
                        if (attribute3 != null)
                        {
                            // TryParse yields false for text that is not a boolean, so "yes" gives
                            // false while "True" or "true" gives true.
                            Boolean.TryParse(((IAttribute)attribute3).AsString(), out panelSeparateDisplayString);
                        }

                        var data = new IndividualPanelInfo
                            {
                                PanelTitle = panelTitle,
                                PanelTitleFontColor = panelTitleFontColor,
                                PanelSeparateDisplay = panelSeparateDisplayString
                            };

                        safetyPanelInfo.SafetyPanelsDictionary.Add(strPanelId, data);
                    }

                    messageElem.InfoId = infoId;
                    messageElem.Value = safetyPanelInfo;

                    break;
            }
            // An unknown info id still returns a GetInfoRsp, with InfoId and Value left unset.
            return messageElem;
        }

        #endregion


    }
}
