// Stand-in for the missing device-architecture library: ISystemDevice, the root device of the system (topology, mode, synchronization state).
namespace RENLAVO.SysDev.Architecture
{
    /// <summary>
    /// The system device: the root of the device tree that holds the topology and the applicative
    /// states (Environment) of the whole system.
    /// </summary>
    public interface ISystemDevice : IDeviceBrick
    {
        /// <summary>True when the plug-in runs in the frame of its own vendor tool (attribute IsPS3Fdt).</summary>
        bool IsPS3FDT();

        /// <summary>True when the configuration is synchronized with the drive (Synchronized = YES).</summary>
        bool IsInSynchroMode { get; }

        /// <summary>True once a topology has been applied.</summary>
        bool IsTopologyInitialized { get; }

        /// <summary>True once a topology exists (applied, or marked created in Environment).</summary>
        bool TopologyCreated { get; }

        /// <summary>True while translations are being loaded into the models (parameter-change notifications wait).</summary>
        bool IsLoadingTranslations { get; }

        /// <summary>Raised after a topology has been applied.</summary>
        event TopologyAppliedEventHandler TopologyApplied;
    }
}
