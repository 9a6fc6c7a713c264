// Stand-in for the missing device-architecture library: GetParameterTableToPrint, the service giving the frame a parameter table to print.
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using ArchitectureLayer.Services;
using ParametersManager.Architecture;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Parameters;
using RENLAVO.SysDev.Architecture;

namespace RENLAVO.SysDev.DTMTools
{
    /// <summary>
    /// Service "GetParameterTableToPrint": argument 0 is the path of a group or configuration of
    /// the device's parameters manager (or the element itself). The answer is { true, xml } with
    /// one &lt;Row&gt; per parameter and one &lt;Cell column=".."&gt; per column of eFdtDocVariable
    /// that GetFdtDocumentVariableMapping maps to an attribute id; { false, null } when the
    /// element is not found.
    /// </summary>
    public abstract class GetParameterTableToPrint : SynchronousService
    {
        public const string SERVICE_ID = "GetParameterTableToPrint";

        /// <summary>The device the parameters belong to.</summary>
        protected readonly IDeviceBrick m_deviceBrick;

        /// <summary>The element (group or configuration) being printed, set for each run.</summary>
        protected IElement m_elementToPrint;

        protected GetParameterTableToPrint(IDeviceBrick serviceOwner)
            : base(SERVICE_ID, serviceOwner)
        {
            m_deviceBrick = serviceOwner;
        }

        /// <summary>Attribute id of the column for the element being printed; null leaves the column out.</summary>
        protected abstract string GetFdtDocumentVariableMapping(eFdtDocVariable fdtDocVariable);

        protected override object[] DoExecute(params object[] arguments)
        {
            object argument = arguments != null && arguments.Length > 0 ? arguments[0] : null;
            m_elementToPrint = argument as IElement;
            string path = argument as string;
            if (m_elementToPrint == null && !string.IsNullOrEmpty(path) && m_deviceBrick != null)
            {
                IParametersManagerPort port = m_deviceBrick.ParametersManager;
                m_elementToPrint = port != null ? port.GetElement(path) : null;
            }
            if (m_elementToPrint == null)
            {
                return new object[] { false, null };
            }
            return new object[] { true, BuildTable(m_elementToPrint) };
        }

        /// <summary>The parameters of the element: those of a group (with its sub-groups) or a configuration.</summary>
        protected virtual IList<IParameter> GetParametersToPrint(IElement element)
        {
            List<IParameter> parameters = new List<IParameter>();
            IGroup group = element as IGroup;
            if (group != null)
            {
                AddGroupParameters(group, parameters);
                return parameters;
            }
            IConfiguration configuration = element as IConfiguration;
            if (configuration != null && configuration.GetParameters() != null)
            {
                parameters.AddRange(configuration.GetParameters());
                return parameters;
            }
            IParameter parameter = element as IParameter;
            if (parameter != null)
            {
                parameters.Add(parameter);
            }
            return parameters;
        }

        private static void AddGroupParameters(IGroup group, List<IParameter> parameters)
        {
            IList<IParameter> own = group.GetParameters();
            if (own != null)
            {
                parameters.AddRange(own);
            }
            IList<IGroup> subGroups = group.GetSubgroups();
            if (subGroups != null)
            {
                foreach (IGroup sub in subGroups)
                {
                    if (sub != null)
                    {
                        AddGroupParameters(sub, parameters);
                    }
                }
            }
        }

        private string BuildTable(IElement element)
        {
            List<KeyValuePair<eFdtDocVariable, string>> columns = new List<KeyValuePair<eFdtDocVariable, string>>();
            foreach (eFdtDocVariable variable in Enum.GetValues(typeof(eFdtDocVariable)))
            {
                string attributeId = GetFdtDocumentVariableMapping(variable);
                if (!string.IsNullOrEmpty(attributeId))
                {
                    columns.Add(new KeyValuePair<eFdtDocVariable, string>(variable, attributeId));
                }
            }

            StringBuilder buffer = new StringBuilder();
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.OmitXmlDeclaration = true;
            using (XmlWriter writer = XmlWriter.Create(buffer, settings))
            {
                writer.WriteStartElement("ParameterTable");
                writer.WriteAttributeString("element", element.Path ?? element.Id ?? string.Empty);
                foreach (IParameter parameter in GetParametersToPrint(element))
                {
                    if (parameter == null)
                    {
                        continue;
                    }
                    writer.WriteStartElement("Row");
                    writer.WriteAttributeString("id", parameter.Id ?? string.Empty);
                    foreach (KeyValuePair<eFdtDocVariable, string> column in columns)
                    {
                        string value = parameter.HasAttribute(column.Value) ? parameter.GetAttributeValue(column.Value) : null;
                        writer.WriteStartElement("Cell");
                        writer.WriteAttributeString("column", column.Key.ToString());
                        writer.WriteString(value ?? string.Empty);
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
            return buffer.ToString();
        }
    }
}
