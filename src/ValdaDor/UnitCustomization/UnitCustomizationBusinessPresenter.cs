/*
 * Serves the unit customization panel's requests. A GetInfo "Initialize" request returns one entry
 * for each of SUTP and SUCU found as an enumerated value in the RAM configuration, with its
 * possible and selected displayed values, factory default and read-only flag. A SetInfo
 * "UpdateUnitsToModel" request writes the selected displayed values back to the matching RAM
 * parameters. It brackets those writes with parameter manager service calls on the system device
 * and, when the device reports Synchronized, also writes the changed parameters to the device.
 * InitializePresenter must run first, since it resolves the parameter manager, RAM configuration
 * and device bricks that both request paths use.
 */
using System;
using System.Collections.Generic;
using K = KernelInterfaces.Techno;
using UIMessagesLibrary;
using CommonDtmPresenter.Common;
using CfgData = ParametersManager.Valorizations.Configurations;
using PPrm = ParametersManager.Valorizations.Parameters;
using PAttr = ParametersManager.Valorizations.Attributes;
using ParmTmplts = CommonParameterTemplates;
using CommonDtmShared.UnitCustomization;
using KernelInterfaces.Techno;
using PA = ParametersManager.Architecture;
using SPC = ArchitectureLayer;
using RENLAVO.SysDev.Architecture;
using ParametersManager.Services;
using ArchitectureLayer.Services;
using ParametersManager.Valorizations.Attributes.Enum;

namespace ValdaDor.UnitCustomization
{
    /// <summary>
    /// Class that describes how to deal with the parameters of the unit customization panel.
    /// </summary>
    public class UnitCustomizationBusinessPresenter : GUILibraryInterfaces.UIPresenter.PSDialogBoxGenericPresenter
    {
        #region ATTRIBUTES

        #region [PRIVATE FIELDS]

        private PA.ParametersManagerBrick _devicePm;

        /// <summary>
        /// Appended to the kernel DomainId to locate the device parameter manager; unlike
        /// DeviceBrickPath it already begins with the separator.
        /// </summary>
        private const string DeviceModuleElementId = "#DEV#Drive#DeviceModule.CD.ParameterModel";

        /// <summary>
        /// Scratch fields overwritten on every loop iteration of Initialize and UpdateValueToModel;
        /// nothing relies on their values between requests.
        /// </summary>
        private PPrm.IParameter _parameter;
        private CfgData.IConfiguration _ramConfiguration;
        private PAttr.IAttribute _valueAttribute;
        private IEnumerableAttribute _enumValAttribute;

        /// <summary>
        /// Parameter names offered by the panel, in this order; a name missing from RAM or whose
        /// value is not enumerable is skipped silently by Initialize.
        /// </summary>
        readonly List<string> _paramsList = new List<string>() { "SUTP", "SUCU" };

        /// <summary>
        /// List which contains the units object to initialize the panel
        /// </summary>
        List<UnitCustomizationData> _initiliazeData;

        /// <summary>
        /// Stores unit info
        /// </summary>
        UnitCustomizationData _unitData;

        /// <summary>
        /// online offline mode.
        /// </summary>
        private RENLAVO.SysDev.Architecture.IDeviceBrick _deviceBrick;

        /// <summary>
        /// Synchronized flag taken from the system device's extra data; it stays null when no
        /// system device was found, which makes IsOnline false.
        /// </summary>
        private PAttr.IAttribute _isSynchroMode;
        private RENLAVO.SysDev.Architecture.IDeviceBrick _systemDevice;
        #endregion
        #endregion
        #region [Public Fields]
        /// <summary>
        /// InfoId values compared with exact, case-sensitive string equality in
        /// TreatCurrentExternalRequest.
        /// </summary>
        public const string InitializeString = "Initialize";
        public const string UpdateValueToModelString = "UpdateUnitsToModel";
        /// <summary>
        /// Joined to the DomainId with a '#' in InitializePresenter, whereas SystemDeviceBrickPath
        /// carries its own leading '#'.
        /// </summary>
        private const string DeviceBrickPath = "DEV#Drive#DeviceModule.DD.Device";
        private const string SystemDeviceBrickPath = "#SystemDeviceModule#SystemDeviceModule.DD.SystemDevice";

