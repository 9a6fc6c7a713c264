using System;
using System.Linq;

using RENLAVO.SysDev.Architecture;
using DD.FM.Architecture;
using RENLAVO.SysDev.Device;
using ScopeGUI.IView;
using ArchitectureLayer.Architecture;
using ScopeCommon;
using System.Resources;

/// <summary>
/// ScopeAddTraceCommentService class File.
/// </summary>
namespace ScopeFunctions
{
    /// <summary>
    /// ScopeAddTraceCommentService class,
    /// derived from <see cref="DD.SysDev.Device.IFunctionService">FunctionService</see>.
    /// </summary>
    public class ScopeAddTraceCommentService : ScopeFunction
    {

        #region Fields

        /// <summary>
        /// The model id and the service id are the same string. The model id links the service to
        /// its static function entry.
        /// </summary>
        private const string _functionModelId = "ScopeAddTraceCommentService";

        private const string _ServiceId = "ScopeAddTraceCommentService";

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Intialization of the <see cref="ScopeAddTraceCommentService">ScopeAddTraceCommentService</see> object.
        /// </summary>
        /// <param name="serviceOwner"><see cref="IArchitectureElement">Element</see> associated by books the service.</param>
        public ScopeAddTraceCommentService
            (IArchitectureElement serviceOwner)
            : base(_functionModelId, _ServiceId, serviceOwner)
        {

        }

        #endregion Constructors

        /// <summary>
        /// Displays the 'Add trace comment' widget.
        /// </summary>
        /// <returns>True if the widget was displayed.</returns>
        protected override bool ExecuteFunction()
        {
            // Display the 'Add trace comment' widget.
            if (ScopeGui != null && ScopeGui.Controller != null)
            {
                // The controller gives no result, so reaching this call counts as success.
                ScopeGui.Controller.AddTraceComment();
                return true;
            }
            // Reached only when no GUI brick or controller is available, and nothing is shown
            // then.
            return false;

        }

    }

    /// <summary>
    /// ScopeCaptureDataService class,
    /// derived from <see cref="DD.SysDev.Device.IFunctionService">FunctionService</see>.
    /// </summary>
    public class ScopeCaptureDataService : ScopeFunction
    {

        #region Fields

        private const string _functionModelId = "ScopeCaptureDataService";

        private const string _ServiceId = "ScopeCaptureDataService";

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Intialization of the <see cref="ScopeCaptureDataService">ScopeCaptureDataService</see> object.
        /// </summary>
        /// <param name="serviceOwner"><see cref="IArchitectureElement">Element</see> associated by books the service.</param>
        public ScopeCaptureDataService
            (IArchitectureElement serviceOwner)
            : base(_functionModelId, _ServiceId, serviceOwner)
        {
        }

        #endregion Constructors

        /// <summary>
        /// Toggles the capture data widget.
        /// </summary>
        /// <returns>True if the widget was toggled.</returns>
        protected override bool ExecuteFunction()
        {
            bool retValue = false;

            // The guard checks ScopeGui.FunctionManager, but ManageToggleMenu uses the cached
            // FunctionManager field, which BeforeRun takes from scopeGui.functionManager.
            if (ScopeGui != null && ScopeGui.FunctionManager != null)
            {
                // The function id must match the name this service is registered under in the
                // function model. If it differed, the check state of another entry would be
                // toggled.
                ManageToggleMenu("ScopeCaptureDataService", WidgetType.ScopeCaptureDataWidget);
                retValue = true;
            }

            return retValue;
        }

    }

    /// <summary>
    /// ScopeChannelService class,
    /// derived from <see cref="DD.SysDev.Device.IFunctionService">FunctionService</see>.
    /// </summary>
    public class ScopeChannelService : ScopeFunction
    {
        #region Fields

        private const string _functionModelId = "ScopeChannelService";

        private const string _ServiceId = "ScopeChannelService";

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Intialization of the <see cref="ScopeChannelService">ScopeChannelService</see> object.
        /// </summary>
        /// <param name="serviceOwner"><see cref="IArchitectureElement">Element</see> associated by books the service.</param>
        public ScopeChannelService
            (IArchitectureElement serviceOwner)
            : base(_functionModelId, _ServiceId, serviceOwner)
        {
        }

