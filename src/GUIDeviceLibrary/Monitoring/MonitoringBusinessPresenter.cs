using CommonFmkBusinessLib.TreeViewScreen;

namespace GUIDeviceLibrary.Monitoring
{
    /// <summary>
    /// Business side of the device view's Monitoring tab (DeviceView.TabsPanel.MonitoringPanel.MonitoringPanel): the tree screen of
    /// the "Monitoring." sections of its panel configuration.
    /// </summary>
    public class MonitoringBusinessPresenter : TreeViewScreenBusinessPresenter
    {
        public MonitoringBusinessPresenter()
        {
            RootConfigName = "Monitoring.";
        }
    }
}
