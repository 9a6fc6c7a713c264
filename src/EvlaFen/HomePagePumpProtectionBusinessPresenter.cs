/*
 * Presents a set of enumerated drive parameters chosen by the GUI and runs the panel's global
 * Apply and Cancel actions. The GUI sends a list of parameter codes through an Initialize set info
 * or action. Each code's RAM Value attribute is linked through Linker, and the enumeration code of
 * its current displayed value is stored in _parameters. Later link notifications reread the
 * attribute and push a SetControlValue event. Apply and Cancel run synchronous services of the
 * system device, and changes of the editing and synchronized attributes become button state and
 * visibility events.
 */
#region Using Directives
    using System;
    using System.Collections.Generic;
    using GUIDeviceLibrary.SketchView;
    using KernelInterfaces.Techno;
    using ParametersManager.Architecture;
    using ParametersManager.Valorizations.Configurations;
    using ParametersManager.Valorizations.Parameters;
    using ParametersManager.Valorizations.Attributes;
    using ParametersManager.Valorizations.Attributes.Enum;
    using UIMessagesLibrary.UISpecificMessages;
    using CalveRen;
    using static CalveRen.MessageIds.Actions;
	using RENLAVO.SysDev.Architecture;
    using ParametersManager.Valorizations;
using ParametersManager.Services;
    using System.Linq;    
#endregion

namespace EvlaFen
{
    /// <summary>
    /// Implementation of SketchView Business Presenter.
    /// </summary>
    partial class HomePagePumpProtectionBusinessPresenter : SketchViewBaseBusinessPresenter
    {
        #region Fields
        /// <summary>
        /// Code value per parameter code, filled by Initialize and returned by the Initialize
        /// action; UpdateOnValueChange sends new values to the GUI without updating this map.
        /// </summary>
        private readonly Dictionary<string, PumpProtectionInfo> _parameters = new Dictionary<string, PumpProtectionInfo>();
        /// <summary>
        /// Scratch fields overwritten on each parameter lookup in Initialize and
        /// UpdateOnValueChange; they hold the last parameter processed.
        /// </summary>
        public IParameter Parameter;
        public IConfiguration ramConfiguration;
        public IAttribute valueAttribute;
        public IEnumerableAttribute EnumValAttribute;
        /// <summary>
        /// Last list passed to Initialize, stored before its null check; ReleasePresenter
        /// unregisters links for these codes.
        /// </summary>
        private List<string> ListOfParams;
        private ParametersManagerBrick _devicePm;  
		private const string DeviceModuleElementId = "#DEV#Drive#DeviceModule.CD.ParameterModel";
        public const string SystemDevicePath = "SystemDeviceModule#SystemDeviceModule.DD.SystemDevice";
        public const string IsEditingAttribuePath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#IsEditing";
        private const string EnvironmentModuleElementId = "#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
		private const string SynchronizedPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value";
        private DeviceBrick _systemDevice;
        private IAttribute _isEditingAttr;
        private const string SynchronizedAttributeEnumYes = "YES";
        private IAttribute _synchronizedAttribute;
        /// <summary>
        /// Combined with the synchronized state: action buttons are shown only when both hold.
        /// </summary>
        private bool _isDirectMode;

        #endregion
        
        #region Public methods

        /// <summary>
        /// Gets the treatment of current request.
        /// </summary>
        /// <param name="request">Current request</param>
        /// <returns>UiResponseMessage for response</returns>
        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            // Dispatches by request type in this order: set info, get info, then perform action.
            // Any other request gets null.
            UiResponseMessage responseMessage = null;
            SetInfoRqst setInfoRequest;

            if ((setInfoRequest = request as SetInfoRqst) != null)
            {
                responseMessage = SetInfoIdValue(setInfoRequest.InfoId, setInfoRequest.Value);
            }
            else
            {
                GetInfoRqst getInfoRequest;
                if ((getInfoRequest = request as GetInfoRqst) != null)
                {
                    // These two infos are answered by the base presenter's implementation, because
                    // the override below handles only GetInitialStateOfActions.
                    if (getInfoRequest.InfoId == "IsPS3FDT" || getInfoRequest.InfoId == "IsOnline")
                    {
                        responseMessage = base.GetInfoIdValue(getInfoRequest.InfoId);
                    }
                    else
                    {
                        responseMessage = GetInfoIdValue(getInfoRequest.InfoId);
                    }
                }
                else
                {
                    PerformActionRqst performActionRequest;
                    if ((performActionRequest = request as PerformActionRqst) != null)
                    {
                        responseMessage = PerformAction(performActionRequest.ActionId, performActionRequest.Arguments);
                    }
                }
            }