        #endregion Constructors

        /// <summary>
        /// Toggles the channel widget.
        /// </summary>
        /// <returns>True if the widget was toggled.</returns>
        protected override bool ExecuteFunction()
        {
            bool retValue = false;

            if (ScopeGui != null && ScopeGui.FunctionManager != null)
            {
                // The function id must match this service's registered name, so the channel menu
                // check is the one flipped.
                ManageToggleMenu("ScopeChannelService", WidgetType.ScopeChannelWidget);
                retValue = true;
            }

            return retValue;
        }


    }

    /// <summary>
    /// ScopeCopyTraceImageService class,
    /// derived from <see cref="DD.SysDev.Device.IFunctionService">FunctionService</see>.
    /// </summary>
    public class ScopeCopyTraceImageService : ScopeFunction
    {
        #region Fields

        private const string _functionModelId = "ScopeCopyTraceImageService";

        private const string _ServiceId = "ScopeCopyTraceImageService";

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Intialization of the <see cref="ScopeCopyTraceImageService">ScopeCopyTraceImageService</see> object.
        /// </summary>
        /// <param name="serviceOwner"><see cref="IArchitectureElement">Element</see> associated by books the service.</param>
        public ScopeCopyTraceImageService
            (IArchitectureElement serviceOwner)
            : base(_functionModelId, _ServiceId, serviceOwner)
        {

        }

        #endregion Constructors

        /// <summary>
        /// Saves the trace image.
        /// </summary>
        /// <returns>The result of the save operation.</returns>
        protected override bool ExecuteFunction()
        {
            // Save the trace image.
            bool retValue = false;

            if (ScopeGui != null && ScopeGui.Controller != null)
            {
                // Passes on the controller's result, so a cancelled or failed copy reports false.
                retValue = ScopeGui.Controller.SaveTraceImage();
            }
            return retValue;
        }


    }

    /// <summary>
    /// ScopeExportService class,
    /// derived from <see cref="DD.SysDev.Device.IFunctionService">FunctionService</see>.
    /// </summary>
    public class ScopeExportService : ScopeFunction
    {
        #region Fields

        private const string _functionModelId = "ScopeExportService";

        private const string _ServiceId = "ScopeExportService";

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Intialization of the <see cref="ScopeExportService">ScopeExportService</see> object.
        /// </summary>
        /// <param name="serviceOwner"><see cref="IArchitectureElement">Element</see> associated by books the service.</param>
        public ScopeExportService
            (IArchitectureElement serviceOwner)
            : base(_functionModelId, _ServiceId, serviceOwner)
        {
        }

        #endregion Constructors

        /// <summary>
        /// Exports the scope traces.
        /// </summary>
        /// <returns>The result of the export.</returns>
        protected override bool ExecuteFunction()
        {
            // Export the scope traces.
            bool retValue = false;

            if (ScopeGui != null && ScopeGui.Controller != null)
            {
                // Passes on the controller's result unchanged, so a cancelled export reports
                // false.
                retValue = ScopeGui.Controller.ExportScopeTraces();
            }
            return retValue;


        }


    }

    /// <summary>
    /// ScopeFastService class,
    /// derived from <see cref="DD.SysDev.Device.IFunctionService">FunctionService</see>.
    /// </summary>
    public class ScopeFastService : ScopeFunction
    {
        #region Fields

        private const string _functionModelId = "ScopeFastService";

        private const string _ServiceId = "ScopeFastService";

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Intialization of the <see cref="ScopeFastService">ScopeFastService</see> object.
        /// </summary>
        /// <param name="serviceOwner"><see cref="IArchitectureElement">Element</see> associated by books the service.</param>
        public ScopeFastService
            (IArchitectureElement serviceOwner)
            : base(_functionModelId, _ServiceId, serviceOwner)
        {

        }

        #endregion Constructors

