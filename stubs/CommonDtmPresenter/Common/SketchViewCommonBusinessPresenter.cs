// Stand-in for the missing common presenters library: SketchViewCommonBusinessPresenter, the business side of a SketchViewCommonPanel.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using CommonDtmShared.Common;
using CommonParameterTemplates;
using GUIDeviceLibrary.SketchView;
using KernelInterfaces.Techno;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Attributes.Enum;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;
using RENLAVO.SysDev.Architecture;
using UIMessagesLibrary.UISpecificMessages;

namespace CommonDtmPresenter.Common
{
    /// <summary>
    /// Binds the value controls of a sketch view page to the parameters of a configuration
    /// (LinkedConfiguration, by default the RAM configuration of the drive's DeviceParameters
    /// model). The page sends PerformActionRqst "Initialize" with its controls; each control gets
    /// label, value, range and enumeration items from the model, and every later change of a
    /// linked Value attribute is pushed as EventInfo "SetControlValue". Values the user edits come
    /// back with "WriteEditModeValue" and are written through the parameters-manager service.
    /// </summary>
    public class SketchViewCommonBusinessPresenter : SketchViewBaseBusinessPresenter
    {
        #region Constants

        public const string ACTION_INITIALIZE = "Initialize";
        public const string ACTION_WRITE_EDIT_MODE_VALUE = "WriteEditModeValue";
        public const string ACTION_GET_CODE_OF_ENUMERATION = "GetCodeOfEnumeration";
        public const string ACTION_GET_DISPLAYED_VALUE_OF_CODE = "GetDisplayedValueOfCode";
        public const string ACTION_GET_DEFAULT_VALUE = "GetDefaultValue";
        public const string ACTION_GET_EDIT_MODE_VALUE = "GetEditModeValue";
        public const string ACTION_GET_ENUM_VALUE_OF_ATTRIBUTE = "GetEnumValueOfAttribute";
        public const string ACTION_GET_INCREMENTED_EDIT_MODE_VALUE = "GetIncrementedEditModeValue";
        public const string ACTION_GET_DECREMENTED_EDIT_MODE_VALUE = "GetDecrementedEditModeValue";
        public const string EVENT_SET_CONTROL_VALUE = "SetControlValue";
        public const string ACTION_START_MONITORING = "StartMonitoringService";
        public const string ACTION_STOP_MONITORING = "StopMonitoringService";
        public const string ACTION_DISPLAY_INFORMATION_MESSAGE = "DisplayInformationMessage";
        public const string INFO_IS_MOTOR_RUNNING = "IsMortorRunning";
        protected const string MotorRunningPath = "MDL#Environment|CFG#States|CFG#DeviceStates|PRM#MotorRunning|ATB#value";
        protected const string ActiveTabPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#ActiveTab";

        protected const string DeviceParameterModuleElementId = "#DEV#Drive#DeviceModule.CD.ParameterModel";
        protected const string DeviceBrickElementId = "#DEV#Drive#DeviceModule.DD.Device";
        protected const string SystemDeviceElementId = "#SystemDeviceModule#SystemDeviceModule.DD.SystemDevice";
        protected const string DeviceParametersModelId = "DeviceParameters";
        protected const string RamConfigurationId = "RAM";

        protected const string ValueAttributeId = "Value";
        protected const string MinValueAttributeId = "MinValue";
        protected const string MaxValueAttributeId = "MaxValue";
        protected const string LongLabelAttributeId = "LongLabel";
        protected const string LabelAttributeId = "Label";
        protected const string FactoryValueAttributeId = "FactoryValue";
        protected const string DefaultValueAttributeId = "DefaultValue";
        protected const string UnitAttributeId = "ParameterUnit";
        protected const string UnitLabelAttributeId = "UnitLabel";

        #endregion

        #region Fields

        /// <summary>The drive device brick (null until the presenter is initialized).</summary>
        protected IDeviceBrick _deviceBrick;

        private IModel deviceModel;
        private readonly Dictionary<string, SketchviewControlInfo> sketchviewControlsInfo = new Dictionary<string, SketchviewControlInfo>();

        /// <summary>Value attributes watched for the controls, keyed by control id.</summary>
        private readonly Dictionary<string, IAttribute> watchedAttributes = new Dictionary<string, IAttribute>();
        private readonly object sync = new object();

        #endregion

        #region Properties

