/*
 * Reads the drive's current Ethernet settings from the RAM configuration of the device parameter
 * model, turns them into a control-parameters XML string and returns it as the single element of
 * the result array. ExecuteService first stores the RAM configuration in a field that every reader
 * helper uses. It then checks O1CT/O2CT to pick one of two parameter-id families, reads the
 * address octets, the device name and the DHCP mode, and builds the XML. The same XML is written
 * to the environment model's ControlParameters attribute unless ExecuteFactorySettingService is
 * running. When the RAM configuration or that attribute can't be found, the result holds an empty
 * string.
 */
using System;
using System.Collections.Generic;
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using RENLAVO.SysDev.Architecture;
using RENLAVO.SysDev.System;
using ParametersManager.Architecture;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;
using System.Security;
using System.Text;

namespace ValriZo.Common
{
    /// <summary>
    /// This service is used to read the current control parameter values and return to the calling function.
    /// Also updates to environment model according to current values.
    /// </summary>
    [DefaultService(true)]
    class GetCurrentControlParameters : InputService
    {
        /// <summary>
        /// Service id
        /// </summary>
        private const string ServiceId = "GetCurrentControlParameters";
        /// <summary>
        /// Name of the attribute that holds a parameter's value; every model read in this class
        /// goes through it.
        /// </summary>
        private const string VALUE = "Value";
        /// <summary>
        /// Set by GetRamConfiguration at the start of ExecuteService and read by all helper
        /// methods, which return defaults (false, an empty string or 0) while it is null.
        /// </summary>
        IConfiguration ramConfiguration = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="GetCurrentControlParameters" /> class.
        /// </summary>
        /// <param name="serviceOwner">The service owner.</param>
        public GetCurrentControlParameters(DeviceBrick serviceOwner) : base(ServiceId, serviceOwner) { }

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

        protected override object[] ExecuteService(object[] parameters)
        {
            // Default result of one empty string, kept whenever a step below fails, so callers
            // always get a one-element array.
            object[] result = new object[] { "" };

            // Must run first: IsEthernetOptionCardPresent and every Read helper use the
            // ramConfiguration field that this call assigns.
            ramConfiguration = GetRamConfiguration();

            if (ramConfiguration != null)
            {
                bool ethernetOptionCardPresent = IsEthernetOptionCardPresent();
                Dictionary<string, string> ethernetParameters = ReadParametersForControlParameters(ethernetOptionCardPresent);
                // ReadParametersForControlParameters adds exactly five keys, so this holds
                // whenever it returns a dictionary; BuildControlParametersXml repeats the same
                // check.
                if ((ethernetParameters != null) && (ethernetParameters.Count == 5))
                {
                    String controlParametersXml = BuildControlParametersXml(ethernetParameters);
                    if (!string.IsNullOrEmpty(controlParametersXml))
                    {
                        // Update the attribute in Environment model
                        IAttribute controlParametersAttrbute = GetControlParametersAttribute();
                        if (controlParametersAttrbute != null)
                        {
                            // While ExecuteFactorySettingService is running, the environment model
                            // is left untouched, but the XML is still returned to the caller.
                            if (!kernel.ServicesManager.IsRunning("ExecuteFactorySettingService"))
                            {
                                controlParametersAttrbute.ChangeFrom(this, controlParametersXml, true);
                            }

                            // Return the control Parameters
                            result = new object[] { controlParametersXml };
                        }
                    }
                }
            }
            return result;
        }

        private IAttribute GetControlParametersAttribute()
        {
            // This is the same attribute path that SetCurrentControlParameters reads when it is
            // called without XML.
            const string elementPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#ControlParameters";

            // The element id is the kernel's domain id followed by this suffix; the lookup is
            // skipped when the kernel or its domain id is null.
            string element = "#SystemDeviceModule#" + "SystemDeviceModule.CD.ExtraData.ParameterModel";
            IAttribute attribute = null;

            if ((kernel != null) && (kernel.DomainId != null))
            {
                ParametersManagerBrick enviromentPM = kernel.ElementsProvider.GetElement(kernel.DomainId + element) as ParametersManagerBrick;
                if (enviromentPM != null)
                {
                    attribute = enviromentPM.GetElement(elementPath) as IAttribute;
                }
            }
            return attribute;
        }
        
