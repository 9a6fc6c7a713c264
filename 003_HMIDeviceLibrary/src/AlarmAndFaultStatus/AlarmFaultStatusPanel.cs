using System;
using System.Drawing;
using System.Windows.Forms;
using GUILibraryInterfaces.FunctionalPanel;
using GUILibraryInterfaces.UIPresenter;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;

namespace HMIDeviceLibrary.AlarmAndFaultStatus
{
    /// <summary>
    /// The device view's alarm and fault strip, screen side of 084 AlarmFaultStatusBusinessPresenter:
    /// the last fault and alarm labels (with their tool tips) from "AlarmFaultInfo" and the
    /// FaultLabel/AlarmLabel/...Tooltip events; greyed while the device is not synchronized.
    /// </summary>
    public class AlarmFaultStatusPanel : FunctionalPanel
    {
        private readonly Label faultLabel = new Label { Name = "faultLabel", Dock = DockStyle.Left, Width = 300, TextAlign = ContentAlignment.MiddleLeft };
        private readonly Label alarmLabel = new Label { Name = "alarmLabel", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft };
        private readonly ToolTip toolTip = new ToolTip();

        public AlarmFaultStatusPanel()
        {
            Height = 24;
            Controls.Add(alarmLabel);
            Controls.Add(faultLabel);
        }

        public override HMIPresenter CreateHMIPresenter(string id)
        {
            return new AlarmFaultStatusPresenter(id, this);
        }

        public override void BuildLayout(string context)
        {
            base.BuildLayout(context);
            object[] info = ((AlarmFaultStatusPresenter)GetHMIPresenter(PanelId)).GetValue("AlarmFaultInfo") as object[];
            if (info != null && info.Length == 6)
            {
                Show("FaultLabel", info[0]);
                Show("FaultTooltip", info[1]);
                Show("AlarmLabel", info[3]);
                Show("AlarmTooltip", info[4]);
            }
            Show("OnSynchronizationChanged", ((AlarmFaultStatusPresenter)GetHMIPresenter(PanelId)).GetValue("SyncStatus") is object[] sync && sync.Length > 0 ? sync[0] : null);
        }

        private void Show(string infoId, object value)
        {
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)(() => Show(infoId, value)));
                return;
            }
            string text = Convert.ToString(value);
            switch (infoId)
            {
                case "FaultLabel":
                    faultLabel.Text = text;
                    break;
                case "AlarmLabel":
                    alarmLabel.Text = text;
                    break;
                case "FaultTooltip":
                    toolTip.SetToolTip(faultLabel, text);
                    break;
                case "AlarmTooltip":
                    toolTip.SetToolTip(alarmLabel, text);
                    break;
                case "OnSynchronizationChanged":
                    faultLabel.ForeColor = alarmLabel.ForeColor = text == "YES" ? SystemColors.ControlText : SystemColors.GrayText;
                    break;
            }
        }

        private class AlarmFaultStatusPresenter : HMIPresenterGeneric
        {
            private readonly AlarmFaultStatusPanel panel;

            public AlarmFaultStatusPresenter(string id, AlarmFaultStatusPanel panel)
                : base(id, panel)
            {
                this.panel = panel;
            }

            public object GetValue(string infoId)
            {
                UiResponseMessage[] responses = SendRequestsSync(new GetInfoRqst(panelId) { InfoId = infoId });
                GetInfoRsp response = responses != null && responses.Length > 0 ? responses[0] as GetInfoRsp : null;
                return response != null ? response.Value : null;
            }

            public override void SetMessagesFromExternal(UiEventMessage[] eventMessages)
            {
                foreach (UiEventMessage message in eventMessages)
                {
                    EventInfo info = message as EventInfo;
                    if (info != null)
                    {
                        panel.Show(info.InfoId, info.Value);
                    }
                }
                base.SetMessagesFromExternal(eventMessages);
            }
        }
    }
}
