/*
 * Sends synchronous requests for the parameter selection panel and returns the payload of the
 * first reply. Each public method builds a request tagged with the panel id and waits on
 * SendRequestsSync. It then unwraps element 0 if it has the expected response type. Null is
 * returned when there is no reply array, the array is empty, or the first reply is of another
 * type.
 */
using KernelInterfaces.Techno;
using GUILibraryInterfaces.BaseClassContainer;
using UIMessagesLibrary.UISpecificMessages;
using GUILibraryInterfaces.UIPresenter;
using CommonFmkHmiLib.Dialogs.ParameterSelection;

namespace CommonFmkHmiLib.Dialogs.ParameterSelection
{
    public class ParamSelectionHmiPresenter : HMIPresenter
    {
        private ParameterSelectionDialog selectionDialog;

        public ParamSelectionHmiPresenter(string panelId, PanelContainer panel)
            : base(panelId, panel)
        {
            // The `as` cast leaves the field null when the panel is not a
            // ParameterSelectionDialog.
            selectionDialog = panel as ParameterSelectionDialog;

        }

        /// <summary>
        /// Replies to asynchronous requests are dropped here; both senders below wait for their
        /// replies synchronously instead.
        /// </summary>
        protected override void NotifyAsyncRequestFinish(UiResponseMessage[] responseMessages)
        {

        }

        public object SendGetInfoRequest(string infoId)
        {
            GetInfoRqst lRequest = new GetInfoRqst(panelId)
                                   {
                                       InfoId = infoId
                                   };

            UiResponseMessage[] lResponses = SendRequestsSync(lRequest);

            if (lResponses != null && lResponses.Length > 0)
            {
                GetInfoRsp lResponse;

                // Only the first reply is read; any later replies in the array are ignored.
                if ((lResponse = lResponses[0] as GetInfoRsp) != null)
                {
                    return lResponse.Value;
                }
            }

            return null;
        }

        public object SendPerformActionRequest(string actionId, object arguments)
        {
            PerformActionRqst lRequest = new PerformActionRqst(panelId)
                                         {
                                             ActionId = actionId,
                                             Arguments = arguments,
                                         };

            UiResponseMessage[] lResponses = SendRequestsSync(lRequest);

            if (lResponses != null && lResponses.Length > 0)
            {
                PerformActionRspExt lResponse;

                // A reply that is not a PerformActionRspExt gives the same null as no reply, so
                // callers cannot tell the two cases apart.
                if ((lResponse = lResponses[0] as PerformActionRspExt) != null)
                {
                    return lResponse.Result;
                }
            }

            return null;
        }
    }
}
