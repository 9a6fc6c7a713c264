/*
 * Reads Ethernet control parameters from an XML string stored in the kernel's environment
 * parameter model. It returns them either as an id-to-value dictionary or as a
 * ControlParameterGroup with lock flags. Both readers follow the same path: the parameter manager
 * brick found under the kernel's domain id, then the attribute at the control-parameters path,
 * then the ParameterGroup element whose id is EthernetParameters.
 * DisplaySingleEntryPointInformation combines the kernel's control interface flags with the
 * dictionary to produce its true or false result. Each reader fetches the brick again and stores
 * it in environmentPM, so that field holds the result of the last call.
 */
using System.Collections.Generic;
using System;
using System.Xml;
using ArchitectureLayer.Architecture;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;

namespace CommonDtmShared
{
    /// <summary>
    /// Class to execute single entry point and control parameters functionalities
    /// </summary>
    public class SingleEntryPointInformation
    {
        /// <summary>
        /// May be null; every public method checks it first and then returns an empty result or,
        /// for DisplaySingleEntryPointInformation, true.
        /// </summary>
        readonly IKernel _kernel;
        /// <summary>
        /// Reassigned by each reader before use; no method relies on a value left from an earlier
        /// call.
        /// </summary>
        ParametersManagerBrick environmentPM;
        /// <summary>
        /// Appended directly to the kernel's DomainId, with no separator added in code, to form the
        /// element key.
        /// </summary>
        private const string EXTRADATA_PARAMETERMODEL_PATH = "#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
        private const string ethernetParams = "EthernetParameters";
        /// <summary>
        /// Attribute names are matched exactly and case-sensitively against these three constants.
        /// </summary>
        private const string Id = "id";
        private const string Value = "value";
        private const string LockForChanges = "lockedForChanges";
        /// <summary>
        /// Not reassigned anywhere in this class, so both readers always use this path.
        /// </summary>
        private string controlParametersPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#ControlParameters";

        public SingleEntryPointInformation(IKernel kernel)
        {
            _kernel = kernel;
        }


        /// <summary>
        /// SEP ethernet parameters
        /// </summary>
        /// <returns>ethernet parameters</returns>
        public Dictionary<string, string> GetEtherNetParameters()
        {
            // A new dictionary is created for each call and returned on every path, so callers
            // never get null.
            Dictionary<string, string> ethernetParameters = new Dictionary<string, string>();
            if (_kernel == null)
            {
                return ethernetParameters;
            }

            environmentPM = _kernel.ElementsProvider.GetElement<ParametersManagerBrick>(_kernel.DomainId + EXTRADATA_PARAMETERMODEL_PATH);
            if (environmentPM == null)
            {
                return ethernetParameters;
            }

            // The element is cast with as, so an element that is not an IAttribute is treated like
            // a missing one and yields an empty result.
            IAttribute parameters = environmentPM.GetElement(controlParametersPath) as IAttribute;
            if (parameters == null)
            {
                return ethernetParameters;
            }
            string controlParameters = parameters.AsString();

            // SEP parameters
            if (!string.IsNullOrEmpty(controlParameters))
            {
                XmlDocument xDoc = new XmlDocument();
                // A null XmlResolver stops the document from resolving any external resources
                // while loading.
                xDoc.XmlResolver = null;
                // Unlike GetEtherNetControlParamGroup, this method has no try block, so malformed
                // XML throws XmlException to the caller.
                xDoc.LoadXml(controlParameters);

                // Selects the first ParameterGroup with this id anywhere in the document; further
                // groups with the same id are ignored.
                XmlNode ethernetNode = xDoc.SelectSingleNode("//ParameterGroup[@id='EthernetParameters']");
                if (ethernetNode != null)
                {
                    // This loop adds individual parameter value
                    XmlNodeList sepParams = ethernetNode.ChildNodes;
                    if (sepParams.Count > 0)
                    {
                        for (int index = 0; index < sepParams.Count; index++)
                        {
                            string key = null;
                            string value = null;

                            XmlNode node = sepParams[index];
                            // Non-element children such as text or comments have no attribute
                            // collection and are skipped.
                            if (node.Attributes != null)
                            {
                                // Getting id and Value attribute values
                                foreach (XmlAttribute attribute in node.Attributes)
                                {
                                    if (attribute.Name == Id)
                                    {
                                        key = attribute.Value;
                                    }
                                    else if (attribute.Name == Value)
                                    {
                                        value = attribute.Value;
                                    }
                                }

                                // A child is kept only when it has both id and value, and for a
                                // repeated id the first value wins. Example: children (id A, value
                                // 1), (id A, value 2) and (id B) give {A: 1}.
                                if (key != null && !ethernetParameters.ContainsKey(key) && value != null)
                                {
                                    ethernetParameters.Add(key, value);
                                }
                            }
                        }
                    }
                }
            }
            return ethernetParameters;
        }
        /// <summary>
        /// To execute single entry point function to show application view under Environment node.
        /// </summary>
        public bool DisplaySingleEntryPointInformation()
        {
            // Disable Ethernet Parameters in Port Attachment if following condition exists
            // (Control Interface is STD) or ((Control Interface is STD+) and (no Ethernet Parameters are found))
            bool status = true;

            // With no kernel the result is true; otherwise only a Plus control interface with at
            // least one Ethernet parameter keeps it true.
            if (_kernel != null)
            {
                if (_kernel.IsControlInterface)
                {
                    if (_kernel.IsControlInterfacePlus)
                    {
                        Dictionary<string, string> controlParameters = this.GetEtherNetParameters();
                        // GetEtherNetParameters never returns null, so an empty dictionary sets
                        // false here, including one caused by a missing brick, attribute or group.
                        if (controlParameters != null && controlParameters.Count <= 0)
                        {
                            status = false;
                        }

                    }
                    else // Control Interface is STD
                    {
                        status = false;
                    }
                }
                else
                {
                    status = false;
                }
            }
            return status;
        }

