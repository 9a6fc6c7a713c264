/*
 * Handles several jobs for the Fortis parameters manager brick: turning consistency on and off,
 * releasing the brick, factory, OEM and preset resets, copying and restoring configurations, and
 * switching parameter sets. Each group parameter record in dicoGpByConfId has its own interpreter
 * and mnemonic maps. Consistency changes on those records happen under LockAccess. Most reset,
 * copy and restore operations call DisableConsistency, run the shared modelCopier, then call
 * EnableConsistency, which pushes the changed values back through UpdateParameters. modelCopier is
 * Reset before each use, so mappings from an earlier call are dropped. UpdatePresetParameter
 * records interpreter values in presetParamValuePair, and UpdatePresetParameterFCSValue reads them
 * back after a factory reset.
 */
using System;
using System.Globalization;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using ArchitectureLayer;
using ArchitectureLayer.Services;
using CommonParametersManager;
using RENLAVO.SysDev.Architecture;
using FortisInterpreter;
using GUIManager;
using ParametersManager.Architecture;
using ParametersManager.Services;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Attributes.Enum;
using ParametersManager.Valorizations.Attributes.Mixed;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Parameters;
using ProtocolsManager.Services;
using CommonDtmShared;
using CommonParameterTemplates;
using System.Reflection;


namespace FortisParametersManager
{
    /// <summary>
    /// Brick which gives access to the devices parameters according to PS3 or FDT description.
    /// </summary>
    public partial class FortisParametersManagerBrick : ParametersManagerBrick, IAsynchronousServiceLauncher
    {
        #region EnableAndDisableConsistency
        /// <summary>
        /// Returns the brick-level consistency flag. The flag is set true when at least one group's
        /// interpreter accepts EnableConsistency. This method never sets it back to false. While
        /// loading is in progress nothing is touched and the current flag is returned as is.
        /// </summary>
        public bool EnableConsistency()
        {
            if (!loadingIsInProgress)
            {
                //only enable consistency for RAM GP (the only one which has a true PS3Interpreter)
                foreach (struct_GP FGp in dicoGpByConfId.Values)
                {
                    // Only groups whose interpreter currently has consistency off are processed. A
                    // second call therefore does no work for groups that are already enabled.
                    if (FGp.ps3Interpreter.ConsistencyDisabled)
                    {
                        lock (LockAccess)
                        {
                            // The refresh and the range-check restore below run only when the
                            // interpreter reports that it enabled consistency. If it fails, that
                            // group's parameters keep range checking off.
                            if (FGp.ps3Interpreter.EnableConsistency())
                            {
                                List<string> paramMnemoList = new List<string>(FGp.ps3Interpreter.GetParametersMnemo());
                                bConsistencyEnabled = true;
                            
                                // The pattern is not anchored, so it matches a P, then 0 or 1,
                                // then two digits anywhere in the mnemonic. For example "P012" and
                                // "P150" match, but "P200" does not because its second character
                                // is 2.
                                Regex PRegex = new Regex("[P][0-1][0-9][0-9]");
                                
                                List<string> P0XXParams = new List<string>();

                                foreach (string paramMnemo in paramMnemoList)
                                {
                                    if (PRegex.IsMatch(paramMnemo))
                                    {
                                        P0XXParams.Add(paramMnemo);
                                    }
                                }

                                //Fix P1-P9 to get the correct FSC after consistency
                                for (int i = paramMnemoList.Count - 1; i >= 0; i--)
                                {
                                    if (P0XXParams.Contains(paramMnemoList[i]))
                                    {
                                        paramMnemoList.RemoveAt(i);
                                        // After each removal the index jumps back to the new last
                                        // element, so the scan restarts from the end. Example: the
                                        // list ACC, P012, P200 becomes ACC, P200, because only
                                        // P012 is in P0XXParams.
                                        i = paramMnemoList.Count - 1;
                                    }
                                }

                                // Refreshes all of the group's parameters except the P0xx/P1xx
                                // ones, so the model picks up values that the interpreter may have
                                // adjusted while enabling consistency.
                                UpdateParameters(this, paramMnemoList, FGp);

                                //re-apply the rangeEnabled flag
                                foreach (KeyValuePair<string, IParameter> paramByMnemo in FGp.dicoParamByMnemo)
                                {
                                    // Monitored parameters keep range checking off unless they are
                                    // also listed in MonitoredSettingsParamList. Every other
                                    // parameter gets range checking back on its value attribute.
                                    if (!monitoredParameters.Contains(paramByMnemo.Key) || MonitoredSettingsParamList.Contains(paramByMnemo.Key))
                                    {
                                        IAttribute attr = paramByMnemo.Value.GetAttribute(AttributeValue);
                                        if (attr != null && attr.Range != null)
                                        {
                                            attr.Range.CheckRangeEnabled = true;
                                        }
                                    }
                                }

                            }
                        }
                    }
                }

                // Any enable call made outside loading ends the parameter-initialisation phase,
                // even if no group needed enabling.
                if (bParameterInitialisationInProgress)
                {
                    bParameterInitialisationInProgress = false;
                }
            }
            return bConsistencyEnabled;
        }