        /// <summary>
        /// DeviceParameters model of the drive, fetched on first use.
        /// </summary>
        protected IModel DeviceModel
        {
            get
            {
                if (deviceModel == null && kernel != null && kernel.ElementsProvider != null)
                {
                    ParametersManagerBrick brick = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(kernel.DomainId + DeviceParameterModuleElementId);
                    if (brick != null)
                    {
                        deviceModel = brick.GetModel(DeviceParametersModelId);
                    }
                }
                return deviceModel;
            }
            set
            {
                deviceModel = value;
            }
        }

        /// <summary>
        /// Configuration the page's controls are bound to; set by InitializeLinkedConfiguration.
        /// </summary>
        protected IConfiguration LinkedConfiguration { get; set; }

        /// <summary>
        /// Controls of the page as sent with "Initialize", keyed by control id; the values are kept
        /// up to date with the model.
        /// </summary>
        protected Dictionary<string, SketchviewControlInfo> SketchviewControlsInfo
        {
            get { return sketchviewControlsInfo; }
        }

        #endregion

        #region Presenter

        public override bool InitializePresenter(string id)
        {
            bool result = base.InitializePresenter(id);
            if (_deviceBrick == null && kernel.ElementsProvider != null)
            {
                _deviceBrick = kernel.ElementsProvider.GetElement<DeviceBrick>(kernel.DomainId + DeviceBrickElementId);
            }
            return result;
        }

        /// <summary>
        /// Stops watching the model. The controls stay known so that subclasses may still walk
        /// SketchviewControlsInfo after this call; a new "Initialize" replaces them.
        /// </summary>
        public override bool ReleasePresenter()
        {
            UnwatchAll();
            StopMonitoringService();
            return base.ReleasePresenter();
        }

        public override void Unload()
        {
            UnwatchAll();
            lock (sync)
            {
                sketchviewControlsInfo.Clear();
            }
            base.Unload();
        }

        /// <summary>
        /// "IsMortorRunning": the drive's motor-running state (system environment model); "GetGlobalPathFromResource": the
        /// program's bitmaps folder the pages load their diagrams from; other ids as the sketch view base.
        /// </summary>
        protected override UiResponseMessage GetInfoIdValue(string infoId)
        {
            if (infoId == "GetGlobalPathFromResource")
            {
                return new GetInfoRsp(panelId) { InfoId = infoId, Value = kernel.GetFullAbsoluteBitmapsPath(string.Empty) };
            }
            if (infoId != INFO_IS_MOTOR_RUNNING)
            {
                return base.GetInfoIdValue(infoId);
            }
            IAttribute running = SystemDevice.ExtraDataParametersManager.GetAttribute(MotorRunningPath);
            return new GetInfoRsp(panelId) { InfoId = infoId, Value = running != null && running.AsBoolean() };
        }

        /// <summary>
        /// PerformActionRqst goes to ExecuteAction; everything else to the sketch view base.
        /// </summary>
        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            PerformActionRqst action = request as PerformActionRqst;
            if (action != null)
            {
                PerformActionRspExt response = ExecuteAction(action.ActionId, action.Arguments);
                if (response != null && response.ActionId == null)
                {
                    response.ActionId = action.ActionId;
                }
                return response;
            }
            return base.TreatCurrentRequest(request);
        }

