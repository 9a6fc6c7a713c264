namespace CalneTec.Commands
{
    using ArchitectureLayer.Architecture;
    using ArchitectureLayer.Services;
    using RENLAVO.SysDev.Architecture;
    using DriveTransportServices;

    /// <summary>
    /// This service handle autotune clear command
    /// </summary>
    public class AutotuneClearCommandService : LanratraCommandBaseService, IAsynchronousServiceLauncher
    {
        /// <summary>
        /// ServiceId
        /// </summary>
        public const string ServiceId = "AutotuneClearCommandService";

        /// <summary>
        /// AutotuneService
        /// </summary>
        private const string AutotuneService = "AutoTuneClearLauncher";

        /// <summary>
        /// Initializes a new instance of the <see cref="AutotuneClearCommandService"/> class.
        /// </summary>
        /// <param name="serviceOwner">
        /// serviceOwner
        /// </param>
        public AutotuneClearCommandService(IArchitectureElement serviceOwner) : base(AutotuneClearCommandService.ServiceId, serviceOwner)
        {
        }

        /// <summary>
        /// Executes the specified arguments.
        /// </summary>
        /// <param name="arguments">The arguments.</param>
        /// <returns>
        /// Always null.
        /// </returns>
        protected override object[] DoExecute(params object[] arguments)
        {
            // Nothing is launched and no error is raised when the device brick is missing or has
            // no asynchronous service under this name; the caller gets the same null either way.
            if (this.DeviceBrick != null)
            {
                if (this.DeviceBrick.AsynchronousServiceExists(AutotuneClearCommandService.AutotuneService))
                {
                    // Passing this instance as launcher means completion is reported to
                    // NotifyAsynchronousServiceExecutionFinished, which ignores it, so the clear
                    // is fire-and-forget.
                    this.DeviceBrick.ExecuteAsynchronousDeviceService(AutotuneClearCommandService.AutotuneService, this, null);
                }
            }

            // The result never reflects whether the autotune clear actually ran.
            return null;
        }

        /// <summary>
        /// Notifies the asynchronous service execution finished.
        /// </summary>
        /// <param name="serviceId">The service unique identifier.</param>
        /// <param name="owner">The owner.</param>
        /// <param name="result">The result.</param>
        public void NotifyAsynchronousServiceExecutionFinished(string serviceId, ArchitectureLayer.Services.IServiceOwner owner, object[] result)
        {
        }
    }
}
