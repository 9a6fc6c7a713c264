/*
 * Builds an XML string of Modbus TCP Channel elements from the device's IO scanning parameters and
 * returns it as the single result of the service. Initialize resolves the IOScanning group, the
 * RAM configuration and an optional lookup group from the DeviceParameters model. DoExecute picks
 * which input and output subgroups to read from names held by the root device's topology.
 * ProcessChannelParameters walks each subgroup, resolves every scanned Modbus address to a drive
 * parameter and writes one Channel per resolved entry through UpdateChannelAttributes. The shared
 * writer is opened by PrePareXmlWriterForChannelBuilder and must be closed in DoExecute before the
 * builder's text is read.
 */
using ParametersManager.Valorizations.Groups;
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using RENLAVO.SysDev.Architecture;
using ArchitectureLayer.Services;
using ParametersManager.Descriptors.DataTypes;
using ParametersManager.Descriptors.DataTypes.Enums;
using ParametersManager.Descriptors.DataTypes.Mixed;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations.Attributes;
using System.Globalization;
using System.Linq;
using System.IO;

namespace ValriZo.ProcessChannels
{
    /// <summary>
    /// This service builds the XML description of the Modbus TCP channels from the IO scanning groups.
    /// </summary>
    public class FortisGetModbusTCPChannels : SynchronousService
    {
        private enum IOType { Input, OutPut };
        /// <summary>
        /// Attribute name read from scan-group entries, where it holds a Modbus address, and from
        /// drive parameters, where its presence and data type decide whether and how wide a channel
        /// is written.
        /// </summary>
        private const string Value = "Value";
        private const string Code = "Code";
        /// <summary>
        /// Prefixes joined with the running channel position to form each Channel id, e.g. input_0,
        /// input_1.
        /// </summary>
        private const string InputId = "input_";
        private const string OutputId = "output_";

        /// <summary>
        /// Null when the owner is not a DeviceBrick; Initialize then never sets initialized, so the
        /// service returns an empty string.
        /// </summary>
        private readonly DeviceBrick deviceBrick;
        private IGroup ioScanningGroup;
        private IGroup ioScanParametersGroup;
        private IConfiguration ramConfiguration;
        /// <summary>
        /// Maps an mbAddress string to the first parameter of ioScanParametersGroup carrying it;
        /// later duplicates are ignored. Rebuilt on each Initialize.
        /// </summary>
        private Dictionary<string, IParameter> scanSupportedParameters;

        /// <summary>
        /// Set only once the RAM configuration and the IOScanning group are both found; nothing
        /// sets it back to false.
        /// </summary>
        private bool initialized;

        public FortisGetModbusTCPChannels(IServiceOwner serviceOwner)
            : base("GetModbusTCPChannels", serviceOwner)
        {
            this.deviceBrick = serviceOwner as DeviceBrick;
        }

        /// <summary>
        /// Initialize runs before every execution so that a model available only after construction
        /// is still picked up; execution is refused while initialization fails.
        /// </summary>
        public override bool BeforeExecute()
        {
            this.Initialize();

            return this.initialized && base.BeforeExecute();
        }

        /// <summary>
        /// Follows ParentDevice links until a device has no parent or is its own parent; a device
        /// with no parent is returned unchanged.
        /// </summary>
        private IDeviceBrick GetRootDevice(DeviceBrick deviceBrick)
        {
            IDeviceBrick rootDeviceCandidate = deviceBrick;

            while (rootDeviceCandidate.ParentDevice != null && rootDeviceCandidate.ParentDevice != rootDeviceCandidate)
            {
                rootDeviceCandidate = rootDeviceCandidate.ParentDevice;
            }

            return rootDeviceCandidate;
        }

