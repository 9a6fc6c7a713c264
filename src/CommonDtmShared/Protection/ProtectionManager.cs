/*
 * Reads and writes drive protection settings. These are the password, held as three 16-bit words
 * in CODA, CODB and CODC; the upload and download rights ULR and DLR; and the drive's lock state.
 * Most operations choose a path through IsConnected, which checks the Synchronized attribute.
 * Online paths call communication services on _systemBrick's protocol manager. Offline paths
 * change the parameter-model attributes held in the fields, and the password words are also
 * mirrored into Settings.Default. Successful online writes mark the device configuration counters
 * as Saved. Writes made while connected also raise the UpdateSignatureFlag through
 * ParametersManagerServices when that service exists.
 */
using System;
using System.Collections.Generic;
using System.Text;
using CommonDtmShared.DeviceConfigurationCountersImpl;
using DD.ProtMgr.Architecture;
using RENLAVO.SysDev.Architecture;
using DriveTransportServices.DriveTransportTypes;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Attributes.Enum;
using ParametersManager.Services;
using CommonDtmShared.Properties;

namespace CommonDtmShared.Protection
{
    /// <summary>
    /// Offers High-level Services to Read and write Protection Options over
    /// the Devices Managed by ProtocolsManager.
    /// </summary>
    public partial class ProtectionManager
    {
        #region variables

        //  Constants for paths
        protected const string SynchronizedAttributeEnumYesId = "YES";

        /// <summary>
        /// IsConnected reads this attribute's string value and compares it with
        /// SynchronizedAttributeEnumYesId.
        /// </summary>
        protected const string SynchronizedAttributeParametersManagerPath =
            "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value";

        /// <summary>
        /// Use-case suffixes. ReadTransferRights(string) reads from the drive only when the use
        /// case ends with one of them, compared without regard to case.
        /// </summary>
        private const string LoadFromDevice = "SoMove::Device::LoadValuesFromDevice";
        private const string LoadfromDeviceFromHomepage = "SoMoveLite:\\LoadFromDeviceCreateProjectAction";

        /// <summary>
        /// Service names passed to ExecuteCommunicationService. They must match the names the
        /// protocol manager knows.
        /// </summary>
        private const string ReadParamsNonConsService = "ReadParamsNonCons";
        private const string WriteParamsNonConsService = "WriteParamsNonCons";
        private const string ReadObjectsActionID = "ReadObjects";

        /// <summary>
        /// WriteCMIParameter writes the UInt32 value 2 to this parameter address.
        /// </summary>
        private const ushort CMI_PARM_ADD = 8504;
        private const string ExtraDataPMFullId = "#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";

        //Locking statuses
        private const ushort DataSet = 1;
        /// <summary>
        /// UpdateLockingStatus writes these values. 1 means no password is defined and 2 means one
        /// is, for both the device and the data set attributes.
        /// </summary>
        private const ushort DataSetLocked = 2;
        private const ushort DEVICE = 1;
        private const ushort DEVICELocked = 2;

        //Product Manager 
        private readonly IParametersManagerPort _parameterManager;
        /// <summary>
        /// Passed to UpdateDeviceConfigCounters after successful online writes. It starts as null.
        /// </summary>
        private IDeviceBrick _deviceBrick = null;

        //Brick
        private readonly DeviceBrick _systemBrick;

        /// <summary>
        /// Public, and cast to ushort when used as dictionary keys in WriteTransferRightsOnline, so
        /// values above 65535 wrap: 70000 becomes 4464.
        /// </summary>
        public uint UlrParameterAddress;
        public uint DlrParameterAddress;

        //Attributes
        
        private readonly IAttribute _synchronizedAttribute;
        /// <summary>
        /// The password words in order: CODA holds bytes 0-1 of the encoded password, CODB bytes
        /// 2-3 and CODC bytes 4-5.
        /// </summary>
        private readonly UInt16Attribute _parameterCODAAttribute;
        private readonly UInt16Attribute _parameterCODBAttribute;
        private readonly UInt16Attribute _parameterCODCAttribute;
        /// <summary>
        /// The DLR and ULR values. ReadTransferRightsOffline unboxes AsObject() straight to short.
        /// </summary>
        private readonly Int16EnumAttribute _parameterDlrAttribute;
        private readonly Int16EnumAttribute _parameterUlrAttribute;
        private readonly UInt16Attribute _parameterUlrAddressAttribute;
        private readonly UInt16Attribute _parameterDlrAddressAttribute;

