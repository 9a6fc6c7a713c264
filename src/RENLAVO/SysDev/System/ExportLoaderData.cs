namespace RENLAVO.SysDev.System
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Text;
    using global::System.Xml;

    using ArchitectureLayer.Architecture;
    using ArchitectureLayer.Architecture.Attributes;
    using ArchitectureLayer.Services;
    using RENLAVO.SysDev.Architecture;

    /// <summary>
    /// Service whose role is to export the Loader data.
    /// </summary>
    [DefaultService(true)]
    public class ExportLoaderData : SynchronousService
    {
        #region Constants
        /// <summary>
        /// Export service ID.
        /// </summary>
        private const string _ServiceID = "ExportLoaderData";

        /// <summary>
        /// Sub-device export service ID.
        /// </summary>
        private const string _SubDevice_ExportLoaderData = "ExportDeviceLoaderData";

        /// <summary>
        /// Protocol ID service ID.
        /// </summary>
        private const string _Device_GetProtocolID = "LoaderGetProtocolID";

        /// <summary>
        /// Export data service ID.
        /// </summary>
        private const string _GetExportData = "GetDataToExport";
        #endregion

        /// <summary>
        /// Reference to the service owner;
        /// </summary>
        private readonly IDeviceBrick systemDevice;

        #region name for tag and attribute in the device data
        /// <summary>
        /// Xml config file version.
        /// </summary>
        protected const string _XmlFormatVersion = "http://schemas.vendor.example/ML/configuration/1.0";

        /// <summary>
        /// Xml format version.
        /// </summary>
        protected const string _XmlFormatVersionNamespace = "n1";

        /// <summary>
        /// System Configuration File node, root.
        /// </summary>
        private const string _SystemConfigFile = "SystemConfigurationFile";

        /// <summary>
        /// SystemConfigFile attribute used for selecting transfer mode: "OFFLINE".
        /// </summary>
        private const string _SystemConfigFileAttribute_TransferMode = "SystemCfgTransferMode";

        /// <summary>
        /// Comment node for SystemConfigurationFile node".
        /// </summary>
        private const string _SystemConfigFileComment = "SystemConfigurationFilecomment";

        /// <summary>
        /// Device node.
        /// </summary>
        private const string _DeviceNode = "Device";

        /// <summary>
        /// Device node attribute for slot number of the device.
        /// </summary>
        private const string _DeviceNodeAttribute_DeviceSlot = "DeviceSlot";

        /// <summary>
        /// Device node attribute with device Id (from DTM).
        /// </summary>
        private const string _DeviceNodeAttribute_DeviceID = "DeviceID";

        /// <summary>
        /// Device node that embed device compatibility data, also named Catlog Index.
        /// </summary>
        private const string _DeviceCompatibilityData = "DeviceCompatibilityData";

        /// <summary>
        /// Device node configuration node.
        /// </summary>
        private const string _DeviceConfigurationSlot = "ConfigurationSlot";

        /// <summary>
        /// Device node configuration node attribute with configuration name (from device).
        /// </summary>
        private const string _DeviceConfigurationSlotAttribute_SlotID = "ConfigurationSlotID";

        /// <summary>
        /// File node, with file id and data.
        /// </summary>
        private const string _ConfigFile = "CfgFile";

        /// <summary>
        /// File node attribute for file data size.
        /// </summary>
        private const string _ConfigFileAttribute_DataSize = "DataSize";

        /// <summary>
        /// File node attribute for file id.
        /// </summary>
        private const string _ConfigFileAttribute_FileID = "CfgFileID";

        /// <summary>
        /// Data node.
        /// </summary>
        private const string _ConfigFile_Data = "Data";

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="ExportLoaderData"/> class.
        /// </summary>
        /// <param name="serviceOwner">The current kernel.</param>
        public ExportLoaderData(IArchitectureElement serviceOwner)
            : base(ExportLoaderData._ServiceID, serviceOwner)
        {
            this.systemDevice = (IDeviceBrick)serviceOwner;
        }

        /// <summary>
        /// Export Loader service implementation.
        /// </summary>
        /// <param name="arguments">Argument.</param>
        /// <returns>The LoaderBrick structure in a XML string and a success status.</returns>
        protected override object[] DoExecute(params object[] arguments)
        {
            bool result = true;
            StringBuilder b = new StringBuilder();
            // Everything goes to an in-memory StringBuilder; the XML text is returned as the
            // second element after the success flag, which is always true here.
            XmlWriter writer = Tools.Xml.Writing.CreateXmlWriter(false, true, b);

            // The loader protocol ID becomes the transfer-mode attribute of the root element, so
            // it must be fetched before any device data is written.
            object[] prTemp = systemDevice.ExecuteSynchronousDeviceService(_Device_GetProtocolID, new object[] { });
            this.WriteConfigFileHeader(writer, _XmlFormatVersion, prTemp[0] as string);

            // Only the first element of the reply is used, and it must be a DeviceStructure or the
            // cast throws.
            DeviceStructure ds = (DeviceStructure)systemDevice.ExecuteSynchronousDeviceService(_GetExportData, new object[] { })[0];
            this.WriteDeviceNode(writer, _XmlFormatVersion, ds);

            // The root element opened in WriteConfigFileHeader stays open until the writer is
            // closed here.
            Tools.Xml.Writing.CloseBuffer(writer);
            return new object[] { result, b.ToString() };
        }

        /// <summary>
        /// Write this LoaderConfigWrapper structure in XML format.
        /// </summary>
        /// <param name="writer">The XML output stream.</param>
        /// <param name="version">The XML format version.</param>
        /// <param name="transfertMode">The transfert mode.</param>
        protected void WriteConfigFileHeader(XmlWriter writer, string version, string transfertMode)
        {
            writer.WriteStartDocument();

            // The root element is written in the n1-prefixed configuration namespace. It is left
            // open so the device nodes nest inside it.
            writer.WriteStartElement(_XmlFormatVersionNamespace, _SystemConfigFile, _XmlFormatVersion);

            writer.WriteAttributeString(_SystemConfigFileAttribute_TransferMode, transfertMode);
            writer.WriteAttributeString("xsi", "schemaLocation", "http://www.w3.org/2001/XMLSchema-instance", "http://schemas.vendor.example/ML/configuration/1.0 LoaderConfig.xsd");
        }

        /// <summary>
        /// Write the comment for the SystemConfigurationFile node.
        /// </summary>
        /// <param name="writer">The XML output stream.</param>
        /// <param name="version">The XML format version.</param>
        /// <param name="comment">The comment value.</param>
        protected void WriteConfigFileComment(XmlWriter writer, string version, string comment)
        {
            // Both branches write the same element, so the version argument has no effect on the
            // output.
            if (version == _XmlFormatVersion)
            {
                writer.WriteElementString(_SystemConfigFileComment, comment);
            }
            else
            {
                writer.WriteElementString(_SystemConfigFileComment, comment);
            }
        }

        /// <summary>
        /// Export device node.
        /// </summary>
        /// <param name="writer">Xml writer.</param>
        /// <param name="version"> Xml format version.</param>
        /// <param name="ds">Device structure.</param>
        protected void WriteDeviceNode(XmlWriter writer, string version, DeviceStructure ds)
        {
            // Nodes are written in this order: device attributes, compatibility data,
            // configuration slots with their files, then sub-devices recursively. Each device
            // element is closed only after its sub-devices.
            this.StartWritingDeviceNode(writer, _XmlFormatVersion, ds);
            this.WriteCompatibilityData(writer, _XmlFormatVersion, ds.CompatibilityData);
            foreach (LoaderConfigWrapper conf in ds.Configuration)
            {
                this.StartWritingConfigNode(writer, _XmlFormatVersion, conf.ConfigName);

                foreach (KeyValuePair<string, string> file in conf.ConfigFiles)
                {
                    this.WriteFileNode(writer, _XmlFormatVersion, file.Key, file.Value);
                }

                // Closes the ConfigurationSlot element opened by StartWritingConfigNode.
                writer.WriteEndElement();
            }

            foreach (DeviceStructure subDs in ds.SubDevices)
            {
                this.WriteDeviceNode(writer, _XmlFormatVersion, subDs);
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Start Device node and write Device attributes.
        /// </summary>
        /// <param name="writer">Xml writer.</param>
        /// <param name="version"> Xml format version.</param>
        /// <param name="ds">DeviceStructure instance.</param>
        protected void StartWritingDeviceNode(XmlWriter writer, string version, DeviceStructure ds)
        {
            if (version == _XmlFormatVersion)
            {
                writer.WriteStartElement(_DeviceNode);
            }
            else
            {
                writer.WriteStartElement(_DeviceNode);
            }

            // Attributes must follow WriteStartElement before any child content, so callers write
            // children only after this method returns.
            writer.WriteAttributeString(_DeviceNodeAttribute_DeviceSlot, ds.Slot);
            writer.WriteAttributeString(_DeviceNodeAttribute_DeviceID, ds.DeviceID);
        }

        /// <summary>
        /// Write device node.
        /// </summary>
        /// <param name="writer">Xml writer.</param>
        /// <param name="version"> Xml format version.</param>
        /// <param name="compatData"> Cataolg index.</param>
        protected void WriteCompatibilityData(XmlWriter writer, string version, string compatData)
        {
            if (version == _XmlFormatVersion)
            {
                writer.WriteElementString(_DeviceCompatibilityData, compatData);
            }
            else
            {
                writer.WriteElementString(_DeviceCompatibilityData, compatData);
            }
        }

        /// <summary>
        /// Write configuration node.
        /// </summary>
        /// <param name="writer">Xml writer.</param>
        /// <param name="version"> Xml format version.</param>
        /// <param name="confId">Identifier of configuration.</param>
        protected void StartWritingConfigNode(XmlWriter writer, string version, string confId)
        {
            if (version == _XmlFormatVersion)
            {
                writer.WriteStartElement(_DeviceConfigurationSlot);
            }
            else
            {
                writer.WriteStartElement(_DeviceConfigurationSlot);
            }

            writer.WriteAttributeString(_DeviceConfigurationSlotAttribute_SlotID, confId);
        }

        /// <summary>
        /// Write configuration node.
        /// </summary>
        /// <param name="writer">Xml writer.</param>
        /// <param name="version"> Xml format version.</param>
        /// <param name="fileId">Identifier of configuration file.</param>
        /// <param name="fileData">Configuration file data.</param>
        protected void WriteFileNode(XmlWriter writer, string version, string fileId, string fileData)
        {
            if (version == _XmlFormatVersion)
            {
                writer.WriteStartElement(_ConfigFile);
            }
            else
            {
                writer.WriteStartElement(_ConfigFile);
            }

            // DataSize is the string's character count, not its byte count; for "ABCD" it is 4.
            writer.WriteAttributeString(_ConfigFileAttribute_DataSize, fileData.Length.ToString());
            writer.WriteAttributeString(_ConfigFileAttribute_FileID, fileId);
            writer.WriteElementString(_ConfigFile_Data, fileData);
            writer.WriteEndElement();
        }
    }
}
