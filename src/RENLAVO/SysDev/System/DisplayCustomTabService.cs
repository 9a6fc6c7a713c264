namespace RENLAVO.SysDev.System
{
    using ArchitectureLayer.Architecture;
    using ArchitectureLayer.Services;
    using RENLAVO.SysDev.Architecture;

    /// <summary>
    /// Service displaying a custom tab.
    /// </summary>
    public class DisplayCustomTabService : SynchronousService
    {
        /// <summary>
        /// The service id
        /// </summary>
        private const string _ServiceID = "DisplayCustomTabService";

        /// <summary>
        /// system device.
        /// </summary>
        protected readonly DeviceBrick systemDevice;

        /// <summary>
        /// Initializes a new instance of the <see cref="DisplayCustomTabService"/> class.
        /// </summary>
        /// <param name="serviceOwner">The service owner.</param>
        public DisplayCustomTabService(IArchitectureElement serviceOwner)
            : base(_ServiceID, (IServiceOwner)serviceOwner)
        {
            // Null when the owner is not a DeviceBrick; this service only stores the owner and
            // adds no behaviour of its own.
            this.systemDevice = serviceOwner as DeviceBrick;
        }
    }
}
