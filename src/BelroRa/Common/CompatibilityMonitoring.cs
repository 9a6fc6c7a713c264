/*
 * Detects a firmware compatibility mismatch between a connected drive and its device model, then
 * warns the user and disconnects. LaunchCompatibilityCheck must run first. It finds the root
 * device and compares VGP and VFD values read live from the drive with those stored in the
 * device's RAM parameters, and it keeps the resulting mode string. ShowQuestionBox then shows a
 * message for that mode and calls CompatDisconnect. CompatDisconnect stops a running motor if
 * needed, waits for state changes polled on timer threads by StatusChecker, and runs the
 * disconnect services. Attribute and parameter lookups are cached lazily in fields and reused
 * across calls.
 */
using System;
using System.Collections.Generic;
using ArchitectureLayer.Services;
using ArchitectureLayer.Architecture;
using RENLAVO.SysDev.Architecture;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Model;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Parameters;
using DD.FM.Architecture;
using BelroRa.Common.CompatibilityDialogBoxes;
using BelroRa.Properties;
using DriveTransportServices.DriveTransportTypes;
using System.Threading;


namespace BelroRa.Common
{
    public class CompatibilityMonitoring:IAsynchronousServiceLauncher
    {
        /// <summary>
        /// Raw values of the HMIS register that CheckHMISStatus treats as the motor still being
        /// busy, so the disconnect sequence keeps waiting while either is read.
        /// </summary>
        private enum HMIS_STATE
        {
            CURRENT_INJECTION = 1,
            DEACCELARATION = 6
        }

        private DeviceBrick currentDevice;
        private const int _UserChoiceIndex = 0;
        private const string DEVICE_PARAMETERS = "DeviceParameters";        
        private const string MODEL_PATH = "FORTIS#DEV#Drive#DeviceModule.CD.ParameterModel";
        private const string HMIS_PARAMETER_NAME = "HMIS";
        private const string VALUE_ATTRIBUTE = "Value";
        private const string FACTORY_VALUE_ATTRIBUTE = "FactoryValue";
        private const string FLU_PARAMETER_NAME = "FLU";
        private const string ADC_PARAMETER_NAME = "ADC";
        private const string DC_CURRENT_INJECTION = "DCB";

        private const string RAM_CONFIGURATION = "RAM";

        /// <summary>
        /// Lazily filled by IsMotorInFlux or IsMotorInDCB, whichever runs first, and reused
        /// afterwards; hmisParameter below is cached the same way.
        /// </summary>
        private IConfiguration ramConf;
        private ParametersManagerBrick provider;
        private DeviceBrick rootDevice;
        private SystemDeviceBrick systemDevice;
        private IParameter hmisParameter;
        private IParameter fluParameter;
        private IParameter adcParameter;

        /// <summary>
        /// Cached on first use by GetConnectedAttribute, looked up in the system device's extra
        /// data parameters.
        /// </summary>
        private IAttribute connectionStatus;
        /// <summary>
        /// Cached on first use by SetIsCommandDisconnectDueToFirmwareInconsistencyAttribute, looked
        /// up through the root device.
        /// </summary>
        private IAttribute isDisconnectDueToFirmwareInconsistencyAtt;

        protected readonly IModel deviceModel;

        /// <summary>
        /// Holds _DRIVE_INCONSISTENT, _DEVICE_INCONSISTENT or an empty string, as set by
        /// LaunchCompatibilityCheck; ShowQuestionBox picks its message from it.
        /// </summary>
        private string inconsistentMode = "";

        private const string _FunctionNameDisplayComplexDialogBox = "DisplayComplexDialogBox";
        private const string _ErrorMsgCanNotGetAFunctionsManagerBrick = "{0}-{1} : can not get a functions manager brick";

