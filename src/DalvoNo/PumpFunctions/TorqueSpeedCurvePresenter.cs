/*
 * Connects the TorqueSpeedCurve panel to the request and response messaging of its base class.
 * Synchronous requests block and return the first response's result or value; asynchronous
 * requests return later through NotifyAsyncRequestFinish, which routes by action id to the panel's
 * display methods. External event messages are routed by info id to the panel's online, visibility
 * and apply state setters.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using GUILibraryInterfaces.BaseClassContainer;
using GUILibraryInterfaces.UIPresenter;
using KernelInterfaces.Techno;
using CalveRen.Json;
using UIMessagesLibrary.UISpecificMessages;
using HMIDeviceLibrary.SketchView;

namespace DalvoNo.PumpFunctions
{
    internal class TorqueSpeedCurvePresenter : SketchViewBasePresenter
    {
        /// <summary>
        /// Null when the container is not a TorqueSpeedCurve; every routing method below would then
        /// throw NullReferenceException.
        /// </summary>
        private readonly TorqueSpeedCurve panelControl;

        public TorqueSpeedCurvePresenter(string panelId, PanelContainer panelContainer)
            : base(panelId, panelContainer)
        {
            panelControl = panelContainer as TorqueSpeedCurve;
        }

        /// <summary>
        /// The base class handles the messages first. Messages that are not EventInfo, and unknown
        /// info ids, are ignored; each handled Value must be a boxed bool or the cast throws.
        /// </summary>
        public override void SetMessagesFromExternal(UiEventMessage[] eventMessages)
        {
            if (eventMessages == null || eventMessages.Length == 0)
                return;

            base.SetMessagesFromExternal(eventMessages);

            for (int i = 0; i < eventMessages.Length; i++)
            {
                EventInfo eInfo = eventMessages[i] as EventInfo;
                if (eInfo != null)
                {
                    string infoId = eInfo.InfoId;
                    switch (infoId)
                    {
                        case "IsOnline":
                            {
                                panelControl.SetOnlineState((bool)eInfo.Value);
                            }
                            break;
                        case "SetActionButtonsVisibility":
                            {
                                var isVisible = (bool)eInfo.Value;
                                panelControl.SetActionButtonsVisiblity(isVisible);
                            }
                            break;
                        case "SetApplyActionState":
                            {
                                var newValue = (bool)eInfo.Value;
                                panelControl.SetActionState(newValue);
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Sends a single request and blocks; returns the Result of the first response only when it
        /// is a PerformActionRspExt, otherwise null.
        /// </summary>
        internal object SendPerformActionRequest(string actionId, object arguments)
        {
            PerformActionRqst rqst = new PerformActionRqst(panelId)
                                         {
                                             ActionId = actionId,
                                             Arguments = arguments
                                         };
            var responses = SendRequestsSync(new UiRequestMessage[] { rqst });
            if (responses != null && responses.Length > 0)
            {
                PerformActionRspExt response = responses[0] as PerformActionRspExt;
                if (response != null)
                    return response.Result;
            }
            return null;
        }

        /// <summary>
        /// Blocking request for an info value; returns the first response's Value, or null if there
        /// is no response or it is not a GetInfoRsp.
        /// </summary>
        public object SendGetInfoRequest(string infoId)
        {
            GetInfoRqst rqst = new GetInfoRqst(panelId)
                                   {
                                       InfoId = infoId
                                   };
            var responses = SendRequestsSync(new UiRequestMessage[] { rqst });
            if (responses != null && responses.Length > 0)
            {
                GetInfoRsp response = responses[0] as GetInfoRsp;
                if (response != null)
                    return response.Value;
            }
            return null;
        }

        /// <summary>
        /// Returns without waiting; the reply is handled by NotifyAsyncRequestFinish.
        /// </summary>
        internal void SendPerformActionRequestAsync(string actionId, object arguments)
        {
            PerformActionRqst rqst = new PerformActionRqst(panelId)
            {
                ActionId = actionId,
                Arguments = arguments
            };
            SendRequestAsync(new UiRequestMessage[] { rqst });
        }

        /// <summary>
        /// Only the first response is read. Results are cast with as, so a result of another type
        /// reaches the panel as null: no static curves are drawn but polling is still enabled, and
        /// dynamic data is skipped.
        /// </summary>
        protected override void NotifyAsyncRequestFinish(UiResponseMessage[] responseMessages)
        {
            if (responseMessages == null || responseMessages.Length == 0)
                return;

            PerformActionRspExt response = responseMessages[0] as PerformActionRspExt;
            if (response != null)
            {
                string actionId = ((PerformActionRsp)response).ActionId;
                switch (actionId)
                {
                    case "UploadStaticCurveFile":
                        panelControl.DisplayStaticCurve(response.Result as List<StaticCurves>);
                        break;
                    case "UploadDynamicCurveFile":
                        panelControl.DisplayDynamicCurve(response.Result as List<DynamicCurve>);
                        break;
                }
            }
        }
    }
}
