namespace RENLAVO.SysDev.System
{
    using global::System;
    using ArchitectureLayer.Architecture.Attributes;
    using RENLAVO.SysDev.Architecture;
    using ParametersManager.Valorizations;
    using global::System.Text;
    using global::System.Xml;

    /// <summary>
    /// Export Service.
    /// Implementation of the export service between DTMs.
    /// </summary>
    [DefaultService(true)]
    internal class Export : InputService
    {
        /// <summary>
        /// The system device.
        /// </summary>
        private readonly SystemDeviceBrick systemDevice;

        /// <summary>
        /// Initializes a new instance of the <see cref="Export"/> class.
        /// </summary>
        /// <param name="serviceOwner">Service owner.</param>
        public Export(SystemDeviceBrick serviceOwner)
            : base("Export", serviceOwner)
        {
            systemDevice = serviceOwner;
        }

        /// <summary>
        /// Method where we receive the XML, we extracr the format ID and we call the import.
        /// </summary>
        /// <param name="parameters">Parameters. XML strig as parameter.</param>
        /// <returns>Formated ID.</returns>
        protected override object[] DecodeParameters(object[] parameters)
        {
            object[] formatID;
            if (parameters.Length == 1)
            {
                formatID = new object[1];

                XmlDocument doc = new XmlDocument();
                // With no resolver, external entities and DTDs are not fetched while the input is
                // parsed.
                doc.XmlResolver = null;
                doc.LoadXml((string)parameters[0]);
                XmlAttributeCollection attributes = doc.DocumentElement.Attributes;
                // The root element must carry a formatId attribute; without it the indexer returns
                // null and .Value throws.
                string format = attributes["formatId"].Value;

                formatID[0] = format;
            }
            else
            {
                // Any argument count other than exactly one gives null instead of a format array.
                formatID = null;
            }

            return formatID;
        }

        /// <summary>
        /// Export of the difference data service call.
        /// </summary>
        /// <param name="parameters">Format id.</param>
        /// <returns>Difference Data in String format as XML and the success as a bool.</returns>
        protected override object[] ExecuteService(object[] parameters)
        {
            object[] exportData = null;
            // Only "Loader" and "GraphicalTerminal" are handled; any other format returns null
            // export data.
            switch (parameters[0].ToString())
            {
                case "Loader":
                    {
                        exportData = systemDevice.ExecuteSynchronousDeviceService("ExportLoaderData", new object[] { });
                        break;
                    }

                case "GraphicalTerminal":
                    {
                        exportData = systemDevice.ExecuteSynchronousDeviceService("ExportGraphicalTerminalData", new object[] { });
                        break;
                    }
            }

            return exportData;
        }

        /// <summary>
        /// Method where we call the export of each type.
        /// </summary>
        /// <param name="parameters">Parameters. Exported unserialized data in base 64.</param>
        /// <returns>the answer with the format base64.</returns>
        protected override object[] EncodeResult(object[] parameters)
        {
            object[] outputParameters = new object[1];
            if (parameters.Length >= 2)
            {
                string success;
                string unserializedExportData;
                // Binary payloads are base64-encoded only for GraphicalTerminal replies with
                // exactly three elements; all other payloads are used as text.
                if (parameters != null && parameters.Length == 3 && parameters[1] is byte[] && "GraphicalTerminal".Equals(parameters[2]))
                {
                    success = parameters[0].ToString();
                    unserializedExportData = Convert.ToBase64String((byte[])parameters[1]);
                }
                else
                {
                    success = parameters[0].ToString();
                    unserializedExportData = parameters[1].ToString();
                }

                StringBuilder b = new StringBuilder();
                XmlWriter writer = Tools.Xml.Writing.CreateXmlWriter(true, true, b);
                Tools.Xml.Writing.StartBuffer(writer, "ExportRet");
                writer.WriteAttributeString("success", success);
                // The payload is inserted raw, unescaped, so it must already be well-formed XML or
                // base64 text to keep ExportRet valid.
                writer.WriteRaw(unserializedExportData);
                Tools.Xml.Writing.CloseBuffer(writer);
                outputParameters[0] = b.ToString();
            }
            else
            {
                // Results with fewer than two elements, success plus data, produce null output.
                outputParameters = null;
            }

            return outputParameters;
        }
    }
}
