/*
 * Starts and stops the asynchronous GetSessionInfoService on the owning device. DoExecute launches
 * it with this object as the launcher and returns true without waiting for it. EndExecute stops it
 * if the device still has it. Completion notifications are accepted and ignored.
 */
using ArchitectureLayer;
using ArchitectureLayer.Services;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using ArchitectureLayer.Architecture.Attributes;
using KernelInterfaces.Architecture;
using RENLAVO.SysDev.Architecture;

namespace BelroRa.Connect
{
    /// <summary>
    /// Service that starts and stops the asynchronous GetSessionInfoService service.
    /// </summary>
    public class GetSessionInfoServiceLauncher : SynchronousService, IAsynchronousServiceLauncher
    {
        #region Private Const Fields

        /// <summary>
        /// Registered id of this launcher, distinct from the id of the service it controls.
        /// </summary>
        private const string SERVICE_ID = "GetSessionInfoServiceManager";
        private const string GetSessionInfoService_ID = "GetSessionInfoService";
        #endregion
        #region Private Readonly Fields

        private readonly IDeviceBrick device;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor used to instantiate a service.
        /// </summary>
        /// <param name="serviceOwner">A brick in the device architecture.</param>
        public GetSessionInfoServiceLauncher(IDeviceBrick serviceOwner)
            : base(SERVICE_ID, serviceOwner)
        {
            device = serviceOwner;
        }
        #endregion

        #region IAsynchronousServiceLauncher Methods
        /// <summary>
        /// Called when the launched service finishes; its result is not used.
        /// </summary>
        public void NotifyAsynchronousServiceExecutionFinished(string serviceId, IServiceOwner owner, object[] result)
        {}
        #endregion
        #region Service Methods

        protected override object[] DoExecute(params object[] arguments)
        {
            var result = new object[] { true };

            // Launched without arguments; the returned array only reports that the launch was
            // requested.
            device.ExecuteAsynchronousDeviceService(GetSessionInfoService_ID, this, null);
            return result;
        }

        public override void EndExecute()
        {
            // The existence check means stop is requested only for a service the device actually
            // has.
            if (device.AsynchronousServiceExists(GetSessionInfoService_ID))
            {
                device.StopAsynchronousDeviceService(GetSessionInfoService_ID);
            }
        }
        #endregion

    }
}