        /// <summary>
        /// Gets ethernet control param group
        /// </summary>
        public ControlParameterGroup GetEtherNetControlParamGroup()
        {
            // The group is returned on every path. Its Id stays empty unless the
            // EthernetParameters group is found, which lets callers tell the two cases apart.
            ControlParameterGroup ethernetControlParams = new ControlParameterGroup();

            if (_kernel == null)
            {
                return ethernetControlParams;
            }

            environmentPM = _kernel.ElementsProvider.GetElement<ParametersManagerBrick>(_kernel.DomainId + EXTRADATA_PARAMETERMODEL_PATH);
            if (environmentPM == null)
            {
                return ethernetControlParams;
            }

            IAttribute parameters = environmentPM.GetElement(controlParametersPath) as IAttribute;
            if (parameters == null)
            {
                return ethernetControlParams;
            }

            // SEP parameters
            string controlParameters = parameters.AsString();
            if (string.IsNullOrEmpty(controlParameters))
            {
                return ethernetControlParams;
            }

            // Any exception while parsing or reading is caught and dropped; the group then holds
            // whatever was filled in before the failure.
            try
            {

                XmlDocument xDoc = new XmlDocument();
                xDoc.XmlResolver = null;
                xDoc.LoadXml(controlParameters);

                XmlNode ethernetNodes = xDoc.SelectSingleNode("//ParameterGroup[@id='EthernetParameters']");
                if (ethernetNodes != null)
                {
                    ethernetControlParams.Id = ethernetParams;

                    XmlAttribute xmlAttribute = ethernetNodes.Attributes[LockForChanges];
                    bool result;
                    // bool.TryParse accepts true or false in any letter case; a missing or
                    // unparseable attribute leaves the lock at false.
                    if (xmlAttribute != null && bool.TryParse(xmlAttribute.Value, out result))
                    {
                        ethernetControlParams.LockedForUiChanges = result;
                    }

                    XmlNodeList ethernetParameters = ethernetNodes.ChildNodes;
                    if (ethernetParameters.Count > 0)
                    {
                        ControlParameter parameter = null;

                        for (int index = 0; index < ethernetParameters.Count; index++)
                        {

                            // This loop adds individual parameter value
                            XmlNode node = ethernetParameters[index];
                            // A new parameter is built for each child. Unlike the dictionary
                            // version, every child with attributes is added even without id or
                            // value, and repeated ids are all kept.
                            parameter = new ControlParameter();
                            if (node.Attributes != null)
                            {
                                // Getting id and Value attribute values
                                foreach (XmlAttribute attribute in node.Attributes)
                                {

                                    string attributeName = attribute.Name;
                                    switch (attributeName)
                                    {
                                        case Id:
                                            {
                                                parameter.Id = attribute.Value;
                                                break;
                                            }
                                        case Value:
                                            {
                                                parameter.Value = attribute.Value;
                                                break;
                                            }
                                        case LockForChanges:
                                            {
                                                bool lockResult;
                                                if (bool.TryParse(attribute.Value, out lockResult))
                                                {
                                                    parameter.LockedForUiChanges = lockResult;
                                                }

                                                break;
                                            }
                                    }
                                }

                                ethernetControlParams.ControlParameters.Add(parameter);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            return ethernetControlParams;
        }

        /// <summary>
        /// Equality is by Id only, using ordinal string comparison; LockedForUiChanges and the
        /// contained parameters are ignored. List lookups such as Contains use this Equals.
        /// </summary>
        public class ControlParameterGroup : IEquatable<ControlParameterGroup>
        {
            public string Id { get; set; }
            public bool LockedForUiChanges { get; set; }
            public List<ControlParameter> ControlParameters { get; set; }

            /// <summary>
            /// Initializes a new instance of the <see cref="ControlParameterGroup" /> class
            /// </summary>
            public ControlParameterGroup()
            {
                // The list and Id start non-null, so Equals on a new group compares empty Ids, and
                // GetEtherNetControlParamGroup can add to the list directly.
                this.ControlParameters = new List<ControlParameter>();
                this.Id = string.Empty;
            }

            /// <summary>
            /// Method is used to if the input object is same as the current object
            /// Implemented for IEquatable<ControlParameter>.
            /// </summary>
            /// <param name="other">Object to be compared with the current object</param>
            /// <returns>Returns if two parameters are the same</returns>
            public bool Equals(ControlParameterGroup other)
            {
                return other != null && this.Id.Equals(other.Id);
            }
        }

        /// <summary>
        /// Equality likewise compares only Id, so two parameters with the same id but different
        /// values are equal.
        /// </summary>
        public class ControlParameter : IEquatable<ControlParameter>
        {
            public string Id { get; set; }
            public string Value { get; set; }
            public bool LockedForUiChanges { get; set; }

            /// <summary>
            /// Method is used to if the input object is same as the current object
            /// Implemented for IEquatable<ControlParameter>.
            /// </summary>
            /// <param name="other">Object to be compared with the current object</param>
            /// <returns>Returns if two parameters are the same</returns>
            public bool Equals(ControlParameter other)
            {
                return other != null && this.Id.Equals(other.Id);
            }
        }
    }
}
