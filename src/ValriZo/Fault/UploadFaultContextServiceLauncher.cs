/*
 * Starts the asynchronous service "UploadFaultContextParameters" on the owning device and stops it
 * again in EndExecute. DoExecute returns {true} as soon as the start call returns, without waiting
 * for the upload, and the completion callback does nothing, so the asynchronous result is
 * discarded.
 */
using ArchitectureLayer.Services;
using RENLAVO.SysDev.Architecture;

namespace ValriZo.Fault
{
    public class UploadFaultContextServiceLauncher : SynchronousService, IAsynchronousServiceLauncher
    {
        private const string ServiceID = "UploadFaultContexParameterServiceManager";
        private const string UploadFaultContextParamServiceID = "UploadFaultContextParameters";
        private readonly IDeviceBrick _device = null;
        public UploadFaultContextServiceLauncher(IDeviceBrick serviceOwner)
            : base(ServiceID, serviceOwner)
        {
            this._device = serviceOwner;
        }

        public void NotifyAsynchronousServiceExecutionFinished(string serviceId, IServiceOwner owner, object[] result)
        {
          
        }

        protected override object[] DoExecute(params object[] arguments)
        {
            object[] returnValue = new object[] { true };
            this._device.ExecuteAsynchronousDeviceService(UploadFaultContextParamServiceID, this, null);

            return returnValue;
        }

        public override void EndExecute()
        {
            // Stops the service only while the device still reports it, so ending after the
            // service finished, or when it never started, makes no stop call.
            if (this._device.AsynchronousServiceExists(UploadFaultContextParamServiceID))
            {
                this._device.StopAsynchronousDeviceService(UploadFaultContextParamServiceID);
            }
        }
    }
}
