// Stand-in for the missing GUI manager: GUIManagerBrick, which pairs each panel id with its panel class and business presenter and wires their messages.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using ArchitectureLayer.Architecture;
using GUILibrary.Panels;
using GUILibraryInterfaces.Architecture;
using GUILibraryInterfaces.BaseClassContainer;
using GUILibraryInterfaces.LinkerWidgetToPM;
using GUILibraryInterfaces.UIPresenter;
using GUIManager.Common;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;

namespace GUIManager.Architecture
{
    /// <summary>
    /// The GUI manager brick ("&lt;DomainId&gt;#GUIModule#GUIModule.CD.GUIManager").
    /// <para>
    /// It keeps a registry of panels (panel id → panel class, business presenter class, XML
    /// configuration), read from a plain XML file:
    /// <code>
    /// &lt;Panels&gt;
    ///   &lt;Panel id="DeviceStatusPanel" panel="Ns.DeviceStatusPanel" presenter="Ns.DeviceStatusBusinessPresenter" context=""&gt;
    ///     &lt;Configuration&gt;... any XML ...&lt;/Configuration&gt;   (or configurationFile="relative/path.xml")
    ///     &lt;Property name="..." value="..."/&gt;
    ///   &lt;/Panel&gt;
    /// &lt;/Panels&gt;
    /// </code>
    /// </para>
    /// <para>
    /// OpenPanel creates the panel and its business presenter, gives the presenter the kernel,
    /// routes the screen presenter's requests to the business presenter (InitializePresenterRqst →
    /// InitializePresenter, ReleasePresenterRqst → ReleasePresenter, SetPSPropertyRqst →
    /// UpdatePropertyValue, anything else → TreatCurrentRequest), routes the business presenter's
    /// events to the screen presenter on the panel's UI thread, initializes the pair and builds the
    /// layout.
    /// </para>
    /// </summary>
    public class GUIManagerBrick : ArchitectureElement, IPanelProvider
    {
        /// <summary>Element id of the GUI manager without the domain id.</summary>
        public const string ElementIdSuffix = "#GUIModule#GUIModule.CD.GUIManager";

        /// <summary>Panels file read at initialization when no configuration was loaded (relative to the program folder), with the Panels*.xml beside it.</summary>
        public const string DefaultPanelsFile = "data/GUIModule/Panels.xml";

        private readonly object registryLock = new object();
        private readonly Dictionary<string, PanelData> panels = new Dictionary<string, PanelData>(StringComparer.Ordinal);

        public GUIManagerBrick()
        {
        }

        public GUIManagerBrick(string id, IKernel kernel)
            : base(id, kernel)
        {
        }

        /// <summary>Help file of the screens (data/Help/Drive.pdf beside the program).</summary>
        public const string HelpFile = "data/Help/Drive.pdf";

        private IHelpManager helpManager;

        /// <summary>The help manager handed to every screen presenter (on HelpFile unless set).</summary>
        public IHelpManager HelpManager
        {
            get { return helpManager ?? (helpManager = new HelpManager(this, Kernel != null ? Kernel.GetFullAbsoluteBinPath(HelpFile) : null)); }
            set { helpManager = value; }
        }

        /// <summary>Raised by SendEventToHmiManager (the host shows help files, etc.).</summary>
        public event EventHandler<HmiManagerEventArgs> HmiManagerEventOccured;

        /// <summary>Raised after a panel was opened and its layout built.</summary>
        public event EventHandler<HmiManagerEventArgs> PanelOpened;

        /// <summary>Raised when an opened panel is wired, just before its layout is built (a dialog gets its user data here).</summary>
        public event EventHandler<HmiManagerEventArgs> PanelCreated;

        /// <summary>Raised after a panel was closed.</summary>
        public event EventHandler<HmiManagerEventArgs> PanelClosed;

        #region Registry

        /// <summary>Ids of the registered panels.</summary>
        public IList<string> PanelIds
        {
            get
            {
                lock (registryLock)
                {
                    return new List<string>(panels.Keys);
                }
            }
        }

