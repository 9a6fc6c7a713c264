/*
 * Synchronous service whose single result element is the full text of
 * protocols/ModbusTCPChannels.xml under the kernel's binary path, or null when that file does not
 * exist.
 */
using RENLAVO.SysDev.Architecture;

using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using ParametersManager.Valorizations.Attributes;
using System.IO;
using ArchitectureLayer.Architecture;

namespace RENLAVO.SysDev.System
{
    public class GetModbusTCPChannels : SynchronousService
    {
        private readonly SystemDeviceBrick systemDevice;
        private const string SERVICE_ID = "GetModbusTCPChannels";

        public GetModbusTCPChannels(IServiceOwner serviceOwner)
            : base(SERVICE_ID, serviceOwner)
        {
            systemDevice = (SystemDeviceBrick)serviceOwner;
        }

        protected override object[] DoExecute(params object[] arguments)
        {

            // parameters
            object[] result  = new object[1];

            string filename = ((ArchitectureElement)systemDevice).Kernel.GetFullAbsoluteBinPath("./protocols/ModbusTCPChannels.xml");
            string xmlContent = null;

            // A missing file is not an error: the result array still has one element, set to null.
            if (File.Exists(filename))
            {
                xmlContent = File.ReadAllText(filename);
            }

            result[0] = xmlContent;

            return result;
        }


 
    }

}
