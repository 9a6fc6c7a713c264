/*
 * Runs a password dialog loop that unlocks or validates a protected drive. It reports back four
 * values: whether it succeeded, whether the stored password was used, whether the user cancelled,
 * and the last typed password. DoExecute reads an integer key from its first argument and loads
 * the protection configuration. It then shows a password dialog repeatedly until the user cancels
 * or an attempt succeeds. Keys 1, 2 and 3 call LockUnlockDrive. Keys 5 and 6 only check the
 * password. Keys 3 and 6 use a variant dialog that also offers a backdoor choice, which uses the
 * stored password and sets the ContinueInLockMode parameter.
 */
using ArchitectureLayer.Services;
using CommonDtmFunctions.Properties;
using CommonDtmShared;
using CommonDtmShared.Protection;
using DD.FM.Architecture;
using RENLAVO.SysDev.Architecture;
using KernelInterfaces;
using KernelInterfaces.Architecture;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;

namespace CommonDtmFunctions.Protection
{
    /// <summary>
    ///     This class implements the Execute method of IFunction as well as other methods and nested classes related to Unlock
    ///     Device.
    /// </summary>
    public class UnlockDevice : SynchronousService
    {
        #region Attributes
        /// <summary>
        /// Reused across calls; ReadConfigurationInfo refills it at the start of each DoExecute.
        /// </summary>
        private ProtectionOptions protectionOptions;
        private ProtectionManager protectionManager;
        private readonly DeviceBrick deviceBrick;
        private readonly IFunctionsProvider functionManager;
        /// <summary>
        /// Looked up again on every DoExecute from the extra-data parameter model. The backdoor
        /// path sets it to true.
        /// </summary>
        private IAttribute continueInLockMode;


        private const string SERVICE_ID = "ProtectionUnlock";
        private string continueInLockmodePath = "MDL#Environment|CFG#ProtectionStates|PRM#ContinueInLockMode|ATB#value";
        #endregion
        /// <summary>
        ///     Initializes a new instance of the <see cref="UnlockDevice" /> class.
        /// </summary>
        /// <param name="serviceOwner">The owner of this service.</param>
        public UnlockDevice(IServiceOwner serviceOwner)
            : base(SERVICE_ID, serviceOwner)
        {
            // The owner must be a DeviceBrick for this cast to succeed.
            deviceBrick = (DeviceBrick)serviceOwner;
            protectionManager = new ProtectionManager(deviceBrick);
            protectionOptions = new ProtectionOptions();
            functionManager = deviceBrick.functionManager;
        }

