/*
 * Builds the control-parameters XML string that this input service returns. A default Ethernet
 * template is first filled with a device name taken from the project's DtmTag attribute. The body
 * then comes from the "GetCurrentControlParameters" internal service when that is registered.
 * Otherwise it comes from a stored ControlParameters attribute in the extra-data parameter model,
 * or, failing that, from the template. A string result then gets a locked TopologyParameters group
 * appended from the project topology info. Decode and encode pass arrays through unchanged, and
 * any exception is reported as a moderate error and yields an empty string.
 */
using System;
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using RENLAVO.SysDev.Architecture;
using RENLAVO.SysDev.System;
using BriraTix.Identification;
using KernelInterfaces;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using System.Xml;

namespace BriraTix.Common
{
    [DefaultService(true)]
    internal class GetControlParameters : InputService
    {
        private const string ServiceId = @"GetControlParameters";
        private SystemDeviceBrick systemDevice;
        /// <summary>
        /// Name of the internal service that, when registered, supplies the whole parameter result
        /// and bypasses the local fallback below.
        /// </summary>
        private const string GET_INSTANCE_SUB_SERVICE = "GetCurrentControlParameters";
        /// <summary>
        /// Supplies the project topology (reference, firmware, option slots, mode, family) that
        /// UpdateTopologyInformation writes into the result.
        /// </summary>
        private IdentificationTools identificationTools;

        public GetControlParameters(DeviceBrick serviceOwner) : base(ServiceId, serviceOwner)
        {
            systemDevice = serviceOwner as SystemDeviceBrick;
            identificationTools = new IdentificationTools(serviceOwner);
        }

        /// <summary>
        /// Arguments reach ExecuteService as given, and are forwarded as they are to the
        /// sub-service when it is registered.
        /// </summary>
        protected override object[] DecodeParameters(object[] parameters)
        {
            return parameters;
        }

        protected override object[] ExecuteService(object[] parameters)
        {
            object[] retValues;
            IServicesManager serviceProvider = kernel.ServicesManager;

            // Fallback template with one Ethernet group. Its only format slot is the {0} in
            // DeviceName's value, and the literal contains no other braces, so string.Format fills
            // just that slot.
            string message = @"<?xml version='1.0' encoding='UTF-8'?><CetControlParameters xmlns:xsi='http://www.w3.org/2001/XMLSchema-instance'  xsi:noNamespaceSchemaLocation='CetControlParameters.xsd'><ParameterGroup  id='EthernetParameters' lockedForChanges='true'> <Parameter id='IPAddress' lockedForChanges='true' value=''/><Parameter id='GatewayAddress' lockedForChanges='true' value=''/><Parameter id='Subnet' lockedForChanges='true' value=''/><Parameter id='DHCPEnabled' lockedForChanges='true' value='true'/><Parameter id='DeviceName' lockedForChanges='true' value='{0}'/></ParameterGroup></CetControlParameters>";
            try
            {
                string attributeName = "MDL#Environment|CFG#ProjectInformation|ATB#DtmTag";
                if (systemDevice != null)
                {
                    var projectName = (systemDevice as DeviceBrick).extraDataParametersManager.GetAttribute(attributeName);
                    if (projectName != null)
                    {
                        // Device names longer than 16 characters are cut to their first 16. For
                        // example, a 20-character tag keeps characters 0 to 15 and drops the last
                        // 4.
                        int maxDeviceNameLength = 16;
                        string deviceName = projectName.AsString();
                        if (!string.IsNullOrEmpty(deviceName) && deviceName.Length > maxDeviceNameLength)
                        {
                            deviceName = deviceName.Remove(maxDeviceNameLength);
                        }
                        // Escape turns XML special characters such as & and < into entities, so
                        // the name can sit inside the single-quoted value attribute.
                        message = string.Format(message, System.Security.SecurityElement.Escape(deviceName));
                    }
                }
                else
                {
                    message = string.Format(message, "");
                }
                // The registered sub-service takes precedence. Its result replaces the template
                // entirely, so the device name formatted above is not used on that path.
                if (serviceProvider.SynchronousServiceRegistered((GET_INSTANCE_SUB_SERVICE)))
                {
                    retValues = serviceProvider.ExecuteInternalService(GET_INSTANCE_SUB_SERVICE, parameters);
                }
                else
                {
                    string controlParameterAttr = @"MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#ControlParameters";
                    string extraDataParameterAttrId = @"#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
                    if (kernel != null && kernel.DomainId != null)
                    {
                        // The extra-data parameter model is found by prefixing the kernel's domain
                        // id to a fixed element path.
                        ParametersManager.Architecture.ParametersManagerBrick extraDataParameterManager = kernel.ElementsProvider.GetElement(kernel.DomainId + extraDataParameterAttrId) as ParametersManager.Architecture.ParametersManagerBrick;
                        if (extraDataParameterManager != null)
                        {
                            IAttribute controlParameters = extraDataParameterManager.GetElement(controlParameterAttr) as IAttribute;
                            // Only a non-empty stored string overrides the template; otherwise
                            // message keeps the formatted template.
                            if (controlParameters != null && !string.IsNullOrEmpty(controlParameters.AsString()))
                            {
                                message = controlParameters.AsString();
                            }
                        }
                    }
                    // On this path message is the non-empty template or a non-empty stored string,
                    // so the flag is set to true whenever it was false. It is never cleared here.
                    if (!kernel.IsControlInterfacePlus && !string.IsNullOrEmpty(message))
                    {
                        kernel.IsControlInterfacePlus = true;
                    }
                    retValues = new object[] { message };
                }
                // Topology is appended whichever source produced the result, provided its first
                // element is a string. A non-string first element is returned as it is.
                if (retValues != null && retValues.Length != 0)
                {
                    string controlParameterResult = retValues[0] as string;
                    if (controlParameterResult != null)
                    {
                        // The string is parsed as XML. Malformed content throws, which the catch
                        // below turns into an empty-string result.
                        UpdateTopologyInformation(ref controlParameterResult);
                        retValues = new object[] { controlParameterResult };
                    }

                }
            }
            catch (Exception ex)
            {
                kernel.ServicesManager.NotifyError(ErrorLevel.Moderate, @"Error occured while getting control parameters data." + "\r\n" + @"Message:" + ex.Message);
                // On failure callers get a one-element array with an empty string, not null.
                retValues = new object[] { "" };
            }
            return retValues;
        }

