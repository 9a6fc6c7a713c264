using ArchitectureLayer.Services;
using CommonDtmShared.DeviceConfigurationCountersImpl;
using CommonDtmShared.Protection;
using ParametersManager.Architecture;
using DD.ProtMgr.Architecture;
using RENLAVO.SysDev.Architecture;
using KernelInterfaces.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;
using System;
using System.Collections.Generic;

namespace BelroRa.Connect
{
    /// <summary>
    /// Service for Driver services
    /// </summary>
    public class BeforeSynchroDriveV1 : SynchronousService, IAsynchronousServiceLauncher
    {
        //Service id
        private const string ServiceId = "BeforeConnectedMode";

        private const string CONNECT_ACTION = "ConnectToDevice";

        private const string CREATE_ONLINE_ACTION = "CreateProjectOnlineAction";

        /// <summary>
        /// Protection manager
        /// </summary>
        private ProtectionManager _protectionManager;

        ProtectionOptions transferRights;

        /// <summary>
        /// Pointer on Device
        /// </summary>
        private readonly IDeviceBrick _currentDevice;

        /// <summary>
        /// Pointer on system device
        /// </summary>
        private readonly IDeviceBrick _systemDevice;

        /// <summary>
        /// Pointer on ProtocolManager
        /// </summary>
        private readonly IProtocolsManagerPort _protocolsManager;

        private ParametersManager.Valorizations.Attributes.IAttribute currentUCAttribute;
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="serviceOwner">Service owner : device</param>
        public BeforeSynchroDriveV1(IServiceOwner serviceOwner)
            : base(ServiceId, serviceOwner)
        {
            // The owner must implement IDeviceBrick, and the protection manager below needs it to
            // be a concrete DeviceBrick; either cast throws InvalidCastException otherwise.
            _currentDevice = (IDeviceBrick)serviceOwner;
            // The parent can be null when the drive is not in the topology, so every later use of
            // _systemDevice in this class is guarded except the PS3FDT casts.
            _systemDevice = _currentDevice.ParentDevice;
            _protocolsManager = _currentDevice.ProtocolsManager;

            _protectionManager = new ProtectionManager((DeviceBrick)_currentDevice);
        }

