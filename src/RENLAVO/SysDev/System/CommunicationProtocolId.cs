namespace RENLAVO.SysDev.System
{
    using global::System;
    using global::System.Xml;
    using ArchitectureLayer.Architecture;
    using ArchitectureLayer.Architecture.Attributes;
    using ArchitectureLayer.Services;
    using ParametersManager.Architecture;
    using ParametersManager.Valorizations.Attributes;

    /// <summary>
    /// Service implementation.
    /// </summary>
    [DefaultService(true)]
    internal class CommunicationProtocolId : IDataAccessItem
    {
        /// <summary>
        /// DataItemElement name.
        /// </summary>
        private const string DataItemElement = "DtmItem";
        
        /// <summary>
        /// IdAttribute name.
        /// </summary>
        private const string IdAttribute = "id";

        /// <summary>
        /// DataElement name.
        /// </summary>
        private const string DataElement = "StringData";

        /// <summary>
        /// stringAttribute name.
        /// </summary>
        private const string stringAttribute = "string";

        /// <summary>
        /// _NS_FDT_DATATYPES_SCHEMA constant name.
        /// </summary>
        private const string _NS_FDT_DATATYPES_SCHEMA = "x-schema:FDTDataTypesSchema.xml";

        /// <summary>
        /// The kernel of the service.
        /// </summary>
        private IKernel kernel;

        /// <summary>
        /// Initializes a new instance of the <see cref="CommunicationProtocolId"/> class.
        /// </summary>
        public CommunicationProtocolId()
        {
        }

        /// <summary>
        /// Sets the data item.
        /// </summary>
        /// <param name="dataItemReader">The data item reader.</param>
        public void SetDataItem(XmlReader dataItemReader)
        {
            // The item value is read only when the reader is on a DtmItem element whose
            // fdt-namespaced id matches activeProtocolId. When no StringData is read, Data keeps its
            // previous value and the parameter is left as it is.
            bool dataRead = false;
            if (dataItemReader != null && dataItemReader.NodeType == XmlNodeType.Element && 
                dataItemReader.Name.Equals(DataItemElement) && dataItemReader.AttributeCount > 0)
            {
                string itemId = dataItemReader.GetAttribute(IdAttribute, _NS_FDT_DATATYPES_SCHEMA);
                if (!string.IsNullOrEmpty(itemId) && itemId.Equals(this.Id))
                {
                    while (dataItemReader.Read())
                    {
                        if (dataItemReader.NodeType == XmlNodeType.Element)
                        {
                            // The data element name uses the prefix of the node being read, so any
                            // prefix bound to the data-types namespace matches, not just fdt.
                            string elementName = dataItemReader.Prefix + ":" + DataElement;
                            if (dataItemReader.Name.Equals(elementName) && dataItemReader.AttributeCount > 0)
                            {
                                this.Data = dataItemReader.GetAttribute(stringAttribute);
                                dataRead = true;
                                break;
                            }
                        }
                    }
                }
            }

            // Any failure while updating the parameter is reported as an error and not rethrown,
            // so SetDataItem never throws from this part.
            try
            {
                string parameterPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#CurrentCommProtocol";
                string sdParameterPath = "#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
                if (dataRead && kernel != null && kernel.DomainId != null)
                {
                    ParametersManagerBrick brick = kernel.ElementsProvider.GetElement(kernel.DomainId + sdParameterPath) as ParametersManagerBrick;
                    if (brick != null)
                    {
                        IAttribute att = brick.GetElement(parameterPath) as IAttribute;
                        if (att != null)
                        {
                            // The comparison happens before the write so that the change event
                            // fires only when the value really differs.
                            bool changed = false;
                            if (!string.Equals(att.AsString(), this.Data))
                            {
                                changed = true;
                            }

                            att.ChangeFrom(this, this.Data, true);
                            if (changed)
                            {
                                kernel.ServicesManager.NotifyEvent("OnParameterChanged", "<OnParameterChanged/>");
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                kernel.ServicesManager.NotifyError(ErrorLevel.ERROR, "Error occured while setting communication parameters data.\r\nMessage:" + e.Message);
            }
        }
        
        /// <summary>
        /// Gets the data item.
        /// </summary>
        /// <param name="writer">xml writer</param>
        /// <returns>data item as string</returns>
        public string GetDataItem(XmlWriter writer)
        {
            // The template carries a fixed timestamp and good quality on every call.
            string formatString = "<?xml version='1.0' encoding='utf-8'?><FDT xmlns='x-schema:DTMItemListSchema.xml' xmlns:fdt='x-schema:FDTDataTypesSchema.xml'><DtmItemList><DtmItem fdt:id='activeProtocolId'><TimeStamp fdt:time='2016-07-07T11:56:59.528'/><Quality qualityBits='good'/><fdt:Variant dataType='ascii'><fdt:StringData string='{0}'/></fdt:Variant></DtmItem></DtmItemList></FDT>";
            string parameterPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#CurrentCommProtocol";
            string sdParameterPath = "#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
            // Used when the kernel, parameter brick or attribute is unavailable or the stored
            // protocol is empty.
            string currentDataValue = "59629a41-285f-11db-a98b-0800200c9a66";
            if (kernel != null && kernel.DomainId != null)
            {
                ParametersManagerBrick brick = kernel.ElementsProvider.GetElement(kernel.DomainId + sdParameterPath) as ParametersManagerBrick;
                if (brick != null)
                {
                    IAttribute att = brick.GetElement(parameterPath) as IAttribute;
                    if (att != null && !(string.IsNullOrEmpty(att.AsString())))
                    {
                        currentDataValue = att.AsString();
                    }
                }
            }

            string resultXml = string.Format(formatString, currentDataValue);
            
            return resultXml;
        }

        /// <summary>
        /// Gets the id of the item.
        /// </summary>
        public string Id
        {
            get 
            {
                return "activeProtocolId";
            }
        }

        /// <summary>
        /// Gets the name of the item.
        /// </summary>
        public string Name
        {
            get 
            {
                return "activeProtocol";
            }
        }

        /// <summary>
        /// Gets the data type of the Item.
        /// </summary>
        public string DataType
        {
            get 
            {
                return "ascii";
            }
        }

        /// <summary>
        /// Gets the item type.
        /// </summary>
        public string ItemType
        { 
            get 
            {
                return "specific";
            }
        }

        /// <summary>
        /// Gets the item kind.
        /// </summary>
        public string ItemKind
        {
            get
            {
                return "device";
            }
        }

        /// <summary>
        /// Gets or sets the data.
        /// </summary>
        public string Data
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or Sets the Kernel of the service.
        /// </summary>
        public IKernel Kernel
        {
            // The getter is private, so the kernel can be injected from outside but not read back.
            private get
            {
                return kernel; 
            }

            set
            {
                kernel = value;
            }
        }
    }
}
