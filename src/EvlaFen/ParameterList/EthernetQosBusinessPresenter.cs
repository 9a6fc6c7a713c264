/*
 * Presents the QOS configuration of the device parameter model to the HMI and keeps the two in
 * step. InitializePresenter finds the device parameters brick and loads its "QOS" configuration,
 * which every later read and write goes through. A "GetQOSInfo" request builds one entry per
 * control from that configuration. While doing so, it subscribes change handlers on each
 * parameter's Value attribute and on that attribute's ModifiedFS property. SetInfo requests write
 * the HMI's strings back into the same parameters. When the model changes, the handlers refresh
 * the ModifiedFS flag and push HMIEventMessage notifications, so these handlers send events only
 * after a "GetQOSInfo" request has subscribed them.
 */
using System.Collections.Generic;
using CommonDtmShared.Ethernet;
using CalveRen;
using static CalveRen.QOSInfo;
using GUIDeviceLibrary.SketchView;
using KernelInterfaces.Techno;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Attributes.Enum;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Parameters;
using UIMessagesLibrary.UISpecificMessages;

namespace EvlaFen.ParameterList
{
    /// <summary>
    /// The Ethernet QOS business presenter.
    /// </summary>
    // ReSharper disable once RedundantExtendsListEntry
    public class EthernetQosBusinessPresenter : SketchViewBaseBusinessPresenter
    {
        #region Private members

        /// <summary>
        /// Last displayed value of each enum control, keyed by parameter id. Only EnumValueChanged
        /// fills it, but the whole dictionary is sent with every value-change event, numeric ones
        /// included, so a numeric event carries whatever enum values were cached so far.
        /// </summary>
        private readonly Dictionary<string, object> _controls = new Dictionary<string, object>();
        /// <summary>
        /// Set by LoadConfiguration from the "DeviceParameters" model. While it is null,
        /// UpdateEnumeratorParamValueToModel returns false without touching anything.
        /// </summary>
        protected IConfiguration QosConfiguration;
        /// <summary>
        /// Chooses between the two ChangeFrom overloads when writing. It also chooses between two
        /// sources of the modified flag: the ModifiedFS property, or the Value attribute's own
        /// Modified.
        /// </summary>
        private bool _isDirectMode;
        /// <summary>
        /// Device parameters brick resolved at kernel.DomainId + DeviceModuleElementId; if it is
        /// null, LoadConfiguration fails.
        /// </summary>
        private ParametersManagerBrick _devicePm;
        /// <summary>
        /// These element ids are relative; InitializePresenter prefixes them with kernel.DomainId
        /// before lookup.
        /// </summary>
        private const string DeviceModuleElementId = "#DEV#Drive#DeviceModule.CD.ParameterModel";
        private const string EnvironmentModuleElementId = "#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
        private const string SystemModuleElementId = "#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel";
        private const string ValueAttribute = "Value";
        private const string DeviceParametersModel = "DeviceParameters";
        /// <summary>
        /// Looked up in InitializePresenter from the environment module brick through
        /// SynchronizedPath.
        /// </summary>
        private IAttribute _synchronizedAttribute;
        private const string SynchronizedPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value";
        private const string SynchronizedAttributeEnumYes = "YES";
        private IAttribute _optionBoard1NameAttr;
        private IAttribute _optionBoard2NameAttr;
        /// <summary>
        /// Name of the property, held on each Value attribute, that carries the modified flag shown
        /// in the HMI. UpdateParameterValueProperty writes it and ModifiedOnValueChanged watches
        /// it.
        /// </summary>
        private const string ModifiedFsAttr = "ModifiedFS";
        /// <summary>
        /// Both fields are overwritten by each Get...ControlValueFromModel call. After GetQOSInfo
        /// they hold the attributes of the last parameter read, which is "EnableQOS" because of the
        /// final "EnableIEEE" entry.
        /// </summary>
        private IAttribute _valueAttrib;
        private IAttribute _modifiedFsAttrib;

        #endregion

        #region Configuration Access

        public override bool InitializePresenter(string id)
        {
            // Both lookups happen before the configuration load because LoadConfiguration reads
            // _devicePm.
            _devicePm = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(kernel.DomainId + DeviceModuleElementId);
            _synchronizedAttribute = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(kernel.DomainId + EnvironmentModuleElementId).GetAttribute(SynchronizedPath);
            // The non-short-circuit & makes base.InitializePresenter run even when
            // LoadConfiguration fails; the result is true only if both succeed.
            return LoadConfiguration() & base.InitializePresenter(id);
        }

