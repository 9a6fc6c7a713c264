/*
 * Builds and maintains the lists of device parameters shown on an operate view: settings, motor
 * settings, monitoring values and input/output terminals. Each Initialize override reads a
 * supported group and a current group from DeviceModel and wraps every current parameter in a
 * control info keyed by a prefixed control id ("Setting_", "MotorSetting_", "Monitoring_" or
 * "InputOutputTerminal_"). It then registers presenter links or attribute handlers for that
 * parameter and fills its display data. Changes return either through
 * NotificationLinkedDataHasChanged, which routes by id prefix and suffix, or through ValueChanged
 * handlers that refill an IO control info and send it with SendInfoToHMI. The IO dictionary is
 * reordered by terminal family after initialisation and after every option board change in the two
 * slots read from O1CT and O2CT.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Operate.Common;
using Operate.Model;
using ParametersManager.Descriptors.DataTypes;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Attributes.Enum;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Parameters;
using CommonParameterTemplates;

#endregion

namespace ValdaDor.Operate
{
    /// <summary>
    /// Operate model for a device with settings, motor settings, monitoring values and IO
    /// terminals, including option boards in two slots and safety terminals held in subgroups. It
    /// works through the base model's RAM lookups, presenter links and view messages.
    /// </summary>
    public class FortisOperateModel : BusinessModel
    {
        /// <summary>
        /// Device model groups holding the parameters currently chosen for display. The Add methods
        /// add to them and the Unlink methods remove from them or clear them, so they must be found
        /// by the Initialize methods before those calls.
        /// </summary>
        private IGroup currentSettingsParametersGroup;
        private IGroup currentMonitoringParametersGroup;
        private IGroup currentMotorSettingParametersGroup;
        /// <summary>
        /// Groups listing the terminals of the standard IO and relay option boards. When the device
        /// model lacks one of them, a board change adds or removes nothing for that board.
        /// </summary>
        private IGroup iostandardOptionBoardGroup;
        private IGroup iorelayOptionBoardGroup;

        /// <summary>
        /// Group names returned by the Supported...GroupName overrides and used to find the group
        /// trees that are walked when building the supported lists.
        /// </summary>
        private const string NeraSettingsGroupName = "CompleteSettings";
        private const string NeraMotorSettingGroupName = "MotorParam";

        /// <summary>
        /// Names of properties on a parameter's Value attribute. Whether a property exists decides
        /// which extra links are registered, and its boolean value fills ModifiedFs, ModifiedCv or
        /// the read-only part of the enabled state.
        /// </summary>
        private const string PropertyModifiedfs = "ModifiedFS";
        private const string PropertyModifiedcv = "ModifiedCV";
        private const string PropertyReadOnly = "ReadOnly";
        /// <summary>
        /// Assignment text reported for a terminal with no function. Online, a terminal reporting
        /// this text falls through to the unassigned branch of UpdateIOParameterInfo.
        /// </summary>
        private const string IONotAssigned = "Not assigned(NO)";
        /// <summary>
        /// Values of the O1CT and O2CT slot attributes that name a fitted standard IO board or
        /// relay board. They are compared exactly, so any other text counts as no such board in
        /// that slot.
        /// </summary>
        private const string IOStandardOptionBoard = "IOSTD";
        private const string IORelayOptionBoard = "IOREL";

        /// <summary>
        /// Control ids of the two pulse input terminals. UpdateIOParameterInfo compares failed ids
        /// against these two to choose its Value-only fallback.
        /// </summary>
        private const string PI7AControlId = "InputOutputTerminal_PI7A";
        private const string PI8AControlId = "InputOutputTerminal_PI8A";

        /// <summary>
        /// Ids of parameters whose MutableValue is GatingOff, filled by the Add methods and read by
        /// the Update methods to decide the enabled state. They are created in the Initialize
        /// methods, which therefore must run before any Add call.
        /// </summary>
        private IList<string> mutableSettingParameterIds;
        private IList<string> mutableMotorSettingParameterIds;

        /// <summary>
        /// Names of device model groups holding the percentage-mode monitoring parameters, the IO
        /// terminals, the analog IO ids and the two option boards. The percentage-mode name is
        /// public and is also returned by SupportedMonitoringPercentageModeParameters.
        /// </summary>
        public const string MonitoringPercentageModeParameters = "OperateMonitoringPercentageModeParameters";
        private const string OperateIOSupportedParameters = "OperateIOSupportedParameters";
        private const string OperateAllIOAnalogParameters = "OperateAllIOAnalogParameters";
        private const string OperateIOStdOptionBoardParameters = "OperateIOStdOptionBoardParameters";
        private const string OperateIORelayBoardParameters = "OperateIORelayBoardParameters";

        private const string OperateIOSafetyParametersConfiguration = "SafetyIO";
        private const string OperateIOSafetyParametersSubGroup = "OperateIOSupportedParametersSafety";


        /// <summary>
        /// Passes the presenter to the base model. All list building happens later, in the
        /// Initialize overrides.
        /// </summary>
        public FortisOperateModel(BusinessPresenter businessPresenter)
            : base(businessPresenter)
        {
        }

        /// <summary>
        /// Replaced by a new, empty dictionary at each IO initialisation.
        /// </summary>
        private Dictionary<string, IOParamControlInfo> DigitalInputIOParameters { get; set; }

        /// <summary>
        /// Ids of the pulse input terminals whose Value is watched through
        /// OnFrequencyImageAttributeChanged instead of the full set of IO attributes.
        /// AddIOParameter reads this list, so it must be filled before the first terminal is added.
        /// </summary>
        private List<string> FrequencyImageParameters;

        /// <summary>
        /// Value attributes of the O1CT and O2CT parameters in RAM, kept so the option board
        /// handler can check which board each slot reports. Each is null when its parameter or
        /// attribute is missing.
        /// </summary>
        IAttribute o1ctAttribute;
        IAttribute o2ctAttribute;

        /// <summary>
        /// These overrides hand the group names to the base model, which uses them to look up the
        /// percentage-mode, settings and motor groups.
        /// </summary>
        protected override string SupportedMonitoringPercentageModeParameters
        {
            get { return MonitoringPercentageModeParameters; }
        }

        protected override string SupportedSettingsGroupName
        {
            get { return NeraSettingsGroupName; }
        }

        protected override string SupportedMotorSettingsGroupName
        {
            get { return NeraMotorSettingGroupName; }
        }

        /// <summary>
        /// Fills CurrentIOParameters in four steps: the analog id list, the terminals of the
        /// supported group and its subgroups, the terminals of boards already fitted, and finally
        /// the family reordering. The order matters because AddIOParameter reads the analog ids and
        /// the pulse list, and the board handler reads the board groups.
        /// </summary>
        protected override void InitializeIOParameters()
        {
            DigitalInputIOParameters = new Dictionary<string, IOParamControlInfo>();

            // The list is kept across calls, so repeated initialisation does not add the two pulse
            // input ids twice.
            if (FrequencyImageParameters == null)
            {
                FrequencyImageParameters = new List<string>();
                FrequencyImageParameters.Add("PI7A");
                FrequencyImageParameters.Add("PI8A");
            }

            // Without a device model no terminal is read, and CurrentIOParameters keeps whatever
            // it held before.
            if (DeviceModel != null)
            {
                // Filled before any terminal is added, because AddIOParameter picks an analog or a
                // bit control info by looking the id up in this list.
                SupportedIOAnalogParamIds = GetGroupParametersMnemo(OperateAllIOAnalogParameters);  

                IGroup group = DeviceModel.GetGroup(OperateIOSupportedParameters);
                if (group != null)
                {
                    // The "as" cast yields null when GetParameters returns any IList other than
                    // List, in which case no IO terminals are added from this group.
                    supportedIOParamList = group.GetParameters() as List<IParameter>;
                    if (supportedIOParamList != null)
                    {
                        var parameterList = new List<IParameter>();
                        // Subgroup parameters keep their parent configuration id, which the
                        // two-argument overloads use to read attributes from that configuration
                        // instead of from RAM.
                        foreach (IGroup juridiction in group.GetSubgroups())
                        {
                            if (juridiction != null)
                            {
                                if (parameterList != null)
                                    parameterList.AddRange(juridiction.GetParameters() as List<IParameter>);
                            }
                        }
                        // Capacity is only a sizing hint; the option board terminals added later
                        // grow the dictionary further.
                        CurrentIOParameters = new Dictionary<string, IOParamControlInfo>(
                        supportedIOParamList.Count + parameterList.Count);

                        // Subgroup parameters are added before the supported ones, so an id
                        // present in both keeps the configuration-based entry, because
                        // AddIOParameter skips existing control ids.
                        if (parameterList.Count>0)
                        {
                            foreach (IParameter parameter in parameterList)
                            {
                                string configId = parameter.Parent.Id;
                                // The two-argument overloads create a bit control that listens
                                // only to Activated, and they fill it from AssignedValues,
                                // Activated and Value read in that same configuration.
                                string controlId = AddIOParameter(parameter.Id, configId);
                                UpdateIOParameterInfo(controlId, configId);
                            }
                        }
                        foreach (IParameter parameter in supportedIOParamList)
                        {
                            // An id already added from a subgroup returns null here. The update
                            // then finds no entry for a null id and leaves the configuration-based
                            // entry unchanged.
                            string controlId = AddIOParameter(parameter.Id);
                            UpdateIOParameterInfo(controlId);
                        }
                    }
                }

                // Board groups are fetched here, but their terminals are added only by the slot
                // handler, when a slot reports a matching board.
                iostandardOptionBoardGroup = DeviceModel.GetGroup(OperateIOStdOptionBoardParameters);
                iorelayOptionBoardGroup = DeviceModel.GetGroup(OperateIORelayBoardParameters);
            }

            // Slot attributes are read from RAM. Without a RAM configuration the handler is never
            // subscribed and no board terminal is added.
            if (RamConfiguration != null)
            {
                // first display
                o1ctAttribute = RamConfiguration.GetParameter("O1CT")?.GetAttribute("Value");
                if (o1ctAttribute != null)
                {
                    // One handler serves both slots. It learns which board changed from the
                    // attribute passed in and reads the other slot from the kept field.
                    o1ctAttribute.ValueChanged += OptionBoardAttribOnValueChanged;
                }

                o2ctAttribute = RamConfiguration.GetParameter("O2CT")?.GetAttribute("Value");
                if (o2ctAttribute != null)
                {
                    o2ctAttribute.ValueChanged += OptionBoardAttribOnValueChanged;
                }


                if (o1ctAttribute != null)
                {
                    if (o1ctAttribute.AsString() == IOStandardOptionBoard || o1ctAttribute.AsString() == IORelayOptionBoard)
                    {
                        // At first display the handler is run by hand, since ValueChanged only
                        // fires on later changes and an already fitted board would otherwise show
                        // no terminals.
                        OptionBoardAttribOnValueChanged(this, o1ctAttribute);
                    }
                }

                if (o2ctAttribute != null)
                {
                    if(o2ctAttribute.AsString() == IOStandardOptionBoard || o2ctAttribute.AsString() == IORelayOptionBoard)
                    {
                        // With a board in each slot the handler runs once per slot. AddIOParameter
                        // skips terminals already listed, so the second run adds only the
                        // terminals of the other board, and each run reorders and refreshes the
                        // controls.
                        OptionBoardAttribOnValueChanged(this, o2ctAttribute);
                    }
                }

            }

            // Runs last so that terminals from the supported group, the subgroups and any fitted
            // board end up in one ordered dictionary.
            PopulateCurrentIODict();
        }

        /// <summary>
        /// Rebuilds CurrentIOParameters ordered by terminal family, in the fragment order ST, L,
        /// AI, R, DO, AO, PI. Within a family, entries keep the order in which the old dictionary
        /// enumerates them, since Where and Concat preserve source order.
        /// </summary>
        private void PopulateCurrentIODict()
        {
            // A null or empty dictionary is left as it is.
            if (CurrentIOParameters != null && CurrentIOParameters.Count > 0)
            {
                // The keys are filtered by substring, not prefix, so a key matching more than one
                // group (for example "InputOutputTerminal_STOA" also contains "ST" and could
                // contain others) would appear twice in the concatenation and make ToDictionary
                // throw on the duplicate key; a key matching none of the groups is dropped from
                // the dictionary.
                var filteredIOParameters1 = CurrentIOParameters.Where(x => x.Key.Contains("InputOutputTerminal_" + IOOrderPrefixString.STO_Parameters));
                // Each fragment is prefixed with the control id head, so for example
                // "InputOutputTerminal_LI3" falls only in the L group and
                // "InputOutputTerminal_PI7A" falls only in the PI group.
                var filteredIOParameters2 = CurrentIOParameters.Where(x => x.Key.Contains("InputOutputTerminal_" + IOOrderPrefixString.LI_Parameters));
                var filteredIOParameters3 = CurrentIOParameters.Where(x => x.Key.Contains("InputOutputTerminal_" + IOOrderPrefixString.AI_Parameters));
                var filteredIOParameters4 = CurrentIOParameters.Where(x => x.Key.Contains("InputOutputTerminal_" + IOOrderPrefixString.Relay_Parameters));
                var filteredIOParameters5 = CurrentIOParameters.Where(x => x.Key.Contains("InputOutputTerminal_" + IOOrderPrefixString.DO_Parameters));
                var filteredIOParameters6 = CurrentIOParameters.Where(x => x.Key.Contains("InputOutputTerminal_" + IOOrderPrefixString.AO_Parameters));
                var filteredIOParameters7 = CurrentIOParameters.Where(x => x.Key.Contains("InputOutputTerminal_" + IOOrderPrefixString.PI_Parameters));

                // ordering
                var filteredIOParametersRet =
                    filteredIOParameters1.Concat(filteredIOParameters2).Concat(filteredIOParameters3)
                        .Concat(filteredIOParameters4).Concat(filteredIOParameters5)
                        .Concat(filteredIOParameters6)
                        .Concat(filteredIOParameters7);

                // A new dictionary instance replaces the old one here, so callers that held the
                // previous reference keep a stale copy.
                CurrentIOParameters = filteredIOParametersRet.ToDictionary(x => x.Key, x => x.Value);
            }
        }

        public override bool IsUnitChangeSupported(IAttribute valueAttribute)
        {
            // A null attribute, or an attribute with no parent element, goes straight to the base
            // rule.
            if (valueAttribute != null)
            {
                IElement parentElement = valueAttribute.Parent;
                if (parentElement != null)
                {
                    // Unit change is refused for the parameter with id "RTH"; all others follow
                    // the base rule.
                    if (parentElement.Id == "RTH")
                        return false;
                }
            }
            return base.IsUnitChangeSupported(valueAttribute);
        }

        /// <summary>
        /// Adds the terminals of any board named by the changed attribute, removes terminals of
        /// boards no longer fitted in either slot, then reorders and refreshes the controls. Both
        /// o1ct and o2ct attributes are dereferenced, so this assumes both were found at
        /// initialisation.
        /// </summary>
        void OptionBoardAttribOnValueChanged(object sender, IAttribute attribute)
        {
            // Terminals are added with the RAM-based overload, so board terminals track
            // AssignedValues, Activated and Value like the supported ones. Terminals already
            // listed are skipped.
            if(attribute.AsString() == IOStandardOptionBoard && iostandardOptionBoardGroup != null)
            {
                foreach (IParameter parameter in iostandardOptionBoardGroup.GetParameters())
                {
                    string controlId = AddIOParameter(parameter.Id);
                    UpdateIOParameterInfo(controlId);
                }                
            }

            if (attribute.AsString() == IORelayOptionBoard && iorelayOptionBoardGroup != null)
            {
                foreach (IParameter parameter in iorelayOptionBoardGroup.GetParameters())
                {
                    string controlId = AddIOParameter(parameter.Id);
                    UpdateIOParameterInfo(controlId);
                }
            }


            // Board entries are removed only when neither slot reports that board, so with the
            // same board fitted in both slots, unplugging one keeps its terminals listed.
            if (o1ctAttribute.AsString() != IOStandardOptionBoard && o2ctAttribute.AsString() != IOStandardOptionBoard && iostandardOptionBoardGroup != null)
            {
                foreach (IParameter parameter in iostandardOptionBoardGroup.GetParameters())
                {
                    // The control id is rebuilt with the same prefix AddIOParameter uses, so it
                    // matches the keys added for that board.
                    string controlId = "InputOutputTerminal_"+parameter.Id;
                    if (CurrentIOParameters.ContainsKey(controlId))
                    {
                        CurrentIOParameters.Remove(controlId);
                    }
                }
            }

            if (o1ctAttribute.AsString() != IORelayOptionBoard && o2ctAttribute.AsString() != IORelayOptionBoard && iorelayOptionBoardGroup != null)
            {
                foreach (IParameter parameter in iorelayOptionBoardGroup.GetParameters())
                {
                    string controlId = "InputOutputTerminal_" + parameter.Id;
                    if (CurrentIOParameters.ContainsKey(controlId))
                    {
                        CurrentIOParameters.Remove(controlId);
                    }
                }
            }
            
            // Reordering places newly added board terminals in their family position.
            // UpdateIOControls is called only after the rebuilt dictionary is in place.
            PopulateCurrentIODict();

            UpdateIOControls();
        }

        /// <summary>
        /// Notify data has changed
        /// </summary>
        /// <param name="objectId">Data identifier.</param>
        /// <param name="newValue">The new value</param>
        public override void NotificationLinkedDataHasChanged(object objectId, object newValue)
        {
            // Ids are routed by prefix; the "_Range", "_ReadOnly" and "_ModifiedCv" suffixes match
            // the link ids registered in AddSettingParameter and AddMotorSettingParameter. A null
            // id or a null new value is ignored.
            if (objectId != null && newValue != null)
            {
                // ToString is used because link ids arrive as objects. The prefix checks below are
                // case-sensitive and use the current culture.
                var strId = objectId.ToString();

                // An id starting "MotorSetting_" does not start with "Setting_", so the two
                // prefixes never catch each other's ids.
                if (strId.StartsWith("Setting_"))
                {
                    // Range and read-only ids are passed on with their suffix still attached. Only
                    // the ModifiedCv suffix is stripped before the update call.
                    if (strId.EndsWith("_Range"))
                    {
                        UpdateOnSettingRangeChange(strId);
                    }
                    else if (strId.EndsWith("_ReadOnly"))
                    {
                        UpdateOnSettingReadOnlyChanged(strId);
                    }
                    else if (strId.EndsWith("_ModifiedCv"))
                    {
                        // The "_ModifiedCv" suffix is cut so the value update receives the control
                        // id itself, for example "Setting_ACC_ModifiedCv" becomes "Setting_ACC".
                        strId = strId.Substring(0, strId.IndexOf("_ModifiedCv", StringComparison.InvariantCulture));
                        UpdateOnSettingParameterValueChange(strId);
                    }
                    else
                    {
                        // Plain ids come from the DisplayedValue and ModifiedFS links, which both
                        // use the bare control id.
                        UpdateOnSettingParameterValueChange(strId);
                    }
                }
                else if (strId.StartsWith("MotorSetting_"))
                {
                    // Same suffix routing as for settings, using the motor update methods.
                    if (strId.EndsWith("_Range"))
                    {
                        UpdateOnMotorSettingRangeChange(strId);
                    }
                    else if (strId.EndsWith("_ReadOnly"))
                    {
                        UpdateOnMotorSettingReadOnlyChanged(strId);
                    }
                    else if (strId.EndsWith("_ModifiedCv"))
                    {
                        strId = strId.Substring(0, strId.IndexOf("_ModifiedCv", StringComparison.InvariantCulture));
                        UpdateOnMotorSettingParameterValueChange(strId);
                    }
                    else
                    {
                        UpdateOnMotorSettingParameterValueChange(strId);
                    }
                }
                else if (strId.StartsWith("Monitoring_"))
                {
                    // Monitoring controls have only a value link, so their ids carry no suffix. An
                    // id with none of the four prefixes is ignored.
                    UpdateOnMonitoringParameterValueChange(strId);
                }
                else if (strId.StartsWith("InputOutputTerminal_"))
                {
                    // IO ids reach the same update that the IO attribute handlers call.
                    UpdateOnIOParameterValueChange(strId);
                }
            }
        }
        
        /// <summary>
        /// Needs both the supported and the current monitoring groups; if either is missing,
        /// CurrentMonitoringParameters is left unset. Only the top-level parameters of the
        /// supported group are stored, and they are not used to filter the current group.
        /// </summary>
        protected override void InitializeMonitoringParameters()
        {
            if (DeviceModel != null)
            {
                IGroup supportedParametersGroup = DeviceModel.GetGroup("OperateMonitoringSupportedParameters");
                if (supportedParametersGroup != null)
                {
                    currentMonitoringParametersGroup = DeviceModel.GetGroup("OperateMonitoringCurrentParameters");
                    if (currentMonitoringParametersGroup != null)
                    {
                        SupportedMonitoringParamList = supportedParametersGroup.GetParameters() as List<IParameter>;
                        IList<IParameter> supportedParameters = SupportedMonitoringParamList;
                        if (supportedParameters != null)
                        {
                            CurrentMonitoringParameters = new Dictionary<string, MonitoringParamControlInfo>(
                                SupportedMonitoringParamList.Count);
                            
                            IList<IParameter> currentParameters = currentMonitoringParametersGroup.GetParameters();
                            if (currentParameters != null)
                            {
                                // Each parameter of the current group gets a control, and its info
                                // is filled at once.
                                foreach (IParameter parameter in currentParameters)
                                {
                                    string controlId = AddMonitoringParameter(parameter.Id);
                                    UpdateMonitoringParameterInfo(controlId);
                                }
                            }
                            
                            // Subscribed only after the initial adds, so a group change raised
                            // during them does not reach OnGroupModifiedStateChange.
                            currentMonitoringParametersGroup.OnGroupModified += OnGroupModifiedStateChange;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Walks the group tree depth-first, adding each parameter once even if several subgroups
        /// share it.
        /// </summary>
        private void FillSupportedSettingsParameterList(IGroup group)
        {
            // A group whose parameters are not a List contributes none of its own, but its
            // subgroups are still visited.
            var currentParameters = group.GetParameters() as List<IParameter>;
            if (currentParameters != null)
            {
                foreach (IParameter par in currentParameters)
                {
                    // The first occurrence wins, so the list follows the order in which parameters
                    // are first met, parent group before its subgroups. For example, group A
                    // holding P1 with subgroup B holding P2 and P1 yields [P1, P2].
                    if (!SupportedSettingParamList.Contains(par))
                    {
                        SupportedSettingParamList.Add(par);
                    }
                }
            }

            // GetSubgroups is enumerated directly, so every group in the tree must return a
            // collection, never null.
            foreach (IGroup grp in group.GetSubgroups())
            {
                FillSupportedSettingsParameterList(grp);
            }
        }

        /// <summary>
        /// Same depth-first walk as FillSupportedSettingsParameterList, filling
        /// SupportedMotorSettingParamList instead. That list must be created before the first call.
        /// </summary>
        private void FillSupportedMotorParameterList(IGroup group)
        {
            var currentParameters = group.GetParameters() as List<IParameter>;
            if (currentParameters != null)
            {
                foreach (IParameter par in currentParameters)
                {
                    if (!SupportedMotorSettingParamList.Contains(par))
                    {
                        SupportedMotorSettingParamList.Add(par);
                    }
                }
            }

            foreach (IGroup grp in group.GetSubgroups())
            {
                FillSupportedMotorParameterList(grp);
            }
        }

        /// <summary>
        /// Builds the supported settings list from the whole group tree, filters it by mutability,
        /// then creates a control for each parameter of the current settings group. Within this
        /// method the filtered list only sizes the dictionary and the GatingOff id list.
        /// </summary>
        protected override void InitializeSettingParameters()
        {
            if (DeviceModel != null)
            {
                IGroup supportedParametersGroup = DeviceModel.GetGroup(SupportedSettingsGroupName);
                if (supportedParametersGroup != null)
                {
                    currentSettingsParametersGroup = DeviceModel.GetGroup("OperateSettingsCurrentParameters");
                    if (currentSettingsParametersGroup != null)
                    {
                        // Created fresh on each call, because the fill method only appends to it.
                        SupportedSettingParamList = new List<IParameter>();

                        FillSupportedSettingsParameterList(supportedParametersGroup);
                        // Parameters whose mutability is Never or Internal, or that have no
                        // "MutableValue" attribute, are not offered as settings; they are removed
                        // after the loop since a List cannot change while it is enumerated.
                        var removalList = new List<IParameter>();
                        foreach (IParameter parameter in SupportedSettingParamList)
                        {
                            IAttribute mutableValue = GetAttributeOfParameterFromRAM(parameter.Id, "MutableValue");
                            if(mutableValue != null)
                            {
                                string mutableStatus = mutableValue.AsString();
                                // For example, a parameter whose MutableValue is "Internal" is
                                // dropped, while one with "GatingOff" stays and is later tracked
                                // by AddSettingParameter.
                                if (string.Equals(mutableStatus, MutableAttributeValues.Never) || string.Equals(mutableStatus, MutableAttributeValues.Internal))
                                {
                                    removalList.Add(parameter);
                                }                                
                            }
                            else
                            {
                                removalList.Add(parameter);
                            }
                        }
                        foreach (var parameter in removalList)
                        {
                            SupportedSettingParamList.Remove(parameter);
                        }

                        // The dictionary and the GatingOff id list are created before the adds
                        // below, which write to both.
                        CurrentSettingsParameters = new Dictionary<string, SettingParamControlInfo>(SupportedSettingParamList.Count);
                        mutableSettingParameterIds = new List<string>(SupportedSettingParamList.Count);
                        
                        IList<IParameter> currentParameters = currentSettingsParametersGroup.GetParameters();
                        if (currentParameters != null)
                        {
                            foreach (IParameter parameter in currentParameters)
                            {
                                string controlId = AddSettingParameter(parameter.Id);
                                UpdateSettingParameterInfo(controlId);
                            }
                        }
                                                
                        // Modified-state changes of the group are passed on by group id through
                        // OnGroupModifiedStateChange.
                        currentSettingsParametersGroup.OnGroupModified += OnGroupModifiedStateChange;
                    }
                }
            }
        }

        /// <summary>
        /// Mirror of InitializeSettingParameters for motor parameters. It uses the motor group
        /// name, the current motor group, the motor dictionary and the motor GatingOff list.
        /// </summary>
        protected override void InitializeMotorSettingParameters()
        {
            if (DeviceModel != null)
            {
                IGroup supportedParametersGroup = DeviceModel.GetGroup(SupportedMotorSettingsGroupName);
                if (supportedParametersGroup != null)
                {
                    currentMotorSettingParametersGroup = DeviceModel.GetGroup("OperateMotorCurrentParameters");
                    if (currentMotorSettingParametersGroup != null)
                    {
                        SupportedMotorSettingParamList = new List<IParameter>();
                        FillSupportedMotorParameterList(supportedParametersGroup);

                        // Same mutability filter as for settings, applied to the motor parameters.
                        var removalList = new List<IParameter>();
                        foreach (IParameter parameter in SupportedMotorSettingParamList)
                        {
                            IAttribute mutableValue = GetAttributeOfParameterFromRAM(parameter.Id, "MutableValue");
                            if (mutableValue != null)
                            {
                                string mutableStatus = mutableValue.AsString();
                                if (string.Equals(mutableStatus, MutableAttributeValues.Never) || string.Equals(mutableStatus, MutableAttributeValues.Internal))
                                {
                                    removalList.Add(parameter);
                                }
                            }
                            else
                            {
                                removalList.Add(parameter);
                            }
                        }
                        foreach (var parameter in removalList)
                        {
                            SupportedMotorSettingParamList.Remove(parameter);
                        }

                        CurrentMotorSettingsParameters = new Dictionary<string, SettingParamControlInfo>(SupportedMotorSettingParamList.Count);
                        mutableMotorSettingParameterIds = new List<string>(SupportedMotorSettingParamList.Count);
                        
                        IList<IParameter> currentParameters = currentMotorSettingParametersGroup.GetParameters();
                        if (currentParameters != null)
                        {
                            foreach (IParameter parameter in currentParameters)
                            {
                                string controlId = AddMotorSettingParameter(parameter.Id);
                                UpdateMotorSettingParameterInfo(controlId);
                            }
                        }
                        
                        currentMotorSettingParametersGroup.OnGroupModified += OnGroupModifiedStateChange;
                    }
                }
            }
        }

        /// <summary>
        /// Shared handler for the three current groups. Only the group id and the flag are passed
        /// on, so the base update tells the groups apart by id.
        /// </summary>
        void OnGroupModifiedStateChange(IGroup group, bool modified)
        {
            UpdateOnGroupModifiedStateChange(group.Id, modified);
        }

        /// <summary>
        /// Creates the control for one settings parameter and wires its links. Returns the control
        /// id, or null for an empty id, an id already listed, or an id whose RAM parameter is not a
        /// DeviceParameter. CurrentSettingsParameters and mutableSettingParameterIds must already
        /// exist.
        /// </summary>
        protected override string AddSettingParameter(string parameterId)
        {
            if (string.IsNullOrEmpty(parameterId))
                return null;

            // For example, parameter "P1" gets control id "Setting_P1", which
            // NotificationLinkedDataHasChanged later routes back by the "Setting_" prefix.
            string controlId = "Setting_" + parameterId;
            if (!CurrentSettingsParameters.ContainsKey(controlId))
            {
                var controlInfo = new SettingParamControlInfo
                {
                    Id = controlId,
                    Code = parameterId
                };

                var parameter = GetParameterFromRAM(parameterId) as DeviceParameter;
                if (parameter != null)
                {
                    string longLabel = GetAttributeValueOfParameterFromRAM(controlInfo.Code, "LongLabel");
                    // RangeChanged is linked as an attribute object, while the other links use a
                    // path string built from PMId and Path.
                    IAttribute RangeChangedAttribute = GetAttributeOfParameterFromRAM(controlInfo.Code, "RangeChanged");
                    IAttribute ValueAttribute = GetAttributeOfParameterFromRAM(controlInfo.Code, "Value");

                    controlInfo.LongLabel = longLabel;
                    if (RangeChangedAttribute != null)
                    {
                        // For "P1" this registers "Setting_P1_Range", which the router hands to
                        // UpdateOnSettingRangeChange.
                        RegisterLinker(controlInfo.Id + "_Range", RangeChangedAttribute);
                    }
                    if (ValueAttribute != null)
                    {
                        // Both the displayed value and the ModifiedFS property link to the same
                        // control id, so either change refreshes the value control.
                        RegisterLinker(controlInfo.Id, parameter.PMId + "|" + parameter.Path + "|ATB#DisplayedValue");

                        var extendedAttribute = ValueAttribute as IExtendedAttribute;
                        if (extendedAttribute != null)
                        {
                            // Links are registered only for properties the attribute has, so a
                            // parameter without ReadOnly never sends a "_ReadOnly" notification.
                            if (extendedAttribute.GetProperty(PropertyModifiedfs) != null)
                            {
                                RegisterLinker(controlInfo.Id, parameter.PMId + "|" + parameter.Path + "|ATB#Value|PPT#ModifiedFS");
                            }
                            if (extendedAttribute.GetProperty(PropertyModifiedcv) != null)
                            {
                                RegisterLinker(controlInfo.Id + "_ModifiedCv", parameter.PMId + "|" + parameter.Path + "|ATB#Value|PPT#ModifiedCV");
                            }
                            if (extendedAttribute.GetProperty(PropertyReadOnly) != null)
                            {
                                RegisterLinker(controlInfo.Id + "_ReadOnly", parameter.PMId + "|" + parameter.Path + "|ATB#Value|PPT#ReadOnly");
                            }
                        }
                    }

                    // The entry is added even when the Value attribute is missing.
                    // UpdateSettingParameterInfo then finds no Value, leaves the info unfilled and
                    // returns false.
                    CurrentSettingsParameters.Add(controlInfo.Id, controlInfo);
                    IAttribute mutableAttribute = GetAttributeOfParameterFromRAM(parameterId, "MutableValue");
                    if (mutableAttribute != null)
                    {
                        // Only GatingOff parameters are tracked, so their edit control can be
                        // disabled once gating off has happened.
                        if (string.Equals(mutableAttribute.AsString(), MutableAttributeValues.GatingOff))
                        {
                            mutableSettingParameterIds.Add(parameterId);
                        }
                    }
                   
                    // The parameter is also added to the group of current parameters, which keeps
                    // the chosen list in the device model.
                    if (currentSettingsParametersGroup != null && parameter != null)
                    {
                        currentSettingsParametersGroup.AddParameter(parameter, parameter.Id);
                    }
                    return controlInfo.Id;
                }
            }

            return null;
        }

        /// <summary>
        /// Motor counterpart of AddSettingParameter. It uses the same links and GatingOff tracking
        /// under the "MotorSetting_" prefix and writes to the motor dictionary, GatingOff list and
        /// group.
        /// </summary>
        protected override string AddMotorSettingParameter(string parameterId)
        {
            if (string.IsNullOrEmpty(parameterId))
                return null;

            // For example, parameter "P1" becomes "MotorSetting_P1", and its range link becomes
            // "MotorSetting_P1_Range".
            string controlId = "MotorSetting_" + parameterId;
            if (!CurrentMotorSettingsParameters.ContainsKey(controlId))
            {
                var controlInfo = new SettingParamControlInfo
                {
                    Id = controlId,
                    Code = parameterId
                };

                var parameter = GetParameterFromRAM(parameterId) as DeviceParameter;
                if (parameter != null)
                {
                    string longLabel = GetAttributeValueOfParameterFromRAM(controlInfo.Code, "LongLabel");
                    IAttribute RangeChangedAttribute = GetAttributeOfParameterFromRAM(controlInfo.Code, "RangeChanged");
                    IAttribute ValueAttribute = GetAttributeOfParameterFromRAM(controlInfo.Code, "Value");

                    controlInfo.LongLabel = longLabel;
                    if (RangeChangedAttribute != null)
                    {
                        RegisterLinker(controlInfo.Id + "_Range", RangeChangedAttribute);
                    }
                    if (ValueAttribute != null)
                    {
                        RegisterLinker(controlInfo.Id, parameter.PMId + "|" + parameter.Path + "|ATB#DisplayedValue");

                        var extendedAttribute = ValueAttribute as IExtendedAttribute;
                        if (extendedAttribute != null)
                        {
                            if (extendedAttribute.GetProperty(PropertyModifiedfs) != null)
                            {
                                RegisterLinker(controlInfo.Id, parameter.PMId + "|" + parameter.Path + "|ATB#Value|PPT#ModifiedFS");
                            }
                            if (extendedAttribute.GetProperty(PropertyModifiedcv) != null)
                            {
                                RegisterLinker(controlInfo.Id + "_ModifiedCv", parameter.PMId + "|" + parameter.Path + "|ATB#Value|PPT#ModifiedCV");
                            }
                            if (extendedAttribute.GetProperty(PropertyReadOnly) != null)
                            {
                                RegisterLinker(controlInfo.Id + "_ReadOnly", parameter.PMId + "|" + parameter.Path + "|ATB#Value|PPT#ReadOnly");
                            }
                        }

                    }

                    CurrentMotorSettingsParameters.Add(controlInfo.Id, controlInfo);
                    IAttribute mutableAttribute = GetAttributeOfParameterFromRAM(parameterId, "MutableValue");
                    if (mutableAttribute != null)
                    {
                        if (string.Equals(mutableAttribute.AsString(), MutableAttributeValues.GatingOff))
                        {
                            mutableMotorSettingParameterIds.Add(parameterId);
                        }
                    }                    

                    if (currentMotorSettingParametersGroup != null && parameter != null)
                    {
                        currentMotorSettingParametersGroup.AddParameter(parameter, parameter.Id);
                    }
                    return controlInfo.Id;

                }
            }

            return null;
        }

        /// <summary>
        /// Creates a monitoring control whose label and displayed factory, minimum and maximum
        /// values are copied from the DeviceParameter when it is added. Returns null for an empty
        /// id, an id already listed, or a RAM parameter that is not a DeviceParameter.
        /// </summary>
        protected override string AddMonitoringParameter(string parameterId)
        {
            if (string.IsNullOrEmpty(parameterId))
                return null;

            string controlId = "Monitoring_" + parameterId;
            if (!CurrentMonitoringParameters.ContainsKey(controlId))
            {
                var controlInfo = new MonitoringParamControlInfo
                {
                    Id = controlId,
                    Code = parameterId
                };

                var parameter = GetParameterFromRAM(parameterId) as DeviceParameter;
                if (parameter != null)
                {
                    string longLabel = GetAttributeValueOfParameterFromRAM(controlInfo.Code, "LongLabel");
                    IAttribute ValueAttribute = GetAttributeOfParameterFromRAM(controlInfo.Code, "Value");

                    string factoryValue;
                    string minValue;
                    string maxValue;
                    // These are snapshots. Later changes reach the control info only through
                    // MonitoringParameter_AttributeChanged.
                    factoryValue = parameter.DisplayedFactoryValue;
                    minValue = parameter.DisplayedMinValue;
                    maxValue = parameter.DisplayedMaxValue;

                    controlInfo.LongLabel = longLabel;
                    controlInfo.FactoryValue = factoryValue;
                    controlInfo.MinValue = minValue;
                    controlInfo.MaxValue = maxValue;

                    // Limits and displayed value are also kept current through AttributeChanged,
                    // outside the linker which only watches "Value".
                    parameter.AttributeChanged += MonitoringParameter_AttributeChanged;

                    if (ValueAttribute != null)
                    {
                        // Unlike settings, the link watches ATB#Value rather than
                        // ATB#DisplayedValue, and it uses the plain control id with no suffix.
                        RegisterLinker(controlInfo.Id, parameter.PMId + "|" + parameter.Path + "|ATB#Value");
                    }

                    CurrentMonitoringParameters.Add(controlInfo.Id, controlInfo);
                    

                    if (currentMonitoringParametersGroup != null && parameter != null)
                    {
                        currentMonitoringParametersGroup.AddParameter(parameter, parameter.Id);
                    }
                    return controlInfo.Id;
                }
            }

            return null;
        }

        /// <summary>
        /// Copies the one changed displayed field onto the listed control info. Other attribute
        /// names, senders that are not a DeviceParameter, and parameters no longer listed are
        /// ignored.
        /// </summary>
        void MonitoringParameter_AttributeChanged(object sender, AttributeChangedEventArgs e)
        {
            var parameter = sender as DeviceParameter;
            if (parameter != null)
            {
                // The control id is rebuilt from the parameter id, matching the key
                // AddMonitoringParameter used.
                var controlId = "Monitoring_" + parameter.Id;
                if (CurrentMonitoringParameters.ContainsKey(controlId))
                {
                    var changedAttribute = e.AttributeName;
                    switch (changedAttribute)
                    {
                        case "DisplayedFactoryValue":
                            CurrentMonitoringParameters[controlId].FactoryValue = parameter.DisplayedFactoryValue;
                            break;
                        case "DisplayedMinValue":
                            CurrentMonitoringParameters[controlId].MinValue = parameter.DisplayedMinValue;
                            break;
                        case "DisplayedMaxValue":
                            CurrentMonitoringParameters[controlId].MaxValue = parameter.DisplayedMaxValue;
                            break;
                        case "DisplayedValue":
                            CurrentMonitoringParameters[controlId].Value = parameter.DisplayedValue;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Removes from the percentage-mode group each parameter whose id is absent from the given
        /// control infos, matched by Code. Codes in the list that are not in the group are not
        /// added here.
        /// </summary>
        public override void SynchronizePercentageModeParametersGroup(IList<MonitoringParamControlInfo> iList)
        {
            if (DeviceModel != null)
            {
                IGroup percentageModeParametersGroup = DeviceModel.GetGroup(MonitoringPercentageModeParameters);
                if (percentageModeParametersGroup != null)
                {
                    var parameterIds = new List<string>();
                    // iList is enumerated without a null check, so callers must pass an empty list
                    // rather than null.
                    foreach (MonitoringParamControlInfo info in iList)
                    {
                        parameterIds.Add(info.Code);
                    }                    
                    
                    // Drops every percentage-mode entry whose code is not in the given list, so an
                    // empty list clears the group. Removal happens while enumerating
                    // GetParameters, which relies on that call returning a list separate from the
                    // group's storage.
                    foreach (IParameter parameter in percentageModeParametersGroup.GetParameters())
                    {
                        if (!parameterIds.Contains(parameter.Id))
                        {
                            percentageModeParametersGroup.RemoveParameter(parameter.Id);
                        }
                    }                    
                }
            }
        }

        public override void PersistParameterForPercentageUnit(MonitoringParamControlInfo controlInfo)
        {
            if (DeviceModel != null)
            {
                IGroup percentageModeParametersGroup = DeviceModel.GetGroup(MonitoringPercentageModeParameters);
                if (percentageModeParametersGroup != null)
                {
                    // Choosing "%" adds the parameter to the percentage group; any other unit
                    // removes it, so the group holds exactly the parameters displayed in percent.
                    if (("%").Equals(controlInfo.SelectedUnit))
                    {
                        var parameter = GetParameterFromRAM(controlInfo.Code) as DeviceParameter;
                        if (parameter != null)
                        {
                            percentageModeParametersGroup.AddParameter(parameter, parameter.Id);
                        }
                    }
                    else
                    {
                        // Adding takes the parameter from RAM, while removing looks it up in the
                        // group, so removal acts only on ids the group already holds.
                        var parameter = percentageModeParametersGroup.GetParameter(controlInfo.Code) as DeviceParameter;
                        if (parameter != null)
                        {
                            percentageModeParametersGroup.RemoveParameter(parameter.Id);
                        }                        
                    }
                }
            }
        }

        /// <summary>
        /// Unregisters the value link, drops the parameter from the current group and the
        /// dictionary, calls NotifyToFDTOnParameterChanged, then drops it from the percentage-mode
        /// group as well.
        /// </summary>
        public override void UnlinkMonitoringParameterNotifications(string controlId)
        {
            if (!string.IsNullOrEmpty(controlId))
            {
                // The link is unregistered even when the id is not listed.
                BusinessPresenter.UnRegisterLink(controlId);

                MonitoringParamControlInfo controlInfo;
                // When the control is not listed, controlInfo stays null and the percentage group
                // is left untouched below.
                if (CurrentMonitoringParameters.TryGetValue(controlId, out controlInfo))
                {
                    // Groups are keyed by parameter code while the dictionary is keyed by control
                    // id, so for example "Monitoring_P1" removes "P1" from the group.
                    currentMonitoringParametersGroup.RemoveParameter(controlInfo.Code);
                    CurrentMonitoringParameters.Remove(controlId);
                    NotifyToFDTOnParameterChanged();
                }

                if (DeviceModel != null)
                {
                    IGroup percentageModeParametersGroup = DeviceModel.GetGroup(MonitoringPercentageModeParameters);
                    if (percentageModeParametersGroup != null && controlInfo != null)
                    {
                        percentageModeParametersGroup.RemoveParameter(controlInfo.Code);
                    }
                }
            }
        }

        /// <summary>
        /// Handles both settings and motor settings by prefix, so a "MotorSetting_" id passed here
        /// is removed from the motor lists. An id with neither prefix only loses its links.
        /// </summary>
        public override void UnlinkSettingParameterNotifications(string controlId)
        {
            if (!string.IsNullOrEmpty(controlId))
            {
                // The "_ModifiedCv" link registered for settings is not unregistered here, only
                // the value, range and read-only links.
                UnRegisterControlLink(controlId);

                if (controlId.StartsWith("Setting_"))
                {
                    SettingParamControlInfo controlInfo;
                    if (CurrentSettingsParameters.TryGetValue(controlId, out controlInfo))
                    {
                        currentSettingsParametersGroup.RemoveParameter(controlInfo.Code);
                        CurrentSettingsParameters.Remove(controlId);
                        NotifyToFDTOnParameterChanged();
                    }
                }
                else if (controlId.StartsWith("MotorSetting_"))
                {
                    SettingParamControlInfo controlInfo;
                    if (CurrentMotorSettingsParameters.TryGetValue(controlId, out controlInfo))
                    {
                        currentMotorSettingParametersGroup.RemoveParameter(controlInfo.Code);
                        CurrentMotorSettingsParameters.Remove(controlId);
                        NotifyToFDTOnParameterChanged();
                    }
                }               
            }
        }

        /// <summary>
        /// Unregisters the value, range and read-only link ids registered by AddSettingParameter
        /// and AddMotorSettingParameter for one control.
        /// </summary>
        private void UnRegisterControlLink(string controlId)
        {
            BusinessPresenter.UnRegisterLink(controlId);
            BusinessPresenter.UnRegisterLink(controlId + "_Range");
            BusinessPresenter.UnRegisterLink(controlId + "_ReadOnly");
        }

        /// <summary>
        /// Same as the motor branch of UnlinkSettingParameterNotifications, except that the id
        /// prefix is not checked.
        /// </summary>
        public override void UnlinkMotorSettingParameterNotifications(string controlId)
        {
            if (!string.IsNullOrEmpty(controlId))
            {
                UnRegisterControlLink(controlId);

                SettingParamControlInfo controlInfo;
                if (CurrentMotorSettingsParameters.TryGetValue(controlId, out controlInfo))
                {
                    currentMotorSettingParametersGroup.RemoveParameter(controlInfo.Code);
                    CurrentMotorSettingsParameters.Remove(controlId);
                    NotifyToFDTOnParameterChanged();
                }               
            }
        }

        /// <summary>
        /// The current groups are used without a null check, so these bulk unlinks assume
        /// initialisation found the groups.
        /// </summary>
        public override void UnlinkAllMotorSettingsParameterNotifications()
        {
            if (CurrentMotorSettingsParameters != null)
            {
                // Links are unregistered while the dictionary is enumerated, and it is cleared
                // only afterwards, since changing it inside the loop would break the enumeration.
                foreach (var controlInfo in CurrentMotorSettingsParameters)
                {
                    UnRegisterControlLink(controlInfo.Key);
                }
                currentMotorSettingParametersGroup.Clear();
                CurrentMotorSettingsParameters.Clear();
            }
            
        }

        public override void UnlinkAllSettingsParameterNotifications()
        {
            if (CurrentSettingsParameters != null)
            {
                foreach (var controlInfo in CurrentSettingsParameters)
                {
                    UnRegisterControlLink(controlInfo.Key);
                }
                // The group is cleared with the dictionary so that both stay empty together.
                currentSettingsParametersGroup.Clear();
                CurrentSettingsParameters.Clear();
            }
        }

        public override void UnlinkAllMonitoringParameterNotifications()
        {
            if (CurrentMonitoringParameters != null)
            {
                foreach (var controlInfo in CurrentMonitoringParameters)
                {
                    // Monitoring controls have one link each, so only the plain control id is
                    // unregistered.
                    BusinessPresenter.UnRegisterLink(controlInfo.Key);
                }
                currentMonitoringParametersGroup.Clear();
                CurrentMonitoringParameters.Clear();
            }
        }

        /// <summary>
        /// Fills the control type, enum items, displayed value, enabled state and modified flags of
        /// one settings control from its RAM Value attribute. Returns true once filled. Returns
        /// false for an empty or unknown id, a missing Value attribute or a null data type, and the
        /// info is then left as it was.
        /// </summary>
        protected override bool UpdateSettingParameterInfo(string controlId)
        {
            bool isUpdated = false;
            SettingParamControlInfo sendInfo;
            
            if (!string.IsNullOrEmpty(controlId) && CurrentSettingsParameters.TryGetValue(controlId, out sendInfo))
            {
                IAttribute valueAttribute;
                if ((valueAttribute = GetAttributeOfParameterFromRAM(sendInfo.Code, "Value")) != null)
                {
                    IDataType dataType = valueAttribute.DataType;
                    if (dataType != null)
                    {
                        // The data type is classed by the name of its base type, so only types
                        // derived from one whose name starts with "Enum" get a combo box.
                        Type type = dataType.GetType().BaseType;

                        if (type != null && type.Name.StartsWith("Enum"))
                        {
                            sendInfo.ValueControlType = ValueControlType.ComboRead;
                            var possibleValues = new Collection<string>(GetPossibleValues(valueAttribute));
                            // EnumItems is replaced only when the items differ, which avoids
                            // raising a change on the bound list for identical content.
                            if (!Utilities.AreEnumItemsEqual(sendInfo.EnumItems, possibleValues))
                            {
                                sendInfo.EnumItems = possibleValues;
                            }
                        }
                        else
                        {
                            sendInfo.ValueControlType = ValueControlType.TextBoxEdit;
                        }

                        // An empty displayed value keeps the previous one rather than clearing the
                        // control.
                        var displayedVal = GetDisplayModeValue(valueAttribute);
                        if (!string.IsNullOrEmpty(displayedVal))
                        {
                            sendInfo.Value = displayedVal;
                        }

                        // GatingOff parameters are disabled after gating off has happened; the
                        // read-only property can then only disable a control further, never enable
                        // it.
                        if (mutableSettingParameterIds.Contains(sendInfo.Code))
                        {
                            sendInfo.ValueControlEnabled = !GatingOffHappened();
                        }
                        else
                        {
                            sendInfo.ValueControlEnabled = true;
                        }

                        var extendedAttribute = valueAttribute as IExtendedAttribute;
                        if (extendedAttribute != null)
                        {
                            var modifiedAttribute = extendedAttribute.GetProperty(PropertyModifiedfs);
                            if (modifiedAttribute != null)
                            {
                                // Flags are written only when the property exists, so a property
                                // missing on a later update keeps the old flag.
                                sendInfo.ModifiedFs = modifiedAttribute.AsBoolean();
                            }
                            var modifiedCvAttribute = extendedAttribute.GetProperty(PropertyModifiedcv);
                            if (modifiedCvAttribute != null)
                            {
                                sendInfo.ModifiedCv = modifiedCvAttribute.AsBoolean();
                            }
                            var readOnlyAttribute = extendedAttribute.GetProperty(PropertyReadOnly);
                            if (readOnlyAttribute != null)
                            {
                                // Worked case: a parameter that is not GatingOff starts enabled,
                                // and with ReadOnly true, true && !true gives false.
                                sendInfo.ValueControlEnabled = sendInfo.ValueControlEnabled && !readOnlyAttribute.AsBoolean();
                            }
                        }
                        isUpdated = true;
                    }
                }
            }

            return isUpdated;
        }

        /// <summary>
        /// Fills a pulse input control from its Value attribute alone, used when that Value
        /// changes. Any code other than "NO" marks the terminal assigned. For analog controls with
        /// an enumerable attribute, the value becomes "Text(CODE)".
        /// </summary>
        bool UpdateFreqPulseIOParameterInfo(string controlId)
        {
            bool isUpdated = false;
            IOParamControlInfo sendInfo;
            
            if (!string.IsNullOrEmpty(controlId) && CurrentIOParameters.TryGetValue(controlId, out sendInfo))
            {
                IAttribute valueAttribute;
                if ((valueAttribute = GetAttributeOfParameterFromRAM(sendInfo.Code, "Value")) != null)
                {
                    string line = valueAttribute.AsString();

                    // The comparison ignores case, so "no" and "No" also mean unassigned.
                    if (!string.Equals(line, "NO", StringComparison.OrdinalIgnoreCase))
                    {
                        sendInfo.Assigned = true;

                        // Only analog controls get a text value here; an assigned bit control
                        // keeps its previous value.
                        if (sendInfo is IOAnalogParamControlInfo)
                        {
                            var enu = valueAttribute as IEnumerableAttribute;
                            if (enu != null)
                            {
                                string valueAttr = enu.GetDisplayedValueFromCode(line);
                                sendInfo.Value = valueAttr + "(" + line + ")";
                                // Returns false even when the value is filled in; callers here
                                // ignore the result.
                                return isUpdated;
                            }
                        }
                    }
                    else
                    {
                        sendInfo.Assigned = false;
                        sendInfo.Value = null;
                    }
                }
            }

            return isUpdated;
        }

        /// <summary>
        /// Fills one terminal from its RAM AssignedValues, Activated and Value attributes and
        /// returns true when all three exist. Otherwise the pulse fallback below may still fill the
        /// info.
        /// </summary>
        protected override bool UpdateIOParameterInfo(string controlId)
        {
            bool isUpdated = false;
            IOParamControlInfo sendInfo;

            IAttribute assignedValuesAttrib;
            IAttribute activatedAttrib;
            IAttribute valueAttrib;

            if (!string.IsNullOrEmpty(controlId) && CurrentIOParameters.TryGetValue(controlId, out sendInfo))
            {
                if ((assignedValuesAttrib = GetAttributeOfParameterFromRAM(sendInfo.Code, "AssignedValues")) != null)
                {
                    if ((activatedAttrib = GetAttributeOfParameterFromRAM(sendInfo.Code, "Activated")) != null)
                    {
                        if ((valueAttrib = GetAttributeOfParameterFromRAM(sendInfo.Code, "Value")) != null)
                        {
                            // Activated is read once here for the online branch and read again
                            // below for bit controls.
                            string assignedValue = assignedValuesAttrib.AsString();
                            bool activated = activatedAttrib.AsBoolean();
                            string codevalue = valueAttrib.AsString();

                            // Online, the device-reported assignment text is shown as is; offline,
                            // the value code is translated to its displayed text as "Text(CODE)",
                            // for example "Forward(FRD)" for code "FRD".
                            if (Online&&!string.IsNullOrEmpty(assignedValue) && assignedValue != IONotAssigned)
                            {
                                sendInfo.Assigned = true;
                                sendInfo.Value = assignedValue;
                                sendInfo.AssignedParamCode = "";
                                sendInfo.Activated = activated;
                            }
                            else if (!Online&&!string.IsNullOrEmpty(codevalue))
                            {
                                var valueAttr = valueAttrib as IEnumerableAttribute;
                                if (valueAttr != null)
                                {
                                    // attrValue is used only to map back to a code; the displayed
                                    // text for the value is fetched again below.
                                    string attrValue = valueAttr.GetDisplayedValueFromCode(codevalue);
                                    // A code that maps back to "NO" means the terminal has no
                                    // function assigned, so it is shown as unassigned with no
                                    // value.
                                    if (
                                        !string.Equals(valueAttr.GetCodeValueFromDisplayedValue(attrValue), "NO",
                                            StringComparison.OrdinalIgnoreCase))
                                    {
                                        sendInfo.Assigned = true;
                                        string value = valueAttr.GetDisplayedValueFromCode(codevalue);
                                        if (!string.IsNullOrEmpty(codevalue) && !string.IsNullOrEmpty(value))
                                        {
                                            // When the displayed text is empty, the previous value
                                            // stays while Assigned is still set.
                                            sendInfo.Value = value + "(" + codevalue + ")";
                                        }
                                        sendInfo.AssignedParamCode = "";
                                    }
                                    else
                                    {
                                        sendInfo.Assigned = false;
                                        sendInfo.Value = null;
                                    }
                                }
                            }
                            else
                            {
                                // Reached online when the device text is empty or equals
                                // IONotAssigned, and offline when the code is empty. An offline
                                // Value that is not enumerable leaves the info unchanged instead.
                                sendInfo.Assigned = false;
                                sendInfo.Value = null;
                            }
                            IOBitParamControlInfo ioBitSendInfo;
                            IOAnalogParamControlInfo ioAnalogSendinfo;
                            // Bit controls take the activation state only while assigned; analog
                            // controls instead take the latest analog reading.
                            if ((ioBitSendInfo = sendInfo as IOBitParamControlInfo) != null &&
                                assignedValue != IONotAssigned)
                            {
                                ioBitSendInfo.Activated = activatedAttrib.AsBoolean();
                            }
                            else if ((ioAnalogSendinfo = sendInfo as IOAnalogParamControlInfo) != null)
                            {
                                var analogValue = GetAttributeOfParameterFromRAM(sendInfo.Code, "AnalogValue");
                                if (analogValue != null)
                                {
                                    ioAnalogSendinfo.AnalogValue = analogValue.AsString();
                                }
                            }
                            isUpdated = true;
                        }
                    }
                }
            }

            // Pulse inputs lack "AssignedValues" and "Activated", so the full update fails for
            // them and this fallback fills the info from "Value" alone; the result still reports
            // false.
            if (!isUpdated)
            {
                // Only the two pulse control ids get the fallback, which repeats the steps of
                // UpdateFreqPulseIOParameterInfo. Other terminals that failed keep their old info.
                if (PI7AControlId == controlId || PI8AControlId == controlId)
                {
                    if (!string.IsNullOrEmpty(controlId) && CurrentIOParameters.TryGetValue(controlId, out sendInfo))
                    {
                        if ((valueAttrib = GetAttributeOfParameterFromRAM(sendInfo.Code, "Value")) != null)
                        {
                            string line = valueAttrib.AsString();

                            if (!string.Equals(line, "NO", StringComparison.OrdinalIgnoreCase))
                            {
                                sendInfo.Assigned = true;

                                if (sendInfo is IOAnalogParamControlInfo)
                                {
                                    var enu = valueAttrib as IEnumerableAttribute;
                                    if (enu != null)
                                    {
                                        string valueAttr = enu.GetDisplayedValueFromCode(line);
                                        sendInfo.Value = valueAttr + "(" + line + ")";
                                    }
                                }
                            }
                            else
                            {
                                sendInfo.Assigned = false;
                                sendInfo.Value = null;
                            }
                        }
                    }
                }
            }

            return isUpdated;
        }

        /// <summary>
        /// Motor counterpart of UpdateSettingParameterInfo. It reads from
        /// CurrentMotorSettingsParameters, checks the motor GatingOff list and follows the same
        /// return rule.
        /// </summary>
        protected override bool UpdateMotorSettingParameterInfo(string controlId)
        {
            bool isUpdated = false;
            SettingParamControlInfo sendInfo;

            if (!string.IsNullOrEmpty(controlId) && CurrentMotorSettingsParameters.TryGetValue(controlId, out sendInfo))
            {
                IAttribute valueAttribute;
                if ((valueAttribute = GetAttributeOfParameterFromRAM(sendInfo.Code, "Value")) != null)
                {
                    IDataType dataType = valueAttribute.DataType;
                    if (dataType != null)
                    {
                        Type type = dataType.GetType().BaseType;

                        if (type != null && type.Name.StartsWith("Enum"))
                        {
                            sendInfo.ValueControlType = ValueControlType.ComboRead;
                            var possibleValues = new Collection<string>(GetPossibleValues(valueAttribute));
                            if (!Utilities.AreEnumItemsEqual(sendInfo.EnumItems, possibleValues))
                            {
                                sendInfo.EnumItems = possibleValues;
                            }
                        }
                        else
                        {
                            sendInfo.ValueControlType = ValueControlType.TextBoxEdit;
                        }

                        var displayedVal = GetDisplayModeValue(valueAttribute);
                        if (!string.IsNullOrEmpty(displayedVal))
                        {
                            sendInfo.Value = displayedVal;
                        }

                        // Same enable rule as for settings, using the motor list of GatingOff
                        // parameters.
                        if (mutableMotorSettingParameterIds.Contains(sendInfo.Code))
                        {
                            sendInfo.ValueControlEnabled = !GatingOffHappened();
                        }
                        else
                        {
                            sendInfo.ValueControlEnabled = true;
                        }

                        var extendedAttribute = valueAttribute as IExtendedAttribute;
                        if (extendedAttribute != null)
                        {
                            var modifiedAttribute = extendedAttribute.GetProperty(PropertyModifiedfs);
                            if (modifiedAttribute != null)
                            {
                                sendInfo.ModifiedFs = modifiedAttribute.AsBoolean();
                            }
                            var modifiedCvAttribute = extendedAttribute.GetProperty(PropertyModifiedcv);
                            if (modifiedCvAttribute != null)
                            {
                                sendInfo.ModifiedCv = modifiedCvAttribute.AsBoolean();
                            }
                            var readOnlyAttribute = extendedAttribute.GetProperty(PropertyReadOnly);
                            if (readOnlyAttribute != null)
                            {
                                sendInfo.ValueControlEnabled = sendInfo.ValueControlEnabled && !readOnlyAttribute.AsBoolean();
                            }
                        }
                        isUpdated = true;
                    }
                }
            }

            return isUpdated;
        }

        /// <summary>
        /// Builds the control info for one terminal from RAM and subscribes its handlers. Returns
        /// the control id, or null for an empty id or one already listed. Unlike the settings adds,
        /// no DeviceParameter check is made, so a terminal is listed even when its RAM attributes
        /// are missing.
        /// </summary>
        protected override string AddIOParameter(string parameterId)
        {
            if (string.IsNullOrEmpty(parameterId))
                return null;

            // For example, "LI1" gives "InputOutputTerminal_LI1", the key that
            // PopulateCurrentIODict later sorts into the L group.
            string controlId = "InputOutputTerminal_" + parameterId;
            // Returns null when the terminal is already listed, so handlers are never attached
            // twice for one control id.
            if (!CurrentIOParameters.ContainsKey(controlId))
            {
                IOParamControlInfo controlInfo;
                // Ids listed in OperateAllIOAnalogParameters become analog controls carrying an
                // analog reading; every other id becomes a bit control carrying an activated
                // state.
                if (SupportedIOAnalogParamIds.Contains(parameterId))
                {
                    controlInfo = new IOAnalogParamControlInfo
                    {
                        Id = controlId,
                        Code = parameterId
                    };
                }
                else
                {
                    controlInfo = new IOBitParamControlInfo
                    {
                        Id = controlId,
                        Code = parameterId
                    };
                }

                string longLabel = GetAttributeValueOfParameterFromRAM(parameterId, "LongLabel");

                controlInfo.LongLabel = longLabel;

                // Pulse input terminals subscribe only to their value and are refreshed through
                // UpdateOnFrequencyPulseValueChange; all other terminals track assignment,
                // activation, value and, for analog ones, the analog reading. A missing "Value"
                // attribute on a pulse input throws here.
                if (FrequencyImageParameters.Contains(parameterId))
                {
                    GetAttributeOfParameterFromRAM(parameterId, "Value").ValueChanged += new IAttributeValueChangedHandler(OnFrequencyImageAttributeChanged);
                }
                else
                {
                    IAttribute assignedValuesAttrib = GetAttributeOfParameterFromRAM(parameterId, "AssignedValues");
                    IAttribute activatedAttrib = GetAttributeOfParameterFromRAM(parameterId, "Activated");
                    IAttribute valueAttri = GetAttributeOfParameterFromRAM(parameterId, "Value");

                    if (assignedValuesAttrib != null)
                    {
                        // The same handler serves all four attributes and rebuilds the control id
                        // from the attribute's parent parameter.
                        assignedValuesAttrib.ValueChanged += OnAttributeChanged;
                    }

                    if (activatedAttrib != null)
                    {
                        activatedAttrib.ValueChanged += OnAttributeChanged;
                    }

                    if (valueAttri != null)
                    {
                        valueAttri.ValueChanged += OnAttributeChanged;
                    }

                    if (controlInfo is IOAnalogParamControlInfo)
                    {
                        IAttribute analogValueAttri = GetAttributeOfParameterFromRAM(parameterId, "AnalogValue");
                        if (analogValueAttri != null)
                        {
                            analogValueAttri.ValueChanged += OnAttributeChanged;
                        }
                    }
                }
                // The entry is added after the subscriptions, so the control id returned always
                // refers to a listed terminal.
                CurrentIOParameters.Add(controlInfo.Id, controlInfo);
                return controlInfo.Id;
            }

            return null;
        }

        /// <summary>
        /// Adds an IO parameter read from the given configuration
        /// </summary>
        /// <param name="parameterId">Parameter code of the IO to be added to the current list</param>
        /// <param name="configurationId"> configurationId </param>
        /// <returns>Control id of the added IO; null otherwise</returns>
        private string AddIOParameter(string parameterId, string configurationId)
        {
            if (string.IsNullOrEmpty(parameterId))
                return null;

            // For example, a safety terminal "STOA" read from a subgroup's configuration gets
            // "InputOutputTerminal_STOA", the same key the RAM overload would use, which is why
            // the RAM overload later skips it.
            string controlId = "InputOutputTerminal_" + parameterId;
            // Terminals read from a configuration are always bit controls and only listen to
            // "Activated", as their other attributes are not watched.
            if (!CurrentIOParameters.ContainsKey(controlId))
            {

                var controlInfo = new IOBitParamControlInfo
                {
                    Id = controlId,
                    Code = parameterId
                };


                // The label and Activated are read from the named configuration rather than from
                // RAM. An unknown configuration yields an empty label and no subscription.
                string longLabel = GetAttributeValueOfParameterFromConfig(parameterId, configurationId, "LongLabel");

                controlInfo.LongLabel = longLabel;
                IAttribute activatedAttrib = GetAttributeOfParameterFromConfig(parameterId, configurationId, "Activated");


                if (activatedAttrib != null)
                {
                    // OnAttributeChanged later refreshes this terminal from RAM and, for STOA and
                    // STOB, from the configuration as well.
                    activatedAttrib.ValueChanged += OnAttributeChanged;
                }

                CurrentIOParameters.Add(controlInfo.Id, controlInfo);
                return controlInfo.Id;
            }

            return null;
        }
        /// <summary>
        /// Gets the IAttribute using attribute and configuration id's
        /// </summary>
        /// <param name="parameterId">Mnemo of the Parameter.</param>
        /// <param name="configurationId">ID of the step.</param>
        /// <param name="attributeId">Attribute Id of interest.</param>
        /// <returns>Attribute.</returns>
        private IAttribute GetAttributeOfParameterFromConfig(string parameterId, string configurationId, string attributeId)
        {
            IParameter parameter;
            IAttribute attribute;
            // DeviceModel is used without a null check, so this must run only after a device model
            // is loaded.
            IConfiguration config = DeviceModel.GetConfiguration(configurationId);
            // Returns null when the configuration, the parameter or the attribute is missing, or
            // when attributeId is empty.
            if (config != null)
            {
                if ((parameter = config.GetParameter(parameterId)) != null && !string.IsNullOrEmpty(attributeId))
                {
                    if ((attribute = parameter.GetAttribute(attributeId)) != null)
                    {
                        return attribute;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Updates the Input /Output IO parameter based parameter mnemo and configuration id
        /// </summary>
        /// <param name="controlId">Parameter control id of the parameter to be updated.</param>
        /// <param name="configurationId">Configuration Id</param>
        /// <returns>true if the information was updated; false otherwise</returns>
        private bool UpdateIOParameterInfo(string controlId, string configurationId)
        {
            bool isUpdated = false;
            IOParamControlInfo sendInfo;

            if (!string.IsNullOrEmpty(controlId) && CurrentIOParameters.TryGetValue(controlId, out sendInfo))
            {

                // AssignedValues and Value are only checked for presence in the configuration;
                // their values are never read here.
                if ((GetAttributeOfParameterFromConfig(sendInfo.Code, configurationId, "AssignedValues")) != null)
                {
                    IAttribute activatedAttrib;
                    if ((activatedAttrib = GetAttributeOfParameterFromConfig(sendInfo.Code, configurationId, "Activated")) != null)
                    {
                        if ((GetAttributeOfParameterFromConfig(sendInfo.Code, configurationId, "Value")) != null)
                        {
                            
                            bool activated = activatedAttrib.AsBoolean();
                            // Online and offline both mark the terminal as assigned with an empty
                            // value, so the final branch is never reached; online also copies the
                            // activation state.
                            if (Online)
                            {
                                sendInfo.Assigned = true;
                                sendInfo.Value = "";
                                sendInfo.AssignedParamCode = "";
                                sendInfo.Activated = activated;
                            }
                            else if (!Online)
                            {
                                sendInfo.Assigned = true;
                                sendInfo.Value = "";
                            }
                            else
                            {
                                sendInfo.Assigned = false;
                                sendInfo.Value = null;
                            }
                            IOBitParamControlInfo ioBitSendInfo;
                            // Entries made by the configuration overload are always bit controls.
                            // An analog entry made by the RAM overload gets no activation copy
                            // here.
                            if ((ioBitSendInfo = sendInfo as IOBitParamControlInfo) != null)
                            {
                                ioBitSendInfo.Activated = activatedAttrib.AsBoolean();
                            }
                            isUpdated = true;
                        }
                    }
                }
            }

            return isUpdated;
        }
        /// <summary>
        /// Get the value of the Attribute whenn configuration Id is given
        /// </summary>
        /// <param name="parameterId">Mnemo of the Parameter.</param>
        /// <param name="configId">Config Id </param>
        /// <param name="attributeId">Attribute Id of interest.</param>
        /// <returns>Attribute value.</returns>
        private string GetAttributeValueOfParameterFromConfig(string parameterId, string configId, string attributeId)
        {
            IConfiguration config = DeviceModel.GetConfiguration(configId);
            if (config != null)
            {
                // The plain attribute is tried first, and its text is returned as soon as it
                // exists.
                var parameter = config.GetParameter(parameterId);

                if (parameter != null && !string.IsNullOrEmpty(attributeId))
                {
                    var attribute = parameter.GetAttribute(attributeId);
                    if (attribute != null)
                    {
                        return attribute.AsString();
                    }
                }

                // Reached only when the plain attribute is missing; a parameter that is not a
                // custom parameter falls through to an empty string.
                var customParameter = parameter as ICustomParameter;
                if (customParameter != null && !string.IsNullOrEmpty(attributeId))
                {
                    if (customParameter.HasAttribute(attributeId))
                        return customParameter.GetAttributeValue(attributeId);
                }
            }

            // An unknown configuration, parameter or attribute gives an empty string.
            return string.Empty;
        }

        /// <summary>
        /// Handler for the IO attributes. The sender is ignored and the control id is built from
        /// the attribute's parent parameter; for example, a change on Activated of LI1 refreshes
        /// "InputOutputTerminal_LI1".
        /// </summary>
        void OnAttributeChanged(object sender, IAttribute attribute)
        {
            string controlId = "InputOutputTerminal_" + attribute.Parent.Id;
            UpdateOnIOParameterValueChange(controlId);

            // Safety terminals also carry a configuration-based entry, so their info is refreshed
            // a second time from the configuration of the parameter's parent.
            if (attribute.Parent.Id == "STOA" || attribute.Parent.Id == "STOB")
            {
                // The configuration-based refresh runs second, so its values are the ones left in
                // the info and sent last. The changed parameter's own parent id is passed as the
                // configuration id.
                UpdateOnIOParameterValueChange(controlId, attribute.Parent.Parent.Id);
            }
        }

        /// <summary>
        /// Pulse inputs go through their own update, which fills only Assigned and Value before
        /// sending.
        /// </summary>
        void OnFrequencyImageAttributeChanged(object sender, IAttribute attribute)
        {
            string controlId = "InputOutputTerminal_" + attribute.Parent.Id;
            UpdateOnFrequencyPulseValueChange(attribute.Parent.Id, controlId);
        }

        /// <summary>
        /// Unknown control ids are ignored. The info is sent even though
        /// UpdateFreqPulseIOParameterInfo reports false.
        /// </summary>
        private void UpdateOnFrequencyPulseValueChange(string paramId, string controlId)
        {
            IOParamControlInfo controlInfo;
            if (CurrentIOParameters.TryGetValue(controlId, out controlInfo))
            {

                UpdateFreqPulseIOParameterInfo(controlId);

                SendInfoToHMI("SetControlValue", controlInfo);
            }
        }

        /// <summary>
        /// The base update runs first; then the listed terminal is refilled from RAM and sent to
        /// the view with "SetControlValue".
        /// </summary>
        protected override void UpdateOnIOParameterValueChange(string controlId)
        {
            base.UpdateOnIOParameterValueChange(controlId);

            IOParamControlInfo controlInfo;
            if (!string.IsNullOrEmpty(controlId) && CurrentIOParameters.TryGetValue(controlId, out controlInfo))
            {

                UpdateIOParameterInfo(controlId);

                SendInfoToHMI("SetControlValue", controlInfo);
            }
        }

        /// <summary>
        /// Same as the single-argument override, except that the terminal is refilled from the
        /// given configuration instead of RAM.
        /// </summary>
        private void UpdateOnIOParameterValueChange(string controlId, string configId)
        {
            base.UpdateOnIOParameterValueChange(controlId);

            IOParamControlInfo controlInfo;
            if (!string.IsNullOrEmpty(controlId) && CurrentIOParameters.TryGetValue(controlId, out controlInfo))
            {
                UpdateIOParameterInfo(controlId, configId);
                SendInfoToHMI("SetControlValue", controlInfo);
            }
        }


        /// <summary>
        /// Returns null for an empty id or when no RAM configuration is loaded. The settings and
        /// monitoring adds then return null without listing the parameter.
        /// </summary>
        protected override ParametersManager.Valorizations.Parameters.IParameter GetParameterFromRAM(string parameterId)
        {
            if (!string.IsNullOrEmpty(parameterId))
            {
                if (RamConfiguration != null)
                {
                    return RamConfiguration.GetParameter(parameterId);
                }
            }

            return null;
        }

        /// <summary>
        /// Values of the "MutableValue" attribute compared against when filtering and enabling
        /// settings.
        /// </summary>
        private static class MutableAttributeValues
        {
            /// <summary>
            /// Compared with string.Equals, so matching is ordinal and case-sensitive.
            /// </summary>
            public const string Never = "Never";
            public const string Internal = "Internal";
            public const string GatingOff = "GatingOff";
        }

        /// <summary>
        /// Fragments matched by substring against control ids; their order in PopulateCurrentIODict
        /// sets the display order of terminals.
        /// </summary>
        private class IOOrderPrefixString
        {
            /// <summary>
            /// With "InputOutputTerminal_" in front, "L" matches any terminal id starting with L
            /// and "R" any id starting with R, so for example "R1" and "R2" both land in the relay
            /// group.
            /// </summary>
            public const string STO_Parameters = "ST";
            public const string LI_Parameters = "L";
            public const string AI_Parameters = "AI";
            public const string Relay_Parameters = "R";
            public const string DO_Parameters = "DO";
            public const string AO_Parameters = "AO";
            public const string PI_Parameters = "PI";
        }
    }
}
