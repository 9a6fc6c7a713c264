/*
 * Lays out the device view: frame panels named in the panel configuration are docked around a tab
 * control. The tabs come from the declared Tab elements plus every registered panel id ending in
 * "TabPage". BuildLayout registers those tabs with the DeviceTabs obtained for the kernel.
 * ShowTabs then mirrors DeviceTabs' visible, enabled and active entries onto TabPageEx pages, once
 * at the start and again whenever DeviceTabs raises Changed. A page's content is opened on its
 * first selection, and every selection writes the tab id into the Environment ActiveTab attribute.
 */
namespace DeviceView
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Xml;
    using ArchitectureLayer.Architecture;
    using DeviceView.TabsPanel;
    using GUILibraryInterfaces.FunctionalPanel;
    using GUIManager.Architecture;
    using ParametersManager.Architecture;
    using ParametersManager.Valorizations.Attributes;

    /// <summary>
    /// The device view (panel "DeviceView"): the frame panels its configuration names
    /// (&lt;Panel id=".." dock="Top|Bottom|Left|Right" size=".."/&gt;), opened through the panel provider,
    /// around the tab control of the tabs of DeviceTabs. The tabs are those the configuration declares
    /// (&lt;Tab device=".." id=".." text=".." closable="false" panel=".."/&gt;) and every other registered panel whose
    /// id ends in "TabPage" (a tab of DEV#Drive); the "DeviceView.TabsPanel.*" services change them.
    /// A page opens the panel of its tab id (or of its declared panel id) when it is first selected.
    /// </summary>
    public class DeviceViewPanel : FunctionalPanel
    {
        /// <summary>
        /// Device assigned to tabs that are found only through the registered panel ids.
        /// </summary>
        private const string DefaultDevice = "DEV#Drive";
        private readonly CustomTabControl tabs = new CustomTabControl();
        /// <summary>
        /// Pages are kept by "device/tab" key even while hidden, so a tab shown again reuses its
        /// page and any panel already opened in it.
        /// </summary>
        private readonly Dictionary<string, TabPageEx> pages = new Dictionary<string, TabPageEx>(StringComparer.Ordinal);
        /// <summary>
        /// Display text and panel id per "device/tab" key; filled in BuildLayout and read when
        /// ShowTabs first creates a page.
        /// </summary>
        private readonly Dictionary<string, string> texts = new Dictionary<string, string>(StringComparer.Ordinal);
        private readonly Dictionary<string, string> panelIds = new Dictionary<string, string>(StringComparer.Ordinal);
        private DeviceTabs deviceTabs;
        private IKernel kernel;

        public DeviceViewPanel()
        {
            Dock = DockStyle.Fill;
            tabs.Dock = DockStyle.Fill;
            // Every selection opens the page's content if needed and publishes the page as the
            // active tab.
            tabs.Selected += (sender, e) => OpenContent(e.TabPage);
        }

        /// <summary>The tab control (DeviceView.TabsPanel.CustomTabControl).</summary>
        public CustomTabControl Tabs
        {
            get { return tabs; }
        }

        public override void BuildLayout(string context)
        {
            base.BuildLayout(context);
            GUIManagerBrick gui = PanelProvider as GUIManagerBrick;
            IKernel kernel = gui != null ? gui.Kernel : KernelRegistry.Current;
            // deviceTabs also works as a built-once flag: a second BuildLayout, or one without a
            // kernel, adds nothing.
            if (deviceTabs != null || kernel == null)
            {
                return;
            }
            tabs.Kernel = kernel;
            this.kernel = kernel;
            tabs.ClosedTabPageList = new ListOfStringsAttribute("ClosedTabPages", null);
            deviceTabs = DeviceTabs.Of(kernel);

            XmlDocument configuration = new XmlDocument();
            // Concatenating null yields an empty root, so with no panel data no frames or tabs are
            // declared.
            configuration.LoadXml("<DeviceView>" + (gui != null && gui.GetPanelData(PanelId) != null ? gui.GetPanelData(PanelId).Configuration : null) + "</DeviceView>");
            foreach (XmlElement frame in configuration.SelectNodes("//Panel"))
            {
                Control panel = OpenPanel(frame.GetAttribute("id"));
                // dock must be a DockStyle name such as Top; a missing or unknown value makes
                // Enum.Parse throw.
                panel.Dock = (DockStyle)Enum.Parse(typeof(DockStyle), frame.GetAttribute("dock"));
                int size;
                if (int.TryParse(frame.GetAttribute("size"), out size))
                {
                    // Both dimensions get the size because the docking side decides which one
                    // counts; a missing or non-numeric size keeps the panel's own.
                    panel.Height = panel.Width = size;
                }
                Controls.Add(panel);
            }
            Controls.Add(tabs);
            // Brought to front so that it is docked after the frames and fills the space they
            // leave.
            tabs.BringToFront();

            // Each entry is {device, id, text, closable, panel}, the attribute order of a Tab
            // element.
            List<string[]> declared = new List<string[]>();
            foreach (XmlElement tab in configuration.SelectNodes("//Tab"))
            {
                declared.Add(new[] { tab.GetAttribute("device"), tab.GetAttribute("id"), tab.GetAttribute("text"), tab.GetAttribute("closable"), tab.GetAttribute("panel") });
            }
            foreach (string id in gui != null ? gui.PanelIds : new List<string>())
            {
                // A panel already declared as a tab id, or as a tab's panel, is not added a second
                // time.
                if (id.EndsWith("TabPage", StringComparison.Ordinal) && !declared.Exists(t => t[1] == id || t[4] == id))
                {
                    // The text drops the seven characters of "TabPage": "MotorTabPage" becomes
                    // "Motor".
                    declared.Add(new[] { DefaultDevice, id, id.Substring(0, id.Length - 7), string.Empty, string.Empty });
                }
            }
            foreach (string[] tab in declared)
            {
                string text = string.IsNullOrEmpty(tab[2]) ? tab[1] : tab[2];
                texts[tab[0] + "/" + tab[1]] = text;
                // An empty panel attribute means the tab id is also the panel id.
                panelIds[tab[0] + "/" + tab[1]] = string.IsNullOrEmpty(tab[4]) ? tab[1] : tab[4];
                // The last item is the closable flag: only the literal "false" makes a tab fixed,
                // and an empty or any other value leaves it closable.
                tabs.AddTabPageInfo(text, new List<object> { tab[0], tab[1], text, tab[1], string.Empty, string.Empty, true, string.Empty, tab[3] != "false" });
                // A tab that DeviceTabs already knows keeps its existing entry; only new tabs are
                // added.
                if (deviceTabs.Find(tab[0], tab[1]) == null)
                {
                    deviceTabs.Add(tab[0], tab[1], null);
                }
            }
            // Subscribed only after the initial registration; ShowTabs then draws the current
            // state once.
            deviceTabs.Changed += OnDeviceTabsChanged;
            ShowTabs();
        }

        private void OnDeviceTabsChanged(object sender, EventArgs e)
        {
            // A change that arrives after disposal is ignored.
            if (IsDisposed)
            {
                return;
            }
            // Changed may be raised on another thread, so the redraw is posted to the UI thread
            // instead of run on the caller's thread.
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)ShowTabs);
                return;
            }
            ShowTabs();
        }

        /// <summary>One page per visible tab (in DeviceTabs' order), selectable when enabled; the active tab selected.</summary>
        private void ShowTabs()
        {
            // Keys of the tabs visible in this pass; pages not in this set are taken off the
            // control below.
            HashSet<string> shown = new HashSet<string>(StringComparer.Ordinal);
            foreach (DeviceTabs.TabEntry tab in deviceTabs.Tabs)
            {
                string key = tab.DeviceId + "/" + tab.TabId;
                if (!tab.Visible)
                {
                    continue;
                }
                shown.Add(key);
                TabPageEx page;
                if (!pages.TryGetValue(key, out page))
                {
                    string text;
                    // Text and panel id fall back to the tab id for keys that BuildLayout never
                    // registered.
                    page = new TabPageEx(texts.TryGetValue(key, out text) ? text : tab.TabId) { Name = key, Tag = panelIds.TryGetValue(key, out text) ? text : tab.TabId };
                    pages[key] = page;
                }
                if (!tabs.TabPages.Contains(page))
                {
                    tabs.TabPages.Add(page);
                }
                // A disabled tab stays on the control but cannot be selected or used.
                page.Selectable = tab.Enabled;
                page.Enabled = tab.Enabled;
            }
            foreach (KeyValuePair<string, TabPageEx> page in pages)
            {
                // A hidden tab loses its place on the control but keeps its page in pages.
                if (!shown.Contains(page.Key) && tabs.TabPages.Contains(page.Value))
                {
                    tabs.TabPages.Remove(page.Value);
                }
            }
            DeviceTabs.TabEntry active = deviceTabs.Active;
            TabPageEx activePage;
            // The active tab is selected only if its page is currently shown; otherwise the
            // current selection stays.
            if (active != null && pages.TryGetValue(active.DeviceId + "/" + active.TabId, out activePage) && tabs.TabPages.Contains(activePage))
            {
                tabs.SelectedTab = activePage;
            }
            // Runs even when the selection did not change, so after every update the selected page
            // gets its content and the active-tab attribute is rewritten.
            OpenContent(tabs.SelectedTab);
        }

        /// <summary>Opens the panel of the page's tab id the first time the page is shown.</summary>
        private void OpenContent(TabPage page)
        {
            SetActiveTab(page);
            // A page that already holds controls has its panel. With a null page (no tabs shown)
            // nothing is opened, and SetActiveTab has written nothing either.
            if (page == null || page.Controls.Count > 0)
            {
                return;
            }
            // Tag holds the panel id that was set when the page was created.
            Control panel = OpenPanel((string)page.Tag);
            panel.Dock = DockStyle.Fill;
            page.Controls.Add(panel);
        }

        /// <summary>Writes the selected tab's id into the Environment model ("ATB#ActiveTab"), where presenters read which tab is shown.</summary>
        private void SetActiveTab(TabPage page)
        {
            ParametersManagerBrick environment = page != null && kernel != null
                ? kernel.ElementsProvider.GetElement<ParametersManagerBrick>(kernel.DomainId + "#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel")
                : null;
            IAttribute activeTab = environment != null ? environment.parameterManagerPort.GetAttribute("MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#ActiveTab") : null;
            if (activeTab != null)
            {
                // Only the part after the first "/" of the page name is written:
                // "DEV#Drive/MotorTabPage" gives "MotorTabPage".
                activeTab.ChangeFromString(this, page.Name.Substring(page.Name.IndexOf('/') + 1));
            }
        }

        /// <summary>The panel of the id from the panel provider, or a label telling why there is none.</summary>
        private Control OpenPanel(string id)
        {
            try
            {
                // A null result, or one that is not a Control, is shown as a label instead.
                return GetPanel(id) as Control ?? new Label { Text = id + ": no panel is registered under this id." };
            }
            catch (Exception exception)
            {
                // Any exception from opening is caught and its innermost message shown, so one
                // failing panel does not stop the rest of the view from being built.
                return new Label { Text = id + ": the panel could not be opened (" + exception.GetBaseException().Message + ")." };
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && deviceTabs != null)
            {
                // Unsubscribes so that DeviceTabs no longer reaches this disposed panel through
                // the handler.
                deviceTabs.Changed -= OnDeviceTabsChanged;
            }
            base.Dispose(disposing);
        }
    }
}
