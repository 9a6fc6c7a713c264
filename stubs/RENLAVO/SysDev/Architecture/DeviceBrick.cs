// Stand-in for the missing device-architecture library: DeviceBrick, a device of the system with its links and its per-device service registry.
using System;
using System.Collections.Generic;
using System.Threading;
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Services;
using DD.FM.Architecture;
using DD.ProtMgr.Architecture;
using GUIManager.Architecture;
using ParametersManager.Architecture;

namespace RENLAVO.SysDev.Architecture
{
    /// <summary>
    /// A device brick. Its element id follows "&lt;DomainId&gt;#&lt;ModuleInst&gt;#&lt;Module&gt;.DD.&lt;Name&gt;";
    /// links not set explicitly are found in the kernel by the same convention: the parameters
    /// manager at "&lt;prefix&gt;.CD.ParameterModel", the extra-data one at
    /// "&lt;prefix&gt;.CD.ExtraData.ParameterModel" (else the parent's), the functions manager at
    /// "&lt;DomainId&gt;#FunctionModule#FunctionModule.DD.UserFunctions", the protocols manager is the
    /// parent's (else the kernel's). Services registered on the brick by their id are run through
    /// the device-service methods.
    /// </summary>
    public class DeviceBrick : ArchitectureElement, IDeviceBrick
    {
        /// <summary>Element id suffix of a device's parameters manager, after the module prefix.</summary>
        public const string ParameterModelSuffix = ".CD.ParameterModel";

        /// <summary>Element id suffix of a device's extra-data parameters manager, after the module prefix.</summary>
        public const string ExtraDataParameterModelSuffix = ".CD.ExtraData.ParameterModel";

        /// <summary>Element id of the functions manager, after the domain id.</summary>
        public const string FunctionManagerPath = "#FunctionModule#FunctionModule.DD.UserFunctions";

        /// <summary>Element id of the GUI manager, after the domain id.</summary>
        public const string GuiManagerPath = "#GUIModule#GUIModule.CD.GUIManager";

        private readonly object sync = new object();
        private readonly Dictionary<string, IDeviceBrick> subDevices = new Dictionary<string, IDeviceBrick>();
        private readonly HashSet<string> initializedServices = new HashSet<string>();

        /// <summary>The synchronous services running on this thread, callers first.</summary>
        [ThreadStatic]
        private static List<Service> executing;

        private string deviceId;
        private IDeviceBrick parentDevice;
        private IProtocolsManagerPort protocolsManagerPort;
        private IParametersManagerPort parametersManagerPort;
        private IParametersManagerPort extraDataParametersManagerPort;
        private FunctionsManagerBrick functionsManagerBrick;
        private GUIManagerBrick guiManagerBrick;
        private bool? scopeSupported;

        public DeviceBrick()
        {
        }

        /// <summary>When false, the topology events are not sent to the frame application.</summary>
        public bool NotifyFDTEnabled { get; set; }

        public DeviceBrick(string id, IKernel kernel)
            : base(id, kernel)
        {
        }

        public DeviceBrick(string id, string deviceId, IKernel kernel)
            : base(id, kernel)
        {
            this.deviceId = deviceId;
        }

        /// <summary>Id of the device in the device tree ("System", "DEV#Drive", "DEV#Drive$DEV#OB1").</summary>
        public virtual string DeviceId
        {
            get { return deviceId; }
            set { deviceId = value; }
        }

        /// <summary>Folder of the module the device was loaded from (e.g. "data\Drive.V1"), if any.</summary>
        public string ModuleFolder { get; set; }

        /// <summary>Id prefix of the device's module ("&lt;DomainId&gt;#&lt;ModuleInst&gt;#&lt;Module&gt;").</summary>
        public string ModuleElementPrefix
        {
            get
            {
                string elementId = Id;
                if (string.IsNullOrEmpty(elementId))
                {
                    return null;
                }
                int index = elementId.LastIndexOf(".DD.", StringComparison.Ordinal);
                if (index < 0)
                {
                    index = elementId.LastIndexOf(".CD.", StringComparison.Ordinal);
                }
                return index < 0 ? elementId : elementId.Substring(0, index);
            }
        }

