#region NameSpaces

using System;
using System.Collections.Generic;
using System.Globalization;

using CommonDtmShared.Common;
using RENLAVO.SysDev.Architecture;
using CalveRen;
using GUIDeviceLibrary.SketchView;
using KernelInterfaces;
using KernelInterfaces.Techno;
using ParametersManager.Architecture;
using ParametersManager.Services;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Attributes.Enum;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;
using UIMessagesLibrary.UISpecificMessages;

#endregion // NameSpaces

namespace EvlaFen.Services.DriveReports
{
    /// <summary>
    /// This Class acts as a sub-class for the MntReportBusiness. This has all the methods to read data, write data and clear data
    /// </summary>
    public class MntReportBasePageBusiness : SketchViewBaseBusinessPresenter
    {
        #region Constants
        private const string DeviceModuleElementId = "#DEV#Drive#DeviceModule.CD.ParameterModel";
        public const string SystemDevicePath = "SystemDeviceModule#SystemDeviceModule.DD.SystemDevice";
        private const string ParameterManagerBrickPath = "DEV#Drive#DeviceModule.CD.ParameterModel";
        private const String Value = "Value";
        private const String PARAMETER_MANAGER_SERVICE = "ParametersManagerServices";

        #endregion // Constants

        #region Fields
        private DeviceBrick systemDevice;
        private ParametersManagerBrick _devicePm;
        protected IModel DeviceModel;
        private IConfiguration _mntReportConfiguration;
        private IConfiguration _ramConfiguration;
        protected Dictionary<String, MntReportControlInfo> SketchviewControlsInfo;
        private IList<IParameter> _parameters;
        private MntReportReadParams readParamsObj;
        #endregion // Fields

        #region Methods

        /// <summary>
        /// Method called by the IHM when the presenter is initialized
        /// </summary>
        /// <param name="panelId"></param>
        /// <returns></returns>
        public override bool InitializePresenter(string panelId)
        {
            if (kernel == null)
            {
                return false;
            }

            bool success = true;
            this.panelId = panelId;

            // Recovery of ParametersManagerBrick
            var pmBrick = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(kernel.DomainId + DeviceModuleElementId);
            var systemDevicePath = kernel.DomainId + "#" + SystemDevicePath;
            systemDevice = kernel.ElementsProvider.GetElement<DeviceBrick>(systemDevicePath);
            // Both the parameter manager and the system device must exist for this to succeed.
            // Even so, the read helper is built and the base class is still initialised either
            // way.
            if (pmBrick != null && systemDevice != null)
            {
                _devicePm = pmBrick;
            }
            else
            {
                success = false;
            }

            readParamsObj = new MntReportReadParams(kernel);
            readParamsObj.Initialize();
            // The non-short-circuit & makes sure base initialisation always runs, even after a
            // local failure.
            return success & base.InitializePresenter(panelId);
        }

        #region Request-Response mechanism methods

        /// <summary>
        /// Perform the 'Get' action associated with the request (filling "Response" message based on "Request" message)
        /// </summary>
        /// <param name="request">The message to analyse</param>
        /// <returns>The message with response value (and having potentially processed the action in an asynchronous way)</returns>
        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            UiResponseMessage response = null;

            var getInfoRequest = request as GetInfoRqst;
            if (getInfoRequest != null)
            {
                response = this.GetInfoIdValue(request, getInfoRequest.InfoId);
            }
            else
            {
                var setInfoRequest = request as SetInfoRqst;
                if (setInfoRequest != null)
                {
                    response = this.SetInfoIdValue(request, setInfoRequest.InfoId, setInfoRequest.Value);
                }
                else
                {
                    var actionRequest = request as PerformActionRqst;
                    if (actionRequest != null)
                    {
                        response = this.PerformAction(actionRequest.ActionId, actionRequest.Arguments);
                    }
                    else
                    {
                        response = base.TreatCurrentRequest(request);
                    }
                }
            }

            return response;
        }

        #endregion // Request-Response mechanism methods

