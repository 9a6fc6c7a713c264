/*
 * Checks whether the project topology held by the device model matches the connected drive, and
 * reconciles the two when they differ. DoExecute connects through the protocols manager and reads
 * the drive's and the project's compatibility word arrays through IdentificationTools. It then
 * runs the VGP-list, compatibility-word and device-VGP tests in a chain where the first failure
 * skips the rest. On failure it either offers to rebuild the project topology from the drive, asks
 * about a single card-type mismatch, or lists the mismatches in a dialog; otherwise it pushes the
 * safety module version and password into the model. Mismatch lists, rated voltages and the
 * synchronized attribute are instance fields shared between the test and reporting methods, so
 * they are only meaningful in the order DoExecute fills them.
 */
using System.Collections.Generic;
using ParametersManager.Valorizations.Attributes;
using System;
using ParametersManager.Architecture;
using BriraTix.Properties;
using System.Globalization;

namespace BriraTix.Identification
{
    #region Classes

    /// <summary>
    /// Verify if a physical topology is available.
    /// </summary>
    [ArchitectureLayer.Architecture.Attributes.DefaultServiceAttribute(true)]
    internal class CheckPhysicalTopology : ArchitectureLayer.Services.SynchronousService
    {
        #region constants
        /// <summary>
        /// Identifier passed to the base SynchronousService constructor.
        /// </summary>
        private const string ServiceId = "CheckPhysicalTopology";
        /// <summary>
        /// Attribute read as a List&lt;string&gt; of VGP numbers the model supports;
        /// TestListOfVgpSupported keeps only the highest of them.
        /// </summary>
        private const string SUPPORTED_VGP = "MDL#Topology" +
            "|CFG#System_Temp" +
            "|CFG#Drive_Temp" +
            "|PRM#Drive_Identification" +
            "|ATB#Drive_VGP" +
            "|PPT#SupportedValues";

        /// <summary>
        /// Boolean attribute in the EXTRADATAPM brick; when true, DoExecute also runs the VGP-list
        /// test for each sub device.
        /// </summary>
        private const string ForwardCompatibility =
                "MDL#Environment" +
                "|CFG#DeviceStates" +
                "|PRM#ForwardCompatibility" +
                "|ATB#value";

        /// <summary>
        /// Element id of the ParametersManagerBrick that holds the forward-compatibility,
        /// communication-mode and applicative-state attributes below.
        /// </summary>
        private const string EXTRADATAPM = "FORTIS#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
        /// <summary>
        /// Set to true, together with DOWNGRADEDMODEPATH set to _DRIVE_SUP_MODE, whenever the
        /// drive's VGP is accepted only through its second value or after a factory reset.
        /// </summary>
        private const string DOWNGRADEDCOMPATH =
                "MDL#Environment" +
                "|CFG#States" +
                "|CFG#AdditionnalStates" +
                "|CFG#CommunicationMode" +
                "|PRM#DowngradedCom" +
                "|ATB#value";

        private const string DOWNGRADEDMODEPATH =
                "MDL#Environment" +
                "|CFG#States" +
                "|CFG#AdditionnalStates" +
                "|CFG#CommunicationMode" +
                "|PRM#DowngradedMode" +
                "|ATB#value";

        private const string COMPATIBILITYMODEPATH =
                "MDL#Environment" +
                "|CFG#States" +
                "|CFG#AdditionnalStates" +
                "|CFG#CommunicationMode" +
                "|PRM#CompatibilityMode" +
                "|ATB#value";

        /// <summary>
        /// Mode strings for the DowngradedMode attribute; TestListOfVgpSupported writes
        /// _DRIVE_SUP_MODE.
        /// </summary>
        private const string _DRIVE_LESS_MODE = "DRIVE_LESS";
        private const string _DOWNLOAD_ONLY_MODE = "DOWNLOAD_ONLY";
        private const string _DRIVE_SUP_MODE = "DRIVE_SUP";
        private const string _NONE_MODE = "NONE";

        private const string _NUTRAL_CMPT_MODE = "NUTRAL";
        private const string _DRIVE_SUPR_CMPT_MODE = "DRIVE_SUP";
        private const string _DRIVE_LESS_CMPT_MODE = "DRIVE_LESS";
        private const string _DRIVE_INCONST_CMPT_MODE = "DRIVE_INCONSISTENT";
        private const string _DEVICE_INCONST_CMPT_MODE = "DEVICE_INCONSISTENT";

        /// <summary>
        /// Read in DoExecute; if this attribute is missing, the topology is never offered for
        /// update.
        /// </summary>
        private const string CurrentOperation = "MDL#Environment" +
            "|CFG#States" +
            "|CFG#ApplicativeStates" +
            "|PRM#CurrentOperation" +
            "|ATB#value";

