/*
 * Implements multi-configuration switching for the device and a set of value-changed handlers that
 * keep device functions, display texts and persistence in step with the model. When the
 * active-configuration attribute changes, SetActiveConfiguration maps "CNF0" to "CNF3" onto the
 * one-based ActiveConf strings "1" to "4" and calls ActivateConfiguration, which copies the
 * matching CusConfNValue parameter inside ramConfiguration. It then refreshes the status, the
 * icons and the grid column headers. The header refresh re-reads the four configuration names into
 * the shared fields conf0Name to conf3Name and pushes them into the tooltips. The
 * bConfigurationChangeInProgress flag, set around the copy, stops SetActiveConfiguration from
 * re-entering while attributes change underneath it. The remaining handlers enable or disable
 * password, refresh and multi-configuration functions, show the fault-recording action area, set
 * diagnostic persistence and fill default fault-context display strings.
 */
using System;
using System.Collections.Generic;
using CommonDtmShared;
using CommonParameterTemplates;
using ElvoDor;
using KernelInterfaces;
using KernelInterfaces.Architecture;
using ParametersManager;
using ParametersManager.Architecture;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations.Configurations;
using RENLAVO.SysDev.Architecture;
using FortisParametersManager.Properties;

namespace FortisParametersManager
{
    public partial class FortisParametersManagerBrick
    {
        /// <summary>
        /// Updates the column header depending on the name and the ActiveConf
        /// </summary>
        /// <param name="columnName">name of the column whose header is to be updated</param>
        internal void UpdateGridColumnHeaderFromTheModel(string columnName)
        {
            // Looks up the parameters manager registered at MODEL_PATH and its device model; a
            // missing manager yields null through the ?. chain, and a null model makes the method
            // do nothing.
            IModel deviceModel = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(MODEL_PATH)?.GetModel(DevicePMModelId);

            if (deviceModel == null)
                return;

            // Names are refreshed only when the configuration-state parameter is a
            // DeviceConfigStateParameters; otherwise conf0Name to conf3Name keep their earlier
            // values and neither the header nor the tooltips are touched.
            if (deviceModel.GetConfiguration("DeviceConfigStateManagement").GetParameter("DeviceConfigStatePrm") is DeviceConfigStateParameters configStateParameters)
            {
                // Each of the four names falls back to a fixed default when its attribute is null
                // or empty, e.g. an empty Conf2Name gives "Conf2"; the fields are shared with
                // UpdateToolTipForTheMultiConfiguration, which reads them next.
                conf0Name = configStateParameters.GetAttributeValue("Conf0Name");
                if (string.IsNullOrEmpty(conf0Name))
                {
                    conf0Name = "Conf0";
                }

                conf1Name = configStateParameters.GetAttributeValue("Conf1Name");
                if (string.IsNullOrEmpty(conf1Name))
                {
                    conf1Name = "Conf1";
                }

                conf2Name = configStateParameters.GetAttributeValue("Conf2Name");
                if (string.IsNullOrEmpty(conf2Name))
                {
                    conf2Name = "Conf2";
                }

                conf3Name = configStateParameters.GetAttributeValue("Conf3Name");
                if (string.IsNullOrEmpty(conf3Name))
                {
                    conf3Name = "Conf3";
                }

                // Must run after all four names are read, because it writes the fields just set
                // into the tooltip attributes.
                UpdateToolTipForTheMultiConfiguration();

                // ActiveConf holds one-based strings "1" to "4" for configurations 0 to 3, so "3"
                // selects conf2Name; any other value, including null, falls back to conf0Name
                // exactly like "1".
                switch (ActiveConf)
                {
                    case "1":
                        ChangeGridColumnHeaderName(columnName, conf0Name);
                        break;
                    case "2":
                        ChangeGridColumnHeaderName(columnName, conf1Name);
                        break;
                    case "3":
                        ChangeGridColumnHeaderName(columnName, conf2Name);
                        break;
                    case "4":
                        ChangeGridColumnHeaderName(columnName, conf3Name);
                        break;
                    default:
                        ChangeGridColumnHeaderName(columnName, conf0Name);
                        break;
                }
            }
        }