        /// <summary>
        /// Answers the actions of the common page. Success is false for an unknown action or
        /// arguments of the wrong type.
        /// </summary>
        public virtual PerformActionRspExt ExecuteAction(string actionId, object arguments)
        {
            PerformActionRspExt response = new PerformActionRspExt(panelId) { ActionId = actionId, Success = true };
            object[] args = arguments as object[];
            string parameterCode = args != null && args.Length > 0 ? args[0] as string : arguments as string;
            string argumentValue = args != null && args.Length > 1 && args[1] != null ? Convert.ToString(args[1], CultureInfo.InvariantCulture) : null;

            switch (actionId)
            {
                case ACTION_INITIALIZE:
                    {
                        Dictionary<string, SketchviewControlInfo> controls = arguments as Dictionary<string, SketchviewControlInfo>;
                        if (controls == null)
                        {
                            response.Success = false;
                            break;
                        }
                        response.Success = Initialize(controls);
                        response.Result = controls;
                        break;
                    }
                case ACTION_WRITE_EDIT_MODE_VALUE:
                    {
                        SketchviewControlInfo controlInfo = arguments as SketchviewControlInfo;
                        if (controlInfo == null)
                        {
                            response.Success = false;
                            break;
                        }
                        response.Result = WriteControl(controlInfo);
                        break;
                    }
                case ACTION_GET_CODE_OF_ENUMERATION:
                    response.Result = GetCodeOfEnumeration(parameterCode, argumentValue);
                    break;
                case ACTION_GET_DISPLAYED_VALUE_OF_CODE:
                    response.Result = GetDisplayedValueOfCode(parameterCode, argumentValue);
                    break;
                case ACTION_GET_DEFAULT_VALUE:
                    response.Result = GetDefaultValue(parameterCode);
                    break;
                case ACTION_GET_EDIT_MODE_VALUE:
                    {
                        SketchviewControlInfo controlInfo = arguments as SketchviewControlInfo ?? new SketchviewControlInfo { Id = parameterCode, ParameterCode = parameterCode };
                        object value = GetEditModeValue(controlInfo);
                        response.Result = value != null ? Convert.ToString(value, CultureInfo.InvariantCulture) : null;
                        break;
                    }
                case ACTION_GET_ENUM_VALUE_OF_ATTRIBUTE:
                    response.Result = GetEnumValueOfAttribute(parameterCode, argumentValue);
                    break;
                case ACTION_GET_INCREMENTED_EDIT_MODE_VALUE:
                    response.Result = GetIncrementedEditModeValue(parameterCode, argumentValue);
                    break;
                case ACTION_GET_DECREMENTED_EDIT_MODE_VALUE:
                    response.Result = GetDecrementedEditModeValue(parameterCode, argumentValue);
                    break;
                case ACTION_START_MONITORING:
                    response.Result = StartMonitoringService(parameterCode, argumentValue, args != null && args.Length > 2 ? args[2] as string : null);
                    break;
                case ACTION_STOP_MONITORING:
                    StopMonitoringService();
                    response.Result = true;
                    break;
                case ACTION_DISPLAY_INFORMATION_MESSAGE:
                    SystemDevice.FunctionManager.DisplayMessageDialogBox(new DD.FM.MsgConf(DD.FM.MsgIco.Information, DD.FM.MsgStyle.OK, DD.FM.MsgBt.OK, parameterCode),
                        args != null && args.Length > 1 ? args[1] as IList<string> : null);
                    break;
                default:
                    response.Success = false;
                    break;
            }
            response.Value = response.Result;
            return response;
        }

        #endregion

        #region Initialization

        /// <summary>
        /// Takes the page's controls, fills each from the linked configuration (the same objects are
        /// updated) and starts watching their Value attributes. False when no configuration could be
        /// linked.
        /// </summary>
        public virtual bool Initialize(Dictionary<string, SketchviewControlInfo> controlsInfo)
        {
            if (controlsInfo == null)
            {
                return false;
            }
            UnwatchAll();
            InitializeLinkedConfiguration();

            lock (sync)
            {
                sketchviewControlsInfo.Clear();
                foreach (KeyValuePair<string, SketchviewControlInfo> entry in controlsInfo)
                {
                    if (entry.Value == null)
                    {
                        continue;
                    }
                    if (string.IsNullOrEmpty(entry.Value.Id))
                    {
                        entry.Value.Id = entry.Key;
                    }
                    sketchviewControlsInfo[entry.Key] = entry.Value;
                }
            }

            foreach (KeyValuePair<string, SketchviewControlInfo> entry in new List<KeyValuePair<string, SketchviewControlInfo>>(sketchviewControlsInfo))
            {
                FillControlInfo(entry.Value);
                Watch(entry.Key, entry.Value.ParameterCode);
            }
            return LinkedConfiguration != null;
        }

        /// <summary>
        /// Sets LinkedConfiguration; by default the RAM configuration of the DeviceParameters model.
        /// </summary>
        protected virtual void InitializeLinkedConfiguration()
        {
            IModel model = DeviceModel;
            LinkedConfiguration = model != null ? model.GetConfiguration(RamConfigurationId) : null;
        }