            return responseMessage;
        }

        public override bool ReleasePresenter()
        {
            // Unregisters one link per code in the latest list; the link keys are the parameter
            // codes registered in Initialize.
            if (ListOfParams != null)
            {
                foreach (var currentparam in ListOfParams)
                {

                    Linker.UnRegisterLink(currentparam);
                }
            }
            if (_synchronizedAttribute != null)
            {
                _synchronizedAttribute.ValueChanged -= SynchronizedAttributeValueChanged;
            }
            if (_isEditingAttr != null)
            {
                _isEditingAttr.ValueChanged -= IsEditingAttrValueChanged;
            }
            return base.ReleasePresenter();
        }

        #endregion
        #region Private methods
        /// <summary>
        /// Gets the treatment of set info.
        /// </summary>
        /// <param name="infoId">current Id</param>
        /// <param name="newValue">new value of current interface item</param>
        /// <returns>>UiResponseMessage for response</returns>
        private UiResponseMessage SetInfoIdValue(string infoId, object newValue)
        {
            SetInfoRsp responseMessage = new SetInfoRsp(panelId) { InfoId = infoId };
            // Only Initialize is handled, and a Value that is not a List<string> makes Initialize
            // return false. Other ids get a response with Success unset.
            if (infoId == "Initialize")
            {
                responseMessage.Success = Initialize(newValue as List<string>);
            }
            return responseMessage;
        }
        
        /// <summary>
        /// Gets the treatment of get info.
        /// </summary>
        /// <param name="infoId">current Id</param>
        /// <returns>UiResponseMessage for response</returns>
        protected override UiResponseMessage GetInfoIdValue(string infoId)
        {
            // Precondition check
            if (string.IsNullOrEmpty(infoId)) return null;

            // Treatment of getting info
            GetInfoRsp responseMessage = new GetInfoRsp(panelId) { InfoId = infoId };
            // Any other id gets a response with Value unset.
            if (infoId == "GetInitialStateOfActions")
            {
                responseMessage.Value = GetInitialStateOfActions();
            }

            return responseMessage;
        }

		/// <summary>
		/// Links each code's RAM Value attribute to the presenter and records the code value of
		/// enumerated attributes. It returns true if at least one code has an enumerable Value
		/// attribute; for example, [A, B] where only B is enumerable gives true with one stored
		/// entry. Non-enumerable attributes are still linked. A code seen before keeps its first
		/// stored value.
		/// </summary>
		private bool Initialize(List<string> paramList)
        {
            bool result = false;
            ListOfParams = paramList;
            // Precondition check
            if (paramList == null)
                return false;


            foreach (var param in paramList)
            {
                ramConfiguration = _devicePm.GetModel("DeviceParameters").GetConfiguration("RAM");
                if (ramConfiguration != null)
                {
                    Parameter = ramConfiguration.GetParameter(param);
                    if (Parameter != null)
                    {
                        valueAttribute = Parameter.GetAttribute(AttributeTypes.Value);
                        if (valueAttribute != null)
                        {

                            // The link key is the parameter code, which comes back as objectId in
                            // NotificationLinkedDataHasChanged; the target is the attribute's PM
                            // id and path joined by a bar.
                            Linker.RegisterLink(param, string.Concat(valueAttribute.PMId.ToString(), "|", valueAttribute.Path));
                            EnumValAttribute = valueAttribute as IEnumerableAttribute;
                            if (EnumValAttribute != null)
                            {
                                var cmdType = string.Empty;
                                // Stores the enumeration code of the displayed value rather than
                                // the displayed text.
                                cmdType = EnumValAttribute.GetCodeValueFromDisplayedValue(valueAttribute.AsDisplayedValue()); 
                                result = true;
                                if (!_parameters.ContainsKey(param))
                                {
                                    PumpProtectionInfo pump = new PumpProtectionInfo
                                    {
                                        ParameterCode = param,
                                        Value = cmdType
                                    };

                                _parameters.Add(param, pump);
                            }
                        }
                    }
                }
            }
            }
            return result;
        }

