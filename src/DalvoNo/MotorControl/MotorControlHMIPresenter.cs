/*
 * Turns a motor control panel's information and action requests into single synchronous UI request
 * messages tagged with the panel's id, and returns the value or result carried by the first reply.
 * Requests with a null or empty id are not sent and yield null. Null is also returned for an empty
 * reply or a first reply of another type.
 */
using HMIDeviceLibrary.SketchView;
using UIMessagesLibrary;
using KernelInterfaces.Techno;
using GUILibraryInterfaces.UIPresenter;
using KernelInterfaces;
using UIMessagesLibrary.UISpecificMessages;

namespace DalvoNo.MotorControl
{
    public class MotorControlHMIPresenter : SketchViewBasePresenter
    {
        MotorControlPanel _motorControlPanel;
        public MotorControlHMIPresenter(string panelID, MotorControlPanel panel)
            : base(panelID, panel)
        {
            _motorControlPanel = panel;
        }
        /// <summary>
        /// Left empty, so completions of asynchronous requests are ignored; both methods below use
        /// the synchronous path instead.
        /// </summary>
        protected override void NotifyAsyncRequestFinish(UiResponseMessage[] responseMessages)
        {
        }

        public virtual object SendGetInfoRequest(string infoId)
        {
            if (string.IsNullOrEmpty(infoId) == false)
            {
                GetInfoRqst rqst = new GetInfoRqst(this.panelId);
                rqst.InfoId = infoId;
                UiResponseMessage[] reply = SendRequestsSync(new UiRequestMessage[] { rqst });
                GetInfoRsp rspExt;
                // Only the first reply is read, and the cast inside the condition runs only after
                // the null and length checks pass.
                if (reply != null
                    && reply.Length > 0
                    && (rspExt = reply[0] as GetInfoRsp) != null)
                {
                    return rspExt.Value;
                }
            }

            return null;
        }


        public virtual object SendPerformActionRequest(string actionId, object arguments)
        {
            if (string.IsNullOrEmpty(actionId) == false)
            {
                PerformActionRqst rqst = new PerformActionRqst(this.panelId);
                rqst.ActionId = actionId;
                rqst.Arguments = arguments;
                UiResponseMessage[] reply = SendRequestsSync(new UiRequestMessage[] { rqst });
                PerformActionRspExt rspExt;
                if (reply != null
                    && reply.Length > 0
                    && (rspExt = reply[0] as PerformActionRspExt) != null)
                {
                    return rspExt.Result;
                }
            }

            return null;
        }
    }
}