        /// <summary>Registers (or replaces the classes and configuration of) a panel.</summary>
        public PanelData RegisterPanel(string panelId, string panelTypeName, string presenterTypeName, string configuration)
        {
            lock (registryLock)
            {
                PanelData data;
                if (!panels.TryGetValue(panelId, out data))
                {
                    data = new PanelData(panelId);
                    panels.Add(panelId, data);
                }
                data.PanelTypeName = panelTypeName;
                data.PresenterTypeName = presenterTypeName;
                data.Configuration = configuration;
                return data;
            }
        }

        /// <summary>Registers a panel by its classes.</summary>
        public PanelData RegisterPanel(string panelId, Type panelType, Type presenterType, string configuration)
        {
            return RegisterPanel(panelId,
                panelType != null ? panelType.FullName : null,
                presenterType != null ? presenterType.FullName : null,
                configuration);
        }

        public bool ContainsPanel(string panelId)
        {
            lock (registryLock)
            {
                return panelId != null && panels.ContainsKey(panelId);
            }
        }

        /// <summary>The registry entry of the panel (configuration, live presenter), or null when the id is unknown.</summary>
        public PanelData GetPanelData(string panelId)
        {
            if (panelId == null)
            {
                return null;
            }
            lock (registryLock)
            {
                PanelData data;
                panels.TryGetValue(panelId, out data);
                return data;
            }
        }

        /// <summary>Reads a panels file (format in the class summary); returns the number of panels read.</summary>
        public int LoadPanels(string panelsFilePath)
        {
            XmlDocument document = new XmlDocument();
            document.XmlResolver = null;
            document.Load(panelsFilePath);
            return LoadPanels(document, Path.GetDirectoryName(Path.GetFullPath(panelsFilePath)));
        }

        /// <summary>Reads the &lt;Panel&gt; elements of a document; configurationFile paths are relative to baseFolder.</summary>
        public int LoadPanels(XmlDocument document, string baseFolder)
        {
            int count = 0;
            XmlNodeList nodes = document.SelectNodes("//Panel");
            foreach (XmlElement panelElement in nodes)
            {
                string id = panelElement.GetAttribute("id");
                // A <Panel> inside a panel's Configuration only names a panel registered elsewhere.
                if (string.IsNullOrEmpty(id) || panelElement.SelectSingleNode("ancestor::Configuration") != null)
                {
                    continue;
                }
                string configuration = null;
                XmlElement configurationElement = panelElement["Configuration"];
                if (configurationElement != null)
                {
                    configuration = configurationElement.InnerXml.Trim();
                }
                string configurationFile = panelElement.GetAttribute("configurationFile");
                if (!string.IsNullOrEmpty(configurationFile))
                {
                    string path = Path.IsPathRooted(configurationFile) || baseFolder == null
                        ? configurationFile
                        : Path.Combine(baseFolder, configurationFile);
                    configuration = File.ReadAllText(path);
                }
                PanelData data = RegisterPanel(id, NullIfEmpty(panelElement.GetAttribute("panel")),
                    NullIfEmpty(panelElement.GetAttribute("presenter")), configuration);
                data.Context = NullIfEmpty(panelElement.GetAttribute("context"));
                foreach (XmlElement property in panelElement.SelectNodes("Property"))
                {
                    data.FunctionalProperties[property.GetAttribute("name")] = property.GetAttribute("value");
                }
                count++;
            }
            return count;
        }

        protected override void DoLoadConfiguration(XmlDocument configDocument)
        {
            string baseFolder = null;
            if (!string.IsNullOrEmpty(configDocument.BaseURI))
            {
                try
                {
                    baseFolder = Path.GetDirectoryName(new Uri(configDocument.BaseURI).LocalPath);
                }
                catch (UriFormatException)
                {
                }
            }
            LoadPanels(configDocument, baseFolder);
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            if (PanelIds.Count == 0 && Kernel != null)
            {
                string path = Kernel.GetFullAbsoluteBinPath(DefaultPanelsFile);
                if (!string.IsNullOrEmpty(path) && Directory.Exists(Path.GetDirectoryName(path)))
                {
                    // Panels.xml, then one Panels.<Area>.xml per area of screens.
                    string[] files = Directory.GetFiles(Path.GetDirectoryName(path), "Panels*.xml");
                    Array.Sort(files, StringComparer.Ordinal);
                    foreach (string file in files)
                    {
                        LoadPanels(file);
                    }
                }
            }
        }

