/*
 * Serves a diagnostics panel. Requests from the view are routed by action id to one of three jobs:
 * reading groups of drive parameters over the device's communication service, reporting whether
 * the device is synchronized, or writing a warranty date. Each group read sends one
 * ReadParamsNonCons call for a fixed list of parameter addresses and checks the two-element reply.
 * It then pushes each returned value into the matching RAM-configuration parameter and collects a
 * display string for it. ReadDiagnosticParameters gathers five groups into one shared dictionary
 * that is cleared and refilled on every read and cleared again on release. A change of the
 * synchronized attribute pushes fresh values to the view and toggles its warranty-date control.
 */
using System;
using System.Collections.Generic;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;
using ParametersManager.Services;
using EvlaFen.Services;
using ParametersManager.Valorizations.Configurations;
using RENLAVO.SysDev.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations.Groups;
using DriveTransportServices.DriveTransportTypes;
using System.Collections;
using ParametersManager.Valorizations.Attributes.Enum;
using CalveRen;
using Newtonsoft.Json;

namespace EvlaFen
{
    /// <summary>
    /// DiagnosticParametersPanelBusinessPresenter of faults panel
    /// </summary>
    internal class DiagnosticParametersPanelBusinessPresenter : GUIDeviceLibrary.SketchView.SketchViewBaseBusinessPresenter
    {
        /// <summary>
        /// Holds the synchronized attribute whose text, YES or NO, decides the online status given
        /// to the view; while it is null the status reads as offline.
        /// </summary>
        private IAttribute _synchronizedAttribute = null;

        #region Constants

        private const string DeviceBrickPath = "DEV#Drive#DeviceModule.DD.Device";
        private const string EnvironmentModuleElementId = "#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
        private const string SynchronizedPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value";
        private const string SynchronizedAttributeEnumYes = "YES";
        private const string SynchronizedAttributeEnumNo = "NO";

        #endregion

        #region Variables

        /// <summary>
        /// Gives access to the protocols manager used for every device read and write. Each read
        /// method checks it for null first, but the two write methods need it to be set.
        /// </summary>
        private IDeviceBrick deviceBrick = null;

        #endregion

        #region HMI -> Kernel

        /// <summary>
        /// Routes perform-action requests to GetNotificationInfo and info requests by their id. The
        /// IsPS3FDT id is answered by the base presenter, any other id through GetInfoIdValue on
        /// this instance. A null info id, or any other request type, yields a null response.
        /// </summary>
        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            UiResponseMessage message = null;

            if (request is PerformActionRqst)
            {
                
                message = GetNotificationInfo(request as PerformActionRqst);
            }
            else if (request is GetInfoRqst)
            {
                GetInfoRqst longVersion = request as GetInfoRqst;
                if (longVersion.InfoId != null && longVersion.InfoId != "IsPS3FDT")
                {
                    message = this.GetInfoIdValue(longVersion.InfoId);
                }
                else if (longVersion.InfoId != null && longVersion.InfoId == "IsPS3FDT")
                {
                    message = base.GetInfoIdValue(longVersion.InfoId);
                }
            }

            return message;
        }

        /// <summary>
        /// YES gives true, while NO, any other text or a missing attribute all give false.
        /// </summary>
        private bool GetDeviceOnlineStatus()
        {
            if (this._synchronizedAttribute != null)
            {
                if (this._synchronizedAttribute.AsString() == DiagnosticParametersPanelBusinessPresenter.SynchronizedAttributeEnumYes)
                {
                    return true;   //Channel Online
                }
                else if (this._synchronizedAttribute.AsString() == DiagnosticParametersPanelBusinessPresenter.SynchronizedAttributeEnumNo)
                {
                    return false;   //Channel Offline
                }
            }
            return false;
        }

