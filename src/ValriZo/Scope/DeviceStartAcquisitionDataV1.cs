/*
 * Validates a scope configuration and, when the fast scope is selected, programs the drive's scope
 * through RAM parameters. BeforeExecute runs InitializeBeforeExecute only when the owner produced
 * a device brick; that pass resolves every RAM attribute the service writes and fills three lookup
 * tables from model groups, and later steps rely on these fields. DoExecute caches the scope
 * interface attributes from its first call, then runs the checks: rate against duration for
 * SlowScope, then channel and trigger checks for every scope. For FastScope,
 * ConfigureFastScopeInDrive writes a stop command directly, sets channel, capture, time base,
 * trigger, delay and command attributes, and sends their parent parameters in one synchronized
 * write. After that DoExecute raises the start-acquisition attribute.
 */
using ValriZo.Properties;
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Services;
using RENLAVO.SysDev.Architecture;
using RENLAVO.SysDev.Scope.ScopeInterface;
using FilesManager;
using FortisParametersManager;
using ParametersManager.Architecture;
using ParametersManager.Descriptors.DataTypes;
using ParametersManager.Descriptors.DataTypes.Enums;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Text;

namespace ValriZo.Scope
{
    /// <summary>
    /// Start acquisition service
    /// </summary>
    public class DeviceStartAcquisitionDataV1 : SynchronousService
    {
        //---------------------------------------------
        //      MEMBERS
        //---------------------------------------------
        private const String MODEL_PATH = @"FORTIS#DEV#Drive#DeviceModule.CD.ParameterModel";

        /// <summary>
        /// Identifier handed to the base service constructor.
        /// </summary>
        protected const String SERVICE_ID = @"DeviceStartAcquisition";
        /// <summary>
        /// Of these states, only ExecutionSucceeded is written in this class, into the
        /// start-acquisition attribute after a successful fast-scope configuration.
        /// </summary>
        private enum ScopeServiceStates {None, ExecuteServiceAsked, ExecutionSucceeded, ExecutionFailed, PrepareToExecuteService};
        
        //Device module
        protected DeviceBrick deviceBrick;
        /// <summary>
        /// Set on the first DoExecute call. From then on the arguments of later calls are ignored
        /// and the cached scopeInterfaceAttrs is reused.
        /// </summary>
        protected bool bInitialized;

        //Scope            
        private FortisScopeUtils scopeUtils;

        private FortisParametersManagerBrick _fortisParametersManagerBrick;
                
        /// <summary>
        /// Taken from arguments[0] of the first DoExecute call. Every validation and configuration
        /// step reads the selected scope, channels and triggers from it.
        /// </summary>
        private ScopeInterfaceAttributes scopeInterfaceAttrs;

        /// <summary>
        /// Number of drive channel slots, FC1 to FC4. The channel loop writes exactly this many
        /// slots on every run, and extra selected channels are dropped.
        /// </summary>
        protected const int NUMBER_OF_CHANNELS = 4;
        /// <summary>
        /// Number of capture variable slots, FV1 to FV3. Each one gets an address and a
        /// configuration word.
        /// </summary>
        protected const int NUMBER_OF_TRIGGER_INSTANT_VARIABLES = 3;
        /// <summary>
        /// Status bar label path in the parent system device's extra data manager. It is resolved
        /// only when the parent is a SystemDeviceBrick.
        /// </summary>
        private const String CURRENTOPERATION_LABEL = "MDL#Environment" + "|CFG#DTMStatusBar" + "|PRM#CurrentOperation_Area" + "|ATB#label.Text";
        /// <summary>
        /// Warning label path. Like the current operation label, it is resolved only when a
        /// SystemDeviceBrick parent exists.
        /// </summary>
        private const String WARNINGLABEL_PATH = "MDL#Environment" + "|CFG#DTMStatusBar" + "|PRM#WarningMessage_Area" + "|ATB#label.Text";
        /// <summary>
        /// Flag path set to true after a fast scope has been configured. When no SystemDeviceBrick
        /// parent exists the attribute stays null and DoExecute skips it.
        /// </summary>
        private const String DEVICE_SCOPE_STATE_PATH = "MDL#Environment" + "|CFG#DeviceStates"+ "|PRM#DeviceScopeState" + "|ATB#IsScopeTriggeredViaSoMove";
        /// <summary>
        /// Internal service that receives scopeParameterList and writes all of its parameters to
        /// the drive in one call.
        /// </summary>
        protected const string WRITE_PARAM_SERVICE_ID = @"WriteSynchronizedParameters";
        /// <summary>
        /// Name of the UInt16 attribute that holds a parameter's RAM address. A missing attribute
        /// leads to address 0 in the channel and capture slots, and to an error for the trigger
        /// parameter.
        /// </summary>
        private const string MB_ADDRESS_ATTRIBUTE = "mbAddress";

        /// <summary>
        /// channelPrms keeps up to ten matching channel parameters in slot order, but only the
        /// first four reach the drive. captureDataPrms keeps matching capture parameters, and only
        /// the first three are used.
        /// </summary>
        private IList<IParameter> channelPrms, captureDataPrms;
        /// <summary>
        /// Value attributes of FC1L to FC4L. Index i holds the address slot of channel i+1.
        /// </summary>
        private IList<IAttribute> logicalAdresses;
        /// <summary>
        /// Value attributes of FC1C to FC4C, holding each channel's configuration word. They are
        /// indexed in the same way as logicalAdresses.
        /// </summary>
        private IList<IAttribute> channelConfig;
        /// <summary>
        /// Parent parameters of every attribute changed during one configuration, in write order.
        /// The list is cleared at the start of each ConfigureFastScopeInDrive so that earlier runs
        /// leave nothing in it.
        /// </summary>
        private IList<IParameter> scopeParameterList;
        /// <summary>
        /// Address attributes FV1L to FV3L for the capture variable slots.
        /// </summary>
        private IList<IAttribute> logicalAdressesForCaptureDataSupportedPrms;
        /// <summary>
        /// Configuration-word attributes FV1C to FV3C. Index i matches
        /// logicalAdressesForCaptureDataSupportedPrms[i].
        /// </summary>
        private IList<IAttribute> configurationForCaptureDataSupportedPrms;
        /// <summary>
        /// RAM configuration of the DeviceParameters model. All scope attributes are looked up in
        /// it, and indexed channel parameters are resolved to their parent through it.
        /// </summary>
        private IConfiguration ramConfiguration;

        /// <summary>
        /// FCMD value. It is set to 0 before reconfiguring and set to the mode value (0, 1 or 2) as
        /// the last attribute written.
        /// </summary>
        private IAttribute fScopeCommandAttr;
        /// <summary>
        /// Used as a temporary while the slot lists are filled. After initialization it holds the
        /// last attribute looked up.
        /// </summary>
        private IAttribute fScopeLogicalAdrAttr;
        private IAttribute fScopeConfigAttr;
        private IAttribute fScopeTriggerDelayAttr;
        private IAttribute fScopeTimeBaseAttr;
        private IAttribute fScopeTriggerTypeAttr;
        private IAttribute fScopeTriggerConfAttr;
        private IAttribute fScopeTriggerAttr;
        private IAttribute fScopeTriggerMask1Attr;
        private IAttribute fScopeTriggerMaskHigh1Attr;
        private IAttribute fScopeTriggerMask2Attr;
        private IAttribute fScopeTriggerMaskHigh2Attr;
        private IAttribute fScopeTriggerValue1Attr;
        private IAttribute fScopeTriggerValueHigh1Attr;
        private IAttribute fScopeTriggerValue2Attr;
        private IAttribute fScopeTriggerValueHigh2Attr;
        private IAttribute fScopeTriggerFilterTimeAttr;