        /// <summary>Disposes the panels still open when the frame releases the GUI manager.</summary>
        public override void Release()
        {
            List<PanelData> open;
            lock (registryLock)
            {
                open = new List<PanelData>(panels.Values);
            }
            foreach (PanelData data in open)
            {
                if (data.Panel != null && !data.Panel.IsDisposed)
                {
                    data.Panel.Dispose();
                }
            }
            base.Release();
        }

        private static string NullIfEmpty(string text)
        {
            return string.IsNullOrEmpty(text) ? null : text;
        }

        #endregion

        #region Functional properties and HMI manager events

        /// <summary>
        /// Sets a functional property of a panel: it is kept in the registry (and given again when
        /// the panel is opened) and, when the panel is open, applied to its business presenter.
        /// </summary>
        public void SetFunctionalProperty(string panelId, string propertyName, object propertyValue)
        {
            if (panelId == null || propertyName == null)
            {
                return;
            }
            PanelData data;
            lock (registryLock)
            {
                if (!panels.TryGetValue(panelId, out data))
                {
                    data = new PanelData(panelId);
                    panels.Add(panelId, data);
                }
                data.FunctionalProperties[propertyName] = propertyValue;
            }
            BusinessPresenter presenter = data.Presenter;
            if (presenter != null)
            {
                presenter.ApplyProperty(panelId, propertyName, propertyValue);
            }
        }

        /// <summary>Sets a functional property on every panel of the registry.</summary>
        public void SetFunctionalProperty(string propertyName, object propertyValue)
        {
            foreach (string panelId in PanelIds)
            {
                SetFunctionalProperty(panelId, propertyName, propertyValue);
            }
        }

        /// <summary>Sends an event to the screen-side manager (HmiManagerEventOccured).</summary>
        public void SendEventToHmiManager(string eventName, object value)
        {
            EventHandler<HmiManagerEventArgs> handler = HmiManagerEventOccured;
            if (handler != null)
            {
                handler(this, new HmiManagerEventArgs(eventName, value));
            }
        }

        #endregion

        #region Opening and closing panels

        /// <summary>IPanelProvider: opens the panel registered under panelId (or returns it when already open).</summary>
        public IPanelContainer GetPanel(string panelId, IPanelContainer requester)
        {
            PanelData data = GetPanelData(panelId);
            if (data == null || data.PanelTypeName == null)
            {
                return null;
            }
            return OpenPanel(panelId, data.Context);
        }

        /// <summary>Opens the panel with its registered context.</summary>
        public PanelContainer OpenPanel(string panelId)
        {
            PanelData data = GetPanelData(panelId);
            return OpenPanel(panelId, data != null ? data.Context : null);
        }

        /// <summary>
        /// Creates the panel and its business presenter, wires them and builds the layout. An open
        /// panel is returned as it is.
        /// </summary>
        public PanelContainer OpenPanel(string panelId, string context)
        {
            PanelData data = GetPanelData(panelId);
            if (data == null)
            {
                throw new ArgumentException("No panel is registered under the id '" + panelId + "'.", "panelId");
            }
            if (data.Panel != null && !data.Panel.IsDisposed && !data.Panel.IsUnloaded)
            {
                return data.Panel;
            }
            if (data.PanelTypeName == null)
            {
                throw new InvalidOperationException("The panel '" + panelId + "' has no panel class.");
            }
            PanelContainer panel = (PanelContainer)CreateInstance(data.PanelTypeName, typeof(PanelContainer));
            BusinessPresenter presenter = data.PresenterTypeName != null
                ? (BusinessPresenter)CreateInstance(data.PresenterTypeName, typeof(BusinessPresenter))
                : new BusinessPresenterGeneric();
            return OpenPanel(data, panel, presenter, context);
        }