        /// <summary>
        /// Updates the tooltip for the  multi configuration functions
        /// </summary>
        private void UpdateToolTipForTheMultiConfiguration()
        {
            // The function-module parameters manager is found by appending this suffix to the
            // device kernel's domain id; UpdateTheConfImageIcons uses the same lookup.
            string suffix = "#FunctionModule#FunctionModule.CD.ParameterModel";
            // Element paths of the labelId attributes for Config0Service to Config3Service; each
            // one receives the conf0Name to conf3Name value in the same order below.
            string activeconfigTooltip = "MDL#DEV#DriveFunctions|CFG#DEV#DriveFunctions|CFG#DriveV1Functions|CFG#MultiConfigService|CFG#ActiveSwitching|CFG#Config0Service|ATB#labelId";
            string driveConfigTooltip = "MDL#DEV#DriveFunctions|CFG#DEV#DriveFunctions|CFG#DriveV1Functions|CFG#MultiConfigService|CFG#ActiveSwitching|CFG#Config1Service|ATB#labelId";
            string mainsConfigTooltip = "MDL#DEV#DriveFunctions|CFG#DEV#DriveFunctions|CFG#DriveV1Functions|CFG#MultiConfigService|CFG#ActiveSwitching|CFG#Config2Service|ATB#labelId";
            string motorConfigTooltip = "MDL#DEV#DriveFunctions|CFG#DEV#DriveFunctions|CFG#DriveV1Functions|CFG#MultiConfigService|CFG#ActiveSwitching|CFG#Config3Service|ATB#labelId";
            ParametersManagerBrick tempParametersManager = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(dtmDeviceBrick.Kernel.DomainId + suffix);

            // When the manager is missing nothing is written; an element that is missing or is not
            // an IAttribute is skipped by the as cast and the ?. call, so the other three labels
            // still update.
            if (tempParametersManager != null)
            {
                (tempParametersManager.GetElement(activeconfigTooltip) as IAttribute)?.ChangeFrom(this, conf0Name, true);
                (tempParametersManager.GetElement(driveConfigTooltip) as IAttribute)?.ChangeFrom(this, conf1Name, true);
                (tempParametersManager.GetElement(mainsConfigTooltip) as IAttribute)?.ChangeFrom(this, conf2Name, true);
                (tempParametersManager.GetElement(motorConfigTooltip) as IAttribute)?.ChangeFrom(this, conf3Name, true);
            }
        }

        /// <summary>
        /// Updates the configIcon image
        /// </summary>
        /// <param name="activeConf">param which indicates the new active configuration</param>
        private void UpdateTheConfImageIcons(string activeConf)
        {
            // Same manager lookup as for the tooltips; each of the four Icon path attributes is
            // set to either its green or its grey bitmap.
            string suffix = "#FunctionModule#FunctionModule.CD.ParameterModel";
            string iconPathActiveConfigPrm = "MDL#DEV#DriveFunctions|CFG#DEV#DriveFunctions|CFG#DriveV1Functions|CFG#MultiConfigService|CFG#ActiveSwitching|CFG#Config0Service|PRM#Icon|ATB#path";
            string iconPathActiveConfigIconOn = "Bitmaps\\ATV9xx\\Conf0_Green.png";
            string iconPathActiveConfigIconOff = "Bitmaps\\ATV9xx\\Conf0_Grey.png";
            string iconPathDriveConfigPrm = "MDL#DEV#DriveFunctions|CFG#DEV#DriveFunctions|CFG#DriveV1Functions|CFG#MultiConfigService|CFG#ActiveSwitching|CFG#Config1Service|PRM#Icon|ATB#path";
            string iconPathDriveConfigIconOn = "Bitmaps\\ATV9xx\\Conf1_Green.png";
            string iconPathDriveConfigIconOff = "Bitmaps\\ATV9xx\\Conf1_Grey.png";
            string iconPathMainsConfigPrm = "MDL#DEV#DriveFunctions|CFG#DEV#DriveFunctions|CFG#DriveV1Functions|CFG#MultiConfigService|CFG#ActiveSwitching|CFG#Config2Service|PRM#Icon|ATB#path";
            string iconPathMainsConfigIconOn = "Bitmaps\\ATV9xx\\Conf2_Green.png";
            string iconPathMainsConfigIconOff = "Bitmaps\\ATV9xx\\Conf2_Grey.png";
            string iconPathMotorConfigPrm = "MDL#DEV#DriveFunctions|CFG#DEV#DriveFunctions|CFG#DriveV1Functions|CFG#MultiConfigService|CFG#ActiveSwitching|CFG#Config3Service|PRM#Icon|ATB#path";
            string iconPathMotorConfigIconOn = "Bitmaps\\ATV9xx\\Conf3_Green.png";
            string iconPathMotorConfigIconOff = "Bitmaps\\ATV9xx\\Conf3_Grey.png";
            ParametersManagerBrick tempParametersManager = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(dtmDeviceBrick.Kernel.DomainId + suffix);
            if (tempParametersManager != null)
            {
                // Exactly one icon gets its green bitmap and the other three get grey: "1" lights
                // Config0Service, "2" Config1Service, "3" Config2Service and "4" Config3Service;
                // any other value is handled like "1".
                switch (activeConf)
                {
                    case "1":
                        (tempParametersManager.GetElement(iconPathActiveConfigPrm) as IAttribute)?.ChangeFrom(this, iconPathActiveConfigIconOn, true);
                        (tempParametersManager.GetElement(iconPathDriveConfigPrm) as IAttribute)?.ChangeFrom(this, iconPathDriveConfigIconOff, true);
                        (tempParametersManager.GetElement(iconPathMainsConfigPrm) as IAttribute)?.ChangeFrom(this, iconPathMainsConfigIconOff, true);
                        (tempParametersManager.GetElement(iconPathMotorConfigPrm) as IAttribute)?.ChangeFrom(this, iconPathMotorConfigIconOff, true);
                        break;
                    case "2":
                        (tempParametersManager.GetElement(iconPathActiveConfigPrm) as IAttribute)?.ChangeFrom(this, iconPathActiveConfigIconOff, true);
                        (tempParametersManager.GetElement(iconPathDriveConfigPrm) as IAttribute)?.ChangeFrom(this, iconPathDriveConfigIconOn, true);
                        (tempParametersManager.GetElement(iconPathMainsConfigPrm) as IAttribute)?.ChangeFrom(this, iconPathMainsConfigIconOff, true);
                        (tempParametersManager.GetElement(iconPathMotorConfigPrm) as IAttribute)?.ChangeFrom(this, iconPathMotorConfigIconOff, true);
                        break;
                    case "3":
                        (tempParametersManager.GetElement(iconPathActiveConfigPrm) as IAttribute)?.ChangeFrom(this, iconPathActiveConfigIconOff, true);
                        (tempParametersManager.GetElement(iconPathDriveConfigPrm) as IAttribute)?.ChangeFrom(this, iconPathDriveConfigIconOff, true);
                        (tempParametersManager.GetElement(iconPathMainsConfigPrm) as IAttribute)?.ChangeFrom(this, iconPathMainsConfigIconOn, true);
                        (tempParametersManager.GetElement(iconPathMotorConfigPrm) as IAttribute)?.ChangeFrom(this, iconPathMotorConfigIconOff, true);
                        break;
                    case "4":
                        (tempParametersManager.GetElement(iconPathActiveConfigPrm) as IAttribute)?.ChangeFrom(this, iconPathActiveConfigIconOff, true);
                        (tempParametersManager.GetElement(iconPathDriveConfigPrm) as IAttribute)?.ChangeFrom(this, iconPathDriveConfigIconOff, true);
                        (tempParametersManager.GetElement(iconPathMainsConfigPrm) as IAttribute)?.ChangeFrom(this, iconPathMainsConfigIconOff, true);
                        (tempParametersManager.GetElement(iconPathMotorConfigPrm) as IAttribute)?.ChangeFrom(this, iconPathMotorConfigIconOn, true);
                        break;
                    default:
                        (tempParametersManager.GetElement(iconPathActiveConfigPrm) as IAttribute)?.ChangeFrom(this, iconPathActiveConfigIconOn, true);
                        (tempParametersManager.GetElement(iconPathDriveConfigPrm) as IAttribute)?.ChangeFrom(this, iconPathDriveConfigIconOff, true);
                        (tempParametersManager.GetElement(iconPathMainsConfigPrm) as IAttribute)?.ChangeFrom(this, iconPathMainsConfigIconOff, true);
                        (tempParametersManager.GetElement(iconPathMotorConfigPrm) as IAttribute)?.ChangeFrom(this, iconPathMotorConfigIconOff, true);
                        break;
                }
            }
        }