        /// <summary>
        /// Appends a locked TopologyParameters group with Drive_Reference, Drive_FirmwareVersion,
        /// OptionBoard1, OptionBoard2, an optional IsStandardMode and Drive_Family. The ref string
        /// is rewritten only when the topology reference is non-empty; otherwise it comes back
        /// exactly as passed in.
        /// </summary>
        private void UpdateTopologyInformation(ref string controlParameterResult)
        {
            XmlDocument xmlDoc = new XmlDocument();
            // With a null resolver, no external resources referenced by the document are fetched
            // while loading.
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(controlParameterResult);

            // A bare name matches CetControlParameters only as the root element. With any other
            // root, the group is built but not attached, and the reserialized XML carries no
            // topology.
            XmlNode controlParametersNode = xmlDoc.SelectSingleNode("CetControlParameters");
            XmlElement topologyParametersElement = xmlDoc.CreateElement("ParameterGroup");
            topologyParametersElement.SetAttribute("id", "TopologyParameters");
            topologyParametersElement.SetAttribute("lockedForChanges", "true");
            var topologyInfo = identificationTools.GetProjectTopologyInfo();

            if (!string.IsNullOrEmpty(topologyInfo.Reference))
            {
                XmlElement driveReferenceElement = AddTopologyParameter(xmlDoc, "Drive_Reference", topologyInfo.Reference);
                topologyParametersElement.AppendChild(driveReferenceElement);

                driveReferenceElement = AddTopologyParameter(xmlDoc, "Drive_FirmwareVersion", topologyInfo.FirmwareVersion);
                topologyParametersElement.AppendChild(driveReferenceElement);

                driveReferenceElement = AddTopologyParameter(xmlDoc, "OptionBoard1", topologyInfo.SlotAName);
                topologyParametersElement.AppendChild(driveReferenceElement);

                driveReferenceElement = AddTopologyParameter(xmlDoc, "OptionBoard2", topologyInfo.SlotBName);
                topologyParametersElement.AppendChild(driveReferenceElement);

                // IsStandardMode is written only when it is known, as YES or NO; an unknown mode
                // omits the parameter.
                if (topologyInfo.IsStandardMode.HasValue)
                {
                    string mode = topologyInfo.IsStandardMode.Value ? "YES" : "NO";
                    driveReferenceElement = AddTopologyParameter(xmlDoc, "IsStandardMode", mode);
                    topologyParametersElement.AppendChild(driveReferenceElement);
                }

                driveReferenceElement = AddTopologyParameter(xmlDoc, "Drive_Family", topologyInfo.Family);
                topologyParametersElement.AppendChild(driveReferenceElement);

                //adding to control parameters
                if (controlParametersNode != null)
                {
                    controlParametersNode.AppendChild(topologyParametersElement);
                }

                // OuterXml reserializes the whole document, including its XML declaration when the
                // input had one.
                controlParameterResult = xmlDoc.OuterXml;
            }
        }

        /// <summary>
        /// Creates a detached locked Parameter element; the caller must append it to a group.
        /// </summary>
        private XmlElement AddTopologyParameter(XmlDocument xmlDoc, string parameterId, string parameterValue)
        {
            XmlElement controlParameter = xmlDoc.CreateElement("Parameter");
            controlParameter.SetAttribute("id", parameterId);
            controlParameter.SetAttribute("lockedForChanges", "true");
            controlParameter.SetAttribute("value", parameterValue);
            return controlParameter;
        }

        protected override object[] EncodeResult(object[] parameters)
        {
            return parameters;
        }
    }
}