        /// <summary>
        /// Treat Notification sent from View
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public virtual UiResponseMessage GetNotificationInfo(PerformActionRqst request)
        {
            // A null request or action id, and any action id other than the three handled below,
            // returns null instead of a response.
            if (request != null && request.ActionId != null)
            {
                PerformActionRspExt response = new PerformActionRspExt(this.panelId);
                response.ActionId = request.ActionId;
                switch (request.ActionId)
                {
                    case "GetData":
                        // The result is the shared dictionary instance itself, so a later read or
                        // ReleasePresenter changes what this response refers to.
                        response.Result = ReadDiagnosticParameters();
                        return response;
                    case "WriteWarrantyDate":
                        // Arguments must hold a boxed DateTime; any other value makes the cast
                        // throw InvalidCastException.
                        response.Result = WriteWarrantyDate((DateTime)request.Arguments);
                        return response;
                    case "GetOnlineStatus":
                        response.Result = this.GetDeviceOnlineStatus();
                        return response;
                    default:
                        break;
                }
            }
            return null;
        }

        /// <summary>
        /// Works in three steps. Key 1500 is set to the first mode value, the encoded date is
        /// written, then key 1500 is set to the second mode value. Both mode-write results are
        /// discarded, and the closing write runs whether or not the date write succeeded, so only
        /// the date write decides the returned flag.
        /// </summary>
        private bool WriteWarrantyDate(DateTime dateTime)
        {
            uint encodedDate = ConvertDate(dateTime);
            WriteModeParam(true);
            bool isWarrantyDateWritten = WriteWarrantyDateToDevice(encodedDate);
            WriteModeParam(false);
            return isWarrantyDateWritten;
        }

        /// <summary>
        /// Sends a single uint32 write keyed by the LCAD address.
        /// </summary>
        private bool WriteWarrantyDateToDevice(uint dateValue)
        {
            Dictionary<ushort, WriteParamArgs> parameters = new Dictionary<ushort, WriteParamArgs>();
            WriteParamArgs warrantyDateArgs = new WriteParamArgs()
            {
                type = eType.dtsUint32,
                value = dateValue
            };
            parameters.Add(LCAD_PARM_ADD, warrantyDateArgs);
            object[] resultFromService = deviceBrick.ProtocolsManager.ExecuteCommunicationService(WriteParamsNonConsService, new object[] { parameters });
            // Success means the service returned a two-element array whose first element is true;
            // the second element is not examined on writes.
            return (resultFromService != null) && (resultFromService.Length == 2) && (resultFromService[0] is bool) && ((bool)resultFromService[0] == true);
            
        }

        /// <summary>
        /// Sums 2 to the power of each set bit's index, with bit 0 least significant. For the
        /// 16-bit array from ConvertDate the largest term is 2^15 = 32768, which still fits the
        /// UInt16 conversion.
        /// </summary>
        private uint GetIntFromBitArray(BitArray bitArray)
        {
            uint value = 0;

            for (int i = 0; i < bitArray.Count; i++)
            {
                if (bitArray[i])
                    value += Convert.ToUInt16(Math.Pow(2, i));
            }

            return value;
        }
        /// <summary>
        /// Packs a date into 16 bits: the day goes in bits 0 to 4, the month in bits 5 to 8, and
        /// the year minus 2000 in bits 9 to 15, each taken from the low bits of its value. For 15
        /// March 2024 this gives 15 + 3×32 + 24×512 = 15 + 96 + 12288 = 12399. Day 1 to 31 and
        /// month 1 to 12 fit their fields exactly. Only the low 7 bits of the year offset are
        /// copied, so 2128 encodes like 2000.
        /// </summary>
        private uint ConvertDate(DateTime dateTime)
        {
            int year = dateTime.Year;
            int month = dateTime.Month;
            int day = dateTime.Day;
            year = year - 2000;
            byte[] dayByte = BitConverter.GetBytes(day);
            byte[] monthByte = BitConverter.GetBytes(month);
            byte[] yearByte = BitConverter.GetBytes(year);
            BitArray dayBitArr = new BitArray(dayByte);
            BitArray monthBitArr = new BitArray(monthByte);
            BitArray yearBitArr = new BitArray(yearByte);
            BitArray encodedDate = new BitArray(16);
            int j = 0;
            for (int i = 0; i <= 4; i++)
            {
                encodedDate[i] = dayBitArr[j];
                j++;
            }
            j = 0;
            for (int i = 5; i <= 8; i++)
            {
                encodedDate[i] = monthBitArr[j];
                j++;
            }
            j = 0;
            for (int i = 9; i <= 15; i++)
            {
                encodedDate[i] = yearBitArr[j];
                j++;
            }
            return GetIntFromBitArray(encodedDate);
        }