        /// <summary>
        /// Sets the activeconfiguration
        /// </summary>
        /// <param name="sender">sender of the event</param>
        /// <param name="attribute">attribute whose value has changed</param>
        private void SetActiveConfiguration(Object sender, IAttribute attribute)
        {
            // Changes raised while ActivateConfiguration is copying, or during an upload, are
            // ignored, so the attribute changes caused by the copy cannot re-enter this handler.
            if (!bConfigurationChangeInProgress && !uploadInProgress)
            {
                // A null attribute or empty value is ignored, and so is a value equal to the one
                // already stored in ActiveConfig.
                if (string.IsNullOrEmpty(attribute?.AsString()))
                    return;

                // Here we have to wait the configuration to be really selected by the user before activating it
                if (ActiveConfig == attribute.AsString())
                    return;

                // Moving from "NO" to "CNF0" only records the new value. Configuration 0 already
                // applies for "NO", since the "NO" case below also activates Conf0, so no copy,
                // status update or UI refresh is run.
                if (ActiveConfig == "NO")
                {
                    if (attribute.AsString() == "CNF0")
                    {
                        // Only "Switch to Config0" is activated, so no need to re-trigger "Switch to Config0"
                        ActiveConfig = attribute.AsString();
                        return;
                    }
                }

                // ActiveConfig is stored before the restore check below, so even during a restore
                // the new selection is remembered.
                ActiveConfig = attribute.AsString();
                // When synchronized, the four per-configuration functions are disabled before the
                // switch runs.
                if (synchronizationAtt.AsString() == SynchronizedYes)
                {
                    dtmDeviceBrick.FunctionManager.DisableFunctions(new string[] { "Config0Service", "Config1Service", "Config2Service", "Config3Service" });
                }
                else if (synchronizationAtt.AsString() == "NO")
                {
                    // In the unsynchronized case the device's multi-configuration state decides. A
                    // state of "0" or "1" sets MultiConf to "1" and disables the four functions,
                    // while any other state leaves both unchanged. A missing brick, model,
                    // configuration or parameter skips this step.
                    IConfiguration deviceConfigStateMgtConfiguration = dtmDeviceBrick?.ParametersManager.GetModel(DevicePMModelId)?.GetConfiguration("DeviceConfigStateManagement");
                    if (deviceConfigStateMgtConfiguration?.GetParameter("DeviceConfigStatePrm") is DeviceConfigStateParameters deviceConfigStateParam)
                    {
                        string confStatus = deviceConfigStateParam.MultiConfState.ToString();
                        if (confStatus == "1" ||
                            confStatus == "0")
                        {
                            MultiConf = "1";
                            dtmDeviceBrick.FunctionManager.DisableFunctions(new string[] { "Config0Service", "Config1Service", "Config2Service", "Config3Service" });
                        }
                    }
                }

                // During a restore only the bookkeeping above is done; activation, the status
                // update, icons and headers are all skipped.
                if (RestoreConfigurationInProgress)
                {
                    return;
                }

                // Maps the selection to the one-based ActiveConf and the matching enum, e.g.
                // "CNF2" gives ActiveConf "3" and Conf2; "NO" acts like "CNF0". An unlisted value
                // changes nothing here, but the status, icon and header updates below still run
                // with the previous ActiveConf.
                switch (ActiveConfig)
                {
                    case "CNF0":
                        ActiveConf = "1";
                        ActivateConfiguration(eMultiConfId.Conf0);
                        break;
                    case "CNF1":
                        ActiveConf = "2";
                        ActivateConfiguration(eMultiConfId.Conf1);
                        break;
                    case "CNF2":
                        ActiveConf = "3";
                        ActivateConfiguration(eMultiConfId.Conf2);
                        break;
                    case "CNF3":
                        ActiveConf = "4";
                        ActivateConfiguration(eMultiConfId.Conf3);
                        break;
                    case "NO":
                        ActiveConf = "1";
                        ActivateConfiguration(eMultiConfId.Conf0);
                        break;
                }

                // Update MultiConfig Status
                DriveFunctionsUtility drvFuncUtility = new DriveFunctionsUtility();
                // The status update receives MultiConf, possibly set to "1" above, and the
                // ActiveConf just chosen by the switch.
                drvFuncUtility.UpdateMultiConfStatus(this.dtmDeviceBrick, this.MultiConf, ActiveConf);

                // Icons and then the column header are refreshed from ActiveConf; the header
                // refresh also re-reads the configuration names and updates the tooltips.
                UpdateTheConfImageIcons(ActiveConf);
                UpdateGridColumnHeaderFromTheModel(COLUMN_NAME_CURRENT_VALUE);
            }
        }

