namespace CalneTec.Commands
{
    using ArchitectureLayer.Architecture;
    using ArchitectureLayer.Services;
    using RENLAVO.SysDev.Architecture;
    using DriveTransportServices;

    /// <summary>
    ///  This service handle autotune command
    /// </summary>
    public class AutotuneCommandService : LanratraCommandBaseService, IAsynchronousServiceLauncher
    {
        /// <summary>
        /// ServiceId
        /// </summary>
        public const string ServiceId = "AutotuneCommandService";

        /// <summary>
        /// AutotuneService
        /// </summary>
        private const string AutotuneService = "AutotuneLauncher";

        /// <summary>
        /// Initializes a new instance of the <see cref="AutotuneCommandService"/> class.
        /// </summary>
        /// <param name="serviceOwner">
        /// serviceOwner
        /// </param>
        public AutotuneCommandService(IArchitectureElement serviceOwner) : base(AutotuneCommandService.ServiceId, serviceOwner)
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
            // With no device brick, or no asynchronous service under this name, nothing is
            // launched and nothing is reported.
            if (this.DeviceBrick != null)
            {
               if (this.DeviceBrick.AsynchronousServiceExists(AutotuneCommandService.AutotuneService))
                {
                    // Completion comes back through NotifyAsynchronousServiceExecutionFinished,
                    // which does nothing, so the autotune launch is fire-and-forget.
                    this.DeviceBrick.ExecuteAsynchronousDeviceService(AutotuneCommandService.AutotuneService, this, null);
                }
            }

            // The result never reflects whether autotune actually started.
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
