using CommonFmkBusinessLib.TreeViewScreen;

namespace GUIDeviceLibrary.Monitoring
{
    /// <summary>
    /// Business side of the device view's Monitoring tab (081 MonitoringPanel): the tree screen of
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