        private readonly ParametersManagerBrick _extraPMBrick;

        /// <summary>
        /// The data source attributes that UpdateLockingStatus switches between the locked and
        /// unlocked values.
        /// </summary>
        private readonly IAttribute _dataSourceDatatSet;
        private readonly IAttribute _dataSourceDevice;

        #endregion
         
        #region public methods

        /// <summary>
        /// Returns if the DTMDevice is connected to the Drive or not.
        /// </summary>
        /// <returns></returns>
        public bool IsConnected()
        {
            // Returns true only when the attribute exists and its string equals "YES" exactly,
            // case included. A null attribute counts as offline.
            var toReturn = false;

            if (_synchronizedAttribute != null)
            {
                var attributevalue = _synchronizedAttribute.AsString();
                toReturn = attributevalue.Equals(SynchronizedAttributeEnumYesId);
            }

            return toReturn;
        }

        /// <summary>
        /// Write the current password
        /// </summary>
        public bool WritePassword(string newPassword, string currentPassword)
        {
            var retVal = false;
            // Validation checks the current password when one is given, and otherwise the new one.
            // For example, current "" and new "1234" checks "1234". Because IsValidPassword
            // accepts anything when no password exists, setting a first password passes.
            var passwordToTest = !string.IsNullOrEmpty(currentPassword) ? currentPassword : newPassword;
            // A new password of "0" skips validation entirely.
            if (this.IsValidPassword(passwordToTest) || newPassword == "0")
            {
                // The online write goes first. If it fails the method returns at once, so the
                // offline model is not changed for a write the drive refused.
                if (this.IsConnected())
                {
                    retVal = WritePasswordOnLine(newPassword, currentPassword);
                    if (!retVal)
                    {
                        return false;
                    }
                }

                // Write the password offline in Product Manager
                retVal = WritePasswordOffline(newPassword);
            }
            return retVal;
        }

        private bool WritePasswordOnLine(string newPassword, string currentPassword)
        {
            var retVal = false;

            object[] oParameters = { newPassword, currentPassword };
            // ConfigurePassword receives the new password, then the current one. The first result
            // element is cast to bool, so a null or empty result array throws here.
            object[] oResults = _systemBrick.ProtocolManager.ExecuteCommunicationService("ConfigurePassword", oParameters);
            if ((bool)oResults[0])
            {
                retVal = true;
            }

            if (retVal)
            {
                // An empty new password means removal. In that case the CMI parameter is also
                // written, and the result of that write is ignored.
                if (string.IsNullOrEmpty(newPassword))
                {
                    WriteCMIParameter();
                }
                // The counters are marked Saved only after the drive accepted the password.
                DeviceConfigStateCounterUtility.UpdateDeviceConfigCounters(_deviceBrick, DeviceConfigStateCounterUtility.StateOperation.Saved);
            }
            return retVal;
        }

        /// <summary>
        /// Write the password into the Product Manager.
        /// </summary>
        /// <param name="newPassword"></param>
        /// <returns></returns>
        public bool WritePasswordOffline(string newPassword)
        {
            bool operationSucceeded = false;

            // A null or empty password takes the removal path below and zeroes all three words.
            if (!string.IsNullOrEmpty(newPassword))
            {
                // Get the password in the 3 words form
                byte[] passwordTwoBytes = ProtectionUtilities.GetEncrypetedPassword(newPassword);

                if (passwordTwoBytes != null)
                {
                    // Get the two most significant bytes
                    ushort wordOne = BitConverter.ToUInt16(passwordTwoBytes, 0);
                    // Write the password in Product Manager
                    operationSucceeded = _parameterCODAAttribute.ChangeFrom(this, wordOne, true);

                    // Get the two middle bytes
                    ushort wordTwo = BitConverter.ToUInt16(passwordTwoBytes, 2);
                    // Write the password in Product Manager
                    operationSucceeded = _parameterCODBAttribute.ChangeFrom(this, wordTwo, true);

                    // Get the two least significant bytes
                    ushort wordThree = BitConverter.ToUInt16(passwordTwoBytes, 4);

                    // Set the third word Product Manager
                    operationSucceeded = _parameterCODCAttribute.ChangeFrom(this, wordThree, true);
                    // The Settings mirror is updated when the last ChangeFrom, the CODC write,
                    // reports success.
                    if (operationSucceeded)
                    {
                        Settings.Default.CODA = wordOne;
                        Settings.Default.CODB = wordTwo;
                        Settings.Default.CODC = wordThree;
                    }
                }
            }
            else
            {
                // Remove the password from Product Manager.
                operationSucceeded = RemovePasswordOffline();
            }

            // While connected, the signature flag is raised through ParametersManagerServices, but
            // only when that synchronous service exists. Its result is not checked.
            if (IsConnected())
            {
                if ((_systemBrick != null) && _systemBrick.SynchronousServiceExists("ParametersManagerServices"))
                {
                    object[] oParameters = new object[]
                    {PMServicesType.FileOperations, "UpdateSignatureFlag", true};
                    _systemBrick.ExecuteSynchronousDeviceService("ParametersManagerServices", oParameters);
                }
            }

            return operationSucceeded;
        }