        /// <summary>
        /// newValue is only checked for null; UpdateOnValueChange rereads the value from the
        /// attribute itself.
        /// </summary>
        public override void NotificationLinkedDataHasChanged(object objectId, object newValue)
        {
            if (newValue != null && objectId != null)
            {
                string paramName = objectId.ToString();
                UpdateOnValueChange(paramName, newValue);
            }

        }

        /// <summary>
        /// Resolves the code again in the RAM configuration and sends its current code value as a
        /// SetControlValue event. Codes without an enumerable Value attribute produce no event.
        /// </summary>
        private void UpdateOnValueChange(string paramname, object newValue)
        {
            ramConfiguration = _devicePm.GetModel("DeviceParameters").GetConfiguration("RAM");
            if (ramConfiguration != null)
            {
                Parameter = ramConfiguration.GetParameter(paramname);
                if (Parameter != null)
                {
                    valueAttribute = Parameter.GetAttribute(AttributeTypes.Value);
                    if (valueAttribute != null)
                    {

                        EnumValAttribute = valueAttribute as IEnumerableAttribute;
                        if (EnumValAttribute != null)
                        {
                            var cmdType = string.Empty;
                            cmdType = EnumValAttribute.GetCodeValueFromDisplayedValue(valueAttribute.AsDisplayedValue());
                            PumpProtectionInfo pump = new PumpProtectionInfo
                            {
                                ParameterCode = paramname,
                                Value = cmdType
                            };
                            // send info to HMI
                            SendInfoToHmi("SetControlValue", pump);    
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Method to send information to HMI (set new command type value)
        /// </summary>
        /// <param name="infoId">identifier of the information sent</param>
        /// <param name="newValue">value sent</param>
        protected void SendInfoToHmi(string infoId, object newValue)
        {
            EventInfo eventMessage = new EventInfo(panelId) { InfoId = infoId, Value = newValue };
            NotifyHMIEventOccured(new UiEventMessage[] { eventMessage });
        }

        /// <summary>
        /// Gets the treatment of perform action.
        /// </summary>
        /// <param name="actionId">current Id</param>
        /// <param name="arguments">current list of info</param>
        /// <returns>>UiResponseMessage for response</returns>
        private UiResponseMessage PerformAction(string actionId, object arguments)
        {
            // Success starts false and neither branch sets it, so results travel in Result.
            PerformActionRspExt performActionResponse = new PerformActionRspExt(panelId) { Success = false };
            switch (actionId)
            {
                case "Initialize":
                    var paramList = arguments as List<string>;
                    if (paramList != null)
                    {
                        Initialize(paramList);
                     }
                    // Returns the whole accumulated map, including entries from earlier calls,
                    // even when the argument is not a string list.
                    performActionResponse.Result = _parameters;
                    break;
                case "ExecuteGlobalAction":
                    // Result holds a nested response whose Success reflects the action outcome.
                    performActionResponse.Result = ExecuteAction(actionId, arguments);
                    break;
            }

            return performActionResponse;
        }
        /// <summary>
        /// Unboxes arguments to GlobalActions, so a value of another type throws
        /// InvalidCastException. Cancel succeeds when the service's first element parses as true;
        /// otherwise the second element becomes Result. When the Cancel service is missing or
        /// returns other than two elements, and for any other action, Success stays true.
        /// </summary>
        private PerformActionRspExt ExecuteAction(string actionId, object arguments)
        {
            PerformActionRspExt performActionRsp = new PerformActionRspExt(panelId) {Success = true};
            if (actionId == "ExecuteGlobalAction")
            {
                GlobalActions action = (GlobalActions)arguments;
                if (action == GlobalActions.Cancel)
                {
                    object[] result = ExecuteCancelAction();
                    if (result != null && result.Length == 2)
                    {
                        bool isCancelActionSuccessfull;
                        // TryParse leaves false when the text is not a boolean, which counts as a
                        // failed cancel.
                        bool.TryParse(result[0].ToString(), out isCancelActionSuccessfull);

                        if (isCancelActionSuccessfull)
                        {
                            performActionRsp.Success = true;
                        }
                        else
                        {
                            performActionRsp.Success = false;
                            performActionRsp.Result = result[1];
                        }
                    }
                }
                else if (action == GlobalActions.Apply)
                {
                    performActionRsp.Success = ExecuteApplyAction();
                }
            }
            return performActionRsp;
        }

        /// <summary>
        /// Runs the OK service only when the system device exposes it, and discards its result.
        /// </summary>
        private void ExecuteOkAction()
        {
            if (_systemDevice != null &&
                _systemDevice.SynchronousServiceExists("OKActionService"))
            {
                _systemDevice.ExecuteSynchronousDeviceService("OKActionService", null);
            }
        }
        private object[] ExecuteCancelAction()
        {
            object[] result = null;

            if (_systemDevice != null &&
                _systemDevice.SynchronousServiceExists("CancelActionService"))
            {
                result = _systemDevice.ExecuteSynchronousDeviceService("CancelActionService", null);
            }

            return result;
        }

        /// <summary>
        /// Apply succeeds only if the service exists, initializes and returns true first, and the
        /// IsEditing flag was set and is then cleared to false. For example, a service that returns
        /// true while IsEditing is already false gives false.
        /// </summary>
        private bool ExecuteApplyAction()
        {
            bool result = false;
            if (_systemDevice != null &&
                _systemDevice.SynchronousServiceExists("ApplyActionService")
                && _systemDevice.InitSynchronousDeviceService("ApplyActionService", null))
            {
                //Apply and Switch Back
                object[] applyResult = _systemDevice.ExecuteSynchronousDeviceService("ApplyActionService", null);

                if (applyResult != null && applyResult.Length > 0)
                {
                    // Throws InvalidCastException if the first element is not a boolean.
                    result = (bool)applyResult[0];
                    if (result)
                    {
                        if (_systemDevice.extraDataParametersManager != null)
                        {
                            var isEditingAttr = _systemDevice.extraDataParametersManager.GetAttribute(IsEditingAttribuePath);
                            if (isEditingAttr != null && isEditingAttr.AsBoolean())
                            {
                                // After a successful apply, the result becomes whether the
                                // attribute accepted the change to false.
                                result = isEditingAttr.ChangeFrom(this, false);
                             }
                             else
                             {
                                result = false;
                         }
                        }

                        else
                        {
                            result = false;
                         }
                    }
                }
            }
            return result;
        }
        

        /// <summary>
        /// Mirrors the editing flag as the Apply button state; a null attribute sends nothing.
        /// </summary>
        private void IsEditingAttrValueChanged(object sender, IAttribute attribute)
        {
            if (attribute != null)
            {
                EventInfo eventMessage = new EventInfo(panelId)
                {
                    InfoId = "SetApplyActionState",
                    Value = attribute.AsBoolean()
                };
                NotifyHMIEventOccured(new UiEventMessage[] { eventMessage });
            }
        }

        /// <summary>
        /// Unlike the editing handler, a null attribute still sends an event, carrying false.
        /// </summary>
        private void SynchronizedAttributeValueChanged(object sender, IAttribute attribute)
        {
            bool isOnline = false;
            if (attribute != null)
            {
                isOnline = attribute.AsString() == SynchronizedAttributeEnumYes;
                isOnline = isOnline && _isDirectMode;
            }
            EventInfo eventMessage = new EventInfo(panelId)
            {
                InfoId = "SetActionButtonsVisibility",
                Value = isOnline
            };
            NotifyHMIEventOccured(new UiEventMessage[] { eventMessage });
        }

        /// <summary>
        /// Cancel is always reported enabled; Apply appears only when the editing attribute is set,
        /// and then carries its current value.
        /// </summary>
        private Dictionary<GlobalActions, bool> GetInitialStateOfActions()
        {
            Dictionary<GlobalActions, bool> initialStates = new Dictionary<GlobalActions, bool>();

            if (_isEditingAttr != null)
            {
                initialStates.Add(GlobalActions.Apply, _isEditingAttr.AsBoolean());
            }
            initialStates.Add(GlobalActions.Cancel, true);
                
        return initialStates;
        }
    #endregion
        }
}
