using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using GUILibraryInterfaces.FunctionalPanel;
using GUILibraryInterfaces.UIPresenter;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;

namespace HMIDeviceLibrary.SynchronizationStatus
{
    /// <summary>
    /// The device view's synchronization strip, screen side of 084 SynchronizationStatusBusinessPresenter:
    /// the label and tool tip of the synchronization state ("OnSynchronizationChanged" {state, label,
    /// tool tip}) and the right-area icon ("OnRightAreaBitmapPathChanged").
    /// </summary>
    public class SynchronizationStatusPanel : FunctionalPanel
    {
        private readonly Label stateLabel = new Label { Name = "synchronizationLabel", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleRight };
        private readonly PictureBox icon = new PictureBox { Dock = DockStyle.Right, Width = 24, SizeMode = PictureBoxSizeMode.Zoom };
        private readonly ToolTip toolTip = new ToolTip();

        public SynchronizationStatusPanel()
        {
            Height = 24;
            Controls.Add(stateLabel);
            Controls.Add(icon);
        }

        public override HMIPresenter CreateHMIPresenter(string id)
        {
            return new SynchronizationStatusPresenter(id, this);
        }

        private void Show(string infoId, object value)
        {
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)(() => Show(infoId, value)));
                return;
            }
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

        private class SynchronizationStatusPresenter : HMIPresenterGeneric
        {
            private readonly SynchronizationStatusPanel panel;

            public SynchronizationStatusPresenter(string id, SynchronizationStatusPanel panel)
                : base(id, panel)
            {
                this.panel = panel;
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
