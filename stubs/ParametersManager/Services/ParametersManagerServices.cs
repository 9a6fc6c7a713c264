// Stand-in for the missing framework's parameter model: ParametersManagerServices, the "ParametersManagerServices" synchronous service (value conversions, edit/apply/cancel of parameter changes).
using System;
using System.Collections.Generic;
using System.Globalization;
using ArchitectureLayer.Services;
using KernelInterfaces.Techno;
using ParametersManager.Architecture;
using ParametersManager.Descriptors.DataTypes;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Attributes.Enum;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Parameters;

namespace ParametersManager.Services
{
    /// <summary>
    /// Service "ParametersManagerServices": the first argument is a PMServicesType, the next ones
    /// its operands. Keeps the attributes changed through the edit mode (and raises the Environment's
    /// IsEditing) so that an apply (CHANGE_PARAMETERS) persists them, and writes them to the device
    /// ("WriteSynchronizedParameters") while the project is synchronized, and a cancel
    /// (SendUserCancelModificationRequest) puts their previous values back and lowers IsEditing.
    /// </summary>
    public class ParametersManagerServices : SynchronousService
    {
        public const string ServiceId = "ParametersManagerServices";
        private const string IsEditingPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#IsEditing";
        private const string WriteSynchronizedParametersServiceId = "WriteSynchronizedParameters";

        private readonly List<IAttribute> modifiedAttributes = new List<IAttribute>();
        private readonly Dictionary<IAttribute, string> valuesBeforeEdit = new Dictionary<IAttribute, string>();
        private TypeOfDatasetChange lastTypeOfDatasetChange = TypeOfDatasetChange.NothingChanged;

        public ParametersManagerServices(IServiceOwner serviceOwner)
            : base(ServiceId, serviceOwner)
        {
        }

        /// <summary>While true, the changes are gathered and reported later.</summary>
        public bool DelayNotificationsToContainer { get; set; }

        /// <summary>Set by a subclass when a persisted value changed while the notifications were delayed.</summary>
        protected bool valueChangedWhenNotificationDelayed;

        /// <summary>The project's synchronization state (Environment "Synchronized": "YES" while connected).</summary>
        protected IAttribute synchroModeAttr
        {
            get { return this.EnvironmentAttribute("MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value"); }
        }

        /// <summary>The DTM mode of the project (Environment "DtmMode": DIRECT_MODE, BLOCKED_MODE or empty).</summary>
        protected string dtmMode
        {
            get
            {
                IAttribute mode = this.EnvironmentAttribute("MDL#Environment|CFG#ApplicativeStates|ATB#DtmMode");
                return mode != null ? mode.AsString() : null;
            }
        }

        private IAttribute EnvironmentAttribute(string path)
        {
            string id = this.kernel.DomainId + "#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
            ParametersManagerBrick environment = this.kernel.ElementsProvider.ContainsElement(id) ? this.kernel.ElementsProvider.GetElement<ParametersManagerBrick>(id) : null;
            return environment != null ? environment.GetElement(path) as IAttribute : null;
        }

