/*
 * Relays event messages to a FortisInformationTopologyPanel2 and sends action requests on its
 * behalf. SetMessagesFromExternal unpacks each EventInfo and dispatches it by id to the panel's
 * list properties, ChangeLabelValue or UpdateGridData, then hands all messages to the base.
 * PerformAction sends one synchronous request and returns the result carried by the first
 * response.
 */
using System.Collections;
using System.Collections.Generic;

using GUILibraryInterfaces.BaseClassContainer;
using GUILibraryInterfaces.FunctionalPanel;
using GUILibraryInterfaces.UIPresenter;

using CommonDtmShared.PanelBuilder;

using UIMessagesLibrary;
using UIMessagesLibrary.UISpecificMessages;

using KernelInterfaces.Techno;


namespace MiviRia.InformationTopologyPanel
{
    #region HMI_PRESENTER

    public class FortisTopologyInformationHMIPresenter2 : HMIPresenter
    {
        /// <summary>
        /// Null when the container is not a FortisInformationTopologyPanel2, in which case events
        /// are not dispatched to any panel.
        /// </summary>
        private readonly FortisInformationTopologyPanel2 topologyInformationPanel;

        public FortisTopologyInformationHMIPresenter2(string id, PanelContainer panelContainer) : base(id, panelContainer)
        {
            topologyInformationPanel = panelContainer as FortisInformationTopologyPanel2;
        }

        #region Section - Communication re-routing

        /// <summary>
        /// Asynchronous responses are not used; the only request sent here, in PerformAction, is
        /// synchronous.
        /// </summary>
        protected override void NotifyAsyncRequestFinish(UiResponseMessage[] responseMessages)
        {
        }

        /// <summary>
        /// Called by external user (Header panel, Layout builder, etc) to
        /// notify this HMI Presenter that data were modified.
        /// The base is called afterwards to set cached data.
        /// </summary>
        /// <param name="eventMessages"></param>
        public override void SetMessagesFromExternal(UiEventMessage[] eventMessages)
        {
            // Only EventInfo messages are dispatched; other message types reach only the base
            // call.
            for (ushort i = 0; i < eventMessages.Length; i++)
            {
                EventInfo eventInfo = eventMessages[i] as EventInfo;
                if (eventInfo != null)
                {
                    string eventInfoId = eventInfo.InfoId;
                    object eventInfoValue = eventInfo.Value;
                    SetEventInfoIdValue(eventInfoId, eventInfoValue);
                }
            }

            base.SetMessagesFromExternal(eventMessages);
        }

        private void SetEventInfoIdValue(string infoId, object newValue)
        {
            if (topologyInformationPanel == null)
                return;

            switch (infoId)
            {
                case "REFERENCES_LIST":
                    topologyInformationPanel.ReferenceList = (System.Collections.IList)newValue;
                    break;

                case "FIRMWARE_VERSION_LIST":
                    topologyInformationPanel.FirmwareList = (System.Collections.IList)newValue;
                    break;

                case "REFERENCE_PATH":
                case "SUPPLY_VOLTAGE_PATH":
                case "NOMINAL_POWER_PATH":
                case "HWTYPE_PATH":
                case "SoftwareRelease":
                case "NOMINAL_CURRENT_PATH":
                case "DEVICE_TAG_PATH":
                case "DEVICE_NAME_PATH":
                    topologyInformationPanel.ChangeLabelValue(infoId, (string)newValue);
                    break;

                // Registration status is accepted and dropped here. Without this case it would
                // reach the default branch, whose string cast throws for a RegistrationStatusInfo.
                case "SET_REGISTRATION_STATUS":
                    break;

                // Unlisted ids go to the panel's grid update, so their values must be strings or
                // null.
                default:
                    topologyInformationPanel.UpdateGridData(infoId, (string)newValue);
                    break;
            }
        }



        #endregion

        /// <summary>
        /// Returns null without sending anything when actionId is null or empty. Otherwise it sends
        /// one PerformActionRqst for this panel and waits for the reply. Only the first response
        /// message is read: its Result is returned if it is a PerformActionRspExt, and null
        /// otherwise.
        /// </summary>
        public object PerformAction(string actionId, object arguments)
        {
            object result = null;
            if (!string.IsNullOrEmpty(actionId))
            {
                PerformActionRqst rqst = new PerformActionRqst(panelId);
                rqst.ActionId = actionId;
                rqst.Arguments = arguments;

                // A null or empty response array leaves the result null.
                UiResponseMessage[] rxMessages = this.SendRequestsSync(new UiRequestMessage[] { rqst });
                if (rxMessages != null && rxMessages.Length > 0)
                {
                    PerformActionRspExt response;
                    if ((response = (rxMessages[0] as PerformActionRspExt)) != null)
                    {
                        result = response.Result;
                    }
                }                
            }
            return result;
        }
    }
        #endregion HMI_PRESENTER
}