        /// <summary>
        /// Fills label, enumeration items, range, value and modified flags of one control from its
        /// parameter. A control whose parameter is unknown is left as sent, but disabled.
        /// </summary>
        protected virtual void FillControlInfo(SketchviewControlInfo controlInfo)
        {
            if (controlInfo == null || string.IsNullOrEmpty(controlInfo.ParameterCode))
            {
                return;
            }
            IParameter parameter = LinkedConfiguration != null ? LinkedConfiguration.GetParameter(controlInfo.ParameterCode) : null;
            IAttribute valueAttribute = GetAttributeOfParameterFromLinkedConf(controlInfo.ParameterCode, ValueAttributeId);
            if (parameter == null || valueAttribute == null)
            {
                controlInfo.ValueControlEnabled = false;
                return;
            }

            string label = ReadText(parameter, LongLabelAttributeId) ?? ReadText(parameter, LabelAttributeId);
            if (!string.IsNullOrEmpty(label))
            {
                controlInfo.LongLabel = label;
            }

            IEnumerableAttribute enumerable = valueAttribute as IEnumerableAttribute;
            if (enumerable != null)
            {
                IList<string> items = enumerable.GetPossibleDisplayedValues();
                if (items != null && items.Count > 0)
                {
                    controlInfo.EnumItems = new Collection<string>(new List<string>(items));
                    if (controlInfo.ValueControlType == ValueControlType.Unassigned)
                    {
                        controlInfo.ValueControlType = ValueControlType.Combobox;
                    }
                }
            }
            else if (controlInfo.ValueControlType == ValueControlType.Unassigned)
            {
                controlInfo.ValueControlType = IsNumeric(valueAttribute.AsString()) ? ValueControlType.NumericUpDown : ValueControlType.TextBox;
            }

            GetParameterMinMaxValues(controlInfo, parameter as DeviceParameter);
            controlInfo.Value = GetEditModeValue(controlInfo);
            controlInfo.ModifiedCv = valueAttribute.Modified;
            controlInfo.ModifiedFs = IsDifferentFromFactory(parameter, valueAttribute);
            controlInfo.ValueControlEnabled = true;
        }

        #endregion

        #region Values

        /// <summary>
        /// Value shown in the control while editing: the displayed text of the Value attribute
        /// (enumeration label, or number without unit). Null when the parameter is unknown.
        /// </summary>
        public virtual object GetEditModeValue(SketchviewControlInfo controlInfo)
        {
            if (controlInfo == null)
            {
                return null;
            }
            IAttribute valueAttribute = FindAttribute(controlInfo.ParameterCode, ValueAttributeId);
            if (valueAttribute == null)
            {
                return controlInfo.Value ?? string.Empty;
            }
            string displayed = valueAttribute.AsDisplayedValue() ?? string.Empty;
            if (valueAttribute is IEnumerableAttribute)
            {
                return displayed;
            }
            return Utilities.GetValueWithoutUnit(displayed);
        }

        /// <summary>
        /// Displayed text of an attribute of a parameter, followed by the unit when it is a number;
        /// empty when the attribute does not exist.
        /// </summary>
        public virtual string GetDisplayModeValue(string parameterId, string attributeId)
        {
            IAttribute attribute = FindAttribute(parameterId, attributeId);
            if (attribute == null)
            {
                return string.Empty;
            }
            string displayed = attribute.AsDisplayedValue() ?? string.Empty;
            if (IsNumeric(displayed))
            {
                string unit = ReadUnit(parameterId);
                if (!string.IsNullOrEmpty(unit))
                {
                    displayed = displayed + " " + unit;
                }
            }
            return displayed;
        }

        /// <summary>
        /// Writes the control's value to its parameter and returns the value now stored (edit
        /// mode). Nothing is written when isWritable is false, or when the value is unchanged and
        /// forceWrite is false.
        /// </summary>
        public virtual object WriteEditModeValue(SketchviewControlInfo controlInfo, bool forceWrite, bool isWritable)
        {
            if (controlInfo == null)
            {
                return null;
            }
            IAttribute valueAttribute = FindAttribute(controlInfo.ParameterCode, ValueAttributeId);
            if (valueAttribute == null)
            {
                return null;
            }
            string newText = controlInfo.Value != null ? Convert.ToString(controlInfo.Value, CultureInfo.InvariantCulture) : null;
            if (isWritable && newText != null)
            {
                object current = GetEditModeValue(controlInfo);
                string currentText = current != null ? Convert.ToString(current, CultureInfo.InvariantCulture) : null;
                if (forceWrite || !string.Equals(currentText, newText, StringComparison.Ordinal))
                {
                    bool written;
                    if (valueAttribute is IEnumerableAttribute)
                    {
                        written = WriteThroughParametersManager(valueAttribute, newText);
                    }
                    else
                    {
                        string raw = GetRawValueFromEditModeValue(newText, controlInfo.ParameterCode);
                        written = WriteThroughParametersManager(valueAttribute, raw);
                        if (!written)
                        {
                            written = WriteThroughParametersManager(valueAttribute, newText);
                        }
                    }
                    if (!written)
                    {
                        System.Diagnostics.Trace.WriteLine("SketchViewCommonBusinessPresenter: value '" + newText + "' refused for " + controlInfo.ParameterCode);
                    }
                }
            }
            return GetEditModeValue(controlInfo);
        }

