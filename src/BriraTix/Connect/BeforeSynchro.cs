/*
 * Runs the "BeforeConnectedMode" service on the owner's device tree and reduces the answer to a
 * single bool. For example, [true, x] gives [true], while a null or empty answer gives [false].
 */
using ArchitectureLayer.Services;

namespace BriraTix.Connect
{
    class BeforeSynchro : SynchronousConnectService
    {
        private const string BEFORE_CONNECTED_MODE_DRIVE_SERVICE_ID = "BeforeConnectedMode";
        private const string BEFORE_CONNECTED_MODE_SYSTEM_SERVICE_ID = "BeforeConnectedMode";
         
        public BeforeSynchro(IServiceOwner serviceOwner)
            : base(BEFORE_CONNECTED_MODE_SYSTEM_SERVICE_ID, serviceOwner, BEFORE_CONNECTED_MODE_DRIVE_SERVICE_ID)
        {
        }
        protected override object[] DoExecute(params object[] arguments)
        {
            bool success = false;

            object[] result = DoExecuteOnDevice(arguments);
            if (result != null && result.Length > 0)
            {
                // Throws InvalidCastException when the first entry of the device answer is not a
                // bool.
                success = (bool)result[0];
            }

            return new object[] { success };
        }
    }
}
