/*
 * Decides whether a drive operation named by the first argument ("Download", "Upload", "Connect"
 * or "SaveRequest") may go ahead, and returns that answer as a single bool in an object array. For
 * every operation except a save, it connects through the protocols manager and reads the drive
 * status word into instance fields. It then judges those fields, and disconnects in a finally
 * block. Some fault codes lead to a protection check: the drive may prompt for a password and
 * unlock, then offer a factory reset that is written as a parameter. A save opens no connection
 * and instead combines the answers of each sub-device's own check service.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Services;
using CommonDtmShared;
using LanratraParametersManager;
using DD.ProtMgr.Architecture;
using RENLAVO.SysDev.Architecture;
using BriraTix.Common.DialogBox;
using CommonDtmShared.Protection;
using System.Threading;
using DriveTransportServices.DriveTransportTypes;
using static CommonDtmShared.CommonEnums;

namespace BriraTix.Common
{
    /// <summary>
    /// Registered as a default synchronous service; one instance keeps the status fields and
    /// protection options across calls.
    /// </summary>
    [DefaultService(true)]
    public class CheckOperationAllowed : SynchronousService
    {
        private const string ServiceId = "CheckOperationAllowed";
        /// <summary>
        /// Name of the communication service used by ReadDriveStatus; the constant at the
        /// sub-service id below holds the same text and is used by ReadConfigurationInfo.
        /// </summary>
        private const string ReadObjectsActionId = "ReadObjects";
        private const string ReadParamsNonConsService = "ReadParamsNonCons";

        private readonly SystemDeviceBrick _systemDevice = null;

        public CheckOperationAllowed(IDeviceBrick serviceOwner)
            : base(ServiceId, (IServiceOwner)serviceOwner)
        {
            // A direct cast, so an owner of another type throws here; only a null owner reaches
            // the null branch, leaving _systemDevice and _protocolsManager null.
            _systemDevice = (SystemDeviceBrick)serviceOwner;

            if (_systemDevice != null)
            {
                // _protocolsManager is readonly, so this is the only place it is set; every later
                // protocol call depends on it.
                this._protocolsManager = _systemDevice.protocolsManager;
                _systemDevice.ParametersManager.GetModel("DeviceParameters");
            }
        }

        /// <summary>
        /// Service id looked up on each sub-device for a save request and ended on the system
        /// device in EndExecute.
        /// </summary>
        private const string SubServiceId = "CheckOperationAllowedDriveV1";
        private const string ReadObjectsActionID = "ReadObjects";
        
        private bool continueUC = false;

        /// <summary>
        /// Created on first use in CheckDriveIsLocked and kept afterwards. If a later configuration
        /// read fails, it keeps the values from the earlier read.
        /// </summary>
        private CommonDtmShared.Protection.ProtectionOptions transferRights;
        protected override object[] DoExecute(params object[] arguments)
        {
            // Defaults to false, so an exception escapes without returning a value and an unknown
            // operation answers false.
            object[] retour = new object[] { false };

            // The first argument must be a string or null; a null or empty operation skips the
            // connection and falls to the default case, giving false.
            string operation = (string)arguments[0];
            bool result = false;

            try
            {
                //pas de connexion si sauvegarde PXL
                if (!string.IsNullOrEmpty(operation) && !operation.Equals(SaveRequest))
                {
                    // Check if protocol manager is not null and active protocol
                    // found to perform action.
                    if (_protocolsManager != null && _protocolsManager.GetActiveProtocol() != null)
                        _protocolsManager.Connect();
                    else
                        kernel.ServicesManager.NotifyError(
                            ErrorLevel.ERROR,
                            Properties.Resources.DEFAULT_CONNEXION);
                }

                switch (operation)
                {
                    case DownloadOperation:
                        // The status must be read first, because CheckDriveInFault and the motor
                        // checks below use the fields that ReadDriveStatus fills.
                        if (!ReadDriveStatus())
                        {
                            kernel.ServicesManager.NotifyError(
                                ErrorLevel.ERROR,
                                Properties.Resources.ERROR_READING_DRIVE_STATUS_FAILED);
                            result = false;
                            break;
                        }

                        // A download needs both a passed fault check and a motor that is neither
                        // running nor carrying current. The motor message is not shown while the
                        // protocol is in timeout, but the download is still refused.
                        result = CheckDriveInFault(operation);
                        //gere le cas moteur en fonctionnemnt et en defaut
                        if (result && (_isMotorRunning || _isCurrentInjected))
                        {
                            // Verify if no error in download, only display message The drive must be off to do the operation.

                            if (this._protocolsManager != null && !this._protocolsManager.IsInTimeout())
                                kernel.ServicesManager.NotifyError(
                                   ErrorLevel.ERROR,
                                   Properties.Resources.ERROR_DOWNLOAD_ABORTED_MOTOR_RUNNING);

                            result = false;
                        }                       

                        break;

                    case UploadOperation:
                    // Upload and Connect only need the status read and the fault check; a running
                    // motor does not block them.
                    case ConnectOperation: // in timeout :lire le statut du variateur
                        if (!ReadDriveStatus())
                        {
                            kernel.ServicesManager.NotifyError(
                                ErrorLevel.ERROR,
                                Properties.Resources.ERROR_READING_DRIVE_STATUS_FAILED);
                        }
                        else
                        {
                            result = CheckDriveInFault(operation);
                        }
                        break;

                    case SaveRequest: //sauvergarde
                        // Starts true so that the sub-device answers can only lower it.
                        result = true;

                        if (_systemDevice != null && _systemDevice.SubDevices != null && _systemDevice.SubDevices.Count > 0)
                        {
                            foreach (IDeviceBrick subDevice in _systemDevice.SubDevices.Values)
                            {
                                if (subDevice.SynchronousServiceExists(SubServiceId))
                                {
                                  object[] data = subDevice.ExecuteSynchronousDeviceService(SubServiceId, SaveRequest);
                                         
                                  // Each sub-device that answers with a bool is combined into the
                                  // result, so any refusal forbids the save. A null or non-bool
                                  // answer leaves the previous value, and with no sub-devices a
                                  // save is allowed.
                                  if (data?[0] is bool)
                                        result = result && (bool)data[0];
                                }

                            }
                        }

                        break;
                    default:
                        result = false;
                        break;
               
                }
            }
            finally
            {
                // Uses the same test as the connect step so that a save never disconnects. It runs
                // even when the switch throws.
                if ((!string.IsNullOrEmpty(operation)) &&
                    (!operation.Equals(SaveRequest)) &&
                    (_protocolsManager != null) && (_protocolsManager.GetActiveProtocol() != null))
                    this._protocolsManager.Disconnect();
            }

            retour[0] = result;

            return retour;
        }

        /// <summary>
        /// Ends the sub-service on the system device; it does nothing when there is no system
        /// device or it has no sub-device collection.
        /// </summary>
        public override void EndExecute()
        {
            if (_systemDevice != null && _systemDevice.SubDevices != null)
                _systemDevice.EndSynchronousDeviceService(SubServiceId, null);
        }

        /// <summary>
        /// Joins two bytes big-endian, first byte high: {0x01, 0x02} gives 258. Needs at least two
        /// bytes. Callers cast to short, so 0xFFFF becomes -1.
        /// </summary>
        private int ConvertToInt(byte[] inTwoBytePassword)
        {
            byte tmpByteFirst = inTwoBytePassword[0];
            int tmpIntFirst = (int)tmpByteFirst;
            byte tmpByteSecond = inTwoBytePassword[1];
            int tmpIntSecond = (int)tmpByteSecond;

            int tmpValueToReturn = (tmpIntFirst << 8) + tmpIntSecond;

            return tmpValueToReturn;
        }

        /// <summary>
        /// The per-object status must be OK and the reported length at least 12, since bytes 4 to
        /// 11 are read as four big-endian words: 4-5 Cgty, 6-7 Psst, 8-9 Ulr, 10-11 Dlr. Any other
        /// result writes the fixed unprotected values instead.
        /// </summary>
        private void GetObjectValue(ReadObjectResult readObjectResult, ProtectionOptions protectionOptions)
        {
            if (readObjectResult.result == eReadWriteObj.OK && readObjectResult.value != null
                && readObjectResult.length >= 12)
            {
                //3347-Read SST(protection state)
                //3348-Update user Level
                //3349-Download user Level

                byte[] valueData = readObjectResult.value;

                Int16 tmpInt16Psst = (short)ConvertToInt(new byte[2] { valueData[6], valueData[7] });
                protectionOptions.Psst = tmpInt16Psst;

                Int16 tmpInt16Ulr = (short)ConvertToInt(new byte[2] { valueData[8], valueData[9] });
                protectionOptions.Ulr = tmpInt16Ulr;

                Int16 tmpInt16Dlr = (short)ConvertToInt(new byte[2] { valueData[10], valueData[11] });
                protectionOptions.Dlr = tmpInt16Dlr;
                
                Int16 tmpInt16Cgty = (short)ConvertToInt(new byte[2] { valueData[4], valueData[5] });
                protectionOptions.Cgty = tmpInt16Cgty;                    
            }
            else
            {
                //Unprotected
                protectionOptions.Psst = (short)3;
                protectionOptions.Dlr = (short)4;
                protectionOptions.Ulr = (short)3;
                protectionOptions.Cgty = (short)0;
            }
        }

        /// <summary>
        /// Reads object 129 with the ReadObjects service. The reply must be a two-element array
        /// holding a bool and a ReadObjectResult array with exactly one entry. The bool itself is
        /// not tested here; the entry's own status is checked in GetObjectValue. Any other reply
        /// leaves the options untouched.
        /// </summary>
        private void ReadConfigurationInfo(CommonDtmShared.Protection.ProtectionOptions protectionOptions)
        {
            const ushort ObjectHeaderAddress = (ushort)129;//Control Configuration
            
            object[] arrayOfMethodArgs = new object[] { ObjectHeaderAddress };

            if (_systemDevice.ProtocolsManager != null)
            {
                object[] returned_value = _systemDevice.ProtocolsManager.ExecuteCommunicationService(ReadObjectsActionID, arrayOfMethodArgs);

                if (returned_value != null
                     && returned_value.Length == 2
                     && returned_value[0] is bool
                     && returned_value[1] is ReadObjectResult[])
                {
                    ReadObjectResult[] readObjectResult = (ReadObjectResult[])returned_value[1];

                    if (readObjectResult != null && readObjectResult.Length == 1)
                        GetObjectValue(readObjectResult[0], protectionOptions);

                }
            }
        }

        /// <summary>
        /// Returns true at once when the protection state read from the drive is not Protected.
        /// Otherwise it returns true only after a password is accepted and the unlock command
        /// succeeds. A cancel, a missing dialog or a missing function manager yields false.
        /// </summary>
        private bool CheckDriveIsLocked()
        {
            bool result = false;
            string errorMessage = string.Empty;
            string currentPassword = null;
            DialogBoxResult? dialogBoxresult = null;

                        
            if (transferRights == null)
                transferRights = new ProtectionOptions();

            ReadConfigurationInfo(transferRights);
          
             if (transferRights != null)
             {
                if (transferRights.Psst == ((short)ParameterSstValue.Protected))//test valide
                 {
                  // The prompt repeats until the user cancels, an unlock succeeds or no dialog is returned. A password
                  // that does not match sets the error text shown on the next prompt. A failed
                  // unlock prompts again with the previous message.
                  while (!dialogBoxresult.HasValue || dialogBoxresult.Value != DialogBoxResult.Cancel)
                      {
                       // Passes the current error text and the last typed password, so the dialog
                       // can show why the previous try was rejected; with no function manager the
                       // null result ends the loop.
                       object[] retour = _systemDevice.functionManager?.DisplayComplexDialogBox("EnterPasswordForFCS", new object[] { errorMessage, currentPassword });
                        
                        if(retour != null)
                          {
                            dialogBoxresult = (DialogBoxResult)retour[0];
                                    if (dialogBoxresult == DialogBoxResult.OK) 
                                    {
                                        currentPassword = (string)retour[1];

                                        if (IsValidPassword(currentPassword))
                                        {
                                            // ProtectionUnlock checks the password against the
                                            // drive again before sending the unlock command.
                                            result = ProtectionUnlock(currentPassword);

                                            if (!result)
                                            {
                                                continue;
                                            }
                                            else
                                            {
                                                result = true;
                                                break;
                                            }
                                        }
                                        else
                                        {
                                            errorMessage = Properties.Resources.PASSWORD_VALUE_NOT_VALID_ERROR;
                                        }
                                    }
                                    else if (dialogBoxresult == DialogBoxResult.Cancel)
                                    {
                                        // Cancel also ends the loop, because the while condition
                                        // tests for it.
                                        result = false;
                                    }
                                }
                                else
                                {
                                    break;
                                }
                            }

                }
                else
                {
                    result = true;
                }
            }
            return result;
        }
        
        /// <summary>
        /// Returns the drive's stored password after decryption, or an empty string if the protocol
        /// is in timeout, the read reports failure or the first password word is zero. Callers
        /// treat empty as "no match".
        /// </summary>
        private string ReadPasswordOnline()
        {
            if ((_systemDevice != null)
                 && (_systemDevice.ProtocolsManager != null)
                 && (_systemDevice.ProtocolsManager.IsInTimeout()))
            {
                return string.Empty;
            }

            string passwordFromTag = string.Empty;
            // Six bytes, two per parameter word; a zero middle or high word leaves its two bytes
            // at zero.
            byte[] passWordRead = new byte[6];

            const ushort objectPasswordLow = 8051;
            const ushort objectPasswordMiddle = 8052;
            const ushort objectPasswordHigh = 8053;

            object[] arrayOfMethodArgs =
                new object[] { objectPasswordLow, objectPasswordMiddle, objectPasswordHigh };


            if ((_systemDevice != null) && (_systemDevice.ProtocolsManager != null))
            {
                object[] returnedValue =
                    _systemDevice.ProtocolsManager.ExecuteCommunicationService(ReadParamsNonConsService,
                    arrayOfMethodArgs);

                if (returnedValue != null && returnedValue.Length == 2 && returnedValue[0] is bool)
                {
                    if ((bool)returnedValue[0] == false)//erreur en lecture
                    {
                        return passwordFromTag;
                    }

                   // The second element is cast without a type check and must hold at least three
                   // results, in the order of the requested objects.
                   ReadParamResult[] readParamResult = (ReadParamResult[])returnedValue[1];
                    

                    if (readParamResult != null)
                    {
                        byte[] arrayOfByteFromInt = null;

                        ushort valueLow = (ushort)readParamResult[0].value;

                        // We must test if = 0
                        if (valueLow != 0)
                        {
                            // BitConverter uses the machine's byte order; on a little-endian
                            // machine 0x3412 stores 0x12 then 0x34.
                            arrayOfByteFromInt = BitConverter.GetBytes(valueLow);

                            passWordRead[0] = arrayOfByteFromInt[0];
                            passWordRead[1] = arrayOfByteFromInt[1];

                            ushort valueDown = (ushort)readParamResult[1].value;
                            if (valueDown != 0)
                            {
                                arrayOfByteFromInt = BitConverter.GetBytes(valueDown);

                                passWordRead[2] = arrayOfByteFromInt[0];
                                passWordRead[3] = arrayOfByteFromInt[1];
                            }                            

                            ushort valueUp = (ushort)readParamResult[2].value;
                            if (valueUp != 0)
                            {
                                arrayOfByteFromInt = BitConverter.GetBytes(valueUp);

                                passWordRead[4] = arrayOfByteFromInt[0];
                                passWordRead[5] = arrayOfByteFromInt[1];
                            }

                            // All six bytes, including any zero words, are handed to the
                            // decryption helper.
                            passwordFromTag = ProtectionUtilities.GetDecrypetedPassword(passWordRead);
                        }
                    }
                }
            }

            return passwordFromTag;
        }

        /// <summary>
        /// Accepts one to six characters. The entered text is padded with ProtectionUtilities and
        /// compared with the password read from the drive, so each call performs a drive read. An
        /// empty drive password never matches.
        /// </summary>
        private bool IsValidPassword(string enteredPasswd)
        {
            if ((string.IsNullOrEmpty(enteredPasswd)) || (enteredPasswd.Length > 6))
            {
                return false;
            }

            string passwordFromTag = ReadPasswordOnline();


            string enteredFullLengthPasswd = ProtectionUtilities.GetFullLengthPassword(enteredPasswd);

            if (!string.Empty.Equals(passwordFromTag) &&
                passwordFromTag == enteredFullLengthPasswd)
                return true;

            return false;
        }

        private bool ProtectionUnlock(string userPassword)
        {
            // The && stops a second drive round trip for the unlock when the password check fails.
            return IsValidPassword(userPassword) && LockUnlockDrive(userPassword);
        }

        /// <summary>
        /// Opens a session, sends LockUnlock with the password, then closes the session; the close
        /// is sent only when the open reported success. It returns false when there is no protocol
        /// manager, the session fails or no reply arrives; otherwise it returns the first reply
        /// element cast to bool.
        /// </summary>
        public bool LockUnlockDrive(string currentPassword)
        {
            object[] returned = null;
            bool result = false;
            Object[] arrayOfMethodArgs = new Object[] { currentPassword };

            if (_systemDevice != null && _systemDevice.ProtocolsManager != null)
            {
                object[] rSession = _systemDevice.ProtocolsManager.ExecuteCommunicationService("OpenSession", null);
                if (rSession != null)
                {
                    // The first element of the session reply is cast to bool directly, so it must
                    // be a bool.
                    if ((bool)rSession[0])//on arrive
                    {
                        returned = _systemDevice.ProtocolManager.ExecuteCommunicationService("LockUnlock",
                          arrayOfMethodArgs);
                        _systemDevice.ProtocolsManager.ExecuteCommunicationService("CloseSession", null);
                    }
                }
            }
            if (returned != null)
            result = (bool)returned[0];
            return result;
        }

        #region constants
         
        // Actions id
        private const String DownloadOperation = "Download";
        /// <summary>
        /// These strings are the switch labels in DoExecute; a string switch compares them exactly
        /// and case-sensitively.
        /// </summary>
        private const String UploadOperation = "Upload";
        private const String ConnectOperation = "Connect";
        private const String SaveRequest = "SaveRequest";

        #endregion
               
        /// <summary>
        /// Returns true unless the drive is in fault with code FPF, or with code CFI during an
        /// upload or connect; a download with CFI, or any other code, passes. In those cases the
        /// drive must first be unlocked. The dialog then decides: Cancel gives false, a factory
        /// reset gives the reset result, and any other choice or a null reply keeps true.
        /// </summary>
        private bool CheckDriveInFault(string currentOperation)
        {
            bool result = true;
            if (_isDriveInFault)
            {
                if (_valueLft == (ushort)ErrorCode.FPF
                  ||((currentOperation == UploadOperation
                  || currentOperation == ConnectOperation)
                  && _valueLft == (ushort)ErrorCode.CFI))
                {
                    // proposer un reset usine pour débloquer la machine
                    if (CheckDriveIsLocked())
                    {
                        // functionManager is used here without the null-conditional form used in
                        // CheckDriveIsLocked.
                        object[] retour = _systemDevice.functionManager.DisplayComplexDialogBox("DriveInFaultAskToContinueDialogBox",
                                                                                                       new object[] { "Drive In Error", new object() });
                        if (retour != null)
                        {
                            DriveInFaultAskToContinueDialogBox.ResultDialogBox resultat = (DriveInFaultAskToContinueDialogBox.ResultDialogBox)retour[0];
                            if (resultat == DriveInFaultAskToContinueDialogBox.ResultDialogBox.Cancel)
                            {
                                result = false;
                            }
                            // si reset usine demandé
                            else
                            {
                                //pfcs = 64 
                                if (resultat == DriveInFaultAskToContinueDialogBox.ResultDialogBox.ResetToFactorySettings)
                               result=  ResetFcsParameter();
                            }
                        }
                    }   
                    else
                        result = false;
                    
                }    

            }
            return result;
        }
        /// <summary>
        /// Needs a protocol that is not in timeout and a lock on it, which is always released in
        /// finally. It reads object 257 and returns true only when one object value comes back. The
        /// status fields change only on success, so a failed read leaves the values from the
        /// previous call.
        /// </summary>
        private bool ReadDriveStatus()
        {
            bool result = false;

            if ((_protocolsManager != null) && (!this._protocolsManager.IsInTimeout()))
            {
                if (_protocolsManager.LockProtocol())
                {
                    try
                    {
                        // Read Parameter 257 - Status Word from the drive
                        object[] arrayOfMethodArgsPreConfigWord =
                            new object[] { (ushort)257 };

                        object[] readParameterResultPreConfigWord = _protocolsManager.ExecuteCommunicationService(ReadObjectsActionId, arrayOfMethodArgsPreConfigWord);

                        if (readParameterResultPreConfigWord != null && readParameterResultPreConfigWord.Length == 2 && ((bool)readParameterResultPreConfigWord[0]))
                        {
                            DriveTransportServices.DriveTransportTypes.ReadObjectResult[] readObjectResult = (DriveTransportServices.DriveTransportTypes.ReadObjectResult[])readParameterResultPreConfigWord[1];

                            if (readObjectResult != null && readObjectResult.Length == 1 && readObjectResult[0].value != null)
                            {
                                byte[] Data = readObjectResult[0].value;
                                // Motor Running
                                _valueLft = Data[6];
                                // Bytes 0 to 3 are reversed so BitArray index 0 is the least
                                // significant bit of the big-endian word; index 2 is then bit 2 of
                                // Data[3].
                                BitArray statusBits = new BitArray(new byte[] { Data[3], Data[2], Data[1], Data[0] });
                                _isMotorRunning = GetBoolean((byte)StatusBits.MotorRunning, statusBits);//bit 2
                                                                                                        // Current is injected
                                _isCurrentInjected = GetBoolean((byte)StatusBits.CurrentInjected, statusBits);//bit 3
                                                                                                              // Drive in fault
                                _isDriveInFault = GetBoolean((byte)StatusBits.DriveInFault, statusBits); //bit 5
                                result = true;

                            }

                        }
                    }
                    finally
                    {
                        _protocolsManager.ReleaseProtocolLock();
                    }
                }

            }
            return result;
        }

        /// <summary>
        /// Writes 64 as a UINT16 to parameter 8002 under the protocol lock. Success needs the
        /// overall flag and every per-parameter result to be OK. A malformed reply raises an error
        /// notification and returns false; failing to take the lock returns false with no
        /// notification.
        /// </summary>
        private bool ResetFcsParameter()
        {
            bool result = false;
            const ushort objectRestorationParams = 8002;//Pfcs
            const UInt32 restorationDftCfg = 64;//ignore les suites

            // Write parameter
            Dictionary<ushort, WriteParamArgs> dicoToWrite = new Dictionary<ushort, WriteParamArgs>();

            WriteParamArgs writeParamArgs = new WriteParamArgs();
            writeParamArgs.type = eType.TYPE_UINT16;
            writeParamArgs.value = restorationDftCfg;

            dicoToWrite.Add(objectRestorationParams, writeParamArgs);

            if (this._protocolsManager != null)
            {
                if (_protocolsManager.LockProtocol())
                {
                    try
                    {
                        object[] returnedWriteParameters = _protocolsManager.ExecuteCommunicationService("WriteParamsNonCons", dicoToWrite);
                        if (returnedWriteParameters != null && returnedWriteParameters.Length == 2 &&
                        returnedWriteParameters[0] is bool && returnedWriteParameters[1] is eReadWriteParam[])
                        {
                            eReadWriteParam[] tabWriteResult = (eReadWriteParam[])returnedWriteParameters[1];
                            bool tmpResult = (bool)returnedWriteParameters[0];
                            foreach (eReadWriteParam reslt in tabWriteResult)
                                tmpResult &= (reslt == eReadWriteParam.OK);
                            result = tmpResult;

                            // The thread sleeps four seconds after a well-formed reply, still
                            // holding the protocol lock, whatever the write result.
                            System.Threading.Thread.Sleep(4000);
                        }
                        else
                        {
                            kernel.ServicesManager.NotifyError(
                                ErrorLevel.ERROR,
                                Properties.Resources.ERROR_RESET_TO_FACTORY_SETTINGS);
                        }
                    }
                    finally
                    {
                        _protocolsManager.ReleaseProtocolLock();
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// The byte is used as a bit index into the array, not as a mask; an index of 32 or more
        /// throws.
        /// </summary>
        private bool GetBoolean(byte mask, BitArray value)
        {
            return value[mask];
        }
        
        public enum DriveState : int
        {
            Unprotected = 0,
            ProtectedUnlocked = 1,
            ProtectedLocked = 2,
            Unknown = 3
        };

        #region fields
        /// <summary>
        /// Set by ReadDriveStatus and read by DoExecute and CheckDriveInFault; the values persist
        /// between calls.
        /// </summary>
        private bool _isDriveInFault = false;
        private bool _isMotorRunning = false;
        private bool _isCurrentInjected = false;

        /// <summary>
        /// Fault code taken from byte 6 of the status object.
        /// </summary>
        private ushort _valueLft = 0;
    

        /// <summary>
        /// Null when the owner was null, in which case connection, status reads and reset are all
        /// skipped.
        /// </summary>
        private readonly IProtocolsManagerPort _protocolsManager;

        private IDeviceBrick deviceBrick = null;
        #endregion

    }
}
