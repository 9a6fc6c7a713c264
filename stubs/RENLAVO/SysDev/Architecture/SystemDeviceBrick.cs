// Stand-in for the missing device-architecture library: SystemDeviceBrick, the root device (topology, applicative states, transfers).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Services;
using DD.FM.Architecture;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;

namespace RENLAVO.SysDev.Architecture
{
    /// <summary>
    /// The system device ("System"), root of the device tree. It keeps the topology (model
    /// "Topology" of its parameters manager, configurations *_Temp being edited, *_Current and *_New
    /// applied), applies it by loading and unloading the sub-devices the DeviceModuleToLoad
    /// attributes ask for (through its IDeviceModuleLoader), and answers the applicative states of
    /// the Environment model of its extra-data parameters manager.
    /// </summary>
    public class SystemDeviceBrick : DeviceBrick, ISystemDevice
    {
        public const string SystemDeviceId = "System";
        public const string TopologyModelId = "Topology";
        public const string DeviceModuleToLoadAttributeId = "DeviceModuleToLoad";
        public const string GetDevicesModulesToLoadServiceId = "GetDevicesModulesToLoad";
        public const string DependencyEnginePath = "#DependencyModule#DependencyModule.CD.DependencyEngine";
        public const string IsPS3FdtAttributePath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#IsPS3Fdt";
        public const string SynchronizedAttributePath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value";
        public const string SynchronizedAttributeShortPath = "MDL#Environment|CFG#ApplicativeStates|PRM#Synchronized|ATB#value";
        public const string TopologyCreatedAttributePath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#TopologyCreated";

        /// <summary>The user functions switched off while a transfer (upload, download) runs.</summary>
        public static readonly string[] FunctionsLockedDuringTransfer = new string[]
        {
            "Connect", "Disconnect", "Upload", "Download", "RefreshConfiguration", "EditTopologyDialog",
            "ImportService", "ExportService", "Factory Settings", "SaveConfiguration", "DriveRebootService",
        };

        private const string TempSuffix = "_Temp";
        private const string CurrentSuffix = "_Current";
        private const string NewSuffix = "_New";

        private readonly object topologySync = new object();
        private volatile bool topologyInitialized;
        private bool topologyCreated;
        private DependenciesEngine.IDependenciesEngine dependencies;

        public bool IsLoadingTranslations { get; set; }

        public SystemDeviceBrick()
        {
            DeviceId = SystemDeviceId;
            NotifyFDTEnabled = true;
        }

        public SystemDeviceBrick(string id, IKernel kernel)
            : base(id, SystemDeviceId, kernel)
        {
            NotifyFDTEnabled = true;
        }

        /// <summary>Raised after a topology has been applied.</summary>
        public event TopologyAppliedEventHandler TopologyApplied;

        /// <summary>Loads and unloads the device modules for ApplyTopology.</summary>
        public IDeviceModuleLoader DeviceModuleLoader { get; set; }

        /// <summary>Set while the topology is re-applied because the mode changes between standard and expert.</summary>
        public bool ModeChangingBetweenStandardAndExpert { get; set; }

        /// <summary>True once a topology has been applied (false while one is being applied).</summary>
        public bool IsTopologyInitialized
        {
            get { return topologyInitialized; }
        }

        /// <summary>True once a topology exists: applied with devices, or marked created in Environment.</summary>
        public bool TopologyCreated
        {
            get
            {
                if (topologyCreated)
                {
                    return true;
                }
                IAttribute attribute = GetExtraDataAttribute(TopologyCreatedAttributePath);
                return attribute != null && IsTrue(attribute);
            }
            set { topologyCreated = value; }
        }

        /// <summary>True when the configuration is synchronized with the drive (Synchronized = YES).</summary>
        public bool IsInSynchroMode
        {
            get
            {
                IAttribute attribute = GetExtraDataAttribute(SynchronizedAttributePath) ?? GetExtraDataAttribute(SynchronizedAttributeShortPath);
                return attribute != null && IsTrue(attribute);
            }
        }

