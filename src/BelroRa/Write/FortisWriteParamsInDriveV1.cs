using System;
using ArchitectureLayer.Services;
using T = DriveTransportServices.DriveTransportTypes;
using System.Collections.Generic;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Attributes.Enum;
using ParametersManager.Valorizations.Attributes.Mixed;
using CommonDtmShared.DeviceConfigurationCountersImpl;
using ParametersManager.Valorizations.Parameters;
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Architecture.Attributes;
using RENLAVO.SysDev.Architecture;
using ParametersManager.Valorizations;
namespace BelroRa.Write
{
    [DefaultService(true)]
    public class FortisWriteParamsInDriveV1 : SynchronousService
    {
        #region Members
        const string SERVICE_ID = "WriteSynchronizedParameters";
        const ushort CMI_PARM_ADD = 8504;
        const string MB_ADDRESS_ATTRIBUTE = "mbAddress";
        private readonly IDeviceBrick device;
        private readonly IDeviceBrick systemDevice; 
        #endregion

        #region Ctor

        public FortisWriteParamsInDriveV1(IDeviceBrick associatedDevice)
            : base(SERVICE_ID, associatedDevice)
        {
            device = associatedDevice;
            systemDevice = GetSystemDevice(device);
        }

        /// <summary>
        /// Follows ParentDevice up to the root. The synchronization state is read from that root,
        /// not from the device being written.
        /// </summary>
        private static IDeviceBrick GetSystemDevice(IDeviceBrick device)
        {
            IDeviceBrick systemDevice = device;

            while (systemDevice.ParentDevice != null && systemDevice.ParentDevice != systemDevice)
            {
                systemDevice = systemDevice.ParentDevice;
            }

            return systemDevice;
        }

        #endregion

        #region ISynchronousService Interface implementation

        protected override object[] DoExecute(params object[] arguments)
        {
            List<IParameter> parametersFinallyFailed = new List<IParameter>(); //returned to execute caller, to create a string message
            bool saveSucceeded = true; 
            // Slots stay null when no argument is written. Each written argument overwrites them,
            // so the failure list only reflects the last argument handled.
            object[] outputArguments = new object[2]; //first argument indicates whether the writing succeeded (bool) - the second argument 

            try
            {
                // A missing or differently typed attribute throws here, and the catch below then
                // returns the output array with the first slot set to false.
                var temp = (EnumAttribute<uint>) systemDevice.ExtraDataParametersManager
                    .GetAttribute("MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value");

                // If the system device is not synchronized, nothing is written and both output
                // slots stay null.
                if (temp.AsString() != "YES")
                {
                    return outputArguments;
                }
                    

                var argumentsCount = arguments.Length;

                for (var i = 0; i < argumentsCount; i++)
                {
                    //create a list of IParameters -> to use the write method - 
                    if (arguments[i] is IParameter)
                    {
                        // The success flag is ANDed across all arguments, so one failed argument
                        // makes the overall result false.
                        saveSucceeded &= WriteParameters(new List<IParameter> { arguments[i] as IParameter }, out parametersFinallyFailed); //again
                        outputArguments[0] = saveSucceeded;
                        outputArguments[1] = parametersFinallyFailed;
                    } 
                    else if (arguments[i] is List<IParameter>)
                    {
                        saveSucceeded &= WriteParameters(arguments[i] as List<IParameter>, out parametersFinallyFailed);
                        outputArguments[0] = saveSucceeded;
                        outputArguments[1] = parametersFinallyFailed;
                    }
                    else if (arguments[i] is IAttribute)
                    {
                        // An attribute without an owning parameter is skipped and leaves the
                        // outputs untouched.
                        IParameter parameterAssociatedWithTheAttribute = GetParameter(arguments[i] as IAttribute);
                        if (parameterAssociatedWithTheAttribute != null)
                        {
                            saveSucceeded &= WriteParameters(new List<IParameter>
                            {
                                parameterAssociatedWithTheAttribute
                            }, out parametersFinallyFailed);

                            outputArguments[0] = saveSucceeded;
                            outputArguments[1] = parametersFinallyFailed;
                        }
                    }
                    else if (arguments[i] is List<IAttribute>)
                    {
                        //create a list of IParameters -> to use the write method - 
                        var attributes = arguments[i] as List<IAttribute>;
                        List<IParameter> parameters = new List<IParameter>();
                        // A null list is skipped without changing the outputs.
                        if (attributes == null) continue;

                        foreach (IAttribute attribute in attributes)
                        {
                            IParameter parameterAssociatedWithTheAttribute = GetParameter(attribute);

                            if (parameterAssociatedWithTheAttribute != null)
                            {
                                parameters.Add(parameterAssociatedWithTheAttribute);
                            }
                        }

                        // An empty list still calls WriteParameters. With nothing to send, it
                        // returns false.
                        saveSucceeded &= WriteParameters(parameters, out parametersFinallyFailed);

                        //return the value attributes of the parameters that failed to write
                        List<IAttribute> finalParametersValue = new List<IAttribute>();
                        // For attribute input, failures are returned as the parameters' "Value"
                        // attributes, not as the parameters themselves. Failed parameters without
                        // one are dropped.
                        for (int i1 = 0; i1 < parametersFinallyFailed.Count; i1++)
                        {
                            var failedParam = parametersFinallyFailed[i1];
                            if (failedParam != null)
                            {
                                var param = failedParam.GetAttribute("Value");
                                if (param != null)
                                {
                                    finalParametersValue.Add(param);
                                }
                            }
                        }

                        outputArguments[0] = saveSucceeded;
                        outputArguments[1] = finalParametersValue;
                    }
                }

            }
            catch (Exception)
            {
                saveSucceeded = false;
                outputArguments[0] = saveSucceeded;
            }

            return outputArguments;
        }

