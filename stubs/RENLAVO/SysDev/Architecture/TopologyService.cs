// Stand-in for the missing device-architecture library: TopologyService, the service that updates the device tree to the topology.
using System.Collections.Generic;
using ArchitectureLayer.Services;

namespace RENLAVO.SysDev.Architecture
{
    /// <summary>
    /// Updates the system's device tree: BeforeTopologyUpdate may edit the lists of devices to
    /// unload and to load (device path → module folder), then the devices are unloaded and loaded
    /// by the system device, then AfterTopologyUpdate runs. Registered on the system device under
    /// "TopologyService"; SystemDeviceBrick.ApplyTopology runs it (run it directly with the two
    /// dictionaries as arguments).
    /// </summary>
    public class TopologyService : SynchronousService
    {
        public const string SERVICE_ID = "TopologyService";

        public TopologyService(IServiceOwner serviceOwner)
            : base(SERVICE_ID, serviceOwner)
        {
        }

        protected TopologyService(string serviceId, IServiceOwner serviceOwner)
            : base(serviceId, serviceOwner)
        {
        }

        /// <summary>The system device the service belongs to (null when the owner is none).</summary>
        protected SystemDeviceBrick SystemDevice
        {
            get { return Owner as SystemDeviceBrick; }
        }

        /// <summary>Runs the update; the lists may be changed by BeforeTopologyUpdate.</summary>
        public virtual bool UpdateTopology(Dictionary<string, string> devicesToBeUnloaded, Dictionary<string, string> devicesToBeLoaded)
        {
            if (devicesToBeUnloaded == null)
            {
                devicesToBeUnloaded = new Dictionary<string, string>();
            }
            if (devicesToBeLoaded == null)
            {
                devicesToBeLoaded = new Dictionary<string, string>();
            }
            BeforeTopologyUpdate(devicesToBeUnloaded, devicesToBeLoaded);
            bool result = true;
            SystemDeviceBrick systemDevice = SystemDevice;
            if (systemDevice != null)
            {
                result = systemDevice.UpdateDevices(devicesToBeUnloaded, devicesToBeLoaded);
            }
            AfterTopologyUpdate(devicesToBeUnloaded, devicesToBeLoaded);
            return result;
        }

        /// <summary>Hook before the devices are unloaded and loaded; both lists may be edited.</summary>
        protected virtual void BeforeTopologyUpdate(Dictionary<string, string> devicesToBeUnloaded, Dictionary<string, string> devicesToBeLoaded)
        {
        }

        /// <summary>Hook after the devices were unloaded and loaded.</summary>
        protected virtual void AfterTopologyUpdate(Dictionary<string, string> unloadedDevices, Dictionary<string, string> loadedDevices)
        {
        }

        /// <summary>Arguments: devices to unload, devices to load (Dictionary&lt;string, string&gt;). Result: { bool }.</summary>
        protected override object[] DoExecute(params object[] arguments)
        {
            Dictionary<string, string> unload = arguments != null && arguments.Length > 0 ? arguments[0] as Dictionary<string, string> : null;
            Dictionary<string, string> load = arguments != null && arguments.Length > 1 ? arguments[1] as Dictionary<string, string> : null;
            return new object[] { UpdateTopology(unload, load) };
        }
    }
}
