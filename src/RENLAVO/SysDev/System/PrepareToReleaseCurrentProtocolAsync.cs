namespace RENLAVO.SysDev.System
{
    using ArchitectureLayer.Services;
    using global::System.Threading;
    using RENLAVO.SysDev.Architecture;

    /// <summary>
    /// Service whose role is to prepare the system to release the actual communication protocol.
    /// </summary>
    public class PrepareToReleaseCurrentProtocolAsync : AsynchronousService
    {
        /// <summary>
        /// The service ID.
        /// </summary>
        public const string SERVICE_ID = "PrepareToReleaseCurrentProtocolAsync";
        
        /// <summary>
        /// Reference to the service owner;
        /// </summary>
        private readonly SystemDeviceBrick systemDevice;

        private bool result;

        /// <summary>
        /// Initializes a new instance of the <see cref="PrepareToReleaseCurrentProtocolAsync"/> class.
        /// </summary>
        /// <param name="serviceOwner">The <see cref="SystemDeviceBrick"/>.</param>
        public PrepareToReleaseCurrentProtocolAsync(SystemDeviceBrick serviceOwner)
            : base("PrepareToReleaseCurrentProtocolAsync", serviceOwner)
        {
            systemDevice = serviceOwner;
        }

        /// <summary>
        /// This method is invoked before the execution of <see cref="OnRun"/> method.
        /// </summary>
        /// <param name="arguments">An array of the parameters.</param>
        /// <returns>Always <c>true</c>.</returns>
        public override bool BeforeRun(params object[] arguments)
        {
            return true;
        }

        /// <summary>
        /// This method is invoked after the execution of <see cref="OnRun"/> method.
        /// </summary>
        /// <param name="interupted">The value of the flag indicating if the <see cref="OnRun"/> method was interupted.</param>
        /// <param name="arguments">An array of the parameters previously passed to the method <see cref="OnRun"/>.</param>
        /// <returns>An array containing <see cref="result"/>.</returns>
        public override object[] AfterRun(bool interupted, params object[] arguments)
        {
            return new object[] { result };
        }

        /// <summary>
        /// Method which stop the current communication protocol and release it.
        /// </summary>
        /// <param name="arguments">The array of the parameters.</param>
        protected override void OnRun(params object[] arguments)
        {
            // The event is optional; when the first argument is a ManualResetEvent it is set once
            // the release request has returned, so a waiting caller resumes only after result is
            // known.
            ManualResetEvent manualResetEvent = null;
            if (arguments != null && arguments.Length >= 1 && arguments[0] is ManualResetEvent)
            {
                manualResetEvent = arguments[0] as ManualResetEvent;
            }

            // The connection-aborted notice goes out before the release request, so listeners
            // react to the loss of connection while the protocol is still held.
            kernel.ServicesManager.ExecuteInternalService("OnConnectionAborted", new object[] { string.Empty });

            // Stored in a field rather than returned because AfterRun is the only place that hands
            // the outcome back to the caller.
            result = systemDevice.protocolsManager.RequestToReleaseProtocol();

            // Set after result is assigned; setting it earlier would let the waiter read
            // AfterRun's value before the release request finished.
            if (manualResetEvent != null)
            {
                manualResetEvent.Set();
            }
        }
    }
}