        /// <summary>
        /// Delete the password from the Product Manager.
        /// </summary>
        /// <returns></returns>
        private bool RemovePasswordOffline()
        {
            // All three words are set to 0. That is the value IsPasswordPresent reads as "no
            // password" offline.
            _parameterCODAAttribute.ChangeFrom(this, 0, true);
            _parameterCODBAttribute.ChangeFrom(this, 0, true);
            _parameterCODCAttribute.ChangeFrom(this, 0, true);

            // A zero CODA in Settings makes UpdateLockingStatus choose the unlocked values.
            Settings.Default.CODA = 0;
            Settings.Default.CODB = 0;
            Settings.Default.CODC = 0;

            // Always returns true, whatever the ChangeFrom calls returned.
            return true;
        }

        /// <summary>
        /// To update DataManager locking status
        /// </summary>
        public void UpdateLockingStatus()
        {
            // Only the CODA copy in Settings decides: any nonzero value counts as a defined
            // password.
            ushort lockingStatus = Settings.Default.CODA;

            bool passWordDefined = 0 != lockingStatus;

            // When connected, both the device and data set sources are switched. Offline, only the
            // data set source is switched, and only when it is not null.
            if (IsConnected())
            {
                if (passWordDefined)
                {
                    _dataSourceDevice.ChangeFrom(this, DEVICELocked);
                    _dataSourceDatatSet.ChangeFrom(this, DataSetLocked);
                }
                else
                {
                    _dataSourceDevice.ChangeFrom(this, DEVICE);
                    _dataSourceDatatSet.ChangeFrom(this, DataSet);
                }
            }
            else
            {
                if (_dataSourceDatatSet != null)
                {
                    _dataSourceDatatSet.ChangeFrom(this, passWordDefined ? DataSetLocked : DataSet);
                }
            }
        }

        /// <summary>
        /// Read the password. Read from the drive if it is available otherwise from Prodcut Manager.
        /// </summary>
        /// <returns></returns>
        public string ReadPassword()
        {
            string toReturn;

            // Reads from the drive when synchronized or when any protocol is active. A live
            // protocol therefore reads online even before synchronization.
            if (IsConnected() || (_systemBrick.ProtocolsManager.GetActiveProtocol() != null))
            {
                toReturn = ReadPasswordOnline();
            }
            else
            {
                toReturn = ReadPasswordOffline();
            }
            return toReturn;
        }

        /// <summary>
        /// Read the password from the Product Manager.
        /// </summary>
        /// <returns></returns>
        private string ReadPasswordOffline()
        {
            // Rebuilds the six bytes from each attribute's AsBytes. An attribute that is null
            // leaves its two bytes zero.
            byte[] inThreeBytePassword = new byte[6];

            byte[] firsttWordPassword = new byte[2];
            byte[] secondWordPassword = new byte[2];
            byte[] thirdWordPassword = new byte[2];

            if (_parameterCODAAttribute != null)
            {
                firsttWordPassword = _parameterCODAAttribute.AsBytes();
            }

            if (_parameterCODBAttribute != null)
            {
                secondWordPassword = _parameterCODBAttribute.AsBytes();
            }

            if (_parameterCODCAttribute != null)
            {
                thirdWordPassword = _parameterCODCAttribute.AsBytes();
            }

            // Only the first two bytes of each attribute's bytes are used. Fewer than two would
            // throw IndexOutOfRangeException.
            inThreeBytePassword[0] = firsttWordPassword[0];
            inThreeBytePassword[1] = firsttWordPassword[1];

            inThreeBytePassword[2] = secondWordPassword[0];
            inThreeBytePassword[3] = secondWordPassword[1];

            inThreeBytePassword[4] = thirdWordPassword[0];
            inThreeBytePassword[5] = thirdWordPassword[1];

            // Convert the Stored password to string and return to the client.
            string storedPassword = ProtectionUtilities.GetDecrypetedPassword(inThreeBytePassword);

            // GetDecrypetedPassword returns one character per byte, so this result is always six
            // characters long and never empty.
            return storedPassword;
        }

