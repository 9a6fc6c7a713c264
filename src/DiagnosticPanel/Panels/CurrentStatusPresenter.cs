/*
 * Gets one named info value for a panel through the base presenter's synchronous request channel.
 */
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;

namespace DiagnosticPanel.Panels
{
    public class CurrentStatusPresenter : HMIDeviceLibrary.SketchView.SketchViewBasePresenter
    {
        public CurrentStatusPresenter(string panelId, GUILibraryInterfaces.BaseClassContainer.PanelContainer panelContainer)
            : base(panelId, panelContainer)
        {
        }

        /// <summary>
        /// Sends one GetInfoRqst tagged with panelId and returns Value from the first reply if that
        /// reply is a GetInfoRsp. Null comes back for no reply, an empty reply or another reply
        /// type, so a caller cannot tell these apart from a stored null.
        /// </summary>
        public object SendGetInfoRequest(string infoId)
        {
            GetInfoRqst request = new GetInfoRqst(panelId);
            request.InfoId = infoId;
      
            UiResponseMessage[] response = SendRequestsSync(new UiRequestMessage[] { request });
            if (response != null && response.Length > 0)
            {
                GetInfoRsp gMGetInfoRsp = response[0] as GetInfoRsp;
                if (gMGetInfoRsp != null)
                    return gMGetInfoRsp.Value;
            }
            return null;
        }
    }
}
