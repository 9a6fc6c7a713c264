namespace FortisDtmKernelPresenters
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using DeviceView.TabsPanel;
    using ParametersManager.Architecture;
    using ParametersManager.Valorizations.Attributes;
    using ParametersManager.Valorizations.Configurations;
    using ParametersManager.Valorizations.Parameters;

    /// <summary>
    /// The plain device view the start gives when the GUI manager has no "DeviceView" panel: the
    /// connection state of the Environment model on top, and a tab with the drive's states
    /// (Environment DeviceStates and the drive's RAM values the states synchronization writes),
    /// refreshed when they change.
    /// </summary>
    public class FortisDeviceView : UserControl
    {
        private const string DeviceStatesPath = "MDL#Environment|CFG#DeviceStates";
        private const string RamPath = "MDL#DeviceParameters|CFG#RAM";
        private const string CustomTabControlClass = "DeviceView.TabsPanel.CustomTabControl";

        private readonly FortisDtmStart start;
        private readonly Label connectionLabel;
        private readonly TabControl tabs;
        private readonly ListView statesList;
        private readonly Dictionary<IAttribute, ListViewItem> rows = new Dictionary<IAttribute, ListViewItem>();
        private readonly Dictionary<string, TabPage> devicePages = new Dictionary<string, TabPage>(StringComparer.Ordinal);
        private readonly DeviceTabs deviceTabs;

        public FortisDeviceView(FortisDtmStart start)
        {
            this.start = start;
            Dock = DockStyle.Fill;

            connectionLabel = new Label();
            connectionLabel.Name = "connectionLabel";
            connectionLabel.Dock = DockStyle.Top;
            connectionLabel.Height = 28;
            connectionLabel.TextAlign = ContentAlignment.MiddleLeft;
            connectionLabel.Font = new Font(Font, FontStyle.Bold);

            statesList = new ListView();
            statesList.Name = "statesList";
            statesList.Dock = DockStyle.Fill;
            statesList.View = View.Details;
            statesList.FullRowSelect = true;
            statesList.Columns.Add("State", 260);
            statesList.Columns.Add("Value", 160);

            TabPage statesPage = new TabPage("Device states");
            statesPage.Name = "DeviceStates";
            statesPage.Controls.Add(statesList);
            tabs = CreateTabControl();
            tabs.Name = "tabs";
            tabs.Dock = DockStyle.Fill;
            tabs.TabPages.Add(statesPage);

            Controls.Add(tabs);
            Controls.Add(connectionLabel);

            AddStates(start.SystemDevice != null ? start.SystemDevice.ExtraDataParametersManager : null, DeviceStatesPath, string.Empty);
            AddStates(start.Drive != null ? start.Drive.ParametersManager : null, RamPath, "RAM ");
            start.ConnectionStateChanged += OnConnectionStateChanged;
            ShowConnectionState();

            // The tabs the program opens, shows, hides, enables and activates through the
            // "DeviceView.TabsPanel.*" services.
            deviceTabs = DeviceTabs.Of(start.Kernel);
            deviceTabs.Changed += OnDeviceTabsChanged;
            ShowDeviceTabs();
        }

        private void OnDeviceTabsChanged(object sender, EventArgs e)
        {
            RunOnScreen(ShowDeviceTabs);
        }

        /// <summary>One page per visible tab of DeviceTabs, holding the GUI manager's panel of that id when it has one.</summary>
        private void ShowDeviceTabs()
        {
            HashSet<string> shown = new HashSet<string>(StringComparer.Ordinal);
            foreach (DeviceTabs.TabEntry tab in deviceTabs.Tabs)
            {
                string key = tab.DeviceId + "/" + tab.TabId;
                TabPage page;
                if (!tab.Visible)
                {
                    continue;
                }
                shown.Add(key);
                if (!devicePages.TryGetValue(key, out page))
                {
                    page = new TabPage(tab.DeviceId == "DEV#Drive" ? tab.TabId : tab.TabId + " (" + tab.DeviceId + ")");
                    page.Name = key;
                    page.Controls.Add(CreateTabContent(tab));
                    devicePages[key] = page;
                }
                if (!tabs.TabPages.Contains(page))
                {
                    tabs.TabPages.Add(page);
                }
                page.Enabled = tab.Enabled;
            }
            foreach (KeyValuePair<string, TabPage> page in new List<KeyValuePair<string, TabPage>>(devicePages))
            {
                if (!shown.Contains(page.Key) && tabs.TabPages.Contains(page.Value))
                {
                    tabs.TabPages.Remove(page.Value);
                }
            }
            DeviceTabs.TabEntry active = deviceTabs.Active;
            TabPage activePage;
            if (active != null && devicePages.TryGetValue(active.DeviceId + "/" + active.TabId, out activePage) && tabs.TabPages.Contains(activePage))
            {
                tabs.SelectedTab = activePage;
            }
        }

        private Control CreateTabContent(DeviceTabs.TabEntry tab)
        {
            if (start.GuiManager != null && start.GuiManager.ContainsPanel(tab.TabId))
            {
                try
                {
                    Control panel = start.GuiManager.OpenPanel(tab.TabId) as Control;
                    if (panel != null)
                    {
                        panel.Dock = DockStyle.Fill;
                        return panel;
                    }
                }
                catch (Exception exception)
                {
                    return new Label { Dock = DockStyle.Fill, Text = tab.TabId + ": the panel could not be opened (" + exception.Message + ")." };
                }
            }
            return new Label { Dock = DockStyle.Fill, Text = tab.TabId + " of " + tab.DeviceId + " (no panel registered under this id)." };
        }

        /// <summary>The device view's tab control (045 DeviceView.TabsPanel.CustomTabControl when it is in the build, else a plain one).</summary>
        public TabControl Tabs
        {
            get { return tabs; }
        }

        private static TabControl CreateTabControl()
        {
            Type custom = typeof(FortisDeviceView).Assembly.GetType(CustomTabControlClass, false);
            if (custom != null && typeof(TabControl).IsAssignableFrom(custom) && custom.GetConstructor(Type.EmptyTypes) != null)
            {
                try
                {
                    return (TabControl)Activator.CreateInstance(custom);
                }
                catch (Exception)
                {
                    // Its design data may be missing; the plain tab control shows the same pages.
                }
            }
            return new TabControl();
        }

        /// <summary>The text of the connection line ("Connection: Connected, synchronized: YES").</summary>
        public string ConnectionText
        {
            get { return connectionLabel.Text; }
        }

        private void AddStates(IParametersManagerPort port, string configurationPath, string prefix)
        {
            IConfiguration configuration = port != null ? port.GetElement(configurationPath) as IConfiguration : null;
            if (configuration == null)
            {
                return;
            }
            foreach (IParameter parameter in configuration.GetParameters())
            {
                IAttribute attribute = parameter.GetAttribute("value") ?? parameter.GetAttribute("Value");
                if (attribute == null)
                {
                    continue;
                }
                ListViewItem row = new ListViewItem(new[] { prefix + parameter.Id, attribute.AsString() });
                statesList.Items.Add(row);
                rows[attribute] = row;
                attribute.ValueChanged += OnStateChanged;
            }
        }

        private void OnStateChanged(object sender, IAttribute attribute)
        {
            RunOnScreen(() =>
            {
                ListViewItem row;
                if (rows.TryGetValue(attribute, out row))
                {
                    row.SubItems[1].Text = attribute.AsString();
                }
            });
        }

        private void OnConnectionStateChanged(object sender, EventArgs e)
        {
            RunOnScreen(ShowConnectionState);
        }

        private void ShowConnectionState()
        {
            connectionLabel.Text = "Connection: " + start.ConnectionStatus + ", synchronized: " + (start.IsSynchronized ? "YES" : "NO")
                + "   (drive at " + FortisDtmStart.DriveHostAddress + ":" + start.DrivePort + ")";
        }

        private void RunOnScreen(Action action)
        {
            if (IsDisposed)
            {
                return;
            }
            if (InvokeRequired)
            {
                try
                {
                    BeginInvoke(action);
                }
                catch (InvalidOperationException)
                {
                }
                return;
            }
            action();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                start.ConnectionStateChanged -= OnConnectionStateChanged;
                deviceTabs.Changed -= OnDeviceTabsChanged;
                foreach (IAttribute attribute in rows.Keys)
                {
                    attribute.ValueChanged -= OnStateChanged;
                }
                rows.Clear();
            }
            base.Dispose(disposing);
        }
    }
}
