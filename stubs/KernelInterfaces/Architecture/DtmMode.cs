// Stand-in for the missing framework's kernel interfaces: DtmMode, how the frame application runs the plug-in.
namespace KernelInterfaces.Architecture
{
    /// <summary>
    /// How the plug-in runs. Members that callers spell several ways share one value.
    /// </summary>
    public enum DtmMode
    {
        /// <summary>Loaded by a device-tool frame application.</summary>
        Fdt = 0,
        /// <summary>Run as a stand-alone program.</summary>
        Exe = 1,
        Executable = Exe,
        Standalone = Exe,
        /// <summary>Connected directly to one device.</summary>
        Direct = 2,
        DIRECT = Direct,
        DirectMode = Direct,
        Device = Direct,
        /// <summary>Working on a configuration without a device.</summary>
        Offline = 3,
        configuration = Offline,
        /// <summary>Working on the device's own data.</summary>
        Genuine = 4,
        connected = Genuine,
        /// <summary>Expert mode.</summary>
        Advanced = 5
    }
}