        public string ServiceID
        {
            get;
            set;
        }
        /// <summary>
        /// Register addresses used to read VGP and VFD from the drive; they stay 0 when the model
        /// has no matching mbAddress attribute.
        /// </summary>
        public ushort _VGPParameterAddress;
        public ushort _VFDParameterAddress;
        /// <summary>
        /// Last VGP and VFD values parsed from the device model by GetDeviceCompatData; they keep
        /// older values when a later read finds no attributes.
        /// </summary>
        public uint _VGPParameterValue;
        public uint _VFDParameterValue;
        private const string PATH_CURRENT_DRIVE_IDENTIFICATION = "MDL#Topology|CFG#Drive_Current|PRM#Drive_Identification|";

        public const string _VFDPath = "MDL#DeviceParameters|CFG#RAM|PRM#VFD|ATB#Value";
        public const string _VGPPath = "MDL#DeviceParameters|CFG#RAM|PRM#VGP|ATB#Value";

        public const string _VGPPathAdress = "MDL#DeviceParameters|CFG#RAM|PRM#VGP|ATB#mbAddress";
        public const string _VFDPathAdress = "MDL#DeviceParameters|CFG#RAM|PRM#VFD|ATB#mbAddress";

        public const string HMIS_VALUE_ATTRIBUTE = "MDL#DeviceParameters|CFG#RAM|PRM#HMIS|ATB#Value";
        private const string HMIS_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#HMIS|ATB#Value";

        public const string BRICK_PATH = "FORTIS#DEV#Drive#DeviceModule.CD.ParameterModel";
        private const string ATTRIBUTE_DRIVE_VGP = "ATB#Drive_VGP";
        private const string ATTRIBUTE_COMMAND_FORCED_LOCAL = "MDL#Environment|CFG#ATVCommandState|PRM#State_LocalForcingActive|ATB#command.state";
        private const string ATTRIBUTE_COMMAND_CONNECT = "MDL#Environment|CFG#ATVCommandState|PRM#Command_Connect|ATB#command.state";
        private const string ATTRIBUTE_COMMAND_IS_CONNECTED = "MDL#Environment|CFG#ATVCommandState|PRM#State_IsConnected|ATB#command.state";
        private const string ATTRIBUTE_COMMAND_RUN_STATE = "MDL#Environment|CFG#ATVCommandState|PRM#State_Running|ATB#command.state";
        private const string ATTRIBUTE_COMMAND_STOP_STATE = "MDL#Environment|CFG#ATVCommandState|PRM#Command_Stop|ATB#command.state";
        private const string ATTRIBUTE_COMMAND_DISCONNECT = "MDL#Environment|CFG#ATVCommandState|PRM#Command_Disconnect|ATB#command.state";
        private const string ATTRIBUTE_COMMAND_RUNCOMAND_ENABALED = "MDL#Environment|CFG#ATVCommandState|PRM#State_RunCommandEnabled|ATB#command.state";
        private const string ATTRIBUTE_COMMAND_RUN_ALLOWED = "MDL#Environment|CFG#ATVCommandState|PRM#State_RunAllowed|ATB#command.state";
        private const string IS_DISCONNECT_DUE_TO_FIRMWARE_INCONSISTENCY_PATH = "MDL#Environment|CFG#States|CFG#AdditionnalStates|CFG#WarningStates|PRM#IsDisconnectDueToFirmwareInconsistency|ATB#value";
        private const string readObjectCommunicationServiceId = "IocReadObject";

        private const byte nbObject = 0x01;
        private const byte totalObjectsSize = 0x02;
        public const byte destinationAddress = 0x01;
        public const byte portId = 0x00;

        private const string readPassActionId = "ReadPasswordOnline";

        /// <summary>
        /// Stays null: the waits in this class use System.Threading.Timer callbacks rather than a
        /// dedicated thread.
        /// </summary>
        private Thread waitThread;

        private const string _DRIVE_INCONSISTENT = "DRIVE_INCONSISTENT";
        private const string _DEVICE_INCONSISTENT = "DEVICE_INCONSISTENT";

        private IKernel kernel;

        private const string VGPPath = "MDL#Topology|CFG#System_Current|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_VGP";