        /// <summary>
        /// Returns null only if no configuration has been stored yet; a missing model leaves the
        /// previous field value in place.
        /// </summary>
        private IConfiguration GetRamConfiguration()
        {
            IModel deviceParameterModel = GetDeviceParameterModel();
            if (deviceParameterModel != null)
            {
                ramConfiguration = deviceParameterModel.GetConfiguration("RAM");
            }
            return ramConfiguration;
        }

        /// <summary>
        /// Gets the device parameter model.
        /// </summary>
        private IModel GetDeviceParameterModel()
        {
            // The brick is found by domain id plus this element suffix; a missing brick, or one of
            // another type, gives null through the as cast.
            ParametersManagerBrick deviceParametersPMBrick = kernel.ElementsProvider.GetElement(kernel.DomainId + "#DEV#Drive#DeviceModule.CD.ParameterModel") as ParametersManagerBrick;
            if (deviceParametersPMBrick != null)
            {
                return deviceParametersPMBrick.GetModel("DeviceParameters");
            }
            return null;
        }

        private bool IsEthernetOptionCardPresent()
        {
            bool present = false;
            if (ramConfiguration != null)
            {
                IParameter o1ctParam = ramConfiguration.GetParameter("O1CT");
                IParameter o2ctParam = ramConfiguration.GetParameter("O2CT");
                IAttribute o1ctAtt = (o1ctParam != null) ? o1ctParam.GetAttribute(VALUE) : null;
                IAttribute o2ctAtt = (o2ctParam != null) ? o2ctParam.GetAttribute(VALUE) : null;

                // The card counts as present when either O1CT or O2CT has the Value string "ADV",
                // compared exactly and case-sensitively; a missing parameter or attribute just
                // makes that side false.
                if (((o1ctAtt != null)&&(o1ctAtt.AsString().Equals("ADV"))) || ((o2ctAtt != null) && (o2ctAtt.AsString().Equals("ADV"))))
                {
                    present = true;
                }
            }
            return present;
            
        }

        private Dictionary<string, string> ReadParametersForControlParameters(bool ethernetOptionCardPresent)
        {
            Dictionary<string, string> ethernetParameters = new Dictionary<string, string>();
            List<string> ipAddressParameterIds = null;
            List<string> gatewayAddressParameterIds = null;
            List<string> subnetParameterIds = null;
            String dhcpParameterId = null;

            // The card decides which family is read: IC11–IC14, IG11–IG14, IM11–IM14 and IM10 when
            // it is present, otherwise IC01–IC04, IG01–IG04, IM01–IM04 and IM00.
            if (ethernetOptionCardPresent)
            {
                ipAddressParameterIds = new List<string> { "IC11", "IC12", "IC13", "IC14" };
                gatewayAddressParameterIds = new List<string> { "IG11", "IG12", "IG13", "IG14" };
                subnetParameterIds = new List<string> { "IM11", "IM12", "IM13", "IM14" };
                dhcpParameterId = "IM10";
            }
            else
            {
                ipAddressParameterIds = new List<string> { "IC01", "IC02", "IC03", "IC04" };
                gatewayAddressParameterIds = new List<string> { "IG01", "IG02", "IG03", "IG04" };
                subnetParameterIds = new List<string> { "IM01", "IM02", "IM03", "IM04" };
                dhcpParameterId = "IM00";
            }

            // Each of the five keys is added exactly once here, which is what the Count == 5
            // checks expect and what BuildControlParametersXml indexes.
            ethernetParameters.Add("IPAddress", ReadIpAddress(ipAddressParameterIds));
            ethernetParameters.Add("Subnet", ReadIpAddress(subnetParameterIds));
            ethernetParameters.Add("GatewayAddress", ReadIpAddress(gatewayAddressParameterIds));
            ethernetParameters.Add("DeviceName", ReadDeviceName());
            // DHCP counts as on only when the displayed value of the mode parameter is exactly
            // "DHCP"; any other text, or the empty string from a missing parameter, gives "false".
            if (ReadParmeterFromModel(dhcpParameterId) == "DHCP")
            {
                ethernetParameters.Add("DHCPEnabled", "true");
            }
            else
            {
                ethernetParameters.Add("DHCPEnabled", "false");
            }

            return ethernetParameters;
        }

