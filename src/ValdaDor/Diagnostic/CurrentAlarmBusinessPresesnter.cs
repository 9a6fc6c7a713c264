/*
 * Tracks which device alarms are currently raised and pushes changes to the HMI. Initialize
 * fetches the device parameter model and its alarm configuration. GetNotification then rebuilds
 * the currentStatusAlarms dictionary by scanning the alarm parameters, linking each AlarmOccured
 * attribute it finds, and returns a list copy of the raised ones. Later link changes arrive in
 * NotificationLinkedDataHasChanged, which adds a newly raised alarm or removes a cleared one and
 * sends the matching message to the HMI. Because links are registered only during that scan,
 * change callbacks come only after a GetNotification. Probable cause and troubleshoot text are
 * read on demand per alarm id and cached back into the dictionary entry.
 */
using System.Collections.Generic;
using System.Data;
using DiagnosticCommon;
using DiagnosticPresenter;
using ParametersManager.Architecture;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;
using ValdaDor.Properties;

namespace ValdaDor.Diagnostic
{
    public class CurrentAlarmBusinessPresesnter : BaseNotificationBusinessPresenter
    {
        #region Private Members
        /// <summary>
        /// Appended to kernel.DomainId to form the element path of the parameter manager brick.
        /// </summary>
        private const string DEVICE_PARAM_MANAGER_BRICK_PATH = "#DEV#Drive#DeviceModule.CD.ParameterModel";
        private const string ALARMS_CONFIGURATION = "Alarms";
        private const string DEVICE_PARAMETERS = "DeviceParameters";
        /// <summary>
        /// Stays null when the brick or the DeviceParameters model is missing; ReadCurretAlarms
        /// then leaves the dictionary empty.
        /// </summary>
        private IConfiguration alrmConfiguration;
        /// <summary>
        /// Keyed by parameter Id. It is replaced by a new dictionary on every GetNotification, so
        /// cached cause and troubleshoot text are dropped at each refresh.
        /// </summary>
        private Dictionary<string, AlarmInfo> currentStatusAlarms;
        #endregion

        #region Public Properties
        protected IModel DeviceModel { get; set; }
        #endregion

        /// <summary>
        /// Attribute ids read from each alarm parameter of the alarm configuration.
        /// </summary>
        protected class AttributeNames
        {
            public const string AtbAlarmOccured = "AlarmOccured";
            public const string AtbCode = "Code";
            public const string AtbLongLabel = "LongLabel";
            public const string AtbCause = "Cause";
            public const string AtbRemedy = "Remedy";
        }

        /// <summary>
        /// Drops every link registered in ReadCurretAlarms after the base release, so no further
        /// AlarmOccured changes reach this presenter.
        /// </summary>
        public override bool ReleasePresenter()
        {
            bool rslt = base.ReleasePresenter();
            base.Linker.UnRegisterAllLinks();
            return rslt;
        }       

        /// <summary>
        /// Returns true only when both the brick and the DeviceParameters model are found;
        /// alrmConfiguration can still be null if the model has no Alarms configuration.
        /// </summary>
        protected override bool Initialize()
        {
            bool ret = false;
            string domainId;

            if (kernel == null)
                return false;

            domainId = kernel.DomainId;
            var deviceParamMgrBrick = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(domainId + DEVICE_PARAM_MANAGER_BRICK_PATH);

            if (deviceParamMgrBrick != null)
            {
                DeviceModel = deviceParamMgrBrick.GetModel(DEVICE_PARAMETERS);
                if (null != DeviceModel)
                {
                    alrmConfiguration = DeviceModel.GetConfiguration(ALARMS_CONFIGURATION);                        
                    ret = true;
                }
            }
            return ret;
        }

        protected override object GetNotification()
        {
            // The read must come first because it replaces the dictionary that GetCurrentAlarms
            // copies.
            ReadCurretAlarms();
            return GetCurrentAlarms();
        }

