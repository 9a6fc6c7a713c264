/*
 * Asks the owning system device to run the "DeviceVisualLocalization" communication service and
 * reports whether it succeeded as a single boolean. The owner is cast once, at construction. If
 * the owner is not a SystemDeviceBrick, every call returns false.
 */
using ArchitectureLayer.Services;
using RENLAVO.SysDev.Architecture;
using KernelInterfaces;

namespace BriraTix.Common
{
    public class DataVisualizationService : SynchronousService
    {
        private SystemDeviceBrick systemDevice;

        public DataVisualizationService(IServiceOwner serviceOwner) : base("DataVisualizationService", serviceOwner)
        {
            systemDevice = serviceOwner as SystemDeviceBrick;
        }

        protected override object[] DoExecute(params object[] arguments)
        {
            // The result starts as false. A missing owner or protocol manager, a null or empty
            // result, or a first element that is not a true boolean all leave it false.
            object[] retValues = new object[] { false };
            //To execute Visual Localization Service, we need to get the information from the drive through communication service.
            if (systemDevice != null && systemDevice.ProtocolManager != null)
            {
                object[] result = systemDevice.ProtocolsManager.ExecuteCommunicationService("DeviceVisualLocalization", new object[0]);
                if (result != null && result.Length != 0 && result[0] is bool && (bool)result[0])
                {
                    retValues[0] = true;
                }
            }
            return retValues;
        }
    }
}