        /// <summary>
        /// Reads the parmeterfrom model.
        /// </summary>
        /// <param name="paramCode">The parameter identifier.</param>
        private String ReadParmeterFromModel(string paramCode)
        {
            if (ramConfiguration != null)
            {
                IParameter parameter = ramConfiguration.GetParameter(paramCode);
                if (parameter != null)
                {
                    IAttribute attribute = parameter.GetAttribute(VALUE);
                    if (attribute != null)
                    {
                        // Uses the displayed value rather than the raw value, so octets and the
                        // DHCP mode are handled as the text the model shows.
                        return attribute.AsDisplayedValue();
                    }
                }
            }
            // An empty string is returned for a missing configuration, parameter or Value
            // attribute; ReadIpAddress turns it into a 0 octet.
            return "";
        }

        /// <summary>
        /// Reads the IP address.
        /// </summary>
        /// <param name="paramCodes">The parameter codes.</param>
        private String ReadIpAddress(List<string> paramCodes)
        {
            String ipAddress = "";
            foreach (string code in paramCodes)
            {               
                String octet = ReadParmeterFromModel(code);
                if (string.IsNullOrEmpty(octet))
                {
                    octet = "0.";
                }
                else
                {
                    octet = octet + ".";
                }
                ipAddress = ipAddress + octet;
            }
            return ipAddress.TrimEnd('.');
        }

        protected String ReadDeviceName()
        {
            // The eight parameters PAN0 to PAN7 each hold two ASCII characters, so the name is at
            // most 16 characters long.
            ushort[] devNameArray = new ushort[8];
            for (int i = 0; i < 8; i++)
            {
                devNameArray[i] = ReadUintValue("PAN" + i);
            }
            return GetUintToString(devNameArray);
        }

        private ushort ReadUintValue(string paramId)
        {
            if (ramConfiguration != null)
            {
                IParameter param = ramConfiguration.GetParameter(paramId);
                if (param != null)
                {
                    // Only a UInt16Attribute yields a value; any other attribute type, or a
                    // missing parameter, reads as 0 and so adds no characters to the name.
                    UInt16Attribute att = param.GetAttribute(VALUE) as UInt16Attribute;
                    if (att != null)
                    {
                        return att.Value;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Unpacks each ushort into two ASCII bytes, high byte first: on a little-endian machine
        /// GetBytes returns the low byte first and Array.Reverse swaps them, so 0x4142 becomes
        /// "AB". Zero bytes are dropped wherever they occur, which removes the padding of names
        /// shorter than 16 characters.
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

        private String BuildControlParametersXml(Dictionary<string, string> ethernetParameters)
        {
            String controlParametersXML = "";
            // Fails only for null or for a dictionary without five entries; the method then
            // returns an empty string and ExecuteService keeps its default result.
            if ((ethernetParameters != null) && (ethernetParameters.Count == 5))
            {
                // Builds the document by string concatenation: every Parameter is marked
                // lockedForChanges='true' inside one EthernetParameters group, which is the group
                // id SetCurrentControlParameters selects.
                controlParametersXML = "<?xml version='1.0' encoding='UTF-8'?>" + "<CetControlParameters xmlns:xsi='http://www.w3.org/2001/XMLSchema-instance' " +
                " xsi:noNamespaceSchemaLocation='CetControlParameters.xsd'>" +
                "<ParameterGroup " + " id='EthernetParameters' lockedForChanges='true'>";

                controlParametersXML += " <Parameter id='IPAddress' lockedForChanges='true' value='" + ethernetParameters["IPAddress"] + "'/>";
                controlParametersXML += "<Parameter id='GatewayAddress' lockedForChanges='true' value='" + ethernetParameters["GatewayAddress"] + "'/>";
                controlParametersXML += "<Parameter id='Subnet' lockedForChanges='true' value='" + ethernetParameters["Subnet"] + "'/>";
                controlParametersXML += "<Parameter id='DHCPEnabled' lockedForChanges='true' value='" + ethernetParameters["DHCPEnabled"] + "'/>";
                // Only the device name goes through SecurityElement.Escape, which turns characters
                // such as < or ' into entities so they can't end the single-quoted attribute; the
                // other values come from the octet and DHCP readers.
                controlParametersXML += "<Parameter id='DeviceName' lockedForChanges='true' value='" + SecurityElement.Escape(ethernetParameters["DeviceName"]) + "'/>";
                controlParametersXML += "</ParameterGroup>" +
                                        "</CetControlParameters>";

            }
            return controlParametersXML;
        }

    }
}
