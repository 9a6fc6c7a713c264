/*
 * Decides whether device services may run, by registering a callback per service id with the base
 * authorization checker. The callbacks cover command connect and disconnect, password,
 * factory-setting, configuration, firmware, reboot, autotune, multi-configuration and
 * graphical-terminal export services. Each callback returns Authorized, NotAuthorized or Cancelled
 * from live device state, and most of them test that state only when the device is in synchro
 * mode, showing a dialog to explain a refusal or warn before a disconnect. Helpers read drive
 * parameters lazily from the RAM configuration of the DeviceParameters model and cache the handles
 * in fields, so whichever helper runs first fills _provider and _ramConf for the rest. A shared
 * attribute records whether the disconnect safety dialog was shown: connect and gating checks
 * reset it to false, and disconnect branches set it to true so the dialog appears once per cycle.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using DD.FM;
using DD.FM.Architecture;
using ArchitectureLayer.Services;
using RENLAVO.SysDev.Architecture;
using RENLAVO.SysDev.System;

using GUILibraryInterfaces.DialogBox;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Parameters;

using BriraTix.Properties;

using DriveTransportServices.DriveTransportTypes;
using BriraTix.ImportExport;

namespace BriraTix.Common
{
    /// <summary>
    /// Service for client command connection and deconnection autorizations
    /// </summary>
    public class FortisCheckIsServiceAuthorized : CheckIsServiceAuthorized, ArchitectureLayer.Services.IAsynchronousServiceLauncher
    {
        #region private members
        /// <summary>
        /// Kept apart from systemDevice.functionManager: this field is used only for the borderless
        /// disconnect safety dialog, while the message and complex dialog boxes go through
        /// systemDevice.functionManager.
        /// </summary>
        private readonly FunctionsManagerBrick functionManager;
        /// <summary>
        /// Cached handle to the IsCommandInactivateSafetyDialogShown attribute, loaded on the first
        /// SetInactivateSafetyDialogShownParam call. CheckCommandDeActiveState only reads it, so
        /// while it is still null every disconnect branch that tests it falls through to Cancelled.
        /// </summary>
        private IAttribute _isCommandInactiveSafetyDoalogShownAtt;
        /// <summary>
        /// Parameter-manager brick found through MODEL_PATH with the kernel domain id; whichever
        /// helper runs first resolves it and the others reuse it.
        /// </summary>
        private ParametersManagerBrick _provider;
        /// <summary>
        /// RAM configuration of the DeviceParameters model. The ADC, FLU, TCT and HMIS parameters
        /// are all looked up in it by name.
        /// </summary>
        private IConfiguration _ramConf;
        /// <summary>
        /// ADC and FLU parameter handles, each looked up once and then reused on later calls.
        /// </summary>
        private IParameter _adcParameter;
        private IParameter _fluParameter;

        /// <summary>
        /// TCT parameter handle, filled on the first IsTCTSetToLevelOrPFO or disconnect check.
        /// </summary>
        private IParameter tctParameter;
        
        // Attribute for State_LocalForcingActive
        private IAttribute stateLocalForcingActiveAtt;

        // Parameter for HMIS
        private IParameter hmisParameter;
        /// <summary>
        /// Cached firmware-inconsistency attribute, resolved on first use from
        /// IS_DISCONNECT_DUE_TO_FIRMWARE_INCONSISTENCY_PATH.
        /// </summary>
        private IAttribute isDisconnectDueToFirmwareInconsistencyAtt;

        /// <summary>
        /// The {0} slot receives kernel.DomainId, so each domain resolves its own parameter model.
        /// </summary>
        private const string MODEL_PATH = "{0}#DEV#Drive#DeviceModule.CD.ParameterModel";
        private const string DEVICE_PARAMETERS = "DeviceParameters";
        private const string RAM_CONFIGURATION = "RAM";
        /// <summary>
        /// When the Cancel/OK safety dialog returns a first result whose string equals this value,
        /// the disconnect is treated as cancelled.
        /// </summary>
        private const string DIALOG_CANCEL = "0";

        // Parameter
        private const string FLU_PARAMETER_NAME = "FLU";
        private const string ADC_PARAMETER_NAME = "ADC";
        /// <summary>
        /// IsADCFLUAssignedToContinious returns true only when the ADC value string equals CT
        /// exactly.
        /// </summary>
        private const string ADC_CONTINUOUS = "CT";
        private const string FLU_CONTINUOUS = "FCT";
        private const string TCT_PARAMETER_NAME = "TCT";
        /// <summary>
        /// LEL and PFO are the two TCT values that IsTCTSetToLevelOrPFO accepts.
        /// </summary>
        private const string TCT_VALUE_LEVEL = "LEL";
        /// <summary>
        /// The HMIS value string drives the flux, NST/FST and state checks; FLU_PARAMETER_NAME is
        /// also compared against it as a value.
        /// </summary>
        private const string HMIS_PARAMETER_NAME = "HMIS";
        /// <summary>
        /// NST and FST are matched against the HMIS value in IsMotorInNSTOrFST, not looked up as
        /// parameters.
        /// </summary>
        private const string NST_PARAMETER_NAME = "NST";
        private const string FST_PARAMETER_NAME = "FST";
        private const string TCT_VALUE_PFO = "PFO";
        /// <summary>
        /// Every parameter is read and written through this attribute name.
        /// </summary>
        private const string VALUE_ATTRIBUTE = "Value";

        // Messages

        private const string COMMAND_ACTIVE_UNAUTHORIZED_MSG_BOX = "CommandActiveUnauthorizedMessageBox";
        /// <summary>
        /// Dialog ids passed to the function managers; the disconnect safety dialog is shown
        /// borderless.
        /// </summary>
        private const string COMMAND_DISCONNECT_SAFETY_DIALOGBOX = "CommandDisconnectSafetyDialogBox";
        private const string SERVICE_AUTHORIZATION_ATTENTION_MESSAGEBOX = "ServiceAuthorizationAttentionMessageBox";

        /// <summary>
        /// Created in the constructor and used only by SafetyConfigurationCheck to test for the
        /// safety module and read its configuration.
        /// </summary>
        private FortisExportDtmDataService FortisExportDtmDataServiceObj;

        // Parameter path
        private const string IsInactivateSafetyDialogShown = "MDL#Environment|CFG#States|CFG#AdditionnalStates|CFG#WarningStates|PRM#IsCommandInactivateSafetyDialogShown|ATB#value";
        /// <summary>
        /// These paths are resolved through ExtraDataParametersManager.GetElement and cast to
        /// IAttribute.
        /// </summary>
        private const string IS_DISCONNECT_DUE_TO_FIRMWARE_INCONSISTENCY_PATH = "MDL#Environment|CFG#States|CFG#AdditionnalStates|CFG#WarningStates|PRM#IsDisconnectDueToFirmwareInconsistency|ATB#value";
        /// <summary>
        /// Read by IsMotorInForceLocal through the command.state attribute.
        /// </summary>
        private const string STATE_LOCAL_FORCING_ACTIVE = "MDL#Environment|CFG#ATVCommandState|PRM#State_LocalForcingActive|ATB#command.state";
        #endregion
        /// <summary>
        /// Readonly and created with the instance; CheckCommandActiveState tests it before showing
        /// its refusal dialog.
        /// </summary>
        private readonly GUIDeviceLibrary.SafetyPopup.SafetyMessages _safetyMsgs = new GUIDeviceLibrary.SafetyPopup.SafetyMessages();
        /// <summary>
        /// Scratch map from register address to write arguments. UpdateDevice fills it and clears
        /// it in its finally block, so entries never carry over between writes.
        /// </summary>
        private Dictionary<ushort, WriteParamArgs> _writeParams = new Dictionary<ushort, WriteParamArgs>();

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="serviceOwner"></param>
        public FortisCheckIsServiceAuthorized(ArchitectureLayer.Architecture.IArchitectureElement serviceOwner)
            : base(serviceOwner)
        {
            // functionManager is the user-functions brick and may be null. Every disconnect path
            // checks it for null.
            functionManager = systemDevice.Kernel.ElementsProvider.GetElement<FunctionsManagerBrick>("FORTIS#FunctionModule#FunctionModule.DD.UserFunctions");
            // Each call pairs a service id with the callback that decides it; both connect and
            // disconnect callbacks share the dialog-shown flag.
            AddCustomizedServiceAutorization("ConnectCommandService", CheckCommandActiveState);
            AddCustomizedServiceAutorization("DisconnectCommandService", CheckCommandDeActiveState);
            // Built here, before the export registration that relies on it, with the same service
            // owner.
            FortisExportDtmDataServiceObj = new FortisExportDtmDataService(serviceOwner);
            // Eleven service ids share ChecksGatingOnStates; inside it only
            // RestoreConfigurationService gets an extra edit-mode check.
            AddCustomizedServiceAutorization("ChangePasswordService", ChecksGatingOnStates);
            AddCustomizedServiceAutorization("CreatePasswordService", ChecksGatingOnStates);
            AddCustomizedServiceAutorization("RemovePasswordService", ChecksGatingOnStates);
            AddCustomizedServiceAutorization("TransferRightService", ChecksGatingOnStates);
            AddCustomizedServiceAutorization("CustomFactorySettingService", ChecksGatingOnStates);
            AddCustomizedServiceAutorization("ExecuteFactorySettingService", ChecksGatingOnStates);
            AddCustomizedServiceAutorization("ResetPresetSettingService", ChecksGatingOnStates);
            AddCustomizedServiceAutorization("FunctionPersonalisationId", ChecksGatingOnStates);
            AddCustomizedServiceAutorization("SaveConfigurationService", ChecksGatingOnStates);
            AddCustomizedServiceAutorization("RestoreConfigurationService", ChecksGatingOnStates);
            AddCustomizedServiceAutorization("FirmwareUpdateService", ChecksGatingOnStates);
            // Reboot has its own rule set, which also refuses when the device is not in synchro
            // mode.
            AddCustomizedServiceAutorization("DriveRebootService", RebootDeviceAutorization);
            // Four autotune ids share one callback, so launch, clear and command services are
            // gated alike.
            AddCustomizedServiceAutorization("AutoTuneClearLauncher", AutotuneAutorization);
            AddCustomizedServiceAutorization("AutotuneLauncher", AutotuneAutorization);
            AddCustomizedServiceAutorization("AutotuneCommandService", AutotuneAutorization);
            AddCustomizedServiceAutorization("AutotuneClearCommandService", AutotuneAutorization);
            // Multi-configuration is refused only while the motor runs.
            AddCustomizedServiceAutorization("MultiConfigurationService", MultiConfigAuthorization);
            // Graphical-terminal export is gated on the safety module configuration, not on the
            // drive run state.
            AddCustomizedServiceAutorization("ExportGraphicalTerminalData", SafetyConfigurationCheck);
        }

        #region Private methods

        /// <summary>
        /// Autorization check for command active state 
        /// </summary>
        /// <returns></returns>
        private ServiceResult CheckCommandActiveState(string serviceId, object[] serviceArgs)
        {
            // Starts Authorized; only the synchro-mode branch can turn it into NotAuthorized.
            ServiceResult serviceResult = ServiceResult.Authorized;
            IList<string> dialogboxArguments = new List<string>();
            
            // Value is set to False, since there is chance the previous connect dialog was shown, and user has confirmed with OK, so we need to set it to False
            // this will help to exhibit the dialog boxes independently.
            SetInactivateSafetyDialogShownParam(false);
            // Outside synchro mode a connect is allowed with no state checks and no dialog.
            if (systemDevice.IsInSynchroMode)
            {
                // Any single condition refuses the connect. For example, an ADC value of CT with
                // the motor stopped still gives NotAuthorized.
                if (motorRunning.AsBoolean() || autotuneRunning.AsBoolean() || localModeForced.AsBoolean() || IsADCFLUAssignedToContinious())
                {
                    serviceResult = ServiceResult.NotAuthorized;
                }
                // The refusal dialog is shown only when a condition above has refused the connect.
                if (serviceResult != ServiceResult.Authorized && _safetyMsgs != null)
                {
                    dialogboxArguments.Add(Resources.Label_Attention); // Message box title
                    dialogboxArguments.Add(Resources.COMMAND_CONNECT_UNAUTHORIZED); // Message box message
                    // OK-only box with title Label_Attention and message
                    // COMMAND_CONNECT_UNAUTHORIZED; the result stays NotAuthorized whatever the
                    // user does.
                    systemDevice.functionManager.DisplayComplexDialogBox(COMMAND_ACTIVE_UNAUTHORIZED_MSG_BOX, dialogboxArguments,
                                                                   DialogBoxStyle.Buttons_OK, Resources.COMMAND_MODE_TITLE);
                }
            }
            else
            {
                serviceResult = ServiceResult.Authorized;
            }
            return serviceResult;
        }

        /// <summary>
        /// Autorization for connect command service
        /// </summary>
        /// <param name="serviceId"></param>
        /// <param name="serviceArgs"></param>
        /// <returns></returns>
        private ServiceResult CheckCommandDeActiveState(string serviceId, object[] serviceArgs)
        {
            // Starts Authorized. Branches below set it only to Cancelled, so this check never
            // returns NotAuthorized.
            ServiceResult serviceResult = ServiceResult.Authorized;
            IList<string> dialogboxArguments = new List<string>();

            // Outside synchro mode a disconnect is allowed without checks.
            if (systemDevice.IsInSynchroMode)
            {
                // When local forcing is off, the ADC/flux and TCT states choose between refusing
                // and warning. When it is on, ADC on CT triggers an immediate disconnect, and
                // otherwise TCT LEL/PFO shows the safety dialog.
                if (!IsMotorInForceLocal()) //Flag to check whether Motor@forcelocal
                {
                    // True when ADC equals CT or the HMIS value equals FLU.
                    if (IsADCFLUAssignedToContinious() ||
                        IsMotorInFlux())// Check if Analog input assigned to continious and also the motor is in Steady state
                    {
                        // The TCT LEL/PFO branch and its else branch follow the same flow. Only
                        // this one can add FLU_WILL_BE_DISABLED to the warning.
                        if (IsTCTSetToLevelOrPFO())
                        {
                            // With a normal link (no firmware-inconsistency disconnect and no
                            // protocol timeout) the disconnect is refused with the
                            // DRIVE_STATE_IN_DCB message and the result is Cancelled.
                            if (!IsCommandDisconnectDueToFirmwareInconsistency() && !systemDevice.ProtocolManager.IsInTimeout())
                            {
                                dialogboxArguments.Add(Resources.Label_Attention); // Message box title
                                dialogboxArguments.Add(Resources.DRIVE_STATE_IN_DCB); // Message box message
                                systemDevice.functionManager.DisplayComplexDialogBox(SERVICE_AUTHORIZATION_ATTENTION_MESSAGEBOX, dialogboxArguments,
                                                                                           DialogBoxStyle.Buttons_OK, Resources.
                                                                                                                          COMMAND_MODE_TITLE);
                                serviceResult = ServiceResult.Cancelled;
                            }
                            else if (_isCommandInactiveSafetyDoalogShownAtt != null && !_isCommandInactiveSafetyDoalogShownAtt.AsBoolean())
                            {
                                // With the link down or firmware inconsistent and the dialog not
                                // yet shown, the user is warned, ADC is reset when current is
                                // injected, the safety dialog appears and the result stays
                                // Authorized.
                                dialogboxArguments.Add(Resources.ATTENTION_LABEL);
                                // The DCB message wins over the FLU message. If neither current
                                // injection nor HMIS FLU holds, the box gets only its title
                                // argument.
                                if (currentInjection.AsBoolean())
                                {
                                    dialogboxArguments.Add(Resources.DCB_WILL_BE_DISABLED);
                                }
                                else if (IsMotorInFlux())
                                {
                                    dialogboxArguments.Add(Resources.FLU_WILL_BE_DISABLED);
                                }
                                systemDevice.functionManager.DisplayComplexDialogBox(SERVICE_AUTHORIZATION_ATTENTION_MESSAGEBOX, dialogboxArguments,
                                                                                     DialogBoxStyle.Buttons_OK, Resources.COMMAND_MODE_TITLE);
                                // ResetADCToFactoryValue sets ADC to NO locally and writes it to
                                // the device; the device write is skipped while the protocol is in
                                // timeout.
                                if(currentInjection.AsBoolean())
                                {
                                    ResetADCToFactoryValue();
                                }
                                // The safety dialog is skipped when the user-functions brick was
                                // not found, but the flag below is still set.
                                if (functionManager != null)
                                {
                                    functionManager.DisplayComplexDialogBoxNoBorder(COMMAND_DISCONNECT_SAFETY_DIALOGBOX, false, MsgStyle.Buttons_OK);
                                }
                                // Marks the dialog as shown, so a repeated disconnect request in
                                // the same cycle takes the Cancelled branch.
                                SetInactivateSafetyDialogShownParam(true);
                            }
                            else
                            {
                                // Reached when the dialog was already shown or the flag attribute
                                // could not be resolved.
                                serviceResult = ServiceResult.Cancelled;
                            }
                        }
                        else
                        {
                            // Same as the LEL/PFO case above: a normal link refuses with the
                            // DRIVE_STATE_IN_DCB message.
                            if (!IsCommandDisconnectDueToFirmwareInconsistency() && !systemDevice.ProtocolManager.IsInTimeout())
                            {
                                dialogboxArguments.Add(Resources.Label_Attention); // Message box title
                                dialogboxArguments.Add(Resources.DRIVE_STATE_IN_DCB); // Message box message
                                systemDevice.functionManager.DisplayComplexDialogBox(SERVICE_AUTHORIZATION_ATTENTION_MESSAGEBOX, dialogboxArguments,
                                                                                           DialogBoxStyle.Buttons_OK, Resources.
                                                                                                                          COMMAND_MODE_TITLE);
                                serviceResult = ServiceResult.Cancelled;

                            }
                            else if (_isCommandInactiveSafetyDoalogShownAtt != null && !_isCommandInactiveSafetyDoalogShownAtt.AsBoolean())
                            {
                                // Only the DCB message can be added here; the flux case gets no
                                // extra line.
                                dialogboxArguments.Add(Resources.ATTENTION_LABEL);
                                if (currentInjection.AsBoolean())
                                {
                                    dialogboxArguments.Add(Resources.DCB_WILL_BE_DISABLED);
                                }
                                systemDevice.functionManager.DisplayComplexDialogBox(SERVICE_AUTHORIZATION_ATTENTION_MESSAGEBOX, dialogboxArguments,
                                                                                     DialogBoxStyle.Buttons_OK, Resources.COMMAND_MODE_TITLE);

                                // Reset happens after the warning box, so the user sees the
                                // message before ADC changes.
                                if (currentInjection.AsBoolean())
                                {
                                    ResetADCToFactoryValue();
                                }
                                if (functionManager != null)
                                {
                                    functionManager.DisplayComplexDialogBoxNoBorder(COMMAND_DISCONNECT_SAFETY_DIALOGBOX, false, MsgStyle.Buttons_OK);
                                }
                                // Set last, after both dialogs, so the next disconnect attempt is
                                // Cancelled.
                                SetInactivateSafetyDialogShownParam(true);
                            }
                            else
                            {
                                serviceResult = ServiceResult.Cancelled;
                            }
                        }
                    }
                    else if (IsTCTSetToLevelOrPFO())
                    {
                        // Neither ADC on CT nor flux, but TCT is LEL or PFO. If TCT is neither,
                        // the disconnect is Authorized with no dialog.
                        if (!IsCommandDisconnectDueToFirmwareInconsistency() && !systemDevice.ProtocolManager.IsInTimeout())
                        {
                            // The safety dialog is offered only once per cycle; after that the
                            // request is Cancelled.
                            if(_isCommandInactiveSafetyDoalogShownAtt != null && !_isCommandInactiveSafetyDoalogShownAtt.AsBoolean())
                            {
                                // With the control panel active the user may cancel. Cancel gives
                                // Cancelled; OK, or no brick and therefore null results, marks the
                                // dialog shown and leaves Authorized.
                                if (isControlPanelActive.AsBoolean())
                                {
                                    // results is null when the brick is missing, which the test
                                    // below treats like OK.
                                    object[] results = functionManager != null ? functionManager.DisplayComplexDialogBoxNoBorder(COMMAND_DISCONNECT_SAFETY_DIALOGBOX, false, MsgStyle.Buttons_Cancel_OK) : null;
                                    if (results != null && results[0].ToString() == DIALOG_CANCEL)
                                    {
                                        serviceResult = ServiceResult.Cancelled;
                                    }
                                    else
                                    {
                                        SetInactivateSafetyDialogShownParam(true);
                                    }
                                }
                                else
                                {
                                    // Here the flag is set before the OK-only dialog is shown, and
                                    // the disconnect stays Authorized.
                                    SetInactivateSafetyDialogShownParam(true);
                                    if (functionManager != null)
                                    {
                                        functionManager.DisplayComplexDialogBoxNoBorder(COMMAND_DISCONNECT_SAFETY_DIALOGBOX, false, MsgStyle.Buttons_OK);
                                    }
                                }
                            }
                            else
                            {
                                // Dialog already shown, or flag attribute missing, with a normal
                                // link: refuse.
                                serviceResult = ServiceResult.Cancelled;
                            }
                            
                        }
                        else if (_isCommandInactiveSafetyDoalogShownAtt != null && !_isCommandInactiveSafetyDoalogShownAtt.AsBoolean())
                        {
                            // Link down or firmware inconsistent: show the safety dialog once
                            // without a cancel choice and allow the disconnect.
                            if (functionManager != null)
                            {
                                functionManager.DisplayComplexDialogBoxNoBorder(COMMAND_DISCONNECT_SAFETY_DIALOGBOX, false, MsgStyle.Buttons_OK);
                            }
                            SetInactivateSafetyDialogShownParam(true);
                        }
                        else
                        {
                            // Already shown, or no flag attribute: the repeated request is
                            // cancelled.
                            serviceResult = ServiceResult.Cancelled;
                        }
                    }
                }
                else if (IsADCFLUAssignedToContinious())
                {
                    // Under local forcing with ADC on CT, the disconnect is started directly and
                    // the result stays Authorized.
                    Disconnect();
                }

                else if (IsTCTSetToLevelOrPFO())
                {
                    // Under local forcing with TCT LEL/PFO, the safety dialog is marked shown and
                    // displayed. Any other state under local forcing is allowed silently.
                    SetInactivateSafetyDialogShownParam(true);
                    if (functionManager != null)
                    {
                        functionManager.DisplayComplexDialogBoxNoBorder(COMMAND_DISCONNECT_SAFETY_DIALOGBOX, false, MsgStyle.Buttons_OK);
                    }
                }
            }
            else
            {
                serviceResult = ServiceResult.Authorized;
            }
            return serviceResult;
        }

        /// <summary>
        /// Autorization check for gating on any states
        /// </summary>
        /// <returns></returns>
        private ServiceResult ChecksGatingOnStates(string serviceId, object[] serviceArgs)
        {
            // Starts Authorized; the synchro-mode checks and the restore check can only lower it
            // to NotAuthorized.
            ServiceResult serviceResult = ServiceResult.Authorized;
            
            // Setting the IsInactiveSafetyDialog flag to false
            SetInactivateSafetyDialogShownParam(false);
            
            // Run-state gating applies only in synchro mode; the restore check below runs in both
            // modes.
            if (systemDevice.IsInSynchroMode)
            {
                // Any one condition refuses the service. For example, a stopped motor with HMIS
                // value ACC still gives NotAuthorized through GetHMISStatus.
                if (motorRunning.AsBoolean() || currentInjection.AsBoolean() || autotuneRunning.AsBoolean() ||localModeForced.AsBoolean()
                    || IsMotorInFlux() || GetHMISStatus())
                {
                    serviceResult = ServiceResult.NotAuthorized;
                }
                //Display an alert message box informing operation is not authorized
                if (serviceResult != ServiceResult.Authorized)
                {
                    // The UI culture from the services manager is applied to Resources before the
                    // texts are read, so the box uses that language; a null culture keeps the
                    // current one.
                    CultureInfo modifiedCurrentResourceCultureInfo = kernel.ServicesManager.GetUICulture();

                    if (modifiedCurrentResourceCultureInfo != null)
                    {
                        Resources.Culture = modifiedCurrentResourceCultureInfo;
                    }
                    var alertMessage = Resources.AUTHORIZED_OPERATION_TEXT;
                    // Modal information box with OK; the service stays refused whatever the user
                    // clicks.
                    systemDevice.functionManager.DisplayMessageDialogBox(new MsgConf(DD.FM.MsgIco.Information, MsgStyle.Styles_Style_Modal, MsgBt.Buttons_OK, Resources.AUTHORIZED_OPERATION_HEADER), new List<string>() { alertMessage });
                }
            }
            else
            {
                serviceResult = ServiceResult.Authorized;
            }

            // This is an additional check to restore configuration where DriveConfiguration is not in Blocked mode
            // Check for restore configuration to modify configuration to return false incase modified configuration is loaded into device
            if (serviceId == "RestoreConfigurationService")
            {
                // Runs for restore even after a run-state refusal, so both boxes can appear. It
                // can turn Authorized into NotAuthorized but never the reverse.
                IAttribute currentDriveMode = systemDevice.ExtraDataParametersManager.GetAttribute("MDL#Environment|CFG#ApplicativeStates|ATB#DtmMode");
                // Without a DtmMode attribute the restore extra check is skipped and the earlier
                // result stands.
                if (currentDriveMode != null)
                {
                    var driveModeString = currentDriveMode.AsString();

                    IAttribute attribute = systemDevice.ExtraDataParametersManager.GetAttribute("MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#IsEditing");
                    // Restore is refused only when the drive mode string is BLOCKED_MODE and
                    // IsEditing is true.
                    if (driveModeString == "BLOCKED_MODE" && attribute.AsBoolean())
                    {
                        // The message needs the system function manager, but the refusal below
                        // applies either way.
                        if (systemDevice.functionManager != null)
                        {
                            MsgConf messageConfiguration = new MsgConf(MsgIco.Information, MsgStyle.Styles_Style_Modal,
                                                                       MsgBt.Buttons_OK, Resources.MESSAGE_RESTORE_CONFIRMATION_TITLE);
                            List<string> messageText = new List<string>()
                                                           {
                                                               Resources.RESTORE_CONFIG_APPLY_MODIFICATION_CHANGES,
                                                           };
                            systemDevice.functionManager.DisplayMessageDialogBox(messageConfiguration, messageText);
                        }
                        serviceResult = ServiceResult.NotAuthorized;
                    }
                }
            }

            return serviceResult;
        }

        /// <summary>
        /// Function to check whether the drive can be rebooted
        /// </summary>
        /// <param name="serviceId"></param>
        /// <param name="serviceArgs"></param>
        /// <returns></returns>
        private ServiceResult RebootDeviceAutorization(string serviceId, object[] serviceArgs)
        {
            // Unlike the connect and gating checks, reboot is refused outside synchro mode.
            ServiceResult serviceResult;

            //Restriction on application data entering
            if (systemDevice.IsInSynchroMode)
            {
                // An active control panel also blocks a reboot, besides running, current injection
                // and autotune.
                if (isControlPanelActive.AsBoolean() || motorRunning.AsBoolean() || currentInjection.AsBoolean()
                    || autotuneRunning.AsBoolean())
                {
                    serviceResult = ServiceResult.NotAuthorized;
                }
                else
                {
                    serviceResult = ServiceResult.Authorized;
                }
                //Display an alert message box informing operation is not authorized
                if (serviceResult != ServiceResult.Authorized)
                {
                    // Same localized refusal box as the gating check, shown only after a refusal.
                    CultureInfo modifiedCurrentResourceCultureInfo = kernel.ServicesManager.GetUICulture();

                    if (modifiedCurrentResourceCultureInfo != null)
                    {
                        Resources.Culture = modifiedCurrentResourceCultureInfo;
                    }
                    var alertMessage = Resources.AUTHORIZED_OPERATION_TEXT;
                    systemDevice.functionManager.DisplayMessageDialogBox(new MsgConf(MsgIco.Information, MsgStyle.Styles_Style_Modal, MsgBt.Buttons_OK, Resources.AUTHORIZED_OPERATION_HEADER), new List<string>() { alertMessage });
                }
            }
            else
            {
                // Disconnected mode refuses silently, with no dialog.
                serviceResult = ServiceResult.NotAuthorized;//We can not perform operation in disconnected mode
            }
            return serviceResult;
        }

        /// <summary>
        /// Function to check whether autotune service can be performed
        /// </summary>
        /// <param name="serviceId"></param>
        /// <param name="serviceArgs"></param>
        /// <returns></returns>
        private ServiceResult AutotuneAutorization(string serviceId, object[] serviceArgs)
        {
            // Assigned on every path below; refusals in synchro mode show a box, while
            // disconnected refusals do not.
            ServiceResult serviceResult;

            //Restriction on application data entering
            if (systemDevice.IsInSynchroMode)
            {
                // Autotune needs no fault and an active control panel, plus a motor that is not
                // running, injecting, autotuning, in flux, in NST/FST or in any state
                // GetHMISStatus lists. For example, HMIS value FST refuses it even with the panel
                // active.
                if (inFault.AsBoolean() || !isControlPanelActive.AsBoolean() || motorRunning.AsBoolean() || currentInjection.AsBoolean()
                    || autotuneRunning.AsBoolean() || IsMotorInFlux() || IsMotorInNSTOrFST() || GetHMISStatus())
                {
                    serviceResult = ServiceResult.NotAuthorized;
                }
                else
                {
                    serviceResult = ServiceResult.Authorized;
                }

                //Display an alert message box informing operation is not authorized
                if (serviceResult != ServiceResult.Authorized)
                {
                    // The culture is applied before Resources is read, so the refusal text is
                    // localized.
                    CultureInfo modifiedCurrentResourceCultureInfo = kernel.ServicesManager.GetUICulture();

                    if (modifiedCurrentResourceCultureInfo != null)
                    {
                        Resources.Culture = modifiedCurrentResourceCultureInfo;
                    }
                    var alertMessage = Resources.AUTHORIZED_OPERATION_TEXT;
                    systemDevice.functionManager.DisplayMessageDialogBox(new MsgConf(MsgIco.Information, MsgStyle.Styles_Style_Modal, MsgBt.Buttons_OK, Resources.AUTHORIZED_OPERATION_HEADER), new List<string>() { alertMessage });
                }
            }
            else
            {
                // Autotune is refused silently outside synchro mode.
                serviceResult = ServiceResult.NotAuthorized; //We can not perform operation in disconnected mode
            }
            return serviceResult;
        }

        /// <summary>
        /// Check if multiconfiguration service can be performed
        /// </summary>
        /// <param name="serviceId"></param>
        /// <param name="serviceArgs"></param>
        /// <returns></returns>
        private ServiceResult MultiConfigAuthorization(string serviceId, object[] serviceArgs)
        {
            // Assigned on every path; only a running motor refuses.
            ServiceResult serviceResult;

            //Restriction on application data entering
            if (systemDevice.IsInSynchroMode)
            {
                // Multi-configuration ignores injection, autotune and HMIS; only motorRunning
                // counts.
                if (motorRunning.AsBoolean())
                {
                    serviceResult = ServiceResult.NotAuthorized;
                }
                else
                {
                    serviceResult = ServiceResult.Authorized;
                }

                //Display an alert message box informing operation is not authorized
                if (serviceResult != ServiceResult.Authorized)
                {
                    // Localized refusal box, shown only when the motor runs.
                    CultureInfo modifiedCurrentResourceCultureInfo = kernel.ServicesManager.GetUICulture();

                    if (modifiedCurrentResourceCultureInfo != null)
                    {
                        Resources.Culture = modifiedCurrentResourceCultureInfo;
                    }
                    var alertMessage = Resources.AUTHORIZED_OPERATION_TEXT;
                    systemDevice.functionManager.DisplayMessageDialogBox(new MsgConf(MsgIco.Information, MsgStyle.Styles_Style_Modal, MsgBt.Buttons_OK, Resources.AUTHORIZED_OPERATION_HEADER), new List<string>() { alertMessage });
                }
            }
            else
            {
                // Unlike reboot and autotune, multi-configuration is allowed outside synchro mode.
                serviceResult = ServiceResult.Authorized;
            }
            return serviceResult;
        }

        /// <summary>
        /// Check if safetyConfigurationCheck is present
        /// </summary>
        /// <param name="serviceId"></param>
        /// <param name="serviceAgs"></param>
        /// <returns></returns>
        private ServiceResult SafetyConfigurationCheck(string serviceId, object[] serviceAgs)
        {
            // The initial value is overwritten in the module-present branch and not read in the
            // other branch.
            byte[] safetyValue = new byte[] {1};
            // This check ignores synchro mode and run state; only the safety module decides.
            ServiceResult serviceResult = ServiceResult.Authorized;
            // Without a safety module the export token is removed and the export is allowed.
            if (!FortisExportDtmDataServiceObj.CheckIfSafetyModuleIsPresent())
            {
                FortisExportDtmDataServiceObj.RemoveSafetyModuleTokenExists();  // Remove the SafetyTokenExists attribute in DtmData.strings
                serviceResult = ServiceResult.Authorized;
                
            }
            else
            {
                // With a module present, only a first byte of 1 allows the export. For example {1}
                // gives Authorized, {0} gives NotAuthorized, and null gives NotAuthorized.
                safetyValue = FortisExportDtmDataServiceObj.GetDeviceParameterSafetyConfiguration();
                if (safetyValue != null)
                {
                    if (safetyValue[0].Equals((byte)1))
                    {
                        serviceResult = ServiceResult.Authorized;
                    }
                    else
                    {
                        serviceResult = ServiceResult.NotAuthorized;
                    }
                }
                else
                {
                    serviceResult = ServiceResult.NotAuthorized;
                }
            }
            return serviceResult;
        }

        /// <summary>
        /// Function to check whether the motor is forced locl mode
        /// </summary>
        /// <returns></returns>
        private bool IsMotorInForceLocal()
        {
            // Defaults to false when the attribute cannot be resolved.
            bool state = false;
            // The handle is cached after the first lookup; a failed lookup leaves it null, so the
            // next call tries again.
            if (stateLocalForcingActiveAtt == null)
            {
                stateLocalForcingActiveAtt = (IAttribute)systemDevice.ExtraDataParametersManager.GetElement(STATE_LOCAL_FORCING_ACTIVE);
            }
            if (stateLocalForcingActiveAtt != null)
            {
                state = stateLocalForcingActiveAtt.AsBoolean();
            }
            return state;
        }

        /// <summary>
        /// Three steps in order: start the asynchronous Disconnect device service with this object
        /// as launcher, run the Disconnect function id, then raise OnReadyToReleaseProtocol.
        /// </summary>
        private void Disconnect()
        {
            // This class is the launcher passed here; its completion callback does nothing.
            systemDevice.ExecuteAsynchronousDeviceService( "Disconnect", this, null );
            systemDevice.functionManager.ExecuteFunctionId("Disconnect", this);
            systemDevice.Kernel.ServicesManager.NotifyEvent("OnReadyToReleaseProtocol", null);
        }

        /// <summary>
        /// True when the HMIS value is exactly FST or NST, compared case-sensitively.
        /// </summary>
        private bool IsMotorInNSTOrFST()
        {
            bool isSafetyOn = false;
            #region Initializing all parameters and configuration
            // The same lazy setup appears in several helpers; whichever runs first fills the
            // shared fields.
            if (_provider == null)
            {
                _provider = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(string.Format(MODEL_PATH, kernel.DomainId));
            }
            // The RAM configuration is fetched only after the provider has been found.
            if (_provider != null && _ramConf == null)
            {
                _ramConf = _provider.GetModel(DEVICE_PARAMETERS).GetConfiguration(RAM_CONFIGURATION);
            }

            if (hmisParameter == null)
            {
                hmisParameter = _ramConf.GetParameter(HMIS_PARAMETER_NAME);
            }
            #endregion

            // The Value attribute is read again for each comparison, so each read sees the current
            // stored value.
            if (hmisParameter != null && hmisParameter.GetAttribute(VALUE_ATTRIBUTE) != null)
            {
                isSafetyOn = hmisParameter.GetAttribute(VALUE_ATTRIBUTE).AsString().Equals(FST_PARAMETER_NAME) || hmisParameter.GetAttribute(VALUE_ATTRIBUTE).AsString().Equals(NST_PARAMETER_NAME);
            }
            return isSafetyOn;
        }

        /// <summary>
        /// Loads and caches the flag attribute on first use. If the attribute cannot be resolved,
        /// the call changes nothing.
        /// </summary>
        private void SetInactivateSafetyDialogShownParam(bool isDialogShown)
        {
            if (_isCommandInactiveSafetyDoalogShownAtt == null)
            {
                _isCommandInactiveSafetyDoalogShownAtt =
                    (IAttribute) systemDevice.ExtraDataParametersManager.GetElement(IsInactivateSafetyDialogShown);
            }
            if (_isCommandInactiveSafetyDoalogShownAtt != null)
            {
                // ChangeFrom names this object as the source of the change.
                _isCommandInactiveSafetyDoalogShownAtt.ChangeFrom(this, isDialogShown);
            }
        }

        /// <summary>
        /// Method to check if ADC/FLU assigned to continious
        /// </summary>
        /// <returns></returns>
        private bool IsADCFLUAssignedToContinious()
        {
            // Only the ADC value decides the result: true when it equals CT, false when the
            // parameter or attribute is missing.
            bool state = false;
            IAttribute attributeADC = null;
            #region Initializing all parameters and configuration
            // Lazy setup shared with the other helpers; an already resolved provider and
            // configuration are reused.
            if (_provider == null)
            {
                _provider = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(string.Format(MODEL_PATH, kernel.DomainId));
            }
            if (_provider != null && _ramConf == null)
            {
                _ramConf = _provider.GetModel(DEVICE_PARAMETERS).GetConfiguration(RAM_CONFIGURATION);
            }

            if (_adcParameter == null)
            {
                _adcParameter = _ramConf.GetParameter(ADC_PARAMETER_NAME);
            }

            if (_fluParameter == null)
            {
                _fluParameter = _ramConf.GetParameter(FLU_PARAMETER_NAME);
            }
            #endregion

            // A missing ADC parameter leaves attributeADC null, so the method returns false.
            if (_adcParameter != null)
            {
                attributeADC = _adcParameter.GetAttribute(VALUE_ATTRIBUTE);
            }

            if (_fluParameter != null)
            {
                _fluParameter.GetAttribute(VALUE_ATTRIBUTE);
            }

            if (attributeADC != null)
            {
                state = attributeADC.AsString().Equals(ADC_CONTINUOUS);
            }
            return state;
        }

        /// <summary>
        /// Method to check if TCT is LEL or PFO
        /// </summary>
        /// <returns></returns>
        private bool IsTCTSetToLevelOrPFO()
        {
            // True when the TCT value is LEL or PFO, compared exactly; false when TCT or its value
            // is missing.
            bool state = false;
          
            #region Initializing all parameters and configuration
            if (_provider == null)
            {
                _provider = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(string.Format(MODEL_PATH, kernel.DomainId));
            }
            if (_provider != null && _ramConf == null)
            {
                _ramConf = _provider.GetModel(DEVICE_PARAMETERS).GetConfiguration(RAM_CONFIGURATION);
            }

            if (tctParameter == null)
            {
                tctParameter = _ramConf.GetParameter(TCT_PARAMETER_NAME);
            }

            #endregion

            if (tctParameter != null && tctParameter.GetAttribute(VALUE_ATTRIBUTE) != null)
            {
                state = tctParameter.GetAttribute(VALUE_ATTRIBUTE).AsString().Equals(TCT_VALUE_LEVEL) || tctParameter.GetAttribute(VALUE_ATTRIBUTE).AsString().Equals(TCT_VALUE_PFO);
            }

            return state;
        }

        /// <summary>
        /// Function to check if FLU is forced and motor is in FLUX mode 
        /// </summary>
        /// <returns></returns>
        private bool IsMotorInFlux()
        {
            // True only when the HMIS value is exactly FLU.
            bool state = false;
            #region Initializing all parameters and configuration
            if (_provider == null)
            {
                _provider = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(string.Format(MODEL_PATH, kernel.DomainId));
            }
            if (_provider != null && _ramConf == null)
            {
                _ramConf = _provider.GetModel(DEVICE_PARAMETERS).GetConfiguration(RAM_CONFIGURATION);
            }

            // Caches the HMIS handle, which GetHMISStatus and IsMotorInNSTOrFST then reuse.
            if (hmisParameter == null)
            {
                hmisParameter = _ramConf.GetParameter(HMIS_PARAMETER_NAME);
            }
            #endregion

            if (hmisParameter != null && hmisParameter.GetAttribute(VALUE_ATTRIBUTE) != null)
            {
                state = hmisParameter.GetAttribute(VALUE_ATTRIBUTE).AsString().Equals(FLU_PARAMETER_NAME);
            }
            return state;
        }

        /// <summary>
        /// Function to check for DCB,TUN,CLI,RUN,FLO,FLU,ACC states in FORTis HMIS
        /// </summary>
        /// <returns></returns>
        private bool GetHMISStatus()
        {
            // Does not resolve the provider or RAM configuration itself. In both callers
            // IsMotorInFlux comes before it in the same condition, and that call fills
            // hmisParameter.
            bool isHMISStatus = false;

            #region Initializing all parameters and configuration

            if (hmisParameter == null)
            {
                hmisParameter = _ramConf.GetParameter(HMIS_PARAMETER_NAME);
            }

            #endregion

            IAttribute attribute = hmisParameter != null ? hmisParameter.GetAttribute(VALUE_ATTRIBUTE) : null;
            if (hmisParameter != null && attribute != null)
            {
                // Seven exact, case-sensitive values count as busy. For example, RUN gives true,
                // while run or any unlisted value gives false.
                switch (attribute.AsString())
                {
                    case "DCB":
                    case "TUN":
                    case "CLI":
                    case "RUN":
                    case "FLO":
                    case FLU_PARAMETER_NAME:
                    case "ACC":
                        isHMISStatus = true;
                        break;
                    default:
                        break;
                }
            }

            return isHMISStatus;
        }

        /// <summary>
        /// Function to check whether the command is disconnected due to firmware Inconsistency
        /// </summary>
        /// <returns></returns>
        private bool IsCommandDisconnectDueToFirmwareInconsistency()
        {
            // Resolved once and then cached; the stored boolean is read on each call.
            if (isDisconnectDueToFirmwareInconsistencyAtt == null)
            {
                isDisconnectDueToFirmwareInconsistencyAtt = (IAttribute)systemDevice.ExtraDataParametersManager.GetElement(IS_DISCONNECT_DUE_TO_FIRMWARE_INCONSISTENCY_PATH);
            }
            return isDisconnectDueToFirmwareInconsistencyAtt.AsBoolean();
        }

        /// <summary>
        /// Function to reset ADC to factory value
        /// </summary>
        /// <returns></returns>
        private bool ResetADCToFactoryValue()
        {
            // Returns true after a confirmed device write, and false when the address attribute is
            // missing or the write fails.
            bool resultMessage = true;
            #region Initializing all parameters and configuration
            if (_provider == null)
            {
                _provider = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(string.Format(MODEL_PATH, kernel.DomainId));
            }
            if (_provider != null && _ramConf == null)
            {
                _ramConf = _provider.GetModel(DEVICE_PARAMETERS).GetConfiguration(RAM_CONFIGURATION);
            }

            if (_adcParameter == null)
            {
                _adcParameter = _ramConf.GetParameter(ADC_PARAMETER_NAME);
            }
            #endregion
            // The Modbus address is taken from the ADC parameter's mbAddress attribute.
            IAttribute addressAttribute = _adcParameter.GetAttribute("mbAddress");
            ushort adress = 0;
            if (addressAttribute != null)
            {
                // TryParse leaves 0 when the text is not a valid ushort. For example, abc or 70000
                // both give address 0.
                ushort.TryParse(addressAttribute.AsString(), out adress);
            }
            // If address attribues is null, something is wrong with DTM
            if (addressAttribute != null)
            {
                // The local value changes to NO before the device write, so the model keeps NO
                // even if the write fails.
                _adcParameter.GetAttribute(VALUE_ATTRIBUTE).ChangeFromString(this, "NO");

                // Writes 0 as eCBOOL at the parsed address.
                resultMessage = UpdateDevice(eType.eCBOOL, adress, 0);
            }
            else
            {
                // Without mbAddress nothing is changed locally or on the device.
                resultMessage = false;
            }

            return resultMessage;
        }

        /// <summary>
        /// Function to update Device
        /// </summary>
        /// <param name="type"></param>
        /// <param name="address"></param>
        /// <param name="value"></param>
        private bool UpdateDevice(eType type, ushort address, ushort value)
        {
            // Builds a two-entry write map: the target address, plus key 8504 with value 2 as
            // eCU16. It sends the map with WriteParamsNonCons.
            bool result = false;
            try
            {
                ushort modbusSwitchToDrive = 8504;
                // If address equals 8504, the second Add throws; the catch swallows it and the
                // method returns false.
                _writeParams.Add(address, new WriteParamArgs() { type = type, value = value });
                _writeParams.Add(modbusSwitchToDrive, new WriteParamArgs { type = eType.eCU16, value = 2 });
                // During a protocol timeout nothing is sent and the result stays false.
                if (systemDevice != null && !systemDevice.ProtocolManager.IsInTimeout())
                {
                    object[] reply = systemDevice.ProtocolsManager.ExecuteCommunicationService("WriteParamsNonCons", new object[] { _writeParams });
                    if (reply != null)
                    {
                        // Success requires exactly two reply items: a bool and an eReadWriteParam
                        // array. The bool becomes the result.
                        if (reply.Length == 2)
                        {
                            if (reply[0] is bool && reply[1] is eReadWriteParam[])
                            {
                                result = (bool)reply[0];
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Always cleared, even after an exception, so the next call starts with an empty
                // map.
                _writeParams.Clear();
            }
            return result;
        }

        #endregion

        // Method used when the awaited service need to display a dialog box while performing the service execution 
        public void NotifyAsynchronousServiceExecutionFinished(string serviceId, ArchitectureLayer.Services.IServiceOwner owner, object[] result)
        {
        }

    }
}
