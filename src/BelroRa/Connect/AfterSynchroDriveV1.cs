/*
 * Runs the drive disconnect steps in one synchronous call, reading its state attributes from the
 * running domain's extra data parameter model. The ProtectionRelock helper is called only when a
 * password is stored. The steps then end the launcher services, close the session, restore
 * AllowModification, disconnect, and refresh read-only and gating state. If any step throws, the
 * catch path retries Disconnect and resets ConnexionStatus to 0, ignoring further errors.
 */
using System;
using System.Linq;
using ArchitectureLayer;
using ArchitectureLayer.Services;
using CommonDtmShared;
using CommonDtmShared.Protection;
using CommonParametersManager;
using DD.ProtMgr.Architecture;
using RENLAVO.SysDev.Architecture;
using DriveTransportServices.DriveTransportTypes;
using KernelInterfaces.Architecture;
using ParametersManager.Valorizations.Attributes;

namespace BelroRa.Connect
{
    /// <summary>
    /// Disconnect sequence: clear local forcing, relock protection, stop the monitoring launchers,
    /// close the session, then disconnect. ConnexionStatus is 3 while this runs and 0 at the end.
    /// </summary>
    internal class AfterSynchroDriveV1 : SynchronousService
    {
        #region Constructor

        /// <summary>
        /// This id is passed to the base service and differs from the class name.
        /// </summary>
        private const string ServiceId = "AfterConnectedMode";
        private readonly IDeviceBrick _currentDevice;
        private readonly IProtocolsManagerPort _protocolsManager;
        /// <summary>
        /// Built once per service from the owner cast to the concrete DeviceBrick, so an owner of
        /// another type fails at construction.
        /// </summary>
        private ProtectionManager protectionManager;
        /// <summary>
        /// Resolved again on every run inside DoExecute rather than in the constructor.
        /// </summary>
        private IAttribute _allowModification;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="serviceOwner"></param>
        public AfterSynchroDriveV1(IServiceOwner serviceOwner)
            : base(ServiceId, serviceOwner)
        {
            _currentDevice = (IDeviceBrick)serviceOwner;
            _protocolsManager = _currentDevice.ProtocolsManager;
            protectionManager = new ProtectionManager((DeviceBrick)serviceOwner);
        }
        #endregion

        #region Override Methods