        /// <summary>
        /// Captures the kernel and the device parameter model, then resolves the Modbus addresses
        /// of VGP and VFD once, so later reads need no lookup. UInt16.Parse throws if an
        /// attribute's text is not a number in the 0..65535 range.
        /// </summary>
        public CompatibilityMonitoring(DeviceBrick currentDevice)
        {
            this.currentDevice = currentDevice;

            this.kernel = currentDevice.Kernel;
            this.deviceModel = currentDevice.ParametersManager.GetModel(DEVICE_PARAMETERS);
            UInt16Attribute vgpAddressAttribute = (UInt16Attribute)currentDevice.ParametersManager.GetAttribute(_VGPPathAdress);
            UInt16Attribute vfdAddressAttribute = (UInt16Attribute)currentDevice.ParametersManager.GetAttribute(_VFDPathAdress);

            if (vgpAddressAttribute != null)
            {
                _VGPParameterAddress = UInt16.Parse(vgpAddressAttribute.AsString());
            }
            if (vfdAddressAttribute != null)
            {
                _VFDParameterAddress = UInt16.Parse(vfdAddressAttribute.AsString());
            }
        }
        
        public string InconsistentMode
        {
            get { return inconsistentMode; }
            set { inconsistentMode = value; }
        }

        public void LaunchCompatibilityMonitoring()
        {
        }

        /// <summary>
        /// Must be called before ShowQuestionBox, because both rootDevice and systemDevice are set
        /// only here.
        /// </summary>
        public void LaunchCompatibilityCheck()
        {
            //get the root device
            IDeviceBrick device = currentDevice;
            // Climbs parent links until a device has no parent or is its own parent; the
            // self-parent test stops an endless loop at a root that points to itself.
            for (; device.ParentDevice != null && device.ParentDevice != device; device = device.ParentDevice) ;
            rootDevice = (DeviceBrick)device;
            // The cast throws if the root device is not a SystemDeviceBrick.
            systemDevice = (SystemDeviceBrick)rootDevice;
            inconsistentMode = CheckVFDCChange();
        }

        /// <summary>
        /// Shows the inconsistency message and then always disconnects, returning true whatever the
        /// user chooses.
        /// </summary>
        public bool ShowQuestionBox()
        {
            DialogBoxUtility.DialogBoxStyle mode = DialogBoxUtility.DialogBoxStyle.OK;
            IList<string> lines = new List<string>();

            // The results are not used, but the first call fills the provider, ramConf and
            // hmisParameter caches.
            IsMotorInDCB();
            IsMotorInFlux();

            // When inconsistentMode is empty, no case matches and the dialog gets an empty line
            // list with the OK style.
            switch (inconsistentMode)
            {
                case _DRIVE_INCONSISTENT:
                    lines.Add(Resources.FWC_STMT_TITLE);
                    lines.Add(Resources.FWC_STMT_CONNECTED_DRIVE_INCONSISTENT);
                    mode = DialogBoxUtility.DialogBoxStyle.OK;
                    break;

                case _DEVICE_INCONSISTENT:
                    lines.Add(Resources.FWC_STMT_TITLE);
                    lines.Add(Resources.FWC_STMT_CONNECTED_DEVICE_INCONSISTENT);
                    mode = DialogBoxUtility.DialogBoxStyle.OK;
                    break;
            }

            DisplayModalDialogBox("CompatConfirmationId", new object[] { lines, mode });
            CompatDisconnect();

            return true;
        }

