/*
 * Builds a diagnostics summary for a drive as a dictionary of display strings and keeps it
 * current. On initialization the presenter finds the drive's parameter manager, the root device
 * brick and the RAM configuration of the DeviceParameters model. A GetDiagnosticsSummary info
 * request reads a fixed list of parameters, subscribes once to each value attribute, and fills any
 * missing dictionary entries, decoding packed dates, times, durations and alarm-group bits. After
 * that, each attribute change overwrites its entries through AttributeOnValueChanged and pushes
 * the whole dictionary to the HMI. Requests get the same dictionary instance that change events
 * mutate, and ReleasePresenter unsubscribes and empties it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using UIMessagesLibrary.UISpecificMessages;
using KernelInterfaces.Techno;
using RENLAVO.SysDev.Architecture;
using CommonDtmShared.Common;
using GUIDeviceLibrary.SketchView;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations.Attributes;
using DriveTransportServices.DriveTransportTypes;

namespace ValdaDor.Diagnostics
{
    public class DiagnosticsSummaryBusiness : SketchViewBaseBusinessPresenter
    {
        /// <summary>
        /// Appended to kernel.DomainId to form the element id of the drive's parameter manager.
        /// </summary>
        const String DeviceModuleElementId = "#DEV#Drive#DeviceModule.CD.ParameterModel";

        const String DeviceParametersModel = "DeviceParameters";
        const String RAM = "RAM";
        const String VALUE = "Value";
        const String PARAMETER_MANAGER_SERVICE = "ParametersManagerServices"; 


        /// <summary>
        /// Parameter ids looked up in the RAM configuration; both switch statements compare them
        /// against attribute.Parent.Id to decide which summary entry an attribute feeds.
        /// </summary>
        const String LAST_DETECTED_ALARM = "LALR";
        const String LAST_DETECTED_ALARM_DATE = "LAMD";
        const String LAST_DETECTED_ALARM_TIME = "LADM";
        const String ALARM_GROUP_STATUS = "AGS";
        const String LAST_DETECTED_FAULT = "LFT";            
        const String DRIVE_STATE = "HMIS";
        const String DRIVE_RUNNING_TIME = "PTH";
        const String MOTOR_RUNNING_TIME = "RTH";
        const String NUMBER_OF_MOTOR_STARTS = "NSM";
        const String ACTIVE_ELECTRICAL_OUTPUT_POWER_ESTIMATION = "EPRW";

        private ParametersManagerBrick _devicePm;
        /// <summary>
        /// Set by LoadConfiguration; while it is null, ReadParameterValueAttribute returns null and
        /// no attributes are ever collected.
        /// </summary>
        private IConfiguration ramConfiguration;
        /// <summary>
        /// Every value attribute this presenter has subscribed to; the Contains check in
        /// ReadParameterValueAttribute relies on it to avoid subscribing twice.
        /// </summary>
        private List<IAttribute> attributes;

        /// <summary>
        /// Filled by ReadFaultObject and GetObjectValue; set to empty strings when offline or when
        /// a read result is not usable.
        /// </summary>
        private string lastDetectedFaultDate = null;
        private string lastDetectedFaultTime = null;

        /// <summary>
        /// The alarm text, date and time are kept apart so that a change to any one of them can
        /// rebuild the combined LastAlarm entry from the other two.
        /// </summary>
        private string lastDetectedAlarm;
        private string lastDetectedAlarmDate = null;
        private string lastDetectedAlarmTime = null;
        /// <summary>
        /// Shared by the request path, which only adds missing keys, and the change handler, which
        /// overwrites keys; it persists across requests until ReleasePresenter clears it.
        /// </summary>
        private Dictionary<string, string> _diagnosticsSummaryInfo = new Dictionary<string, string>();

        /// <summary>
        /// Root device of the drive brick; ReadFaultObject uses its ProtocolsManager for the online
        /// fault read.
        /// </summary>
        private DeviceBrick _systemBrick = null;

        public override bool InitializePresenter(string id)
        {
            bool isInit = true;
            if (kernel == null)
            {
                return false;
            }

            // The element id is the domain id followed by DeviceModuleElementId; a null result
            // makes initialization report failure.
            ParametersManagerBrick devicePM = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(kernel.DomainId + DeviceModuleElementId);

            IList<DeviceBrick> deviceBrickImpactedList = kernel.ElementsProvider.GetElements<DeviceBrick>();
            DeviceBrick deviceBrickImpacted = new DeviceBrick();
            // The loop does not stop at the first match, so when several bricks carry either
            // device id the last one in the list is used.
            foreach (DeviceBrick currentDeviceBrick in deviceBrickImpactedList)
            {
                if (currentDeviceBrick.DeviceId == "DEV#Drive" || currentDeviceBrick.DeviceId == "Drive")
                {
                    deviceBrickImpacted = currentDeviceBrick;
                }
            }

            if (deviceBrickImpacted != null)
            {
                _systemBrick = (deviceBrickImpacted.GetRootDevice() as DeviceBrick);
                if (_systemBrick == null)
                {
                    isInit = false;
                }
            }
            if (devicePM != null)
            {
                _devicePm = devicePM;
            }
            else
            {
                isInit = false;
            }

            if (attributes == null)
            {
                attributes = new List<IAttribute>();
            }
            
            // Compound assignment with & on bools does not short-circuit, so LoadConfiguration
            // runs even after an earlier step failed.
            isInit &= LoadConfiguration();

            // The non-short-circuit & makes base initialization run even when local setup failed;
            // the result is true only if every step succeeded.
            return isInit & base.InitializePresenter(id);
        }


        /// <summary>
        /// Unsubscribes before clearing so no handler keeps writing into the emptied dictionary;
        /// after release the next summary request subscribes again and rebuilds every entry.
        /// </summary>
        public override bool ReleasePresenter()
        {
            if (attributes != null)
            {
                foreach (IAttribute attribute in attributes)
                {
                    if (attribute != null)
                        attribute.ValueChanged -= AttributeOnValueChanged;
                }
                attributes.Clear();
            }
            if (_diagnosticsSummaryInfo != null)
            {
                _diagnosticsSummaryInfo.Clear();
            }
            return base.ReleasePresenter();
        }

        /// <summary>
        /// Only GetInfoRqst messages with a non-null InfoId get an answer; any other request, or a
        /// null InfoId, returns null.
        /// </summary>
        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            UiResponseMessage response = null;
            if (request != null)
            {
                if (request is GetInfoRqst)
                {
                    GetInfoRqst conreq = request as GetInfoRqst;

                    // IsPS3FDT goes to the base implementation; every other id goes to this
                    // class's GetInfoIdValue override.
                    if ((conreq.InfoId != null) && (conreq.InfoId != "IsPS3FDT"))
                    {                        
                        response = GetInfoIdValue(conreq.InfoId);
                    }
                    else if ((conreq.InfoId != null) && (conreq.InfoId == "IsPS3FDT"))
                    {
                        response = base.GetInfoIdValue(conreq.InfoId);
                    }
                }
            }
            return response;
        }
        
        /// <summary>
        /// Succeeds only when the parameter manager exists and its DeviceParameters model yields a
        /// RAM configuration.
        /// </summary>
        private bool LoadConfiguration()
        {
            if (_devicePm != null)
            {
                ramConfiguration = _devicePm.GetModel(DeviceParametersModel).GetConfiguration(RAM);

                if (ramConfiguration != null)
                {                    
                    return true;
                }
            } 

            return false;
        }


        /// <summary>
        /// Any non-empty id gets a response, but only GetDiagnosticsSummary sets Value; other ids
        /// get a response without a value.
        /// </summary>
        protected override UiResponseMessage GetInfoIdValue(string infoId)
        {
            if (string.IsNullOrEmpty(infoId))
            {
                return null;
            }
            
            GetInfoRsp conresp = new GetInfoRsp(panelId) { InfoId = infoId };
            if (infoId == "GetDiagnosticsSummary")
            {
                conresp.Value = GetDiagnosticsSummaryInfo();
            }
            return conresp;
        }
   
        private Dictionary<string,string> GetDiagnosticsSummaryInfo()
        {       
            // Calling ReadParameterValueAttribute here both resolves each attribute and subscribes
            // it on first sight; PS30 is read only so that its changes reach
            // AttributeOnValueChanged, since the switch below has no case for it.
            foreach (string parameter in new List<string>(){LAST_DETECTED_ALARM, LAST_DETECTED_ALARM_DATE, LAST_DETECTED_ALARM_TIME, ALARM_GROUP_STATUS,
            LAST_DETECTED_FAULT,"PS30",DRIVE_STATE, DRIVE_RUNNING_TIME, MOTOR_RUNNING_TIME, NUMBER_OF_MOTOR_STARTS, 
                ACTIVE_ELECTRICAL_OUTPUT_POWER_ESTIMATION})
            {
                ReadParameterValueAttribute(parameter);
            }

            // Entries are added only when their key is missing, so after the first request later
            // calls return the existing values and refreshes come from AttributeOnValueChanged.
            foreach (IAttribute attribute in attributes)
            {
                String id = attribute.Parent.Id;

                switch (id)
                {
                    case LAST_DETECTED_FAULT:                        
                        // Refreshes the fault date and time before the text is built; the date and
                        // time are appended only when both are present and the date parses.
                        ReadFaultObject();
                        string lastDetectedFaultValue = attribute.AsDisplayedValue() + " [" + attribute.AsString() + "]";
                        if (!_diagnosticsSummaryInfo.ContainsKey("LastFault"))
                        {
                            if (!String.IsNullOrEmpty(lastDetectedFaultDate) && !String.IsNullOrEmpty(lastDetectedFaultTime) && IsValidDate(lastDetectedFaultDate))
                            {
                                lastDetectedFaultValue += "   " + lastDetectedFaultDate + "   " + lastDetectedFaultTime;
                            }
                            _diagnosticsSummaryInfo.Add("LastFault", lastDetectedFaultValue);
                        }
                        break;
                    case LAST_DETECTED_ALARM:                        
                        // Alarm parts are only cached in this loop; the LastAlarm entry is
                        // assembled once after the loop, when text, date and time have all been
                        // read.
                        lastDetectedAlarm = attribute.AsDisplayedValue() + " [" + attribute.AsString() + "]";
                        break;
                    case LAST_DETECTED_ALARM_DATE:                        
                        lastDetectedAlarmDate = GetDate(attribute);
                        break;
                    case LAST_DETECTED_ALARM_TIME:
                        lastDetectedAlarmTime = GetTime(attribute);
                        break;
                    case ALARM_GROUP_STATUS:
                        // ReadAGSValue returns six entries, of which the first five are stored as
                        // AlarmGroup1 to AlarmGroup5.
                        List<string> agsValues = ReadAGSValue(attribute);
                        if(!_diagnosticsSummaryInfo.ContainsKey("AlarmGroup1"))
                        {
                            _diagnosticsSummaryInfo.Add("AlarmGroup1", agsValues[0]);
                        }
                        if (!_diagnosticsSummaryInfo.ContainsKey("AlarmGroup2"))
                        {
                            _diagnosticsSummaryInfo.Add("AlarmGroup2", agsValues[1]);
                        }
                        if (!_diagnosticsSummaryInfo.ContainsKey("AlarmGroup3"))
                        {
                            _diagnosticsSummaryInfo.Add("AlarmGroup3", agsValues[2]);
                        }
                        if (!_diagnosticsSummaryInfo.ContainsKey("AlarmGroup4"))
                        {
                            _diagnosticsSummaryInfo.Add("AlarmGroup4", agsValues[3]);
                        }
                        if (!_diagnosticsSummaryInfo.ContainsKey("AlarmGroup5"))
                        {
                            _diagnosticsSummaryInfo.Add("AlarmGroup5", agsValues[4]);
                        }
                        break;
                    case DRIVE_STATE:
                        if (!_diagnosticsSummaryInfo.ContainsKey("DriveState"))
                        {
                            string driveStateValue = "---";
                            // While offline the drive state is shown as three dashes instead of
                            // the attribute's displayed value.
                            if (IsOnline)
                            {
                                driveStateValue = attribute.AsDisplayedValue();
                            }                                
                            _diagnosticsSummaryInfo.Add("DriveState", driveStateValue);
                        }
                        break;
                    case DRIVE_RUNNING_TIME:
                        if (!_diagnosticsSummaryInfo.ContainsKey("DriveRunningTime"))
                        {
                            // The displayed value is a count of seconds; Convert.ToInt32 throws if
                            // it is not a whole number in range.
                            string driveRunningTimeValue = SecondsToTime(Convert.ToInt32(attribute.AsDisplayedValue()));
                            _diagnosticsSummaryInfo.Add("DriveRunningTime", driveRunningTimeValue);
                        }
                        break;
                    case MOTOR_RUNNING_TIME:
                        if (!_diagnosticsSummaryInfo.ContainsKey("MotorRunTime"))
                        {
                            string motorTimeValue = SecondsToTime(Convert.ToInt32(attribute.AsDisplayedValue()));
                            _diagnosticsSummaryInfo.Add("MotorRunTime", motorTimeValue);
                        }
                        break;
                    case NUMBER_OF_MOTOR_STARTS:
                        if (!_diagnosticsSummaryInfo.ContainsKey("NumberOfMotorStarts"))
                        {
                            _diagnosticsSummaryInfo.Add("NumberOfMotorStarts", GetDisplayModeValue(attribute));
                        }
                        break;
                    case ACTIVE_ELECTRICAL_OUTPUT_POWER_ESTIMATION:
                        if (!_diagnosticsSummaryInfo.ContainsKey("ActiveElectricalOpPowerEstmation"))
                        {
                            _diagnosticsSummaryInfo.Add("ActiveElectricalOpPowerEstmation", GetDisplayModeValue(attribute));
                        }
                        break;
                }
            }

            // LastAlarm is added only when alarm text exists; the date and time are appended only
            // if both are non-empty and the date parses as a date.
            if (!String.IsNullOrEmpty(lastDetectedAlarm))
            {
                string lastAlarmValue = lastDetectedAlarm;
                if (!String.IsNullOrEmpty(lastDetectedAlarmDate) && !String.IsNullOrEmpty(lastDetectedAlarmTime) && IsValidDate(lastDetectedAlarmDate))
                {
                    lastAlarmValue = lastDetectedAlarm + "   " + lastDetectedAlarmDate + "   " + lastDetectedAlarmTime;
                }
                if (!_diagnosticsSummaryInfo.ContainsKey("LastAlarm"))
                {                    
                    _diagnosticsSummaryInfo.Add("LastAlarm", lastAlarmValue);
                }
            }
            // The caller gets the live dictionary, which later change events keep modifying.
            return _diagnosticsSummaryInfo;
        }

        /// <summary>
        /// Returns the Value attribute of a RAM parameter, or null if the id is empty, the
        /// configuration is missing or the parameter or attribute is not found; each attribute is
        /// subscribed and recorded only once even though every summary request calls this again.
        /// </summary>
        private IAttribute ReadParameterValueAttribute(String paramId)
        {
            IAttribute attribute = null;
            if (string.IsNullOrEmpty(paramId))
            {
                return null;
            }
      
                if (ramConfiguration != null)
                {
                    IParameter parameter = ramConfiguration.GetParameter(paramId);
                    if(parameter != null)
                    {
                        attribute = parameter.GetAttribute(VALUE);
                        if (attribute != null)
                        {
                            bool isNewAttribute = attributes == null || !attributes.Contains(attribute);
                            if (isNewAttribute)
                            {
                                attribute.ValueChanged += AttributeOnValueChanged;
                            }
                            if (attributes != null && isNewAttribute)
                            {
                                attributes.Add(attribute);
                            }
                        }
                    }
                }
            

            return attribute;
        }

        /// <summary>
        /// Online, reads one object from the device and takes the fault date and time from it; if
        /// the response does not have the expected two-element shape with exactly one result, the
        /// previous date and time are kept; offline, both are cleared.
        /// </summary>
        private void ReadFaultObject()
        {
            if (IsOnline)
            {
                object[] param = new object[1];
                param[0] = (ushort)0x1200;
                // The service is expected to answer with a bool followed by a ReadObjectResult
                // array.
                object[] response = _systemBrick.ProtocolsManager.ExecuteCommunicationService("ReadObjects", param);
                if (response != null && response.Length == 2 && response[0] is bool && response[1] is DriveTransportServices.DriveTransportTypes.ReadObjectResult[])
                {
                    DriveTransportServices.DriveTransportTypes.ReadObjectResult[] readObjectResults = (DriveTransportServices.DriveTransportTypes.ReadObjectResult[])response[1];
                    if (readObjectResults != null && readObjectResults.Length == 1)
                    {
                        GetObjectValue(readObjectResults[0]);
                        return;
                    }
                }
            }
            else
            {
                lastDetectedFaultDate = "";
                lastDetectedFaultTime = "";
            }
        }

        private void GetObjectValue(ReadObjectResult readObjectResult)
        {
            // Cleared first so that a failed or short read leaves empty strings rather than values
            // from an earlier read.
            lastDetectedFaultDate = "";
            lastDetectedFaultTime = "";
            if (readObjectResult.result == eReadWriteObj.eReadWriteOK && readObjectResult.value!=null && readObjectResult.length >= 12)
            {
                byte[] faultObject = readObjectResult.value;
                // The two bytes are swapped before BitConverter reads them; the result is decoded
                // by ConstructDate, and bytes 9 and 8 are passed in seconds-then-minutes order to
                // ConstructTime.
                byte[] yearByteArray = { faultObject[4], faultObject[3] };
                ushort fVal = BitConverter.ToUInt16(yearByteArray, 0);
                lastDetectedFaultDate = ConstructDate(fVal);
                lastDetectedFaultTime = ConstructTime(new byte[]{faultObject[9],faultObject[8]});
            }
        }

        /// <summary>
        /// Asks the ParametersManagerServices internal service for the text of the attribute's
        /// value; returns an empty string when the attribute is null or the service gives no usable
        /// first element.
        /// </summary>
        protected String GetDisplayModeValue(IAttribute attribute)
        {
            if (attribute != null)
            {
                object[] response = kernel.ServicesManager.ExecuteInternalService(PARAMETER_MANAGER_SERVICE, new object[] { ParametersManager.Services.PMServicesType.ParameterGetText, attribute });
                if (response != null && response.Length > 0 && response[0] != null)
                {
                    return response[0].ToString();
                }
            }

            return String.Empty;
        }

        /// <summary>
        /// Maps bits 0 to 4 to the first five entries and bit 15 to the sixth; for example 0x8005
        /// marks entries 0, 2 and 5 ACTIVE and the rest INACTIVE, and 0 leaves all six INACTIVE.
        /// Convert.ToUInt16 throws when the text is not a number from 0 to 65535.
        /// </summary>
        private List<String> ReadAGSValue(IAttribute agsValueAttribute)
        {
            List<String> agsValue = new List<string> { Properties.Resources.INACTIVE, Properties.Resources.INACTIVE, Properties.Resources.INACTIVE, Properties.Resources.INACTIVE, Properties.Resources.INACTIVE, Properties.Resources.INACTIVE };
            if (agsValueAttribute != null)
            {
                UInt16 alarmGroupStatus = Convert.ToUInt16(agsValueAttribute.AsString());

                if (alarmGroupStatus != 0)
                {
                    agsValue[0] = (alarmGroupStatus & 0x0001) == 0x0001 ? Properties.Resources.ACTIVE : Properties.Resources.INACTIVE;
                    agsValue[1] = ((alarmGroupStatus >> 1) & 0x0001) == 0x0001 ? Properties.Resources.ACTIVE : Properties.Resources.INACTIVE;
                    agsValue[2] = ((alarmGroupStatus >> 2) & 0x0001) == 0x0001 ? Properties.Resources.ACTIVE : Properties.Resources.INACTIVE;
                    agsValue[3] = ((alarmGroupStatus >> 3) & 0x0001) == 0x0001 ? Properties.Resources.ACTIVE : Properties.Resources.INACTIVE;
                    agsValue[4] = ((alarmGroupStatus >> 4) & 0x0001) == 0x0001 ? Properties.Resources.ACTIVE : Properties.Resources.INACTIVE;
                    agsValue[5] = ((alarmGroupStatus >> 15) & 0x0001) == 0x0001 ? Properties.Resources.ACTIVE : Properties.Resources.INACTIVE;
                }
            }
            return agsValue;
        }

        /// <summary>
        /// Returns an empty string when the displayed value does not parse as a ushort.
        /// </summary>
        private String GetDate(IAttribute attribute)
        {
            string date = "";
            ushort dateValue;
            if(ushort.TryParse(attribute.AsDisplayedValue(), out dateValue))
            {
                date = ConstructDate(dateValue);
            }
            return date;
        }

        /// <summary>
        /// Parses with the invariant culture, so the month/day/year text from ConstructDate only
        /// passes when the month and day are real; a month field of 0 or 13, for example, fails.
        /// </summary>
        private Boolean IsValidDate(string date)
        {
            DateTime dateTime = new DateTime();
            if(DateTime.TryParse(date, CultureInfo.InvariantCulture, DateTimeStyles.None, out dateTime))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Packed layout: bits 0 to 4 day, bits 5 to 8 month, bits 9 to 15 a two-digit year.
        /// Example: 12910 is 25 shl 9 plus 3 shl 5 plus 14, giving "03/14/25"; 0 gives an empty
        /// string.
        /// </summary>
        private string ConstructDate(ushort dateValue)
        {
            string date = "";
            if (dateValue != 0)
            {
                ushort day = (ushort)(dateValue & 0x001F);
                ushort month = (ushort)((dateValue >> 5) & 0x000F);
                ushort year = (ushort)((dateValue >> 9) & 0x007F);
                date = String.Format("{0:00}/{1:00}/{2:00}", month, day, year);
            }
            return date;
        }

        private string GetTime(IAttribute attribute)
        {
            byte[] timeBytes = attribute.AsBytes();
            return ConstructTime(timeBytes);
        }

        /// <summary>
        /// Byte 0 is seconds and byte 1 minutes, printed as minutes then seconds; for example bytes
        /// 5 and 42 give "42:05". Arrays that are null or not exactly two bytes give an empty
        /// string.
        /// </summary>
        private string ConstructTime(Byte[] timeBytes)
        {
            string time = "";
            if (timeBytes != null && timeBytes.Length == 2)
            {
                ushort second = Convert.ToUInt16(timeBytes[0].ToString(), 10);
                ushort minute = Convert.ToUInt16(timeBytes[1].ToString(), 10);
                time = String.Format("{0:00}:{1:00}", minute, second);
            }
            return time;
        }

        /// <summary>
        /// Hours are not folded into days: 90061 seconds gives TotalHours of about 25.02, truncated
        /// to 25, so the result is "25:01:01".
        /// </summary>
        private string SecondsToTime(int seconds)
        {
            TimeSpan t = new TimeSpan(0, 0, seconds);            
            return string.Format("{0:0}:{1:00}:{2:00}", (long)t.TotalHours, t.Minutes, t.Seconds);
            
        }
        /// <summary>
        /// Overwrites the entries that depend on the changed attribute, then sends the whole
        /// dictionary to the HMI.
        /// </summary>
        private void AttributeOnValueChanged(object sender, IAttribute attribute)
        {
            String id = attribute.Parent.Id;

            switch (id)
            {
                case "PS30":
                    // A PS30 change re-reads the LFT attribute and handles it as an LFT change;
                    // the nested call sends its own notification, so this change produces two.
                    IAttribute readAttribute = ReadParameterValueAttribute(LAST_DETECTED_FAULT);
                    AttributeOnValueChanged(this, readAttribute);
                    break;
                case LAST_DETECTED_FAULT:
                    ReadFaultObject();
                    string lastDetectedFaultValue = attribute.AsDisplayedValue() + " [" + attribute.AsString() + "]";

                    // Here the fault date and time are appended whenever both are non-empty,
                    // without the date check that the request path uses.
                    if (!String.IsNullOrEmpty(lastDetectedFaultDate) && !String.IsNullOrEmpty(lastDetectedFaultTime))
                    {
                        lastDetectedFaultValue += "   " + lastDetectedFaultDate + "   " + lastDetectedFaultTime;
                    }
                    _diagnosticsSummaryInfo["LastFault"] = lastDetectedFaultValue;
                    break;
                case LAST_DETECTED_ALARM:
                    lastDetectedAlarm = (attribute.AsDisplayedValue() + " [" + attribute.AsString() + "]");
                    string lastAlarmText = lastDetectedAlarm;
                    if (!String.IsNullOrEmpty(lastDetectedAlarmDate) && !String.IsNullOrEmpty(lastDetectedAlarmTime))
                    {
                        lastAlarmText += "   " + lastDetectedAlarmDate + "   " + lastDetectedAlarmTime;
                    }
                    _diagnosticsSummaryInfo["LastAlarm"] = lastAlarmText;                   
                    break;
                case LAST_DETECTED_ALARM_DATE:
                    lastDetectedAlarmDate = GetDate(attribute);
                    // The full text is rebuilt with the cached alarm text and time, whether or not
                    // they are empty.
                    string lastAlarmValue = lastDetectedAlarm + "   " + lastDetectedAlarmDate + "   " + lastDetectedAlarmTime;
                    _diagnosticsSummaryInfo["LastAlarm"] = lastAlarmValue;
                    break;
                case LAST_DETECTED_ALARM_TIME:
                    lastDetectedAlarmTime = GetTime(attribute);
                    string lastAlarmValue1 = lastDetectedAlarm + "   " + lastDetectedAlarmDate + "   " + lastDetectedAlarmTime;
                    _diagnosticsSummaryInfo["LastAlarm"] = lastAlarmValue1;
                    break;
                case ALARM_GROUP_STATUS:
                    List<string> agsValues = ReadAGSValue(attribute);                   
                    _diagnosticsSummaryInfo["AlarmGroup1"] = agsValues[0];                    
                    _diagnosticsSummaryInfo["AlarmGroup2"] = agsValues[1];                    
                    _diagnosticsSummaryInfo["AlarmGroup3"] = agsValues[2];                    
                    _diagnosticsSummaryInfo["AlarmGroup4"] = agsValues[3];                    
                    _diagnosticsSummaryInfo["AlarmGroup5"] = agsValues[4];
                    break;
                case DRIVE_STATE:
                    // Unlike the request path, this writes the displayed value even when offline.
                    _diagnosticsSummaryInfo["DriveState"] = attribute.AsDisplayedValue();
                    break;
                case DRIVE_RUNNING_TIME:
                    string driveRunningTimeValue = SecondsToTime(Convert.ToInt32(attribute.AsDisplayedValue()));
                    _diagnosticsSummaryInfo["DriveRunningTime"] = driveRunningTimeValue;
                    break;
                case MOTOR_RUNNING_TIME:
                    string motorTimeValue = SecondsToTime(Convert.ToInt32(attribute.AsDisplayedValue()));
                    _diagnosticsSummaryInfo["MotorRunTime"] = motorTimeValue;
                    break;
                case NUMBER_OF_MOTOR_STARTS:
                    // This path stores the raw displayed value, while the request path uses the
                    // service text from GetDisplayModeValue.
                    _diagnosticsSummaryInfo["NumberOfMotorStarts"] = attribute.AsDisplayedValue();
                    break;
                case ACTIVE_ELECTRICAL_OUTPUT_POWER_ESTIMATION:
                    _diagnosticsSummaryInfo["ActiveElectricalOpPowerEstmation"] = GetDisplayModeValue(attribute);
                    break;
            }
           // Every dictionary entry is sent on every change, not just the entry that changed.
           NotifyHMIEventOccured(new UiEventMessage[] { new HMIEventMessage(panelId, "DiagnosticsSummaryChange", _diagnosticsSummaryInfo.Select(i => new LanratraDriveCommon.DiagonsticInfo(i.Key, i.Value)).ToList()) });
        }
    }
}