        protected override object[] DoExecute(params object[] arguments)
        {
            if (arguments == null || arguments.Length == 0 || !(arguments[0] is PMServicesType || arguments[0] is int))
            {
                return new object[0];
            }
            PMServicesType request = (PMServicesType)Convert.ToInt32(arguments[0], CultureInfo.InvariantCulture);
            IAttribute attribute = arguments.Length > 1 ? arguments[1] as IAttribute : null;
            string text = arguments.Length > 2 && arguments[2] != null ? Convert.ToString(arguments[2], CultureInfo.InvariantCulture) : null;
            switch (request)
            {
                case PMServicesType.ParameterGetText:
                case PMServicesType.AsDisplayedValue:
                case PMServicesType.GetDisplayedValue:
                case PMServicesType.GetAttributeDisplayModeValue:
                case PMServicesType.ConvertToDisplayedValue:
                case PMServicesType.ConvertToDisplayedValueWithUnit:
                case PMServicesType.GetFormattedValue:
                    if (attribute == null)
                    {
                        return new object[] { null };
                    }
                    return new object[] { text != null ? this.GetDisplayModeValueFromRawValue(attribute, text) : this.GetDisplayModeValueOfAttribute(attribute) };
                case PMServicesType.GetDisplayModeValueFromRawValue:
                case PMServicesType.ConvertToExternalValue:
                case PMServicesType.GetFormattedValueFromDevice:
                case PMServicesType.ConvertRawValueToDisplayableValueFromAnyAttribute:
                case PMServicesType.ENUM_NUMERIC_TO_LABEL:
                case PMServicesType.GetMappedValue:
                case PMServicesType.PMGetFSTFromValue:
                    return new object[] { attribute == null ? null : this.GetDisplayModeValueFromRawValue(attribute, text ?? attribute.AsString()) };
                case PMServicesType.GetRawValueFromDisplayedValue:
                    return new object[] { attribute == null ? null : this.GetRawValueFromDisplayModeValue(attribute, text) };
                case PMServicesType.GetChoiceAsString:
                    return new object[] { attribute == null ? null : attribute.AsString() };
                case PMServicesType.GetEnumerationStates:
                    IEnumerableAttribute enumerable = attribute as IEnumerableAttribute;
                    return new object[] { enumerable == null ? new string[0] : new List<string>(enumerable.GetPossibleDisplayedValues()).ToArray() };
                case PMServicesType.WriteParameterWithUIRefresh:
                case PMServicesType.SetDisplayedValueWithUIRefresh:
                case PMServicesType.SetDisplayedValueToModified:
                    return new object[] { attribute != null && text != null && this.WriteEditModeValueToAttribute(this, attribute, text) };
                case PMServicesType.CHANGE_PARAMETERS:
                case PMServicesType.RamAndFlash:
                    return new object[] { this.ApplyModifications() };
                case PMServicesType.SendUserCancelModificationRequest:
                    return new object[] { this.OnCancelActionRequest() };
                case PMServicesType.GET_MODIFIED_PARAMETERS_INFO:
                    return new object[] { this.GetListOfModifiedParametersInfo() };
                case PMServicesType.GET_MODIFIED_DATASETS:
                    return new object[] { this.GetTypeOfDatasetChange() };
                case PMServicesType.NOTIFY_MODIFICATION:
                    if (attribute != null)
                    {
                        this.OnAttributeValueChanged(this, attribute, false);
                    }
                    return new object[] { true };
                case PMServicesType.InformationFromUser:
                case PMServicesType.TriggerOLFilterSignature:
                case PMServicesType.GetSolutionTableToApply:
                    if (arguments.Length > 1 && arguments[1] is TypeOfDatasetChange)
                    {
                        this.lastTypeOfDatasetChange = (TypeOfDatasetChange)arguments[1];
                    }
                    return new object[] { true };
                default:
                    return new object[] { true };
            }
        }

        #region Value conversions

        /// <summary>A detached attribute of the same type as the given one, holding its value.</summary>
        protected static IAttribute CreateScratchAttribute(IAttribute relatedAttribute)
        {
            DataType dataType = relatedAttribute.DataType as DataType;
            if (dataType == null)
            {
                return null;
            }
            IAttribute scratch = dataType.InstantiateAttribute(relatedAttribute.Id, false, relatedAttribute.AsString());
            return scratch;
        }

        protected virtual string GetRawValueOfAttribute(ICustomParameter deviceParameter, string attributeId)
        {
            return deviceParameter == null ? null : deviceParameter.GetAttributeValue(attributeId);
        }

        protected virtual string GetDisplayModeValueOfAttribute(IAttribute relatedAttribute)
        {
            return relatedAttribute == null ? null : relatedAttribute.AsDisplayedValue();
        }

        protected virtual string GetDisplayModeValueOfAttribute(ICustomParameter deviceParameter, string attributeId)
        {
            if (deviceParameter == null)
            {
                return null;
            }
            IAttribute attribute = deviceParameter.GetAttribute(attributeId);
            return attribute != null ? this.GetDisplayModeValueOfAttribute(attribute) : deviceParameter.GetAttributeValue(attributeId);
        }

        protected virtual string GetEditModeValueOfAttribute(IAttribute relatedAttribute)
        {
            return relatedAttribute == null ? null : relatedAttribute.AsDisplayedValue();
        }

        protected virtual string GetEditModeValueOfAttribute(ICustomParameter deviceParameter, string attributeId)
        {
            if (deviceParameter == null)
            {
                return null;
            }
            IAttribute attribute = deviceParameter.GetAttribute(attributeId);
            return attribute != null ? this.GetEditModeValueOfAttribute(attribute) : deviceParameter.GetAttributeValue(attributeId);
        }

