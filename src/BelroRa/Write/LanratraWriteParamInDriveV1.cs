/*
 * Writes parameter values to a device, directly when nothing is queued and through an AysncWriter
 * otherwise. Arguments may be parameters, lists of parameters, or attributes resolved to their
 * owning parameter, and a direct write needs the Synchronized state attribute to read YES.
 * WriteParameters maps each parameter's mbAddress to its converted Value, adds a command entry and
 * calls the WriteParamsNonCons transport service. Parameters whose status is not OK have Value
 * reverted and are queued again, so the queue's timer retries them. A DISCONNECTING connection
 * status flushes or reports the queue.
 */
using ArchitectureLayer.Services;
using RENLAVO.SysDev.Architecture;
using DriveTransportServices.DriveTransportTypes;
using BelroRa.Write;
using ArchitectureLayer.Architecture.Attributes;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Attributes.Mixed;
using ParametersManager.Valorizations.Parameters;
using System;
using System.Collections.Generic;
using ParametersManager.Valorizations.Attributes.Enum;

namespace BelroRa.Write
{
    [DefaultService(true)]
    public class LanratraWriteParamInDriveV1 : SynchronousService
    {
        #region Private Fields
        private const string SERVICE_ID = "WriteSynchronizedParameter";
        /// <summary>
        /// Status bar attribute whose label text shows the write-progress message while the queue's
        /// timer runs.
        /// </summary>
        private const string WarningAttributePath = "MDL#Environment|CFG#DTMStatusBar|PRM#WarningMessage_Area|ATB#label.Text";
        /// <summary>
        /// Connection status attribute watched while the queue is active; the string value
        /// DISCONNECTING triggers a flush.
        /// </summary>
        private const string connectedAttributePath = "MDL#Environment|CFG#ApplicativeStates|PRM#ConnexionStatus|ATB#value";
        private const string Disconnecting = "DISCONNECTING";
        private IAttribute warningMsgAttribute;
        private IAttribute ConnexionStatus;
        private readonly IDeviceBrick device;
        private readonly IDeviceBrick systemDevice;
        /// <summary>
        /// Address of the command entry appended to every write batch.
        /// </summary>
        const ushort CMI_PARM_ADD = 8504; // CMI_PARM_ADD 0x2138
        private const string MB_ADDRESS_ATTRIBUTE = "mbAddress";
        /// <summary>
        /// Created once in the constructor; its four callbacks route back to WriteParameters,
        /// CanWriteParameterToDrive, UpdateDtmWarningMessage and ConnectionStatusValueChanged.
        /// </summary>
        private IAysncWriter<object[], List<IParameter>> asyncWriter;
        #endregion Private Fields


        #region LanratraWriteParamInDriveV1
        /// <summary>
        /// Constructor.
        /// </summary>
        public LanratraWriteParamInDriveV1(IDeviceBrick associatedDevice)
            : base(SERVICE_ID, associatedDevice)
        {
            this.device = associatedDevice;
            // Attribute lookups and the can-write check use this root device, while
            // WriteParameters writes and checks timeouts through the associated device.
            this.systemDevice = GetSystemDevice(this.device);
            if (this.systemDevice != null)
            {
                warningMsgAttribute = this.systemDevice.ExtraDataParametersManager.GetAttribute(WarningAttributePath);
                ConnexionStatus = this.systemDevice.ExtraDataParametersManager.GetAttribute(connectedAttributePath);
            }

            if (asyncWriter == null)
            {
                asyncWriter = new AysncWriter<object[], List<IParameter>>(
                                        (param, failedParams) => WriteParameters(param, failedParams),
                                        () => CanWriteParameterToDrive(),
                                        (bool isWriteMessage) => UpdateDtmWarningMessage(isWriteMessage),
                                        (bool subscribeEvent) => ConnectionStatusValueChanged(subscribeEvent));
            }
        }

        /// <summary>
        /// Follows ParentDevice links until a device has no parent or is its own parent; a device
        /// with no parent is returned unchanged.
        /// </summary>
        private static IDeviceBrick GetSystemDevice(IDeviceBrick device)
        {
            var systemDevice = device;
            while (systemDevice.ParentDevice != null && systemDevice.ParentDevice != systemDevice)
                systemDevice = systemDevice.ParentDevice;

            return systemDevice;
        }

