// Stand-in for the missing device-architecture library: the device's "GetCompareInstanceData" service (LanratraCompareCurrentInstanceData hands it the compare XML).
using System;
using System.Xml;
using ArchitectureLayer.Services;
using ParametersManager.Descriptors.DataTypes;
using ParametersManager.Descriptors.Parameters;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Parameters;
using RENLAVO.SysDev.Architecture;

namespace RENLAVO.SysDev.DTMTools
{
    /// <summary>
    /// "GetCompareInstanceData": argument 0 is another instance's &lt;device&gt; XML (as GetCurrentInstanceChildData gives it).
    /// Each of its parameters is compared with the device's RAM value: the parameter's CompareValue attribute takes the other
    /// value and IsDifferentFromValue tells whether they differ (both added when the parameter has none). Answers { true } when
    /// a value differs.
    /// </summary>
    public class GetCompareInstanceData : SynchronousService
    {
        private readonly IDeviceBrick device;

        public GetCompareInstanceData(IDeviceBrick serviceOwner)
            : base("GetCompareInstanceData", serviceOwner)
        {
            device = serviceOwner;
        }

        protected override object[] DoExecute(params object[] arguments)
        {
            IConfiguration ram = GetCurrentInstanceChildData.Ram(device);
            string xml = arguments != null && arguments.Length > 0 ? arguments[0] as string : null;
            if (ram == null || string.IsNullOrEmpty(xml))
            {
                return new object[] { false };
            }
            XmlDocument document = new XmlDocument();
            document.XmlResolver = null;
            document.LoadXml(xml);
            bool different = false;
            foreach (XmlElement element in document.DocumentElement.SelectNodes("Parameter"))
            {
                IParameter parameter = ram.GetParameter(element.GetAttribute("id"));
                IAttribute value = parameter != null ? parameter.GetAttribute("Value") : null;
                if (value == null)
                {
                    continue;
                }
                bool differs = !string.Equals(value.AsString(), element.GetAttribute("value"), StringComparison.Ordinal);
                CompareAttribute(parameter, "CompareValue", new StringType())?.ChangeFromString(this, element.GetAttribute("value"));
                CompareAttribute(parameter, "IsDifferentFromValue", new BooleanType())?.ChangeFrom(this, differs);
                different |= differs;
            }
            return new object[] { different };
        }

        private static IAttribute CompareAttribute(IParameter parameter, string id, DataType type)
        {
            IAttribute attribute = parameter.GetAttribute(id);
            Parameter concrete = parameter as Parameter;
            if (attribute == null && concrete != null)
            {
                attribute = concrete.AddAttribute(new AttributeDescriptor(id, type, null).Instantiate(concrete));
            }
            return attribute;
        }
    }
}