        /// <summary>
        /// Returns a two-item array {success, value}: {false, 0} when there is no device, the
        /// protocol is in timeout or the service fails, otherwise {true, first result's value}.
        /// </summary>
        private object[] ReadParameterValue(ushort paramMbaddress)
        {
            UInt32 setValue = 0;
            object[] returnData = new object[] {false, setValue };
            if (currentDevice != null && !currentDevice.ProtocolsManager.IsInTimeout())
            {
                // The service takes the register address and on success returns {true,
                // ReadParamResult[]}; only the first entry is used.
                object[] execReturnDatas = currentDevice.ProtocolsManager.ExecuteCommunicationService("ReadParamsNonCons", new object[] { paramMbaddress });
                
                //return of the service is an array{true, drvParamBuff}
                if (execReturnDatas != null && execReturnDatas.Length == 2 && execReturnDatas[0] is Boolean &&  (Boolean)execReturnDatas[0] == true)
                {
                    ReadParamResult[] datas = (ReadParamResult[])execReturnDatas[1];
                    if (datas != null)
                    {
                        setValue = datas[0].value;
                        returnData[0] = true;
                        returnData[1] = setValue;
                    }
                }
            }
            return returnData;
        }

        /// <summary>
        /// Reads the cached HMIS parameter's Value as text and compares it with "FLU"; the
        /// comparison is exact and case-sensitive.
        /// </summary>
        private bool IsMotorInFlux()
        {
            if (provider == null)
            {
                provider = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(BRICK_PATH);
            }
            if (provider != null && ramConf == null)
            {
                ramConf = provider.GetModel(DEVICE_PARAMETERS).GetConfiguration(RAM_CONFIGURATION);
            }
            // If the provider or the RAM configuration could not be found, ramConf stays null and
            // this lookup throws.
            if (hmisParameter == null)
            {
                hmisParameter = ramConf.GetParameter(HMIS_PARAMETER_NAME);
            }

            return hmisParameter.GetAttribute(VALUE_ATTRIBUTE).AsString().Equals(FLU_PARAMETER_NAME);
        }

        /// <summary>
        /// Same lookup chain as IsMotorInFlux, but tests the HMIS value against "DCB" for DC
        /// current injection.
        /// </summary>
        private bool IsMotorInDCB()
        {
            if (provider == null)
            {
                provider = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(BRICK_PATH);
            }
            if (provider != null && ramConf == null)
            {
                ramConf = provider.GetModel(DEVICE_PARAMETERS).GetConfiguration(RAM_CONFIGURATION);
            }
            if (hmisParameter == null)
            {
                hmisParameter = ramConf.GetParameter(HMIS_PARAMETER_NAME);
            }

            return hmisParameter.GetAttribute(VALUE_ATTRIBUTE).AsString().Equals(DC_CURRENT_INJECTION);
        }

        /// <summary>
        /// Shows a panel through the first FunctionsManagerBrick found and returns the user's
        /// choice from item 0 of the result array; it returns 0 when no manager exists.
        /// </summary>
        public int DisplayModalDialogBox(string panelId, params object[] userData)
        {

            int status = 0;

            IList<FunctionsManagerBrick> listFunctionManager = kernel.ElementsProvider.GetElements<FunctionsManagerBrick>();

            if (listFunctionManager.Count > 0)
            {
                object[] result = (object[])listFunctionManager[0].DisplayComplexDialogBox(panelId, userData);
                status = (int)result[_UserChoiceIndex];
            }

            return status;
        }

        // Returns the inconsistency mode detected between VFD and VGP (empty if none)
        private string CheckVFDCChange()
        {
            // Both reads must succeed, or the result stays empty and no mismatch is reported.
            string inconsistMode = "";
            int toggleValue = 1;
            uint[] driveCompatData = new uint[2];
            uint[] deviceCompatData = new uint[2];

            // toggleValue is fixed at 1, so the check depends only on the two reads;
            // GetDeviceCompatData runs only if GetDriveCompatData returns true.
            if (toggleValue != 0 && this.GetDriveCompatData(ref driveCompatData) && this.GetDeviceCompatData(ref deviceCompatData)) {
                // Index 0 holds VGP and index 1 holds VFD in both arrays. The device side is
                // flagged when its values exceed the drive's VGP, and the drive side in the mirror
                // case; when neither side is greater, nothing is flagged.
                if ((deviceCompatData[0] > driveCompatData[0]) && (deviceCompatData[1] > driveCompatData[0]))
                {
                    inconsistMode = _DEVICE_INCONSISTENT;
                }
                else if ((driveCompatData[0] > deviceCompatData[0]) && (driveCompatData[1] > deviceCompatData[0]))
                {
                    inconsistMode = _DRIVE_INCONSISTENT;
                }
            }
            return inconsistMode;
        }