        /// <summary>
        /// Returns true when every interpreter that still had consistency on accepted the disable.
        /// While loading is in progress it returns true immediately and changes nothing, including
        /// the range-check flags.
        /// </summary>
        public bool DisableConsistency()
        {
            bool bReturn = true;

            if (loadingIsInProgress)
            {
                return bReturn;
            }
            //only disable consistency for RAM GP (the only one which has a true PS3Interpreter)
            foreach (struct_GP FGp in dicoGpByConfId.Values)
            {
                lock (LockAccess)
                {
                    if (!FGp.ps3Interpreter.ConsistencyDisabled)
                    {
                        // The &= keeps a single failure: once any interpreter refuses, the overall
                        // result stays false for the remaining groups.
                        bReturn &= FGp.ps3Interpreter.DisableConsistency();
                    }
                }

                // This runs outside the lock and for every group, even those already disabled.
                // Every parameter with a ranged value attribute stops range checking.
                foreach (KeyValuePair<string, IParameter> paramByMnemo in FGp.dicoParamByMnemo)
                {
                    IAttribute attr = paramByMnemo.Value.GetAttribute(AttributeValue);
                    if (attr != null && attr.Range != null)
                    {
                        attr.Range.CheckRangeEnabled = false;
                    }
                }
            }
            // The brick flag follows the combined result: a full success marks consistency as
            // disabled, and a partial failure leaves it marked enabled.
            bConsistencyEnabled = !bReturn;
            return bReturn;
        }
        #endregion
        #region Initialisation and Termination
        /// <summary>
        /// Undoes the subscriptions made elsewhere in the brick. The group handlers are removed
        /// only for the names in persistedGroupNames. Each attribute handler is removed only when
        /// its attribute exists. Then each group's interpreter is finalized and its maps are
        /// emptied before the group table itself is cleared, and the base release runs last.
        /// </summary>
        protected override void Releasing()
        {
            //Group subscribtions
            if (deviceModel != null && persistedGroupNames != null)
            {
                foreach (string grp in persistedGroupNames)
                {
                    // Handlers are removed by creating new delegates to the same methods. This
                    // works because delegate removal matches on target and method.
                    IGroup variablegrp = deviceModel.GetGroup(grp);
                    variablegrp.OnParameterAdded -= new ParameterAdded(DeviceModelGroupModified);
                    variablegrp.OnParameterRemoved -= new ParameterRemoved(DeviceModelGroupModified);
                    variablegrp.OnSubGroupAdded -= new SubGroupAdded(DeviceModelSubGroupAddedOrRemoved);
                    variablegrp.OnSubGroupRemoved -= new SubGroupRemoved(DeviceModelSubGroupAddedOrRemoved);
                    variablegrp.OnGroupCleared -= new GroupCleared(DeviceModelGroupCleared);
                }
            }
            if (systemDevice != null)
            {
                // The synchronization attribute handler is removed only inside this block, so it
                // stays attached if systemDevice is null.
                systemDevice.TopologyApplied -= OnTopologyApplied;

                if (synchronizationAtt != null)
                {
                    synchronizationAtt.ValueChanged -= synchronizationAtt_ValueChanged;
                }
            }
            if (kernel != null && kernel.ElementsProvider.ContainsElement("ServiceTool"))
            {
                kernel.ElementsProvider.UnregisterElement("ServiceTool");
            }
            if (editingMode != null)
            {
                editingMode.ValueChanged -= editingMode_ValueChanged;
            }

            if (dtmSyncAttribute != null)
            {
                dtmSyncAttribute.ValueChanged -= dtmSyncAttribute_ValueChanged;
            }

            if (refreshConfigStatusAtb != null)
            {
                refreshConfigStatusAtb.ValueChanged -= refreshConfigStatusAtb_ValueChanged;
            }

            if (_synchroDirectionParamAttribute != null)
            {
                _synchroDirectionParamAttribute.ValueChanged -= FdrEnableServedAttributesValueChanged;
            }
            if (_fdrEnableParamAttribute != null)
            {
                _fdrEnableParamAttribute.ValueChanged -= FdrEnableServedAttributesValueChanged;
            }
            if (fds1ValueAttribute != null)
            {
                fds1ValueAttribute.ValueChanged -= Fds1ValueAttributeOnValueChanged;
            }
            // The FDR0 attribute shares the Fds1ValueAttributeOnValueChanged handler with FDS1.
            // The cnf1, cnf2 and chm attributes likewise share UpdateConfigurationMode.
            if (fdr0ValueAttribute != null)
            {
                fdr0ValueAttribute.ValueChanged -= Fds1ValueAttributeOnValueChanged;
            }
            if (cnfsAttribute != null)
            {
                cnfsAttribute.ValueChanged -= SetActiveConfiguration;
            }
            if (cnf1Attribute != null)
            {
                cnf1Attribute.ValueChanged -= UpdateConfigurationMode;
            }
            if (cnf2Attribute != null)
            {
                cnf2Attribute.ValueChanged -= UpdateConfigurationMode;
            }
            if (chmAttribute != null)
            {
                chmAttribute.ValueChanged -= UpdateConfigurationMode;
            }

            // Each group's interpreter is finalized and its maps cleared under LockAccess, so this
            // does not overlap with EnableConsistency or DisableConsistency touching the same
            // interpreter.
            foreach (struct_GP FGp in dicoGpByConfId.Values)
            {
                lock (LockAccess)
                {
                    FGp.ps3Interpreter.FinalizePam();
                    FGp.dicoParamMnemoByAttValue.Clear();
                    FGp.dicoParamByMnemo.Clear();
                }
            }
            // After this, GpOfRAM is cleared as well. Later calls that enumerate dicoGpByConfId
            // find no groups.
            dicoGpByConfId.Clear();
            GpOfRAM = null;

            if (persistAttribute != null)
            {
                persistAttribute.ValueChanged -= OnPersistAttributeValueChanged;
            }
            if (isPS3FdtAttr != null)
            {
                isPS3FdtAttr.ValueChanged -= OnIsPS3FdtAttributeValueChanged;
            }
            if (_ethernetAdvanceList != null)
            {
                _ethernetAdvanceList.Clear();
            }
            if (_ethernetDeviceParametersList != null)
            {
                _ethernetDeviceParametersList.Clear();
            }

            // The released flag is set before the base release runs.
            m_Released = true;
            base.Releasing();
        }
        #endregion
        #region Parameter Status