        /// <summary>
        /// Null arguments return null. While the queue is empty the write is direct; once anything
        /// is queued, new writes join the queue behind it and the caller gets the queue's constant
        /// true result.
        /// </summary>
        protected override object[] DoExecute(params object[] arguments)
        {
            object[] result = null;

            // Guard clause.
            if (arguments == null)
                return result;

            if (asyncWriter.PendingWriteMessageCount == 0)
            {
                result = WriteParametersToDrive(arguments);
            }
            else
            {
                var parametersToWrite = this.GetParametersToWrite(arguments);
                result = asyncWriter.WriteParametersToDrive(parametersToWrite);
            }

            return result;
        }

        /// <summary>
        /// Returns a two-slot array of success and the shared failure list. Both slots stay null
        /// when Synchronized is not YES, when no argument is usable, or when an exception is
        /// swallowed before any argument is written.
        /// </summary>
        private object[] WriteParametersToDrive(object[] arguments)
        {

            bool isSuccess = true;


            object[] result = new object[2];
            var parametersFailedToWrite = new List<IParameter>();
            try
            {
                var attribute =
                    ((EnumAttribute<uint>)systemDevice.ExtraDataParametersManager.GetAttribute("MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value")).AsString();


                if (attribute == "YES")
                {
                    // Success is ANDed across arguments and one failure list is shared, so the
                    // result holds the combined outcome; for example, a failed single parameter
                    // followed by a successful list still yields false, with that one failure
                    // listed.
                    for (int i = 0; i < arguments.Length; i++)
                    {
                        if (arguments[i] is IParameter)
                        {
                            isSuccess &= WriteParameters(new List<IParameter> { arguments[i] as IParameter }, parametersFailedToWrite);
                            result[0] = isSuccess;
                            result[1] = parametersFailedToWrite;
                        }
                        else if (arguments[i] is List<IParameter>)
                        {
                            isSuccess &= WriteParameters(arguments[i] as List<IParameter>, parametersFailedToWrite);
                            result[0] = isSuccess;
                            result[1] = parametersFailedToWrite;
                        }
                        else if (arguments[i] is IAttribute)
                        {
                            var attr = arguments[i] as IAttribute;
                            if (attr != null)
                            {
                                var parameter = GetParameter(attr);
                                if (parameter != null)
                                {
                                    isSuccess &= WriteParameters(new List<IParameter> { parameter }, parametersFailedToWrite);
                                    result[0] = isSuccess;
                                    result[1] = parametersFailedToWrite;
                                }
                            }
                        }
                    }
                }

            }
            catch (Exception)
            {

            }
            return result;
        }

        /// <summary>
        /// Accepts the same argument forms as the direct path and flattens them into one batch.
        /// Other argument types and attributes with no owning parameter are ignored, and an empty
        /// batch is still queued.
        /// </summary>
        private List<IParameter> GetParametersToWrite(object[] arguments)
        {
            var parameters = new List<IParameter>();
            for (int i = 0; i < arguments.Length; i++)
            {
                if (arguments[i] is IParameter)
                {
                    var parameter = arguments[i] as IParameter;
                    if (parameter != null)
                        parameters.Add(parameter);
                }
                else if (arguments[i] is List<IParameter>)
                {
                    var paramaters = arguments[i] as List<IParameter>;
                    if (paramaters != null)
                        parameters.AddRange(paramaters);
                }
                else if (arguments[i] is IAttribute)
                {
                    var attr = arguments[i] as IAttribute;
                    if (attr != null)
                    {
                        var parameter = GetParameter(attr);
                        if (parameter != null)
                            parameters.Add(parameter);
                    }
                }
            }

            return parameters;
        }