        /// <summary>
        /// Method to Release all the events and fields in the Presenter
        /// </summary>
        /// <returns></returns>
        public override bool ReleasePresenter()
        {
            if (_parameters != null)
            {
                foreach (var parameter in _parameters)
                {
                    // Handlers are detached only from each parameter's Value attribute, which
                    // matches where GetInitialData attached them.
                    var attribute = parameter.GetAttribute(Value);
                    if (attribute != null)
                    {
                        attribute.ValueChanged -= this.OnAttributeValueChanged;
                    }
                }

                _parameters.Clear();
                _parameters = null;
            }

            _mntReportConfiguration = null;
            _ramConfiguration = null;
            // An empty dictionary is left in place rather than set to null. Both states stop
            // change handling only when it is null.
            if (SketchviewControlsInfo != null && SketchviewControlsInfo.Count > 0)
            {
                SketchviewControlsInfo.Clear();
                SketchviewControlsInfo = null;
            }

            if (readParamsObj != null)
            {
                // This runs even when no parameters were loaded, because the read helper is
                // created in InitializePresenter regardless of how that ends.
                readParamsObj.UnbindEventHandlers();
            }

            return base.ReleasePresenter();
        }

        #region Get and SET

        /// <summary>
        /// Handles the GetInfoIdValue method request
        /// </summary>
        /// <param name="request">UiRequestMessage</param>
        /// <param name="infoId">The string indicating which value is requested</param>
        /// <returns>UIResponseMessage</returns>
        protected UiResponseMessage GetInfoIdValue(UiRequestMessage request, string infoId)
        {
            GetInfoRsp msgFilled = new GetInfoRsp(this.panelId) { InfoId = infoId };

            switch (infoId)
            {
                case "InitData":
                    {
                        msgFilled.Value = this.GetInitialData();
                        break;
                    }

                default:
                    {
                        // Unknown ids fall to the base presenter. If its response is not a
                        // GetInfoRsp, null is returned.
                        msgFilled = base.TreatCurrentRequest(request) as GetInfoRsp;
                        break;
                    }
            }

            return msgFilled;
        }

        /// <summary>
        /// Handles the SetInfoIdValue method request
        /// </summary>
        /// <param name="request">UiRequestMessage</param>
        /// <param name="infoId">The string indicating which value is set</param>
        /// <param name="newValue">The object containing the new value of the info transmitted</param>
        /// <returns>UIResponseMessage</returns>
        private UiResponseMessage SetInfoIdValue(UiRequestMessage request, string infoId, object newValue)
        {
            SetInfoRsp msgFilled = new SetInfoRsp(this.panelId) { InfoId = infoId };

            switch (infoId)
            {
                case "Initialize":
                    {
                        // A value that is not a dictionary arrives as null, which InitializeDer
                        // rejects by returning false.
                        msgFilled.Success = this.InitializeDer(newValue as Dictionary<string, MntReportControlInfo>);
                        break;
                    }

                case "RestorePreviouslyValidatedNumericValue":
                    {
                        var controlInfo = newValue as MntReportControlInfo;
                        // When the argument is the wrong type, Success keeps its default value of
                        // the response and nothing is restored.
                        if (controlInfo == null)
                        {
                            break;
                        }

                        RestorePreviouslyValidatedNumericValue(controlInfo);
                        msgFilled.Success = true;
                        break;
                    }

                default:
                    {
                        msgFilled = base.TreatCurrentRequest(request) as SetInfoRsp;
                        break;
                    }
            }

            return msgFilled;
        }

        /// <summary>
        /// Handles the PerformAction method request
        /// </summary>
        /// <param name="actionId">The string indicating which action to perform</param>
        /// <param name="arguments">Additionnal arguments used by the action (depends on actionId, can be null)</param>
        /// <returns>UIResponseMessage</returns>
        private UiResponseMessage PerformAction(string actionId, object arguments)
        {
            var response = new PerformActionRspExt(panelId) { Success = false };

            var controlInfor = arguments as MntReportControlInfo;

            // Only WriteEditModeValue is handled. It needs an array of exactly three items:
            // control info, force write and writable. Any other action or shape returns Success
            // false with no result.
            if (controlInfor == null && actionId == "WriteEditModeValue")
            {
                var operandes = arguments as object[];

                if (operandes != null && operandes.Length == 3)
                {
                    controlInfor = operandes[0] as MntReportControlInfo;

                    // Only the second item is type-checked. A third item that is not a bool throws
                    // InvalidCastException when unboxed.
                    if ((controlInfor != null) && (operandes[1] is bool))
                    {
                        response.Result = WriteEditModeValue(controlInfor, (bool) operandes[1], (bool)operandes[2]);
                    }
                    else
                    {
                        response.Result = null;
                    }
                }
                else
                {
                    response.Result = null;
                }
            }

            return response;
        }