        /// <summary>
        /// Function to update the column header in all the grids
        /// </summary>
        /// <param name="columnHeaderName">name of the column name</param>
        /// <param name="confName">configuration prefix</param>
        public void ChangeGridColumnHeaderName(string columnHeaderName, string confName)
        {
            // The explicit cast throws if systemDevice is some other type. A null systemDevice
            // only skips the panel updates, and the extra-data attribute below is still written.
            SystemDeviceBrick systemDeviceBrick = (SystemDeviceBrick)systemDevice;
            if (systemDeviceBrick != null)
            {
                // Each listed grid panel receives the same pair, column name first and
                // configuration name second, through the _SET_COLUMN_HEADER functional property.
                systemDeviceBrick.guiManager.SetFunctionalProperty(DEVICE_GRID_PANEL_ID, _SET_COLUMN_HEADER, new[] { columnHeaderName, confName });
                systemDeviceBrick.guiManager.SetFunctionalProperty(DEVICE_MENU_GRID_PANEL_ID, _SET_COLUMN_HEADER, new[] { columnHeaderName, confName });
                systemDeviceBrick.guiManager.SetFunctionalProperty(DEVICE_MODIFIED_PANEL_ID, _SET_COLUMN_HEADER, new[] { columnHeaderName, confName });
                systemDeviceBrick.guiManager.SetFunctionalProperty(DEVICE_MCE_GRID_PANEL_ID, _SET_COLUMN_HEADER, new[] { columnHeaderName, confName });
                systemDeviceBrick.guiManager.SetFunctionalProperty(DEVICE_MCE_MENU_GRID_PANEL_ID, _SET_COLUMN_HEADER, new[] { columnHeaderName, confName });
                systemDeviceBrick.guiManager.SetFunctionalProperty(CANOPEN_OPTION_CARD_GRID_PANEL_ID, _SET_COLUMN_HEADER, new[] { columnHeaderName, confName });
                systemDeviceBrick.guiManager.SetFunctionalProperty(DEVICENET_OPTION_CARD_MENU_PANEL_ID, _SET_COLUMN_HEADER, new[] { columnHeaderName, confName });
                systemDeviceBrick.guiManager.SetFunctionalProperty(POWERLINK_OPTION_CARD_MENU_PANEL_ID, _SET_COLUMN_HEADER, new[] { columnHeaderName, confName });
                systemDeviceBrick.guiManager.SetFunctionalProperty(PROFIBUSDPV_OPTION_CARD_MENU_PANEL_ID, _SET_COLUMN_HEADER, new[] { columnHeaderName, confName });
                systemDeviceBrick.guiManager.SetFunctionalProperty(ETHERCAT_OPTION_CARD_MENU_PANEL_ID, _SET_COLUMN_HEADER, new[] { columnHeaderName, confName });
                systemDeviceBrick.guiManager.SetFunctionalProperty(DIGITAL_ENCODER_OPTION_CARD_PANEL_ID, _SET_COLUMN_HEADER, new[] { columnHeaderName, confName });
                systemDeviceBrick.guiManager.SetFunctionalProperty(HTL_DIGITAL_ENCODER_OPTION_CARD_PANEL_ID, _SET_COLUMN_HEADER, new[] { columnHeaderName, confName });
            }

            // The configuration name is also written to the element found under ProjectName in the
            // EXTRADATAPM_SYSTEM manager. The direct cast throws if that element is not an
            // IAttribute, while a missing element is skipped.
            var systemPM = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(EXTRADATAPM_SYSTEM);
            if (systemPM != null)
            {
                IAttribute extraDataAtt = (IAttribute)systemPM.GetElement(ProjectName);
                extraDataAtt?.ChangeFrom(this, confName, true);
            }
        }
        /// <summary>
        /// Activates the selected configuration
        /// </summary>
        /// <param name="activeConfiguration">String of the selected configuration</param>
        public void ActivateConfiguration(eMultiConfId activeConfiguration)
        {
            // Modifying UI Busy status so that MessageId for Service execution is displayed
            currentOperationLabelAttribute?.ChangeFrom(this, FortisParametersManager.Properties.Resources.ConfChangeInProgress);
            // The busy label and rolling flag are set before any work and cleared at the end,
            // bracketing the copy so the UI shows it in progress.
            rollingAttrib?.ChangeFrom(this, true);

            // The current editing-mode value is saved so it can be put back after the copy.
            object sourceBeforeConfigurationChange = editingMode.AsObject();
            var curUC = currentUCAttribute.AsString();
            bool configurationChangeInProgress = false;
            // Editing mode is switched off only outside the three connect and load use cases, and
            // only when not continuing in locked mode. configurationChangeInProgress records that
            // this method made the change, so only that case is undone later.
            if (!curUC.EndsWith(CONNECT_FROM_OFFLINE_PROJECT) && !curUC.EndsWith(CONNECT_FROM_HOME_PAGE)
                                                              && !curUC.EndsWith(LOAD_FROM_DEVICE))
            {
                if (isItContinueInLockedMode == false)
                {
                    editingMode.ChangeFrom(this, false);
                    configurationChangeInProgress = true;
                }
            }

            // Set for the whole copy so SetActiveConfiguration ignores the attribute changes the
            // copy triggers. It is reset by a plain assignment, so an exception out of
            // CopyConfiguration leaves it set and later selections are ignored.
            bConfigurationChangeInProgress = true;
            // Defaults to configuration 0's parameter; the switch then picks the CusConfNValue id
            // for the requested enum, e.g. Conf3 gives "CusConf3Value".
            string prmId = "CusConf0Value";

            switch (activeConfiguration)
            {
                case eMultiConfId.Conf0:
                    prmId = "CusConf0Value";
                    break;
                case eMultiConfId.Conf1:
                    prmId = "CusConf1Value";
                    break;
                case eMultiConfId.Conf2:
                    prmId = "CusConf2Value";
                    break;
                case eMultiConfId.Conf3:
                    prmId = "CusConf3Value";
                    break;
            }

            // Passes the chosen parameter id, the value attribute name, and ramConfiguration for
            // both configuration arguments.
            CopyConfiguration(prmId, AttributeValue, ramConfiguration, ramConfiguration);
            bConfigurationChangeInProgress = false;
            // Editing mode goes back to its saved value only if this method turned it off, it is
            // still off, and locked-mode continuation is not set.
            if (configurationChangeInProgress && editingMode.AsBoolean() == false && isItContinueInLockedMode == false)
            {
                // return back to the earlier source in case editingMode modification was there
                editingMode.ChangeFrom(this, sourceBeforeConfigurationChange, true);
            }

            // Modifying UI Busy status so that MessageId for Service execution is displayed
            currentOperationLabelAttribute?.ChangeFrom(this, string.Empty);
            rollingAttrib?.ChangeFrom(this, false);
        }