        /// <summary>
        /// Start-acquisition attribute in the device's own extra data manager. DoExecute sets it to
        /// ExecutionSucceeded only when the drive configuration returned no error.
        /// </summary>
        private IAttribute startAcquisitionServiceLauncher;
        private StringAttribute currentOperationLabelAttribute;
        private StringAttribute warningLabelAttribute;
        /// <summary>
        /// Stays null without a SystemDeviceBrick parent, so DoExecute checks it before use.
        /// </summary>
        private IAttribute isScopeTriggeredViaSoMoveAttr;

        /// <summary>
        /// Maps a selected rate to the raw time base value written to FTBA. Filled from the
        /// FastRates group; when a value appears twice, the first raw value is kept.
        /// </summary>
        private Dictionary<double, int> samplingRateValues = new Dictionary<double, int>();
        /// <summary>
        /// Maps a selected trigger delay to the raw FTDY value. Keys come from whole numbers in the
        /// FastTriggerDelay group.
        /// </summary>
        private Dictionary<double, int> samplingDelayValues = new Dictionary<double, int>();
        /// <summary>
        /// Maps a filter selection to the raw FTFL value. Lookup converts the uint selection to
        /// double, so only whole-number keys can match.
        /// </summary>
        private Dictionary<double, int> samplingFilterValues = new Dictionary<double, int>();

        /// <summary>
        /// Scratch fields shared by the three table-building loops. Strings are reset per subgroup
        /// so that a pair is added only after both attributes of that subgroup have been read.
        /// </summary>
        private string valueString;
        private string rawValueString;
        private double value;
        private int rawValue;
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="serviceOwner">Device module reference</param>
        public DeviceStartAcquisitionDataV1(IServiceOwner serviceOwner) : base(SERVICE_ID, serviceOwner)
        {            
            // A SystemDeviceBrick owner leaves deviceBrick null, so BeforeExecute returns false
            // and no initialization takes place.
            if (serviceOwner is SystemDeviceBrick)
            {
                return;
            }
            // Any other owner is cast directly. An owner that is not a DeviceBrick throws
            // InvalidCastException here.
            deviceBrick = (DeviceBrick)serviceOwner;
        }
        /// <summary>
        /// This method starts the process of watching drive for acquired scope data.
        /// It configures scope which is inside drive and starts the watch process
        /// </summary>
        /// <param name="arguments">arg0=ScopeInterfaceAttributes</param>
        /// <returns>true and an empty string on success, false and an error message otherwise</returns>
        protected override object[] DoExecute(params Object[] arguments)
        {
            Stopwatch stopwatch = Stopwatch.StartNew();            
            String error = "";
                                    
            //Retrieve attributes
            if (bInitialized == false)
            {
                // The "as" cast gives null for an argument of another type. Since bInitialized is
                // still set, the null is kept and the next check returns null on this call and on
                // every later one.
                scopeInterfaceAttrs = arguments[0] as ScopeInterfaceAttributes;
                bInitialized = true;
            }
            // Callers get null here rather than the usual { bool, string } pair.
            if (scopeInterfaceAttrs == null)
            {
                return null;
            }
            // The selected scope name controls which checks run and whether the drive is written.
            // The comparisons against "SlowScope" and "FastScope" are exact and case-sensitive.
            string selectedScope = scopeInterfaceAttrs.ScopeConfig.SelectedScopeAttr.AsString();
            if (selectedScope.Equals("SlowScope"))
            {
                // The rate-against-duration check runs only for SlowScope, and it runs before the
                // general channel and trigger check.
                error = CheckForRateDurationCompatibility();
                if (!string.IsNullOrEmpty(error))
                    return new object[] { false, error };
            }
            // The channel and trigger check runs for every scope. Its first non-empty message
            // stops execution with { false, message }.
            error = CheckForChannelsAndTriggerParameter();
            if (!string.IsNullOrEmpty(error))
                return new object[] { false, error };

            // Only FastScope writes the drive. Any other scope name that passes the checks returns
            // success without touching drive parameters.
            if (selectedScope.Equals("FastScope"))
            {
                // The status is set to configuring before the write starts. Failures below return
                // early and do not reset it.
                scopeInterfaceAttrs.ScopeAcquisition.StatusAttr.ChangeFrom(this, Resources.SCOPE_CONFIGURING);
                //Fast scope, drive dsp scope.
                //configure drive parameters to capture scope
                error = ConfigureFastScopeInDrive();
                // When the configuration reports an error, the start-acquisition attribute and the
                // triggered flag stay unchanged.
                if (!string.IsNullOrEmpty(error))
                    return new object[] { false, error };
                //start drive dsp scope acquisition
                startAcquisitionServiceLauncher.ChangeFrom(this, ScopeServiceStates.ExecutionSucceeded);
                // The flag is raised only after the start-acquisition attribute has been set.
                if(isScopeTriggeredViaSoMoveAttr!=null)
                    isScopeTriggeredViaSoMoveAttr.ChangeFrom(this, true);

            }
            stopwatch.Stop();
            // Success is { true, String.Empty }, the same shape as the failure results apart from
            // the null case above.
            return new object[] { true, String.Empty};
        }

        /// <summary>
        /// Computes the scope configuration word of a parameter
        /// (bit 0: 32 bits value, bit 1: signed value).
        /// </summary>
        /// <param name="parameter">Sampled parameter</param>
        private ushort CalculateValueForConfigurationParameter(IParameter parameter)
        {
            // scopeUtils must already exist, which requires InitializeBeforeExecute to have run.
            // The sign and bitness tests read the parameter's "Value" attribute.
            byte is32Bits = 0;
            byte isSigned = 0;
            byte typeScope = 0;
            int reserved = 0;

            IExtendedAttribute attribute = parameter.GetAttribute("Value");

            if (scopeUtils.IsAttributeSigned(attribute))
            {
                isSigned = 0x02;
            }
            if (scopeUtils.GetBitnessOfAttribute(attribute) == 32)
            {
                is32Bits = 0x01;
            }

            // Bits 8-15 and 4-7 always come out 0 here, because reserved and typeScope stay 0. For
            // example, a signed 32-bit value gives 0x02 | 0x01 = 0x0003, a signed 16-bit value
            // gives 0x0002, and an unsigned 16-bit value gives 0x0000.
            return (ushort)(((reserved << 8) & 0xFF00) | ((typeScope << 4) & 0x00F0) | (isSigned & 0x02) | (is32Bits & 0x01));
        }