        #region Links

        public virtual IProtocolsManagerPort ProtocolsManager
        {
            get
            {
                if (protocolsManagerPort != null)
                {
                    return protocolsManagerPort;
                }
                IDeviceBrick parent = ParentDevice;
                if (parent != null && !ReferenceEquals(parent, this))
                {
                    return parent.ProtocolsManager;
                }
                if (kernel != null)
                {
                    IList<IProtocolsManagerPort> ports = kernel.ElementsProvider.GetElements<IProtocolsManagerPort>();
                    if (ports != null && ports.Count > 0)
                    {
                        return ports[0];
                    }
                }
                return null;
            }
            set { protocolsManagerPort = value; }
        }

        public IProtocolsManagerPort ProtocolManager
        {
            get { return ProtocolsManager; }
            set { ProtocolsManager = value; }
        }

        public IProtocolsManagerPort protocolsManager
        {
            get { return ProtocolsManager; }
            set { ProtocolsManager = value; }
        }

        public virtual IParametersManagerPort ParametersManager
        {
            get
            {
                if (parametersManagerPort == null)
                {
                    parametersManagerPort = FindParametersManager(ModuleElementPrefix + ParameterModelSuffix);
                }
                return parametersManagerPort;
            }
            set { parametersManagerPort = value; }
        }

        public IParametersManagerPort parametersManager
        {
            get { return ParametersManager; }
            set { ParametersManager = value; }
        }

        public virtual IParametersManagerPort ExtraDataParametersManager
        {
            get
            {
                if (extraDataParametersManagerPort == null)
                {
                    extraDataParametersManagerPort = FindParametersManager(ModuleElementPrefix + ExtraDataParameterModelSuffix);
                }
                if (extraDataParametersManagerPort == null)
                {
                    // A device without extra data of its own uses the system's (Environment).
                    IDeviceBrick parent = ParentDevice;
                    if (parent != null && !ReferenceEquals(parent, this))
                    {
                        return parent.ExtraDataParametersManager;
                    }
                }
                return extraDataParametersManagerPort;
            }
            set { extraDataParametersManagerPort = value; }
        }

        public IParametersManagerPort extraDataParametersManager
        {
            get { return ExtraDataParametersManager; }
            set { ExtraDataParametersManager = value; }
        }

        public virtual FunctionsManagerBrick FunctionManager
        {
            get
            {
                if (functionsManagerBrick == null && kernel != null)
                {
                    functionsManagerBrick = FindBrick<FunctionsManagerBrick>(kernel.DomainId + FunctionManagerPath);
                }
                return functionsManagerBrick;
            }
            set { functionsManagerBrick = value; }
        }

        public FunctionsManagerBrick functionManager
        {
            get { return FunctionManager; }
            set { FunctionManager = value; }
        }

        /// <summary>The GUI manager (panels and their functional properties).</summary>
        public virtual GUIManagerBrick guiManager
        {
            get
            {
                if (guiManagerBrick == null && kernel != null)
                {
                    guiManagerBrick = FindBrick<GUIManagerBrick>(kernel.DomainId + GuiManagerPath);
                }
                return guiManagerBrick;
            }
            set { guiManagerBrick = value; }
        }

        public GUIManagerBrick GuiManager
        {
            get { return guiManager; }
            set { guiManager = value; }
        }

        /// <summary>Parent device; a device without parent (the root) is its own parent.</summary>
        public virtual IDeviceBrick ParentDevice
        {
            get { return parentDevice ?? this; }
            set { parentDevice = value; }
        }

        /// <summary>Sub-devices by their device id.</summary>
        public IDictionary<string, IDeviceBrick> SubDevices
        {
            get { return subDevices; }
        }

