namespace RENLAVO.SysDev.System
{
    using ArchitectureLayer.Architecture.Attributes;
    using RENLAVO.SysDev.Architecture;

    /// <summary>
    /// Service which gives the topology table data to print.
    /// </summary>
    [DefaultService(true)]
    internal class SystemGetTopologyTableToPrint : GetTopologyTableToPrint
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SystemGetTopologyTableToPrint"/> class.
        /// </summary>
        /// <param name="serviceOwner">The service owner.</param>
        public SystemGetTopologyTableToPrint(IDeviceBrick serviceOwner) : 
            base(serviceOwner)
        {
        }
    }
}