        /// <summary>
        /// Writes one of two fixed uint32 values to key 1500: the first when writeToTp is true, the
        /// second when it is false. Success is tested the same way as for the date write.
        /// </summary>
        private bool WriteModeParam(bool writeToTp)
        {
            Dictionary<ushort, WriteParamArgs> parameters = new Dictionary<ushort, WriteParamArgs>();
            if (writeToTp)
            {
                WriteParamArgs writeParamArgs = new WriteParamArgs()
                {
                    type = eType.dtsUint32,
                    value = 21584u
                };
                parameters.Add(1500, writeParamArgs);
            }
            else
            {
                WriteParamArgs writeParamArgs = new WriteParamArgs()
                {
                    type = eType.dtsUint32,
                    value = 20299u
                };
                parameters.Add(1500, writeParamArgs);
            }
            object[] resultFromService = deviceBrick.ProtocolsManager.ExecuteCommunicationService(WriteParamsNonConsService, new object[] { parameters });
            return (resultFromService != null) && (resultFromService.Length == 2) && (resultFromService[0] is bool) && ((bool)resultFromService[0] == true);
        }

        /// <summary>
        /// On YES it reads every diagnostic group, sends the results as SetParamValues, then
        /// enables the warranty-date control, in that order. On NO it only disables that control.
        /// Any other value, or a null attribute, sends nothing.
        /// </summary>
        private void SynchronizedAttributeValueChanged(object sender, IAttribute attribute)
        {
            object result = false;

            if (attribute != null)
            {
                if (attribute.AsString() == SynchronizedAttributeEnumYes)
                {
                    result = ReadDiagnosticParameters();
                    EventInfo eventInfo = new EventInfo(this.panelId);
                    eventInfo.InfoId = "SetParamValues";
                    eventInfo.Value = result;

                    this.NotifyHMIEventOccured(new UiEventMessage[] { eventInfo });
                    EventInfo warrantyEventInfo = new EventInfo(this.panelId);
                    warrantyEventInfo.InfoId = "EnableWarrantyDateControl";
                    warrantyEventInfo.Value = true;

                    this.NotifyHMIEventOccured(new UiEventMessage[] { warrantyEventInfo });
                }
                else if (attribute.AsString() == SynchronizedAttributeEnumNo)
                {
                    EventInfo eventInfo = new EventInfo(this.panelId);
                    eventInfo.InfoId = "EnableWarrantyDateControl";
                    eventInfo.Value = false;

                    this.NotifyHMIEventOccured(new UiEventMessage[] { eventInfo });
                }
            }
        }