        /// <summary>
        /// This method gets Ram configuration parameters and writes value in it.
        /// </summary>
        /// <returns>empty string if the configuration succeeded otherwise an error message</returns>
        private string ConfigureFastScopeInDrive()
        {
            // Collects the stop-command failure and the final write failure into one returned
            // message. The trigger errors below return their own message at once instead.
            StringBuilder readingError = new StringBuilder();
            //stop drive scope condition to take new configuration
            //=> write scope command attribut
            object[] returnArguments = null;
            // Becomes true only when the direct write returns the expected reply, reports success
            // and has a first status of None.
            bool executionComplete = false;

            // Rebuilt on every run, so the final write carries only this run's parameters.
            scopeParameterList.Clear();

            //Disable scope command
            fScopeCommandAttr.ChangeFrom(this, 0);

            // After the model-side FCMD is set to 0, a value of 0 is also written straight to
            // FCMD's RAM address through the protocol manager. This stop goes out on its own,
            // ahead of the batched configuration write, and is skipped when the protocol manager
            // is in timeout.
            Dictionary<ushort, DriveTransportServices.DriveTransportTypes.WriteParamArgs> mailboxWriteArgs = new Dictionary<ushort, DriveTransportServices.DriveTransportTypes.WriteParamArgs>();
            //write parameters
            if (deviceBrick != null && deviceBrick.protocolsManager != null && !deviceBrick.ProtocolManager.IsInTimeout())
            {
                // The address comes from the FCMD parameter's address attribute. A missing
                // attribute gives 0, which skips the write and leaves executionComplete false.
                UInt16Attribute commandAddressAttribute = ((IParameter)fScopeCommandAttr.Parent).GetAttribute(MB_ADDRESS_ATTRIBUTE) as UInt16Attribute;
                ushort ramAddress = commandAddressAttribute != null ? commandAddressAttribute.Value : (ushort)0;
                if (ramAddress != 0)
                {
                    DriveTransportServices.DriveTransportTypes.eType type = DriveTransportServices.DriveTransportTypes.eType._T_UINT16;
                    mailboxWriteArgs.Add(ramAddress, new DriveTransportServices.DriveTransportTypes.WriteParamArgs() { type = type, value = 0 });

                    // The argument maps each RAM address to a type and value; here it holds a
                    // single UINT16 value of 0.
                    returnArguments = deviceBrick.ProtocolsManager.ExecuteCommunicationService("WriteParamsNonCons", new object[] { mailboxWriteArgs });
                    // Only a reply of exactly { bool, eReadWriteParam[] } is interpreted. Any
                    // other shape, or null, counts as a failed stop.
                    if (returnArguments != null && returnArguments.Length == 2 && returnArguments[0] is bool && returnArguments[1] is DriveTransportServices.DriveTransportTypes.eReadWriteParam[])
                    {
                        DriveTransportServices.DriveTransportTypes.eReadWriteParam[] writeParameterError = (DriveTransportServices.DriveTransportTypes.eReadWriteParam[])returnArguments[1];
                        executionComplete = (bool)returnArguments[0];
                        //there is timeout case
                        bool hasDataIoOccurred = writeParameterError[0] == DriveTransportServices.DriveTransportTypes.eReadWriteParam.None;
                        executionComplete = executionComplete && hasDataIoOccurred;
                    }
                }
            }
            // A failed stop is recorded but does not end the method. The configuration is still
            // written, and the non-empty result makes DoExecute report failure.
            if (!executionComplete)
            {
                readingError.Append("Writing scope stop command failed");
            }
            
            //Write scope configuration
            //------------------------------------------------------//
            //Write channel's configurations
            //------------------------------------------------------//

            ScopeSubConfigAttributes mySelectedScopeConfigAttr = null;
            // The sub-configuration is chosen by the same selected scope name that DoExecute
            // tested.
            ScopeConfigAttributes selectedScopeConfigAttr = scopeInterfaceAttrs.ScopeConfig;

            channelPrms.Clear();

            string selectedScopeConfigName = selectedScopeConfigAttr.SelectedScopeAttr.AsString();

            bool isExist = selectedScopeConfigAttr.ScopeSubConfigDic.TryGetValue(selectedScopeConfigName, out mySelectedScopeConfigAttr);

            // When the selected scope name has no sub-configuration, nothing more is written. The
            // empty return is then treated as success by DoExecute.
            if (mySelectedScopeConfigAttr == null)
            {
                return string.Empty;
            }

            ScopeTriggersSubConfigAttributes mySelectedScopeTriggersConfigAttr = null;

            if (isExist)
            {
                // The trigger sub-configuration is picked by its display name. If it is not found,
                // no channels are gathered and every trigger field keeps the defaults below.
                string mySelectedScopeTriggersName = mySelectedScopeConfigAttr.TriggersConfig.SelectedDisplayAttr.AsString();

                if (mySelectedScopeConfigAttr.TriggersConfig.TriggersSubConfigDic.TryGetValue(mySelectedScopeTriggersName,
                                                   out mySelectedScopeTriggersConfigAttr))
                {
                    // Reads the first ten channel slots, so ChannelsArray needs at least ten
                    // entries. Channels belonging to other device names are skipped. For example,
                    // if only slots 2 and 7 belong to this device and resolve, channelPrms gets
                    // two items, FC1 and FC2 receive them, and FC3 and FC4 are cleared.
                    for (int i = 0; i < 10; i++)
                    {
                        ChannelAttributes myChannelAttributes = mySelectedScopeConfigAttr.ChannelsConfig.ChannelsArray[i];

                        if (myChannelAttributes.ParameterDeviceName.AsString().Equals(deviceBrick.DeviceId))
                        {
                            IParameter myParameter = deviceBrick.ParametersManager.GetElement(myChannelAttributes.ParameterPath.AsString()) as IParameter;
                            if (myParameter != null)
                            {
                                channelPrms.Add(myParameter);
                            }
                        }
                    }
                }
            }

            // Capture parameters are recollected on every run. When capture is disabled the list
            // stays empty and all three slots are cleared.
            captureDataPrms.Clear();

            if (mySelectedScopeConfigAttr.CaptureDataEnabledAttr.Value)
            {
                IList<string> deviceIds = mySelectedScopeConfigAttr.CaptureDataDeviceNamesAttr.Value;
                IList<string> capturePaths = mySelectedScopeConfigAttr.CaptureDataPathsAttr.Value;

                // Device names and paths are parallel lists. If their lengths differ, no capture
                // parameter is taken.
                if (deviceIds.Count == capturePaths.Count)
                {
                    int indexCount = 0;
                    foreach (string deviceId in deviceIds)
                    {
                        if (deviceId.Equals(deviceBrick.DeviceId))
                        {
                            IParameter myParameter = deviceBrick.ParametersManager.GetElement(capturePaths[indexCount]) as IParameter;
                            if (myParameter != null)
                            {
                                captureDataPrms.Add(myParameter);
                            }
                        }
                        // The index moves on for every entry, including other devices' entries, so
                        // that capturePaths[indexCount] stays paired with its device name.
                        indexCount++;
                    }
                }
            }

            FortisScopeUtils fortisScopeUtils = new FortisScopeUtils();
            ushort parameterRamAdress;
            ushort parameterConfiguration;
            // All four slots are written on every run. A slot without a channel gets address 0 and
            // configuration 0, which clears what was programmed before.
            for (int i = 0; i < NUMBER_OF_CHANNELS; i++)
            {
                parameterRamAdress = 0;
                parameterConfiguration = 0;
                if (channelPrms.Count > i)
                {
                    IParameter parameter = channelPrms[i];
                    // An indexed parameter id has the form parent:index. The text before the last
                    // colon names the RAM parameter whose address and configuration are used, for
                    // instance "P:3" resolves to "P".
                    if (parameter.Id.Contains(":"))
                    {
                        //Index parameter
                        int colonPosition = parameter.Id.LastIndexOf(':');
                        string parentParameterId = parameter.Id.Substring(0, colonPosition);
                        parameter = ramConfiguration.GetParameter(parentParameterId);
                    }
                    // When the address attribute is missing or not a UInt16Attribute, the slot
                    // address stays 0, but the configuration word is still computed.
                    UInt16Attribute mbAddressAttribute = parameter.GetAttribute(MB_ADDRESS_ATTRIBUTE) as UInt16Attribute;
                    if (mbAddressAttribute != null)
                    {
                        parameterRamAdress = (ushort)mbAddressAttribute.Value;
                    }
                    parameterConfiguration = CalculateValueForConfigurationParameter(parameter);
                }

                // Each slot adds its configuration parent and then its address parent, so the
                // write order is FC1C, FC1L, FC2C, and so on.
                logicalAdresses[i].ChangeFrom(this, parameterRamAdress);
                channelConfig[i].ChangeFrom(this, parameterConfiguration);

                scopeParameterList.Add((IParameter)channelConfig[i].Parent);
                scopeParameterList.Add((IParameter)logicalAdresses[i].Parent);

            }

            // The capture slots follow the channel pattern, but indexed ids are not resolved to a
            // parent here. Each address attribute is cast directly to UInt16Attribute.
            for (int i = 0; i < NUMBER_OF_TRIGGER_INSTANT_VARIABLES; i++)
            {
                parameterRamAdress = 0;
                parameterConfiguration = 0;

                if (captureDataPrms != null && captureDataPrms.Count > i)
                {
                    IExtendedAttribute mbAddressAttribute = captureDataPrms[i].GetAttribute(MB_ADDRESS_ATTRIBUTE);
                    if (mbAddressAttribute != null)
                    {
                        parameterRamAdress = ((UInt16Attribute)mbAddressAttribute).Value;
                    }

                    parameterConfiguration = CalculateValueForConfigurationParameter(captureDataPrms[i]);
                }

                logicalAdressesForCaptureDataSupportedPrms[i].ChangeFrom(this, parameterRamAdress);
                configurationForCaptureDataSupportedPrms[i].ChangeFrom(this, parameterConfiguration);

                scopeParameterList.Add((IParameter)configurationForCaptureDataSupportedPrms[i].Parent);
                scopeParameterList.Add((IParameter)logicalAdressesForCaptureDataSupportedPrms[i].Parent);

            }

            //------------------------------------------------------//
            //Write time base                
            //------------------------------------------------------//

            double rateValue = 0;
            // The selected rate must equal a FastRates key exactly. For instance, if FastRates
            // pairs 0.5 with raw 3, selecting 0.5 writes 3, and an unlisted rate writes 0.
            double selectedRate = mySelectedScopeConfigAttr.SelectedRateAttr.Value;
            if (samplingRateValues.ContainsKey(selectedRate))
            {
                rateValue = samplingRateValues[selectedRate];
            }
            // The raw int from the table is passed to the time base as a double.
            fScopeTimeBaseAttr.ChangeFrom(this, rateValue);
            scopeParameterList.Add((IParameter)fScopeTimeBaseAttr.Parent);
            
            // Default trigger register values. They stay 0 unless a trigger condition overrides
            // them.
            UInt32 selectValue = 0;
            UInt16 value1 = 0;
            UInt16 highValue1 = 0;
            UInt16 value2 = 0;
            UInt16 highValue2 = 0;
            UInt16 mask1 = 0;
            UInt16 maskHigh1 = 0;
            UInt16 mask2 = 0;
            UInt16 maskHigh2 = 0;
            UInt16 comparison = 0;
            UInt32 triggerRamAdress = 0;
            UInt32 selectedFilter = 0;
            //------------------------------------------------------//
            TriggerConditionAttributes triggerCondition = mySelectedScopeTriggersConfigAttr != null ? mySelectedScopeTriggersConfigAttr.ScopeTriggersArray[0].TriggerConditionsArray[0] : null;

            IParameter triggerParameter = null;
            if (triggerCondition != null)
            {
                // An enabled condition fills the value, mask, comparison, address and filter
                // fields. A disabled one takes the dummy branch.
                if (triggerCondition.SelectedAttr.Value)
                {
                    UInt16 valueLow1 = 0;
                    UInt16 valueLow2 = 0;
                    UInt16 valueHigh1 = 0;
                    UInt16 valueHigh2 = 0;
                    // The filter selection is cast to uint here, and it is later looked up as a
                    // double key.
                    selectedFilter = (uint)mySelectedScopeTriggersConfigAttr.ScopeTriggersArray[0].SelectedFilterAttr.Value;
                    
                    // An unresolved trigger path returns at once. Attributes changed earlier stay
                    // changed in the model, but the batched write to the drive is never sent.
                    triggerParameter = deviceBrick.ParametersManager.GetElement(triggerCondition.ParameterPath.Value) as IParameter;
                    if (triggerParameter == null)
                        return "Error in configuring trigger data";
                    //Configuration comparison
                    comparison = CalculateValueForConfigurationParameter(triggerParameter);

                    #region Trigger instant variable ram address
                    //Trigger instant variable ram address
                    IAttribute mbAddressAttribute = triggerParameter.GetAttribute(MB_ADDRESS_ATTRIBUTE);
                    // The trigger parameter must have an address attribute; its 16-bit value is
                    // widened into triggerRamAdress.
                    if (mbAddressAttribute == null)
                        return "Error in configuring trigger data";
                    if (mbAddressAttribute != null)
                    {
                        triggerRamAdress = ((UInt16Attribute)mbAddressAttribute).Value;
                    }
                    #endregion
                    #region Value setting based for enum and signed parameter
                    //Value 
                    IAttribute valueAttribute = triggerParameter.GetAttribute("Value");
                    // The "Value" attribute is needed to decide between enum and numeric encoding.
                    if (valueAttribute == null)
                        return "Error in configuring trigger data";
                    IDataType valueDataType = valueAttribute.DataType;
                    //Value is enum type, no need to shift the value by 16bits 
                    if (valueDataType is EnumType<UInt16> || valueDataType is EnumType<Int16>)
                    {
                        int enumValue1 = 0, enumValue2 = 0;
                        // Text that does not parse, or a null attribute, gives 0. Parsed values
                        // are masked to 16 bits, so "-1" becomes 0xFFFF.
                        valueLow1 = (triggerCondition.Value1Attr != null && int.TryParse(triggerCondition.Value1Attr.Value, out enumValue1)) ? (ushort)(enumValue1 & 0xFFFF) : (ushort)0;
                        valueLow2 = (triggerCondition.Value2Attr != null && int.TryParse(triggerCondition.Value2Attr.Value, out enumValue2)) ? (ushort)(enumValue2 & 0xFFFF) : (ushort)0;
                        //Already done by above initialization
                        valueHigh1 = 0;
                        valueHigh2 = 0;
                        maskHigh1 = 0;
                        maskHigh2 = 0;
                    }
                    else
                    {
                        // Numeric values are split into 16-bit halves. For example, 70000 =
                        // 0x00011170 gives low 0x1170 and high 0x0001, and -2 gives low 0xFFFE and
                        // high 0xFFFF because the shift keeps the sign.
                        int myTriggerValue1 = 0, myTriggerValue2 = 0;

                        if (triggerCondition.Value1Attr != null && int.TryParse(triggerCondition.Value1Attr.Value, out myTriggerValue1))
                        {
                            valueLow1 = (ushort)((myTriggerValue1) & 0xFFFF);//lower 16 bits
                            valueHigh1 = (ushort)((myTriggerValue1 >> 16) & 0xFFFF);//upper 16 bits
                        }
                        // Value2 is split in the same way. Depending on the trigger type, it
                        // serves as a second bound or as the mask.
                        if (triggerCondition.Value2Attr != null && int.TryParse(triggerCondition.Value2Attr.Value, out myTriggerValue2))
                        {
                            valueLow2 = (ushort)((myTriggerValue2) & 0xFFFF);
                            valueHigh2 = (ushort)((myTriggerValue2 >> 16) & 0xFFFF);
                        }
                    }
                    #endregion

                    //------------------------------------------------------//
                    //Write trigger type                
                    //------------------------------------------------------//

                    switch (triggerCondition.TypeAttr.Value)
                    {
                        // Edge and limit types, with selector 0, 1 and 2, use only the first value
                        // pair. A type not listed in this switch leaves every field, selector
                        // included, at 0.
                        case eCommandOption.RisingEdge:
                            selectValue = 0;
                            value1 = valueLow1;
                            value2 = 0;
                            highValue1 = valueHigh1;
                            highValue2 = 0;
                            mask1 = 0;
                            mask2 = 0;
                            maskHigh1 = 0;
                            maskHigh2 = 0;
                            break;

                        case eCommandOption.FallingEdge:
                            selectValue = 1;
                            value1 = valueLow1;
                            value2 = 0;
                            highValue1 = valueHigh1;
                            highValue2 = 0;
                            mask1 = 0;
                            mask2 = 0;
                            maskHigh1 = 0;
                            maskHigh2 = 0;
                            break;
                        case eCommandOption.LimitCrossing:
                            selectValue = 2;
                            value1 = valueLow1;
                            value2 = 0;
                            highValue1 = valueHigh1;
                            highValue2 = 0;
                            mask1 = 0;
                            mask2 = 0;
                            maskHigh1 = 0;
                            maskHigh2 = 0;
                            break;

                        // BinaryAnd and BinaryOr both use selector 5. AND places Value1 and Value2
                        // in the first value and mask pair, while OR places them in the second
                        // pair and zeroes the first.
                        case eCommandOption.BinaryAnd:
                            selectValue = 5;
                            value1 = valueLow1;
                            value2 = 0;
                            highValue1 = valueHigh1;
                            highValue2 = 0;
                            mask1 = valueLow2;
                            mask2 = 0;
                            maskHigh1 = valueHigh2;
                            maskHigh2 = 0;
                            break;
                        case eCommandOption.BinaryOr:
                            selectValue = 5;
                            value1 = 0;
                            value2 = valueLow1;
                            highValue1 = 0;
                            highValue2 = valueHigh1;
                            mask1 = 0;
                            mask2 = valueLow2;
                            maskHigh1 = 0;
                            maskHigh2 = valueHigh2;
                            break;

                        // Window types, with selector 3 for in and 4 for out, pass Value1 and
                        // Value2 as the two bounds and write no mask.
                        case eCommandOption.WindowsIn:
                            selectValue = 3;
                            value1 = valueLow1;
                            value2 = valueLow2;
                            highValue1 = valueHigh1;
                            highValue2 = valueHigh2;
                            mask1 = 0;
                            mask2 = 0;
                            maskHigh1 = 0;
                            maskHigh2 = 0;
                            break;
                        case eCommandOption.WindowsOut:
                            selectValue = 4;
                            value1 = valueLow1;
                            value2 = valueLow2;
                            highValue1 = valueHigh1;
                            highValue2 = valueHigh2;
                            mask1 = 0;
                            mask2 = 0;
                            maskHigh1 = 0;
                            maskHigh2 = 0;
                            break;
                    }

                }
                else
                {
                    #region trigger is not enabled,so write dummy values
                    // A disabled condition uses selector 6 with zero values. The comparison word,
                    // trigger address and filter selection keep their 0 defaults.
                    selectValue = 6;
                    value1 = 0;
                    value2 = 0;
                    highValue1 = 0;
                    highValue2 = 0;
                    mask1 = 0;
                    maskHigh1 = 0;
                    mask2 = 0;
                    maskHigh2 = 0;
                    #endregion
                }
            }
            else
            {
                #region Considering no trigger selected
                // With no trigger sub-configuration, selector 0 is written with all fields at 0.
                selectValue = 0;
                #endregion
            }
            //Writing filter value (optional)
            int filterValue = 0;
            // The uint selection is converted to double for the lookup; with no matching key, 0 is
            // written.
            if (samplingFilterValues.ContainsKey(selectedFilter))
            {
                filterValue = samplingFilterValues[selectedFilter];
            }
            // From here on each attribute is set and its parent appended, in a fixed order:
            // filter, type, masks, values, comparison, address, delay, and finally the command.
            fScopeTriggerFilterTimeAttr.ChangeFrom(this, filterValue);
            scopeParameterList.Add(fScopeTriggerFilterTimeAttr.Parent as IParameter);
            //Trigger type setting
            fScopeTriggerTypeAttr.ChangeFrom(this, selectValue);
            scopeParameterList.Add((IParameter)fScopeTriggerTypeAttr.Parent);

            //---------------------------------------------------------------------//
            //Write trigger configuration 
            //---------------------------------------------------------------------//
            fScopeTriggerMask1Attr.ChangeFrom(this, mask1);
            // Mask 1 low word: nonzero only for BinaryAnd.
            scopeParameterList.Add((IParameter)fScopeTriggerMask1Attr.Parent);

            fScopeTriggerMaskHigh1Attr.ChangeFrom(this, maskHigh1);            
            scopeParameterList.Add((IParameter)fScopeTriggerMaskHigh1Attr.Parent);

            fScopeTriggerMask2Attr.ChangeFrom(this, mask2);
            scopeParameterList.Add((IParameter)fScopeTriggerMask2Attr.Parent);

            fScopeTriggerMaskHigh2Attr.ChangeFrom(this, maskHigh2);            
            // Mask 2 high word: nonzero only for BinaryOr with a numeric parameter.
            scopeParameterList.Add((IParameter)fScopeTriggerMaskHigh2Attr.Parent);

            fScopeTriggerValue1Attr.ChangeFrom(this, value1);            
            scopeParameterList.Add((IParameter)fScopeTriggerValue1Attr.Parent);

            fScopeTriggerValueHigh1Attr.ChangeFrom(this, highValue1);            
            scopeParameterList.Add((IParameter)fScopeTriggerValueHigh1Attr.Parent);

            fScopeTriggerValue2Attr.ChangeFrom(this, value2);            
            scopeParameterList.Add((IParameter)fScopeTriggerValue2Attr.Parent);

            fScopeTriggerValueHigh2Attr.ChangeFrom(this, highValue2);            
            scopeParameterList.Add((IParameter)fScopeTriggerValueHigh2Attr.Parent);

            // The comparison word has the CalculateValueForConfigurationParameter layout for the
            // trigger parameter, such as 0x0003 for a signed 32-bit value.
            fScopeTriggerConfAttr.ChangeFrom(this, comparison);            
            scopeParameterList.Add((IParameter)fScopeTriggerConfAttr.Parent);

            // The trigger parameter's RAM address, or 0 when the trigger is disabled or absent.
            fScopeTriggerAttr.ChangeFrom(this, triggerRamAdress);            
            scopeParameterList.Add((IParameter)fScopeTriggerAttr.Parent);
            //------------------------------------------------------//
            //Write trigger delay
            //------------------------------------------------------//        
            double triggerDelay = mySelectedScopeTriggersConfigAttr != null ? mySelectedScopeTriggersConfigAttr.ScopeTriggersArray[0].SelectedDelayAttr.Value : 0;
            // Only the first trigger's delay is used. An absent trigger configuration or an
            // unlisted delay writes 0.
            int triggerDelayValue = 0;
            if (mySelectedScopeTriggersConfigAttr != null && samplingDelayValues.ContainsKey(triggerDelay))
            {
                triggerDelayValue = samplingDelayValues[triggerDelay];
            }
            fScopeTriggerDelayAttr.ChangeFrom(this, triggerDelayValue);
            scopeParameterList.Add((IParameter)fScopeTriggerDelayAttr.Parent);
                                    
            // ---------------------------------------------------------------------//
            // write command force scope raw value : mode classic or single          //
            // ---------------------------------------------------------------------//

            int commandValue = 0;

            // The mode maps Single to 1 and Auto to 2. Any other mode, or no trigger
            // configuration, leaves the command at 0, the same value written at the start.
            if (mySelectedScopeTriggersConfigAttr != null)
            {
               
                switch (mySelectedScopeTriggersConfigAttr.SelectedModeAttr.Value)
                {
                    case eCommandOption.Single:
                        commandValue = 1;
                        break;
                    case eCommandOption.Auto:
                        commandValue = 2;
                        break;

                    default:
                        break;
                }
            }
           
            fScopeCommandAttr.ChangeFrom(this, commandValue);
            scopeParameterList.Add((IParameter)fScopeCommandAttr.Parent);
            // Every collected parameter goes to the drive in a single internal service call on
            // deviceBrick, with the command parameter last.
            returnArguments = kernel.ServicesManager.ExecuteInternalService(WRITE_PARAM_SERVICE_ID, deviceBrick, (Object)scopeParameterList);
            // A null reply, or a false first element, appends the configuration error. If the stop
            // also failed, the two messages are joined without a separator.
            if (returnArguments == null || !(bool)returnArguments[0])
            {
                readingError.Append(Resources.SCOPE_ERROR_WHILE_CONFIGURING);
            }
            // An empty string means both the stop write and the batched write succeeded.
            return readingError.ToString();
        }
        