        #endregion
        #region [Private  Function]
        /// <summary>
        /// function for receiving the current message 
        /// </summary>
        /// <param name="request"></param> message request 
        /// <returns></returns> response
        public override K.UiResponseMessage TreatCurrentExternalRequest(K.UiRequestMessage request)
        {
            // Stays null for any other request type or InfoId, so an unrecognized request gets a
            // null response.
            K.UiResponseMessage response = null;
            if (request is UIMessagesLibrary.UISpecificMessages.SetInfoRqst)
            {
                UIMessagesLibrary.UISpecificMessages.SetInfoRqst infoRqst = (UIMessagesLibrary.UISpecificMessages.SetInfoRqst)request;
                if (infoRqst.InfoId == UnitCustomizationBusinessPresenter.UpdateValueToModelString)
                {
                    // A Value that is not a List<UnitCustomizationData> becomes null through 'as',
                    // and UpdateValueToModel then returns the empty response without writing
                    // anything.
                    response = UpdateValueToModel(infoRqst.InfoId, infoRqst.Value as List<UnitCustomizationData>);
                }
            }
            else if (request is UIMessagesLibrary.UISpecificMessages.GetInfoRqst)
            {
                UIMessagesLibrary.UISpecificMessages.GetInfoRqst infoRqst = request as UIMessagesLibrary.UISpecificMessages.GetInfoRqst;
                if (infoRqst.InfoId == UnitCustomizationBusinessPresenter.InitializeString)
                {
                    response = Initialize(infoRqst.InfoId);
                }
            }
            return response;
        }

        /// <summary>
        /// Function to update parameter value based unit selection
        /// </summary>
        /// <param name="infoId"></param>
        /// <param name="updatedVal"></param>
        /// <returns></returns>
        private K.UiResponseMessage UpdateValueToModel(string infoId, List<UnitCustomizationData> updatedVal)
        {
            // Returned whether or not anything was written; it carries only the InfoId.
            UIMessagesLibrary.UISpecificMessages.SetInfoRsp panelResponse = new UIMessagesLibrary.UISpecificMessages.SetInfoRsp(this.panelId) { InfoId = infoId };
            if (updatedVal != null && _ramConfiguration != null)
            {
                // Collects only entries that exist in RAM, so the service calls and the device
                // write happen only when at least one entry matched.
                IList<PPrm.IParameter> changedParametersList = new List<PPrm.IParameter>();
                foreach (UnitCustomizationData unitCustomizationObj in updatedVal)
                {
                    PPrm.IParameter param = this._ramConfiguration.GetParameter(unitCustomizationObj.UiControl);
                    if (param != null)
                    {
                        changedParametersList.Add(param);
                    }
                }
                //update plc value in device if connected
                if (changedParametersList.Count > 0)
                {
                    // This call passes false and the matching one after the value writes passes
                    // true, so the writes sit between the two service calls; both are skipped when
                    // no system device was resolved.
                    object[] servicesToSyncArgs = new object[] { PMServicesType.RamAndFlash, false };
                    this._systemDevice?.ExecuteSynchronousDeviceService("ParametersManagerServices", servicesToSyncArgs);
                }
                foreach (UnitCustomizationData unitCustomizationObj in updatedVal)
                {
                    // Entries whose UiControl is not a RAM parameter, or that have no Value
                    // attribute, are skipped here just as in the first pass.
                    if ((this._parameter = this._ramConfiguration.GetParameter(unitCustomizationObj.UiControl)) != null)
                    {
                        this._valueAttribute = this._parameter.GetAttribute("Value");
                        if (_valueAttribute != null)
                        {
                            this._valueAttribute.ChangeFromDisplayedString(this, unitCustomizationObj.SelectedValue, true);
                        }
                    }
                }
                if (changedParametersList.Count > 0)
                {
                    object[] servicesSyncArgs = new object[] { PMServicesType.RamAndFlash, true };
                    this._systemDevice?.ExecuteSynchronousDeviceService("ParametersManagerServices", servicesSyncArgs);
                }
                if (changedParametersList.Count > 0)
                {

                    // The changed parameters are written to the device only when the system device
                    // reports Synchronized as "YES"; otherwise only the RAM configuration changes.
                    if (IsOnline)
                    {
                        object[] args = new object[] { changedParametersList };

                        // The whole list is wrapped in an object array and passed as the service's
                        // single argument.
                        object[] ret = this.kernel.ServicesManager.ExecuteInternalService("WriteSynchronizedParameters", (IServiceOwner)this._deviceBrick, args);

                        if (ret != null)
                        {
                            bool isSuccessful = (bool)ret[0];
                        }
                    }
                }
            }
            return panelResponse;
        }

