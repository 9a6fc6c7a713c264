/*
 * Pauses those of a fixed set of services that exist on the owning device and are currently
 * running, then runs the base class's execution. DoExecute checks each service id in a set order,
 * and PauseService asks the kernel's services manager whether that service is running before
 * pausing it. The result names only the services this call actually paused. Services that are
 * absent, or not running, are left out.
 */
using System.Collections.Generic;
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using RENLAVO.SysDev.Architecture;
using RENLAVO.SysDev.System;

namespace BelroRa.Connect
{
    /// <summary>
    /// This service will pause the services: GetSessionInfo, EthernetDiagnostics, DeviceConfigurationState, EthernetConfigSignature, 
    /// MonitorParameters, Diagnostic, SketchView monitoring and MasterSlaveArchitectureService
    /// </summary>
    [DefaultService(true)]
    public class PauseDtmServices : PauseConnectService
    {
        #region Private members
        /// <summary>
        /// Assigned to Id in the constructor.
        /// </summary>
        private const string ServiceId                          = "PauseDtmServices";
        
        /// <summary>
        /// Services checked by DoExecute, in the same order as declared here.
        /// </summary>
        private const string GetSessionInfoServiceId            = "GetSessionInfoService";
        private const string EthernetDiagnosticsServiceId       = "EthernetDiagnosticsService";        
        private const string DeviceConfigStateServiceId         = "DeviceConfigurationStateService";
        private const string EthernetConfigSignatureServiceId   = "EthernetConfigSignatureService";
        private const string MonitorParametersServiceId         = "MonitorParametersService";
        private const string DiagnosticServiceId                = "DiagnosticService";
        private const string SketchViewMonitoringServiceId      = "SketchViewMonitoringService";
        private const string MasterSlaveArchitectureServiceId   = "MasterSlaveArchitectureService";

        /// <summary>
        /// The service owner cast to a device brick; DoExecute checks on it whether each service
        /// exists.
        /// </summary>
        private readonly IDeviceBrick _currentDevice;
        /// <summary>
        /// Parent of the owning device.
        /// </summary>
        private readonly IDeviceBrick _systemDevice;
        #endregion

        #region Constructor
        /// <summary>
        /// The base receives the owner's parent device as a SystemDeviceBrick, while this class
        /// checks services on the owner itself.
        /// </summary>
        public PauseDtmServices(IServiceOwner serviceOwner) : base((serviceOwner as IDeviceBrick).ParentDevice as SystemDeviceBrick)
        {
            _currentDevice = (IDeviceBrick)serviceOwner;
            _systemDevice = _currentDevice.ParentDevice;
            Id = ServiceId;
        }
        #endregion
        #region private functions
        /// <summary>
        /// Returns true only if the service was running and has now been paused; a service that is
        /// not running is left untouched and gives false.
        /// </summary>
        private bool PauseService(string serviceId)
        {
            bool wasRunning = false;
            if (kernel.ServicesManager.IsRunning(serviceId))
            {
                kernel.ServicesManager.Pause(serviceId);
                wasRunning = true;
            }
            return wasRunning;
        }
        #endregion
        protected override object[] DoExecute(params object[] arguments)
        {
            // Stays empty when the guard below fails or when none of the services was running.
            var servicesPaused = new List<string>();
            // If the device, kernel or services manager is null, nothing is paused, but the base
            // execution still runs and an empty list is returned.
            if (_currentDevice != null && kernel != null && kernel.ServicesManager != null)
            {
                // The existence check comes first, so the services manager is only queried for
                // services this device has.
                if (_currentDevice.AsynchronousServiceExists(GetSessionInfoServiceId))
                {
                    if (PauseService(GetSessionInfoServiceId))
                    {
                        servicesPaused.Add(GetSessionInfoServiceId);
                    }
                }
                if (_currentDevice.AsynchronousServiceExists(EthernetDiagnosticsServiceId))
                {
                    if (PauseService(EthernetDiagnosticsServiceId))
                    {
                        servicesPaused.Add(EthernetDiagnosticsServiceId);
                    }
                }
                if (_currentDevice.AsynchronousServiceExists(DeviceConfigStateServiceId))
                {
                    if (PauseService(DeviceConfigStateServiceId))
                    {
                        servicesPaused.Add(DeviceConfigStateServiceId);
                    }
                }
                if (_currentDevice.AsynchronousServiceExists(EthernetConfigSignatureServiceId))
                {
                    if (PauseService(EthernetConfigSignatureServiceId))
                    {
                        servicesPaused.Add(EthernetConfigSignatureServiceId);
                    }
                }
                if (_currentDevice.AsynchronousServiceExists(MonitorParametersServiceId))
                {
                    if (PauseService(MonitorParametersServiceId))
                    {
                        servicesPaused.Add(MonitorParametersServiceId);
                    }
                }

                if (_currentDevice.AsynchronousServiceExists(DiagnosticServiceId))
                {
                    if (PauseService(DiagnosticServiceId))
                    {
                        servicesPaused.Add(DiagnosticServiceId);
                    }
                }
                if (_currentDevice.AsynchronousServiceExists(SketchViewMonitoringServiceId))
                {
                    if (PauseService(SketchViewMonitoringServiceId))
                    {
                        servicesPaused.Add(SketchViewMonitoringServiceId);
                    }
                }
                if (_currentDevice.AsynchronousServiceExists(MasterSlaveArchitectureServiceId))
                {
                    if (PauseService(MasterSlaveArchitectureServiceId))
                    {
                        servicesPaused.Add(MasterSlaveArchitectureServiceId);
                    }
                }
            }
                    
            // Runs after all pausing, whether or not anything was paused; its return value is
            // discarded.
            base.DoExecute(arguments);

            // A one-element array whose element is the list; for example, if only the
            // monitor-parameters and diagnostic services were running, it holds those two ids in
            // check order.
            return new object[] { servicesPaused };
        }
    }
}
