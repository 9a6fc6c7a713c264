// Stand-in for the missing device-architecture library: IDeviceBrick, a device of the system (the system device, the drive, its option boards).
using System.Collections.Generic;
using System.Threading;
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Services;
using DD.FM.Architecture;
using DD.ProtMgr.Architecture;
using ParametersManager.Architecture;

namespace RENLAVO.SysDev.Architecture
{
    /// <summary>
    /// A device brick: it links the device to its protocols manager, its parameters managers
    /// (device model and extra data), the functions manager and the device tree (parent and
    /// sub-devices), and it runs the services registered on it by their id.
    /// </summary>
    public interface IDeviceBrick : IArchitectureElement
    {
        /// <summary>Id of the device in the device tree ("System", "DEV#Drive", "DEV#Drive$DEV#OB1").</summary>
        string DeviceId { get; }

        /// <summary>Port of the protocols manager the device communicates through.</summary>
        IProtocolsManagerPort ProtocolsManager { get; }

        /// <summary>Same as ProtocolsManager.</summary>
        IProtocolsManagerPort ProtocolManager { get; }

        /// <summary>Same as ProtocolsManager.</summary>
        IProtocolsManagerPort protocolsManager { get; }

        /// <summary>Port of the device's parameters manager (".CD.ParameterModel").</summary>
        IParametersManagerPort ParametersManager { get; }

        /// <summary>Same as ParametersManager.</summary>
        IParametersManagerPort parametersManager { get; }

        /// <summary>Port of the device's extra-data parameters manager (".CD.ExtraData.ParameterModel").</summary>
        IParametersManagerPort ExtraDataParametersManager { get; }

        /// <summary>Same as ExtraDataParametersManager.</summary>
        IParametersManagerPort extraDataParametersManager { get; }

        /// <summary>The functions manager (dialogs and user functions).</summary>
        FunctionsManagerBrick FunctionManager { get; }

        /// <summary>Same as FunctionManager.</summary>
        FunctionsManagerBrick functionManager { get; }

        /// <summary>Parent device; the root device is its own parent.</summary>
        IDeviceBrick ParentDevice { get; }

        /// <summary>Sub-devices by their device id.</summary>
        IDictionary<string, IDeviceBrick> SubDevices { get; }

        /// <summary>True when the device offers an oscilloscope.</summary>
        bool ScopeSupported { get; }

        /// <summary>The root of the device tree (the system device).</summary>
        IDeviceBrick GetRootDevice();

        bool SynchronousServiceExists(string serviceId);

        bool AsynchronousServiceExists(string serviceId);

        bool InitSynchronousDeviceService(string serviceId, params object[] arguments);

        object[] ExecuteSynchronousDeviceService(string serviceId, params object[] arguments);

        bool EndSynchronousDeviceService(string serviceId, params object[] arguments);

        bool ExecuteAsynchronousDeviceService(string serviceId, IAsynchronousServiceLauncher launcher, params object[] arguments);

        bool StopAsynchronousDeviceService(string serviceId);

        bool StopAsynchronousDeviceService(string serviceId, EventWaitHandle stoppedEvent);

        bool IsServiceRunning(string serviceId);
    }
}
