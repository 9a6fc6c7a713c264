using System;
using DD.FM.Architecture;
using RENLAVO.SysDev.Architecture;
using RENLAVO.SysDev.Device;
using ArchitectureLayer.Services;
using CommonDtmShared.PleaseWaitDialogBox;
using ParametersManager.Valorizations.Attributes;
using ArchitectureLayer.Architecture;

namespace ElneNo
{
    /// <summary>
    /// Asks the user for standard or expert mode and, only when the answer differs from the
    /// effective current mode, writes it to the Drive_Temp copy and reapplies the topology.
    /// </summary>
    public class ChangeModeType : FunctionService
    {
        private const string _FunctionModelId = "ChangeModeTypeService";
        private const string _ServiceId = "ChangeModeTypeService";
        private readonly SystemDeviceBrick systemDevice;
        /// <summary>
        /// Static, so it is shared by every instance in the process: only the first run per process
        /// offers standard mode whatever the database holds.
        /// </summary>
        private static bool isFirstTime = true;
        private FunctionsManagerBrick functionManager;

        /// <summary>
        /// constructor of the service
        /// </summary>
        public ChangeModeType(IArchitectureElement serviceOwner)
            : base(_FunctionModelId, _ServiceId, serviceOwner)
        {
            // The owner must be a SystemDeviceBrick, or this cast throws InvalidCastException.
            this.systemDevice = (SystemDeviceBrick)serviceOwner;
        }

        #region Function

        /// <summary>
        /// retrieve the functions manager used to display the dialog box
        /// </summary>
        public override Boolean BeforeRun(params Object[] arguments)
        {
            // ExecuteFunction relies on this field, so BeforeRun must come first; AfterRun clears
            // it again.
            this.functionManager = this.systemDevice.Kernel.ElementsProvider.GetElement<FunctionsManagerBrick>("LANRATRA#FunctionModule#FunctionModule.DD.UserFunctions");
            return base.BeforeRun(arguments);
        }

        /// <summary>
        /// Execute the "Change Mode Type" Function
        /// </summary>
        protected override bool ExecuteFunction()
        {
            Boolean result = true;
            Boolean isStandardMode = false;

            Boolean LastStandardMode = false;

            // We retrieve the value of the attribut Drive_isStandardMode in the database
            IAttribute isStandardModeAttributeDatabase = systemDevice.ParametersManager.GetModel("Topology").GetConfiguration("System_Current").GetSubConfiguration("Drive_Current").GetParameter("Drive_Identification").GetAttribute("Drive_IsStandardMode");
            if (null != isStandardModeAttributeDatabase)
            {
                // Only "YES", in any letter case, means standard; any other value, including an
                // empty one, means expert.
                if (isStandardModeAttributeDatabase.AsString().Equals("YES", System.StringComparison.OrdinalIgnoreCase))
                {
                    LastStandardMode = true;
                }

                Boolean storedStandardMode = LastStandardMode;

                // Runs after the database check, so on the first run it overrides the value
                // offered in the dialog.
                if (ChangeModeType.isFirstTime == true)
                {
                    LastStandardMode = true;
                    ChangeModeType.isFirstTime = false;
                }

                // We show the DialogBox and get the value selected by the user
                Object[] ret = this.functionManager.DisplayComplexDialogBox("ChangeModeType", LastStandardMode);
                // If the dialog returns null or a non-bool first element, nothing is written and
                // the topology is left alone.
                if (ret != null && ret[0] is bool)
                {
                    isStandardMode = (bool)ret[0];
                    // The change is written to the System_Temp/Drive_Temp copy, while the
                    // comparison uses the value read from System_Current.
                    IAttribute isStandardModeAttributeEditor = systemDevice.ParametersManager.GetModel("Topology").GetConfiguration("System_Temp").GetSubConfiguration("Drive_Temp").GetParameter("Drive_Identification").GetAttribute("Drive_IsStandardMode");

                    // We compare the two values in order to see if the selected value is different from the value stored in the Database
                    if (storedStandardMode != isStandardMode) // if different, we change the value in the Editor of the attribut Drive_isStandardMode
                    {
                        try
                        {
                            if (isStandardMode)
                            {
                                isStandardModeAttributeEditor.ChangeFrom(this, "YES", true);
                            }
                            else
                            {
                                isStandardModeAttributeEditor.ChangeFrom(this, "NO", true);
                            }
                                
                            PleaseDialogBoxManager manager = new PleaseDialogBoxManager(this.systemDevice);
                            manager.LaunchWaitDialogBox();

                            // Set before ApplyTopology so the device knows this reapply comes from
                            // a mode switch.
                            this.systemDevice.ModeChangingBetweenStandardAndExpert = true;
                            this.systemDevice.ApplyTopology(false);

                            while (!this.systemDevice.IsTopologyInitialized) ;

                            manager.CloseWaitDialogBox();

                            // We notify the Service Manager that the topology has changed so that all the other functions available changed
                        }
                        finally
                        {
                            // Runs even if the attribute change or the topology reapply throws, so
                            // listeners still refresh the function list.
                            this.kernel.ServicesManager.NotifyEvent("FunctionsListChanged", "");
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Release the functions manager after the run
        /// </summary>
        public override Object[] AfterRun(Boolean interupted, params Object[] arguments)
        {
            this.functionManager = null;
            return base.AfterRun(interupted, arguments);
        }

        #endregion

    }
}
