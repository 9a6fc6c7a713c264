/*
 * Runs the "StatesSynchro" service of the owner's first sub-device in a loop, with a 100 ms wait
 * between steps. BeforeRun picks that sub-device and initialises the service on it. Each step
 * executes the service and stops the loop unless it answers a single true. AfterRun ends the
 * service on the same sub-device.
 */
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using RENLAVO.SysDev.Architecture;

namespace BriraTix.Connect
{
    [DefaultService(true)]
    public class SynchronizeStatesProduct : AsynchronousServiceLoop
    {


        #region attributes

        private const string SERVICE_ID = "StatesSynchro";
        private const string SUB_SERVICE_ID = "StatesSynchro";

        private readonly IDeviceBrick systemDevice;
        /// <summary>
        /// Set by BeforeRun to the first sub-device, even when that sub-device lacks the service.
        /// AfterRun and DoOneStep use it without a null check, so the owner needs at least one
        /// sub-device.
        /// </summary>
        private IDeviceBrick currentDevice;

        #endregion attributes

        #region Constructors

        public SynchronizeStatesProduct(IDeviceBrick serviceOwner)
            : base(SUB_SERVICE_ID, serviceOwner)
        {
            systemDevice = serviceOwner;
        }

        #endregion Constructors


        #region Service methods

        public override bool BeforeRun(params object[] arguments)
        {
            bool initSuccess = false;
            this.ChangeWaitTime(100);
            if (systemDevice.SubDevices != null && systemDevice.SubDevices.Count > 0)
            {
                foreach (IDeviceBrick systemSubDevice in systemDevice.SubDevices.Values)
                {
                    this.currentDevice = systemSubDevice;
                    
                    // Verify that service is present and begin.
                    if (!currentDevice.SynchronousServiceExists(SUB_SERVICE_ID))
                    {
                        break;
                    }

                    initSuccess = currentDevice.InitSynchronousDeviceService(SUB_SERVICE_ID, arguments);
                    // Only the first sub-device is ever considered, because both branches leave
                    // the loop after it.
                    break;
                }
            }
            
            return initSuccess;
        }

        public override object[] AfterRun(bool interupted, params object[] arguments)
        {
            //DEVICE
            currentDevice.EndSynchronousDeviceService(SUB_SERVICE_ID, new object[] { });
            return new object[] {};
        }


        #endregion Service methods

        #region Execute loop

        protected override void DoOneStep()
        {
            // While the link is being prepared for release, the step does nothing and the loop
            // continues after its next wait.
            if (!this.currentDevice.ProtocolsManager.IsPrepareToReleaseCommunicationInProgress())
            {
                // Perform state synchronization
                object[] result = currentDevice.ExecuteSynchronousDeviceService(SUB_SERVICE_ID, new object[] { });
                // Example: [true] keeps the loop running, [false] stops it, and null, [] or [1, 2]
                // also stop it.
                if (result != null && result.Length == 1 && result[0] is bool)
                {
                    if (!(bool)result[0])
                    {
                        this.Stop();
                        return;
                    }
                }
                else
                {
                    this.Stop();
                }
            }
        }

        #endregion Execute loop
    }
}
