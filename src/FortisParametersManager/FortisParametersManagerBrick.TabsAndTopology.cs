/*
 * Enables, disables, shows and hides device-view tabs, tree-view nodes and device functions
 * according to a synchronization attribute and a lock flag, and keeps monitored parameters'
 * displayed values up to date. Tree nodes are switched through the "Selected", "Selectable" and
 * "Visibility" attributes of groups taken from other parameter-manager bricks, and tabs through
 * internal services called via kernel.ServicesManager. InitializeMembers has to run first: it
 * fills the shared fields (system device, parameter-manager ports, identification parameters,
 * device model) that the other methods read. It also subscribes OnTopologyApplied, which reruns
 * identification, consistency handling and group updates after each topology change. Parameters
 * registered for monitoring get a ValueChanged handler that rebuilds their displayed text through
 * the interpreter of their group.
 */
using System;
using System.Collections.Generic;

using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Attributes.Enum;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations.Groups;
using ArchitectureLayer.Services;
using RENLAVO.SysDev.Architecture;

using CommonParameterTemplates;
using CommonParametersManager;
using DD.FM.Architecture;

using CommonDtmShared.Protection;


using System.Runtime.Remoting;
using FortisParametersManager.Properties;
using ParametersManager.Architecture;
using ParametersManager;

namespace FortisParametersManager
{
    public partial class FortisParametersManagerBrick : ParametersManagerBrick, IAsynchronousServiceLauncher
    {
        #region Fortis specific part
        /// <summary>
        /// Works on two bricks in turn, and both passes store their group in the shared
        /// servicesGroup field. The first pass selects only the IdentificationChangeNodeTest node
        /// in the services group of one fixed brick. The second pass clears both Selected and
        /// Selectable on every direct subgroup of the services group of the EXTRADATAPM brick.
        /// </summary>
        private void GetAndLoadTreeNodeofServiceTab()
        {
            ParametersManagerBrick parametersManagerBrick = kernel.ElementsProvider.GetElement("FORTIS#DEV#Drive$DEV#Services#DeviceModule.CD.ExtraData.ParameterModel") as ParametersManagerBrick;
            if (parametersManagerBrick != null)
            {
                servicesGroup = parametersManagerBrick.GetElement(servicesGroupPath) as IGroup;
            }

            if (servicesGroup != null)
            {
                foreach (IGroup subGroup in servicesGroup.GetSubgroups())
                {
                    // The id must match exactly. The Selected check skips a subgroup that has no
                    // such attribute, so the call never runs on a null attribute.
                    if (subGroup.Id.Equals("Services.TVServices.IdentificationChangeNodeTest")
                        && subGroup.GetAttribute("Selected") != null)
                    {
                        subGroup.GetAttribute("Selected").ChangeFrom(this, true, true);
                    }
                }
            }

            ParametersManagerBrick extDataPMBrick = kernel.ElementsProvider.GetElement(EXTRADATAPM) as ParametersManagerBrick;
            if (extDataPMBrick != null)
            {
                servicesGroup = extDataPMBrick.GetElement(servicesGroupPath) as IGroup;
            }

            if (servicesGroup != null)
            {
                foreach (IGroup subGroup in servicesGroup.GetSubgroups())
                {
                    // Each attribute is checked on its own, so a subgroup that has Selectable but
                    // no Selected still becomes unselectable.
                    if (subGroup.GetAttribute("Selected") != null)
                    {
                        subGroup.GetAttribute("Selected").ChangeFrom(this, false, true);
                    }

                    if (subGroup.GetAttribute("Selectable") != null)
                    {
                        subGroup.GetAttribute("Selectable").ChangeFrom(this, false, true);
                    }
                }
            }
        }