        /// <summary>
        /// Load the Qos configuration
        /// </summary>
        /// <returns></returns>
        private bool LoadConfiguration()
        {
            // Succeeds only when the brick exists and its "DeviceParameters" model has a "QOS"
            // configuration; in every other case the result is false.
            if (_devicePm != null)
            {
                QosConfiguration = _devicePm.GetModel(DeviceParametersModel).GetConfiguration("QOS");

                if (QosConfiguration != null)
                {
                    return true;
                }
            }

            return false;
        }

        protected override UiResponseMessage GetInfoIdValue(string infoId)
        {
            // An empty or null id yields no response at all. Every other id gets a GetInfoRsp, but
            // only "GetQOSInfo" fills Value; any other id comes back with Value unset.
            if (string.IsNullOrEmpty(infoId))
            {
                return null;
            }

            var getInfoResponse = new GetInfoRsp(panelId) { InfoId = infoId };

            if (infoId == "GetQOSInfo")
            {
                getInfoResponse.Value = GetQOSInfo();
            }

            return getInfoResponse;
        }

        /// <summary>
        /// Treat a request and produce a response
        /// </summary>
        /// <param name="request">The request</param>
        /// <returns>The response or null</returns>
        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            // GetInfo requests other than "IsPS3FDT" are answered here, and "IsPS3FDT" is left to
            // the base class. SetInfo requests go to GetSetInfoIdValue, and any other request type
            // returns null.
            UiResponseMessage response = null;

            var getInfoRequest = request as GetInfoRqst;
            if (getInfoRequest != null)
            {
                if (getInfoRequest.InfoId != "IsPS3FDT")
                {
                    response = GetInfoIdValue(getInfoRequest.InfoId);
                }
                else if (getInfoRequest.InfoId == "IsPS3FDT")
                {
                    response = base.GetInfoIdValue(getInfoRequest.InfoId);
                }
            }

            if (request is SetInfoRqst)
            {
                response = GetSetInfoIdValue(request as SetInfoRqst);
            }

            return response;
        }

        #region Access device parameters

