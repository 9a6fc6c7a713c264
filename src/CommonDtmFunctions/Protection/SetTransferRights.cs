/*
 * Lets the user view and change a device's transfer rights. ExecuteFunction reads whether a
 * password exists and what the current transfer rights are. It then opens one of two complex
 * dialog boxes depending on password presence, passing it the current options.
 * UpdateTransferRights writes the edited options back only when the user confirms with OK. It then
 * reports success or failure in a message box localised to the kernel's UI culture.
 */
using System.Collections.Generic;
using System.Globalization;
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Services;
using CommonDtmFunctions.Properties;
using CommonDtmShared;
using CommonDtmShared.Protection;
using DD.FM;
using DD.FM.Architecture;
using RENLAVO.SysDev.Architecture;
using RENLAVO.SysDev.Device;
using KernelInterfaces;

namespace CommonDtmFunctions.Protection
{
    /// <summary>
    ///     This class implements the Execute method of IFunction as well as other methods and nested classes related to  Set
    ///     transfer right funtctionality.
    /// </summary>
    public class SetTransferRights : FunctionService
    {
        public const string TransferFunctionModelId = "TransferRightService";
        public const string ServiceId = "TransferRightService";
        private const string CFunctionManagerBrickPath = "#FunctionModule#FunctionModule.DD.UserFunctions";

        private readonly ProtectionManager _protectionManager;
        private readonly DeviceBrick _systemDevice;
        private readonly FunctionsManagerBrick _functionsManagerBrick;

        public SetTransferRights(IArchitectureElement serviceOwner)
            : base("TransferRightService", "TransferRightService", serviceOwner)
        {
            _systemDevice = (DeviceBrick)serviceOwner;
            functionModelId = ServiceId;

            // A null owner leaves the manager fields null. The null checks in ExecuteFunction then
            // turn the call into a no-op that still returns true.
            if (_systemDevice != null)
            {
                _functionsManagerBrick =
                    _systemDevice.Kernel.ElementsProvider.
                        GetElement<FunctionsManagerBrick>(_systemDevice.Kernel.DomainId + CFunctionManagerBrickPath);
                _protectionManager = new ProtectionManager(_systemDevice);
            }
        }

        /// <summary>
        ///     Executes the transfer right function.
        /// </summary>
        protected override bool ExecuteFunction()
        {
            if (_protectionManager != null)
            {
                // Password presence only selects which dialog is shown; both dialogs receive the
                // same current options.
                bool isPasswordPresent = _protectionManager.IsPasswordPresent();
                ProtectionOptions protectionOptions = _protectionManager.ReadTransferRights();

                if (_functionsManagerBrick != null)
                {
                    object[] result;
                    if (isPasswordPresent)
                    {
                        result = _functionsManagerBrick.DisplayComplexDialogBox(
                            "TransferRightWhenPasswordDefinedDialogBox", protectionOptions);
                        UpdateTransferRights(result);
                    }
                    else
                    {
                        result = _functionsManagerBrick.DisplayComplexDialogBox(
                            "TransferRightWhenPasswordNotDefinedDialogBox", protectionOptions);
                        UpdateTransferRights(result);
                    }
                }
            }
            // Returns true whether or not anything was shown or written.
            return true;
        }

        /// <summary>
        ///     Updates the Database based on the result.
        /// </summary>
        /// <param name="result">return value from the dialog box.</param>
        private void UpdateTransferRights(object[] result)
        {
            // A null or empty result, or any result other than eOK, leaves the stored rights
            // untouched.
            if (result != null && result.Length != 0)
            {
                // result[0] must be a boxed DialogBoxResult. On eOK, result[1] must be a
                // ProtectionOptions, otherwise these casts throw.
                if ((CommonEnums.DialogBoxResult)result[0] == CommonEnums.DialogBoxResult.eOK)
                {
                    var protectionOption = (ProtectionOptions)result[1];
                    if (_protectionManager != null)
                    {
                        bool isSuccessful = _protectionManager.WriteTransferRights(protectionOption);

                        // Resource.Culture is static, so setting it here changes the language of
                        // later lookups through Resource as well. A null culture keeps the
                        // previous setting.
                        CultureInfo culture = kernel.ServicesManager.GetUICulture();
                        if (culture != null)
                        {
                            Resource.Culture = culture;
                        }
                        // Both outcomes use the same dialog configuration and title; only the
                        // message text differs.
                        if (isSuccessful)
                        {
                            var msgconfig = new MsgConf(MsgIco.eMsgIcoInfo, MsgStyle.eMsgYesNo, MsgBt.eMsgDefaultYes,
                                                 Resource.TITLE_TRANSFER_RIGHT);
                            var listMessage = new List<string> { Resource.TRANSFER_RIGHTS_SUCCESS };
                            _functionsManagerBrick.DisplayMessageDialogBox(msgconfig, listMessage);
                        }
                        else
                        {
                            var msgconfig = new MsgConf(MsgIco.eMsgIcoInfo, MsgStyle.eMsgYesNo, MsgBt.eMsgDefaultYes,
                                                 Resource.TITLE_TRANSFER_RIGHT);
                            var listMessage = new List<string> { Resource.TRANSFER_RIGHT_FAILED };
                            _functionsManagerBrick.DisplayMessageDialogBox(msgconfig, listMessage);
                        }
                    }
                }
            }
        }
    }
}
