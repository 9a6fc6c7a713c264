// Stand-in for the missing device-architecture library: TopologyAppliedEventHandler, the handler of SystemDeviceBrick.TopologyApplied.
namespace RENLAVO.SysDev.Architecture
{
    /// <summary>Handler of the system device's TopologyApplied event.</summary>
    public delegate void TopologyAppliedEventHandler();
}
