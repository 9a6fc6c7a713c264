/*
 * Implements the device-specific parameters manager on top of ParametersManagerBrick, with state
 * for attribute paths, flags and cached attribute references shared across the class. The
 * constructor registers the configuration XSD, and DoLoadConfiguration reads the Ps3PamDll file
 * path before it creates the brick's FortisParametersManagerPort. LoadModelFromResource runs the
 * base model load, then InitializeMembers, then builds ParamTypeDictionary, which classifies each
 * parameter id by the name of the file that lists it, and last calls Pretreatments. LoadingData
 * restores a saved project with consistency disabled, then re-enables it and refreshes brick
 * parameters, protection status, persisted attributes, read-only flags and the control-interface
 * flag, in that order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml;
using ArchitectureLayer.Services;
using CommonDtmShared;
using CommonDtmShared.PanelBuilder;
using CommonDtmShared.Protection;
using CommonParameterTemplates;
using DD.FM.Architecture;
using RENLAVO.SysDev;
using RENLAVO.SysDev.Architecture;
using FortisInterpreter;
using ElvoDor;
using Microsoft.Win32.SafeHandles;
using ParametersManager.Architecture;
using ParametersManager.Tools;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Attributes.Enum;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Files;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;

namespace FortisParametersManager
{
	/// <summary>
	/// FortisParametersManagerBrick:
	///     Brick managing the FortisParametersManager
	/// <para>
	///  Description       : class FortisParametersManagerBrick extends ParametersManagerBrick and implements method to manage Device Device parameters
	/// </para>
	/// </summary>
	public partial class FortisParametersManagerBrick : ParametersManagerBrick, IAsynchronousServiceLauncher
	{
        /// <summary>
        /// Exposes gatingOffActivated without a setter, so code outside the class can only observe
        /// the flag.
        /// </summary>
        public bool GatingOffActivated
        {
            get { return this.gatingOffActivated; }
        }
        /// <summary>
        /// Returns the brick's own list instance, so a caller that adds or removes ids changes
        /// m_MutableParameterIdList itself.
        /// </summary>
        public List<string> MutableParameterIdList
        {
            get { return this.m_MutableParameterIdList; }
        }
        public bool Released
        {
            get { return this.m_Released; }
        }

        /// <summary>
        /// Returns the live dictionary, so entries a caller adds or removes are seen by ActiveGP
        /// and by the rest of the brick.
        /// </summary>
        public Dictionary<string, struct_GP> DicoGpByConfId
        {
            get { return this.dicoGpByConfId; }
        }
        /// <summary>
        /// Looks up the fixed key "RAM" with the indexer, so a KeyNotFoundException is thrown when
        /// no entry under that key has been added to dicoGpByConfId.
        /// </summary>
        public struct_GP ActiveGP
        {
            get { return this.DicoGpByConfId["RAM"]; }
        }

        /// <summary>
        /// These five lists start empty; readonly fixes only the list references, so their contents
        /// can still be filled or cleared.
        /// </summary>
        private readonly List<string> _ethernetAdvanceList = new List<string>();
        private readonly List<string> _pumpProtectionList = new List<string>();
        private readonly List<string> _pumpFunctionsList = new List<string>();
        private readonly List<string> _profinetParametersList =new List<string>();
        private readonly List<string> _ethernetDeviceParametersList =new List<string>();
        
        /// <summary>
        /// List of parameter ids that are valuated with Adxx.Atb_FW
        /// </summary>
        readonly IList<string> adxxParameterIds = new List<string>(){"AD01", "AD02", "AD03", "AD04", "AD05", "AD06", "AD07", "AD08", "AD09", "AD10", "AD11", "AD12", "AD13", "AD14", "AD15"};
        
        /// <summary>
        /// Constant for System device path in PM
        /// </summary>
        private const string SystemBrickPath = "FORTIS#SystemDeviceModule#SystemDeviceModule.DD.SystemDevice";

        /// <summary>
        /// Constant for Device device path in PM
        /// </summary>
        private const string DeviceBrickPath = "#DEV#Drive#DeviceModule.DD.Device";

        private const string cabinetGroupId = "CabIOFunctions";
        private const string OnParameterChangedRoot = "<OnParameterChanged/>";
        private const string DevicePMModelId = "DeviceParameters";
        private const string ValidModified = "VALID_MODIFIED";
        /// <summary>
        /// Attribute paths in this class are '|'-separated segments, each a tag, '#' and an id, and
        /// are passed as-is to GetAttribute on a parameters manager port, as
        /// ResetAnyPesistedAttributes does with its literal paths.
        /// </summary>
        private const string AttributeConnexionPath =  "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#ConnexionStatus|ATB#value";
        private const string DeviceNameAttributePath = "MDL#Environment|CFG#ProjectInformation|ATB#DeviceName";
        private const string SynchronizationStatusAttributPath ="MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value";
        private const string CurrentoperationLabel = "MDL#Environment|CFG#DTMStatusBar|PRM#CurrentOperation_Area|ATB#label.Text";
        private const string RollingModeattr = "MDL#Environment|CFG#DTMStatusBar|PRM#ProgressAction_Area|ATB#progressBar.UseRollingMode";
        /// <summary>
        /// Composite format string: string.Format(deviceBrickId, "FORTIS") yields
        /// "FORTIS#DEV#Drive#DeviceModule.DD.Device", which matches the "FORTIS" prefix used by
        /// SystemBrickPath and MODEL_PATH.
        /// </summary>
        private const string deviceBrickId = "{0}"+DeviceBrickPath;
        private const string CurrentUcPath ="MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#CurrentUC";
        private const string DataSetStateAttributePath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#DeviceConfigurationStatus|ATB#DataSetState.Value";
        private const string ProcessParameterModifiedAttributePath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#ProcessParameterModified";
        private const string ETHERNET_IP_ID = "6cd80f51-019d-4e60-aeac-b10144943b4b";
        private const string MODBUS_TCP_ID = "59629a41-285f-11db-a98b-0800200c9a66";
        const string RefreshConfiStatusAtbPath = "MDL#SystemFunctions|CFG#SystemDeviceFunctions|CFG#RefreshConfiguration|PRM#Status|ATB#enabled";
        private const string  DtmSyncAttbValuePath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#DtmSynchronized|ATB#value";
        const string PresetConfigPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#PresetActive";
        private const string PresetGroupName = "PresetParameterGroup";
        private const string DeviceStatusPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#DeviceStatusPanelBuilder";
        private const string apmLockenabledAttribPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#APMLockEnabled";
        private const string deviceCreationStatusAttribPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#DeviceCreationInProgress";

        /// <summary>
        /// The service Sparepart Management attribute
        /// </summary>
        private IAttribute ServiceSparepartManagement;

        /// <summary>
        /// Attribute to store the flag for parameter modified
        /// </summary>
        IAttribute processParameterModifiedAttribute;
        /// <summary>
        /// Attribue for exposing boolean value to UI for findOutAndSetValueForInterlock
        /// </summary>
        IAttribute continueInLockMode;

        /// <summary>
        /// Boolean to check if it the primary motor is in locked mode or not.
        /// </summary>
        private bool isItContinueInLockedMode = false;
        /// <summary>
        /// MDL:ExtraDataPM|GRP:Services|GRP:Services.TVServices
        /// </summary>
        private const string servicesGroupPath = "MDL#ExtraDataPM|GRP#Services|GRP#Services.TVServices";
        /// <summary>
        /// "MDL#ExtraDataPM|CFG#Services|CFG#Services.Links"
        /// </summary>
        private const string servicesLnkConfigurationPath = "MDL#ExtraDataPM|CFG#Services|CFG#Services.Links";

        /// <summary>
        /// MDL:ExtraDataPM|GRP:PanelBuilder|GRP:PanelBuilder.TVPanelBuilder
        /// </summary>
        private const string panelBuilderGroupPath = "MDL#ExtraDataPM|GRP#PanelBuilder|GRP#PanelBuilder.TVPanelBuilder";

        /// <summary>
        /// MDL:ExtraDataPM|GRP:ApmSe|GRP:ApmSe.TVApmSe
        /// </summary>
        private const string apmSeGroupPath = "MDL#ExtraDataPM|GRP#ApmSe|GRP#ApmSe.TVApmSe";

        /// <summary>
        /// Services Panel Identifier
        /// </summary>
        private const string servicesPanelID = "DeviceView.TabsPanel.DeviceServicesPanel";

        /// <summary>
        /// Not initialized at declaration, so it stays null until something assigns it.
        /// </summary>
        Dictionary<string, long> presetParamValuePair;

        /// <summary>
        /// Also left null at declaration, unlike most collections in this class, which start as
        /// empty lists or dictionaries.
        /// </summary>
        Dictionary<int, string> modbusAddressParameterId;

        private const string ParametersManagerServicesId = "ParametersManagerServices";
        /// <summary>
        /// this property is readonly
        /// </summary>
        const string PropertyReadonly = "ReadOnly";
        /// <summary>
        /// The synchronized yes
        /// </summary>
        private const string SynchronizedYes = "YES";

        private const string AttributeConfneedgpinstance = "NeedGpInstance";
        private const string AttributeFactoryvalue = "FactoryValue";
        /// <summary>
        /// Name of the attribute that ResetReadOnlyPropertyOfParameters reads from each RAM
        /// parameter before it checks that attribute's ReadOnly property.
        /// </summary>
        private const string AttributeValue = "Value";
        private const string AttributeUserfsvalue = "UserFactoryValue";
        private const string  RangeChangedAttributeName = "RangeChanged";
        private const string AttributeShortlabel = "ShortLabel";
        private const string SwitchingParameterSuffix = "_SwitchingParameter";
        private const string PropertyModifiedfs = "ModifiedFS";
        private const string PropertyModifiedcv = "ModifiedCV";
        private const string PropertyModifiedex = "ModifiedEx";
        private const string ConfUnitId = "UNITS";
        /// <summary>
        /// Compared with the text of each parameter's MutableValue attribute in
        /// ResetReadOnlyPropertyOfParameters; string.Equals there is ordinal and case-sensitive, so
        /// "gatingoff" would not match.
        /// </summary>
        private const string GatingOff = "GatingOff";

        /// <summary>
        /// Contain services Configuration
        /// </summary>
        private IConfiguration servicesLnkConfiguration;

        /// <summary>
        /// save the ID of all mutable parameters
        /// </summary>
        List<IAttribute> m_MutableParameterList = new List<IAttribute>();
        /// <summary>
        /// Backing list for MutableParameterIdList, which returns this same instance to callers.
        /// </summary>
        List<string> m_MutableParameterIdList = new List<string>();

        List<string> monitoredParameters = new List<string>();
        List<string> ioParameters = new List<string>() ;
        /// <summary>
        /// Attribut that define Preset Configuration
        /// </summary>
        IAttribute presetActive;
        /// <summary>
        /// Attributs that define Data State and MotorRunning status
        /// </summary>
        IAttribute DeviceStatusAttrib;
        /// <summary>
        /// Attributes that define Device Creation Status
        /// </summary>
        IAttribute deviceCreationStatusAtt;
        /// <summary>
        /// readonly fixes only the reference, so entries can still be added; it starts empty.
        /// </summary>
        readonly Dictionary<string, IParameter> dicoUnitParameterById = new Dictionary<string, IParameter>();
        private readonly ParametersManagerElementCopier modelCopier = new ParametersManagerElementCopier();
        IAttribute currentDCInjection;
        IAttribute motorRunningStatus;
        /// <summary>
        /// Backing store for DicoGpByConfId and ActiveGP; it starts empty, so ActiveGP fails until
        /// an entry under "RAM" is added.
        /// </summary>
        Dictionary<string, struct_GP> dicoGpByConfId =new Dictionary<string, struct_GP>();
        private readonly List<string> ignoredEnumMnemosForRangeUpdate = new List<string>() { "NAME","CGTY","FSTS" };
        /// <summary>
        /// Fixed, case-sensitive list of parameter ids; List.Contains on it would not match
        /// different casing.
        /// </summary>
        private readonly List<string> MonitoredSettingsParamList = new List<string>() { "RPI", "R1", "R2", "R3", "R4", "R5", "R6", "R60", "R61", "R62", "R63", "R64", "R65", "R66", "AO1", "AO2", "DO1", "DO11", "DO12", "PTO" };
        private readonly List<string> isEnumTypeWithNumericDisplay = new List<string>() { "TBR", "TBR2", "TFO", "LO1S", "TAR", "USB","INTP","INR","URES","R1S","R2S","DO1S","TRES","INRT" };
        
        /// <summary>
        /// Seven ids, BRH0 to BRH6, one for each of the fields brh0Attribute to brh6Attribute
        /// declared below.
        /// </summary>
        readonly IList<string> BrhBitParameters = new List<string>() { "BRH0", "BRH1", "BRH2", "BRH3", "BRH4", "BRH5", "BRH6" };

        #region Paths
        const string CONNECT_FROM_OFFLINE_PROJECT = "ConnectToDevice";
        const string CONNECT_FROM_HOME_PAGE = "CreateProjectOnlineAction";
        const string LOAD_FROM_DEVICE = "LoadValuesFromDevice";
        /// <summary>
        /// Same "FORTIS#DEV#Drive#DeviceModule" prefix as the catalog paths EXTRADATAPM and
        /// deviceBrickId, with the ".CD.ParameterModel" suffix.
        /// </summary>
        const string MODEL_PATH = "FORTIS#DEV#Drive#DeviceModule.CD.ParameterModel";
        const string ReadParamsNonConsService = "ReadParamsNonCons";
        const string CONF_MODE = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#ConfMode";
        const string ACTIVE_CONF = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#ActiveConf";
        /// <summary>
        /// The four configuration names are mutable fields, not constants, so they can be
        /// reassigned at run time.
        /// </summary>
        private string conf0Name = "Conf0";
        private string conf1Name = "Conf1";
        private string conf2Name = "Conf2";
        private string conf3Name = "Conf3";
        /// <summary>
        /// Held as strings, not numbers, so any comparison against them is textual: "1" and "01"
        /// are different values.
        /// </summary>
        string ActiveConf = "1";
        string MultiConf = "1";
        string ActiveConfig = string.Empty;
        object LockAccess = new object();
        /// <summary>
        /// get functions Menu List
        /// </summary>
        string[] DeviceMenuFunctions = new string[] {
            "CustomFactorySettingService","ExecuteFactorySettingService","UnitCustomizationService","RestoreConfigurationService",
            "SaveConfigurationService","TransferRightService","ScopeSlowService","ScopeFastService",
            "ScopeImportService","ScopeExportService","ScopeChannelService","ScopeTriggerService",
            "ScopeParameterSettingsService","ScopeCaptureDataService","ScopeSaveConfigurationService",
            "ScopeOpenConfigurationService","ScopeAddTraceCommentService","PrmFileTransferService",
            "ScopeCopyTraceImageService","ScopeFFTConfigurationService","DialogBoxFunction_FftConfiguratio",
            "DriveRebootService", "FunctionPersonalisationId", "LaunchHelpChmService","LaunchProgrammingHelpService","ImportService","ExportService", "FirmwareUpdateService", "MultiConfigService" };

        // ConfMode attribue
        IAttribute cnfsAttribute;
        IAttribute cnf1Attribute;
        IAttribute cnf2Attribute;
        IAttribute chmAttribute;
        /// <summary>
        /// Project Name Attribute
        /// </summary>
        const string ProjectName = "MDL#Environment|CFG#ConfigurationCompare|PRM#MultiConfigDtmGridColumnHeader|ATB#ProjectName";
        #endregion Paths
     

        #region protocol status
        const ushort ObjectReadObjectResLength = 1;
        #endregion protocol status

        /// <summary>
        /// Backing field for the Released property; it defaults to false.
        /// </summary>
        private bool m_Released;

        private bool bConfigurationChangeInProgress;
        private bool bParameterInitialisationInProgress;
        private bool uploadInProgress =false;
        private bool setParamValue;
        /// <summary>
        /// A result length of 2 fits both StatusIndex 0 and ResultIndex 1, while
        /// ObjectReadObjectResLength allows only index 0.
        /// </summary>
        const ushort ObjectResLength = 2;
        const ushort StatusIndex = 0;
        const ushort ResultIndex = 1;
        /// <summary>
        /// Set by DoLoadConfiguration from the file attribute of the Ps3PamDll element; it stays
        /// null when the configuration has no such element.
        /// </summary>
        private string ps3PamDllPath;
        /// <summary>
        /// True only while base.LoadModelFromResource runs inside LoadModelFromResource; it is
        /// cleared before InitializeMembers and Pretreatments.
        /// </summary>
        private bool bModelIsLoading = false;
        private bool isInPretreatmentsMode = false;
        /// <summary>
        /// Set by LoadModelFromResource to whether a model data buffer was given; the same value is
        /// then passed to Pretreatments.
        /// </summary>
        private bool bAConfIsLoading = false;
        private bool bConsistencyEnabled;
        private bool gpAccessInProgressNotifNotAllowed = false;
        /// <summary>
        /// Attribute to store the Current UC Value
        /// </summary>
        protected IAttribute currentUCAttribute;
        private IAttribute editingMode;
        IAttribute allowModification;
        private bool bMembersInitialized = false;
        private ISystemDevice systemDevice;
        /// <summary>
        /// ResetPwvuValue passes this to UpdateIdentificationParameter, and
        /// ResetReadOnlyPropertyOfParameters does nothing while it is null.
        /// </summary>
        private IConfiguration ramConfiguration;
        private UInt16EnumAttribute dataSetState;
        private StringAttribute currentOperationLabelAttribute;
        private BooleanAttribute rollingAttrib;
        private IAttribute connexionAttribute;
        private IAttribute synchronizationAtt;
        private IAttribute apmLockEnabledAtt;
        private IAttribute cgtyAttribute;
        IConfiguration switchingConfiguration;
        private IAttribute activeParameterSetAttribute;
        private IAttribute commandActiveAttribute;
        private IAttribute frhAttribute;
        private IAttribute il1rAttribute;
        private IAttribute cmdAttribute;
        private IAttribute cmd1Attribute;
        private IAttribute cmd2Attribute;
        private IAttribute cmd3Attribute;
        private IAttribute cmd4Attribute;
        private IAttribute cha1Attribute;
        private IAttribute cha2Attribute;
        private IAttribute rcbAttribute;
        private IAttribute rfcAttribute;
        private IAttribute floAttribute;
        private IAttribute ccsAttribute;
        private IAttribute CmdAndRefRelatedRcbAttrib;
        private IAttribute CmdAndRefRelatedRfcAttrib;
        private IAttribute CmdAndRefRelatedFloAttrib;
        private IAttribute CmdAndRefRelatedCcsAttrib;
        private IAttribute dtmActionAreaAttribute;
        private IAttribute fdrStatusAttribute;
        private IAttribute fds1ValueAttribute;
        private IAttribute fdr0ValueAttribute;
        private IAttribute _fdrEnableParamAttribute;
        private IAttribute _synchroDirectionParamAttribute;
        private IAttribute ftdAttribute;
        private IAttribute f2dAttribute;
        private IAttribute brhAttribute;
        private IAttribute brh0Attribute;
        private IAttribute brh1Attribute;
        private IAttribute brh2Attribute;
        private IAttribute brh3Attribute;
        private IAttribute brh4Attribute;
        private IAttribute brh5Attribute;
        private IAttribute brh6Attribute;
        private DeviceBrick dtmDeviceBrick;
        private FunctionsManagerBrick functionManager;
        /// <summary>
        /// LoadModelFromResource calls deviceModel.GetSupportedFileDetails right after
        /// InitializeMembers without a null check, so it has to be assigned by then.
        /// </summary>
        private IModel deviceModel;
        private IParameter driveIdentParam;
        private IParameter drivetempIdentParameter;
        private IAttribute motorRunStatusAttribute;
        private IAttribute currentInjectionStatusAttribute;
        IModel provider;
        /// <summary>
        /// LoadingData null-checks this port, but ResetAnyPesistedAttributes calls GetAttribute on
        /// it directly, so it must be set before LoadingData runs.
        /// </summary>
        private IParametersManagerPort systExtraPMPort;
        private IParametersManagerPort systDevicePMPort;
        /// <summary>
        /// Relative path, so a file API resolves it against the process's current directory, not
        /// the assembly folder; the constructor adds it to configSchemas.
        /// </summary>
        private const string Ps3ConfigurationXmlValidationSchemaName = @".\data\Schemas\Fortis\FortisParametersManager\CD.PS3PM.Config.xsd";
        /// <summary>
        /// With this name and OperationsFileXmlAttributeName, DoLoadConfiguration expects a child
        /// of the root such as &lt;Ps3PamDll file="..."/&gt;.
        /// </summary>
        private const string Ps3PamDllFileXmlNodeName = "Ps3PamDll";
        private const string OperationsFileXmlAttributeName = "file";

        /// <summary>
        /// Path for System Device brick in PM
        /// </summary>
        SystemDeviceBrick _systemDeviceBrick;

        /// <summary>
        /// Disable consistency for load and retrieve loading progress
        /// </summary>
        private bool loadingIsInProgress;
        struct_GP GpOfRAM;
        /// <summary>
        /// Backing field for GatingOffActivated; it defaults to false.
        /// </summary>
        private bool gatingOffActivated;
        private List<string> persistedGroupNames;
        IAttribute persistAttribute;
        IAttribute isPS3FdtAttr;
        IAttribute showPersistCheckboxAttr;
        List<string> listOfParametersToIgnoreFromGp;
        IAttribute codaParamValueAttribute;
        IGroup servicesGroup;
        private ProtectionManager protectionManager;
        private bool factorySettingisInProgress;

        #region Currently only add back some common devices
        /// <summary>
        /// Parameters for valuating CODA_PM variable
        /// </summary>
        const string MOTOR_RUNNING = "MotorRunning";
        /// <summary>
        /// The value "CurrentInjection" pairs with MOTOR_RUNNING in the same region; both are plain
        /// names, not attribute paths.
        /// </summary>
        const string CURRENT_INJECTION = "CurrentInjection";
        #endregion Currently only add back some common devices

        #region DEVICE MODEL CONSTANTS

        const string DEVICE_STATES_CONFIG = "DeviceStates";
        const string ENVIRONEMENT_MODEL_ID = "Environment";
        private bool RestoreConfigurationInProgress;
        #endregion DEVICE MODEL CONSTANTS

        #region Catalog xml Path

        /// <summary>
        /// Both catalog paths share the "FORTIS#" prefix; EXTRADATAPM_SYSTEM differs only in the
        /// SystemDeviceModule segment.
        /// </summary>
        const string EXTRADATAPM = "FORTIS#DEV#Drive#DeviceModule.CD.ExtraData.ParameterModel";
        const string EXTRADATAPM_SYSTEM = "FORTIS#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";

        #endregion Catalog xml Path


        /// <summary>
        /// File names classified as ParamType.Motor by GetParamType; matching is exact and
        /// case-sensitive.
        /// </summary>
        private List<string> MotorParam = new List<string>()
        {
            "CfgMotorPrm","CfgMotorWithRglConfPrm"
        };
        /// <summary>
        /// File names classified as ParamType.Common; no name here also appears in MotorParam or
        /// UserParam, so the order of checks in GetParamType does not change any result.
        /// </summary>
        private List<string> CommonParam = new List<string>()
        {
            "CfgCommonNotFactVar","CfgCommonPrm","CfgHmiConfigurationsNameVar","CfgParametersProtectionVar","PrdConfigPackCompat"
        };
        /// <summary>
        /// File names classified as ParamType.User; any file name in none of the three lists
        /// becomes NotClassified.
        /// </summary>
        private List<string> UserParam = new List<string>()
        {
            "CfgCheckCompatNotFactVar","CfgConfigurationPrm","CfgConfWithRglMotorPrm","CfgHmiLastModifiedParamVar",
            "CfgHmiParamUserMenuCustomVar","CfgHmiPresenceTokenMenuVar",
            "CfgNetPrm","CfgProductCommPrm"
        };

        /// <summary>
        /// Rebuilt from scratch on every LoadModelFromResource call, mapping parameter id to the
        /// type of the first file that listed it.
        /// </summary>
        private Dictionary<string, ParamType> ParamTypeDictionary;

        /// <summary>
        /// Column name : CurrentValue
        /// </summary>
        const string COLUMN_NAME_CURRENT_VALUE = "CurrentValue";
        #region factory custumization
        private const string _SET_COLUMN_HEADER = "SetColumnHeader";
        /// <summary>
        /// Identifiers added for Monitoring screen 
        /// </summary>
        private const string DEVICE_GRID_PANEL_ID = "PS3GridPanel";
        private const string DEVICE_MENU_GRID_PANEL_ID = "PS3MenuGridPanel";
        private const string DEVICE_MODIFIED_PANEL_ID = "PS3ModifiedPanel";
        private const string DEVICE_MCE_GRID_PANEL_ID = "PS3MCEGridPanel";
        private const string DEVICE_MCE_MENU_GRID_PANEL_ID = "PS3MCEMenuGridPanel";
        private const string CANOPEN_OPTION_CARD_GRID_PANEL_ID = "CANOpenGridPanel";
        private const string DEVICENET_OPTION_CARD_MENU_PANEL_ID = "DeviceNetMenuPanel";
        private const string POWERLINK_OPTION_CARD_MENU_PANEL_ID = "PowerlinkMenuPanel";
        private const string PROFIBUSDPV_OPTION_CARD_MENU_PANEL_ID = "ProfibusDPV1MenuPanel";
        private const string ETHERCAT_OPTION_CARD_MENU_PANEL_ID = "EtherCATMenuPanel";
        private const string DIGITAL_ENCODER_OPTION_CARD_PANEL_ID = "DigitalEncoderPanel";
        private const string HTL_DIGITAL_ENCODER_OPTION_CARD_PANEL_ID = "HTLDigitalEncoderPanel";
        #endregion

        #region Paths

        /// <summary>
        /// The compatibility mode attribute
        /// </summary>
        private IAttribute compMode;

        #endregion Paths

        #region PS3 Compare constants

        /// <summary>
        /// A string constant, not a number, so code comparing against it must compare text.
        /// </summary>
        protected const string SupportsCompareEx = "6";
        #endregion

        /// <summary>
        /// Boolean to know when RCB attribute changed by reference persistance or other reason
        /// </summary>
        private bool obSlotChanged = false;
        /// <summary>
        /// Boolean to know when RCB attribute changed by command H
        /// </summary>
        private bool obSlotAChanged = false;
        /// <summary>
        /// Boolean to know when RCB attribute changed by reference persistance or other reason
        /// </summary>
        private bool obSlotBChanged = false;
        /// <summary>
        /// LoadingData sets this to true and does not set it back to false.
        /// </summary>
        private bool openingTheSavedProject;
        IAttribute refreshConfigStatusAtb;
        /// <summary>
        /// Attributes to store the DTM_Sync Value
        /// </summary>
        IAttribute dtmSyncAttribute;

        IAttribute currentComProtocol;
        private bool isServiceSparepartManagement;

        /// <summary>
        /// Single-entry list holding the same "RAM" key that ActiveGP uses to index dicoGpByConfId.
        /// </summary>
        private readonly List<string> _DEVICE_CONFIG = new List<string>() { "RAM" };
        /// <summary>
        /// A field, not a constant, with 255 as its starting value, well within the ushort range of
        /// 0 to 65535.
        /// </summary>
        private ushort SizeParamValue = 255;

        public FortisParametersManagerBrick()
        {
            // The base constructor has already run, so this new list replaces anything it put in
            // configSchemas, leaving exactly one schema path.
            this.configSchemas = new List<string>();
            this.configSchemas.Add(FortisParametersManagerBrick.Ps3ConfigurationXmlValidationSchemaName);
            // Marks the brick as holding a device parameter model; the flag is inherited, and this
            // constructor only sets it.
            this.deviceParameterModel =true;
        }

        protected override void DoLoadConfiguration(XmlDocument configDocument)
        {
            // The base configuration load runs first, so any base settings are in place before the
            // device-specific node is read.
            base.DoLoadConfiguration(configDocument);
            // DocumentElement is null for a document with no root element; then only the port
            // creation below still happens.
            if (configDocument.DocumentElement != null)
            {
                // A bare element name in SelectSingleNode matches only a direct child of the root
                // and returns the first match, or null.
                XmlNode ps3PamDllNode = configDocument.DocumentElement.SelectSingleNode(Ps3PamDllFileXmlNodeName);
                if (ps3PamDllNode != null && ps3PamDllNode.Attributes != null)
                {
                    // Reads the file attribute of that element; when the element is absent,
                    // ps3PamDllPath keeps whatever value it already had.
                    this.ps3PamDllPath = ps3PamDllNode.Attributes[OperationsFileXmlAttributeName].Value;
                }
            }
            // Created on every call, even without a root or a Ps3PamDll node, and the brick passes
            // itself as both constructor arguments.
            this.parameterManagerPort = new FortisParametersManagerPort(this, this);
        }
        public override void LoadModelFromResource(string moduleId, string modelBufferFilePath, string modelDataBuffer)
        {
            Stopwatch stpWatchForLoadModel = new Stopwatch();
            stpWatchForLoadModel.Start();
            // Both flags are reset before the base load, so bAConfIsLoading ends up true exactly
            // when modelDataBuffer is not null, and an empty string still counts.
            this.bModelIsLoading = true;
            this.bAConfIsLoading = false;
            if (modelDataBuffer != null)
            {
                this.bAConfIsLoading = true;
            }
            // Runs with bModelIsLoading true, so code that checks that flag can tell it is inside
            // the model load.
            base.LoadModelFromResource(moduleId, modelBufferFilePath, modelDataBuffer);
            this.bModelIsLoading = false;
            // Runs after the base load so the model exists, and before the loop below, which needs
            // deviceModel.
            this.InitializeMembers();
            // A new dictionary per load, so ids from an earlier model do not survive a reload.
            ParamTypeDictionary = new Dictionary<string, ParamType>();
            // Each file entry's Key and Value are passed as they are to GetIFileContent to obtain
            // that file's rows.
            foreach (var fileDetails in deviceModel.GetSupportedFileDetails())
            {
                IFileContent fileContent = deviceModel.GetIFileContent(fileDetails.Key, fileDetails.Value);
                var rows = fileContent.GetContent();
                var FilePath = fileContent.GetName();
                // The file name picks the type: "CfgMotorPrm" gives Motor, "CfgNetPrm" gives User,
                // and a name in none of the three lists gives NotClassified.
                ParamType type = GetParamType(FilePath);
                // Starts at index 2, so the first two rows of each file are never classified, and
                // a file with two rows or fewer adds nothing.
                for (int i = 2; i < rows.Count; i++)
                {
                    // The ?. yields null when the row has no attribute, and that row is then
                    // skipped by the check below.
                    var id = ((IElement)rows[i].GetAttribute())?.Parent.Id;

                    // The first file that lists an id decides its type; if CfgMotorPrm lists it
                    // before CfgNetPrm, the id stays Motor, so the result depends on the order
                    // files are enumerated.
                    if (!string.IsNullOrEmpty(id) && !ParamTypeDictionary.ContainsKey(id))
                    {
                        ParamTypeDictionary.Add(id, type);
                    }
                }
            }
            // Gets the same flag computed before the base load, so the pretreatments know whether
            // a data buffer came with the model.
            this.Pretreatments(this.bAConfIsLoading);
            stpWatchForLoadModel.Stop();
        }

        private ParamType GetParamType(string fileName)
        {
            // Checks are made in the order Motor, Common, User, and each is an exact,
            // case-sensitive List.Contains.
            if (MotorParam.Contains(fileName))
            {
                return ParamType.Motor;
            }
            if (CommonParam.Contains(fileName))
            {
                return ParamType.Common;
            }
            if (UserParam.Contains(fileName))
            {
                return ParamType.User;
            }
            return ParamType.NotClassified;
        }


        protected override void LoadingData(XmlElement dataElement)
        {
            // Set before anything else, so code triggered during the base data load can see that a
            // saved project is being opened.
            openingTheSavedProject = true;
            // Consistency stays disabled and loadingIsInProgress stays true through the base load
            // and ResetPwvuValue, so both run without consistency processing.
            this.DisableConsistency();
            this.loadingIsInProgress = true;
            base.LoadingData(dataElement);
            //Reset the PWVU Parameter when loaded
            ResetPwvuValue();
            // The flag is cleared and consistency re-enabled before UpdateBrickParameters(false),
            // so that update runs with consistency active.
            this.loadingIsInProgress = false;
            this.EnableConsistency();
            this.UpdateBrickParameters(false);
            //Updating the data source status in protection
            if (this.protectionManager != null)
            {
                // Data source status is refreshed before locking status; both are skipped when no
                // protection manager exists.
                this.protectionManager.UpdateDataSourceStatus();
                this.protectionManager.UpdateLockingStatus();
            }
            // Runs after the protection refresh, so AllowModification and ProcessParameterModified
            // end in their reset states whatever the loaded data held.
            ResetAnyPesistedAttributes();
            this.ResetReadOnlyPropertyOfParameters();
            if (this.systExtraPMPort != null)
            {
                var controlParams = this.systExtraPMPort.GetAttribute("MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#ControlParameters");
                if (controlParams != null)
                {
                    var controlParamsValue = controlParams.AsString();
                    // One-way switch: a non-empty ControlParameters value turns
                    // IsControlInterfacePlus on, and nothing here ever turns it off.
                    if (!kernel.IsControlInterfacePlus && !string.IsNullOrEmpty(controlParamsValue))
                    {
                        kernel.IsControlInterfacePlus = true;
                    }
                }
            }
        }

        private void ResetAnyPesistedAttributes()
        {
            // AllowModification is forced to true and ProcessParameterModified to false; each is
            // changed only when it differs from that target, and a missing attribute is skipped.
            var atb = this.systExtraPMPort.GetAttribute("MDL#Environment|CFG#ApplicativeStates|ATB#AllowModification");
            if (atb != null && !atb.AsBoolean())
            {
                atb.ChangeFrom(this, true, true);
            }
            atb = this.systExtraPMPort.GetAttribute("MDL#Environment|CFG#ApplicativeStates|ATB#ProcessParameterModified");
            if (atb != null && atb.AsBoolean())
            {
                atb.ChangeFrom(this, false,true);
            }
        }

        /// <summary>
        /// Method calls when the project is loaded and is used to update the PWVU parameter.
        /// </summary>
        private void ResetPwvuValue()
        {
            // Refreshes only the PWVU parameter of the RAM configuration; LoadingData calls it
            // while consistency is still disabled.
            UpdateIdentificationParameter(this.ramConfiguration, "PWVU");
        }

        /// <summary>
        /// Resetting the ReadOnly property of the parameters. Its applied to the gating off
        /// parameters that are not part of the preset group.
        /// </summary>
        private void ResetReadOnlyPropertyOfParameters()
        {
            // Does nothing unless both the RAM configuration and the device model are available.
            if (ramConfiguration != null && deviceModel != null)
            {
                IList<IParameter> ramParams = ramConfiguration.GetParameters();
                // When the preset group is missing, the check below never passes, so no read-only
                // flag is cleared at all.
                IGroup presetgroup = deviceModel.GetGroup(PresetGroupName);
                if (ramParams != null)
                {
                    foreach (IParameter parameter in ramParams)
                    {
                        IExtendedAttribute valueAttribute = parameter.GetAttribute(AttributeValue);
                        var mutableValueAttribute =parameter.GetAttribute("MutableValue");
                        // Only parameters whose MutableValue text is exactly "GatingOff" and that
                        // have a Value attribute are considered.
                        if (valueAttribute != null && mutableValueAttribute!=null && mutableValueAttribute.AsString().Equals(GatingOff))
                        {
                            IAttribute valueRdOnlyProp = valueAttribute.GetProperty(PropertyReadonly);
                            if (valueRdOnlyProp != null && valueRdOnlyProp.AsBoolean())
                            {
                                if (presetgroup != null) 
                                {
                                    // The Value attribute's parent id is the parameter id; for
                                    // example, a GatingOff parameter with ReadOnly true that is
                                    // absent from PresetParameterGroup becomes editable, while one
                                    // inside the group stays read-only.
                                    if(presetgroup.GetParameter(((IElement)valueAttribute).Parent.Id)==null)
                                    valueRdOnlyProp.ChangeFrom(this, false, true);
                                }

                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Disable the Configuration Update
        /// </summary>
        /// <param name="value"></param>
        public void DisableConfigurationUpdate(bool value)
        {
            // true sets uploadInProgress and false clears it; the flag starts false at its
            // declaration.
            uploadInProgress = value;
        }
    }
}
