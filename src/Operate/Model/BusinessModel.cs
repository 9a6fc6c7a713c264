/*
 * Serves the operate screen's panel. On Initialize it finds the drive's parameter model, its RAM
 * configuration and the device, then lets the derived class fill the monitoring, setting, motor
 * setting and I/O sections. Each section keeps its control infos in a dictionary keyed by control
 * id: the derived Add methods create an entry and return its id, the Update methods refresh it
 * from the RAM parameter, and the results reach the panel as event messages through the presenter.
 * Attribute value changes return through RegisterLinker to NotificationLinkedDataHasChanged.
 * Edited setting values are range checked, written to the model and, while online, to the drive.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ArchitectureLayer.Architecture;
using Operate.Common;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;
using RENLAVO.SysDev.Architecture;
using ScopeGUI.Architecture;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;

namespace Operate.Model
{
    /// <summary>
    /// Generic side of the operate screen: keeps the current monitoring, setting, motor setting and I/O
    /// control infos, answers the panel's requests and tells it about value changes.
    /// </summary>
    public abstract class BusinessModel
    {
        /// <summary>
        /// These element ids are appended to the kernel's DomainId in Initialize.
        /// </summary>
        private const string ParameterModelElementId = "#DEV#Drive#DeviceModule.CD.ParameterModel";
        private const string DeviceBrickElementId = "#DEV#Drive#DeviceModule.DD.Device";
        private const string SystemDeviceElementId = "#SystemDeviceModule#SystemDeviceModule.DD.SystemDevice";
        /// <summary>
        /// Model path of the environment's Synchronized attribute, which Online reads.
        /// </summary>
        private const string SynchronizedPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value";

        /// <summary>
        /// Converts between raw, edit-mode and display-mode values of attributes and lists their
        /// possible values.
        /// </summary>
        private readonly ScopeParameterManagerService converter = new ScopeParameterManagerService();
        /// <summary>
        /// Maps each control id to its linked attribute so that a control id gets only one
        /// ValueChanged handler.
        /// </summary>
        private readonly Dictionary<string, IAttribute> linkedAttributes = new Dictionary<string, IAttribute>();
        private IAttribute synchronizedAttribute;
        private IKernel kernel;

        protected List<IParameter> supportedIOParamList;

        /// <summary>
        /// All collections start empty, so the sections can be read and filled before Initialize
        /// finds the model.
        /// </summary>
        protected BusinessModel(BusinessPresenter businessPresenter)
        {
            BusinessPresenter = businessPresenter;
            CurrentMonitoringParameters = new Dictionary<string, MonitoringParamControlInfo>();
            CurrentSettingsParameters = new Dictionary<string, SettingParamControlInfo>();
            CurrentMotorSettingsParameters = new Dictionary<string, SettingParamControlInfo>();
            CurrentIOParameters = new Dictionary<string, IOParamControlInfo>();
            SupportedMonitoringParamList = new List<IParameter>();
            SupportedSettingParamList = new List<IParameter>();
            SupportedMotorSettingParamList = new List<IParameter>();
            SupportedIOAnalogParamIds = new List<string>();
        }

        protected BusinessPresenter BusinessPresenter { get; private set; }
        protected IModel DeviceModel { get; private set; }
        protected IConfiguration RamConfiguration { get; private set; }
        protected DeviceBrick Device { get; private set; }

        public Dictionary<string, MonitoringParamControlInfo> CurrentMonitoringParameters { get; protected set; }
        public Dictionary<string, SettingParamControlInfo> CurrentSettingsParameters { get; protected set; }
        public Dictionary<string, SettingParamControlInfo> CurrentMotorSettingsParameters { get; protected set; }
        public Dictionary<string, IOParamControlInfo> CurrentIOParameters { get; protected set; }
        public List<IParameter> SupportedMonitoringParamList { get; protected set; }
        public List<IParameter> SupportedSettingParamList { get; protected set; }
        public List<IParameter> SupportedMotorSettingParamList { get; protected set; }
        protected IList<string> SupportedIOAnalogParamIds { get; set; }

        public string SettingsGroupName { get { return SupportedSettingsGroupName; } }
        public string MotorSettingsGroupName { get { return SupportedMotorSettingsGroupName; } }

        /// <summary>Online while the environment's Synchronized state reads "YES".</summary>
        protected bool Online
        {
            // The match is exact and case-sensitive; without a Synchronized attribute the screen
            // always counts as offline.
            get { return synchronizedAttribute != null && synchronizedAttribute.AsString() == "YES"; }
        }

        protected abstract string SupportedMonitoringPercentageModeParameters { get; }
        protected abstract string SupportedSettingsGroupName { get; }
        protected abstract string SupportedMotorSettingsGroupName { get; }
        protected abstract void InitializeIOParameters();
        protected abstract void InitializeMonitoringParameters();
        protected abstract void InitializeSettingParameters();
        protected abstract void InitializeMotorSettingParameters();
        protected abstract string AddSettingParameter(string parameterId);
        protected abstract string AddMotorSettingParameter(string parameterId);
        protected abstract string AddMonitoringParameter(string parameterId);
        protected abstract string AddIOParameter(string parameterId);
        protected abstract bool UpdateSettingParameterInfo(string controlId);
        protected abstract bool UpdateIOParameterInfo(string controlId);
        protected abstract bool UpdateMotorSettingParameterInfo(string controlId);
        public abstract void SynchronizePercentageModeParametersGroup(IList<MonitoringParamControlInfo> iList);
        public abstract void PersistParameterForPercentageUnit(MonitoringParamControlInfo controlInfo);
        public abstract void UnlinkMonitoringParameterNotifications(string controlId);
        public abstract void UnlinkSettingParameterNotifications(string controlId);
        public abstract void UnlinkMotorSettingParameterNotifications(string controlId);
        public abstract void UnlinkAllMotorSettingsParameterNotifications();
        public abstract void UnlinkAllSettingsParameterNotifications();
        public abstract void UnlinkAllMonitoringParameterNotifications();
        public abstract void NotificationLinkedDataHasChanged(object objectId, object newValue);

        /// <summary>Finds the drive's parameter model and fills every section from its groups.</summary>
        public virtual void Initialize(IKernel kernel)
        {
            // The lookups run once. After the model is found, later calls skip them but still
            // refill every section. A null kernel, or a model not found yet, leaves the lookups
            // for the next call. Device is set only here, together with kernel, so a non-null
            // Device means a kernel is known.
            if (kernel != null && DeviceModel == null)
            {
                this.kernel = kernel;
                var pm = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(kernel.DomainId + ParameterModelElementId);
                // A missing element leaves the values after it null, and the getters below then
                // return null or an empty list.
                DeviceModel = pm != null ? pm.GetModel("DeviceParameters") : null;
                RamConfiguration = DeviceModel != null ? DeviceModel.GetConfiguration("RAM") : null;
                Device = kernel.ElementsProvider.GetElement<DeviceBrick>(kernel.DomainId + DeviceBrickElementId);
                var system = kernel.ElementsProvider.GetElement<DeviceBrick>(kernel.DomainId + SystemDeviceElementId);
                if (system != null && system.ExtraDataParametersManager != null)
                {
                    synchronizedAttribute = system.ExtraDataParametersManager.GetAttribute(SynchronizedPath);
                }
            }
            // The sections fill in this order, with I/O last.
            InitializeMonitoringParameters();
            InitializeSettingParameters();
            InitializeMotorSettingParameters();
            InitializeIOParameters();
        }

        /// <summary>Starts (or ends) the drive's operate monitoring service through its launcher.</summary>
        public void SetMonitoring(bool start)
        {
            const string launcher = "OperateMonitoringServiceLauncher";
            // Does nothing without a device, or when the device has no such synchronous service.
            if (Device != null && Device.SynchronousServiceExists(launcher))
            {
                if (start)
                {
                    Device.ExecuteSynchronousDeviceService(launcher);
                }
                else
                {
                    Device.EndSynchronousDeviceService(launcher);
                }
            }
        }

        public virtual bool IsUnitChangeSupported(IAttribute valueAttribute)
        {
            // Enumerated attributes have no unit to switch, and null counts as unsupported.
            return valueAttribute != null && !(valueAttribute is ParametersManager.Valorizations.Attributes.Enum.IEnumerableAttribute);
        }

        protected virtual IParameter GetParameterFromRAM(string parameterId)
        {
            // Null for an empty id or before the RAM configuration is known.
            return RamConfiguration != null && !string.IsNullOrEmpty(parameterId) ? RamConfiguration.GetParameter(parameterId) : null;
        }

        protected IAttribute GetAttributeOfParameterFromRAM(string parameterId, string attributeId)
        {
            IParameter parameter = GetParameterFromRAM(parameterId);
            return parameter != null ? parameter.GetAttribute(attributeId) : null;
        }

        protected string GetAttributeValueOfParameterFromRAM(string parameterId, string attributeId)
        {
            IAttribute attribute = GetAttributeOfParameterFromRAM(parameterId, attributeId);
            return attribute != null ? attribute.AsString() : null;
        }

        protected IList<string> GetGroupParametersMnemo(string groupId)
        {
            IGroup group = DeviceModel != null ? DeviceModel.GetGroup(groupId) : null;
            // Ids of the group's parameters, or an empty list when the model or the group is
            // missing.
            return group != null ? group.GetParameters().Select(p => p.Id).ToList() : new List<string>();
        }

        protected IList<string> GetPossibleValues(IAttribute attribute)
        {
            return converter.GetPossibleValues(attribute);
        }

        protected string GetDisplayModeValue(IAttribute attribute)
        {
            return converter.GetDisplayModeValue(attribute);
        }

        protected bool GatingOffHappened()
        {
            // Reads a GatingOffActivated property by reflection; false when there is no device, no
            // parameters manager or no such property.
            object pm = Device != null ? Device.ParametersManager : null;
            var property = pm != null ? pm.GetType().GetProperty("GatingOffActivated") : null;
            return property != null && (bool)property.GetValue(pm, null);
        }

        /// <summary>Links a control id to a model path ("MDL..|CFG#..|PRM#..|ATB#..") through the presenter's linker.</summary>
        protected void RegisterLinker(string controlId, string path)
        {
            BusinessPresenter.RegisterLink(controlId, path);
        }

        /// <summary>Links a control id to an attribute: its value changes come back as linked data changes.</summary>
        protected void RegisterLinker(string controlId, IAttribute attribute)
        {
            // Only the first attribute per control id is linked, so a repeated call adds no second
            // ValueChanged handler. The handler passes the captured control id and the new value
            // as an object.
            if (!linkedAttributes.ContainsKey(controlId))
            {
                linkedAttributes[controlId] = attribute;
                attribute.ValueChanged += (sender, changed) => NotificationLinkedDataHasChanged(controlId, changed.AsObject());
            }
        }

        protected void SendInfoToHMI(string infoId, object value)
        {
            // Wraps the single info in an event addressed to the presenter's panel id.
            BusinessPresenter.NotifyHMIEventOccured(new UiEventMessage[] { new EventInfo(BusinessPresenter.PanelId) { InfoId = infoId, Value = value } });
        }

        protected void NotifyToFDTOnParameterChanged()
        {
            // Sent only once a device model exists.
            if (DeviceModel != null)
            {
                BusinessPresenter.SetPropertyValue(BusinessPresenter.PanelId, "ParameterChanged", true);
            }
        }

        protected void UpdateIOControls()
        {
            // Sends every I/O info at once as a new list, so the panel refreshes all terminals
            // together.
            SendInfoToHMI(MessageIds.Event.UpdateIOControl, CurrentIOParameters.Values.ToList());
        }

        protected bool UpdateMonitoringParameterInfo(string controlId)
        {
            MonitoringParamControlInfo info;
            // False for a null or unknown control id, so callers then send nothing.
            if (controlId == null || !CurrentMonitoringParameters.TryGetValue(controlId, out info))
            {
                return false;
            }
            IAttribute value = GetAttributeOfParameterFromRAM(info.Code, "Value");
            IGroup percent = DeviceModel != null ? DeviceModel.GetGroup(SupportedMonitoringPercentageModeParameters) : null;
            info.Unit = GetAttributeValueOfParameterFromRAM(info.Code, "UnitLabel");
            // A parameter in the percentage group shows "%" instead of its unit label, and the
            // value below is converted to match.
            info.SelectedUnit = percent != null && percent.GetParameter(info.Code) != null ? "%" : info.Unit;
            info.Value = GetFormattedDisplayValue(info.Code, info.SelectedUnit);
            info.UnitChangeSupported = IsUnitChangeSupported(value);
            return true;
        }

        protected void UpdateOnMonitoringParameterValueChange(string controlId)
        {
            if (UpdateMonitoringParameterInfo(controlId))
            {
                SendInfoToHMI(MessageIds.Event.SetControlValue, CurrentMonitoringParameters[controlId]);
            }
        }

        protected void UpdateOnSettingParameterValueChange(string controlId)
        {
            SettingParamControlInfo info;
            // The info looked up before the update is the one sent, so UpdateSettingParameterInfo
            // has to change it in place; an unknown id sends nothing.
            if (CurrentSettingsParameters.TryGetValue(controlId, out info))
            {
                UpdateSettingParameterInfo(controlId);
                SendInfoToHMI(MessageIds.Event.SetControlValue, info);
            }
        }

        protected void UpdateOnMotorSettingParameterValueChange(string controlId)
        {
            SettingParamControlInfo info;
            // The same rule as for settings holds here: the info looked up first is sent after
            // UpdateMotorSettingParameterInfo.
            if (CurrentMotorSettingsParameters.TryGetValue(controlId, out info))
            {
                UpdateMotorSettingParameterInfo(controlId);
                SendInfoToHMI(MessageIds.Event.SetControlValue, info);
            }
        }

        protected void UpdateOnSettingRangeChange(string linkId)
        {
            // A link id is the control id plus a suffix, so "Setting_ACC_Range" gives
            // "Setting_ACC". Only the suffix length is cut; the suffix itself isn't checked.
            UpdateOnSettingParameterValueChange(linkId.Substring(0, linkId.Length - "_Range".Length));
        }

        protected void UpdateOnSettingReadOnlyChanged(string linkId)
        {
            UpdateOnSettingParameterValueChange(linkId.Substring(0, linkId.Length - "_ReadOnly".Length));
        }

        protected void UpdateOnMotorSettingRangeChange(string linkId)
        {
            UpdateOnMotorSettingParameterValueChange(linkId.Substring(0, linkId.Length - "_Range".Length));
        }

        protected void UpdateOnMotorSettingReadOnlyChanged(string linkId)
        {
            UpdateOnMotorSettingParameterValueChange(linkId.Substring(0, linkId.Length - "_ReadOnly".Length));
        }

        /// <summary>
        /// Does nothing by default; a derived model that reacts to I/O changes overrides it.
        /// </summary>
        protected virtual void UpdateOnIOParameterValueChange(string controlId)
        {
        }

        protected void UpdateOnGroupModifiedStateChange(string groupId, bool modified)
        {
            // A group id containing "Monitoring" marks the monitoring section; any other id, null
            // included, marks the settings section.
            string section = groupId != null && groupId.Contains("Monitoring") ? "Monitoring" : "Settings";
            SendInfoToHMI(MessageIds.Event.SetGroupModifiedState, new object[] { section, modified });
        }

        /// <summary>Entries of the selection dialog: "code § long label" (or the code alone).</summary>
        public IList<string> GetSelectionEntries(IEnumerable<IParameter> parameters)
        {
            // The parameters are enumerated twice, once for labels and once in Zip, and are paired
            // in order. "ACC" with label "Acceleration" gives "ACC § Acceleration", and an empty
            // or missing label gives just "ACC".
            return parameters.Select(p => GetAttributeValueOfParameterFromRAM(p.Id, "LongLabel"))
                .Zip(parameters, (label, p) => string.IsNullOrEmpty(label) ? p.Id : p.Id + " \u00a7 " + label).ToList();
        }

        /// <summary>The setting control info of a parameter code in either settings section.</summary>
        public SettingParamControlInfo FindSetting(string code)
        {
            SettingParamControlInfo info;
            // The settings section is searched first, each section with its own id prefix, so a
            // code present in both returns the settings entry.
            if (CurrentSettingsParameters.TryGetValue("Setting_" + code, out info) || CurrentMotorSettingsParameters.TryGetValue("MotorSetting_" + code, out info))
            {
                return info;
            }
            return null;
        }

        public string GetEditModeValue(string code)
        {
            return converter.GetEditModeValueOfEditionAttribute(GetAttributeOfParameterFromRAM(code, "Value"));
        }

        public string GetIncDecrementedEditModeValue(string code, string value, bool increment)
        {
            return converter.GetEditModeIncDecrementedValue(GetAttributeOfParameterFromRAM(code, "Value"), value, increment);
        }

        /// <summary>The displayed value; with the unit "%" the value in percent of the top of its range.</summary>
        public string GetFormattedDisplayValue(string code, string selectedUnit = null)
        {
            IAttribute value = GetAttributeOfParameterFromRAM(code, "Value");
            double number;
            // Percent needs a non-empty range with a positive maximum and a value that parses with
            // the invariant culture; otherwise the converter's display value is used.
            if (selectedUnit == "%" && value != null && value.Range != null && !value.Range.IsEmpty && value.Range.Max > 0
                && double.TryParse(value.AsString(), NumberStyles.Any, CultureInfo.InvariantCulture, out number))
            {
                // For example, value 12.5 with maximum 50 gives "25", and value 1 with maximum 3
                // gives "33.3", with one decimal at most.
                return (number * 100 / value.Range.Max).ToString("0.#", CultureInfo.InvariantCulture);
            }
            return GetDisplayModeValue(value);
        }

        /// <summary>
        /// Writes an edited setting value: a value out of the attribute's range is refused and the
        /// current value comes back; else the model takes it and, online, the drive gets it.
        /// </summary>
        public string WriteEditModeValue(SettingParamControlInfo controlInfo)
        {
            IParameter parameter = GetParameterFromRAM(controlInfo.Code);
            IAttribute attribute = parameter != null ? parameter.GetAttribute("Value") : null;
            if (attribute == null)
            {
                // Null when the parameter or its Value attribute is missing.
                return null;
            }
            double number;
            // With range 0 to 100, "150" is out of range. Text that doesn't parse passes this
            // check and is left to the converter's own range check.
            bool outOfRange = attribute.Range != null && !attribute.Range.IsEmpty
                && double.TryParse(controlInfo.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out number)
                && (number < attribute.Range.Min || number > attribute.Range.Max);
            // The order of the conditions matters. The model changes only after both checks pass,
            // and the drive write runs only if that change succeeded, the screen is online and a
            // device exists.
            if (!outOfRange && converter.IsValueInRangeOfEditionAttribute(attribute, controlInfo.Value)
                && attribute.ChangeFromString(this, converter.GetRawValueFromEditModeValue(attribute, controlInfo.Value), true)
                && Online && Device != null)
            {
                kernel.ServicesManager.ExecuteInternalService("WriteSynchronizedParameters", (ArchitectureLayer.Services.IServiceOwner)Device,
                    new object[] { new List<IParameter> { parameter } });
            }
            // Returns the model's current edit-mode value whether or not the write happened, so a
            // refused value is replaced in the control.
            return GetEditModeValue(controlInfo.Code);
        }

        /// <summary>
        /// add returns the new control id, or null to skip the parameter id. It must have stored
        /// the info under that id in current, which is read back after update refreshes it;
        /// update's result is ignored. The parameter-changed notice goes out even when nothing was
        /// added.
        /// </summary>
        public IList<T> AddParameters<T>(IEnumerable<string> parameterIds, System.Func<string, string> add, System.Func<string, bool> update, Dictionary<string, T> current)
        {
            var added = new List<T>();
            foreach (string id in parameterIds)
            {
                string controlId = add(id);
                if (controlId != null)
                {
                    update(controlId);
                    added.Add(current[controlId]);
                }
            }
            NotifyToFDTOnParameterChanged();
            return added;
        }

        public IList<MonitoringParamControlInfo> AddMonitoringParameters(IEnumerable<string> ids)
        {
            // The three section methods differ only in the add method, update method and
            // dictionary they pass.
            return AddParameters(ids, AddMonitoringParameter, UpdateMonitoringParameterInfo, CurrentMonitoringParameters);
        }

        public IList<SettingParamControlInfo> AddSettingParameters(IEnumerable<string> ids)
        {
            return AddParameters(ids, AddSettingParameter, UpdateSettingParameterInfo, CurrentSettingsParameters);
        }

        public IList<SettingParamControlInfo> AddMotorSettingParameters(IEnumerable<string> ids)
        {
            return AddParameters(ids, AddMotorSettingParameter, UpdateMotorSettingParameterInfo, CurrentMotorSettingsParameters);
        }
    }
}