        /// <summary>
        /// Selects the fast scope when supported and not yet selected.
        /// </summary>
        /// <returns>True.</returns>
        protected override bool ExecuteFunction()
        {
            // Switches only when the fast scope is supported and not already selected, so repeated
            // calls do nothing. An unsupported fast scope is not reported as a failure.
            if ((ScopeGui != null) && (ScopeGui.Controller != null) && (ScopeGui.Controller.FastScopeSupported) &&
                (ScopeGui.Controller.SelectedScopeType != ScopeType.Fast))
            {
                ScopeGui.Controller.SelectFastScope();
            }
            // Returns true even when no switch happened, so callers cannot tell a switch from a
            // no-op.
            return true;

        }

    }

    /// <summary>
    /// ScopeFFTConfigurationService class,
    /// derived from <see cref="DD.SysDev.Device.IFunctionService">FunctionService</see>.
    /// </summary>
    public class ScopeFFTConfigurationService : ScopeFunction
    {
        #region Fields

        private const string _functionModelId = "ScopeFFTConfigurationService";

        private const string _ServiceId = "ScopeFFTConfigurationService";

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Intialization of the <see cref="ScopeFFTConfigurationService">ScopeFFTConfigurationService</see> object.
        /// </summary>
        /// <param name="serviceOwner"><see cref="IArchitectureElement">Element</see> associated by books the service.</param>
        public ScopeFFTConfigurationService
            (IArchitectureElement serviceOwner)
            : base(_functionModelId, _ServiceId, serviceOwner)
        {
        }

        #endregion Constructors

        /// <summary>
        /// Shows the FFT configuration.
        /// </summary>
        /// <returns>The result of the FFT configuration.</returns>
        protected override bool ExecuteFunction()
        {
            bool retValue = false;

            if (ScopeGui != null && ScopeGui.Controller != null)
            {
                // Passes on the controller's result for the FFT settings, so false comes back when
                // the controller is missing or reports false.
                retValue = ScopeGui.Controller.GetFftConfiguration();
            }

            return retValue;
        }


    }

    #region Class ScopeFunction

    /// <summary>
    /// ScopeFunction class,
    /// derived from <see cref="DD.SysDev.Device.IFunctionService">FunctionService</see>.
    /// </summary>
    public abstract class ScopeFunction : FunctionService
    {
        #region Fields

        /// <summary>
        /// <see cref="IFunctionsProvider"/> used to modify states.
        /// </summary>
        private IFunctionsProvider functionManager;

        /// <summary>
        /// <see cref="ScopeGUI"/> that execute the service.
        /// </summary>
        private ScopeGUI.ScopeGUIBrick scopeGui;

        /// <summary>
        /// <see cref="IDeviceBrick"/> used to run actions.
        /// </summary>
        private readonly IDeviceBrick systemDevice;

        /// <summary>
        /// Constant to identify the checked status in static functions
        /// </summary> 
        protected const string STATUS_CHECKED = "Status.checked";

