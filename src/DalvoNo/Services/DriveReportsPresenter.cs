/*
 * Serves the drive log files panel by sending synchronous info requests to the device and
 * returning their value, and by enabling or disabling the panel's buttons when an "IsOnline" info
 * event arrives. It also inspects the first response of finished asynchronous requests for an
 * action id. The panel is taken from the container passed to the constructor, so event handling
 * uses that same container.
 */
using GUILibraryInterfaces.BaseClassContainer;
using HMIDeviceLibrary.SketchView;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;
using DriveReports = DalvoNo.Services.DriveLogFiles;

namespace DalvoNo.Services
{
    public class DriveReportsPresenter : SketchViewBasePresenter
    {

        #region Members
        /// <summary>
        /// Stays null when the container is not a DriveLogFiles panel, because the constructor uses
        /// an "as" cast.
        /// </summary>
        DriveReports driveReportsPanel = null;
        #endregion

        #region Constructor
        public DriveReportsPresenter(string panelId, PanelContainer panelContainer)
        : base(panelId, panelContainer)
        {
            driveReportsPanel = panelContainer as DriveReports;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Method sned the request message to the Device
        /// </summary>
        /// <param name="infoId"></param>
        /// <returns></returns>
        public object SendGetInfoRequest(string infoId)
        {
            // A null or empty id sends nothing and returns null.
            if(!string.IsNullOrEmpty(infoId))
            {
                GetInfoRqst uiReq = new GetInfoRqst(panelId) {InfoId = infoId };
                // Sends a single request synchronously, so only the first response is read.
                var uiRsp = base.SendRequestsSync(new UiRequestMessage[] { uiReq });
                if ((uiRsp != null) && (uiRsp.Length > 0))
                {
                    if (uiRsp[0] is GetInfoRsp getInfoRsp)
                    {
                        // An empty response array or a first response of another type falls
                        // through to null.
                        return getInfoRsp.Value as object;
                    }
                }
            }
            return null;
        }
        #endregion

        public override void SetMessagesFromExternal(UiEventMessage[] eventMessages)
        {
            // The base presenter handles the messages first, then each EventInfo is matched by its
            // id.
            base.SetMessagesFromExternal(eventMessages);

            if (eventMessages != null && eventMessages.Length > 0)
            {
                for (int i = 0; i < eventMessages.Length; i++)
                {
                    if (eventMessages[i] is EventInfo eventInfo)
                    {
                        string eventId = eventInfo.InfoId;

                        switch (eventId)
                        {
                            case ("IsOnline"):
                                // The event value is unboxed as a bool: true enables the buttons
                                // and false disables them.
                                driveReportsPanel.EnableButtons((bool)eventInfo.Value);
                                break;
                            default:
                                break;
                        }
                    }
                }
            }

        }

        protected override void NotifyAsyncRequestFinish(UiResponseMessage[] responseMessages)
        {
            if (responseMessages != null && responseMessages.Length > 0)
            {
                // Only the first response is checked, and only when it carries an action id.
                if (responseMessages[0] is PerformActionRspExt actionRsp)
                {
                    string actionId = actionRsp.ActionId;

                    switch (actionId)
                    {
                        case "ExportServiceLogFile":
                            break;
                        case "ExportExtendedErrorHistory":
                            break;
                        default:
                            break;
                    }
                }
            }
        }
    }
}