        /// <summary>
        /// True only when the root device has a protocols manager that is not in timeout and a
        /// ReadParamsNonCons call with CMD_DISCONNECT_TOOL returns true with at least one result
        /// whose value has bit 0 clear.
        /// </summary>
        private bool CanWriteParameterToDrive()
        {
             bool result = false;
             if (this.systemDevice == null || this.systemDevice.ProtocolsManager == null
                 || this.systemDevice.ProtocolsManager.IsInTimeout())
             return result;

            const UInt16 CMD_DISCONNECT_TOOL = 3206; // CMD_DISCONNECT_TOOL 0x0C86
            var protocolParameters = new object[] { CMD_DISCONNECT_TOOL };

             var protocolResult = this.systemDevice.ProtocolsManager.ExecuteCommunicationService("ReadParamsNonCons", protocolParameters);
             if (protocolResult == null || protocolResult.Length != 2 ||
                 !(protocolResult[0] is bool) || !((bool)protocolResult[0]))
                 return result;

             var readParams = (ReadParamResult[])protocolResult[1];
             // Example: a first result value of 6 passes because bit 0 is clear, while 7 blocks
             // the write.
             if (readParams == null || readParams.Length==0 || (readParams[0].value & 1) != 0)
                 return result;

             result = true;
             return result;
        }


        /// <summary>
        /// True shows the WriteProgress resource text; false writes an empty string, which clears
        /// the area.
        /// </summary>
        private void UpdateDtmWarningMessage(bool isWriteMessage)
        {
            if (warningMsgAttribute != null)
            {
                var warningValue = isWriteMessage ? Properties.Resources.WriteProgress : string.Empty;
                warningMsgAttribute.ChangeFrom(this, warningValue);
            }
        }

        /// <summary>
        /// Removing a newly built delegate works because delegates compare equal by target and
        /// method, so the unsubscribe finds the handler added earlier.
        /// </summary>
        private void ConnectionStatusValueChanged(bool subscribeEvent)
        {
            if (ConnexionStatus == null) return;

            if (subscribeEvent)
            {
                this.ConnexionStatus.ValueChanged += new IAttributeValueChangedHandler(ConnexionStatus_ValueChanged);
            }
            else
            {
                this.ConnexionStatus.ValueChanged -= new IAttributeValueChangedHandler(ConnexionStatus_ValueChanged);
            }
        }


        /// <summary>
        /// Acts only when writes are queued and the status turns DISCONNECTING. If the device is
        /// not in timeout, the queue is drained on this thread for up to 3.5 seconds. Otherwise the
        /// pending batches are copied before Close clears them, so their IDs can still be reported.
        /// </summary>
        void ConnexionStatus_ValueChanged(object sender, IAttribute attribute)
        {
            if (asyncWriter.PendingWriteMessageCount > 0
                && attribute.AsString().Equals(Disconnecting))
            {
                if (!device.ProtocolsManager.IsInTimeout())
                {
                    asyncWriter.WritePendingParameters();
                }
                else
                {
                    var pendingWriteParams = asyncWriter.GetPendingMessages();
                    asyncWriter.Close();
                    NotifyError(pendingWriteParams);
                }
            }
        }

        /// <summary>
        /// Checks the attribute itself first, then each Parent in turn, returning the nearest
        /// IParameter, or null once the chain ends.
        /// </summary>
        private IParameter GetParameter(IAttribute attr)
        {
            IParameter param = null;
            for (IElement p = attr; p != null; p = p.Parent)
            {
                param = p as IParameter;
                if (param != null)
                    break;
            }
            return param;
        }
        #endregion LanratraWriteParamInDriveV1

        /// <summary>
        /// Reports success without writing anything.
        /// </summary>
        public bool SaveToEEPROM()
        {
            return true;
        }

