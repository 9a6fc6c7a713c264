/*
 * Starts and stops the SketchViewMonitoringService asynchronous service on its device brick. It
 * passes itself as the launcher, and its finish callback ignores the notification.
 */
using ArchitectureLayer.Services;
using RENLAVO.SysDev.Architecture;

namespace ValriZo.SketchViewMonitoringService
{
    public class SketchViewMonitoringServiceLauncher : SynchronousService, IAsynchronousServiceLauncher
    {
        private readonly IDeviceBrick deviceBrick;
        public const string ServiceId = "SketchViewMonitoringServiceLauncher";
        private const string MonitoringParamServiceId = "SketchViewMonitoringService";
        public SketchViewMonitoringServiceLauncher(string serviceId, IDeviceBrick serviceOwner)
            : base(serviceId, serviceOwner)
        {
            deviceBrick = serviceOwner;
        }
        public SketchViewMonitoringServiceLauncher(IDeviceBrick serviceOwner)
            : this(ServiceId, serviceOwner)
        {

        }

        private string MonitoringServiceId
        {
            get { return MonitoringParamServiceId; }
        }
        public override void EndExecute()
        {
            // Stopping is skipped when no service with that id is registered on the brick.
            if (deviceBrick.AsynchronousServiceExists(MonitoringServiceId))
            {
                deviceBrick.StopAsynchronousDeviceService(MonitoringServiceId);
            }
        }
        /// <summary>
        /// The result holds one element. It is false when the monitoring service is not registered;
        /// otherwise it holds whatever ExecuteAsynchronousDeviceService returns.
        /// </summary>
        protected override object[] DoExecute(params object[] arguments)
        {
            var resultArr = new object[] { false };
            if (deviceBrick.AsynchronousServiceExists(MonitoringServiceId))
            {
                // This instance is passed as the launcher, and null is passed as the arguments.
                resultArr[0] = deviceBrick.ExecuteAsynchronousDeviceService(MonitoringServiceId, this, null);
            }
            return resultArr;
        }

        public void NotifyAsynchronousServiceExecutionFinished(string serviceId, IServiceOwner owner, object[] result)
        {
        }
    }
}
