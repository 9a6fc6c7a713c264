/*
 * Backs a generic Ethernet diagnostic panel that shows the MAC address and the received and
 * transmitted frame counters from the DiagAdvancedNetworkData configuration. InitializePresenter
 * maps three panel keys to parameter ids and registers a link to each Value attribute. Link
 * changes are forwarded to the HMI as events keyed by panel key, and ReleasePresenter unregisters
 * all links. A GenericEthernetDiagnosticInfo request returns a fresh snapshot read from the model,
 * and a ResetCounters action deletes a counter file on the device through the protocols manager.
 */
using System;
using FMP.FileTransfert;
using ValdaDor.Diagnostic;
using GUIDeviceLibrary.SketchView;
using System.Collections.Generic;
using UIMessagesLibrary.UISpecificMessages;
using KernelInterfaces.Techno;
using RENLAVO.SysDev.Architecture;
using DD.ProtMgr.Architecture;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Parameters;


namespace ValdaDor.Diagnostic
{
    public class GenericEthernetPresenter : SketchViewBaseBusinessPresenter
    {
        private const string DeviceBrickPath = "DEV#Drive#DeviceModule.DD.Device";

        private IDeviceBrick deviceBrick;
        /// <summary>
        /// Panel key to parameter id; the keys serve both as link keys and as InfoIds sent to the
        /// HMI.
        /// </summary>
        private Dictionary<string, string> paramerIdList;
        private IAttribute activeTab;
        private IAttribute activeNode;
        private IAttribute connectedAtt;
        private IAttribute synchronizedAttribute;

        private IProtocolsManagerPort _protocolsManager;

        /// <summary>
        /// Last parsed counter values; 0 when parsing fails.
        /// </summary>
        private uint frameRecieved;
        private uint frameTransmitted;

        #region Public Methods

        /// <summary>
        /// panelId is set and the map is filled before LinkParameters, which iterates the map and
        /// needs kernel.
        /// </summary>
        public override bool InitializePresenter(string id)
        {
            string domainId = kernel.DomainId;

            panelId = id;
            deviceBrick = kernel.ElementsProvider.GetElement<DeviceBrick>(domainId + "#DEV#Drive#DeviceModule.DD.Device");
            _protocolsManager = deviceBrick.ProtocolsManager;
            
            paramerIdList = new Dictionary<string, string>(6);
            paramerIdList.Add("macaddress", "DiagMacAddress");
            paramerIdList.Add("ethernetframesrxok", "DiagEtherRecOk");
            paramerIdList.Add("ethernetframestxok", "DiagEtherTransOk");
            
            LinkParameters(true);
            return base.InitializePresenter(id);
        }

        public override bool ReleasePresenter()
        {
            LinkParameters(false);
            
            return base.ReleasePresenter();
        }

        /// <summary>
        /// ResetCounters is answered by DeleteFile; SetInfoRqst and all other requests go to the
        /// base presenter.
        /// </summary>
        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            GetInfoRqst getInformationRequest;
            PerformActionRqst performAction;
            UiResponseMessage returnRsp = null;


            if ((getInformationRequest = request as GetInfoRqst) != null)
            {
                string infoId = getInformationRequest.InfoId;
                if (infoId == "GenericEthernetDiagnosticInfo")
                    returnRsp = new GetInfoRsp(panelId) { Value = LoadConfiguration() };
                else
                    returnRsp = base.TreatCurrentRequest(request);
            }
           
            else if (((performAction = request as PerformActionRqst) != null) && ("ResetCounters").Equals(performAction.ActionId))
            {
                // The counters are reset by deleting this file on the device.
                string path = "Proc:/Mod/Diag/1/ADV/IPCL/DiagBasic0.bin";
               returnRsp = DeleteFile(path);  
            }
           
            else if (request is SetInfoRqst)
            {
                returnRsp = base.TreatCurrentRequest(request);   
            }
            else
                returnRsp = base.TreatCurrentRequest(request);
            return returnRsp;
        }
        #endregion

        private uint FrameRecieved
        {
           set
            {
               frameRecieved = value;
            }
        }

        private uint FrameTransmitted
        {
            set
            {                
                frameTransmitted = value;
            }
        }

