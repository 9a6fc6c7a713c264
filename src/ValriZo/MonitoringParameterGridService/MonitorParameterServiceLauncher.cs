/*
 * Starts and stops the asynchronous device service registered as "MonitorParametersService" for
 * the owning device brick. DoExecute launches that service with this instance as the launcher and
 * returns the launch result in a one-element array, or { false } when no such service is
 * registered. EndExecute stops the service if it is registered. The public ServiceId is the id the
 * single-argument constructor registers this launcher under.
 */
using ArchitectureLayer.Services;

using RENLAVO.SysDev.Architecture;
using RENLAVO.SysDev.Device;

using ParametersManager.Valorizations.Groups;


using ValriZo.Common;

namespace ValriZo.MonitoringParameterGridService
{
    /// <summary>
    /// Asynchronous service launcher to monitor parameters.
    /// </summary>
    public class MonitorParameterServiceLauncher : SynchronousService, IAsynchronousServiceLauncher
    {
        #region Private Fields
        private readonly IDeviceBrick deviceBrick;
        public const string ServiceId = "MonitorParameterServiceLauncher";
        private const string MonitoringParamServiceId = "MonitorParametersService";
        #endregion
        #region Private Properties
        private string MonitoringServiceId {
            get { return MonitoringParamServiceId; }
        }
        
        #endregion

        #region Constructors

        /// <summary>
        /// This constructor lets the launcher take another id; the id of the monitored service
        /// stays fixed either way.
        /// </summary>
        public MonitorParameterServiceLauncher(string serviceId, IDeviceBrick serviceOwner)
            : base(serviceId, serviceOwner)
        {
            deviceBrick = serviceOwner;
        }

        public MonitorParameterServiceLauncher(IDeviceBrick serviceOwner)
            : base(ServiceId, serviceOwner)
        {
            deviceBrick = serviceOwner;
        }

        #endregion
        #region Public Methods

        public override void EndExecute()
        {
            if (deviceBrick.AsynchronousServiceExists(MonitoringServiceId))
            {
                deviceBrick.StopAsynchronousDeviceService(MonitoringServiceId);
            }
        }
        #endregion

        #region Protected Methods


        protected override object[] DoExecute(params object[] arguments)
        {
            object[] returnedvalue = { false };

            if (deviceBrick.AsynchronousServiceExists(MonitoringServiceId))
            {
                // The value returned by the brick's launch call is passed back unchanged as the
                // only result.
                returnedvalue[0] =
                    deviceBrick.ExecuteAsynchronousDeviceService(MonitoringServiceId, this, null);
            }
            return returnedvalue;

        }

        #endregion

        #region IAsynchronousServiceLauncher Members

        /// <summary>
        /// The launched service's finish notification is accepted and ignored.
        /// </summary>
        public void NotifyAsynchronousServiceExecutionFinished(string serviceId, IServiceOwner owner, object[] result)
        {
            
        }

        #endregion
    }
}
