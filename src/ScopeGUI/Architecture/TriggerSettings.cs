/*
 * Collects what a device offers for triggering on one scope type: trigger parameters, supported
 * trigger types, multi-condition links and modes, delay and filter choices, and force-trigger,
 * trigger-disable and multi-condition flags. The constructor only creates empty lists;
 * LoadFromModel fills them from the device's "DeviceParameters" model, choosing slow or fast group
 * names by scope type. Supported types, conditions and modes are matched by id against enum lists
 * exposed by the IScopeConfiguration service, so only entries known there appear. ScopeSettings
 * creates this object and calls LoadFromModel after confirming the scope type is supported.
 */
namespace ScopeGUI.Architecture
{
    using System.Collections.Generic;
    using ParametersManager.Architecture;
    using ParametersManager.Valorizations.Attributes;
    using ParametersManager.Valorizations.Attributes.Enum;
    using ParametersManager.Valorizations.Groups;
    using ParametersManager.Valorizations.Model;
    using ParametersManager.Valorizations.Parameters;
    using ScopeCommon;
    using ScopeGUI.Architecture.ScopeModel;
    using ScopeGUI.Services;

    /// <summary>
    /// TriggerSettings
    /// </summary>
    public class TriggerSettings : IParameterModelAware
    {
        /// <summary>
        /// These attribute names are read from the selected trigger group (FastTrigger or
        /// SlowTrigger), not from the scope subgroup itself.
        /// </summary>
        private const string _AttrCondition             = "SupportedTriggerMultiConditions";
        private const string _AttrForceTrigger          = "ForceTriggerSupported";
        private const string _AttrMode                  = "SupportedTriggerMode";
        private const string _AttrTriggerDisable        = "IsTriggerDisableSupported";
        private const string _AttrMultiConditionSupported = "MultiConditionSupported";
        private const string _AttrType                  = "SupportedTriggerType";
        /// <summary>
        /// The delay and filter groups are looked up inside the selected trigger group, while the
        /// trigger-parameter groups sit directly under the scope subgroup.
        /// </summary>
        private const string _GrpFastDelay              = "FastTriggerDelay";
        private const string _GrpFastFilter             = "FastTriggerFilter";
        private const string _GrpFastTrigger            = "FastTrigger";
        private const string _GrpFastTriggerParameters  = "FastSupportedTriggerParameters";
        private const string _GrpSlowDelay              = "SlowTriggerDelay";
        private const string _GrpSlowFilter             = "SlowTriggerFilter";
        private const string _GrpSlowTrigger            = "SlowTrigger";
        private const string _GrpSlowTriggerParameters  = "SlowSupportedTriggerParameters";
        private readonly string deviceName;
        private readonly ScopeType scopeType;
        /// <summary>
        /// Readonly references, so callers holding a list from a getter see the entries
        /// LoadFromModel adds later; each load appends rather than replacing the lists.
        /// </summary>
        private readonly List<RateDuration> supportedDelayList;
        private readonly List<RateDuration> supportedFilters;
        private readonly IList<IParameterInfo> triggerParameters;
        private bool isForceTriggerSupported;
        private bool isTriggerDisableSupported;
        private List<EnumDataObject> supportedConditions;
        private List<EnumDataObject> supportedModes;
        private List<EnumDataObject> supportedTypes;
        private bool multiConditionSupported;
        private DeviceScopeAttributeMapping scopeMapping;

        /// <summary>
        /// Initializes a new instance of the TriggerSettings class.
        /// </summary>
        /// <param name="scopeType">Scope type (Fast/Slow)</param>
        /// <param name="deviceName">Device name</param>
        /// <param name="scopeMapping">Scope parameter attribute mapping</param>
        public TriggerSettings(ScopeType scopeType, string deviceName, DeviceScopeAttributeMapping scopeMapping)
        {
            this.scopeType = scopeType;
            this.deviceName = deviceName;
            this.scopeMapping = scopeMapping;
            // All six lists start empty so every getter returns a usable list even if
            // LoadFromModel is never called or returns early.
            this.supportedConditions = new List<EnumDataObject>();
            this.supportedDelayList = new List<RateDuration>();
            this.supportedFilters = new List<RateDuration>();
            this.supportedModes = new List<EnumDataObject>();
            this.supportedTypes = new List<EnumDataObject>();
            this.triggerParameters = new List<IParameterInfo>();
        }