        /// <summary>
        /// Method that open Session and for connected protocol activate the online method
        /// Launch synchronously all the treatment after refreshing the device.
        /// </summary>
        /// <param name="arguments">Arguments of the service (not used)</param>
        /// <returns>Result of the synchronous service</returns>
        protected override object[] DoExecute(params object[] arguments)
        {
            bool connectionOK = false;
            // Defaults to true so the online flow still runs when no protection prompt is shown or
            // the unlock service does not exist.
            bool transaction = true;
            // This initial value is never returned; every exit returns a new array holding
            // connectionOK.
            object[] result = new object[] {true};
            //Retrieving connection status attribute: it must be retrieved each type because the active protocol may have change
            string systemDeviceExtraDataModelId = kernel.DomainId + "#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";

            string connexionStatusLongPath = "MDL#Environment|CFG#ApplicativeStates|PRM#Synchronized|ATB#value";
            const string driveIdentificationPath = "MDL#Topology|CFG#System_Current|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Firmware";

            //Get the parameter model
            ParametersManagerBrick paramMgr = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(systemDeviceExtraDataModelId);

            IAttribute transferPermissions = (IAttribute)paramMgr.GetElement("MDL#Environment|CFG#ApplicativeStates|PRM#ConnexionStatus|ATB#value");
            // Reread on every execution, so the action id reflects the current use case rather
            // than the one seen at construction.
            currentUCAttribute = (IAttribute)paramMgr.GetElement("MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#CurrentUC");
            // When the drive is disconnected, the device is not found in the topology
            if (_systemDevice != null)
            {
                _systemDevice.ParametersManager.GetAttribute(driveIdentificationPath);
            }

            //Save the current action id
            var attribute = currentUCAttribute;
            string actionLCID = attribute.AsString();
            //Activate the protection only if it is activated in the expert parameter
            if (transferRights == null)
                transferRights = new ProtectionOptions();
            // The options object is created once and kept in the field, but it is refilled from
            // the configuration on every execution.
            _protectionManager.ReadConfigurationInfo(transferRights);
            if (transferRights != null)
            {
                ProtectionOptions.DriveState psstDriveRestriction = (ProtectionOptions.DriveState)transferRights.Psst;
                if (kernel.DtmMode == DtmMode.Advanced && psstDriveRestriction == ProtectionOptions.DriveState._2)
                {
                    // The write-unlock prompt is skipped when the current action id is empty or
                    // ends with the connect or create-online action.
                    if (!String.IsNullOrEmpty(actionLCID) && !(actionLCID.EndsWith(CONNECT_ACTION) || actionLCID.EndsWith(CREATE_ONLINE_ACTION)))
                    {
                        //Ask to the user a password to configure after the dialog as already been cancelled the first time
                        result = ProtectionUnlock(_currentDevice, (int)ProtectionMode.Write);
                        // Indexing is guarded by requiring more entries than
                        // ProtectionAction.Count; a null result, from a missing unlock service,
                        // skips all unlock handling and leaves transaction true.
                        if (result != null && result.Length > (int)ProtectionAction.Count)
                        {
                            if ((bool)result[(int)ProtectionAction.Cancelled])
                            {
                                //Reset the parameter in the extra data model
                                IAttribute attribute1 = (IAttribute)paramMgr.GetElement(connexionStatusLongPath);
                                if (attribute1 != null)
                                    attribute1.ChangeFrom(this, 0);
                                //Disconnect from the device
                                if (_protocolsManager != null && !_protocolsManager.IsInTimeout())
                                {
                                    _protocolsManager.Disconnect();
                                }
                                // On cancel the stored status is reset to 0 and the method returns
                                // false before the ConnectionInProgress / Connected / Disconnected
                                // updates below.
                                return new object[] {connectionOK};
                            }
                            // When the unlock reports no transaction, the whole online block is
                            // skipped and the method returns false with the connection status left
                            // untouched.
                            transaction = (bool)result[(int)ProtectionAction.Transaction];
                            string password = _protectionManager.ReadPasswordOnline();
                            if ((bool)result[(int)ProtectionAction.Relocked])
                            {
                                ProtectionRelock(_currentDevice, password);
                            }
                        }
                    }
                }
                else if (psstDriveRestriction == ProtectionOptions.DriveState._2)
                {
                    //Check that there is no session already opened.
                    bool isProtected = false;
                    // The try/finally ensures a session opened only for the PS3FDT query is always
                    // closed, even if GetSessionInfo throws.
                    try
                    {
                        //On presence of serial port, the communication module should be enough to check if an open session is present or not
                        if (((SystemDeviceBrick)_systemDevice).IsPS3FDT())
                            _protocolsManager.ExecuteCommunicationService("OpenSession");

                        object[] outArgsOpen = _protocolsManager.ExecuteCommunicationService("GetSessionInfo");
                        // Only a two-element reply whose second entry is a bool is interpreted;
                        // any other shape leaves isProtected false, so no prompt is shown.
                        if (outArgsOpen != null && outArgsOpen.Length == 2 && outArgsOpen[1] is bool)//Allow to manage Fast command protection with no change of behavior for other protocol
                        {
                            //if there is some open session -> show the privelege checking dialog
                            isProtected = !((bool)outArgsOpen[1]);
                        }
                    }
                    finally
                    {
                        if (((SystemDeviceBrick)_systemDevice).IsPS3FDT())
                            _protocolsManager.ExecuteCommunicationService("CloseSession");
                    }
                    // A false second entry in the GetSessionInfo reply is what triggers the
                    // protected-mode unlock prompt.
                    if (isProtected)
                    {
                        result = ProtectionUnlock(_currentDevice, (int)ProtectionMode.Protected);
                        if (result != null && result.Length > (int)ProtectionAction.Count)
                        {
                            if ((bool)result[(int)ProtectionAction.Cancelled])
                            {
                                //Reset the parameter in the extra data model
                                IAttribute attribute1 = (IAttribute)paramMgr.GetElement(connexionStatusLongPath);
                                if (attribute1 != null)
                                    attribute1.ChangeFrom(this, 0);
                                //Disconnect from the device
                                if (_protocolsManager != null && !_protocolsManager.IsInTimeout())
                                {
                                    _protocolsManager.Disconnect();
                                }
                                // Same cancel path as the write-unlock case: status reset to 0,
                                // disconnect unless in timeout, return false.
                                return new object[] {connectionOK};
                            }
                            transaction = (bool)result[(int)ProtectionAction.Transaction];
                            string password = _protectionManager.ReadPasswordOnline();
                            // An empty password is not copied to the offline store.
                            if (!(password == string.Empty))
                                _protectionManager.WritePasswordOffline(password);
                        }
                    }
                }
            }

            //Launch online action if transfer is authorise
            if (transaction)
            {
                //Processing the first connected mode
                transferPermissions.ChangeFrom(this, (uint)ConnexionStatus.ConnectionInProgress);
                // With no active protocol or while in timeout, connectionOK stays false and the
                // status below ends as Disconnected.
                if (_protocolsManager != null && _protocolsManager.GetActiveProtocol() != null && !_protocolsManager.IsInTimeout())
                {
                    //call protocol connect
                    _protocolsManager.Connect();
                    //Retrieve DCS state on each device connection.
                    CommonDtmShared.DeviceConfigurationCountersImpl.DeviceConfigStateCounterUtility.CheckForDeviceConfigurationState(_currentDevice, 0, 0, 0);
                    //open session
                    object[] outArgsOpen = _protocolsManager.ExecuteCommunicationService("OpenSession");

                    //session opened 
                    if (outArgsOpen != null && (bool)outArgsOpen[0] && (bool)outArgsOpen[0]) //Check the returned value
                    {
                        // Set before the follow-up services run, so an exception in them
                        // propagates without the final status update.
                        connectionOK = true;
                        if (_currentDevice != null)
                        {
                            // Each follow-up service runs only if registered on the device, in
                            // this fixed order.
                            if (_currentDevice.SynchronousServiceExists("GetSessionInfoServiceManager"))
                            {
                                _currentDevice.ExecuteSynchronousDeviceService("GetSessionInfoServiceManager");
                            }
                            if (_currentDevice.SynchronousServiceExists("EthernetDiagnosticsServiceLauncher"))
                            {
                                _currentDevice.ExecuteSynchronousDeviceService("EthernetDiagnosticsServiceLauncher");
                            }
                            if (_currentDevice.SynchronousServiceExists("DeviceConfigStateServiceLauncher"))
                            {
                                _currentDevice.ExecuteSynchronousDeviceService("DeviceConfigStateServiceLauncher");
                            }
                            if (_currentDevice.SynchronousServiceExists("EthernetConfigSignatureServiceLauncher"))
                            {
                                _currentDevice.ExecuteSynchronousDeviceService("EthernetConfigSignatureServiceLauncher");
                            }
                        }
                        //In connection session, launch the after drive connection flow for update counters for SUT option cards
                        SutOptionCardCounter();
                    }
                }

                //Send after connect in the end, to update the special statuses
                uint change = connectionOK ? (uint)ConnexionStatus.Connected : (uint)ConnexionStatus.Disconnected;
                // Always runs after ConnectionInProgress was set, so the status is not left in
                // progress when this block completes.
                transferPermissions.ChangeFrom(this, change);
            }
            return new object[] {connectionOK};
        }

