/*
 * Drives the user dialog flow for viewing and changing the device's factory-setting mode, and then
 * shows the outcome in a message box. ExecuteFunction first works out the current mode: when the
 * device counts as online it reads the CGTY parameter from the drive and copies it into the
 * offline RAM configuration, and otherwise it reads that configuration. The mode chooses which
 * button state the customize dialog opens with. The dialog's answer, together with the _bModifyOem
 * flag, then picks a follow-up panel. Because _bModifyOem persists between executions, consecutive
 * runs step through a multi-panel sequence.
 */
using System;
using System.Collections.Generic;
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Services;
using CommonDtmFunctions.Properties;
using CommonEnums = CommonDtmShared.CommonEnums;
using CommonDtmShared.FactorySettings;
using DD.FM;
using DD.FM.Architecture;
using RENLAVO.SysDev.Architecture;
using RENLAVO.SysDev.Device;
using DriveTransportServices.DriveTransportTypes;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Attributes.Enum;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;
using BasicCommunicationTypes = CommonDtmShared.FactorySettings.FactorySettingsOptions.FactorySettingsMode;

namespace CommonDtmFunctions.FactorySettings
{
    public class CustomFactorySettingService : FunctionService
    {
        #region Global Variable

        private const string ServiceId = "CustomFactorySettingService";
        private const string FunctionalModelId = "CustomFactorySettingService";
        /// <summary>
        /// The service owner cast to IDeviceBrick; it supplies the kernel, protocols manager and
        /// parameters manager used throughout.
        /// </summary>
        private readonly IDeviceBrick _systemDevice;

        private const string CustomizeFactSettPanelId = "CustomizeFactorySettingsId";
        private const string ModifyFactSettPanelId = "ModifyOEMFactorySettingsId";
        private const string ConfirmOemFactorySettingsId = "ConfirmOEMFactorySettingsId";
        private const string ConfirmSchFactorySettingsId = "ConfirmSchFactorySettingsId";

        private const string CFunctionManagerBrickPath = "#FunctionModule#FunctionModule.DD.UserFunctions";
        /// <summary>
        /// Resolved once in the constructor and may be null; ExecuteFunction and ShowPanel return
        /// false in that case.
        /// </summary>
        private readonly FunctionsManagerBrick _functionManager;
        /// <summary>
        /// Kept across executions; ReadFactorySettingMode only overwrites it when the value it
        /// reads is recognised.
        /// </summary>
        private FactorySettingsOptions.FactorySettingsMode _factorySettingsMode;
        /// <summary>
        /// True once the OEM-confirm or modify panel has been shown, so the next run goes to the
        /// modify panel or the final confirmation instead.
        /// </summary>
        private bool _bModifyOem;
        /// <summary>
        /// Set by the Ok paths and by ShowPanel on an Ok answer; it decides whether DisplayResult
        /// runs at the end of ExecuteFunction.
        /// </summary>
        private bool _displayResult;
        private CustomizeFactoryResponse _customizeFactoryResponse;
        private string _errorMessage;
        private CommonEnums.DialogMessageType _messageType;

        /// <summary>
        /// String keys as stored in the offline CGTY attribute; they pair with the numeric values
        /// below, which are read online.
        /// </summary>
        private const string ZallanexKeyEnum = "CUS";
        private const string OemKeyEnum = "OEM";
        private const Int16 ZallanexValueEnum = 0;
        private const Int16 OemValueEnum = 10;

        #endregion Global Variable Implementation

        public CustomFactorySettingService(IArchitectureElement serviceOwner)
            : base(ServiceId, ServiceId, serviceOwner)
        {
            _systemDevice = (IDeviceBrick)serviceOwner;
            functionModelId = FunctionalModelId;
            _functionManager = _systemDevice.Kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(_systemDevice.Kernel.DomainId + CFunctionManagerBrickPath);
        }