        /// <summary>
        /// This method processes the value set via setInfo and stores the
        /// modifications into the value holder
        /// </summary>
        /// <param name="controlInfo">ControlInfo object</param>
        /// <param name="forceWrite">boolean value indicating whether if force write request or not</param>
        /// <param name="isWritable">boolean value indicating whether if writable request or not</param>
        public object WriteEditModeValue(MntReportControlInfo controlInfo, bool forceWrite, bool isWritable)
        {
            var status = false;

            // Getting parameter Value attribute
            var valueAttribute = GetAttributeOfParameterFromConfig(_mntReportConfiguration, controlInfo.ParameterCode, Value);
            // Writes go only to the maintenance report configuration. A parameter found only in
            // RAM is not written, and false is returned.
            if (valueAttribute != null)
            {
                // Setting value
                var newValue = Convert.ToString(controlInfo.Value, CultureInfo.InvariantCulture);
                // Values are always turned into strings with the invariant culture, so decimal
                // points are not altered by the user's locale.
                status = valueAttribute.ChangeFromDisplayedString(this, newValue, true);
            }

            // User defined date attribute
            if (controlInfo.OptValueControlType == ValueControlType.DateTimeControl && controlInfo.OptValue != null)
            {
                // Writing to the date happens after writing to the value. When both are written,
                // the result reflects only the date write, and a failed value write is hidden by a
                // successful date write.
                var dateAttribute = GetAttributeOfParameterFromConfig(_mntReportConfiguration, controlInfo.ParameterCode, "Date");
                if (dateAttribute != null)
                {
                    var newValue = Convert.ToString(controlInfo.OptValue, CultureInfo.InvariantCulture);
                    status = dateAttribute.ChangeFromDisplayedString(this, newValue, true);
                }
            }

            return status;
        }

        #endregion Get and SET 

        #region Service handlers

        /// <summary>
        /// This method is called on script service InitializeDer from the IHM
        /// </summary>
        /// <param name="controlsInfo">Dictionary of MntReportControlInfo</param>
        private bool InitializeDer(Dictionary<string, MntReportControlInfo> controlsInfo)
        {
            if (controlsInfo == null)
            {
                return false;
            }

            bool result = false;
            var deviceModuleId = kernel.DomainId + DeviceModuleElementId;
            var pmBrick = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(deviceModuleId);
            // pmBrick is fetched again without a null check; if the element is missing, this line
            // throws NullReferenceException instead of returning false.
            DeviceModel = pmBrick.GetModel("DeviceParameters");

            if (DeviceModel != null)
            {
                _mntReportConfiguration = DeviceModel.GetConfiguration("MaintenanceReportCfg");
                _ramConfiguration = DeviceModel.GetConfiguration("RAM");
                SketchviewControlsInfo = controlsInfo;

                // This empty list is only the target for GetParameters, which adds to _parameters
                // and returns the same list.
                if (_parameters == null)
                {
                    _parameters = new List<IParameter>();
                }

                // GetParameters appends and never clears. A second Initialize without a release in
                // between adds duplicates; GetInitialData still subscribes once per attribute.
                this._parameters = GetParameters();
                result = true;
            }

            return result;
        }

        /// <summary>
        /// This method gets the parameters from the ParameterCode
        /// </summary>
        /// <returns></returns>
        private IList<IParameter> GetParameters()
        {
            foreach (var controlsInfo in SketchviewControlsInfo)
            {
                if (!String.IsNullOrEmpty(controlsInfo.Value.ParameterCode))
                {
                    if (_mntReportConfiguration != null)
                    {
                        IParameter mntReportParameter = _mntReportConfiguration.GetParameter(controlsInfo.Value.ParameterCode);
                        if (mntReportParameter != null)
                        {
                            _parameters.Add(mntReportParameter);
                        }
                        else
                        {
                            // The RAM fallback is only tried when the maintenance report
                            // configuration exists. Codes found in neither configuration are
                            // skipped silently.
                            IParameter ramParameter = _ramConfiguration.GetParameter(controlsInfo.Value.ParameterCode);
                            if (ramParameter != null)
                            {
                                _parameters.Add(ramParameter);
                            }
                        }
                    }
                }
            }
            return _parameters;
        }

        /// <summary>
        /// This method returns the corresponding attribute from the configuration received as parameter
        /// </summary>
        /// <param name="configuration">Configuration</param>
        /// <param name="parameterId">Parameter ID</param>
        /// <param name="attributeId">Attribute ID</param>
        /// <returns>IAttribute</returns>
        private IAttribute GetAttributeOfParameterFromConfig(IConfiguration configuration, string parameterId, string attributeId)
        {
            if (!string.IsNullOrEmpty(parameterId) && !string.IsNullOrEmpty(attributeId))
            {
                IParameter parameter;
                if (configuration != null && (parameter = configuration.GetParameter(parameterId)) != null)
                {
                    return parameter.GetAttribute(attributeId);
                }
            }

            return null;
        }

