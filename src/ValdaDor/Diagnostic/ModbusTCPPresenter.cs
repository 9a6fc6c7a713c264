/*
 * Tracks a device's Modbus TCP diagnostic counters for one diagnostic panel. InitializePresenter
 * finds the device brick from the domain path, records five parameter ids and links each id to
 * that parameter's Value attribute in the DiagAdvancedNetworkData configuration; ReleasePresenter
 * removes the links. Counter values come from link notifications and from the snapshot returned
 * for "ModbusTCPDiagnosticInfo". Both paths go through the received and sent setters, which
 * recompute a failure rate and push it to the panel when it changes. A "ResetCounters" action asks
 * the protocols manager to delete a file, and other requests go to the base presenter;
 * InitializePresenter must run first because it sets the brick, the protocols manager and the id
 * list.
 */
using DD.ProtMgr.Architecture;
using RENLAVO.SysDev.Architecture;
using FMP.FileTransfert;
using GUIDeviceLibrary.SketchView;
using KernelInterfaces.Techno;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;
using System;
using System.Collections.Generic;
using System.Linq;
using UIMessagesLibrary.UISpecificMessages;

namespace ValdaDor.Diagnostic
{
    #region ModbusTCP
    public class ModbusTCPPresenter : SketchViewBaseBusinessPresenter
    {
        #region constants
        private const string DeviceBrickPath = "DEV#Drive#DeviceModule.DD.Device";
        private const string DIAG_ADVANCED_NETWORK_DATA_CONFIG = "DiagAdvancedNetworkData";
        #endregion
        #region private variables
        private IDeviceBrick deviceBrick;
        private List<IAttribute> attributes;
        private IConfiguration diagBasicNwDataConfiguration;
        private IAttribute connectedAtt;
        private IAttribute synchronizedAttribute;
        private List<string> paramerIdList;
        private uint failureRate;
        private uint frameRecieved;
        private uint frameTransmitted;
        private IProtocolsManagerPort _protocolsManager;
        #endregion

        #region properties
        /// <summary>
        /// Recomputes the rate only once a nonzero sent count is stored, so a received value that
        /// arrives before any sent value just waits in the field.
        /// </summary>
        private uint FrameRecieved
        {
            set
            {
                frameRecieved = value;
                if (frameTransmitted > 0)
                {
                    CalculateFailureRate();
                }

            }
        }
        /// <summary>
        /// A sent count of zero leaves the last published failure rate in place instead of dividing
        /// by zero.
        /// </summary>
        private uint FrameTransmitted
        {
            set
            {
                frameTransmitted = value;
                if (frameTransmitted > 0)
                {
                    CalculateFailureRate();

                }

            }

        }
        /// <summary>
        /// Sends an "MbFailureRate" event, e.g. "5%", only when the value changes; because the
        /// field starts at 0, a first computed rate of 0 sends no event.
        /// </summary>
        private uint FailureRate
        {
            set
            {
                if (failureRate != value)
                {
                    failureRate = value;
                    EventInfo failureRateEvent = new EventInfo(panelId) { InfoId = "MbFailureRate", Value = failureRate + "%" };
                    NotifyHMIEventOccured(new UiEventMessage[] { failureRateEvent });
                }
            }
        }

        #endregion
        public override bool InitializePresenter(string id)
        {
            string domainId = kernel.DomainId;
            panelId = id;
            // initialize device brick and communication protocol
            deviceBrick = kernel.ElementsProvider.GetElement<DeviceBrick>(domainId + "#" + DeviceBrickPath);
            _protocolsManager = deviceBrick.ProtocolsManager;
            // The list has to be filled before LinkParameters and LoadConfiguration run, since
            // both iterate over it.
            paramerIdList = new List<string>(6);
            paramerIdList.Add("MbOpenClientCon");
            paramerIdList.Add("MbErrMsgSent");
            paramerIdList.Add("MbMsgSent");
            paramerIdList.Add("MbFailureRate");
            paramerIdList.Add("MbMsgReceived");

            LinkParameters(true);
            return base.InitializePresenter(id);
        }
        /// <summary>
        /// notify that a linked data has changed 
        /// </summary>
        public override void NotificationLinkedDataHasChanged(object objectId, object newValue)
        {
            // Notifications whose id is not a string or not a tracked id are ignored. For the two
            // counters, text that fails to parse becomes 0, because TryParse sets its out value to
            // 0 on failure.
            string paramId = objectId as string;
            if (paramerIdList != null && paramId != null && paramerIdList.Contains(paramId))
            {
                if (paramId == "MbMsgReceived")
                {
                    uint frameRecVlaue = 0;
                    UInt32.TryParse(newValue.ToString(), out frameRecVlaue);
                    FrameRecieved = frameRecVlaue;
                }
                else if (paramId == "MbMsgSent")
                {
                    uint frameTransVlaue = 0;
                    UInt32.TryParse(newValue.ToString(), out frameTransVlaue);
                    FrameTransmitted = frameTransVlaue;
                }
                // Every tracked parameter, counter or not, is forwarded to the panel with its raw,
                // unparsed value.
                EventInfo info = new EventInfo(panelId) { InfoId = paramId, Value = newValue };
                NotifyHMIEventOccured(new UiEventMessage[] { info });
            }
        }