        /// <summary>The dependencies engine of the dependency module (null when none is loaded).</summary>
        public DependenciesEngine.IDependenciesEngine dependenciesEngine
        {
            get
            {
                if (dependencies == null && kernel != null)
                {
                    string path = kernel.DomainId + DependencyEnginePath;
                    DependenciesEngine.DependencyEngineBrick brick = null;
                    if (kernel.ElementsProvider.ContainsElement(path))
                    {
                        brick = kernel.ElementsProvider.GetElement(path) as DependenciesEngine.DependencyEngineBrick;
                    }
                    if (brick == null)
                    {
                        IList<DependenciesEngine.DependencyEngineBrick> bricks = kernel.ElementsProvider.GetElements<DependenciesEngine.DependencyEngineBrick>();
                        if (bricks != null && bricks.Count > 0)
                        {
                            brick = bricks[0];
                        }
                    }
                    if (brick != null)
                    {
                        dependencies = brick.dependenciesEngine;
                    }
                }
                return dependencies;
            }
            set { dependencies = value; }
        }

        /// <summary>True when the plug-in runs in its vendor's own frame (Environment attribute IsPS3Fdt).</summary>
        public bool IsPS3FDT()
        {
            IAttribute attribute = GetExtraDataAttribute(IsPS3FdtAttributePath);
            return attribute != null && IsTrue(attribute);
        }

        /// <summary>
        /// Switches the user functions off (transfer starts) or on again (transfer ended) through
        /// the functions manager.
        /// </summary>
        public void ChangeUserActionsStateDuringTransfer(bool inTransfer)
        {
            FunctionsManagerBrick functions = FunctionManager;
            if (functions == null)
            {
                return;
            }
            if (inTransfer)
            {
                functions.DisableFunctions(FunctionsLockedDuringTransfer);
            }
            else
            {
                functions.EnableFunctions(FunctionsLockedDuringTransfer);
            }
        }

        #region Topology

        /// <summary>
        /// Prepares an edit of the topology: the applied configurations (*_Current) are copied into
        /// the edited ones (*_Temp) when a topology exists. Nothing here waits for a database, so
        /// the flag only documents the caller's wish.
        /// </summary>
        public void PrepareForEditTopology(bool waitForEndOfDatabaseReponse)
        {
            lock (topologySync)
            {
                if (TopologyCreated)
                {
                    CopyTopology(CurrentSuffix, TempSuffix);
                }
            }
        }

        /// <summary>The apply of the identification (CheckPhysicalTopology): the topology read from the drive, told to the frame.</summary>
        public bool ApplyTopology(bool fromIdentification, bool notifyFrame = true)
        {
            return ApplyTopology(notifyFrame);
        }

        /// <summary>
        /// Applies the edited topology: runs GetDevicesModulesToLoad, reads the DeviceModuleToLoad
        /// attributes of the *_Temp configurations, has the TopologyService unload the devices no
        /// longer asked for (or asked with another module) and load the new ones, copies *_Temp into
        /// *_Current and *_New, and raises TopologyApplied. With notifyFrame the frame application
        /// gets an "OnTopologyApplied" event.
        /// </summary>
        public bool ApplyTopology(bool notifyFrame)
        {
            bool result;
            lock (topologySync)
            {
                topologyInitialized = false;
                try
                {
                    if (SynchronousServiceExists(GetDevicesModulesToLoadServiceId))
                    {
                        ExecuteSynchronousDeviceService(GetDevicesModulesToLoadServiceId, new object[0]);
                    }

                    Dictionary<string, string> requested = GetRequestedDevices();
                    Dictionary<string, string> loaded = GetLoadedDevices();
                    Dictionary<string, string> toUnload = new Dictionary<string, string>();
                    Dictionary<string, string> toLoad = new Dictionary<string, string>();
                    foreach (KeyValuePair<string, string> device in loaded)
                    {
                        string module;
                        if (!requested.TryGetValue(device.Key, out module) || !SameModule(module, device.Value))
                        {
                            toUnload[device.Key] = device.Value;
                        }
                    }
                    foreach (KeyValuePair<string, string> device in requested)
                    {
                        string module;
                        if (!loaded.TryGetValue(device.Key, out module) || !SameModule(module, device.Value))
                        {
                            toLoad[device.Key] = device.Value;
                        }
                    }

                    TopologyService topologyService = FindTopologyService();
                    if (topologyService != null)
                    {
                        result = topologyService.UpdateTopology(toUnload, toLoad);
                    }
                    else
                    {
                        result = UpdateDevices(toUnload, toLoad);
                    }

                    CopyTopology(TempSuffix, CurrentSuffix);
                    CopyTopology(TempSuffix, NewSuffix);
                    if (requested.Count > 0 || SubDevices.Count > 0)
                    {
                        topologyCreated = true;
                    }
                }
                finally
                {
                    topologyInitialized = true;
                }
            }

            TopologyAppliedEventHandler handler = TopologyApplied;
            if (handler != null)
            {
                handler();
            }
            if (notifyFrame && NotifyFDTEnabled && kernel != null)
            {
                kernel.ServicesManager.NotifyEvent("OnTopologyApplied", "<OnTopologyApplied devices=\"" + SubDevices.Count + "\" />");
            }
            return result;
        }