        /// <summary>
        /// This method get the initial data from the configuration
        /// </summary>
        /// <returns>Sketchview control infors</returns>
        private Dictionary<string, MntReportControlInfo> GetInitialData()
        {
            var dictControlInfo = new Dictionary<string, MntReportControlInfo>();
            // Null, not an empty dictionary, tells the screen that InitializeDer has not run or
            // found no parameters.
            if (this._parameters == null || this._parameters.Count == 0)
            {
                return null;
            }

            // The auto-fill parameters are read before any values are taken, so the values filled
            // in below reflect that read.
            readParamsObj.ReadAutoFillParameters();

            foreach (var parameter in this._parameters)
            {
                // The maintenance report configuration is searched first and RAM second, the same
                // order GetParameters uses to collect them.
                var valueAttribute = GetAttributeOfParameterFromConfig(_mntReportConfiguration, parameter.Id, Value);
                if (valueAttribute == null)
                {
                    valueAttribute = GetAttributeOfParameterFromConfig(_ramConfiguration, parameter.Id, Value);
                }
                if (valueAttribute != null)
                {
                    foreach (var keyValuePair in SketchviewControlsInfo)
                    {
                        if (keyValuePair.Value.ParameterCode == parameter.Id)
                        {
                            MntReportControlInfo controlInfoToUpdate = keyValuePair.Value;
                            if (keyValuePair.Value.OptValueControlType == ValueControlType.DateTimeControl)
                            {
                                var datevalueAttribute = GetAttributeOfParameterFromConfig(_mntReportConfiguration, parameter.Id, "Date");
                                // A RAM-only parameter, or one without a Date attribute in the
                                // maintenance report configuration, leaves OptValue as it is.
                                if (datevalueAttribute != null)
                                {
                                    controlInfoToUpdate.OptValue = datevalueAttribute.AsDisplayedValue();
                                }
                            }
                            // The control info is updated in place in SketchviewControlsInfo, so
                            // the same object is both returned here and later pushed by change
                            // events.
                            UpdateValue(ref controlInfoToUpdate, valueAttribute);
                            // The handler is removed before it is added, so reading initial data
                            // again, or several controls sharing this parameter, leave a single
                            // subscription for ReleasePresenter to remove.
                            valueAttribute.ValueChanged -= this.OnAttributeValueChanged;
                            valueAttribute.ValueChanged += this.OnAttributeValueChanged;
                            // Update dictionary
                            if (dictControlInfo.ContainsKey(parameter.Id))
                                dictControlInfo[parameter.Id] = controlInfoToUpdate;
                            else dictControlInfo.Add(parameter.Id, controlInfoToUpdate);
                        }
                    }
                }
            }

            return dictControlInfo;
        }

