using System;
using System.Linq;

namespace CommonDtmShared.SafetyModule
{
    /// <summary>
    /// Class which is used to wrap up the code which is shred between MFDTM and MEPIM plugin
    /// </summary>
    public partial class SafetyModuleUtilityClass
    {
        /// <summary>
        /// Action id which invokes the service which deals with configuration object structure
        /// </summary>
        private const string ReadObjectsActionID = "ReadObjects";

        /// <summary>
        /// Safety Module Config Status Object Index
        /// </summary>
        private const ushort SafetyConfigStatus = 0x2405;

        /// <summary>
        /// Contains the index of the status parameter read from the object(9221)
        /// </summary>
        private const ushort StatusIndex = 0;

        /// <summary>
        /// Contains the index of the result parameter read from the object(9221)
        /// </summary>
        private const ushort ResultIndex = 1;

        /// <summary>
        /// method which reads the safety module status 
        /// </summary>
        /// <param name="deviceBrick"></param>
        /// <param name="crc1"></param>
        /// <param name="crc2"></param>
        /// <param name="safetyModuleStatus"></param>
        /// <param name="safetyModuleLocked"></param>
        /// <returns></returns>
        public bool GetSafetyConfigurationStatus(RENLAVO.SysDev.Architecture.IDeviceBrick deviceBrick, ref ushort crc1, ref ushort crc2, ref ushort safetyModuleStatus, ref bool safetyModuleLocked)
        {
            //By default ReturnCode is false
            bool returnCode = false;

            object[] results = null;

            // The read is skipped when there is no protocols manager or it reports a timeout,
            // leaving results null so the method returns false without touching the ref outputs.
            if (deviceBrick.ProtocolsManager != null && !deviceBrick.ProtocolsManager.IsInTimeout())
            {
                //Invoke the service used to read the configuration structure
                results = deviceBrick.ProtocolsManager.ExecuteCommunicationService(
                    SafetyModuleUtilityClass.ReadObjectsActionID, new object[] { Convert.ToUInt16(SafetyModuleUtilityClass.SafetyConfigStatus) });
            }

            //Read the char string if return code is true
            if ((null != results) && (true == (bool)results[StatusIndex]))
            {
                // A successful call needs a second element carrying the read object results; a
                // success flag alone yields false.
                if (results.Length > 1)
                {
                    DriveTransportServices.DriveTransportTypes.ReadObjectResult[] readObjectresults = (DriveTransportServices.DriveTransportTypes.ReadObjectResult[])results[ResultIndex];

                    // Only the first read object result is used, since a single object index was
                    // requested.
                    if (null != readObjectresults)
                    {
                        //Fetch the result byte
                        byte[] safetyConfigStatus = readObjectresults[0].value;
                        
                        //In case of STS byte array contains data of 10 bytes
                        
                        //Read the Crc 1 and crc2 value from the object
                        if (null != safetyConfigStatus && safetyConfigStatus.Length >= 10)
                        {
                            // Layout of the status object: byte 0 is the status, byte 1 the lock
                            // flag, bytes 2-3 crc2 and bytes 4-5 crc1, each CRC decoded by
                            // BitConverter in machine byte order. With bytes 2-3 = 0x34, 0x12 on a
                            // little-endian machine, crc2 = 0x1234.
                            crc2 = BitConverter.ToUInt16(new byte[2] { safetyConfigStatus[2], safetyConfigStatus[3] }, 0);
                            crc1 = BitConverter.ToUInt16(new byte[2] { safetyConfigStatus[4], safetyConfigStatus[5] }, 0);
                            // A lock byte of zero means locked; any other value reports unlocked.
                            safetyModuleLocked = (safetyConfigStatus[1] == 0x00);
                            safetyModuleStatus = safetyConfigStatus[0];
                            // The ref outputs are only written on this path; on every failure path
                            // callers keep the values they passed in.
                            returnCode = true;
                        }
                    }
                }
            }
            return returnCode;
        }