        /// <summary>
        /// Fills [VGP, VFD] from live register reads, with 0 for any failed read. It returns true
        /// if at least one read succeeded: for example, VGP read as 5 and a failed VFD read give
        /// [5, 0] and true.
        /// </summary>
        private bool GetDriveCompatData(ref uint[] driveCompatData) 
        {  
            bool addressResult = false;
            uint vgpValue = 0;
            uint vfdValue = 0;

            object[] vgpResult = ReadParameterValue(_VGPParameterAddress);
            if (vgpResult !=null &&  vgpResult.Length != 0 && (bool)vgpResult[0])
            {
                vgpValue = (uint)vgpResult[1];
                addressResult = true;
            }
            else
            {
                vgpValue = 0;
            }
            driveCompatData[0] = vgpValue;

            object[] vfdResult =  ReadParameterValue(_VFDParameterAddress);
            if (vfdResult !=null && vfdResult.Length != 0 && (bool)vfdResult[0])
            {
                vfdValue = (uint)vfdResult[1];
                addressResult = true;
            }
            else
            {
                vfdValue = 0;
            }
            driveCompatData[1] = vfdValue;

            return addressResult;
        }

        /// <summary>
        /// Joins two bytes as a big-endian 16-bit value: {0x01, 0x02} gives (1 &lt;&lt; 8) + 2 =
        /// 258. It needs at least two elements, or it throws.
        /// </summary>
        public int ConvertToInt(byte[] inTwoByteData)
        {
            byte highByte = inTwoByteData[0];
            int lowByte = inTwoByteData[1];
            return (highByte << 8) + lowByte;
        }

        /// <summary>
        /// Takes VGP and VFD from the device model's RAM attributes instead of the drive. When
        /// either attribute is missing it returns false but still copies the stored field values,
        /// which are 0 until a successful parse.
        /// </summary>
        private bool GetDeviceCompatData(ref uint[] deviceCompatData)
        {
            bool returnValue = false;
          
            UInt16Attribute vgpAttribute = (UInt16Attribute)currentDevice.ParametersManager.GetAttribute(_VGPPath);
            UInt16Attribute vfdAttribute = (UInt16Attribute)currentDevice.ParametersManager.GetAttribute(_VFDPath);
            rootDevice.ParametersManager.GetAttribute(VGPPath);
            if (vgpAttribute != null && vfdAttribute != null)
            {
                // Parse throws if the attribute text is not an unsigned number.
                _VGPParameterValue = UInt32.Parse(vgpAttribute.AsString());
                _VFDParameterValue = UInt32.Parse(vfdAttribute.AsString());
                returnValue = true;
            } 
            //types order to be followed in deviceCompatData is VGP and VFD
            deviceCompatData[0] = _VGPParameterValue;
            deviceCompatData[1] = _VFDParameterValue;
            
            return returnValue;
        }

        private IAttribute GetConnectedAttribute()
        {
            if (connectionStatus == null)
            {
                string _ConnectionStatusPath ="MDL#Environment|CFG#ApplicativeStates|PRM#ConnexionStatus|ATB#value";
                connectionStatus = (IAttribute)systemDevice.ExtraDataParametersManager.GetElement(_ConnectionStatusPath);
            }
            return connectionStatus;
        }

        /// <summary>
        /// Writes the new state with this instance as the change source.
        /// </summary>
        private void SwitchToConnectionState(IAttribute connectedAtt, UInt32 state)
        {
            connectedAtt.ChangeFrom(this, state);
        }

        public void NotifyAsynchronousServiceExecutionFinished(string serviceId, IServiceOwner owner, object[] result)
        {
        }

