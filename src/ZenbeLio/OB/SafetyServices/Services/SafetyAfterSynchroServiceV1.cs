/*
 * Runs after connection to stop the safety display monitoring and display update launcher services
 * on the owning device. Each service is ended only if it is registered. Any exception is
 * swallowed, and the result is always an empty array.
 */
using ArchitectureLayer.Services;
using System;

namespace ZenbeLio.OB.SafetyServices.Services
{
    class SafetyAfterSynchroServiceV1 : SynchronousService
    {
        #region private const string

        private const string ServiceId = "AfterConnectedMode";

        private const string DisplayMonitoringServiceLauncher = "SafetyDisplayMonitoringServiceLauncher";

        private const string DisplayUpdateServiceLauncher = "SafetyDisplayUpdateServiceLauncher";

        #endregion

        #region private fields

        private readonly RENLAVO.SysDev.Architecture.IDeviceBrick _currentDevice;

        #endregion

        public SafetyAfterSynchroServiceV1(IServiceOwner serviceOwner)
            : base(ServiceId, serviceOwner)
        {
            // A null owner casts to null and makes DoExecute do nothing. An owner that is not an
            // IDeviceBrick throws an InvalidCastException here.
            _currentDevice = (RENLAVO.SysDev.Architecture.IDeviceBrick)serviceOwner;
        }

        protected override object[] DoExecute(params object[] arguments)
        {
            try
            {
                // Each launcher is checked before it is ended, so running this when neither
                // launcher exists does nothing.
                if (_currentDevice != null)
                {
                    if (_currentDevice.SynchronousServiceExists(DisplayMonitoringServiceLauncher))
                    {
                        _currentDevice.EndSynchronousDeviceService(DisplayMonitoringServiceLauncher);
                    }
                    if (_currentDevice.SynchronousServiceExists(DisplayUpdateServiceLauncher))
                    {
                        _currentDevice.EndSynchronousDeviceService(DisplayUpdateServiceLauncher);
                    }
                }
            }
            catch (Exception)
            {
            }

            return new object[0];
        }
    }
}
