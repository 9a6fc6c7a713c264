/*
 * Polls a drive's oscilloscope function for one device and writes the results into the trace,
 * status and progress attributes of a shared ScopeInterfaceAttributes object. DoExecute chooses a
 * path from the selected scope type. The slow path samples channel and trigger parameters through
 * read groups on every call, evaluates start and stop trigger conditions in software and appends
 * timestamped points. The fast path reads the drive's status register and, on entering READY,
 * uploads a scope file and decodes it on a separate thread. BeforeExecute must run before
 * DoExecute, and EndExecute undoes its connections and timer handlers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Timers;
using ArchitectureLayer.Services;
using CommonParameterTemplates;
using RENLAVO.SysDev.Scope;
using RENLAVO.SysDev.Scope.ScopeInterface;
using DD.ProtMgr.Architecture;
using DiagnosticsFileDecoder;
using FMP.FileTransfert;
using ValriZo.Common;
using DriveTransportTypes = DriveTransportServices.DriveTransportTypes;
using ParametersManager;
using ParametersManager.Architecture;
using ParametersManager.Services;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Attributes.Enum;
using ParametersManager.Valorizations.Attributes.Mixed;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Parameters;
using ProtocolsManager;
using RENLAVO.SysDev.Architecture;
using ValriZo;
using System.Globalization;
using ParametersManager.Valorizations;
using System.IO;
using System.Text;
using ParametersManager.Valorizations.Model;
using ValriZo.Properties;
using CommonDtmShared.Common;

namespace ValriZo.Scope
{
	/// <summary>
	/// Service for getting scope data
	/// </summary>
	public class DeviceGetScopeDataV1 : SynchronousService, IAsynchronousServiceLauncher
	{
		#region Constants

		/// <summary>
		/// Service ID
		/// </summary>
		protected const string SERVICE_ID = "DeviceGetScopeData";

		/// <summary>
		/// Constant for write parameter service id
		/// </summary>
		protected const string WRITE_PARAM_SERVICE_ID = "WriteSynchronizedParameter";

		/// <summary>
		/// ParametersManager internal service identifier
		/// </summary>
		public const string PARAMETERS_MANAGER_SERVICES_ID = "ParametersManagerServices"; 

		/// <summary>
		/// Constant for  number of channels
		/// </summary>
		protected const int NUMBER_OF_CHANNELS = 4; 

		/// <summary>
		/// Modbus service layer identifier
		/// </summary>
		private const string MODBUS_SL_ID = "59629a40-285f-11db-a98b-0800200c9a66";

		/// <summary>
		/// Scope upload action identifier
		/// </summary>
		private const string SCOPE_ACTION_ID = "UploadScopeFile";

		/// <summary>
		/// System device address
		/// </summary>
		private const Byte SYSTEM_DEVICE_ADD = 0x01;

		/// <summary>
		/// Port identifier
		/// </summary>
		private const Byte PORT_ID = 0x00;

		/// <summary>
		/// Value attribute name
		/// </summary>
		private const string VALUE_ATTRIBUTE = "Value";

		/// <summary>
		/// Modbus address attribute name
		/// </summary>
		private const string MODBUS_ADRESS = "mbAddress";

		/// <summary>
		/// Path of the units configuration
		/// </summary>
		private const string CONFIGURATION_UNIT_PATH = "MDL#DeviceParameters|CFG#UNITS";

		#endregion

		#region Fields

		/// <summary>
		/// ScopeInterfaceAttributesimplementation.
		/// </summary>
		private ScopeInterfaceAttributes scopeInterfaceAttrs;

		/// <summary>
		/// Device brick
		/// </summary>
		protected IDeviceBrick deviceBrick;

		/// <summary>
		/// Boolean for specifying if the service has been properly initialized
		/// </summary>
		protected bool bInitialized;

		#endregion

		#region Fast Scope Fields
		#region Private Fields

		/// <summary>
		/// Protocol Manager Service
		/// </summary>
		private IProtocolsManagerPort protocolsManager;	
		#endregion
		#endregion

		#region Local Variables

		private const string readObjectCommunicationServiceId = "IocReadObject";
	
		/// <summary>
		/// The scope state
		/// </summary>
		private string currentScopeState = "NONE";

		/// <summary>
		/// The parameters manager
		/// </summary>
		private IParametersManagerPort devicePm;

		/// <summary>
		/// The scope command.
		/// </summary>
		private IAttribute		fScopeCommandAttr;

		/// <summary>
		/// The scope status.
		/// </summary>
		private IAttribute		fScopeStatusAttr;
		
		/// <summary>
		/// The scope status.
		/// </summary>
		private IParameter fScopeStatusPrm;

		/// <summary>
		/// The ram configuration
		/// </summary>
		private IConfiguration	ramConfiguration = null;

		/// <summary>
		/// Name of the communication service that ReadScopeStatusOnline calls with the status
		/// register's Modbus address. A usable reply is a two-element array: a bool success flag
		/// followed by an array of ReadParamResult, whose first entry holds the status value.
		/// </summary>
		private const string ReadParamsNonConsService = "ReadParamsNonCons";
		private const string readScopeStatusActionId = "ReadScopeStatusOnline";

		/// <summary>
		/// The fast capture data values.
		/// </summary>
		private ListOfStringsAttribute fastCaptureDataValuesAttr;

		/// <summary>
		/// Duration attribute of the selected sub-configuration. GetDeviceConcernedFastScopeData
		/// sets it each time the fast configuration is reloaded.
		/// </summary>
		private DoubleAttribute fastScopeSelectedDurationAttr;
		/// <summary>
		/// The warning label attribute.
		/// </summary>
		private StringAttribute warningLabelAttribute;
		
		/// <summary>
		/// The warning path.
		/// </summary>
		private const string WARNINGLABEL_PATH = "MDL#Environment|CFG#DTMStatusBar|PRM#WarningMessage_Area|ATB#label.Text";
		
		/// <summary>
		/// The currentoperation label attribute.
		/// </summary>
		private StringAttribute currentOperationLabelAttribute;
		
		/// <summary>
		/// The Current operation label  path.
		/// </summary>
		private const string CURRENTOPERATION_LABEL = "MDL#Environment|CFG#DTMStatusBar|PRM#CurrentOperation_Area|ATB#label.Text";

        private IAttribute isScopeTriggeredViaSoMoveAttr;
        /// <summary>
        /// Resolved against the root device's extra-data parameters manager, not this device's, by
        /// InitializeBeforeExecute.
        /// </summary>
        private const string DEVICE_SCOPE_STATE_PATH = "MDL#Environment|CFG#DeviceStates|PRM#DeviceScopeState|ATB#IsScopeTriggeredViaSoMove";
		/// <summary>
		/// The STOP_SCOPEACQUISITION_ENABLE_PATH path.
		/// </summary>
		private const string STOP_SCOPEACQUISITION_ENABLE_PATH = "MDL#ScopeDataPM|CFG#ScopeAcquisition|ATB#StopEnable";

		/// <summary>
		/// The HWDL #Downloadstatus name
		/// </summary>
		private const string DOWNLOAD_STATUS_PARAMETER_NAME = "DownloadStatus";

		/// <summary>
		/// The download parameter
		/// </summary>
		private IParameter downloadParameter;
		
		/// <summary>
		/// The download in progress
		/// </summary>
		private IAttribute downLoadInProgress;

        /// <summary>
        /// Comes from this device's extra-data manager. In READY the fast path sets it false before
        /// uploading, and it skips the upload and the STOPPED write when the attribute was not
        /// found.
        /// </summary>
        private IAttribute stopeEnableAttr;

		/// <summary>
		/// Group of scope parameters to read
		/// </summary>
		private UpdateReadRawGroup scopeParametersToRead;

		/// <summary>
		/// Group of channel parameters to read
		/// </summary>
		private UpdateReadRawGroup channelParametersToRead;

		/// <summary>
		/// Group of trigger parameters to read
		/// </summary>
		private UpdateReadRawGroup triggerParametersToRead;

		/// <summary>
		/// Group of captured data parameters to read
		/// </summary>
		private UpdateReadRawGroup capturedDataParametersToRead;

		/// <summary>
		/// The capture data values attribute for slow scope.
		/// </summary>
		private ListOfStringsAttribute captureDataValuesAttrForSlowScope;

		/// <summary>
		/// List of trigger devices that contains start triggers parameters
		/// </summary>
		private readonly Dictionary<Int32, TriggerConditionAttributes> startTriggersConditionsAttrsDic = new Dictionary<int, TriggerConditionAttributes>();

		/// <summary>
		/// List of trigger devices that contains stop triggers parameters
		/// </summary>
		private readonly Dictionary<Int32, TriggerConditionAttributes> stopTriggersConditionsAttrsDic = new Dictionary<int, TriggerConditionAttributes>();

		/// <summary>
		/// Start trigger conditions visitedDic
		/// </summary>
		private Dictionary<TriggerConditionAttributes, bool> startTriggersVisitedDic = new Dictionary<TriggerConditionAttributes, bool>();

		/// <summary>
		/// Stop trigger conditions visitedDic
		/// </summary>
		private Dictionary<TriggerConditionAttributes, bool> stopTriggersVisitedDic = new Dictionary<TriggerConditionAttributes, bool>();

		#region Start Trigger Parameters Fields

		/// <summary>
		/// List of trigger parameters
		/// </summary>
		private readonly Dictionary<Int32, IParameter> startTriggersParameters = new Dictionary<int, IParameter>();

		/// <summary>
		/// List of trigger parameters
		/// </summary>
		private readonly Dictionary<IParameter, uint> startTriggersParametersDecimals = new Dictionary<IParameter, uint>();

		/// <summary>
		/// LastValues of trigger parameters
		/// </summary>
		private readonly Dictionary<Int32, double[]> startTriggersLastValues = new Dictionary<int, double[]>();

		#endregion

		#region Stop Trigger Parameters Fields

		/// <summary>
		/// List of trigger parameters
		/// </summary>
		private readonly Dictionary<Int32, IParameter> stopTriggersParameters = new Dictionary<int, IParameter>();

		/// <summary>
		/// List of trigger parameters
		/// </summary>
		private readonly Dictionary<IParameter, uint> stopTriggersParametersDecimals = new Dictionary<IParameter, uint>();

		/// <summary>
		/// LastValues of trigger parameters
		/// </summary>
		private readonly Dictionary<Int32, double[]> stopTriggersLastValues = new Dictionary<int, double[]>();

		#endregion

		/// <summary>
		/// List of traces channel links attributes
		/// </summary>
		private readonly Dictionary<Int32, ScopeTraceChannelLinkAttributes> fastChannelsTraceLinksAttrsDic = new Dictionary<int, ScopeTraceChannelLinkAttributes>();

		/// <summary>
		/// Fast Scope channels parameters
		/// </summary>
		private readonly Dictionary<Int32, IParameter> fastChannelsParameters = new Dictionary<int, IParameter>();

		/// <summary>
		/// Fast Scope Channels Parameters Address
		/// </summary>
		private readonly Dictionary<IParameter, UInt16> fastChannelsParametersAddressDic = new Dictionary<IParameter, UInt16>();

		/// <summary>
		/// Fast Scope Channels Parameters Decimals
		/// </summary>
		private readonly Dictionary<IParameter, uint> fastChannelsParametersDecimals = new Dictionary<IParameter, uint>();

		/// <summary>
		/// The bit position of the bool parameter
		/// </summary>
		private readonly Dictionary<IParameter, UInt16> regisetrFastChannelsParametersBitPositionDic = new Dictionary<IParameter, UInt16>();


		/// <summary>
		/// The capture data parameters for doing calculation in fast mode.
		/// </summary>
		private List<String> fastCaptureDataDeviceNames = new List<string>();
		/// <summary>
		/// Filled by UpdateScopeData with one "value unit" string per capture parameter found in
		/// the decoded file. It is published only when its count equals the count of
		/// fastCaptureDataDeviceNames.
		/// </summary>
		private List<String> fastCaptureDataValues = new List<string>();
		/// <summary>
		/// Indexed in parallel with fastCaptureDataDeviceNames. Entry i is resolved only when the
		/// name at index i equals this device's id.
		/// </summary>
		private List<String> fastCaptureDataPaths = new List<string>();
		/// <summary>
		/// Distinct parameters resolved from the capture paths. A path that resolves to a parameter
		/// already in the list is skipped.
		/// </summary>
		private List<IParameter> fastCaptureDataParameters = new List<IParameter>();
		/// <summary>
		/// Decimal counts of the capture parameters, looked up in UpdateScopeData when each raw
		/// value is converted for display.
		/// </summary>
		private readonly Dictionary<IParameter, uint> fastCaptureDataParametersDecimals = new Dictionary<IParameter, uint>();

		/// <summary>
		/// Scope Defaultdata file buffer.
		/// </summary>
		private readonly byte[] scopeFileBuffer = new byte[] { 0x12, 0x00, 0x00, 0x00 };

		#endregion

		#region Private Fields
		/// <summary>
		/// DTM-side acquisition states written to ScopeStateNewAttr. Their names match the strings
		/// that the slow and fast switch statements compare ScopeStateCurrentAttr against.
		/// </summary>
		private enum DTMScopeStates
		{
			NONE = -1,
			STOPPED = 0,
			WAITING = 1,
			TRIGGERING = 2,
			READY = 3
		}
		/// <summary>
		/// Raw status values of the drive. ReadScopeStatus maps 0 to 3 onto WAITING, TRIGGERING,
		/// READY and STOPPED in that order. A failed status read stores STOP (3), but
		/// ReadScopeStatus returns before mapping it on that pass.
		/// </summary>
		private enum DeviceScopeStates
		{
			WAIT = 0,
			TRIG = 1,
			RDY = 2,
			STOP = 3
		}
		private enum DeviceScopeCommandStates
		{
			STOP = 0,
			SGL = 1,
			AUTO = 2
		}
		/// <summary>
		/// Selects which of the three slow-scope read groups ReadScopeDataForSlowScope refreshes.
		/// </summary>
		private enum ParametersType
		{
			Channels = 0,
			Triggers = 1,
			CapturedDataParameters = 2
		}
		/// <summary>
		/// Held by DoExecute around the fast path and by UpdateScopeDataLocked on the decode
		/// thread. A reload of the fast dictionaries therefore cannot run while a decode reads
		/// them.
		/// </summary>
		private object lockFastScope = new object();
		#endregion

		#region Slow Scope Fields

        /// <summary>
        /// Held by DoExecute around the slow path and by delayTimer_Elapsed. This keeps a
        /// timer-driven pre-trigger sample from interleaving with a polling pass over the same
        /// queue and read group.
        /// </summary>
        private object lockSlowScope = new object();

		/// <summary>
		/// The capture data parameters.
		/// </summary>
		private List<String> captureDataDeviceNames = new List<string>();
		/// <summary>
		/// Rebuilt by UpdateCapturedDataForSlowScope with one display string, unit included, per
		/// capture parameter that has a raw value. It is published only when its count equals
		/// captureDataDeviceNames.
		/// </summary>
		private List<String> captureDataValues = new List<string>();
		/// <summary>
		/// Parallel to captureDataDeviceNames. An entry is resolved to a parameter only when its
		/// device name is this device's id.
		/// </summary>
		private List<String> captureDataPaths = new List<string>();
		/// <summary>
		/// Distinct capture parameters of this device in the order found. Each one that has an
		/// mbAddress is also registered in capturedDataParametersToRead.
		/// </summary>
		private List<IParameter> captureDataParameters = new List<IParameter>();

		/// <summary>
		/// Value of SelectedScopeAttr that routes DoExecute to the fast path. It is also the key
		/// used to find the sub-configuration in ScopeSubConfigDic.
		/// </summary>
		private const string FAST_SCOPE = "FastScope";
		/// <summary>
		/// Value of SelectedScopeAttr that routes DoExecute to the slow path.
		/// </summary>
		private const string SLOW_SCOPE = "SlowScope";
		private const string SLOW_SCOPE_PREFIX = "SlowScope::";
		private const string FAST_SCOPE_PREFIX = "FastScope::";
		private const string SCOPE_PREFIX = "Scope::";

		//Number of device reading
		private const Byte nbObject = 0x01;

		//Port
		public const Byte portId = 0x00;
		
		//n  = 2
		private const Byte totalObjectsSize = 0x02;

		//Device type
		public const Byte destinationAddress = 0x01;
		/// <summary>
		/// Forces GetDeviceConcernedData on the first slow pass after BeforeExecute, even when the
		/// configuration-changed flag is clear. It is cleared at the end of a GetSlowScopeData pass
		/// that does not return early.
		/// </summary>
		private Boolean slowScopeFirstTimeExecute = true;
		/// <summary>
		/// Forces the fast configuration reload, and runs the state switch even when the current
		/// state equals the last state, on the first fast pass after BeforeExecute.
		/// </summary>
		private Boolean fastScopeFirstTimeExecute = true;
		/// <summary>
		/// Set true in WAITING, TRIGGERING and READY, and false in STOPPED, in NONE and when the
		/// sampling duration ends. While it is true, GetSlowScopeData neither reloads the
		/// configuration nor re-reads the delay and filter settings, so changes wait until the
		/// acquisition ends.
		/// </summary>
		private bool slowScopeExecutionInProgress = false;

		/// <summary>
		/// Looked up lazily through the kernel and then cached. It launches the asynchronous
		/// "DtmSutService" counter once per slow trigger and once per fast decode.
		/// </summary>
		RENLAVO.SysDev.Architecture.SystemDeviceBrick systemDevice = null;

		/// <summary>
		/// Mode string of the selected trigger sub-configuration. Only the value "StartStop" makes
		/// the triggering phase read and evaluate stop triggers.
		/// </summary>
		private String selectedMode = "Single";

		#region Private Fields
		/// <summary>
		/// Indicates that the trigger is happened just now.
		/// </summary>
		private bool isTriggerHappnedJustNow = false;

		/// <summary>
		/// Indicates that the device is started to wait for the trigger  just now.
		/// </summary>
		private bool isWaitingForTriggerOcuuredJustNow = false;

		/// <summary>
		/// The filter timer
		/// </summary>
		private System.Timers.Timer filterTimer = new System.Timers.Timer();

		/// <summary>
		/// The delay timer
		/// </summary>
		private System.Timers.Timer delayTimer = new System.Timers.Timer();

		/// <summary>
		/// The stopdelay Timer
		/// </summary>
		private System.Timers.Timer stopDelayTimer = new System.Timers.Timer();

		/// <summary>
		/// Reference time instant (µs)
		/// </summary>
		private double startTicks;

		/// <summary>
		/// Reference time instant (µs)
		/// </summary>
		private double currentTicks;

		/// <summary>
		/// Current timer represent current time of scope acquisition
		/// </summary>
		private double currentAcquisitionTime;

		/// <summary>
		/// Current timer represent current time of scope triggering
		/// </summary>
		private double currentSampleTime;

		/// <summary>
		/// DelayStart time.
		/// </summary>
		private double delayStartTicks;

		/// <summary>
		/// Current clock of delay time
		/// </summary>
		private double delayCurrentTicks;

		/// <summary>
		/// CurrentSampletimeForDelay is the progressive sampling time for delay time(before trigger occured) in µs.
		/// </summary>
		private double currentSampleTimeForDelay;

		#region Selected Scope Configuration Fields

		/// <summary>
		/// The selected sampling rate
		/// </summary>
		private double selectedSamplingRate = 0;

		/// <summary>
		/// The selected sampling duration
		/// </summary>
		private double selectedSamplingDuration = 0;

		/// <summary>
		/// The selected delay.
		/// </summary>
		private double selectedDelay = 0;

		/// <summary>
		/// The selected filter
		/// </summary>
		private double selectedFilter = 0;

		/// <summary>
		/// The selected stopFilter
		/// </summary>
		private double triggerStopFilter = 0;

		#endregion

		#region Selected Scope Variables Fields

		/// <summary>
		/// Calculated frequency
		/// </summary>
		private double calculatedRate;

		/// <summary>
		/// Sampled values of channel parameters in selectedDelayTime and size of result array = DelayValues*number of opened channels
		/// </summary>
		private Queue<Double> queueOfSampledValues;

		/// <summary>
		/// Number of values that can be stored in delay time (ie, in start phase)
		/// </summary>
		private int numberOfSamplesPossibleInDelayTime;

		#endregion

		/// <summary>
		/// Indicates if the stop Trigger process is called.
		/// </summary>
		private bool processStopTriggerCalled = false;

        /// <summary>
        /// Stop-trigger delay in µs. When it is negative, the edge and window helpers start
        /// stopDelayTimer instead of reporting the stop condition. Once the timer elapses,
        /// ProcessOneTrigger marks the condition triggered at its next evaluation.
        /// </summary>
        private double stopdelay = 0;
        /// <summary>
        /// Time stamp of the latest slow sample in µs. It is divided by 1000 to give the
        /// millisecond x-coordinate and is compared with selectedSamplingDuration to end the
        /// acquisition.
        /// </summary>
        private double acquisitionTimeµs;
        /// <summary>
        /// Set by stopDelayTimer_Elapsed and consumed, then cleared, by ProcessOneTrigger when it
        /// forces a delayed stop condition to triggered.
        /// </summary>
        private bool isStopTriggerHappened = false;
        /// <summary>
        /// UNITS configuration read by GetParameterNumberOfDecimal. When it is null, every
        /// parameter gets zero decimals.
        /// </summary>
        private IConfiguration unitConfiguration;

        /// <summary>
		/// Indicates whether the register params are to be used for scope acquisition
		/// </summary>
		private bool registerParametersForScope = false;

		/// <summary>
		/// The bit position of register params
		/// </summary>
		private UInt16 bitPosition = 0;

		/// <summary>
		/// Register params value attribute
		/// </summary>
		private IAttribute registerParamValueAttr = null;

		/// <summary>
		/// Register params parameter
		/// </summary>
		private IParameter registerParameter = null;

		/// <summary>
		/// List of traces channel links attributes
		/// </summary>
		private readonly Dictionary<Int32, ScopeTraceChannelLinkAttributes> channelsTraceLinksAttrsDic = new Dictionary<int, ScopeTraceChannelLinkAttributes>();

		/// <summary>
		/// Selected Scope channels parameters
		/// </summary>
		private readonly Dictionary<Int32, IParameter> channelsParameters = new Dictionary<int, IParameter>();
		/// <summary>
		/// Keyed by the parameter whose raw value is actually read. For a register-bit channel that
		/// is the RAM register parameter, not the bit parameter stored in channelsParameters.
		/// </summary>
		private readonly Dictionary<IParameter, uint> channelsParametersDecimals = new Dictionary<IParameter, uint>();


		/// <summary>
		/// When the delay is positive and all acquisition data exist.
		/// </summary>
		private bool updatePositiveTrace = false;

		/// <summary>
		/// To check that the stoptrigger has occured.
		/// </summary>
		private bool stopTriggerOccured = false;

		/// <summary>
		/// Indicates the number of delayed samples taken. 
		/// </summary>
		private int numberOfDelayedSamplesTakenPerChannel = 0;

		/// <summary>
		/// Indicates the duration spent in delay, when greater than delay, then make it zero
		/// </summary>
		private double durationSpentInDelay = 0;

		#endregion
		#endregion
		#region Property

		/// <summary>
		/// Scope interfaceAttributes implementation.
		/// </summary>
		public ScopeInterfaceAttributes ScopeInterfaceAttrs {
			get{return scopeInterfaceAttrs;}
		}

		#endregion

		#region Methods

		#region Constructor

		/// <summary>
		/// Constructs the DeviceGetScopeData service
		/// </summary>
		/// <param name="serviceOwner">Service owner</param>
		public DeviceGetScopeDataV1(IDeviceBrick serviceOwner):base(SERVICE_ID, serviceOwner)
		{
			// if service owner is SystemDeviceBrick 
			if(serviceOwner is SystemDeviceBrick)
				return;

			// memorize the service owner
			this.deviceBrick = serviceOwner;
		}
		#endregion
		#region Public Methods
		/// <summary>
		/// Method that will be called before the service execution
		/// </summary>
		/// <returns> a bool true or false</returns>
		public override bool BeforeExecute()
		{	
			// Resolves the managers and attributes and creates the four read groups that the
			// following lines connect. It returns before creating them when the device has no
			// parameters manager or no protocols manager.
			this.InitializeBeforeExecute();
			this.scopeParametersToRead.Connect();
			this.channelParametersToRead.Connect();
			this.triggerParametersToRead.Connect();
		    this.capturedDataParametersToRead.Connect();
            // Resetting both first-time flags makes the first pass of whichever path runs next
            // reload its configuration.
            slowScopeFirstTimeExecute = true;
            fastScopeFirstTimeExecute = true;
            slowScopeExecutionInProgress = false;
			return true;
		}

		/// <summary>
		/// converts string to byte array
		/// </summary>
		/// <param name="hexString">string</param>
		/// <returns>byte array</returns>
		public byte[] ConvertHexStringToByteArray(string hexString)
		{
			// Each byte needs two hex digits, so an odd length cannot be split. For example,
			// "0A1F" yields { 0x0A, 0x1F }.
			if (hexString.Length % 2 != 0)
			{
				throw new System.ArgumentException(string.Format(CultureInfo.InvariantCulture, "The binary key cannot have an odd number of digits: {0}", hexString));
			}

			byte[] HexAsBytes = new byte[hexString.Length / 2];
			for (int index = 0; index < HexAsBytes.Length; index++)
			{
				string byteValue = hexString.Substring(index * 2, 2);
				// Each pair is parsed as hexadecimal with the invariant culture. A pair such as
				// "G1" makes byte.Parse throw FormatException.
				HexAsBytes[index] = byte.Parse(byteValue, System.Globalization.NumberStyles.HexNumber, CultureInfo.InvariantCulture);
			}

			return HexAsBytes;
		}
        #endregion
		#region Protected & Private Methods

		#region BeforeExecute


		/// <summary>
		/// executing of the service
		/// </summary>
		/// <param name="arguments">arguments</param>
		/// <returns>dump value</returns>
		protected override object[] DoExecute(params object[] arguments)
		{
			// Default result { true, "" }. It is returned unchanged when the selected scope type
			// is neither the fast nor the slow value.
			object[] results;
			results = new object[2];
			results[0] = true;
			results[1] = string.Empty;
			
			// initialize scope attributes
			if(!bInitialized)
			{
				// The scope attributes come from the first argument only on the first call.
				// EndExecute does not reset bInitialized, so later calls ignore arguments[0].
				scopeInterfaceAttrs = arguments[0] as ScopeInterfaceAttributes;

				// set bInitialized to true
				bInitialized = true;
			}
			// Check for connection - In case of Timeout don't execute the service
			if (this.protocolsManager.IsInTimeout())
			{
				// A protocol timeout ends the call before any read and before any state change,
				// reporting failure with an empty message.
				return new object[] { false, string.Empty };
			}
		    // Read on every call, so switching the selected scope type takes effect on the next
		    // execution.
		    String selectedScopeType = this.scopeInterfaceAttrs.ScopeConfig.SelectedScopeAttr.AsString();
			if (selectedScopeType.Equals(FAST_SCOPE))
			{
				lock (lockFastScope)
				{
					// The fast path reports only a success flag. The decoded traces are written
					// later by the decode thread.
					bool success = this.GetFastScopeDataFromDrive();
					results = new object[2] { success, string.Empty };
				}
			}
			else if (selectedScopeType.Equals(SLOW_SCOPE))
			{
			    lock(lockSlowScope)
			    {
			        // A non-empty string from GetSlowScopeData would mark failure and be returned
			        // as the message. Every return in GetSlowScopeData yields an empty string, so
			        // isSuccess stays true.
			        string epicyclic = this.GetSlowScopeData();
                    bool isSuccess = true;
                    if (!string.IsNullOrEmpty(epicyclic))
			        {
			            isSuccess = false;
			        }
			        results = new object[2] {isSuccess, epicyclic};
			    }
			}
		    else
			{
				return results;
			}
			return results;
		}

        #endregion

        #region AfterExecute

		/// <summary>
		/// Clears and disconnects the read groups and detaches the timers
		/// </summary>
		public override void EndExecute()
		{
			// Each group drops its registered parameters before disconnecting, so the next
			// BeforeExecute can start from newly created, empty groups.
			this.scopeParametersToRead.ClearAllParams();
			this.scopeParametersToRead.Disconnect();
			this.channelParametersToRead.ClearAllParams();
			this.channelParametersToRead.Disconnect();
			this.triggerParametersToRead.ClearAllParams();
			this.triggerParametersToRead.Disconnect();
		    this.capturedDataParametersToRead.ClearAllParams();
		    this.capturedDataParametersToRead.Disconnect();
            
            // These flags are set false here and set true again by BeforeExecute. Any execution
            // between the two passes would therefore not reload its configuration.
            slowScopeFirstTimeExecute = false;
            fastScopeFirstTimeExecute = false;
            slowScopeExecutionInProgress = false;
			this.isStopTriggerHappened = false;

			// Delegate equality compares target and method, so these new delegates remove the
			// handlers added in InitializeBeforeExecute. Repeated BeforeExecute and EndExecute
			// cycles therefore do not stack handlers.
			filterTimer.Elapsed -= new ElapsedEventHandler(filterTimer_Elapsed);
			delayTimer.Elapsed -= new ElapsedEventHandler(delayTimer_Elapsed);
			stopDelayTimer.Elapsed -= new ElapsedEventHandler(stopDelayTimer_Elapsed);
		}
        #endregion

        #region Initialize & Get Parameters

		/// <summary>
		/// Get all kind data 
		/// </summary>
		private void InitializeBeforeExecute()
		{
			this.devicePm = this.deviceBrick.ParametersManager;
			this.protocolsManager = this.deviceBrick.ProtocolsManager;
			if (this.devicePm == null)
				return;
			if (this.protocolsManager == null)
				return;
			
			// The RAM configuration of the "DeviceParameters" model supplies the FCMD and FSTS
			// attributes. FSTS is kept both as a value attribute and as a parameter, because
			// ReadScopeStatusOnline needs the parameter's mbAddress.
			IModel model= devicePm.GetModel("DeviceParameters");
			this.ramConfiguration = model.GetConfiguration("RAM");

			this.fScopeCommandAttr		    = ramConfiguration.GetChild("PRM#FCMD|ATB#Value") as IAttribute;
			this.fScopeStatusAttr			= ramConfiguration.GetChild("PRM#FSTS|ATB#Value") as IAttribute;
			this.fScopeStatusPrm			= ramConfiguration.GetChild("PRM#FSTS") as IParameter;

			// The status-bar label attributes and the scope-state attribute live on the root
			// device's extra-data manager. The stop-enable attribute comes from this device.
			IDeviceBrick rootDevice = this.GetRootDevice(deviceBrick);
			this.currentOperationLabelAttribute = (StringAttribute)rootDevice.ExtraDataParametersManager.GetAttribute(CURRENTOPERATION_LABEL);
			this.warningLabelAttribute          = (StringAttribute)rootDevice.ExtraDataParametersManager.GetAttribute(WARNINGLABEL_PATH);

            isScopeTriggeredViaSoMoveAttr = rootDevice.ExtraDataParametersManager.GetAttribute(DEVICE_SCOPE_STATE_PATH);
			this.stopeEnableAttr = this.deviceBrick.ExtraDataParametersManager.GetAttribute(STOP_SCOPEACQUISITION_ENABLE_PATH);

			// downLoadInProgress is set only when the download status parameter exists. Otherwise
			// it keeps its previous value.
			downloadParameter = (this.deviceBrick.ParametersManager.GetElement("MDL#DeviceParameters|CFG#ConfDownload|PRM#DownloadStatus") as IParameter);
			if (downloadParameter != null)
				downLoadInProgress = downloadParameter.GetAttribute("Value");

			// Each BeforeExecute creates new read groups bound to the current protocols manager
			// and device.
			this.scopeParametersToRead = new UpdateReadRawGroup(protocolsManager, deviceBrick);
			this.channelParametersToRead = new UpdateReadRawGroup(protocolsManager, deviceBrick);
			this.triggerParametersToRead = new UpdateReadRawGroup(protocolsManager, deviceBrick);
            this.capturedDataParametersToRead = new UpdateReadRawGroup(protocolsManager, deviceBrick);
			// The units configuration is resolved again on every initialization.
			// GetParameterNumberOfDecimal falls back to zero decimals when it is null.
			this.unitConfiguration = this.deviceBrick.ParametersManager.GetElement("MDL#DeviceParameters|CFG#UNITS") as IConfiguration;

            // These handlers are added once per BeforeExecute and removed in EndExecute, which
            // keeps exactly one subscription per timer across cycles.
            filterTimer.Elapsed += new ElapsedEventHandler(filterTimer_Elapsed);
			delayTimer.Elapsed += new ElapsedEventHandler(delayTimer_Elapsed);
			stopDelayTimer.Elapsed += new ElapsedEventHandler(stopDelayTimer_Elapsed);
		}

		/// <summary>
		/// Gets root device for a given device
		/// </summary>
		/// <param name="deviceBrick">Given device</param>
		/// <returns>Root device brick</returns>
		protected IDeviceBrick GetRootDevice(IDeviceBrick deviceBrick)
		{
			// Climbs ParentDevice links until it reaches a device with no parent or one that is
			// its own parent. That device is returned as the root.
			IDeviceBrick currentDevice = deviceBrick;
			// while the current device has a parent device, we search for the system device brick
			while(currentDevice.ParentDevice != null && currentDevice.ParentDevice != currentDevice)
			{
				currentDevice = currentDevice.ParentDevice;
			}

			return currentDevice;
		}
		#endregion

		#region Slow Scope Methods

		/// <summary>
		/// The handler stops its own timer on the first tick, so any run of the timer ends after
		/// one interval.
		/// </summary>
		void filterTimer_Elapsed(object sender, ElapsedEventArgs e)
		{
			filterTimer.Stop();
		}

		/// <summary>
		/// Samples the channels during the delay before the trigger.
		/// </summary>
		void delayTimer_Elapsed(object sender, ElapsedEventArgs e)
		{
			// Runs on each delay-timer tick while the slow lock is held. It refreshes the channel
			// group and pushes one value per channel into the pre-trigger sliding window.
			lock (lockSlowScope)
			{
				this.ReadScopeDataForSlowScope(DeviceGetScopeDataV1.ParametersType.Channels);
				this.ProcessDelayForSlowScope();
			}
		}

		/// <summary>
		/// Gets the scope data.
		/// </summary>
		/// <returns>Error text, empty if read succeed</returns>
		private string GetSlowScopeData()
		{
			var returnStringBuilder = new StringBuilder();

			// The slow configuration is reloaded when the configuration-changed flag is set or on
			// the first pass, but never while an acquisition is in progress.
			if (scopeInterfaceAttrs.ScopeAcquisition.ScopeConfigChangedAttr.Value || slowScopeFirstTimeExecute)
			{
				if (!slowScopeExecutionInProgress)
				{
					this.GetDeviceConcernedData();
				}
			}

			if (!slowScopeExecutionInProgress)
			{
				// This means a non-zero delay. The delay, filter and mode are then refreshed from
				// the selected sub-configuration on each idle pass. selectedDelay is the value
				// kept from the previous load, so a delay that was zero skips this refresh.
				if ((selectedDelay > 0 || selectedDelay < 0))
				{
					String selectedScopeType = this.scopeInterfaceAttrs.ScopeConfig.SelectedScopeAttr.AsString();

					ScopeSubConfigAttributes selectedScopeConfigAttrs = null;
					bool bExistsSelectedScopeKey = this.scopeInterfaceAttrs.ScopeConfig.ScopeSubConfigDic.TryGetValue(selectedScopeType, out selectedScopeConfigAttrs);
					// A missing sub-configuration ends the pass before the state switch and leaves
					// slowScopeFirstTimeExecute set, so the next pass tries again.
					if (selectedScopeConfigAttrs == null)
						return string.Empty;
					if (bExistsSelectedScopeKey)
					{
						this.selectedSamplingDuration = selectedScopeConfigAttrs.SelectedDurationAttr.Value;
					}

					String selectedMode = selectedScopeConfigAttrs.TriggersConfig.SelectedDisplayAttr.AsString();
					ScopeTriggersSubConfigAttributes selectedScopeMode = null;
					bExistsSelectedScopeKey = selectedScopeConfigAttrs.TriggersConfig.TriggersSubConfigDic.TryGetValue(selectedMode, out selectedScopeMode);
					if (selectedScopeMode == null)
						return string.Empty;
					if (bExistsSelectedScopeKey)
					{
						this.selectedMode = selectedScopeMode.SelectedModeAttr.AsString();
						// Index 0 of ScopeTriggersArray holds the start-trigger settings and index
						// 1 holds the stop-trigger settings. The same layout is used in
						// GetDeviceConcernedData.
						this.selectedDelay = (double)selectedScopeMode.ScopeTriggersArray[0].SelectedDelayAttr.Value;
						this.selectedFilter = (double)selectedScopeMode.ScopeTriggersArray[0].SelectedFilterAttr.Value;

						this.stopdelay = (double)selectedScopeMode.ScopeTriggersArray[1].SelectedDelayAttr.Value;
						this.triggerStopFilter = (double)selectedScopeMode.ScopeTriggersArray[1].SelectedFilterAttr.Value;
					}
				}
			}

			// The current DTM state string drives the slow state machine. States written through
			// ScopeStateNewAttr are seen only through this attribute on a later pass.
			currentScopeState = this.scopeInterfaceAttrs.ScopeAcquisition.ScopeStateCurrentAttr.AsString();
		    switch (currentScopeState)
		    {
                // STOPPED re-arms both one-shot flags so the next WAITING and TRIGGERING redo
                // their first-pass work. It also stops all three timers and clears every start and
                // stop condition's visited and triggered flags.
                case "STOPPED":
		                isTriggerHappnedJustNow = true;
		                isWaitingForTriggerOcuuredJustNow = true;
		                slowScopeExecutionInProgress = false;
				        currentSampleTime = 0;
				        currentAcquisitionTime = 0;
				        
				        if (stopDelayTimer.Enabled)
					        stopDelayTimer.Stop();
				        if (filterTimer.Enabled)
					        filterTimer.Stop();
				        if (delayTimer.Enabled)
					        delayTimer.Stop();

				        foreach (int i in startTriggersConditionsAttrsDic.Keys)
				        {
					        TriggerConditionAttributes startScopeTriggerAttrs = startTriggersConditionsAttrsDic[i];
					        // A visited flag of false means the next evaluation of the condition
					        // only records its last value and cannot trigger. An edge needs a
					        // previous sample to compare against.
					        startTriggersVisitedDic[startScopeTriggerAttrs] = false;

					        startScopeTriggerAttrs.TriggeredAttr.Value = false;
				        }

				        foreach (int i in stopTriggersConditionsAttrsDic.Keys)
				        {
					        TriggerConditionAttributes stopScopeTriggerAttrs = stopTriggersConditionsAttrsDic[i];
					        stopTriggersVisitedDic[stopScopeTriggerAttrs] = false;

					        stopScopeTriggerAttrs.TriggeredAttr.Value = false;
				        }
		                break;

                case "WAITING":
		            slowScopeExecutionInProgress = true;	

                    #region Read Scope Data
			        // The trigger group is read here and read again inside
			        // ProcessWaitingStateForSlowScope before the start conditions are evaluated.
			        this.ReadScopeDataForSlowScope(DeviceGetScopeDataV1.ParametersType.Triggers);
                    #endregion

                    // On the first WAITING pass with a positive delay, the window is sized as
                    // delay / rate × open channels. For example, a 5000 µs delay, a 1000 µs rate
                    // and 2 channels give 10 values, which is 5 samples per channel. The queue is
                    // then created and the first sample is taken.
                    if (this.selectedDelay > 0 && isWaitingForTriggerOcuuredJustNow)
                    {
                        int numberOfOpenedChannels = this.channelsParameters.Count;
                        this.numberOfSamplesPossibleInDelayTime = (int)((this.selectedDelay / (this.selectedSamplingRate)) * numberOfOpenedChannels);
                        this.queueOfSampledValues = new Queue<double>();
                        this.ReadScopeDataForSlowScope(DeviceGetScopeDataV1.ParametersType.Channels);
                        this.ProcessDelayForSlowScope();
                        isWaitingForTriggerOcuuredJustNow = false;

                        // The sampling rate is in µs and the timer interval is in ms, so 1000 µs
                        // becomes 1 ms. System.Timers.Timer restarts by default, so the timer
                        // keeps sampling until TRIGGERING or STOPPED stops it. A zero rate never
                        // starts it.
                        double numberOfSeconds = (this.selectedSamplingRate / 1000);
                        if (numberOfSeconds > 0)
                        {
                            delayTimer.Interval = numberOfSeconds;
                            delayTimer.Start();
                        }
                        // Tells the first sample taken in TRIGGERING to emit the buffered
                        // pre-trigger values before its own point.
                        updatePositiveTrace = true;
                    }
                    // Evaluates the start conditions. A condition that fires sets its
                    // TriggeredAttr, and the state change to TRIGGERING is observed through
                    // ScopeStateCurrentAttr.
                    this.ProcessWaitingStateForSlowScope();
                    break;

                case "TRIGGERING":
			        {
			            // Re-arms the WAITING first-pass work, so the next WAITING rebuilds the
			            // pre-trigger queue and restarts the delay timer.
			            isWaitingForTriggerOcuuredJustNow = true;
			            this.slowScopeExecutionInProgress = true;

			            #region Read Scope Data
			            if (this.isTriggerHappnedJustNow)
			            {
			                #region Action Launcher
			                if (this.systemDevice == null && this.kernel != null)
			                {
			                    this.systemDevice =
			                        this.kernel.ElementsProvider.GetElement<DeviceBrick>(this.kernel.DomainId + "#" +
			                                                                             "SystemDeviceModule#SystemDeviceModule.DD.SystemDevice") as
			                        SystemDeviceBrick;
			                }

			                // Launches the asynchronous counter service on the system device, if
			                // it exists, once per trigger before the capture data is read.
			                if (this.systemDevice != null && this.systemDevice.AsynchronousServiceExists("DtmSutService"))
			                    this.systemDevice.ExecuteAsynchronousDeviceService("DtmSutService", this,
			                                                                       new object[] { "SlowScopeCounter" });
			                #endregion

			                // Capture data is read once at the moment of triggering and published
			                // as display strings. It is not read again during the acquisition.
			                this.ReadScopeDataForSlowScope(DeviceGetScopeDataV1.ParametersType.CapturedDataParameters);
			                this.UpdateCapturedDataForSlowScope();
			                this.acquisitionTimeµs = this.currentSampleTime;
			            }
			            #endregion

			            #region Delay
			            if (this.isTriggerHappnedJustNow)
			            {
			                // DateTime ticks are 100 ns, so dividing by 10 gives microseconds, the
			                // unit that the sampling rate, delay and duration use.
			                this.startTicks = (double) DateTime.Now.Ticks/10;
			                if (this.selectedDelay > 0)
			                {
			                    // Stopping the delay timer freezes the pre-trigger window at the
			                    // trigger instant.
			                    if (this.delayTimer.Enabled)
			                        this.delayTimer.Stop();
			                }

			                if (this.selectedDelay < 0)
			                {
			                    // A negative delay postpones the first sample by |delay| / 1000
			                    // ms. For example, -20000 µs gives a 20 ms sleep. startTicks is
			                    // reset just before the sleep, so elapsed time includes it. Delays
			                    // under 1000 µs truncate to a 0 ms sleep.
			                    double delayTimeInMilliseconds = -this.selectedDelay;
			                    delayTimeInMilliseconds = delayTimeInMilliseconds/1000;

			                    if (delayTimeInMilliseconds > 0)
			                    {
			                        this.startTicks = (double) DateTime.Now.Ticks/10;
			                        Thread.Sleep((Int32) delayTimeInMilliseconds);
			                    }
			                }

			                if (this.selectedDelay < 0)
			                {
			                    // With a negative delay, the first point is stamped at |delay| and
			                    // the duration is extended by the same amount. For example, a
			                    // -20000 µs delay and a 100000 µs duration put the first point at
			                    // 20 ms and end the acquisition at 120000 µs.
			                    this.acquisitionTimeµs = -this.selectedDelay;
			                    this.currentSampleTime = this.acquisitionTimeµs;
			                    this.selectedSamplingDuration = this.selectedSamplingDuration + this.acquisitionTimeµs;
			                    this.ProcessTriggeringStateForSlowScope();
			                    this.currentSampleTime += this.selectedSamplingRate;
			                    this.acquisitionTimeµs = this.currentSampleTime;
			                }
			                else
			                {
			                    // With a zero or positive delay, the first point is stamped at
			                    // time 0. The next sample then falls due one sampling period
			                    // later.
			                    this.ProcessTriggeringStateForSlowScope();
			                    this.currentSampleTime += this.selectedSamplingRate;
			                    this.acquisitionTimeµs = this.currentSampleTime;
			                }
			                this.isTriggerHappnedJustNow = false;		
			            }
			            else
			            {
			                // Time elapsed since the trigger reference, in µs.
			                this.currentTicks = (double) DateTime.Now.Ticks/10;
			                this.currentAcquisitionTime = this.currentTicks - this.startTicks;

			                // When elapsed time reaches the next due time, one sample is taken and
			                // stamped with that due time, because acquisitionTimeµs is updated
			                // only after the sample. For example, with a 1000 µs rate and 1500 µs
			                // elapsed, the point is stamped at 1 ms and the next sample is due at
			                // 2000 µs. Only one sample is taken per pass.
			                if (this.currentAcquisitionTime >= this.currentSampleTime)
			                {
			                    this.currentSampleTime += this.selectedSamplingRate;
			                    this.ProcessTriggeringStateForSlowScope();
			                    this.acquisitionTimeµs = this.currentSampleTime;
			                    // Progress is the elapsed share of the duration, rounded to two
			                    // decimals and capped at 100. For example, 25000 µs of 100000 µs
			                    // gives 25.
			                    double per = (this.currentAcquisitionTime/this.selectedSamplingDuration)*100;

			                    if (per <= 100)
			                    {
			                        per = Math.Round(per, 2);
			                        scopeInterfaceAttrs.ScopeAcquisition.RemainingRecordingTimeAttr.ChangeFrom(this, per);
			                    }
			                    else
			                    {
			                        per = 100;
			                        scopeInterfaceAttrs.ScopeAcquisition.RemainingRecordingTimeAttr.ChangeFrom(this, per);
			                    }
			                }
			                else
			                {
			                    // When no sample is due but elapsed time already covers the
			                    // duration, progress is set to 100 and READY is requested.
			                    if (this.currentAcquisitionTime >= this.selectedSamplingDuration)
			                    {
			                        this.scopeInterfaceAttrs.ScopeAcquisition.RemainingRecordingTimeAttr.ChangeFrom(this,
			                                                                                                        100);
			                        this.scopeInterfaceAttrs.ScopeAcquisition.ScopeStateNewAttr.ChangeFromString(this,
			                                                                                                     "READY",
			                                                                                                     true);
			                    }
			                }
			            }
			            #endregion		
			        }
			        break;

                // READY re-arms the one-shot flags and clears the condition flags like STOPPED. It
                // sets slowScopeExecutionInProgress true, so the configuration is not reloaded
                // while the state remains READY.
                case "READY":
			        {
				        this.isTriggerHappnedJustNow = true;
				        this.isWaitingForTriggerOcuuredJustNow = true;
				        this.currentSampleTime = 0;
				        this.currentAcquisitionTime = 0;
				        this.stopTriggerOccured = false;
				        this.slowScopeExecutionInProgress = true;

				        foreach (int i in startTriggersConditionsAttrsDic.Keys)
				        {
					        TriggerConditionAttributes startScopeTriggerAttrs = startTriggersConditionsAttrsDic[i];
					        startTriggersVisitedDic[startScopeTriggerAttrs] = false;

					        startScopeTriggerAttrs.TriggeredAttr.Value = false;
				        }

				        foreach (int i in stopTriggersConditionsAttrsDic.Keys)
				        {
					        TriggerConditionAttributes stopScopeTriggerAttrs = stopTriggersConditionsAttrsDic[i];
					        stopTriggersVisitedDic[stopScopeTriggerAttrs] = false;

					        stopScopeTriggerAttrs.TriggeredAttr.Value = false;
				        }
			        }
			        break;

                // NONE resets the timing and flags but leaves the timers and condition flags as
                // they are. It also allows a configuration reload on the next pass.
                case "NONE":
			        this.isTriggerHappnedJustNow = true;
			        this.isWaitingForTriggerOcuuredJustNow = true;
			        this.currentSampleTime = 0;
			        this.currentAcquisitionTime = 0;
			        this.stopTriggerOccured = false;
			        this.slowScopeExecutionInProgress = false;
					break;

                default:
					break;
		    }	

            // Reached only on passes that do not return early. An early return above leaves the
            // flag set, so the reload is attempted again.
            this.slowScopeFirstTimeExecute = false;
			return returnStringBuilder.ToString();
		}

		/// <summary>
		/// Process start triggers for trigger consumer device.
		/// </summary>
		private void ProcessWaitingStateForSlowScope()
		{
			#region Read Scope Data
			// The trigger group is refreshed immediately before evaluation, so each condition
			// compares the newest raw value with the value kept from the previous pass.
			this.ReadScopeDataForSlowScope(DeviceGetScopeDataV1.ParametersType.Triggers);
			#endregion
			this.ProcessStartTriggersForSlowScope();
		}

		/// <summary>
		/// Updates the captured data.
		/// </summary>
		private void UpdateCapturedDataForSlowScope()
		{
			// The list is rebuilt from scratch. A parameter with no raw value is skipped, which
			// leaves the count short of captureDataDeviceNames and prevents publishing.
			captureDataValues.Clear();
			foreach (IParameter onePrm in captureDataParameters)
			{
				if (this.capturedDataParametersToRead.RawParametersValuesDic.ContainsKey(onePrm))
				{
					// The stored raw value is unboxed as Int16 before conversion to a display
					// string with its unit.
					var rawValue = (Int16)this.capturedDataParametersToRead.RawParametersValuesDic[onePrm];
					String dispVal = GetDisplayValue(onePrm, rawValue);
					captureDataValues.Add(dispVal);
				}
			}

			if (captureDataValues.Count == captureDataDeviceNames.Count && captureDataValuesAttrForSlowScope != null)
			{
				captureDataValuesAttrForSlowScope.ChangeFrom(this, captureDataValues);
			}
		}

		/// <summary>
		/// Read scope data for a given parameters type
		/// </summary>
		/// <param name="parametersType">Given parameters type</param>
		private void ReadScopeDataForSlowScope(DeviceGetScopeDataV1.ParametersType parametersType)
		{
			Stopwatch sw = new Stopwatch();

			if (parametersType == DeviceGetScopeDataV1.ParametersType.Channels)
			{
				// An empty group is skipped, so a configuration with no parameters for this device
				// causes no communication.
				if (this.channelParametersToRead.Count > 0)
					this.channelParametersToRead.PerformOnUpdateStep();
			}
			else if (parametersType == DeviceGetScopeDataV1.ParametersType.Triggers)
			{
				if (this.triggerParametersToRead.Count > 0)
					this.triggerParametersToRead.PerformOnUpdateStep();
			}
			else if (parametersType == DeviceGetScopeDataV1.ParametersType.CapturedDataParameters)
			{
				if (this.capturedDataParametersToRead.Count > 0)
					this.capturedDataParametersToRead.PerformOnUpdateStep();
			}

			sw.Reset();
		}

		/// <summary>
		/// Process start triggers for trigger consumer device.
		/// </summary>
		private void ProcessStartTriggersForSlowScope()
		{
			// A start condition is evaluated only when its parameter, decimals, last-value array
			// and visited entry are all present. GetDeviceConcernedData adds these together. After
			// evaluation the condition is marked visited, so its first evaluation only primes the
			// last value.
			foreach (int conditionIdx in startTriggersConditionsAttrsDic.Keys)
			{
				TriggerConditionAttributes triCondAttrs = startTriggersConditionsAttrsDic[conditionIdx];
				if (startTriggersParameters.ContainsKey(conditionIdx))
				{
					IParameter param = startTriggersParameters[conditionIdx];
					if (startTriggersParametersDecimals.ContainsKey(param))
					{
						UInt32 nbDec = startTriggersParametersDecimals[param];
						if (startTriggersLastValues.ContainsKey(conditionIdx))
						{
							Double[] lastValues = startTriggersLastValues[conditionIdx];
							if (startTriggersVisitedDic.ContainsKey(triCondAttrs))
							{
								Boolean visited = startTriggersVisitedDic[triCondAttrs];
								ProcessOneTrigger(triCondAttrs, param, nbDec, lastValues, visited, startTriggersConditionsAttrsDic);

								startTriggersVisitedDic[triCondAttrs] = true;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Process stop triggers for trigger consumer device.
		/// </summary>
		private void ProcessStopTriggersForSlowScope()
		{
			// Marks the evaluation as a stop evaluation. ProcessOneTrigger then uses the stop
			// filter and the delayed-stop rules, and the edge helpers may start stopDelayTimer.
			// The flag is cleared after the loop.
			processStopTriggerCalled = true;

			// A negative stop delay sets the stop timer interval to |stopdelay| / 1000 ms. For
			// example, -30000 µs gives 30 ms. The interval is set only while the timer is idle, so
			// a running countdown is not changed.
			if (stopdelay < 0 && !stopDelayTimer.Enabled)
			{
				double numberOfSeconds = -(this.stopdelay) / 1000;
				if (numberOfSeconds > 0)
				{
					this.stopDelayTimer.Interval = numberOfSeconds;
				}
			}

			foreach (int conditionIdx in stopTriggersConditionsAttrsDic.Keys)
			{
				TriggerConditionAttributes triCondAttrs = stopTriggersConditionsAttrsDic[conditionIdx];
				if (stopTriggersParameters.ContainsKey(conditionIdx))
				{
					IParameter param = stopTriggersParameters[conditionIdx];
					if (stopTriggersParametersDecimals.ContainsKey(param))
					{
						UInt32 nbDec = stopTriggersParametersDecimals[param];
						if (stopTriggersLastValues.ContainsKey(conditionIdx))
						{
							Double[] lastValues = stopTriggersLastValues[conditionIdx];
							if (stopTriggersVisitedDic.ContainsKey(triCondAttrs))
							{
								Boolean visited = stopTriggersVisitedDic[triCondAttrs];
								this.ProcessOneTrigger(triCondAttrs, param, nbDec, lastValues, visited, stopTriggersConditionsAttrsDic);

								stopTriggersVisitedDic[triCondAttrs] = true;
							}
						}
					}
				}
			}
			processStopTriggerCalled = false;
		}

		/// <summary>
		/// Process one trigger for trigger consumer device.
		/// </summary>
		/// <param name="triCond">Trigger conditions attributes.</param>
		/// <param name="trigPrm">Trigger parameter.</param>
		/// <param name="trigPrmNbDecimal">Number of decimals of trigger parameters.</param>
		/// <param name="lastDispVals">Trigger parameter last display values.</param>
		/// <param name="firstTimeProcessed">Indicates if it is first time processed.</param>
		/// <param name="triggersConditionsAttrsDic">All triggers conditions of two triggers</param>
		private void ProcessOneTrigger(TriggerConditionAttributes triCond, IParameter trigPrm, UInt32 trigPrmNbDecimal,
			Double[] lastDispVals, Boolean firstTimeProcessed, Dictionary<Int32, TriggerConditionAttributes> triggersConditionsAttrsDic)
		{
			// A trigger parameter with no raw value in the group is evaluated as raw 0.
			Int16 currentRawValue = 0;
			if (this.triggerParametersToRead.RawParametersValuesDic.ContainsKey(trigPrm))
				currentRawValue = (Int16)this.triggerParametersToRead.RawParametersValuesDic[trigPrm];
			Double curDispVal = this.TransformRawValueToDisplayedValue(trigPrm, trigPrmNbDecimal, currentRawValue);

			// The condition type string selects the test. An unrecognised type changes nothing,
			// not even the stored last value.
			switch (triCond.TypeAttr.AsString())
			{
				case "RisingEdge":
					Int16 triggerLevelValueG = 0;
					// The trigger level is parsed as a raw Int16 and converted by the same routine
					// as the sample, so level and sample are compared in display units. A failed
					// parse skips evaluation but the last value is still updated below.
					Boolean conditionParseSucceedG = Int16.TryParse(triCond.Value1Attr.AsString(), NumberStyles.Any, CultureInfo.InvariantCulture, out triggerLevelValueG);
					Double triLevValG = this.TransformRawValueToDisplayedValue(trigPrm, trigPrmNbDecimal, triggerLevelValueG);
					if (conditionParseSucceedG)
					{
						// firstTimeProcessed carries the caller's visited flag. On the first
						// evaluation after a reset it is false, and the else branch clears
						// TriggeredAttr instead of testing an edge.
						if (firstTimeProcessed)
						{
							// Once TriggeredAttr is set, it stays set until a STOPPED or READY
							// pass clears it.
							if (!triCond.TriggeredAttr.Value)
							{
                                // With a negative stop delay, a stop evaluation after
                                // stopDelayTimer has elapsed forces the condition to triggered. It
                                // then sets stopTriggerOccured, which makes the next
                                // ProcessTriggeringStateForSlowScope request READY without
                                // sampling.
                                if (stopdelay < 0 && processStopTriggerCalled && isStopTriggerHappened)
                                {
                                    triCond.TriggeredAttr.Value = true;
                                    isStopTriggerHappened = false;
                                    stopTriggerOccured = true;
                                }
                                else
                                {
                                    Boolean isTrigOccurVal = this.GrowingEdgeHappened(curDispVal, lastDispVals[0], triLevValG);
                                    if (isTrigOccurVal)
                                    {
                                        triCond.TriggeredAttr.Value = isTrigOccurVal;

                                        if (processStopTriggerCalled)
                                        {
                                            // A stop filter applies only once the linked
                                            // combination of all stop conditions holds. The status
                                            // shows the filtering message and the thread sleeps
                                            // filter / 1000 ms, for example 50 ms for 50000 µs,
                                            // while the slow-scope lock is held.
                                            if (triggerStopFilter > 0 && CheckIfTriggerOccuredForAllTriggerParameters(triggersConditionsAttrsDic))
                                            {
                                                scopeInterfaceAttrs.ScopeAcquisition.StatusAttr.ChangeFrom(this, Resources.SCOPE_FILETRING_DATA);
                                                Thread.Sleep((int)(this.triggerStopFilter / 1000));
                                            }
                                        }
                                        else
                                        {
                                            // The start filter works the same way with
                                            // selectedFilter. Evaluation resumes only after the
                                            // sleep, so the polling pass is blocked for that time.
                                            if (this.selectedFilter > 0 && CheckIfTriggerOccuredForAllTriggerParameters(triggersConditionsAttrsDic))
                                            {
                                                scopeInterfaceAttrs.ScopeAcquisition.StatusAttr.ChangeFrom(this, Resources.SCOPE_FILETRING_DATA);
                                                Thread.Sleep((int)(this.selectedFilter / 1000));
                                            }
                                        }
                                    }
                                }
							}
						}
						else
							triCond.TriggeredAttr.Value = false;
					}
					// The current value is stored on every evaluation, whether or not the level
					// parsed or an edge was found, so the next comparison uses it.
					lastDispVals[0] = curDispVal;
					break;

				// Mirrors the rising-edge case with FallingEdgeHappened, so the value must fall
				// through the level rather than rise through it.
				case "FallingEdge":
					Int16 triggerLevelValueF = 0;
					Boolean conditionParseSucceedF = Int16.TryParse(triCond.Value1Attr.AsString(), NumberStyles.Any, CultureInfo.InvariantCulture, out triggerLevelValueF);
					Double triLevValF = this.TransformRawValueToDisplayedValue(trigPrm, trigPrmNbDecimal, triggerLevelValueF);
					if (conditionParseSucceedF)
					{
						if (firstTimeProcessed)
						{
							if (!triCond.TriggeredAttr.Value)
							{
                                if (stopdelay < 0 && processStopTriggerCalled && isStopTriggerHappened)
                                {
                                    triCond.TriggeredAttr.Value = true;
                                    isStopTriggerHappened = false;
                                    stopTriggerOccured = true;
                                }
                                else
                                {
                                    Boolean isTrigOccurVal = this.FallingEdgeHappened(curDispVal, lastDispVals[0], triLevValF);
                                    if (isTrigOccurVal)
                                    {
                                        triCond.TriggeredAttr.Value = isTrigOccurVal;

                                        if (processStopTriggerCalled)
                                        {
                                            if (triggerStopFilter > 0 && CheckIfTriggerOccuredForAllTriggerParameters(triggersConditionsAttrsDic))
                                            {
                                                scopeInterfaceAttrs.ScopeAcquisition.StatusAttr.ChangeFrom(this, Resources.SCOPE_FILETRING_DATA);
                                                Thread.Sleep((int)(this.triggerStopFilter / 1000));
                                            }
                                        }
                                        else
                                        {
                                            if (this.selectedFilter > 0 && CheckIfTriggerOccuredForAllTriggerParameters(triggersConditionsAttrsDic))
                                            {
                                                scopeInterfaceAttrs.ScopeAcquisition.StatusAttr.ChangeFrom(this, Resources.SCOPE_FILETRING_DATA);
                                                Thread.Sleep((int)(this.selectedFilter / 1000));
                                            }
                                        }
                                    }
                                }
                            }
						}
						else
							triCond.TriggeredAttr.Value = false;
					}
					lastDispVals[0] = curDispVal;
					break;

				// LimitCrossing fires on a crossing of the level in either direction, using both
				// edge tests.
				case "LimitCrossing":
					Int16 triggerLevelValueFG = 0;
					Boolean conditionParseSucceedFG = Int16.TryParse(triCond.Value1Attr.AsString(), NumberStyles.Any, CultureInfo.InvariantCulture, out triggerLevelValueFG);
					Double triLevValFG = this.TransformRawValueToDisplayedValue(trigPrm, trigPrmNbDecimal, triggerLevelValueFG);
					if (conditionParseSucceedFG)
					{
						if (firstTimeProcessed)
						{
							if (!triCond.TriggeredAttr.Value)
							{
                                if (stopdelay < 0 && processStopTriggerCalled && isStopTriggerHappened)
                                {
                                    triCond.TriggeredAttr.Value = true;
                                    isStopTriggerHappened = false;
                                    stopTriggerOccured = true;
                                }
                                else
                                {
                                    Boolean isTrigOccurVal = this.FallingGrowingEdgeHappened(curDispVal, lastDispVals[0], triLevValFG);
                                    if (isTrigOccurVal)
                                    {
                                        triCond.TriggeredAttr.Value = isTrigOccurVal;

                                        if (processStopTriggerCalled)
                                        {
                                            if (triggerStopFilter > 0 && CheckIfTriggerOccuredForAllTriggerParameters(triggersConditionsAttrsDic))
                                            {
                                                scopeInterfaceAttrs.ScopeAcquisition.StatusAttr.ChangeFrom(this, Resources.SCOPE_FILETRING_DATA);
                                                Thread.Sleep((int)(this.triggerStopFilter / 1000));
                                            }
                                        }
                                        else
                                        {
                                            if (this.selectedFilter > 0 && CheckIfTriggerOccuredForAllTriggerParameters(triggersConditionsAttrsDic))
                                            {
                                                scopeInterfaceAttrs.ScopeAcquisition.StatusAttr.ChangeFrom(this, Resources.SCOPE_FILETRING_DATA);
                                                Thread.Sleep((int)(this.selectedFilter / 1000));
                                            }
                                        }
                                    }
                                }
                            }
						}
						else
							triCond.TriggeredAttr.Value = false;
					}
					lastDispVals[0] = curDispVal;
					break;

				// The window cases read two levels, Value1 and Value2, and both are converted to
				// display units. Only Value2's parse result gates the evaluation.
				case "WindowsOut":
					Int16 triLevLow1 = 0;
					Boolean condPLow1 = Int16.TryParse(triCond.Value1Attr.AsString(), NumberStyles.Any, CultureInfo.InvariantCulture, out triLevLow1);
					Double triLvLw1DpV = this.TransformRawValueToDisplayedValue(trigPrm, trigPrmNbDecimal, triLevLow1);

					Int16 triLevHigh1 = 0;
					Boolean condPHigh1 = Int16.TryParse(triCond.Value2Attr.AsString(), NumberStyles.Any, CultureInfo.InvariantCulture, out triLevHigh1);
					Double triLvHg1DpV = this.TransformRawValueToDisplayedValue(trigPrm, trigPrmNbDecimal, triLevHigh1);
					if (condPHigh1)
					{
						if (firstTimeProcessed)
						{
							if (!triCond.TriggeredAttr.Value)
							{
                                if (stopdelay < 0 && processStopTriggerCalled && isStopTriggerHappened)
                                {
                                    triCond.TriggeredAttr.Value = true;
                                    isStopTriggerHappened = false;
                                    stopTriggerOccured = true;
                                }
                                else
                                {
                                    Boolean isTrigOccurVal = this.WindowOutHappened(curDispVal, triLvLw1DpV, triLvHg1DpV);
                                    if (isTrigOccurVal)
                                    {
                                        triCond.TriggeredAttr.Value = isTrigOccurVal;

                                        if (processStopTriggerCalled)
                                        {
                                            if (triggerStopFilter > 0 && CheckIfTriggerOccuredForAllTriggerParameters(triggersConditionsAttrsDic))
                                            {
                                                scopeInterfaceAttrs.ScopeAcquisition.StatusAttr.ChangeFrom(this, Resources.SCOPE_FILETRING_DATA);
                                                Thread.Sleep((int)(this.triggerStopFilter / 1000));
                                            }
                                        }
                                        else
                                        {
                                            if (this.selectedFilter > 0 && CheckIfTriggerOccuredForAllTriggerParameters(triggersConditionsAttrsDic))
                                            {
                                                scopeInterfaceAttrs.ScopeAcquisition.StatusAttr.ChangeFrom(this, Resources.SCOPE_FILETRING_DATA);
                                                Thread.Sleep((int)(this.selectedFilter / 1000));
                                            }
                                        }
                                    }
                                }
                            }
						}
						else
							triCond.TriggeredAttr.Value = false;
					}
					lastDispVals[0] = curDispVal;
					break;

				// The inside-window case has the same structure as WindowsOut, but tests that the
				// value lies strictly between the two levels.
				case "WindowsIn":
					Int16 triLevLow2 = 0;
					Boolean condPLow2 = Int16.TryParse(triCond.Value1Attr.AsString(), NumberStyles.Any, CultureInfo.InvariantCulture, out triLevLow2);
					Double triLvLw2DpV = this.TransformRawValueToDisplayedValue(trigPrm, trigPrmNbDecimal, triLevLow2);

					Int16 triLevHigh2 = 0;
					Boolean condPHigh2 = Int16.TryParse(triCond.Value2Attr.AsString(), NumberStyles.Any, CultureInfo.InvariantCulture, out triLevHigh2);
					Double triLvHg2DpV = this.TransformRawValueToDisplayedValue(trigPrm, trigPrmNbDecimal, triLevHigh2);
					if (condPHigh2)
					{
						if (firstTimeProcessed)
						{
							if (!triCond.TriggeredAttr.Value)
							{
                                if (stopdelay < 0 && processStopTriggerCalled && isStopTriggerHappened)
                                {
                                    triCond.TriggeredAttr.Value = true;
                                    isStopTriggerHappened = false;
                                    stopTriggerOccured = true;
                                }
                                else
                                {
                                    Boolean isTrigOccurVal = this.WindowInHappened(curDispVal, triLvLw2DpV, triLvHg2DpV);
                                    if (isTrigOccurVal)
                                    {
                                        triCond.TriggeredAttr.Value = isTrigOccurVal;

                                        if (processStopTriggerCalled)
                                        {
                                            if (triggerStopFilter > 0 && CheckIfTriggerOccuredForAllTriggerParameters(triggersConditionsAttrsDic))
                                            {
                                                scopeInterfaceAttrs.ScopeAcquisition.StatusAttr.ChangeFrom(this, Resources.SCOPE_FILETRING_DATA);
                                                Thread.Sleep((int)(this.triggerStopFilter / 1000));
                                            }
                                        }
                                        else
                                        {
                                            if (this.selectedFilter > 0 && CheckIfTriggerOccuredForAllTriggerParameters(triggersConditionsAttrsDic))
                                            {
                                                scopeInterfaceAttrs.ScopeAcquisition.StatusAttr.ChangeFrom(this, Resources.SCOPE_FILETRING_DATA);
                                                Thread.Sleep((int)(this.selectedFilter / 1000));
                                            }
                                        }
                                    }
                                }
							}
						}
						else
							triCond.TriggeredAttr.Value = false;
					}
					lastDispVals[0] = curDispVal;
					break;

				// The binary cases keep both levels as raw Int16 numbers used as bit patterns,
				// without display conversion. The current value is the displayed value, converted
				// to an integer inside the helper.
				case "BinaryAnd":
					Int16 triLevLow3 = 0;
					Boolean condPLow3 = Int16.TryParse(triCond.Value1Attr.AsString(), NumberStyles.Any, CultureInfo.InvariantCulture, out triLevLow3);

					Int16 triLevHigh3 = 0;
					Boolean condPHigh3 = Int16.TryParse(triCond.Value2Attr.AsString(), NumberStyles.Any, CultureInfo.InvariantCulture, out triLevHigh3);
					if (condPHigh3)
					{
						if (firstTimeProcessed)
						{
							if (!triCond.TriggeredAttr.Value)
							{
                                if (stopdelay < 0 && processStopTriggerCalled && isStopTriggerHappened)
                                {
                                    triCond.TriggeredAttr.Value = true;
                                    isStopTriggerHappened = false;
                                    stopTriggerOccured = true;
                                }
                                else
                                {
                                    Boolean isTrigOccurVal = this.BinaryANDHappened(curDispVal, triLevLow3, triLevHigh3);
                                    if (isTrigOccurVal)
                                    {
                                        triCond.TriggeredAttr.Value = isTrigOccurVal;

                                        if (processStopTriggerCalled)
                                        {
                                            if (triggerStopFilter > 0 && CheckIfTriggerOccuredForAllTriggerParameters(triggersConditionsAttrsDic))
                                            {
                                                scopeInterfaceAttrs.ScopeAcquisition.StatusAttr.ChangeFrom(this, Resources.SCOPE_FILETRING_DATA);
                                                Thread.Sleep((int)(this.triggerStopFilter / 1000));
                                            }
                                        }
                                        else
                                        {
                                            if (this.selectedFilter > 0 && CheckIfTriggerOccuredForAllTriggerParameters(triggersConditionsAttrsDic))
                                            {
                                                scopeInterfaceAttrs.ScopeAcquisition.StatusAttr.ChangeFrom(this, Resources.SCOPE_FILETRING_DATA);
                                                Thread.Sleep((int)(this.selectedFilter / 1000));
                                            }
                                        }
                                    }
                                }
							}
						}
						else
							triCond.TriggeredAttr.Value = false;
					}
					lastDispVals[0] = curDispVal;
					break;

				// Same structure as BinaryAnd, using BinaryORHappened with the same two raw
				// levels.
				case "BinaryOr":
					Int16 triLevLow4 = 0;
					Boolean condPLow4 = Int16.TryParse(triCond.Value1Attr.AsString(), NumberStyles.Any, CultureInfo.InvariantCulture, out triLevLow4);

					Int16 triLevHigh4 = 0;
					Boolean condPHigh4 = Int16.TryParse(triCond.Value2Attr.AsString(), NumberStyles.Any, CultureInfo.InvariantCulture, out triLevHigh4);
					if (condPHigh4)
					{
						if (firstTimeProcessed)
						{
							if (!triCond.TriggeredAttr.Value)
							{
                                if (stopdelay < 0 && processStopTriggerCalled && isStopTriggerHappened)
                                {
                                    triCond.TriggeredAttr.Value = true;
                                    isStopTriggerHappened = false;
                                    stopTriggerOccured = true;
                                }
                                else
                                {
                                    Boolean isTrigOccurVal = this.BinaryORHappened(curDispVal, triLevLow4, triLevHigh4);
                                    if (isTrigOccurVal)
                                    {
                                        triCond.TriggeredAttr.Value = isTrigOccurVal;

                                        if (processStopTriggerCalled)
                                        {
                                            if (triggerStopFilter > 0 && CheckIfTriggerOccuredForAllTriggerParameters(triggersConditionsAttrsDic))
                                            {
                                                scopeInterfaceAttrs.ScopeAcquisition.StatusAttr.ChangeFrom(this, Resources.SCOPE_FILETRING_DATA);
                                                Thread.Sleep((int)(this.triggerStopFilter / 1000));
                                            }
                                        }
                                        else
                                        {
                                            if (this.selectedFilter > 0 && CheckIfTriggerOccuredForAllTriggerParameters(triggersConditionsAttrsDic))
                                            {
                                                scopeInterfaceAttrs.ScopeAcquisition.StatusAttr.ChangeFrom(this, Resources.SCOPE_FILETRING_DATA);
                                                Thread.Sleep((int)(this.selectedFilter / 1000));
                                            }
                                        }
                                    }
                                }
							}
						}
						else
							triCond.TriggeredAttr.Value = false;
					}
					lastDispVals[0] = curDispVal;
					break;
			}
		}
		#endregion Process One Trigger

		#region Trigger Analysis

		/// <summary>
		/// Process the falling edge trigger.
		/// </summary>
		/// <param name="currentValue">Current acquired value.</param>
		/// <param name="lastValue">Last acquired value.</param>
		/// <param name="triggerLevelValue">The value which triggers the scope</param>
		/// <returns>Returns true if the falling edge is happened.</returns>
		protected Boolean FallingEdgeHappened(Double currentValue, Double lastValue, double triggerLevelValue)
		{
			Boolean retVal = false;
			// A falling edge needs the previous value above the level and the current value below
			// the previous one, at or under the level. With level 10, 12 then 9 fires, but 12 then
			// 11 does not.
			if (lastValue > triggerLevelValue && currentValue < lastValue && currentValue <= triggerLevelValue)
            {
                // During stop evaluation with a negative stop delay, the first matching edge
                // starts stopDelayTimer and reports no edge. The stop is applied when the timer
                // elapses.
                if (stopdelay < 0 && processStopTriggerCalled && !stopDelayTimer.Enabled)
                {
                    stopDelayTimer.Start();
                    return retVal;
                }
                retVal = true;
            }

			return retVal;
		}

		/// <summary>
		/// Process the growing edge trigger.
		/// </summary>
		/// <param name="currentValue">Current acquired value.</param>
		/// <param name="lastValue">Last acquired value.</param>
		/// <param name="triggerLevelValue">The value which triggers the scope</param>
		/// <returns>Returns true if the growing edge is happened.</returns>
		protected Boolean GrowingEdgeHappened(Double currentValue, Double lastValue, Double triggerLevelValue)
		{
			Boolean retVal = false;
			// A rising edge needs the previous value below the level and the current value above
			// the previous one, at or over the level. With level 10, 8 then 10 fires, but 8 then 9
			// does not.
			if (lastValue < triggerLevelValue && currentValue > lastValue && currentValue >= triggerLevelValue)
            {
                if (stopdelay < 0 && processStopTriggerCalled && !stopDelayTimer.Enabled)
                {
                    isStopTriggerHappened = false;
                    stopDelayTimer.Start();
                    return retVal;
                }
                retVal = true;
            }

			return retVal;
		}

		/// <summary>
		/// Process the falling and growing edge trigger.
		/// </summary>
		/// <param name="currentValue">Current acquired value.</param>
		/// <param name="lastValue">Last acquired value.</param>
		/// <param name="triggerLevelValue">The value which triggers the scope</param>
		/// <returns>Returns true if the falling and growing edge is happened.</returns>
		protected Boolean FallingGrowingEdgeHappened(Double currentValue, Double lastValue, Double triggerLevelValue)
		{
			// The non-short-circuit | runs both tests. At most one can match, because the previous
			// value must be above the level for one test and below it for the other.
			return this.FallingEdgeHappened(currentValue, lastValue, triggerLevelValue) |
					this.GrowingEdgeHappened(currentValue, lastValue, triggerLevelValue);
		}

		/// <summary>
		/// Process the falling windows constraint trigger.
		/// </summary>
		/// <param name="currentValue">Current acquired value.</param>
		/// <param name="triggerLevelHValue">The higher value which triggers the scope</param>
		/// <param name="triggerLevelLValue">The lower value which triggers the scope</param>
		/// <returns>Returns true if the falling windows constraint is happened.</returns>
		protected Boolean WindowOutHappened(Double currentValue, Double triggerLevelHValue, Double triggerLevelLValue)
		{
			Boolean retVal = false;
			// True when the value lies outside the range set by the two levels. With levels 5 and
			// 10, the values 4 and 11 fire, while 7 and either boundary do not.
			if (currentValue < triggerLevelLValue || currentValue > triggerLevelHValue)
            {
                if (stopdelay < 0 && processStopTriggerCalled && !stopDelayTimer.Enabled)
                {
                    isStopTriggerHappened = false;
                    stopDelayTimer.Start();
                    return retVal;
                }
                retVal = true;
            }

			return retVal;
		}

		/// <summary>
		/// Assert the win in windows constraint trigger.
		/// </summary>
		/// <param name="currentValue">Current acquired value.</param>
		/// <param name="triggerLevelHValue">The higher value which triggers the scope</param>
		/// <param name="triggerLevelLValue">The lower value which triggers the scope</param>
		/// <returns>Returns true if the win in windows constraint is happened.</returns>
		protected Boolean WindowInHappened(Double currentValue, Double triggerLevelHValue, Double triggerLevelLValue)
		{
			Boolean retVal = false;
			// True only strictly inside the range. With levels 5 and 10, the value 7 fires, but 5
			// and 10 do not.
			if (currentValue > triggerLevelLValue && currentValue < triggerLevelHValue)
            {
                if (stopdelay < 0 && processStopTriggerCalled && !stopDelayTimer.Enabled)
                {
                    isStopTriggerHappened = false;
                    stopDelayTimer.Start();
                    return retVal;
                }
                retVal = true;
            }

			return retVal;
		}

		/// <summary>
		/// Process the binary mask AND constraint trigger.
		/// </summary>
		/// <param name="currentValue">Current acquired value.</param>
		/// <param name="triggerLevelHValue">The higher value which triggers the scope</param>
		/// <param name="triggerLevelLValue">The lower value which triggers the scope</param>
		/// <returns>Returns true if the binary mask AND constraint is happened.</returns>
		protected Boolean BinaryANDHappened(Double currentValue, Double triggerLevelHValue, Double triggerLevelLValue)
		{
			Boolean retVal = false;
			// Convert.ToInt32 rounds a double to the nearest integer, with halves going to the
			// even neighbour. The third argument is the mask and the second is the pattern.
			Int32 curInt = Convert.ToInt32(currentValue);
			Int32 triHInt = Convert.ToInt32(triggerLevelHValue);
			Int32 triLInt = Convert.ToInt32(triggerLevelLValue);
			if (triLInt != 0)
			{
				// Fires when every masked bit of the value equals the pattern's bit. For mask 0x0C
				// and pattern 0x04, the value 0x05 fires because 0x04 equals 0x04, but 0x0C does
				// not. A zero mask never fires.
				if ((curInt & triLInt) == (triHInt & triLInt))
                {
                    if (stopdelay < 0 && processStopTriggerCalled && !stopDelayTimer.Enabled)
                    {
                        isStopTriggerHappened = false;
                        stopDelayTimer.Start();
                        return retVal;
                    }
                    retVal = true;
                }
            }
			return retVal;
		}

		/// <summary>
		/// Process the binary mask OR constraint trigger.
		/// </summary>
		/// <param name="currentValue">Current acquired value.</param>
		/// <param name="triggerLevelHValue">The higher value which triggers the scope</param>
		/// <param name="triggerLevelLValue">The lower value which triggers the scope</param>
		/// <returns>Returns true if the binary mask OR constraint is happened.</returns>
		protected Boolean BinaryORHappened(Double currentValue, Double triggerLevelHValue, Double triggerLevelLValue)
		{
			Boolean retVal = false;
			Int32 curInt = Convert.ToInt32(currentValue);
			Int32 triHInt = Convert.ToInt32(triggerLevelHValue);
			Int32 triLInt = Convert.ToInt32(triggerLevelLValue);
			// Fires when at least one masked bit of the value equals the pattern's bit. For mask
			// 0x03 and pattern 0x01, the comparison value is 0x02, so the value 0x00 fires but
			// 0x02 does not. A zero mask never fires.
			if ((curInt & triLInt) != ((~triHInt) & triLInt))
            {
                if (stopdelay < 0 && processStopTriggerCalled && !stopDelayTimer.Enabled)
                {
                    isStopTriggerHappened = false;
                    stopDelayTimer.Start();
                    return retVal;
                }
                retVal = true;
            }
            return retVal;
		}

		/// <summary>
		/// Indicates the acquistion based on selected type.
		/// </summary>
		/// <param name="triggersConditionsAttrsDic">Triggers conditions attributes</param>
		/// <returns>True if all triggers conditions occur</returns>
		private Boolean CheckIfTriggerOccuredForAllTriggerParameters(Dictionary<Int32, TriggerConditionAttributes> triggersConditionsAttrsDic)
		{
			// The result starts true, so a set with no selected conditions counts as fully
			// triggered.
			Boolean selectedOccured = true;
			String currentLink = null;
			// The dictionary only holds conditions for this device under their original slot
			// numbers, so its keys are read in ascending slot order.
			List<Int32> conditionKeys = new List<Int32>(triggersConditionsAttrsDic.Keys);
			conditionKeys.Sort();
			foreach (Int32 index in conditionKeys)
			{
				TriggerConditionAttributes startScopeTriggerAttrs = triggersConditionsAttrsDic[index];
				if (startScopeTriggerAttrs.SelectedAttr.Value)
				{
					// Only slot 0 seeds the result. When slot 0 is absent or unselected, the first
					// selected condition leaves the result unchanged and only its link carries
					// forward.
					if (index == 0)
					{
						selectedOccured = startScopeTriggerAttrs.TriggeredAttr.Value;
					}
					else if (currentLink != null)
					{
						// Each selected condition is combined using the link stored by the
						// previous selected condition. For example, slot 0 triggered with link
						// "And" and slot 1 not triggered gives false. Any link other than "And" or
						// "Or" forces false.
						if (currentLink.Equals("And"))
							selectedOccured = selectedOccured & startScopeTriggerAttrs.TriggeredAttr.Value;
						else if (currentLink.Equals("Or"))
							selectedOccured = selectedOccured | startScopeTriggerAttrs.TriggeredAttr.Value;
						else
							selectedOccured = false;
					}

					// we must store the link after executing the condition
					currentLink = startScopeTriggerAttrs.LinkWithNextConditionAttr.AsString();
				}
			}
			return selectedOccured;
		}
		#endregion Trigger Analysis

		/// <summary>
		/// The timer stops itself on its first tick, making it one-shot. It only raises the flag
		/// that the next stop evaluation in ProcessOneTrigger consumes.
		/// </summary>
		private void stopDelayTimer_Elapsed(object sender, ElapsedEventArgs e)
		{
			stopDelayTimer.Stop();
			isStopTriggerHappened = true;
		}

		/// <summary>
		/// Indicates how to fill buffer when delay exist.
		/// </summary>
		private void ProcessDelayForSlowScope()
		{
			// Only a positive delay keeps a pre-trigger window. Zero and negative delays add
			// nothing to the queue.
			if (this.selectedDelay > 0)
			{
				// The queue works as a sliding window. When one more value per channel would not
				// fit, the oldest sample of every channel is dropped before one new value per
				// channel is added, so the count stays a multiple of the channel count.
				if (this.queueOfSampledValues.Count + this.channelsParameters.Count > this.numberOfSamplesPossibleInDelayTime)
				{
					for (int i = 0; i < this.channelsParameters.Count; i++)
					{
						if (this.queueOfSampledValues.Count != 0)
							this.queueOfSampledValues.Dequeue();
					}
				}

				foreach (int channelNumber in channelsParameters.Keys)
				{
					UInt32 chNbDec = 0;
					Int16 currentRawValue = 0;
					Double displayeValue = 0;
					this.bitPosition = 0;
					bool isRegisterParams = false;

					IParameter channelParameter = channelsParameters[channelNumber];

					// A channel id containing a colon names a register bit. The text before the
					// last colon is the RAM register id and the text after it is the bit index, so
					// "ABC:3" means bit 3 of register "ABC".
					if (channelParameter.Id.Contains(":"))
					{
						int index = channelParameter.Id.LastIndexOf(':');
						string REG = channelParameter.Id.Substring(0, index);
						this.bitPosition = UInt16.Parse(channelParameter.Id.Substring(index + 1));

						if (this.ramConfiguration != null)
						{
							// The register parameter replaces the bit parameter for this sample.
							// Its raw value is the one held by the channel read group.
							channelParameter = this.ramConfiguration.GetParameter(REG);
							if (channelParameter.GetAttribute("Value") != null)
							{
								isRegisterParams = true;
							}
						}
					}

					if (channelParameter != null)
					{
						if (!isRegisterParams)
						{
							if (channelsParametersDecimals.ContainsKey(channelParameter))
							{
								chNbDec = channelsParametersDecimals[channelParameter];
							}

							if (this.channelParametersToRead.RawParametersValuesDic.ContainsKey(channelParameter))
								currentRawValue = (Int16)this.channelParametersToRead.RawParametersValuesDic[channelParameter];

							displayeValue = this.TransformRawValueToDisplayedValue(channelParameter, chNbDec, currentRawValue);
						}
						else
						{
							System.Int16 bitValue = 0;
							if (this.channelParametersToRead.RawParametersValuesDic.ContainsKey(channelParameter))
								bitValue = (Int16)this.channelParametersToRead.RawParametersValuesDic[channelParameter];
							// BitConverter on an Int16 gives two bytes, so the BitArray holds 16
							// bits with index 0 as the least significant bit. The sample becomes
							// 1.0 or 0.0.
							BitArray bitArray = new BitArray(BitConverter.GetBytes(bitValue));

							if (bitArray.Length >= this.bitPosition)
								displayeValue = (Convert.ToDouble(bitArray.Get(this.bitPosition)));
						}
					}
					// Exactly one value is enqueued per channel, even when nothing was read, so
					// the queue stays interleaved by channel order.
					queueOfSampledValues.Enqueue(displayeValue);
				}
			}
		}

		/// <summary>
		/// Indicates how to fill buffer when trigger state is raised or when delay exist and trigger happens
		/// </summary>
		private void ProcessTriggeringStateForSlowScope()
		{
			double sampleCountForDelay = 0;
			// Once a delayed stop has fired, no sample is taken. READY is requested and the pass
			// ends.
			if (this.stopTriggerOccured)
			{
				if (this.acquisitionTimeµs > this.selectedSamplingDuration || this.currentAcquisitionTime >= this.selectedSamplingDuration || this.stopTriggerOccured)
				{
					this.scopeInterfaceAttrs.ScopeAcquisition.ScopeStateNewAttr.ChangeFromString(this, "READY");
				}
				return;
			}

			if (this.selectedDelay > 0)
			{
				// On the first triggering sample after positive-delay buffering, the time covered
				// by the buffer is subtracted from the duration. For example, 10 values over 2
				// channels are 5 samples; at a 1000 µs rate that is 5000 µs, so a 100000 µs
				// duration becomes 95000 µs.
				if (this.updatePositiveTrace && this.queueOfSampledValues != null && this.queueOfSampledValues.Count > 0 && this.queueOfSampledValues.Count % this.channelsParameters.Count == 0)
				{
					sampleCountForDelay = this.queueOfSampledValues.Count / channelsParameters.Count;
					durationSpentInDelay = sampleCountForDelay * this.selectedSamplingRate;
					if (durationSpentInDelay <= this.selectedSamplingDuration)
						this.selectedSamplingDuration -= durationSpentInDelay;
				}
			}

			#region Read  Scope Data
			this.ReadScopeDataForSlowScope(DeviceGetScopeDataV1.ParametersType.Channels);
			
			// In StartStop mode, the stop conditions are refreshed and evaluated with every
			// sample, except while a delayed stop countdown is running.
			if (this.selectedMode.Equals("StartStop") && !stopDelayTimer.Enabled)
			{
				this.ReadScopeDataForSlowScope(DeviceGetScopeDataV1.ParametersType.Triggers);
				this.ProcessStopTriggersForSlowScope();
			}
			#endregion

			// Counts channels that have a trace link. It is the offset of the channel's values in
			// the interleaved queue: channel k uses entries k, k + n, k + 2n and so on for n
			// channels.
			int traceIndex = 0;
			foreach (int channelNumber in channelsParameters.Keys)
			{
				IParameter channelParameter = channelsParameters[channelNumber];
				this.registerParametersForScope = false;
				this.bitPosition = 0;

				// Same colon convention as in ProcessDelayForSlowScope. Here the register's Value
				// attribute and raw value drive the point, and the bit position is taken from the
				// id.
				if (channelParameter.Id.Contains(":"))
				{
					int index = channelParameter.Id.LastIndexOf(':');
					string REG = channelParameter.Id.Substring(0, index);
					this.bitPosition = UInt16.Parse(channelParameter.Id.Substring(index + 1));

					registerParameter = ramConfiguration.GetParameter(REG);
					if (registerParameter != null && registerParameter.GetAttribute("Value") != null)
					{
						this.registerParamValueAttr = registerParameter.GetAttribute("Value");
						this.registerParametersForScope = true;
					}
				}

				ScopeTraceChannelLinkAttributes channelTraceLink = null;
				if (channelsTraceLinksAttrsDic.ContainsKey(channelNumber))
				{
					channelTraceLink = channelsTraceLinksAttrsDic[channelNumber];
				}

				if (channelTraceLink != null)
				{
					// The link's active trace number selects a trace name, and that name selects
					// the ScopeTraceAttributes that receives the points.
					int activeTraceNumber = channelTraceLink.ActiveTraceAttr.Value;
					if (channelTraceLink.TracesAttrsDic.ContainsKey(activeTraceNumber))
					{
						String activeName = channelTraceLink.TracesAttrsDic[activeTraceNumber].AsString();
						ScopeTraceAttributes scopeTrace = ScopeInterfaceAttrs.ScopeTraces.TracesDic[activeName];
						if (scopeTrace != null)
						{
							if (this.selectedDelay > 0 && this.updatePositiveTrace)
							{
								int currentIndex = traceIndex;
								if (this.queueOfSampledValues != null && this.queueOfSampledValues.Count % this.channelsParameters.Count == 0)
								{
									Double[] delayedvalues = this.queueOfSampledValues.ToArray();
									while (currentIndex < delayedvalues.Length)
									{
										// Buffered points get negative times, starting with the
										// oldest at -durationSpentInDelay / 1000 ms and rising by
										// one sampling period each. For example, 5000 µs at a 1000
										// µs rate gives -5, -4, -3, -2 and -1 ms. The doubled
										// braces produce literal braces, such as "+{(-5;1.2)}".
										String scopeFormatDelayData =
											String.Format(CultureInfo.InvariantCulture, "+{{({0};{1})}}",
														-(durationSpentInDelay / 1000), //delay in ms
														delayedvalues[currentIndex]);

										scopeTrace.TraceAttr.ChangeFromString(this, scopeFormatDelayData);
                                        durationSpentInDelay -= this.selectedSamplingRate;
										currentIndex += this.channelsParameters.Count;
									}
									// The offset is restored after each channel, so the next
									// channel's delayed points start from the same oldest time.
									durationSpentInDelay = sampleCountForDelay * this.selectedSamplingRate;
								}
							}

							Double chValue = 0;
							if (!this.registerParametersForScope)
							{
								UInt32 chNbDec = channelsParametersDecimals[channelParameter];

								Int16 currentRawValue = 0;
								if (this.channelParametersToRead.RawParametersValuesDic.ContainsKey(channelParameter))
									currentRawValue = (Int16)this.channelParametersToRead.RawParametersValuesDic[channelParameter];

								chValue = this.TransformRawValueToDisplayedValue(channelParameter, chNbDec, currentRawValue);
							}
							else
							{
								System.Int16 bitValue = 0;
								if (this.channelParametersToRead.RawParametersValuesDic.ContainsKey(registerParameter))
									bitValue = (Int16)this.channelParametersToRead.RawParametersValuesDic[registerParameter];
								BitArray bitArray = new BitArray(BitConverter.GetBytes(bitValue));

								if (bitArray.Length >= this.bitPosition)
									chValue = (Convert.ToDouble(bitArray.Get(this.bitPosition)));
							}

							// The live point is "{(t;v)}", where t is acquisitionTimeµs in ms. For
							// example, 3000 µs and 12.5 give "{(3;12.5)}".
							String timedStrValue = String.Format(CultureInfo.InvariantCulture, "{{({0};{1})}}",
																acquisitionTimeµs / 1000, chValue);

							scopeTrace.TraceAttr.ChangeFromString(this, timedStrValue);
						}
					}
					traceIndex++;
				}
			}

			// The pre-trigger points are emitted only with the first sample after the trigger.
			this.updatePositiveTrace = false;

			// The acquisition ends once the sample stamp or the elapsed time reaches the duration.
			// This requests READY and allows a configuration reload again.
			if (this.acquisitionTimeµs >= this.selectedSamplingDuration ||
				this.currentAcquisitionTime >= this.selectedSamplingDuration)
			{
				this.slowScopeExecutionInProgress = false;
				this.scopeInterfaceAttrs.ScopeAcquisition.ScopeStateNewAttr.ChangeFromString(this, "READY");
			}
		}
		/// <summary>
		/// Transforms the raw value to displayed value
		/// </summary>
		/// <param name="param">Parameter</param>
		/// <param name="nbOfDecimal">Parameter number of decimal</param>
		/// <param name="rawValue">Raw value.</param>
		/// <returns></returns>
		public Double TransformRawValueToDisplayedValue(IParameter param, UInt32 nbOfDecimal, Int32 rawValue)
		{
			Int32 rawValueT = 0;
			Double retVal = 0;
			IExtendedAttribute rawAttr = param.GetAttribute("Value");
			if (rawAttr == null)
				return retVal;
			ParametersManager.Descriptors.DataTypes.IDataType dataType = rawAttr.DataType;

			// For 16-bit attribute types, the raw value is narrowed to short, so 65535 becomes -1.
			// That narrowed number is the fallback display value.
			if (rawAttr is Int16EnumAttribute || rawAttr is Int16MixedAttribute ||
				rawAttr is Int16Attribute)
			{
				rawValueT = (short)rawValue;
			}
			else
			{
				rawValueT = rawValue;
			}

			retVal = Convert.ToDouble(rawValueT, CultureInfo.InvariantCulture);

			// The untruncated raw value is sent to the parameters manager. A string that parses
			// replaces the fallback, and a string that does not parse keeps the fallback.
			Object[] result = kernel.ServicesManager.ExecuteInternalService(PARAMETERS_MANAGER_SERVICES_ID, PMServicesType.ConvertToDisplayedValue, rawAttr, rawValue.ToString());
			if (result != null && result.Length == 1 && result[0] is String)
			{
				Double parsedValue;
				if (Double.TryParse(result[0].ToString(), NumberStyles.Any, CultureInfo.InvariantCulture, out parsedValue))
					retVal = parsedValue;
			}
			return retVal;
		}

		/// <summary>
		/// Gets the display value.
		/// </summary>
		/// <param name="param">The param.</param>
		/// <param name="rawValue">The raw value.</param>
		/// <returns></returns>
		private String GetDisplayValue(IParameter param, Int32 rawValue)
		{
			// Returns the parameters manager's display string with its unit. The result is empty
			// when the parameter has no Value attribute, and null when the service's single result
			// is not a string.
			String retVal = String.Empty;

			IExtendedAttribute rawAttr = param.GetAttribute("Value");
			if (rawAttr == null)
				return retVal;

			Object[] result = kernel.ServicesManager.ExecuteInternalService(PARAMETERS_MANAGER_SERVICES_ID, PMServicesType.ConvertToDisplayedValueWithUnit, rawAttr, rawValue.ToString());
			if (result != null && result.Length == 1)
				retVal = result[0] as String;
			return retVal;
		}

		/// <summary>
		/// Gets the device concerned data.
		/// </summary>
		private void GetDeviceConcernedData()
		{
			// Rebuilds every slow-scope lookup from the selected sub-configuration, so stale start
			// or stop conditions and channels from an earlier configuration are dropped before the
			// new ones are added.
			Boolean bExistsSelectedScopeKey = false;
			startTriggersConditionsAttrsDic.Clear();
			startTriggersLastValues.Clear();
			startTriggersParameters.Clear();
			startTriggersParametersDecimals.Clear();

			stopTriggersConditionsAttrsDic.Clear();
			stopTriggersLastValues.Clear();
			stopTriggersParameters.Clear();
			stopTriggersParametersDecimals.Clear();

			channelsTraceLinksAttrsDic.Clear();
			channelsParameters.Clear();
			channelsParametersDecimals.Clear();
			this.scopeParametersToRead.ClearAllParams();

			this.stopTriggersVisitedDic.Clear();
			this.startTriggersVisitedDic.Clear();

			captureDataDeviceNames.Clear();
			captureDataPaths.Clear();
			captureDataValues.Clear();
			captureDataParameters.Clear();

			//Delay particular variables initialisations
			this.delayStartTicks = 0;

			// Channel dictionaries are keyed by a dense index, 0, 1, 2 and so on, in the order
			// that matching slots are found. Trigger dictionaries keep the original slot numbers.
			int traceChannelLinkIndex = 0;

			// finds selected scope type
			String selectedScopeType = this.scopeInterfaceAttrs.ScopeConfig.SelectedScopeAttr.AsString();

			ScopeSubConfigAttributes selectedScopeConfigAttrs = null;
			bExistsSelectedScopeKey = this.scopeInterfaceAttrs.ScopeConfig.ScopeSubConfigDic.TryGetValue(
				selectedScopeType, out selectedScopeConfigAttrs);

			// gets selected scope sub config and extracts parameters (general and channels parameters)
			if (bExistsSelectedScopeKey)
			{
				if (selectedScopeConfigAttrs == null)
					return;
				this.selectedSamplingRate = selectedScopeConfigAttrs.SelectedRateAttr.Value;
				this.selectedSamplingDuration = selectedScopeConfigAttrs.SelectedDurationAttr.Value;

				// The capture lists are taken from the sub-configuration's attributes, and the
				// values attribute is kept so UpdateCapturedDataForSlowScope can publish to it.
				captureDataDeviceNames = selectedScopeConfigAttrs.CaptureDataDeviceNamesAttr.Value as List<string>;
				captureDataValues = selectedScopeConfigAttrs.CaptureDataValuesAttr.Value as List<string>;
				captureDataPaths = selectedScopeConfigAttrs.CaptureDataPathsAttr.Value as List<string>;
				captureDataValuesAttrForSlowScope = selectedScopeConfigAttrs.CaptureDataValuesAttr;

				if (captureDataDeviceNames != null)
				{
					for (int index = 0; index < captureDataDeviceNames.Count; index++)
					{
						// Only entries naming this device are resolved, using the path at the same
						// index.
						if (captureDataDeviceNames[index].Equals(deviceBrick.DeviceId))
						{
							IParameter onePrm = (captureDataPaths == null ? null : deviceBrick.ParametersManager.GetElement(captureDataPaths[index]) as IParameter);
							if (onePrm != null && !captureDataParameters.Contains(onePrm))
							{
								captureDataParameters.Add(onePrm);
								UInt16Attribute adAttr = (UInt16Attribute)onePrm.GetAttribute("mbAddress");
								if (adAttr != null)
								{
									UInt16 modbusAd = adAttr.Value;
									// The 16-bit Modbus address is passed as Int16. With default
									// unchecked arithmetic, addresses above 32767 wrap, so 40000
									// becomes -25536.
									this.capturedDataParametersToRead.AddOneParam(onePrm, (Int16)modbusAd);
								}
							}
						}
					}
				}

				String selectedMode = selectedScopeConfigAttrs.TriggersConfig.SelectedDisplayAttr.AsString();
				ScopeTriggersSubConfigAttributes selectedScopeMode = null;
				bExistsSelectedScopeKey = selectedScopeConfigAttrs.TriggersConfig.TriggersSubConfigDic.TryGetValue(
				selectedMode, out selectedScopeMode);

				// gets selected scope mode
				if (bExistsSelectedScopeKey)
				{
					if (selectedScopeMode == null)
						return;
					this.selectedMode = selectedScopeMode.SelectedModeAttr.AsString();

					TriggerConditionAttributes[] startScopeTriggerAttrsArray = null;
					TriggerConditionAttributes[] stopScopeTriggerAttrsArray = null;

					// finds start scope triggers conditions and extracts needed parameters informations
					startScopeTriggerAttrsArray = selectedScopeMode.ScopeTriggersArray[0].TriggerConditionsArray;
					this.selectedDelay = (double)selectedScopeMode.ScopeTriggersArray[0].SelectedDelayAttr.Value;
					this.selectedFilter = (double)selectedScopeMode.ScopeTriggersArray[0].SelectedFilterAttr.Value;

					// finds stop scope triggers conditions and extracts needed parameters informations
					stopScopeTriggerAttrsArray = selectedScopeMode.ScopeTriggersArray[1].TriggerConditionsArray;
					this.stopdelay = (double)selectedScopeMode.ScopeTriggersArray[1].SelectedDelayAttr.Value;
					this.triggerStopFilter = (double)selectedScopeMode.ScopeTriggersArray[1].SelectedFilterAttr.Value;

					#region Channels parameters extraction loop

					// extraction parameters
					for (int conditionIdx = 0; conditionIdx < 10; conditionIdx++)
					{
						ChannelAttributes scopeChannelAttributes = selectedScopeConfigAttrs.ChannelsConfig.ChannelsArray[conditionIdx];

						// extracts data only for the parameters related to this device
						if (scopeChannelAttributes.ParameterDeviceName.AsString().Equals(this.deviceBrick.DeviceId))
						{
							IParameter param = this.deviceBrick.ParametersManager.GetElement(scopeChannelAttributes.ParameterPath.AsString()) as IParameter;
							if (param != null)
							{
								// For a register-bit channel, channelsParameters stores the bit
								// parameter. The decimals entry and the read-group entry use the
								// register parameter, whose raw value carries the bit.
								if (param.Id.Contains(":"))
								{
									int index = param.Id.LastIndexOf(':');
									string REG = param.Id.Substring(0, index);
									this.bitPosition = UInt16.Parse(param.Id.Substring(index + 1));

									IParameter channelParameter = ramConfiguration.GetParameter(REG);
									ScopeTraceChannelLinkAttributes traceChannelLinkAttrs = this.ScopeInterfaceAttrs.ScopeTraceChannelLinks.ChannelsLinksArray[conditionIdx];
									channelsTraceLinksAttrsDic.Add(traceChannelLinkIndex, traceChannelLinkAttrs);

									channelsParameters.Add(traceChannelLinkIndex, param);
									traceChannelLinkIndex++;

									if (!channelsParametersDecimals.ContainsKey(channelParameter))
									{
										UInt32 numberOfDecimals = this.GetParameterNumberOfDecimal(channelParameter);
										channelsParametersDecimals.Add(channelParameter, numberOfDecimals);
									}

									// The register's mbAddress registers it in the channel read
									// group, with the same Int16 narrowing as the capture
									// parameters.
									UInt16 paramModbusAd = ((UInt16Attribute)channelParameter.GetAttribute("mbAddress")).Value;
									this.channelParametersToRead.AddOneParam(channelParameter, (Int16)paramModbusAd);
								}
								else
								{
									UInt32 numberOfDecimals = this.GetParameterNumberOfDecimal(param);
									ScopeTraceChannelLinkAttributes traceChannelLinkAttrs = this.ScopeInterfaceAttrs.ScopeTraceChannelLinks.ChannelsLinksArray[conditionIdx];
									channelsTraceLinksAttrsDic.Add(traceChannelLinkIndex, traceChannelLinkAttrs);

									channelsParameters.Add(traceChannelLinkIndex, param);
									traceChannelLinkIndex++;

									if (!channelsParametersDecimals.ContainsKey(param))
									{
										channelsParametersDecimals.Add(param, numberOfDecimals);
									}

									UInt16 paramModbusAd = ((UInt16Attribute)param.GetAttribute("mbAddress")).Value;
									this.channelParametersToRead.AddOneParam(param, (Int16)paramModbusAd);
								}
							}
						}
					}
					#endregion

					#region Start Triggers parameters extraction loop
					// Start conditions keep their slot number as key, which
					// CheckIfTriggerOccuredForAllTriggerParameters relies on to find slot 0 and to
					// order the links.
					for (int conditionIdx = 0; conditionIdx < 10; conditionIdx++)
					{
						// extracts data only for the parameters related to this device
						if (startScopeTriggerAttrsArray[conditionIdx].ParameterDeviceName.AsString().Equals(this.deviceBrick.DeviceId))
						{
							IParameter param = this.deviceBrick.ParametersManager.GetElement(startScopeTriggerAttrsArray[conditionIdx].ParameterPath.AsString()) as IParameter;
							if (param != null)
							{
								UInt32 numberOfDecimals = this.GetParameterNumberOfDecimal(param);
								this.startTriggersConditionsAttrsDic.Add(conditionIdx, startScopeTriggerAttrsArray[conditionIdx]);
								this.startTriggersParameters.Add(conditionIdx, param);
								if (!this.startTriggersParametersDecimals.ContainsKey(param))
								{
									this.startTriggersParametersDecimals.Add(param, numberOfDecimals);
								}

								startTriggersVisitedDic.Add(startScopeTriggerAttrsArray[conditionIdx], false);
								// ProcessOneTrigger reads and writes only element 0 of this array,
								// the previous display value.
								Double[] lastValues = new Double[5];
								this.startTriggersLastValues.Add(conditionIdx, lastValues);

								UInt16 paramModbusAd = ((UInt16Attribute)param.GetAttribute("mbAddress")).Value;
								// Start and stop trigger parameters share triggerParametersToRead,
								// so one refresh serves both evaluations.
								this.triggerParametersToRead.AddOneParam(param, (Int16)paramModbusAd);
							}
						}
					}
					#endregion

					#region Stop Triggers extraction loop
					for (int conditionIdx = 0; conditionIdx < 10; conditionIdx++)
					{
						// extracts data only for the parameters related to this device
						if (stopScopeTriggerAttrsArray[conditionIdx].ParameterDeviceName.AsString().Equals(this.deviceBrick.DeviceId))
						{
							IParameter param = this.deviceBrick.ParametersManager.GetElement(stopScopeTriggerAttrsArray[conditionIdx].ParameterPath.AsString()) as IParameter;
							if (param != null)
							{
								UInt32 numberOfDecimals = this.GetParameterNumberOfDecimal(param);
								this.stopTriggersConditionsAttrsDic.Add(conditionIdx, stopScopeTriggerAttrsArray[conditionIdx]);
								this.stopTriggersParameters.Add(conditionIdx, param);
								if (!this.stopTriggersParametersDecimals.ContainsKey(param))
								{
									this.stopTriggersParametersDecimals.Add(param, numberOfDecimals);
								}

								stopTriggersVisitedDic.Add(stopScopeTriggerAttrsArray[conditionIdx], false);
								Double[] lastValues = new Double[5];
								this.stopTriggersLastValues.Add(conditionIdx, lastValues);

								UInt16 paramModbusAd = ((UInt16Attribute)param.GetAttribute("mbAddress")).Value;
								this.triggerParametersToRead.AddOneParam(param, (Int16)paramModbusAd);
							}
						}
					}
					#endregion
				}
			}
		}
		#endregion

		#region Fast Scope Methods

		#region Get Data from Drive
		/// <summary>
		/// Gets the fast scope data from drive (Published data values, Power data, IO data and ProcessXXX values)
		/// </summary>
		/// <returns>True if read succeed</returns>
		private Boolean GetFastScopeDataFromDrive()
		{
			Boolean success = true;
			// The fast configuration is reloaded when the configuration-changed flag is set or on
			// the first pass. Unlike the slow path, no in-progress check blocks the reload.
			if (this.scopeInterfaceAttrs.ScopeAcquisition.ScopeConfigChangedAttr.Value || fastScopeFirstTimeExecute)
			{
				this.GetDeviceConcernedFastScopeData();
			}
			// A failed status read ends the pass without running any state handling and reports
			// failure to DoExecute.
			success = this.ReadScopeStatus();
			if (!success)
				return success;

			String currentDTMScopeState = this.scopeInterfaceAttrs.ScopeAcquisition.ScopeStateCurrentAttr.AsString();
			String lastDTMScopeState = this.scopeInterfaceAttrs.ScopeAcquisition.ScopeStateLastAttr.AsString();
			// Handlers run only when the current state differs from ScopeStateLastAttr, or on the
			// first pass. The READY upload therefore happens once for each entry into READY.
			if (!currentDTMScopeState.Equals(lastDTMScopeState) || fastScopeFirstTimeExecute)
			{
				switch (currentDTMScopeState)
				{
					case "STOPPED":
						this.ProcesStoppedState();
						break;

					case "WAITING":
						this.ProcesWaitingState();
						break;

					case "TRIGGERING":
						this.ProcesTriggeringState();
						break;

					case "READY":
						// The status text announces the upload before the stop-enable attribute is
						// checked, so it is shown even when the upload is then skipped.
						scopeInterfaceAttrs.ScopeAcquisition.StatusAttr.ChangeFrom(this, Resources.SCOPE_DATA_UPLOAD);
						if(this.stopeEnableAttr == null)
							break;
						//stop the timer
						this.stopeEnableAttr.ChangeFrom(this, false);
						
						// The upload itself is synchronous. A successful upload is decoded on
						// another thread, so success here reflects only the transfer.
						success = this.ProcesReadyState();
						//change slow scope new status as stopped
						scopeInterfaceAttrs.ScopeAcquisition.ScopeStateNewAttr.ChangeFrom(this, DTMScopeStates.STOPPED, true);
						break;
						
					case "NONE":
						this.ProcesNoneState();
						break;
				}
			}
			this.fastScopeFirstTimeExecute = false;
			return success;
		}

		/// <summary>
		/// Get the concerned fast scope data for initializations
		/// </summary>
		private void GetDeviceConcernedFastScopeData()
		{
			Boolean bExistsSelectedScopeKey = false;
			#region Interpreter Initializations
			this.fastCaptureDataDeviceNames.Clear();
			this.fastCaptureDataParameters.Clear();
			this.fastCaptureDataParametersDecimals.Clear();
			this.fastCaptureDataPaths.Clear();
			this.fastCaptureDataValues.Clear();

			this.fastChannelsParameters.Clear();
			this.fastChannelsParametersDecimals.Clear();
            this.fastChannelsTraceLinksAttrsDic.Clear();
			this.fastChannelsParametersAddressDic.Clear();
			#endregion Interpreter Initializations
			// Fast channels use the same dense index scheme as the slow path, so index i maps to
			// fastChannelsParameters[i] and fastChannelsTraceLinksAttrsDic[i].
			int traceChannelLinkIndex = 0;
			// finds selected scope type
			String selectedScopeType = this.scopeInterfaceAttrs.ScopeConfig.SelectedScopeAttr.AsString();

			ScopeSubConfigAttributes selectedScopeConfigAttrs = null;
			bExistsSelectedScopeKey = this.scopeInterfaceAttrs.ScopeConfig.ScopeSubConfigDic.TryGetValue(
				selectedScopeType, out selectedScopeConfigAttrs);

			if (selectedScopeConfigAttrs == null)
				return;

			// gets selected scope sub config and extracts parameters (general and channels parameters)
			if (bExistsSelectedScopeKey)
			{
				// The duration attribute is kept for the fast path, while the channel slots 0 to 9
				// below are filtered to this device.
				this.fastScopeSelectedDurationAttr = selectedScopeConfigAttrs.SelectedDurationAttr;
				#region Channels parameters extraction loop

				// extraction parameters
				for (int conditionIdx = 0; conditionIdx < 10; conditionIdx++)
				{
					ChannelAttributes scopeChannelAttributes = selectedScopeConfigAttrs.ChannelsConfig.ChannelsArray[conditionIdx];

					#region Interpreter Initializations
					// extracts data only for the parameters related to this device
					if (scopeChannelAttributes.ParameterDeviceName.AsString().Equals(this.deviceBrick.DeviceId))
					{
						IParameter parameter = this.deviceBrick.ParametersManager.GetElement(scopeChannelAttributes.ParameterPath.AsString()) as IParameter;
						if (parameter != null)
						{
							if (parameter.Id.Contains(":"))
							{
								int index = parameter.Id.LastIndexOf(':');
								string REG = parameter.Id.Substring(0, index);
								UInt16 bitPos = UInt16.Parse(parameter.Id.Substring(index + 1));
								// The bit position is remembered per bit parameter.
								// UpdateScopeData uses its presence in this dictionary to
								// recognise a register-bit channel.
								if (!regisetrFastChannelsParametersBitPositionDic.ContainsKey(parameter))
								{
									regisetrFastChannelsParametersBitPositionDic.Add(parameter, bitPos);
								}

								// For a bit channel, the Modbus address and the decimals come from
								// the RAM register. The address dictionary is still keyed by the
								// bit parameter, which is what UpdateScopeData looks up.
								IParameter registerParam = ramConfiguration.GetParameter(REG);
								UInt16Attribute adAttr = registerParam.GetAttribute("mbAddress") as UInt16Attribute;
								if (adAttr != null)
								{
									UInt16 modbusAd = adAttr.Value;
									if (!fastChannelsParametersAddressDic.ContainsKey(parameter))
									{
										fastChannelsParametersAddressDic.Add(parameter, modbusAd);
									}
								}

								ScopeTraceChannelLinkAttributes traceChannelLinkAttrs = this.ScopeInterfaceAttrs.ScopeTraceChannelLinks.ChannelsLinksArray[conditionIdx];
								this.fastChannelsTraceLinksAttrsDic.Add(traceChannelLinkIndex, traceChannelLinkAttrs);

								fastChannelsParameters.Add(traceChannelLinkIndex, parameter);
								traceChannelLinkIndex++;

								if (!fastChannelsParametersDecimals.ContainsKey(registerParam))
								{
									UInt32 numberOfDecimals = this.GetParameterNumberOfDecimal(registerParam);
									fastChannelsParametersDecimals.Add(registerParam, numberOfDecimals);
								}
							}
							else
							{
								UInt16Attribute adAttr = parameter.GetAttribute("mbAddress") as UInt16Attribute;
								if (adAttr != null)
								{
									UInt16 modbusAd = adAttr.Value;
									if (!fastChannelsParametersAddressDic.ContainsKey(parameter))
									{
										fastChannelsParametersAddressDic.Add(parameter, modbusAd);
									}
								}

								UInt32 numberOfDecimals = this.GetParameterNumberOfDecimal(parameter);
								ScopeTraceChannelLinkAttributes traceChannelLinkAttrs = this.ScopeInterfaceAttrs.ScopeTraceChannelLinks.ChannelsLinksArray[conditionIdx];
								this.fastChannelsTraceLinksAttrsDic.Add(traceChannelLinkIndex, traceChannelLinkAttrs);

								fastChannelsParameters.Add(traceChannelLinkIndex, parameter);
								traceChannelLinkIndex++;

								if (!fastChannelsParametersDecimals.ContainsKey(parameter))
								{
									fastChannelsParametersDecimals.Add(parameter, numberOfDecimals);
								}
							}
						}
					}
					#endregion Interpreter Initializations
				}
				#endregion

			}
			// The capture lists are assigned even when the sub-configuration key was not found,
			// because the null check above already guaranteed a sub-configuration object.
			this.fastCaptureDataDeviceNames = selectedScopeConfigAttrs.CaptureDataDeviceNamesAttr.Value as List<string>;
			this.fastCaptureDataValues = selectedScopeConfigAttrs.CaptureDataValuesAttr.Value as List<string>;
			this.fastCaptureDataPaths = selectedScopeConfigAttrs.CaptureDataPathsAttr.Value as List<string>;
			this.fastCaptureDataValuesAttr = selectedScopeConfigAttrs.CaptureDataValuesAttr;

			if (fastCaptureDataDeviceNames != null)
			{
				for (int index = 0; index < fastCaptureDataDeviceNames.Count; index++)
				{
					if (fastCaptureDataDeviceNames[index].Equals(deviceBrick.DeviceId))
					{
						// Only capture entries naming this device are resolved, each with its
						// decimals stored once per distinct parameter.
						IParameter onePrm = (fastCaptureDataPaths == null ? null : deviceBrick.ParametersManager.GetElement(fastCaptureDataPaths[index]) as IParameter);
						if (onePrm != null && !fastCaptureDataParameters.Contains(onePrm))
						{
							fastCaptureDataParameters.Add(onePrm);

							UInt32 numberOfDecimals = this.GetParameterNumberOfDecimal(onePrm);
							if (!fastCaptureDataParametersDecimals.ContainsKey(onePrm))
							{
								fastCaptureDataParametersDecimals.Add(onePrm, numberOfDecimals);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Process the ready state
		/// </summary>
		private Boolean ProcesReadyState()
		{
			Boolean success = true;

			//upload the scopeFile as FastScope.bin from drive
			byte[] buffer = this.UploadScopeFile();
			if (buffer != null)
			{
				//decode buffer into channels data - called once when all data is registered in drive            
				Thread thread = new Thread(new ParameterizedThreadStart(UpdateScopeDataLocked));
				// The decode runs on a separate thread so the polling pass is not blocked by it.
				// It takes the polling lock before reading the fast dictionaries.
				thread.Start(buffer);
			}
			else
				success = false;

			return success;
		}

		/// <summary>
		/// Decodes the scope file while holding the fast scope lock
		/// </summary>
		/// <param name="byteArr">The uploaded scope file buffer.</param>
		private void UpdateScopeDataLocked(object byteArr)
		{
			// Waits for any fast polling pass in progress to finish before decoding, and blocks
			// the next fast pass until the decode completes.
			lock (lockFastScope)
			{
				this.UpdateScopeData(byteArr);
			}
		}

		/// <summary>
		/// Uploads the file
		/// </summary>
		/// <returns></returns>
		protected byte[] UploadScopeFile()
		{
			// The transfer reads the drive file "Proc:/Drive/Fcts/FastScope.bin". A usable reply
			// has at least three elements: a success flag parsed from its text, the byte array,
			// and an error message. Every failure returns null.
			byte[] transferData = null;
			bool success = false;
			var arguments = new object[1];
			string errorMsg = null;
			FileTransferArgs fileTransferArgs = new FileTransferArgs();
			fileTransferArgs.FileOpenMode = "r";
			fileTransferArgs.FilePath = "Proc:/Drive/Fcts/FastScope.bin";
			fileTransferArgs.OperationAborted = false;
			arguments[0] = fileTransferArgs;
			object[] resultValues = this.protocolsManager.ExecuteCommunicationService("UploadFile", arguments);
			if (resultValues != null && resultValues.Length > 2)
			{
				Boolean.TryParse(resultValues[0].ToString(), out success);
				if (success)
				{
					transferData = resultValues[1] as byte[];
					if (transferData == null)
					{
						success = false;
						errorMsg = resultValues[2] as string;
					}
				}
			}

			return transferData;
		}

		/// <summary>
		/// get the scope data to the bin file
		/// </summary>
		/// <param name="byteArr">The uploaded scope file buffer.</param>
		private void UpdateScopeData(object byteArr)
		{
			#region Action Launcher
				// The counter service is launched before any check, so it runs even when there are
				// no fast channels or the file cannot be interpreted.
				if (this.systemDevice == null && this.kernel != null)
				{
					this.systemDevice =
						this.kernel.ElementsProvider.GetElement<DeviceBrick>(this.kernel.DomainId + "#" +
						                                                     "SystemDeviceModule#SystemDeviceModule.DD.SystemDevice") as SystemDeviceBrick;
				}
				if (this.systemDevice != null && this.systemDevice.AsynchronousServiceExists("DtmSutService"))
					this.systemDevice.ExecuteAsynchronousDeviceService("DtmSutService", this, new object[] { "FastScopeCounter" });
			#endregion
			
			byte[] buffer = (byte[])byteArr;
			// With no fast channels for this device, nothing is decoded, including capture data.
			if (fastChannelsParameters.Count == 0)
				return;
			ScopeDataInterpreter interpreter = new ScopeDataInterpreter();

			if (!interpreter.Interprete(buffer))
				return;

			foreach (string diag in interpreter.GetInterpreterDiagnostic()) { }

			#region Capture Data
			fastCaptureDataValues.Clear();
			foreach (IParameter onePrm in fastCaptureDataParameters)
			{
				// Each capture parameter is matched to the decoder's user data by logical address
				// equal to its mbAddress, or 0 when it has no mbAddress. The first match is used.
				UInt16Attribute adAttr = onePrm.GetAttribute("mbAddress") as UInt16Attribute;
				UInt16 modbusAd = (adAttr != null ? adAttr.Value : (UInt16)0);
				String unit = String.Empty;
				DeviceParameter drivePrm = onePrm as DeviceParameter;
				if (drivePrm != null)
				{
					unit = drivePrm.UnitLabel;
				}
				else
				{
					IAttribute attr = onePrm.GetAttribute("UnitLabel");
					if (attr != null)
					{
						unit = attr.AsDisplayedValue();
					}
				}
				for (int i = 0; i < interpreter.UserDatas.Count; i++)
				{
					if (interpreter.UserDatas[i].Config.LogicalAdress == modbusAd)
					{
						int rawValue = (int)interpreter.UserDatas[i].ParameterValue;
						uint nbOfDecimals = fastCaptureDataParametersDecimals[onePrm];
						Double displayedValue = this.TransformRawValueToDisplayedValue(onePrm, nbOfDecimals, rawValue);

						// The number is formatted with the current culture and followed by a space
						// and the unit. For example, 12.5 with its unit label gives "12.5"
						// followed by that label.
						String dispVal = displayedValue.ToString() + " " + unit;
						fastCaptureDataValues.Add(dispVal);
						break;
					}
				}
			}
			// Values are published only when every capture entry produced one. A parameter missing
			// from the file leaves the count short.
			if (fastCaptureDataValues.Count == fastCaptureDataDeviceNames.Count)
			{
				fastCaptureDataValuesAttr.ChangeFrom(this, fastCaptureDataValues);
			}

			#endregion

			#region get triggers data
			// The trigger position is the index of the trigger sample in the table, which becomes
			// the zero of the time axis for every channel.
			Int16 triggerDelay = interpreter.TriggerConfiguration.TriggerDelay;
			UInt16 numberOfPositiveData = interpreter.TriggerConfiguration.TriggerPositionInTable;
			UInt32 Ts = interpreter.TriggerConfiguration.SamplingTime;
			int numberOfSamples = interpreter.NumberOfPointsPerChannel;
			
			Int16 numberOfPositiveDataNew = (Int16)numberOfPositiveData;
			// A zero position with a negative trigger delay uses the delay as the offset. Times
			// then start positive: with a delay of -20, point i is placed at (i + 20) ×
			// samplingtime.
			if (numberOfPositiveData == 0 && triggerDelay < 0)
			{
				numberOfPositiveDataNew = triggerDelay;
			}

			//Sampling time in µs
			Double samplingtime = (Double)Ts / 1000;

			FortisScopeUtils serializer = new FortisScopeUtils();
			bool isRegisterChannel = false;
			UInt16 registerBitPosition = 0;
			// Channel indexes are dense, so this loop visits each fast channel once in the order
			// it was configured.
			for (int index = 0; index < this.fastChannelsParameters.Count; index++)
			{
				IParameter activeParam = null;
				if (this.fastChannelsParameters.ContainsKey(index))
				{
					activeParam = this.fastChannelsParameters[index];
				
					IAttribute displayAttr = activeParam.GetAttribute("Value");

					isRegisterChannel = false;
					// A register-bit channel takes its display attribute, signedness and bitness
					// from the register's Value. Each decoded point then becomes the selected bit.
					if(regisetrFastChannelsParametersBitPositionDic.ContainsKey(activeParam))
					{
						isRegisterChannel = true;
						int colonIndex = activeParam.Id.LastIndexOf(':');
						string REG = activeParam.Id.Substring(0, colonIndex);
						displayAttr = ramConfiguration.GetParameter(REG).GetAttribute("Value");

						registerBitPosition = this.regisetrFastChannelsParametersBitPositionDic[activeParam];
					}
				
					ScopeTraceChannelLinkAttributes channelTraceLink = this.fastChannelsTraceLinksAttrsDic[index];
					int activeTraceNumber = channelTraceLink.ActiveTraceAttr.Value;
					if (channelTraceLink.TracesAttrsDic.ContainsKey(activeTraceNumber))
					{
						String activeName = channelTraceLink.TracesAttrsDic[activeTraceNumber].AsString();
						ScopeTraceAttributes scopeTrace = scopeInterfaceAttrs.ScopeTraces.TracesDic[activeName];
						if (scopeTrace != null)
						{
							// The address of the channel parameter is the register's address for
							// bit channels. The decoded channel with the same logical address
							// supplies the points.
							UInt16 moadRaddress = this.fastChannelsParametersAddressDic[this.fastChannelsParameters[index]];
							for (int chIdx = 0; chIdx < interpreter.Channels.Count; chIdx++)
							{
								if (interpreter.Channels[chIdx].Config.LogicalAdress == moadRaddress)
								{
									UInt32[] scopeData = interpreter.Channels[chIdx].Points;
									ScopeDataInterpreter.Trigger triggersConfig = interpreter.TriggerConfiguration;

									List<String> rawValues = new List<string>();
									// Signed 16-bit data uses the low two bytes as Int16, so
									// 0x0000FFFF becomes -1. Other signed data is read as Int32,
									// and unsigned data keeps the UInt32 value.
									Boolean isSigned = serializer.IsAttributeSigned(displayAttr);
									UInt16 bitness = serializer.GetBitnessOfAttribute(displayAttr);

									foreach (UInt32 rawVal in scopeData)
									{
										Double currentDataPoint = 0;
										byte[] signedBytes = null;
										if (isSigned)
										{
											signedBytes = BitConverter.GetBytes(rawVal);
											if (bitness == 16)
												currentDataPoint = BitConverter.ToInt16(signedBytes, 0);
											else
												currentDataPoint = BitConverter.ToInt32(signedBytes, 0);
										}
										else
										{
											currentDataPoint = rawVal;
										}

										if (isRegisterChannel)
										{
											if (!isSigned)
											{
												// Unsigned register channels take their bits from
												// all four bytes of the UInt32, so bit positions up
												// to 31 address real bits.
												signedBytes = BitConverter.GetBytes(rawVal);
											}

											BitArray bitArray = new BitArray(signedBytes);

											if(bitArray.Length >= registerBitPosition)
													currentDataPoint = (Convert.ToDouble(bitArray.Get(registerBitPosition), CultureInfo.InvariantCulture));
										}

										// Points are kept as strings formatted with the current
										// culture, which is the form the conversion service
										// receives.
										rawValues.Add(currentDataPoint.ToString());
									}

									List<String> displayValues = new List<string>();
									// Caches the display value per distinct raw string, so
									// repeated samples call the conversion service only once.
									Dictionary<string, string> triggerDic = new Dictionary<string, string>();
									foreach (String rawVal in rawValues)
									{
										if (!triggerDic.ContainsKey(rawVal))
										{
											object[] result = this.kernel.ServicesManager.ExecuteInternalService(PARAMETERS_MANAGER_SERVICES_ID, PMServicesType.ConvertToDisplayedValue, displayAttr, rawVal);
											if (result != null && result.Length != 0)
											{
												String displayVal = (String)result[0];
												displayValues.Add(displayVal);
												triggerDic.Add(rawVal, displayVal);
											}
										}
										else
										{
											displayValues.Add(triggerDic[rawVal]);
										}
									}

									// A channel that produced no display values ends the search
									// over decoder channels for this trace.
									if (displayValues == null || displayValues.Count <= 0)
										break;
									StringBuilder dataSet = new StringBuilder();
									for (int i = 0; i < displayValues.Count; i++)
									{
										//expected : {(t11;val1);(t12;val2);(t13;val3)...}
										dataSet.AppendFormat(CultureInfo.InvariantCulture, "({0};{1})§", (i - numberOfPositiveDataNew) * samplingtime, displayValues[i]);
									}
									// Drops the trailing "§" separator left by the last appended
									// point before the set is wrapped as "+{...}".
									dataSet.Remove(dataSet.Length - 1, 1);
									scopeTrace.TraceAttr.ChangeFromString(this, "+{" + dataSet.ToString() + "}");
									// Only the first decoder channel with the matching address is
									// written to the trace.
									break;
								}
							}
						}
					}
				}
			}
			#endregion
		}

		/// <summary>
		/// Process the triggering state
		/// </summary>
		private void ProcesTriggeringState()
		{
		}

		/// <summary>
		/// Process the waiting state
		/// </summary>
		private void ProcesWaitingState()
		{
		}

		/// <summary>
		/// Process the Stopped state
		/// </summary>
		private void ProcesStoppedState()
		{
		} 
		/// <summary>
		/// Process the None state
		/// </summary>
		private void ProcesNoneState()
		{
		}

		/// <summary>
		/// Reads the status of the drive.
		/// </summary>
		private Boolean ReadScopeStatus()
		{
			Boolean success = true;

			success = this.ReadScopeStatusOnline();

			if (!success)
			{
				return success;
			}
			
			// The stored status is converted to Int16 and mapped to a DTM state. Values outside 0
			// to 3 leave the state unchanged.
			int statusNumber = System.Convert.ToInt16(this.fScopeStatusAttr.AsObject());
			switch (statusNumber)
			{
				case 0:
					scopeInterfaceAttrs.ScopeAcquisition.ScopeStateNewAttr.ChangeFrom(this, DTMScopeStates.WAITING, true);
					break;

				case 1:
					scopeInterfaceAttrs.ScopeAcquisition.ScopeStateNewAttr.ChangeFrom(this, DTMScopeStates.TRIGGERING, true);
					break;

				case 2:
					scopeInterfaceAttrs.ScopeAcquisition.ScopeStateNewAttr.ChangeFrom(this, DTMScopeStates.READY, true);
					break;

				case 3:
					scopeInterfaceAttrs.ScopeAcquisition.ScopeStateNewAttr.ChangeFrom(this, DTMScopeStates.STOPPED);
					break;
			}
			
			return success;
		}

		/// <summary>
		/// Reads the scope status online.
		/// </summary>
		private Boolean ReadScopeStatusOnline()
		{
			Boolean success = false;
			UInt16 modbusAddress = 0;
			// Without an FSTS parameter, address 0 is read.
			if (this.fScopeStatusPrm != null)
			{
				modbusAddress = ((UInt16Attribute)this.fScopeStatusPrm.GetAttribute("mbAddress")).Value;
			}

			if (!this.deviceBrick.ProtocolsManager.IsInTimeout())
			{
				Object[] result = this.deviceBrick.ProtocolsManager.ExecuteCommunicationService(ReadParamsNonConsService, modbusAddress);

				// Success needs a two-element reply starting with a bool. A true flag with a null
				// array, or a false flag, returns failure without touching the status. Any other
				// reply shape sets it to STOP.
				if (result != null && result.Length == 2 && result[0] is bool)
				{
					if ((bool)result[0])
					{
						DriveTransportTypes.ReadParamResult[] resultValue = (DriveTransportTypes.ReadParamResult[])result[1];
						if (resultValue != null)
						{
							// Only the first result entry is used. It holds the single register
							// that was requested.
							UInt32 value = resultValue[0].value;
							this.fScopeStatusAttr.ChangeFrom(this, value);
							success = true;
						}
					}
				}
				else
				{
					success = false;
					this.fScopeStatusAttr.ChangeFrom(this, DeviceScopeStates.STOP);
				}
			}
			else
			{
				success = false;
				this.fScopeStatusAttr.ChangeFrom(this, DeviceScopeStates.STOP);
			}

			return success;
		}

		public int ConvertToInt(byte[] inTwoBytePassword)
		{
				// The first byte is the high byte, so { 0x12, 0x34 } gives 0x1234, which is 4660.
				// The array must hold at least two bytes.
				byte highByte = inTwoBytePassword[0];
				int lowByte = inTwoBytePassword[1];
				int password = 0;
				password = (highByte << 8) + lowByte;

				return password;
		}
		#endregion Get Data from Drive

		#endregion
		/// <summary>
		/// Gets the number of decimals for a given parameter
		/// </summary>
		/// <param name="prm">Given parameter</param>
		/// <returns>Parameter number of decimals</returns>
		public UInt32 GetParameterNumberOfDecimal(IParameter prm)
		{
			// The parameter's UnitId names a parameter in the UNITS configuration, whose DecimalNb
			// is the decimal count. Any missing step, including an empty unit id, yields 0.
			UInt32 nbDecimal = 0;
			StringAttribute unitIdAttr = prm.GetAttribute("UnitId") as StringAttribute;
			if (unitIdAttr != null)
			{
				String unit = unitIdAttr.AsString();
				if (!unit.Equals(String.Empty) && this.unitConfiguration != null)
				{
					IParameter unitParam = this.unitConfiguration.GetParameter(unit);
					if (unitParam != null)
					{
						UInt16Attribute nbDecAttr = unitParam.GetAttribute("DecimalNb") as UInt16Attribute;
						if (nbDecAttr != null)
						{
							nbDecimal = nbDecAttr.Value;
						}
					}
				}
			}
			return nbDecimal;
		}
        #region IAsynchronousNotification Implementation
        /// <summary>
        /// Executes after the asynchronous service completed
        /// </summary>
        /// <param name="serviceId">Service id</param>
        /// <param name="owner">Service owner</param>
        /// <param name="result">Execution result</param>
        public void NotifyAsynchronousServiceExecutionFinished(string serviceId, IServiceOwner owner, object[] result)
        {
        }
        #endregion
		#endregion
    }
}