        /// <summary>
        /// Sets the parameter's "editing" attribute and reports whether the change was accepted;
        /// any exception, including a missing attribute, gives false.
        /// </summary>
        private bool SetEditingAttribute(IParameter parameter, bool attributeValueToSet)
        {
            bool returnValue = true;
            try
            {
                returnValue = (parameter.GetAttribute("editing")).ChangeFrom(this, attributeValueToSet);
            }
            catch (Exception)
            {
                returnValue = false;
            }

            return returnValue;
        }

        /// <summary>
        /// Stops the motor if needed and disconnects, returning false if a wait ended on a protocol
        /// timeout. When local forcing is active or the drive is not connected, the command steps
        /// are skipped, but the three disconnect calls at the end still run.
        /// </summary>
        private bool CompatDisconnect()
        {
            bool returnValue = true;

            bool isLocalForcingActive = GetCommandState(ATTRIBUTE_COMMAND_FORCED_LOCAL);
            bool isConnected = GetCommandState(ATTRIBUTE_COMMAND_IS_CONNECTED);
            bool isRunning = GetCommandState(ATTRIBUTE_COMMAND_RUN_STATE);

            if (!isLocalForcingActive)
            {
                if (isConnected)
                {
                    if (isRunning)
                    {
                        // Clearing both run permissions first keeps a new run command from
                        // starting while the wait for the motor to stop is in progress.
                        SetCommandState(ATTRIBUTE_COMMAND_RUN_ALLOWED, false);
                        SetCommandState(ATTRIBUTE_COMMAND_RUNCOMAND_ENABALED, false);
                        returnValue = WaitTheStateChange(false, ATTRIBUTE_COMMAND_RUN_STATE);
                        if (returnValue)
                        {
                            // Waits until HMIS no longer reports current injection or deceleration
                            // before re-enabling run and disconnecting; this wait always returns
                            // true.
                            returnValue &= WaitTheHMISStateChange();
                            if (returnValue)
                            {
                                SetCommandState(ATTRIBUTE_COMMAND_RUN_ALLOWED, true);
                                // The flag is set before the disconnect command, so it is already
                                // true when the disconnect is carried out.
                                SetIsCommandDisconnectDueToFirmwareInconsistencyAttribute(true);
                                SetCommandState(ATTRIBUTE_COMMAND_DISCONNECT, true);
                                returnValue = WaitTheStateChange(false, ATTRIBUTE_COMMAND_IS_CONNECTED);
                                // Sets the model's HMIS value to "RDY" after disconnection,
                                // replacing any DCB or DEC value written while polling.
                                this.currentDevice.parametersManager.GetAttribute(HMIS_VALUE_ATTRIBUTE).ChangeFromString(this, "RDY");
                            }
                        }
                    }
                    else
                    {
                        SetIsCommandDisconnectDueToFirmwareInconsistencyAttribute(true);
                        SetCommandState(ATTRIBUTE_COMMAND_DISCONNECT, true);
                        returnValue = WaitTheStateChange(false, ATTRIBUTE_COMMAND_IS_CONNECTED);
                    }



                }
            }
            // These run on every path, whatever the command results were: the asynchronous
            // Disconnect service on the root device, the Disconnect function and the
            // OnReadyToReleaseProtocol event.
            rootDevice.ExecuteAsynchronousDeviceService("Disconnect", this, null);
            ((DeviceBrick)systemDevice).functionManager.ExecuteFunctionId("Disconnect", this);
            (rootDevice.Kernel).ServicesManager.NotifyEvent("OnReadyToReleaseProtocol", null);
            return returnValue;
        }