        /// <summary>
        /// Valid the current Password checking Product Manager.
        /// </summary>
        /// <param name="enteredPasswd">password currently entered</param>
        /// <returns></returns>
        public bool IsValidPassword(string enteredPasswd)
        {
            // Rejects null, empty, and anything longer than six characters before touching the
            // device.
            if (string.IsNullOrEmpty(enteredPasswd) || enteredPasswd.Length > 6)
            {
                return false;
            }

            //The password is considered valid if there is no password in the device

            if (IsPasswordPresent())
            {
                // Check for password on line
                string onlinePassword = ReadPasswordOnline();
                // The entry is padded with '0' to six characters before comparing. For example,
                // "12" becomes "120000", so a stored "120000" matches "12", "120", "1200" and so
                // on.
                string fulllengthPassword = ProtectionUtilities.GetFullLengthPassword(enteredPasswd);

                // An empty online result comes from a timeout, a failed read or a zero first word.
                // In that case the check falls back to the offline model.
                if (!string.IsNullOrEmpty(onlinePassword))
                {
                    if (onlinePassword == fulllengthPassword)
                    {
                        return true;
                    }
                }
                else
                {
                    onlinePassword = ReadPasswordOffline();

                    if (!string.IsNullOrEmpty(onlinePassword))
                    {
                        return (onlinePassword == fulllengthPassword);

                    }
                }
                // A password exists, but neither source matched the padded entry.
                return false;
            }
            // With no password anywhere, any entry of one to six characters is accepted.
            return true;
        }

