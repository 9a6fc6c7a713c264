/*
 * Reads and writes drive configuration state through a device brick's parameter model
 * ("DeviceParameters") and its protocol manager. The two online readers send the same ReadObjects
 * request for the ConfigStatus object and decode one shared byte layout:
 * UpdateDeviceConfigCounters copies the fields into the DeviceConfigStatePrm parameter, while
 * ReadDeviceConfigCounters reduces them to two flags. The offline helpers set or read the
 * per-configuration stored flags on that same parameter, and the two factory-mode getters read
 * either the CGTY value or the OEMConfState attribute. Each write method takes the protocol lock,
 * calls WriteParamsNonCons, counts a write as good only when every per-parameter result succeeds,
 * then bumps the saved counter and releases the lock in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using System.Windows;
using System.Collections;
using System.Runtime.InteropServices;
using CommonParameterTemplates;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using DriveTransportServices.DriveTransportTypes;
using CommonDtmShared.DeviceConfigurationCountersImpl;
using CommonDtmShared.FactorySettings;


namespace CommonDtmShared
{
    public partial class DriveFunctionsUtility
    {
        /// <summary>
        /// Name of the communication service that both counter readers call with ConfigStatus as
        /// its argument.
        /// </summary>
        private const string ReadObjectsActionID = "ReadObjects";
        /// <summary>
        /// Object identifier of the configuration status object; both readers request it and decode
        /// the reply with the same byte offsets.
        /// </summary>
        private const ushort ConfigStatus = 2465;
        /// <summary>
        /// Position of the success flag in the array returned by the service. It is also reused as
        /// index 0 to take the first ReadObjectResult.
        /// </summary>
        private const ushort statusIndex = 0;
        /// <summary>
        /// Position in the service's return array that holds the ReadObjectResult array.
        /// </summary>
        private const ushort resultIndex = 1;
        /// <summary>
        /// Name of the configuration inside the "DeviceParameters" model that holds
        /// DeviceConfigStatePrm.
        /// </summary>
        private const string DEVICE_STATE_MANAGEMENT_CONFIGURATION = "DeviceConfigStateManagement";

        /// <summary>
        /// Copies the live configuration status into DeviceConfigStatePrm. Any missing model,
        /// configuration or parameter, a timed-out protocol manager, a false status or a reply
        /// shorter than 10 bytes leaves the parameter untouched.
        /// </summary>
        public void UpdateDeviceConfigCounters(RENLAVO.SysDev.Architecture.IDeviceBrick deviceBrick)
        {

            var returnValue = false;
            object[] returnValues = null;

            ParametersManager.Valorizations.Model.IModel model = deviceBrick.ParametersManager.GetModel("DeviceParameters");
            if (model != null)
            {
                IConfiguration deviceConfigurationCountersConfiguration = model.GetConfiguration(DEVICE_STATE_MANAGEMENT_CONFIGURATION);

                if (deviceBrick.ProtocolsManager != null && !deviceBrick.ProtocolsManager.IsInTimeout())
                {
                    // The request is sent only when a protocol manager exists and is not in
                    // timeout; otherwise returnValues stays null and nothing is decoded.
                    returnValues = deviceBrick.ProtocolsManager.ExecuteCommunicationService(ReadObjectsActionID, ConfigStatus);
                }
                // A null reply counts as failure, so the decoding below is skipped.
                returnValue = returnValues != null ? (bool)returnValues[statusIndex] : false;
                if (returnValue)
                {
                    var readObjectResults = (ReadObjectResult[])returnValues[resultIndex];
                    if (readObjectResults != null)
                    {
                        //configStatus.value contains 10 bytes which includes 6 bytes of (3 UINT16) and 1 byte of MultiConfig, 1 byte of OEMConfig, 1 byte of ActiveConfNumber
                        byte[] objectReceived = readObjectResults[statusIndex].value;
                        // Bytes 0 to 9 are read below, so at least 10 bytes are needed. Any bytes
                        // beyond that are ignored here.
                        if ((deviceConfigurationCountersConfiguration != null) && (objectReceived != null) && objectReceived.Length >= (8 + 2))
                        {
                            DeviceConfigStateParameters deviceConfigStateParameter = (deviceConfigurationCountersConfiguration.GetParameter("DeviceConfigStatePrm") as DeviceConfigStateParameters);
                            // The three counters are copied to a separate 6-byte buffer because
                            // SwapAlternateBytes swaps in place. This keeps bytes 6 to 9 of the
                            // reply unchanged for the reads below.
                            var objectReceivedCounterConfig = new byte[6];
                            Array.Copy(objectReceived, 0, objectReceivedCounterConfig, 0, 6);
                            // Each byte pair is reversed before BitConverter reads it in platform
                            // byte order. For example, received bytes 0x00,0x05 become 0x05,0x00,
                            // which a little-endian BitConverter reads as 5.
                            objectReceivedCounterConfig = SwapAlternateBytes(objectReceivedCounterConfig);
                            if (deviceConfigStateParameter != null)
                            {
                                // Counter order in the reply is reset at offset 0, loaded at
                                // offset 2 and saved at offset 4, so the assignments here do not
                                // follow offset order.
                                deviceConfigStateParameter.ConfigSavedCounter = BitConverter.ToUInt16(objectReceivedCounterConfig, 4);
                                deviceConfigStateParameter.ConfigResetCounter = BitConverter.ToUInt16(objectReceivedCounterConfig, 0);
                                deviceConfigStateParameter.ConfigLoadedCounter = BitConverter.ToUInt16(objectReceivedCounterConfig, 2);
                                deviceConfigStateParameter.MultiConfState = objectReceived[6];
                                deviceConfigStateParameter.OEMConfState = objectReceived[7];
                                deviceConfigStateParameter.ActiveConfNb = objectReceived[8];
                                byte storedConfData = objectReceived[9];
                                // BitArray numbers the bits of a byte from the least significant
                                // bit, so index 1 is mask 0x02. For example, 0x0A (00001010) sets
                                // Conf1Stored and Conf3Stored and clears Conf2Stored; bit 0 is not
                                // used.
                                BitArray bitArray = new BitArray(new byte[] { storedConfData });
                                deviceConfigStateParameter.Conf1Stored = bitArray[1];
                                deviceConfigStateParameter.Conf2Stored = bitArray[2];
                                deviceConfigStateParameter.Conf3Stored = bitArray[3];
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Retrieves the file path for each ParamName from the Parameter list model
        /// </summary>
        /// <param name="deviceBrick">The device Brick of the DTM</param>
        /// <param name="paramName">Parameter Name</param>
        /// <returns>FilePath for each config parameter</returns>
        public string GetFilePathForEthernet(RENLAVO.SysDev.Architecture.IDeviceBrick deviceBrick, string paramName)
        {

            // Stays null unless the configuration exists, paramName is non-null and the parameter
            // is found.
            String filePath = null;
            ParametersManager.Valorizations.Model.IModel ramParameterList = deviceBrick.ParametersManager.GetModel("DeviceParameters");
            IConfiguration ethernetFileConfiguration = ramParameterList.GetConfiguration("EtherNetFileRelatedParameters");
            //To get file path from EtherNetFileRelatedParameters for each config
            if (ethernetFileConfiguration != null && paramName != null)
            {
                IParameter parameter = ethernetFileConfiguration.GetParameter(paramName);

                if (parameter != null)
                {
                    // The path is the "Value" attribute of the named parameter, read as a string.
                    filePath = ((IAttribute)parameter.GetAttribute("Value")).AsString();
                }
            }
            return filePath;
        }

        /// <summary>
        /// Offline counterpart of the stored flags: it only ever sets a flag to "true", and a
        /// confName that matches none of the three cases changes nothing.
        /// </summary>
        public void UpdateDeviceStateParamOffline(RENLAVO.SysDev.Architecture.IDeviceBrick deviceBrick, string confName)
        {
            ParametersManager.Valorizations.Model.IModel model = deviceBrick.ParametersManager.GetModel("DeviceParameters");
            IConfiguration deviceConfigurationCountersConfiguration = model.GetConfiguration(DEVICE_STATE_MANAGEMENT_CONFIGURATION);

            if (deviceConfigurationCountersConfiguration != null)
            {
                IParameter deviceConfigState = deviceConfigurationCountersConfiguration.GetParameter("DeviceConfigStatePrm");
                if (deviceConfigState != null)
                {
                    switch (confName)
                    {
                        case "CusConf1Value":
                            {
                                deviceConfigState.SetAttributeValue("Conf1Stored", "true", true);
                                break;
                            }
                        case "CusConf2Value":
                            {
                                deviceConfigState.SetAttributeValue("Conf2Stored", "true", true);
                                break;
                            }
                        case "CusConf3Value":
                            {
                                deviceConfigState.SetAttributeValue("Conf3Stored", "true", true);
                                break;
                            }
                        default:
                            break;
                    }
                }

            }
        }

        /// <summary>
        /// Returns false for an unknown confName, a missing configuration or parameter, or an
        /// attribute value that is not "true" or "false".
        /// </summary>
        public bool ReadDeviceStateParamOffline(RENLAVO.SysDev.Architecture.IDeviceBrick deviceBrick, string confName)
        {
            // An unknown confName leaves this null, and Boolean.TryParse then yields false.
            string attributeValue = null;
            bool returnValue = false;
            ParametersManager.Valorizations.Model.IModel model = deviceBrick.ParametersManager.GetModel("DeviceParameters");
            IConfiguration deviceConfigurationCountersConfiguration = model.GetConfiguration(DEVICE_STATE_MANAGEMENT_CONFIGURATION);

            if (deviceConfigurationCountersConfiguration != null)
            {
                IParameter deviceConfigState = deviceConfigurationCountersConfiguration.GetParameter("DeviceConfigStatePrm");
                if (deviceConfigState != null)
                {
                    switch (confName)
                    {
                        case "CusConf1Value":
                            {
                                attributeValue = deviceConfigState.GetAttributeValue("Conf1Stored");
                                break;
                            }
                        case "CusConf2Value":
                            {
                                attributeValue = deviceConfigState.GetAttributeValue("Conf2Stored");
                                break;
                            }
                        case "CusConf3Value":
                            {
                                attributeValue = deviceConfigState.GetAttributeValue("Conf3Stored");
                                break;
                            }
                        default:
                            break;
                    }

                    // The parse ignores case, so "True" and "true" both give true. A failed parse
                    // leaves returnValue false.
                    Boolean.TryParse(attributeValue, out returnValue);
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Get the factory Setting Mode
        /// </summary>
        /// <param name="devicebrick">DeviceBrick object</param>
        /// <returns>Current Factory setting mode</returns>
        public CommonDtmShared.FactorySettings.FactorySettingsOptions.FactorySettingsMode GetFactorySettingsModeFromCgty(RENLAVO.SysDev.Architecture.DeviceBrick devicebrick)
        {
            // The chained lookups have no null checks, so a missing model, RAM configuration or
            // CGTY parameter throws here instead of returning ErrorMode.
            IParameter cgtyParameter = (IParameter)devicebrick.ParametersManager.GetModel("DeviceParameters").GetConfiguration("RAM").GetParameter("CGTY");

            // A missing Value attribute is reported as ErrorMode before the unboxing casts below
            // are reached.
            if (cgtyParameter.GetAttribute("Value") == null)
                return CommonDtmShared.FactorySettings.FactorySettingsOptions.FactorySettingsMode.ErrorMode;

            // The value must be boxed as Int16; any other boxed type makes this unboxing cast
            // throw. A value of 0 maps to ZallanexMode and 10 to OEMMode; every other value falls
            // through to ErrorMode.
            if ((Int16)((IAttribute)cgtyParameter.GetAttribute("Value")).AsObject() == 0)
                return FactorySettingsOptions.FactorySettingsMode.ZallanexMode;
            else if ((Int16)((IAttribute)cgtyParameter.GetAttribute("Value")).AsObject() == 10)
                return FactorySettingsOptions.FactorySettingsMode.OEMMode;

            return FactorySettingsOptions.FactorySettingsMode.ErrorMode;
        }

        /// <summary>
        /// Gets factory model mode online.
        /// </summary>
        /// <param name="devicebrick">The devicebrick.</param>
        /// <returns>Factory setting mode</returns>
        public CommonDtmShared.FactorySettings.FactorySettingsOptions.FactorySettingsMode GetFactorySettingsModeOnline(RENLAVO.SysDev.Architecture.DeviceBrick devicebrick)
        {
            // Starts as ErrorMode, so a missing configuration, parameter or OEMConfState
            // attribute, or any value other than 0 or 1, returns ErrorMode.
            var factorySettingsMode = FactorySettingsOptions.FactorySettingsMode.ErrorMode;
            IConfiguration deviceConfigurationCountersConfiguration = devicebrick.ParametersManager.GetModel("DeviceParameters").GetConfiguration(DEVICE_STATE_MANAGEMENT_CONFIGURATION);

            if (deviceConfigurationCountersConfiguration != null)
            {
                IParameter deviceConfigState = deviceConfigurationCountersConfiguration.GetParameter("DeviceConfigStatePrm");
                if (deviceConfigState != null)
                {
                    var customConfState = deviceConfigState.GetAttributeValue("OEMConfState");

                    if (customConfState != null)
                    {
                        int value;
                        // When the parse fails, value becomes 0, so unparsable text is reported as
                        // ZallanexMode, not as ErrorMode.
                        int.TryParse(customConfState, out value);
                        // Here 1 selects OEMMode, while the CGTY-based getter uses 10 for that
                        // mode.
                        if (value == 1)
                            factorySettingsMode = FactorySettingsOptions.FactorySettingsMode.OEMMode;
                        else if (value == 0)
                            factorySettingsMode = FactorySettingsOptions.FactorySettingsMode.ZallanexMode;
                    }

                }

            }

            return factorySettingsMode;
        }

        /// <summary>
        /// Write Parameter Value and counter parameter value simultaneously Online
        /// </summary>
        /// <param name="deviceBrick">object of type DeviceBrick</param>
        /// <param name="paramAddress">Address of the parameter for writting</param>
        /// <param name="value">value to be written in the parameter</param>
        /// <returns></returns>
        public bool WriteParamOnline(RENLAVO.SysDev.Architecture.DeviceBrick deviceBrick, ushort paramAddress, uint value, bool updateCounter)
        {
            bool result = false;

            // A single entry keyed by the address, typed as eType._Long, in the dictionary shape
            // that WriteParamsNonCons expects.
            Dictionary<ushort, WriteParamArgs> writeParamsArgs = new Dictionary<ushort, WriteParamArgs>()
                {
                    {paramAddress, new WriteParamArgs{type=eType._Long,value = value}}
                };

            if (deviceBrick != null && deviceBrick.ProtocolManager != null && deviceBrick.ProtocolManager.LockProtocol())
            {
                // The try/finally makes sure the lock is released even if the service call or the
                // counter update throws.
                try
                {
                    object[] ret = deviceBrick.ProtocolManager.ExecuteCommunicationService("WriteParamsNonCons",
                                    writeParamsArgs);

                    // Any reply that is not exactly a bool followed by an eReadWriteParam array
                    // leaves result false.
                    if (ret != null && ret.Length == 2 && ret[0] is bool
                    && ret[1] is eReadWriteParam[])
                    {
                        eReadWriteParam[] readWriteResult = (eReadWriteParam[])ret[1];
                        bool operationResult = (bool)ret[0];
                        // The overall flag is ANDed with each per-parameter result. For example,
                        // true with {Success, Success} gives true, but a single non-Success entry
                        // gives false. An empty array keeps the service flag.
                        foreach (eReadWriteParam readWriteParam in readWriteResult)
                        {
                            operationResult &= readWriteParam == eReadWriteParam.Success;
                        }

                        result = operationResult;
                        if (updateCounter)
                        {
                            if (result)
                            {
                                //Update Device Saved Parameters Counter
                                DeviceConfigStateCounterUtility.UpdateDeviceConfigCounters(deviceBrick, DeviceConfigStateCounterUtility.StateOperation.Saved);
                            }
                        }
                    }
                }
                finally
                {
                    deviceBrick.protocolsManager.ReleaseProtocolLock();
                }
            }
            return result;
        }

        /// <summary>
        /// Write Parameter Value and counter parameter value simultaneously Online
        /// </summary>
        /// <param name="deviceBrick">object of type DeviceBrick</param>
        /// <param name="paramAddress">Address of the parameter for writting</param>
        /// <param name="value">value to be written in the parameter</param>
        /// <returns></returns>
        public bool WriteParamOnline(RENLAVO.SysDev.Architecture.DeviceBrick deviceBrick, ushort paramAddress, uint value)
        {
            bool result = false;

            Dictionary<ushort, WriteParamArgs> writeParamsArgs = new Dictionary<ushort, WriteParamArgs>()
                {
                    {paramAddress, new WriteParamArgs{type=eType._Long,value = value}}
                };

            if (deviceBrick != null && deviceBrick.ProtocolManager != null && deviceBrick.ProtocolManager.LockProtocol())
            {
                try
                {
                    object[] ret = deviceBrick.ProtocolManager.ExecuteCommunicationService("WriteParamsNonCons",
                                    writeParamsArgs);

                    if (ret != null && ret.Length == 2 && ret[0] is bool
                    && ret[1] is eReadWriteParam[])
                    {
                        eReadWriteParam[] readWriteResult = (eReadWriteParam[])ret[1];
                        bool operationResult = (bool)ret[0];
                        foreach (eReadWriteParam readWriteParam in readWriteResult)
                        {
                            operationResult &= readWriteParam == eReadWriteParam.Success;
                        }

                        result = operationResult;
                        if (result)
                        {
                            //Update Device Saved Parameters Counter
                            DeviceConfigStateCounterUtility.UpdateDeviceConfigCounters(deviceBrick, DeviceConfigStateCounterUtility.StateOperation.Saved);
                        }
                    }
                }
                finally
                {
                    deviceBrick.protocolsManager.ReleaseProtocolLock();
                }
            }
            return result;
        }

        /// <summary>
        /// Write Multiple Parameters at once
        /// </summary>
        /// <param name="deviceBrick">object of type DeviceBrick</param>
        /// <param name="paramAddress">Array of addresses of the parameters to be written</param>
        /// <param name="value">Array of values to be written</param>
        /// <returns></returns>
        public bool WriteParamsOnline(RENLAVO.SysDev.Architecture.DeviceBrick deviceBrick, UInt16[] paramAddresses, UInt32[] value)
        {
            bool result = false;

            // The dictionary is filled before the lock check, so bad input throws even when no
            // device is available.
            Dictionary<UInt16, WriteParamArgs> writeParamsArgs = new Dictionary<UInt16, WriteParamArgs>();

            int cntr = 0;
            foreach (var item in paramAddresses)
            {
                // A repeated address makes Dictionary.Add throw ArgumentException. A value array
                // shorter than paramAddresses throws IndexOutOfRangeException, and extra values
                // are ignored.
                writeParamsArgs.Add(item, new WriteParamArgs { type = eType._Long, value = value[cntr] });
                cntr++;
            }

            if (deviceBrick != null && deviceBrick.ProtocolManager != null && deviceBrick.ProtocolManager.LockProtocol())
            {
                try
                {
                    object[] ret = deviceBrick.ProtocolManager.ExecuteCommunicationService("WriteParamsNonCons",
                                    writeParamsArgs);

                    if (ret != null && ret.Length == 2 && ret[0] is bool
                    && ret[1] is eReadWriteParam[])
                    {
                        eReadWriteParam[] readWriteResult = (eReadWriteParam[])ret[1];
                        bool operationResult = (bool)ret[0];
                        foreach (eReadWriteParam readWriteParam in readWriteResult)
                        {
                            operationResult &= readWriteParam == eReadWriteParam.Success;
                        }

                        result = operationResult;
                        if (result)
                        {
                            //Update Device Saved Parameters Counter
                            DeviceConfigStateCounterUtility.UpdateDeviceConfigCounters(deviceBrick, DeviceConfigStateCounterUtility.StateOperation.Saved);
                        }
                    }
                }
                finally
                {
                    deviceBrick.protocolsManager.ReleaseProtocolLock();
                }
            }
            return result;
        }

        /// <summary>
        /// Method used to swamp bytes with alternate bytes and return the array
        /// </summary>
        /// <param name="dataToSwap">Data to be swapped</param>
        /// <returns>New array with Swapped data</returns>
        public static byte[] SwapAlternateBytes(byte[] dataToSwap)
        {
            if (dataToSwap != null)
            {
                byte temp;

                // The i + 1 bound stops before a final unpaired byte, so an odd length never reads
                // past the end.
                for (int i = 0; i + 1 < dataToSwap.Length; i = i + 2)
                {
                    temp = dataToSwap[i];
                    dataToSwap[i] = dataToSwap[i + 1];
                    dataToSwap[i + 1] = temp;
                }
            }
            return dataToSwap;
        }

        /// <summary>
        /// Reads the device configuration counters.
        /// </summary>
        /// <param name="deviceBrick">The device brick.</param>
        /// <returns></returns>
        public object[] ReadDeviceConfigCounters(RENLAVO.SysDev.Architecture.IDeviceBrick deviceBrick)
        {

            var returnValue = false;
            bool dipSwitchStatus = false;
            bool oemandCustomerConfigStatus = false;
            object[] returnValues = null;
            IConfiguration deviceConfigurationCountersConfiguration;

            ParametersManager.Valorizations.Model.IModel model = deviceBrick.ParametersManager.GetModel("DeviceParameters");
            if (model != null)
            {
                deviceConfigurationCountersConfiguration = model.GetConfiguration(DEVICE_STATE_MANAGEMENT_CONFIGURATION);
                if (deviceBrick.ProtocolsManager != null && !deviceBrick.ProtocolsManager.IsInTimeout())
                {
                    returnValues = deviceBrick.ProtocolsManager.ExecuteCommunicationService(ReadObjectsActionID, ConfigStatus);
                }
                returnValue = returnValues != null ? (bool)returnValues[statusIndex] : false;
                if (returnValue)
                {
                    var readObjectResults = (ReadObjectResult[])returnValues[resultIndex];
                    if (readObjectResults != null)
                    {
                        //configStatus.value contains 10 bytes which includes 6 bytes of (3 UINT16) and 1 byte of MultiConfig, 1 byte of OEMConfig, 1 byte of ActiveConfNumber
                        byte[] objectReceived = readObjectResults[statusIndex].value;

                        // The same 10-byte minimum as UpdateDeviceConfigCounters. The optional
                        // byte at index 11 is checked separately below.
                        if (deviceConfigurationCountersConfiguration != null && objectReceived != null && objectReceived.Length >= (8 + 2))
                        {
                            // The parameter is only checked for null here and is never written, so
                            // this method has no side effect on the model.
                            DeviceConfigStateParameters deviceConfigStateParameter = (deviceConfigurationCountersConfiguration.GetParameter("DeviceConfigStatePrm") as DeviceConfigStateParameters);

                            if (deviceConfigStateParameter != null)
                            {
                                byte customerStatus = objectReceived[7];
                                byte customizedConfState = objectReceived[9];
                                BitArray customizedConfStateBitArray = new BitArray(new byte[] { customizedConfState });

                                // True when any of bits 1 to 3 of byte 9 is set (one of the three
                                // configurations is stored) or when byte 7 equals 1. For example,
                                // byte 9 = 0x00 and byte 7 = 1 gives true.
                                if (customizedConfStateBitArray[1] || customizedConfStateBitArray[2] || customizedConfStateBitArray[3] || customerStatus.Equals(1))
                                {
                                    oemandCustomerConfigStatus = true;
                                }

                                // Byte 11 is read only when the reply has at least 12 bytes;
                                // shorter replies leave dipSwitchStatus false.
                                if (objectReceived.Length >= 12)
                                {
                                    byte factoryStatus = objectReceived[11];
                                    byte[] _factoryStatus = new byte[] { factoryStatus };
                                    BitArray factoryStatusBitArray = new BitArray(_factoryStatus);

                                    // Only the least significant bit of byte 11 is tested.
                                    if (factoryStatusBitArray[0])
                                    {
                                        dipSwitchStatus = true;
                                    }

                                }

                            }

                        }

                    }
                }
            }

            return new Object[] { dipSwitchStatus, oemandCustomerConfigStatus };
        }


        /// <summary>
        /// Reads a file from the device through the "UploadFile" service. Returns its bytes, or
        /// null when the device is missing, timed out, reports failure or sends no byte array.
        /// </summary>
        public byte[] UploadDrivePackage(RENLAVO.SysDev.Architecture.IDeviceBrick deviceBrick, string confPackageFilePath)
        {
            FMP.FileTransfert.FileTransferArgs fileTransferArgs = new FMP.FileTransfert.FileTransferArgs();
            // The request is made in read mode with no abort flag set.
            fileTransferArgs.FileOpenMode = "r";
            fileTransferArgs.FilePath = confPackageFilePath;
            fileTransferArgs.OperationAborted = false;

            byte[] fileContent = null;
            object[] fileReadStatus = null;

            // ProtocolsManager is dereferenced without a null check, unlike the counter readers.
            if (deviceBrick != null && !deviceBrick.ProtocolsManager.IsInTimeout())
            {
                //Configution package File is the byte array from the IDeviceBrick.
                fileReadStatus = deviceBrick.ProtocolsManager.ExecuteCommunicationService("UploadFile",
                                                                            fileTransferArgs);
            }

            // The reply must have more than two entries. Only entry 0 (status) and entry 1
            // (content) are used.
            if (fileReadStatus != null && fileReadStatus.Length > 2)
            {
                Boolean statusFlag;
                // The status is parsed from its string form, so both a boxed bool and the text
                // "True" count as success.
                Boolean.TryParse(fileReadStatus[0].ToString(), out statusFlag);
                if (statusFlag)
                {
                    // The "as" cast yields null when entry 1 is not a byte array, so a wrong type
                    // gives null rather than an exception.
                    fileContent = fileReadStatus[1] as byte[];
                }

            }
            return fileContent;
        }
    }
}
