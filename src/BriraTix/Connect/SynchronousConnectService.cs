/*
 * Shared base for connection-phase services that run one drive service id down the owner's device
 * tree. DoExecuteOnDevice walks the owner's sub-devices. For each one it runs the service on that
 * sub-device's own sub-devices and then on the sub-device itself, each time as an init, execute,
 * end sequence. It returns the last answer obtained.
 */
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using RENLAVO.SysDev.Architecture;

namespace BriraTix.Connect
{
    public abstract class SynchronousConnectService : SynchronousService
    {
        protected IDeviceBrick SystemDevice;
        private readonly string _driveServiceId;
        
        protected SynchronousConnectService(string serviceId, IServiceOwner serviceOwner, string driveServiceId)
            : base(serviceId, serviceOwner)
        {
            _driveServiceId = driveServiceId;
            // This cast throws InvalidCastException when the owner is not an IDeviceBrick.
            SystemDevice = (IDeviceBrick)serviceOwner;
            
        }
      
        /// <summary>
        /// Example: take sub-devices A and B, where A has a child D and both D and A offer the
        /// service. D runs, then A runs, A's answer is returned and B is never visited. If A itself
        /// lacks the service, the walk moves on to B.
        /// </summary>
        protected object[] DoExecuteOnDevice(object[] arguments) 
        {
            object[] result = new object[] { };

            if (SystemDevice != null && SystemDevice.SubDevices != null && SystemDevice.SubDevices.Count > 0)
            {
                foreach (IDeviceBrick systemSubDevice in SystemDevice.SubDevices.Values)
                {
                    if (systemSubDevice != null)
                    {
                        #region Execute Services on drive

                        foreach (IDeviceBrick applicativeDevice in systemSubDevice.SubDevices.Values)
                        {
                            if (applicativeDevice != null && applicativeDevice.SynchronousServiceExists(_driveServiceId))
                            {
                                // Execute and End are called only when initialisation returns
                                // true; a failed initialisation leaves the result unchanged.
                                if (applicativeDevice.InitSynchronousDeviceService(_driveServiceId, arguments))
                                {
                                    result = applicativeDevice.ExecuteSynchronousDeviceService(_driveServiceId, arguments);
                                    applicativeDevice.EndSynchronousDeviceService(_driveServiceId, arguments);
                                }
                            }
                        }

                        #endregion Execute Services on drive

                        #region Execute Services on option board

                        if (systemSubDevice.SynchronousServiceExists(_driveServiceId))
                        {
                            // The first sub-device whose own service initialises ends the whole
                            // walk.
                            if (systemSubDevice.InitSynchronousDeviceService(_driveServiceId, arguments))
                            {
                                result = systemSubDevice.ExecuteSynchronousDeviceService(_driveServiceId, arguments);
                                systemSubDevice.EndSynchronousDeviceService(_driveServiceId, arguments);

                                // Get first option board
                                break;
                            }
                        }

                        #endregion Execute Services on option board
                    }
                }
            }

            // An empty array when nothing ran.
            return result;
        }
    }
}