        /// <summary>
        /// Returns null for an empty id or an id not currently raised. For a raised alarm it uses
        /// the cached cause, else re-reads the Cause attribute, else falls back to the resource
        /// text, and stores the result so the next call skips the lookup.
        /// </summary>
        protected override string GetProbableCause(string id)
        {
            string probableCause = null;

            if (string.IsNullOrEmpty(id))
                return null;

            if (currentStatusAlarms != null && currentStatusAlarms.ContainsKey(id))
            {
                probableCause = currentStatusAlarms[id].ProbableCauseForAlarm;

                if (string.IsNullOrEmpty(probableCause))
                {
                    probableCause = ReadProbableCause(id);
                    if (string.IsNullOrEmpty(probableCause))
                    {
                        probableCause = Resources.PROBABLE_CAUSE_NOT_AVAILABLE;
                    }

                    currentStatusAlarms[id].ProbableCauseForAlarm = probableCause;
                }
            }

            return probableCause;
        }

        /// <summary>
        /// Same lookup as GetProbableCause but with the Remedy attribute. Because the empty-string
        /// fallback is itself empty, an alarm without a Remedy is looked up again on every call.
        /// </summary>
        protected override string GetTroubleshootLink(string id)
        {
            string troubleShootLink = null;

            if (string.IsNullOrEmpty(id))
                return null;

            if (currentStatusAlarms != null && currentStatusAlarms.ContainsKey(id))
            {
                troubleShootLink = currentStatusAlarms[id].TroubleshootSection;

                if (string.IsNullOrEmpty(troubleShootLink))
                {
                    troubleShootLink = ReadTroubleShootLink(id);
                    if (string.IsNullOrEmpty(troubleShootLink))                    
                        troubleShootLink = "";                    

                    currentStatusAlarms[id].TroubleshootSection = troubleShootLink;
                }
            }
            return troubleShootLink;
        }

        protected override DataTable GetNotificationParameterList(string id, int controlId)
        {
            // Will not be needed
            return null;
        }

        /// <summary>
        /// objectId is the parameter Id used as the link key in ReadCurretAlarms. A value that is
        /// not a bool, or an empty id, is handled like false, i.e. as a clear. A raise is added
        /// only if the id is not already present, and a clear removes only an id that is present.
        /// </summary>
        public override void NotificationLinkedDataHasChanged(object objectId, object newValue)
        {
            base.NotificationLinkedDataHasChanged(objectId, newValue);

            bool isNotified = false;
            string objectIdStr = objectId as string;
            if (newValue is bool && !string.IsNullOrEmpty(objectIdStr))
            {
                isNotified = (bool) newValue;
            }
            
            if (isNotified)
            {
                // Guards the Add below, which would throw ArgumentException for a duplicate key.
                if (!IsAlarmNew(objectIdStr))
                    return;

                IParameter parameter = alrmConfiguration.GetParameter(objectIdStr);

                if (null != parameter)
                {
                    AlarmInfo info = new AlarmInfo();
                    info.Id = parameter.Id;
                    info.Code = GetAttributeValue(parameter, AttributeNames.AtbCode);
                    info.LongLabel = GetAttributeValue(parameter, AttributeNames.AtbLongLabel);
                    info.ProbableCauseForAlarm = GetAttributeValue(parameter, AttributeNames.AtbCause);

                    // The dictionary exists here because ReadCurretAlarms creates it before it
                    // registers any link.
                    currentStatusAlarms.Add(info.Id, info);

                    SendInfoToHMI("NewNotification", info);
                }
            }
            else if (!string.IsNullOrEmpty(objectIdStr) && !IsAlarmNew(objectIdStr))
            {
                currentStatusAlarms.Remove(objectIdStr);
                SendInfoToHMI("RemoveNotification", objectIdStr);
            }
        }

        #region Private Methods