        /// <summary>
        /// String used to identify the function group model.
        /// </summary>
        protected string funcModelId;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Intialization of the <see cref="ScopeFunction">ScopeFunction</see> object.
        /// 
        /// <remarks>
        /// Construct the <see cref="ScopeFunction"/> instance.
        /// </remarks>
        /// </summary> 
        /// <param name="_functionModelId">Service implementation name, used to link with static functions</param>
        /// <param name="_ServiceId">Service identification name</param>
        /// <param name="serviceOwner"><see cref="IArchitectureElement">Element</see> associated by books the service.</param>
        protected ScopeFunction
            (string _functionModelId,
            string _ServiceId,
            IArchitectureElement serviceOwner)
            : base(_functionModelId, _ServiceId, serviceOwner)
        {
            systemDevice = (IDeviceBrick)serviceOwner;
            // Takes the first ScopeGUIBrick the kernel knows. The constructor never checks for
            // null or empty, so the cast and the [0] index throw if the owner is not an
            // IDeviceBrick or no scope GUI brick is registered yet.
            scopeGui = systemDevice.Kernel.ElementsProvider.GetElements<ScopeGUI.ScopeGUIBrick>()[0];
            // The references taken here only serve calls made before the first run. AfterRun
            // clears them, and BeforeRun reads them again, so every run sees the current brick.
            functionManager = scopeGui.functionManager;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets the <see cref="IFunctionsProvider"/> instance.
        /// </summary>
        protected IFunctionsProvider FunctionManager
        {
            get { return functionManager; }
        }

        /// <summary>
        /// Gets the <see cref="ScopeGUI.ScopeGUIBrick"/> instance.
        /// </summary>
        /// <value>
        /// The <see cref="ScopeGUI.ScopeGUIBrick"/> instance.
        /// </value>
        protected ScopeGUI.ScopeGUIBrick ScopeGui
        {
            get { return scopeGui; }
        }

        /// <summary>
        /// Gets the <see cref="IDeviceBrick"/> instance.
        /// </summary>
        /// <value>
        /// The <see cref="IDeviceBrick"/> instance.
        /// </value>
        public IDeviceBrick SystemDevice
        {
            get { return systemDevice; }
        }

        #endregion Properties

        #region Methods

        //-------------------------------------------------------------------------
        //    functions
        //-------------------------------------------------------------------------
#region functions

        /// <summary>
        /// Executed before the service's implementation.
        /// Activates the scope tab page of the device.
        /// </summary> 
        /// <param name="arguments">Service arguments.</param>
        public override bool BeforeRun(params object[] arguments)
        {
            // Looks up the GUI brick again on each run, because AfterRun nulled the cached
            // reference. The ScopeGui null checks in the derived services only guard this field
            // between runs. At this point an empty element list throws rather than yielding null.
            scopeGui = systemDevice.Kernel.ElementsProvider.GetElements<ScopeGUI.ScopeGUIBrick>()[0];
            functionManager = scopeGui.functionManager;

            // The tree parameters port's BrickId serves as the device id twice: as the prefix of
            // the function group model id, and as the target of the tab activation below.
            string systemDeviceId = scopeGui.devicesTreeParametersManagerPort.BrickId;
            // Derived services pass funcModelId to ManageToggleMenu, so it has to be set before
            // base.BeforeRun and ExecuteFunction run. It is the device id with
            // FunctionsProvider.FUNCTIONS_KEYWORD appended, with no separator added here.
            funcModelId = systemDeviceId + FunctionsProvider.FUNCTIONS_KEYWORD;

            // Runs after the fields are refreshed, so anything the base reads through the
            // overridable members already sees the current GUI brick.
            base.BeforeRun(arguments);

            // Brings the device's scope tab to the front before the service does its work, so the
            // panels and dialogs it opens belong to a visible page. The result of the internal
            // service is ignored, and BeforeRun always returns true.
            kernel.ServicesManager.ExecuteInternalService("DeviceView.TabsPanel.ActivateTab",
                systemDeviceId, "ScopeTabPage");

            return true;
        }

        /// <summary>
        /// Implementation to be overridden by the service classes.
        /// </summary>
        /// <returns>
        /// This method should return true to indicate the service was
        /// successful.
        /// </returns>
        protected override bool ExecuteFunction()
        {
            // The base version reports failure, so a derived service that does not override
            // ExecuteFunction always fails.
            return false;
        }

        /// <summary>
        /// Executed after the service's implementation.
        /// Releases the GUI and function manager references.
        /// </summary> 
        /// <param name="interupted">
        /// Flag to show if this function call was interupted.
        /// </param>
        /// <param name="arguments">Service arguments.</param>
        public override object[] AfterRun(bool interupted, params object[] arguments)
        {
            // Drops the GUI and function manager references after each run. The service keeps no
            // hold on a brick between runs, and code that runs outside BeforeRun/AfterRun sees
            // null here.
            scopeGui = null;
            functionManager = null;
            return base.AfterRun(interupted, arguments);
        }

#endregion functions

        
        #region GUI-related Helpers

        /// <summary>
        /// Manages (toggles) the specified <see cref="ToolStripMenuItem"/> menu in the Tools menu.
        /// </summary>
        /// <param name="functionId">The function ID.</param>
        /// <param name="widgetType">type of Widget</param>
        protected void ManageToggleMenu(string functionId, WidgetType widgetType)
        {
            // Reads the stored check state of the function under this device's model id. The
            // unboxing cast throws if the state is missing or is not a bool.
            bool menuChecked = (bool)FunctionManager.GetFunctionState(funcModelId, functionId, STATUS_CHECKED);
            // The new state is stored as the text form of the bool ("True" or "False"), while the
            // read above expects a boxed bool. The conversion back is left to the provider.
            FunctionManager.ChangeFunctionState(funcModelId, functionId, STATUS_CHECKED, (!menuChecked).ToString());
            // The HMI gets the same flipped value that was stored, so the menu check and the
            // widget visibility stay in step. The call is asynchronous, so the widget may change
            // after this method returns.
            ScopeGui.Controller.SendInfoToHMIAsync("ToggleWidget", new ScopeCommon.WidgetState(widgetType, !menuChecked));
        }

        #endregion GUI-related Helpers

        #endregion Methods
    }