        /// <summary>
        /// This method is called by Service Manager When an Async Service started from module finish its execution
        /// This gives a chance for the function module to analyse the result and perform any post processing
        /// (Example: Updating GUI )
        /// </summary>
        /// <param name="serviceId">Identifier of the service that as finished</param>
        /// <param name="owner">Instance of function module that starts the service</param>
        /// <param name="result">Result of the execution can be null</param>
        public void NotifyAsynchronousServiceExecutionFinished(string serviceId, ArchitectureLayer.Services.IServiceOwner owner, object[] result)
        {
        }

        /// <summary>
        /// Method used to listen ATB_brhRegister changes
        /// </summary>
        private void brhRegisterBitAttribute_ValueChanged(object sender, ParametersManager.Valorizations.Attributes.IAttribute attribute)
        {
            // Not necessary to Applychanges, as this is only the previous value of ATB_BrhRegister for reverting on Editing Cancel
            brhAttribute.ChangeFrom(null, attribute.AsObject(), true);
        }

        /// <summary>
        /// Any change of the watched value just recomputes the status message; sender and attribute
        /// are not used.
        /// </summary>
        private void Fds1ValueAttributeOnValueChanged(object sender, IAttribute attribute)
        {
            UpdateFdrStatusMessage();
        }

        private void FdrEnableServedAttributesValueChanged(object sender, IAttribute attribute)
        {
            // The action area is shown only when fault data recording is "ENABLE" and the
            // synchronization direction is "STD", e.g. "ENABLE" with any other direction hides it;
            // if any of the three attributes is null, nothing changes.
            if(_fdrEnableParamAttribute != null && _synchroDirectionParamAttribute != null && dtmActionAreaAttribute != null )
            {
                string fdrEnable = _fdrEnableParamAttribute.AsString();
                string synchDir = _synchroDirectionParamAttribute.AsString();
                bool isActionAreaShown = fdrEnable.Equals("ENABLE") && synchDir.Equals("STD");

                //Check to show action area depending on enabled fault data recording and synchronization direction selected
                dtmActionAreaAttribute.ChangeFrom(this, isActionAreaShown);
            }           
        }

