/*
 * Links a maintenance report page to the UI message layer. Incoming EventInfo messages with the id
 * SetControlValue are passed to the page's SetControlValue. Three helpers each send one
 * synchronous request for this panel (perform action, set info, get info) and unwrap the reply. A
 * null return means either no usable reply or a reply whose own value was null.
 */
using CalveRen;
using HMIDeviceLibrary.SketchView;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;

namespace DalvoNo.Services.DriveReportsControls
{
    public class MntReportBaseHmiPresenter : SketchViewBasePresenter
    {
        /// <summary>
        /// Kept with its concrete type so SetControlValue can be called on it; the base class
        /// receives the same panel.
        /// </summary>
        private MntReportBasePage mntReportBasePagePanel;

        public MntReportBaseHmiPresenter(string panelId, MntReportBasePage SketchViewPanel)
            : base(panelId, SketchViewPanel)
        {
            mntReportBasePagePanel = SketchViewPanel;
        }

        public override void SetMessagesFromExternal(UiEventMessage[] eventMessages)
        {
            // Messages that are not EventInfo are skipped, and an empty array does nothing.
            for (int index = 0; index < eventMessages.Length; index++)
            {          
                if (eventMessages[index] is EventInfo)
                {
                    EventInfo eventInfoProcessing = eventMessages[index] as EventInfo;
                    string infoId = eventInfoProcessing.InfoId;
                    object value = eventInfoProcessing.Value;

                    SetEventInfoIdValue(infoId, value);
                }
            }
        }

        private void SetEventInfoIdValue(string infoId, object newValue)
        {
            // Only this id has an effect. A value that is not a MntReportControlInfo is dropped
            // without any error.
            if (infoId == ("SetControlValue"))
            {
                var info = newValue as MntReportControlInfo;
                if (info != null)
                {
                    mntReportBasePagePanel.SetControlValue(info);
                }

            }
        }


        public object SendPerformActionRequest(string actionId, object arguments)
        {
            var rqst = new PerformActionRqst(panelId) { ActionId = actionId, Arguments = arguments };

            var response = base.SendRequestsSync(new UiRequestMessage[] { rqst });
            // Exactly one response is required here. The set and get helpers accept any non-empty
            // reply and read only the first element.
            if ((response != null) && (response.Length == 1))
            {
                // A reply of another type gives null, the same as no reply.
                var resp = (response[0] as PerformActionRspExt);
                if (resp != null)
                    return resp.Result;
            }

            return null;
        }

        public object SendSetInfoRequest(string infoId, object arguments)
        {
            var rqst = new SetInfoRqst(panelId) { InfoId = infoId, Value = arguments };

            var response = base.SendRequestsSync(new UiRequestMessage[] { rqst });
            if ((response != null) && (response.Length > 0))
            {
                var resp = (response[0] as SetInfoRsp);
                // Success is returned boxed, so callers must cast it back to its type.
                if (resp != null)
                    return resp.Success;
            }
            return null;
        }

        public object SendGetInfoRequest(string infoId)
        {
            var rqst = new GetInfoRqst(panelId) { InfoId = infoId };

            var response = base.SendRequestsSync(new UiRequestMessage[] { rqst });
            if ((response != null) && (response.Length > 0))
            {
                var resp = (response[0] as GetInfoRsp);
                // A null Value from the reply cannot be told apart from a failed request.
                if (resp != null)
                    return resp.Value;
            }

            return null;
        }
    }

}