        /// <summary>
        /// Read into syncAttribute; a value of "YES" makes UpdateDynamicModule refuse the topology
        /// change.
        /// </summary>
        private const string SynchronizedAttributeParametersManagerPath = "MDL#Environment" +
            "|CFG#States" +
            "|CFG#ApplicativeStates" +
            "|PRM#Synchronized" +
            "|ATB#value";

        /// <summary>
        /// Firmware attribute under the _Temp configurations; after a failed check, DoExecute
        /// overwrites it with the project firmware version.
        /// </summary>
        private const string DRIVE_FIRMWARE = "MDL#Topology" +
            "|CFG#System_Temp" +
            "|CFG#Drive_Temp" +
            "|PRM#Drive_Identification" +
            "|ATB#Drive_DriveFirmware";

        /// <summary>
        /// Same firmware attribute under the _Current configurations, overwritten together with
        /// DRIVE_FIRMWARE.
        /// </summary>
        private const string DRIVE_FIRMWARE_DISPLAY = "MDL#Topology" +
            "|CFG#System_Current" +
            "|CFG#Drive_Current" +
            "|PRM#Drive_Identification" +
            "|ATB#Drive_Firmware Version";
        
        /// <summary>
        /// Drive family string; only four family names trigger the rated-voltage comparison in
        /// TestCompatibilityData.
        /// </summary>
        private const string DRIVE_FAMILY = "MDL#Topology" +
            "|CFG#System_Temp" +
            "|CFG#Drive_Temp" +
            "|PRM#Drive_Identification" +
            "|ATB#Drive_Family";

        /// <summary>
        /// Drive parameter address that WriteAemcValue writes with the protocol type.
        /// </summary>
        private const ushort CMI_PARM_ADD = 8504;

        


        #endregion

        #region Fields

        /// <summary>
        /// Filled by DoExecute on the failure path just before UpdateDynamicModule reads it; null
        /// before the first failed check.
        /// </summary>
        IAttribute syncAttribute = null;

        /// <summary>
        /// The owner cast to SystemDeviceBrick and used for topology editing; it is the same object
        /// as _deviceBrick.
        /// </summary>
        private readonly RENLAVO.SysDev.Architecture.SystemDeviceBrick _systemDevice;
        private readonly RENLAVO.SysDev.Architecture.IDeviceBrick _deviceBrick;

        /// <summary>
        /// Supplies both compatibility arrays and writes values into the model; built once from the
        /// owner brick.
        /// </summary>
        IdentificationTools identificationTools = null;

        /// <summary>
        /// IsVGPCompatible compares only against the entries at index 1 and index 2.
        /// </summary>
        List<string> UncompatibleVGPs = new List<string>() { "0", "1", "2" };
        /// <summary>
        /// Rows of {code, label, value} for the project and for the drive. GetInCompatibilityData
        /// replaces them on each call, and they are null before that. Both are passed together to
        /// the InconsistentTopology dialog.
        /// </summary>
        List<string[]> projectMismatchData = null;
        List<string[]> driveMismatchData = null;
        /// <summary>
        /// Maps a compatibility-array index to the code and label shown in a mismatch row; an index
        /// without an entry produces no row.
        /// </summary>
        readonly Dictionary<ushort, List<string>> referenceInfo = new Dictionary<ushort, List<string>>()
            {
                {14, new List<string>{ "PWT" , "Power Type of Product" }},
                {13, new List<string>{ "PWVU" , "Specific Reference Check" }},
                {22, new List<string>{ "OCCT" , "Option Cabniet IO Card Type" }},
                {9 , new List<string>{ "C1CT" , "Card 1 Card Type" }}
            };

