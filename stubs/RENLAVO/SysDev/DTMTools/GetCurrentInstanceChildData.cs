// Stand-in for the missing device-architecture library: the device's "GetCurrentInstanceChildData" service (LanratraGetCurrentInstanceData asks every sub-device).
using System.Xml;
using ArchitectureLayer.Services;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Parameters;
using RENLAVO.SysDev.Architecture;

namespace RENLAVO.SysDev.DTMTools
{
    /// <summary>
    /// "GetCurrentInstanceChildData": the device's instance data, &lt;device id="DEV#Drive"&gt; with one
    /// &lt;Parameter id=".." value=".."/&gt; per parameter of the RAM configuration of its model DeviceParameters.
    /// </summary>
    public class GetCurrentInstanceChildData : SynchronousService
    {
        private readonly IDeviceBrick device;

        public GetCurrentInstanceChildData(IDeviceBrick serviceOwner)
            : base("GetCurrentInstanceChildData", serviceOwner)
        {
            device = serviceOwner;
        }

        /// <summary>The RAM configuration of the device's model, or null.</summary>
        internal static IConfiguration Ram(IDeviceBrick device)
        {
            var model = device.ParametersManager != null ? device.ParametersManager.GetModel("DeviceParameters") : null;
            return model != null ? model.GetConfiguration("RAM") : null;
        }

        protected override object[] DoExecute(params object[] arguments)
        {
            IConfiguration ram = Ram(device);
            if (ram == null)
            {
                return new object[] { null };
            }
            XmlDocument document = new XmlDocument();
            XmlElement root = document.CreateElement("device");
            root.SetAttribute("id", device.DeviceId);
            document.AppendChild(root);
            foreach (IParameter parameter in ram.GetParameters())
            {
                IAttribute value = parameter.GetAttribute("Value");
                if (value != null)
                {
                    XmlElement element = document.CreateElement("Parameter");
                    element.SetAttribute("id", parameter.Id);
                    element.SetAttribute("value", value.AsString());
                    root.AppendChild(element);
                }
            }
            return new object[] { document.OuterXml };
        }
    }
}