        /// <summary>
        /// True when the device offers an oscilloscope: set explicitly, else true when a scope
        /// service ("ScopeSynchro" or "DeviceGetScopeData") is registered on the device.
        /// </summary>
        public virtual bool ScopeSupported
        {
            get
            {
                if (scopeSupported.HasValue)
                {
                    return scopeSupported.Value;
                }
                return GetService("ScopeSynchro") != null || GetService("DeviceGetScopeData") != null;
            }
            set { scopeSupported = value; }
        }

        /// <summary>Adds a sub-device under its device id and makes this device its parent.</summary>
        public virtual void AddSubDevice(IDeviceBrick device)
        {
            if (device == null)
            {
                throw new ArgumentNullException("device");
            }
            string key = device.DeviceId ?? device.Id;
            lock (sync)
            {
                subDevices[key] = device;
            }
            DeviceBrick brick = device as DeviceBrick;
            if (brick != null)
            {
                brick.ParentDevice = this;
                if (brick.protocolsManagerPort == null && protocolsManagerPort != null)
                {
                    brick.protocolsManagerPort = protocolsManagerPort;
                }
            }
        }

        /// <summary>Removes the sub-device with that device id; false when there is none.</summary>
        public virtual bool RemoveSubDevice(string subDeviceId)
        {
            IDeviceBrick device;
            lock (sync)
            {
                if (subDeviceId == null || !subDevices.TryGetValue(subDeviceId, out device))
                {
                    return false;
                }
                subDevices.Remove(subDeviceId);
            }
            DeviceBrick brick = device as DeviceBrick;
            if (brick != null && ReferenceEquals(brick.parentDevice, this))
            {
                brick.parentDevice = null;
            }
            return true;
        }

        /// <summary>The device with that device id in this device's tree (itself included), or null.</summary>
        public IDeviceBrick FindDevice(string searchedDeviceId)
        {
            if (searchedDeviceId == null)
            {
                return null;
            }
            if (searchedDeviceId == DeviceId)
            {
                return this;
            }
            foreach (IDeviceBrick device in new List<IDeviceBrick>(subDevices.Values))
            {
                if (device.DeviceId == searchedDeviceId)
                {
                    return device;
                }
                DeviceBrick brick = device as DeviceBrick;
                if (brick != null)
                {
                    IDeviceBrick found = brick.FindDevice(searchedDeviceId);
                    if (found != null)
                    {
                        return found;
                    }
                }
            }
            return null;
        }

        /// <summary>The root of the device tree: parents are followed until a device is its own parent.</summary>
        public IDeviceBrick GetRootDevice()
        {
            IDeviceBrick current = this;
            HashSet<IDeviceBrick> visited = new HashSet<IDeviceBrick>();
            while (visited.Add(current))
            {
                IDeviceBrick parent = current.ParentDevice;
                if (parent == null || ReferenceEquals(parent, current))
                {
                    break;
                }
                current = parent;
            }
            return current;
        }

        /// <summary>The brick at that path, else the first brick of that type.</summary>
        private T FindBrick<T>(string path) where T : class
        {
            T brick = kernel.ElementsProvider.ContainsElement(path) ? kernel.ElementsProvider.GetElement(path) as T : null;
            IList<T> bricks = brick == null ? kernel.ElementsProvider.GetElements<T>() : null;
            return bricks != null && bricks.Count > 0 ? bricks[0] : brick;
        }

        private IParametersManagerPort FindParametersManager(string elementId)
        {
            if (kernel == null || string.IsNullOrEmpty(elementId) || !kernel.ElementsProvider.ContainsElement(elementId))
            {
                return null;
            }
            object element = kernel.ElementsProvider.GetElement(elementId);
            ParametersManagerBrick brick = element as ParametersManagerBrick;
            if (brick != null)
            {
                return brick.parameterManagerPort;
            }
            return element as IParametersManagerPort;
        }

        #endregion

        #region Device services

        /// <summary>True when a synchronous service with that id is registered on the device.</summary>
        public bool SynchronousServiceExists(string serviceId)
        {
            return GetService(serviceId) is SynchronousService;
        }

        /// <summary>True when an asynchronous service with that id is registered on the device.</summary>
        public bool AsynchronousServiceExists(string serviceId)
        {
            return GetService(serviceId) is AsynchronousService;
        }

