namespace FortisDtmKernelPresenters
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Threading;
    using System.Windows.Forms;
    using System.Xml;
    using ArchitectureLayer.Architecture;
    using ArchitectureLayer.Architecture.Attributes;
    using ArchitectureLayer.Services;
    using DD.FM.Architecture;
    using DD.ProtMgr.Architecture;
    using DD.ProtMgr.Communication;
    using GUIManager.Architecture;
    using Kernel.Architecture;
    using ParametersManager.Architecture;
    using ParametersManager.Valorizations.Attributes;
    using RENLAVO.SysDev.Architecture;

    /// <summary>
    /// The start of the program, what a frame application does before it shows the device: creates
    /// the kernel (domain "FORTIS"), creates the bricks listed in data/Modules.xml at their element ids
    /// (system device with its topology and extra data models, functions manager and functions model,
    /// GUI manager, dependency engine, other bricks named by class), loads their models, sets up the
    /// protocols manager (the DTS protocol over the physical link to 127.0.0.1 at the drive port) and
    /// registers the system's services; then the system device applies the topology, and the start's
    /// device module loader creates the devices it asks for (the drive "DEV#Drive" from data\Drive.V1
    /// with its parameter and extra data models) and registers their services. Every service class of
    /// the program is registered on its owner by its id: the owner comes from data/ServiceOwners.xml
    /// (namespace or class → "System" or a device id), the class is created with its constructor.
    /// It exposes the device view and the functions for the frame's menu.
    /// </summary>
    public class FortisDtmStart : IDisposable
    {
        public const string DomainId = "FORTIS";
        public const string DrivePortVariable = "DRIVE_PORT";
        public const string DriveHostAddress = "127.0.0.1";
        public const string ModulesFile = "Modules.xml";
        public const string ServiceOwnersFile = "ServiceOwners.xml";
        public const string SystemOwnerId = "System";
        public const string GoOnlineServiceId = "GoOnlineService";
        public const string ConnectFunctionId = "Connect";
        public const string DisconnectFunctionId = "Disconnect";
        public const string FunctionsModelId = "SystemFunctions";
        public const string EnvironmentModelElementSuffix = "#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
        public const string ConnexionStatusPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#ConnexionStatus|ATB#value";
        public const string SynchronizedPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value";

        private readonly DtmKernel kernel;
        private readonly string dataFolder;
        private readonly int drivePort;
        private readonly Dictionary<string, IDeviceBrick> devices = new Dictionary<string, IDeviceBrick>(StringComparer.Ordinal);
        private readonly List<ArchitectureElement> elements = new List<ArchitectureElement>();
        private readonly List<Service> registeredServices = new List<Service>();
        private readonly List<string> notRegistered = new List<string>();
        private readonly List<string> loadMessages = new List<string>();
        private readonly List<KeyValuePair<IAttribute, IAttribute>> mirrors = new List<KeyValuePair<IAttribute, IAttribute>>();
        private SystemDeviceBrick systemDevice;
        private FunctionsManagerBrick functionsManager;
        private GUIManagerBrick guiManager;
        private ProtocolsManagerBrick protocolsManager;
        private ParametersManagerBrick environment;
        private readonly string binFolder;
        private readonly Dictionary<string, List<ArchitectureElement>> moduleElements = new Dictionary<string, List<ArchitectureElement>>(StringComparer.Ordinal);
        private List<XmlElement> deviceModules = new List<XmlElement>();
        private List<Type> serviceTypes = new List<Type>();
        private readonly Dictionary<string, Service> functionServices = new Dictionary<string, Service>(StringComparer.Ordinal);
        private ServiceOwnerMap ownerMap;
        private Control deviceView;
        private bool disposed;

        /// <summary>Starts from the program's folder; the drive port comes from DRIVE_PORT (else the modules file).</summary>
        public FortisDtmStart()
            : this(null, 0)
        {
        }

        /// <summary>Starts with the drive at 127.0.0.1:drivePort (0: DRIVE_PORT, else the modules file's default).</summary>
        public FortisDtmStart(int drivePort)
            : this(null, drivePort)
        {
        }

        /// <summary>
        /// Starts from binFolder (null: the program's folder; data files in its "data" folder) with the
        /// drive at 127.0.0.1:drivePort (0: the DRIVE_PORT environment variable, else the default of
        /// the modules file).
        /// </summary>
        public FortisDtmStart(string binFolder, int drivePort)
        {
            string bin = binFolder ?? AppDomain.CurrentDomain.BaseDirectory;
            this.binFolder = bin;
            dataFolder = Path.Combine(bin, "data");
            kernel = new DtmKernel(DomainId, bin, dataFolder);
            kernel.BitmapsFolder = Path.Combine(dataFolder, "Bitmaps");
            Application.ThreadException += OnThreadException;

            XmlDocument modules = LoadXml(Path.Combine(dataFolder, ModulesFile));
            this.drivePort = drivePort > 0 ? drivePort : ReadPort(modules.DocumentElement);

            CreateElements(modules.DocumentElement);
            kernel.Start();
            LoadModels(modules.DocumentElement);
            WireDevices(modules.DocumentElement);
            CreateMirrors(modules.DocumentElement);
            CreateProtocols(modules.DocumentElement);
            FindServiceTypes(LoadXml(Path.Combine(dataFolder, ServiceOwnersFile)).DocumentElement);
            foreach (KeyValuePair<string, IDeviceBrick> device in devices.ToList())
            {
                RegisterServicesOf(device.Key, (DeviceBrick)device.Value);
            }

            // The devices of the topology: the system device loads the device modules the Topology
            // model asks for, through the start's loader (which registers their services).
            deviceModules = Children(modules.DocumentElement, "DeviceModule").ToList();
            if (systemDevice != null)
            {
                systemDevice.DeviceModuleLoader = new DeviceModuleLoader(this);
                try
                {
                    if (!systemDevice.ApplyTopology(false))
                    {
                        loadMessages.Add("The topology was applied with devices missing.");
                    }
                }
                catch (Exception exception)
                {
                    loadMessages.Add("Applying the topology failed: " + exception.GetType().Name + ": " + exception.Message);
                }
            }
            ReportServicesWaitingForTheirDevice();

            environment = kernel.ElementsProvider.GetElement(DomainId + EnvironmentModelElementSuffix) as ParametersManagerBrick;
            IAttribute status = ConnexionStatusAttribute;
            if (status != null)
            {
                status.ValueChanged += OnConnectionAttributeChanged;
            }
            IAttribute synchronized = SynchronizedAttribute;
            if (synchronized != null)
            {
                synchronized.ValueChanged += OnConnectionAttributeChanged;
            }
        }

        /// <summary>Raised (on a service's thread) when the connection state or the synchronized flag changes.</summary>
        public event EventHandler ConnectionStateChanged;

        public DtmKernel Kernel
        {
            get { return kernel; }
        }

        public SystemDeviceBrick SystemDevice
        {
            get { return systemDevice; }
        }

        /// <summary>The drive device ("DEV#Drive"), or null when the modules file has none.</summary>
        public IDeviceBrick Drive
        {
            get { return GetDevice("DEV#Drive"); }
        }

        public FunctionsManagerBrick FunctionsManager
        {
            get { return functionsManager; }
        }

        public GUIManagerBrick GuiManager
        {
            get { return guiManager; }
        }

        public ProtocolsManagerBrick ProtocolsManager
        {
            get { return protocolsManager; }
        }

        /// <summary>Port of the drive on 127.0.0.1.</summary>
        public int DrivePort
        {
            get { return drivePort; }
        }

        /// <summary>The services registered by the start, in registration order.</summary>
        public IList<Service> RegisteredServices
        {
            get { return registeredServices.AsReadOnly(); }
        }

        /// <summary>Service classes found but not registered, each with the reason.</summary>
        public IList<string> NotRegisteredServices
        {
            get { return notRegistered.AsReadOnly(); }
        }

        /// <summary>What the start reported while loading (models, classes it fell back from).</summary>
        public IList<string> LoadMessages
        {
            get { return loadMessages.AsReadOnly(); }
        }

        /// <summary>The device of a device id ("System", "DEV#Drive"), or null.</summary>
        public IDeviceBrick GetDevice(string deviceId)
        {
            IDeviceBrick device;
            return deviceId != null && devices.TryGetValue(deviceId, out device) ? device : null;
        }

        #region Connection state

        /// <summary>The Environment model's ConnexionStatus attribute.</summary>
        public IAttribute ConnexionStatusAttribute
        {
            get { return environment != null ? environment.GetAttribute(ConnexionStatusPath) : null; }
        }

        /// <summary>The Environment model's Synchronized attribute (YES while connected).</summary>
        public IAttribute SynchronizedAttribute
        {
            get { return environment != null ? environment.GetAttribute(SynchronizedPath) : null; }
        }

        /// <summary>The connection state as the Environment model holds it.</summary>
        public ConnexionStatus ConnectionStatus
        {
            get
            {
                IAttribute attribute = ConnexionStatusAttribute;
                return attribute == null ? ConnexionStatus.Disconnected : (ConnexionStatus)Convert.ToUInt32(attribute.AsObject(), CultureInfo.InvariantCulture);
            }
        }

        /// <summary>True while the system is synchronized with the drive (Synchronized = YES).</summary>
        public bool IsSynchronized
        {
            get
            {
                IAttribute attribute = SynchronizedAttribute;
                return attribute != null && attribute.AsString() == "YES";
            }
        }

        private void OnConnectionAttributeChanged(object sender, IAttribute attribute)
        {
            EventHandler handler = ConnectionStateChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        #endregion

        #region Functions

        /// <summary>
        /// The functions of the system device for the frame's menu: the functions of the
        /// SystemFunctions model that have a service, Connect first.
        /// </summary>
        public IList<string> FunctionIds
        {
            get
            {
                List<string> ids = new List<string>();
                IParametersManagerPort functionsModel = functionsManager != null ? functionsManager.parametersManager : null;
                ParametersManager.Valorizations.Model.IModel model = functionsModel != null ? functionsModel.GetModel(FunctionsModelId) : null;
                if (model != null)
                {
                    foreach (ParametersManager.Valorizations.Configurations.IConfiguration group in model.GetConfigurations())
                    {
                        foreach (ParametersManager.Valorizations.Configurations.IConfiguration function in group.GetSubConfigurations())
                        {
                            if (IsFunctionAvailable(function.Id))
                            {
                                ids.Add(function.Id);
                            }
                        }
                    }
                }
                return ids;
            }
        }

        /// <summary>True when the function has a service (Connect: the go-online service or the Connect function).</summary>
        public bool IsFunctionAvailable(string functionId)
        {
            if (functionId == ConnectFunctionId && systemDevice != null && systemDevice.GetService(GoOnlineServiceId) != null)
            {
                return true;
            }
            return functionsManager != null && functionsManager.functionsProvider.GetFunctionService(functionId) != null;
        }

        /// <summary>The function's "Status.enabled" state in the SystemFunctions model (Connect is off while connected, Disconnect while not).</summary>
        public bool IsFunctionEnabled(string functionId)
        {
            if (functionsManager == null)
            {
                return false;
            }
            object state = functionsManager.GetFunctionState(FunctionsModelId, functionId, "Status.enabled");
            return !(state is bool) || (bool)state;
        }

        /// <summary>
        /// Goes online as the frame's "Connect" does: runs the system's go-online service
        /// (topology checks, then the "Connect" function); true when the device is connected.
        /// Blocks until the connection is made or has failed.
        /// </summary>
        public bool GoOnline()
        {
            if (systemDevice.SynchronousServiceExists(GoOnlineServiceId))
            {
                // The frame hands its channel first: the identification checks read the drive over the active protocol.
                if (protocolsManager != null && protocolsManager.GetActiveProtocol() == null && protocolsManager.Protocols.Count > 0)
                {
                    protocolsManager.ActivateProtocol(protocolsManager.Protocols[0].Id);
                }
                object[] result = systemDevice.ExecuteSynchronousDeviceService(GoOnlineServiceId, new object[0]);
                bool online = result != null && result.Length > 0 && result[0] is bool && (bool)result[0];
                if (!online && protocolsManager != null)
                {
                    protocolsManager.ReleaseProtocol();
                }
                return online;
            }
            object[] connect = RunFunction(ConnectFunctionId, Timeout.Infinite);
            return connect != null && connect.Length > 0 && connect[0] is bool && (bool)connect[0];
        }

        /// <summary>Runs the "Disconnect" function and waits for its end; true when it has stopped the connected mode.</summary>
        public bool Disconnect()
        {
            object[] result = RunFunction(DisconnectFunctionId, Timeout.Infinite);
            return result != null && result.Length > 0 && result[0] is bool && (bool)result[0];
        }

        /// <summary>
        /// Runs a function of the menu ("Connect" goes online) and waits up to timeoutMilliseconds
        /// for its end. Its result, or null when there is no such function, it was refused or it did
        /// not end in time.
        /// </summary>
        public object[] RunFunction(string functionId, int timeoutMilliseconds)
        {
            if (functionId == ConnectFunctionId && systemDevice.SynchronousServiceExists(GoOnlineServiceId))
            {
                return new object[] { GoOnline() };
            }
            if (functionsManager == null)
            {
                return null;
            }
            WaitingLauncher launcher = new WaitingLauncher();
            ServiceResult started;
            try
            {
                functionsManager.ExecuteFunctionId(functionId, launcher, out started);
            }
            catch (Exception exception)
            {
                // A function run on the caller's thread that fails must not take the frame down.
                kernel.ServicesManager.NotifyError(ErrorLevel.ERROR, "Function " + functionId + " failed: " + exception.GetType().Name + ": " + exception.Message);
                return null;
            }
            if (started == ServiceResult.INPROGRESS)
            {
                return launcher.Wait(timeoutMilliseconds) ? launcher.Result : null;
            }
            return launcher.Finished ? launcher.Result : null;
        }

        /// <summary>Waits for the end of one function run.</summary>
        private class WaitingLauncher : IAsynchronousServiceLauncher
        {
            private readonly ManualResetEvent finished = new ManualResetEvent(false);

            public object[] Result { get; private set; }

            public bool Finished
            {
                get { return finished.WaitOne(0); }
            }

            public bool Wait(int timeoutMilliseconds)
            {
                return finished.WaitOne(timeoutMilliseconds);
            }

            public void NotifyAsynchronousServiceExecutionFinished(string serviceId, IServiceOwner owner, object[] result)
            {
                Result = result;
                finished.Set();
            }
        }

        #endregion

        #region Device view

        /// <summary>
        /// The device view the frame shows: the GUI manager's "DeviceView" panel when it has one,
        /// else a plain view of the connection state and the device states.
        /// </summary>
        public Control DeviceView
        {
            get
            {
                if (deviceView == null)
                {
                    if (guiManager != null && guiManager.ContainsPanel("DeviceView"))
                    {
                        deviceView = guiManager.OpenPanel("DeviceView") as Control;
                    }
                    if (deviceView == null)
                    {
                        deviceView = new FortisDeviceView(this);
                    }
                }
                return deviceView;
            }
        }

        #endregion

        #region Loading

        private static XmlDocument LoadXml(string path)
        {
            XmlDocument document = new XmlDocument();
            document.XmlResolver = null;
            using (XmlReader reader = XmlReader.Create(path, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
            {
                document.Load(reader);
            }
            return document;
        }

        private static IEnumerable<XmlElement> Children(XmlElement parent, string name)
        {
            foreach (XmlNode node in parent.ChildNodes)
            {
                XmlElement element = node as XmlElement;
                if (element != null && element.LocalName == name)
                {
                    yield return element;
                }
            }
        }

        /// <summary>DRIVE_PORT when set, else the port of the modules file's &lt;Physical defaultPort&gt;.</summary>
        private static int ReadPort(XmlElement root)
        {
            int port;
            string setting = Environment.GetEnvironmentVariable(DrivePortVariable);
            if (!string.IsNullOrEmpty(setting) && int.TryParse(setting, NumberStyles.Integer, CultureInfo.InvariantCulture, out port) && port > 0)
            {
                return port;
            }
            foreach (XmlElement protocols in Children(root, "Protocols"))
            {
                foreach (XmlElement physical in Children(protocols, "Physical"))
                {
                    if (int.TryParse(physical.GetAttribute("defaultPort"), NumberStyles.Integer, CultureInfo.InvariantCulture, out port))
                    {
                        return port;
                    }
                }
            }
            return 0;
        }

        private string ElementId(XmlElement element)
        {
            return DomainId + element.GetAttribute("id");
        }

        /// <summary>A class named in the data files, looked up in the program; null when it is not in the build.</summary>
        private static Type FindClass(string fullName)
        {
            if (string.IsNullOrEmpty(fullName))
            {
                return null;
            }
            Type type = typeof(FortisDtmStart).Assembly.GetType(fullName, false);
            if (type != null)
            {
                return type;
            }
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                type = assembly.GetType(fullName, false);
                if (type != null)
                {
                    return type;
                }
            }
            return null;
        }

        /// <summary>Creates the bricks of the modules file (they register themselves when the kernel starts).</summary>
        private void CreateElements(XmlElement root)
        {
            foreach (XmlElement element in Children(root, "Element"))
            {
                string id = ElementId(element);
                string kind = element.GetAttribute("kind");
                ArchitectureElement brick;
                switch (kind)
                {
                    case "SystemDevice":
                        systemDevice = new SystemDeviceBrick(id, kernel);
                        devices[SystemOwnerId] = systemDevice;
                        brick = systemDevice;
                        break;
                    case "Device":
                        DeviceBrick device = new DeviceBrick(id, element.GetAttribute("deviceId"), kernel);
                        devices[device.DeviceId] = device;
                        brick = device;
                        break;
                    case "ParameterModel":
                        brick = CreateParametersManager(id, element.GetAttribute("class"));
                        break;
                    case "Functions":
                        functionsManager = new FunctionsManagerBrick(id, kernel);
                        brick = functionsManager;
                        break;
                    case "GUIManager":
                        guiManager = new GUIManagerBrick(id, kernel);
                        brick = guiManager;
                        break;
                    case "DependencyEngine":
                        brick = new DependenciesEngine.DependencyEngineBrick(id, kernel);
                        break;
                    case "Element":
                        brick = CreateElementOfClass(id, element.GetAttribute("class"));
                        if (brick == null)
                        {
                            continue;
                        }
                        break;
                    default:
                        loadMessages.Add("Unknown element kind '" + kind + "' for " + id + ".");
                        continue;
                }
                kernel.RegisterElement(brick);
                elements.Add(brick);
            }
        }

        /// <summary>A brick of a module named by its class (constructor (id, kernel)); null (and a message) when the class is not in the build.</summary>
        private ArchitectureElement CreateElementOfClass(string id, string className)
        {
            Type type = FindClass(className);
            ConstructorInfo constructor = type != null && typeof(ArchitectureElement).IsAssignableFrom(type) && !type.IsAbstract
                ? type.GetConstructor(new[] { typeof(string), typeof(IKernel) })
                : null;
            if (constructor == null)
            {
                loadMessages.Add(id + ": " + className + " is not in the build; the element is not created.");
                return null;
            }
            try
            {
                return (ArchitectureElement)constructor.Invoke(new object[] { id, kernel });
            }
            catch (TargetInvocationException exception)
            {
                loadMessages.Add(id + ": " + className + " could not be created (" + (exception.InnerException ?? exception).Message + ").");
                return null;
            }
        }

        /// <summary>The parameters manager class named in the data (e.g. the drive's own), else the plain one.</summary>
        private ParametersManagerBrick CreateParametersManager(string id, string className)
        {
            Type type = FindClass(className);
            if (type != null && typeof(ParametersManagerBrick).IsAssignableFrom(type) && !type.IsAbstract)
            {
                try
                {
                    ParametersManagerBrick brick;
                    ConstructorInfo withId = type.GetConstructor(new[] { typeof(string), typeof(IKernel) });
                    if (withId != null)
                    {
                        brick = (ParametersManagerBrick)withId.Invoke(new object[] { id, kernel });
                    }
                    else
                    {
                        brick = (ParametersManagerBrick)Activator.CreateInstance(type);
                        brick.Initialize(id, kernel);
                    }
                    return brick;
                }
                catch (Exception exception)
                {
                    Exception inner = exception is TargetInvocationException && exception.InnerException != null ? exception.InnerException : exception;
                    loadMessages.Add(id + ": " + className + " could not be created (" + inner.Message + "); the plain parameters manager is used.");
                }
            }
            else if (!string.IsNullOrEmpty(className))
            {
                loadMessages.Add(id + ": " + className + " is not in the build; the plain parameters manager is used.");
            }
            return new ParametersManagerBrick(id, kernel);
        }

        /// <summary>Loads the &lt;Model file&gt; files of every parameter model element (paths relative to the data folder).</summary>
        private void LoadModels(XmlElement root)
        {
            foreach (XmlElement element in Children(root, "Element"))
            {
                ParametersManagerBrick brick = kernel.ElementsProvider.GetElement(ElementId(element)) as ParametersManagerBrick;
                if (brick == null)
                {
                    continue;
                }
                foreach (XmlElement model in Children(element, "Model"))
                {
                    string file = Path.Combine(dataFolder, model.GetAttribute("file"));
                    try
                    {
                        brick.LoadModelFromResource(element.GetAttribute("id"), file, null);
                    }
                    catch (Exception exception)
                    {
                        loadMessages.Add(brick.Id + ": model file " + model.GetAttribute("file") + " not loaded (" + exception.Message + ").");
                    }
                }
            }
        }

        /// <summary>Puts each device element of the modules file given outside the topology (kind Device, parent) under its parent.</summary>
        private void WireDevices(XmlElement root)
        {
            foreach (XmlElement element in Children(root, "Element"))
            {
                string parentId = element.GetAttribute("parent");
                DeviceBrick device = kernel.ElementsProvider.GetElement(ElementId(element)) as DeviceBrick;
                DeviceBrick parent = GetDevice(parentId) as DeviceBrick;
                if (device != null && parent != null)
                {
                    parent.AddSubDevice(device);
                    if (!string.IsNullOrEmpty(element.GetAttribute("module")))
                    {
                        device.ModuleFolder = element.GetAttribute("module");
                    }
                }
            }
            if (systemDevice != null && systemDevice.SubDevices.Count > 0)
            {
                systemDevice.TopologyCreated = true;
            }
        }

        /// <summary>Keeps each &lt;Mirror element a b&gt; pair of attributes equal (one state kept at two paths).</summary>
        private void CreateMirrors(XmlElement root)
        {
            foreach (XmlElement mirror in Children(root, "Mirror"))
            {
                ParametersManagerBrick brick = kernel.ElementsProvider.GetElement(DomainId + mirror.GetAttribute("element")) as ParametersManagerBrick;
                IAttribute a = brick != null ? brick.GetAttribute(mirror.GetAttribute("a")) : null;
                IAttribute b = brick != null ? brick.GetAttribute(mirror.GetAttribute("b")) : null;
                if (a == null || b == null)
                {
                    loadMessages.Add("Mirror " + mirror.GetAttribute("a") + " / " + mirror.GetAttribute("b") + ": attribute missing.");
                    continue;
                }
                mirrors.Add(new KeyValuePair<IAttribute, IAttribute>(a, b));
                a.ValueChanged += OnMirroredValueChanged;
                b.ValueChanged += OnMirroredValueChanged;
            }
        }

        private void OnMirroredValueChanged(object sender, IAttribute attribute)
        {
            foreach (KeyValuePair<IAttribute, IAttribute> pair in mirrors)
            {
                IAttribute other = ReferenceEquals(pair.Key, attribute) ? pair.Value : ReferenceEquals(pair.Value, attribute) ? pair.Key : null;
                if (other != null && other.AsString() != attribute.AsString())
                {
                    other.ChangeFromString(this, attribute.AsString(), true);
                }
            }
        }

        /// <summary>
        /// Creates the protocols manager with the protocols of the modules file (the program's DTS
        /// protocol) and the physical link to 127.0.0.1 at the drive port; the first protocol is
        /// the one the Connect function activates.
        /// </summary>
        private void CreateProtocols(XmlElement root)
        {
            foreach (XmlElement protocols in Children(root, "Protocols"))
            {
                protocolsManager = new ProtocolsManagerBrick(kernel, DomainId + protocols.GetAttribute("id"));
                protocolsManager.UserConnectionInfo = new object[] { DriveHostAddress, drivePort };
                if (!string.IsNullOrEmpty(protocols.GetAttribute("id")))
                {
                    kernel.ElementsProvider.RegisterElement(protocolsManager.Id, protocolsManager);
                }
                foreach (XmlElement protocol in Children(protocols, "Protocol"))
                {
                    RENLAVO.ProtMgr.Communication.Protocol created = CreateProtocolObject(protocol.GetAttribute("class")) as RENLAVO.ProtMgr.Communication.Protocol;
                    if (created != null)
                    {
                        protocolsManager.RegisterProtocol(created);
                    }
                }
                foreach (XmlElement physical in Children(protocols, "Physical"))
                {
                    PhysicalProtocol created = CreateProtocolObject(physical.GetAttribute("class")) as PhysicalProtocol;
                    if (created != null)
                    {
                        created.ConnectionInfo = new object[] { DriveHostAddress, (ushort)drivePort };
                        protocolsManager.SetPhysicalProtocol(created);
                    }
                }
                if (systemDevice != null)
                {
                    systemDevice.ProtocolsManager = protocolsManager;
                }
            }
        }

        /// <summary>A protocol class created with (kernel, protocols manager); null (and a message) when it is not in the build.</summary>
        private object CreateProtocolObject(string className)
        {
            Type type = FindClass(className);
            ConstructorInfo constructor = type != null ? type.GetConstructor(new[] { typeof(IKernel), typeof(ProtocolsManagerBrick) }) : null;
            if (constructor == null)
            {
                loadMessages.Add("Protocol class " + className + " is not in the build.");
                return null;
            }
            return constructor.Invoke(new object[] { kernel, protocolsManager });
        }

        #endregion

        #region Device modules

        /// <summary>The &lt;DeviceModule&gt; of the modules file for a module folder the topology names (e.g. "data\Drive.V1"), or null.</summary>
        private XmlElement FindDeviceModule(string moduleFolder)
        {
            string wanted = NormalizeFolder(moduleFolder);
            foreach (XmlElement module in deviceModules)
            {
                foreach (string pattern in module.GetAttribute("folder").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string folder = NormalizeFolder(pattern);
                    if (folder.EndsWith("*", StringComparison.Ordinal)
                        ? wanted.StartsWith(folder.Substring(0, folder.Length - 1), StringComparison.OrdinalIgnoreCase)
                        : string.Equals(wanted, folder, StringComparison.OrdinalIgnoreCase))
                    {
                        return module;
                    }
                }
            }
            return null;
        }

        private static string NormalizeFolder(string folder)
        {
            return (folder ?? string.Empty).Trim().Replace('\\', '/').TrimEnd('/');
        }

        /// <summary>
        /// Creates the bricks of a device module (device, parameter models, other bricks) for a
        /// device path, loads their models from the module's folder, puts the device under its
        /// parent and registers the device's services.
        /// </summary>
        private IDeviceBrick LoadDeviceModule(SystemDeviceBrick system, string devicePath, string moduleFolder)
        {
            XmlElement module = FindDeviceModule(moduleFolder);
            if (module == null)
            {
                loadMessages.Add(devicePath + ": no device module for " + moduleFolder + " in " + ModulesFile + ".");
                return null;
            }
            string folder = NormalizeFolder(moduleFolder);
            string absoluteFolder = Path.GetFullPath(Path.Combine(binFolder, folder));
            kernel.SetModuleDataFolder(devicePath, absoluteFolder);

            DeviceBrick device = null;
            List<ArchitectureElement> created = new List<ArchitectureElement>();
            foreach (XmlElement element in Children(module, "Element"))
            {
                string id = DomainId + element.GetAttribute("id").Replace("{device}", devicePath);
                ArchitectureElement brick;
                switch (element.GetAttribute("kind"))
                {
                    case "Device":
                        device = new DeviceBrick(id, devicePath, kernel);
                        brick = device;
                        break;
                    case "ParameterModel":
                        brick = CreateParametersManager(id, element.GetAttribute("class"));
                        break;
                    default:
                        brick = CreateElementOfClass(id, element.GetAttribute("class"));
                        break;
                }
                if (brick == null)
                {
                    continue;
                }
                if (element.HasAttribute("config"))
                {
                    brick.LoadConfiguration(Path.Combine(absoluteFolder, element.GetAttribute("config")));
                }
                kernel.RegisterElement(brick);
                brick.Initialize();
                created.Add(brick);
                foreach (XmlElement model in Children(element, "Model"))
                {
                    ParametersManagerBrick parameters = brick as ParametersManagerBrick;
                    if (parameters == null)
                    {
                        continue;
                    }
                    try
                    {
                        parameters.LoadModelFromResource(folder, Path.Combine(absoluteFolder, model.GetAttribute("file")), null);
                    }
                    catch (Exception exception)
                    {
                        loadMessages.Add(id + ": model file " + model.GetAttribute("file") + " not loaded (" + exception.Message + ").");
                    }
                }
            }
            moduleElements[devicePath] = created;
            if (device == null)
            {
                UnloadDeviceModule(devicePath);
                loadMessages.Add(devicePath + ": the module " + moduleFolder + " has no device.");
                return null;
            }

            device.ModuleFolder = moduleFolder;
            int separator = devicePath.LastIndexOf('$');
            DeviceBrick parent = (separator > 0 ? GetDevice(devicePath.Substring(0, separator)) : null) as DeviceBrick ?? system;
            parent.AddSubDevice(device);
            devices[devicePath] = device;
            RegisterServicesOf(devicePath, device);
            if (guiManager != null)
            {
                // The device's ports are given to every screen as the frame does (REGISTER_CLIENT#<device>).
                foreach (string panel in guiManager.PanelIds)
                {
                    guiManager.SetFunctionalProperty(panel, "REGISTER_CLIENT#" + devicePath, new object[] { devicePath, device.ExtraDataParametersManager, device.ParametersManager });
                }
            }
            return device;
        }

        /// <summary>Releases the bricks of a device module (their services go with them).</summary>
        private void UnloadDeviceModule(string devicePath)
        {
            List<ArchitectureElement> created;
            if (devicePath == null || !moduleElements.TryGetValue(devicePath, out created))
            {
                return;
            }
            IDeviceBrick device = GetDevice(devicePath);
            foreach (KeyValuePair<string, Service> function in functionServices.Where(f => ReferenceEquals(f.Value.Owner, device)).ToList())
            {
                functionsManager.functionsProvider.UnregisterFunction(function.Key);
                functionServices.Remove(function.Key);
            }
            registeredServices.RemoveAll(service => ReferenceEquals(service.Owner, device));
            for (int i = created.Count - 1; i >= 0; i--)
            {
                created[i].Release();
                kernel.ElementsProvider.UnregisterElement(created[i].Id);
            }
            moduleElements.Remove(devicePath);
            devices.Remove(devicePath);
            kernel.SetModuleDataFolder(devicePath, null);
        }

        /// <summary>The loader the system device uses to apply a topology.</summary>
        private class DeviceModuleLoader : IDeviceModuleLoader
        {
            private readonly FortisDtmStart start;

            public DeviceModuleLoader(FortisDtmStart start)
            {
                this.start = start;
            }

            public IDeviceBrick LoadDevice(SystemDeviceBrick systemDevice, string devicePath, string moduleFolder)
            {
                return start.LoadDeviceModule(systemDevice, devicePath, moduleFolder);
            }

            public void UnloadDevice(SystemDeviceBrick systemDevice, IDeviceBrick device)
            {
                start.UnloadDeviceModule(device != null ? device.DeviceId : null);
            }
        }

        #endregion

        #region Services

        /// <summary>
        /// Finds every non-abstract service class of the program (classes joining the build later are
        /// found the same way) and reads the owner map; classes the map does not place are listed.
        /// </summary>
        private void FindServiceTypes(XmlElement ownersRoot)
        {
            ownerMap = new ServiceOwnerMap(ownersRoot);
            Type[] types;
            try
            {
                types = typeof(FortisDtmStart).Assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException exception)
            {
                types = exception.Types.Where(t => t != null).ToArray();
            }

            serviceTypes = types
                .Where(t => t.IsClass && !t.IsAbstract && !t.ContainsGenericParameters && typeof(Service).IsAssignableFrom(t))
                .OrderBy(t => t.FullName, StringComparer.Ordinal)
                .ToList();
            foreach (Type type in serviceTypes)
            {
                if (ownerMap.GetOwner(type) == null)
                {
                    notRegistered.Add(type.FullName + ": no owner in " + ServiceOwnersFile + ".");
                }
            }
        }

        /// <summary>Lists the service classes whose device is not loaded (they are registered when it is).</summary>
        private void ReportServicesWaitingForTheirDevice()
        {
            foreach (Type type in serviceTypes)
            {
                string ownerId = ownerMap.GetOwner(type);
                if (ownerId != null && ownerId != "none" && GetDevice(ownerId) == null)
                {
                    notRegistered.Add(type.FullName + ": its device " + ownerId + " is not loaded.");
                }
            }
        }

        /// <summary>Creates the services the owner map gives to the device and registers each on its owner by its id.</summary>
        private void RegisterServicesOf(string ownerId, DeviceBrick owner)
        {
            foreach (Type type in serviceTypes)
            {
                if (ownerMap.GetOwner(type) != ownerId)
                {
                    continue;
                }
                Service service;
                try
                {
                    service = CreateService(type, owner);
                }
                catch (Exception exception)
                {
                    Exception inner = exception is TargetInvocationException && exception.InnerException != null ? exception.InnerException : exception;
                    notRegistered.Add(type.FullName + ": its constructor failed (" + inner.GetType().Name + ": " + inner.Message + ").");
                    continue;
                }
                if (service == null)
                {
                    notRegistered.Add(type.FullName + ": no constructor taking its owner (" + ownerId + ").");
                    continue;
                }
                if (string.IsNullOrEmpty(service.Id))
                {
                    notRegistered.Add(type.FullName + ": no service id.");
                    continue;
                }

                // A service may register on another element than the one it was given (e.g. on its device's parent).
                ArchitectureElement actualOwner = service.Owner as ArchitectureElement ?? owner;
                Service existing = actualOwner.GetService(service.Id);
                if (existing != null)
                {
                    if (IsDefault(existing.GetType()) || !IsDefault(type))
                    {
                        notRegistered.Add(type.FullName + ": id " + service.Id + " on " + ownerId + " is already served by " + existing.GetType().FullName + ".");
                        continue;
                    }
                    registeredServices.Remove(existing);
                    notRegistered.Add(existing.GetType().FullName + ": id " + service.Id + " on " + ownerId + " is served by the default service " + type.FullName + ".");
                }
                actualOwner.RegisterService(service);
                registeredServices.Add(service);

                // A user function (menu entry) is also given to the functions manager under its function id (its
                // function model id, e.g. RENLAVO.SysDev.System.EditTopologyService's "EditTopologyDialog", unless that names the whole model: then its
                // service id); the first owner wins (the system's before the devices').
                RENLAVO.SysDev.Device.FunctionService function = service as RENLAVO.SysDev.Device.FunctionService;
                string functionId = function == null || string.IsNullOrEmpty(function.FunctionModelId) || function.FunctionModelId == FunctionsModelId ? service.Id : function.FunctionModelId;
                if (function != null && functionsManager != null && !functionServices.ContainsKey(functionId))
                {
                    functionsManager.RegisterFunction(functionId, service);
                    functionServices[functionId] = service;
                }
            }
        }

        /// <summary>True unless the class carries [DefaultService(false)].</summary>
        private static bool IsDefault(Type type)
        {
            object[] attributes = type.GetCustomAttributes(typeof(DefaultServiceAttribute), true);
            return attributes.Length == 0 || ((DefaultServiceAttribute)attributes[0]).IsDefault;
        }

        /// <summary>Creates the service with the constructor whose parameters are all its owner (or the kernel); null when there is none.</summary>
        private Service CreateService(Type type, DeviceBrick owner)
        {
            ConstructorInfo[] constructors = type.GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            foreach (ConstructorInfo constructor in constructors.OrderBy(c => c.GetParameters().Length))
            {
                ParameterInfo[] parameters = constructor.GetParameters();
                if (parameters.Length == 0 || constructor.IsPrivate)
                {
                    continue;
                }
                object[] values = new object[parameters.Length];
                bool usable = true;
                for (int i = 0; i < parameters.Length && usable; i++)
                {
                    Type parameterType = parameters[i].ParameterType;
                    if (parameterType.IsInstanceOfType(owner))
                    {
                        values[i] = owner;
                    }
                    else if (parameterType.IsInstanceOfType(kernel))
                    {
                        values[i] = kernel;
                    }
                    else
                    {
                        usable = false;
                    }
                }
                if (usable)
                {
                    return (Service)constructor.Invoke(values);
                }
            }
            return null;
        }

        /// <summary>data/ServiceOwners.xml: namespace (longest match) or class → owner id.</summary>
        private class ServiceOwnerMap
        {
            private readonly Dictionary<string, string> namespaces = new Dictionary<string, string>(StringComparer.Ordinal);
            private readonly Dictionary<string, string> classes = new Dictionary<string, string>(StringComparer.Ordinal);

            public ServiceOwnerMap(XmlElement root)
            {
                foreach (XmlElement entry in Children(root, "Namespace"))
                {
                    namespaces[entry.GetAttribute("name")] = entry.GetAttribute("owner");
                }
                foreach (XmlElement entry in Children(root, "Class"))
                {
                    classes[entry.GetAttribute("name")] = entry.GetAttribute("owner");
                }
            }

            public string GetOwner(Type type)
            {
                string owner;
                if (classes.TryGetValue(type.FullName, out owner))
                {
                    return owner;
                }
                string name = type.Namespace ?? string.Empty;
                while (name.Length > 0)
                {
                    if (namespaces.TryGetValue(name, out owner))
                    {
                        return owner;
                    }
                    int dot = name.LastIndexOf('.');
                    name = dot < 0 ? string.Empty : name.Substring(0, dot);
                }
                return null;
            }
        }

        #endregion

        /// <summary>Stops the services (going offline first when connected) and releases the bricks.</summary>
        public void Dispose()
        {
            if (disposed)
            {
                return;
            }
            disposed = true;
            try
            {
                if (IsSynchronized && functionsManager != null && functionsManager.functionsProvider.GetFunctionService(DisconnectFunctionId) != null)
                {
                    RunFunction(DisconnectFunctionId, 30000);
                }
            }
            finally
            {
                if (protocolsManager != null)
                {
                    protocolsManager.ReleaseProtocol();
                }
                Application.ThreadException -= OnThreadException;
                kernel.Stop();
            }
        }

        /// <summary>
        /// An exception on the UI thread is reported as an error and the view stays (Mono closes the
        /// window otherwise, e.g. on HMIDeviceLibrary's ShadowPanel's Windows-only GetWindowDC).
        /// </summary>
        private void OnThreadException(object sender, ThreadExceptionEventArgs e)
        {
            kernel.ServicesManager.NotifyError(ErrorLevel.ERROR, e.Exception.GetType().Name + ": " + e.Exception.Message);
        }
    }
}
