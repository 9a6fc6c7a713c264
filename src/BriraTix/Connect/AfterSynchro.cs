/*
 * Runs the "AfterConnectedMode" service on the owner's device tree through DoExecuteOnDevice. It
 * hands back that device answer unchanged, or an empty array when no device ran the service.
 */
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;

namespace BriraTix.Connect
{
    class AfterSynchro : SynchronousConnectService
    {
        private const string AFTER_CONNECTED_MODE_DRIVE_SERVICE_ID = "AfterConnectedMode";
        private const string AFTER_CONNECTED_MODE_SYSTEM_SERVICE_ID = "AfterConnectedMode";
         
         public AfterSynchro(IServiceOwner serviceOwner)  
            : base(AFTER_CONNECTED_MODE_SYSTEM_SERVICE_ID, serviceOwner, AFTER_CONNECTED_MODE_DRIVE_SERVICE_ID)
        {
        }

        protected override object[] DoExecute(params object[] arguments)
        {
            return DoExecuteOnDevice(arguments);
        }
    }
}
