/*
 * Sets up the parameters manager's runtime state each time a configuration is loaded or reloaded,
 * and keeps the multi-configuration status in step with the device. Pretreatments resolves
 * attributes from systExtraPMPort, the device model's RAM configuration and the device brick. It
 * subscribes change handlers to them and fills the lookup lists and dictionaries the rest of the
 * class reads. It ends by reading MultiConf and ActiveConf from the device brick's config-state
 * parameter. UpdateConfigurationMode, subscribed here to CNF1, CNF2 and CHM, derives MultiConf
 * from those three values and pushes it with ActiveConf through DriveFunctionsUtility.
 * UpdateRamConfigurationParameter uses MultiConf and ActiveConf, through GetActiveConfiguration,
 * to choose which CusConf slots receive a value. UpdateMultiConfigStatus enables or disables the
 * four Config services, and relies on synchronizationAtt, cnfsAttribute and dtmDeviceBrick, which
 * Pretreatments assigns.
 */
using ArchitectureLayer.Services;
using CommonParameterTemplates;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;
using System;
using System.Collections.Generic;
using System.Globalization;


namespace FortisParametersManager
{
    public partial class FortisParametersManagerBrick : ParametersManagerBrick,
                                                IAsynchronousServiceLauncher
    {
        #region pretreatment methods


        /// <summary>
        /// Calls all the pretreatment methods
        /// It must be defined in the inheriting parameters manager
        /// </summary>
        /// <param name="bConfLoading">Indicates if it is the inital loading, or a reloading</param>
        protected virtual void Pretreatments(bool bConfLoading)
        {
            // Both flags are raised before any lookup or subscription. isInPretreatmentsMode stays
            // true until ActiveParameterSet, CmdAndRefRelatedParamsUpdate and the fault-context
            // defaults have run further down, so anything that reads it during those calls sees
            // the pretreatment phase.
            this.bParameterInitialisationInProgress = true;
            this.isInPretreatmentsMode = true;

            string environmentModelId = ENVIRONEMENT_MODEL_ID;

            // The RAM configuration is the source for most of the attribute lookups below; the
            // same lookup is repeated before the Modbus address section.
            this.ramConfiguration = this.deviceModel.GetConfiguration("RAM");

            this.provider = deviceModel;

            // The device brick is resolved only when the field is still null, so a reload keeps
            // the reference from the first load. Its element id is deviceBrickId formatted with
            // the kernel's DomainId, and the brick is later used to read the config-state
            // parameter and to push the MultiConf status.
            if (dtmDeviceBrick == null)
            {
                dtmDeviceBrick = this.kernel.ElementsProvider.GetElement<RENLAVO.SysDev.Architecture.DeviceBrick>(string.Format(deviceBrickId, this.kernel.DomainId));
            }


            if (this.systExtraPMPort != null)
            {
                // Everything in this block depends on the environment model; when the port has no
                // such model, none of the injection, motor-running, lock-mode or spare-part
                // attributes are assigned on this pass.
                IModel statesModel = this.systExtraPMPort.GetModel(environmentModelId);
                if (statesModel != null)
                {
                    IConfiguration deviceStatesConfig = statesModel.GetConfiguration(DEVICE_STATES_CONFIG);

                    if (deviceStatesConfig != null)
                    {
                        IParameter currentInjectionParam = deviceStatesConfig.GetParameter(CURRENT_INJECTION);
                        this.currentDCInjection = currentInjectionParam.GetAttribute("value");
                        // The value attribute of the DC injection parameter is stored so its
                        // changes reach statusAttribute_ValueChanged.
                        this.currentDCInjection.ValueChanged += new IAttributeValueChangedHandler(this.statusAttribute_ValueChanged);
                        //Rolling start
                        currentInjectionParam = deviceStatesConfig.GetParameter(MOTOR_RUNNING);
                        // The same local variable is reused for the motor-running parameter.
                        this.motorRunningStatus = currentInjectionParam.GetAttribute("value");
                        this.motorRunningStatus.ValueChanged += new IAttributeValueChangedHandler(this.statusAttribute_ValueChanged);
                        // The motor-running attribute has two subscribers, so a single change runs
                        // statusAttribute_ValueChanged and then motorRunningAtt_ValueChanged, in
                        // the order they were added.
                        this.motorRunningStatus.ValueChanged += new IAttributeValueChangedHandler(this.motorRunningAtt_ValueChanged);
                        //Rolling End
                    }

                    // Editing mode activation on Continue is locked
                    IConfiguration protectionStateConfig = statesModel.GetConfiguration("ProtectionStates");
                    if (protectionStateConfig != null)
                    {
                        // When either the ProtectionStates configuration or its ContinueInLockMode
                        // parameter is absent, continueInLockMode keeps whatever it held before
                        // this call.
                        IParameter continueInLockParam = protectionStateConfig.GetParameter("ContinueInLockMode");
                        if (continueInLockParam != null)
                        {
                            this.continueInLockMode = continueInLockParam.GetAttribute("value");
                        }
                    }

                    //Service Sparepart management
                    IConfiguration expertStateConfig = statesModel.GetConfiguration(DEVICE_STATES_CONFIG);
                    // This looks up DEVICE_STATES_CONFIG a second time, the same configuration
                    // used for the injection parameters. Here the parameter itself is null-checked
                    // before its value attribute is read.
                    if (expertStateConfig != null)
                    {
                        IParameter serviceSPDmngtParam = expertStateConfig.GetParameter("IsServiceSparepartManagement");
                        if (serviceSPDmngtParam != null)
                        {
                            this.ServiceSparepartManagement = serviceSPDmngtParam.GetAttribute("value");
                        }
                    }
                }
            }

            // The main setup needs the port, the device model and the RAM configuration all
            // present. Without any one of them, the subscriptions and lookup tables in this block
            // are skipped, but device status, persistence, Modbus mapping and the ActiveSet
            // section below still run.
            if (this.systExtraPMPort != null && this.deviceModel != null && this.ramConfiguration != null)
            {
                //get persistence name group to be ignored
                this.persistedGroupNames = new List<string>();
                // persistedGroupNames is rebuilt from scratch on every call, and a group Id is
                // recorded only once even if two persistent groups share it.
                foreach (IGroup group in this.deviceModel.GetGroups())
                {
                    if (group.IsPersistent)
                    {
                        if (!this.persistedGroupNames.Contains(group.Id))
                        {
                            this.persistedGroupNames.Add(group.Id);
                        }
                        // Each persistent group is marked not persisted, and its structural events
                        // are routed to this class. Added or removed parameters go to
                        // DeviceModelGroupModified, added or removed subgroups go to
                        // DeviceModelSubGroupAddedOrRemoved, and a clear goes to
                        // DeviceModelGroupCleared.
                        group.Persisted = false;
                        group.OnParameterAdded += new ParameterAdded(this.DeviceModelGroupModified);
                        group.OnParameterRemoved += new ParameterRemoved(this.DeviceModelGroupModified);
                        group.OnSubGroupAdded += new SubGroupAdded(this.DeviceModelSubGroupAddedOrRemoved);
                        group.OnSubGroupRemoved += new SubGroupRemoved(this.DeviceModelSubGroupAddedOrRemoved);
                        group.OnGroupCleared += new GroupCleared(this.DeviceModelGroupCleared);
                    }
                }

                // getting attribute value readonly value if MutableValue of Extended attribute is set as GatingOff
                foreach (IParameter parameter in this.ramConfiguration.GetParameters())
                {
                    // Only DeviceParameter instances are considered, and only those whose
                    // MutableValue attribute text equals GatingOff exactly. For each one, the
                    // Readonly property of its value attribute and its Id are added together, so
                    // the two lists grow in pairs here.
                    DeviceParameter deviceParamater = parameter as DeviceParameter;
                    if (deviceParamater != null)
                    {
                        IExtendedAttribute MutableAtr = parameter.GetAttribute("MutableValue");
                        if (MutableAtr != null)
                        {
                            string mutableValue = MutableAtr.AsString();
                            if (mutableValue != null && mutableValue == GatingOff)
                            {
                                this.m_MutableParameterList.Add(deviceParamater.GetAttribute(AttributeValue).GetProperty(PropertyReadonly));
                                this.m_MutableParameterIdList.Add(deviceParamater.Id);
                            }
                        }
                    }
                }
                // Environment attributes are addressed by a path of model, configuration and
                // attribute segments joined with '|'; GetAttribute returns null when the path does
                // not resolve, which is why each use below is guarded.
                this.editingMode = systExtraPMPort.GetAttribute("MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#EditingMode");
                if (this.editingMode != null)
                {
                    this.editingMode.ValueChanged += new IAttributeValueChangedHandler(this.editingMode_ValueChanged);
                }
                // Modify compare mode from visible to editable when starting
                this.compMode = systExtraPMPort.GetAttribute("MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#SupportsCompareEx");
                // The compare-mode attribute is compared through its ToString text and is written
                // to "6" only when it differs, so an attribute already at "6" is not rewritten.
                if (this.compMode != null && compMode.ToString() != "6")
                {
                    this.compMode.ChangeFrom(this, "6", true);
                }
                this.allowModification = systExtraPMPort.GetAttribute("MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#AllowModification");
                this.presetActive = systExtraPMPort.GetAttribute(PresetConfigPath);
                if (this.allowModification != null)
                {
                    this.allowModification.ValueChanged += new IAttributeValueChangedHandler(this.allowModification_ValueChanged);
                    // The menu state is applied once from the current value, so it is correct
                    // before the first change event arrives.
                    UpdateDeviceMenuState(allowModification.AsBoolean());
                }
                // The cast yields null when the attribute is not a StringAttribute, in which case
                // no initializing label is written and the reset at the end of the method is
                // skipped too.
                this.currentOperationLabelAttribute = this.systExtraPMPort.GetAttribute(CurrentoperationLabel) as StringAttribute;
                if (this.currentOperationLabelAttribute != null)
                {
                    // We want to be sure the first shown value will be this one
                    this.currentOperationLabelAttribute.ChangeFrom(this, FortisParametersManager.Properties.Resources.INITIALIZING_PARAMETERS, true);
                }
                // As with the label, a non-BooleanAttribute at this path leaves rollingAttrib
                // null.
                this.rollingAttrib = this.systExtraPMPort.GetAttribute(RollingModeattr) as BooleanAttribute;

                this.connexionAttribute = this.systExtraPMPort.GetAttribute(AttributeConnexionPath);
                this.currentUCAttribute = this.systExtraPMPort.GetAttribute(CurrentUcPath);
                this.deviceCreationStatusAtt = this.systExtraPMPort.GetAttribute(deviceCreationStatusAttribPath);
                this.synchronizationAtt = this.systExtraPMPort.GetAttribute(SynchronizationStatusAttributPath);
                if (this.synchronizationAtt != null)
                {
                    this.synchronizationAtt.ValueChanged += new IAttributeValueChangedHandler(this.synchronizationAtt_ValueChanged);
                }
                this.apmLockEnabledAtt = this.systExtraPMPort.GetAttribute(apmLockenabledAttribPath);
                this.DeviceStatusAttrib = this.systExtraPMPort.GetAttribute(DeviceStatusPath);
                if (this.connexionAttribute != null)
                {
                    this.connexionAttribute.ValueChanged += new IAttributeValueChangedHandler(this.connexionAttribute_ValueChanged);
                }
                // The four configuration-selection attributes come from the RAM configuration.
                // Changes to CNF1, CNF2 and CHM all go to UpdateConfigurationMode, which
                // recomputes MultiConf from the three of them together; CNFS changes go to
                // SetActiveConfiguration instead.
                this.cnfsAttribute = this.ramConfiguration.GetParameter("CNFS").GetAttribute(AttributeValue);
                this.cnf1Attribute = this.ramConfiguration.GetParameter("CNF1").GetAttribute(AttributeValue);
                this.cnf2Attribute = this.ramConfiguration.GetParameter("CNF2").GetAttribute(AttributeValue);
                this.chmAttribute = this.ramConfiguration.GetParameter("CHM").GetAttribute(AttributeValue);
                this.cnf1Attribute.ValueChanged += new IAttributeValueChangedHandler(this.UpdateConfigurationMode);
                this.cnf2Attribute.ValueChanged += new IAttributeValueChangedHandler(this.UpdateConfigurationMode);
                this.chmAttribute.ValueChanged += new IAttributeValueChangedHandler(this.UpdateConfigurationMode);
                this.cnfsAttribute.ValueChanged += new IAttributeValueChangedHandler(this.SetActiveConfiguration);
                IParameter cgtyParameter = this.ramConfiguration.GetParameter("CGTY");
                // CGTY is optional; when the RAM configuration has no such parameter,
                // cgtyAttribute is left as it was.
                if (cgtyParameter != null)
                {
                    this.cgtyAttribute = cgtyParameter.GetAttribute(AttributeValue);
                }
                this.dtmSyncAttribute = this.systExtraPMPort.GetAttribute(DtmSyncAttbValuePath);
                if (this.dtmSyncAttribute != null)
                {
                    this.dtmSyncAttribute.ValueChanged += new IAttributeValueChangedHandler(dtmSyncAttribute_ValueChanged);
                }

                // The refresh-status attribute is looked up on the function manager's own
                // parameters manager, and only when both objects exist.
                if (this.functionManager != null && this.functionManager.parametersManager != null)
                {
                    this.refreshConfigStatusAtb = this.functionManager.parametersManager.GetAttribute(RefreshConfiStatusAtbPath);
                    if (this.refreshConfigStatusAtb != null)
                    {
                        this.refreshConfigStatusAtb.ValueChanged += new IAttributeValueChangedHandler(refreshConfigStatusAtb_ValueChanged);
                    }
                }

                #region onLineConf
                if (this.deviceModel != null)
                {
                    // Fill dico for parameter in unit config
                    IConfiguration unitConfig = this.deviceModel.GetConfiguration(ConfUnitId);
                    if (unitConfig != null)
                    {
                        // The unit dictionary keeps the first parameter seen for each Id and
                        // silently skips later duplicates. It is not cleared here, so a reload
                        // only adds Ids that were not present yet.
                        foreach (IParameter parameter in unitConfig.GetParameters())
                        {
                            if (!this.dicoUnitParameterById.ContainsKey(parameter.Id))
                            {
                                this.dicoUnitParameterById.Add(parameter.Id, parameter);
                            }
                        }
                    }

                    //---- RAM CONFIGURATION
                    if (this.ramConfiguration != null)
                    {
                        // Create Gp with configured parameter
                        if (!this.dicoGpByConfId.ContainsKey(this.ramConfiguration.Id))
                        {
                            // These two calls run only when dicoGpByConfId has no entry for the
                            // RAM configuration Id, so a reload with an existing entry skips them.
                            InstanciateConfigurationGp(this.ramConfiguration, monitoredParameters);
                            PretreatConfigurationIdentification(this.ramConfiguration);
                        }

                        // GpOfRAM is fetched in either case, so ConfigurationPretreatment always
                        // receives the entry for the current RAM Id together with the bConfLoading
                        // flag passed to this method.
                        this.GpOfRAM = this.GetGpForConfig(this.ramConfiguration.Id);

                        // Pretreat configuration
                        ConfigurationPretreatment(bConfLoading, this.ramConfiguration, false, GpOfRAM);

                        // Init GP
                        IExtendedAttribute vgpAttribute = this.ramConfiguration.GetParameter("VGP").GetAttribute(AttributeValue);
                        // When VGP has a value attribute, its changes are routed to
                        // attribute_ValueChanged.
                        if (vgpAttribute != null)
                        {
                            vgpAttribute.ValueChanged += new IAttributeValueChangedHandler(this.attribute_ValueChanged);
                        }
                    }

                    // --------------- ETHERNET PARAMETER ------------- ADVANCED GP
                    IGroup ethernetParameterAdvancedGp = this.deviceModel.GetGroup("EthernetParameterAdvancedGroup");
                    if (ethernetParameterAdvancedGp != null)
                    {
                        foreach (IParameter param in ethernetParameterAdvancedGp.GetParameters())
                        {
                            // The advanced Ethernet, Profinet and Ethernet-device Id lists are
                            // appended to on every call and are not cleared here. Only the
                            // Profinet loop skips parameters whose Id is null.
                            _ethernetAdvanceList.Add(param.Id);
                        }
                    }
                    // --------------- PROFINET PARAMETER LIST ------------- PROFINET PARAMETER LIST

                    IGroup profinetParameterlist = this.deviceModel.GetGroup("ProfinetSettingParameterList");
                    if (profinetParameterlist != null)
                    {
                        foreach (IParameter param in profinetParameterlist.GetParameters())
                        {
                            if (param.Id != null)
                                _profinetParametersList.Add(param.Id);
                        }
                    }
                    // ---------------------------- ETHERNET DEVICE PARAMETER ------------- ETHENET DEIVCE PARAMETERLIST

                    IGroup ethenetDeviceParameterlist = this.deviceModel.GetGroup("EthernetDeviceParameterGroup");
                    if (ethenetDeviceParameterlist != null)
                    {
                        foreach (IParameter param in ethenetDeviceParameterlist.GetParameters())
                        {
                            _ethernetDeviceParametersList.Add(param.Id);
                        }
                    }
                    // --------------- MONITORING PARAMETER ------------- MONITORING PARAMETERLIST
                    // Must be a monitoring parameter - it is the first list of parameter displayed in this tab in ImportAndCompare, only parameters from this group will be displayed there.
                    IGroup monitoringParameterList = this.deviceModel.GetGroup("MonitoringParameterList");
                    // The pretreatment helpers run before the monitoring list is walked.
                    // OperateIOSupportedParameters is passed to both MonitoringGroupPretreatments
                    // and IoGroupPretreatments.
                    MonitoringGroupPretreatments("MonitoringParameterList");
                    MonitoringGroupPretreatments("OperateMonitoringSupportedParameters");
                    MonitoringGroupPretreatments("OperateIOSupportedParameters");
                    IoGroupPretreatments("OperateIOSupportedParameters");
                    IoGroupPretreatments("OperateAllIOAnalogParameters");
                    if (monitoringParameterList != null)
                    {
                        foreach (IParameter param in monitoringParameterList.GetParameters())
                        {
                            String paramId = param.Id;
                            // Range checking is switched off only for list members whose Id is
                            // also in monitoredParameters, the same collection handed to
                            // InstanciateConfigurationGp above. Other members of the list keep
                            // their range check.
                            if (monitoredParameters.Contains(paramId))
                            {
                                param.GetAttribute(AttributeValue);
                                IAttribute value = param.GetAttribute(AttributeValue);
                                if (value != null && value.Range != null)
                                {
                                    value.Range.CheckRangeEnabled = false;
                                }
                            }
                        }
                    }
                    // --------------- MONITORING TREE ------------- MONITORING GROUPTREE
                    IGroup monitoringGp = this.deviceModel.GetGroup("Monitoring");
                    if (monitoringGp != null)
                    {
                        // For the Monitoring group, DisableRangeCheck is applied to the whole
                        // group rather than filtered by monitoredParameters.
                        this.DisableRangeCheck(monitoringGp);
                    }
                    //Must be the first one to be refreshed !
                    UpdateCurrentProtocol();

                    // This runs after UpdateCurrentProtocol, per the ordering comment above, and
                    // before the RAM values are copied into their CusConf0Value attributes.
                    this.UpdateBrickParameters(false);

                    // copy value of parameters stored in RAM to their associated configurations
                    CopyConfiguration(AttributeValue, "CusConf0Value", this.ramConfiguration, this.ramConfiguration);
                }
                #endregion onLineConf
            }


            // Initializing device local states according to instance creation mode
            #region Device status

            UpdateFdrStatus();

            #endregion Device status

            #region ShowPersistCheckbox and FDT/DTM

            // Initialize ShowPersistCheckbox and the persist bool attribute.
            // Register to events.

            // First get the attributes.

            if (this.systExtraPMPort != null)
            {
                this.showPersistCheckboxAttr = this.systExtraPMPort.GetAttribute("MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#ShowPersistCheckbox");
                this.isPS3FdtAttr = this.systExtraPMPort.GetAttribute("MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#IsPS3Fdt");
                this.persistAttribute = this.systExtraPMPort.GetAttribute("MDL#ExtraDataPM|CFG#ErrorStaus|ATB#Persist");

                // isPS3Fdt defaults to false, so when the IsPS3Fdt attribute is missing the
                // non-FDT path is taken for both the checkbox and the persist value.
                bool isPS3Fdt = false;

                // Set the persist. For FDT, then persist will be forced to true.
                // For DTM, the initialisation will use the previously saved value, so just register on changes.
                if (this.isPS3FdtAttr != null)
                {
                    this.isPS3FdtAttr.ValueChanged += OnIsPS3FdtAttributeValueChanged;
                    // The handler is attached before the current value is read, and the value read
                    // here decides the checkbox and persist handling below.
                    isPS3Fdt = this.isPS3FdtAttr.AsBoolean();
                }

                if (this.showPersistCheckboxAttr != null)
                {
                    // The persist checkbox is shown exactly when the IsPS3Fdt attribute was false
                    // or absent.
                    this.showPersistCheckboxAttr.ChangeFrom(this, !isPS3Fdt);
                }

                // Now the persist.
                if (this.persistAttribute != null)
                {
                    // There are three outcomes. When PS3Fdt is true, persist is forced to true.
                    // When PS3Fdt is false and persist is false, persist is rewritten as false and
                    // the diagnostic parameters are updated with false. When PS3Fdt is false and
                    // persist is true, the saved value is left untouched.
                    bool previousPersistValue = this.persistAttribute.AsBoolean();

                    // In FDT, then persist must be true, else if undefined set it to false.
                    if (!isPS3Fdt && !previousPersistValue)
                    {
                        this.persistAttribute.ChangeFrom(this, false, true);
                        UpdateDiagnosticParametersPersistance(false);
                    }
                    else if (isPS3Fdt)
                    {
                        this.persistAttribute.ChangeFrom(this, true, true);
                    }

                    // The persist handler is registered only after the writes above, so it is not
                    // yet subscribed while those initial values are set.
                    this.persistAttribute.ValueChanged += OnPersistAttributeValueChanged;
                }
            }

            #endregion ShowPersistCheckbox and FDT/DTM

            #region Modbus address / parameter Id correspondance

            // Fill dico association Modbus Address <-> Parameter Id
            this.ramConfiguration = this.deviceModel.GetConfiguration("RAM");
            IGroup setParametreParameterList = this.deviceModel.GetGroup("SetParametre");
            if (setParametreParameterList != null)
            {
                // The map is built only when GetParameters returns a List<IParameter>; any other
                // collection type makes the cast yield null and leaves modbusAddressParameterId as
                // it was.
                List<IParameter> setParametreParameterIterator = setParametreParameterList.GetParameters() as List<IParameter>;
                if (setParametreParameterIterator != null)
                {
                    // A new dictionary replaces the old one on each pass, pre-sized to the number
                    // of parameters in SetParametre.
                    this.modbusAddressParameterId = new Dictionary<int, string>(setParametreParameterIterator.Count);
                    foreach (IParameter param in setParametreParameterIterator)
                    {
                        int modbusAddress;
                        IAttribute attrParamId = this.GetAttributeOfParameterFromRAM(param.Id, "mbAddress");
                        // The mbAddress attribute is read from the RAM copy of the parameter and
                        // parsed as an invariant-culture integer. The text "8501" maps to 8501,
                        // while empty or non-numeric text fails to parse and the parameter is
                        // simply left out of the map.
                        if (attrParamId != null && int.TryParse(attrParamId.AsString(), NumberStyles.Integer, CultureInfo.InvariantCulture, out modbusAddress))
                        {
                            // This parameter is configured in RAM --> Add link id / modbus address
                            if (!this.modbusAddressParameterId.ContainsKey(modbusAddress))
                            {
                                // When two parameters share an address, the first one in group
                                // order keeps it and the later one is ignored.
                                this.modbusAddressParameterId.Add(modbusAddress, param.Id);
                            }
                        }
                    }
                }
            }

            #endregion Modbus address / parameter Id correspondance

            #region ActiveSet related parameters

            // These environment attributes and switchingConfiguration are looked up without the
            // port null check used earlier in the method.
            this.activeParameterSetAttribute = this.systExtraPMPort.GetAttribute("MDL#Environment|CFG#SketchviewStates|PRM#ParameterSwitchingSet|ATB#ActiveSet");
            this.CmdAndRefRelatedRcbAttrib = this.systExtraPMPort.GetAttribute("MDL#Environment|CFG#SketchviewStates|PRM#CmdAndRefRelatedParams|ATB#RcbActive");
            this.CmdAndRefRelatedRfcAttrib = this.systExtraPMPort.GetAttribute("MDL#Environment|CFG#SketchviewStates|PRM#CmdAndRefRelatedParams|ATB#RfcActive");
            this.CmdAndRefRelatedFloAttrib = this.systExtraPMPort.GetAttribute("MDL#Environment|CFG#SketchviewStates|PRM#CmdAndRefRelatedParams|ATB#FloActive");
            this.CmdAndRefRelatedCcsAttrib = this.systExtraPMPort.GetAttribute("MDL#Environment|CFG#SketchviewStates|PRM#CmdAndRefRelatedParams|ATB#CcsActive");
            this.commandActiveAttribute = this.systExtraPMPort.GetAttribute("MDL#Environment|CFG#ATVCommandState|PRM#State_IsConnected|ATB#command.state");
            this.switchingConfiguration = this.deviceModel.GetConfiguration("SwitchingEnumParameters");

            // Each attribute is looked up by parameter Id through GetAttributeOfParameterFromRAM.
            // The CHA, RCB, RFC, FLO, CCS, FTD, F2D, FRH, IL1R and CMD entries take the value
            // attribute, while the BRH entries take their editing attribute.
            this.cha1Attribute = this.GetAttributeOfParameterFromRAM("CHA1", AttributeValue);
            this.cha2Attribute = this.GetAttributeOfParameterFromRAM("CHA2", AttributeValue);
            this.rcbAttribute = this.GetAttributeOfParameterFromRAM("RCB", AttributeValue);
            this.rfcAttribute = this.GetAttributeOfParameterFromRAM("RFC", AttributeValue);
            this.floAttribute = this.GetAttributeOfParameterFromRAM("FLO", AttributeValue);
            this.ccsAttribute = this.GetAttributeOfParameterFromRAM("CCS", AttributeValue);
            this.ftdAttribute = this.GetAttributeOfParameterFromRAM("FTD", AttributeValue);
            this.f2dAttribute = this.GetAttributeOfParameterFromRAM("F2D", AttributeValue);
            this.frhAttribute = this.GetAttributeOfParameterFromRAM("FRH", AttributeValue);
            this.il1rAttribute = this.GetAttributeOfParameterFromRAM("IL1R", AttributeValue);
            this.cmdAttribute = this.GetAttributeOfParameterFromRAM("CMD", AttributeValue);
            this.cmd1Attribute = this.GetAttributeOfParameterFromRAM("CMD1", AttributeValue);
            this.cmd2Attribute = this.GetAttributeOfParameterFromRAM("CMD2", AttributeValue);
            this.cmd3Attribute = this.GetAttributeOfParameterFromRAM("CMD3", AttributeValue);
            this.cmd4Attribute = this.GetAttributeOfParameterFromRAM("CMD5", AttributeValue);
            this.brhAttribute = this.GetAttributeOfParameterFromRAM("BRH", "editing");
            this.brh0Attribute = this.GetAttributeOfParameterFromRAM("BRH0", "editing");
            this.brh1Attribute = this.GetAttributeOfParameterFromRAM("BRH1", "editing");
            this.brh2Attribute = this.GetAttributeOfParameterFromRAM("BRH2", "editing");
            this.brh3Attribute = this.GetAttributeOfParameterFromRAM("BRH3", "editing");
            this.brh4Attribute = this.GetAttributeOfParameterFromRAM("BRH4", "editing");
            this.brh5Attribute = this.GetAttributeOfParameterFromRAM("BRH5", "editing");
            this.brh6Attribute = this.GetAttributeOfParameterFromRAM("BRH6", "editing");
            // First launch
            if (this.frhAttribute != null)
            {
                // Handler routing is as follows. FRH goes to its own handler. IL1R and the CMD
                // attributes go to registerBitAttribute_ValueChanged, and CHA1 and CHA2 go to
                // chaxAttribute_ValueChanged. RCB, RFC, FLO and CCS go to
                // rcbAttribute_ValueChanged, and BRH0 to BRH6 go to
                // brhRegisterBitAttribute_ValueChanged. Any attribute that did not resolve is
                // simply skipped.
                this.frhAttribute.ValueChanged += new IAttributeValueChangedHandler(this.frhAttribute_ValueChanged);
            }
            if (this.il1rAttribute != null)
            {
                this.il1rAttribute.ValueChanged += new IAttributeValueChangedHandler(this.registerBitAttribute_ValueChanged);
            }
            if (this.cmdAttribute != null)
            {
                this.cmdAttribute.ValueChanged += new IAttributeValueChangedHandler(this.registerBitAttribute_ValueChanged);
            }
            if (this.cmd1Attribute != null)
            {
                this.cmd1Attribute.ValueChanged += new IAttributeValueChangedHandler(this.registerBitAttribute_ValueChanged);
            }
            if (this.cmd2Attribute != null)
            {
                this.cmd2Attribute.ValueChanged += new IAttributeValueChangedHandler(this.registerBitAttribute_ValueChanged);
            }
            if (this.cmd3Attribute != null)
            {
                this.cmd3Attribute.ValueChanged += new IAttributeValueChangedHandler(this.registerBitAttribute_ValueChanged);
            }
            if (this.cmd4Attribute != null)
            {
                this.cmd4Attribute.ValueChanged += new IAttributeValueChangedHandler(this.registerBitAttribute_ValueChanged);
            }
            if (this.cha1Attribute != null)
            {
                this.cha1Attribute.ValueChanged += new IAttributeValueChangedHandler(this.chaxAttribute_ValueChanged);
            }
            if (this.cha2Attribute != null)
            {
                this.cha2Attribute.ValueChanged += new IAttributeValueChangedHandler(this.chaxAttribute_ValueChanged);
            }
            if (this.rcbAttribute != null)
            {
                this.rcbAttribute.ValueChanged += new IAttributeValueChangedHandler(this.rcbAttribute_ValueChanged);
            }
            if (this.rfcAttribute != null)
            {
                this.rfcAttribute.ValueChanged += new IAttributeValueChangedHandler(this.rcbAttribute_ValueChanged);
            }
            if (this.floAttribute != null)
            {
                this.floAttribute.ValueChanged += new IAttributeValueChangedHandler(this.rcbAttribute_ValueChanged);
            }
            if (this.ccsAttribute != null)
            {
                this.ccsAttribute.ValueChanged += new IAttributeValueChangedHandler(this.rcbAttribute_ValueChanged);
            }
            if (this.brh0Attribute != null)
            {
                this.brh0Attribute.ValueChanged += new IAttributeValueChangedHandler(this.brhRegisterBitAttribute_ValueChanged);
            }
            if (this.brh1Attribute != null)
            {
                this.brh1Attribute.ValueChanged += new IAttributeValueChangedHandler(this.brhRegisterBitAttribute_ValueChanged);
            }
            if (this.brh2Attribute != null)
            {
                this.brh2Attribute.ValueChanged += new IAttributeValueChangedHandler(this.brhRegisterBitAttribute_ValueChanged);
            }
            if (this.brh3Attribute != null)
            {
                this.brh3Attribute.ValueChanged += new IAttributeValueChangedHandler(this.brhRegisterBitAttribute_ValueChanged);
            }
            if (this.brh4Attribute != null)
            {
                this.brh4Attribute.ValueChanged += new IAttributeValueChangedHandler(this.brhRegisterBitAttribute_ValueChanged);
            }
            if (this.brh5Attribute != null)
            {
                this.brh5Attribute.ValueChanged += new IAttributeValueChangedHandler(this.brhRegisterBitAttribute_ValueChanged);
            }
            if (this.brh6Attribute != null)
            {
                this.brh6Attribute.ValueChanged += new IAttributeValueChangedHandler(this.brhRegisterBitAttribute_ValueChanged);
            }

            // The parameter set activation, the command and reference update and the fault-context
            // defaults run after every subscription above is in place, while isInPretreatmentsMode
            // is still true.
            ActivateParameterSet();

            CmdAndRefRelatedParamsUpdate();

            // Manage default values for each context parameter
            UpdateDefaultValuesForFaultContextParameters();

            #endregion ActiveSet related parameters
            // The pretreatment flag is lowered only after those updates, before the label reset
            // and the preset, BRH-bit and config-state steps that follow.
            this.isInPretreatmentsMode = false;

            // This reset replaces the initializing label written near the start of the method, so
            // that text is visible for the whole setup.
            if (this.currentOperationLabelAttribute != null)
            {
                // Reset the status to nothing to be done
                this.currentOperationLabelAttribute.ChangeFrom(this, "", true);
            }

            // The presence of PresetGroupName gates the step, but the parameters copied come from
            // the group named PresetParamGroup.
            if (this.deviceModel.GetGroup(PresetGroupName) != null)
            {
                // Initialize the preset parameter group
                IGroup presetParameterList = this.deviceModel.GetGroup("PresetParamGroup");
                if (presetParameterList != null)
                {
                    foreach (IParameter param in presetParameterList.GetParameters())
                    {
                        // The copier is reset before each parameter, so every copy carries only
                        // the value-to-Conf0Value mapping of that single parameter onto itself.
                        this.modelCopier.Reset();
                        this.modelCopier.AddAttributeToCopy(AttributeValue, "Conf0Value");
                        this.modelCopier.CopyParameter(param, param);
                    }
                }
            }

            // The ignore list is rebuilt with the same three Ids on every call.
            this.listOfParametersToIgnoreFromGp = new List<string>() { "PN0", "PN1", "PN2" };


            foreach (IParameter parameter in this.ramConfiguration.GetParameters())
            {


                // RAM parameters listed in BrhBitParameters that are DeviceParameter instances get
                // "False" as their displayed factory value and are made writable.
                if (BrhBitParameters.Contains(parameter.Id))
                {
                    DeviceParameter brhBitparameter = parameter as DeviceParameter;
                    if (brhBitparameter != null)
                    {

                        brhBitparameter.DisplayedFactoryValue = bool.FalseString;
                        brhBitparameter.ReadOnly = false;
                    }

                }
            }
            // The chain reaches through the device brick's parameters manager to the
            // DeviceConfigStateManagement configuration. If the parameter there is not a
            // DeviceConfigStateParameters, the cast yields null and MultiConf and ActiveConf keep
            // their previous strings.
            DeviceConfigStateParameters configStateParameters = this.dtmDeviceBrick.ParametersManager.GetModel(DevicePMModelId).GetConfiguration("DeviceConfigStateManagement").GetParameter("DeviceConfigStatePrm") as DeviceConfigStateParameters;
            if ((configStateParameters) != null)
            {
                // Both values are stored as text, and the other methods compare them against "1",
                // "2", "3" and "4".
                this.MultiConf = configStateParameters.MultiConfState.ToString();
                this.ActiveConf = configStateParameters.ActiveConfNb.ToString();
            }
           

        }

        /// <summary>
        /// Copies a parameter's current value text into the CusConf slots of its RAM counterpart,
        /// with the slot set chosen by ParamType and MultiConf. Motor writes all four slots when
        /// MultiConf is "2" and only the active slot otherwise. User always writes the active slot.
        /// Common writes CusConf0Value alone when MultiConf is "1" and all four slots otherwise.
        /// Any other type writes nothing. For example, with ActiveConf "2" and MultiConf "3", a
        /// Motor parameter updates only CusConf1Value.
        /// </summary>
        private void UpdateRamConfigurationParameter(string confName, IParameter param, IAttribute attributeChanged)

        {

            IExtendedAttribute extendedAttribute = null;
            string config0 = "CusConf0Value";
            string config1 = "CusConf1Value";
            string config2 = "CusConf2Value";
            string config3 = "CusConf3Value";

            // GetActiveConfiguration maps ActiveConf to the slot name and returns string.Empty
            // when ActiveConf is anything other than "1" to "4", including null.
            string activeConfig = this.GetActiveConfiguration(this.ActiveConf);
            string paramType = "NotClassified";

            // The null-conditional means a parameter Id missing from the RAM configuration leaves
            // extendedAttribute null, so nothing is written.
            extendedAttribute = this.ramConfiguration.GetParameter(param.Id)?.GetAttribute(AttributeValue);
            // The value written comes from the passed parameter, not from the RAM attribute, and
            // is taken as its string form.
            string value = param.GetAttribute(AttributeValue).AsString();
            if (extendedAttribute != null)
            {
                BaseDeviceParameter deviceParameter;
                // Only attributes owned by a BaseDeviceParameter are handled, because ParamType
                // and SetAttributeValue are read from that owner.
                if ((deviceParameter = extendedAttribute.Parent as BaseDeviceParameter) != null)
                {
                    paramType = deviceParameter.ParamType;
                    switch (paramType)
                    {
                        case "Motor":
                            {
                                if (this.MultiConf == "3")
                                {
                                    deviceParameter.SetAttributeValue(activeConfig, value, true);
                                }
                                else if (this.MultiConf == "2")
                                {
                                    deviceParameter.SetAttributeValue(config0, value, true);
                                    deviceParameter.SetAttributeValue(config1, value, true);
                                    deviceParameter.SetAttributeValue(config2, value, true);
                                    deviceParameter.SetAttributeValue(config3, value, true);
                                }
                                else
                                {
                                    deviceParameter.SetAttributeValue(activeConfig, value, true);
                                }
                            }
                            break;
                        case "User":
                            deviceParameter.SetAttributeValue(activeConfig, value, true);
                            break;

                        case "Common":
                            if (this.MultiConf == "1")
                            {

                                deviceParameter.SetAttributeValue(config0, value, true);

                            }
                            else
                            {
                                deviceParameter.SetAttributeValue(config0, value, true);
                                deviceParameter.SetAttributeValue(config1, value, true);
                                deviceParameter.SetAttributeValue(config2, value, true);
                                deviceParameter.SetAttributeValue(config3, value, true);
                            }

                            break;
                        default:
                            break;
                    }
                }
            }


        }
		
		
		 /// <summary>
		 /// Maps the one-based ActiveConf number to a zero-based slot name: "1" becomes
		 /// CusConf0Value and so on, so "3" becomes CusConf2Value. Any other input returns
		 /// string.Empty.
		 /// </summary>
		 private string GetActiveConfiguration(string activeConf)
        {
            string activeConfBool = string.Empty;
            string config0 = "CusConf0Value";
            string config1 = "CusConf1Value";
            string config2 = "CusConf2Value";
            string config3 = "CusConf3Value";
            switch (activeConf)
            {
                case "1":
                    activeConfBool = config0;
                    break;
                case "2":
                    activeConfBool = config1;
                    break;
                case "3":
                    activeConfBool = config2;
                    break;
                case "4":
                    activeConfBool = config3;
                    break;
            }
            return activeConfBool;
        }

        /// <summary>
        /// Recomputes MultiConf whenever CNF1, CNF2 or CHM changes, except while factory settings
        /// are in progress or the model is loading. If CNF1 or CNF2 is anything other than "NO",
        /// MultiConf becomes "2" when CHM is "NO" and "3" otherwise; when all three are "NO" it
        /// becomes "1". For example, CNF1 "NO", CNF2 set and CHM "NO" gives "2".
        /// </summary>
        private void UpdateConfigurationMode(object sender, IAttribute attribute)
        {
            if (!factorySettingisInProgress)
            {
                // The three fields are re-read from the RAM configuration on each call, so the
                // comparisons below use the attributes currently in that configuration.
                this.cnf1Attribute = this.ramConfiguration.GetParameter("CNF1").GetAttribute(AttributeValue);
                this.cnf2Attribute = this.ramConfiguration.GetParameter("CNF2").GetAttribute(AttributeValue);
                this.chmAttribute = this.ramConfiguration.GetParameter("CHM").GetAttribute(AttributeValue);

                // WRITE THE VALUE OF CONFIG MODE 1/2/3
                CommonDtmShared.DriveFunctionsUtility functionsUtility = new CommonDtmShared.DriveFunctionsUtility();

                // When CNF1 and CNF2 are both "NO" but CHM is not, neither branch matches, so
                // MultiConf keeps its previous value yet is still pushed to the device brick.
                if (!bModelIsLoading)
                {
                    if (!cnf1Attribute.AsString().Equals("NO") || !cnf2Attribute.AsString().Equals("NO"))
                    {
                        if (chmAttribute.AsString().Equals("NO"))
                        {
                            this.MultiConf = "2";
                        }
                        else
                        {
                            this.MultiConf = "3";
                        }
                    }
                    else if (cnf1Attribute.AsString().Equals("NO") && cnf2Attribute.AsString().Equals("NO") && chmAttribute.AsString().Equals("NO"))
                    {
                        this.MultiConf = "1";
                    }


                    // ActiveConf is not changed here; the current value is sent along with the new
                    // MultiConf.
                    functionsUtility.UpdateMultiConfStatus(dtmDeviceBrick, this.MultiConf, this.ActiveConf);
                }

            }

        }

        /// <summary>
        /// Applies a requested multi-configuration mode to the four Config services, depending on
        /// the synchronization state text. When it equals SynchronizedYes, the services are
        /// disabled. When it equals "NO" and multiConfig is "1", both MultiConf and ActiveConf are
        /// forced to "1", pushed, and the services are disabled; when it equals "NO" and
        /// multiConfig is anything else, the services are enabled. Any other synchronization text
        /// changes nothing.
        /// </summary>
        public void UpdateMultiConfigStatus(string multiConfig)
        {
            if (synchronizationAtt.AsString() == SynchronizedYes)
            {
                dtmDeviceBrick.FunctionManager.DisableFunctions(new string[] { "Config0Service", "Config1Service", "Config2Service", "Config3Service" });
            }
            else if (synchronizationAtt.AsString() == "NO")
            {

                if (multiConfig == "1")
                {
                    this.ActiveConf = "1";
                    this.MultiConf = "1";

                    CommonDtmShared.DriveFunctionsUtility functionsUtility = new CommonDtmShared.DriveFunctionsUtility();
                    functionsUtility.UpdateMultiConfStatus(dtmDeviceBrick, this.MultiConf, this.ActiveConf);

                    // CNFS is compared by its text against "CNF0" and, when it differs, is written
                    // with the number 1.
                    if (cnfsAttribute.AsString() != "CNF0")
                    {
                        cnfsAttribute.ChangeFrom(this, 1, true);
                    }
                    dtmDeviceBrick.FunctionManager.DisableFunctions(new string[] { "Config0Service", "Config1Service", "Config2Service", "Config3Service" });
                }
                else
                {
                    dtmDeviceBrick.FunctionManager.EnableFunctions(new string[] { "Config0Service", "Config1Service", "Config2Service", "Config3Service" });
                }
            }
        }
        #endregion
    }
}
