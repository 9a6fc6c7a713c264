/*
 * Lets the user pick alarm parameters in a dialog and stores the choice in the
 * "DiagnosticCurrentAlarmParameters" group. ExecuteFunction first rebuilds two instance lists: a
 * tree of every full-menu subgroup with its device parameters, and the current selection, or the
 * first 15 device parameters of a default menu group when nothing is selected yet. Both lists are
 * passed to the dialog through the functions manager brick. On an "OK" answer, the selection group
 * is emptied and refilled with the RAM-configuration parameters whose ids the dialog returns. Both
 * lists are cleared before each rebuild, so repeated runs do not pile up entries.
 */
namespace LanlaRix.src.Diagnostics
{
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using ArchitectureLayer.Architecture;
    using CommonParameterTemplates;
    using DD.FM.Architecture;
    using RENLAVO.SysDev.Architecture;
    using RENLAVO.SysDev.Device;
    using ParametersManager.Valorizations.Groups;
    using ParametersManager.Valorizations.Model;
    using ParametersManager.Valorizations.Parameters;
    using UIMessagesLibrary;

    /// <summary>
    /// ConfigureAlarmParameterService.
    /// </summary>
    public class ConfigureAlarmParameterService : FunctionService
    {
        /// <summary>
        /// Configure Parameter Function Model Id Property.
        /// </summary>
        [SuppressMessage("SonarQube", "S100", Justification = "Service Id cannot be changed since its included in other services")]
        public const string ConfigureFunctionModelId = "ConfigureAlarmParameterService";

        /// <summary>
        /// Service Id Property.
        /// </summary>
        public const string ServiceId = "ConfigureAlarmParameterService";

        /// <summary>
        /// CFunction Manager Brick Path.
        /// </summary>
        private const string CFunctionManagerBrickPath = "FORTIS#FunctionModule#FunctionModule.DD.UserFunctions";

        /// <summary>
        /// Full Menu Param Group.
        /// </summary>
        private const string FullMenuParamGroup = "ParametersListDataSources.TVMenu.Full";

        /// <summary>
        /// Default Config For Alarm Parameter Groups.
        /// </summary>
        private const string DefaultConfiguredParamGroup = "ParametersListDataSources.TVMenu.V0_MenuSimplyStart";

        /// <summary>
        /// Configured For Alarm Parameter Groups.
        /// </summary>
        private const string ConfiguredParamGroup = "DiagnosticCurrentAlarmParameters";

        /// <summary>
        /// Configure Params Dialog.
        /// </summary>
        private const string ConfigureAlarmParametersDialog = "ConfigureAlarmParametersDialog";

        /// <summary>
        /// Device Parameters.
        /// </summary>
        private const string DeviceParameters = "DeviceParameters";

        /// <summary>
        /// All parameters sent to the dialog.
        /// </summary>
        private readonly List<ConfigureParams> allParameters = new List<ConfigureParams>();

        /// <summary>
        /// Configured parameters sent to the dialog.
        /// </summary>
        private readonly List<ConfigureParams> configureParameters = new List<ConfigureParams>();

        /// <summary>
        /// System Device Model.
        /// </summary>
        private readonly DeviceBrick systemDevice;

        /// <summary>
        /// Functions Manager Brick.
        /// </summary>
        private readonly FunctionsManagerBrick functionsManagerBrick;

        /// <summary>
        /// DeviceParameters Model.
        /// </summary>
        private readonly IModel deviceModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigureAlarmParameterService"/> class.
        /// </summary>
        /// <param name="serviceOwner">Service Owner.</param>
        public ConfigureAlarmParameterService(IArchitectureElement serviceOwner)
            : base(ConfigureFunctionModelId, ServiceId, serviceOwner)
        {
            // A direct cast: an owner that is not a DeviceBrick throws here, while a null owner
            // leaves the brick and model null and skips the lookups below.
            this.systemDevice = (DeviceBrick)serviceOwner;
            this.functionModelId = ConfigureFunctionModelId;

            if (this.systemDevice != null)
            {
                // May be null, in which case ExecuteFunction skips the dialog entirely.
                this.functionsManagerBrick = this.systemDevice.Kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(CFunctionManagerBrickPath);
                // Every read and write of the parameter groups goes through this model.
                this.deviceModel = this.systemDevice.ParametersManager.GetModel(DeviceParameters);
            }
        }

