/*
 * Builds an EtherNet/IP process-channel description for a device from its parameter model: one CIP
 * connection with originator-to-target and target-to-originator parameters, plus an assembly
 * member for each I/O scanning slot. BeforeExecute runs Initialize, which fetches the
 * DeviceParameters groups and configurations and indexes the IO scan parameters by mbAddress.
 * DoExecute then reads connection settings from the RAM and IOScanning configurations. It walks
 * the two embedded scanning subgroups through ProcessChannelParameters and sizes each direction
 * from the bits those calls accumulated. memberPosition and the two size counters are per-run
 * state shared by ProcessChannelParameters and UpdateChannelAttributes; they are reset in
 * BeforeExecute, between the two groups and in EndExecute.
 */
using ArchitectureLayer.Services;
using RENLAVO.SysDev.Architecture;
using ParametersManager.Descriptors.DataTypes;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace ValriZo.ProcessChannels
{
    public class FortisGetEtherNetIPChannels : SynchronousService
    {
        /// <summary>
        /// Null when the service owner is not a DeviceBrick; Initialize then does nothing and the
        /// service never becomes initialized.
        /// </summary>
        private readonly DeviceBrick deviceBrick;
        /// <summary>
        /// Filled by Initialize from the DeviceParameters model. ioScanningGroup and
        /// ramConfiguration are required before initialized can become true. ioScanParametersGroup
        /// and ioScanningConfiguration may be null, and each use of them is guarded.
        /// </summary>
        private IGroup ioScanningGroup;
        private IGroup ioScanParametersGroup;
        private IConfiguration ramConfiguration;
        private IConfiguration ioScanningConfiguration;
        /// <summary>
        /// Maps each IO scan parameter's mbAddress text to the parameter. It is rebuilt on every
        /// Initialize and is the first place ProcessChannelParameters looks up a slot's address.
        /// </summary>
        private Dictionary<string, IParameter> IOScanParameters;
        /// <summary>
        /// Name of the attribute holding a parameter's current value; it is read for every setting
        /// and every slot address.
        /// </summary>
        private const string Value = "Value";
        private const string Code = "Code";
        /// <summary>
        /// Prefixes for generated channel ids, followed by the running channel number, as in
        /// input_0 or output_3.
        /// </summary>
        private const string InputId = "input_";
        private const string OutputId = "output_";
        const string SERVICE_ID = "GetEtherNetIPChannels";

        /// <summary>
        /// Bit offset of the next assembly member in the direction being built.
        /// UpdateChannelAttributes advances it, and it is reset to 0 before each group so each
        /// direction starts at bit 0.
        /// </summary>
        private int memberPosition;
        /// <summary>
        /// Running bit totals per direction, summed in UpdateChannelAttributes and divided by 8 in
        /// DoExecute to give each side's byte size.
        /// </summary>
        private int inputsChannelsSize;
        private int outputChannelsSize;
        /// <summary>
        /// Fixed name, id and tag for the two ChannelInfo objects built at the end of DoExecute.
        /// The output set goes to the originator parameters and the input set to the target
        /// parameters.
        /// </summary>
        private const string OUTPUT_CHANNEL_NAME = "ATV9XX_OUTPUT_CHANNEL";
        private const string OUTPUT_CHANNEL_ID = "ATV9XX_OUTPUT_Channel";
        private const string OUTPUT_CHANNEL_TAG = "ATV9XX_OUTPUT_CHANNEL_TAG";
        private const string INPUT_CHANNEL_NAME = "ATV9XX_INPUT_CHANNEL";
        private const string INPUT_CHANNEL_ID = "ATV9XX_INPUT_Channel";
        private const string INPUT_CHANNEL_TAG = "ATV9XX_INPUT_CHANNEL_TAG";

        /// <summary>
        /// Set once ramConfiguration and ioScanningGroup are found and never cleared, so later runs
        /// skip the second Initialize call in DoExecute.
        /// </summary>
        private bool initialized;

        /// <summary>
        /// Selects the channel id prefix and which bit counter a member adds to.
        /// </summary>
        private enum IOType
        {
            Input,
            OutPut
        }

        public FortisGetEtherNetIPChannels(IServiceOwner serviceOwner)
            : base(SERVICE_ID, serviceOwner)
        {
            // The as cast yields null for any other owner type instead of throwing.
            deviceBrick = serviceOwner as DeviceBrick;
        }

        /// <summary>
        /// Re-reads the model on every run so changed groups or configurations are picked up, and
        /// clears the per-run counters. Execution proceeds only when the required objects were
        /// found and the base check passes.
        /// </summary>
        public override bool BeforeExecute()
        {
            Initialize();
            memberPosition = 0;
            inputsChannelsSize = 0;
            outputChannelsSize = 0;
            return initialized && base.BeforeExecute();
        }

        /// <summary>
        /// Does nothing without a device brick, a parameters manager or a DeviceParameters model;
        /// in that case the fields keep whatever an earlier call stored.
        /// </summary>
        private void Initialize()
        {
            if (deviceBrick != null && deviceBrick.ParametersManager != null)
            {
                // GET Model and Group and Configuration
                IModel model = deviceBrick.ParametersManager.GetModel("DeviceParameters");
                if (model != null)
                {
                    //mandatory
                    ioScanningGroup = model.GetGroup("IOScanning");
                    ioScanParametersGroup = model.GetGroup("IOScanParametersGroup");
                    ramConfiguration = model.GetConfiguration("RAM");

                    //optional
                    ioScanningConfiguration = model.GetConfiguration("IOScanningConfiguration");

                    if (deviceBrick != null && ramConfiguration != null && ioScanningGroup != null)
                    {
                        //Mandatoty objects for ETHERNET/IP protocol.  Rest are optional 
                        initialized = true;
                    }

                    // Recreated before loading so each Initialize starts from an empty index.
                    IOScanParameters = new Dictionary<string, IParameter>();
                    LoadIOScanParametersGroupParameter();

                }
            }
        }
        /// <summary>
        /// Indexes the IO scan parameters by the text of their mbAddress attribute. Parameters
        /// without that attribute are skipped, and for a duplicate address the first parameter in
        /// group order wins.
        /// </summary>
        private void LoadIOScanParametersGroupParameter()
        {
            IOScanParameters.Clear();

            if (ioScanParametersGroup != null)
            {
                var parameters = ioScanParametersGroup.GetParameters();
                foreach (IParameter parameter in parameters)
                {
                    IExtendedAttribute attribute = parameter.GetAttribute("mbAddress");
                    if (attribute != null && !IOScanParameters.ContainsKey(attribute.AsString()))
                    {
                        IOScanParameters.Add(attribute.AsString(), parameter);
                    }
                }
            }
        }


        /// <summary>
        /// Returns a one-element array: its element stays null when the required model objects are
        /// missing, otherwise it holds the filled EtherNetProcessChannelInfo. Both Parameters
        /// objects are configured before ProcessChannelParameters adds members to them, and sizes
        /// are set only after both groups have added their bits.
        /// </summary>
        protected override object[] DoExecute(params object[] arguments)
        {
            #region Local Varaible declaration

            object[] returnMessages = new object[1];
            if (!initialized)
                Initialize();
            if (!initialized)
                return returnMessages;

            // Passed unchanged as the length argument of both ChannelInfo objects.
            int fullLength = 14;

            // The IoScanParameter entry gates the mode and fixed-size settings below; when it is
            // absent those keep their defaults, while priority and RPI are still read.
            IParameter cio3Parameter = null;
            if (ioScanningConfiguration != null)
            {
                cio3Parameter = ioScanningConfiguration.GetParameter("IoScanParameter");
            }

            string ePath = string.Empty;
            string connectionNameString = string.Empty;
            string cio2Value = null;


            #endregion

            #region Service Specific Atrributes - RAM and ioScanningConfiguration
            //ePath 
            if (ramConfiguration != null)
            {
                // The CIO2 Value selects one of four fixed ePath strings, and any other value
                // leaves ePath empty. cio2Value is kept because the value 100 later fixes both
                // connection sizes.
                IAttribute cio2Attribute = ramConfiguration.GetParameter("CIO2").GetAttribute(Value);
                if (cio2Attribute != null)
                {
                    cio2Value = cio2Attribute.AsString();
                    switch (cio2Attribute.AsString())
                    {
                        case "20":
                            ePath = "34040000000000000000200424012c142c46800000";
                            break;
                        case "21":
                            ePath = "34040000000000000000200424012c152c47800000";
                            break;
                        case "100":
                            ePath = "34040000000000000000200424012c642c65800000";
                            break;
                        case "UNCG":
                            ePath = "34040000000000000000200424032c6A2c6B000000";
                            break;
                    }
                }
            }

            //ConnectionType =  "Exclusive Owner"
            if (ioScanningConfiguration != null)
            {
                // Exactly Exclusive Owner gives DiscreteExclusiveOwner and any other text gives
                // ListenOnly; a missing parameter or attribute leaves the name empty.
                IParameter paramConnectionType = ioScanningConfiguration.GetParameter("ConnectionType");
                if (paramConnectionType != null)
                {
                    IAttribute attrConnection = paramConnectionType.GetAttribute(Value);
                    if (attrConnection != null)
                    {
                        if ("Exclusive Owner".Equals(attrConnection.AsString()))
                            connectionNameString = "DiscreteExclusiveOwner";
                        else
                            connectionNameString = "ListenOnly";
                    }
                }
            }
            #endregion

            #region Common Parameters for IOScan





            #region Prepare EtheretProcessChannel and TriggerAndTransport for communication
            string nodeId = "NERA_EIP";
            var etherNetProcessChannelInfo = new Tools.EIP.EtherNetProcessChannelInfo();
            // Fixed transport settings: class two, not a server, exclusive-owner transport,
            // triggered cyclically only.
            var triggerAndTransport = new Tools.EIP.TriggerAndTransport
                                      {
                                          ClassType = Tools.EIP.ClassType.TWO,
                                          Server = false,
                                          TransportTypeExclusiveOwner = true,
                                          TriggerApplication = false,
                                          TriggerChangeOfState = false,
                                          TriggerCyclic = true
                                      };
            #endregion
            // Originator-to-target defaults, kept for any setting the IOScanning configuration
            // does not supply: point-to-point, high priority, format 4 and an RPI of 30000.
            var originatorParameters = new Tools.EIP.Parameters
                                       {
                                           connectionTypeMulticast = false,
                                           connectionTypeNULL = false,
                                           connectionTypePoint2Point = true,
                                           fixedSizeSupported = true, //not used
                                           priorityHigh = true,
                                           priorityLow = false,
                                           priorityScheduled = false,
                                           realTimeTransferFormat = 4, //Pure DATA 
                                           rpi = 30000, //Default Value
                                           variableSizeSupported = false, //not used
                                       };
            // The IOScanning configuration overrides these defaults only when it exists.
            if (ioScanningConfiguration != null)
            {
                if (cio3Parameter != null)
                {
                    //OutputMode = "Point to POint"
                    IParameter paramOutputMode = ioScanningConfiguration.GetParameter("OutputMode");
                    if (paramOutputMode != null)
                    {
                        IAttribute attrOutputMode = paramOutputMode.GetAttribute(Value);
                        if (attrOutputMode != null)
                        {
                            // Only the exact text Multicast selects multicast; any other value,
                            // including other casing, keeps point-to-point.
                            if (!"Multicast".Equals(attrOutputMode.AsString()))
                            {
                                originatorParameters.connectionTypeMulticast = false;
                                originatorParameters.connectionTypePoint2Point = true;
                            }
                            else
                            {
                                originatorParameters.connectionTypeMulticast = true;
                                originatorParameters.connectionTypePoint2Point = false;
                            }
                        }
                    }
                    //OutputType = "Fixed"
                    IAttribute attrOutputType = cio3Parameter.GetAttribute("OutputType");
                    if (attrOutputType != null)
                    {
                        if ("Fixed".Equals(attrOutputType.AsString()))
                        {
                            originatorParameters.fixedSizeSupported = true;
                        }
                        else
                        {
                            originatorParameters.fixedSizeSupported = false;
                        }
                    }
                }
                //OutputPriority = "High"
                IParameter paramOutputPriority = ioScanningConfiguration.GetParameter("OutputPriority");
                if (paramOutputPriority != null)
                {
                    IAttribute attrOutputPriority = paramOutputPriority.GetAttribute(Value);
                    if (attrOutputPriority != null)
                    {
                        // High and Low map to their own flags and any other text selects
                        // scheduled, so exactly one priority flag is left set.
                        if ("High".Equals(attrOutputPriority.AsString()))
                        {
                            originatorParameters.priorityHigh = true;
                            originatorParameters.priorityLow = false;
                            originatorParameters.priorityScheduled = false;
                        }
                        else if ("Low".Equals(attrOutputPriority.AsString()))
                        {
                            originatorParameters.priorityHigh = false;
                            originatorParameters.priorityLow = true;
                            originatorParameters.priorityScheduled = false;
                        }
                        else
                        {
                            originatorParameters.priorityHigh = false;
                            originatorParameters.priorityLow = false;
                            originatorParameters.priorityScheduled = true;
                        }
                    }
                }
                //Output_RPI = 10
                IParameter paramOutputRPI = ioScanningConfiguration.GetParameter("Output_RPI");
                if (paramOutputRPI != null)
                {
                    IAttribute attrOutputRPI = paramOutputRPI.GetAttribute(Value);
                    if (attrOutputRPI != null)
                    {
                        // Convert.ToInt32 throws on text that is not an integer, and that
                        // exception propagates out of DoExecute; a value of 10 replaces the 30000
                        // default with 10.
                        originatorParameters.rpi = Convert.ToInt32(attrOutputRPI.AsString());
                    }
                }
            }

            // Target-to-originator defaults mirror the originator ones except for
            // realTimeTransferFormat 0. The block below overrides them from the Input settings by
            // the same rules.
            var targetParameters = new Tools.EIP.Parameters
                                   {
                                       connectionTypeMulticast = false,
                                       connectionTypeNULL = false,
                                       connectionTypePoint2Point = true,
                                       fixedSizeSupported = true, //not used
                                       priorityHigh = true,
                                       priorityLow = false,
                                       priorityScheduled = false,
                                       realTimeTransferFormat = 0, //not Used
                                       rpi = 30000,//Default Values
                                       variableSizeSupported = false, //not used
                                   };
            if (ioScanningConfiguration != null)
            {
                if (cio3Parameter != null)
                {
                    //InputMode = "Point to POint"
                    IParameter paramInputMode = ioScanningConfiguration.GetParameter("InputMode");
                    if (paramInputMode != null)
                    {
                        IAttribute attrInputMode = paramInputMode.GetAttribute(Value);
                        if (attrInputMode != null)
                        {
                            if (!"Multicast".Equals(attrInputMode.AsString()))
                            {
                                targetParameters.connectionTypeMulticast = false;
                                targetParameters.connectionTypePoint2Point = true;
                            }
                            else
                            {
                                targetParameters.connectionTypeMulticast = true;
                                targetParameters.connectionTypePoint2Point = false;
                            }
                        }
                    }
                    //InputType = "Fixed"
                    IAttribute attrInputType = cio3Parameter.GetAttribute("InputType");
                    if (attrInputType != null)
                    {
                        if ("Fixed".Equals(attrInputType.AsString()))
                        {
                            targetParameters.fixedSizeSupported = true;
                        }
                        else
                        {
                            targetParameters.fixedSizeSupported = false;
                        }
                    }
                }
                //InputPriority = "High"
                IParameter paramInputPriority = ioScanningConfiguration.GetParameter("InputPriority");
                if (paramInputPriority != null)
                {
                    IAttribute attrInputPriority = paramInputPriority.GetAttribute(Value);
                    if (attrInputPriority != null)
                    {
                        if ("High".Equals(attrInputPriority.AsString()))
                        {
                            targetParameters.priorityHigh = true;
                            targetParameters.priorityLow = false;
                            targetParameters.priorityScheduled = false;
                        }
                        else if ("Low".Equals(attrInputPriority.AsString()))
                        {
                            targetParameters.priorityHigh = false;
                            targetParameters.priorityLow = true;
                            targetParameters.priorityScheduled = false;
                        }
                        else
                        {
                            targetParameters.priorityHigh = false;
                            targetParameters.priorityLow = false;
                            targetParameters.priorityScheduled = true;
                        }
                    }
                }
                //Input_RPI = 10
                IParameter paramInputRPI = ioScanningConfiguration.GetParameter("Input_RPI");
                if (paramInputRPI != null)
                {
                    IAttribute attrInputRPI = paramInputRPI.GetAttribute(Value);
                    if (attrInputRPI != null)
                    {
                        targetParameters.rpi = Convert.ToInt32(attrInputRPI.AsString());
                    }
                }

            }

            // A single connection is built and registered with the channel info, then given the
            // originator and target Parameters that the steps below fill with members, sizes and
            // ChannelInfo.
            var connection = new Tools.EIP.CIPConnection(triggerAndTransport);
            connection.ConnectionNameString = connectionNameString;
            connection.NodeId = nodeId;
            connection.ePath = ePath;
            etherNetProcessChannelInfo.AddCurrentConnection(connection);

            connection.Originator2TargetParameters = originatorParameters;
            connection.Target2OriginatorParameters = targetParameters;
            #endregion



           
                string inPutIOScanningGroupName = "InPutEmbbededScanningParameters";
                string outPutIOScanningGroupName = "OutPutEmbbededScanningParameters";
                // Starts from the embedded group names and lets the option-board check set them;
                // the resulting names select the two subgroups of ioScanningGroup.
                CheckAndUpdateTheIOScanGroupNamesToProcess(ref inPutIOScanningGroupName, ref outPutIOScanningGroupName);


                var inputEmbeddedIOScanningGroup = ioScanningGroup.GetSubgroup(inPutIOScanningGroupName);
                var outPutEmbbededIOScanningGroup = ioScanningGroup.GetSubgroup(outPutIOScanningGroupName);
                // Channels are generated only when both subgroups exist. Otherwise no members are
                // added, and unless CIO2 is 100 both sizes come out as 0.
                if ((inputEmbeddedIOScanningGroup != null) && (outPutEmbbededIOScanningGroup != null))
                {
                    memberPosition = 0;
                    inputsChannelsSize = 0;
                    outputChannelsSize = 0;
                    // The OutPut subgroup is processed as IOType.Input into targetParameters, so
                    // its members get input_ ids and count toward inputsChannelsSize. The InPut
                    // subgroup goes the other way, into originatorParameters. memberPosition is
                    // reset between the calls so each assembly starts at bit 0.
                    ProcessChannelParameters(outPutEmbbededIOScanningGroup, etherNetProcessChannelInfo, targetParameters, IOType.Input);
                    memberPosition = 0;
                    ProcessChannelParameters(inputEmbeddedIOScanningGroup, etherNetProcessChannelInfo, originatorParameters, IOType.OutPut);
                }

                // With CIO2 at 100, both directions are fixed at 512 bits, which is 64 bytes,
                // whatever members were added. Otherwise bit totals become bytes: for example, two
                // 16-bit members and one 32-bit member give 64 bits and a Size of 8.
                if ("100".Equals(cio2Value))
                {
                    originatorParameters.Size = 512 / 8;
                    targetParameters.Size = 512 / 8;
                }
                else
                {
                    originatorParameters.Size = outputChannelsSize / 8;
                    targetParameters.Size = inputsChannelsSize / 8;
                }
                // Each ChannelInfo records the member count of its direction, so it is built only
                // after ProcessChannelParameters has added all members.
                originatorParameters.ChannelInfo = new Tools.EIP.ChannelInfo(OUTPUT_CHANNEL_NAME, OUTPUT_CHANNEL_ID, OUTPUT_CHANNEL_TAG,
                     false, "structured", originatorParameters.AssemblyMembers.Count, "output", fullLength, ePath);
                targetParameters.ChannelInfo = new Tools.EIP.ChannelInfo(INPUT_CHANNEL_NAME, INPUT_CHANNEL_ID, INPUT_CHANNEL_TAG,
                     false, "structured", targetParameters.AssemblyMembers.Count, "input", fullLength, ePath);
            returnMessages[0] = etherNetProcessChannelInfo;
            return returnMessages;
        }

        /// <summary>
        /// Follows ParentDevice links up to a device with no parent; the self-parent check stops
        /// the walk at a device that refers to itself.
        /// </summary>
        private IDeviceBrick GetRootDevice(DeviceBrick deviceBrick)
        {
            IDeviceBrick device = deviceBrick;
            while (device.ParentDevice != null && device.ParentDevice != device)
            {
                device = device.ParentDevice;
            }
            return device;
        }

        /// <summary>
        /// Reads the two option-board names from the root device's topology and writes the embedded
        /// group names back when either equals EtherNet/IP - ModbusTCP. A missing attribute or a
        /// null value leaves both names unchanged.
        /// </summary>
        private void CheckAndUpdateTheIOScanGroupNamesToProcess(ref string inputIOScanGroupName, ref string outputIOScanGroupName)
        {
            if (deviceBrick != null)
            {
                IDeviceBrick rootDevice = GetRootDevice(deviceBrick);
                if (rootDevice != null && rootDevice.ParametersManager != null)
                {
                    IAttribute ob1Attrib = rootDevice.ParametersManager.GetAttribute("MDL#Topology|CFG#System_Current|CFG#Drive_Current|CFG#OB1_Current|PRM#OB1_Identification|ATB#OB1_Name");
                    IAttribute ob2Attrib = rootDevice.ParametersManager.GetAttribute("MDL#Topology|CFG#System_Current|CFG#Drive_Current|CFG#OB2_Current|PRM#OB2_Identification|ATB#OB2_Name");
                    if (ob1Attrib != null && ob2Attrib != null)
                    {
                        string ob1Val = ob1Attrib.AsString();
                        string ob2Val = ob2Attrib.AsString();
                        if (ob1Val != null && ob2Val != null)
                        {
                            if (ob1Val.Equals("EtherNet/IP - ModbusTCP") || ob2Val.Equals("EtherNet/IP - ModbusTCP"))
                            {
                                inputIOScanGroupName = "InPutEmbbededScanningParameters";
                                outputIOScanGroupName = "OutPutEmbbededScanningParameters";
                            }
                        }
                    }
                }
            }
        }
       
        /// <summary>
        /// Makes two passes over the group. The first finds indexForLastUsedSlot, the index of the
        /// last parameter whose Value parses to a ushort above 0. The second turns each slot into
        /// an assembly member: its address is looked up in IOScanParameters, then among RAM
        /// parameters by persisted mbAddress. An unresolved slot becomes a Reserved placeholder
        /// while the channel counter is still below that index, and the pass returns once the
        /// counter passes it.
        /// </summary>
        private void ProcessChannelParameters(IGroup ioScanGroup, Tools.EIP.EtherNetProcessChannelInfo etherNetProcessChannelInfo, Tools.EIP.Parameters inputOutputParameter, IOType ioType)
        {
            ushort digitalChannelNumber = 0;

            ushort numberOfChannels = 0;
            int indexForLastUsedSlot = 0;
            IList<IParameter> parameters = ioScanGroup.GetParameters();
            for (int i = 0; i < parameters.Count; i++)
            {
                IExtendedAttribute attribute = parameters[i].GetAttribute(Value);
                // Values that are non-numeric, negative or above 65535 fail TryParse and never
                // mark a slot as used.
                if (attribute != null && (ushort.TryParse(attribute.AsString(),out numberOfChannels)))
                {
                    if (numberOfChannels > 0)
                    {
                        indexForLastUsedSlot = i;
                    }
                }
            }
            numberOfChannels = 0;
            // Example: Values 3201, 0, 8501, 0, with both addresses resolvable and nothing indexed
            // under 0, give indexForLastUsedSlot 2. The pass emits input_0 for 3201 and a Reserved
            // input_1 for the 0 slot, since counter 1 is below 2. It then emits input_2 for 8501,
            // after which counter 3 exceeds 2 and the method returns before the last slot.
            foreach (IParameter parameter in ioScanGroup.GetParameters())
            {
                ushort cValue;
                string channelId;
                IExtendedAttribute attributevalue = parameter.GetAttribute(Value);
                if (attributevalue != null)
                {                                        
                    // A Value that does not parse leaves cValue at 0, so the slot is looked up
                    // under the key 0 and never searched in RAM.
                    ushort.TryParse(attributevalue.AsString(), out cValue);
                    IParameter iOScanParameter;
                    //
                    // OLD Way of Presenting the details....AddressList is availble
                    //

                    if (!IOScanParameters.TryGetValue(cValue.ToString((IFormatProvider)CultureInfo.InvariantCulture), out iOScanParameter))
                    {
                        if (cValue > 0)
                        {

                            // NEW  Way of Presenting the details using Mb - Address
                            foreach (IParameter paramter in ramConfiguration.GetParameters())
                            {
                                IExtendedAttribute mbAddAttribute = paramter.GetAttribute("mbAddress");
                                if (mbAddAttribute != null && mbAddAttribute.PersistedValueAsString() == cValue.ToString((IFormatProvider)CultureInfo.InvariantCulture))
                                {
                                    iOScanParameter = paramter as IParameter;
                                    break;
                                }
                            }
                        }
                    }
                    bool updatemsg = false;
                    var code = string.Empty;
                    IDataType iOScanParameterType = null;
                    string longLabel = null;
                    if (iOScanParameter != null)
                    {
                        #region Logic for Common IOScan Parameters
                        // LongLabel may stay null. The mnemonic becomes the member code, falling
                        // back to the parameter Id when Mnemo is missing or null.
                        IExtendedAttribute attribute = iOScanParameter.GetAttribute("LongLabel");
                        if (attribute != null)
                        {
                            longLabel = attribute.AsString();
                        }
                        IExtendedAttribute attribute2 = iOScanParameter.GetAttribute("Mnemo");
                        if ((attribute2 != null) && (attribute2.AsString() != null))
                        {
                            code = attribute2.AsString();
                        }
                        else
                        {
                            ///this is required by tBOX team, if there is no mnenomic
                            code = iOScanParameter.Id;
                        }
                        // A resolved parameter is emitted only when its code is non-empty and it
                        // has a Value attribute, whose data type then drives the bit length and
                        // member type.
                        if (!string.IsNullOrEmpty(code))
                        {
                            IExtendedAttribute attribute3 = iOScanParameter.GetAttribute(Value);
                            if (attribute3 != null)
                            {
                                updatemsg = true;
                                iOScanParameterType = attribute3.DataType;
                            }
                        }
                        #endregion
                    }
                    //
                    // if we got Data then Update Else go to the previously used or next in order using Last Digital Channel Number
                    //
                    if (iOScanParameter == null && digitalChannelNumber < indexForLastUsedSlot)
                    {
                        updatemsg = true;
                        iOScanParameterType = parameter.GetAttribute(Value).DataType;
                        //for the external EIP tool these should be reserved names
                        longLabel = "Reserved for future use";
                        code = "Reserved";
                    }

                    if (updatemsg)
                    {

                        // Bit length defaults to 16, and only the 32-bit integer, enum and mixed
                        // types give 32; any other type, including a null one, counts as 16 bits.
                        int BitLength = 16;
                        if ((iOScanParameterType is ParametersManager.Descriptors.DataTypes.Int16Type)
                            || (iOScanParameterType is ParametersManager.Descriptors.DataTypes.UInt16Type)
                            || (iOScanParameterType is ParametersManager.Descriptors.DataTypes.Enums.EnumType<short>)
                            || (iOScanParameterType is ParametersManager.Descriptors.DataTypes.Mixed.MixedType<short>)
                            || (iOScanParameterType is ParametersManager.Descriptors.DataTypes.Enums.EnumType<ushort>)
                            || (iOScanParameterType is ParametersManager.Descriptors.DataTypes.Mixed.MixedType<ushort>))
                        {
                            BitLength = 16;
                        }
                        else if ((iOScanParameterType is ParametersManager.Descriptors.DataTypes.Int32Type)
                                 || (iOScanParameterType is ParametersManager.Descriptors.DataTypes.UInt32Type)
                                 || (iOScanParameterType is ParametersManager.Descriptors.DataTypes.Enums.EnumType<int>)
                                 || (iOScanParameterType is ParametersManager.Descriptors.DataTypes.Mixed.MixedType<int>)
                                 || (iOScanParameterType is ParametersManager.Descriptors.DataTypes.Enums.EnumType<uint>)
                                 || (iOScanParameterType is ParametersManager.Descriptors.DataTypes.Mixed.MixedType<uint>))
                        {
                            BitLength = 32;
                        }


                        // The post-increment puts the current number in the id and then advances
                        // it, so the first emitted member of a group is input_0 or output_0.
                        if (ioType == IOType.Input)
                            channelId = InputId + (digitalChannelNumber++);
                        else
                            channelId = OutputId + (digitalChannelNumber++);


                        // Adds the member to both the direction's Parameters and the channel info,
                        // advancing memberPosition and that direction's bit total.
                        UpdateChannelAttributes(ioType, code, longLabel, channelId, BitLength, etherNetProcessChannelInfo, inputOutputParameter, iOScanParameterType);
                    }
                    //
                    // stop once the last used slot has been passed
                    //
                    if (digitalChannelNumber > indexForLastUsedSlot)
                        return;
                }

            }
        }


        /// <summary>
        /// Update the ChannlInfo using parameters like parametername, code,fullId etc
        /// </summary>
        ///  /// <param name="ioType">value in enum used to check which timr of channelInfo is generatesd, 
        /// Input or Output</param>
        /// <param name="code">mnenomic</param>
        /// <param name="parameterLabel">label of parameter as given in plc</param>
        /// <param name="channelId">channel id can be input or output, will be attached with index counter</param>
        /// <param name="bitLength">length of perticular parameter in bit</param>
        /// <param name="etherNetProcessChannelInfo">object to be populated with channel info value</param>
        /// <param name="inputOutputParameter">input or output parameter</param>
        /// <param name="type">data type of parameters</param>
        private void UpdateChannelAttributes(IOType ioType, string code, string parameterLabel, string channelId, int bitLength, Tools.EIP.EtherNetProcessChannelInfo etherNetProcessChannelInfo, Tools.EIP.Parameters inputOutputParameter, IDataType type)
        {
            // Gives int for the signed 16- and 32-bit integer, enum and mixed types and bitString
            // for GenericRegisterType. Everything else gets unsigned, including UInt16, UInt32 and
            // a null type.
            string assemblyMemberType = "int";
            if (type is ParametersManager.Descriptors.DataTypes.GenericRegisterType)
                assemblyMemberType = "bitString";
            else if (!((type is ParametersManager.Descriptors.DataTypes.Int16Type)
                       || (type is ParametersManager.Descriptors.DataTypes.Int32Type)
                       || (type is ParametersManager.Descriptors.DataTypes.Enums.EnumType<short>)
                       || (type is ParametersManager.Descriptors.DataTypes.Enums.EnumType<int>)
                       || (type is ParametersManager.Descriptors.DataTypes.Mixed.MixedType<short>)
                       || (type is ParametersManager.Descriptors.DataTypes.Mixed.MixedType<int>)
                       || (type is ParametersManager.Descriptors.DataTypes.GenericRegisterType)))
                assemblyMemberType = "unsigned";

            // This total becomes the direction's Size in DoExecute, unless CIO2 is 100.
            if (ioType == IOType.Input)
                inputsChannelsSize = inputsChannelsSize + bitLength;
            else
                outputChannelsSize = outputChannelsSize + bitLength;
            // memberPosition is the running bit offset passed for this member; with members of 16,
            // 32 and 16 bits the offsets passed are 0, 16 and 48.
            var assemblyMemberDefinition = new Tools.EIP.AssemblyMemberDefinition(channelId, code, parameterLabel, assemblyMemberType, bitLength, memberPosition, bitLength);
            memberPosition = memberPosition + bitLength;
            inputOutputParameter.AddAssemblyMember(assemblyMemberDefinition);
            etherNetProcessChannelInfo.AddAssemblyMemberDefinition(assemblyMemberDefinition);

        }

        /// <summary>
        /// Clears the per-run counters so a later run starts from zero even if BeforeExecute is not
        /// called first.
        /// </summary>
        public override void EndExecute()
        {
            memberPosition = 0;
            inputsChannelsSize = 0;
            outputChannelsSize = 0;
            base.EndExecute();
        }
    }


}