        /// <summary>
        /// Update parameter value to the device model
        /// </summary>
        /// <param name="enumerableParameterId">parameter ID</param>
        /// <param name="paramValueToUpdate">parameter value</param>
        /// <returns>True if value was updated in model</returns>
        protected bool UpdateEnumeratorParamValueToModel(string enumerableParameterId, string paramValueToUpdate)
        {
            // Writes a string into the Value attribute of a QOS parameter. Enumerable attributes
            // use ChangeFromDisplayedString, and all others use ChangeFrom. In direct mode both
            // calls pass false as an extra argument; otherwise the overload without it is used.
            // The result is false when the configuration, the parameter or the Value attribute is
            // missing, or when the change call itself returns false.
            var result = false;
            if (QosConfiguration != null)
            {
                var parameterToUpdate = QosConfiguration.GetParameter(enumerableParameterId);
                if (parameterToUpdate != null)
                {
                    if (parameterToUpdate.GetAttribute(ValueAttribute) is IEnumerableAttribute)
                    {
                        if (_isDirectMode)
                            result = parameterToUpdate.GetAttribute(ValueAttribute).ChangeFromDisplayedString(this, paramValueToUpdate, false);
                        else
                            result = parameterToUpdate.GetAttribute(ValueAttribute).ChangeFromDisplayedString(this, paramValueToUpdate);
                    }
                    else
                    {
                        var attribute = parameterToUpdate.GetAttribute(ValueAttribute);
                        if (attribute != null)
                        {
                            if (_isDirectMode)
                                result = attribute.ChangeFrom(this, paramValueToUpdate, false);
                            else
                                result = attribute.ChangeFrom(this, paramValueToUpdate);
                        }
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Update enum parameters string values to parameters manager model
        /// </summary>
        /// <param name="value">control value. contains end enum or string value</param>
        /// <param name="parameterId">parameter ID</param>
        /// <returns>True if value update is successful</returns>
        private bool UpdateEnumParamValues(object value, string parameterId)
        {
            // Anything that is not a non-empty string, such as null, a number or "", yields false
            // and leaves the model unchanged. Numeric parameters such as "LowPriority" also come
            // through here.
            var enumValue = value as string;
            bool updatedSuccess = false;
            if (!string.IsNullOrEmpty(enumValue))
            {
                updatedSuccess = UpdateEnumeratorParamValueToModel(parameterId, enumValue);
            }
            return updatedSuccess;
        }

        /// <summary>
        /// Update parameter control setting
        /// </summary>
        /// <param name="setInfoRqst">HMI request</param>
        /// <returns></returns>
        private UiResponseMessage GetSetInfoIdValue(SetInfoRqst setInfoRqst)
        {
            // A request with no id gets no response.
            if (string.IsNullOrEmpty(setInfoRqst.InfoId))
            {
                return null;
            }

            // Each of the six known ids writes the parameter of the same name. An unknown id still
            // gets a response, with Success left at its default.
            var setInfoResponse = new SetInfoRsp(panelId) { InfoId = setInfoRqst.InfoId };
            switch (setInfoRqst.InfoId)
            {
                case "EnableQOS":
                    setInfoResponse.Success = UpdateEnumParamValues(setInfoRqst.Value, "EnableQOS");
                    break;

                case "SchedulePriority":
                    setInfoResponse.Success = UpdateEnumParamValues(setInfoRqst.Value, "SchedulePriority");
                    break;

                case "UrgentPriority":
                    setInfoResponse.Success = UpdateEnumParamValues(setInfoRqst.Value, "UrgentPriority");
                    break;

                case "HighPriority":
                    setInfoResponse.Success = UpdateEnumParamValues(setInfoRqst.Value, "HighPriority");
                    break;

                case "LowPriority":
                    setInfoResponse.Success = UpdateEnumParamValues(setInfoRqst.Value, "LowPriority");
                    break;

                case "ExplicitMessage":
                    setInfoResponse.Success = UpdateEnumParamValues(setInfoRqst.Value, "ExplicitMessage");
                    break;
            }

            return setInfoResponse;
        }

        /// <summary>
        /// Handler subscribed by GetControlValueFromModel on enumerable Value attributes.
        /// </summary>
        private void EnumValueChanged(object sender, IAttribute attribute)
        {
            // paramId is the changed attribute's own id and is sent as the event id, while the
            // switch keys on the id of the attribute's parent parameter.
            var paramId = attribute.Id;
            var stringvalue = attribute.AsDisplayedValue();
            // Only the six QOS ids are cached. A change on any other parameter still refreshes
            // ModifiedFS and sends an event, with the cache unchanged.
            switch (attribute.Parent.Id)
            {
                case "EnableQOS":
                    _controls["EnableQOS"] = stringvalue;
                    break;

                case "SchedulePriority":
                    _controls["SchedulePriority"] = stringvalue;
                    break;

                case "UrgentPriority":
                    _controls["UrgentPriority"] = stringvalue;
                    break;

                case "HighPriority":
                    _controls["HighPriority"] = stringvalue;
                    break;

                case "LowPriority":
                    _controls["LowPriority"] = stringvalue;
                    break;

                case "ExplicitMessage":
                    _controls["ExplicitMessage"] = stringvalue;
                    break;
            }

            // Refreshes the ModifiedFS flag from the new displayed value before the HMI is
            // notified.
            UpdateParameterValueProperty(attribute.Parent as IParameter, stringvalue);

            // Send the event
            NotifyHMIEventOccured(new HMIEventMessage(panelId, paramId, _controls));
        }

        /// <summary>
        /// Gets parameter modified value event notification info which is interpretable in HMI 
        /// </summary>
        /// <param name="paramId">parameter ID</param>
        /// <param name="modifiedFsAttribValue">modified attribute value</param>
        /// <returns>modified parameter value event notification info</returns>
        private ModifiedValueControlInfo GetModifiedEventNotificationInfo(string paramId, bool modifiedFsAttribValue)
        {
            // Maps a parameter id to the HMI control of the same name. Ids outside the six QOS
            // controls leave uiControl unset but still carry the flag and the current mode.
            var modifiedValueControlInfo = new ModifiedValueControlInfo();
            switch (paramId)
            {
                case "EnableQOS":
                    modifiedValueControlInfo.uiControl = "EnableQOS";
                    break;

                case "SchedulePriority":
                    modifiedValueControlInfo.uiControl = "SchedulePriority";
                    break;

                case "UrgentPriority":
                    modifiedValueControlInfo.uiControl = "UrgentPriority";
                    break;

                case "HighPriority":
                    modifiedValueControlInfo.uiControl = "HighPriority";
                    break;

                case "LowPriority":
                    modifiedValueControlInfo.uiControl = "LowPriority";
                    break;

                case "ExplicitMessage":
                    modifiedValueControlInfo.uiControl = "ExplicitMessage";
                    break;
            }

            modifiedValueControlInfo.modifiedValue = modifiedFsAttribValue;
            modifiedValueControlInfo.isDirectMode = _isDirectMode;

            return modifiedValueControlInfo;
        }

        /// <summary>
        /// The value on the parameter property is updated.
        /// </summary>
        /// <param name="parameter"> Parameter whose property value is updated.</param>
        /// <param name="changedValue">Changed value of the parameter</param>
        public void UpdateParameterValueProperty(IParameter parameter, string changedValue)
        {
            // The ModifiedFS property receives one of two values. Outside direct mode it gets the
            // Value attribute's own Modified flag. In direct mode it gets whether changedValue
            // differs from the displayed FactoryValue; for example, a FactoryValue shown as "0"
            // and a changed value "3" set it to true. Without a parameter, Value attribute or
            // ModifiedFS property, nothing is written.
            IAttribute propertyModified = null;
            IExtendedAttribute attributeValue = null;
            var isModifiedInDirectMode = false;
            IAttribute factoryValueAttribute = null;

            if (parameter != null)
            {
                attributeValue = parameter.GetAttribute(ValueAttribute);
                if (attributeValue != null)
                {
                    propertyModified = attributeValue.GetProperty(ModifiedFsAttr);
                }

                factoryValueAttribute = parameter.GetAttribute("FactoryValue");
                // Without a FactoryValue attribute, direct mode reports the parameter as
                // unmodified.
                if (factoryValueAttribute != null && _isDirectMode)
                {
                    isModifiedInDirectMode = IsDifferentFromFactoryValue(factoryValueAttribute, changedValue);
                }
            }

            if (propertyModified != null)
            {
                if (!_isDirectMode)
                {
                    propertyModified.ChangeFrom(this, attributeValue.Modified, true);
                }
                else
                {
                    propertyModified.ChangeFrom(this, isModifiedInDirectMode, true);
                }
            }
        }

        /// <summary>
        /// Determine if parameter value is different from factory value
        /// </summary>
        /// <param name="attribute">factory value attribute of the parameter</param>
        /// <param name="value">parameter value</param>
        /// <returns>True if parameter value different from factory value</returns>
        private bool IsDifferentFromFactoryValue(IAttribute attribute, string value)
        {
            var isModified = false;
            // A missing attribute or an empty value counts as not modified. Otherwise an ordinal
            // string comparison of displayed values decides, so "3" and "3.0" count as different.
            if (attribute != null && !string.IsNullOrEmpty(value))
            {
                isModified = attribute.AsDisplayedValue() != value;
            }
            return isModified;
        }

        /// <summary>
        /// Handler for numeric Value attributes. Unlike EnumValueChanged it does not update
        /// _controls, so its event carries only the enum values cached so far.
        /// </summary>
        private void NumericValueChanged(object sender, IAttribute attribute)
        {
            var paramId = attribute.Id;
            var stringValue = attribute.AsDisplayedValue();

            UpdateParameterValueProperty(attribute.Parent as IParameter, stringValue);

            // Send the event
            NotifyHMIEventOccured(new HMIEventMessage(panelId, paramId, _controls));
        }

        /// <summary>
        /// Get qosinfo value for numeric parameters
        /// </summary>
        /// <param name="parameterId">id of the parameter</param>
        /// <returns>qos info value</returns>
        private QOSInfoObject GetNumericControlValueFromModel(string parameterId)
        {
            // Reads the current displayed value and modified flag of a numeric parameter and
            // subscribes the value and ModifiedFS handlers on it. It returns null when the
            // parameter, its Value attribute or its ModifiedFS property is missing, so the
            // matching HMI entry then has a null Value. uiControl and uiValue stay unset, unlike
            // in the enum variant.
            QOSInfoObject result = null;
            var qosParam = QosConfiguration.GetParameter(parameterId);
            if (qosParam != null)
            {
                _valueAttrib = qosParam.GetAttribute(ValueAttribute);
                if (_valueAttrib != null)
                {
                    // The handler is removed before it is added, so repeated "GetQOSInfo" requests
                    // keep a single handler for the same parameter.
                    _valueAttrib.ValueChanged -= NumericValueChanged;
                    _valueAttrib.ValueChanged += NumericValueChanged;
                    var value = _valueAttrib.AsDisplayedValue();

                    _modifiedFsAttrib = qosParam.GetAttribute(ValueAttribute).GetProperty(ModifiedFsAttr);
                    if (_modifiedFsAttrib != null)
                    {
                        // The same remove-then-add pattern keeps a single ModifiedOnValueChanged
                        // handler per ModifiedFS property across repeated requests.
                        _modifiedFsAttrib.ValueChanged -= ModifiedOnValueChanged;
                        _modifiedFsAttrib.ValueChanged += ModifiedOnValueChanged;

                        var modifiedFsAttribValue = false;
                        // In direct mode the stored ModifiedFS property is reported; otherwise the
                        // Value attribute's Modified flag is used.
                        if (_isDirectMode)
                        {
                            modifiedFsAttribValue = _modifiedFsAttrib.AsBoolean();
                        }
                        else
                        {
                            modifiedFsAttribValue = _valueAttrib.Modified;
                        }

                        result = new QOSInfoObject
                        {
                            isDirectMode = _isDirectMode,
                            modifiedValue = modifiedFsAttribValue,
                            currentValue = value
                        };
                    }
                }
            }

            return result;
        }

        private void ModifiedOnValueChanged(object sender, IAttribute attribute)
        {
            // ModifiedFS is a property of the Value attribute, which belongs to the parameter, so
            // two Parent steps reach the parameter id that selects the HMI control.
            var parameterName = attribute.Parent.Parent.Id;

            bool modifiedFSAttribValue = attribute.AsBoolean();

            ModifiedValueControlInfo modifiedValueControlInfo = GetModifiedEventNotificationInfo(parameterName, modifiedFSAttribValue);

            NotifyHMIEventOccured(new HMIEventMessage(panelId, "ModifiedFSValueChange", modifiedValueControlInfo));
        }

        /// <summary>
        /// Get qosinfo object for enum parameters
        /// </summary>
        /// <param name="parameterId">id of the parameter</param>
        /// <returns>qos info value</returns>
        private QOSInfoObject GetControlValueFromModel(string parameterId)
        {
            // Enum counterpart of GetNumericControlValueFromModel. It also returns the list of
            // displayed choices and names the control by parameterId. The result is null when the
            // parameter is missing or its Value attribute is not enumerable.
            QOSInfoObject result = null;
            var qosParam = QosConfiguration.GetParameter(parameterId);
            if (qosParam != null)
            {
                var valueAttr = qosParam.GetAttribute(ValueAttribute) as IEnumerableAttribute;
                _valueAttrib = valueAttr as IAttribute;
                if (valueAttr != null && _valueAttrib != null)
                {
                    _valueAttrib.ValueChanged -= EnumValueChanged;
                    _valueAttrib.ValueChanged += EnumValueChanged;
                    // The as-cast yields null when the possible values are not a List<string>, and
                    // uiValue is then sent as null.
                    var possibleValues = valueAttr.GetPossibleDisplayedValues() as List<string>;
                    var value = _valueAttrib.AsDisplayedValue();

                    _modifiedFsAttrib = qosParam.GetAttribute(ValueAttribute).GetProperty(ModifiedFsAttr);
                    _modifiedFsAttrib.ValueChanged -= ModifiedOnValueChanged;
                    _modifiedFsAttrib.ValueChanged += ModifiedOnValueChanged;

                    var modifiedFsAttribValue = false;
                    // Same choice of modified-flag source as in the numeric variant.
                    if(_isDirectMode)
                    {
                        modifiedFsAttribValue = _modifiedFsAttrib.AsBoolean();
                    }
                    else
                    {
                        modifiedFsAttribValue = _valueAttrib.Modified;
                    }

                    result = new QOSInfoObject
                    {
                        isDirectMode = _isDirectMode,
                        modifiedValue = modifiedFsAttribValue,
                        uiControl = parameterId,
                        uiValue = possibleValues,
                        currentValue = value
                    };
                }
            }
            return result;
        }
        #endregion

        /// <summary>
        /// Produce the QOS options
        /// </summary>
        /// <returns>The QOS options</returns>
        private List<GetInfoRsp> GetQOSInfo()
        {
            // "EnableIEEE" is answered from the "EnableQOS" parameter, so both entries show the
            // same value.
            return new List<GetInfoRsp>
            {
                new GetInfoRsp(panelId) { InfoId = "EnableQOS", Value = GetControlValueFromModel("EnableQOS") },

                new GetInfoRsp(panelId) { InfoId = "SchedulePriority", Value = GetNumericControlValueFromModel("SchedulePriority") },

                new GetInfoRsp(panelId) { InfoId = "UrgentPriority", Value = GetNumericControlValueFromModel("UrgentPriority") },

                new GetInfoRsp(panelId) { InfoId = "HighPriority", Value = GetNumericControlValueFromModel("HighPriority") },

                new GetInfoRsp(panelId) { InfoId = "LowPriority", Value = GetNumericControlValueFromModel("LowPriority") },

                new GetInfoRsp(panelId) { InfoId = "ExplicitMessage", Value = GetNumericControlValueFromModel("ExplicitMessage") },

                new GetInfoRsp(panelId) { InfoId = "EnableIEEE", Value = GetControlValueFromModel("EnableQOS") }
            };
        }

        #endregion
    }
}
