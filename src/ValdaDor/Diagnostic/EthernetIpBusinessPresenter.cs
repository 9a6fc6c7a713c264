/*
 * Handles requests for an Ethernet IP diagnostic panel. It answers the EthernetIpDiagnosticInfo
 * info request with an empty list, accepts a ResetCounters action with a null response and no
 * other effect, and hands every other request to the base presenter.
 */
using KernelInterfaces.Techno;
using GUIDeviceLibrary.SketchView;
using UIMessagesLibrary.UISpecificMessages;
using System.Collections.Generic;
using ParametersManager.Architecture;
using System;

namespace ValdaDor.Diagnostic
{
    public class EthernetIpBusinessPresenter : SketchViewBaseBusinessPresenter
    {
        #region Private Members

        private const string DEVICE_PARAM_MANAGER_BRICK_PATH = "#DEV#Drive#DeviceModule.CD.ParameterModel";
        private const string DEVICE_PARAMETERS = "DeviceParameters";
        #endregion

        #region Public Methods

        /// <summary>
        /// kernel must be set, since DomainId is read before the base initialization runs.
        /// </summary>
        public override bool InitializePresenter(string id)
        {
            string domainId;

            domainId = kernel.DomainId;
            var deviceParamMgrBrick = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(domainId + DEVICE_PARAM_MANAGER_BRICK_PATH);
            return base.InitializePresenter(id);
        }

        /// <summary>
        /// Only GetInfoRqst and PerformActionRqst are inspected; anything unmatched goes to the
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
                if (infoId == "EthernetIpDiagnosticInfo")
                    returnRsp = new GetInfoRsp(panelId) { Value = GetEthernetIpInfo() };
                else
                    returnRsp = base.TreatCurrentRequest(request);
            }
            else if (((performAction = request as PerformActionRqst) != null) && ("ResetCounters").Equals(performAction.ActionId))
            {
            }
            else
                returnRsp = base.TreatCurrentRequest(request);
            return returnRsp;
        }
        #endregion

        /// <summary>
        /// Always returns a new empty list.
        /// </summary>
        private List<GetInfoRsp> GetEthernetIpInfo()
        {
            return new List<GetInfoRsp>();
        }
    }
}
