/*
 * Starts and stops the asynchronous service registered under DeviceConfigStateerviceId on the
 * owning device brick. DoExecute asks the brick to run that service with this launcher as its
 * owner and returns the outcome. EndExecute stops it. Both do nothing when the brick reports no
 * service under that id.
 */
using RENLAVO.SysDev.Architecture;
using ArchitectureLayer.Services;

namespace ValriZo.DeviceConfigurationStateService 
{
    public class DeviceConfigStateServiceLauncher : SynchronousService, IAsynchronousServiceLauncher
    {

        #region constants
        /// <summary>
        /// To change if the class is renamed. The string is the class name and id to register the service dll
        /// </summary>
        public const string ServiceId = "DeviceConfigStateServiceLauncher";
        /// <summary>
        /// This must equal the id under which the asynchronous service is registered on the brick.
        /// If it does not, AsynchronousServiceExists is false, so executing and ending both do
        /// nothing.
        /// </summary>
        private const string DeviceConfigStateerviceId = "DeviceConfigurationStateService";
        #endregion

        #region attributes
        private readonly IDeviceBrick deviceBrick;
        #endregion

        #region initialize
        public DeviceConfigStateServiceLauncher(string serviceId, IDeviceBrick serviceOwner)
            : base(serviceId, serviceOwner)
        {
            // The owner is kept as an IDeviceBrick because the asynchronous-service calls below
            // live on that interface, not on the base owner type.
            this.deviceBrick = serviceOwner;
        }

        public DeviceConfigStateServiceLauncher(IDeviceBrick serviceOwner)
            : base(ServiceId, serviceOwner)
        {
            this.deviceBrick = serviceOwner;
        }
        #endregion

        public override void EndExecute()
        {
            // The existence check comes before the stop call, so ending a launcher whose service
            // was never registered does nothing.
            if (this.deviceBrick.AsynchronousServiceExists(DeviceConfigStateerviceId))
            {
                this.deviceBrick.StopAsynchronousDeviceService(DeviceConfigStateerviceId);
            }
        }

        protected override object[] DoExecute(params object[] arguments)
        {
            // The result holds a single false unless the service exists. In that case the slot
            // takes whatever ExecuteAsynchronousDeviceService returns, so callers always get a
            // one-element array.
            object[] res = new object[] { false };
            if (this.deviceBrick.AsynchronousServiceExists(DeviceConfigStateerviceId))
            {
                res[0] = this.deviceBrick.ExecuteAsynchronousDeviceService(DeviceConfigStateerviceId, this, null);
            }
            return res;
        }

        /// <summary>
        /// This is left empty, so the launcher does not act when the asynchronous service reports
        /// that it has finished.
        /// </summary>
        public void NotifyAsynchronousServiceExecutionFinished(string serviceId, IServiceOwner owner, object[] result)
        {
        }
    }
}