        private void ReadCurretAlarms()
        {
            // Declared outside the loop and reset for each parameter, so a parameter without the
            // attribute counts as not occurred.
            bool alarmOccured = false;
            // Created before the null check, so GetCurrentAlarms returns an empty list rather than
            // null when there is no alarm configuration.
            currentStatusAlarms = new Dictionary<string, AlarmInfo>();
            if (null == alrmConfiguration)
                return;
            foreach (IParameter parameter in alrmConfiguration.GetParameters())
            {
                alarmOccured = false;
                IAttribute attrib = parameter.GetAttribute(AttributeNames.AtbAlarmOccured);
                if (null != attrib)
                {
                    alarmOccured = attrib.AsBoolean();
                    // The link key is the parameter Id and the path has the form
                    // PMId|Path|ATB#AlarmOccured. Every alarm that has the attribute is linked,
                    // raised or not, so a later raise is still reported.
                    base.Linker.RegisterLink(parameter.Id, parameter.PMId + "|" + parameter.Path + "|ATB#" + AttributeNames.AtbAlarmOccured);
                }
                // IsAlarmNew keeps a repeated parameter Id from making Add throw.
                if (alarmOccured && IsAlarmNew(parameter.Id))
                {
                    AlarmInfo info = new AlarmInfo();
                    info.Id = parameter.Id;
                    info.Code = GetAttributeValue(parameter, AttributeNames.AtbCode);
                    info.LongLabel = GetAttributeValue(parameter, AttributeNames.AtbLongLabel);
                    info.ProbableCauseForAlarm = GetAttributeValue(parameter, AttributeNames.AtbCause);

                    currentStatusAlarms.Add(info.Id, info);
                }
            }               
        }

        private IList<AlarmInfo> GetCurrentAlarms()
        {
            if (null == currentStatusAlarms)
                return null;
            // Returns a new list, so changes made to it do not alter the dictionary.
            return new List<AlarmInfo>(currentStatusAlarms.Values);
        }

        /// <summary>
        /// True when the dictionary is null or empty (for any id, null included), or when id is
        /// null or absent. For example, with only "A1" stored, "A1" gives false and "B2" gives
        /// true.
        /// </summary>
        private bool IsAlarmNew(string id)
        {
            bool isNew = false;

            if (currentStatusAlarms != null && currentStatusAlarms.Count > 0)
            {
                if (id == null || !currentStatusAlarms.ContainsKey(id))
                    isNew = true;
            }
            else
                isNew = true;

            return isNew;
        }

        /// <summary>
        /// Tries the parameter attribute first and then, for an ICustomParameter, its custom
        /// attribute. It returns string.Empty rather than null when neither exists, so AlarmInfo
        /// fields filled here are never null.
        /// </summary>
        private string GetAttributeValue(IParameter parameter, string attributeId)
        {
            if (null != parameter && !string.IsNullOrEmpty(attributeId))
            {
                IExtendedAttribute att = parameter.GetAttribute(attributeId);
                if (null != att)
                    return att.AsString();
                ICustomParameter customParam = parameter as ICustomParameter;
                if (null != customParam && !string.IsNullOrEmpty(attributeId) && customParam.HasAttribute(attributeId))
                {
                    return customParam.GetAttributeValue(attributeId);
                }
            }
            return string.Empty;
        }
        
        private string ReadProbableCause(string id)
        {
            return GetTroubleShootInfoForAlarmId(id, AttributeNames.AtbCause);
        }

        private string ReadTroubleShootLink(string id)
        {
            return GetTroubleShootInfoForAlarmId(id, AttributeNames.AtbRemedy);
        }

        /// <summary>
        /// Linear scan over all alarm parameters. It keeps the last match if ids repeat and returns
        /// null when there is no configuration, id or attribute is empty, or nothing matches; a
        /// match without the attribute yields string.Empty.
        /// </summary>
        private string GetTroubleShootInfoForAlarmId(string id, string attribute)
        {
            if (null == alrmConfiguration)
                return null;

            string info = null;
            if (!string.IsNullOrEmpty(id) && !string.IsNullOrEmpty(attribute))
            {
                var alarms = alrmConfiguration.GetParameters();

                if (alarms != null && alarms.Count > 0)
                {
                    foreach (var alarm in alarms)
                    {
                        if ((alarm != null) && (alarm.Id == id))
                        {
                            info = GetAttributeValue(alarm, attribute);
                        }
                    }
                }
            }

            return info;
        }
        #endregion
    }
}