    #endregion Class ScopeFunction

    /// <summary>
    /// ScopeImportService class,
    /// derived from <see cref="DD.SysDev.Device.IFunctionService">FunctionService</see>.
    /// </summary>
    public class ScopeImportService : ScopeFunction
    {

        #region Fields

        private const string _functionModelId = "ScopeImportService";

        private const string _ServiceId = "ScopeImportService";

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Intialization of the <see cref="ScopeImportService">ScopeImportService</see> object.
        /// </summary>
        /// <param name="serviceOwner"><see cref="IArchitectureElement">Element</see> associated by books the service.</param>
        public ScopeImportService
            (IArchitectureElement serviceOwner)
            : base(_functionModelId, _ServiceId, serviceOwner)
        {
        }

        #endregion Constructors

        /// <summary>
        /// Imports saved scope traces.
        /// </summary>
        /// <returns>The result of the import.</returns>
        protected override bool ExecuteFunction()
        {
            // Import saved scope traces to the scope.
            bool retValue = false;

            if (ScopeGui != null && ScopeGui.Controller != null)
            {
                // Passes on the controller's result unchanged, so a cancelled import reports
                // false.
                retValue = ScopeGui.Controller.ImportScopeTraces();
            }
            return retValue;

        }


    }

    /// <summary>
    /// ScopeOpenConfigurationService class,
    /// derived from <see cref="DD.SysDev.Device.IFunctionService">FunctionService</see>.
    /// </summary>
    public class ScopeOpenConfigurationService : ScopeFunction
    {

        #region Fields

        private const string _functionModelId = "ScopeOpenConfigurationService";

        private const string _ServiceId = "ScopeOpenConfigurationService";

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Intialization of the <see cref="ScopeOpenConfigurationService">ScopeOpenConfigurationService</see> object.
        /// </summary>
        /// <param name="serviceOwner"><see cref="IArchitectureElement">Element</see> associated by books the service.</param>
        public ScopeOpenConfigurationService
            (IArchitectureElement serviceOwner)
            : base(_functionModelId, _ServiceId, serviceOwner)
        {

        }

        #endregion Constructors

        /// <summary>
        /// Opens a scope configuration.
        /// </summary>
        /// <returns>The result of opening the configuration.</returns>
        protected override bool ExecuteFunction()
        {
            // There is no null check here, unlike the other services. It relies on BeforeRun
            // having set ScopeGui, and it throws if Controller is null.
            return ScopeGui.Controller.OpenScopeConfiguration();
        }


    }

    /// <summary>
    /// ScopeParameterSettingsService class,
    /// derived from <see cref="DD.SysDev.Device.IFunctionService">FunctionService</see>.
    /// </summary>
    public class ScopeParameterSettingsService : ScopeFunction
    {
        #region Fields

        private const string _functionModelId = "ScopeParameterSettingsService";

        private const string _ServiceId = "ScopeParameterSettingsService";

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Intialization of the <see cref="ScopeParameterSettingsService">ScopeParameterSettingsService</see> object.
        /// </summary>
        /// <param name="serviceOwner"><see cref="IArchitectureElement">Element</see> associated by books the service.</param>
        public ScopeParameterSettingsService
            (IArchitectureElement serviceOwner)
            : base(_functionModelId, _ServiceId, serviceOwner)
        {
        }

        #endregion Constructors

        /// <summary>
        /// Toggles the parameter settings widget.
        /// </summary>
        /// <returns>True if the widget was toggled.</returns>
        protected override bool ExecuteFunction()
        {
            bool retValue = false;

            if (ScopeGui != null && ScopeGui.FunctionManager != null)
            {
                // The function id must match this service's registered name, so the parameter
                // settings menu check is the one flipped.
                ManageToggleMenu("ScopeParameterSettingsService", WidgetType.ScopeParameterSettingsWidget);
                retValue = true;
            }

            return retValue;
        }


    }

