/*
 * Raises the ShowProgMnCHMFile event toward the HMI manager through the GUI manager brick when
 * executed, and reports success. The owner's kernel supplies the function manager, looked up by
 * path, and the first GUI manager, both resolved once at construction.
 */
using ArchitectureLayer.Architecture;
using DD.FM.Architecture;
using RENLAVO.SysDev.Architecture;
using RENLAVO.SysDev.Device;
using GUIManager.Architecture;

namespace LanlaRix.Help
{
    public class LaunchHelpChmService : FunctionService
    {
        public const string _FunctionModelId = "LaunchHelpChmService";
        public const string ServiceId = "LaunchHelpChmService";
        private const string cFunctionManagerBrickPath = "LANRATRA#FunctionModule#FunctionModule.DD.UserFunctions";
        private readonly DeviceBrick deviceBrick;

        private readonly FunctionsManagerBrick _functionManager;
        private GUIManagerBrick _guiManager;

        public LaunchHelpChmService(IArchitectureElement serviceOwner)
            : base(ServiceId,
                   ServiceId,
                   serviceOwner)
        {
            // The cast throws if the owner is not a DeviceBrick.
            this.deviceBrick = (DeviceBrick)serviceOwner;
            this._functionManager = deviceBrick.Kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(cFunctionManagerBrickPath);
            this._guiManager = deviceBrick.Kernel.ElementsProvider.GetElements<GUIManagerBrick>()[0];
        }

        protected override bool ExecuteFunction()
        {
            if (_guiManager != null)
            {
                _guiManager.SendEventToHmiManager("ShowProgMnCHMFile", null);
            }

            // Returns true even when no GUI manager was found and no event was sent.
            return true;
        }
    }
}
