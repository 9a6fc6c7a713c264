/*
 * Sends synchronous requests for the parameter selection modify panel, with the same request and
 * reply handling as the plain selection presenter. A request carries the panel id plus an info id,
 * or an action id and its arguments, and is sent through SendRequestsSync. Only the first reply is
 * examined. Its Value or Result is returned when that reply has the expected type. Otherwise the
 * method returns null.
 */
using KernelInterfaces.Techno;
using GUILibraryInterfaces.BaseClassContainer;
using UIMessagesLibrary.UISpecificMessages;
using GUILibraryInterfaces.UIPresenter;
using CommonFmkHmiLib.Dialogs.ParameterSelection;

namespace CommonFmkHmiLib.Dialogs.ParameterSelection
{
    public class ParamSelectionModifyHmiPresenter : HMIPresenter
    {
        private ParameterSelectionModifyDialog selectionDialog;

        public ParamSelectionModifyHmiPresenter(string panelId, PanelContainer panel)
            : base(panelId, panel)
        {
            // The field stays null when the panel passed to the base constructor is some other
            // PanelContainer.
            selectionDialog = panel as ParameterSelectionModifyDialog;
        }

        /// <summary>
        /// This override is empty, so any asynchronous replies for this panel are discarded.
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

                // A reply whose Value is null returns null, just like a missing or mistyped reply.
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

                if ((lResponse = lResponses[0] as PerformActionRspExt) != null)
                {
                    // The arguments object is passed through uncopied and unchecked; the returned
                    // Result is left for the caller to cast.
                    return lResponse.Result;
                }
            }

            return null;
        }
    }
}
