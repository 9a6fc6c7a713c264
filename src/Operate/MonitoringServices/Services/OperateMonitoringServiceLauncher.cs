/*
 * Starts and stops the device's asynchronous operate monitoring service through the owning device
 * brick, registering itself as the launcher the brick reports back to. DoExecute returns one
 * boolean, and EndExecute stops the service only when it exists.
 */
using ArchitectureLayer.Services;
using RENLAVO.SysDev.Architecture;

namespace Operate.MonitoringServices.Services
{
    /// <summary>
    /// Starts the device's operate monitoring service (DoExecute) and stops it (EndExecute).
    /// </summary>
    public abstract class OperateMonitoringServiceLauncher : SynchronousService, IAsynchronousServiceLauncher
    {
        /// <summary>
        /// The same owner that is passed to the base class, kept typed so the asynchronous service
        /// calls can be made on it.
        /// </summary>
        private readonly IDeviceBrick deviceBrick;

        protected OperateMonitoringServiceLauncher(string serviceId, IDeviceBrick serviceOwner)
            : base(serviceId, serviceOwner)
        {
            deviceBrick = serviceOwner;
        }

        protected override object[] DoExecute(params object[] arguments)
        {
            // The && short-circuits, so a service that does not exist gives false without any
            // launch attempt. The launch passes this launcher and a null argument.
            bool started = deviceBrick.AsynchronousServiceExists(OperateMonitoringService.ServiceId)
                && deviceBrick.ExecuteAsynchronousDeviceService(OperateMonitoringService.ServiceId, this, null);
            return new object[] { started };
        }

        public override void EndExecute()
        {
            if (deviceBrick.AsynchronousServiceExists(OperateMonitoringService.ServiceId))
            {
                deviceBrick.StopAsynchronousDeviceService(OperateMonitoringService.ServiceId);
            }
        }

        /// <summary>
        /// The completion notice is ignored; the launcher keeps no state about the running service.
        /// </summary>
        public void NotifyAsynchronousServiceExecutionFinished(string serviceId, IServiceOwner owner, object[] result)
        {
        }
    }
}