        /// <summary>
        /// SlowScope rate duration control
        /// a method verifing if selected duration is not smaller than rate
        /// </summary>
        /// <returns>empty string if rate duration is correct otherwise returns a message</returns>
        private string CheckForRateDurationCompatibility()
        {
            StringBuilder builder = new StringBuilder();

            ScopeSubConfigAttributes mySlowScopeConfigAttr = null;

            // The "SlowScope" entry is always read here, and DoExecute calls this method only when
            // that scope is selected.
            scopeInterfaceAttrs.ScopeConfig.ScopeSubConfigDic.TryGetValue("SlowScope", out mySlowScopeConfigAttr);

            if(mySlowScopeConfigAttr!=null)
            {
                string selectedRate =mySlowScopeConfigAttr.SelectedRateAttr.AsString();
                string selectedDuration = mySlowScopeConfigAttr.SelectedDurationAttr.AsString();                
                mySlowScopeConfigAttr.SelectedRateAttr.Parent.GetChild(@"#ScopeRawvalue");
                if (selectedRate != null && selectedDuration != null)
                {
                    // Double.Parse uses the current culture and throws FormatException on text
                    // that is not a number.
                    double rate = Double.Parse(selectedRate);
                    double duration = Double.Parse(selectedDuration);

                    // An equal rate and duration pass. For example, rate 10 with duration 5 fails,
                    // and rate 5 with duration 5 passes.
                    if (rate>duration)
                    {
                        builder.Append(Resources.SCOPE_RATEDURATION_NOT_GOOD);                        
                    }
                }
            }
            
            return builder.ToString();
        }