        /// <summary>
        /// This method called on the IAttribute value change
        /// </summary>
        /// <param name="sender">Object transmitting the current message</param>
        /// <param name="attribute">Attribute that trigerred the event</param>
        private void OnAttributeValueChanged(Object sender, IAttribute attribute)
        {
            if (SketchviewControlsInfo != null)
            {
                foreach (var keyValuePair in SketchviewControlsInfo)
                {
                    // Only the first control whose code matches the changed attribute's parameter
                    // is refreshed, because the loop breaks after it. Other controls on the same
                    // parameter are not updated.
                    if (keyValuePair.Value.ParameterCode == attribute.Parent.Id)
                    {
                        MntReportControlInfo controlInfo;
                        // The key comes straight from this enumeration, so the lookup succeeds. It
                        // also avoids reusing the loop variable's value.
                        if (!SketchviewControlsInfo.TryGetValue(keyValuePair.Key, out controlInfo))
                        {
                            break;
                        }
                        UpdateOnValueChange(controlInfo);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// This method is differentiate the behaviour of the Value on UpdateOnValueChanged 
        /// </summary>
        /// <param name="controlInfo">ControlInfo object</param>
        private void UpdateOnValueChange(MntReportControlInfo controlInfo)
        {
            // Getting attribute
            var valueAttribute = GetAttributeOfParameterFromConfig(_mntReportConfiguration, controlInfo.ParameterCode, Value);
            if (valueAttribute == null)
            {
                valueAttribute = GetAttributeOfParameterFromConfig(_ramConfiguration, controlInfo.ParameterCode, Value);
            }
            if (valueAttribute != null)
            {
                // Updating value
                UpdateValue(ref controlInfo, valueAttribute);
                // The refreshed control info is pushed to the screen as an event and is not
                // returned to a request.
                this.SendInfoToHmi("SetControlValue", controlInfo);
            }
        }

        /// <summary>
        /// Method called to send Event Info to the IHM
        /// </summary>
        /// <param name="infoId">The string indicating which value is requested</param>
        /// <param name="newValue">The object containing the new value of the info transmitted</param>
        protected void SendInfoToHmi(string infoId, object newValue)
        {
            var infoEvent = new EventInfo(this.panelId)
            {
                InfoId = infoId,
                Value = newValue
            };

            // Event fired to update HMI
            this.NotifyHMIEventOccured(new UiEventMessage[] { infoEvent });
        }

        /// <summary>
        /// Method used to update the values of the specified attribute parameter from update On Value Change
        /// </summary>
        /// <param name="controlInfo">Existing controlInfoToUpdate</param>
        /// <param name="valueAttribute">Attribute of the parameter</param>
        private void UpdateValue(ref MntReportControlInfo controlInfo, IAttribute valueAttribute)
        {
            if (valueAttribute != null)
            {
                // Choice lists are filled only for combo box and button selection controls, and
                // only when the attribute is enumerable and its displayed values come back as an
                // IList of strings. In every other case EnumItems keeps whatever it held before.
                if (controlInfo.ValueControlType == ValueControlType.ComboboxControl || controlInfo.ValueControlType == ValueControlType.ButtonSelectionControl)
                {
                    var enumerableAttribute = valueAttribute as IEnumerableAttribute;
                    if (enumerableAttribute != null)
                    {
                        // The list is copied into a new Collection, so the control does not hold
                        // the attribute's own list.
                        var enumItemsList = enumerableAttribute.GetPossibleDisplayedValues() as IList<string>;
                        if (enumItemsList != null)
                        {
                            controlInfo.EnumItems = new System.Collections.ObjectModel.Collection<string>(enumItemsList);
                        }
                    }
                }

                // Override the value for PTH or RTH to display elapsed time in hh:mm:ss
                if (controlInfo.ParameterCode == "PTH" || controlInfo.ParameterCode == "RTH")
                {
                    // The displayed value must parse as a whole number of seconds for
                    // Convert.ToInt32; a null displayed value gives 0 and so "0:00:00", while text
                    // that is not an integer throws FormatException. For example 3725 is shown as
                    // 1:02:05.
                    controlInfo.Value = SecondsToTime(Convert.ToInt32(valueAttribute.AsDisplayedValue()));
                }
                else
                {
                    controlInfo.Value = GetDisplayModeValue(valueAttribute);
                }
            }
        }

        /// <summary>
        /// Convert seconds to hh:mm:ss
        /// </summary>
        /// <param name="seconds">Seconds to convert</param>
        /// <returns>Timespan representing the elapsed time</returns>
        private string SecondsToTime(int seconds)
        {
            // A negative count gives negative parts, e.g. -5 gives 0:00:-5.
            TimeSpan time = new TimeSpan(0, 0, seconds);
            return string.Format("{0:0}:{1:00}:{2:00}", (int)time.TotalHours, time.Minutes, time.Seconds);
        }

        /// <summary>
        /// Get the display value of the attribute
        /// </summary>
        /// <param name="attribute">attribute</param>
        /// <returns>Display value of the attribute</returns>
        private string GetDisplayModeValue(IAttribute attribute)
        {
            if (attribute != null)
            {
                // Converts '0000101' to '5' or 'i+j' to '1230'
                var returnValue = kernel.ServicesManager.ExecuteInternalService(PARAMETER_MANAGER_SERVICE, new object[]
                {
                    PMServicesType.AsDisplayedValue,
                    attribute
                });

                // The service result is used only when it is a non-empty array whose first item is
                // not null. Otherwise the control shows an empty string and no exception is
                // raised.
                if (returnValue != null && returnValue.Length != 0 && returnValue[0] != null)
                    return returnValue[0].ToString();
            }

            return string.Empty;
        }
        #endregion Service handlers


        /// <summary>
        /// This method call to restore the previous Numeric value from the current value
        /// </summary>
        /// <param name="controlInfo">MntReportControlInfo object</param>
        public void RestorePreviouslyValidatedNumericValue(MntReportControlInfo controlInfo)
        {
        }

#endregion //Methods
    }
}
