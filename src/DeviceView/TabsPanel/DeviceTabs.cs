namespace DeviceView.TabsPanel
{
    using System;
    using System.Collections.Generic;
    using ArchitectureLayer.Architecture;

    /// <summary>
    /// The tabs of the device view, per device ("System", "DEV#Drive", "DEV#Drive$DEV#OB3") and tab id
    /// ("TopologyTabPage", "ServicesTabPage", "OperateTab"...): whether each is shown and enabled, and the
    /// active one. The "DeviceView.TabsPanel.*" services change it; the device view shows it (Changed).
    /// One registry per kernel, kept in its elements under "&lt;DomainId&gt;#DeviceView#DeviceView.CD.TabsPanel".
    /// </summary>
    public class DeviceTabs
    {
        public const string ElementIdSuffix = "#DeviceView#DeviceView.CD.TabsPanel";

        private readonly object sync = new object();
        private readonly List<TabEntry> tabs = new List<TabEntry>();
        private TabEntry active;

        /// <summary>Raised after any change of the tabs.</summary>
        public event EventHandler Changed;

        /// <summary>A tab of a device.</summary>
        public class TabEntry
        {
            public TabEntry(string deviceId, string tabId)
            {
                DeviceId = deviceId;
                TabId = tabId;
                Visible = true;
                Enabled = true;
                Arguments = new object[0];
            }

            public string DeviceId { get; private set; }

            public string TabId { get; private set; }

            public bool Visible { get; set; }

            public bool Enabled { get; set; }

            /// <summary>The arguments the tab was added with (AddTab).</summary>
            public object[] Arguments { get; set; }
        }

        /// <summary>The registry of the kernel (created on first use).</summary>
        public static DeviceTabs Of(IKernel kernel)
        {
            string id = kernel.DomainId + ElementIdSuffix;
            lock (typeof(DeviceTabs))
            {
                if (kernel.ElementsProvider.ContainsElement(id))
                {
                    DeviceTabs existing = kernel.ElementsProvider.GetElement(id) as DeviceTabs;
                    if (existing != null)
                    {
                        return existing;
                    }
                }
                DeviceTabs created = new DeviceTabs();
                kernel.ElementsProvider.RegisterElement(id, created);
                return created;
            }
        }

        /// <summary>The tabs known, in the order they were first named.</summary>
        public IList<TabEntry> Tabs
        {
            get
            {
                lock (sync)
                {
                    return tabs.ToArray();
                }
            }
        }

        /// <summary>The active tab, or null.</summary>
        public TabEntry Active
        {
            get
            {
                lock (sync)
                {
                    return active;
                }
            }
        }

        /// <summary>The tab of the device, or null.</summary>
        public TabEntry Find(string deviceId, string tabId)
        {
            lock (sync)
            {
                return tabs.Find(t => t.DeviceId == deviceId && t.TabId == tabId);
            }
        }

        public void Add(string deviceId, string tabId, object[] arguments)
        {
            Change(deviceId, tabId, tab =>
            {
                tab.Visible = true;
                tab.Arguments = arguments ?? new object[0];
            });
        }

        public bool Remove(string deviceId, string tabId)
        {
            bool removed;
            lock (sync)
            {
                TabEntry tab = tabs.Find(t => t.DeviceId == deviceId && t.TabId == tabId);
                removed = tab != null && tabs.Remove(tab);
                if (ReferenceEquals(active, tab))
                {
                    active = null;
                }
            }
            if (removed)
            {
                OnChanged();
            }
            return removed;
        }

        public void SetEnabled(string deviceId, string tabId, bool enabled)
        {
            Change(deviceId, tabId, tab => tab.Enabled = enabled);
        }

        public void SetVisible(string deviceId, string tabId, bool visible)
        {
            Change(deviceId, tabId, tab => tab.Visible = visible);
        }

        /// <summary>Makes the tab the active one (and shows it).</summary>
        public void Activate(string deviceId, string tabId)
        {
            Change(deviceId, tabId, tab =>
            {
                tab.Visible = true;
                active = tab;
            });
        }

        private void Change(string deviceId, string tabId, Action<TabEntry> change)
        {
            lock (sync)
            {
                TabEntry tab = tabs.Find(t => t.DeviceId == deviceId && t.TabId == tabId);
                if (tab == null)
                {
                    tab = new TabEntry(deviceId, tabId);
                    tabs.Add(tab);
                }
                change(tab);
            }
            OnChanged();
        }

        private void OnChanged()
        {
            EventHandler handler = Changed;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
