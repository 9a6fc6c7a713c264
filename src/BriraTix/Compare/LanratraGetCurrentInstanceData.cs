/*
 * Returns a one-element array holding the serialized DTM XML, or a null element when the owner has
 * no sub-devices. Only the string from the last sub-device that answers
 * GetCurrentInstanceChildData is kept, and its root is imported under the DTM element.
 */
using ArchitectureLayer.Services;
using RENLAVO.SysDev.Architecture;
using System.Xml;

namespace BriraTix.Compare
{
    /// <summary>
    /// Wraps the instance data of the sub-devices in a DTM element carrying this kernel's domain
    /// id. That is the shape LanratraCompareCurrentInstanceData reads back.
    /// </summary>
    internal class LanratraGetCurrentInstanceData : SynchronousService
    {
        private const string GET_INSTANCE_DATA_SERVICE_ID = "GetCurrentInstanceData";

        private readonly IDeviceBrick _systemDevice;

        public LanratraGetCurrentInstanceData(IServiceOwner serviceOwner) : base(GET_INSTANCE_DATA_SERVICE_ID, serviceOwner)
        {
            _systemDevice = serviceOwner as IDeviceBrick;
        }

        protected override object[] DoExecute(params object[] arguments)
        {
            var result = new object[1];
            if (_systemDevice.SubDevices != null)
            {
                var value = string.Empty;
                foreach (var subDevice in _systemDevice.SubDevices.Values)
                {
                    if (subDevice.SynchronousServiceExists(@"GetCurrentInstanceChildData"))
                    {
                        // Called with null arguments. Each answer overwrites value, so with two
                        // child services only the second one's data survive.
                        var getInstanceSubService = subDevice.ExecuteSynchronousDeviceService(@"GetCurrentInstanceChildData", null);
                        if (getInstanceSubService != null && getInstanceSubService.Length != 0)
                        {
                            value = getInstanceSubService[0] as string;
                        }
                    }
                }

                XmlDocument message = new XmlDocument();
                XmlElement dtmNode = message.CreateElement("DTM");
                XmlAttribute dtmId = message.CreateAttribute("id");
                dtmId.Value = _systemDevice.Kernel.DomainId;
                dtmNode.Attributes.Append(dtmId);

                message.AppendChild(dtmNode);

                // When no child returned data, the DTM element stays empty apart from its id
                // attribute.
                if (!string.IsNullOrEmpty(value))
                {
                    var instanceData = new XmlDocument();
                    instanceData.XmlResolver = null;
                    instanceData.LoadXml(value);

                    // ImportNode with deep set to true copies the whole child tree into this
                    // document, which is needed before it can be appended to a node of another
                    // document.
                    XmlNode node = message.ImportNode(instanceData.DocumentElement, true);
                    dtmNode.AppendChild(node);
                }

                // InnerXml carries no XML declaration, since none was added to the document.
                result[0] = message.InnerXml;
            }
            return result;
        }
    }
}