        const string ReadParamsNonCons = "ReadParamsNonCons";
        const string WriteParamsNonConsService = "WriteParamsNonCons";
        const ushort TAC_PARM_ADD = 3235;
        const ushort TAC2_PARM_ADD = 3242;
        const ushort NTJ_PARM_ADD = 3248;
        const ushort NTJI_PARM_ADD = 13734;
        const ushort TSU1_PARM_ADD = 13760;
        const ushort TSU2_PARM_ADD = 13761;
        const ushort TSV1_PARM_ADD = 13762;
        const ushort TSV2_PARM_ADD = 13763;
        const ushort TSW1_PARM_ADD = 13764;
        const ushort TSW2_PARM_ADD = 13765;
        const ushort TSR1_PARM_ADD = 13766;
        const ushort TSR2_PARM_ADD = 13767;
        const ushort SUP1_PARM_ADD = 13742;
        const ushort SUP2_PARM_ADD = 13743;
        const ushort SUP3_PARM_ADD = 13744;
        const ushort SUP4_PARM_ADD = 13745;
        const ushort SUP5_PARM_ADD = 13746;
        const ushort ULN_PARM_ADD = 3207;
        const ushort UL1_PARM_ADD = 13747;
        const ushort UL2_PARM_ADD = 13748;
        const ushort UL3_PARM_ADD = 13749;
        const ushort VBUS_PARM_ADD = 3243;
        const ushort FSPD_PARM_ADD = 3263;
        const ushort FCPT_PARM_ADD = 3262;
        const ushort FPBT_PARM_ADD = 3264;
        const ushort LCAD_PARM_ADD = 13721;
        /// <summary>
        /// Latest read results keyed by group name. It is created on the first read, then cleared
        /// and refilled in place, so every caller shares the same instance.
        /// </summary>
        Dictionary<string, IList<string>> parameterArray = null;
        /// <summary>
        /// Raw thermal readings above this value are turned into negative numbers by
        /// ReadDiagnosticThermalSensorParameters.
        /// </summary>
        const int MAX_THERMALSENSOR_VALUE = 65534;
        IConfiguration ramConfiguration = null;
        /// <summary>
        /// Its prefix picks the fan parameter pair. While it stays empty neither prefix matches and
        /// the fan group comes back empty.
        /// </summary>
        private string currentFirmwareVersion = string.Empty;
        ISystemDevice systemDevice = null;
        IParameter driveIdentParamCurrent = null;
        const string SystemBrickPath = "FORTIS#SystemDeviceModule#SystemDeviceModule.DD.SystemDevice";
        /// <summary>
        /// Returns the code of the second fan parameter read for V1.2 firmware.
        /// </summary>
        private string GetFanOperationTimeParamCode()
        {
            return "FPBT";
        }
        /// <summary>
        /// Clears the shared dictionary, or creates it on first use, and fills the five groups in a
        /// fixed order. Because the dictionary was just emptied, each ContainsKey test is false and
        /// each group is read once per call. A group whose device is absent or timed out, or whose
        /// read fails, is still added, as an empty list.
        /// </summary>
        private object ReadDiagnosticParameters()
        {
            if (parameterArray != null)
            {
                parameterArray.Clear();
            }
            else
                parameterArray = new Dictionary<string, IList<string>>();

            if (parameterArray.ContainsKey("IGBT") == false)
            {
                IList<string> paras = ReadDiagnosticIGBTParameters();
                parameterArray.Add("IGBT", paras);
            }

            if (parameterArray.ContainsKey("ThermalSensor") == false)
            {
                IList<string> paras = ReadDiagnosticThermalSensorParameters();
                parameterArray.Add("ThermalSensor", paras);
            }

            if (parameterArray.ContainsKey("DriveState") == false)
            {
                IList<string> paras = ReadDiagnosticDriveStateParameters();
                parameterArray.Add("DriveState", paras);
            }
            if (parameterArray.ContainsKey("FanManagement") == false)
            {
                IList<string> paras = ReadDiagnosticFanManagementParameters();
                parameterArray.Add("FanManagement", paras);
            }
            if (parameterArray.ContainsKey("WarrantyManagement") == false)
            {
                IList<string> paras = ReadDiagnosticWarrantyManagementParameters();
                parameterArray.Add("WarrantyManagement", paras);
            }
            return parameterArray;

        }

