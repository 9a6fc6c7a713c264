/*
 * Resumes selected asynchronous services of the current device, then runs the inherited
 * connect-continuation logic. The caller passes a list of service ids as the first argument. Each
 * of eight known ids is continued through the kernel's services manager only when the current
 * device hosts it as an asynchronous service and the list names it. The base class is built with
 * the parent device as its owner, while the current device is kept separately for the existence
 * checks. Whatever the list holds, the same arguments then go to the base DoExecute, whose result
 * is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ArchitectureLayer;
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using ArchitectureLayer.Architecture;
using RENLAVO.SysDev.Architecture;
using RENLAVO.SysDev.System;

namespace BelroRa.Connect
{
    /// <summary>
    /// <para>Description : Inherits from ContinueConnectService to add services exceptions</para>
    /// <para>Exception : GetSessionInfoService</para>
    /// <para>Exception : EthernetDiagnosticsService</para>
    /// </summary>
    [DefaultServiceAttribute(true)]
    public class ContinueDtmServices : ContinueConnectService
    {
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="serviceOwner"></param>
        public ContinueDtmServices(IServiceOwner serviceOwner)
            : base(((serviceOwner as IDeviceBrick).ParentDevice as IArchitectureElement))
        {
            // The owner must be a device brick: both this cast and the base-constructor argument
            // rely on it.
            _currentDevice = (IDeviceBrick)serviceOwner;
            _systemDevice = _currentDevice.ParentDevice;
            // Replaces the Id given by the base constructor, so the service is registered under
            // its own name.
            this.Id = ServiceId;
        }
        #endregion

        #region Services Id
        /// <summary>
        /// Each id below is checked both against the device's asynchronous services and against the
        /// caller's list.
        /// </summary>
        private const string ServiceId = "ContinueDtmServices";
        private const string GetSessionInfoServiceId = "GetSessionInfoService";
        private const string EthernetDiagnosticsServiceId = "EthernetDiagnosticsService";

        private const string DeviceConfigStateServiceId = "DeviceConfigurationStateService";
        private const string EthernetConfigSignatureServiceId = "EthernetConfigSignatureService";
        private const string MonitorParametersServiceId = "MonitorParametersService";
        private const string DiagnosticServiceId = "DiagnosticService";
        private const string SketchViewMonitoringServiceId = "SketchViewMonitoringService";
        private const string MasterSlaveArchitectureServiceId = "MasterSlaveArchitectureService";

        #endregion

        #region Fields
        /// <summary>
        /// Device whose asynchronous services are checked; distinct from the parent passed to the
        /// base class.
        /// </summary>
        private readonly IDeviceBrick _currentDevice;
        /// <summary>
        /// Parent of the current device, the same element given to the base constructor.
        /// </summary>
        private readonly IDeviceBrick _systemDevice;
        #endregion

        #region Override Methods
        /// <summary>
        /// DoExecute Override
        /// </summary>
        /// <param name="arguments"></param>
        /// <returns></returns>
        protected override object[] DoExecute(params object[] arguments)
        {
            // With no arguments the continue calls are skipped and only the base logic runs.
            if (arguments != null && arguments.Length != 0)
            {
                List<string> servicesList = null;

                // Any other type in the first argument leaves servicesList null, which skips all
                // the continue calls below.
                if (arguments[0] is List<string>)
                {
                    servicesList = arguments[0] as List<string>;
                }

                // The kernel and its services manager are inherited state; if either is missing,
                // nothing is continued here.
                if (_currentDevice != null && kernel != null && kernel.ServicesManager != null && servicesList != null)
                {
                    #region Exceptions
                    // Example: a list containing "GetSessionInfoService" on a device that hosts
                    // that asynchronous service continues it. The same id on a device without that
                    // service changes nothing, and neither does a hosted service missing from the
                    // list.
                    if (_currentDevice.AsynchronousServiceExists(GetSessionInfoServiceId) && servicesList.Contains(GetSessionInfoServiceId))
                    {
                        kernel.ServicesManager.Continue(GetSessionInfoServiceId);
                    }

                    if (_currentDevice.AsynchronousServiceExists(EthernetDiagnosticsServiceId) && servicesList.Contains(EthernetDiagnosticsServiceId))
                    {
                        kernel.ServicesManager.Continue(EthernetDiagnosticsServiceId);
                    }

                    if (_currentDevice.AsynchronousServiceExists(DeviceConfigStateServiceId) && servicesList.Contains(DeviceConfigStateServiceId))
                    {
                        kernel.ServicesManager.Continue(DeviceConfigStateServiceId);
                    }

                    if (_currentDevice.AsynchronousServiceExists(EthernetConfigSignatureServiceId) && servicesList.Contains(EthernetConfigSignatureServiceId))
                    {
                        kernel.ServicesManager.Continue(EthernetConfigSignatureServiceId);
                    }

                    if (_currentDevice.AsynchronousServiceExists(MonitorParametersServiceId) && servicesList.Contains(MonitorParametersServiceId))
                    {
                        kernel.ServicesManager.Continue(MonitorParametersServiceId);
                    }

                    if (_currentDevice.AsynchronousServiceExists(DiagnosticServiceId) && servicesList.Contains(DiagnosticServiceId))
                    {
                        kernel.ServicesManager.Continue(DiagnosticServiceId);
                    }

                    if (_currentDevice.AsynchronousServiceExists(SketchViewMonitoringServiceId) && servicesList.Contains(SketchViewMonitoringServiceId))
                    {
                        kernel.ServicesManager.Continue(SketchViewMonitoringServiceId);
                    }

                    if (_currentDevice.AsynchronousServiceExists(MasterSlaveArchitectureServiceId) && servicesList.Contains(MasterSlaveArchitectureServiceId))
                    {
                        kernel.ServicesManager.Continue(MasterSlaveArchitectureServiceId);
                    }

                    #endregion
                }
            }

            // Runs after the continue calls, so those services are resumed before the inherited
            // logic executes.
            return base.DoExecute(arguments);
        }
        #endregion
    }
}