        /// <summary>
        /// Reacts only when the refresh flag becomes true and the sync attribute exists, and it
        /// only ever disables "RefreshConfiguration"; enabling is left to
        /// dtmSyncAttribute_ValueChanged.
        /// </summary>
        private void refreshConfigStatusAtb_ValueChanged(object sender, IAttribute attribute)
        {
            // Locked mode : when the grid is refreshed by device, check if "Refresh Configuration" shall be disabled.
            if (dtmSyncAttribute != null && attribute.AsBoolean())
            {
                // A sync state of "SYNC" or "NOCON" disables the function; any other state leaves
                // it as it was.
                if (dtmSyncAttribute.AsString() == "SYNC" || dtmSyncAttribute.AsString() == "NOCON")
                {
                    // Disable this function in locked mode. So that user cannot trigger it
                    dtmDeviceBrick?.FunctionManager.DisableFunctions(new string[] { "RefreshConfiguration" });
                }
            }
        }

        /// <summary>
        /// With synchronizationAtt at SynchronizedYes, "SYNC" disables and "NOSYNC" enables
        /// "RefreshConfiguration", and other states leave it unchanged. With "NO" it is disabled
        /// whatever the sync state. Any other value, or a null synchronizationAtt, does nothing.
        /// </summary>
        private void dtmSyncAttribute_ValueChanged(object sender, IAttribute attribute)
        {
            if (synchronizationAtt != null)
            {
                if (synchronizationAtt.AsString() == SynchronizedYes)
                {
                    // Enable "Refresh Configuration" function only when the device is not synchronized
                    if (attribute.AsString() == "SYNC")
                    {
                        dtmDeviceBrick?.FunctionManager.DisableFunctions(new string[] { "RefreshConfiguration" });
                    }
                    else if (attribute.AsString() == "NOSYNC")
                    {
                        dtmDeviceBrick?.FunctionManager.EnableFunctions(new string[] { "RefreshConfiguration" });
                    }

                    return;
                }

                if (synchronizationAtt.AsString() == "NO")
                {
                    // instead "Refresh Configuration" is always disabled
                    dtmDeviceBrick?.FunctionManager.DisableFunctions(new string[] { "RefreshConfiguration" });
                }
            }
        }

        private void attribute_ValueChanged(object sender, IAttribute attribute)
        {
        }

        /// <summary>
        /// Recursive: for the group and then each subgroup, runs MonitoringGroupPretreatments first
        /// and then turns off range checking on each parameter value attribute that has a range.
        /// Parameters without a value attribute or range are skipped.
        /// </summary>
        private void DisableRangeCheck(IGroup group)
        {
            MonitoringGroupPretreatments(group.Id);

            foreach (IParameter param in group.GetParameters())
            {
                IAttribute paramValueAttribute = param.GetAttribute(AttributeValue) ;

                if (paramValueAttribute != null && paramValueAttribute.Range != null)
                {
                    paramValueAttribute.Range.CheckRangeEnabled = false;
                }
            }

            if (group.GetSubgroups().Count > 0)
            {
                foreach (var subGroup in group.GetSubgroups())
                {
                    DisableRangeCheck(subGroup);
                }
            }
        }

        /// <summary>
        /// All three device-model change handlers do the same thing, marking the affected group as
        /// persisted whatever kind of change occurred.
        /// </summary>
        private void DeviceModelGroupCleared(IGroup group)
        {
            group.Persisted = true;
        }

        private void DeviceModelSubGroupAddedOrRemoved(IGroup group, IGroup subGroup)
        {
            group.Persisted = true;
        }

        private void DeviceModelGroupModified(IGroup group, IParameter parameter)
        {
            group.Persisted = true;
        }

        /// <summary>
        /// These properties return the stored list instances themselves, so callers share and can
        /// modify the same lists.
        /// </summary>
        public List<string> GetEthernetAdvanceList => _ethernetAdvanceList;

        /// <summary>
        /// Always returns null, so callers must handle a missing list.
        /// </summary>
        public List<string> GetEthernetBasicList => null;

        public List<string> GetEthernetDeviceParametersBasicList => _ethernetDeviceParametersList;

        public List<string> GetPumpProtectionList => _pumpProtectionList;

        public List<string> GetPumpFunctionsList => _pumpFunctionsList;

        public List<string> GetProfinetParametersList => _profinetParametersList;

