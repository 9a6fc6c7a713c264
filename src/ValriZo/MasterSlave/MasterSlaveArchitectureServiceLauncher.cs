/*
 * Starts and stops the asynchronous device service registered under the id
 * "MasterSlaveArchitectureService" for the owning device brick. DoExecute launches that service
 * with this instance as the launcher and returns the launch result in a one-element array.
 * EndExecute stops the same service. Both calls look the service up by id each time, so neither
 * does anything when no such service is registered.
 */
using ArchitectureLayer.Services;

using RENLAVO.SysDev.Architecture;
using RENLAVO.SysDev.Device;

using ParametersManager.Valorizations.Groups;


using ValriZo.Common;


namespace ValriZo.MasterSlave
{
    /// <summary>
    /// Asynchronous service launcher to Monitor Master Slave Architecture.
    /// </summary>
    public class MasterSlaveArchitectureServiceLauncher : SynchronousService, IAsynchronousServiceLauncher
    {
        #region Private Fields
        private readonly IDeviceBrick deviceBrick;
        private const string ServiceId = "MasterSlaveArchitectureServiceLauncher";
        private const string MonitoringParamServiceId = "MasterSlaveArchitectureService";
        #endregion
        #region Private Properties
        private string MonitoringServiceId {
            get { return MonitoringParamServiceId; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Both constructors keep the owner as the brick on which the monitored service is looked
        /// up, started and stopped.
        /// </summary>
        public MasterSlaveArchitectureServiceLauncher(string serviceId, IDeviceBrick serviceOwner)
            : base(serviceId, serviceOwner)
        {
            deviceBrick = serviceOwner;
        }

        public MasterSlaveArchitectureServiceLauncher(IDeviceBrick serviceOwner)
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
            // Defaults to { false }, which is what the caller receives when no service with that
            // id is registered.
            object[] returnedvalue = { false };

            if (deviceBrick.AsynchronousServiceExists(MonitoringServiceId))
            {
                returnedvalue[0] =
                    deviceBrick.ExecuteAsynchronousDeviceService(MonitoringServiceId, this, null);
            }
            return returnedvalue;

        }

        #endregion

        #region IAsynchronousServiceLauncher Members

        /// <summary>
        /// Receives the finish callback from the launched service and takes no action on it.
        /// </summary>
        public void NotifyAsynchronousServiceExecutionFinished(string serviceId, IServiceOwner owner, object[] result)
        {
            
        }

        #endregion
    }
}