        /// <summary>
        /// Get all parameters of the full menu, grouped by menu node.
        /// </summary>
        private void PopulateAllParameters()
        {
            if (this.deviceModel != null)
            {
                // Cleared so that running the function again rebuilds the tree instead of
                // appending to it.
                this.allParameters.Clear();
                var subMenuGroup = this.deviceModel.GetGroup(FullMenuParamGroup);
                string subgroupLabel = string.Empty;

                // For each tree node populate the parameters
                if (subMenuGroup != null)
                {
                    // One parent node is added for each subgroup, including subgroups with no
                    // parameters, which keep default flags and no child list.
                    foreach (var paramSubgroup in subMenuGroup.GetSubgroups())
                    {
                        ConfigureParams configureParamsNode = new ConfigureParams();
                        subgroupLabel = paramSubgroup.GetAttribute("GroupName").AsString();
                        configureParamsNode.Node = subgroupLabel != string.Empty ? subgroupLabel : string.Empty;
                        // Every parent node gets the id of the full-menu group itself, so all
                        // parents share one id, not the id of their own subgroup.
                        configureParamsNode.ParamId = subMenuGroup.Id;

                        subgroupLabel = string.Empty;

                        // Check if there are parameters added to this subgroup
                        if (paramSubgroup.GetParameters().Count > 0)
                        {
                            configureParamsNode.IsParentNode = true;
                            configureParamsNode.ChileNodes = new List<ConfigureParams>();

                            // Iterate through each parameter and add into the child node
                            foreach (var parameter in paramSubgroup.GetParameters())
                            {
                                // Only device parameters become children; other parameter kinds in
                                // the subgroup are skipped.
                                if (parameter is DeviceParameter deviceParameter)
                                {
                                    ConfigureParams configureParamsChildNode = new ConfigureParams();
                                    configureParamsChildNode.IsParentNode = false;
                                    configureParamsChildNode.ParamId = parameter.Id;
                                    string longLabel = string.Empty;
                                    subgroupLabel = deviceParameter.Mnemo;
                                    longLabel = deviceParameter.LongLabel;

                                    // For example, mnemonic "ACC" with long label "Acceleration"
                                    // gives "ACC : Acceleration"; with an empty long label it
                                    // stays "ACC".
                                    subgroupLabel = !string.IsNullOrEmpty(longLabel) ? subgroupLabel + " : " + longLabel : subgroupLabel;

                                    // A child whose label ends up as the empty string is not
                                    // added, so a parent can end up with an empty child list.
                                    if (subgroupLabel != string.Empty)
                                    {
                                        configureParamsChildNode.Node = subgroupLabel;
                                        configureParamsNode.ChileNodes.Add(configureParamsChildNode);
                                    }
                                }
                            }
                        }

                        // Added even when no child survived the filter, so the tree lists every
                        // subgroup.
                        this.allParameters.Add(configureParamsNode);
                    }
                }
            }
        }

