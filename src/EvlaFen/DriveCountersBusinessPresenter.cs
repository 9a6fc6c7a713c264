/*
 * Shows a set of drive counters on a panel and lets the GUI write a per-counter code to the drive.
 * On initialization the presenter locates the drive device and its root system device, the drive's
 * RAM parameter configuration, and three state attributes whose changes are pushed to the GUI as
 * IsOnline and CanResetDriveCounters events. Get requests return the counter values. When the
 * drive is synchronized they are read from the drive through the system device's protocols
 * manager; otherwise they come from the RAM configuration. Either way the parameters manager
 * service converts them to display form. Set requests write a byte code to drive parameter 3120,
 * between two writes of a mode parameter.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using UIMessagesLibrary.UISpecificMessages;
using GUIDeviceLibrary.SketchView;
using ParametersManager.Valorizations.Attributes;
using KernelInterfaces.Techno;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Architecture;
using RENLAVO.SysDev.Architecture;
using DriveTransportServices.DriveTransportTypes;
using ParametersManager.Services;
using ArchitectureLayer.Architecture;
#endregion

namespace EvlaFen
{
    /// <summary>
    /// SketchView business presenter class.
    /// </summary>
    public class DriveCountersBusinessPresenter : SketchViewBaseBusinessPresenter
    {

        /// <summary>
        /// Appended to the kernel domain id to form the full element id of the drive's parameter
        /// model brick.
        /// </summary>
        private const string DeviceModuleElementId = "#DEV#Drive#DeviceModule.CD.ParameterModel";
        private ParametersManagerBrick devicePM;
        private const string DEV = "DEV#";
        private const string DRIVE = "Drive";
		/// <summary>
		/// Path of the synchronized-state attribute in the extra data parameter model; its string
		/// value equals SynchronizedAttributeEnumYesId while the drive counts as online.
		/// </summary>
		private const string SYNCHRONIZED_PARAM_PATH = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value";
		protected const string SynchronizedAttributeEnumYesId = "YES";

		private const string DEVICE_PARAMETERS_MODEL = "DeviceParameters";
        private const string RAM_CONFIG = "RAM";
        /// <summary>
        /// RAM configuration of the DeviceParameters model, resolved once in InitializePresenter;
        /// GetAttribute looks the counter parameters up in it.
        /// </summary>
        protected IConfiguration ramConfiguration;
        private const string ReadParamsNonConsService = "ReadParamsNonCons";
        private const string WriteParamsNonConsService = "WriteParamsNonCons";
        private const string PARAMETER_MANAGER_SERVICE = "ParametersManagerServices";
        private IAttribute _synchronizedAttribute;
        private IAttribute _motorRunningAttribute;
        private IAttribute _currentInjectionAttribute;
        /// <summary>
        /// InitializePresenter replaces the LANRATRA token with the kernel domain id to build the
        /// element id.
        /// </summary>
        private const string ExtraDataPMFullId = "LANRATRA#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
        private ParametersManagerBrick _extraPMBrick;

		protected const string SynchronizedAttributeParametersManagerPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value";

		private const string MOTOR_RUNNING = "MDL#Environment|CFG#States|CFG#DeviceStates|PRM#MotorRunning|ATB#value";
		private const string DCINJECTION_RUNNING = "MDL#Environment|CFG#States|CFG#DeviceStates|PRM#CurrentInjection|ATB#value";

        /// <summary>
        /// Drive addresses read together in one online request; ReadParamsOnline relies on the
        /// order in which it lists them to map results back to counter codes.
        /// </summary>
        private const ushort RTHIAddress = 13730;
        private const ushort PTHIAddress = 13732;
        private const ushort GTHIAddress = 13736;
        private const ushort LTHIAddress = 13738;
        private const ushort NSMIAddress = 13740;
        private const ushort UNTAddress = 3234;
        private const ushort UNT2Address = 3249;
        /// <summary>
        /// Root device of the drive; its protocols manager runs every read and write service used
        /// here.
        /// </summary>
        private DeviceBrick _systemBrick;
        private IDeviceBrick deviceBrick;

        #region Public methods

        /// <summary>
        /// Resolves everything the other methods use, so it must run before any request or event.
        /// The drive device is fetched first because the system brick is its root, and the RAM
        /// configuration comes from the drive's parameter model. The three state attributes are
        /// subscribed before the base initialization, and ReleasePresenter removes the same
        /// handlers.
        /// </summary>
        public override bool InitializePresenter(string id)
        {
            deviceBrick = GetDevice(kernel, DEV + DRIVE);
            _systemBrick = deviceBrick.GetRootDevice() as DeviceBrick;
            devicePM = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(kernel.DomainId + DeviceModuleElementId);
            ramConfiguration = devicePM.GetModel(DEVICE_PARAMETERS_MODEL).GetConfiguration(RAM_CONFIG);
            _extraPMBrick = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(ExtraDataPMFullId.Replace("LANRATRA", kernel.DomainId));
            _synchronizedAttribute = _extraPMBrick.GetAttribute(SYNCHRONIZED_PARAM_PATH);
            _motorRunningAttribute = _extraPMBrick.GetAttribute(MOTOR_RUNNING);
            _currentInjectionAttribute = _extraPMBrick.GetAttribute(DCINJECTION_RUNNING);
            _synchronizedAttribute.ValueChanged += _synchronizedAttribute_ValueChanged;
            _motorRunningAttribute.ValueChanged += OnAttributeValueChanged;
            _currentInjectionAttribute.ValueChanged += OnAttributeValueChanged;
            return base.InitializePresenter(id);
        }

        /// <summary>
        /// Releases presenter.
        /// </summary>
        /// <returns>true</returns>
        public override bool ReleasePresenter()
        {
            // Each attribute is checked separately because initialization may have stopped before
            // it was resolved.
            if (_synchronizedAttribute != null)
            {
                _synchronizedAttribute.ValueChanged -= _synchronizedAttribute_ValueChanged;
            }
            if (_motorRunningAttribute != null)
            {
				_motorRunningAttribute.ValueChanged -= OnAttributeValueChanged;
            }
			if (_currentInjectionAttribute != null)
            {
				_currentInjectionAttribute.ValueChanged -= OnAttributeValueChanged;
            }

            return base.ReleasePresenter();
        }

        /// <summary>
        /// Shared by the motor-running and current-injection attributes, so it rereads both flags
        /// instead of using the attribute that changed.
        /// </summary>
        private void OnAttributeValueChanged(object sender, IAttribute attribute)
        {
            bool isMotorRunning = _motorRunningAttribute.AsBoolean();
            bool isDC = _currentInjectionAttribute.AsBoolean();
            // The GUI gets CanResetDriveCounters true only when both flags are false; for example,
            // motor false and injection true gives motorRunning true, so the event carries false.
            bool motorRunning = isMotorRunning || isDC;
            EventInfo msg = new EventInfo(panelId) { InfoId = "CanResetDriveCounters", Value = !motorRunning };
            NotifyHMIEventOccured(new UiEventMessage[] { msg });
        }

        private void _synchronizedAttribute_ValueChanged(object sender, IAttribute attribute)
        {
           // A null attribute or any value other than YES is reported as offline.
           bool onlineReceived = attribute != null && attribute.AsString() == SynchronizedAttributeEnumYesId;
            EventInfo msgEvent = new EventInfo(panelId) { InfoId = "IsOnline", Value = onlineReceived };
            NotifyHMIEventOccured(new UiEventMessage[] { msgEvent });
        }

        /// <summary>
        /// Processes messages from GUI and provides response.
        /// </summary>
		/// <param name="request">See base.</param>
        /// <returns>See base.</returns>
        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            // Get requests return early and set requests go to GetSetInfoIdValue; any other
            // request type yields null without reaching the base presenter.
            UiResponseMessage ret = null;
			if (request != null)
			{
				GetInfoRqst pInfoRqst = request as GetInfoRqst;
				if (pInfoRqst != null)
				{
					// A message of information is received
					if (pInfoRqst.InfoId != null)
					{
						// A get request with a null InfoId yields a null response.
						ret = GetInfoIdValue(pInfoRqst.InfoId);
					}
					return ret;
				}
            }

            if (request != null)
            {
                //Group of set Infos
                SetInfoRqst setInfoRqst = request as SetInfoRqst;
                if (setInfoRqst != null)
                {
                    ret = GetSetInfoIdValue(setInfoRqst);
                }
				
            }
            return ret;
        }


        /// <summary>
        /// Writes a mode value to drive parameter 1500: one constant when true is passed, another
        /// when false is passed. It reports success only when the service returns two elements
        /// whose first is the boolean true.
        /// </summary>
        private bool WriteModeParam(bool writeToTp)
        {
            Dictionary<ushort, WriteParamArgs> dic = new Dictionary<ushort, WriteParamArgs>();
            if (writeToTp)
            {
                dic.Add(1500, new WriteParamArgs() { type = eType.Integer, value = 0x5450 });
            }
            else
            {
                dic.Add(1500, new WriteParamArgs() { type = eType.Integer, value = 0x4F4B });
            }
            var results = _systemBrick.ProtocolsManager.ExecuteCommunicationService(WriteParamsNonConsService, new object[] { dic });
            return results != null && results.Length == 2 && results[0] is bool && (bool)results[0];
        }
        /// <summary>
        /// The mode parameter is first written with true. Only if that succeeds is the counter code
        /// written to parameter 3120, after which the mode is written back with false whether or
        /// not the code write succeeded. If the first write fails, the response is returned with
        /// Success left as constructed.
        /// </summary>
        private UiResponseMessage GetSetInfoIdValue(SetInfoRqst setInfoRqst)
        {
            if (string.IsNullOrEmpty(setInfoRqst.InfoId)) 
				return null;

            SetInfoRsp ret = new SetInfoRsp(panelId) { InfoId = setInfoRqst.InfoId };
            //A message of information is set
            if (WriteModeParam(true))
            {
                Dictionary<ushort, WriteParamArgs> dic = new Dictionary<ushort, WriteParamArgs>();
                object[] results;
                // Each counter code maps to a byte value, and LTHI and KTHI share the same value.
                // An unknown InfoId leaves the dictionary empty, and that empty write is still
                // sent.
                switch (setInfoRqst.InfoId)
                {
                    case "PTHI": // A message of information is set => Info retrieved by infoID
                        dic.Add(3120, new WriteParamArgs() { type = eType.Byte, value = 0x08 });
                        break;
                    case "LTHI": // A message of information is set => Info retrieved by infoID
                        dic.Add(3120, new WriteParamArgs() { type = eType.Byte, value = 0x0A });
                        break;
                    case "KTHI": // A message of information is set => Info retrieved by infoID
                        dic.Add(3120, new WriteParamArgs() { type = eType.Byte, value = 0x0A });
                        break;
                    case "GTHI": // A message of information is set => Info retrieved by infoID
                        dic.Add(3120, new WriteParamArgs() { type = eType.Byte, value = 0x09 });
                        break;
                    case "RTHI": // A message of information is set => Info retrieved by infoID
                        dic.Add(3120, new WriteParamArgs() { type = eType.Byte, value = 0x03 });
                        break;
                    case "NSMI": // A message of information is set => Info retrieved by infoID
                        dic.Add(3120, new WriteParamArgs() { type = eType.Byte, value = 0X0C });
                        break;
                }

                results = _systemBrick.ProtocolsManager.ExecuteCommunicationService(WriteParamsNonConsService, new object[] { dic });
                // Success is taken only from a two-element result whose first element is a
                // boolean.
                if (results != null && results.Length == 2 && results[0] is bool)
                {
                    ret.Success = (bool)results[0];
                }
                WriteModeParam(false);
            }
            return ret;
        }

        /// <summary>
        /// Answers the two supported get infos; any other InfoId returns a response whose Value is
        /// left unset.
        /// </summary>
        private UiResponseMessage GetInfoIdValue(string infoId)
		{
			// Preconditions check
			if (string.IsNullOrEmpty(infoId)) 
				return null;
			
			GetInfoRsp ret = new GetInfoRsp(panelId) { InfoId = infoId };
			switch (infoId)
			{
				case "GetDriveCountersParamInfo":
					ret.Value = GetDriveCounterParamsInfo();
					break;
				case "IsConnected":
					ret.Value = IsConnected();
					break;
			}
			return ret;
		}

        /// <summary>
        /// Scans all device bricks and returns the last one whose id is DEV#Drive or Drive. When
        /// none matches, a new empty DeviceBrick is returned rather than null.
        /// </summary>
        private IDeviceBrick GetDevice(IKernel kernel, string deviceId)
        {
            IList<DeviceBrick> elements = kernel.ElementsProvider.GetElements<DeviceBrick>();
            DeviceBrick currentDevice = new DeviceBrick();

            foreach (DeviceBrick device in elements)
            {
                if (device.DeviceId == DEV + DRIVE || device.DeviceId == DRIVE)
                {
                    currentDevice = device;
                }
            }
            return currentDevice;
        }


        /// <summary>
        /// Chooses the source from the synchronized state at call time: online reads come from the
        /// drive, offline reads come from the RAM configuration. In both cases the values are keyed
        /// by counter code.
        /// </summary>
        private object GetDriveCounterParamsInfo()
        {
            Dictionary<string, object> driveCounterParams;

			Dictionary<string, IAttribute> attributes = GetAttributes();
			
			if (IsConnected())
			{
				driveCounterParams = ReadParamsOnline(attributes);
			}
			else
			{
				driveCounterParams = ReadParamsOffline(attributes);
			}

				if (attributes != null)
				{
					attributes.Clear();

					attributes = null;
			}
			return driveCounterParams;
        }

        /// <summary>
        /// Gets if drive is connected. Called when view enabled for first update.
        /// </summary>
        public bool IsConnected()
        {
            // The drive counts as connected when the synchronized attribute's string equals YES;
            // without that attribute it counts as disconnected.
            bool isConnected = false;
            if (_synchronizedAttribute != null)
            {
                isConnected = _synchronizedAttribute.AsString().Equals(SynchronizedAttributeEnumYesId);
            }
            return isConnected;
        }

        private Dictionary<string, object> ReadParamsOnline(Dictionary<string, IAttribute> attributes)
        {
            Dictionary<string, object> driveCounterParams = new Dictionary<string, object>();
            // Result indexes follow this order: 0 RTHI, 1 GTHI, 2 PTHI, 3 LTHI, 4 NSMI. KTHI has
            // no address here, so it appears only in offline results.
            object[] addrTable = new object[] { RTHIAddress, GTHIAddress, PTHIAddress, LTHIAddress, NSMIAddress };
            object[] results = _systemBrick.ProtocolsManager.ExecuteCommunicationService(ReadParamsNonConsService, addrTable);
            // The boolean in the first element is not tested; each entry's own result code decides
            // which counters are kept.
            if (results != null && results.Length == 2 && results[0] is bool)
            {
                // The cast expects the second element to hold the per-address read results in
                // request order.
                ReadParamResult[] readParams = (ReadParamResult[])results[1];
                if (readParams != null)
                {
                    var result1 = readParams[0];
                    if (result1.result == eReadWriteParam.Success)
                    {
                        driveCounterParams.Add("RTHI", result1.value);
                    }
                    var result2 = readParams[1];
                    if (result2.result == eReadWriteParam.Success)
                    {
                        driveCounterParams.Add("GTHI", result2.value);
                    }
                    var result3 = readParams[2];
                    if (result3.result == eReadWriteParam.Success)
                    {
                        driveCounterParams.Add("PTHI", result3.value);
                    }
                    var result4 = readParams[3];
                    if (result4.result == eReadWriteParam.Success)
                    {
                        driveCounterParams.Add("LTHI", result4.value);
                    }
                    var result5 = readParams[4];
                    if (result5.result == eReadWriteParam.Success)
                    {
                        driveCounterParams.Add("NSMI", result5.value);
                    }
                    // Raw values are replaced with display strings using the RAM attribute of the
                    // same code. A counter whose RAM attribute is null keeps its raw value as a
                    // string.
                    foreach (var attribute in attributes)
                    {
                        if (driveCounterParams.ContainsKey(attribute.Key))
                        {
                            driveCounterParams[attribute.Key] = GetDisplayModeValueFromRawValue(attributes[attribute.Key], driveCounterParams[attribute.Key].ToString());
                        }
                }
            }
            }
            return driveCounterParams;
        }

        private Dictionary<string, object> ReadParamsOffline(Dictionary<string, IAttribute> attributes)
        {
            Dictionary<string, object> driveCounterParams = new Dictionary<string, object>();
                
            // Every counter code from GetAttributes whose RAM attribute exists is included; codes
            // missing from the RAM configuration are left out.
            if (attributes != null && attributes.Count > 0)//input validation
            {
                foreach (var attribute in attributes)
                {
                    if (attribute.Value != null)
                    {
                            driveCounterParams.Add(attribute.Key, GetDisplayModeValue(attribute.Value));
                        }
                    }
                }
			
				return driveCounterParams;
        }

        private Dictionary<string, IAttribute> GetAttributes()
        {
            // add attributes 
            return new Dictionary<string, IAttribute>()
            {
              {"PTHI", GetAttribute("PTHI")},
              {"GTHI", GetAttribute("GTHI")},
              {"KTHI", GetAttribute("KTHI")}, 
              {"RTHI", GetAttribute("RTHI")}, 
              {"LTHI", GetAttribute("LTHI")}, 
              {"NSMI", GetAttribute("NSMI")},
            };
        }

        /// <summary>
        /// Returns the Value attribute of the RAM parameter with that code, or null when the
        /// configuration has no such parameter.
        /// </summary>
        private IAttribute GetAttribute(string paramCode)
        {
            IAttribute attribute = null;
            if (ramConfiguration.GetParameter(paramCode) != null)
            {
                attribute = ramConfiguration.GetParameter(paramCode).GetAttribute(AttributeTypes.Value);
            }
            return attribute;

        }
                
        /// <summary>
        /// Asks the parameters manager service for the attribute's display value. A null attribute,
        /// or a null or empty service result, gives an empty string.
        /// </summary>
        private string GetDisplayModeValue(IAttribute attribute)
        {
            if (attribute != null)
            {
                object[] args = kernel.ServicesManager.ExecuteInternalService(
                 PARAMETER_MANAGER_SERVICE,
                     new object[]
                {
                    PMServicesType.GetAttributeDisplayModeValue,
                    attribute
                });
                if (args != null && args.Length > 0 && args[0] != null)
                {
                    return args[0].ToString();
                }

            }
            return string.Empty;
        }

        /// <summary>
        /// Converts a raw value read from the drive to its display form through the parameters
        /// manager service. Exceptions from the service are swallowed and, like a null or empty
        /// result, leave the raw string unchanged.
        /// </summary>
        private string GetDisplayModeValueFromRawValue(IAttribute attribute, string rawValue)
        {
            string returnAttribValue = rawValue;

            if (attribute != null)
            {
                object[] args;
                try
                {
                    args = kernel.ServicesManager.ExecuteInternalService(
                   PARAMETER_MANAGER_SERVICE,
                       new object[]
                    {
                    PMServicesType.ConvertRawValueToDisplayableValueFromAnyAttribute,
                    attribute,
                    rawValue
                    });
                }
                catch (Exception)
                {
                    args = null;
                }
                if (args != null && args.Length > 0)
                {
                    returnAttribValue = (string)args[0];
                }

            }
            return returnAttribValue;
        }
		#endregion
 	}
}