        public override bool ReleasePresenter()
        {
            // The dictionary exists only once a read has created it.
            if (parameterArray != null)
                parameterArray.Clear();
            // Clearing first also empties the dictionary that any earlier GetData response still
            // references.
            return base.ReleasePresenter();
        }
        /// <summary>
        /// Reads the four IGBT values in one call. Reply entries are matched to igbtParamId by
        /// position, so entry 2 updates NTJ. A reply not holding exactly four entries adds nothing.
        /// An entry whose parameter or Value attribute is missing is skipped, which shifts later
        /// strings forward in the list.
        /// </summary>
        private IList<string> ReadDiagnosticIGBTParameters()
        {
            List<string> igbtParametersString = new List<string>();
            string[] igbtParamId = { "TAC", "TAC2", "NTJ", "NTJI" };
            // A missing device brick, or a protocols manager in timeout, skips the call and
            // returns an empty list.
            if (deviceBrick != null && !(deviceBrick.ProtocolsManager.IsInTimeout()))
            {
                object[] result = deviceBrick.ProtocolsManager.ExecuteCommunicationService(ReadParamsNonCons, new object[] { TAC_PARM_ADD, TAC2_PARM_ADD, NTJ_PARM_ADD, NTJI_PARM_ADD });
                if (result != null && (result.Length == 2) && (result[0] is bool) && ((bool)result[0] == true))
                {
                    DriveTransportServices.DriveTransportTypes.ReadParamResult[] readParamResult = result[1] as DriveTransportServices.DriveTransportTypes.ReadParamResult[];
                    if (readParamResult != null)
                    {
                        for (int index = 0; index < readParamResult.Length; index++)
                        {
                            if (readParamResult.Length != 4)
                                continue;

                            IParameter parameter = ramConfiguration.GetParameter(igbtParamId[index]);
                            if (parameter != null)
                            {
                                IExtendedAttribute valueAttribute = parameter.GetAttribute("Value") as IExtendedAttribute;
                                if (valueAttribute != null)
                                {
                                    valueAttribute.ChangeFrom(this, readParamResult[index].value);
                                    valueAttribute.ChangeFrom(this, readParamResult[index].value);                                    
                                    // The DisplayedValue attribute is read after the new value is
                                    // applied; a null falls back to the raw value's text.
                                    string displayedValue = parameter.GetAttributeValue("DisplayedValue");
                                    if (displayedValue == null)
                                        displayedValue = readParamResult[index].value.ToString();
                                    igbtParametersString.Add(displayedValue);
                                }
                            }
                        }
                    }
                }
            }
            return igbtParametersString;
        }