        /// <summary>
        /// Returns false at once if the device is in timeout. Parameters are skipped without being
        /// marked failed when they lack a UInt16 mbAddress, use address 0, or have no convertible
        /// Value; for a repeated address the first parameter wins.
        /// </summary>
        private bool WriteParameters(List<IParameter> parametersToRead, List<IParameter> parametersFailedToWrite)
        {
            // WRITE CMD/PARAMS
            bool isSuccess = false;
            var parameters = new Dictionary<ushort, IParameter>();
            var addresses = new List<ushort>();
            // Failures collected below are added to the caller's list, after any entries it
            // already holds.
            parametersFailedToWrite = parametersFailedToWrite ?? new List<IParameter>();
            // Marks where this call's failures begin, so only these are requeued below, not
            // entries the caller gathered in earlier calls.
            var failedCountBefore = parametersFailedToWrite.Count;
            if (device.ProtocolsManager.IsInTimeout())
            {
                return isSuccess;
            }
            var paramsToWrite = new Dictionary<ushort, WriteParamArgs>();

            foreach (var parameter in parametersToRead)
            {
                var modbusAttr = parameter.GetAttribute(MB_ADDRESS_ATTRIBUTE) as UInt16Attribute;

                if (modbusAttr != null)
                {
                    var address = modbusAttr.Value;
                    if (address == 0)
                        continue;

                    var attr = parameter.GetAttribute("Value");

                    if (attr != null)
                    {
                        var persistedvalue = attr.AsObject();
                        if (persistedvalue != null)
                        {
                            uint persistedValue = 0;
                            if (!ValueFromAttribute(persistedvalue, attr, out persistedValue))
                            {
                                continue;
                            }
                            // Stays the default eType value when the attribute matches neither the
                            // 16-bit nor the 32-bit type list.
                            eType valuesize = 0;
                            if (attr != null)
                            {
                                if (attr is UInt16Attribute || attr is Int16Attribute || attr is RegisterUInt16Attribute
                                    || attr is Int16MixedAttribute || attr is UInt16MixedAttribute)
                                {
                                    valuesize = eType.eValue16;
                                }
                            }
                            if (attr != null)
                            {
                                if (attr is UInt32Attribute || attr is Int32Attribute || attr is RegisterUInt32Attribute
                                    || attr is Int32MixedAttribute || attr is UInt32MixedAttribute)
                                {
                                    valuesize = eType.eValue32;
                                }
                            }

                            if (!paramsToWrite.ContainsKey(address))
                            {
                                paramsToWrite.Add(address, new WriteParamArgs()
                                {
                                    type = valuesize,
                                    value = persistedValue
                                });
                            }

                            if (!parameters.ContainsKey(address))
                            {
                                parameters.Add(address, parameter);
                            }

                            // Added once per address, as in paramsToWrite. The index of this
                            // list is matched to the index of the returned status array.
                            if (!addresses.Contains(address))
                                addresses.Add(address);
                        }
                    }
                }
            }

            // The command entry is added only when at least one parameter qualified, so an empty
            // batch never reaches the transport.
            if (paramsToWrite.Count > 0)
            {
                // write the parameters.
                paramsToWrite.Add(
                    CMI_PARM_ADD,
                    new WriteParamArgs() { type = eType.eCommand, value = 0x02 });

                // call the transport service.
                object[] param = new object[] { paramsToWrite };
                // Expected reply is a bool overall result plus an eReadWriteParam status array;
                // any other shape leaves isSuccess false and skips the per-address handling.
                var returnValue = device.ProtocolsManager.ExecuteCommunicationService("WriteParamsNonCons", param);

                var failedParameterIds = string.Empty;
                if (returnValue != null && returnValue.Length == 2 &&
                    returnValue[0] is bool && returnValue[1] is eReadWriteParam[])
                {
                    isSuccess = (bool)returnValue[0];
                    var returnParams = (eReadWriteParam[])returnValue[1];
                    // Statuses are paired with addresses by position, and the trailing command
                    // status is ignored.
                    for (int i = 0; i < returnParams.Length && i < addresses.Count; i++)
                    {
                        var sendSuccessful = returnParams[i] == eReadWriteParam.OK;
                        isSuccess &= sendSuccessful;
                        if (!sendSuccessful)
                        {
                            IParameter parameter = null;
                            if(parameters.TryGetValue(addresses[i],out parameter))
                            {
                                failedParameterIds += parameter.Id+ ", ";
                                parametersFailedToWrite.Add(parameter);
                                var attribute =  parameter.GetAttribute("Value") as IExtendedAttribute;
                                if(attribute != null)
                                {
                                    // Puts the persisted value back into Value, undoing the edit
                                    // that did not reach the device.
                                    attribute.ChangeFrom(this, attribute.PersistedValueAsObject(),true);
                                }
                            }
                        }
                    }
                    // New failures go back into the queue and the method returns early, skipping
                    // the counters and the warning. Example: with failedCountBefore 1 and two new
                    // failures, GetRange(1, 2) requeues just those two, and the queue's timer
                    // retries them every 1200 ms.
                    if (parametersFailedToWrite.Count > failedCountBefore)
                    {
                        asyncWriter.WriteParametersToDrive(parametersFailedToWrite.GetRange(failedCountBefore, parametersFailedToWrite.Count - failedCountBefore));
                        return isSuccess;
                    }
                    // Configuration counters are updated only after a batch with no failed status.
                    if (isSuccess) CommonDtmShared.DeviceConfigurationCountersImpl.DeviceConfigStateCounterUtility.UpdateDeviceConfigCounters(device, CommonDtmShared.DeviceConfigurationCountersImpl.DeviceConfigStateCounterUtility.StateOperation.Change);
                }
                // Reached after a failure that produced no per-parameter failure, such as a
                // malformed reply or a false overall result. The warning appears only in Advanced
                // mode and not during a timeout.
                if (systemDevice.Kernel != null && systemDevice != null && !isSuccess &&
                    !device.ProtocolsManager.IsInTimeout())
                {
                    if (systemDevice.Kernel.DtmMode == KernelInterfaces.Architecture.DtmMode.Advanced)
                    {
                        if (!failedParameterIds.Equals(string.Empty))
                        {
                            // Example: "A, B, " becomes "A, B," after Trim and "A, B" after
                            // TrimEnd.
                            failedParameterIds = failedParameterIds.Trim();
                            failedParameterIds = failedParameterIds.TrimEnd(new char[] { ',' });
                        }
                        this.kernel.ServicesManager.NotifyError(ErrorLevel.Warning, Properties.Resources.COULD_NOT_WRITE_PARAMETER + " " + failedParameterIds + " " + Properties.Resources.TO_DEVICE);
                    }
                }
            }

            return isSuccess;
        }

