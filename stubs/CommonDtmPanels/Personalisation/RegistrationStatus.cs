// Stand-in for the missing common panels library: RegistrationStatus, the panel that shows a device's registration status.
using System.Windows.Forms;
using CommonDtmShared.PanelBuilder;
using GUILibraryInterfaces.FunctionalPanel;

namespace CommonDtmPanels.Personalisation
{
    /// <summary>Shows the registration status given by InitializeProperty as a label.</summary>
    public class RegistrationStatus : FunctionalPanel
    {
        private readonly Label labelStatus = new Label { Name = "labelStatus", Dock = DockStyle.Fill, AutoSize = false };

        public RegistrationStatus()
        {
            Height = 24;
            Controls.Add(labelStatus);
        }

        public DeviceStatusDrive Status { get; private set; }

        public void InitializeProperty(DeviceStatusDrive status)
        {
            Status = status;
            labelStatus.Text = status.ToString();
        }
    }
}