        /// <summary>
        /// Gets the supported type trigger list
        /// </summary>
        public List<EnumDataObject> SupportedTypes
        {
            get
            {
                return this.supportedTypes;
            }
        }

        /// <summary>
        /// Gets the supported condition trigger list
        /// </summary>
        public List<EnumDataObject> SupportedConditions
        {
            get
            {
                return this.supportedConditions;
            }
        }

        /// <summary>
        /// Gets the supported mode trigger list
        /// </summary>
        public List<EnumDataObject> SupportedModes
        {
            get
            {
                return this.supportedModes;
            }
        }

        /// <summary>
        /// Gets the supported delay trigger list
        /// </summary>
        public List<RateDuration> SupportedDelays
        {
            // Each entry is built from one subgroup of the delay group, in the order GetSubgroups
            // returns them.
            get
            {
                return this.supportedDelayList;
            }
        }

        /// <summary>
        /// Gets the supported filter trigger list
        /// </summary>
        public List<RateDuration> SupportedFilters
        {
            get
            {
                return this.supportedFilters;
            }
        }

        /// <summary>
        /// Gets the trigger parameter list
        /// </summary>
        public IList<IParameterInfo> TriggerParameters
        {
            get
            {
                return this.triggerParameters;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the force trigger is supported
        /// </summary>
        public bool IsForceTriggerSupported
        {
            get
            {
                return this.isForceTriggerSupported;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the trigger disable is supported
        /// </summary>
        public bool IsTriggerDisableSupported
        {
            get
            {
                return this.isTriggerDisableSupported;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the multi-condition is supported
        /// </summary>
        public bool MultiConditionSupported
        {
            get
            {
                return this.multiConditionSupported;
            }
        }

        /// <summary>
        /// Loads the trigger settings from the device parameters model.
        /// </summary>
        /// <param name="parametersManagerPort">Parameter Manager Object</param>
        /// <param name="serviceManager">Service Manager for IScopeConfiguration</param>
        /// <returns>False if the model or the scope group is missing, otherwise true</returns>
        public bool LoadFromModel(IParametersManagerPort parametersManagerPort, ServiceManager serviceManager)
        {
            // A missing model is the only case that returns false before the service lookup.
            IModel model = parametersManagerPort.GetModel("DeviceParameters");
            if (model == null)
            {
                return false;
            }

            // Without an IScopeConfiguration service nothing is loaded and the method still
            // returns true, leaving the lists and flags as they were (empty and false on a fresh
            // object); the Scope group is then not checked at all.
            IScopeConfiguration scopeConfiguration = serviceManager.GetService<IScopeConfiguration>();
            if (scopeConfiguration != null)
            {
                if (model.GetGroup("Scope") == null)
                {
                    return false;
                }

                // For ScopeType.Slow the subgroup named Slow is read; a missing subgroup returns
                // false with nothing added.
                var scope = model.GetGroup("Scope").GetSubgroup(this.scopeType.ToString());
                if (scope == null)
                {
                    return false;
                }

                IGroup grpTriggerParameters;
                IGroup grpSelectedTrigger;
                IGroup grpSelectedDelay;
                IGroup grpSelectedFilter;
                // Slow selects the Slow-prefixed groups and any other scope type selects the
                // Fast-prefixed ones; the selected trigger group is used for the delay and filter
                // lookups without a null check.
                if (this.scopeType == ScopeType.Slow)
                {
                    grpTriggerParameters = scope.GetSubgroup(_GrpSlowTriggerParameters);
                    grpSelectedTrigger   = scope.GetSubgroup(_GrpSlowTrigger);
                    grpSelectedDelay     = grpSelectedTrigger.GetSubgroup(_GrpSlowDelay);
                    grpSelectedFilter    = grpSelectedTrigger.GetSubgroup(_GrpSlowFilter);
                }
                else
                {
                    grpTriggerParameters = scope.GetSubgroup(_GrpFastTriggerParameters);
                    grpSelectedTrigger   = scope.GetSubgroup(_GrpFastTrigger);
                    grpSelectedDelay     = grpSelectedTrigger.GetSubgroup(_GrpFastDelay);
                    grpSelectedFilter    = grpSelectedTrigger.GetSubgroup(_GrpFastFilter);
                }

                // Trigger parameters are wrapped with the scope mapping and completed by
                // Utility._GetParameterInfoFromModel, in the order the model returns them.
                foreach (IParameter parameter in grpTriggerParameters.GetParameters())
                {
                    var pInfo = new TriggerParameterInfo(parameter.Id, parameter, this.scopeMapping);
                    this.triggerParameters.Add(Utility._GetParameterInfoFromModel(pInfo, this.deviceName, parameter, this.scopeMapping));
                }

                // types
                foreach (string key in (List<string>)grpSelectedTrigger.GetAttribute(_AttrType).AsObject())
                {
                    ((AbstractEnumAttribute)scopeConfiguration.FmkTriggerConditionType).GetDisplayedValueFromCode(key);
                    // Keeps the device's key order and the service's EnumDataObject: if the device
                    // lists two keys and the service list has an entry with each id, two entries
                    // are added in device order; a key with no matching id adds nothing, and
                    // several entries sharing an id are all added.
                    foreach (EnumDataObject enumData in scopeConfiguration.FmkTriggerConditionTypeList)
                    {
                        if (enumData.Id.Equals(key))
                        {
                            this.supportedTypes.Add(enumData);
                        }
                    }
                }

                // conditions
                foreach (string key in ((ListOfStringsAttribute)grpSelectedTrigger.GetAttribute(_AttrCondition)).AsList())
                {
                    ((AbstractEnumAttribute)scopeConfiguration.FmkTriggerMultiConditionLinks).GetDisplayedValueFromCode(key);
                    // Conditions are read through ListOfStringsAttribute.AsList instead of a cast,
                    // but are matched against the multi-condition links list the same way types
                    // are.
                    foreach (EnumDataObject enumData in scopeConfiguration.FmkTriggerMultiConditionLinksList)
                    {
                        if (enumData.Id.Equals(key))
                        {
                            this.supportedConditions.Add(enumData);
                        }
                    }
                }

                // Read from its own attribute, independently of the condition list, so the flag
                // and the list of links can differ.
                this.multiConditionSupported = grpSelectedTrigger.GetAttribute(_AttrMultiConditionSupported).AsBoolean();

                // modes
                foreach (string key in (List<string>)grpSelectedTrigger.GetAttribute(_AttrMode).AsObject())
                {
                    ((AbstractEnumAttribute)scopeConfiguration.FmkTriggerMode).GetDisplayedValueFromCode(key);
                    // Same id match as for types, here against the trigger mode list.
                    foreach (EnumDataObject enumData in scopeConfiguration.FmkTriggerModeList)
                    {
                        if (enumData.Id.Equals(key))
                        {
                            this.supportedModes.Add(enumData);
                        }
                    }
                }

                // Both flags are read directly with AsBoolean, with no null check on the
                // attributes.
                this.isForceTriggerSupported = grpSelectedTrigger.GetAttribute(_AttrForceTrigger).AsBoolean();
                this.isTriggerDisableSupported   = grpSelectedTrigger.GetAttribute(_AttrTriggerDisable).AsBoolean();

                // Each subgroup of the delay group becomes one RateDuration through
                // Utility.GetRateDurationFromGroup; an empty delay group leaves the list empty.
                foreach (IGroup delayGroup in grpSelectedDelay.GetSubgroups())
                {
                    this.supportedDelayList.Add(Utility.GetRateDurationFromGroup(delayGroup));
                }

                // Filters are built the same way from the filter group's subgroups.
                foreach (IGroup filterGroup in grpSelectedFilter.GetSubgroups())
                {
                    this.supportedFilters.Add(Utility.GetRateDurationFromGroup(filterGroup));
                }
            }

            // True is reached both after a full load and when the IScopeConfiguration service is
            // missing.
            return true;
        }
    }
}
