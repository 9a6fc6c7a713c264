namespace CalneTec.Commands
{
    using ArchitectureLayer.Architecture;
    using ArchitectureLayer.Architecture.ElementsProvider;
    using DD.ProtMgr.Architecture;
    using RENLAVO.SysDev.Architecture;

    /// <summary>
    /// The LanratraCommandServiceTool manage some useful informations to simplify the command service processing.
    /// </summary>
    public class LanratraCommandServiceTool : IAccessible
    {
        // <summary>
        // NeraDeviceBrickId.
        // </summary>
        private const string NeraDeviceBrickId = "LANRATRA#DEV#Drive#DeviceModule.DD.Device";
       
        /// /  <summary>
        // / Displayed error message when the protocol manager can not be reached.
        // / </summary>
        public const string _ErrorMsgCanNotGetProtocolManager = "{0}-{1} : can not get protocol manager.";

        // <summary>
        // The protocol manager.
        // 
        private IProtocolsManagerPort protocolManager;

        /// <summary>
        /// Gets or sets a value indicating whether [run order].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [run order]; otherwise, <c>false</c>.
        /// </value>
        public bool RunOrder
        {
            // Set by the run service and cleared by the stop service; read by the background
            // service on every cycle.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is command enabled.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is command enabled; otherwise, <c>false</c>.
        /// </value>
        public bool IsCommandActive
        {
            // True between a successful lock and a successful unlock; while false, forced local is
            // reported as false.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether [reset order].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [reset order]; otherwise, <c>false</c>.
        /// </value>
        public bool ResetOrder
        {
            // Set by the reset service and cleared by the background service after one write.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether [reverse order].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [reverse order]; otherwise, <c>false</c>.
        /// </value>
        public bool ReverseOrder
        {
            // Reverse sets this and forward clears it; it is sent together with the run order.
            get;
            set;
        }

        /// <summary>
        /// Gets the protocols manager.
        /// </summary>
        /// <param name="kernel">
        /// the kernel
        /// </param>
        /// <returns>
        /// the value searched
        /// </returns>
        public IProtocolsManagerPort GetProtocolsManager(IKernel kernel)
        {
                 // The manager is looked up once and then cached. If the drive brick is not
                 // registered yet, the lookup is retried on the next call. A null kernel throws.
                 if (this.protocolManager == null)
                {
                    if (kernel.ElementsProvider.ContainsElement(NeraDeviceBrickId))
                    {
                        DeviceBrick deviceBrick = kernel.ElementsProvider.GetElement<DeviceBrick>(NeraDeviceBrickId);
                        this.protocolManager = deviceBrick.ProtocolManager;
                    }
                }
         
            return this.protocolManager;
        }
    }
}