        /// <summary>
        /// Unloads, then loads devices (device path → module folder) through the DeviceModuleLoader.
        /// False when a device could not be loaded (or there is no loader while devices must be loaded).
        /// </summary>
        public virtual bool UpdateDevices(IDictionary<string, string> devicesToBeUnloaded, IDictionary<string, string> devicesToBeLoaded)
        {
            bool result = true;
            IDeviceModuleLoader loader = DeviceModuleLoader;
            if (devicesToBeUnloaded != null)
            {
                // Deepest devices first, so option boards go before their drive.
                List<string> paths = new List<string>(devicesToBeUnloaded.Keys);
                paths.Sort((a, b) => b.Length.CompareTo(a.Length));
                foreach (string path in paths)
                {
                    IDeviceBrick device = FindDevice(path);
                    if (device == null || ReferenceEquals(device, this))
                    {
                        continue;
                    }
                    DeviceBrick parent = device.ParentDevice as DeviceBrick;
                    if (parent != null)
                    {
                        parent.RemoveSubDevice(device.DeviceId);
                    }
                    if (loader != null)
                    {
                        loader.UnloadDevice(this, device);
                    }
                }
            }
            if (devicesToBeLoaded != null)
            {
                List<string> paths = new List<string>(devicesToBeLoaded.Keys);
                paths.Sort((a, b) => a.Length.CompareTo(b.Length));
                foreach (string path in paths)
                {
                    string module = devicesToBeLoaded[path];
                    if (IsNoModule(module))
                    {
                        continue;
                    }
                    if (loader == null)
                    {
                        Trace.WriteLine("SystemDeviceBrick: no device module loader for " + path + " (" + module + ").");
                        result = false;
                        continue;
                    }
                    IDeviceBrick device = loader.LoadDevice(this, path, module);
                    if (device == null)
                    {
                        result = false;
                        continue;
                    }
                    DeviceBrick brick = device as DeviceBrick;
                    if (brick != null)
                    {
                        if (brick.DeviceId == null)
                        {
                            brick.DeviceId = path;
                        }
                        brick.ModuleFolder = module;
                    }
                    DeviceBrick parent = FindParentFor(path);
                    if (device.ParentDevice == null || ReferenceEquals(device.ParentDevice, device) || !ContainsSubDevice(device.ParentDevice, device))
                    {
                        parent.AddSubDevice(device);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// The devices the edited topology asks for: device path → module folder, from the
        /// DeviceModuleToLoad attributes of the *_Temp configurations of the Topology model.
        /// </summary>
        public virtual Dictionary<string, string> GetRequestedDevices()
        {
            Dictionary<string, string> devices = new Dictionary<string, string>();
            IModel topology = ParametersManager != null ? ParametersManager.GetModel(TopologyModelId) : null;
            if (topology == null)
            {
                return devices;
            }
            IList<IConfiguration> configurations = topology.GetConfigurations();
            if (configurations == null)
            {
                return devices;
            }
            foreach (IConfiguration configuration in configurations)
            {
                if (configuration != null && configuration.Id != null && configuration.Id.EndsWith(TempSuffix, StringComparison.Ordinal))
                {
                    CollectRequestedDevices(configuration, new List<string>(), devices);
                }
            }
            return devices;
        }

        /// <summary>The devices loaded now: device path → module folder (empty when unknown).</summary>
        public Dictionary<string, string> GetLoadedDevices()
        {
            Dictionary<string, string> devices = new Dictionary<string, string>();
            CollectLoadedDevices(this, devices, new HashSet<IDeviceBrick>());
            return devices;
        }

        private void CollectRequestedDevices(IConfiguration configuration, List<string> chain, Dictionary<string, string> devices)
        {
            string name = configuration.Id.EndsWith(TempSuffix, StringComparison.Ordinal)
                ? configuration.Id.Substring(0, configuration.Id.Length - TempSuffix.Length)
                : configuration.Id;
            List<string> path = new List<string>(chain);
            if (!(path.Count == 0 && name == SystemDeviceId))
            {
                path.Add(name);
            }

            IAttribute moduleAttribute = path.Count > 0 ? configuration.GetAttribute(DeviceModuleToLoadAttributeId) : null;
            if (moduleAttribute != null)
            {
                string devicePath = ToDevicePath(path);
                string module = ModuleOf(moduleAttribute);
                if (!devices.ContainsKey(devicePath) && !IsNoModule(module))
                {
                    devices.Add(devicePath, module);
                }
            }

            IList<IConfiguration> subConfigurations = configuration.GetSubConfigurations();
            if (subConfigurations != null)
            {
                foreach (IConfiguration sub in subConfigurations)
                {
                    if (sub != null && sub.Id != null && sub.Id.EndsWith(TempSuffix, StringComparison.Ordinal))
                    {
                        CollectRequestedDevices(sub, path, devices);
                    }
                }
            }
        }

        /// <summary>["Drive", "OB1"] → "DEV#Drive$DEV#OB1"; a board without its drive belongs to the drive.</summary>
        private static string ToDevicePath(List<string> names)
        {
            List<string> parts = new List<string>(names);
            if (parts.Count > 0 && parts[0] != "Drive")
            {
                parts.Insert(0, "Drive");
            }
            return "DEV#" + string.Join("$DEV#", parts.ToArray());
        }

        private static string ModuleOf(IAttribute attribute)
        {
            object value = attribute.AsObject();
            IEnumerable values = value as IEnumerable;
            if (values != null && !(value is string))
            {
                foreach (object item in values)
                {
                    string text = item as string;
                    if (!string.IsNullOrEmpty(text))
                    {
                        return text;
                    }
                }
                return null;
            }
            return attribute.AsString();
        }

        private static bool IsNoModule(string module)
        {
            return string.IsNullOrEmpty(module) || module.Trim().Length == 0;
        }

        private static bool SameModule(string a, string b)
        {
            if (string.IsNullOrEmpty(b))
            {
                // A device loaded without a known module (the start's own) is kept.
                return true;
            }
            return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }

        private static void CollectLoadedDevices(IDeviceBrick device, Dictionary<string, string> devices, HashSet<IDeviceBrick> visited)
        {
            if (device == null || !visited.Add(device) || device.SubDevices == null)
            {
                return;
            }
            foreach (IDeviceBrick sub in new List<IDeviceBrick>(device.SubDevices.Values))
            {
                if (sub == null || sub.DeviceId == null)
                {
                    continue;
                }
                DeviceBrick brick = sub as DeviceBrick;
                devices[sub.DeviceId] = brick != null ? brick.ModuleFolder : null;
                CollectLoadedDevices(sub, devices, visited);
            }
        }

        private static bool ContainsSubDevice(IDeviceBrick parent, IDeviceBrick device)
        {
            return parent != null && parent.SubDevices != null && parent.SubDevices.Values.Contains(device);
        }

        /// <summary>The loaded device a new device path hangs under ("DEV#Drive$DEV#OB1" → "DEV#Drive"), else the system.</summary>
        private DeviceBrick FindParentFor(string devicePath)
        {
            int index = devicePath.LastIndexOf('$');
            while (index > 0)
            {
                DeviceBrick parent = FindDevice(devicePath.Substring(0, index)) as DeviceBrick;
                if (parent != null)
                {
                    return parent;
                }
                index = devicePath.LastIndexOf('$', index - 1);
            }
            return this;
        }

        private TopologyService FindTopologyService()
        {
            TopologyService service = GetService(TopologyService.SERVICE_ID) as TopologyService;
            if (service != null)
            {
                return service;
            }
            IList<Service> services = GetServices();
            if (services != null)
            {
                foreach (Service candidate in services)
                {
                    if (candidate is TopologyService)
                    {
                        return (TopologyService)candidate;
                    }
                }
            }
            return null;
        }

        /// <summary>Copies every attribute of the *fromSuffix configurations of the Topology model into the *toSuffix ones.</summary>
        private void CopyTopology(string fromSuffix, string toSuffix)
        {
            IModel topology = ParametersManager != null ? ParametersManager.GetModel(TopologyModelId) : null;
            if (topology == null || topology.GetConfigurations() == null)
            {
                return;
            }
            foreach (IConfiguration source in topology.GetConfigurations())
            {
                if (source == null || source.Id == null || !source.Id.EndsWith(fromSuffix, StringComparison.Ordinal))
                {
                    continue;
                }
                IConfiguration target = topology.GetConfiguration(source.Id.Substring(0, source.Id.Length - fromSuffix.Length) + toSuffix);
                if (target != null)
                {
                    CopyConfiguration(source, target, fromSuffix, toSuffix);
                }
            }
        }

        private void CopyConfiguration(IConfiguration source, IConfiguration target, string fromSuffix, string toSuffix)
        {
            CopyAttributes(source.GetAttributes().Values, target.GetAttribute);
            IList<IParameter> parameters = source.GetParameters();
            if (parameters != null)
            {
                foreach (IParameter parameter in parameters)
                {
                    IParameter targetParameter = parameter != null ? target.GetParameter(parameter.Id) : null;
                    if (targetParameter != null)
                    {
                        CopyAttributes(parameter.GetAttributes().Values, id => targetParameter.GetAttribute(id));
                    }
                }
            }
            IList<IConfiguration> subConfigurations = source.GetSubConfigurations();
            if (subConfigurations != null)
            {
                foreach (IConfiguration sub in subConfigurations)
                {
                    if (sub == null || sub.Id == null)
                    {
                        continue;
                    }
                    string targetId = sub.Id.EndsWith(fromSuffix, StringComparison.Ordinal)
                        ? sub.Id.Substring(0, sub.Id.Length - fromSuffix.Length) + toSuffix
                        : sub.Id;
                    IConfiguration targetSub = target.GetSubConfiguration(targetId);
                    if (targetSub != null)
                    {
                        CopyConfiguration(sub, targetSub, fromSuffix, toSuffix);
                    }
                }
            }
        }

        private void CopyAttributes(IEnumerable<IAttribute> attributes, Func<string, IAttribute> findTarget)
        {
            if (attributes == null)
            {
                return;
            }
            foreach (IAttribute attribute in attributes)
            {
                IElement element = attribute as IElement;
                string attributeId = element != null ? element.Id : null;
                if (attributeId == null)
                {
                    continue;
                }
                IAttribute target = findTarget(attributeId);
                if (target == null || ReferenceEquals(target, attribute))
                {
                    continue;
                }
                object value = attribute.AsObject();
                IList<string> list = value as IList<string>;
                if (list != null)
                {
                    value = new List<string>(list);
                }
                if (!Equals(target.AsString(), attribute.AsString()) || list != null)
                {
                    target.ChangeFrom(this, value, true);
                }
            }
        }

        #endregion

        private IAttribute GetExtraDataAttribute(string path)
        {
            try
            {
                return ExtraDataParametersManager != null ? ExtraDataParametersManager.GetAttribute(path) : null;
            }
            catch (Exception exception)
            {
                Trace.WriteLine("SystemDeviceBrick: " + path + ": " + exception.Message);
                return null;
            }
        }

        private static bool IsTrue(IAttribute attribute)
        {
            string text = attribute.AsString();
            if (text != null)
            {
                text = text.Trim();
                if (text.Equals("YES", StringComparison.OrdinalIgnoreCase) || text.Equals("true", StringComparison.OrdinalIgnoreCase) || text == "1")
                {
                    return true;
                }
                if (text.Equals("NO", StringComparison.OrdinalIgnoreCase) || text.Equals("false", StringComparison.OrdinalIgnoreCase) || text == "0" || text.Length == 0)
                {
                    return false;
                }
            }
            try
            {
                return attribute.AsBoolean();
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