        /// <summary>
        /// Get Identification parameter of drive on which DTM is connected
        /// </summary>
        /// <param name="code">parameter code</param>
        /// <returns>parameter value</returns>
        private ushort GetIdentificationParameter(string code)
        {
            IParameter drive_Identification_param = null;
            if (_systemDevice != null)
            {
                IParametersManagerPort pmDeviceextradata = _systemDevice.ExtraDataParametersManager;
                IParametersManagerPort pmDevice = _systemDevice.ParametersManager;
                if (pmDeviceextradata != null && pmDevice != null)
                {
                    IModel topologyModel = pmDevice.GetModel("Topology");
                    if (topologyModel != null)
                    {
                        // Reads the System_New / Drive_New configuration, not the Current one used
                        // by driveIdentificationPath.
                        IConfiguration systemConfig = topologyModel.GetConfiguration("System_New");
                        if (systemConfig != null)
                        {
                            IConfiguration driveNewConfig = systemConfig.GetSubConfiguration("Drive_New");
                            if (driveNewConfig != null)
                            {
                                drive_Identification_param = driveNewConfig.GetParameter("Drive_Identification");
                            }
                        }
                    }
                }
            }
            // 0 is returned when any level of the path is missing or the text does not parse as a
            // ushort; for example "70000" or "abc" both give 0.
            ushort paramValue = 0;
            if (drive_Identification_param != null)
            {
                IAttribute paramCode = drive_Identification_param.GetAttribute(code);
                if (paramCode != null)
                {
                    ushort.TryParse(paramCode.AsString(), out paramValue);
                }
            }
            return paramValue;
        }

