/*
 * Opens the "ConfigurationConfirmationBox" complex dialog through the user-functions manager
 * brick. The constructor looks up that brick once, by the kernel's domain id plus a fixed path.
 * ExecuteFunction asks the brick to show the dialog with an empty placeholder object. If the
 * lookup found nothing, no dialog is shown. The service returns true in both cases.
 */
using ArchitectureLayer.Architecture;
using DD.FM.Architecture;
using RENLAVO.SysDev.Architecture;
using RENLAVO.SysDev.Device;

namespace CommonDtmFunctions.MultiConfiguration
{
    /// <summary>
    /// Multi-configuration management service.
    /// Open the configuration confirmation dialog box.
    /// </summary>
    public class ConfigurationConfirmationBoxService : FunctionService
    {
        #region Constants

        private const string FUNCTION_MODEL_ID = "ConfigurationConfirmationBoxService";
        private const string SERVICE_ID = "ConfigurationConfirmationBoxService";
        /// <summary>
        /// Configuration confirmation dialog box.
        /// </summary>
        private const string cMultiConfigurationDialogBox = "ConfigurationConfirmationBox";
        private const string cFunctionManagerBrickPath = "#FunctionModule#FunctionModule.DD.UserFunctions";

        #endregion

        #region Attributes

        private readonly DeviceBrick deviceBrick;
        private readonly FunctionsManagerBrick functionManager;

        #endregion

        #region Constructor

        public ConfigurationConfirmationBoxService(IArchitectureElement serviceOwner)
            : base(FUNCTION_MODEL_ID, SERVICE_ID, serviceOwner)
        {
            deviceBrick = (DeviceBrick)serviceOwner;
            // The lookup happens only at construction, so a brick registered later is not seen by
            // this instance.
            functionManager = deviceBrick.Kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(deviceBrick.Kernel.DomainId + cFunctionManagerBrickPath);
        }
        #endregion

        #region FunctionService Implementation

        protected override bool ExecuteFunction()
        {

            // The null-conditional call skips the dialog when the manager was not found. The new
            // object() passed is an empty argument for the dialog.
            functionManager?.DisplayComplexDialogBox(cMultiConfigurationDialogBox, new object());
            return true;
        }

        #endregion
    }
}
