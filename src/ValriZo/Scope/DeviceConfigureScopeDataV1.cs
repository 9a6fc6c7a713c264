/*
 * Provides a synchronous service that, on its first execution, keeps the scope interface
 * attributes passed as its first argument and reports success on every call.
 */
using ArchitectureLayer.Services;
using RENLAVO.SysDev.Scope;
using RENLAVO.SysDev.Scope.ScopeInterface;

namespace ValriZo.Scope
{
    public class DeviceConfigureScopeDataV1 : SynchronousService
    {
        protected new const string SERVICE_ID = "DeviceConfigureScope";
        protected RENLAVO.SysDev.Architecture.DeviceBrick deviceBrick;
        protected bool bInitialized=false;
        
        public DeviceConfigureScopeDataV1(IServiceOwner serviceOwner)
            : base(SERVICE_ID, serviceOwner)
        {
            // A SystemDeviceBrick owner leaves deviceBrick null. Any other owner is cast directly,
            // so an owner that is not a DeviceBrick throws here.
            if (!(serviceOwner is RENLAVO.SysDev.Architecture.SystemDeviceBrick))
            {
                deviceBrick = (RENLAVO.SysDev.Architecture.DeviceBrick)serviceOwner;
            }
        }

        private ScopeInterfaceAttributes scopeInterfaceAttrs = null;
        protected override object[] DoExecute(params object[] arguments)
        {
            // Only the first call reads its arguments. Later calls keep the stored attributes even
            // if they pass different ones.
            if (!bInitialized)
            {
                // With no arguments this indexing throws. An argument of another type stores null
                // and still marks the service initialized.
                scopeInterfaceAttrs = arguments[0] as ScopeInterfaceAttributes;
                bInitialized = true;
            }
            // The reply is always true with an empty string, whatever was passed.
            return new object[] { true, string.Empty };
        }
    }
}