        /// <summary>
        /// Update the Device menu functions according to the value of the 'AllowModification' attribute and the value of the CODA parameter
        /// </summary>
        /// <param name="allowModfication">true when modification of the device is allowed</param>
        private void UpdateDeviceMenuState(bool allowModfication)
        {
            // With modification allowed, the password functions depend on CODA. A value of "0"
            // enables only "CreatePasswordService"; any other value or a missing value attribute
            // enables "RemovePasswordService" and "ChangePasswordService". Functions not enabled
            // here keep their previous state.
            if (allowModfication)
            {
                // configuration depending on CODA
                if (ramConfiguration != null)
                {
                    // The attribute read here is kept in the codaParamValueAttribute field, not in
                    // a local.
                    codaParamValueAttribute = ramConfiguration.GetParameter("CODA").GetAttribute(AttributeValue);
                    if (codaParamValueAttribute != null && codaParamValueAttribute.AsString() == "0")
                    {
                        functionManager.functionsProvider.EnableFunctions(new string[] { "CreatePasswordService" });
                    }
                    else
                    {
                        functionManager.functionsProvider.EnableFunctions(new string[] { "RemovePasswordService", "ChangePasswordService" });
                    }
                }

                // device functions
                functionManager.functionsProvider.EnableFunctions(DeviceMenuFunctions);
            }
            else
            {
                // Without modification rights the device menu functions and all three password
                // functions are disabled.
                functionManager.functionsProvider.DisableFunctions(DeviceMenuFunctions);
                functionManager.functionsProvider.DisableFunctions(new string[] { "CreatePasswordService", "RemovePasswordService", "ChangePasswordService" });
            }
        }

        /// <summary>
        /// Function called when 'Allow Modification' Icon is clicked in Device menu
        /// </summary>
        private void allowModification_ValueChanged(object sender, IAttribute attribute)
        {
            // The menu state follows the changed attribute's value, while the multi-configuration
            // functions below follow the allowModification field.
            UpdateDeviceMenuState(attribute.AsBoolean());

            if (this.allowModification != null &&
                this.allowModification.AsBoolean() == true)
            {
                // These five functions are always enabled or disabled together.
                dtmDeviceBrick.FunctionManager.EnableFunctions(new[]
                {
                    "MultiConfigurationService",
                    "Config0Service",
                    "Config1Service",
                    "Config2Service",
                    "Config3Service"
                });
            }
            else
            {
                dtmDeviceBrick.FunctionManager.DisableFunctions(new[]
                {
                    "MultiConfigurationService",
                    "Config0Service",
                    "Config1Service",
                    "Config2Service",
                    "Config3Service"
                });
            }

            // Runs after the blanket enable or disable, so any change it makes from
            // synchronizationAtt to these functions takes effect last.
            EnableDisableMultiConfigFunctions(synchronizationAtt);
        }

        /// <summary>
        /// Update all Faultcontext parameters to Default value , when there is no backup subevents OR when dynamic subevents are deactivated OR dynamic FaultRecord is deactivated
        /// </summary>
        private void UpdateDefaultValuesForFaultContextParameters()
        {
            // Walks only the direct parameters of the fault context group and handles those that
            // are FaultContextParameter; others are skipped.
            foreach (IParameter parameter in this.deviceModel.GetGroup("FaultDataSources.TVFault.Context.Parameters").GetParameters())
            {
                if (parameter is FaultContextParameter faultContextParameter)
                {
                    // Parameter EP0 gets a fixed dotted zero pattern instead of a value and unit.
                    if (((Element)faultContextParameter).Id == "EP0")
                    {
                        faultContextParameter.DisplayedVaue2ms = "0000.0000.0000.0000";
                    }
                    else
                    {
                        // The displayed value is the current value followed by the unit short label when it is known
                        // Example, Fault Context parameter unit is Hz : "0" = => "0"@Hz
                        // Example, Fault Context parameter unit is s : "0" = => "0"@s
                        IExtendedAttribute value = faultContextParameter.GetAttribute(AttributeValue);
                        // Stays null unless every lookup succeeds: the parent is a configuration,
                        // dicoGpByConfId holds it, the PS3 unit id is in dicoUnitParameterById,
                        // and that unit parameter has a short label.
                        String unitShortLabel = null;

                        if (value != null)
                        {
                            if ((((Element)faultContextParameter).Parent is IConfiguration))
                            {
                                String confId = ((Element)faultContextParameter).Parent.Id;

                                // get the configuration group
                                if (this.dicoGpByConfId.ContainsKey(confId))
                                {
                                    // get the unit Id for the PS3 interpreter, as the parameter is declared with PS3
                                    String unitIdArt = this.dicoGpByConfId[confId].ps3Interpreter.getParameterUnitId(((Element)faultContextParameter).Id);

                                    if (dicoUnitParameterById != null &&
                                        dicoUnitParameterById.ContainsKey(unitIdArt))
                                    {
                                        IParameter unitParam = dicoUnitParameterById[unitIdArt];

                                        if (unitParam != null)
                                        {
                                            IExtendedAttribute shortLableAtt = unitParam.GetAttribute(AttributeShortlabel);

                                            if (shortLableAtt != null)
                                            {
                                                unitShortLabel = shortLableAtt.AsString();
                                            }
                                        }
                                    }
                                }
                            }

                            // With a label the text is value, space, label, e.g. "0" and "Hz" give
                            // "0 Hz"; without one it is the bare value. If the value attribute is
                            // null, DisplayedVaue2ms keeps its previous content.
                            if (unitShortLabel != null)
                            {
                                faultContextParameter.DisplayedVaue2ms = value.AsString() + " " + unitShortLabel;
                            }
                            else
                            {

                                faultContextParameter.DisplayedVaue2ms = value.AsString();
                            }
                        }
                    }

                    // Every later time slot copies the 2 ms text, so all ten slots from 2 ms to 20
                    // ms show the same default.
                    faultContextParameter.DisplayedVaue4ms = faultContextParameter.DisplayedVaue2ms;
                    faultContextParameter.DisplayedVaue6ms = faultContextParameter.DisplayedVaue2ms;
                    faultContextParameter.DisplayedVaue8ms = faultContextParameter.DisplayedVaue2ms;
                    faultContextParameter.DisplayedVaue10ms = faultContextParameter.DisplayedVaue2ms;
                    faultContextParameter.DisplayedVaue12ms = faultContextParameter.DisplayedVaue2ms;
                    faultContextParameter.DisplayedVaue14ms = faultContextParameter.DisplayedVaue2ms;
                    faultContextParameter.DisplayedVaue16ms = faultContextParameter.DisplayedVaue2ms;
                    faultContextParameter.DisplayedVaue18ms = faultContextParameter.DisplayedVaue2ms;
                    faultContextParameter.DisplayedVaue20ms = faultContextParameter.DisplayedVaue2ms;
                }
            }
        }