        /// <summary>
        /// IsPasswordPresent
        /// </summary>
        /// <returns></returns>
        public bool IsPasswordPresent()
        {
            // The drive is checked first. Any non-empty online result counts as a password.
            string storedPassword = ReadPasswordOnline();

            if (storedPassword != "")
            {
                return true;
            }
            // Offline fallback: all three attributes must exist, and at least one must show a
            // value other than "0".
            if (_parameterCODAAttribute != null &&
                 _parameterCODBAttribute != null &&
                 _parameterCODCAttribute != null &&
                 (_parameterCODAAttribute.AsDisplayedValue() != "0" ||
                 _parameterCODBAttribute.AsDisplayedValue() != "0" ||
                 _parameterCODCAttribute.AsDisplayedValue() != "0"))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Reads the oassword from the device
        /// </summary>
        /// <returns></returns>
        public string ReadPasswordOnline()
        {
            // During a protocol timeout, the method returns empty at once without contacting the
            // drive.
            if (_systemBrick.ProtocolsManager.IsInTimeout())
            {
                return string.Empty;
            }

            var storedPassword = string.Empty;
            var inThreeBytePassword = new byte[6];

            // Reads the three password addresses in CODA, CODB, CODC order. The results are
            // indexed in that same order below.
            object[] oParameters = { ProtectionUtilities.CODAAdress, ProtectionUtilities.CODBAdress, ProtectionUtilities.CODCAdress };

            object[] oResults = _systemBrick.ProtocolsManager.ExecuteCommunicationService(ReadParamsNonConsService, oParameters);

            // The result must be a pair whose first element is a bool. Any other shape returns
            // empty.
            if ((oResults == null) || (oResults.Length != 2) || !(oResults[0] is bool)) return storedPassword;
            if ((bool)oResults[0])
            {
                var readParamResults = (ReadParamResult[])oResults[1];

                if (readParamResults != null)
                {
                    // Copy the data to abyte array
                    var wordOne = (ushort)readParamResults[0].value;
                    // A zero first word means no password. Empty is returned and the other two
                    // words are never decoded.
                    if (wordOne != 0)
                    {
                        var wordBytes = BitConverter.GetBytes(wordOne);
                        inThreeBytePassword[0] = wordBytes[0];
                        inThreeBytePassword[1] = wordBytes[1];

                        // Copy the data to abyte array
                        var wordTwo = (ushort)readParamResults[1].value;
                        // A zero second or third word leaves its two bytes at zero instead of
                        // being skipped, so the decoded string still has six characters.
                        if (wordTwo != 0)
                        {
                            wordBytes = BitConverter.GetBytes(wordTwo);
                            inThreeBytePassword[2] = wordBytes[0];
                            inThreeBytePassword[3] = wordBytes[1];
                        }

                        // Copy the data to a byte array
                        var wordThree = (ushort)readParamResults[2].value;
                        if (wordThree != 0)
                        {
                            wordBytes = BitConverter.GetBytes(wordThree);
                            inThreeBytePassword[4] = wordBytes[0];
                            inThreeBytePassword[5] = wordBytes[1];
                        }

                        // Convert the Stored password to string and return to the client.
                        storedPassword = ProtectionUtilities.GetDecrypetedPassword(inThreeBytePassword);
                    }
                }
            }
            return storedPassword;
        }



        /// <summary>
        /// Get the least significant bytes
        /// </summary>
        /// <returns></returns>
        private static byte GetLeastSignificantByte(ushort code)
        {
            // Keeps the low 8 bits. For example, 0x1234 gives 0x34.
            var value = (byte)(code & 0xff);
            return value;
        }

        /// <summary>
        /// Gets the most significant byte
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        private static byte GetMostSignificantByte(ushort code)
        {
            // Shifts the high byte down. For example, 0x1234 gives 0x12.
            var value = (byte)(code >> 8);
            var byteVal = (byte)(value & 0xff);
            return byteVal;
        }

        /// <summary>
        /// Converts Byte[] to An Int Value.
        /// </summary>
        /// <param name="inTwoBytePassword"></param>
        /// <returns></returns>
        public int ConvertToInt(byte[] inTwoBytePassword)
        {
            // Shift left 1 byte
            int result = inTwoBytePassword[0];
            // Combines the two bytes big-endian: {0x01, 0x02} gives 0x0102, which is 258. This is
            // the opposite order to BitConverter on little-endian hosts. The array needs at least
            // two bytes.
            int shRslt = inTwoBytePassword[1];
            result = result << 8;

            // Read the scecond byte
            int fnlRslt = result + shRslt;
            return fnlRslt;
        }

        /// <summary> 
        /// Reads the transfer rights
        /// </summary>
        /// <returns></returns>
        public ProtectionOptions ReadTransferRights()
        {
            ProtectionOptions toReturn;

            // Chooses the drive or the parameter model by synchronization state alone.
            // ReadPassword, by contrast, also reads online when a protocol is active.
            if (IsConnected())
            {
                toReturn = ReadTransferRightsOnline();
            }
            else
            {
                toReturn = ReadTransferRightsOffline();
            }

            return toReturn;
        }

        /// <summary>
        /// Returns null when the use case ends with neither suffix, so callers must handle null. A
        /// null useCase throws NullReferenceException in EndsWith.
        /// </summary>
        public ProtectionOptions ReadTransferRights(string useCase)
        {
            ProtectionOptions toReturn = null;

            if (useCase.EndsWith(LoadFromDevice, StringComparison.OrdinalIgnoreCase) ||
                useCase.EndsWith(LoadfromDeviceFromHomepage, StringComparison.OrdinalIgnoreCase))
            {
                toReturn = ReadTransferRightsOnline();
            }

            return toReturn;
        }

        /// <summary> 
        /// Reads the Transfer rights From Device.
        /// </summary>
        /// <returns></returns>
        public ProtectionOptions ReadTransferRightsOnline()
        {
            var protectionOptions = new ProtectionOptions();

            // Always returns a new object. If the service reply has the wrong shape, every field
            // stays 0. If the object read itself fails, the fields get the Unknown markers from
            // GetObjectValue.
            ReadConfigurationInfo(protectionOptions);

            return protectionOptions;
        }

        /// <summary>
        /// Reads the transport Rights from the Parameters Model.
        /// </summary>
        /// <returns></returns>
        ProtectionOptions ReadTransferRightsOffline()
        {
            var protectionOptions = new ProtectionOptions();

            // A null attribute leaves its field at 0. The unboxing cast throws
            // InvalidCastException if AsObject returns anything other than a boxed short.
            if (_parameterDlrAttribute != null)
            {
                protectionOptions.Dlr = (short)_parameterDlrAttribute.AsObject();
            }
            if (_parameterUlrAttribute != null)
            {
                protectionOptions.Ulr = (short)_parameterUlrAttribute.AsObject();
            }
            return protectionOptions;

        }

        /// <summary> 
        /// Writes the transfer rights
        /// </summary>
        /// <returns></returns>
        public bool WriteTransferRights(ProtectionOptions transferRights)
        {
            bool status;
            if (this.IsConnected())
            {
                // Reads the drive state first. A ProtectedLocked state (2) triggers a
                // LockUnlockDrive call with the drive's own stored password before the write.
                string currentOnlinePsswd = string.Empty;
                ProtectionOptions protOptReadOnline = new ProtectionOptions();
                ReadConfigurationInfo(protOptReadOnline);
                if (protOptReadOnline.Psst == (short)ProtectionOptions.DriveState.ProtectedLocked)
                {
                    currentOnlinePsswd = ReadPasswordOnline();
                    if (!string.IsNullOrEmpty(currentOnlinePsswd))
                    {
                        LockUnlockDrive(currentOnlinePsswd);
                    }
                }

                // After a successful online write, the rights are read back from the drive. The
                // model stores the values the drive reports, not the values that were requested.
                status = WriteTransferRightsOnline(transferRights);
                if (status)
                {
                    var protectionOptions = ReadTransferRightsOnline();
                    status = WriteTransferRightsOffline(protectionOptions);
                }

                // LockUnlockDrive is called a second time with the same password, even when the
                // write failed. The results of both calls are ignored.
                if (!string.IsNullOrEmpty(currentOnlinePsswd))
                {
                    LockUnlockDrive(currentOnlinePsswd);
                }
            }
            else
            {
                // Offline, only the parameter model is changed.
                status = WriteTransferRightsOffline(transferRights);
            }

            if (IsConnected())
            {
                // Same signature-flag step as in WritePasswordOffline, run whenever connected,
                // whatever the status.
                if ((_systemBrick != null) && _systemBrick.SynchronousServiceExists("ParametersManagerServices"))
                {
                    object[] oParameters = new object[]
                    {PMServicesType.FileOperations, "UpdateSignatureFlag", true};
                    _systemBrick.ExecuteSynchronousDeviceService("ParametersManagerServices", oParameters);
                }
            }
            return status;

        }

        /// <summary>
        /// Writes the transfer rights in to the Product Manager
        /// </summary>
        /// <param name="transferRights"></param>
        /// <returns></returns>
        private bool WriteTransferRightsOffline(ProtectionOptions transferRights)
        {
            // DLR is written first, then ULR. When both attributes exist, the returned status is
            // the ULR write's result. When both are null, it is false.
            bool status = false;

            if (_parameterDlrAttribute != null)
            {
                status = _parameterDlrAttribute.ChangeFrom(this, transferRights.Dlr, true);
            }
            if (_parameterUlrAttribute != null)
            {
                status = _parameterUlrAttribute.ChangeFrom(this, transferRights.Ulr, true);
            }
            return status;
        }

        private bool WriteCMIParameter()
        {
            bool status = false;
            // A single entry: the UInt32 value 2 at CMI_PARM_ADD.
            Dictionary<ushort, WriteParamArgs> WriteDictionary = new Dictionary<ushort, WriteParamArgs>();
            WriteDictionary.Add(CMI_PARM_ADD, new WriteParamArgs()
            {
                type = eType.eUINT32,
                value = (UInt32)2
            });

            object[] oResults = _systemBrick.ProtocolsManager.ExecuteCommunicationService(WriteParamsNonConsService, new object[1] { WriteDictionary });

            // Success requires a two-element reply whose first element is true. Any other shape
            // returns false.
            if (oResults != null && oResults.Length == 2 && oResults[0] is bool)
            {
                status = (bool)oResults[0];
            }

            return status;
        }

        /// <summary>
        /// Writes the transfer Rights in the device.
        /// </summary>
        /// <param name="protectionOptions"></param>
        /// <returns></returns>
        private bool WriteTransferRightsOnline(ProtectionOptions protectionOptions)
        {
            // Init
            bool status = false;

            // Write CMI information

            Dictionary<ushort, WriteParamArgs> WriteDictionary = new Dictionary<ushort, WriteParamArgs>();
            // Casting a short to uint sign-extends, so -1 is sent as 0xFFFFFFFF while tagged
            // eINT16. If both addresses cast to the same ushort, for example both 0,
            // Dictionary.Add throws ArgumentException.
            WriteDictionary.Add((ushort)UlrParameterAddress, new WriteParamArgs()
            {
                type = eType.eINT16,
                value = (uint)protectionOptions.Ulr
            });
            WriteDictionary.Add((ushort)DlrParameterAddress, new WriteParamArgs()
            {
                type = eType.eINT16,
                value = (uint)protectionOptions.Dlr
            });

            // Both rights go out in one non-consecutive write call.
            object[] oResults = _systemBrick.ProtocolsManager.ExecuteCommunicationService(WriteParamsNonConsService, new object[1] { WriteDictionary });

            if (oResults != null && oResults.Length == 2 && oResults[0] is bool)
            {
                status = (bool)oResults[0];

            }

            // After the drive accepts the rights, the counters are marked Saved. The CMI parameter
            // is then written, and that write's result becomes the final status.
            if (status)
            {
                // Refresh device state.
                if (status)
                {
                    DeviceConfigStateCounterUtility.UpdateDeviceConfigCounters(_deviceBrick, DeviceConfigStateCounterUtility.StateOperation.Saved);
                }

                status = WriteCMIParameter();

            }

            return status;

        }

        public void ReadConfigurationInfo(ProtectionOptions protectionOptions)
        {
            try
            {
                // Connect is always paired with Disconnect in finally, so the link is released
                // even when the service throws. Such exceptions still reach the caller.
                _systemBrick.ProtocolsManager.Connect();
                // Asks for the single object 0x81, passed as a UInt16.
                object[] p = { Convert.ToUInt16(0x81) };
                object[] oResultsCaller = _systemBrick.ProtocolsManager.ExecuteCommunicationService(ReadObjectsActionID, p);
                //Decoded services results return
                if (oResultsCaller != null && oResultsCaller.Length == 2 && oResultsCaller[0] is bool && oResultsCaller[1] is ReadObjectResult[])
                {
                    ReadObjectResult[] readObjectResults = ((ReadObjectResult[])oResultsCaller[1]);

                    // Exactly one object result is expected. Otherwise protectionOptions is left
                    // untouched.
                    if (readObjectResults != null && readObjectResults.Length == 1)
                    {
                        GetObjectValue(readObjectResults[0], protectionOptions);
                    }
                }
            }
            finally
            {
                _systemBrick.ProtocolsManager.Disconnect();
            }

        }

        public bool UpdateConfigurationIntoToModel(ProtectionOptions configurationInfo)
        {
            bool status = false;

            if (configurationInfo != null)
            {
                // Writes only Cgty, into the CGTY value attribute. A null configurationInfo
                // returns false without touching the model.
                IAttribute attribute = _parameterManager.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#CGTY|ATB#Value");
                status = attribute.ChangeFrom(this, configurationInfo.Cgty, true);
            }
            return status;
        }

        private void GetObjectValue(ReadObjectResult readObjectResult, ProtectionOptions protectionOptions)
        {
            // Needs an OK result, a non-null buffer and a reported length of at least 12. Bytes
            // 0-3 are not read.
            if ((readObjectResult.result == eReadWriteObj.eReadWriteObj_OK) &&
                (readObjectResult.value != null) && (readObjectResult.length >= 12))
            {
                // We need to get 12 bytes
                var tempData = readObjectResult.value;

                // Each field is two bytes, big-endian, through ConvertToInt. Bytes 4-5 hold Cgty,
                // 6-7 Psst, 8-9 Ulr and 10-11 Dlr. For example, bytes 6 and 7 equal to 0x00, 0x02
                // give Psst 2, which is ProtectedLocked.
                protectionOptions.Psst = (short)ConvertToInt(new[] { tempData[6], tempData[7] });
                protectionOptions.Ulr = (short)ConvertToInt(new[] { tempData[8], tempData[9] });
                protectionOptions.Dlr = (short)ConvertToInt(new[] { tempData[10], tempData[11] });
                protectionOptions.Cgty = (short)ConvertToInt(new[] { tempData[4], tempData[5] });
            }
            else
            {
                // Failure markers: Psst and Ulr become 3, Dlr becomes 4, and Cgty becomes 0.
                protectionOptions.Psst = (short)ProtectionOptions.DriveState.Unknown;
                protectionOptions.Dlr = (short)ProtectionOptions.CurrentAction.UnKnown;
                protectionOptions.Ulr = (short)ProtectionOptions.DriveState.Unknown;
                protectionOptions.Cgty = 0;
            }
        }

        /// <summary>
        /// Locks or unlocks the drive.
        /// </summary>
        /// <param name="currentPassword"></param>
        /// <returns>true if success</returns>
        public bool LockUnlockDrive(string currentPassword)
        {
            object[] results = null;
            bool status = false;
            object[] parameters = new object[] { currentPassword };
            // When connected, LockUnlock is called directly. Otherwise it is wrapped in an
            // OpenSession and CloseSession pair.
            if (IsConnected())
            {
                results = _systemBrick.ProtocolManager.ExecuteCommunicationService("LockUnlock", parameters);
            }
            else
            {
                object[] openSessionResult = _systemBrick.ProtocolsManager.ExecuteCommunicationService("OpenSession", null);
                // If the session fails to open, results stay null and the method returns false
                // without calling LockUnlock.
                if (openSessionResult != null && (bool)openSessionResult[0])
                {
                    results = _systemBrick.ProtocolManager.ExecuteCommunicationService("LockUnlock", parameters);
                    _systemBrick.ProtocolsManager.ExecuteCommunicationService("CloseSession", null);
                }
            }

            if (results != null)
            {
                // The first result element is cast to bool, so an empty or non-bool reply throws
                // here.
                status = (bool)results[0];
            }

            return status;
        }

        #endregion
    }

