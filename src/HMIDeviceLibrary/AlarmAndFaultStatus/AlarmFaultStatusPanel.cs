/*
 * Reads the presenter's "AlarmFaultInfo" and "SyncStatus" arrays once BuildLayout runs and passes
 * the values to Show under the ids that ShowInfo handles. ShowInfo maps each id onto a label's
 * text, a label's tool tip or both labels' colour, and ignores any other id.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace HMIDeviceLibrary.AlarmAndFaultStatus
{
    /// <summary>
    /// The device view's alarm and fault strip, screen side of GUIDeviceLibrary.AlarmAndFaultStatusPanel.AlarmFaultStatusBusinessPresenter:
    /// the last fault and alarm labels (with their tool tips) from "AlarmFaultInfo" and the
    /// FaultLabel/AlarmLabel/...Tooltip events; greyed while the device is not synchronized.
    /// </summary>
    public class AlarmFaultStatusPanel : StatusStripPanel
    {
        /// <summary>
        /// The fault label has a fixed width of 300 on the left, and the alarm label fills the
        /// rest.
        /// </summary>
        private readonly Label faultLabel = new Label { Name = "faultLabel", Dock = DockStyle.Left, Width = 300, TextAlign = ContentAlignment.MiddleLeft };
        private readonly Label alarmLabel = new Label { Name = "alarmLabel", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft };

        public AlarmFaultStatusPanel()
        {
            // The Fill label is added first, so docking lays it out last and it takes the space
            // left after the fault label.
            Controls.Add(alarmLabel);
            Controls.Add(faultLabel);
        }

        public override void BuildLayout(string context)
        {
            base.BuildLayout(context);
            object[] info = GetHMIPresenter(PanelId).GetInfo("AlarmFaultInfo") as object[];
            // Only an array of exactly six entries is used: entries 0 and 1 for the fault label
            // and tip, 3 and 4 for the alarm label and tip. Any other shape leaves the labels
            // unchanged.
            if (info != null && info.Length == 6)
            {
                Show("FaultLabel", info[0]);
                Show("FaultTooltip", info[1]);
                Show("AlarmLabel", info[3]);
                Show("AlarmTooltip", info[4]);
            }
            // Passes the first SyncStatus entry, or null when the array is missing or empty.
            Show("OnSynchronizationChanged", GetHMIPresenter(PanelId).GetInfo("SyncStatus") is object[] sync && sync.Length > 0 ? sync[0] : null);
        }

        protected override void ShowInfo(string infoId, object value)
        {
            // Convert.ToString turns null into an empty string, so a null value clears a label or
            // tip.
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
                    // Only the exact text "YES" restores normal colour. Null, "yes" or anything
                    // else greys both labels.
                    faultLabel.ForeColor = alarmLabel.ForeColor = text == "YES" ? SystemColors.ControlText : SystemColors.GrayText;
                    break;
            }
        }
    }
}