        /// <summary>
        /// Sends the Safety LockUnlock command to slave with password "111111"
        /// Loops until the asynchronous communication service completes or failed and return the status.
        /// </summary>
        /// <returns> Retruns the status flag.</returns>
        public bool UnlockSafetyConfigurtion(RENLAVO.SysDev.Architecture.DeviceBrick systemBrick)
        {
            bool returnCode = false;

            // Unlocks with a fixed password argument and then polls the asynchronous service until
            // it reports done.
            object[] results = systemBrick.ProtocolManager.ExecuteCommunicationService("SafetyLockUnlock", new object[] { "111111" });

            if ((results != null) && (results.Length == 2) && ((bool)results[0]))
            {
                // True means only that the service was accepted; the outcome of the polling loop
                // does not change the return value.
                returnCode = true;
                byte asyncService = 0;

                // A second element of "0" or null ends polling. Any other value is parsed as the
                // async service handle for the next status query.
                while ((results != null) && (results.Length > 1) && (results[1] != null) && (results[1].ToString() != "0"))
                {
                    // A value that is not a byte (0-255) stops polling instead of looping forever.
                    if (!byte.TryParse(results[1].ToString(), out asyncService))
                    {
                        break;
                    }
                    // The first two bytes pick the service being polled: 0x24 with 0x02 for
                    // unlock, 0x03 for validate, 0x01 for configure and 0x04 for confirm.
                    results = systemBrick.ProtocolManager.ExecuteCommunicationService("GetAsyncServiceStatus", new object[3] { (byte)0x24, (byte)0x02, asyncService });
                }
            }

            return returnCode;
        }

        /// <summary>
        /// To send the code MotorControlValidateSafeParameters with the message type EM_EEXP_REQUEST.
        /// </summary>
        public bool ValidateSafetyConfigurtion(RENLAVO.SysDev.Architecture.DeviceBrick systemBrick, ushort crc2, ushort crc1)
        {
            bool returnCode = false;

            // The CRCs are sent in the order crc2 then crc1, matching the parameter order of this
            // method rather than the order they are read.
            object[] results = systemBrick.ProtocolManager.ExecuteCommunicationService("SafetyValidation", new object[] { crc2, crc1 });

            if ((results != null) && (results.Length == 2) && ((bool)results[0]))
            {
                returnCode = true;
                byte asyncService = 0;

                while ((results != null) && (results.Length > 1) && (results[1] != null) && (results[1].ToString() != "0"))
                {
                    if (!byte.TryParse(results[1].ToString(), out asyncService))
                    {
                        break;
                    }
                    results = systemBrick.ProtocolManager.ExecuteCommunicationService("GetAsyncServiceStatus", new object[3] { (byte)0x24, (byte)0x03, asyncService });
                }
            }

            return returnCode;
        }

        /// <summary>
        /// Perform the Safety Configruation Activation.
        /// </summary>
        public bool ConfigureSafetyConfigurtion(RENLAVO.SysDev.Architecture.DeviceBrick systemBrick, object[] passWords)
        {
            bool returnCode = false;

            // The caller's password array is passed straight through as the service arguments, so
            // its layout must match what ConfigureSafetyPassword expects.
            object[] results = systemBrick.ProtocolManager.ExecuteCommunicationService("ConfigureSafetyPassword", passWords);

            if ((results != null) && (results.Length == 2) && ((bool)results[0]))
            {
                returnCode = true;
                byte asyncService = 0;

                while ((results != null) && (results.Length > 1) && (results[1] != null) && (results[1].ToString() != "0"))
                {
                    if (!byte.TryParse(results[1].ToString(), out asyncService))
                    {
                        break;
                    }
                    results = systemBrick.ProtocolManager.ExecuteCommunicationService("GetAsyncServiceStatus", new object[3] { (byte)0x24, (byte)0x01, asyncService });
                }
            }

            return returnCode;
        }

        /// <summary>
        /// To send the code MotorControlConfirmSafeParameters with the message type EM_EEXP_REQUEST.
        /// </summary>
        public bool ConfirmSafetyConfigurtion(RENLAVO.SysDev.Architecture.DeviceBrick systemBrick, ushort crc2)
        {
            bool returnCode = false;

            // Confirmation takes only crc2; crc1 is not sent.
            object[] results = systemBrick.ProtocolManager.ExecuteCommunicationService("ConfirmSafetyConfiguration", new object[] { crc2 });

            if ((results != null) && (results.Length == 2) && ((bool)results[0]))
            {
                returnCode = true;
                byte asyncService = 0;

                while ((results != null) && (results.Length > 1) && (results[1] != null) && (results[1].ToString() != "0"))
                {
                    if (!byte.TryParse(results[1].ToString(), out asyncService))
                    {
                        break;
                    }
                    results = systemBrick.ProtocolManager.ExecuteCommunicationService("GetAsyncServiceStatus", new object[3] { (byte)0x24, (byte)0x04, asyncService });
                }
            }

            return returnCode;
        }
    }
}
