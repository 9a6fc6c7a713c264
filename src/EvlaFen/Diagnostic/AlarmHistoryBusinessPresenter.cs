/*
 * Presents the drive's alarm history to the diagnostic HMI. On request, or when the device's ALCT
 * parameter changes, it uploads the history JSON file from the device through the protocols
 * manager into a temp file and deserializes it. Each entry then becomes an AlarmInfo whose code,
 * long label, cause and remedy come from the device parameter model's LALR enumeration and Alarms
 * configuration. Initialize must run first, since it resolves the parameter manager, the RAM and
 * Alarms configurations and the ALCT and LALR attributes that the later methods use. The
 * deserialized history and the built list are cached in fields, and GetNotification reuses them
 * until an ALCT change refreshes them.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Linq;
using System.Collections.Generic;
using DD.ProtMgr.Architecture;
using FMP.FileTransfert;
using FortisParametersManager;
using CalveRen.Json;
using KernelInterfaces.Techno;
using Newtonsoft.Json;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Attributes.Enum;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Model;
using UIMessagesLibrary.UISpecificMessages;

namespace EvlaFen.Diagnostic
{
    using AlarmInfo = DiagnosticCommon.AlarmInfo;

    /// <summary>
    /// Plugs alarm-history retrieval into the base notification presenter by overriding its
    /// notification, probable-cause, troubleshoot and parameter-list hooks.
    /// </summary>
    public class AlarmHistoryBusinessPresenter : DiagnosticPresenter.BaseNotificationBusinessPresenter
    {
        /// <summary>
        /// Appended to the kernel domain ID to locate the device's parameter manager element, which
        /// is fetched both as a ParametersManagerBrick and as a FortisParametersManagerBrick.
        /// </summary>
        private const string DeviceModuleElementId = "#DEV#Drive#DeviceModule.CD.ParameterModel";
        private const string VALUE = "Value";
        private const string ALCT = "ALCT";
        private const string LALR = "LALR";
        private const string MODEL_ID = "DeviceParameters";
        private const string RAM = "RAM";
        private const string ALARMS = "Alarms";

        private ParametersManagerBrick _devicePm;
        private IProtocolsManagerPort _protocolsManager;
        private const string UploadFileService = "UploadFile";
        /// <summary>
        /// Last deserialized history; while it is non-null, GetNotification returns the cached list
        /// instead of uploading again.
        /// </summary>
        private AlarmHistoryData alarmHistory;
        /// <summary>
        /// Alarm entries keyed by their history ID, cleared and refilled on every conversion.
        /// </summary>
        private Dictionary<string, AlarmInfo> pastAlarmInfo;
        private IAttribute lalrAttribute;
        private IAttribute alctAttribute;
        /// <summary>
        /// Maps each LALR enumeration code to its numeric value; it is rebuilt on every conversion.
        /// </summary>
        private Dictionary<string, int> enumAlrIdsAndValues;
        private IConfiguration ramConfiguration;
        private IConfiguration alarmConfiguration;
        private List<AlarmInfo> alarmInfoList;

        public override bool ReleasePresenter()
        {
            // Unhooks the ALCT handler so that a released presenter no longer reloads history or
            // pushes notifications.
            if (alctAttribute != null)
                alctAttribute.ValueChanged -= AlctAttributeOnValueChanged;
            return base.ReleasePresenter();
        }

        protected override bool Initialize()
        {
            var isSuccess = true;
            var domainId = kernel.DomainId;
            var device = kernel.ElementsProvider.GetElement<RENLAVO.SysDev.Architecture.DeviceBrick>(domainId + "#DEV#Drive#DeviceModule.DD.Device");
            _protocolsManager = device.ProtocolsManager;

            var devicePm = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(kernel.DomainId + DeviceModuleElementId);
            if (devicePm != null)
            {
                _devicePm = devicePm;
                IModel deviceDm = _devicePm.GetModel(MODEL_ID);
                ramConfiguration = deviceDm.GetConfiguration(RAM);
                alarmConfiguration = deviceDm.GetConfiguration(ALARMS);
                alctAttribute = ramConfiguration.GetParameter(ALCT).GetAttribute(VALUE);
                alctAttribute.ValueChanged += AlctAttributeOnValueChanged;
                lalrAttribute = ramConfiguration.GetParameter(LALR).GetAttribute(VALUE);
            }
            else
            {
                // Without the parameter manager, none of the configurations or attributes are
                // resolved, so initialization reports failure.
                isSuccess = false;
            }

            if (pastAlarmInfo == null)
            {
                pastAlarmInfo = new Dictionary<string, AlarmInfo>();
            }
            else
            {
                pastAlarmInfo.Clear();
            }
            return isSuccess;
        }

        void AlctAttributeOnValueChanged(object sender, IAttribute attribute)
        {
            // Any ALCT change forces a fresh upload that bypasses the cache, and the rebuilt list
            // is pushed to the HMI as a NewNotification.
            alarmHistory = GetAlarmHistory() as AlarmHistoryData;
            if (alarmInfoList != null)
            {
                alarmInfoList.Clear();
            }
            alarmInfoList = ConstructAlarmInfoFromHistoryData(alarmHistory);
            alarmInfoList.Reverse();
            SendInfoToHMI("NewNotification", alarmInfoList);
        }

        protected override object GetNotification()
        {
            // After the first load the cached list is returned; only the ALCT handler replaces it.
            if (alarmHistory != null)
            {
                return alarmInfoList;
            }
            alarmHistory = GetAlarmHistory() as AlarmHistoryData;
            alarmInfoList = ConstructAlarmInfoFromHistoryData(alarmHistory);
            alarmInfoList.Reverse();
            return alarmInfoList;
        }

        protected override string GetProbableCause(string id)
        {
            // Linear scan of the current list: the first entry with a matching ID wins, and an
            // unknown ID yields an empty string.
            foreach (AlarmInfo alrt in alarmInfoList)
            {
                if (alrt.Id == id)
                    return alrt.ProbableCauseForAlarm;
            }
            return String.Empty;
        }

        protected override string GetTroubleshootLink(string id)
        {
            foreach (AlarmInfo alrt in alarmInfoList)
            {
                if (alrt.Id == id)
                    return alrt.TroubleshootSection;
            }
            return String.Empty;
        }

        protected override DataTable GetNotificationParameterList(string id, int controlId)
        {
            // No parameter table is supplied for alarm history entries.
            return null;
        }

        public override KernelInterfaces.Techno.UiResponseMessage TreatCurrentRequest(KernelInterfaces.Techno.UiRequestMessage request)
        {
            UiResponseMessage response;
            if (request != null)
            {
                var message = request as PerformActionRqst;
                if (message != null)
                {
                    // Only the UploadAlarmHistory action is handled here; other actions, other
                    // request types and null requests all go to the base presenter.
                    if (message.ActionId == "UploadAlarmHistory")
                        response = PerformAction(message.ActionId, message.Arguments);
                    else
                        response = base.TreatCurrentRequest(request);
                }
                else
                    response = base.TreatCurrentRequest(request);
            }
            else
                response = base.TreatCurrentRequest(request);
            return response;
        }

        private UiResponseMessage PerformAction(string actionId, object arguments)
        {
            // Success is always reported as true, and Result carries the list from
            // GetNotification, which may be cached or empty.
            var rsp = new PerformActionRspExt(panelId)
            {
                ActionId = actionId,
                Success = true
            };
            
            if (actionId == "UploadAlarmHistory")
                rsp.Result = GetNotification();
            return rsp;
        }

        private object GetAlarmHistory()
        {
            try
            {
                var alarmHistFile = Path.Combine(Path.GetTempPath(), "AlarmsHist.json");
                // Offline, the previously loaded history is returned unchanged. Online, the device
                // file is copied to the temp path, read, deserialized, and the temp copy is
                // deleted.
                if (IsOnline)
                {
                    if (UploadFile("Proc:/Drive/Log/AlarmsHist.json", alarmHistFile))
                    {
                        var jsonString = File.ReadAllText(alarmHistFile, new UTF7Encoding());
                        alarmHistory = JsonConvert.DeserializeObject<AlarmHistoryData>(jsonString);
                        File.Delete(alarmHistFile);
                        return alarmHistory;
                    }
                }
                else
                    return alarmHistory;
            }
            catch (Exception)
            {
            }
            // Reached when an online upload fails or when any step throws, since exceptions are
            // swallowed.
            return null;
        }

        private bool UploadFile(string filePath, string saveFilePath)
        {
            var fileUploadStatus = false;
            // No transfer is attempted without a protocols manager or while it reports a timeout.
            if (_protocolsManager != null && (!_protocolsManager.IsInTimeout()))
            {
                var fileArgs = new FileTransferArgs
                {
                    FileOpenMode = "r",
                    FilePath = filePath,
                    OperationAborted = true
                };

                var ret = _protocolsManager.ExecuteCommunicationService(UploadFileService, new object[] { fileArgs });
                // The service result is read as a success flag followed by the file bytes. An
                // unparseable flag counts as failure, and the file is written only when both
                // checks pass.
                if (ret != null && ret.Length != 0)
                {
                    bool success;
                    Boolean.TryParse(ret[0].ToString(), out success);
                    if (success)
                    {
                        var fileContent = ret[1] as byte[];
                        if (fileContent != null)
                        {
                            File.WriteAllBytes(saveFilePath, fileContent);
                            fileUploadStatus = true;
                        }
                    }
                }
            }
            return fileUploadStatus;
        }

        private List<AlarmInfo> ConstructAlarmInfoFromHistoryData(AlarmHistoryData alarmHistoryJson)
        {
            var isEnumParameter = lalrAttribute.Range.AllowedValues[0];
            var fortisDevicePm = kernel.ElementsProvider.GetElement<FortisParametersManagerBrick>(kernel.DomainId + DeviceModuleElementId);
            // The code-to-value map comes from the LALR enumeration and drives
            // GetAlarmCodeFromValue.
            enumAlrIdsAndValues = fortisDevicePm.GetEnumIdsAndPossibleValues(lalrAttribute);
            if (pastAlarmInfo != null)
            {
                pastAlarmInfo.Clear();
            }
            if (alarmHistoryJson != null)
            {
                foreach (ALARM alarm in alarmHistoryJson.ALARMS)
                {
                    // For VAL 4 the lookup value is 5, and the code is the LALR key mapped to 5,
                    // or an empty string if no key has that value.
                    var code = GetAlarmCodeFromValue(alarm.VAL + 1); //Alarm value starts from 0 in history file, need to add 1 to get alarm code
                    var alarmObj = new AlarmInfo {Id = alarm.ID.ToString(), Code = code};
                    alarmObj.LongLabel = GetAlarmLongLabelFromCode(code);
                    alarmObj.Date = alarm.DATE;
                    alarmObj.TimeStamp = alarm.TIME;
                    alarmObj.ProbableCauseForAlarm = GetAlarmCause(code);
                    alarmObj.TroubleshootSection = GetAlarmTroubleshoot(code);
                    // A repeated history ID keeps its first entry, and later ones are dropped.
                    if (!pastAlarmInfo.ContainsKey(alarmObj.Id))
                    {
                        pastAlarmInfo.Add(alarmObj.Id, alarmObj);
                    }
                }
            }
            // A new list is built from the dictionary values, so callers can reverse or clear it
            // without touching the dictionary.
            return (pastAlarmInfo != null) ? new List<AlarmInfo>(pastAlarmInfo.Values) : null;
        }

        private string GetAlarmCause(string code)
        {
            // Looks up the Alarms parameter named by the code and returns its Cause attribute as
            // displayed; returns null when either the parameter or the attribute is missing.
            var param = alarmConfiguration.GetParameter(code);
            if (param != null)
            {
                var attribute = param.GetAttribute("Cause");
                if (attribute != null)
                    return attribute.AsDisplayedValue();
            }
            return null;
        }

        private string GetAlarmTroubleshoot(string code)
        {
            // Same lookup as GetAlarmCause, but it reads the Remedy attribute.
            var param = alarmConfiguration.GetParameter(code);
            if (param != null)
            {
                var attribute = param.GetAttribute("Remedy");
                if (attribute != null)
                    return attribute.AsDisplayedValue();
            }
            return null;
        }

        private string GetAlarmCodeFromValue(int alarmValue)
        {
            string returnValue = "";
            // If several codes share the value, LastOrDefault picks the last one in dictionary
            // enumeration order; no match leaves an empty string.
            if (enumAlrIdsAndValues != null && enumAlrIdsAndValues.Count > 0)
            {
                if (enumAlrIdsAndValues.ContainsValue(alarmValue))
                {
                    returnValue = (from alarm in enumAlrIdsAndValues
                                   where alarm.Value == alarmValue
                                   select alarm.Key).LastOrDefault();
                }
            }
            return returnValue;
        }

        private string GetAlarmLongLabelFromCode(string code)
        {
            var codeDisplayValue = "";
            if (!String.IsNullOrEmpty(code))
            {
                // A label resolves only when LALR is an enumerable attribute; otherwise, and for
                // an empty code, the label stays empty.
                var lalrAttributeEnumerable = lalrAttribute as IEnumerableAttribute;
                if (lalrAttributeEnumerable != null)
                    codeDisplayValue = lalrAttributeEnumerable.GetDisplayedValueFromCode(code);
            }
            return codeDisplayValue;
        }
    }
}
