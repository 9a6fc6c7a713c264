/*
 * Connects an operate panel to the business layer in both directions. Outgoing calls build a
 * request tagged with the panel id, send it synchronously and unwrap the payload from the first
 * response, returning null when there is none. Incoming event messages are filtered down to
 * EventInfo items and routed by their string id to the matching panel method. The async send
 * shares the same request building, but its completion is delivered to an override that does
 * nothing.
 */
using System;
using GUILibraryInterfaces.UIPresenter;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;

namespace Operate.HMI
{
    /// <summary>
    /// Presenter class
    /// </summary>
    class OperateHMIPresenter : HMIPresenter
    {
        /// <summary>
        /// Holds the same object passed to the base, typed as OperatePanel so that event dispatch
        /// can reach its specific update methods.
        /// </summary>
        private readonly OperatePanel operatePanel;
        
        public OperateHMIPresenter(string panelId, OperatePanel operatePanel)
            : base(panelId, operatePanel)
        {
            this.operatePanel = operatePanel;
        }
        
        #region Overriden Methods From UIPresenterBase
        /// <summary>
        /// Notify the async request completion to the corresponding panel.
        /// </summary>
        /// <param name="responseMessages"></param>
        protected override void NotifyAsyncRequestFinish(UiResponseMessage[] responseMessages)
        {
        }

        /// <summary>
        /// Sets the event info value to corresponding member based on the event info id.
        /// </summary>
        /// <param name="eventMessages"></param>
        public override void SetMessagesFromExternal(UiEventMessage[] eventMessages)
        {
            // Messages are handled in array order, so if two events carry the same id, the later
            // value is applied last. Messages of any other type are skipped.
            for (int index = 0; index < eventMessages.Length; index++)
            {
                UiEventMessage uiEvent = eventMessages[index];
                if (uiEvent is EventInfo)
                {
                    var evtInfo = uiEvent as EventInfo;
                    SetEventInfoIdValue(evtInfo.InfoId, evtInfo.Value);
                }
            }
        }
        #endregion

        #region Presenter API Methods, wrapping communication with business layer.

        /// <summary>
        /// Performs an action.
        /// </summary>
        /// <param name="actionId"></param>
        /// <param name="arguments"></param>
        /// <returns></returns>
        public object SendPerformActionRequest(string actionId, object arguments)
        {
            // Every request is stamped with panelId so that the business layer can route the
            // response back to this presenter's panel.
            PerformActionRqst performRqst = new PerformActionRqst(panelId);
            performRqst.ActionId = actionId;
            performRqst.Arguments = arguments;

            // Only the first response is examined. A null or empty array, or a first response of
            // another type, all yield null, so a caller cannot tell a null Result from a missing
            // reply.
            UiResponseMessage[] responses = SendRequestsSync(performRqst);

            if (responses != null && responses.Length > 0)
            {
                PerformActionRspExt performResponse = responses[0] as PerformActionRspExt;
                if (performResponse != null)
                {
                    return performResponse.Result;
                }
            }

            return null;
        }

        /// <summary>
        /// Requests information.
        /// </summary>
        /// <param name="infoId"></param>
        /// <returns></returns>
        public object SendGetInfoRequest(string infoId)
        {
            GetInfoRqst getInfoRqst = new GetInfoRqst(panelId);
            getInfoRqst.InfoId = infoId;            

            UiResponseMessage[] responses = SendRequestsSync(getInfoRqst);
            if (responses != null && responses.Length > 0)
            {
                // The same first-response rule applies here. A GetInfoRsp whose Value is null also
                // returns null.
                GetInfoRsp getInfoResponse = responses[0] as GetInfoRsp;
                if (getInfoResponse != null)
                {

                    return getInfoResponse.Value;
                }
            }

            return null;
        }
        /// <summary>
        /// Sends a request to the Architecture for setting information
        /// </summary>
        /// <param name="infoId"></param>
        /// <param name="arguments"></param>
        /// <returns></returns>
        public object SendSetInfoRequest(string infoId, object arguments)
        {
            SetInfoRqst setInfoRqst = new SetInfoRqst(panelId);
            setInfoRqst.InfoId = infoId;
            setInfoRqst.Value = arguments;

            UiResponseMessage[] responses = SendRequestsSync(setInfoRqst);

            if (responses != null && responses.Length > 0)
            {
                var setInforesponse = responses[0] as SetInfoRsp;

                if (setInforesponse != null)
                {
                    // Success is returned as an object. Null means no SetInfoRsp was received,
                    // which is distinct from a false Success.
                    return setInforesponse.Success;
                }
            }
            return null;
        }

        public void SendPerformActionRequestAsync(string actionId, object arguments)
        {
            PerformActionRqst performRqst = new PerformActionRqst(panelId);
            performRqst.ActionId = actionId;
            performRqst.Arguments = arguments;
            // Returns immediately without a result, because any response is passed to
            // NotifyAsyncRequestFinish, which ignores it.
            SendRequestAsync(performRqst);
        }
        #endregion
        /// <summary>
        /// Sets the event info value to corresponding member based on the event info id.
        /// </summary>
        /// <param name="infoId"></param>
        /// <param name="newValue"></param>
        private void SetEventInfoIdValue(string infoId, object newValue)
        {
            // Uses ordinal, case-sensitive matching, so "setcontrolvalue" matches nothing. Ids
            // with no branch are dropped without error.
            if (string.Equals(infoId, "SetControlValue"))
            {
                operatePanel.SetControlValue(newValue);
            }
            else if (string.Equals(infoId, "SetGroupModifiedState"))
            {
                operatePanel.SetGroupModifiedState(newValue);
            }
            else if (string.Equals(infoId, "UpdateIOControl"))
            {
                operatePanel.UpdateIOControl(newValue);
            }
        }
    }
}
