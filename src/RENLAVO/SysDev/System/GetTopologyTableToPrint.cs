namespace RENLAVO.SysDev.System
{
    using global::System.Collections;
    using global::System.Collections.Generic;
    using global::System.Globalization;
    using global::System.IO;
    using global::System.Text;
    using global::System.Xml;
    using ArchitectureLayer.Services;
    using ParametersManager.Architecture;
    using ParametersManager.Valorizations.Attributes;
    using ParametersManager.Valorizations.Configurations;
    using ParametersManager.Valorizations.Parameters;
    using RENLAVO.SysDev.Architecture;

    /// <summary>
    /// Service "GetTopologyTableToPrint": gives the frame application the topology of the project
    /// as a two-column table to print (label, value), with the brand and device pictures.
    /// Arguments as for the other print services (online, title, data source id, representation
    /// id, ...); only the title is used. The answer is { xml } with a ParameterTable whose rows
    /// come from TopologyDescriptors; an empty table when the topology is not found.
    /// Products override TopologyDescriptors (and the picture paths) to print their own rows.
    /// </summary>
    public class GetTopologyTableToPrint : SynchronousService
    {
        /// <summary>Id of the service.</summary>
        public const string SERVICE_ID = "GetTopologyTableToPrint";

        /// <summary>Element id (after the domain id) of the system device's parameters manager.</summary>
        protected const string SystemParameterModelElementId = "#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel";

        /// <summary>Path of the current system topology in the system parameter model.</summary>
        protected const string TopologyConfigurationPath = "MDL#Topology|CFG#System_Current";

        private const string ColumnLabel = "Label";
        private const string ColumnValue = "Value";
        private const string HeaderColor = "#C0C0C0";

        /// <summary>The device the service belongs to.</summary>
        protected readonly IDeviceBrick m_deviceBrick;

        /// <summary>The current system topology (System_Current), looked up on each run.</summary>
        protected IConfiguration m_topologyConfig;

        /// <summary>
        /// Initializes a new instance of the <see cref="GetTopologyTableToPrint"/> class.
        /// </summary>
        /// <param name="serviceOwner">The service owner.</param>
        public GetTopologyTableToPrint(IDeviceBrick serviceOwner)
            : base(SERVICE_ID, serviceOwner)
        {
            this.m_deviceBrick = serviceOwner;
        }

        /// <summary>
        /// Gets the rows to print. By default: one header row per configuration of the topology
        /// (the system, each device and each of its option boards), followed by one row per
        /// non-empty attribute of its parameters. Null when there is no topology.
        /// </summary>
        protected virtual IList<TopologyDescriptor> TopologyDescriptors
        {
            get
            {
                if (this.m_topologyConfig == null)
                {
                    return null;
                }

                List<TopologyDescriptor> descriptors = new List<TopologyDescriptor>();
                this.AddConfiguration(this.m_topologyConfig, descriptors);
                return descriptors;
            }
        }

        /// <summary>Gets the path of the brand picture, relative to the bitmaps folder; empty for none.</summary>
        protected virtual string BrandImagePath
        {
            get { return string.Empty; }
        }

        /// <summary>Gets the path of the device picture, relative to the bitmaps folder; empty for none.</summary>
        protected virtual string DriveImagePath
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Builds the table of the current topology.
        /// </summary>
        /// <param name="arguments">online flag, title, data source id, representation id (all optional).</param>
        /// <returns>{ xml } the table to print.</returns>
        protected override object[] DoExecute(params object[] arguments)
        {
            string title = "Topology";
            if (arguments != null && arguments.Length > 1 && arguments[1] is string && ((string)arguments[1]).Length > 0)
            {
                title = (string)arguments[1];
            }

            this.m_topologyConfig = this.FindTopologyConfiguration();
            IList<TopologyDescriptor> descriptors = this.TopologyDescriptors;
            return new object[] { this.BuildTable(title, descriptors) };
        }

        /// <summary>
        /// Looks the current topology up in the system device's parameters manager, then in the
        /// parameters manager of the owner.
        /// </summary>
        protected virtual IConfiguration FindTopologyConfiguration()
        {
            IConfiguration topology = null;
            if (this.kernel != null && this.kernel.ElementsProvider != null)
            {
                ParametersManagerBrick systemPm = this.kernel.ElementsProvider.GetElement<ParametersManagerBrick>(this.kernel.DomainId + SystemParameterModelElementId);
                if (systemPm != null)
                {
                    topology = systemPm.GetElement(TopologyConfigurationPath) as IConfiguration;
                }
            }

            if (topology == null && this.m_deviceBrick != null && this.m_deviceBrick.ParametersManager != null)
            {
                topology = this.m_deviceBrick.ParametersManager.GetElement(TopologyConfigurationPath) as IConfiguration;
            }

            return topology;
        }

        private void AddConfiguration(IConfiguration configuration, List<TopologyDescriptor> descriptors)
        {
            descriptors.Add(new TopologyDescriptor(configuration.Id, string.Empty, HeaderColor));

            IList<IParameter> parameters = configuration.GetParameters();
            if (parameters != null)
            {
                foreach (IParameter parameter in parameters)
                {
                    // The attributes come as a list of attributes or as a dictionary keyed by
                    // attribute id; both are read in their order.
                    IEnumerable attributes = parameter != null ? parameter.GetAttributes() : null;
                    if (attributes == null)
                    {
                        continue;
                    }

                    foreach (object item in attributes)
                    {
                        IAttribute attribute = item as IAttribute;
                        if (attribute == null && item is KeyValuePair<string, IExtendedAttribute>)
                        {
                            attribute = ((KeyValuePair<string, IExtendedAttribute>)item).Value;
                        }

                        string value = attribute != null ? attribute.AsString() : null;
                        if (!string.IsNullOrEmpty(value))
                        {
                            descriptors.Add(new TopologyDescriptor(attribute.Id, value));
                        }
                    }
                }
            }

            IList<IConfiguration> subConfigurations = configuration.GetSubConfigurations();
            if (subConfigurations != null)
            {
                foreach (IConfiguration subConfiguration in subConfigurations)
                {
                    if (subConfiguration != null)
                    {
                        this.AddConfiguration(subConfiguration, descriptors);
                    }
                }
            }
        }

        private string BuildTable(string title, IList<TopologyDescriptor> descriptors)
        {
            StringBuilder table = new StringBuilder();
            using (StringWriter stringWriter = new StringWriter(table, CultureInfo.InvariantCulture))
            using (XmlTextWriter writer = new XmlTextWriter(stringWriter))
            {
                writer.WriteStartElement("ParameterTable");
                writer.WriteAttributeString("id", descriptors != null ? "Topology" : "Empty");
                writer.WriteAttributeString("label", descriptors != null ? title : "Empty");

                string brandImage = this.GetBitmapFullPath(this.BrandImagePath);
                if (brandImage.Length > 0)
                {
                    writer.WriteAttributeString("brandImage", brandImage);
                }

                string deviceImage = this.GetBitmapFullPath(this.DriveImagePath);
                if (deviceImage.Length > 0)
                {
                    writer.WriteAttributeString("deviceImage", deviceImage);
                }

                writer.WriteStartElement("FdtDocumentVariables");
                writer.WriteEndElement();

                writer.WriteStartElement("TableHeader");
                if (descriptors != null)
                {
                    WriteColumnHeader(writer, ColumnLabel);
                    WriteColumnHeader(writer, ColumnValue);
                }

                writer.WriteEndElement();

                if (descriptors != null)
                {
                    int row = 0;
                    foreach (TopologyDescriptor descriptor in descriptors)
                    {
                        if (descriptor == null)
                        {
                            continue;
                        }

                        writer.WriteStartElement("Parameter");
                        writer.WriteAttributeString("id", "row" + row.ToString(CultureInfo.InvariantCulture));
                        if (descriptor.IsHeader)
                        {
                            writer.WriteAttributeString("bgcolor", descriptor.BackgroundColor);
                        }

                        WriteCell(writer, ColumnLabel, descriptor.Label);
                        WriteCell(writer, ColumnValue, descriptor.Value);
                        writer.WriteEndElement();
                        row++;
                    }
                }

                writer.WriteEndElement();
            }

            return table.ToString();
        }

        private string GetBitmapFullPath(string relativePath)
        {
            if (string.IsNullOrEmpty(relativePath))
            {
                return string.Empty;
            }

            if (this.kernel == null || Path.IsPathRooted(relativePath))
            {
                return relativePath;
            }

            string fullPath = this.kernel.GetFullAbsoluteBitmapsPath(relativePath);
            return string.IsNullOrEmpty(fullPath) ? relativePath : fullPath;
        }

        private static void WriteColumnHeader(XmlWriter writer, string id)
        {
            writer.WriteStartElement("ColumnHeader");
            writer.WriteAttributeString("id", id);
            writer.WriteAttributeString("label", id);
            writer.WriteEndElement();
        }

        private static void WriteCell(XmlWriter writer, string column, string value)
        {
            writer.WriteStartElement("Attribute");
            writer.WriteAttributeString("colId", column);
            writer.WriteAttributeString("value", value ?? string.Empty);
            writer.WriteAttributeString("align", "left");
            writer.WriteEndElement();
        }
    }
}