        /// <summary>
        /// The edited text one step higher, written to the parameter when it stays within the
        /// maximum; otherwise the current text.
        /// </summary>
        public virtual object GetIncrementedEditModeValue(string parameterId, string currentValue)
        {
            return Step(parameterId, currentValue, 1m);
        }

        /// <summary>
        /// The edited text one step lower, written to the parameter when it stays within the
        /// minimum; otherwise the current text.
        /// </summary>
        public virtual object GetDecrementedEditModeValue(string parameterId, string currentValue)
        {
            return Step(parameterId, currentValue, -1m);
        }

        /// <summary>
        /// Raw text to store for a displayed value: the number without its unit.
        /// </summary>
        protected virtual string GetRawValueFromEditModeValue(string displayValue, string parameterId)
        {
            return Utilities.GetValueWithoutUnit(displayValue);
        }

        /// <summary>
        /// MinValue/MaxValue of the control from the parameter's MinValue/MaxValue attributes, or
        /// from the range of its Value attribute.
        /// </summary>
        protected virtual void GetParameterMinMaxValues(SketchviewControlInfo sketchviewControlInfo, DeviceParameter deviceParameter)
        {
            if (sketchviewControlInfo == null)
            {
                return;
            }
            string parameterId = sketchviewControlInfo.ParameterCode;
            IAttribute minAttribute = FindAttribute(parameterId, MinValueAttributeId);
            IAttribute maxAttribute = FindAttribute(parameterId, MaxValueAttributeId);
            if (minAttribute != null || maxAttribute != null)
            {
                if (minAttribute != null)
                {
                    sketchviewControlInfo.MinValue = Utilities.GetValueWithoutUnit(minAttribute.AsDisplayedValue());
                }
                if (maxAttribute != null)
                {
                    sketchviewControlInfo.MaxValue = Utilities.GetValueWithoutUnit(maxAttribute.AsDisplayedValue());
                }
                return;
            }
            IAttribute valueAttribute = FindAttribute(parameterId, ValueAttributeId);
            if (valueAttribute != null && valueAttribute.Range != null && !valueAttribute.Range.IsEmpty)
            {
                sketchviewControlInfo.MinValue = valueAttribute.Range.Min.ToString(CultureInfo.InvariantCulture);
                sketchviewControlInfo.MaxValue = valueAttribute.Range.Max.ToString(CultureInfo.InvariantCulture);
            }
        }

        /// <summary>Code of an enumeration label of a parameter's Value (null when unknown).</summary>
        public virtual string GetCodeOfEnumeration(string parameterCode, string displayedValue)
        {
            IEnumerableAttribute attribute = FindAttribute(parameterCode, ValueAttributeId) as IEnumerableAttribute;
            return attribute != null && displayedValue != null ? attribute.GetCodeValueFromDisplayedValue(displayedValue) : null;
        }

        /// <summary>Label of an enumeration code of a parameter's Value (null when unknown).</summary>
        public virtual string GetDisplayedValueOfCode(string parameterCode, string code)
        {
            IEnumerableAttribute attribute = FindAttribute(parameterCode, ValueAttributeId) as IEnumerableAttribute;
            return attribute != null && code != null ? attribute.GetDisplayedValueFromCode(code) : null;
        }

        /// <summary>
        /// Factory (default) value of a parameter as displayed text, or null when the parameter has
        /// none.
        /// </summary>
        public virtual string GetDefaultValue(string parameterCode)
        {
            IAttribute attribute = FindAttribute(parameterCode, FactoryValueAttributeId) ?? FindAttribute(parameterCode, DefaultValueAttributeId);
            if (attribute == null)
            {
                return null;
            }
            string text = attribute.AsDisplayedValue();
            IEnumerableAttribute valueAttribute = FindAttribute(parameterCode, ValueAttributeId) as IEnumerableAttribute;
            if (valueAttribute != null && text != null)
            {
                string label = valueAttribute.GetDisplayedValueFromCode(attribute.AsString());
                if (!string.IsNullOrEmpty(label))
                {
                    text = label;
                }
            }
            return text;
        }