    /// <summary>
    /// Protection Option.
    /// </summary>
    [Serializable]
    public class ProtectionOptions
    {
        /// <summary>
        /// Class Constructor.
        /// </summary>
        public ProtectionOptions() { }

        /// <summary>
        /// Represents the CurrentAction.
        /// </summary>
        public enum CurrentAction
        {
            /// <summary>
            /// The aliases below share values with the earlier members, for example RESET_PARAMS is
            /// 1. Compare numeric values rather than names, because ToString on a shared value may
            /// return either name.
            /// </summary>
            Upload = 1,
            Download = 2,
            Connect = 3,
            UnKnown = 4,
            UploadSecondSession = 5,
            ConnectSecondSession = 6,
            RESET_PARAMS = Upload,
            LOCK = Connect,
            VALIDATE_CONFIG = UploadSecondSession,
            USER_VALIDATE_CONFIG = ConnectSecondSession
        }

        /// <summary>
        /// Represents the drive state
        /// </summary>
        public enum DriveState
        {
            /// <summary>
            /// Many names share the same numbers here. Psst and Ulr are compared with these values.
            /// WriteTransferRights checks for 2 (ProtectedLocked).
            /// </summary>
            Unprotected = 0,
            Unlocked = 0,
            ProtectedUnlocked = 1,
            LockedU = 1,
            FactoryLockedUnlocked = 1,
            ProtectedLocked = 2,
            LockedDL = 2,
            FactoryLockedLocked = 2,
            _2 = 2,
            Lock = 2,
            LockMode = 2,
            Unknown = 3,
            Incomplete = 4,
            SecuredMode = 4
        }

        /// <summary>
        /// Represents the UlrValue.
        /// </summary>
        public enum UlrValue
        {
            Ulr0 = 0,
            Ulr1 = 1
        }

        /// <summary>
        /// Represents the unlock right a ULR value gives (1: transfer rights, as CommonDtmFunctions.Protection.UnlockDevice reads it).
        /// </summary>
        public enum UnlockRight
        {
            WriteReadProductSecuredDataset = 1
        }

        /// <summary>
        /// Represents the DlrValue.
        /// </summary>
        public enum DlrValue
        {
            Dlr0 = 0,
            Dlr1 = 1,
            Dlr2 = 2,
            Dlr3 = 3
        }

        /// <summary>
        /// Stored as short and default to 0 on a new instance. GetObjectValue fills them from the
        /// drive, and ReadTransferRightsOffline fills Dlr and Ulr from the model.
        /// </summary>
        public short Cgty { get; set; }
        public short Dlr { get; set; }
        public short Psst { get; set; }
        public short Ulr { get; set; }
    }
}
