/*
 * Opens the "MultiConfigurationDashboard" dialog without a border, through the user-functions
 * manager brick. The constructor finds the brick once, by the kernel's domain id plus a fixed
 * path. ExecuteFunction shows the dialog only when that brick was found and passes an empty
 * placeholder object. The service returns true either way, so callers see success even when
 * nothing was displayed.
 */
using ArchitectureLayer.Architecture;
using DD.FM.Architecture;
using RENLAVO.SysDev.Architecture;
using RENLAVO.SysDev.Device;

namespace CommonDtmFunctions.MultiConfiguration
{
    /// <summary>
    /// Multi-configuration management service.
    /// Open the multi-configuration dialog box.
    /// </summary>
    public class MultiConfigurationService : FunctionService
    {
        #region Constants

        private const string FUNCTION_MODEL_ID = "MultiConfigurationService";
        private const string SERVICE_ID = "MultiConfigurationService";
        /// <summary>
        /// Multi configuration dialog box.
        /// </summary>
        private const string cMultiConfigurationDialogBox = "MultiConfigurationDashboard";
        private const string cFunctionManagerBrickPath = "#FunctionModule#FunctionModule.DD.UserFunctions";

        #endregion

        #region Attributes

        private readonly DeviceBrick deviceBrick;
        private readonly FunctionsManagerBrick functionManager;

        #endregion

        #region Constructor

        public MultiConfigurationService(IArchitectureElement serviceOwner)
            : base(FUNCTION_MODEL_ID, SERVICE_ID, serviceOwner)
        {
            deviceBrick = (DeviceBrick)serviceOwner;
            // Resolved once here; a brick that appears after construction is not picked up.
            functionManager = deviceBrick.Kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(deviceBrick.Kernel.DomainId + cFunctionManagerBrickPath);
        }
        #endregion

        #region FunctionService Implementation

        protected override bool ExecuteFunction()
        {
            // With this check in place, the null-conditional call below never sees a null manager.
            if (functionManager != null)
            {
                functionManager?.DisplayComplexDialogBoxNoBorder(cMultiConfigurationDialogBox, new object());
            }
            return true;
        }

        #endregion
    }
}