        /// <summary>
        /// Verify all channels, and trigger if their parameter is correct
        /// </summary>
        /// <returns>an empty string if no errors otherwise returns a message (Localized)</returns>
        private string CheckForChannelsAndTriggerParameter()
        {
            // triggeringParamNotconfigured counts conditions that have a path but are not enabled.
            // triggersConfigured counts conditions that have a path. channelsConfigured counts
            // channels that have a path.
            int triggeringParamNotconfigured = 0;
            int triggersConfigured = 0;
            int channelsConfigured = 0;
            StringBuilder builder = new StringBuilder();
            ScopeSubConfigAttributes mySelectedScopeConfigAttr = null;
            ScopeTriggersSubConfigAttributes mySelectedTriggerConfigAttr = null;

            List<TriggerConditionAttributes> conditions = new List<TriggerConditionAttributes>();

            string selectedScope = scopeInterfaceAttrs.ScopeConfig.SelectedScopeAttr.AsString();

            scopeInterfaceAttrs.ScopeConfig.ScopeSubConfigDic.TryGetValue(selectedScope, out mySelectedScopeConfigAttr);

            //verifing if channels are enable for a specific scope ( Choose at least one parameter to display in the channels " )
            if (mySelectedScopeConfigAttr != null)
            {
                // Every channel slot with a non-empty path is counted, whatever its device name.
                // This differs from the drive configuration, which keeps only this device's
                // channels.
                int arraySize=mySelectedScopeConfigAttr.ChannelsConfig.ChannelsArray.Length;
                // The rate is read here for the SlowScope 500000 check further down.
                double rate = mySelectedScopeConfigAttr.SelectedRateAttr.Value;
                for (int i = 0; i < arraySize; i++)
                {

                    ChannelAttributes currentChannel = mySelectedScopeConfigAttr.ChannelsConfig.ChannelsArray[i];
                    if (currentChannel != null)
                    {
                        if (!string.IsNullOrEmpty(currentChannel.ParameterPath.Value))
                        {
                            channelsConfigured++;
                        }
                    }

                }

                //checking if trigger is correctly configured (Choose a trigger mode different to NoTrigger)
                string name = mySelectedScopeConfigAttr.TriggersConfig.SelectedDisplayAttr.AsString();
                // Without a matching trigger sub-configuration, all checks below are skipped and
                // the method returns an empty string, even when no channel is set.
                mySelectedScopeConfigAttr.TriggersConfig.TriggersSubConfigDic.TryGetValue(name, out mySelectedTriggerConfigAttr);

                  if (mySelectedTriggerConfigAttr!= null)
                  {
                      // Only the conditions of the first trigger are examined.
                      int arraySizeTriggerCondition= mySelectedTriggerConfigAttr.ScopeTriggersArray[0].TriggerConditionsArray.Length;
                      // The delay is read from the trigger at index 1, so ScopeTriggersArray needs
                      // at least two entries.
                      double trigDelay = mySelectedTriggerConfigAttr.ScopeTriggersArray[1].SelectedDelayAttr.Value;
                      for (int i = 0; i < arraySizeTriggerCondition; i++)
                      {
                          TriggerConditionAttributes currentCondition =                       
                              mySelectedTriggerConfigAttr.ScopeTriggersArray[0].TriggerConditionsArray[i];
                          if (currentCondition != null)
                          {
                              if (!string.IsNullOrEmpty(currentCondition.ParameterPath.Value))
                              {
                                  triggersConfigured++;
                                  conditions.Add(currentCondition);
                              }
                          }
                      }

                      // Counts configured conditions whose selection flag is off.
                      foreach (TriggerConditionAttributes c in conditions)
                      {
                          if (! c.SelectedAttr.Value)
                              triggeringParamNotconfigured++;
                      }

                      // The else below pairs with the delay test, and both branches apply only to
                      // SlowScope. A positive delay is rejected first; otherwise more than four
                      // channels at the 500000 rate is rejected. Either message returns at once.
                      if (selectedScope.Equals("SlowScope"))
                          if(trigDelay>0)
                          {
                              builder.Append(Resources.TRIGGER_START_STOP_NO_POSITIVE_DELAY);
                              return builder.ToString();
                          }
                          else
                          {
                              // This is an exact double comparison: five channels at exactly
                              // 500000 fail, while four channels, or any other rate, continue.
                              if ((channelsConfigured >4)&&rate ==500000)
                              {
                                  builder.Append(Resources.SELECTED_RATE_IS_NOT_RECOMMENDED);
                                  return builder.ToString();
                              }
                          }
                                        

                      // The checks run in priority order. With no channel and no trigger, the
                      // channel message is given, followed by the trigger message on a new line
                      // unless the scope is SlowScope. With no channel but some trigger, only the
                      // channel message is given.
                      if ((channelsConfigured == 0) && (triggersConfigured==0))
                      {
                          builder.AppendLine(Resources.SCOPE_CHANNELS_NOT_CONFIGURED);
                          if (! selectedScope.Equals("SlowScope"))
                              builder.Append(Resources.SCOPE_TRIIGGER_NOT_CONFIGURED);
                      }
                      else
                          if (channelsConfigured == 0)
                          {
                              builder.Append(Resources.SCOPE_CHANNELS_NOT_CONFIGURED);
                          }

                              else
                                  if (((triggeringParamNotconfigured == conditions.Count ) && ( triggersConfigured== 1)&& !selectedScope.Equals("SlowScope"))) //the trigger has to be chosen if the scope type is not a SlowScope
                                  {

                                     // Only a single configured condition that is disabled,
                                     // outside SlowScope, gives this message. For instance, one
                                     // unchecked condition fails, but two unchecked conditions
                                     // give no message because triggersConfigured is 2.
                                     builder.Append(Resources.SCOPE_TRIIGGER_NOT_ENABLED);
                                  }
                  }
            }

            conditions = null;

            return builder.ToString();
        }
                