        protected override bool ExecuteFunction()
        {
            var executeSeriveResult = false;
            _displayResult = false;
            // Runs before the dialog so that the OEM check below sees the current device value.
            ReadFactorySettingMode();
            CommonEnums.ModalResult showDlg = CommonEnums.ModalResult.Ok;

            // In OEM mode the customize dialog is opened in its modify-settings state; otherwise
            // it opens with Ok.
            if (_factorySettingsMode == BasicCommunicationTypes.FS_OEM)
            {
                showDlg = CommonEnums.ModalResult.ShowModifySettingsDlg;
            }
            if (_functionManager == null)
            {
                return executeSeriveResult;
            }
            var responseMsg = _functionManager.DisplayComplexDialogBox(CustomizeFactSettPanelId, new object[] { showDlg, _bModifyOem });
            // An empty answer ends the run without showing a result message.
            if (responseMsg == null || responseMsg.Length == 0)
            {
                return false;
            }
            var modalResultValue = CommonEnums.ModalResult.Ok;
            // A first element that is not a ModalResult is treated as Ok.
            if (responseMsg[0] is CommonEnums.ModalResult)
            {
                modalResultValue = (CommonEnums.ModalResult)responseMsg[0];
            }
            if (modalResultValue == CommonEnums.ModalResult.Ok)
            {
                // The second Ok after a modify sequence shows the final confirmation panel and
                // clears the flag, which restarts the sequence on the next run.
                if (_bModifyOem)
                {
                    executeSeriveResult = ShowPanel(ConfirmSchFactorySettingsId);
                    _bModifyOem = false;

                }
                else//View OEM Factory setting
                {
                    // A plain Ok without a pending modification carries its own result object in
                    // the second element; when it is missing, nothing is displayed and the run
                    // returns false.
                    _customizeFactoryResponse = responseMsg[1] as CustomizeFactoryResponse;
                    if (_customizeFactoryResponse != null)
                    {
                        executeSeriveResult = _customizeFactoryResponse.result;
                        _errorMessage = _customizeFactoryResponse.errorMessage;
                        _messageType = _customizeFactoryResponse.dialogMessageType;
                        _displayResult = true;
                    }
                }
            }
            else if (modalResultValue == CommonEnums.ModalResult.ShowModifySettingsDlg)
            {
                // For example, the first such answer (flag false) shows the OEM confirmation and
                // sets the flag. A later one (flag true) shows the modify panel and keeps the flag
                // set.
                if (_bModifyOem)
                {
                    executeSeriveResult = ShowPanel(ModifyFactSettPanelId);
                    _bModifyOem = true;//Set before Confirm page
                }
                else
                {
                    executeSeriveResult = ShowPanel(ConfirmOemFactorySettingsId);
                    _bModifyOem = true;
                }
            }
            // Runs only when some panel returned a response, so cancelled dialogs show no message.
            if (_displayResult)
            {
                DisplayResult(executeSeriveResult);
            }
            return executeSeriveResult;
        }

        private void ReadFactorySettingMode()
        {
            // This is the fallback when the online read fails; the field is then left unchanged,
            // because this local value is only mapped after a successful read.
            var cgtyValue = (Int16)BasicCommunicationTypes.FS_ZALLANEX;

            if (IsOnline())
            {
                // The single argument is the parameter address handed to the non-consistent read
                // service.
                object[] inputArgs = { (ushort)8003 };
                var res = _systemDevice.ProtocolsManager.ExecuteCommunicationService(Constants.ReadParamsNonCons, inputArgs);
                // A successful read is a two-element array whose first element is true and whose
                // second element is the read results.
                if (res != null && res.Length == 2 && res[0] is bool && (bool)res[0])
                {
                    var parameterRead = (ReadParamResult[])res[1];
                    if (parameterRead != null)
                    {
                        cgtyValue = (Int16)parameterRead[0].value;
                        GetFactrorySettingModeOnlineValue(cgtyValue);
                        // Mirrors the value read online into the offline RAM model, so that later
                        // offline reads see the same mode; the return value is not checked.
                        WriteCGTYParamOffline(cgtyValue);
                    }
                }
            }
            else
            {
                //Read CGTY param from Offline
                IAttribute cgtyOfflineParamAttribute = _systemDevice.ParametersManager.GetModel(Constants.ModelType.DeviceParameters).GetConfiguration(Constants.ConfigurationType.RAM)
                    .GetParameter("CGTY").GetAttribute("Value");

                // The offline attribute is mapped by its string key (CUS or OEM) rather than by
                // number.
                if (cgtyOfflineParamAttribute != null)
                {
                    GetFactrorySettingModeOfflineValue(cgtyOfflineParamAttribute.AsString());
                }
            }
        }

