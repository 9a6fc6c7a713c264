using ArchitectureLayer.Architecture;

using RENLAVO.SysDev.Architecture;
using RENLAVO.SysDev.Device;

using GUIManager.Architecture;

namespace CommonDtmFunctions.Help
{
    /// <summary>
    /// Help action that asks the HMI manager to open the DTM help file.
    /// </summary>
    public class LaunchHelpChmService : FunctionService
    {

        #region Private Fields

        public const string _FunctionModelId = "LaunchHelpChmService";
        public const string ServiceId = "LaunchHelpChmService";

        /// <summary>
        /// Instance of elementBrick.
        /// </summary>
        private readonly DeviceBrick deviceBrick;

        private GUIManagerBrick _guiManager;
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="LaunchHelpChmService"/> class.
        /// </summary>
        /// <param name="serviceOwner">Instance of <see cref="IArchitectureElement"/></param>
        public LaunchHelpChmService(IArchitectureElement serviceOwner)
            : base("LaunchHelpChmService", "LaunchHelpChmService", serviceOwner)
        {
            this.deviceBrick = (DeviceBrick)serviceOwner;
        }
        #endregion

        #region FunctionService Overriden Methods

        /// <summary>
        /// Asks the HMI manager to show the DTM help file.
        /// </summary>
        /// <returns></returns>
        protected override bool ExecuteFunction()
        {
            // Uses the first GUI manager found. If the list is empty, indexing throws before the
            // null check is reached.
            _guiManager = deviceBrick.Kernel.ElementsProvider.GetElements<GUIManagerBrick>()[0];

            if (_guiManager != null)
            {
                _guiManager.SendEventToHmiManager("ShowDtmCHMFile", null);
            }

            return true;
        }

        #endregion

    }
}
