/*
 * Bridges the IGBT-without-motor test control to the back end through synchronous request messages
 * tagged with the panel id. Info lookups and the test launch each send one request and read only
 * the first reply. Incoming events first go to the base presenter, then "SetTestStatus" events are
 * pushed to the control's test button.
 */
using System;
using CalveRen;
using GUILibraryInterfaces.BaseClassContainer;
using HMIDeviceLibrary.SketchView;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;

namespace DalvoNo.Services.AutotestControls
{
    public class IgbtWoMotorUCPresenter : SketchViewBasePresenter
    {
        private readonly IGBTWithoutMotorUC _igbtWoMotorTestControl;
           
        public IgbtWoMotorUCPresenter(string panelId, IGBTWithoutMotorUC panelContainer) : base(panelId, panelContainer)
        {
            _igbtWoMotorTestControl = panelContainer;
        }

        /// <summary>
        /// Returns the Value of the first reply when it is a GetInfoRsp. It returns null for a null
        /// or empty id, for no replies, or for a reply of another type.
        /// </summary>
        public virtual object SendGetInfoRequest(string infoId)
        {
            if (!String.IsNullOrEmpty(infoId))
            {
                var getInfoRqst = new GetInfoRqst(panelId) { InfoId = infoId };
                UiResponseMessage[] answers = SendRequestsSync(getInfoRqst);
                if (answers != null && answers.Length > 0)
                {
                    var answer = answers[0] as GetInfoRsp;
                    if (answer != null)
                    {
                        return answer.Value;
                    }
                }
            }
            return null;
        }

        public override void SetMessagesFromExternal(UiEventMessage[] eventMessages)
        {
            if (eventMessages != null && eventMessages.Length > 0)
            {
                // The base class sees the whole batch before local handling. Null or empty batches
                // skip both.
                base.SetMessagesFromExternal(eventMessages);
                for (int i = 0; i < eventMessages.Length; i++)
                {
                    var notify = eventMessages[i] as EventInfo;
                    if (notify != null)
                    {
                        var infoId = notify.InfoId;
                        // Only "SetTestStatus" events reach the control, which receives both the
                        // id and the raw value.
                        if (infoId == "SetTestStatus" && _igbtWoMotorTestControl != null)
                            _igbtWoMotorTestControl.SetTestButtonStatus(notify.InfoId, notify.Value);
                    }
                }
            }
        }

        public object[] ExecuteAction(IgbtWoMotorTestsInfo infos)
        {
            // Slot 0 holds the success flag and slot 1 the DiagnosticsInfo. Both stay null when
            // there is no reply or the first reply is not a PerformActionRspExt. Slot 1 is also
            // null when Result is not a DiagnosticsInfo.
            object[] result = new object[2];
            var actionRq = new PerformActionRqst(panelId) { ActionId = "LaunchTestAction", Arguments = infos };
            var messages = SendRequestsSync(actionRq);

            if (messages != null && messages.Length > 0)
            {
                var answer = messages[0] as PerformActionRspExt;
                if (answer != null)
                {
                    result[0] = answer.Success;
                    result[1] = answer.Result as DiagnosticsInfo;
                }
            }

            return result;
        }
    }
}
