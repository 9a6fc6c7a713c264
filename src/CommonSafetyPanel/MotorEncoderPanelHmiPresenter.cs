/*
 * Links a motor encoder panel to the HMI. It fetches info values through synchronous requests and
 * passes the encoder-list event to the panel, leaving other incoming events to the common
 * presenter. The panel reference is kept so events can reach SetEncoderParameter directly.
 */
using CommonSafetyPanel.Settings;
using CommonDtmPanels.Common;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;

namespace CommonSafetyPanel
{
    public class MotorEncoderPanelHmiPresenter : SketchViewCommonHMIPresenter
    {


        #region Public Methods

        public MotorEncoderPanelHmiPresenter(string panelId, Motor_EncoderPanel panelContainer) :
            base(panelId, panelContainer)
        {
            motorEncoderPanel = panelContainer as Motor_EncoderPanel;
        }

        #endregion

        #region Private variables

        Motor_EncoderPanel motorEncoderPanel;

        #endregion

        /// <summary>
        /// Only the first response is read, and its value is returned only if it is a GetInfoRsp;
        /// otherwise the result is null.
        /// </summary>
        public object SendGetInfoRequest(string infoId)
        {
            GetInfoRqst getInfoRqst = new GetInfoRqst(panelId) { InfoId = infoId };
            if (SendRequestsSync(getInfoRqst) is UiResponseMessage[] getInfoRsps && getInfoRsps.Length > 0 &&
                getInfoRsps[0] is GetInfoRsp getInfoRsp)
            {
                return getInfoRsp.Value;
            }

            return null;
        }

        public override void SetMessagesFromExternal(UiEventMessage[] eventMessages)
        {
            for (var i = 0; i < eventMessages.Length; i++)
            {
                // Non-EventInfo messages are skipped by this loop.
                if (eventMessages[i] is EventInfo eventInfo)
                {
                    var eventInfoId = eventInfo.InfoId;
                    var value = eventInfo.Value;

                    switch (eventInfoId)
                    {
                        case "GetSelectedEncoderList":
                            // The event value is handed to the panel as it comes, with no type
                            // check.
                            motorEncoderPanel?.SetEncoderParameter(value);
                            break;
                        default:
                            base.SetMessagesFromExternal(eventMessages);
                            break;
                    }
                }
            }
        }
    }
}