        /// <summary>Next value of a numeric attribute, null when there is none in range.</summary>
        protected virtual string GetEditModeIncrementedValue(IAttribute relatedAttribute, string oldEditModeValue)
        {
            return this.StepValue(relatedAttribute, oldEditModeValue, 1);
        }

        protected virtual string GetEditModeDecrementedValue(IAttribute relatedAttribute, string oldEditModeValue)
        {
            return this.StepValue(relatedAttribute, oldEditModeValue, -1);
        }

        private string StepValue(IAttribute relatedAttribute, string oldValue, int step)
        {
            double number;
            if (relatedAttribute == null || !double.TryParse(oldValue, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
            {
                return null;
            }
            string next = (number + step).ToString(CultureInfo.InvariantCulture);
            return this.IsValueInRangeOfAttribute(relatedAttribute, next) ? next : null;
        }

        /// <summary>True when the attribute would accept the value (type and range).</summary>
        protected virtual bool IsValueInRangeOfAttribute(IAttribute relatedAttribute, string editModeValueToCheck)
        {
            if (relatedAttribute == null || editModeValueToCheck == null)
            {
                return false;
            }
            IAttribute scratch = CreateScratchAttribute(relatedAttribute);
            if (scratch == null)
            {
                return true;
            }
            string range = relatedAttribute.Range.ToString();
            if (range.Length > 0)
            {
                scratch.UpdateRange(range);
            }
            return scratch.ChangeFromDisplayedString(this, editModeValueToCheck, false);
        }

        /// <summary>Writes an edit-mode value; the previous value is kept for a cancel.</summary>
        protected virtual bool WriteEditModeValueToAttribute(object sender, IAttribute relatedAttribute, string newEditModeValue)
        {
            if (relatedAttribute == null)
            {
                return false;
            }
            string before = relatedAttribute.AsString();
            bool written = relatedAttribute.ChangeFromDisplayedString(sender, newEditModeValue, true);
            if (written && before != relatedAttribute.AsString())
            {
                lock (this.modifiedAttributes)
                {
                    if (!this.valuesBeforeEdit.ContainsKey(relatedAttribute))
                    {
                        this.valuesBeforeEdit[relatedAttribute] = before;
                    }
                }
                this.OnAttributeValueChanged(sender, relatedAttribute, false);
            }
            return written;
        }

        protected virtual string GetDisplayModeValueFromRawValue(IAttribute relatedAttribute, string rawValue)
        {
            if (relatedAttribute == null)
            {
                return null;
            }
            IAttribute scratch = CreateScratchAttribute(relatedAttribute);
            if (scratch == null || !scratch.ChangeFromString(this, rawValue, false))
            {
                return rawValue;
            }
            return scratch.AsDisplayedValue();
        }

        protected virtual string GetEditModeValueFromRawValue(IAttribute relatedAttribute, string rawValue)
        {
            return this.GetDisplayModeValueFromRawValue(relatedAttribute, rawValue);
        }

        protected virtual string GetRawValueFromDisplayModeValue(IAttribute relatedAttribute, string displayModeValue)
        {
            if (relatedAttribute == null)
            {
                return null;
            }
            IAttribute scratch = CreateScratchAttribute(relatedAttribute);
            if (scratch == null || !scratch.ChangeFromDisplayedString(this, displayModeValue, false))
            {
                return displayModeValue;
            }
            return scratch.AsString();
        }

        protected virtual string GetRawValueFromDisplayModeValue(ICustomParameter customParameter, string attributeId, string displayModeValue)
        {
            IAttribute attribute = customParameter != null ? customParameter.GetAttribute(attributeId) : null;
            return attribute != null ? this.GetRawValueFromDisplayModeValue(attribute, displayModeValue) : displayModeValue;
        }

        protected virtual string GetRawValueFromEditModeValue(ICustomParameter deviceParameter, string attributeId, string editModeValue)
        {
            IAttribute attribute = deviceParameter != null ? deviceParameter.GetAttribute(attributeId) : null;
            return attribute != null ? this.GetRawValueFromEditModeValue(attribute, editModeValue) : editModeValue;
        }

        protected virtual string GetRawValueFromEditModeValue(IAttribute relatedAttribute, string editModeValue)
        {
            return this.GetRawValueFromDisplayModeValue(relatedAttribute, editModeValue);
        }

        /// <summary>Position of the value in its range, in percent (empty when the range is open).</summary>
        protected virtual string GetPercentageModeValueOfAttribute(IAttribute relatedAttribute)
        {
            if (relatedAttribute == null || relatedAttribute.Range.IsEmpty)
            {
                return string.Empty;
            }
            double value;
            if (!double.TryParse(relatedAttribute.AsString(), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                return string.Empty;
            }
            double min = relatedAttribute.Range.Min;
            double max = relatedAttribute.Range.Max;
            if (max <= min)
            {
                return string.Empty;
            }
            return Math.Round((value - min) * 100.0 / (max - min), 2).ToString(CultureInfo.InvariantCulture);
        }

        protected virtual string GetPercentageModeValueOfAttribute(ICustomParameter parameter, string attributeId)
        {
            IAttribute attribute = parameter != null ? parameter.GetAttribute(attributeId) : null;
            return attribute != null ? this.GetPercentageModeValueOfAttribute(attribute) : string.Empty;
        }

        #endregion

        #region Apply / cancel

        private bool ApplyModifications()
        {
            if (!this.OnBeforeApplyActionRequest())
            {
                return false;
            }
            bool applied = this.OnApplyActionRequest();
            return this.OnAfterApplyActionRequest() && applied;
        }

        protected virtual bool OnBeforeApplyActionRequest()
        {
            return true;
        }

        /// <summary>
        /// Makes the edited values the persisted ones. While the project is synchronized they are first written to the device;
        /// those it refuses are reported and stay edited (not persisted), and the apply answers false.
        /// </summary>
        protected virtual bool OnApplyActionRequest()
        {
            List<IAttribute> modified = this.GetListOfModifiedParameters();
            List<IAttribute> failed = new List<IAttribute>();
            bool written = true;
            IAttribute synchronized = this.synchroModeAttr;
            if (modified.Count > 0 && synchronized != null && synchronized.AsString() == "YES")
            {
                // Each device writes the attributes of its own parameter model.
                foreach (RENLAVO.SysDev.Architecture.DeviceBrick device in this.kernel.ElementsProvider.GetElements<RENLAVO.SysDev.Architecture.DeviceBrick>())
                {
                    IParametersManagerPort port = device.ParametersManager;
                    List<IAttribute> own = modified.FindAll(a =>
                    {
                        ParametersManager.Valorizations.Model.ParameterModel model = ((Element)a).OwnerModel;
                        return port != null && model != null && ReferenceEquals(port.GetModel(model.Id), model);
                    });
                    if (own.Count == 0)
                    {
                        continue;
                    }
                    object[] result = this.kernel.ServicesManager.ExecuteInternalService(WriteSynchronizedParametersServiceId, device, new object[] { own });
                    bool deviceWritten = result != null && result.Length > 0 && true.Equals(result[0]);
                    List<IAttribute> refused = result != null && result.Length > 1 ? result[1] as List<IAttribute> : null;
                    written &= deviceWritten;
                    // A failed write that names no parameter (e.g. none has a drive address) wrote none of them.
                    failed.AddRange(refused != null && refused.Count > 0 ? refused : deviceWritten ? new List<IAttribute>() : own);
                }
                this.ShowErrorMessageWhenParametersWritingToTheDeviceFailed(failed);
            }
            foreach (IAttribute attribute in modified)
            {
                if (failed.Contains(attribute))
                {
                    continue;
                }
                attribute.ApplyChanges();
                this.OnAttributeValueChanged(this, attribute, true);
                lock (this.modifiedAttributes)
                {
                    this.modifiedAttributes.Remove(attribute);
                    this.valuesBeforeEdit.Remove(attribute);
                }
            }
            this.lastTypeOfDatasetChange = TypeOfDatasetChange.UserDataModification;
            return written && failed.Count == 0;
        }

        protected virtual bool OnAfterApplyActionRequest()
        {
            return true;
        }

        /// <summary>Puts back the values the edited attributes had before the edit.</summary>
        protected virtual bool OnCancelActionRequest()
        {
            Dictionary<IAttribute, string> previous;
            lock (this.modifiedAttributes)
            {
                previous = new Dictionary<IAttribute, string>(this.valuesBeforeEdit);
                this.valuesBeforeEdit.Clear();
                this.modifiedAttributes.Clear();
            }
            bool result = true;
            foreach (KeyValuePair<IAttribute, string> entry in previous)
            {
                result &= entry.Key.ChangeFromString(this, entry.Value, true);
                entry.Key.Modified = false;
            }
            this.SetEditing(false);
            return result;
        }

        protected virtual bool IsPersistable(IAttribute relatedAttribute, IConfiguration configuration)
        {
            return relatedAttribute != null;
        }

        /// <summary>Records an attribute changed in edit mode (persistedValueChanged false) until apply or cancel.</summary>
        protected virtual void OnAttributeValueChanged(object sender, IAttribute relatedAttribute, bool persistedValueChanged)
        {
            if (relatedAttribute == null || persistedValueChanged)
            {
                return;
            }
            IConfiguration configuration = FindConfiguration(relatedAttribute);
            if (!this.IsPersistable(relatedAttribute, configuration))
            {
                return;
            }
            lock (this.modifiedAttributes)
            {
                if (!this.modifiedAttributes.Contains(relatedAttribute))
                {
                    this.modifiedAttributes.Add(relatedAttribute);
                }
            }
            this.SetEditing(true);
        }

        /// <summary>Raises or lowers the Environment's IsEditing, which the action area's Apply follows.</summary>
        private void SetEditing(bool editing)
        {
            IAttribute isEditing = this.EnvironmentAttribute(IsEditingPath);
            if (isEditing != null)
            {
                isEditing.ChangeFrom(this, editing);
            }
        }

        private static IConfiguration FindConfiguration(IAttribute attribute)
        {
            ParametersManager.Valorizations.IElement current = attribute.Parent;
            while (current != null && !(current is IConfiguration))
            {
                current = current.Parent;
            }
            return current as IConfiguration;
        }

        /// <summary>Hook for attributes whose change must be blocked in some modes; nothing by default.</summary>
        protected virtual void ManageBlockedMode(IAttribute relatedAttribute)
        {
        }

        protected virtual TypeOfDatasetChange GetTypeOfDatasetChange()
        {
            lock (this.modifiedAttributes)
            {
                return this.modifiedAttributes.Count > 0 ? TypeOfDatasetChange.UserDataModification : this.lastTypeOfDatasetChange;
            }
        }

        /// <summary>Attributes edited since the last apply or cancel.</summary>
        protected List<IAttribute> GetListOfModifiedParameters()
        {
            lock (this.modifiedAttributes)
            {
                return new List<IAttribute>(this.modifiedAttributes);
            }
        }

        /// <summary>Path and value of each edited attribute.</summary>
        /// <summary>
        /// Answers object[] { true, List&lt;ModifiedParametersInfo&gt; }: one row per modified attribute with the
        /// parameter id as code, its LongLabel attribute when it has one, the displayed current value and
        /// the persisted value.
        /// </summary>
        public virtual object[] GetListOfModifiedParametersInfo()
        {
            List<ModifiedParametersInfo> result = new List<ModifiedParametersInfo>();
            foreach (IAttribute attribute in this.GetListOfModifiedParameters())
            {
                ModifiedParametersInfo info = new ModifiedParametersInfo();
                IParameter parameter = attribute.Parent as IParameter;
                info.Code = parameter != null ? parameter.Id : attribute.Id;
                IAttribute longLabel = parameter != null ? parameter.GetAttribute("LongLabel") as IAttribute : null;
                if (longLabel != null)
                {
                    info.LongLabel = longLabel.AsString();
                }
                info.CurrentValue = attribute.AsDisplayedValue();
                info.PersistedValue = attribute.PersistedValueAsString();
                result.Add(info);
            }
            return new object[] { true, result };
        }

        /// <summary>Reports the attributes that could not be written to the device.</summary>
        protected virtual void ShowErrorMessageWhenParametersWritingToTheDeviceFailed(List<IAttribute> failedAttributes)
        {
            if (failedAttributes == null || failedAttributes.Count == 0 || this.kernel == null)
            {
                return;
            }
            List<string> codes = failedAttributes.ConvertAll(a => a.Parent != null ? a.Parent.Id : a.Id);
            this.kernel.ServicesManager.NotifyError(ErrorLevel.ERROR, "Writing to the device failed: " + string.Join(", ", codes.ToArray()));
        }

        #endregion
    }
}