        /// <summary>
        /// Receives the batches taken from the queue before it was closed. Each batch's parameter
        /// IDs are joined with commas into one warning, and nothing is shown when there are no
        /// batches or no IDs.
        /// </summary>
        private void NotifyError(List<List<IParameter>> paramsFailedToWrite)
        {
            var failedParameterIds = string.Empty;
            if (paramsFailedToWrite == null || paramsFailedToWrite.Count == 0)
                return;

            paramsFailedToWrite.ForEach(paramList =>
            {
                paramList.ForEach(param => {
                    failedParameterIds += param.Id + ", ";
                });
            });

            if (!failedParameterIds.Equals(string.Empty))
            {
                failedParameterIds = failedParameterIds.Trim();
                failedParameterIds = failedParameterIds.TrimEnd(new char[] { ',' });
            }

            if (!string.IsNullOrEmpty(failedParameterIds))
            {
                this.kernel.ServicesManager.NotifyError(ErrorLevel.Warning, Properties.Resources.COULD_NOT_WRITE_PARAMETER + " " + failedParameterIds + " " + Properties.Resources.TO_DEVICE);
            }
        }

        /// <summary>
        /// Converts Value to the raw unsigned word to send. Plain signed attributes read their own
        /// Value and keep its bit pattern, so -1 becomes 65535 or 4294967295. Mixed attributes
        /// parse the persisted value as int and truncate it, so 70000 in a 16-bit one becomes 4464.
        /// Everything else must parse as an unsigned integer, so negative or non-numeric text
        /// returns false.
        /// </summary>
        private bool ValueFromAttribute(object persistedValue, IAttribute attribute, out uint writeValue)
        {
            bool result = false;
            if ((attribute as Int16Attribute) != null)
            {
                writeValue = (UInt16)((Int16Attribute)attribute).Value;
                result = true;
            }
            else if ((attribute as Int32Attribute) != null)
            {
                writeValue = (UInt32)((Int32Attribute)attribute).Value;
                result = true;
            }
            else if ((attribute as Int16MixedAttribute) != null)
            {
                int attributeValue;
                // A string that fails to parse makes this branch return false, so nothing is
                // written for it.
                result = int.TryParse(persistedValue.ToString(), out attributeValue);
                writeValue = (UInt16)attributeValue;
            }
            else if ((attribute as Int32MixedAttribute) != null)
            {
                int attributeValue;
                result = int.TryParse(persistedValue.ToString(), out attributeValue);
                writeValue = (UInt32)attributeValue;
            }
            else
            {
                result = uint.TryParse(persistedValue.ToString(), out writeValue);
            }
            return result;
        }
    }
}
