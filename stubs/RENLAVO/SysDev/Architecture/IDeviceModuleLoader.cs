// Stand-in for the missing device-architecture library: IDeviceModuleLoader, what loads and unloads the device modules a topology asks for.
namespace RENLAVO.SysDev.Architecture
{
    /// <summary>
    /// Loads the device module of a data folder as a sub-device (device path "DEV#Drive",
    /// "DEV#Drive$DEV#OB1", module folder "data\Drive.V1") and unloads it again. The start of the
    /// program sets one on the system device; SystemDeviceBrick.ApplyTopology uses it.
    /// </summary>
    public interface IDeviceModuleLoader
    {
        /// <summary>Creates the device (with its bricks and services) of the module folder; null when it cannot.</summary>
        IDeviceBrick LoadDevice(SystemDeviceBrick systemDevice, string devicePath, string moduleFolder);

        /// <summary>Releases the device and the bricks of its module.</summary>
        void UnloadDevice(SystemDeviceBrick systemDevice, IDeviceBrick device);
    }
}