        /// <summary>
        /// The lookup group is loaded whenever the model exists, even if required objects are
        /// missing, so scanSupportedParameters is non-null whenever initialized is true.
        /// </summary>
        private void Initialize()
        {
            if (this.deviceBrick != null && this.deviceBrick.ParametersManager != null)
            {
                ParametersManager.Valorizations.Model.IModel model = this.deviceBrick.ParametersManager.GetModel("DeviceParameters");
                if (model != null)
                {
                    this.ioScanningGroup = model.GetGroup("IOScanning");
                    this.ramConfiguration = model.GetConfiguration("RAM");
                    this.ioScanParametersGroup = model.GetGroup("IOScanParametersGroup");

                    // ioScanParametersGroup is optional and does not affect initialized.
                    if (this.deviceBrick != null && this.ramConfiguration != null && this.ioScanningGroup != null)
                    {
                        this.initialized = true;
                    }

                    LoadIOScanParametersGroupParameter();
                }
            }
        }

        /// <summary>
        /// Keys are the attribute's AsString text, while ProcessChannelParameters looks them up
        /// with the invariant-culture text of a ushort, so only attributes whose string form
        /// matches that exactly, such as "42", are ever found.
        /// </summary>
        private void LoadIOScanParametersGroupParameter()
        {
            this.scanSupportedParameters = new Dictionary<string, IParameter>();

            if (this.ioScanParametersGroup != null)
            {
                foreach (IParameter m in this.ioScanParametersGroup.GetParameters())
                {
                    IExtendedAttribute address = m.GetAttribute("mbAddress");
                    if (address != null && !this.scanSupportedParameters.ContainsKey(address.AsString()))
                    {
                        this.scanSupportedParameters.Add(address.AsString(), m);
                    }
                }
            }
        }

        /// <summary>
        /// Returns a one-element array holding the XML text, or an empty string when initialization
        /// still fails.
        /// </summary>
        protected override object[] DoExecute(params object[] arguments)
        {
            object[] returnParameter = new object[] { string.Empty };

            if (!this.initialized)
            {
                this.Initialize();
            }

            if (!this.initialized)
            {
                return returnParameter;
            }

            XmlWriter channelsDocumentWriter;
            // The helper returns the writer with the document started and the root
            // ModbusTCPChannels element already open.
            StringBuilder channelsBuilder = this.PrePareXmlWriterForChannelBuilder(out channelsDocumentWriter);

            if (channelsDocumentWriter != null)
            {
                string inputIOScanGroupName = "InPutEmbbededScanningParameters";
                string outputIOScanGroupName = "OutPutEmbbededScanningParameters";

                // Defaults to the embedded subgroups; switched to the advance subgroups when
                // either option board reports the EtherNet/IP - ModbusTCP name.
                this.CheckAndUpdateTheIOScanGroupNamesToProcess(ref inputIOScanGroupName, ref outputIOScanGroupName);

                IGroup inputIOScanGroup = this.ioScanningGroup.GetSubgroup(inputIOScanGroupName);
                IGroup outputIOScanGroup = this.ioScanningGroup.GetSubgroup(outputIOScanGroupName);

                // Channels are written only when both subgroups exist; otherwise the document
                // holds just an empty root element.
                if (inputIOScanGroup != null && outputIOScanGroup != null)
                {
                    // The output subgroup is written first, then the input subgroup; each call
                    // numbers its channels and register addresses from zero.
                    this.ProcessChannelParameters(outputIOScanGroup, channelsDocumentWriter, IOType.Input);
                    this.ProcessChannelParameters(inputIOScanGroup, channelsDocumentWriter, IOType.OutPut);
                }

                // WriteEndDocument closes the still-open root element and Close flushes the writer
                // into channelsBuilder, so the builder is read only after this.
                channelsDocumentWriter.WriteEndDocument();
                channelsDocumentWriter.Close();
            }

            if (channelsBuilder != null)
            {
                returnParameter[0] = channelsBuilder.ToString();
            }
            return returnParameter;
        }