        /// <summary>
        /// Wires a panel created by the caller with a business presenter created by the caller
        /// under panelId (registering the id when unknown), then initializes and builds it.
        /// </summary>
        public PanelContainer OpenPanel(string panelId, PanelContainer panel, BusinessPresenter presenter, string context)
        {
            PanelData data = GetPanelData(panelId);
            if (data == null)
            {
                data = RegisterPanel(panelId, panel.GetType(), presenter != null ? presenter.GetType() : null, null);
            }
            return OpenPanel(data, panel, presenter ?? new BusinessPresenterGeneric(), context);
        }

        private PanelContainer OpenPanel(PanelData data, PanelContainer panel, BusinessPresenter presenter, string context)
        {
            string panelId = data.Id;
            panel.PanelProvider = this;
            if (Kernel != null)
            {
                presenter.SetKernel(Kernel);
                DynamicPanel dynamicPanel = panel as DynamicPanel;
                if (dynamicPanel != null)
                {
                    dynamicPanel.SetKernel(Kernel);
                }
            }

            // Panels whose GetHMIPresenter only returns the presenter CreateHMIPresenter made (SyroNix, DalvoNo) get it created here.
            HMIPresenter hmiPresenter = panel.GetHMIPresenter(panelId) ?? panel.CreateHMIPresenter(panelId);
            if (hmiPresenter != null && hmiPresenter.HelpManager == null)
            {
                hmiPresenter.HelpManager = HelpManager;
            }
            data.Panel = panel;
            data.Presenter = presenter;
            data.HmiPresenter = hmiPresenter;

            PanelBinding binding = new PanelBinding(this, data, panel, presenter, hmiPresenter);
            binding.Connect();
            panel.Disposed += delegate { binding.Disconnect(); ForgetPanel(data, panel); };

            if (hmiPresenter != null)
            {
                hmiPresenter.Initialize(new Dictionary<WidgetProperty, string>());
            }
            else
            {
                presenter.InitializePresenter(panelId);
            }

            List<KeyValuePair<string, object>> properties;
            lock (registryLock)
            {
                properties = new List<KeyValuePair<string, object>>(data.FunctionalProperties);
            }
            foreach (KeyValuePair<string, object> property in properties)
            {
                presenter.ApplyProperty(panelId, property.Key, property.Value);
            }

            EventHandler<HmiManagerEventArgs> created = PanelCreated;
            if (created != null)
            {
                created(this, new HmiManagerEventArgs(panelId, panel));
            }
            panel.BuildLayout(context);

            EventHandler<HmiManagerEventArgs> handler = PanelOpened;
            if (handler != null)
            {
                handler(this, new HmiManagerEventArgs(panelId, panel));
            }
            return panel;
        }

        /// <summary>
        /// Closes an open panel: unloads it (the screen presenter sends ReleasePresenterRqst),
        /// unloads the business presenter and forgets the live objects. Returns false when the
        /// panel was not open.
        /// </summary>
        public bool ClosePanel(string panelId)
        {
            PanelData data = GetPanelData(panelId);
            if (data == null || data.Panel == null)
            {
                return false;
            }
            PanelContainer panel = data.Panel;
            BusinessPresenter presenter = data.Presenter;
            panel.DestroyLayout();
            if (!panel.IsUnloaded)
            {
                panel.Unload();
            }
            if (presenter != null && !presenter.IsReleasePresenterCalled)
            {
                presenter.ReleasePresenter();
                presenter.IsReleasePresenterCalled = true;
            }
            if (presenter != null)
            {
                presenter.Unload();
            }
            ForgetPanel(data, panel);

            EventHandler<HmiManagerEventArgs> handler = PanelClosed;
            if (handler != null)
            {
                handler(this, new HmiManagerEventArgs(panelId, panel));
            }
            return true;
        }