    /// <summary>
    /// ScopeSaveConfigurationService class,
    /// derived from <see cref="DD.SysDev.Device.IFunctionService">FunctionService</see>.
    /// </summary>
    public class ScopeSaveConfigurationService : ScopeFunction
    {
        #region Fields

        private const string _functionModelId = "ScopeSaveConfigurationService";

        private const string _ServiceId = "ScopeSaveConfigurationService";

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Intialization of the <see cref="ScopeSaveConfigurationService">ScopeSaveConfigurationService</see> object.
        /// </summary>
        /// <param name="serviceOwner"><see cref="IArchitectureElement">Element</see> associated by books the service.</param>
        public ScopeSaveConfigurationService
            (IArchitectureElement serviceOwner)
            : base(_functionModelId, _ServiceId, serviceOwner)
        {
        }

        #endregion Constructors

        /// <summary>
        /// Saves the scope configuration.
        /// </summary>
        /// <returns>The result of saving the configuration.</returns>
        protected override bool ExecuteFunction()
        {
            // There is no null check here either. It relies on BeforeRun having set ScopeGui, and
            // it throws if Controller is null.
            return ScopeGui.Controller.SaveScopeConfiguration();
        }


    }

    /// <summary>
    /// ScopeSlowService class,
    /// derived from <see cref="DD.SysDev.Device.IFunctionService">FunctionService</see>.
    /// </summary>
    public class ScopeSlowService : ScopeFunction
    {

        #region Fields

        private const string _functionModelId = "ScopeSlowService";

        private const string _ServiceId = "ScopeSlowService";

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Intialization of the <see cref="ScopeSlowService">ScopeSlowService</see> object.
        /// </summary>
        /// <param name="serviceOwner"><see cref="IArchitectureElement">Element</see> associated by books the service.</param>
        public ScopeSlowService
            (IArchitectureElement serviceOwner)
            : base(_functionModelId, _ServiceId, serviceOwner)
        {
        }

        #endregion Constructors

        /// <summary>
        /// Selects the slow scope when supported and not yet selected.
        /// </summary>
        /// <returns>True.</returns>
        protected override bool ExecuteFunction()
        {
            // Switches only when the slow scope is supported and not already selected, so repeated
            // calls do nothing.
            if ((ScopeGui != null) && (ScopeGui.Controller != null) && (ScopeGui.Controller.SlowScopeSupported) &&
                (ScopeGui.Controller.SelectedScopeType != ScopeType.Slow))
            {
                ScopeGui.Controller.SelectSlowScope();
            }
            // Returns true whether or not the slow scope was selected.
            return true;

        }


    }

    /// <summary>
    /// ScopeTriggerService class,
    /// derived from <see cref="DD.SysDev.Device.IFunctionService">FunctionService</see>.
    /// </summary>
    public class ScopeTriggerService : ScopeFunction
    {
        #region Fields

        private const string _functionModelId = "ScopeTriggerService";

        private const string _ServiceId = "ScopeTriggerService";

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Intialization of the <see cref="ScopeTriggerService">ScopeTriggerService</see> object.
        /// </summary>
        /// <param name="serviceOwner"><see cref="IArchitectureElement">Element</see> associated by books the service.</param>
        public ScopeTriggerService
            (IArchitectureElement serviceOwner)
            : base(_functionModelId, _ServiceId, serviceOwner)
        {
        }

        #endregion Constructors

        /// <summary>
        /// Toggles the trigger widget.
        /// </summary>
        /// <returns>True if the widget was toggled.</returns>
        protected override bool ExecuteFunction()
        {
            bool retValue = false;

            if (ScopeGui != null && ScopeGui.FunctionManager != null)
            {
                // The function id must match this service's registered name, so the trigger menu
                // check is the one flipped.
                ManageToggleMenu("ScopeTriggerService", WidgetType.ScopeTriggerWidget);
                retValue = true;
            }

            return retValue;
        }


    }

}