        /// <summary>
        /// Code (stored text) of an attribute of a parameter: the attribute named by attributeId,
        /// Value when attributeId is empty.
        /// </summary>
        public virtual string GetEnumValueOfAttribute(string parameterCode, string attributeId)
        {
            IAttribute attribute = FindAttribute(parameterCode, string.IsNullOrEmpty(attributeId) ? ValueAttributeId : attributeId);
            return attribute != null ? attribute.AsString() : null;
        }

        #endregion

        #region Attributes

        /// <summary>
        /// Attribute of a parameter of the RAM configuration of the device model; when the
        /// parameter is not there, of the linked configuration.
        /// </summary>
        protected IAttribute GetAttributeOfParameterFromRam(string paramId, string attrId)
        {
            if (string.IsNullOrEmpty(paramId) || string.IsNullOrEmpty(attrId))
            {
                return null;
            }
            IModel model = DeviceModel;
            IConfiguration ram = model != null ? model.GetConfiguration(RamConfigurationId) : null;
            IParameter parameter = ram != null ? ram.GetParameter(paramId) : null;
            if (parameter == null)
            {
                return GetAttributeOfParameterFromLinkedConf(paramId, attrId);
            }
            return parameter.GetAttribute(attrId);
        }

        /// <summary>Attribute of a parameter of LinkedConfiguration (null when either is missing).</summary>
        protected IAttribute GetAttributeOfParameterFromLinkedConf(string paramId, string attrId)
        {
            if (LinkedConfiguration == null || string.IsNullOrEmpty(paramId) || string.IsNullOrEmpty(attrId))
            {
                return null;
            }
            IParameter parameter = LinkedConfiguration.GetParameter(paramId);
            return parameter != null ? parameter.GetAttribute(attrId) : null;
        }

        /// <summary>Linked configuration first, then the RAM configuration.</summary>
        private IAttribute FindAttribute(string paramId, string attrId)
        {
            return GetAttributeOfParameterFromLinkedConf(paramId, attrId) ?? GetAttributeOfParameterFromRam(paramId, attrId);
        }

        #endregion

        #region Notifications

        /// <summary>Linker notifications are handled like watched attribute changes.</summary>
        public override void NotificationLinkedDataHasChanged(object objectId, object newValue)
        {
            OnNotificationLinkedDataHasChanged(objectId as string, newValue);
        }

        /// <summary>
        /// A value of the control id changed: the control's info is refreshed from the model (or
        /// takes value when its parameter is unknown) and sent to the page as "SetControlValue".
        /// </summary>
        protected virtual void OnNotificationLinkedDataHasChanged(string id, object value)
        {
            if (string.IsNullOrEmpty(id))
            {
                return;
            }
            SketchviewControlInfo controlInfo;
            lock (sync)
            {
                sketchviewControlsInfo.TryGetValue(id, out controlInfo);
            }
            if (controlInfo == null)
            {
                return;
            }
            IAttribute valueAttribute = FindAttribute(controlInfo.ParameterCode, ValueAttributeId);
            if (valueAttribute != null)
            {
                IParameter parameter = valueAttribute.Parent as IParameter;
                controlInfo.Value = GetEditModeValue(controlInfo);
                controlInfo.ModifiedCv = valueAttribute.Modified;
                if (parameter != null)
                {
                    controlInfo.ModifiedFs = IsDifferentFromFactory(parameter, valueAttribute);
                }
            }
            else if (value != null)
            {
                controlInfo.Value = value;
            }
            NotifyHMIEventOccured(new UiEventMessage[] { new EventInfo(panelId) { InfoId = EVENT_SET_CONTROL_VALUE, Value = controlInfo } });
        }

        #endregion

        #region Monitoring service

        private string monitoringLauncherId;
        private string monitoringServiceId;
        private string monitoringTabName;
        private IAttribute activeTabAttribute;