        private void ForgetPanel(PanelData data, PanelContainer panel)
        {
            if (data.Panel == panel)
            {
                data.Panel = null;
                data.Presenter = null;
                data.HmiPresenter = null;
            }
        }

        /// <summary>Creates an object of the named class (searched in this program first, then in the loaded assemblies).</summary>
        private static object CreateInstance(string typeName, Type expectedBase)
        {
            Type type = typeof(GUIManagerBrick).Assembly.GetType(typeName, false) ?? Type.GetType(typeName, false);
            if (type == null)
            {
                foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
                {
                    type = assembly.GetType(typeName, false);
                    if (type != null)
                    {
                        break;
                    }
                }
            }
            if (type == null)
            {
                throw new TypeLoadException("Class '" + typeName + "' not found.");
            }
            if (!expectedBase.IsAssignableFrom(type))
            {
                throw new InvalidCastException("Class '" + typeName + "' is no " + expectedBase.Name + ".");
            }
            return Activator.CreateInstance(type, true);
        }

        #endregion

        #region Request routing

        /// <summary>
        /// Answers requests of the screen side for the panel: the presenter life-cycle requests
        /// are answered here, anything else by the business presenter's TreatCurrentRequest.
        /// </summary>
        public UiResponseMessage[] TreatRequests(string panelId, UiRequestMessage[] requests)
        {
            PanelData data = GetPanelData(panelId);
            BusinessPresenter presenter = data != null ? data.Presenter : null;
            return TreatRequests(panelId, presenter, requests);
        }

        internal static UiResponseMessage[] TreatRequests(string panelId, BusinessPresenter presenter, UiRequestMessage[] requests)
        {
            if (requests == null)
            {
                return null;
            }
            List<UiResponseMessage> responses = new List<UiResponseMessage>(requests.Length);
            foreach (UiRequestMessage request in requests)
            {
                responses.Add(TreatRequest(panelId, presenter, request));
            }
            return responses.ToArray();
        }

        private static UiResponseMessage TreatRequest(string panelId, BusinessPresenter presenter, UiRequestMessage request)
        {
            if (request == null)
            {
                return null;
            }
            if (request is InitializePresenterRqst)
            {
                bool success = presenter != null && presenter.InitializePresenter(panelId);
                if (presenter != null)
                {
                    presenter.IsReleasePresenterCalled = false;
                }
                return new InitializePresenterRsp(panelId) { Success = success };
            }
            if (request is ReleasePresenterRqst)
            {
                ReleasePresenterRsp released = new ReleasePresenterRsp(panelId);
                if (presenter != null && !presenter.IsReleasePresenterCalled)
                {
                    released.success = presenter.ReleasePresenter();
                    presenter.IsReleasePresenterCalled = true;
                }
                return released;
            }
            SetPSPropertyRqst setProperty = request as SetPSPropertyRqst;
            if (setProperty != null)
            {
                bool success = presenter != null && presenter.UpdatePropertyValue(setProperty.PropertyName, setProperty.PropertyValue);
                return new SetPSPropertyRsp(panelId) { Success = success };
            }
            if (presenter == null)
            {
                return null;
            }
            return presenter.TreatCurrentRequest(request);
        }

        #endregion

        #region Binding of one open panel

        /// <summary>The handlers joining one screen presenter and one business presenter.</summary>
        private sealed class PanelBinding
        {
            private readonly GUIManagerBrick owner;
            private readonly PanelData data;
            private readonly PanelContainer panel;
            private readonly BusinessPresenter presenter;
            private readonly HMIPresenter hmiPresenter;

            public PanelBinding(GUIManagerBrick owner, PanelData data, PanelContainer panel, BusinessPresenter presenter, HMIPresenter hmiPresenter)
            {
                this.owner = owner;
                this.data = data;
                this.panel = panel;
                this.presenter = presenter;
                this.hmiPresenter = hmiPresenter;
            }