        /// <summary>
        /// Method to manage PS3 FDT in Graphical user Interface ( configure the checkbox regarding persist )
        /// </summary>
        private void OnIsPS3FdtAttributeValueChanged(object sender, IAttribute attribute)
        {
            // The persist checkbox is visible only when this flag is false, i.e. for non-PS3 FDT;
            // nothing happens if the visibility attribute is null.
            bool isPS3 = attribute.AsBoolean();

            if (showPersistCheckboxAttr != null)
            {
                //Visibility of persist checkbox set.
                showPersistCheckboxAttr.ChangeFrom(this, !isPS3);
            }
        }

        /// <summary>
        /// Method to manage PS3 FDT in Graphical user Interface ( configure the checkbox regarding persist )
        /// </summary>
        private void OnPersistAttributeValueChanged(object sender, IAttribute attribute)
        {
            // Persistence is updated first and the FDT client is notified afterwards, only in Fdt
            // mode, so it sees the new flags.
            UpdateDiagnosticParametersPersistance(attribute.AsBoolean());

            // Function commit is initiated by client FDT while selecting 'Persist' CheckBox
            if (kernel.DtmMode == DtmMode.Fdt)
            {
                NotifyToFDTOnParameterChanged();
            }
        }

        private void UpdateDiagnosticParametersPersistance(bool persist)
        {
            // Covers the fault data group tree, two diagnostic configurations and a fixed list of
            // parameter ids passed to SetPersistanceOfParameters; null groups or configurations
            // are skipped by the overloads.
            UpdateParameterPersistance(deviceModel.GetGroup("FaultDataSources"), persist);
            UpdateParameterPersistance(deviceModel.GetConfiguration("DiagAdvancedNetworkData"), persist);
            UpdateParameterPersistance(deviceModel.GetConfiguration("DiagAdvancedFDR"), persist);

            List<String> listParam = new List<String>()
            {
                "DF1","DF2","DF3","DF4","DF5","DF6","WR2","WR3","WR4","AG11","AG21","AG31","AG41","AG51","AG12","AG22","AG32","AG42","AG52","AG13","AG23","AG33"
                ,"AG43","AG53","AG14","AG24","AG34","AG44","AG54","AG15","AG25","AG35","AG45","AG55","AG16","AG26","AG36","AG46"
                ,"AG56","AG17","AG27","AG37","AG47","AG57","AG18","AG28","AG38","AG48","AG58","AG19","AG29","AG39","AG49","AG59","GA23","GA31","GA32","GA33",
            };

            SetPersistanceOfParameters(listParam, persist);
        }

        /// <summary>
        /// Recurses through subgroups. The board group id returns early, so neither that group nor
        /// any of its subgroups has its flags changed.
        /// </summary>
        private void UpdateParameterPersistance(IGroup group, bool persist)
        {
            if (group == null)
            {
                return;
            }

            // The time-varying fault board group is derived completely from fault protocol. So preventing persistence of this group
            if (group.Id.Equals("FaultDataSources.TVFault.Board"))
            {
                return;
            }

            foreach (IParameter parameter in group.GetParameters())
            {
                parameter.Persisted = persist;

                // Turning persistence on also applies pending changes on each parameter's value
                // attribute; turning it off only clears the flag.
                if (persist)
                {
                    // Updating the offline with the new online device value
                    IExtendedAttribute value = parameter.GetAttribute(AttributeValue);
                    value?.ApplyChanges();
                }
            }

            foreach (var subGroup in group.GetSubgroups())
            {
                UpdateParameterPersistance(subGroup, persist);
            }
        }

        /// <summary>
        /// Method to update persistance of parameters in a configuration.
        /// </summary>
        /// <param name="configuration">Instance of configuration for which diagnostic parameters persistence is to be udpated</param>
        /// <param name="persist">Persistence flag status</param>
        private void UpdateParameterPersistance(IConfiguration configuration, bool persist)
        {
            // Unlike the group overload, this sets only the flag on the configuration's direct
            // parameters, with no value changes applied and no recursion.
            if (configuration == null)
            {
                return;
            }

            foreach (IParameter parameter in configuration.GetParameters())
            {
                parameter.Persisted = persist;
            }
        }
    }
}
