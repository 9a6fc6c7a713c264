/*
 * Starts and stops EthernetConfigSignatureService on the owning device as a synchronous service.
 * DoExecute launches the loop if it is registered and returns the launch result in a one-element
 * array, or false otherwise; EndExecute stops the loop again.
 */
using ArchitectureLayer.Services;
using RENLAVO.SysDev.Architecture;
using System;

namespace ValriZo.DeviceConfigurationStateService
{
    public class EthernetConfigSignatureServiceLauncher : SynchronousService, IAsynchronousServiceLauncher
    {
        private const string SERVICE_ID = "EthernetConfigSignatureServiceLauncher";
        private readonly IDeviceBrick deviceBrick;
        private const string EthernetConfigSignatureServiceId = "EthernetConfigSignatureService";

        /// <summary>
        /// Lets the launcher register under a caller-chosen id instead of its own.
        /// </summary>
        public EthernetConfigSignatureServiceLauncher(String serviceId, IServiceOwner serviceOwner)
            : base(serviceId, serviceOwner)
        {
            deviceBrick = serviceOwner as IDeviceBrick;
        }

        public EthernetConfigSignatureServiceLauncher(IServiceOwner serviceOwner)
            : base(SERVICE_ID, serviceOwner)
        {
            deviceBrick = serviceOwner as IDeviceBrick;
        }

        protected override Object[] DoExecute(params object[] arguments)
        {
            Object[] start = new object[] { false };
            if (deviceBrick.AsynchronousServiceExists(EthernetConfigSignatureServiceId))
            {
                // Passes itself as the launcher, with no arguments.
                start[0] = deviceBrick.ExecuteAsynchronousDeviceService(EthernetConfigSignatureServiceId, this, null);
            }
            return start;
        }

        public override void EndExecute()
        {
            if (deviceBrick.AsynchronousServiceExists(EthernetConfigSignatureServiceId))
            {
                deviceBrick.StopAsynchronousDeviceService(EthernetConfigSignatureServiceId);
            }
        }
        
        /// <summary>
        /// The body is empty, so the loop's completion result is ignored.
        /// </summary>
        public void NotifyAsynchronousServiceExecutionFinished(string serviceId, IServiceOwner owner, object[] result)
        {
           
        }
    }
}
