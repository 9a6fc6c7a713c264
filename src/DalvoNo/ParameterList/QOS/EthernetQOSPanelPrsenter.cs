namespace DalvoNo.ParameterList.QOS
{
    using System.Collections.Generic;

    using CommonDtmShared.Ethernet;
    using HMIDeviceLibrary.SketchView;
    using KernelInterfaces.Techno;
    using UIMessagesLibrary.UISpecificMessages;

    /// <summary>
    /// HMI presenter of the Ethernet QoS panel. It reads the QoS options ("GetQOSInfo"), writes a
    /// changed control value to the model (SetInfoRqst with the control's info id) and passes the
    /// business side's events on: a parameter change (HMIEventMessage whose value maps info ids to
    /// values) updates the controls, "ModifiedFSValueChange" the modified pencils.
    /// </summary>
    public class EthernetQOSPanelPrsenter : SketchViewBasePresenter
    {
        private const string GetQosInfoId = "GetQOSInfo";
        private const string ModifiedFsValueChange = "ModifiedFSValueChange";

        private readonly EthernetQOSPanel _qosPanel;

        public EthernetQOSPanelPrsenter(string panelId, EthernetQOSPanel qosPanel)
            : base(panelId, qosPanel)
        {
            _qosPanel = qosPanel;
        }

        /// <summary>
        /// Asks the business side for the QoS options: a list of GetInfoRsp, one per control,
        /// or null when it does not answer.
        /// </summary>
        public object GetInfo()
        {
            return GetInfo(GetQosInfoId);
        }

        /// <summary>
        /// Writes a control's value to the model; true when the business side accepted it.
        /// </summary>
        public bool UpdateValueToModel(string infoId, string value)
        {
            if (string.IsNullOrEmpty(infoId))
            {
                return false;
            }
            SetInfoRqst request = new SetInfoRqst(panelId) { InfoId = infoId, Value = value };
            UiResponseMessage[] responses = SendRequestsSync(new UiRequestMessage[] { request });
            if (responses != null && responses.Length > 0)
            {
                SetInfoRsp response = responses[0] as SetInfoRsp;
                return response != null && response.Success;
            }
            return false;
        }

        public override void SetMessagesFromExternal(UiEventMessage[] eventMessages)
        {
            if (eventMessages == null || eventMessages.Length == 0)
            {
                return;
            }
            base.SetMessagesFromExternal(eventMessages);
            if (_qosPanel == null)
            {
                return;
            }
            foreach (UiEventMessage message in eventMessages)
            {
                HMIEventMessage hmiEvent = message as HMIEventMessage;
                if (hmiEvent == null || string.IsNullOrEmpty(hmiEvent.HmiEvent))
                {
                    continue;
                }
                if (hmiEvent.HmiEvent == ModifiedFsValueChange)
                {
                    ModifiedValueControlInfo modifiedInfo = hmiEvent.Value as ModifiedValueControlInfo;
                    if (modifiedInfo != null)
                    {
                        _qosPanel.UpdateModifiedValueForControl(modifiedInfo);
                    }
                    continue;
                }
                Dictionary<string, object> values = hmiEvent.Value as Dictionary<string, object>;
                if (values != null)
                {
                    foreach (KeyValuePair<string, object> entry in values)
                    {
                        if (entry.Value != null)
                        {
                            _qosPanel.UpdateControlValue(entry.Key, entry.Value);
                        }
                    }
                }
            }
        }

        protected override void NotifyAsyncRequestFinish(UiResponseMessage[] responseMessages)
        {
        }
    }
}
