namespace DeviceView.TabsPanel
{
    using ArchitectureLayer.Services;
    using RENLAVO.SysDev.Architecture;

    /// <summary>
    /// Base of the device view's tab services, reached by their global id
    /// (ExecuteInternalService("DeviceView.TabsPanel.EnableTab", deviceId, tabId, true)): the first two
    /// arguments name the device and the tab. Answers { true }, or { false } when they are missing.
    /// </summary>
    public abstract class TabsPanelService : SynchronousService
    {
        protected TabsPanelService(string serviceId, IDeviceBrick serviceOwner)
            : base(serviceId, serviceOwner)
        {
        }

        protected override object[] DoExecute(params object[] arguments)
        {
            if (arguments == null || arguments.Length < 2 || arguments[0] == null || arguments[1] == null)
            {
                return new object[] { false };
            }
            Apply(DeviceTabs.Of(kernel), arguments[0].ToString(), arguments[1].ToString(), arguments);
            return new object[] { true };
        }

        protected abstract void Apply(DeviceTabs tabs, string deviceId, string tabId, object[] arguments);

        /// <summary>The flag at the index (a bool or its text); true when absent.</summary>
        protected static bool Flag(object[] arguments, int index)
        {
            if (arguments.Length <= index || arguments[index] == null)
            {
                return true;
            }
            if (arguments[index] is bool)
            {
                return (bool)arguments[index];
            }
            bool value;
            return !bool.TryParse(arguments[index].ToString(), out value) || value;
        }
    }

    /// <summary>"DeviceView.TabsPanel.AddTab" { deviceId, tabId, ... }: shows the tab (again), keeping its arguments.</summary>
    public class AddTabService : TabsPanelService
    {
        public AddTabService(IDeviceBrick serviceOwner)
            : base("DeviceView.TabsPanel.AddTab", serviceOwner)
        {
        }

        protected override void Apply(DeviceTabs tabs, string deviceId, string tabId, object[] arguments)
        {
            tabs.Add(deviceId, tabId, arguments);
        }
    }

    /// <summary>"DeviceView.TabsPanel.RemoveTab" { deviceId, tabId }: removes the tab.</summary>
    public class RemoveTabService : TabsPanelService
    {
        public RemoveTabService(IDeviceBrick serviceOwner)
            : base("DeviceView.TabsPanel.RemoveTab", serviceOwner)
        {
        }

        protected override void Apply(DeviceTabs tabs, string deviceId, string tabId, object[] arguments)
        {
            tabs.Remove(deviceId, tabId);
        }
    }

    /// <summary>"DeviceView.TabsPanel.EnableTab" { deviceId, tabId, enabled }.</summary>
    public class EnableTabService : TabsPanelService
    {
        public EnableTabService(IDeviceBrick serviceOwner)
            : base("DeviceView.TabsPanel.EnableTab", serviceOwner)
        {
        }

        protected override void Apply(DeviceTabs tabs, string deviceId, string tabId, object[] arguments)
        {
            tabs.SetEnabled(deviceId, tabId, Flag(arguments, 2));
        }
    }

    /// <summary>"DeviceView.TabsPanel.ChangeVisibilityOfTab" { deviceId, tabId, visible }.</summary>
    public class ChangeVisibilityOfTabService : TabsPanelService
    {
        public ChangeVisibilityOfTabService(IDeviceBrick serviceOwner)
            : base("DeviceView.TabsPanel.ChangeVisibilityOfTab", serviceOwner)
        {
        }

        protected override void Apply(DeviceTabs tabs, string deviceId, string tabId, object[] arguments)
        {
            tabs.SetVisible(deviceId, tabId, Flag(arguments, 2));
        }
    }

    /// <summary>"DeviceView.TabsPanel.ActivateTab" { deviceId, tabId }: shows the tab and makes it the active one.</summary>
    public class ActivateTabService : TabsPanelService
    {
        public ActivateTabService(IDeviceBrick serviceOwner)
            : base("DeviceView.TabsPanel.ActivateTab", serviceOwner)
        {
        }

        protected override void Apply(DeviceTabs tabs, string deviceId, string tabId, object[] arguments)
        {
            tabs.Activate(deviceId, tabId);
        }
    }
}
