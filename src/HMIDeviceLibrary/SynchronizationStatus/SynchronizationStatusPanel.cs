using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;

namespace HMIDeviceLibrary.SynchronizationStatus
{
    /// <summary>
    /// The device view's synchronization strip, screen side of GUIDeviceLibrary.SynchronizationStatus.SynchronizationStatusBusinessPresenter:
    /// the label and tool tip of the synchronization state ("OnSynchronizationChanged" {state, label,
    /// tool tip}) and the right-area icon ("OnRightAreaBitmapPathChanged").
    /// </summary>
    public class SynchronizationStatusPanel : StatusStripPanel
    {
        private readonly Label stateLabel = new Label { Name = "synchronizationLabel", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleRight };
        private readonly PictureBox icon = new PictureBox { Dock = DockStyle.Right, Width = 24, SizeMode = PictureBoxSizeMode.Zoom };

        public SynchronizationStatusPanel()
        {
            Controls.Add(stateLabel);
            Controls.Add(icon);
        }

        protected override void ShowInfo(string infoId, object value)
        {
            object[] state = value as object[];
            if (infoId == "OnSynchronizationChanged" && state != null && state.Length == 3)
            {
                stateLabel.Text = Convert.ToString(state[1]);
                toolTip.SetToolTip(stateLabel, Convert.ToString(state[2]));
            }
            else if (infoId == "OnRightAreaBitmapPathChanged")
            {
                icon.Image = File.Exists(Convert.ToString(value)) ? Image.FromFile(Convert.ToString(value)) : null;
            }
        }
    }
}