        /// <summary>
        ///     Performs the unlock drive functionality
        /// </summary>
        protected override object[] DoExecute(params object[] arguments)
        {
            bool? lockUnlockReturnValue = null;
            bool transferRightsFlag;
            bool isUnlocked = false;
            bool passwordExistenceFlag = false;
            bool cancelPressed = false;
            string errorMessage = string.Empty;
            string password = null;
            // Stays null until a dialog has answered. The loop below ends only after a dialog
            // returns eCancel or an attempt succeeds.
            CommonEnums.DialogBoxResult? returnResults = null;
            string environmentModuleId =
                kernel.DomainId + "#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
            ParametersManagerBrick _parametersManagerBrick = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(environmentModuleId);
            continueInLockMode =
                          (IAttribute)_parametersManagerBrick.GetElement(continueInLockmodePath);
            int retriggerKey = 0;
            // Without an int in arguments[0], the call returns {false, false, false, null} and
            // shows no dialog.
            if (arguments != null && arguments.Length > 0 && arguments[0] is int)
            {
                retriggerKey = (int)arguments[0];
            }
            else
            {
                return new object[] { false, false, false, null };
            }

            //Reads the configuration information
            protectionManager.ReadConfigurationInfo(protectionOptions);

            // A user level right of 1, or a system-level kernel user, enables the transfer-rights
            // option in the variant dialog.
            int userLevelRight = protectionOptions.Ulr;
            while (returnResults != CommonEnums.DialogBoxResult.eCancel)
            {
                // Reset to true on each pass, so only a success in this pass can set it to false
                // and end the loop.
                lockUnlockReturnValue = true;

                object[] returnValues = null;
                switch (retriggerKey)
                {
                    case 1:
                    case 2:
                        returnValues = functionManager.DisplayComplexDialogBox("EnterPasswordDialogBox",
                                                                               errorMessage, password);
                        returnResults = (CommonEnums.DialogBoxResult)returnValues[0];
                        if (returnResults == CommonEnums.DialogBoxResult.eOK)
                        {
                            password = (string)returnValues[1];
                            if (protectionManager.IsValidPassword(password))
                            {
                                var lockUnlockDone = protectionManager.LockUnlockDrive(password);
                                // LockUnlockDrive returning true makes this false, which ends the
                                // loop as unlocked. A false return keeps the loop going with the
                                // current error text.
                                lockUnlockReturnValue = !lockUnlockDone;
                            }
                            else
                            {
                                // An invalid password leaves the value true, so the loop shows the
                                // dialog again. Results other than OK and Cancel also just loop.
                                errorMessage = Resource.PASSWORD_VALUE_NOT_VALID_ERROR;
                            }
                        }
                        else if (returnResults == CommonEnums.DialogBoxResult.eCancel)
                        {
                            // Cancel exits through the while condition with isUnlocked still
                            // false.
                            cancelPressed = true;
                        }
                        break;
                    case 5:
                        returnValues = functionManager.DisplayComplexDialogBox("EnterPasswordDialogBox",
                                                                               errorMessage, password);
                        returnResults = (CommonEnums.DialogBoxResult)returnValues[0];
                        if (returnResults == CommonEnums.DialogBoxResult.eOK)
                        {
                            password = (string)returnValues[1];
                            if (protectionManager.IsValidPassword(password))
                            {
                                // For key 5 a valid password is enough to succeed; the drive is
                                // not called.
                                lockUnlockReturnValue = false;
                            }
                            else
                            {
                                errorMessage = Resource.PASSWORD_VALUE_NOT_VALID_ERROR;
                            }
                        }
                        else if (returnResults == CommonEnums.DialogBoxResult.eCancel)
                        {
                            cancelPressed = true;
                        }
                        break;
                    case 3:
                        // Evaluated on each pass from the current kernel user level and the
                        // configured right.
                        transferRightsFlag = kernel.UserLevel == UserLevel.eSystem || userLevelRight == 1;
                        returnValues = functionManager.DisplayComplexDialogBox("EnterPasswordVariantDialogBox",
                                                                               errorMessage, password,
                                                                               transferRightsFlag);
                        returnResults = (CommonEnums.DialogBoxResult)returnValues[0];
                        if (returnResults == CommonEnums.DialogBoxResult.eBackdoorPassword)
                        {
                            // The backdoor choice uses the stored password instead of a typed one.
                            // An empty stored password also counts as success, without calling the
                            // drive.
                            string backDoorPassword = protectionManager.ReadPassword();
                            if (!string.IsNullOrEmpty(backDoorPassword))
                            {
                                var lockUnlockDone = protectionManager.LockUnlockDrive(backDoorPassword);
                                lockUnlockReturnValue = !lockUnlockDone;
                                passwordExistenceFlag = true;
                                // Records in the environment parameters that the device should
                                // continue in lock mode after a backdoor unlock.
                                continueInLockMode.ChangeFrom(this, true);
                            }
                            else
                            {
                                lockUnlockReturnValue = false;
                            }
                        }
                        else if (returnResults == CommonEnums.DialogBoxResult.eOK)
                        {
                            password = (string)returnValues[1];
                            if (protectionManager.IsValidPassword(password))
                            {
                                var lockUnlockDone = protectionManager.LockUnlockDrive(password);
                                lockUnlockReturnValue = !lockUnlockDone;
                            }
                            else
                            {
                                errorMessage = Resource.PASSWORD_VALUE_NOT_VALID_ERROR;
                            }
                        }
                        else if (returnResults == CommonEnums.DialogBoxResult.eCancel)
                        {
                            cancelPressed = true;
                        }
                        break;
                    case 6:
                        // Same flow as key 3, but success on either path is decided without
                        // calling LockUnlockDrive.
                        transferRightsFlag = kernel.UserLevel == UserLevel.eSystem || userLevelRight == 1;
                        returnValues = functionManager.DisplayComplexDialogBox("EnterPasswordVariantDialogBox",
                                                                               errorMessage, password,
                                                                               transferRightsFlag);
                        returnResults = (CommonEnums.DialogBoxResult)returnValues[0];
                        if (returnResults == CommonEnums.DialogBoxResult.eBackdoorPassword)
                        {
                            string backDoorPassword = protectionManager.ReadPassword();
                            if (!string.IsNullOrEmpty(backDoorPassword))
                            {
                                lockUnlockReturnValue = false;
                                passwordExistenceFlag = true;
                                continueInLockMode.ChangeFrom(this, true);
                            }
                            else
                            {
                                lockUnlockReturnValue = false;
                            }
                        }
                        else if (returnResults == CommonEnums.DialogBoxResult.eOK)
                        {
                            password = (string)returnValues[1];
                            if (protectionManager.IsValidPassword(password))
                            {
                                lockUnlockReturnValue = false;
                            }
                            else
                            {
                                errorMessage = Resource.PASSWORD_VALUE_NOT_VALID_ERROR;
                            }
                        }
                        else if (returnResults == CommonEnums.DialogBoxResult.eCancel)
                        {
                            cancelPressed = true;
                        }
                        break;
                }
                // For example, with key 3, a wrong password followed by a valid one that
                // LockUnlockDrive accepts returns {true, false, false, that password}.
                if (lockUnlockReturnValue == false)
                {
                    isUnlocked = true;
                    break;
                }
            }
            // password holds the last typed entry. It stays null if nothing was typed, for
            // instance when the backdoor succeeds on the first dialog.
            return new object[] { isUnlocked, passwordExistenceFlag, cancelPressed, password };
        }
    }
}
