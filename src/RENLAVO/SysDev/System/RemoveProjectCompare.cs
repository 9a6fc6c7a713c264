/*
 * Function service that runs the RemoveProjectCompare_DTM internal service when one is registered.
 * It then disables and hides its own RemoveProjectCompare entry in the SystemFunctions group and
 * reports success.
 */
using ArchitectureLayer.Services;

using DD.FM;

using RENLAVO.SysDev.Architecture;

namespace RENLAVO.SysDev.System
{
    class RemoveProjectCompare : RENLAVO.SysDev.Device.FunctionService
    {
        public const string SERVICE_ID = "RemoveProjectCompare";
        const string DTM_SERVICE_ID = "RemoveProjectCompare_DTM";
        private readonly RENLAVO.SysDev.Architecture.SystemDeviceBrick systemDevice;
        public RemoveProjectCompare(ArchitectureLayer.Architecture.IArchitectureElement serviceOwner) :
            base("SystemFunctions", "RemoveProjectCompare", serviceOwner)
        {
            systemDevice = serviceOwner as SystemDeviceBrick;
        }

        protected override bool ExecuteFunction()
        {
            IServicesManager servicesManager = kernel.ServicesManager;

            // dont execute service for project only (standalone device) 
            if (servicesManager.SynchronousServiceRegistered(DTM_SERVICE_ID))
                servicesManager.ExecuteInternalService(DTM_SERVICE_ID, new object[]{});


            // Both state changes run whether or not the DTM service ran, using the same SERVICE_ID
            // that names this function.
            systemDevice.functionManager.ChangeFunctionState("SystemFunctions", SERVICE_ID, "Status.enabled", "false");
            systemDevice.functionManager.ChangeFunctionState("SystemFunctions", SERVICE_ID, "Status.hidden", "true");
            return true;
        }
    }
}