        /// <summary>
        /// Set only by TestCompatibilityData when every compared word matches and the drive family
        /// is one of four names. GetInCompatibilityData reports whatever that call last stored,
        /// which is 0 until it runs.
        /// </summary>
        ushort uDTMRatedVoltage;
        ushort uDeviceRatedVoltage;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public CheckPhysicalTopology(RENLAVO.SysDev.Architecture.IDeviceBrick serviceOwner)
            : base(ServiceId, serviceOwner)
        {
            // The cast throws InvalidCastException when the owner is not a SystemDeviceBrick, so
            // the service needs a system device as owner.
            _systemDevice = (RENLAVO.SysDev.Architecture.SystemDeviceBrick)serviceOwner;
            _deviceBrick = serviceOwner;
            identificationTools = new IdentificationTools(_deviceBrick);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Execute the service.
        /// </summary>
        /// <param name="arguments">List of arguments.</param>
        /// <returns>
        /// The result of the topology check and whether the device has sub devices.
        /// </returns>
        protected override object[] DoExecute(params object[] arguments)
        {
            // Returned as the first element; it stays true when there is no protocols manager or
            // no active protocol, because those cases skip every check.
            bool retVal = true;
            bool hasSubDevice = false;
            bool specificMessage = false, showUserChoice = false;
            // Cleared only when forward compatibility is on and the VGP-list test fails. A false
            // value then sends the end of the method to the safety updates instead of mismatch
            // handling, even though retVal is false.
            bool VGPChanged=true;    

            // Placeholder arrays; GetDriveCompatData and GetDeviceCompatData replace them, and the
            // tests read indices up to 26.
            ushort[] driveCompatData = new ushort[25];
            ushort[] deviceComatData = new ushort[25];

            if (_deviceBrick.ProtocolsManager != null)
            {
                if (_deviceBrick.ProtocolsManager.GetActiveProtocol() != null)
                {
                    // A null result from Connect counts as a failed connection and is reported in
                    // the else branch below.
                    if (_deviceBrick.ProtocolsManager.Connect() != null)
                    {
                        // The finally disconnects on every way out of the checks, including
                        // exceptions thrown by dialogs or model updates.
                        try
                        {
                            // Kept separately from retVal because the topology update later
                            // requires the drive data itself to be valid, whatever else failed.
                            bool driveDataValid = GetDriveCompatData(ref driveCompatData);
                            retVal = driveDataValid;

                            if (_deviceBrick.SubDevices.Count != 0)
                            {
                                hasSubDevice = true;

                                // Each sub device repeats the same chain. Because retVal is joined
                                // with &&, once one test fails the later tests and later sub
                                // devices are skipped. The flags the tests set are never cleared
                                // between iterations.
                                foreach (RENLAVO.SysDev.Architecture.IDeviceBrick subdeviceBrick in _deviceBrick.SubDevices.Values)
                                {
                                    RENLAVO.SysDev.Architecture.DeviceBrick subdevice = (RENLAVO.SysDev.Architecture.DeviceBrick)subdeviceBrick;

                                    // The call takes no sub-device argument, so each iteration
                                    // asks identificationTools for the same project data.
                                    retVal = retVal && GetDeviceCompatData(ref deviceComatData);

                                    // With forward compatibility on, the drive's VGP must also
                                    // pass the model's supported list.
                                    IAttribute forwardComp = kernel.ElementsProvider.GetElement<ParametersManager.Architecture.ParametersManagerBrick>(EXTRADATAPM).GetElement(ForwardCompatibility) as IAttribute;
                                    if (retVal && forwardComp != null && forwardComp.AsBoolean())
                                    {
                                        VGPChanged = TestListOfVgpSupported(driveCompatData);
                                        //Drive - Only when there is a mismatch in VGP
                                        retVal &= VGPChanged;
                                    }
                                    // Sets specificMessage for a hard mismatch on index 14, 22 or
                                    // 9. It sets showUserChoice for other differences or for a
                                    // rated-voltage mismatch.
                                    retVal = retVal && TestCompatibilityData(deviceComatData, driveCompatData, ref specificMessage, ref showUserChoice);
                                    // Index 7 holds the VGP; a difference asks for the user-choice
                                    // dialog.
                                    retVal = retVal && TestDeviceVgp(deviceComatData, driveCompatData, ref showUserChoice);
                                }
                            }
                            else
                            {
                                // With no sub devices only the VGP list is checked and no
                                // compatibility words are compared.
                                retVal = retVal && TestListOfVgpSupported(driveCompatData);
                            }



                            // Example: index 11 differs, so retVal is false, VGPChanged is true,
                            // showUserChoice is true and specificMessage is false;
                            // UpdateDynamicModule then offers the drive topology.
                            if (!retVal && VGPChanged)
                            {
                                bool topologyUpdated = false;

                                ParametersManagerBrick forwardCompatibleAttributes = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(EXTRADATAPM);
                                IAttribute currentOperation = forwardCompatibleAttributes.GetElement(CurrentOperation) as ParametersManager.Valorizations.Attributes.IAttribute;
                                // Stored in the field because UpdateDynamicModule reads it instead
                                // of taking it as an argument.
                                syncAttribute = forwardCompatibleAttributes.GetElement(SynchronizedAttributeParametersManagerPath) as ParametersManager.Valorizations.Attributes.IAttribute;
                                // A hard mismatch (specificMessage) is never offered as a topology
                                // update; it goes to the mismatch report instead.
                                if (driveDataValid && currentOperation != null && _systemDevice.IsTopologyInitialized && !specificMessage)
                                {
                                    topologyUpdated = UpdateDynamicModule(showUserChoice, driveCompatData);
                                }
                                // Success also covers UpdateDynamicModule returning true without
                                // any dialog when showUserChoice is false.
                                if (!specificMessage && topologyUpdated)
                                {
                                    retVal = true;
                                }
                                else if (specificMessage)
                                {
                                    // Fills projectMismatchData and driveMismatchData, which both
                                    // dialogs below read.
                                    GetInCompatibilityData(deviceComatData, driveCompatData);
                                    ushort safetyModuleVersionIndex = 9;
                                    // Example: only index 9 differs and the voltages match, so
                                    // projectMismatchData holds one C1CT row. If the drive's word
                                    // is also 26948, the user is asked whether to accept the
                                    // drive's card type.
                                    if (projectMismatchData.Count == 1 && deviceComatData[safetyModuleVersionIndex] != driveCompatData[safetyModuleVersionIndex] && driveCompatData[safetyModuleVersionIndex] == 26948)
                                    {
                                        // The UI culture is applied before the Resources strings
                                        // for the dialog are read.
                                        var currentCulture = kernel.ServicesManager.GetUICulture();
                                        if (currentCulture != null)
                                        {
                                            Resources.Culture = currentCulture;
                                        }
                                        DD.FM.MsgBt selectedOption = ((RENLAVO.SysDev.Architecture.DeviceBrick)_deviceBrick).functionManager.DisplayMessageDialogBox(new DD.FM.MsgConf(DD.FM.MsgIco.Hmi_Std_Icon_Message_Warning, DD.FM.MsgStyle.Yes | DD.FM.MsgStyle.No, DD.FM.MsgBt.No, Resources.COMMAND_DISCONNECT_SAFETY_DIALOGBOX_TITLE),
                                            new System.Collections.Generic.List<string> { Resources.Message_C1CTMismatch });

                                        if (selectedOption == DD.FM.MsgBt.Yes)
                                        {
                                            // Accepting writes the drive's card-type value into
                                            // the model's C1CT and counts the check as passed.
                                            identificationTools.UpdateValueInModel("C1CT", 26948, "MDL#DeviceParameters|CFG#RAM|");
                                            retVal = true;
                                        }
                                    }
                                    else
                                    {
                                        ((RENLAVO.SysDev.Architecture.DeviceBrick)_deviceBrick).functionManager.DisplayComplexDialogBox("InconsistentTopology", new object[] { projectMismatchData, driveMismatchData });
                                    }
                                }

                                // Runs on every failed check that reaches this branch, whether or
                                // not the user accepted anything. Both firmware attributes are set
                                // to the project topology's firmware version.
                                if (identificationTools != null)
                                {
                                    var topology = identificationTools.GetProjectTopologyInfo();
                                    IAttribute driveFirmwareTemp = _deviceBrick.ParametersManager.GetAttribute(DRIVE_FIRMWARE);
                                    IAttribute driveFirmwareCurrent = _deviceBrick.ParametersManager.GetAttribute(DRIVE_FIRMWARE_DISPLAY);
                                    if (driveFirmwareTemp != null)
                                    {
                                        driveFirmwareTemp.ChangeFrom(this, topology.FirmwareVersion);
                                    }
                                    if (driveFirmwareCurrent != null)
                                    {
                                        driveFirmwareCurrent.ChangeFrom(this, topology.FirmwareVersion);
                                    }
                                }
                            }
                            else
                            {
                                // Reached when the checks passed or when VGPChanged was cleared;
                                // the drive array is passed on for the safety module version and
                                // password.
                                UpdateSafetyModuleVersion(driveCompatData);
                                UpdateSafetyPassword(driveCompatData);
                            }
                        }
                        finally
                        {
                            _deviceBrick.ProtocolsManager.Disconnect();
                        }
                    }
                    else
                    {
                        // A failed connection is reported and returned as failure; hasSubDevice
                        // stays false.
                        retVal = false;
                        kernel.ServicesManager.NotifyError(ArchitectureLayer.Services.ErrorLevel.ERROR, Resources.DEFAULT_CONNEXION);
                    }
                }
            }
            // Callers receive {bool result, bool hasSubDevice}.
            return new object[] { retVal, hasSubDevice };
        }

        private void UpdateSafetyPassword(ushort[] driveCompatData)
        {
            identificationTools.UpdatePasswordInModel(driveCompatData);
        }

        private void UpdateSafetyModuleVersion(ushort[] driveCompatData)
        {
            //Get the Firmware version from Drive and update safety module version in the topology.
            identificationTools.UpdateSafetyModuleVersion(driveCompatData);
        }

        /// <summary>
        /// Accepts the drive's VGP when the model supports it directly, or in downgraded mode when
        /// only the drive's second value is supported; otherwise it asks whether to reset the drive
        /// to factory settings. Example: supported {"10","11"} gives 11. Drive words [7]=12 and
        /// [8]=11 pass through the downgraded branch, while [8]=12 opens the UpwardCompError
        /// dialog.
        /// </summary>
        private bool TestListOfVgpSupported(ushort[] driveCompatData)
        {
            bool result = false;
            ushort highestSupportedVGP = 0;

            var vgpSupport = _deviceBrick.ParametersManager.GetAttribute(SUPPORTED_VGP);
            if (_deviceBrick != null && vgpSupport != null)
            {
                foreach (string vgp in (List<string>)vgpSupport.AsObject())
                {
                    ushort supportedVGP;
                    // A string that fails to parse yields 0 and never raises the maximum; an empty
                    // or missing list leaves the maximum at 0.
                    ushort.TryParse(vgp, out supportedVGP);

                    //Extract the highest supported VGP value
                    if (supportedVGP > highestSupportedVGP)
                    {
                        highestSupportedVGP = supportedVGP;
                    }
                }
            }

            // Index 7 holds the drive's VGP; index 8 is a second value that is accepted in
            // downgraded mode.
            if (highestSupportedVGP >= driveCompatData[7])
            {
                result = true;
            }
            else
            {
                // A null brick skips setting the downgraded-mode flags but does not change the
                // result.
                ParametersManagerBrick forwardCompatibleAttributes = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(EXTRADATAPM);

                if ((highestSupportedVGP >= driveCompatData[8]))
                {
                    result = true;
                    if (forwardCompatibleAttributes != null)
                    {
                        ((ParametersManager.Valorizations.Attributes.IAttribute)forwardCompatibleAttributes.GetElement(DOWNGRADEDCOMPATH)).ChangeFrom(this, true);
                        ((ParametersManager.Valorizations.Attributes.IAttribute)forwardCompatibleAttributes.GetElement(DOWNGRADEDMODEPATH)).ChangeFromString(this, _DRIVE_SUP_MODE);
                    }
                }
                else
                {
                    //Prompt user message for upward compatibility
                    object[] selection = ((RENLAVO.SysDev.Architecture.DeviceBrick)_deviceBrick).functionManager.DisplayComplexDialogBoxNoBorder("UpwardCompError",
                        new object[] { Resources.MessageDriveFirmware, Resources.CompatibilityErrorMessage, Resources.Warning_New });
                    // Only Yes in the first element of the selection continues; a null selection
                    // or any other answer leaves result false.
                    if (selection != null && (GUILibraryInterfaces.DialogBox.DialogBoxResult)selection[0] == GUILibraryInterfaces.DialogBox.DialogBoxResult.Yes)
                    {
                        // The factory reset must succeed before the downgraded flags are set. Its
                        // outcome becomes this method's result unless the write below replaces it.
                        result = ResetFCS();
                        if (result)
                        {
                            if (forwardCompatibleAttributes != null)
                            {
                                ((ParametersManager.Valorizations.Attributes.IAttribute)forwardCompatibleAttributes.GetElement(DOWNGRADEDCOMPATH)).ChangeFrom(this, true);
                                ((ParametersManager.Valorizations.Attributes.IAttribute)forwardCompatibleAttributes.GetElement(DOWNGRADEDMODEPATH)).ChangeFromString(this, _DRIVE_SUP_MODE);
                            }
                            // VFDC is read only after the reset. A failed read returns 0, which
                            // can never exceed the highest supported VGP, so nothing is written.
                            if (highestSupportedVGP < GetVfdcValueFromDrive())
                            {
                                try
                                {

                                    // The protocol write runs only when the drive's VGP is 12 or
                                    // higher; its outcome then replaces the reset result.
                                    if (driveCompatData[7] >= 12)
                                    {
                                        result = WriteAemcValue();

                                    }
                                }
                                catch (Exception)
                                {
                                    
                                }
                            }
                        }
                    }
                }
            }

            return result;
        }


        /// <summary>
        /// Reads drive parameter 3060 and returns it as a ushort, or 0 when the read fails or the
        /// reply is malformed.
        /// </summary>
        private ushort GetVfdcValueFromDrive()
        {
            // Read VFDC from drive
            ushort uVFDC = 0;
            object[] readinputs = { (ushort)3060 };
            object[] readResult = _deviceBrick.ProtocolsManager.ExecuteCommunicationService("ReadParamsNonCons", readinputs);

            // The reply must be exactly {true, ReadParamResult[]}; only its first value is used.
            if ((readResult != null) && (readResult.Length == 2) &&
                    (readResult[0] is bool) && ((bool)readResult[0] == true))
            {
                DriveTransportServices.DriveTransportTypes.ReadParamResult[] values =
                    (DriveTransportServices.DriveTransportTypes.ReadParamResult[])readResult[1];

                if (values != null)
                {
                    uVFDC = (ushort)values[0].value;
                }
            }
            return (uVFDC);
        }


        /// <summary>
        /// Writes two drive parameters in one non-consistent write. It returns true only when the
        /// overall flag and every per-parameter status are DONE.
        /// </summary>
        private bool WriteAemcValue()
        {
            bool done = false;

            Dictionary<ushort, DriveTransportServices.DriveTransportTypes.WriteParamArgs> inputs = new Dictionary<ushort, DriveTransportServices.DriveTransportTypes.WriteParamArgs>();

            // Drive ATV31 scala computation disable
            inputs.Add(9636, new DriveTransportServices.DriveTransportTypes.WriteParamArgs() { type = DriveTransportServices.DriveTransportTypes.eType.UINT16, value = 0 });

            // Drive CMI type communication
            inputs.Add(CMI_PARM_ADD, new DriveTransportServices.DriveTransportTypes.WriteParamArgs() { type = DriveTransportServices.DriveTransportTypes.eType.INT32, value = (uint)DriveTransportServices.DriveTransportTypes.eDriveProtocolType.ATV31_ID_16bits });


            try
            {
                // Skipped while the protocol reports a timeout, so the method returns false.
                if ((_deviceBrick != null) && (!_deviceBrick.ProtocolsManager.IsInTimeout()))
                {
                    object[] writeResult = _deviceBrick.ProtocolsManager.ExecuteCommunicationService("WriteParamsNonCons", new object[] { inputs });

                    // Any reply not shaped as {bool, eReadWriteParam[]} leaves done false.
                    if ((writeResult != null) && (writeResult.Length == 2) && ((writeResult[0] is bool) && (writeResult[1] is DriveTransportServices.DriveTransportTypes.eReadWriteParam[])))
                    {
                        DriveTransportServices.DriveTransportTypes.eReadWriteParam[] results = (DriveTransportServices.DriveTransportTypes.eReadWriteParam[])writeResult[1];
                        done = (bool)writeResult[0];

                        // A single status other than DONE turns the result false, even when the
                        // overall flag was true.
                        for (int i = 0; i < results.Length; i++)
                        {
                            bool resultEvaluation = results[i] == DriveTransportServices.DriveTransportTypes.eReadWriteParam.DONE;
                            done &= resultEvaluation;
                        }
                    }
                }
            }
            catch (Exception)
            {
                
            }

            // An exception during the write leaves done false.
            return (done);
        }

        /// <summary>
        /// Returns true when the two VGP strings are equal, or when the DTM VGP is "1" and the
        /// device VGP is "2"; the reverse pairing is rejected.
        /// </summary>
        private bool IsVGPCompatible(string dtmVGP, string deviceVGP)
        {
            bool result = false;

            if (dtmVGP != deviceVGP)
            {
                //Mx0 and M10x are not compatible
                //but M10x - supports Mx0- dat file
                if (dtmVGP == UncompatibleVGPs[1] && deviceVGP == UncompatibleVGPs[2])
                {
                    result = true;
                }
            }
            else
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Writes 0x40 to drive parameter 8002 while holding the protocol lock. After any
        /// well-formed reply it waits 4 seconds, then returns whether every status was DONE.
        /// </summary>
        private bool ResetFCS()
        {
            bool fcsDone = false;
            Dictionary<ushort, DriveTransportServices.DriveTransportTypes.WriteParamArgs> inputs = new Dictionary<ushort, DriveTransportServices.DriveTransportTypes.WriteParamArgs>();
            // Drive reset to factory setting
            inputs.Add(8002, new DriveTransportServices.DriveTransportTypes.WriteParamArgs() { type = DriveTransportServices.DriveTransportTypes.eType.UINT32, value = 0x40 });


            // If there is no protocols manager or the lock cannot be taken, nothing is written and
            // false is returned without an error notification.
            if ((_deviceBrick.ProtocolsManager != null) && (_deviceBrick.ProtocolsManager.LockProtocol()))
            {
                try
                {
                    object[] writeResult = _deviceBrick.ProtocolsManager.ExecuteCommunicationService("WriteParamsNonCons", new object[] { inputs });

                    if ((writeResult != null) && (writeResult.Length == 2) && ((writeResult[0] is bool) && (writeResult[1] is DriveTransportServices.DriveTransportTypes.eReadWriteParam[])))
                    {
                        DriveTransportServices.DriveTransportTypes.eReadWriteParam[] results = (DriveTransportServices.DriveTransportTypes.eReadWriteParam[])writeResult[1];
                        bool done = (bool)writeResult[0];

                        foreach (var result in results)
                        {
                            done &= result == DriveTransportServices.DriveTransportTypes.eReadWriteParam.DONE;
                        }

                        fcsDone = done;
                        // The pause runs before the lock is released, even when some status was
                        // not DONE.
                        System.Threading.Thread.Sleep(4000);
                    }
                    else
                    {
                        kernel.ServicesManager.NotifyError(ArchitectureLayer.Services.ErrorLevel.ERROR, Resources.ERROR_RESET_TO_FACTORY_SETTINGS);
                    }
                }
                finally
                {
                    // Released in finally so a throwing write does not leave the protocol locked.
                    _deviceBrick.ProtocolsManager.ReleaseProtocolLock();
                }
            }

            return fcsDone;
        }

        /// <summary>
        /// Only ever sets userOption and never clears it, so a flag set by an earlier test stays
        /// set.
        /// </summary>
        private bool TestDeviceVgp(ushort[] deviceCompatData, ushort[] driveCompatData, ref bool userOption)
        {
            if (deviceCompatData[7] != driveCompatData[7])
            {
                userOption = true;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Replaces the caller's array. A null result or one shorter than 27 returns false.
        /// </summary>
        private bool GetDeviceCompatData(ref ushort[] deviceCompatData)
        {
            bool result = false;
            deviceCompatData = identificationTools.GetDeviceCompatibilityDatas();
            // 27 is one more than the highest index any test reads (26).
            if (deviceCompatData != null && deviceCompatData.Length >= 27)
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Same contract as GetDeviceCompatData, but the array comes from the drive.
        /// </summary>
        private bool GetDriveCompatData(ref ushort[] deviceCompatData)
        {
            bool result = false;
            deviceCompatData = identificationTools.GetDriveCompatibilityDatas();
            if (deviceCompatData != null && deviceCompatData.Length >= 27)
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Compares eleven words. A mismatch at index 15 or higher also sets specificMessage to the
        /// option-board text; a lower index only clears the result. Example: a difference at 12
        /// returns false with the text untouched, while a difference at 16 sets it.
        /// </summary>
        private bool TestCompatibilityData(ushort[] deviceCompatData, ushort[] driveCompatData, ref string specificMessage)
        {
            bool compatible = true;
            ushort[] testList = new ushort[] { 11, 12, 15, 16, 17, 18, 25, 26, 14, 22, 13 };
            for (byte i = 0; i < testList.Length; i++)
            {
                int index = testList[i];
                if (deviceCompatData[index] != driveCompatData[index])
                {
                    compatible = false;
                    if (index >= 15)
                    {
                        specificMessage = Resources.TOPO_DISMATCH_OPTIONBOARD;
                    }
                }
            }

            return compatible;
        }

        /// <summary>
        /// Adds one row to each mismatch list when the index is known in referenceInfo. The lists
        /// must already exist, which GetInCompatibilityData ensures.
        /// </summary>
        private void PrepareCompatibilityData(ushort itemIndex, ushort valueDTM, ushort valueDevice)
        {
            List<string> info = null;
            referenceInfo.TryGetValue(itemIndex, out info);
            if (info != null)
            {
                // The project value goes into projectMismatchData and the drive value into
                // driveMismatchData, under the same code and label.
                projectMismatchData.Add(new string[] { info[0], info[1], valueDTM.ToString() });
                driveMismatchData.Add(new string[] { info[0], info[1], valueDevice.ToString() });
            }
        }

        /// <summary>
        /// Rebuilds both mismatch lists from four referenceInfo indices plus the rated voltages;
        /// the order of the checks sets the row order. An exception part way leaves the rows added
        /// so far.
        /// </summary>
        private void GetInCompatibilityData(ushort[] dtmCompatData, ushort[] driveCompatData)
        {
            try
            {
                projectMismatchData = new List<string[]>();
                driveMismatchData = new List<string[]>();

                //For Power device mismatch
                ushort powerDeviceIndex = 14;

                //For Specific reference mismatch
                ushort specificRefIndex = 13;

                //For Option/Specific reference
                ushort optionSpecificRefIndex = 22;

                //C1CT and C2CT
                ushort C1C2CTtIndex = 9;

                if (dtmCompatData[powerDeviceIndex] != driveCompatData[powerDeviceIndex])
                {
                    PrepareCompatibilityData(powerDeviceIndex, dtmCompatData[powerDeviceIndex], driveCompatData[powerDeviceIndex]);
                }

                if (dtmCompatData[specificRefIndex] != driveCompatData[specificRefIndex])
                {
                    PrepareCompatibilityData(specificRefIndex, dtmCompatData[specificRefIndex], driveCompatData[specificRefIndex]);
                }

                if (dtmCompatData[optionSpecificRefIndex] != driveCompatData[optionSpecificRefIndex])
                {
                    PrepareCompatibilityData(optionSpecificRefIndex, dtmCompatData[optionSpecificRefIndex], driveCompatData[optionSpecificRefIndex]);
                }

                if (dtmCompatData[C1C2CTtIndex] != driveCompatData[C1C2CTtIndex])
                {
                    PrepareCompatibilityData(C1C2CTtIndex, dtmCompatData[C1C2CTtIndex], driveCompatData[C1C2CTtIndex]);
                }
                // The voltage row uses the fields stored by TestCompatibilityData, not the arrays.
                if (uDTMRatedVoltage != uDeviceRatedVoltage)
                {
                    projectMismatchData.Add(new string[] { "WCAL", "Drive rate Voltage", uDTMRatedVoltage.ToString() });
                    driveMismatchData.Add(new string[] { "WCAL", "Drive rate Voltage", uDeviceRatedVoltage.ToString() });
                }
            }
            catch (Exception)
            {

            }

        }

        /// <summary>
        /// Separates hard mismatches (specificMessage) from differences the user may resolve
        /// (showUserChoice); both flags are only ever set, never cleared.
        /// </summary>
        private bool TestCompatibilityData(ushort[] deviceCompatData, ushort[] driveCompatData, ref bool specificMessage, ref bool showUserChoice)
        {
            bool compatible = true;

            // Order matters: differences at 11, 12, 15–18, 25 or 26 set showUserChoice before a
            // later difference at 14, 22 or 9 stops the loop, so both flags can end up true.
            ushort[] testList = new ushort[] { 11, 12, 15, 16, 17, 18, 25, 26, 14, 22, 13, 9};

            for (byte i = 0; i < testList.Length; i++)
            {
                int index = testList[i];
                if (index == 27)
                {
                    break;
                }
                if (deviceCompatData[index] != driveCompatData[index])
                {
                    compatible = false;

                    // These are the power-type, option-card and card-1 rows of referenceInfo; the
                    // first one found ends the loop.
                    if (index == 14 || index == 22 || index == 9)
                    {
                        specificMessage = true;
                        break;
                    }

                    showUserChoice = true;
                }
            }

            // Rated voltages are compared only when every word matched; otherwise the voltage
            // fields keep their earlier values.
            if (compatible)
            {
                var safetyModulePar = _deviceBrick.ParametersManager.GetAttribute(DRIVE_FIRMWARE_DISPLAY);
                var driveFamily = _deviceBrick.ParametersManager.GetAttribute(DRIVE_FAMILY);
                // Example: family "APMStandard" with differing project and drive rated voltages
                // sets showUserChoice and returns false.
                if (driveFamily != null && (driveFamily.AsString().Equals("MCECompact") || driveFamily.AsString().Equals("APMLowHarmonic") || driveFamily.AsString().Equals("APMStandard") 
                    || driveFamily.AsString().Equals("MCELHD")))
                {
                    uDTMRatedVoltage = identificationTools.GetDTMRatedVoltage();
                    uDeviceRatedVoltage = identificationTools.GetDriveRatedVoltage();
                    if (uDTMRatedVoltage != uDeviceRatedVoltage)
                    {
                        showUserChoice = true;
                        compatible = false;
                    }
                }
            }
            return compatible;
        }

        /// <summary>
        /// Returns true at once when showUserChoice is false. Otherwise it returns true only after
        /// the user accepts the drive topology in two dialogs while the model is not synchronized;
        /// the drive's topology then replaces the project's.
        /// </summary>
        private bool UpdateDynamicModule(bool showUserChoice, ushort[] driveCompatData)
        {
            TopologyInfo driveTopology = identificationTools.GetDriveTopologyInfo();
            TopologyInfo projectTopology = identificationTools.GetProjectTopologyInfo();
            // Slot values come from drive array indices 15, 17 and 25, overriding what
            // GetDriveTopologyInfo returned.
            driveTopology.SlotA = driveCompatData[15].ToString();
            driveTopology.SlotB = driveCompatData[17].ToString();
            driveTopology.SlotC = driveCompatData[25].ToString();
            bool updated = true;
            if (showUserChoice)
            {
                // The MLFA value is formatted with the invariant culture for the dialog.
                string MLFACurrentVal = identificationTools.GetMLFAValueFromDrive().ToString(CultureInfo.InvariantCulture);                
                object[] selection = ((RENLAVO.SysDev.Architecture.DeviceBrick)_deviceBrick).functionManager.DisplayComplexDialogBox("ModifyTopologyMismatch",
                        new object[] { projectTopology, driveTopology, MLFACurrentVal });
                // Only an int 1 in the first element of a reply with at least two elements means
                // the user chose the drive topology.
                if (selection != null && selection.Length > 1 && selection[0] is int && (int)selection[0] == 1)
                {
                    object[] options = ((RENLAVO.SysDev.Architecture.DeviceBrick)_deviceBrick).functionManager.DisplayComplexDialogBoxNoBorder("ModifyTopologySafetyDialogBox",
                        new object[] { false,
                           DD.FM.MsgStyle.Retry | DD.FM.MsgStyle.Abort});
                    // A null reply, or a first option rendered as "0", cancels the change.
                    if (options != null && !options[0].ToString().Equals("0"))
                    {
                        // While the synchronized attribute reads "YES", the topology is left
                        // untouched and an error is reported.
                        if (syncAttribute != null && syncAttribute.AsString() == "YES")
                        {
                            updated = false;
                            kernel.ServicesManager.NotifyError(ArchitectureLayer.Services.ErrorLevel.ERROR, Resources.Error_UpdateTopology);
                        }
                        else
                        {
                            // Edit preparation, which waits for the database response, runs before
                            // the DTM topology is overwritten; ApplyTopology comes last with
                            // fromIdentification set.
                            _systemDevice.PrepareForEditTopology(waitForEndOfDatabaseReponse: true);
                            if (projectTopology.FirmwareVersion != driveTopology.FirmwareVersion)
                            {
                                // Set only when the project and drive firmware versions differ.
                                _systemDevice.ModeChangingBetweenStandardAndExpert = true;
                            }
                            identificationTools.UpdateDTMTopology(driveTopology);
                            _systemDevice.ApplyTopology(fromIdentification: true);
                        }
                    }
                    else
                    {
                        updated = false;
                    }
                }
                else
                {
                    updated = false;
                }
            }

            return updated;
        }

        #endregion
    }
    #endregion
}