        /// <summary>
        /// First step of a split run (Init / Execute / End): runs the service's BeforeExecute.
        /// False when there is no such synchronous service or BeforeExecute refused.
        /// </summary>
        public bool InitSynchronousDeviceService(string serviceId, params object[] arguments)
        {
            SynchronousService service = GetService(serviceId) as SynchronousService;
            if (service == null)
            {
                return false;
            }
            if (!service.BeforeExecute())
            {
                return false;
            }
            lock (sync)
            {
                initializedServices.Add(serviceId);
            }
            return true;
        }

        /// <summary>
        /// Runs a synchronous service of the device. After InitSynchronousDeviceService only the
        /// work step runs; otherwise BeforeExecute then the work step. EndExecute runs only through
        /// EndSynchronousDeviceService (a service started here, e.g. a loop launcher, stays on until
        /// then). Null when there is no such service or BeforeExecute refused.
        /// </summary>
        public object[] ExecuteSynchronousDeviceService(string serviceId, params object[] arguments)
        {
            SynchronousService service = GetService(serviceId) as SynchronousService;
            if (service == null)
            {
                return null;
            }
            bool initialized;
            lock (sync)
            {
                initialized = initializedServices.Contains(serviceId);
            }
            if (!initialized && !service.BeforeExecute())
            {
                return null;
            }
            executing = executing ?? new List<Service>();
            executing.Add(service);
            try
            {
                return service.ExecuteCore(arguments);
            }
            finally
            {
                executing.RemoveAt(executing.Count - 1);
            }
        }

        /// <summary>True while the device's synchronous service with that id runs on this thread (it is a caller of the one asking).</summary>
        public bool IsExecutingSynchronousService(string serviceId)
        {
            Service service = GetService(serviceId);
            return service != null && executing != null && executing.Contains(service);
        }

        /// <summary>Last step of a split run: runs the service's EndExecute. False when there is no such service.</summary>
        public bool EndSynchronousDeviceService(string serviceId, params object[] arguments)
        {
            SynchronousService service = GetService(serviceId) as SynchronousService;
            lock (sync)
            {
                initializedServices.Remove(serviceId);
            }
            if (service == null)
            {
                return false;
            }
            service.EndExecute();
            return true;
        }

        /// <summary>
        /// Starts an asynchronous service of the device on its own thread; the launcher is told when
        /// it has finished. False when there is no such service or it already runs.
        /// </summary>
        public bool ExecuteAsynchronousDeviceService(string serviceId, IAsynchronousServiceLauncher launcher, params object[] arguments)
        {
            AsynchronousService service = GetService(serviceId) as AsynchronousService;
            if (service == null)
            {
                return false;
            }
            return service.Start(launcher, arguments);
        }

        /// <summary>Asks an asynchronous service of the device to stop. False when there is no such service.</summary>
        public bool StopAsynchronousDeviceService(string serviceId)
        {
            AsynchronousService service = GetService(serviceId) as AsynchronousService;
            if (service == null)
            {
                return false;
            }
            service.Stop();
            return true;
        }

        /// <summary>
        /// Asks an asynchronous service of the device to stop; the event is set once it has ended
        /// (at once when it does not run or does not exist).
        /// </summary>
        public bool StopAsynchronousDeviceService(string serviceId, EventWaitHandle stoppedEvent)
        {
            AsynchronousService service = GetService(serviceId) as AsynchronousService;
            if (service == null)
            {
                if (stoppedEvent != null)
                {
                    stoppedEvent.Set();
                }
                return false;
            }
            service.Stop(stoppedEvent);
            return true;
        }

        /// <summary>True while an asynchronous service of the device runs.</summary>
        public bool IsServiceRunning(string serviceId)
        {
            AsynchronousService service = GetService(serviceId) as AsynchronousService;
            return service != null && service.IsRunning;
        }

        #endregion

        public override string ToString()
        {
            return DeviceId ?? base.ToString();
        }
    }
}