        /// <summary>
        /// function to initialize the unit panel data 
        /// </summary>
        /// <param name="infoId"></param> message request id
        /// <returns></returns> response
        private K.UiResponseMessage Initialize(string infoId)
        {
            UIMessagesLibrary.UISpecificMessages.GetInfoRsp panelResponse = new UIMessagesLibrary.UISpecificMessages.GetInfoRsp(this.panelId)
            { InfoId = infoId };
            // A new list is built on each request, so a repeated Initialize reflects the current
            // RAM values.
            this._initiliazeData = new List<UnitCustomizationData>();

            foreach (string parameter in _paramsList)
            {
                if (this._ramConfiguration != null)
                {
                    if ((this._parameter = this._ramConfiguration.GetParameter(parameter)) != null)
                    {
                        this._valueAttribute = this._parameter.GetAttribute("Value");
                        if (_valueAttribute != null)
                        {
                            if ((_enumValAttribute = _valueAttribute as IEnumerableAttribute) != null)
                            {
                                string factoryVal = null;
                                bool readOnly = false;
                                // 'as' yields null if the possible values are not a List<string>,
                                // and UiValue is then null.
                                List<string> uiValue = _enumValAttribute.GetPossibleDisplayedValues() as List<string>;
                                string selectedvalue = _valueAttribute.AsDisplayedValue();

                                // A missing ReadOnly property leaves readOnly false, so the entry
                                // is offered as editable.
                                PAttr.IAttribute valueReadOnly = (_valueAttribute as PAttr.IExtendedAttribute).GetProperty("ReadOnly");
                                if (valueReadOnly != null)
                                {
                                    readOnly = valueReadOnly.AsBoolean();
                                }

                                // Only DeviceParameter instances supply a factory value; for any
                                // other parameter type DefaultValue stays null.
                                ParmTmplts.DeviceParameter dParam = this._parameter as ParmTmplts.DeviceParameter;
                                if (dParam != null)
                                {
                                    if (dParam.DisplayedFactoryValue != null)
                                    {
                                        factoryVal = dParam.DisplayedFactoryValue;
                                    }
                                }
                                _unitData = new UnitCustomizationData
                                {
                                    UiControl = parameter,
                                    UiValue = uiValue,
                                    SelectedValue = selectedvalue,
                                    DefaultValue = factoryVal,
                                    ReadOnly = readOnly
                                };
                                this._initiliazeData.Add(_unitData);
                            }
                        }
                    }
                }
            }
            panelResponse.Value = this._initiliazeData;
            return panelResponse;
        }

        #endregion
        #region - public function
        /// <summary>
        /// Initializes the presenter
        /// </summary>
        /// <param name="pnlId"></param>
        /// <returns></returns>
        public override bool InitializePresenter(string pnlId)
        {
            // Without a kernel nothing can be resolved, so initialization fails before panelId is
            // set.
            if (this.kernel == null)
            {
                return false;
            }
            this.panelId = pnlId;
            string kernelId = this.kernel.DomainId;
            this._devicePm = this.kernel.ElementsProvider.GetElement<PA.ParametersManagerBrick>(this.kernel.DomainId + DeviceModuleElementId);
            // If the parameter manager is missing the configuration stays null, and both request
            // handlers then return responses with no data.
            _ramConfiguration = _devicePm?.GetModel("DeviceParameters").GetConfiguration("RAM");
            _deviceBrick = this.kernel.ElementsProvider.GetElement<DeviceBrick>(kernelId + "#" + DeviceBrickPath);
            // The system device carries the Synchronized state and runs the RAM/flash
            // synchronisation; updates skip the synchronisation when it is missing.
            this._systemDevice = this.kernel.ElementsProvider.GetElement<DeviceBrick>(kernelId + SystemDeviceBrickPath);
            if (this._systemDevice != null)
            {
                this._isSynchroMode = _systemDevice.ExtraDataParametersManager.GetAttribute("MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value");
            }
            // Fails when the device parameter manager was not found, and in that case the base
            // initialization is not called at all because of the short-circuit.
            return this._devicePm != null && base.InitializePresenter(pnlId);
        }
        /// <summary>
        /// IsOnline
        /// </summary>
        /// <returns></returns>
        public bool IsOnline
        {
            // For example, an attribute string of "YES" gives true, while "yes", "NO" or a missing
            // attribute give false.
            get { return this._isSynchroMode != null && this._isSynchroMode.AsString() == "YES"; }
        }
        #endregion
    }
}