        public override KernelInterfaces.Techno.UiResponseMessage TreatCurrentRequest(KernelInterfaces.Techno.UiRequestMessage request)
        {
            GetInfoRqst getInfpRequest;
            UiResponseMessage rsp = null;
            PerformActionRqst actionRequest;

            if ((getInfpRequest = request as GetInfoRqst) != null)
            {
                string infoId = getInfpRequest.InfoId;
                switch (infoId)
                {
                    case "ModbusTCPDiagnosticInfo":
                        // The snapshot also updates the counters as a side effect, so answering
                        // this request can itself raise a failure-rate event.
                        rsp = new GetInfoRsp(panelId) { Value = this.LoadConfiguration() };
                        break;
                    default:
                        rsp = base.TreatCurrentRequest(request);
                        break;
                }

            }
            else if ((actionRequest = request as PerformActionRqst) != null && "ResetCounters".Equals(actionRequest.ActionId))
            {
                string diagAdvancedNetworkCfgFileName = "Proc:/Mod/Diag/1/ADV/IPCL/DiagBasic0.bin";
                // The response's Success reflects the delete result that DeleteFile parses.
                rsp = this.DeleteFile(diagAdvancedNetworkCfgFileName);
            }
            else if (request is SetInfoRqst)
            {
                rsp = base.TreatCurrentRequest(request);
            }

            else
            {
                rsp = base.TreatCurrentRequest(request);
            }
            return rsp;
        }
        private UiResponseMessage DeleteFile(string filePath)
        {
            PerformActionRsp rsp = new PerformActionRsp(panelId);
            bool dltStatus = false;
            // Without a protocols manager, during its timeout or with an empty path, no call is
            // made and the response reports failure.
            if (null != _protocolsManager && !_protocolsManager.IsInTimeout() && !string.IsNullOrEmpty(filePath))
            {
                FileTransferArgs args = new FileTransferArgs() { FileOpenMode = "w", FilePath = filePath, OperationAborted = true };
                object[] objarrayrespone = _protocolsManager.ExecuteCommunicationService("DeleteFile", new object[] { args });
                if (objarrayrespone != null && objarrayrespone.Length > 0)
                {
                    // Only text that parses as a boolean and is true marks success; any other
                    // first element leaves the status false.
                    Boolean.TryParse(objarrayrespone[0].ToString(), out dltStatus);
                    if (dltStatus)
                    {
                        string DltMsg = objarrayrespone[1] as string;
                    }
                }
            }
            rsp.Success = dltStatus;
            return rsp;
        }


        public override bool ReleasePresenter()
        {
            LinkParameters(false);
            return base.ReleasePresenter();
        }
        /// <summary>
        /// With link set, each id gets a path such as
        /// "{domain}#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#DiagAdvancedNetworkData|PRM#MbMsgSent|ATB#Value".
        /// Unlinking clears every link on the Linker, not just these five.
        /// </summary>
        private void LinkParameters(bool link)
        {
            string domainId = kernel.DomainId;
            if (link)
            {
                foreach (var paramId in paramerIdList)
                {
                    string link_AccessPath = string.Format("{0}#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#DiagAdvancedNetworkData|PRM#{1}|ATB#Value", domainId, paramId);
                    Linker.RegisterLink(paramId, link_AccessPath);
                }
            }
            else
            {
                Linker.UnRegisterAllLinks();
            }
        }
        /// <summary>
        /// Builds an id-to-value map from the current Value attributes. A parameter missing from
        /// the configuration maps to an empty string, so the map always has one entry per tracked
        /// id.
        /// </summary>
        private Dictionary<string, string> LoadConfiguration()
        {
            Dictionary<string, string> dictParamResult = new Dictionary<string, string>();
            IModel deviceModel = deviceBrick.ParametersManager.GetModel("DeviceParameters");
            IConfiguration config = deviceModel.GetConfiguration(DIAG_ADVANCED_NETWORK_DATA_CONFIG);
            foreach (var paramId in paramerIdList)
            {
                IParameter parameter = config.GetParameter(paramId);
                string result = string.Empty;
                if (parameter != null)
                {
                    string value = parameter.GetAttribute("Value").AsString();
                    if (paramId.Equals("MbMsgReceived"))
                    {
                        uint frameRecVlaue = 0;
                        UInt32.TryParse(value, out frameRecVlaue);
                        FrameRecieved = frameRecVlaue;
                    }
                    else if (paramId.Equals("MbMsgSent"))
                    {
                        uint frameTransVlaue = 0;
                        UInt32.TryParse(value, out frameTransVlaue);
                        FrameTransmitted = frameTransVlaue;
                    }
                    result = value;
                }

                dictParamResult[paramId] = result;

            }

            return dictParamResult;
        }
        private void CalculateFailureRate()
        {
            // Example: 3 sent and 2 received gives (1 - 2/3) * 100 = 33.33, which the cast
            // truncates to 33.
            if (frameTransmitted > 0)
            {
                // If more were received than sent the value would be negative, so it is held at 0
                // before the cast to uint.
                FailureRate = (uint)Math.Max(0.0, (1 - (frameRecieved / (double)frameTransmitted)) * 100);
            }
        }
    }
    #endregion

}