        private bool WaitTheStateChange(bool waitingValue, string attributePath)
        {
            // The event goes to the timer callback as its state object; the callback sets it,
            // which releases WaitOne on this thread.
            AutoResetEvent resultEvent = new AutoResetEvent(false);
            StatusChecker statusChecker = new StatusChecker(waitingValue, attributePath, rootDevice);
            // The first poll comes after 1000 ms, then every 250 ms. This blocks until the expected
            // value is seen or the protocol reports a timeout; it returns true only in the first case.
            Timer stateTimer = new Timer(statusChecker.CheckStatus, resultEvent, 1000, 250);
            resultEvent.WaitOne();
            // Disposing the timer stops further polls, though a callback already running can still
            // finish.
            stateTimer.Dispose();
            return statusChecker.Reached;
        }



        /// <summary>
        /// Polls the HMIS register 1000 ms after the call and then every 250 ms, until its value is
        /// neither 1 nor 6. A failed read yields 0 and so also ends the wait. There is no timeout
        /// branch, so the result is always true.
        /// </summary>
        private bool WaitTheHMISStateChange()
        {
            AutoResetEvent resultEvent = new AutoResetEvent(false);
            StatusChecker statusChecker = new StatusChecker(currentDevice);
            Timer stateTimer = new Timer(statusChecker.CheckHMISStatus, resultEvent, 1000, 250);
            resultEvent.WaitOne();
            stateTimer.Dispose();
            return true;
        }


        /// <summary>
        /// Reads a boolean command-state attribute from the root device's extra data; a null or
        /// empty path gives false. It needs rootDevice, which is set by LaunchCompatibilityCheck.
        /// </summary>
        public bool GetCommandState(string attributePath)
        {
            bool readValue = false;
            if (!string.IsNullOrEmpty(attributePath))
            {
                readValue = rootDevice.extraDataParametersManager.GetAttribute(attributePath).AsBoolean();
            }
            return readValue;
        }

        /// <summary>
        /// Returns true for any non-empty path, even when no attribute is found and nothing is
        /// written.
        /// </summary>
        private bool SetCommandState(string attributePath, bool value)
        {
            bool returnValue = false;
            if (!string.IsNullOrEmpty(attributePath))
            {
                IAttribute attribute = rootDevice.extraDataParametersManager.GetAttribute(attributePath);
                if (attribute != null)
                {
                    attribute.ChangeFrom(this, value);
                }
                returnValue = true;
            }

            return returnValue;
        }
        /// <summary>
        /// Resolves the warning-state attribute once, then writes the given flag to it.
        /// </summary>
        private void SetIsCommandDisconnectDueToFirmwareInconsistencyAttribute(bool isDueToFirmwareInconsistency)
        {
            if (isDisconnectDueToFirmwareInconsistencyAtt == null)
            {
                isDisconnectDueToFirmwareInconsistencyAtt = (IAttribute)rootDevice.ExtraDataParametersManager.GetElement(IS_DISCONNECT_DUE_TO_FIRMWARE_INCONSISTENCY_PATH);
            }
            isDisconnectDueToFirmwareInconsistencyAtt.ChangeFrom(this, isDueToFirmwareInconsistency);
        }