        /// <summary>
        /// DoExecute Override
        /// </summary>
        /// <param name="arguments"></param>
        /// <returns></returns>
        protected override object[] DoExecute(params object[] arguments)
        {
            // Declared outside the try so the catch path can reset the status when the attribute
            // was resolved before the failure.
            IAttribute connexionStatus = null;
            try
            {
                // The id is built from the kernel domain so that it targets the running domain's
                // extra data parameter model.
                string extraDataParameterManagerId = string.Concat(this.kernel.DomainId, "#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel");
                ParametersManager.Architecture.ParametersManagerBrick extraDataParameterManager = this.kernel.ElementsProvider.GetElement<ParametersManager.Architecture.ParametersManagerBrick>(extraDataParameterManagerId);
                connexionStatus = (IAttribute)extraDataParameterManager.GetElement("MDL#Environment|CFG#ApplicativeStates|PRM#ConnexionStatus|ATB#value");
                IAttribute motorRunning = (IAttribute)extraDataParameterManager.GetElement("MDL#Environment|CFG#DeviceStates|PRM#MotorRunning|ATB#value");
                IAttribute currentInjection = (IAttribute)extraDataParameterManager.GetElement("MDL#Environment|CFG#DeviceStates|PRM#CurrentInjection|ATB#value");
                IAttribute localForcingActive = (IAttribute)extraDataParameterManager.GetElement("MDL#Environment|CFG#ATVCommandState|PRM#State_LocalForcingActive|ATB#command.state");  

                // Local forcing is cleared first, while the link is still open.
                if (localForcingActive != null && localForcingActive.AsBoolean())
                {
                    localForcingActive.ChangeFrom(this, false);
                }

                _allowModification = (IAttribute)extraDataParameterManager.GetElement("MDL#Environment|CFG#ApplicativeStates|ATB#AllowModification");
                string userPassword = protectionManager.ReadPassword();

                // Relocking needs the stored password, so it is skipped when none was saved.
                if (userPassword != string.Empty)
                {
                    ProtectionRelock(_currentDevice, userPassword);
                }

                // Set only after forcing is cleared and relock has run. If either of those throws,
                // the catch path writes 0 without 3 ever being set.
                connexionStatus.ChangeFrom(this, 3u);

                #region EndServices

                if (_currentDevice != null)
                {
                    // The polling launcher stops first, so it cannot change AllowModification
                    // after the value is restored below.
                    if (_currentDevice.SynchronousServiceExists("GetSessionInfoServiceManager"))
                    {
                        // GetSessionInfoServiceManager is the id of GetSessionInfoServiceLauncher,
                        // which starts the GetSessionInfoService loop that writes
                        // AllowModification.
                        _currentDevice.EndSynchronousDeviceService("GetSessionInfoServiceManager");
                    }

                    // Each launcher is ended only when the device registers it, so a device
                    // lacking some launchers skips them without error.
                    if (_currentDevice.SynchronousServiceExists("DeviceConfigStateServiceLauncher"))
                    {
                        _currentDevice.EndSynchronousDeviceService("DeviceConfigStateServiceLauncher");
                    }

                    if (_currentDevice.SynchronousServiceExists("MonitorParameterServiceLauncher"))
                    {
                        _currentDevice.EndSynchronousDeviceService("MonitorParameterServiceLauncher");
                    }

                    if (_currentDevice.SynchronousServiceExists("DiagnosticServiceLauncher"))
                    {
                        _currentDevice.EndSynchronousDeviceService("DiagnosticServiceLauncher");
                    }

                    if (_currentDevice.SynchronousServiceExists("SketchViewMonitoringServiceLauncher"))
                    {
                        _currentDevice.EndSynchronousDeviceService("SketchViewMonitoringServiceLauncher");
                    }

                    if (_currentDevice.SynchronousServiceExists("MasterSlaveArchitectureServiceLauncher"))
                    {
                        _currentDevice.EndSynchronousDeviceService("MasterSlaveArchitectureServiceLauncher");
                    }

                    if (_currentDevice.SynchronousServiceExists("EthernetDiagnosticsServiceLauncher"))
                    {
                        _currentDevice.EndSynchronousDeviceService("EthernetDiagnosticsServiceLauncher");
                    }

                    if (_currentDevice.SynchronousServiceExists("EthernetConfigSignatureServiceLauncher"))
                    {
                        _currentDevice.EndSynchronousDeviceService("EthernetConfigSignatureServiceLauncher");
                    }
                }

                #endregion

                // CloseSession is sent only while a protocol is active, before Disconnect tears
                // the link down.
                if (_protocolsManager.GetActiveProtocol() != null)
                {
                    // The reply of CloseSession is not checked; Disconnect runs whether or not it
                    // succeeded.
                    _protocolsManager.ExecuteCommunicationService("CloseSession", null);
                }

                // Offline, modification is granted again for non-Loader users, since no session
                // polling governs it any more.
                if (kernel.UserLevel != UserLevel.Loader &&
                        _allowModification != null && !_allowModification.AsBoolean())
                {
                    // A Loader user keeps the current value, which the session polling sets to
                    // false for that level.
                    _allowModification.ChangeFrom(this, true);
                }

                // Runs whether or not CloseSession was sent.
                _protocolsManager.Disconnect();

                if (_currentDevice != null)
                {
                    var designerParameterManager = _currentDevice.ParametersManager as IDtmParametersManagerPort;
                    if(designerParameterManager != null)
                    {
                        // Read-only state is refreshed after AllowModification has been restored
                        // and the link is closed, so it reflects the offline state.
                        designerParameterManager.UpdateReadOnlyPropertyOfParameters();
                        // Motor and injection flags are cleared only when one of them is set, so
                        // the gating refresh runs only when needed.
                        if (motorRunning.AsBoolean() || currentInjection.AsBoolean())
                        {
                            // Both flags are written false even if only one was set. For example,
                            // motorRunning true and currentInjection false both end false, and
                            // then the gating refresh runs once.
                            motorRunning.ChangeFrom(this, false);
                            currentInjection.ChangeFrom(this, false);
                            designerParameterManager.UpdateGattingOffStatus();
                        }
                    }
                }
                // Reached only when no earlier step threw; the catch path writes the same 0
                // otherwise.
                connexionStatus.ChangeFrom(this, 0u);
            }
            catch (Exception)
            {
                try
                {
                    // Wrapped in its own try so a second failure here does not prevent the status
                    // reset below.
                    _protocolsManager.Disconnect();
                }
                catch (Exception) { }
                try
                {
                    // Still null when the failure happened before or while the attribute was being
                    // resolved.
                    if (connexionStatus != null)
                    {
                        connexionStatus.ChangeFrom(this, 0u);
                    }
                }
                catch (Exception) { }
            }
            // The same empty array is returned on success and after a caught failure, so callers
            // cannot tell the two apart from the result.
            return new object[0];
        }

        /// <summary>
        /// Runs the device's ProtectionRelock service with the password as its only argument, and
        /// does nothing when the device does not register that service.
        /// </summary>
        protected void ProtectionRelock(IDeviceBrick device, string userPassword)
        {
            if (device.SynchronousServiceExists("ProtectionRelock"))
            {
                device.ExecuteSynchronousDeviceService("ProtectionRelock", userPassword);
            }
        }
        #endregion
    }
}