        /// <summary>
        /// Reads the eight thermal sensor values in one call with the same reply and position rules
        /// as the IGBT read, requiring exactly eight entries.
        /// </summary>
        private IList<string> ReadDiagnosticThermalSensorParameters()
        {
            List<string> thermalSensorParametersString = new List<string>();
            string[] thermalSensorParamIds = { "TSU1", "TSU2", "TSV1", "TSV2", "TSW1", "TSW2", "TSR1", "TSR2" };
            if (deviceBrick != null && !(deviceBrick.ProtocolsManager.IsInTimeout()))
            {
                object[] result = deviceBrick.ProtocolsManager.ExecuteCommunicationService(ReadParamsNonCons, new object[] { TSU1_PARM_ADD, TSU2_PARM_ADD, TSV1_PARM_ADD, TSV2_PARM_ADD, TSW1_PARM_ADD, TSW2_PARM_ADD, TSR1_PARM_ADD, TSR2_PARM_ADD });
                if (result != null && (result.Length == 2) && (result[0] is bool) && ((bool)result[0] == true))
                {
                    DriveTransportServices.DriveTransportTypes.ReadParamResult[] readParamResult = result[1] as DriveTransportServices.DriveTransportTypes.ReadParamResult[];
                    if (readParamResult != null)
                    {
                        for (int index = 0; index < readParamResult.Length; index++)
                        {
                            if (readParamResult.Length != 8)
                                continue;
                            IParameter parameter = ramConfiguration.GetParameter(thermalSensorParamIds[index]);
                            if (parameter != null)
                            {
                                IExtendedAttribute valueAttribute = parameter.GetAttribute("Value") as IExtendedAttribute;
                                if (valueAttribute != null)
                                {
                                    // A reading above 65534 becomes 65534 minus the reading, so
                                    // 65535 gives -1. That signed number is both stored and listed
                                    // as plain text, without consulting DisplayedValue.
                                    if (((int)readParamResult[index].value) > MAX_THERMALSENSOR_VALUE)
                                    {
                                        int signedTemperature = (MAX_THERMALSENSOR_VALUE - (int)(readParamResult[index].value));
                                        valueAttribute.ChangeFrom(this, signedTemperature);
                                        thermalSensorParametersString.Add(signedTemperature.ToString());
                                    }
                                    else
                                    {
                                        valueAttribute.ChangeFrom(this, readParamResult[index].value);
                                        string displayedValue = parameter.GetAttributeValue("DisplayedValue");
                                        if (displayedValue == null)
                                            displayedValue = readParamResult[index].value.ToString();
                                        thermalSensorParametersString.Add(displayedValue);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return thermalSensorParametersString;
        }

        /// <summary>
        /// Reads ten drive-state values. The id array must stay in step with the address list in
        /// the call below, because reply entries are matched by position.
        /// </summary>
        private IList<string> ReadDiagnosticDriveStateParameters()
        {
            List<string> driveStateParametersString = new List<string>();
            string[] driveStateParamIds = { "SUP1", "SUP2", "SUP3", "SUP4", "SUP5", "ULN", "UL1", "UL2", "UL3", "VBUS" };
            if (deviceBrick != null && !(deviceBrick.ProtocolsManager.IsInTimeout()))
            {
                object[] result = deviceBrick.ProtocolsManager.ExecuteCommunicationService(ReadParamsNonCons, new object[] { SUP1_PARM_ADD, SUP2_PARM_ADD, SUP3_PARM_ADD, SUP4_PARM_ADD, SUP5_PARM_ADD, ULN_PARM_ADD, UL1_PARM_ADD, UL2_PARM_ADD, UL3_PARM_ADD, VBUS_PARM_ADD });
                if (result != null && (result.Length == 2) && (result[0] is bool) && ((bool)result[0] == true))
                {
                    DriveTransportServices.DriveTransportTypes.ReadParamResult[] readParamResult = result[1] as DriveTransportServices.DriveTransportTypes.ReadParamResult[];
                    if (readParamResult != null)
                    {
                        for (int index = 0; index < readParamResult.Length; index++)
                        {
                            if (readParamResult.Length != 10)
                                continue;
                            IParameter parameter = ramConfiguration.GetParameter(driveStateParamIds[index]);
                            if (parameter != null)
                            {
                                IExtendedAttribute valueAttribute = parameter.GetAttribute("Value") as IExtendedAttribute;
                                if (valueAttribute != null)
                                {
                                    valueAttribute.ChangeFrom(this, readParamResult[index].value);
                                    // Enumerated attributes are listed by their choice text from
                                    // the GetChoiceAsString service, taking the first returned
                                    // element; a null service reply adds nothing for that
                                    // parameter.
                                    if (valueAttribute is IEnumerableAttribute)
                                    {
                                        object[] parameterArgs = this.kernel.ServicesManager.ExecuteInternalService("ParametersManagerServices"
                                        , new object[] { PMServicesType.GetChoiceAsString, valueAttribute });
                                        if (parameterArgs != null)
                                            driveStateParametersString.Add((string)parameterArgs[0]);
                                    }
                                    else
                                    {
                                        string displayedValue = parameter.GetAttributeValue("DisplayedValue");

                                        if (displayedValue == null)
                                            displayedValue = readParamResult[index].value.ToString();

                                        driveStateParametersString.Add(displayedValue);
                                    }                                    
                                }
                            }
                        }
                    }
                }
            }
            return driveStateParametersString;
        }
        
        /// <summary>
        /// Reads two fan values whose second address depends on the firmware. A version starting
        /// with V1.1 reads FSPD and FCPT; one starting with V1.2 reads FSPD and FPBT. Any other
        /// version leaves fanState null, so the group is empty.
        /// </summary>
        private IList<string> ReadDiagnosticFanManagementParameters()
        {
            List<string> fanManagementParametersString = new List<string>();
            string[] fanManagementParamIds = null;
            object[] fanState = null;
            if (deviceBrick != null && !(deviceBrick.ProtocolsManager.IsInTimeout()))
            {
                if (currentFirmwareVersion.StartsWith("V1.1"))
                {
                    fanManagementParamIds = new string[] { "FSPD", "FCPT" };
                    fanState = deviceBrick.ProtocolsManager.ExecuteCommunicationService(ReadParamsNonCons, new object[] { FSPD_PARM_ADD, FCPT_PARM_ADD });
                }
                else if (currentFirmwareVersion.StartsWith("V1.2"))
                {
                    fanManagementParamIds = new string[] { "FSPD", "FPBT" };
                    fanState = deviceBrick.ProtocolsManager.ExecuteCommunicationService(ReadParamsNonCons, new object[] { FSPD_PARM_ADD, FPBT_PARM_ADD });
                }
                if (fanState != null && (fanState.Length == 2) && (fanState[0] is bool) && ((bool)fanState[0] == true))
                {
                    DriveTransportServices.DriveTransportTypes.ReadParamResult[] readParamResult = fanState[1] as DriveTransportServices.DriveTransportTypes.ReadParamResult[];
                    if (readParamResult != null)
                    {
                        for (int index = 0; index < readParamResult.Length; index++)
                        {
                            if (readParamResult.Length != 2)
                                continue;
                            IParameter parameter = ramConfiguration.GetParameter(fanManagementParamIds[index]);
                            if (parameter != null)
                            {
                                IExtendedAttribute valueAttribute = parameter.GetAttribute("Value") as IExtendedAttribute;
                                if (valueAttribute != null)
                                {
                                    valueAttribute.ChangeFrom(this, readParamResult[index].value);
                                    string displayedValue = parameter.GetAttributeValue("DisplayedValue");
                                    if (displayedValue == null)
                                        displayedValue = readParamResult[index].value.ToString();
                                    fanManagementParametersString.Add(displayedValue);
                                }
                            }
                        }
                    }
                }
            }
            return fanManagementParametersString;
        }

        /// <summary>
        /// Reads the single LCAD word and lists it as a date string, while the parameter's Value
        /// attribute still receives the raw reply value.
        /// </summary>
        private IList<string> ReadDiagnosticWarrantyManagementParameters()
        {
            List<string> warrantyManagementParametersString = new List<string>();            
            object[] warrantyDate = null;
            if (deviceBrick != null && !(deviceBrick.ProtocolsManager.IsInTimeout()))
            {
                    warrantyDate = deviceBrick.ProtocolsManager.ExecuteCommunicationService(ReadParamsNonCons, new object[] { LCAD_PARM_ADD });
                if (warrantyDate != null && (warrantyDate.Length == 2) && (warrantyDate[0] is bool) && ((bool)warrantyDate[0] == true))
                {
                    DriveTransportServices.DriveTransportTypes.ReadParamResult[] readParamResult = warrantyDate[1] as DriveTransportServices.DriveTransportTypes.ReadParamResult[];
                    if (readParamResult != null)
                    {
                        for (int index = 0; index < readParamResult.Length; index++)
                        {
                            if (readParamResult.Length != 1)
                                continue;
                            IParameter parameter = ramConfiguration.GetParameter("LCAD");
                            if (parameter != null)
                            {
                                IExtendedAttribute valueAttribute = parameter.GetAttribute("Value") as IExtendedAttribute;
                                if (valueAttribute != null)
                                {
                                    DateTimeDecoder dateTimeDecoder= new DateTimeDecoder();
                                ushort dateWordVAlue;
                                    string dateValue = "00/00/0000";
                                    // The raw value is parsed from its text form. When it does not
                                    // parse as a ushort, for example a value above 65535, the list
                                    // gets the 00/00/0000 text instead of a decoded date.
                                    if (ushort.TryParse(readParamResult[index].value.ToString(), out dateWordVAlue))
                                    {
                                        dateValue=dateTimeDecoder.GetDate(dateWordVAlue);
                                    }
                                    valueAttribute.ChangeFrom(this, readParamResult[index].value);
                                    warrantyManagementParametersString.Add(dateValue);

                                }
                            }
                        }
                    }
                }
            }
            return warrantyManagementParametersString;
        }
        #endregion
    }
}