            public void Connect()
            {
                if (hmiPresenter != null)
                {
                    hmiPresenter.SendSyncUIRequestHandler += OnSendSync;
                    hmiPresenter.SendUIRequestHandler += OnSend;
                    hmiPresenter.WaitUIResponseHandler += OnWait;
                }
                presenter.BusinessEventOccured += OnBusinessEvent;
                presenter.SynchroBusinessEventOccured += OnSynchroBusinessEvent;
            }

            public void Disconnect()
            {
                if (hmiPresenter != null)
                {
                    hmiPresenter.SendSyncUIRequestHandler -= OnSendSync;
                    hmiPresenter.SendUIRequestHandler -= OnSend;
                    hmiPresenter.WaitUIResponseHandler -= OnWait;
                }
                presenter.BusinessEventOccured -= OnBusinessEvent;
                presenter.SynchroBusinessEventOccured -= OnSynchroBusinessEvent;
            }

            private UiResponseMessage[] OnSendSync(HMIPresenter sender, UiRequestMessage[] requests)
            {
                return TreatRequests(data.Id, presenter, requests);
            }

            /// <summary>
            /// Without a callback the requests are answered at once on the calling thread (the
            /// caller waits for them anyway, and the business presenter may push events to the
            /// UI thread meanwhile). With a callback they are answered on a worker thread and the
            /// callback gets the responses.
            /// </summary>
            private IAsyncResult OnSend(HMIPresenter sender, UiRequestMessage[] requests, CallBackSendRequestFinishedDelegate callBack)
            {
                if (callBack == null)
                {
                    TaskCompletionSource<UiResponseMessage[]> done = new TaskCompletionSource<UiResponseMessage[]>();
                    try
                    {
                        done.SetResult(TreatRequests(data.Id, presenter, requests));
                    }
                    catch (Exception ex)
                    {
                        done.SetException(ex);
                    }
                    return done.Task;
                }
                Task<UiResponseMessage[]> task = Task.Factory.StartNew(() => TreatRequests(data.Id, presenter, requests));
                task.ContinueWith(t =>
                {
                    if (t.Status == TaskStatus.RanToCompletion)
                    {
                        callBack(t.Result ?? new UiResponseMessage[0]);
                    }
                    else if (t.Exception != null)
                    {
                        System.Diagnostics.Trace.WriteLine("GUIManager: request of panel " + data.Id + " failed: " + t.Exception.GetBaseException().Message);
                    }
                });
                return task;
            }

            private UiResponseMessage[] OnWait(HMIPresenter sender, IAsyncResult asyncResult)
            {
                Task<UiResponseMessage[]> task = asyncResult as Task<UiResponseMessage[]>;
                if (task == null)
                {
                    return null;
                }
                // Wait() rethrows a failure of the business presenter (wrapped by HMIPresenter).
                task.Wait();
                return task.Result;
            }

            private void OnBusinessEvent(UiEventMessage[] eventMessages)
            {
                Deliver(eventMessages, true);
            }

            private void OnSynchroBusinessEvent(UiEventMessage[] eventMessages, bool asynchronousCall)
            {
                Deliver(eventMessages, asynchronousCall);
            }

            /// <summary>Gives the events to the screen presenter on the panel's UI thread.</summary>
            private void Deliver(UiEventMessage[] eventMessages, bool asynchronousCall)
            {
                if (hmiPresenter == null || eventMessages == null || panel.IsDisposed)
                {
                    return;
                }
                if (panel.IsHandleCreated && panel.InvokeRequired)
                {
                    MethodInvoker deliver = delegate
                    {
                        if (!panel.IsDisposed)
                        {
                            hmiPresenter.SetMessagesFromExternal(eventMessages);
                        }
                    };
                    if (asynchronousCall)
                    {
                        panel.BeginInvoke(deliver);
                    }
                    else
                    {
                        panel.Invoke(deliver);
                    }
                }
                else
                {
                    hmiPresenter.SetMessagesFromExternal(eventMessages);
                }
            }
        }

        #endregion
    }
}