        /// <summary>
        /// Reads the OB1 and OB2 name attributes from the root device by full attribute path; both
        /// attributes and both strings must be non-null for the names to change, and a match on
        /// either one is enough.
        /// </summary>
        private void CheckAndUpdateTheIOScanGroupNamesToProcess(ref string inputIOScanGroupName, ref string outputIOScanGroupName)
        {
            if (this.deviceBrick != null)
            {
                IDeviceBrick rootDevice = this.GetRootDevice(this.deviceBrick);
                if (rootDevice != null && rootDevice.ParametersManager != null)
                {
                    IAttribute ob1AttributesValue = rootDevice.ParametersManager.GetAttribute("MDL#Topology|CFG#System_Current|CFG#Drive_Current|CFG#OB1_Current|PRM#OB1_Identification|ATB#OB1_Name");
                    IAttribute ob2AttributesValue = rootDevice.ParametersManager.GetAttribute("MDL#Topology|CFG#System_Current|CFG#Drive_Current|CFG#OB2_Current|PRM#OB2_Identification|ATB#OB2_Name");

                    if (ob1AttributesValue != null && ob2AttributesValue != null)
                    {
                        string ob1AttributeValue = ob1AttributesValue.AsString();
                        string ob2AttributeValue = ob2AttributesValue.AsString();
                        if (ob1AttributeValue != null && ob2AttributeValue != null)
                        {
                            if (ob1AttributeValue.Equals("EtherNet/IP - ModbusTCP") || ob2AttributeValue.Equals("EtherNet/IP - ModbusTCP"))
                            {
                                inputIOScanGroupName = "InPutAdvanceScanningParameters";
                                outputIOScanGroupName = "OutPutAdvanceScanningParameters";
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Two passes over one parameter list: the first finds the last position whose Value parses
        /// as a ushort above zero, the second writes channels and stops just past it.
        /// channelIndexName is the register address given to each channel and grows by the
        /// channel's width, while channelIndex counts entries that have a Value attribute and names
        /// the channel.
        /// </summary>
        private void ProcessChannelParameters(IGroup ioScanGroup, XmlWriter channelsDocumentWriter, IOType ioType)
        {
            ushort channelIndex = 0;
            ushort channelIndexName = 0;
            int maxIndexWithValue = 0;

            IList<IParameter> parameters = ioScanGroup.GetParameters();
            // maxIndexWithValue stays 0 if no entry has a positive address; e.g. values 0,5,0,7,0
            // give 3.
            for (int parameterIndex = 0; parameterIndex < parameters.Count; parameterIndex++)
            {
                IExtendedAttribute parameterValue = parameters[parameterIndex].GetAttribute(Value);
                if (parameterValue != null && ushort.TryParse(parameterValue.AsString(), out channelIndexName) && channelIndexName > 0)
                {
                    maxIndexWithValue = parameterIndex;
                }
            }

            // Reset because TryParse in the first pass overwrote it; addresses start at register
            // 0.
            channelIndexName = 0;

            foreach (IParameter ioScanGroupParameter in parameters)
            {
                IExtendedAttribute tmpParameterValue = ioScanGroupParameter.GetAttribute(Value);
                if (tmpParameterValue != null)
                {
                    ushort uIntValue;

                    // A non-numeric or out-of-range value leaves uIntValue at 0, so the entry is
                    // handled like an empty slot.
                    ushort.TryParse(tmpParameterValue.AsString(), out uIntValue);
                    IParameter driveParameterRepresentingThis;

                    // The lookup group is tried first; the linear scan of the RAM configuration,
                    // comparing the persisted mbAddress, runs only for a positive address not
                    // found there. Address 0 can still match a lookup entry keyed "0".
                    if (!this.scanSupportedParameters.TryGetValue(uIntValue.ToString(CultureInfo.InvariantCulture), out driveParameterRepresentingThis) && uIntValue > 0)
                    {
                        foreach (IParameter ramParameter in this.ramConfiguration.GetParameters())
                        {
                            IExtendedAttribute mbAddressAttribute = ramParameter.GetAttribute("mbAddress");
                            if (mbAddressAttribute != null && mbAddressAttribute.PersistedValueAsString() == uIntValue.ToString(CultureInfo.InvariantCulture))
                            {
                                driveParameterRepresentingThis = ramParameter;
                                break;
                            }
                        }
                    }

                    bool addValue = false;
                    string identificationCode = string.Empty;
                    string longLabel = null;
                    IDataType dataType = null;

                    // The tag prefers the Mnemo attribute and falls back to the parameter Id; the
                    // channel is written only if the tag is non-empty and the drive parameter has
                    // a Value attribute, whose data type sets the register width.
                    if (driveParameterRepresentingThis != null)
                    {
                        IExtendedAttribute mnemo = driveParameterRepresentingThis.GetAttribute("Mnemo");
                        IExtendedAttribute longLabelAttribute = driveParameterRepresentingThis.GetAttribute("LongLabel");
                        if (mnemo != null && mnemo.AsString() != null)
                        {
                            identificationCode = mnemo.AsString();
                        }
                        else
                        {
                            identificationCode = driveParameterRepresentingThis.Id;
                        }

                        if (longLabelAttribute != null)
                        {
                            longLabel = longLabelAttribute.AsString();
                        }

                        if (!string.IsNullOrEmpty(identificationCode))
                        {
                            IExtendedAttribute value = driveParameterRepresentingThis.GetAttribute(Value);
                            if (value != null)
                            {
                                addValue = true;
                                dataType = value.DataType;
                            }
                        }
                    }
                    else if (driveParameterRepresentingThis == null && channelIndex < maxIndexWithValue)
                    {
                        addValue = true;
                        dataType = ioScanGroupParameter.GetAttribute(Value).DataType;
                        identificationCode = "Reserved for future use";
                        longLabel = "Reserved for future use";
                    }

                    if (addValue)
                    {
                        string channelId;
                        string type;
                        if (ioType == IOType.Input)
                        {
                            channelId = InputId + channelIndex;
                            type = "input";
                        }
                        else
                        {
                            channelId = OutputId + channelIndex;
                            type = "output";
                        }

                        // The address passed is the running register count before this channel is
                        // added.
                        UpdateChannelAttributes(type, channelIndexName, channelsDocumentWriter, identificationCode, longLabel, channelId, dataType);

                        // Example: a 16-bit channel at address 0 puts the next at 1; a 32-bit one
                        // at 1 puts the next at 3.
                        if (dataType is Int32Type || dataType is UInt32Type || dataType is RegisterDataTypeTemplate<int> || dataType is RegisterDataTypeTemplate<uint> ||
                            dataType is EnumType<int> || dataType is MixedType<int> || dataType is EnumType<uint> || dataType is MixedType<uint>
                            ) // 32-bit data use 2 words.
                        {
                            channelIndexName += 2;
                        }
                        else
                        {
                            channelIndexName++;
                        }
                    }

                    // With maxIndexWithValue 3 the loop ends after the entry with channelIndex 4
                    // has been handled; that entry is written only if it resolved to a drive
                    // parameter.
                    if (channelIndex > maxIndexWithValue)
                    {
                        break;
                    }

                    channelIndex++;
                }
            }
        }

        /// <summary>
        /// Creates the writer over a new StringBuilder and opens the document and root element; the
        /// writer is handed back through the out parameter and the builder as the result.
        /// </summary>
        private StringBuilder PrePareXmlWriterForChannelBuilder(out XmlWriter channelsDocumentWriter)
        {
            StringBuilder channelsBuilder = new StringBuilder();
            XmlWriterSettings settings = new XmlWriterSettings { Encoding = Encoding.UTF8, ConformanceLevel = ConformanceLevel.Auto };
            channelsDocumentWriter = XmlWriter.Create(channelsBuilder, settings);
            channelsDocumentWriter.WriteStartDocument();
            channelsDocumentWriter.WriteStartElement("ModbusTCPChannels");
            return channelsBuilder;
        }

        /// <summary>
        /// Writes one Channel element. The designation is Word for GenericRegisterType, Int for the
        /// signed 16- and 32-bit integer, enum and mixed types, and UInt for anything else,
        /// including a null type.
        /// </summary>
        private static void UpdateChannelAttributes(
             string ioType,
             ushort address,
             XmlWriter channelsDocumentWriter,
             string code, string longLabel,
             string channelId,
             IDataType type)
        {
            // Every data type related to datascanning (int, word, dword) is handle thanks to this small string, by print the XMl.
            string scanDataStringDesignation = "Int";

            if (type is GenericRegisterType)
            {
                scanDataStringDesignation = "Word";
            }

            if (!(type is Int16Type || type is Int32Type || type is EnumType<short> || type is EnumType<int> || type is MixedType<short> || type is MixedType<int>) && !(type is GenericRegisterType))
            {
                scanDataStringDesignation = "UInt";
            }

            channelsDocumentWriter.WriteStartElement("Channel");
            channelsDocumentWriter.WriteAttributeString("id", channelId);
            channelsDocumentWriter.WriteAttributeString("tag", code);
            channelsDocumentWriter.WriteAttributeString("descriptor", longLabel);
            channelsDocumentWriter.WriteAttributeString("signalType", ioType);
            channelsDocumentWriter.WriteAttributeString("address", address.ToString(CultureInfo.InvariantCulture));
            channelsDocumentWriter.WriteAttributeString("modbusDataTypes", "holdingRegister");

            // quantity, iecDataType and dataType are written only for the types listed in each
            // branch; any other type, such as a null one under UInt, gets none of them.
            if ("Int".Equals(scanDataStringDesignation))
            {
                if (type is Int16Type || type is EnumType<short> || type is MixedType<short>)
                {
                    channelsDocumentWriter.WriteAttributeString("quantity", "1");
                    channelsDocumentWriter.WriteAttributeString("iecDataType", "INT");
                    channelsDocumentWriter.WriteAttributeString("dataType", "Int");
                }

                if (type is Int32Type || type is EnumType<int> || type is MixedType<int>)
                {
                    channelsDocumentWriter.WriteAttributeString("quantity", "2");
                    channelsDocumentWriter.WriteAttributeString("iecDataType", "DINT");
                    channelsDocumentWriter.WriteAttributeString("dataType", "DInt");
                }
            }

            else if ("UInt".Equals(scanDataStringDesignation))
            {
                if (type is UInt16Type || type is EnumType<ushort> || type is MixedType<ushort>)
                {
                    channelsDocumentWriter.WriteAttributeString("quantity", "1");
                    channelsDocumentWriter.WriteAttributeString("iecDataType", "UINT");
                    channelsDocumentWriter.WriteAttributeString("dataType", "UInt");
                }

                if (type is UInt32Type || type is EnumType<uint> || type is MixedType<uint>)
                {
                    channelsDocumentWriter.WriteAttributeString("quantity", "2");
                    channelsDocumentWriter.WriteAttributeString("iecDataType", "UDINT");
                    channelsDocumentWriter.WriteAttributeString("dataType", "UDInt");
                }
            }
            else
            {
                if (type is RegisterDataTypeTemplate<short> || type is RegisterDataTypeTemplate<ushort>)
                {
                    channelsDocumentWriter.WriteAttributeString("quantity", "1");
                    channelsDocumentWriter.WriteAttributeString("iecDataType", "WORD");
                    channelsDocumentWriter.WriteAttributeString("dataType", "Word");
                }

                if (type is RegisterDataTypeTemplate<int> || type is RegisterDataTypeTemplate<uint>)
                {
                    channelsDocumentWriter.WriteAttributeString("quantity", "2");
                    channelsDocumentWriter.WriteAttributeString("iecDataType", "DWORD");
                    channelsDocumentWriter.WriteAttributeString("dataType", "DWord");
                }
            }
            channelsDocumentWriter.WriteAttributeString("protectedByChannelAssignment", "1");

            channelsDocumentWriter.WriteEndElement();
        }
    }
}