        private bool IsOnline()
        {
            // Defaults to online when there is no parent device or no synchronization attribute,
            // so the drive read is attempted.
            bool isOnline = true;
            if (_systemDevice != null && _systemDevice.ParentDevice != null)
            {
                UInt32EnumAttribute syncAttribute = _systemDevice.ParentDevice.ExtraDataParametersManager.GetAttribute(GlobalConstants.SynchronizedPath)
                    as UInt32EnumAttribute;
                if (syncAttribute != null)
                {
                    // Online only when the parent's synchronization attribute reads as the "Yes"
                    // enum text.
                    isOnline = syncAttribute.AsString() == GlobalConstants.SynchronizedAttributeEnumYes;
                }
            }
            return isOnline;
        }

        private void GetFactrorySettingModeOnlineValue(Int16 cgtyValue)
        {
            // Only 0 and 10 are mapped; any other value leaves _factorySettingsMode as it was.
            switch (cgtyValue)
            {
                case ZallanexValueEnum:
                    _factorySettingsMode = BasicCommunicationTypes.FS_ZALLANEX;
                    break;
                case OemValueEnum:
                    _factorySettingsMode = BasicCommunicationTypes.FS_OEM;
                    break;
            }
        }

        private void GetFactrorySettingModeOfflineValue(string cgtyValueAttribute)
        {
            // The switch compares strings exactly, so any other text, casing included, leaves the
            // mode unchanged.
            switch (cgtyValueAttribute)
            {
                case ZallanexKeyEnum:
                    _factorySettingsMode = BasicCommunicationTypes.FS_ZALLANEX;
                    break;
                case OemKeyEnum:
                    _factorySettingsMode = BasicCommunicationTypes.FS_OEM;
                    break;
            }
        }

        private bool WriteCGTYParamOffline(Int16 cgtyValue)
        {
            bool consulatationResult = true;

            IAttribute factorySettingModeAttribute = _systemDevice.ParametersManager.GetModel(Constants.ModelType.DeviceParameters).GetConfiguration(Constants.ConfigurationType.RAM)
                .GetParameter("CGTY").GetAttribute("Value");
            // Returns false only when the attribute exists and refuses the change; a missing
            // attribute counts as success.
            if ((factorySettingModeAttribute != null) && (!factorySettingModeAttribute.ChangeFrom(this, cgtyValue)))
            {
                consulatationResult = false;
            }
            return consulatationResult;
        }
        private bool ShowPanel(string panelId)
        {
            bool executeSeriveResult = false;
            if (_functionManager == null)
            {
                return false;
            }

            // The panel is opened with two placeholder objects as its arguments.
            var responseMsg = _functionManager.DisplayComplexDialogBox(panelId, new object[] { new object(), new object() });
            // An Ok answer marks the result for display even when the response object is missing;
            // in that case the run returns false with the previously stored message.
            if (responseMsg != null && responseMsg.Length > 1 && (CommonEnums.ModalResult)responseMsg[0] == CommonEnums.ModalResult.Ok)
            {
                _displayResult = true;
                _customizeFactoryResponse = responseMsg[1] as CustomizeFactoryResponse;
                if (_customizeFactoryResponse != null)
                {
                    _errorMessage = _customizeFactoryResponse.errorMessage;
                    _messageType = _customizeFactoryResponse.dialogMessageType;
                    executeSeriveResult = _customizeFactoryResponse.result;
                }
            }
            return executeSeriveResult;
        }

        private void DisplayResult(bool result)
        {
            var msgIco = MsgIco.icoI;
            // The resource culture is set before the localized title is read below, so the message
            // box follows the UI language.
            var culture = kernel.ServicesManager.GetUICulture();
            if (culture != null)
            {
                Resource.Culture = culture;
            }

            // Success gives an information icon, fail an error icon and confirmation a warning
            // icon; any other type keeps the information icon.
            switch (_messageType)
            {
                case CommonEnums.DialogMessageType.DialogMessageSuccess:
                    msgIco = MsgIco.icoI;
                    break;
                case CommonEnums.DialogMessageType.DialogMessageFail:
                    msgIco = MsgIco.icoE;
                    break;
                case CommonEnums.DialogMessageType.DialogMessageConfirmation:
                    msgIco = MsgIco.icoW;
                    break;
            }

            var message = new MsgConf(msgIco, MsgStyle.bts1, MsgBt.btYES, Resource.TITLE_FACTORY_SETTING_RESULT);

            // The message body is the single text stored from the last response.
            var listOfMessages = new List<string> { _errorMessage };
            _functionManager.DisplayMessageDialogBox(message, listOfMessages);
        }
    }
}