        /// <summary>
        /// Scope device brick (only fast scope)
        /// </summary>
        /// <returns>true</returns>
        public override bool BeforeExecute()
        {
            // Initialization repeats on every call. Lists and attribute references are rebuilt,
            // while the three lookup tables keep the entries they already hold.
            if (deviceBrick != null)
            {
                InitializeBeforeExecute();
                return true;
            }
            return false;
        }
        /// <summary>
        /// Follows ParentDevice links until a device has no parent or is its own parent, and
        /// returns that device.
        /// </summary>
        protected IDeviceBrick GetRootDevice(IDeviceBrick deviceBrick)
        {
            IDeviceBrick currentDevice = deviceBrick;
            while (currentDevice.ParentDevice != null && currentDevice.ParentDevice != currentDevice)
            {
                currentDevice = currentDevice.ParentDevice;
            }
            return currentDevice;
        }
        private void InitializeBeforeExecute()
        {
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();
            // Provides the sign and bitness tests used by CalculateValueForConfigurationParameter.
            scopeUtils = new FortisScopeUtils();
                        
            // New lists on every initialization, so no references from a previous run remain.
            channelPrms = new List<IParameter>();                       
            captureDataPrms = new List<IParameter>();      
            
            logicalAdresses = new List<IAttribute>();
            channelConfig = new List<IAttribute>();
            scopeParameterList = new List<IParameter>();
            

            logicalAdressesForCaptureDataSupportedPrms = new List<IAttribute>();
            configurationForCaptureDataSupportedPrms = new List<IAttribute>();

            //MEMORY RAM
            IModel loadedModel = deviceBrick.ParametersManager.GetModel(@"DeviceParameters");
            // The DeviceParameters model and its RAM configuration must exist; the attribute paths
            // below are looked up in it.
            ramConfiguration = loadedModel.GetConfiguration(@"RAM");

            // Paths have the form PRM#name|ATB#Value. A missing parameter makes the "as" cast give
            // null.
            fScopeCommandAttr = ramConfiguration.GetChild(@"PRM#FCMD" + "|ATB#Value") as IAttribute;

            logicalAdresses.Clear();

            //For each channel, 
            for (int channelIdx = 1; channelIdx <= NUMBER_OF_CHANNELS; channelIdx++)
            {
                //Address sampled variable 
                //Config sampled variable

                fScopeLogicalAdrAttr = ramConfiguration.GetChild("PRM#FC" + channelIdx.ToString(CultureInfo.InvariantCulture) + "L" + "|ATB#Value") as IAttribute;
                // Names are built as FC1L to FC4L with invariant digits. Index 0 of
                // logicalAdresses holds channel 1.
                logicalAdresses.Add(fScopeLogicalAdrAttr);
                

                // FC1C to FC4C are added to channelConfig, in the same index order as
                // logicalAdresses.
                fScopeConfigAttr = ramConfiguration.GetChild("PRM#FC" + channelIdx.ToString(CultureInfo.InvariantCulture) + "C" + "|ATB#Value") as IAttribute;
                channelConfig.Add(fScopeConfigAttr);
                
            }

            for (int i = 1; i <= NUMBER_OF_TRIGGER_INSTANT_VARIABLES; i++)
            {
                // FV1L to FV3L for the capture address slots.
                fScopeLogicalAdrAttr = ramConfiguration.GetChild("PRM#FV" + i.ToString(CultureInfo.InvariantCulture) + "L" + "|ATB#Value") as IAttribute;
                logicalAdressesForCaptureDataSupportedPrms.Add(fScopeLogicalAdrAttr);
                

                // The FVnC configuration attribute is fetched through the same temporary field and
                // stored in the configuration list.
                fScopeLogicalAdrAttr = ramConfiguration.GetChild("PRM#FV" + i.ToString(CultureInfo.InvariantCulture) + "C" + "|ATB#Value") as IAttribute;
                configurationForCaptureDataSupportedPrms.Add(fScopeLogicalAdrAttr);                
            }

            //Time base
            fScopeTimeBaseAttr = ramConfiguration.GetChild("PRM#FTBA" + "|ATB#Value") as IAttribute;            

            //Selection value    
            fScopeTriggerTypeAttr = ramConfiguration.GetChild("PRM#FOPT" + "|ATB#Value") as IAttribute;

            //Trigger Delay
            fScopeTriggerDelayAttr = ramConfiguration.GetChild("PRM#FTDY" + "|ATB#Value") as IAttribute;
                        
            //Trigger Start Address
            fScopeTriggerAttr = ramConfiguration.GetChild("PRM#FCTL" + "|ATB#Value") as IAttribute;
                        
            //Trigger Start Conf
            fScopeTriggerConfAttr = ramConfiguration.GetChild("PRM#FCTC" + "|ATB#Value") as IAttribute;

            //Mask 1
            fScopeTriggerMask1Attr = ramConfiguration.GetChild("PRM#FMS1" + "|ATB#Value") as IAttribute;

            //Mask 2
            fScopeTriggerMask2Attr = ramConfiguration.GetChild("PRM#FMS2" + "|ATB#Value") as IAttribute;

            //Mask High 1
            fScopeTriggerMaskHigh1Attr = ramConfiguration.GetChild("PRM#FMH1" + "|ATB#Value") as IAttribute;

            //Mask High 2
            fScopeTriggerMaskHigh2Attr = ramConfiguration.GetChild("PRM#FMH2" + "|ATB#Value") as IAttribute;

            //Value 1
            fScopeTriggerValue1Attr = ramConfiguration.GetChild("PRM#FVL1" + "|ATB#Value") as IAttribute;

            //Value 2
            fScopeTriggerValue2Attr = ramConfiguration.GetChild("PRM#FVL2" + "|ATB#Value") as IAttribute;

            //Value High 1
            fScopeTriggerValueHigh1Attr = ramConfiguration.GetChild("PRM#FVH1" + "|ATB#Value") as IAttribute;

            //Value High 2
            fScopeTriggerValueHigh2Attr = ramConfiguration.GetChild("PRM#FVH2" + "|ATB#Value") as IAttribute;

            //Filter input time
            fScopeTriggerFilterTimeAttr = ramConfiguration.GetChild("PRM#FTFL" + "|ATB#Value") as IAttribute;

            // Only a SystemDeviceBrick parent supplies the extra data manager for the status
            // labels and the triggered flag.
            SystemDeviceBrick systemDeviceBrick = deviceBrick.ParentDevice as SystemDeviceBrick;

            IParametersManagerPort extraDataParaMgr = systemDeviceBrick != null ? systemDeviceBrick.ExtraDataParametersManager : null;

            // The start-acquisition attribute comes from the device's own extra data manager, not
            // from the parent's.
            startAcquisitionServiceLauncher = deviceBrick.ExtraDataParametersManager.GetAttribute(@"MDL#ScopeDataPM" + @"|CFG#ScopeServices" + @"|ATB#SystemStartAcquisition");
            IDeviceBrick rootDevice= GetRootDevice(deviceBrick); 

            // Without a SystemDeviceBrick parent, the label and flag attributes stay null.
            if (extraDataParaMgr != null)
            {
                currentOperationLabelAttribute = (StringAttribute)extraDataParaMgr.GetAttribute(CURRENTOPERATION_LABEL);
                warningLabelAttribute = (StringAttribute)extraDataParaMgr.GetAttribute(WARNINGLABEL_PATH);
                isScopeTriggeredViaSoMoveAttr = extraDataParaMgr.GetAttribute(DEVICE_SCOPE_STATE_PATH);
            }

            // The element is looked up as a ParametersManagerBrick and then narrowed with "as",
            // which gives null for any other type.
            this._fortisParametersManagerBrick = deviceBrick.Kernel.ElementsProvider.GetElement<ParametersManagerBrick>(MODEL_PATH) as FortisParametersManagerBrick;
            IModel model = loadedModel;
            IGroup fastRatesGroup = model.GetGroup(@"FastRates");
            IList<IGroup> subGroups = fastRatesGroup.GetSubgroups();
            // Each subgroup should hold ScopeValue and ScopeRawValue. Once both have been read,
            // the pair is added unless its value is already a key. For example, "0.5" and "3" add
            // 0.5 → 3.
            foreach (IGroup sub in subGroups)
            {
                valueString = null;
                rawValueString = null;
                Dictionary<string, IExtendedAttribute> attributes = sub.GetAttributes();
                if (attributes != null)
                {
                    foreach (var atr in attributes)
                    {
                        if (atr.Key.Equals(@"ScopeValue"))
                        {
                            valueString = atr.Value.AsString();
                            // Double.Parse uses the current culture, so the decimal separator in
                            // the model has to match it.
                            value = Double.Parse(valueString);
                        }
                        if (atr.Key.Equals(@"ScopeRawValue"))
                        {
                            rawValueString = atr.Value.AsString();
                            rawValue = Int32.Parse(rawValueString);
                        }
                        if (valueString != null && rawValueString != null)
                        {
                            //add the value if it's not already existing
                            if (!samplingRateValues.ContainsKey(value))
                            {
                                // The check runs after every attribute, but ContainsKey keeps a
                                // repeated value from being added twice.
                                samplingRateValues.Add(value, rawValue);
                            }
                        }
                    }
                }
            }

            // The delay table is built the same way from the FastTriggerDelay group.
            IGroup fastScopeTriggerDelyGroup = model.GetGroup(@"FastTriggerDelay");
            IList<IGroup> fastScopeTriggerDelySubGroups = fastScopeTriggerDelyGroup.GetSubgroups();
            foreach (IGroup sub in fastScopeTriggerDelySubGroups)
            {
                valueString = null;
                rawValueString = null;
                Dictionary<string, IExtendedAttribute> attributes = sub.GetAttributes();
                if (attributes != null)
                {
                    foreach (var atr in attributes)
                    {
                        if (atr.Key.Equals(@"ScopeValue"))
                        {
                            valueString = atr.Value.AsString();
                            // Delay text is parsed as Int32 and stored as a double key. Text with
                            // decimals throws FormatException.
                            value  = Int32.Parse(valueString);
                        }
                        if (atr.Key.Equals(@"ScopeRawValue"))
                        {
                            rawValueString = atr.Value.AsString();
                            rawValue = Int32.Parse(rawValueString);
                        }
                        if (valueString != null && rawValueString != null)
                        {
                            //add the value if it's not already existing
                            if (!samplingDelayValues.ContainsKey(value))
                            {
                                // The first raw value seen for a delay is kept, including across
                                // repeated initializations, because the table is never cleared.
                                samplingDelayValues.Add(value, rawValue);
                            }
                        }
                    }
                }
            }

            // The filter table is built from the FastTriggerFilter group.
            IGroup fastScopeFilter = model.GetGroup(@"FastTriggerFilter");
            IList<IGroup> fastScopeFilterSubGroups = fastScopeFilter.GetSubgroups();
            foreach (IGroup sub in fastScopeFilterSubGroups)
            {
                valueString = null;
                rawValueString = null;
                Dictionary<string, IExtendedAttribute> attributes = sub.GetAttributes();
                if (attributes != null)
                {
                    foreach (var atr in attributes)
                    {
                        if (atr.Key.Equals(@"ScopeValue"))
                        {
                            valueString = atr.Value.AsString();
                            // Filter values are parsed as doubles, but the lookup key comes from a
                            // uint selection, so only whole-number values can ever match.
                            value = Double.Parse(valueString);
                        }
                        if (atr.Key.Equals(@"ScopeRawValue"))
                        {
                            rawValueString = atr.Value.AsString();
                            rawValue = Int32.Parse(rawValueString);
                        }
                        if (valueString != null && rawValueString != null)
                        {
                            //add the value if it's not already existing
                            if (!samplingFilterValues.ContainsKey(value))
                            {
                                // As with the other tables, the first raw value per key is kept.
                                samplingFilterValues.Add(value, rawValue);
                            }
                        }
                    }
                }
            }
            stopwatch.Stop();

        }
    }
}