        /// <summary>
        /// Check wheter the parameter has mutable or immutable attribute value
        /// </summary>
        /// <param name="attribute"></param>
        /// <returns></returns>
        public bool IsMutableParameter(IAttribute attribute)
        {
            // Looks up the parameter in the RAM configuration by the attribute parent's Id,
            // whatever configuration the given attribute belongs to. It returns false when the
            // attribute, its parent Id, the device model, the parameter or the MutableValue
            // attribute is missing.
            bool isMutable = false;
            if (attribute != null && attribute.Parent.Id != null && deviceModel != null)
            {
                IParameter parameter = deviceModel.GetConfiguration("RAM").GetParameter(attribute.Parent.Id);
                if (parameter != null)
                {
                    IExtendedAttribute mutableattribute = parameter.GetAttribute("MutableValue");
                    // A parameter counts as mutable only when its MutableValue text equals
                    // GatingOff exactly. Any other text gives false.
                    if (mutableattribute != null && mutableattribute.AsString().Equals(GatingOff))
                        isMutable = true;
                }

            }
            return isMutable;
        }
        /// <summary>
        /// Updates the parameter FCS value for preset parameter
        /// </summary>
        void UpdatePresetParameterFCSValue()
        {
            // For each preset parameter, this finds the group that owns its configuration and maps
            // the value attribute to an interpreter mnemonic. It writes either the recorded preset
            // value or the interpreter's own current value back into the interpreter, then
            // refreshes all touched mnemonics on the active group in one UpdateParameters call.
            if (this.deviceModel != null)
            {
                IGroup presetGroup = this.deviceModel.GetGroup(PresetGroupName);
                if (presetGroup != null)
                {
                    List<string> paramIdList = new List<string>();
                    foreach (IParameter presetParameter in presetGroup.GetParameters())
                    {
                        if (presetParameter != null)
                        {
                            IConfiguration conf = presetParameter.Parent as IConfiguration;
                            IExtendedAttribute attValue = presetParameter.GetAttribute(AttributeValue);
                            if (conf != null && attValue != null)
                            {
                                string confID = conf.Id;
                                // The group is picked from the parameter's own configuration Id,
                                // but the final refresh at the end uses ActiveGP.
                                struct_GP dicoGP = this.dicoGpByConfId[confID];
                                if (dicoGP.dicoParamMnemoByAttValue.ContainsKey(attValue))
                                {
                                    IFortisInterpreter ps3Interpreter = dicoGP.ps3Interpreter;
                                    string paramMnemo = dicoGP.dicoParamMnemoByAttValue[attValue];
                                    // A mnemonic the interpreter does not know ends the whole
                                    // method. The UpdateParameters call below is then skipped,
                                    // even for presets already written.
                                    if (!ps3Interpreter.ParameterMnemos.Contains(paramMnemo))
                                        return;
                                    long value;
                                    // When a recorded table exists but lacks this mnemonic,
                                    // TryGetValue leaves value at 0, and 0 is written to the
                                    // interpreter.
                                    if (presetParamValuePair != null)
                                        presetParamValuePair.TryGetValue(paramMnemo, out value);
                                    else
                                        value = ps3Interpreter.GetParameterCurrentValue(paramMnemo);
                                    ps3Interpreter.SetParameterCurrentValue(paramMnemo, value);

                                    paramIdList.Add(paramMnemo);
                                }
                            }
                        }
                    }
                    UpdateParameters(this, paramIdList, this.ActiveGP);
                }
            }
        }
        /// <summary>
        /// Resets to factory setting values.
        /// </summary>
        public void ResetToFactorySetting()
        {
            // The order matters. Consistency is turned off, the interpreter resets to factory
            // values, and EnableConsistency then refreshes the model. Preset values recorded by
            // UpdatePresetParameter are reapplied only after consistency is back on. The
            // configuration mode and the multi-configuration functions are refreshed last.
            factorySettingisInProgress = true;
            DisableConsistency();
            ActiveGP.ps3Interpreter.ResetToFactorySettings();
            EnableConsistency();
            UpdatePresetParameterFCSValue();
            factorySettingisInProgress = false;
            this.UpdateConfigurationMode(this, null);

            EnableDisableMultiConfigFunctions(synchronizationAtt);
        }
        /// <summary>
        /// Clears my menu parameter list
        /// </summary>
        public void ClearMyMenuGroup()
        {
            string myMenuGroupName = "MyMenu";
            if (this.deviceModel != null)
            {
                IGroup myMenuGroup = this.deviceModel.GetGroup(myMenuGroupName);
                if (myMenuGroup != null)
                {
                    myMenuGroup.Clear();
                }
            }
        }