        /// <summary>
        /// Builds four node ids from tabName. For example, tabName "ApmSe" gives
        /// "ApmSe.TVApmSe.SomovePanelNode", "ApmSe.TVApmSe.StartDeviceCreation",
        /// "ApmSe.TVApmSe.IdentificationChangeNode" and "ApmSe.TVApmSe.BrickPosition". The tab name
        /// then picks the brick whose group is processed. Any tab name other than the two handled
        /// here leaves mainGroup null, and the method then changes nothing.
        /// </summary>
        public void EnableDisableTreeNodeofApmTabs(string tabName)
        {
            IGroup mainGroup = null;
            string somovePanelNodeId = string.Format("{0}.TV{0}.SomovePanelNode", tabName);
            string startDeviceCreationId = string.Format("{0}.TV{0}.StartDeviceCreation", tabName);
            string identificationChangeNodeId = string.Format("{0}.TV{0}.IdentificationChangeNode", tabName);
            string brickPositionId = string.Format("{0}.TV{0}.BrickPosition", tabName);
            ParametersManagerBrick TabbrickPosition = null;
            if (tabName.Equals("PanelBuilder"))
            {
                // "PanelBuilder" always uses this one brick and reads the group at
                // panelBuilderGroupPath.
                TabbrickPosition = kernel.ElementsProvider.GetElement("FORTIS#DEV#Drive$DEV#MCE#DeviceModule.CD.ExtraData.ParameterModel") as ParametersManagerBrick;
                if (TabbrickPosition != null)
                {
                    mainGroup = TabbrickPosition.GetElement(panelBuilderGroupPath) as IGroup;
                }
            }
            else if (tabName.Equals("ApmSe"))
            {
                // For "ApmSe" the brick depends on the Drive_Family text, which must be
                // "APMStandard" or "APMLowHarmonic". A missing, empty or different family leaves
                // TabbrickPosition null, so no group is found.
                IAttribute driveFamilyAttribute = driveIdentParam.GetAttribute("Drive_Family");
                if (driveFamilyAttribute != null && !string.IsNullOrEmpty(driveFamilyAttribute.AsString()))
                {
                    if (driveFamilyAttribute.AsString() == "APMStandard")
                    {
                        TabbrickPosition = kernel.ElementsProvider.GetElement("FORTIS#DEV#Drive$DEV#APMSEModule#DeviceModule.CD.ExtraData.ParameterModel") as ParametersManagerBrick;
                    }
                    else if (driveFamilyAttribute.AsString() == "APMLowHarmonic")
                    {
                        TabbrickPosition = kernel.ElementsProvider.GetElement("FORTIS#DEV#Drive$DEV#APMSE_LH_Module#DeviceModule.CD.ExtraData.ParameterModel") as ParametersManagerBrick;
                    }

                    if (TabbrickPosition != null)
                    {
                        mainGroup = TabbrickPosition.GetElement(apmSeGroupPath) as IGroup;
                    }
                }
            }

            // There are three outcomes. Synchronized and locked disables everything except the
            // four special nodes. Synchronized and unlocked hides the start-creation node and
            // enables the rest. "NO" enables the rest and may show the start-creation node. Any
            // other synchronization text, or a missing attribute or group, does nothing.
            if (synchronizationAtt != null && apmLockEnabledAtt != null && mainGroup != null)
            {
                if (synchronizationAtt.AsString() == SynchronizedYes)
                {
                    if (apmLockEnabledAtt.AsBoolean())
                    {
                        foreach (IGroup subGroup in mainGroup.GetSubgroups())
                        {
                            // Only direct subgroups are tested against the four ids. Each
                            // non-special subgroup has its whole subtree made unselectable by the
                            // recursive helper.
                            if (!subGroup.Id.Equals(somovePanelNodeId)
                                && !subGroup.Id.Equals(startDeviceCreationId)
                                && !subGroup.Id.Equals(brickPositionId)
                                && !subGroup.Id.Equals(identificationChangeNodeId))
                            {
                                EnableDisableTreeviewNodes(subGroup, false);
                            }
                            else if (subGroup.Id.Equals(somovePanelNodeId) && deviceCreationStatusAtt != null
                                        && !deviceCreationStatusAtt.AsBoolean())
                            {
                                if (subGroup.GetAttribute("Selected") != null)
                                {
                                    // Writes false then true, so Selected ends true after passing
                                    // through false even when it was already true.
                                    subGroup.GetAttribute("Selected").ChangeFrom(this, false, true);
                                    subGroup.GetAttribute("Selected").ChangeFrom(this, true, true);
                                }
                            }
                            else if (subGroup.Id.Equals(startDeviceCreationId))
                            {
                                IExtendedAttribute visibilityAtt = subGroup.GetAttribute("Visibility");
                                IExtendedAttribute selectableAtt = subGroup.GetAttribute("Selectable");
                                if (visibilityAtt != null && selectableAtt != null)
                                {
                                    // Selectable is likewise written false then true, so it ends
                                    // true after a change. Visibility is set true only when both
                                    // attributes exist.
                                    selectableAtt.ChangeFrom(this, false, true);
                                    selectableAtt.ChangeFrom(this, true, true);
                                    visibilityAtt.ChangeFrom(this, true, true);
                                }
                            }
                        }
                    }
                    else
                    {
                        // In the unlocked branch the start-creation node is hidden and made
                        // unselectable. The identification node is not in the exclusion list
                        // below, so its subtree is made selectable along with the others.
                        foreach (IGroup subGroup in mainGroup.GetSubgroups())
                        {
                            if (subGroup.Id.Equals(startDeviceCreationId))
                            {
                                IExtendedAttribute visibilityAtt = subGroup.GetAttribute("Visibility");
                                IExtendedAttribute selectableAtt = subGroup.GetAttribute("Selectable");
                                if (visibilityAtt != null && selectableAtt != null)
                                {
                                    selectableAtt.ChangeFrom(this, false, true);
                                    visibilityAtt.ChangeFrom(this, false, true);
                                }
                            }
                            // This test runs after the start-creation check and not as an else, so
                            // one subgroup can go through both blocks. The exclusions keep the
                            // start-creation node out of the recursive enable.
                            if (!subGroup.Id.Equals(somovePanelNodeId)
                                && !subGroup.Id.Equals(brickPositionId)
                                && !subGroup.Id.Equals(startDeviceCreationId))
                            {
                                EnableDisableTreeviewNodes(subGroup, true);
                            }
                            else if (subGroup.Id.Equals(somovePanelNodeId) && subGroup.GetAttribute("Selected") != null)
                            {
                                subGroup.GetAttribute("Selected").ChangeFrom(this, false, true);
                                subGroup.GetAttribute("Selected").ChangeFrom(this, true, true);
                            }
                        }
                    }
                }
                else if (synchronizationAtt.AsString() == "NO")
                {
                    foreach (IGroup subGroup in mainGroup.GetSubgroups())
                    {
                        // When not synchronized, the start-creation node is shown and made
                        // selectable only if DeviceStatusAttrib holds non-empty text. Otherwise it
                        // keeps its current state.
                        if (subGroup.Id.Equals(startDeviceCreationId) && DeviceStatusAttrib != null && !string.IsNullOrEmpty(DeviceStatusAttrib.AsString()))
                        {
                            IExtendedAttribute visibilityAtt = subGroup.GetAttribute("Visibility");
                            IExtendedAttribute selectableAtt = subGroup.GetAttribute("Selectable");
                            if (visibilityAtt != null && selectableAtt != null)
                            {
                                selectableAtt.ChangeFrom(this, true, true);
                                visibilityAtt.ChangeFrom(this, true, true);
                            }
                        }
                        // The same three ids are excluded here as in the unlocked branch, and
                        // every other subgroup subtree becomes selectable.
                        if (!subGroup.Id.Equals(somovePanelNodeId)
                            && !subGroup.Id.Equals(brickPositionId)
                            && !subGroup.Id.Equals(startDeviceCreationId))
                        {
                            EnableDisableTreeviewNodes(subGroup, true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Walks the tree depth first, handling children before their parent. A null or empty
        /// subgroup list counts as a leaf. A group without a Selectable attribute is skipped
        /// itself, but its children are still processed.
        /// </summary>
        private void EnableDisableTreeviewNodes(IGroup group, bool isSelectable)
        {
            IList<IGroup> subGroups = group.GetSubgroups();
            if (subGroups != null && subGroups.Count > 0)
            {
                foreach (IGroup subGroup in subGroups)
                {
                    EnableDisableTreeviewNodes(subGroup, isSelectable);
                }
            }
            if (group.GetAttribute("Selectable") != null)
            {
                group.GetAttribute("Selectable").ChangeFrom(this, isSelectable, true);
            }
        }

        private void EnableDisableFunctionsOnSynchronizationChange(IAttribute synchronizationAtt)
        {
            // The lock-mode flag is copied into isItContinueInLockedMode before it is tested. When
            // it is false, neither branch runs and no tab or function changes.
            isItContinueInLockedMode = continueInLockMode.AsBoolean();
            if (isItContinueInLockedMode)
            {
                // When synchronized, seven device-view tabs are disabled, the safety tabs are
                // disabled if the card-type check passes, and the view switches to the monitoring
                // tab.
                if (synchronizationAtt.AsString() == SynchronizedYes)
                {
                    kernel.ServicesManager.ExecuteInternalService("DeviceView.TabsPanel.EnableTab", new object[] { "System", "TopologyTabPage", false });
                    kernel.ServicesManager.ExecuteInternalService("DeviceView.TabsPanel.EnableTab", new object[] { "DEV#Drive", "ParametersListTabPage", false });
                    kernel.ServicesManager.ExecuteInternalService("DeviceView.TabsPanel.EnableTab", new object[] { "DEV#Drive", "OperateTab", false });
                    kernel.ServicesManager.ExecuteInternalService("DeviceView.TabsPanel.EnableTab", new object[] { "DEV#Drive", "DiagnosticTabPage", false });
                    kernel.ServicesManager.ExecuteInternalService("DeviceView.TabsPanel.EnableTab", new object[] { "DEV#Drive", "ScopeTabPage", false });
                    kernel.ServicesManager.ExecuteInternalService("DeviceView.TabsPanel.EnableTab", new object[] { "DEV#Drive", "FunctionsTabPage", false });
                    kernel.ServicesManager.ExecuteInternalService("DeviceView.TabsPanel.EnableTab", new object[] { "DEV#Drive", "ServicesTabPage", false });
                    SetEnableStateForSafetyTab(false);
                    // MonitoringTabPage is not among the tabs disabled above, so activating it
                    // moves the view off the tabs that were just disabled.
                    kernel.ServicesManager.ExecuteInternalService("DeviceView.TabsPanel.ActivateTab", new object[] { "DEV#Drive", "MonitoringTabPage" });

                    dtmDeviceBrick.FunctionManager.DisableFunctions(new string[] { "RefreshConfiguration", "NERAProtection", "Factory Settings", "FunctionPersonalisationId", "Oscilloscope", "NERAImportExport", "DriveRebootService", "SaveConfiguration", "UnitCustomizationService", "ImportService", "ExportService", "CustomFactorySettingService", "ExecuteFactorySettingService", "CreatePasswordService", "ChangePasswordService", "RemovePasswordService", "TransferRightService", "SaveConfigurationService", "RestoreConfigurationService", "MultiConfigurationService", "Config0Service", "Config1Service", "Config2Service", "Config3Service" });
                }
                else if (synchronizationAtt.AsString() == "NO")
                {
                    // When not synchronized, the same seven tabs and the safety tabs are enabled,
                    // and the listed functions are enabled again.
                    kernel.ServicesManager.ExecuteInternalService("DeviceView.TabsPanel.EnableTab", new object[] { "System", "TopologyTabPage", true });
                    kernel.ServicesManager.ExecuteInternalService("DeviceView.TabsPanel.EnableTab", new object[] { "DEV#Drive", "ParametersListTabPage", true });
                    kernel.ServicesManager.ExecuteInternalService("DeviceView.TabsPanel.EnableTab", new object[] { "DEV#Drive", "OperateTab", true });
                    kernel.ServicesManager.ExecuteInternalService("DeviceView.TabsPanel.EnableTab", new object[] { "DEV#Drive", "DiagnosticTabPage", true });
                    kernel.ServicesManager.ExecuteInternalService("DeviceView.TabsPanel.EnableTab", new object[] { "DEV#Drive", "ScopeTabPage", true });
                    kernel.ServicesManager.ExecuteInternalService("DeviceView.TabsPanel.EnableTab", new object[] { "DEV#Drive", "FunctionsTabPage", true });
                    kernel.ServicesManager.ExecuteInternalService("DeviceView.TabsPanel.EnableTab", new object[] { "DEV#Drive", "ServicesTabPage", true });
                    SetEnableStateForSafetyTab(true);

                    dtmDeviceBrick.FunctionManager.EnableFunctions(new string[] { "RefreshConfiguration", "NERAProtection", "Factory Settings", "FunctionPersonalisationId", "Oscilloscope", "NERAImportExport", "DriveRebootService", "SaveConfiguration", "UnitCustomizationService", "ImportService", "ExportService", "CustomFactorySettingService", "ExecuteFactorySettingService", "ChangePasswordService", "RemovePasswordService", "TransferRightService", "SaveConfigurationService", "RestoreConfigurationService", "MultiConfigurationService", "Config0Service", "Config1Service", "Config2Service", "Config3Service" });

                    // Clearing continueInLockMode makes later calls skip both branches until that
                    // attribute is set true again.
                    continueInLockMode.ChangeFrom(this, false);
                }
            }
        }

        /// <summary>
        /// Enables or disables the two option-board safety tabs only when the card-type attribute
        /// reads exactly "136". If the port or the attribute is missing, driveO3CTValue is null,
        /// and the tabs are left unchanged.
        /// </summary>
        private void SetEnableStateForSafetyTab(bool isEnable)
        {
            //For TVO3 ct:136
            string TVO3CtValue = "136";
            // The attribute is reached through a path string covering model, configurations,
            // parameter and attribute. The null-conditional operator yields null when
            // systDevicePMPort is null.
            IAttribute att = (systDevicePMPort?.GetAttribute("MDL#Topology|CFG#System_New|CFG#Drive_New|CFG#OB3_New|PRM#OB3_Identification|ATB#OB3_CardType"));
            string driveO3CTValue = att?.AsString();

            if (!string.IsNullOrEmpty(driveO3CTValue)
                && driveO3CTValue.Equals(TVO3CtValue))
            {
                kernel.ServicesManager.ExecuteInternalService("DeviceView.TabsPanel.EnableTab", new object[] { "DEV#Drive$DEV#OB3", "SafetyTab", isEnable });
                kernel.ServicesManager.ExecuteInternalService("DeviceView.TabsPanel.EnableTab", new object[] { "DEV#Drive$DEV#OB3", "SafetyDisplayTab", isEnable });
            }
        }

        /// <summary>
        /// Sets tab visibility and function availability from the same two attributes. Both must be
        /// non-null, and a synchronization text other than the two handled values does nothing.
        /// </summary>
        public void SetVisibilityOfSoMoveTabsForApmReferences()
        {
            if (synchronizationAtt != null && apmLockEnabledAtt != null)
            {
                if (synchronizationAtt.AsString() == SynchronizedYes)
                {
                    if (apmLockEnabledAtt.AsBoolean())
                    {
                        // Locked: every tab in SetVisibilityOfSoMoveTabs is hidden, and
                        // ServicesTabPage is hidden as well, then the listed functions are
                        // disabled.
                        SetVisibilityOfSoMoveTabs(false);
                        kernel.ServicesManager.ExecuteInternalService("DeviceView.TabsPanel.ChangeVisibilityOfTab", new object[] { "DEV#Drive", "ServicesTabPage", false });
                        dtmDeviceBrick.FunctionManager.DisableFunctions(new string[] { "CommandPanelDisplay", "Autotune", "RefreshConfiguration", "NERAProtection", "Factory Settings", "FunctionPersonalisationId", "Oscilloscope", "NERAImportExport", "DriveRebootService", "SaveConfiguration", "UnitCustomizationService", "ImportService", "ExportService", "CustomFactorySettingService", "ExecuteFactorySettingService", "CreatePasswordService", "ChangePasswordService", "RemovePasswordService", "TransferRightService", "SaveConfigurationService", "RestoreConfigurationService" });
                    }
                    else if (!apmLockEnabledAtt.AsBoolean())
                    {
                        SetVisibilityOfSoMoveTabs(true);
                        dtmDeviceBrick.FunctionManager.EnableFunctions(new string[] { "CommandPanelDisplay", "Autotune", "RefreshConfiguration", "NERAProtection", "Factory Settings", "FunctionPersonalisationId", "Oscilloscope", "NERAImportExport", "DriveRebootService", "SaveConfiguration", "UnitCustomizationService", "ImportService", "ExportService", "CustomFactorySettingService", "ExecuteFactorySettingService", "CreatePasswordService", "TransferRightService", "SaveConfigurationService", "RestoreConfigurationService" });

                    }
                }
                else if (synchronizationAtt.AsString() == "NO")
                {
                    // The function list in this branch differs from the unlocked branch.
                    // DriveRebootService is not in it.
                    SetVisibilityOfSoMoveTabs(true);
                    dtmDeviceBrick.FunctionManager.EnableFunctions(new string[] { "CommandPanelDisplay", "Autotune", "RefreshConfiguration", "NERAProtection", "Factory Settings", "FunctionPersonalisationId", "Oscilloscope", "NERAImportExport", "SaveConfiguration", "UnitCustomizationService", "ImportService", "ExportService", "CustomFactorySettingService", "ExecuteFactorySettingService", "CreatePasswordService", "TransferRightService", "SaveConfigurationService", "RestoreConfigurationService" });

                }
            }
        }

        /// <summary>
        /// Applies one visibility value to eight tabs, including MonitoringTabPage and both
        /// option-board safety tabs. Unlike SetEnableStateForSafetyTab, this method changes the
        /// safety tabs without checking the card type.
        /// </summary>
        private void SetVisibilityOfSoMoveTabs(bool isVisible)
        {
            kernel.ServicesManager.ExecuteInternalService("DeviceView.TabsPanel.ChangeVisibilityOfTab", new object[] { "DEV#Drive", "ParametersListTabPage", isVisible });
            kernel.ServicesManager.ExecuteInternalService("DeviceView.TabsPanel.ChangeVisibilityOfTab", new object[] { "DEV#Drive", "OperateTab", isVisible });
            kernel.ServicesManager.ExecuteInternalService("DeviceView.TabsPanel.ChangeVisibilityOfTab", new object[] { "DEV#Drive", "DiagnosticTabPage", isVisible });
            kernel.ServicesManager.ExecuteInternalService("DeviceView.TabsPanel.ChangeVisibilityOfTab", new object[] { "DEV#Drive", "ScopeTabPage", isVisible });
            kernel.ServicesManager.ExecuteInternalService("DeviceView.TabsPanel.ChangeVisibilityOfTab", new object[] { "DEV#Drive", "FunctionsTabPage", isVisible });
            kernel.ServicesManager.ExecuteInternalService("DeviceView.TabsPanel.ChangeVisibilityOfTab", new object[] { "DEV#Drive", "MonitoringTabPage", isVisible });
            kernel.ServicesManager.ExecuteInternalService("DeviceView.TabsPanel.ChangeVisibilityOfTab", new object[] { "DEV#Drive$DEV#OB3", "SafetyTab", isVisible });
            kernel.ServicesManager.ExecuteInternalService("DeviceView.TabsPanel.ChangeVisibilityOfTab", new object[] { "DEV#Drive$DEV#OB3", "SafetyDisplayTab", isVisible });

        }

        void connexionAttribute_ValueChanged(object sender, IAttribute attribute)
        {
        }

        void editingMode_ValueChanged(object sender, IAttribute attribute)
        {
            // Only a change to true triggers a recomputation. A change to false is ignored.
            if (attribute != null && attribute.AsBoolean())
            {
                UpdateGattingOffStatus();
            }
        }

        void statusAttribute_ValueChanged(object sender, IAttribute attribute)
        {
            UpdateGattingOffStatus();
        }

        /// <summary>
        /// gatingOffActivated becomes motorRunningStatus OR currentDCInjection. Work happens only
        /// when that result differs from the stored value. For example, with the stored value
        /// false, motor running true and injection false, the result is true. Every attribute in
        /// m_MutableParameterList then receives "True", the text bool.ToString produces.
        /// </summary>
        public void UpdateGattingOffStatus()
        {
            // The editingMode handler is detached for the duration of the update and reattached at
            // the end. Changes to editingMode raised meanwhile therefore do not call back into
            // this method.
            editingMode.ValueChanged -= this.editingMode_ValueChanged;
            bool status = motorRunningStatus.AsBoolean();
            bool injectionStatus = currentDCInjection.AsBoolean();
            if (gatingOffActivated != (status || injectionStatus))
            {
                gatingOffActivated = status || injectionStatus;
                // When provider is null, the new state is still stored but nothing is written. A
                // later call with the same inputs sees no difference and writes nothing either.
                if (provider != null)
                {
                    if (currentOperationLabelAttribute != null)
                    {
                        ((ParametersManager.Valorizations.Attributes.Attribute)currentOperationLabelAttribute).ChangeFrom(this, Resources.UPDATE_GATTINGOFF);
                    }
                    if (rollingAttrib != null)
                    {
                        ((ParametersManager.Valorizations.Attributes.Attribute)rollingAttrib).ChangeFrom(this, true);
                    }
                    // LockUI is set true before the mutable attributes are rewritten and back to
                    // false afterwards. The label and rolling attributes are also set before the
                    // writes and cleared after them.
                    IAttribute lockUIAttribute = deviceModel.GetConfiguration("UIManagement").GetParameter("LockUI").GetAttribute(AttributeValue);
                    lockUIAttribute.ChangeFrom(this, true);
                    foreach (IAttribute attribute in m_MutableParameterList)
                    {
                        attribute.ChangeFromString(this, gatingOffActivated.ToString());
                    }
                    lockUIAttribute.ChangeFrom(this, false);
                    if (currentOperationLabelAttribute != null)
                    {
                        ((ParametersManager.Valorizations.Attributes.Attribute)currentOperationLabelAttribute).ChangeFrom(this, string.Empty);
                    }
                    if (rollingAttrib != null)
                    {
                        ((ParametersManager.Valorizations.Attributes.Attribute)rollingAttrib).ChangeFrom(this, false);
                    }
                }
            }
            editingMode.ValueChanged += this.editingMode_ValueChanged;
        }


        /// <summary>
        /// Registers every parameter of the named group for display updates. An empty name or an
        /// unknown group is ignored. The monitoredParameters id set ensures each parameter's value
        /// attribute gets the handler once, even when groups overlap or the method runs again.
        /// </summary>
        private void MonitoringGroupPretreatments(string groupName)
        {
            if (!string.IsNullOrEmpty(groupName))
            {
                IGroup groupToAdd;
                if ((groupToAdd = deviceModel.GetGroup(groupName)) != null)
                {
                    // Browse parameters
                    foreach (IParameter parameter in groupToAdd.GetParameters())
                    {
                        string id = parameter.Id;
                        if (!monitoredParameters.Contains(id))
                        {
                            monitoredParameters.Add(id);
                            parameter.GetAttribute(AttributeValue).ValueChanged += new ParametersManager.Valorizations.Attributes.IAttributeValueChangedHandler(monitoredValue_ValueChanged);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Collects parameter ids into ioParameters without duplicates. Unlike the monitoring
        /// variant, it subscribes no handler.
        /// </summary>
        private void IoGroupPretreatments(string groupName)
        {
            if (!string.IsNullOrEmpty(groupName))
            {
                IGroup groupToAdd;
                if ((groupToAdd = deviceModel.GetGroup(groupName)) != null)
                {
                    // Browse parameters
                    foreach (IParameter parameter in groupToAdd.GetParameters())
                    {
                        string id = parameter.Id;
                        if (!ioParameters.Contains(id))
                        {
                            ioParameters.Add(id);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Updates are skipped while the model is loading, before the topology is initialized, or
        /// while translations load. Changes made during those phases are therefore not reflected in
        /// DisplayedValue.
        /// </summary>
        void monitoredValue_ValueChanged(object sender, IAttribute attribute)
        {
            if (!bModelIsLoading
                && systemDevice != null
                && systemDevice.IsTopologyInitialized
                && !systemDevice.IsLoadingTranslations)
            {
                // Only a value attribute whose parameter sits directly in a configuration is
                // handled. The configuration id then selects the group data through
                // GetGpNameForConfig.
                if (attribute.Parent is IParameter parameter)
                {
                    if (parameter.Parent is IConfiguration conf)
                    {
                        var confId = conf.Id;
                        // The indexer throws KeyNotFoundException if the mapped group key has no
                        // entry, so the group key of every configuration whose parameters are
                        // monitored must be registered in dicoGpByConfId.
                        var gp = dicoGpByConfId[GetGpNameForConfig(confId)];
                        // An attribute that is not in the group's mnemonic map is left untouched,
                        // which filters out monitored attributes the interpreter does not know.
                        if (gp.dicoParamMnemoByAttValue.ContainsKey(attribute))
                        {
                            DeviceParameter displayParameter = parameter as DeviceParameter;
                            if (displayParameter != null)
                            {
                                // Enumerated attributes use their own displayed text. For example,
                                // a displayed value "Forward" with unit label "" gives "Forward "
                                // with a trailing space.
                                if (attribute is IEnumerableAttribute)
                                {
                                    displayParameter.DisplayedValue = attribute.AsDisplayedValue() + " " + displayParameter.UnitLabel;
                                }
                                else
                                {
                                    var paramInterpreter = gp.ps3Interpreter;
                                    string mnemo = gp.dicoParamMnemoByAttValue[attribute];
                                    // Other attributes go through the interpreter. The raw value,
                                    // found by mnemonic, is turned into display text and the unit
                                    // label is appended, so "50" with unit "Hz" becomes "50 Hz".
                                    long value = GetParameterValue(mnemo, attribute, paramInterpreter);
                                    string displayedValue = paramInterpreter.GetParameterDisplayedValue(mnemo, value);
                                    displayParameter.DisplayedValue = displayedValue + " " + displayParameter.UnitLabel;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The non-throwing lookup: it returns null when the mapped group key has no entry in
        /// dicoGpByConfId.
        /// </summary>
        private struct_GP GetGpForConfig(string confName)
        {
            confName = GetGpNameForConfig(confName);

            if (dicoGpByConfId.ContainsKey(confName))
                return dicoGpByConfId[confName];

            return null;
        }

        /// <summary>
        /// Maps every configuration id listed in _DEVICE_CONFIG to its first entry, so those
        /// configurations share one group entry. Any other id maps to itself. For example, if the
        /// list holds "A" and "B", then "B" gives "A" and "C" gives "C".
        /// </summary>
        private string GetGpNameForConfig(string config)
        {
            string gp = config;
            if (_DEVICE_CONFIG.Contains(config))
            {
                gp = _DEVICE_CONFIG[0];
            }
            return gp;
        }

        /// <summary>
        /// Is in charge initializing members.
        /// </summary>
        private void InitializeMembers()
        {
            // The guard makes initialization effectively one-shot. bMembersInitialized is set only
            // when driveIdentParam, dataSetState and deviceModel are all found, so a partial
            // result lets a later call run the whole block again.
            if (!bMembersInitialized && kernel != null)
            {
                // The system device is fetched as a DeviceBrick and then cast. A brick that does
                // not implement ISystemDevice leaves systemDevice null, and everything inside the
                // next block is skipped.
                systemDevice = kernel.ElementsProvider.GetElement<DeviceBrick>(SystemBrickPath) as ISystemDevice;
                kernel.ElementsProvider.GetElement<DeviceBrick>(SystemBrickPath);
                var dd = kernel.ElementsProvider.GetElement<DeviceBrick>(kernel.DomainId + DeviceBrickPath);
                // ProtectionManager is created even when the lookup fails, in which case it
                // receives null from the as cast.
                protectionManager = new ProtectionManager(dd as DeviceBrick);
                // Retrieve System device -- Start
                if (systemDevice != null)
                {
                    // Register to the needed events
                    systemDevice.TopologyApplied += OnTopologyApplied;
                    // Retrieve Device model -- Start

                    // Retrieve Extra Data Parameters Manager
                    systExtraPMPort = systemDevice.ExtraDataParametersManager;

                    // Retrieve System Device Parameters Manager
                    systDevicePMPort = systemDevice.ParametersManager;
                    // Both ports are required before any attribute or model is looked up. Without
                    // them the identification parameters stay unset and initialization cannot
                    // complete.
                    if (systExtraPMPort != null && systDevicePMPort != null)
                    {
                        // Get attibute object
                        IModel TopologyModel = systDevicePMPort.GetModel("Topology");
                        if (TopologyModel != null)
                        {
                            var systemConfig = TopologyModel.GetConfiguration("System_New");
                            if (systemConfig != null)
                            {
                                var driveConfig = systemConfig.GetSubConfiguration("Drive_New");
                                if (driveConfig != null)
                                {
                                    driveIdentParam = driveConfig.GetParameter("Drive_Identification");
                                }
                            }
                        }

                        if (TopologyModel != null)
                        {
                            drivetempIdentParameter = TopologyModel.GetConfiguration("System_Temp").GetSubConfiguration("Drive_Temp").GetParameter("Drive_Identification");
                        }
                        dataSetState = systExtraPMPort.GetAttribute(DataSetStateAttributePath) as UInt16EnumAttribute;
                        deviceModel = GetModel(DevicePMModelId);
                        if (driveIdentParam != null && dataSetState != null && deviceModel != null)
                        {
                            bMembersInitialized = true;
                        }
                        // The motor-running and current-injection value attributes come from the
                        // environment model of the extra-data port. They are set only when that
                        // model exists.
                        IModel envModel = systExtraPMPort.GetModel(ENVIRONEMENT_MODEL_ID);
                        if (envModel != null)
                        {
                            var deviceState = envModel.GetConfiguration(DEVICE_STATES_CONFIG);
                            var param = deviceState.GetParameter(MOTOR_RUNNING);
                            motorRunStatusAttribute = param.GetAttribute("value");
                            param = deviceState.GetParameter(CURRENT_INJECTION);
                            currentInjectionStatusAttribute = param.GetAttribute("value");
                        }
                    }
                    // Retrieve Device model -- End
                }
                // Retrieve System device -- End
                functionManager = kernel.ElementsProvider.GetElement<FunctionsManagerBrick>("FORTIS#FunctionModule#FunctionModule.DD.UserFunctions");

            }
        }

        /// <summary>
        /// Runs after each topology application. While the topology is initialized, it
        /// re-identifies the reference if it moved. Consistency is disabled around the parameter
        /// update when the mode switches or an option board changed, then re-enabled. The remaining
        /// steps run on every call.
        /// </summary>
        private void OnTopologyApplied()
        {
            bool obSlotUpdated = false;
            SystemDeviceBrick device = systemDevice as SystemDeviceBrick;
            if (device != null
                && systemDevice != null
                && systemDevice.IsTopologyInitialized)
            {
                // The three change checks are all evaluated before any identification or parameter
                // update in this method.
                bool refPosChanged = IsReferenceChanged();
                bool obPosChanged = IsOptionBoardChanged();
                obSlotUpdated = IsOptionBoardSlotAUpdated();
                if (refPosChanged)
                {
                    PreReferenceConfigurationIdentification(ramConfiguration);
                    UpdateAdditionalIdentificationParameter();
                }
                // `obPosChanged != false` is the same as obPosChanged. Consistency is disabled
                // only if it is currently enabled, but it is re-enabled below whenever the mode
                // changes or a board moves.
                if (device.ModeChangingBetweenStandardAndExpert || (bConsistencyEnabled && obPosChanged != false))
                {
                    DisableConsistency();
                }

                if (ramConfiguration != null)
                {
                    PretreatConfigurationIdentification(ramConfiguration);
                }
                UpdateBrickParameters(true);

                if (device.ModeChangingBetweenStandardAndExpert || obPosChanged)
                {
                    EnableConsistency();
                }
            }
            else
            {
                // If the device is not a SystemDeviceBrick or the topology is not initialized,
                // only the consistency flag is set. The common steps below still run.
                bConsistencyEnabled = true;
            }
            // For OB PortName and Channel ID
            UpdateAdditionalIdentificationParameter();
            kernel.ServicesManager.ExecuteInternalService("SetCurrentControlParameters");
            // openingTheSavedProject is a one-shot flag. On the first topology application after a
            // project opens, the modified flag is not raised and the opening flag is cleared.
            // Every later application raises it.
            if (!openingTheSavedProject)
            {
                if (systExtraPMPort != null)
                {
                    processParameterModifiedAttribute = systExtraPMPort.GetAttribute(ProcessParameterModifiedAttributePath);
                    if (processParameterModifiedAttribute != null)
                    { processParameterModifiedAttribute.ChangeFrom(this, "true", true); }
                }
            }
            else
                // To reset the flag to false on topology opening of project
                openingTheSavedProject = false;

            // TopologyCreated is set true on each topology application. systExtraPMPort is
            // dereferenced here without a null check.
            IAttribute topologyCreatedAtt = systExtraPMPort.GetAttribute("MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#TopologyCreated");
            if (topologyCreatedAtt != null)
            {
                topologyCreatedAtt.ChangeFrom(this, true);
            }




            UpdateTreeviewNodesStatusForEmbeddedEthernt();

            // Both operands are bool, so the non-short-circuit `&` gives the same result as `&&`.
            // The option-board parameters are reset only when the slot-changed field and this
            // call's slot update are both true.
            if (obSlotChanged & obSlotUpdated)
            {
                ResetOptionBoardParameters();
            }
            // The option-board, cabinet and channel-cabinet parameter groups are refreshed last,
            // after identification and parameter updates have run.
            UpdateOBParameterGroups();
            UpdateCabinetParameterGroups();
            UpdateChannelCabinetParameterGroups();
        }

        /// <summary>
        /// Acts only when the previous card type curValue is 136 and the new driveO3CTValue is not.
        /// For example, 136 then 0 resets the values, while 136 then 136 does nothing. O3SV and the
        /// three SFMPWD passwords are then set to 0. Each write uses the null-conditional operator,
        /// so a missing configuration, parameter or attribute is skipped.
        /// </summary>
        private void ResetSMVersionPwdIfOB3Removed(long curValue, ushort driveO3CTValue)
        {
            if (curValue.Equals(136L)
                && !driveO3CTValue.Equals((ushort)136))
            {
                //Reset to default value 
                if (ramConfiguration != null)
                {
                    IExtendedAttribute smVersionAtt = ramConfiguration.GetParameter("O3SV")?.GetAttribute(AttributeValue);
                    smVersionAtt?.ChangeFrom(this, 0, true);
                }

                IConfiguration safetyPwdConfig = deviceModel?.GetConfiguration("SafetyPwdConf");
                if (safetyPwdConfig != null)
                {
                    IExtendedAttribute pasawordAAtt = safetyPwdConfig.GetParameter("SFMPWDA")?.GetAttribute(AttributeValue);
                    pasawordAAtt?.ChangeFrom(this, 0, true);

                    IExtendedAttribute pasawordBAtt = safetyPwdConfig.GetParameter("SFMPWDB")?.GetAttribute(AttributeValue);
                    pasawordBAtt?.ChangeFrom(this, 0, true);

                    IExtendedAttribute pasawordCAtt = safetyPwdConfig.GetParameter("SFMPWDC")?.GetAttribute(AttributeValue);
                    pasawordCAtt?.ChangeFrom(this, 0, true);
                }
            }
        }
        #endregion
    }
}