        /// <summary>
        /// Starts the panel's monitoring service through its launcher (a synchronous service of the
        /// drive) and, when a tab is named, pauses it while another tab is shown. True when the
        /// launcher ran.
        /// </summary>
        protected virtual bool StartMonitoringService(string launcherId, string serviceId, string tabName)
        {
            if (string.IsNullOrEmpty(launcherId) || _deviceBrick == null || !_deviceBrick.SynchronousServiceExists(launcherId))
            {
                return false;
            }
            StopMonitoringService();
            object[] result = _deviceBrick.ExecuteSynchronousDeviceService(launcherId);
            bool started = result == null || result.Length == 0 || !(result[0] is bool) || (bool)result[0];
            if (!started)
            {
                return false;
            }
            monitoringLauncherId = launcherId;
            monitoringServiceId = serviceId;
            monitoringTabName = tabName;
            DeviceBrick systemDevice = !string.IsNullOrEmpty(tabName) && !string.IsNullOrEmpty(serviceId) && kernel.ElementsProvider != null
                ? kernel.ElementsProvider.GetElement<DeviceBrick>(kernel.DomainId + SystemDeviceElementId)
                : null;
            if (systemDevice != null && systemDevice.ExtraDataParametersManager != null)
            {
                activeTabAttribute = systemDevice.ExtraDataParametersManager.GetAttribute(ActiveTabPath);
                if (activeTabAttribute != null)
                {
                    activeTabAttribute.ValueChanged += OnActiveTabChanged;
                }
            }
            return true;
        }

        /// <summary>Ends the monitoring service started by StartMonitoringService (nothing when none runs).</summary>
        protected virtual void StopMonitoringService()
        {
            if (activeTabAttribute != null)
            {
                activeTabAttribute.ValueChanged -= OnActiveTabChanged;
                activeTabAttribute = null;
            }
            string launcherId = monitoringLauncherId;
            monitoringLauncherId = null;
            if (!string.IsNullOrEmpty(launcherId) && _deviceBrick != null && _deviceBrick.SynchronousServiceExists(launcherId))
            {
                _deviceBrick.EndSynchronousDeviceService(launcherId);
            }
        }

        private void OnActiveTabChanged(object sender, IAttribute attribute)
        {
            string serviceId = monitoringServiceId;
            if (string.IsNullOrEmpty(serviceId) || kernel == null || kernel.ServicesManager == null || attribute == null)
            {
                return;
            }
            if (string.Equals(attribute.AsString(), monitoringTabName, StringComparison.Ordinal))
            {
                kernel.ServicesManager.Continue(serviceId);
            }
            else
            {
                kernel.ServicesManager.Pause(serviceId);
            }
        }

        #endregion

        #region Helpers

        private SketchviewControlInfo WriteControl(SketchviewControlInfo controlInfo)
        {
            SketchviewControlInfo known;
            lock (sync)
            {
                sketchviewControlsInfo.TryGetValue(controlInfo.Id ?? string.Empty, out known);
            }
            IParameter parameter = LinkedConfiguration != null && controlInfo.ParameterCode != null ? LinkedConfiguration.GetParameter(controlInfo.ParameterCode) : null;
            object written = WriteEditModeValue(controlInfo, false, controlInfo.ValueControlEnabled || known == null || known.ValueControlEnabled);
            if (written != null)
            {
                controlInfo.Value = written;
            }
            IAttribute valueAttribute = FindAttribute(controlInfo.ParameterCode, ValueAttributeId);
            if (valueAttribute != null)
            {
                controlInfo.ModifiedCv = valueAttribute.Modified;
                if (parameter != null)
                {
                    controlInfo.ModifiedFs = IsDifferentFromFactory(parameter, valueAttribute);
                }
            }
            if (known != null && !ReferenceEquals(known, controlInfo))
            {
                known.Value = controlInfo.Value;
                known.ModifiedCv = controlInfo.ModifiedCv;
                known.ModifiedFs = controlInfo.ModifiedFs;
            }
            return controlInfo;
        }

