/*
 * Applies a control-parameters XML document to the drive model. The XML comes from the first
 * service argument when it is a string, otherwise from the environment model's ControlParameters
 * attribute. ReadControlParameters turns the EthernetParameters group into an id-to-value
 * dictionary. Initialize then resolves the device, environment and system parameter bricks and
 * caches the RAM configuration and model attributes in fields. Only when the device brick is found
 * does UpdateParameterModel write the address octets, device name and DHCP mode into the RAM
 * configuration and set the embedded and option-board fieldbus attributes of the topology model.
 * ExecuteService returns true unless an exception escapes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using RENLAVO.SysDev.Architecture;
using RENLAVO.SysDev.System;
using ParametersManager.Architecture;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations.Variables;
using System.Xml;

namespace ValriZo.Common
{
    /// <summary>
    /// This service is reading new control parameters to change the hardware configuration of drive.
    /// </summary>
    public class SetCurrentControlParameters : InputService
    {
        private const string ServiceId = "SetCurrentControlParameters";

        // Service parameters
        /// <summary>
        /// Parameter model Id 
        /// </summary>
        private const string DeviceModuleElementId = "#DEV#Drive#DeviceModule.CD.ParameterModel";
        /// <summary>
        /// Parameter model Id 
        /// </summary>
        private const string EnvironmentModuleElementId = "#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
        /// <summary>
        /// Parameter model Id 
        /// </summary>
        private const string SystemModuleElementId = "#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel";

        /// <summary>
        /// Model holding the RAM configuration used to read the current parameter values.
        /// </summary>
        private const string DEVICE_PARAMETERS_MODEL = "DeviceParameters";
        private const string GENERIC_INFORMATION = "GenericInformation";
        private const string VALUE_ATTRIBUTE = "Value";
        /// <summary>
        /// A RAM parameter is written only when it has both a Value attribute and an attribute with
        /// this name; parameters without it are left as they are.
        /// </summary>
        private const string EDITING_ATTRIBUTE = "editing";

        /// <summary>
        /// Filled by Initialize and read by the write helpers, so Initialize has to run before any
        /// of them; the fields keep their values between calls until Initialize assigns them again.
        /// </summary>
        ParametersManagerBrick devicePM = null;
        IConfiguration ramConfiguration = null;
        IAttribute deviceNameAttribute = null;
        IAttribute o1ctAttribute = null;
        IAttribute o2ctAttribute = null;
        bool ethernetOptionBoardPresent = false;

        /// <summary>
        /// Attributes of the environment and topology models that are updated by this service.
        /// </summary>
        IAttribute currentComProtocol;
        /// <summary>
        /// Fields without a suffix point at the System_Current topology configuration and those
        /// ending in 1 point at System_New, for both the embedded card and option board 1.
        /// </summary>
        IAttribute embeddedFieldBus;
        IAttribute embeddedFieldBusAddress;
        IAttribute embeddedFieldBus1;
        IAttribute embeddedFieldBusAddress1;
        IAttribute ob1FieldBus;
        IAttribute ob1FieldBusAddress;
        IAttribute ob1FieldBus1;
        IAttribute ob1FieldBusAddress1;

        /// <summary>
        /// Initializes a new instance of the <see cref="SetCurrentControlParameters" /> class.
        /// </summary>
        /// <param name="serviceOwner">The service owner.</param>
        public SetCurrentControlParameters(DeviceBrick serviceOwner) : base(ServiceId, serviceOwner) { }

        /// <summary>
        /// This method decode the input parameters of service.
        /// </summary>
        /// <param name="parameters">The parameters to decode.</param>
        protected override object[] DecodeParameters(object[] parameters)
        {
            return parameters;
        }

        /// <summary>
        /// This method encode the result value of service.
        /// </summary>
        /// <param name="parameters">The result.</param>
        protected override object[] EncodeResult(object[] parameters)
        {
            return parameters;
        }

        /// <summary>
        /// Reads the new control parameters and updates parameter model according hardware configuration
        /// </summary>
        protected override object[] ExecuteService(object[] parameters)
        {
            Dictionary<string, string> ethernetParameters = null;
            String newControlParameters = null;
            // This is the attribute GetCurrentControlParameters writes, so running this service
            // without arguments applies the XML last stored there.
            String xpathControlParameters = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#ControlParameters";
            String elementPathControlParameters = EnvironmentModuleElementId;

            // Any string argument takes precedence, even an empty one; an empty string leaves
            // newControlParameters empty, so nothing is applied. A non-string first argument falls
            // through to the environment model.
            if ((parameters != null) && (parameters.Length > 0) && (parameters[0] is String))
            {
                // If there is xml coming in parameters, that will be the new control parameter xml
                newControlParameters = parameters[0].ToString();
            }
            else
            {
                // Read from environment model, if there is control parameter xml data available.
                if ((kernel != null) && (kernel.DomainId != null))
                {
                    ParametersManagerBrick enviromentPM = kernel.ElementsProvider.GetElement(kernel.DomainId + elementPathControlParameters) as ParametersManagerBrick;
                    if (enviromentPM != null)
                    {
                        IAttribute controlParameters = enviromentPM.GetElement(xpathControlParameters) as IAttribute;
                        // An empty attribute value is treated like a missing one, leaving nothing
                        // to apply.
                        if ((controlParameters != null) && (!string.IsNullOrEmpty(controlParameters.AsString())))
                        {
                            newControlParameters = controlParameters.AsString();
                        }
                    }
                }
            }

            // Parsing happens before Initialize, so malformed XML raises an XmlException from
            // LoadXml before any brick is looked up.
            if (!string.IsNullOrEmpty(newControlParameters))
            {
                // Read the new values from xml and save to keyValue dictionary
                ethernetParameters = ReadControlParameters(newControlParameters);

                // Initialize before using the PMM attributes.
                if (Initialize())
                {
                    // Update data to Device model
                    UpdateParameterModel(ethernetParameters);
                }
            }

            // The result is true whether or not anything was written.
            return new object[] {true};
        }

        /// <summary>
        /// Initializes this instance with PMM attributes.
        /// </summary>
        private bool Initialize()
        {
            // Success depends only on finding the device parameter brick; the other lookups do not
            // change the return value.
            bool initOk = false;

            IParametersManagerPort percession = null;

            ParametersManagerBrick deviceModelPB = kernel.ElementsProvider.GetElement(kernel.DomainId + DeviceModuleElementId) as ParametersManagerBrick;
            // The environment port supplies the CurrentCommProtocol and DeviceName attributes, and
            // the system port supplies the topology fieldbus attributes.
            percession = ((ParametersManagerBrick)kernel.ElementsProvider.GetElement(kernel.DomainId + EnvironmentModuleElementId)).parameterManagerPort;
            IParametersManagerPort ethernetPM = ((ParametersManagerBrick)kernel.ElementsProvider.GetElement(kernel.DomainId + SystemModuleElementId)).parameterManagerPort;

            if (deviceModelPB != null)
            {
                devicePM = deviceModelPB;
                // The RAM configuration of the DeviceParameters model is where all octet, PAN and
                // DHCP writes go.
                ramConfiguration = devicePM.GetModel(DEVICE_PARAMETERS_MODEL).GetConfiguration("RAM");
                if (ramConfiguration != null)
                {
                    // The null-conditional operator leaves the attribute null when O1CT or O2CT is
                    // missing, instead of throwing.
                    o1ctAttribute = ramConfiguration.GetParameter("O1CT")?.GetAttribute(VALUE_ATTRIBUTE);
                    o2ctAttribute = ramConfiguration.GetParameter("O2CT")?.GetAttribute(VALUE_ATTRIBUTE);
                }
                initOk = true;
            }

            currentComProtocol = percession.GetAttribute("MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#CurrentCommProtocol");

            if (ethernetPM != null)
            {
                // Resolved only when the system port exists; otherwise each topology field keeps
                // its earlier value or null, and the update methods skip null attributes.
                embeddedFieldBus = ethernetPM.GetAttribute("MDL#Topology|CFG#System_Current|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Embedded Card Fieldbus");
                embeddedFieldBusAddress = ethernetPM.GetAttribute("MDL#Topology|CFG#System_Current|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Embedded Card Fieldbus Address");
                embeddedFieldBus1 = ethernetPM.GetAttribute("MDL#Topology|CFG#System_New|CFG#Drive_New|PRM#Drive_Identification|ATB#Drive_Embedded Card Fieldbus");
                embeddedFieldBusAddress1 = ethernetPM.GetAttribute("MDL#Topology|CFG#System_New|CFG#Drive_New|PRM#Drive_Identification|ATB#Drive_Embedded Card Fieldbus Address");

                ob1FieldBus = ethernetPM.GetAttribute("MDL#Topology|CFG#System_Current|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Option Board 1 Fieldbus");
                ob1FieldBusAddress = ethernetPM.GetAttribute("MDL#Topology|CFG#System_Current|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Option Board 1 Fieldbus Address");
                ob1FieldBus1 = ethernetPM.GetAttribute("MDL#Topology|CFG#System_New|CFG#Drive_New|PRM#Drive_Identification|ATB#Drive_Option Board 1 Fieldbus");
                ob1FieldBusAddress1 = ethernetPM.GetAttribute("MDL#Topology|CFG#System_New|CFG#Drive_New|PRM#Drive_Identification|ATB#Drive_Option Board 1 Fieldbus Address");
            }

            // Must be resolved before UpdateDeviceName runs, because it writes the decoded name
            // through this attribute.
            deviceNameAttribute = percession.GetAttribute("MDL#Environment|CFG#ProjectInformation|ATB#DeviceName");
            return initOk;
        }

        /// <summary>
        /// Reads the ethernet parameters from the control parameter xml.
        /// </summary>
        private Dictionary<string, string> ReadControlParameters(String controlParameters)
        {

            Dictionary<string, string> ethernetParametersKeyValue = new Dictionary<string, string>();
            if (!string.IsNullOrEmpty(controlParameters))
            {
                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, LoadXml does not fetch external DTDs or entities referenced by
                // the document.
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(controlParameters);
                if (xmlDoc.GetElementsByTagName("ParameterGroup").Count > 0)
                {
                    // The // path takes the first ParameterGroup with id EthernetParameters
                    // anywhere in the document; other groups are ignored.
                    XmlNode groupNode = xmlDoc.SelectSingleNode("//ParameterGroup[@id='EthernetParameters']");
                    if (groupNode != null)
                    {
                        XmlNodeList parameterNodes = groupNode.ChildNodes;
                        if (parameterNodes.Count > 0)
                        {
                            for (int i = 0; i < parameterNodes.Count; i++)
                            {
                                String paramValue = null;
                                String paramName = null;
                                XmlNode childNode = parameterNodes[i];
                                // Whitespace and text children have no Attributes collection and
                                // are skipped; child elements of any name are read, with attribute
                                // names matched exactly.
                                if (childNode.Attributes != null)
                                {
                                    foreach (XmlAttribute xmlAttribute in childNode.Attributes)
                                    {
                                        if (xmlAttribute.Name == "id")
                                        {
                                            paramName = xmlAttribute.Value;
                                        }
                                        else if (xmlAttribute.Name == "value")
                                        {
                                            paramValue = xmlAttribute.Value;
                                        }
                                    }

                                    if ((paramName != null) && (!ethernetParametersKeyValue.ContainsKey(paramName)) && (paramValue != null))
                                    {
                                        ethernetParametersKeyValue.Add(paramName, paramValue);
                                    }
                                }
                            }
                        }
                    }
                }

            }
            return ethernetParametersKeyValue;
        }

        /// <summary>
        /// Updates the parameter model with the new ethernet parameters. It always returns true.
        /// </summary>
        private bool UpdateParameterModel(Dictionary<string, string> ethernetParameters)
        {
            // An empty dictionary skips all writes; a non-empty one must still contain the five
            // keys that UpdateEthEmbBoardParameters reads.
            if ((ethernetParameters != null) && (ethernetParameters.Count > 0))
            {
                UpdateEthEmbBoardParameters(ethernetParameters);
            }

            return true;
        }

        private void UpdateEthEmbBoardParametersWithAdv(Dictionary<string, string> ethernetParameters)
        {
            List<string> ipAddressParameterIds = null;
            List<string> gatewayAddressParameterIds = null;
            List<string> subnetParameterIds = null;
            String dhcpParameterId = null;
            String ipAddress = ethernetParameters["Embedded_IPAddress"];
            String gatewayAddress = ethernetParameters["Embedded_GatewayAddress"];
            String subnet = ethernetParameters["Embedded_Subnet"];
            String dhcpEnabled = ethernetParameters["Embedded_DHCPEnabled"];
            String devName = ethernetParameters["DeviceName"];
            ipAddressParameterIds = new List<string> { "IC01", "IC02", "IC03", "IC04" };
            gatewayAddressParameterIds = new List<string> { "IG01", "IG02", "IG03", "IG04" };
            subnetParameterIds = new List<string> { "IM01", "IM02", "IM03", "IM04" };
            dhcpParameterId = "IM00";

            ethernetOptionBoardPresent = false;

            if (embeddedFieldBus != null)
            {
                embeddedFieldBus.ChangeFrom(this, Properties.Resources.Modbus_TCP);
            }
            if (embeddedFieldBusAddress != null)
            {
                embeddedFieldBusAddress.ChangeFrom(this, ipAddress);
            }

            if (embeddedFieldBus1 != null)
            {
                embeddedFieldBus1.ChangeFrom(this, Properties.Resources.Modbus_TCP);
            }
            if (embeddedFieldBusAddress1 != null)
            {
                embeddedFieldBusAddress1.ChangeFrom(this, ipAddress);
            }

            if (ob1FieldBus != null)
            {
                ob1FieldBus.ChangeFrom(this, "");
            }
            if (ob1FieldBusAddress != null)
            {
                ob1FieldBusAddress.ChangeFrom(this, "");
            }

            if (ob1FieldBus1 != null)
            {
                ob1FieldBus1.ChangeFrom(this, "");
            }
            if (ob1FieldBusAddress1 != null)
            {
                ob1FieldBusAddress1.ChangeFrom(this, "");
            }

            WriteIpAddressParameters(ipAddressParameterIds, ipAddress);
            WriteIpAddressParameters(gatewayAddressParameterIds, gatewayAddress);
            WriteIpAddressParameters(subnetParameterIds, subnet);
            UpdateDeviceName(devName);
            UpdateDhcpEnabled(dhcpParameterId, dhcpEnabled);
        }

        /// <summary>
        /// Writes the settings to IC01–IC04, IG01–IG04, IM01–IM04 and IM00. It also marks the
        /// embedded card as Modbus TCP at the given IP address in both topology configurations and
        /// clears option board 1 in both.
        /// </summary>
        private void UpdateEthEmbBoardParameters(Dictionary<string, string> ethernetParameters)
        {
            List<string> ipAddressParameterIds = null;
            List<string> gatewayAddressParameterIds = null;
            List<string> subnetParameterIds = null;
            String dhcpParameterId = null;
            // Each indexer throws KeyNotFoundException if the XML lacked that id; all five are
            // read before anything is written.
            String ipAddress = ethernetParameters["IPAddress"];
            String gatewayAddress = ethernetParameters["GatewayAddress"];
            String subnet = ethernetParameters["Subnet"];
            String dhcpEnabled = ethernetParameters["DHCPEnabled"];
            String devName = ethernetParameters["DeviceName"];

            ipAddressParameterIds = new List<string> { "IC01", "IC02", "IC03", "IC04" };
            gatewayAddressParameterIds = new List<string> { "IG01", "IG02", "IG03", "IG04" };
            subnetParameterIds = new List<string> { "IM01", "IM02", "IM03", "IM04" };
            dhcpParameterId = "IM00";

            ethernetOptionBoardPresent = false;

            // Topology attributes are changed before the RAM parameters, and a null attribute is
            // simply skipped.
            if (embeddedFieldBus != null)
            {
                embeddedFieldBus.ChangeFrom(this, Properties.Resources.Modbus_TCP);
            }
            if (embeddedFieldBusAddress != null)
            {
                embeddedFieldBusAddress.ChangeFrom(this, ipAddress);
            }

            if (embeddedFieldBus1 != null)
            {
                embeddedFieldBus1.ChangeFrom(this, Properties.Resources.Modbus_TCP);
            }
            if (embeddedFieldBusAddress1 != null)
            {
                embeddedFieldBusAddress1.ChangeFrom(this, ipAddress);
            }

            if (ob1FieldBus != null)
            {
                ob1FieldBus.ChangeFrom(this, "");
            }
            if (ob1FieldBusAddress != null)
            {
                ob1FieldBusAddress.ChangeFrom(this, "");
            }

            if (ob1FieldBus1 != null)
            {
                ob1FieldBus1.ChangeFrom(this, "");
            }
            if (ob1FieldBusAddress1 != null)
            {
                ob1FieldBusAddress1.ChangeFrom(this, "");
            }

            // Writes in order: the address, gateway and subnet octets, then PAN0–PAN7 with the
            // environment device name, then the DHCP mode.
            WriteIpAddressParameters(ipAddressParameterIds, ipAddress);
            WriteIpAddressParameters(gatewayAddressParameterIds, gatewayAddress);
            WriteIpAddressParameters(subnetParameterIds, subnet);
            UpdateDeviceName(devName);
            UpdateDhcpEnabled(dhcpParameterId, dhcpEnabled); 
        }

        private void UpdateEthAdvBoardParameters(Dictionary<string, string> ethernetParameters)
        {
            List<string> ipAddressParameterIds = null;
            List<string> gatewayAddressParameterIds = null;
            List<string> subnetParameterIds = null;
            String dhcpParameterId = null;
            String ipAddress = ethernetParameters["IPAddress"];
            String gatewayAddress = ethernetParameters["GatewayAddress"];
            String subnet = ethernetParameters["Subnet"];
            String dhcpEnabled = ethernetParameters["DHCPEnabled"];
            String devName = ethernetParameters["DeviceName"];

            ipAddressParameterIds = new List<string> { "IC11", "IC12", "IC13", "IC14" };
            gatewayAddressParameterIds = new List<string> { "IG11", "IG12", "IG13", "IG14" };
            subnetParameterIds = new List<string> { "IM11", "IM12", "IM13", "IM14" };
            dhcpParameterId = "IM10";

            ethernetOptionBoardPresent = true;

            if (ob1FieldBus != null)
            {
                ob1FieldBus.ChangeFrom(this, Properties.Resources.EtherNetIP + "/" + Properties.Resources.Modbus_TCP);
            }
            if (ob1FieldBusAddress != null)
            {
                ob1FieldBusAddress.ChangeFrom(this, ipAddress);
            }

            if (ob1FieldBus1 != null)
            {
                ob1FieldBus1.ChangeFrom(this, Properties.Resources.EtherNetIP + "/" + Properties.Resources.Modbus_TCP);
            }
            if (ob1FieldBusAddress1 != null)
            {
                ob1FieldBusAddress1.ChangeFrom(this, ipAddress);
            }

            if (embeddedFieldBus != null)
            {
                embeddedFieldBus.ChangeFrom(this, "");
            }
            if (embeddedFieldBusAddress != null)
            {
                embeddedFieldBusAddress.ChangeFrom(this, "");
            }

            if (embeddedFieldBus1 != null)
            {
                embeddedFieldBus1.ChangeFrom(this, "");
            }
            if (embeddedFieldBusAddress1 != null)
            {
                embeddedFieldBusAddress1.ChangeFrom(this, "");
            }

            WriteIpAddressParameters(ipAddressParameterIds, ipAddress);
            WriteIpAddressParameters(gatewayAddressParameterIds, gatewayAddress);
            WriteIpAddressParameters(subnetParameterIds, subnet);
            UpdateDeviceName(devName);
            UpdateDhcpEnabled(dhcpParameterId, dhcpEnabled);            
        }

        /// <summary>
        /// Reads the current communication protocol data
        /// </summary>
        private string GetFieldBusName()
        {
            String fieldBus = Properties.Resources.EtherNetIP + "/" + Properties.Resources.Modbus_TCP;
            if (currentComProtocol != null)
            {
                String comtype = currentComProtocol.AsString();
                if (string.Equals(comtype, "59629a41-285f-11db-a98b-0800200c9a66", StringComparison.InvariantCultureIgnoreCase))
                {
                    fieldBus = Properties.Resources.Modbus_TCP;
                }
                else if (string.Equals(comtype, "6CD80F51-019D-4e60-AEAC-B10144943B4B", StringComparison.InvariantCultureIgnoreCase))
                {
                    fieldBus = Properties.Resources.EtherNetIP;
                }
            }
            return fieldBus;
        }

        /// <summary>
        /// Change parameter value from given ip address.
        /// </summary>
        /// <param name="codes">Address parameter id list</param>
        /// <param name="ipAddress">New ip address</param>
        private void WriteIpAddressParameters(List<string> codes, String ipAddress)
        {
            String[] ipAddressArray = ipAddress.Split('.');
            int counter = 0;

            if ((ramConfiguration != null) && (ipAddressArray.Length >= codes.Count))
            {
                // The part index advances only when a parameter is written, so the parts go in
                // order to the writable parameters; each part is written as text.
                foreach (string code in codes)
                {
                    IParameter parameter = ramConfiguration.GetParameter(code);
                    if ((parameter != null) && (parameter.GetAttribute(VALUE_ATTRIBUTE) != null) && (parameter.GetAttribute(EDITING_ATTRIBUTE) != null))
                    {
                        ((IAttribute)parameter.GetAttribute(VALUE_ATTRIBUTE)).ChangeFrom(this, ipAddressArray[counter++]);
                    }
                }
            }
        }

        /// <summary>
        /// Packs the name into eight ushort values, two ASCII characters each, writes them to
        /// PAN0–PAN7 and sends the string read back from them to the environment model.
        /// </summary>
        private void UpdateDeviceName(String devName)
        {
            ushort[] devNameArray = new ushort[8];
            byte[] asciiArray = new byte[16];
            // Encoding.ASCII replaces non-ASCII characters with '?'. At most 16 bytes are copied
            // and the rest of asciiArray stays zero: a 20-character name keeps its first 16
            // characters, and a 3-character name is padded with 13 zeros.
            byte[] devNameBytes = ASCIIEncoding.ASCII.GetBytes(devName);
            Array.Copy(devNameBytes, asciiArray, Math.Min(devNameBytes.Length, asciiArray.Length));
            int index = 0;
            for (int i = 0; i < 8; i++)
            {
                byte[] uintArray = new byte[2];
                // Filling j = 1 and then j = 0 puts the first character of each pair in the high
                // byte: on a little-endian machine "AB" gives the bytes { 0x42, 0x41 } and
                // ToUInt16 yields 0x4142, the layout GetUintToString unpacks.
                for (int j = 1; j >= 0; j--)
                {
                    uintArray[j] = asciiArray[index];
                    index++;
                }
                ushort uintValue = BitConverter.ToUInt16(uintArray, 0);
                devNameArray[i] = uintValue;
                /* Update the model */
                UpdatePANIdToModel("PAN" + i.ToString(), uintValue);
            }
            // The environment model gets the name rebuilt from the packed values rather than the
            // input, so it matches what was stored: at most 16 characters, with zero bytes
            // removed.
            UpdateDeviceNameInEnvironmentModel(GetUintToString(devNameArray));
        }

        private void UpdateDeviceNameInEnvironmentModel(String deviceName)
        {
            // Uses the deviceNameAttribute that Initialize resolved from the environment port.
            deviceNameAttribute.ChangeFrom(this, deviceName);
        }

        /// <summary>
        /// Reverses the packing in UpdateDeviceName: high byte first and zero bytes dropped
        /// wherever they occur, so the value 0x4100 gives just "A".
        /// </summary>
        private string GetUintToString(ushort[] nameArray)
        {
            List<byte> byteList = new List<byte>();
            for (int i = 0; i < nameArray.Length; i++)
            {
                byte[] intestr = BitConverter.GetBytes((short)nameArray[i]);
                Array.Reverse(intestr);
                if (intestr != null)
                {
                    if (intestr[0] != 0) //checks for null character
                    {
                        byteList.Add(intestr[0]);
                    }
                    if (intestr[1] != 0)
                    {
                        byteList.Add(intestr[1]);
                    }
                }
            }
            return ASCIIEncoding.ASCII.GetString(byteList.ToArray());
        }

        /// <summary>
        /// Updates the ushort parameter to parameter model.
        /// </summary>
        /// <param name="paramId">The parameter id.</param>
        /// <param name="paramValue">The param value.</param>
        /// <returns> It returns true if success else false</returns>
        private bool UpdatePANIdToModel(string paramId, ushort paramValue)
        {
            // Returns the result of ChangeFrom, or false when the configuration, parameter, Value
            // attribute or editing attribute is missing.
            bool success = false;
            if (ramConfiguration != null)
            {
                IParameter parameter = ramConfiguration.GetParameter(paramId);
                if ((parameter != null) && (parameter.GetAttribute(VALUE_ATTRIBUTE) != null) && (parameter.GetAttribute(EDITING_ATTRIBUTE) != null))
                {
                    success = ((IAttribute)parameter.GetAttribute(VALUE_ATTRIBUTE)).ChangeFrom(this, paramValue);
                }
            }
            return success;
        }

        /// <summary>
        /// Updates the DHCP enabled.
        /// </summary>
        /// <param name="paramId">The parameter id.</param>
        /// <param name="dhcpEnabled">Dhcp enabled value</param>
        /// <returns> It returns true if success else false</returns>
        private bool UpdateDhcpEnabled(String paramId, String dhcpEnabled)
        {
            bool success = false;
            if (!string.IsNullOrEmpty(dhcpEnabled))
            {
                // Only the exact, case-sensitive string "true" selects DHCP, matching what
                // GetCurrentControlParameters writes; any other non-empty text selects Fixed, and
                // an empty value leaves the parameter untouched.
                if (dhcpEnabled.Equals("true"))
                {
                    success = UpdateEnumeratorParamValueToModel(paramId, (short)AddrAssignment.DHCP);
                }
                else
                {
                    success = UpdateEnumeratorParamValueToModel(paramId, (short)AddrAssignment.Fixed);
                }
            }
            return success;
        }

        /// <summary>
        /// Updates enumerator value (immediate value)
        /// </summary>
        /// <param name="enumerableParameterId">Parameter ID which data type is enumerator </param>
        /// <param name="paramValueToUpdate">The enumerator value to be updated</param>
        /// <returns>It return true if success, else false.</returns>
        protected bool UpdateEnumeratorParamValueToModel(string enumerableParameterId, short paramValueToUpdate)
        {
            // Uses the same guard as the other writers; the enumerator arrives as its short value,
            // so the model receives the numeric AddrAssignment value.
            bool success = false;
            if (ramConfiguration != null)
            {
                IParameter parameter = ramConfiguration.GetParameter(enumerableParameterId);
                if ((parameter != null) && (parameter.GetAttribute(VALUE_ATTRIBUTE) != null) && (parameter.GetAttribute(EDITING_ATTRIBUTE) != null))
                {
                    success = ((IAttribute)parameter.GetAttribute(VALUE_ATTRIBUTE)).ChangeFrom(this, paramValueToUpdate);
                }
            }
            return success;
        }
    }
}
