/*
 * Polls a drive once per service execution and mirrors its state into the application's state and
 * command-panel attributes. DoExecute reads a status dataset with ReadObjects. It then reads two
 * lists of non-consecutive parameters with ReadParamsNonCons: the logic-input and CMD words, then
 * HMIS through SFCA. It caches the values in dictionaries that the private getters read back,
 * falling back to defaults. UpdateStatus decodes the 32-bit status word into
 * attributeValuesToChange and derives the run, fault and local-stop states, and
 * UpdateStateParameterValues writes the collected values out afterwards. BeforeExecute must run
 * before DoExecute because it resolves the attribute handles, and EndExecute clears the status
 * attribute map.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using DriveTransportServices;
using DriveTransportServices.DriveTransportTypes;
using FortisParametersManager;
using BelroRa.Common;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;

namespace BelroRa.Connect
{
    [DefaultService(true)]
    public class SynchronizeStatesDriveV1 : SynchronousService
    {
        #region Class Variables
        /// <summary>
        /// Identifier passed to the base service and also assigned to the CompatibilityMonitoring
        /// instance in InitializeParameters.
        /// </summary>
        private const string SERVICE_ID = "StatesSynchro";
        public const string STATES_SYNCHRO_ACTION_ID = "SynchroStates";

        /// <summary>
        /// Sticky flag: once IsStoppedFromGDT reports the stop bit inside UpdateStatus it stays
        /// true into later cycles, and it is reset only right after localStopAttrib has been
        /// written.
        /// </summary>
        private bool isHMIStopKeyPressed = false;
        /// <summary>
        /// Element path used with the kernel's elements provider to obtain the environment
        /// ParametersManagerBrick from which the device-state, command-state and alarm
        /// configurations are read.
        /// </summary>
        private const string EXTRADATA_PARAMETERMODEL_PATH = "FORTIS#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
        private const string RAM_CONFIGURATION_NAME = "RAM";
        private const string DEVICE_STATE_MANAGEMENT_CONFIGURATION = "DeviceConfigStateManagement";
        /// <summary>
        /// Configuration paths resolved through _environmentPm; DeviceStates holds the status
        /// parameters listed in DEVICE_STATES and ATVCommandState holds the command-panel state
        /// parameters.
        /// </summary>
        private const string DEVICE_STATES_CONFIG = "MDL#Environment|CFG#DeviceStates";
        private const string COMMAND_STATES_CONFIG = "MDL#Environment|CFG#ATVCommandState";

        /// <summary>
        /// Parameter ids inside the DeviceStates configuration; each one that exists there gets its
        /// value attribute registered in statusAttributes under the same id, and
        /// ChangeAttributeValue writes to it by this id.
        /// </summary>
        private const string MEMO_IN_PROGRESS = "MemoInProgress";
        private const string HIGH_POWER_SUPPLY = "HighPowerSupply";
        private const string MOTOR_RUNNING = "MotorRunning";
        private const string CURRENT_INJECTION = "CurrentInjection";
        private const string RUNNING_FORWARD = "RunningForward";
        private const string IN_FAULT = "InFault";
        private const string FAULT_DETAILS = "FaultDetails";
        private const string FAULT_RESET_ALLOWED = "FaultResetAllowed";
        private const string DEVICE_CONTROLED_BY_ANOTHER_PS3 = "DeviceControledByAnotherPS3";
        private const string DEVICE_CONTROLED_BY_PS3 = "DeviceControledByPS3";
        private const string LOCAL_MODE_FORCED = "LocalModeForced";
        private const string READY_FOR_GATING_REQUEST = "ReadyForGatingRequest";
        private const string DISABLE_VOLTA = "NotReadyForGatingRequest_DisableVolta";
        private const string DC_STOP = "NotReadyForGatingRequest_DCStop";
        private const string FAST_STOP = "NotReadyForGatingRequest_FastStop";
        private const string SAFE_TORQUE_OFF = "NotReadyForGatingRequest_SafeTorqueOff";
        private const string ACTIVE_CONF_LOCKED = "ActiveConfLocked";
        private const string POWER_REMOVAL = "NotReadyForGatingRequest_PowerRemoval";
        private const string VELOCITY = "Velocity";
        private const string CURRENT_FAULT = "CurrentFault";
        private const string ACTIVE_CMD_CHANNEL = "ActiveCmdChannel";
        private const string VALUE = "Value";
        private const string IS_WARNING_IGNORED_PATH = @"MDL#Environment|CFG#States|CFG#AdditionnalStates|CFG#WarningStates|PRM#IsWarningIgnored|ATB#value";

        /// <summary>
        /// Name of the attribute read from each ATVCommandState parameter, such as State_RunAllowed
        /// or State_IsConnected.
        /// </summary>
        protected const string COMMAND_STATE_ATTRIB = "command.state";
        protected const string STATE_RUN_ALLOWED_PARAM = "State_RunAllowed";
        /// <summary>
        /// Full element paths for GetElement lookups on the parameter managers; the parts name the
        /// model, configuration, parameter and attribute in turn.
        /// </summary>
        protected const string STATE_RUN_ALLOWED = @"MDL#Environment|CFG#ATVCommandState|PRM#State_RunAllowed|ATB#command.state";
        protected const string STATE_FORWARD_ALLOWED = @"MDL#Environment|CFG#ATVCommandState|PRM#State_ForwardAllowed|ATB#command.state";
        protected const string STATE_RESET_ALLOWED = @"MDL#Environment|CFG#ATVCommandState|PRM#State_ResetAllowed|ATB#command.state";
        protected const string STATE_VALUE_ALLOWED = @"MDL#Environment|CFG#ATVCommandState|PRM#State_ValueAllowed|ATB#command.state";
        protected const string STATE_RUNNING = @"MDL#Environment|CFG#ATVCommandState|PRM#State_Running|ATB#command.state";
        protected const string STATE_RUNCOMMAND_ENABLED = @"MDL#Environment|CFG#ATVCommandState|PRM#State_RunCommandEnabled|ATB#command.state";
        protected const string SYNCHRO_SERVICE_STARTED = @"MDL#Environment|CFG#AdditionnalStates|PRM#SynchroServiceStarted|ATB#value";
        protected const string STATE_CONNECTED = @"MDL#Environment|CFG#ATVCommandState|PRM#State_IsConnected|ATB#command.state";
        protected const string STATE_LOCAL_FORCING_ACTIVE = @"MDL#Environment|CFG#ATVCommandState|PRM#State_LocalForcingActive|ATB#command.state";
        protected const string NOT_READY_FOR_GATING_REQUEST_FASTSTOP = @"MDL#Environment|CFG#DeviceStates|PRM#NotReadyForGatingRequest_FastStop|ATB#value";
        protected const string MOTOR_RUNNING_STATE = @"MDL#Environment|CFG#DeviceStates|PRM#MotorRunning|ATB#value";
        protected const string DEVICE_DATASET_CONFIG_STATE = "DeviceDataSetConfigurationState";
        protected const string DTM_SYNCHRONIZED = @"MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#DtmSynchronized|ATB#value";
        protected const string SYNCHRONIZED = @"MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value";
        /// <summary>
        /// Parameter names: some are RAM configuration parameter ids, some are keys of
        /// currentValues or currentParamValues, and NST, FST, FLU and STO are also compared with
        /// the string value of the HMIS attribute.
        /// </summary>
        private const string HMIS_PARAMETER_NAME = "HMIS";
        private const string ETA_PARAMETER_NAME = "ETA";
        private const string ETI_PARAMETER_NAME = "ETI";
        private const string TUN_PARAMETER_NAME = "TUN";
        private const string FLU_PARAMETER_NAME = "FLU";
        private const string TCC_PARAMETER_NAME = "TCC";
        private const string NST_PARAMETER_NAME = "NST";
        private const string FLO_PARAMETER_NAME = "FLO";
        private const string SPD_PARAMETER_NAME = "SPD";
        private const string STO_PARAMETER_NAME = "STO";
        private const string FST_PARAMETER_NAME = "FST";
        private const string IL1R_PARAMETER_NAME = "IL1R";
        private const string CMD_PARAMETER_NAME = "CMD";
        private const string CMD1_PARAMETER_NAME = "CMD1";
        private const string CMD2_PARAMETER_NAME = "CMD2";
        private const string CMD3_PARAMETER_NAME = "CMD3";
        private const string CMD5_PARAMETER_NAME = "CMD5";
        private const string SCNA_PARAMETER_NAME = "SCNA";
        private const string SFCA_PARAMETER_NAME = "SFCA";

        /// <summary>
        /// Left at the default 0, so HMIS is taken from the first ReadParamsNonCons result of the
        /// status read and IL1R from the first result of the switching read.
        /// </summary>
        ushort HMIS_PARAMETER_INDEX;
        ushort IL1R_PARAMETER_INDEX;

        /// <summary>
        /// Last successful read of IL1R and the CMD words, keyed by parameter name; stays null
        /// until the first switching read succeeds and keeps its old contents when a later read
        /// fails.
        /// </summary>
        Dictionary<string, ushort> currentParamValues;
        /// <summary>
        /// Drive parameter addresses sent to ReadParamsNonCons; the code takes result i as the
        /// parameter at position i of the address list, so each *_INDEX field must match that
        /// position.
        /// </summary>
        ushort HMIS_PARAMETER_ADD = 3240;
        ushort ETA_PARAMETER_ADD = 3201;
        ushort ETI_PARAMETER_ADD = 3206;
        ushort TUN_PARAMETER_ADD = 9608;
        ushort FLU_PARAMETER_ADD = 13902;
        ushort SPD_PARAMETER_ADD = 12004;
        ushort NST_PARAMETER_ADD = 11202;
        ushort FST_PARAMETER_ADD = 11204;
        ushort SCNA_PARAMETER_ADD = 15307;
        ushort SFCA_PARAMETER_ADD = 15308;
        IAttribute il1rAttribute;
        IAttribute cmdAttribute;
        IAttribute cmd1Attribute;
        IAttribute cmd2Attribute;
        IAttribute cmd3Attribute;
        IAttribute cmd5Attribute;
        IAttribute scnaAttribute;
        IAttribute sfcaAttribute;
        /// <summary>
        /// Positions in the ten-address list built in DoExecute: HMIS at 0, ETA at 1, ETI at 2 and
        /// so on up to SFCA at 9.
        /// </summary>
        ushort ETA_PARAMETER_INDEX = 1;
        ushort ETI_PARAMETER_INDEX = 2;
        ushort TUN_PARAMETER_INDEX = 3;
        ushort FLU_PARAMETER_INDEX = 4;
        ushort SPD_PARAMETER_INDEX = 5;
        ushort NST_PARAMETER_INDEX = 6;
        ushort FST_PARAMETER_INDEX = 7;
        ushort SCNA_PARAMETER_INDEX = 8;
        ushort SFCA_PARAMETER_INDEX = 9;

        /// <summary>
        /// Positions in the six-address switching list: IL1R at 0 (its index field defaults to 0),
        /// then CMD at 1 through CMD5 at 5.
        /// </summary>
        ushort CMD_PARAMETER_INDEX = 1;
        ushort CMD1_PARAMETER_INDEX = 2;
        ushort CMD2_PARAMETER_INDEX = 3;
        ushort CMD3_PARAMETER_INDEX = 4;
        ushort CMD5_PARAMETER_INDEX = 5;
        ushort IL1R_PARAMETER_ADD = 5202;

        ushort CMD_PARAMETER_ADD = 8501;
        ushort CMD1_PARAMETER_ADD = 8511;
        ushort CMD2_PARAMETER_ADD = 8512;
        ushort CMD3_PARAMETER_ADD = 8513;
        ushort CMD5_PARAMETER_ADD = 8515;
        /// <summary>
        /// Created anew on every BeforeExecute; DoExecute launches its check only while
        /// InconsistentMode is empty and shows the question box while it is not.
        /// </summary>
        CompatibilityMonitoring compatibilityMonitoring;
        bool isContinueLockedMode = false;

        //Defined Constants For perfomance
        private const byte MemorizationInProgressBitPosition = 0;
        /// <summary>
        /// Bit numbers in statusBitArray, which UpdateStatus builds from status bytes 3, 2, 1, 0 in
        /// that order, so bit n is bit n of the big-endian 32-bit word in bytes 0 to 3; for example
        /// bit 9 is bit 1 of byte 2.
        /// </summary>
        private const byte HighPowerStateBitPosition = 1;
        private const byte RunStateBitPosition = 2;
        private const byte DcCurrentInjectionBitPosition = 3;
        private const byte RunForwardBitPosition = 4;
        /// <summary>
        /// Bits 5 and 6 together encode the fault state that UpdateDriveInFaultStatus decodes.
        /// </summary>
        private const byte DriveFaultStateBitPositionLower = 5;
        private const byte DriveFaultStateBitPositionHigher = 6;
        private const byte ControlledByACommToolBitPosition = 7;
        private const byte ControlledByMyCommToolBitPosition = 8;
        private const byte ForcedLocalBitPosition = 9;
        private const byte GatingReadyBitPosition = 10;
        private const byte DisableVoltageOrderBitPosition = 11;
        private const byte DcStopOrderBitPosition = 12;
        private const byte FastStopOrderBitPosition = 13;
        private const byte SafeTorqueBitPosition = 14;
        private const byte ActiveConfLockedBitPostion = 15;
        /// <summary>
        /// Ids looked up in the DeviceStates configuration during InitializeParameters; an id
        /// missing there gets no entry in statusAttributes, and ChangeAttributeValue then drops
        /// writes to it.
        /// </summary>
        private readonly string[] DEVICE_STATES = new string[] {
               MEMO_IN_PROGRESS, HIGH_POWER_SUPPLY, MOTOR_RUNNING, CURRENT_INJECTION, RUNNING_FORWARD,
               IN_FAULT, FAULT_DETAILS, FAULT_RESET_ALLOWED, DEVICE_CONTROLED_BY_ANOTHER_PS3, DEVICE_CONTROLED_BY_PS3,
               LOCAL_MODE_FORCED, READY_FOR_GATING_REQUEST, DISABLE_VOLTA, DC_STOP, FAST_STOP, SAFE_TORQUE_OFF,
               ACTIVE_CONF_LOCKED, POWER_REMOVAL, VELOCITY, CURRENT_FAULT
        };
		/// <summary>
		/// FLU value, as the enum's name, last applied to the command panel; starting at "FNO"
		/// means the first cycle with TUN equal to NO and a different FLU name calls
		/// SetCommandPanelStatesOnFlux.
		/// </summary>
		private string prevFLUAttribute = "FNO";
        /// <summary>
        /// HMIS text seen by the previous ToggleStateRunAllowed call; starting empty makes the
        /// first call write State_RunAllowed.
        /// </summary>
        private string prevHMISAttributeValue="";
        /// <summary>
        /// Command-panel attribute handles; some are resolved in InitializeParameters, the others
        /// lazily by the helper that first needs them, after which they are kept.
        /// </summary>
        private IAttribute forcedLocalAttrib = null;
        private IAttribute stateRunAllowedAtt = null;
        private IAttribute stateForwardAllowedAtt = null;
        private IAttribute stateResetAllowedAtt = null;
        private IAttribute stateValueAllowedAtt = null;
        private IAttribute stateRunningAtt = null;
        private IAttribute stateConnectedAtt = null;
        private IAttribute stateRunCommandEnabledAtt = null;
        private IAttribute notReadyForGatingRequest_FastStopAtt = null;
        private IAttribute operationEnabled = null;
        private IAttribute localStopAttrib = null;
        private IAttribute hmisValueAttrib = null; // Attribute for updating the HMIS value.
        private readonly IModel deviceModel;
        ParametersManagerBrick _environmentPm;
        private IParametersManagerPort devicePm;
        private IParameter _hmisParameter;
        private IParameter _spdParameter;
        IConfiguration commandStatesConfig = null;
        IConfiguration deviceStatesConfig = null;
        private IConfiguration ramConfiguration;
        IConfiguration deviceStateConfiguration;
        private const string ReadObjectsActionID = "ReadObjects";
        private const string ReadParamsNonConsService = "ReadParamsNonCons";
        /// <summary>
        /// Owning device brick; its ProtocolsManager performs every drive read, and its parent's
        /// ExtraDataParametersManager supplies the lazily cached command-state attributes.
        /// </summary>
        readonly RENLAVO.SysDev.Architecture.IDeviceBrick _systemDevice;
        RENLAVO.SysDev.Architecture.IDeviceBrick parentDeviceBrick = null;
        RENLAVO.SysDev.Architecture.DeviceBrick currentDeviceBrick;
        /// <summary>
        /// Map from DEVICE_STATES id to that parameter's value attribute, rebuilt in
        /// InitializeParameters and cleared in EndExecute.
        /// </summary>
        Dictionary<string, IAttribute> statusAttributes;
        /// <summary>
        /// Status values decoded by the current UpdateStatus call, keyed by DEVICE_STATES id;
        /// UpdateStatus clears it first, so each id may be added only once per call.
        /// </summary>
        private IDictionary<string, object> attributeValuesToChange;

        /// <summary>
        /// Last ReadParamsNonCons values for HMIS, ETA, ETI, TUN, FLU, SPD, NST and FST; rebuilt on
        /// each successful read, and each Get* helper returns a default for a key it lacks.
        /// </summary>
        Dictionary<string, ushort> currentValues;        

        /// <summary>
        /// The 32 status bits of the latest dataset, shared by UpdateStatus and
        /// UpdateDriveInFaultStatus.
        /// </summary>
        BitArray statusBitArray;
        /// <summary>
        /// Alarm and fault display attributes, resolved only when the AlarmAndFaultStatus
        /// configuration exists.
        /// </summary>
        IExtendedAttribute alaramLabelAttr;
        IExtendedAttribute alaramTooltipAttr;
        IExtendedAttribute alaramUriAttr;
        IExtendedAttribute faultLabelAttr;
        IExtendedAttribute faultTooltipAttr;
        IExtendedAttribute faultUriAttr;
        IParameter pcsParameter;
        IParameter scnaParameter;
        IParameter sfcaParameter;

        /// <summary>
        /// Receives the HMIS value on each successful cycle; stays null when the environment
        /// manager has no DriveStatus element.
        /// </summary>
        IAttribute driveStatus = null;
        /// <summary>
        /// True when byte 1 of the status dataset equals 2.
        /// </summary>
        bool ActiveCmdChlIsKeypad = false;

        IAttribute dtmSynchonized = null;
        /// <summary>
        /// ETA as sixteen binary digits, most significant first; ETA 0x4000 gives
        /// "0100000000000000". Set before UpdateStatus, which passes it to IsStoppedFromGDT.
        /// </summary>
        private string etaValueString;
        #endregion

        #region Constructors
        /// <summary>
        /// Caches the owning brick, its parent and its parameters manager. The owner must be a
        /// DeviceBrick, because the explicit cast throws otherwise. deviceModel stays null when the
        /// owner has no parameters manager.
        /// </summary>
        public SynchronizeStatesDriveV1(RENLAVO.SysDev.Architecture.IDeviceBrick serviceOwner)
            : base(SERVICE_ID, serviceOwner)
        {
            _systemDevice = serviceOwner;
            currentDeviceBrick = (RENLAVO.SysDev.Architecture.DeviceBrick)serviceOwner;
            parentDeviceBrick = _systemDevice.ParentDevice;
            devicePm = _systemDevice.ParametersManager;
            if (devicePm != null)
            {
                deviceModel = devicePm.GetModel("DeviceParameters");
            }
            // Resolved from the parent device's extra-data manager, so the owner must have a
            // parent device.
            dtmSynchonized = parentDeviceBrick.ExtraDataParametersManager.GetElement(DTM_SYNCHRONIZED) as IAttribute;
            
        }
        #endregion

        #region Overridden members
        /// <summary>
        /// Runs the base preparation and then resolves all handles, returning the base result.
        /// </summary>
        public override bool BeforeExecute()
        {
            bool initializationResult = base.BeforeExecute();
            // Runs on every preparation, so the handles set in InitializeParameters are refreshed,
            // while those cached lazily by the helpers persist.
            InitializeParameters();
            return initializationResult;
        }

        /// <summary>
        /// Initializes the data for the attributes to be referred in the service.
        /// </summary>
        private void InitializeParameters()
        {
            // Fresh collections and a new CompatibilityMonitoring on each preparation; the
            // capacity of 20 equals the number of DEVICE_STATES ids.
            statusAttributes = new Dictionary<string, IAttribute>(20);
            attributeValuesToChange = new Dictionary<string, object>();
            compatibilityMonitoring = new CompatibilityMonitoring(currentDeviceBrick);
            compatibilityMonitoring.ServiceID = SERVICE_ID;
            // RAM configuration of the device model; the HMIS, SPD, PCS, SCNA and SFCA parameters
            // and the switching attributes all come from it.
            ramConfiguration = deviceModel.GetConfiguration(RAM_CONFIGURATION_NAME);
            _hmisParameter = ramConfiguration.GetParameter(HMIS_PARAMETER_NAME);
            hmisValueAttrib = _hmisParameter.GetAttribute("Value");            
            _spdParameter = ramConfiguration.GetParameter(SPD_PARAMETER_NAME);
            pcsParameter = ramConfiguration.GetParameter("PCS");
            scnaParameter = ramConfiguration.GetParameter(SCNA_PARAMETER_NAME);
            sfcaParameter = ramConfiguration.GetParameter(SFCA_PARAMETER_NAME);
            il1rAttribute = GetAttributeOfParameterFromRAM(IL1R_PARAMETER_NAME,VALUE);
            cmdAttribute = GetAttributeOfParameterFromRAM(CMD_PARAMETER_NAME, VALUE);
            cmd1Attribute = GetAttributeOfParameterFromRAM(CMD1_PARAMETER_NAME, VALUE);
            cmd2Attribute = GetAttributeOfParameterFromRAM(CMD2_PARAMETER_NAME, VALUE);
            cmd3Attribute = GetAttributeOfParameterFromRAM(CMD3_PARAMETER_NAME, VALUE);
            cmd5Attribute = GetAttributeOfParameterFromRAM(CMD5_PARAMETER_NAME, VALUE);
            // SCNA and SFCA may be absent from the RAM configuration; their attributes then stay
            // null and DoExecute skips writing them.
            if (scnaParameter != null)
            {
                scnaAttribute = GetAttributeOfParameterFromRAM(SCNA_PARAMETER_NAME, VALUE);
            }
            
            if (sfcaParameter != null)
            {
                sfcaAttribute = GetAttributeOfParameterFromRAM(SFCA_PARAMETER_NAME, VALUE);
            }
            deviceStateConfiguration = deviceModel.GetConfiguration(DEVICE_STATE_MANAGEMENT_CONFIGURATION);
            // Environment parameter manager that holds the state, command-state, DriveStatus and
            // alarm elements.
            _environmentPm = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(EXTRADATA_PARAMETERMODEL_PATH);

            deviceStatesConfig = _environmentPm.GetElement(DEVICE_STATES_CONFIG) as IConfiguration;
            if (deviceStatesConfig != null)
            {
                // Only ids present in the configuration are registered; Add throws on a repeated
                // key, so DEVICE_STATES must hold distinct names.
                foreach (string parameterId in DEVICE_STATES)
                {
                    IParameter parameter = deviceStatesConfig.GetParameter(parameterId);
                    if (parameter != null)
                    {
                        IAttribute attribute = parameter.GetAttribute("value");
                        statusAttributes.Add(parameterId, attribute);
                    }
                }
            }

            commandStatesConfig = _environmentPm.GetElement(COMMAND_STATES_CONFIG) as IConfiguration;
            if (commandStatesConfig != null)
            {
                // GetParameter is dereferenced directly, so the ATVCommandState configuration must
                // contain State_LocalForcingActive, State_RunCommandEnabled and
                // State_LocalStopActive.
                forcedLocalAttrib = commandStatesConfig.GetParameter("State_LocalForcingActive").GetAttribute(COMMAND_STATE_ATTRIB);
                operationEnabled = commandStatesConfig.GetParameter("State_RunCommandEnabled").GetAttribute(COMMAND_STATE_ATTRIB);
                localStopAttrib = commandStatesConfig.GetParameter("State_LocalStopActive").GetAttribute(COMMAND_STATE_ATTRIB);
            }

            if (_environmentPm != null)
            {
                // The alarm and fault attributes come from the ExtraDataPM model rather than
                // Environment; each stays null when its configuration is missing.
                IConfiguration alarmFaultStatusConfig = _environmentPm.GetElement("MDL#ExtraDataPM|CFG#AlarmAndFaultStatus") as IConfiguration;
                driveStatus = _environmentPm.GetElement("MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#DriveStatus") as IAttribute;

                if (alarmFaultStatusConfig != null)
                {
                    alaramLabelAttr = alarmFaultStatusConfig.GetAttribute("AlarmLabel");
                    alaramTooltipAttr = alarmFaultStatusConfig.GetAttribute("AlarmTooltip");
                    alaramUriAttr = alarmFaultStatusConfig.GetAttribute("AlarmNavigationUri");
                    faultLabelAttr = alarmFaultStatusConfig.GetAttribute("FaultLabel");
                    faultTooltipAttr = alarmFaultStatusConfig.GetAttribute("FaultTooltip");
                    faultUriAttr = alarmFaultStatusConfig.GetAttribute("FaultNavigationUri");
                }
            }
        }

        /// <summary>
        /// Metohd invoked just after the service execution.
        /// </summary>
        public override void EndExecute()
        {
            // Only the status map is cleared; the next BeforeExecute rebuilds it together with the
            // other handles.
            statusAttributes.Clear();
        }

        /// <summary>
        /// The core service method.
        /// </summary>
        /// <param name="arguments">The service parameters (not used).</param>
        /// <returns>Object Array where the first element tells whether the communication succeeded.</returns>
        protected override object[] DoExecute(params object[] arguments)
        {
            // Starts with success in the result and sets it to false on any read or communication
            // problem; dataset 257 is requested with ReadObjects.
            object[] results = new object[] { true };
            object[] enetResults = null;
            ushort readParamDataset = 257;
            object[] enetParams = new object[] { readParamDataset};
            //communication
            if ((_systemDevice.ProtocolsManager != null) && (!_systemDevice.ProtocolsManager.IsInTimeout()) && (!_systemDevice.ProtocolsManager.IsPrepareToReleaseCommunicationInProgress()))
            {
                // Skipped when the protocols manager is missing, timed out or preparing to release
                // the link, leaving enetResults null.
                enetResults = _systemDevice.ProtocolsManager.ExecuteCommunicationService(ReadObjectsActionID, enetParams);
            }            
			
            if (enetResults == null)
            {
                // A failed status read still lets the switching values, the Autotune rule and the
                // compatibility check run below.
                results[0] = false;
            }
            // Runs before decoding, so currentParamValues is current when IsLIActive reads it
            // inside UpdateStatus; the IL1R and CMD attributes are refreshed, or rewritten from
            // their last values, on every call.
            ReadAndUpdateParameterSwitchingValues();
            //Parsing the results
            if ((enetResults != null) && (enetResults.Length == 2) && ((bool)enetResults[0] == true))
            {
                // The read must return exactly one object. Its bytes 0 to 3 are the status word
                // and byte 1 is also the command-channel code. Byte 6 is the fault code.
                ReadObjectResult[] readObjectResults = (ReadObjectResult[])enetResults[1];
                if ((readObjectResults != null) && (readObjectResults.Length == 1))
                {
                    byte[] state = readObjectResults[0].value;
                    // The order of the addresses fixes the result positions: HMIS 0, ETA 1, ETI 2,
                    // TUN 3, FLU 4, SPD 5, NST 6, FST 7, SCNA 8 and SFCA 9, matching the *_INDEX
                    // fields.
                    object[] nonConsParams = new object[] { HMIS_PARAMETER_ADD, ETA_PARAMETER_ADD, ETI_PARAMETER_ADD, TUN_PARAMETER_ADD, FLU_PARAMETER_ADD, SPD_PARAMETER_ADD, NST_PARAMETER_ADD, FST_PARAMETER_ADD, SCNA_PARAMETER_ADD, SFCA_PARAMETER_ADD };
                    if ((!_systemDevice.ProtocolsManager.IsInTimeout()) && (!_systemDevice.ProtocolsManager.IsPrepareToReleaseCommunicationInProgress()))
                    {
                        // This replaces enetResults, so when the status read succeeded the final
                        // success check at the end looks at this second read.
                        enetResults = _systemDevice.ProtocolsManager.ExecuteCommunicationService(ReadParamsNonConsService, nonConsParams);
                    }
                    else
                    {
                        enetResults = null;
                    }
                    if (enetResults != null && enetResults.Length == 2 && enetResults[0] is bool && (bool)enetResults[0])
                    {
                        var results1 = (ReadParamResult[])enetResults[1];
                        if (results1 != null && state != null)
                        {
                            // Order matters: currentValues and etaValueString must be refreshed
                            // before UpdateStatus, whose helpers read them.
                            UpdateCurrentParamValues(results1);                            
                            // A missing ETA gives sixteen zeros; ETA 8 becomes "0000000000001000".
                            etaValueString = Convert.ToString(currentValues.ContainsKey(ETA_PARAMETER_NAME) ? (ushort)currentValues[ETA_PARAMETER_NAME] : 0, 2).PadLeft(16, '0');
                            byte channelByte = state[1];
                            ActiveCmdChlIsKeypad = channelByte.ToString(CultureInfo.InvariantCulture) == "2";
                            UpdateStatus(state);
                            // Written only when both RAM attributes were resolved and more than
                            // eight results came back.
                            if (scnaAttribute!=null && sfcaAttribute!=null && results1.Length > 8)
                            {
                                scnaAttribute.ChangeFrom(this, (ushort)results1[SCNA_PARAMETER_INDEX].value, true);
                                sfcaAttribute.ChangeFrom(this, (ushort)results1[SFCA_PARAMETER_INDEX].value, true);
                            }
                            // The HMIS value as the enum is pushed to both the drive status and
                            // the RAM HMIS attribute. ToggleStateRunAllowed inside UpdateStatus
                            // reads that same parameter attribute, so it has already run against
                            // the previous cycle's value.
                            var hmiCmd = GetHMISAttribute();
                            //Getting the hmi value and updating to the active state manager.
                            if (driveStatus != null)
                            {
                                driveStatus.ChangeFrom(this, hmiCmd, true);
                            }
                            if (hmisValueAttrib != null)
                            {
                                hmisValueAttrib.ChangeFrom(this,hmiCmd, true);
                            }

                            //Getting the drive motor status.
                            ReadParamResult spdCommParam = results1[SPD_PARAMETER_INDEX];
                            // Flushes everything UpdateStatus collected except MOTOR_RUNNING,
                            // which UpdateRunOperationEnabledStatus writes directly.
                            UpdateStateParameterValues();
                            //Getting the current fault.
                            byte highByte = state[4];
                            byte lowByte = state[5];
                            Int16 currentFaultValue = BitConverter.ToInt16(new byte[] { lowByte, highByte }, 0);

                            // Byte 6 is cast straight to the LFT enum and reported only while HMIS
                            // is FLT; otherwise the fault state shows NOF and the label shows No
                            // Error.
                            byte currentFault = state[6];
                            FortisParameterEnums.LFT_PARAMETER_VALUES lftParam = GetCurrentFaultValue(currentFault);
                            if (GetHMISAttribute() == FortisParameterEnums.HMIS_PARAMETER_VALUES.FLT)
                            {
                                ChangeAttributeValue(CURRENT_FAULT, lftParam);
                                if (faultLabelAttr != null)
                                {
                                    ((IAttribute)faultLabelAttr).ChangeFrom(this, lftParam, true);
                                }
                            }
                            else
                            {
                                ChangeAttributeValue(CURRENT_FAULT, "NOF");
                                if (faultLabelAttr != null)
                                {
                                    ((IAttribute)faultLabelAttr).ChangeFrom(this, "No Error", true);
                                }
                            }

                        }
                    }
                }
            }
            // Autotune is disabled when the panel is not connected, the motor is running, or the
            // HMIS text is NST, FST, FLU, DCB or STO. It is enabled otherwise, including when
            // hmisValueAttrib is null.
            if (hmisValueAttrib != null && (!IsCommandConnected() || IsStateRunning() || String.Equals(hmisValueAttrib.AsString(), NST_PARAMETER_NAME) || String.Equals(hmisValueAttrib.AsString(), FST_PARAMETER_NAME) || String.Equals(hmisValueAttrib.AsString(), FLU_PARAMETER_NAME) || String.Equals(hmisValueAttrib.AsString(), "DCB") || String.Equals(hmisValueAttrib.AsString(), STO_PARAMETER_NAME)))
            {
                currentDeviceBrick.functionManager.DisableFunctions(new string[] { "NERAAutotune" });
            }
            else
            {
                currentDeviceBrick.functionManager.EnableFunctions(new string[] { "NERAAutotune" });
            }
            
            // A check launched here can set InconsistentMode within the same call, in which case
            // the question box appears at once.
            if ((_systemDevice.ProtocolsManager != null) && (!_systemDevice.ProtocolsManager.IsInTimeout()))
            {
                if (compatibilityMonitoring.InconsistentMode == "")
                {
                    compatibilityMonitoring.LaunchCompatibilityCheck();
                }
                if (compatibilityMonitoring.InconsistentMode != "")
                {
                    compatibilityMonitoring.ShowQuestionBox();
                }
            }
            // Checked again after all processing: a failed second read, a timeout or a pending
            // link release reports failure even if the status read worked.
            if ((enetResults == null) || (_systemDevice.ProtocolsManager.IsInTimeout()) || (_systemDevice.ProtocolsManager.IsPrepareToReleaseCommunicationInProgress()))
            {
                results[0] = false;
            }
            return results;
        }

        /// <summary>
        /// Returns null for an empty id, a missing RAM configuration or an unknown parameter;
        /// otherwise it returns whatever GetAttribute gives for the parameter.
        /// </summary>
        private IAttribute GetAttributeOfParameterFromRAM(string parameterId,string attributeId)
        {
            if (!String.IsNullOrEmpty(parameterId) && !String.IsNullOrEmpty(attributeId))
            {
                if (ramConfiguration != null)
                {
                    IParameter iParameter;
                    if ((iParameter = ramConfiguration.GetParameter(parameterId)) != null)
                    {
                        return iParameter.GetAttribute(attributeId);
                    }                    
                }
            }
            return null;
        }
       
        /// <summary>
        /// Reads IL1R and the CMD words in one ReadParamsNonCons call and pushes them to their RAM
        /// attributes. A failed read keeps the previous dictionary, so the old values are written
        /// again. Before the first successful read nothing is written.
        /// </summary>
        private void ReadAndUpdateParameterSwitchingValues()
        {
            object[] enetResults = null;

            object[] switchingNonConsParams = new object[]{IL1R_PARAMETER_ADD,CMD_PARAMETER_ADD,CMD1_PARAMETER_ADD,CMD2_PARAMETER_ADD,CMD3_PARAMETER_ADD,CMD5_PARAMETER_ADD}; 
            //Non Consecutive Param Set
            if ((!_systemDevice.ProtocolsManager.IsInTimeout()) && (!_systemDevice.ProtocolsManager.IsPrepareToReleaseCommunicationInProgress()))
            {
                enetResults = _systemDevice.ProtocolsManager.ExecuteCommunicationService(ReadParamsNonConsService, switchingNonConsParams);
            }
            else
            {
                enetResults = null;
            }
            if (enetResults != null && enetResults.Length == 2 && enetResults[0] is bool && (bool)enetResults[0])
            {
               ReadParamResult[] readResults = (ReadParamResult[])enetResults[1];
                if (readResults != null)
                {
                    UpdateCurrentParamSetValues(readResults);
                    
                }
            }
            if (currentParamValues != null)
            {
                il1rAttribute.ChangeFrom(this, (ushort)currentParamValues[IL1R_PARAMETER_NAME], true);
                cmdAttribute.ChangeFrom(this, (ushort)currentParamValues[CMD_PARAMETER_NAME], true);
                cmd1Attribute.ChangeFrom(this, (ushort)currentParamValues[CMD1_PARAMETER_NAME], true);
                cmd2Attribute.ChangeFrom(this, (ushort)currentParamValues[CMD2_PARAMETER_NAME], true);
                cmd3Attribute.ChangeFrom(this, (ushort)currentParamValues[CMD3_PARAMETER_NAME], true);
                cmd5Attribute.ChangeFrom(this, (ushort)currentParamValues[CMD5_PARAMETER_NAME], true);            
            }
        }

        /// <summary>
        /// Update the dictionary.
        /// </summary>
        /// <param name="nonConsecutiveParameterValues"></param>
        void UpdateCurrentParamValues(ReadParamResult[] nonConsecutiveParameterValues)
        {
            // A new dictionary per call means Add never meets a duplicate key. A null array leaves
            // it empty, and every getter then returns its default. SCNA and SFCA are not stored
            // here.
            currentValues = new Dictionary<string, ushort>();
            if (nonConsecutiveParameterValues != null)
            {
                currentValues.Add(HMIS_PARAMETER_NAME, (ushort)nonConsecutiveParameterValues[HMIS_PARAMETER_INDEX].value);
                currentValues.Add(ETA_PARAMETER_NAME, (ushort)nonConsecutiveParameterValues[ETA_PARAMETER_INDEX].value);
                currentValues.Add(ETI_PARAMETER_NAME, (ushort)nonConsecutiveParameterValues[ETI_PARAMETER_INDEX].value);
                currentValues.Add(TUN_PARAMETER_NAME, (ushort)nonConsecutiveParameterValues[TUN_PARAMETER_INDEX].value);
                currentValues.Add(FLU_PARAMETER_NAME, (ushort)nonConsecutiveParameterValues[FLU_PARAMETER_INDEX].value);
                currentValues.Add(SPD_PARAMETER_NAME, (ushort)nonConsecutiveParameterValues[SPD_PARAMETER_INDEX].value);
                currentValues.Add(NST_PARAMETER_NAME, (ushort)nonConsecutiveParameterValues[NST_PARAMETER_INDEX].value);
                currentValues.Add(FST_PARAMETER_NAME, (ushort)nonConsecutiveParameterValues[FST_PARAMETER_INDEX].value);                                
            }
        }

        void UpdateCurrentParamSetValues(ReadParamResult[] nonConsecutiveParameterValues)
        {            
            // Same pattern for the switching values: IL1R from result 0, CMD through CMD5 from
            // results 1 to 5.
            currentParamValues = new Dictionary<string, ushort>();
            if (nonConsecutiveParameterValues != null)
            {
                currentParamValues.Add(IL1R_PARAMETER_NAME, (ushort)nonConsecutiveParameterValues[IL1R_PARAMETER_INDEX].value);
                currentParamValues.Add(CMD_PARAMETER_NAME, (ushort)nonConsecutiveParameterValues[CMD_PARAMETER_INDEX].value);
                currentParamValues.Add(CMD1_PARAMETER_NAME, (ushort)nonConsecutiveParameterValues[CMD1_PARAMETER_INDEX].value);
                currentParamValues.Add(CMD2_PARAMETER_NAME, (ushort)nonConsecutiveParameterValues[CMD2_PARAMETER_INDEX].value);
                currentParamValues.Add(CMD3_PARAMETER_NAME, (ushort)nonConsecutiveParameterValues[CMD3_PARAMETER_INDEX].value);
                currentParamValues.Add(CMD5_PARAMETER_NAME, (ushort)nonConsecutiveParameterValues[CMD5_PARAMETER_INDEX].value);
            }
            
        }

        /// <summary>
        /// The Octet swap functionality.
        /// </summary>
        /// <param name="dataToSwap">The input of the byte array to the swapped.</param>
        /// <returns>The swaped byte array.</returns>
        public static byte[] SwapAlternateBytes(byte[] dataToSwap)
        {
            // Swaps each byte pair in place and returns the same array, so {1,2,3,4} becomes
            // {2,1,4,3}; null is returned as is.
            if (dataToSwap != null)
            {
                byte swap;
                for (int i = 0; i < dataToSwap.Length; i += 2)
                {
                    swap = dataToSwap[i];
                    dataToSwap[i] = dataToSwap[i + 1];
                    dataToSwap[i + 1] = swap;
                }
            }
            return dataToSwap;
        }

        /// <summary>
        /// Gets the value which indicates whether Command panel has been connected to the drive.
        /// </summary>
        /// <returns></returns>
        private bool IsCommandConnected()
        {
            // The State_IsConnected attribute is looked up once and cached; when the configuration
            // or the attribute is missing, the panel counts as not connected.
            bool connected = false;
            if (stateConnectedAtt == null)
            {
                if (commandStatesConfig != null)
                {
                    stateConnectedAtt = commandStatesConfig.GetParameter("State_IsConnected").GetAttribute(COMMAND_STATE_ATTRIB);
                }
            }
            if (stateConnectedAtt != null)
            {
                connected = stateConnectedAtt.AsBoolean();
            }
            return connected;
        }

        /// <summary>
        /// Changes the value of an attribute.
        /// </summary>
        /// <param name="attributeId"></param>
        /// <param name="value"></param>
        private void ChangeAttributeValue(string attributeId, object value)
        {
            // Ids without a registered attribute are ignored, so a state missing from the
            // DeviceStates configuration is never written.
            if (statusAttributes.ContainsKey(attributeId))
            {
                statusAttributes[attributeId].ChangeFrom(this, value, true);
            }
        }
		
        /// <summary>
        /// Applies the collected state values, except the motor running state, to the state managers.
        /// </summary>
        private void UpdateStateParameterValues()
        {
            // Only keys added during the current UpdateStatus are written; a state not added this
            // cycle keeps its last value.
            foreach (string attributeId in attributeValuesToChange.Keys)
            {
                if (attributeId != MOTOR_RUNNING)
                {
                    if (attributeValuesToChange.ContainsKey(attributeId))
                    {
                        ChangeAttributeValue(attributeId, attributeValuesToChange[attributeId]);
                    }                    
                }
            }
        }

        /// <summary>
        /// Rteurns true if stopped via GDT
        /// </summary>
        /// <param name="etaByte">Eta value to interpret</param>
        /// <returns></returns>
        private bool IsStoppedFromGDT(string etaByte)
        {
            // The string holds 16 binary digits with bit 0 last, so position Length-15 is bit 14.
            // ETA 0x4000 gives "0100000000000000", whose second character is 1, so the result is
            // true.
            if (etaByte.Substring(etaByte.Length - 15, 1) == "1")
            {
                return true;
            }
            return false;
        }

		/// <summary>
        /// Updates the values when there is a change in status.
        /// </summary>
        /// <param name="newStatus"></param>
        private void UpdateStatus(byte[] newStatus)
        {
            // Clearing first keeps each Add unique per cycle. The bytes are passed in reverse
            // because BitArray numbers bits from the least significant bit of its first byte. With
            // status bytes {00,00,02,05}, bits 0 and 2 come from 0x05 and bit 9 from 0x02.
            attributeValuesToChange.Clear();            
            statusBitArray = new BitArray(new byte[] { newStatus[3], newStatus[2], newStatus[1], newStatus[0] });
            #region Status Updation

            #region Memorisation in progress            
            attributeValuesToChange.Add(MEMO_IN_PROGRESS, statusBitArray[MemorizationInProgressBitPosition]);
            #endregion

            #region Fast Stop Removal Status

            attributeValuesToChange.Add(HIGH_POWER_SUPPLY, statusBitArray[HighPowerStateBitPosition]);

            #endregion

            #region Motor Running Status

            // The run and DC-injection bits are not stored here; UpdateRunOperationEnabledStatus
            // handles them, and only when TUN is NO.
            bool isMotorRunning = statusBitArray[RunStateBitPosition];
            bool currentInjection = statusBitArray[DcCurrentInjectionBitPosition];
            UpdateRunOperationEnabledStatus(isMotorRunning, currentInjection);

            #endregion

            #region Running Direction Status            
            // Inverted: a cleared bit 4 reports running forward.
            attributeValuesToChange.Add(RUNNING_FORWARD, !statusBitArray[RunForwardBitPosition]);
            #endregion

            #region Drive In Fault Status            
            UpdateDriveInFaultStatus();
            #endregion

            #region Device Controlled By Another PS3 Status
            attributeValuesToChange.Add(DEVICE_CONTROLED_BY_ANOTHER_PS3, statusBitArray[ControlledByACommToolBitPosition]);
            bool inputTarget = !statusBitArray[ControlledByACommToolBitPosition];
            #endregion

            #region Device Controlled By PS3 Status           
            attributeValuesToChange.Add(DEVICE_CONTROLED_BY_PS3, statusBitArray[ControlledByMyCommToolBitPosition]);
            inputTarget = inputTarget && (!statusBitArray[ControlledByMyCommToolBitPosition]);
            #endregion

            #region Fording Local Mode Status

            var lockedState = statusBitArray[ForcedLocalBitPosition];
            attributeValuesToChange.Add(LOCAL_MODE_FORCED, lockedState);
            inputTarget = lockedState && inputTarget;
            #endregion

            #region Setting the Stop Present State

            // A local stop is reported only when bit 10 is set, the panel is connected and some
            // stop source applies. The sources are HMIS STO, the GDT stop bit in ETA, or TCC C3
            // with HMIS NST. An assigned NST or FST logic input that reads low also counts while
            // HMIS shows that stop; for FST, a set fast-stop device state also counts.
            attributeValuesToChange.Add(READY_FOR_GATING_REQUEST, statusBitArray[GatingReadyBitPosition]);
            bool status = statusBitArray[GatingReadyBitPosition];

            bool isGatingEnabled = status;

            // Short-circuit order matters: IsStoppedFromGDT runs, and isHMIStopKeyPressed is
            // updated, only when the panel is connected and HMIS is not STO; once the flag is set,
            // it alone satisfies this clause.
            bool command = IsCommandConnected() &&
                           ((GetHMISAttribute() == FortisParameterEnums.HMIS_PARAMETER_VALUES.STO) ||
                           (isHMIStopKeyPressed |= IsStoppedFromGDT(etaValueString)) || //True if Stop Key Pressed From GDT
                           (GetTCCAttribute() == FortisParameterEnums.TCC_PARAMETER_VALUES.C3 && GetHMISAttribute() == FortisParameterEnums.HMIS_PARAMETER_VALUES.NST) ||
                           (GetNSTValue() != FortisParameterEnums.PSLIN_PARAMETER_VALUES.NO && GetHMISAttribute() == FortisParameterEnums.HMIS_PARAMETER_VALUES.NST && IsLIActive(NST_PARAMETER_NAME, true)) ||
                           (GetFSTValue() != FortisParameterEnums.PSLIN_PARAMETER_VALUES.NO && (GetHMISAttribute() == FortisParameterEnums.HMIS_PARAMETER_VALUES.FST || IsDeviceStateFastStopSet()) && IsLIActive(FST_PARAMETER_NAME, true)));

            status = isGatingEnabled && command;


            // Because the flag is reset after each write, a GDT stop carries over into later
            // cycles only while localStopAttrib is null.
            if (localStopAttrib != null)
            {
                localStopAttrib.ChangeFrom(this, status, true);
                isHMIStopKeyPressed = false;
            }
            #endregion

            // Bits 11 to 15 are stored as read.
            attributeValuesToChange.Add(DISABLE_VOLTA, statusBitArray[DisableVoltageOrderBitPosition]);
            attributeValuesToChange.Add(DC_STOP, statusBitArray[DcStopOrderBitPosition]);
            attributeValuesToChange.Add(FAST_STOP, statusBitArray[FastStopOrderBitPosition]);
            attributeValuesToChange.Add(SAFE_TORQUE_OFF, statusBitArray[SafeTorqueBitPosition]);
            attributeValuesToChange.Add(ACTIVE_CONF_LOCKED, statusBitArray[ActiveConfLockedBitPostion]);
            // Runs last, against the HMIS text left in the RAM attribute by the previous cycle.
            ToggleStateRunAllowed();
            #endregion
        }

        /// <summary>
        /// Writes State_RunAllowed only when the HMIS text changes. NST, FST or FLU disallow
        /// running, and any other text allows it. Going from ACC to NST writes false once, and
        /// staying on NST writes nothing more.
        /// </summary>
        private void ToggleStateRunAllowed()
        {
            if (prevHMISAttributeValue != _hmisParameter.GetAttribute(VALUE).AsString())
            {
                if ((_hmisParameter.GetAttribute(VALUE).AsString() == NST_PARAMETER_NAME) ||
                    (_hmisParameter.GetAttribute(VALUE).AsString() == FST_PARAMETER_NAME) ||
                    (_hmisParameter.GetAttribute(VALUE).AsString() == FLU_PARAMETER_NAME))
                {
                    SetRunAllowedState(false);
                }
                else
                {
                    SetRunAllowedState(true);
                }
             }
            prevHMISAttributeValue = _hmisParameter.GetAttribute(VALUE).AsString();
        }

        /// <summary>
        /// Checks the Active State of a LI/LA function and returns the ryesponse.
        /// </summary>
        /// <param name="parameter"></param>
        /// <param name="lowBit"></param>
        private bool IsLIActive(String parameter, bool lowBit)
        {
            // Reads IL1R as sixteen binary digits with LI1 as bit 0 and picks the bit of the input
            // assigned to the given function. IL1R 0x0005 with NST on LI2 gives bit 1 = 0, which
            // is active, so the result is true; on LI1 the result is false. Without an IL1R value
            // the result is false, and with an assignment other than LI1 to LI6 it is true.
            string status = "";

            FortisParameterEnums.PSLIN_PARAMETER_VALUES PSLIN_choice = FortisParameterEnums.PSLIN_PARAMETER_VALUES.NO;

            if (currentParamValues.ContainsKey(IL1R_PARAMETER_NAME))
            {
                string statusByte = Convert.ToString((int)currentParamValues[IL1R_PARAMETER_NAME], 2).PadLeft(16, '0');
                if (parameter == NST_PARAMETER_NAME)
                {
                    PSLIN_choice = GetNSTValue();
                }
                else if (parameter == FST_PARAMETER_NAME)
                {
                    PSLIN_choice = GetFSTValue();
                }
                else if (parameter == FLO_PARAMETER_NAME)
                {
                    PSLIN_choice = GetFLOValue();
                }

                switch (PSLIN_choice)
                {
                    case FortisParameterEnums.PSLIN_PARAMETER_VALUES.LI1: // LI1
                        status = statusByte.Substring(statusByte.Length - 1, 1);
                        break;

                    case FortisParameterEnums.PSLIN_PARAMETER_VALUES.LI2: // LI2
                        status = statusByte.Substring(statusByte.Length - 2, 1);
                        break;

                    case FortisParameterEnums.PSLIN_PARAMETER_VALUES.LI3: // LI3
                        status = statusByte.Substring(statusByte.Length - 3, 1);
                        break;

                    case FortisParameterEnums.PSLIN_PARAMETER_VALUES.LI4: // LI4
                        status = statusByte.Substring(statusByte.Length - 4, 1);
                        break;

                    case FortisParameterEnums.PSLIN_PARAMETER_VALUES.LI5: // LI5
                        status = statusByte.Substring(statusByte.Length - 5, 1);
                        break;

                    case FortisParameterEnums.PSLIN_PARAMETER_VALUES.LI6: // LI6
                        status = statusByte.Substring(statusByte.Length - 6, 1);
                        break;

                    default:
                        return true;
                }

                // With lowBit false the test is inverted, so a 1 bit counts as active.
                if (lowBit)
                {
                    return status == "0" ? true : false;
                }
                else
                {
                    return (status == "0" ? true : false) == false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns true if the device state for Fast stop is set.
        /// </summary>
        /// <returns></returns>
        private bool IsDeviceStateFastStopSet()
        {
            // Resolved once from the parent device's extra-data manager and then cached.
            if (notReadyForGatingRequest_FastStopAtt == null)
            {
                notReadyForGatingRequest_FastStopAtt = (IAttribute)parentDeviceBrick.ExtraDataParametersManager.GetElement(NOT_READY_FOR_GATING_REQUEST_FASTSTOP);
            }
            return notReadyForGatingRequest_FastStopAtt.AsBoolean();
        }

        /// <summary>
        /// Return the Tune attribute.
        /// </summary>
        private FortisParameterEnums.TUN_PARAMETER_VALUES GetTUNAttribute()
        {
            // A missing TUN counts as NO, which lets UpdateRunOperationEnabledStatus proceed.
            if (!currentValues.ContainsKey(TUN_PARAMETER_NAME)) return FortisParameterEnums.TUN_PARAMETER_VALUES.NO;
            return (FortisParameterEnums.TUN_PARAMETER_VALUES)currentValues[TUN_PARAMETER_NAME];
        }

        /// <summary>
        /// Get the Flow attribute.
        /// </summary>
        /// <returns></returns>
        private FortisParameterEnums.PSLIN_PARAMETER_VALUES GetFLOValue()
        {
            if (!currentValues.ContainsKey(FLO_PARAMETER_NAME)) return FortisParameterEnums.PSLIN_PARAMETER_VALUES.NO;
            return (FortisParameterEnums.PSLIN_PARAMETER_VALUES)currentValues[FLO_PARAMETER_NAME];
        }
        /// <summary>
        /// Return the Flu attribute.
        /// </summary>
        /// <returns></returns>
        private FortisParameterEnums.FLU_PARAMETER_VALUES GetFLUAttribute()
        {
            // A missing FLU defaults to FNC; the raw value is cast to the enum whether or not the
            // enum defines it.
            if (!currentValues.ContainsKey(FLU_PARAMETER_NAME)) return FortisParameterEnums.FLU_PARAMETER_VALUES.FNC;
            return (FortisParameterEnums.FLU_PARAMETER_VALUES)currentValues[FLU_PARAMETER_NAME];
        }
        /// <summary>
        /// Return the TCC Attribute.
        /// </summary>
        /// <returns></returns>


        private FortisParameterEnums.TCC_PARAMETER_VALUES GetTCCAttribute()
        {
            // A missing TCC defaults to C2, which keeps the C3 stop clause in UpdateStatus false.
            if (!currentValues.ContainsKey(TCC_PARAMETER_NAME)) return FortisParameterEnums.TCC_PARAMETER_VALUES.C2;
            return (FortisParameterEnums.TCC_PARAMETER_VALUES)currentValues[TCC_PARAMETER_NAME];
        }
        

        /// <summary>
        /// Returns the HMIS Parameter current value.
        /// </summary>
        /// <returns></returns>
        private FortisParameterEnums.HMIS_PARAMETER_VALUES GetHMISAttribute()
        {
            // A missing HMIS defaults to TUN, which matches none of the HMIS comparisons made in
            // UpdateStatus or UpdateRunOperationEnabledStatus.
            if (!currentValues.ContainsKey(HMIS_PARAMETER_NAME)) return FortisParameterEnums.HMIS_PARAMETER_VALUES.TUN;
            return (FortisParameterEnums.HMIS_PARAMETER_VALUES)currentValues[HMIS_PARAMETER_NAME];
        }

        /// <summary>
        /// Returns the NST Parameter current value
        /// </summary>
        /// <returns></returns>
        private FortisParameterEnums.PSLIN_PARAMETER_VALUES GetNSTValue()
        {
            // A missing NST means no logic input is assigned, which turns off the NST stop clause.
            if (!currentValues.ContainsKey(NST_PARAMETER_NAME)) return FortisParameterEnums.PSLIN_PARAMETER_VALUES.NO;
            return (FortisParameterEnums.PSLIN_PARAMETER_VALUES)currentValues[NST_PARAMETER_NAME];
        }

        /// <summary>
        /// Returns the FST Parameter current Value.
        /// </summary>
        /// <returns></returns>
        private FortisParameterEnums.PSLIN_PARAMETER_VALUES GetFSTValue()
        {
            // A missing FST likewise turns off the FST stop clause.
            if (!currentValues.ContainsKey(FST_PARAMETER_NAME)) return FortisParameterEnums.PSLIN_PARAMETER_VALUES.NO;
            return (FortisParameterEnums.PSLIN_PARAMETER_VALUES)currentValues[FST_PARAMETER_NAME];
        }

        /// <summary>
        /// Returns the current fault value
        /// </summary>
        /// <param name="currentFault"></param>
        /// <returns></returns>
        private FortisParameterEnums.LFT_PARAMETER_VALUES GetCurrentFaultValue(byte currentFault)
        {
            // Plain cast: any byte becomes an LFT value, defined or not.
            return (FortisParameterEnums.LFT_PARAMETER_VALUES)currentFault;
        }

        /// <summary>
        /// Sets the state Run Allowed based on the flag.
        /// </summary>
        /// <param name="state"></param>
        private void SetRunAllowedState(bool state)
        {
            // State_RunAllowed is resolved once through commandStatesConfig, which must be
            // non-null by then.
            if (stateRunAllowedAtt == null)
            {
                stateRunAllowedAtt = commandStatesConfig.GetParameter(STATE_RUN_ALLOWED_PARAM).GetAttribute(COMMAND_STATE_ATTRIB);
            }
           stateRunAllowedAtt.ChangeFrom(this, state, true);
        }

        /// <summary>
        /// Returns the value which indicates whether motor is running.
        /// </summary>
        /// <returns></returns>
        private bool IsStateRunning()
        {
            // Cached on first use from the parent device's extra data; its value feeds the
            // Autotune rule and SetCommandPanelStatesOnFlux.
            if (stateRunningAtt == null)
            {
                stateRunningAtt = (IAttribute)parentDeviceBrick.ExtraDataParametersManager.GetElement(STATE_RUNNING);
            }
            return stateRunningAtt.AsBoolean();
        }

        /// <summary>
        /// Sets the running state.
        /// </summary>
        private void SetRunningState()
        {
            // Writes false to State_RunCommandEnabled, which is resolved once from the parent
            // device's extra data.
            if (stateRunCommandEnabledAtt == null)
            {
                stateRunCommandEnabledAtt = (IAttribute)parentDeviceBrick.ExtraDataParametersManager.GetElement(STATE_RUNCOMMAND_ENABLED);
            }
            stateRunCommandEnabledAtt.ChangeFrom(this, false, true);
        }

        /// <summary>
        /// Sets the state values on change on Flux.
        /// </summary>
        /// <param name="state"></param>
        private void SetCommandPanelStatesOnFlux(bool state)
        {
            // Sets the run, reset and value permissions to the same flag; when the motor is
            // running it also clears State_RunCommandEnabled, whatever the flag.
            SetRunAllowedState(state);
            if (stateResetAllowedAtt == null)
            {
                stateResetAllowedAtt = (IAttribute)parentDeviceBrick.ExtraDataParametersManager.GetElement(STATE_RESET_ALLOWED);
            }
            stateResetAllowedAtt.ChangeFrom(this, state, true);
            if (stateValueAllowedAtt == null)
            {
                stateValueAllowedAtt = (IAttribute)parentDeviceBrick.ExtraDataParametersManager.GetElement(STATE_VALUE_ALLOWED);
            }
            stateValueAllowedAtt.ChangeFrom(this, state, true);
            if (IsStateRunning())
            {
                SetRunningState();
            }
        }      

        /// <summary>
        /// Updates the state of the RUN button and the Motor Current and Direction Display buttons.
        /// This depends on the Motor Currnet and the DC Injection Booleans.
        /// </summary>
        /// <param name="motorRunning"></param>
        /// <param name="currentInjection"></param>
        private void UpdateRunOperationEnabledStatus(bool motorRunning, bool currentInjection)
        {
            ushort parameterETA = currentValues.ContainsKey(ETA_PARAMETER_NAME) ? (ushort)currentValues[ETA_PARAMETER_NAME] : (ushort)0;

            FortisParameterEnums.TUN_PARAMETER_VALUES TUNValue = GetTUNAttribute();

            // Only TUN equal to NO updates anything. For any other TUN value, run enable,
            // MOTOR_RUNNING and CURRENT_INJECTION keep their earlier values this cycle.
            switch (TUNValue)
            {
                case FortisParameterEnums.TUN_PARAMETER_VALUES.NO:
                    String FLUValue = GetFLUAttribute().ToString();
                    // While HMIS is FLU, the panel permissions are switched off on each FLU
                    // change, and run enable and the motor states are left alone.
                    if (GetHMISAttribute().Equals(FortisParameterEnums.HMIS_PARAMETER_VALUES.FLU))
                    {
                        if (!prevFLUAttribute.Equals(FLUValue))
                        {
                            SetCommandPanelStatesOnFlux(false);
                            prevFLUAttribute = FLUValue;
                        }
                    }
                    else
                    {
                        // Outside FLU, a changed FLU value switches the permissions back on once;
                        // run enable is then recomputed every cycle.
                        if (!prevFLUAttribute.Equals(FLUValue))
                        {
                            SetCommandPanelStatesOnFlux(true);
                            prevFLUAttribute = FLUValue;
                        }

                        // Run command is enabled when the motor runs, when HMIS is SOC, NLP or
                        // ACC, or when HMIS is DEC without DC injection. With HMIS DEC, injection
                        // active and the motor stopped, it is false.
                        operationEnabled.ChangeFrom(this, (motorRunning ||
                        GetHMISAttribute() == FortisParameterEnums.HMIS_PARAMETER_VALUES.SOC ||
                        GetHMISAttribute() == FortisParameterEnums.HMIS_PARAMETER_VALUES.NLP ||
                        GetHMISAttribute() == FortisParameterEnums.HMIS_PARAMETER_VALUES.ACC ||
                        (GetHMISAttribute() == FortisParameterEnums.HMIS_PARAMETER_VALUES.DEC & !currentInjection)), true);

                        // MOTOR_RUNNING is written immediately, while CURRENT_INJECTION joins the
                        // batch that UpdateStateParameterValues writes later.
                        ChangeAttributeValue(MOTOR_RUNNING, motorRunning);
                        attributeValuesToChange.Add(CURRENT_INJECTION, currentInjection);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Updates the drive in fault status.
        /// </summary>
        private void UpdateDriveInFaultStatus()
        {
            // With bits 5 and 6 both clear there is no fault and no reset.
            if (!statusBitArray[DriveFaultStateBitPositionLower] && !statusBitArray[DriveFaultStateBitPositionHigher])
            {
                attributeValuesToChange.Add(IN_FAULT, false);
                attributeValuesToChange.Add(FAULT_RESET_ALLOWED, false);
                return;
            }

            // Both set means in fault, with reset allowed only when ETA bit 3 and ETI bit 2 are
            // both set. ETA 0x0008 with ETI 0x0004 allows reset; ETA 0x0008 with ETI 0 does not.
            if (statusBitArray[DriveFaultStateBitPositionLower] && statusBitArray[DriveFaultStateBitPositionHigher])
            {
                ushort parameterETA = currentValues.ContainsKey(ETA_PARAMETER_NAME) ? (ushort)currentValues[ETA_PARAMETER_NAME] : (ushort)0;
                ushort parameterETI = currentValues.ContainsKey(ETI_PARAMETER_NAME) ? (ushort)currentValues[ETI_PARAMETER_NAME] : (ushort)0;
                bool etaValues = ((parameterETA >> 3) & 1) == 1;
                bool etiValues = ((parameterETI >> 2) & 1) == 1;
                if (etaValues && etiValues)
                {
                    attributeValuesToChange.Add(IN_FAULT, true);
                    attributeValuesToChange.Add(FAULT_RESET_ALLOWED, true);
                }
                else
                {
                    attributeValuesToChange.Add(IN_FAULT, true);
					attributeValuesToChange.Add(FAULT_RESET_ALLOWED, false);
                }
            }
            else if (statusBitArray[DriveFaultStateBitPositionLower] && !statusBitArray[DriveFaultStateBitPositionHigher])
            {
                // Only bit 5 set means in fault without reset. Only bit 6 set adds nothing, so
                // both fault states keep their previous values.
                attributeValuesToChange.Add(IN_FAULT, true);
                attributeValuesToChange.Add(FAULT_RESET_ALLOWED, false);
            }
        }

        #endregion
    }
}