        private object Step(string parameterId, string currentValue, decimal direction)
        {
            decimal current;
            string text = Utilities.GetValueWithoutUnit(currentValue);
            if (!decimal.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out current)
                && !decimal.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out current))
            {
                return currentValue;
            }
            int decimals = CountDecimals(text);
            decimal step = 1m;
            for (int i = 0; i < decimals; i++)
            {
                step /= 10m;
            }
            decimal next = current + direction * step;

            SketchviewControlInfo range = new SketchviewControlInfo { Id = parameterId, ParameterCode = parameterId };
            IParameter parameter = LinkedConfiguration != null && parameterId != null ? LinkedConfiguration.GetParameter(parameterId) : null;
            GetParameterMinMaxValues(range, parameter as DeviceParameter);
            decimal limit;
            if (direction > 0 && range.MaxValue != null && decimal.TryParse(Utilities.GetValueWithoutUnit(Convert.ToString(range.MaxValue, CultureInfo.InvariantCulture)), NumberStyles.Float, CultureInfo.InvariantCulture, out limit) && next > limit)
            {
                return currentValue;
            }
            if (direction < 0 && range.MinValue != null && decimal.TryParse(Utilities.GetValueWithoutUnit(Convert.ToString(range.MinValue, CultureInfo.InvariantCulture)), NumberStyles.Float, CultureInfo.InvariantCulture, out limit) && next < limit)
            {
                return currentValue;
            }
            string nextText = next.ToString("F" + decimals, CultureInfo.InvariantCulture);
            IAttribute valueAttribute = FindAttribute(parameterId, ValueAttributeId);
            if (valueAttribute != null)
            {
                WriteThroughParametersManager(valueAttribute, GetRawValueFromEditModeValue(nextText, parameterId));
            }
            return nextText;
        }

        /// <summary>
        /// Writes an edit-mode value through the "ParametersManagerServices" service, which records the edit
        /// for the action area's Apply and Cancel and raises the Environment's IsEditing.
        /// </summary>
        private bool WriteThroughParametersManager(IAttribute valueAttribute, string editModeValue)
        {
            object[] written = kernel.ServicesManager.ExecuteInternalService(ParametersManager.Services.ParametersManagerServices.ServiceId,
                ParametersManager.Services.PMServicesType.SetDisplayedValueToModified, valueAttribute, editModeValue);
            return written != null && written.Length > 0 && true.Equals(written[0]);
        }

        private static int CountDecimals(string text)
        {
            int separator = text.IndexOfAny(new[] { '.', ',' });
            return separator < 0 ? 0 : text.Length - separator - 1;
        }

        private static bool IsNumeric(string text)
        {
            decimal number;
            return !string.IsNullOrEmpty(text) && decimal.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number);
        }

        private static string ReadText(IParameter parameter, string attributeId)
        {
            IAttribute attribute = parameter.GetAttribute(attributeId);
            string text = attribute != null ? attribute.AsDisplayedValue() : null;
            return string.IsNullOrEmpty(text) ? null : text;
        }

        private string ReadUnit(string parameterId)
        {
            IAttribute unit = FindAttribute(parameterId, UnitAttributeId) ?? FindAttribute(parameterId, UnitLabelAttributeId);
            return unit != null ? unit.AsDisplayedValue() : null;
        }

        private static bool IsDifferentFromFactory(IParameter parameter, IAttribute valueAttribute)
        {
            IAttribute factory = parameter.GetAttribute(FactoryValueAttributeId);
            if (factory == null)
            {
                return false;
            }
            return !string.Equals(factory.AsString(), valueAttribute.AsString(), StringComparison.Ordinal);
        }

        private void Watch(string controlId, string parameterCode)
        {
            IAttribute valueAttribute = FindAttribute(parameterCode, ValueAttributeId);
            if (valueAttribute == null)
            {
                return;
            }
            bool subscribe;
            lock (sync)
            {
                if (watchedAttributes.ContainsKey(controlId))
                {
                    return;
                }
                // One subscription per attribute, however many controls show it.
                subscribe = !watchedAttributes.ContainsValue(valueAttribute);
                watchedAttributes[controlId] = valueAttribute;
            }
            if (subscribe)
            {
                valueAttribute.ValueChanged += OnWatchedValueChanged;
            }
        }

        private void UnwatchAll()
        {
            List<IAttribute> attributes = new List<IAttribute>();
            lock (sync)
            {
                foreach (IAttribute attribute in watchedAttributes.Values)
                {
                    if (!attributes.Contains(attribute))
                    {
                        attributes.Add(attribute);
                    }
                }
                watchedAttributes.Clear();
            }
            foreach (IAttribute attribute in attributes)
            {
                attribute.ValueChanged -= OnWatchedValueChanged;
            }
        }

        private void OnWatchedValueChanged(object sender, IAttribute attribute)
        {
            List<string> controls = new List<string>();
            lock (sync)
            {
                foreach (KeyValuePair<string, IAttribute> entry in watchedAttributes)
                {
                    if (ReferenceEquals(entry.Value, attribute))
                    {
                        controls.Add(entry.Key);
                    }
                }
            }
            foreach (string controlId in controls)
            {
                OnNotificationLinkedDataHasChanged(controlId, attribute.AsObject());
            }
        }

        #endregion
    }
}