        /// <summary>
        /// Walks up from the attribute through its parents and returns the first IParameter found,
        /// or null if it reaches the top without one.
        /// </summary>
        private IParameter GetParameter(IAttribute attr)
        {
            IParameter value = null;
            //look for the parameter that owns the attribute
            IElement temp = attr;

            while (temp != null)
            {
                if ((value = temp as IParameter) != null)
                    break;

                temp = temp.Parent;
            }

            return value;
        }
        #endregion

        public bool SaveToEEPROM()
        {
            return true;
        }

        /// <summary>
        /// Writes the parameters in the device, and returns the list of the exact parameters that failed to write
        /// </summary>
        /// <param name="parameters">Parameters to be written in the device</param>
        /// <param name="parametersFailedToWrite">Outputs the exact parameters that failed to write (subset of the parameters input argument)</param>
        /// <returns></returns>
        private bool WriteParameters(List<IParameter> parameters, out List<IParameter> parametersFailedToWrite)
        {
            // Move the "PCA" parameter to the end before anything is built, so its entry is added
            // to the write request after all the others. The list passed in is reordered in place.
            parameters = CheckAndReOrderPumpActivationParameter(parameters);
            bool res = false;
            Dictionary<ushort, IParameter> mb2Param = new Dictionary<ushort, IParameter>();
            List<ushort> all_mbaddresses = new List<ushort>();

            //initialize the output argument to empty array
            parametersFailedToWrite = new List<IParameter>();

            //check if the node is available
            if (!device.ProtocolsManager.IsInTimeout())
            {
                Dictionary<ushort, T.WriteParamArgs> t = new Dictionary<ushort, T.WriteParamArgs>();
                //build the dictionary of value to write
                foreach (IParameter p in parameters)
                {
                    // Parameters without a UInt16 "mbAddress" attribute cannot be addressed and
                    // are skipped.
                    UInt16Attribute attr = (p.GetAttribute(MB_ADDRESS_ATTRIBUTE) as UInt16Attribute);
                    if (attr != null)
                    {
                        ushort mbAddress = attr.Value;
                        // Address 0 counts as "no address", and the parameter is skipped.
                        if (mbAddress != 0)
                        {
                            IAttribute value = p.GetAttribute("Value");
                            if (value != null)
                            {
                                object param_value = value.AsObject();

                                if (param_value != null)
                                {
                                    long u32 = 0;
                                    // Values whose text does not parse as a whole number, such as
                                    // fractional values, are skipped. They are neither written nor
                                    // reported as failed. A negative value is sent as its raw bits.
                                    if (long.TryParse(param_value.ToString(), out u32))
                                    {
                                        // If the value attribute matches neither list of 16- or
                                        // 32-bit types, the entry is sent with the default eType.
                                        T.eType type = default(T.eType);
                                        if (value is UInt16Attribute || value is Int16Attribute || value is RegisterUInt16Attribute || value is UInt16MixedAttribute || value is Int16MixedAttribute)
                                        {
                                            type = T.eType.eReg16;
                                        }
                                        else
                                        {
                                            if (value is UInt32Attribute || value is Int32Attribute || value is UInt32MixedAttribute || value is Int32MixedAttribute || value is RegisterUInt32Attribute)
                                            {
                                                type = T.eType.eReg32;
                                            }
                                        }

                                        // On a duplicate address, the first value is the one sent.
                                        if (!t.ContainsKey(mbAddress))
                                        {
                                            t.Add(mbAddress, new T.WriteParamArgs() { type = type, value = u32 });
                                        }
                                        if (!mb2Param.ContainsKey(mbAddress))
                                        {
                                            mb2Param.Add(mbAddress, p);
                                        }
                                        // Appended once per address, like the entries of t.
                                        // Position i here is matched to position i of the drive's
                                        // result array, while t and mb2Param keep only the first
                                        // parameter for an address.
                                        if (!all_mbaddresses.Contains(mbAddress))
                                            all_mbaddresses.Add(mbAddress);
                                    }
                                }
                            }
                        }
                    }
                }

                //write all the values
                if (t.Count > 0)
                {
                    bool mustWCounters = true;
                    // A request whose only entry is address 1500 is sent without the extra
                    // CMI_PARM_ADD entry, and the configuration counters are not updated
                    // afterwards.
                    if ((t.Count == 1) && (t.ContainsKey(1500)))
                    {
                        mustWCounters = false; 
                    }
                    else
                    {
                        // Added after all parameter entries, so parameter results keep the same
                        // positions as all_mbaddresses.
                        t.Add(CMI_PARM_ADD, new T.WriteParamArgs()
                        {
                            type = T.eType.eRAM,
                            value = 2
                        });
                    }

                    object[] tx = device.ProtocolsManager.ExecuteCommunicationService("WriteParamsNonCons", new object[] { t });
                    // Anything other than a two-element reply of { bool, eReadWriteParam[] }
                    // leaves res false and reports no failed parameters.
                    if (tx != null && tx.Length == 2)
                    {
                        if (tx[0] is bool && tx[1] is T.eReadWriteParam[])
                        {
                            T.eReadWriteParam[] rwRes = (T.eReadWriteParam[])tx[1];
                            res = (bool)tx[0];

                            // in the following code, ranges are checked
                            for (int i = 0; (i < rwRes.Length) && (i < all_mbaddresses.Count); i++)
                            {
                                bool pass = (rwRes[i] == T.eReadWriteParam.DD_PARAM_OK);
                                res &= pass;
                                if (!pass)
                                {
                                    IParameter outValue = null;
                                    if (mb2Param.TryGetValue(all_mbaddresses[i], out outValue))
                                        parametersFailedToWrite.Add(outValue);
                                }
                            }
                            #region debug
                            foreach (T.eReadWriteParam rw in rwRes)
                            {
                                bool pass = (rw == T.eReadWriteParam.DD_PARAM_OK);
                                res &= pass;                                
                            }
                            #endregion

                            #region update counters
                            // Counters are updated only when the drive reported success and every
                            // returned entry is DD_PARAM_OK.
                            if (res)
                            {
                                if (mustWCounters)
                                {
                                    DeviceConfigStateCounterUtility.UpdateDeviceConfigCounters(device, DeviceConfigStateCounterUtility.StateOperation.Write);
                                }
                            }
                            #endregion
                        }
                    }
                    if (!res)
                    {
                        device.ProtocolsManager.IsInTimeout();
                    }
                }
            }

            return res;
        }

        /// <summary>
        /// Checks the given list, and in case the pump activation enable parameter is included in the list, 
        /// then it reorders the elements in a way so that it is the last element of the list.
        /// </summary>
        /// <param name="parameters">Parameters to be written in the device</param>
        /// <returns>List of IParameters with ordered elements, if required (if there is Pump Activation parameter)</returns>
        private List<IParameter> CheckAndReOrderPumpActivationParameter(List<IParameter> parameters)
        {
            // Only the first "PCA" found is moved. Null entries are skipped.
            int indexLastPumpActParam = -1;
            if (parameters != null)
            {
                for (int i = 0; i < parameters.Count; i++)
                {
                    if (parameters[i] != null)
                    {
                        if (parameters[i].Id == "PCA")
                        {
                            indexLastPumpActParam = i;
                            break;
                        }
                    }
                }
                // A "PCA" that is already last is left where it is.
                if ((indexLastPumpActParam != -1) && (indexLastPumpActParam != (parameters.Count - 1)))
                {
                    IParameter pumpActivationElement = parameters[indexLastPumpActParam];
                    parameters.RemoveAt(indexLastPumpActParam);
                    parameters.Add(pumpActivationElement);
                }
            }
            return parameters;
        }
    }
}