        /// <summary>
        /// ExecuteAsynchronousDeviceService after connect
        /// </summary>
        private void SutOptionCardCounter()
        {
            //Get the Oi-Option card CG values from the DR file 
            ushort firstOptionCard = GetIdentificationParameter("Drive_O1CG");
            // Each call walks the parameter tree again; 0 means no card in that slot.
            ushort secondOptionCard = GetIdentificationParameter("Drive_O2CG");
            ushort thirdOptionCard = GetIdentificationParameter("Drive_O3CG");
            //Check if DTMSutService serice is available in the system device.             
            if (_systemDevice != null && _systemDevice.AsynchronousServiceExists("DtmSutService"))
            {
                //Initialize the OptionCardList with 3 empty strings to hold the 3 Option Counter types.
                List<string> OptionCardList = new List<string> { "", "", "" };
                // A slot with value 0 keeps its empty string; any nonzero value not matching a
                // known type maps to OtherOptionCardCounter.
                if (firstOptionCard > 0)
                {
                    switch (firstOptionCard)
                    {
                        case (ushort)OptionCardType.IO:
                            OptionCardList[0] = "I/OCardCounter"; break;
                        case (ushort)OptionCardType.Communication:
                            OptionCardList[0] = "CommunicationCardCounter"; break;
                        case (ushort)OptionCardType.Safety:
                            OptionCardList[0] = "SafetyCardCounter"; break;
                        default:
                            OptionCardList[0] = "OtherOptionCardCounter"; break;
                    }
                }

                if (secondOptionCard > 0)
                {
                    switch (secondOptionCard)
                    {
                        case (ushort)OptionCardType.IO:
                            OptionCardList[1] = "I/OCardCounter"; break;
                        case (ushort)OptionCardType.Communication:
                            OptionCardList[1] = "CommunicationCardCounter"; break;
                        case (ushort)OptionCardType.Safety:
                            OptionCardList[1] = "SafetyCardCounter"; break;
                        default:
                            OptionCardList[1] = "OtherOptionCardCounter"; break;
                    }
                }

                if (thirdOptionCard > 0)
                {
                    switch (thirdOptionCard)
                    {
                        case (ushort)OptionCardType.IO:
                            OptionCardList[2] = "I/OCardCounter"; break;
                        case (ushort)OptionCardType.Communication:
                            OptionCardList[2] = "CommunicationCardCounter"; break;
                        case (ushort)OptionCardType.Safety:
                            OptionCardList[2] = "SafetyCardCounter"; break;
                        default:
                            OptionCardList[2] = "OtherOptionCardCounter"; break;
                    }
                }
                // This instance is passed as the launcher, but its completion callback does
                // nothing, so the service outcome is not observed here.
                _systemDevice.ExecuteAsynchronousDeviceService("DtmSutService", (IAsynchronousServiceLauncher)this, new object[] { "OptionCardList", OptionCardList });
            }
        }

        /// <summary>
        /// ProtectionUnlock override for child class
        /// </summary>
        protected object[] ProtectionUnlock(IDeviceBrick device, int currentAction)
        {
            // Returns null when the device has no ProtectionUnlock service; callers treat that as
            // no prompt.
            object[] result = null;
            if (device.SynchronousServiceExists("ProtectionUnlock"))
            {
                result =
                    device.ExecuteSynchronousDeviceService("ProtectionUnlock", currentAction);
            }

            return result;
        }

        /// <summary>
        /// ProtectionRelock override for child class
        /// </summary>
        protected void ProtectionRelock(IDeviceBrick device, string userPassword)
        {
            // Silently does nothing when the device has no ProtectionRelock service.
            if (device.SynchronousServiceExists("ProtectionRelock"))
            {
                device.ExecuteSynchronousDeviceService("ProtectionRelock", userPassword);
            }
        }

        //To keep interface, but will not be used
        public void NotifyAsynchronousServiceExecutionFinished(string serviceId, IServiceOwner owner, object[] result)
        {

        }
    }
}
