/*
 * Monitoring screen presenter built on the synchronous request base: SendSetInfoRequest pushes one
 * value to the business side and waits for the answer. SetMessagesFromExternal picks
 * "UpdateChildControl" payloads out of incoming events and passes them to the panel on its UI
 * thread. It then hands every message, including those, to the base presenter.
 */
using GUILibraryInterfaces.UIPresenter;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;

namespace HMIDeviceLibrary.Monitoring
{
    /// <summary>
    /// Screen presenter of the monitoring dynamic panel. Actions sent (PerformActionRqst, result in
    /// PerformActionRspExt.Result): "FillAvailableWidgetsList", "SetupNextChildToDisplay" →
    /// object[] { parameter id, IList&lt;WidgetDescription&gt; } or null, "GetCaptionTitle"(id) →
    /// string, "RegisterLinker"(object[] { id, widgets }), "AddOrRemoveActiveMonitoringParameter"
    /// (object[] { "ADD"|"REMOVE", id }), "GetPMId"(id) → string; SetInfo "DATA_SOURCE_DATASET".
    /// Events received: HMIEventMessage or EventInfo "UpdateChildControl" with
    /// object[] { RegisterdMonitoringItem, value }.
    /// </summary>
    public class MonitoringDynamicPanelHMIPresenter : SyncRequestHMIPresenter
    {
        /// <summary>
        /// The same id is matched both as an HMIEventMessage's HmiEvent and as an EventInfo's
        /// InfoId.
        /// </summary>
        public const string UPDATE_CHILD_CONTROL = "UpdateChildControl";

        private readonly MonitoringDynamicPanel monitoringPanel;

        public MonitoringDynamicPanelHMIPresenter(string panelId, MonitoringDynamicPanel panel)
            : base(panelId, panel)
        {
            monitoringPanel = panel;
        }

        /// <summary>Sends one SetInfo synchronously; true when the business side accepted it.</summary>
        public bool SendSetInfoRequest(string infoId, object value)
        {
            SetInfoRqst request = new SetInfoRqst(panelId) { InfoId = infoId, Value = value };
            UiResponseMessage[] responses = SendRequestsSync(new UiRequestMessage[] { request });
            // Only the first response is read. No response, a response of another type, or Success
            // false all give false.
            if (responses != null && responses.Length > 0)
            {
                SetInfoRsp response = responses[0] as SetInfoRsp;
                return response != null && response.Success;
            }
            return false;
        }

        public override void SetMessagesFromExternal(UiEventMessage[] eventMessages)
        {
            if (eventMessages == null)
            {
                return;
            }
            foreach (UiEventMessage message in eventMessages)
            {
                // Reset for each message, so a message with neither id, or whose Value is not an
                // object[], never reaches the panel.
                object[] update = null;
                HMIEventMessage hmiEvent = message as HMIEventMessage;
                if (hmiEvent != null && hmiEvent.HmiEvent == UPDATE_CHILD_CONTROL)
                {
                    update = hmiEvent.Value as object[];
                }
                EventInfo info = message as EventInfo;
                if (info != null && info.InfoId == UPDATE_CHILD_CONTROL)
                {
                    update = info.Value as object[];
                }
                if (update != null && monitoringPanel != null)
                {
                    // The delegate below captures this array, so a queued call updates with this
                    // message's values.
                    object[] values = update;
                    // Events may arrive off the UI thread. BeginInvoke queues the update without
                    // waiting, so it can run after the base presenter has handled the messages.
                    if (monitoringPanel.InvokeRequired)
                    {
                        monitoringPanel.BeginInvoke((System.Windows.Forms.MethodInvoker)delegate { monitoringPanel.UpdateChildControl(values); });
                    }
                    else
                    {
                        monitoringPanel.UpdateChildControl(values);
                    }
                }
            }
            // Runs for all messages, including the UpdateChildControl ones already passed to the
            // panel.
            base.SetMessagesFromExternal(eventMessages);
        }
    }
}