        /// <summary>
        /// Clears the visibility list.
        /// </summary>
        public void ClearVisibilityList()
        {
            // Unhides every hidden parameter in the ProtectableParameterList group. Parameters
            // without a Hidden attribute, or already visible, are left alone.
            string protectedGrpName = "ProtectableParameterList";
            if (this.deviceModel != null)
            {
                IGroup protectedParameterlist = this.deviceModel.GetGroup(protectedGrpName);
                if (protectedParameterlist != null)
                {
                    IList<IParameter> parameterlist = protectedParameterlist.GetParameters();
                    if (parameterlist != null)
                    {
                        foreach (IParameter tempPara in parameterlist)
                        {
                            if (tempPara.GetAttribute("Hidden") != null)
                            {
                                if (tempPara.GetAttribute("Hidden").AsBoolean())
                                {
                                    // The new value is passed as the text "false" rather than a
                                    // boolean.
                                    tempPara.GetAttribute("Hidden").ChangeFrom(this, "false", true);
                                }

                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Executes factory settings for ethernet parameters
        /// </summary>
        public void ExecuteEthernetFCS()
        {
            string ethernetParameterAdvanceGroup = "EthernetParameterAdvancedGroup";
            // deviceModel is used here without a null check, unlike ClearMyMenuGroup and
            // ClearVisibilityList.
            IGroup ethernetConfParameters = this.deviceModel.GetGroup(ethernetParameterAdvanceGroup);

            if (ethernetConfParameters != null)
            {
                foreach (IParameter ethernetConfParameter in ethernetConfParameters.GetParameters())
                {
                    // Resetting inside the loop means each copy maps only the factory value onto
                    // the value attribute for the one parameter being handled.
                    modelCopier.Reset();
                    modelCopier.AddAttributeToCopy(AttributeFactoryvalue, AttributeValue);
                    modelCopier.CopyParameter(ethernetConfParameter, ethernetConfParameter, true);
                    // The modified flags are recomputed right after the copy, so they compare the
                    // new value with the factory value.
                    UpdateEthernetParameterValueProperty(ethernetConfParameter);
                }
            }

        }

        /// <summary>
        /// Updates the ethernet parameter value property.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        public void UpdateEthernetParameterValueProperty(IParameter parameter)
        {
            // Updates three properties of the value attribute. The fs property is true when the
            // displayed value differs from the factory value. The cv property mirrors the
            // attribute's Modified flag. The ex property is true when either holds. Example: a
            // displayed value of "10" with a factory value of "5" and Modified false gives fs
            // true, cv false and ex true.
            IAttribute attrFctScrValue = null;
            IAttribute attrModfied = null;
            IAttribute attrModifiedExp = null;
            bool isEthIPMod = false;

            // parameter is dereferenced here before the later null check on it, so that check
            // never changes the outcome.
            IAttribute attrValue = parameter.GetAttribute(AttributeValue);

            if (attrValue != null)
            {
                string tmpDisplayedValue = attrValue.AsDisplayedValue();
                IExtendedAttribute extAttrValue = attrValue as IExtendedAttribute;
                if (extAttrValue != null)
                {
                    attrFctScrValue = extAttrValue.GetProperty(PropertyModifiedfs);
                    attrModfied = extAttrValue.GetProperty(PropertyModifiedcv);
                    attrModifiedExp = extAttrValue.GetProperty(PropertyModifiedex);
                }
                if (parameter != null)
                {
                    IAttribute factoryValueattribute = parameter.GetAttribute(AttributeFactoryvalue);
                    if (factoryValueattribute != null)
                    {
                        isEthIPMod = IsDifferentFromFactoryValue(factoryValueattribute, tmpDisplayedValue);
                    }
                }
                if (attrFctScrValue != null)
                {
                    attrFctScrValue.ChangeFrom(this, isEthIPMod, true);
                }
                if (attrModfied != null)
                {
                    attrModfied.ChangeFrom(this, attrValue.Modified, true);
                }
                if (attrModifiedExp != null)
                {
                    attrModifiedExp.ChangeFrom(this, attrValue.Modified || isEthIPMod, true);
                }
            }


        }

        /// <summary>
        /// Determines whether [is different from factory value] [the specified attribute].
        /// </summary>
        /// <param name="attribute">The attribute.</param>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        private bool IsDifferentFromFactoryValue(IAttribute attribute, string value)
        {
            bool isDifferent = false;
            // The comparison is on displayed text. An empty or null current value always counts as
            // not different.
            if (attribute != null && !string.IsNullOrEmpty(value))
            {
                isDifferent = attribute.AsDisplayedValue() != value;
            }
            return isDifferent;
        }

        /// <summary>
        /// Factory;s the setting for OEM customization
        /// </summary>
        public void CustomizeOemFactorySettings()
        {
            modelCopier.Reset();
            // The direction is Value into OemConf0Value across the whole RAM configuration.
            // ExecuteOemFactorySettings copies the other way.
            modelCopier.AddAttributeToCopy(AttributeValue, "OemConf0Value");

            modelCopier.CopyConfiguration(ramConfiguration, ramConfiguration);

            foreach (string paramId in ActiveGP.dicoParamByMnemo.Keys)
            {
                // Each parameter of the active group has its factory value attribute recomputed
                // after the OEM snapshot has been taken.
                UpdateParameterFactoryValueAttribute(this, paramId, ActiveGP.dicoParamByMnemo[paramId], ActiveGP.ps3Interpreter);
            }
        }

        /// <summary>
        /// Customizes the zallanex factory settings.
        /// </summary>
        public void CustomizeZallanexFactorySettings()
        {
            // Unlike the OEM variant, no values are copied first. Factory value attributes are
            // only recomputed from the active group's current state.
            foreach (string paramId in ActiveGP.dicoParamByMnemo.Keys)
            {
                UpdateParameterFactoryValueAttribute(this, paramId, ActiveGP.dicoParamByMnemo[paramId], ActiveGP.ps3Interpreter);
            }
        }

        /// <summary>
        /// Execute the factory setting values 
        /// </summary>
        public void ExecuteOemFactorySettings()
        {
            modelCopier.Reset();
            // Restores the values saved by CustomizeOemFactorySettings by copying OemConf0Value
            // back into Value for every RAM parameter.
            modelCopier.AddAttributeToCopy("OemConf0Value", AttributeValue);
            modelCopier.CopyConfiguration(ramConfiguration, ramConfiguration);
        }
        /// <summary>
        /// Factory setting execute to update value in the parameter
        /// </summary>
        public void UpdatePresetParameter()
        {
            // deviceModel is used without a null check. The first Reset is repeated for each
            // parameter inside the loop, so each copy carries only the Conf0Value-to-Value
            // mapping.
            IGroup presetGroup = this.deviceModel.GetGroup(PresetGroupName);
            modelCopier.Reset();
            if (presetGroup != null)
            {
                foreach (IParameter presetParam in presetGroup.GetParameters())
                {
                    modelCopier.Reset();
                    modelCopier.AddAttributeToCopy("Conf0Value", AttributeValue);
                    modelCopier.CopyParameter(presetParam, presetParam);
                }
                //Get The preset attribute value and store in a list
                //After excecuting Factory Setting this value will be applied in parameter value
                GetListofPresetParameters(presetGroup);
            }
        }
        /// <summary>
        /// Builds a new table each call, replacing any previous one, from the RAM interpreter's
        /// current value for each parameter Id in the group. If the group appears twice, the first
        /// value recorded wins. If there is no RAM group, the table stays empty.
        /// ResetToFactorySetting reads it through UpdatePresetParameterFCSValue.
        /// </summary>
        private void GetListofPresetParameters(IGroup group)
        {
            presetParamValuePair = new Dictionary<string, long>();
            foreach (IParameter parameter in group.GetParameters())
            {
                if (dicoGpByConfId.ContainsKey("RAM"))
                {
                    IFortisInterpreter ps3Interpreter = dicoGpByConfId["RAM"].ps3Interpreter;
                    if (ps3Interpreter != null)
                    {
                        long parameterValue = ps3Interpreter.GetParameterCurrentValue(parameter.Id);
                        if (!presetParamValuePair.ContainsKey(parameter.Id))
                        {
                            presetParamValuePair.Add(parameter.Id, parameterValue);
                        }
                    }
                }


            }
        }

        #endregion
        #region Copy Configurations
        /// <summary>
        /// Copies one named attribute into another between two configurations. Parameters in the
        /// MultiConfigExcludedParams group are skipped. Consistency is turned off around the copy,
        /// and EnableConsistency afterwards refreshes the model from the interpreters.
        /// </summary>
        public void CopyConfiguration(string sourceAttribute, string targetAttribute, IConfiguration sourceConf, IConfiguration targetConf)
        {
            DisableConsistency();
            modelCopier.Reset();
            modelCopier.AddAttributeToCopy(sourceAttribute, targetAttribute);

            //exclude the parameters of multiconfig exclude group
            IGroup excludeList = deviceModel.GetGroup("MultiConfigExcludedParams");
            // When the exclude group does not exist, null is assigned here, and the copy then has
            // no group to skip.
            modelCopier.groupToExclude = excludeList;

            modelCopier.CopyConfiguration(sourceConf, targetConf);

            EnableConsistency();
        }
        /// <summary>
        /// Saves the configuration.
        /// </summary>
        /// <param name="targetConfName">Name of the target conf.</param>
        public void CopyConfiguration(string targetConfName)
        {
            // Saves the RAM values into the attribute named by targetConfName on the same RAM
            // parameters. Parameters in SaveRestoreExcludedParams are skipped.
            DisableConsistency();
            modelCopier.Reset();
            modelCopier.AddAttributeToCopy(AttributeValue, targetConfName);
            IGroup excludeList = deviceModel.GetGroup("SaveRestoreExcludedParams");
            modelCopier.groupToExclude = excludeList;
            modelCopier.CopyConfiguration(ramConfiguration, ramConfiguration);
            EnableConsistency();
        }
        /// <summary>
        /// Restores the configuration.
        /// </summary>
        /// <param name="sourceConfName">Name of the source conf.</param>
        public void RestoreConfiguration(string sourceConfName)
        {
            // Copies the attribute named by sourceConfName back into Value across RAM, skipping
            // RestoreExcludeGroup. RestoreConfigurationInProgress is true for the whole copy and
            // the device-name update.
            try
            {
                RestoreConfigurationInProgress = true;
                DisableConsistency();
                modelCopier.Reset();
                IGroup excludeList = deviceModel.GetGroup("RestoreExcludeGroup");
                modelCopier.groupToExclude = excludeList;
                modelCopier.AddAttributeToCopy(sourceConfName, AttributeValue);
                modelCopier.CopyConfiguration(ramConfiguration, ramConfiguration, true);
                UpdateDeviceNameToEnvModel();
                EnableConsistency();
                RestoreConfigurationInProgress = false;
            }
            catch (Exception)
            {
                // On any exception, consistency is turned back on and the progress flag is cleared
                // before rethrowing, so the brick does not stay with consistency off.
                EnableConsistency();
                RestoreConfigurationInProgress = false;
                throw;
            }

        }
        #endregion

        #region CMD and RFC related parameters
        /// <summary>
        /// All four channel states are computed first in every case. They are written to their
        /// attributes only when the synchronization attribute reads SynchronizedYes, otherwise the
        /// attributes keep their previous values.
        /// </summary>
        private void CmdAndRefRelatedParamsUpdate()
        {
            bool isRcbActive = IsChannelActive(rcbAttribute);
            bool isRfcActive = IsChannelActive(rfcAttribute);
            bool isFloActive = IsChannelActive(floAttribute);
            bool isCcsAttribute = IsChannelActive(ccsAttribute);
            if ((synchronizationAtt != null) && (string.Equals(synchronizationAtt.AsString(), SynchronizedYes)))
            {
                CmdAndRefRelatedRcbAttrib.ChangeFrom(this, isRcbActive, true);
                CmdAndRefRelatedRfcAttrib.ChangeFrom(this, isRfcActive, true);
                CmdAndRefRelatedFloAttrib.ChangeFrom(this, isFloActive, true);
                CmdAndRefRelatedCcsAttrib.ChangeFrom(this, isCcsAttribute, true);
            }
        }
        #endregion

        #region Handling of SET-tables
        /// <summary>
        /// Publishes the chosen set as a ushort. Then, for each adxx parameter, it builds the
        /// matching S-table parameter Id and pushes that entry's value to the target parameter.
        /// With no active set, only the published value changes.
        /// </summary>
        private void ActivateParameterSet()
        {
            ParameterSet parSet = GetActiveParameterSet();
            activeParameterSetAttribute.ChangeFrom(this, (ushort)parSet);

            foreach (string adxxParamId in adxxParameterIds)
            {
                // The number comes from the first run of digits in the adxx Id. For example, an Id
                // ending in 05 gives 5, which becomes the two-digit suffix of the S-table Id.
                int adxxParamNumber = GetParameterControlNumber(adxxParamId);

                if (parSet != ParameterSet.None)
                {
                    string sxyzParamId = BuildSxyzParameterId(parSet, adxxParamNumber);
                    UpdateSwitchingParameterOnValueChange(adxxParamId, sxyzParamId);
                }
            }
        }

        /// <summary>
        /// The choice follows a fixed priority and applies only while synchronized. Channel 2 both
        /// assigned and active gives Set3. Otherwise, channel 1 assigned gives Set2 when active and
        /// Set1 when not. Anything else, including channel 2 assigned but inactive with channel 1
        /// unassigned, gives None.
        /// </summary>
        private ParameterSet GetActiveParameterSet()
        {
            ParameterSet activeParameterSet = ParameterSet.None;

            bool isCha1Active = IsChannelActive(cha1Attribute);
            bool isCha2Active = IsChannelActive(cha2Attribute);
            bool isCha1Assigned = IsChannelAssigned(cha1Attribute);
            bool isCha2Assigned = IsChannelAssigned(cha2Attribute);
            if ((synchronizationAtt != null) && (string.Equals(synchronizationAtt.AsString(), SynchronizedYes)))
            {

                if (isCha2Active && isCha2Assigned)
                {
                    activeParameterSet = ParameterSet.Set3;
                }
                else
                    if (isCha1Assigned)
                    {
                        if (isCha1Active)
                            activeParameterSet = ParameterSet.Set2;
                        else
                            activeParameterSet = ParameterSet.Set1;
                    }
            }

            return activeParameterSet;
        }

        /// <summary>
        /// The adxx value holds a Modbus address. The address is looked up in
        /// modbusAddressParameterId to find the parameter to drive, and the S-table entry supplies
        /// the value. Nothing is written if either attribute is missing, the address does not parse
        /// or is not mapped, or the target parameter is not in RAM.
        /// </summary>
        private void UpdateSwitchingParameterOnValueChange(string adxxParameterId, string sxyzParameterId)
        {
            IAttribute sourceAttribute = GetAttributeOfParameterFromRAM(adxxParameterId, AttributeValue);
            IAttribute destinationAttribute = GetAttributeOfParameterFromRAM(sxyzParameterId, AttributeValue);
            if (sourceAttribute != null && destinationAttribute != null)
            {
                int modbusAddress;
                string sourceParameterId;
                if (int.TryParse(sourceAttribute.AsObject().ToString(), NumberStyles.Integer, CultureInfo.InvariantCulture, out modbusAddress))
                {
                    if (modbusAddressParameterId.TryGetValue(modbusAddress, out sourceParameterId))
                    {
                        IAttribute sourceAttributeFDT = GetAttributeOfParameterFromRAM(sourceParameterId, AttributeValue);
                        if (sourceAttributeFDT != null)
                        {
                            object valueToWrite = destinationAttribute.AsObject();
                            object[] result = null;
                            IAttribute switchingParamterValue = null;
                            if (switchingConfiguration != null)
                            {
                                // When a companion parameter named with SwitchingParameterSuffix
                                // exists in the switching configuration, the value is first stored
                                // there. Its displayed form, not the raw S-table value, is then
                                // written to the target.
                                IParameter switchingParamter = switchingConfiguration.GetParameter(sourceParameterId + SwitchingParameterSuffix);
                                if (switchingParamter != null)
                                {
                                    switchingParamterValue = switchingParamter.GetAttribute(AttributeValue);
                                }
                            }

                            if (switchingParamterValue != null)
                            {
                                int parsedValue;

                                // A value that is not an integer ends the method with nothing
                                // written to either parameter.
                                if (!int.TryParse(valueToWrite.ToString(), NumberStyles.Integer, CultureInfo.InvariantCulture, out parsedValue))
                                    return;
                                // A target of type Int16MixedAttribute gets the companion value as
                                // Int16, which truncates integers outside the Int16 range. Other
                                // targets get an int.
                                if (sourceAttributeFDT is Int16MixedAttribute)
                                {
                                    switchingParamterValue.ChangeFrom(this, (Int16)parsedValue);
                                }
                                else
                                {
                                    switchingParamterValue.ChangeFrom(this, parsedValue);
                                }
                                
                                valueToWrite = switchingParamterValue.AsDisplayedValue();
                            }

                            // The parameters manager service sets the displayed value with a UI
                            // refresh. Its first result element, the resulting display text, is
                            // then written in edit mode and sent to the device.
                            result = Kernel.ServicesManager.ExecuteInternalService(ParametersManagerServicesId,
                                                            PMServicesType.SetDisplayedValueWithUIRefresh, sourceAttributeFDT, valueToWrite.ToString());

                            if (result != null && result.Length > 0)
                            {
                                if (result[0] != null)
                                {
                                    string displayValue = result[0].ToString();
                                    WriteEditModeValue(sourceParameterId, displayValue);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Enumeration values keep the full displayed text because it names an enum entry. Other
        /// values lose everything after the first space, so a display of "50.0 Hz" is sent as
        /// "50.0".
        /// </summary>
        private void WriteEditModeValue(string parameterId, string displayValue)
        {
            if (!string.IsNullOrEmpty(parameterId))
            {
                IAttribute attribute = GetAttributeOfParameterFromRAM(parameterId, AttributeValue);
                if (attribute != null)
                {
                    string valueToWrite = string.Empty;
                    if (attribute is IEnumAttribute)
                    {
                        valueToWrite = displayValue;
                    }
                    else
                    {
                        valueToWrite = GetValueWithoutUnit(displayValue);
                    }

                    // Set a value but flagged as 'modified'
                    Kernel.ServicesManager.ExecuteInternalService(ParametersManagerServicesId, PMServicesType.SetDisplayedValueToModified, attribute, valueToWrite);

                    // And write this value to the device
                    Kernel.ServicesManager.ExecuteInternalService(ParametersManagerServicesId, PMServicesType.WriteParameterWithUIRefresh, attribute);
                }
            }
        }
        #endregion

        #region Utilities
        /// <summary>
        /// Returns the text before the first space. Split always returns at least one element, so
        /// texts[0] exists. A leading space yields an empty result, as in " 5 Hz" giving "".
        /// </summary>
        private static string GetValueWithoutUnit(string numericText)
        {
            if (string.IsNullOrEmpty(numericText))
            {
                return string.Empty;
            }

            string value = string.Empty;

            string[] texts = numericText.Split(' ');
            if (texts.Length > 0)
            {
                value = texts[0];
            }

            return value;
        }
        private static int GetParameterControlNumber(string parameterName)
        {
            // Picks the first run of digits. An Id with no digits makes TryParse fail, and 0 is
            // returned.
            Regex regEx = new Regex(@"(?<Index>\d+)", RegexOptions.Compiled);
            string indexText = regEx.Match(parameterName).Groups["Index"].Value;
            int index = 0;
            int.TryParse(indexText, NumberStyles.Integer, CultureInfo.CurrentCulture, out index);

            return index;
        }
        /// <summary>
        /// The set is written as its integer value and the number is padded to two digits. A set
        /// with value 2 and number 5 gives "S205". Numbers of 100 and above are not truncated.
        /// </summary>
        private static string BuildSxyzParameterId(ParameterSet parameterSet, int parameterNumber)
        {
            return string.Format("S{0}{1}", (int)parameterSet, parameterNumber.ToString("d2", CultureInfo.InvariantCulture));
        }
        /// <summary>
        /// Both values are turned from displayed text into raw values by the parameters manager
        /// service before comparing. The result is true only while the motor-running attribute
        /// reads true and both raw values parse as integers. For example, raw values of 500 and 450
        /// give true because 500 &gt;= 450.
        /// </summary>
        private bool FrequencyThresholdExceeded(IAttribute frequencyThresholdAttribute)
        {
            bool retVal = false;

            string currentFrequency = GetRawValueFromDisplayedValue(frhAttribute.AsDisplayedValue(), frhAttribute.Parent.Id);
            string frequencyThreshold = GetRawValueFromDisplayedValue(frequencyThresholdAttribute.AsDisplayedValue(),
                                                                      frequencyThresholdAttribute.Parent.Id);
            int currentFrequencyInt;
            int frequencyThresholdInt;
            if (motorRunningStatus != null && motorRunningStatus.AsBoolean() &&
                int.TryParse(currentFrequency, NumberStyles.Integer, CultureInfo.InvariantCulture, out currentFrequencyInt) &&
                int.TryParse(frequencyThreshold, NumberStyles.Integer, CultureInfo.InvariantCulture, out frequencyThresholdInt))
            {
                retVal = (currentFrequencyInt >= frequencyThresholdInt);
            }

            return retVal;
        }

        /// <summary>
        /// Is frequency threshold active.
        /// </summary>
        /// <param name="code">The frequency threshold code.</param>
        /// <returns>true if active otherwise false</returns>
        private bool IsFRHActive(string code)
        {
            bool retVal = false;

            // Only the codes FTA and F2A map to a threshold attribute, compared exactly and
            // case-sensitively. Any other code is inactive.
            switch (code)
            {
                case "FTA":
                    retVal = FrequencyThresholdExceeded(ftdAttribute);
                    break;
                case "F2A":
                    retVal = FrequencyThresholdExceeded(f2dAttribute);
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// Determines whether [is LI active] [the specified LI name].
        /// </summary>
        /// <param name="liName">Name of the li.</param>
        /// <returns></returns>
        private bool IsLIActive(string liName)
        {
            // The LI code is checked against the text value of the il1r register attribute.
            return IsLIRegisterBitActive(liName, il1rAttribute.AsString());
        }

        /// <summary>
        /// Determines whether [is CMD active] [the specified CMD name].
        /// </summary>
        /// <param name="cmdName">Name of the CMD.</param>
        /// <returns></returns>
        private bool IsCMDActive(string cmdName)
        {
            // Each command variant pairs its code prefix with its own register attribute: CD with
            // cmd, and C1 to C4 with cmd1 to cmd4.
            return IsCommandRegisterBitActive("CD", cmdName, cmdAttribute.AsString());
        }
        private bool IsCMD1Active(string cmdName)
        {
            return IsCommandRegisterBitActive("C1", cmdName, cmd1Attribute.AsString());
        }
        private bool IsCMD2Active(string cmdName)
        {
            return IsCommandRegisterBitActive("C2", cmdName, cmd2Attribute.AsString());
        }
        private bool IsCMD3Active(string cmdName)
        {
            return IsCommandRegisterBitActive("C3", cmdName, cmd3Attribute.AsString());
        }
        private bool IsCMD4Active(string cmdName)
        {
            return IsCommandRegisterBitActive("C4", cmdName, cmd4Attribute.AsString());
        }

        /// <summary>
        /// Determines whether [is channel assigned] [the specified channel attribute].
        /// </summary>
        /// <param name="channelAttribute">The channel attribute.</param>
        /// <returns></returns>
        private bool IsChannelAssigned(IAttribute channelAttribute)
        {
            // Only the code "NO" means unassigned. A parameter that is not an enumeration yields
            // an empty code and therefore counts as assigned.
            string channelValue = channelAttribute.AsDisplayedValue();
            string code = GetCodeOfEnumeration(channelAttribute.Parent.Id, channelValue);
            return !string.Equals(code, "NO");
        }

        /// <summary>
        /// Determines whether [is channel active] [the specified channel attribute].
        /// </summary>
        /// <param name="channelAttribute">The channel attribute.</param>
        /// <returns></returns>
        private bool IsChannelActive(IAttribute channelAttribute)
        {
            // Converts the channel's displayed value to its enumeration code, then dispatches on
            // it. LI codes test input bits, CD and C1 to C4 codes test command register bits, and
            // FTA or F2A test frequency thresholds. The prefix tests ignore case and run in this
            // order. Any other code, or a null code, means inactive.
            string channelValue = channelAttribute.AsDisplayedValue();
            string code = GetCodeOfEnumeration(channelAttribute.Parent.Id, channelValue);
            bool retVal = false;
            if (code != null)
            {
                if (code.StartsWith("LI", StringComparison.OrdinalIgnoreCase))
                {
                    retVal = IsLIActive(code);
                }
                else
                    if (code.StartsWith("CD", StringComparison.OrdinalIgnoreCase))
                    {
                        retVal = IsCMDActive(code);
                    } 
                    else if (code.StartsWith("C1", StringComparison.OrdinalIgnoreCase))
                    {
                        retVal = IsCMD1Active(code);
                    }
                    else 
                    if (code.StartsWith("C2", StringComparison.OrdinalIgnoreCase))
                    {
                        retVal = IsCMD2Active(code);
                    }
                    else 
                    if (code.StartsWith("C3", StringComparison.OrdinalIgnoreCase))
                    {
                        retVal = IsCMD3Active(code);
                    }
                    else 
                    if (code.StartsWith("C4", StringComparison.OrdinalIgnoreCase))
                    {
                        retVal = IsCMD4Active(code);
                    }
                    else
                    if (string.Equals(code, "FTA") ||
                        string.Equals(code, "F2A"))
                    {
                        // FTA and F2A are exact, case-sensitive matches, unlike the prefix tests
                        // above.
                        retVal = IsFRHActive(code);
                    }
            }

            return retVal;
        }
        /// <summary>
        /// Returns an empty string when the RAM parameter is missing or its value attribute is not
        /// enumerable. Otherwise it returns whatever code the attribute gives for the displayed
        /// text.
        /// </summary>
        private string GetCodeOfEnumeration(string parameterId, string displayedValue)
        {
            string code = string.Empty;

            IEnumerableAttribute enumAttribute = GetAttributeOfParameterFromRAM(parameterId, AttributeValue) as IEnumerableAttribute;
            if (enumAttribute != null)
            {
                code = enumAttribute.GetCodeValueFromDisplayedValue(displayedValue);
            }

            return code;
        }
        /// <summary>
        /// Returns an empty string when the parameter is not in RAM, when the displayed value is
        /// empty, or when the service returns no first element.
        /// </summary>
        private string GetRawValueFromDisplayedValue(string displayedValue, string parameterId)
        {
            string rawValue = string.Empty;

            IAttribute attribute = GetAttributeOfParameterFromRAM(parameterId, AttributeValue);
            if (attribute != null && !string.IsNullOrEmpty(displayedValue))
            {
                object[] result = Kernel.ServicesManager.ExecuteInternalService(ParametersManagerServicesId,
                                                                PMServicesType.GetRawValueFromDisplayedValue, attribute,
                                                                displayedValue);
                if (result != null && result.Length > 0)
                {
                    if (result[0] != null)
                    {
                        rawValue = result[0].ToString();
                    }
                }
            }

            return rawValue;
        }
        #endregion
        #region WANDaiphoto
        /// <summary>
        /// Reports the openingTheSavedProject flag without changing it.
        /// </summary>
        public bool IsSavedProject()
        {
            return openingTheSavedProject;
        }
        #endregion
        #region GetAttributeHelper
        /// <summary>
        /// Gets the attribute of parameter from RAM.
        /// </summary>
        /// <param name="parameterId">The parameter ID.</param>
        /// <param name="attributeId">The attribute ID.</param>
        /// <returns></returns>
        protected IAttribute GetAttributeOfParameterFromRAM(string parameterId, string attributeId)
        {
            // Returns null for an empty parameter or attribute Id, a missing RAM configuration, or
            // a parameter not found in RAM. Otherwise it returns whatever GetAttribute gives,
            // which may also be null.
            if (!string.IsNullOrEmpty(parameterId) && !string.IsNullOrEmpty(attributeId) && ramConfiguration != null)
            {
                IParameter parameter;
                if ((parameter = ramConfiguration.GetParameter(parameterId)) != null)
                {
                    return parameter.GetAttribute(attributeId);
                }
            }

            return null;
        }
        /// <summary>
        /// The text after the prefix must parse as an integer, which is then used as an index into
        /// the bits derived from the register text. For example, prefix "CD" with name "CD05" reads
        /// bit 5. A name that does not start with the prefix, or has a non-numeric suffix such as
        /// "CDX", gives false.
        /// </summary>
        private static bool IsCommandRegisterBitActive(string prefix, string name, string currentValue)
        {
            bool retVal = false;

            int bitNumber;

            if (name.StartsWith(prefix, StringComparison.OrdinalIgnoreCase) &&
                  int.TryParse(name.Substring(prefix.Length), NumberStyles.Integer, CultureInfo.InvariantCulture, out bitNumber))
            {
                retVal = GetBits(currentValue)[bitNumber];
            }

            return retVal;
        }
        #endregion
    }
}