        /// <summary>
        /// Get the parameters as part of the configured parameter subgroup.
        /// </summary>
        private void GetConfiguredParameters()
        {
            if (this.deviceModel != null)
            {
                // Cleared on each run for the same reason as the full list.
                this.configureParameters.Clear();

                // Get the subgroup of the configured parameters
                var parameterConfigGroup = this.deviceModel.GetGroup(ConfiguredParamGroup);

                // If the selection group does not exist, the list stays empty and the default
                // group is not used.
                if (parameterConfigGroup != null)
                {
                    string longLabel = string.Empty;

                    // Check if there are parameters added to this subgroup
                    if (parameterConfigGroup.GetParameters().Count > 0)
                    {
                        // Iterate through each parameter and add into the child node
                        foreach (var parameter in parameterConfigGroup.GetParameters())
                        {
                            // Selected entries carry only the mnemonic, without the long label
                            // used in the tree.
                            if (parameter is DeviceParameter deviceParameter)
                            {
                                ConfigureParams configureParams = new ConfigureParams();
                                configureParams.ParamId = parameter.Id;
                                configureParams.Node = deviceParameter.Mnemo;
                                this.configureParameters.Add(configureParams);
                            }
                        }
                    }
                    else
                    {
                        // If alreday user configured parameters is not available then by default take the 15 parameters from the default group
                        parameterConfigGroup = this.deviceModel.GetGroup(DefaultConfiguredParamGroup);
                        if (parameterConfigGroup != null)
                        {
                            // Counts only device parameters, so other kinds do not use up the
                            // quota of 15.
                            int paramCount = 0;

                            // Iterate through each parameter and add into the child node
                            foreach (var parameter in parameterConfigGroup.GetParameters())
                            {
                                // For example, a default group of 20 device parameters gives the
                                // first 15; a group of 10 gives all 10.
                                if (paramCount < 15)
                                {
                                    if (parameter is DeviceParameter deviceParameter)
                                    {
                                        ConfigureParams configureParams = new ConfigureParams();
                                        configureParams.ParamId = parameter.Id;
                                        configureParams.Node = deviceParameter.Mnemo;
                                        this.configureParameters.Add(configureParams);
                                        paramCount++;
                                    }
                                }
                                else
                                {
                                    // Stops at the first item reached after 15 have been taken, so
                                    // the rest of the group is not scanned.
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Function Execute.
        /// </summary>
        /// <returns>Function returns bool.</returns>
        protected override bool ExecuteFunction()
        {
            // Both lists are rebuilt before the dialog data is built; the array below holds
            // references to these same lists.
            this.PopulateAllParameters();
            this.GetConfiguredParameters();

            object[] dialogInfo = new object[] { this.allParameters, this.configureParameters };

            if (this.functionsManagerBrick != null)
            {
                // The dialog result is expected to be an array whose first element is another
                // array of answer items; an "as" cast gives null when it is not.
                object[] dialogResult = ((object[])this.functionsManagerBrick.DisplayComplexDialogBox(ConfigureAlarmParametersDialog, dialogInfo))[0] as object[];
                // At least two items guarantee that index 1 exists; any answer other than "OK"
                // leaves the stored selection unchanged.
                if (dialogResult != null &&
                    dialogResult.Length >= 2 &&
                    dialogResult[0] as string == "OK")
                {
                    // Only the keys are used, as parameter ids; the values are ignored.
                    Dictionary<string, string> dataFromView = dialogResult[1] as Dictionary<string, string>;

                    if (dataFromView != null)
                    {
                        var configuredParamGroup = this.deviceModel.GetGroup(ConfiguredParamGroup);
                        if (configuredParamGroup != null)
                        {
                            // Emptied before refilling, so the dialog's choice replaces the old
                            // selection; if no id resolves, the group stays empty and the next run
                            // falls back to the default 15.
                            configuredParamGroup.Clear();
                        }

                        foreach (var id in dataFromView.Keys)
                        {
                            // No parameter can be added without both the selection group and the
                            // RAM configuration.
                            if (configuredParamGroup != null && this.deviceModel.GetConfiguration("RAM") != null)
                            {
                                // Get the parameter for each ID
                                var parameter = this.deviceModel.GetConfiguration("RAM").GetParameter(id);
                                if (parameter != null)
                                {
                                    // A parameter is added only if the group does not already hold
                                    // one with the same id.
                                    if (configuredParamGroup.GetParameter(parameter.Id) == null)
                                    {
                                        configuredParamGroup.AddParameter(parameter, parameter.Id);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Returns true in every case, whether the dialog was shown, cancelled or confirmed.
            return true;
        }
    }
}
