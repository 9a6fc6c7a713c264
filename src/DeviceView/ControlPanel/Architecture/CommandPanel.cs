using System.Collections.Generic;
using System.Windows.Forms;
using GUILibraryInterfaces.FunctionalPanel;
using GUILibraryInterfaces.UIPresenter;

namespace DeviceView.ControlPanel.Architecture
{
    /// <summary>
    /// The control panel (panel "DeviceView.ControlPanel", presenter ControlPanelBusinessPresenter.Architecture.CommandPanelBusinessPresenter; a frame panel of the
    /// device view): shows the panel of each zone its presenter names (panel id = zone id), then starts the
    /// monitoring that sends every zone its states.
    /// </summary>
    public class CommandPanel : FunctionalPanel
    {
        private readonly FlowLayoutPanel zones = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true };

        public CommandPanel()
        {
            Controls.Add(zones);
        }

        public override HMIPresenter CreateHMIPresenter(string id)
        {
            return new ControlPanelHMIPresenter(id, this);
        }

        public override void BuildLayout(string context)
        {
            base.BuildLayout(context);
            ControlPanelHMIPresenter presenter = CurrentHMIPresenter as ControlPanelHMIPresenter;
            if (zones.Controls.Count > 0 || presenter == null)
            {
                return;
            }
            foreach (string zoneId in presenter.GetInfo("InitCommandManager") as List<string> ?? new List<string>())
            {
                Control zone = GetPanel(zoneId) as Control;
                if (zone != null)
                {
                    zones.Controls.Add(zone);
                }
            }
            presenter.PerformAction("LaunchMonitoreService");
        }
    }
}