        /// <summary>
        /// Only keys in paramerIdList are handled. Counters use TryParse, so a non-numeric,
        /// negative or too-large value stores 0 (e.g. "4294967296" gives 0). The event always
        /// carries the raw newValue, which must not be null because ToString is called on it.
        /// </summary>
        public override void NotificationLinkedDataHasChanged(object objectId, object newValue)
        {
            var paramKey = objectId as string;

            if (paramerIdList != null && paramKey != null && paramerIdList.ContainsKey(paramKey))
            {
                if (paramKey == "ethernetframesrxok")
                {
                    uint rcvOk = 0;
                    uint.TryParse(newValue.ToString(), out rcvOk);
                    FrameRecieved = rcvOk;
                }
                else if (paramKey == "ethernetframestxok")
                {
                    uint txOk = 0;
                    uint.TryParse(newValue.ToString(), out txOk);
                    FrameTransmitted = txOk;
                }

                var eventInfo = new EventInfo(panelId)
                {
                    InfoId = paramKey,
                    Value = newValue
                };
                NotifyHMIEventOccured(new UiEventMessage[] { eventInfo });
            }
        }

        #region Private Methods
        /// <summary>
        /// Each link path has the form
        /// domainId#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#DiagAdvancedNetworkData|PRM#{id}|ATB#Value;
        /// for "macaddress" the id is DiagMacAddress. false unregisters every link of the Linker.
        /// </summary>
        private void LinkParameters(bool link)
        {
            string domainId = kernel.DomainId;

            if (link)
            {
                foreach (KeyValuePair<string, string> keyValuePair in paramerIdList)
                {
                    string paramPath = string.Format("{0}#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#DiagAdvancedNetworkData|PRM#{1}|ATB#Value", domainId, keyValuePair.Value);
                    Linker.RegisterLink(keyValuePair.Key, paramPath);
                }
            }
            else
                Linker.UnRegisterAllLinks();
        }       

        /// <summary>
        /// Every mapped key appears in the result, with an empty string when its parameter is
        /// missing; the counter fields are updated on the way.
        /// </summary>
        private Dictionary<string, string> LoadConfiguration()
        {
            Dictionary<string, string> list = new Dictionary<string, string>();
            IConfiguration configuration = deviceBrick.ParametersManager.GetModel("DeviceParameters").GetConfiguration("DiagAdvancedNetworkData");

            foreach (KeyValuePair<string, string> paramIds in paramerIdList)
            {
                IParameter param = configuration.GetParameter(paramIds.Value);
                string value = string.Empty;
                if (param != null)
                {                   
                    value = param.GetAttribute("Value").AsString();

                    if (paramIds.Key.Equals("ethernetframesrxok"))
                    {
                        uint rcvOk = 0;
                        uint.TryParse(value, out rcvOk);
                        FrameRecieved = rcvOk;
                    }
                    else if (paramIds.Key.Equals("ethernetframestxok"))
                    {
                        uint txOk = 0;
                        uint.TryParse(value, out txOk);
                        FrameTransmitted = txOk;
                    }
                }
                list[paramIds.Key] = value;               
            }           
           
            return list;
        }

        /// <summary>
        /// Success stays false unless a protocols manager exists, it is not in timeout, the path is
        /// not empty, and the service's first result parses as a boolean true.
        /// </summary>
        private UiResponseMessage DeleteFile(string filePath)
        {
            PerformActionRsp rsp = new PerformActionRsp(panelId);
            bool success = false;
            if (_protocolsManager != null && !_protocolsManager.IsInTimeout() && !string.IsNullOrEmpty(filePath))
            {
                var fileAction = new FileTransferArgs
                {
                    FileOpenMode = "r",
                    FilePath = filePath,
                    OperationAborted = true
                };
                var results = _protocolsManager.ExecuteCommunicationService("DeleteFile", new object[] { fileAction });

                if (results != null && results.Length > 0)
                {
                    // Boolean.TryParse accepts "True" or "False" in any letter case; any other
                    // text leaves success false.
                    Boolean.TryParse(results[0].ToString(), out success);
                }
            }
            rsp.Success = success;
            return rsp;
        }    
        #endregion
    }
}