        /// <summary>
        /// Holds the condition for one wait and is polled on a thread-pool timer thread. The
        /// boolean-path constructor is for CheckStatus; the device-only constructor leaves path
        /// null and is for CheckHMISStatus.
        /// </summary>
        private class StatusChecker
        {
            bool valuerWaiting;
            /// <summary>
            /// Written on the timer thread and read by the waiting thread after WaitOne, so it is
            /// volatile.
            /// </summary>
            public volatile bool Reached;
            string strValueWaiting;
            string path;
            DeviceBrick device;
            public StatusChecker(bool valueWaiting, string attributePath, DeviceBrick device)
            {
                this.path = attributePath;
                this.device = device;
                valuerWaiting = valueWaiting;
            }
            public StatusChecker(DeviceBrick device)
            {
                this.device = device;
            }
            /// <summary>
            /// Does nothing while path is empty. It signals the event when the attribute equals the
            /// awaited value, setting Reached, or when the protocol is in timeout, leaving Reached
            /// false.
            /// </summary>
            public void CheckStatus(object stateInfo)
            {
                AutoResetEvent disconnectEvent = (AutoResetEvent)stateInfo;
                if (!string.IsNullOrEmpty(path))
                {
                    if (device.extraDataParametersManager.GetAttribute(path).AsBoolean() == valuerWaiting)
                    {
                        Reached = true;
                        disconnectEvent.Set();
                    }
                    else if (device.ProtocolsManager.IsInTimeout())
                    {
                        disconnectEvent.Set();
                    }
                }
            }
            /// <summary>
            /// Same read as the outer class's ReadParameterValue, against this checker's device:
            /// {false, 0} on failure, {true, value} on success.
            /// </summary>
            private object[] ReadParameterValue(ushort paramMbaddress)
            {
                UInt32 setValue = 0;
                object[] returnData = new object[] { false, setValue };
                if (device != null && !device.ProtocolsManager.IsInTimeout())
                {
                    object[] execReturnDatas = device.ProtocolsManager.ExecuteCommunicationService("ReadParamsNonCons", new object[] { paramMbaddress });
                    //return of the service is an array{true, drvParamBuff}
                    if (execReturnDatas != null && execReturnDatas.Length == 2 && execReturnDatas[0] is Boolean && (Boolean)execReturnDatas[0] == true)
                    {
                        ReadParamResult[] datas = (ReadParamResult[])execReturnDatas[1];
                        if (datas != null)
                        {
                            setValue = datas[0].value;
                            returnData[0] = true;
                            returnData[1] = setValue;
                        }
                    }
                }
                return returnData;
            }
            /// <summary>
            /// Signals the waiting thread as soon as the polled value is anything other than 1 or
            /// 6.
            /// </summary>
            public void CheckHMISStatus(object stateInfo)
            {
                AutoResetEvent hmisEvent = (AutoResetEvent)stateInfo;
                uint hmisVal = GetHMISValue();
                if (hmisVal != (int)HMIS_STATE.CURRENT_INJECTION && hmisVal != (int)HMIS_STATE.DEACCELARATION)
                {
                    hmisEvent.Set();
                }
            }

            /// <summary>
            /// Reads the HMIS register at the model's mbAddress, or at address 0 when the attribute
            /// is missing. It also writes "DCB" or "DEC" to the model's HMIS value when the
            /// register holds 1 or 6.
            /// </summary>
            private uint GetHMISValue()
            {
                ushort hmisAddress = 0;
                uint value = 0;
                IAttribute hmisAddressAttribute = device.parametersManager.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#HMIS|ATB#mbAddress");

                //HMIS register value
                IAttribute hmisValueAttribute = device.parametersManager.GetAttribute(HMIS_PATH);

                // AsObject is unboxed straight to ushort, which throws if the attribute holds any
                // other type.
                if (hmisAddressAttribute != null) hmisAddress = (ushort)hmisAddressAttribute.AsObject();
                object[] result = ReadParameterValue(hmisAddress);
                if (result != null && result.Length != 0 && (bool)result[0])
                {
                    value = (uint)result[1];
                    if (value == (int)HMIS_STATE.CURRENT_INJECTION)
                    {
                        // hmisValueAttribute is used only here and in the DEC branch, so a missing
                        // HMIS value attribute causes an error only when the register reads 1 or
                        // 6.
                        hmisValueAttribute.ChangeFromString(this, DC_CURRENT_INJECTION);
                    }
                    else if (value == (int)HMIS_STATE.DEACCELARATION)
                    {
                        hmisValueAttribute.ChangeFromString(this, "DEC");
                    }
                }
                return value;
            }

            /// <summary>
            /// Big-endian join of the first two bytes, the same as the outer ConvertToInt: {0x00,
            /// 0xFF} gives 255.
            /// </summary>
            public int ConvertToInt(byte[] inTwoByteData)
            {
                byte highByte = inTwoByteData[0];
                int lowByte = inTwoByteData[1];
                return (highByte << 8) + lowByte;
            }
        }
    }
}
