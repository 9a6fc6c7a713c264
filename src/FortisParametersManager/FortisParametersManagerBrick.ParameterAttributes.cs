/*
 * Adjusts a drive's parameter model to the hardware actually present and refreshes the
 * per-parameter display data from the Fortis interpreter. Group methods attach or detach cabinet,
 * relay and option-board groups according to identification attributes. Check methods compare live
 * interpreter values against identification values to detect a changed option board or supply
 * reference. Reset methods write factory values back into RAM parameters. UpdateParameters
 * dispatches each mnemonic by interpreter type to a type-specific updater, which fills unit, min,
 * max, range, factory and current value on the matching model parameter.
 */
using System;
using System.Text;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations.Attributes.Enum;
using RENLAVO.SysDev.Architecture;
using System.Collections.Generic;
using CommonParameterTemplates;
using ElvoDor;
using System.Globalization;
using ArchitectureLayer;
using ArchitectureLayer.Services;
using ParametersManager.Valorizations.Attributes.Mixed;
using FortisInterpreter;
using ParametersManager.Valorizations.Model;
using ParametersManager.Tools;


namespace FortisParametersManager
{
    public partial class FortisParametersManagerBrick : ParametersManagerBrick, IAsynchronousServiceLauncher
    {
        /// <summary>
        /// Runs only when the topology attribute reads exactly "1" and a device model is loaded. It
        /// hangs the cabinet function group under "CompleteSettings" and each of the seven
        /// ConfigurationR6x groups under "Relay". Any group that cannot be found is skipped, so
        /// partial models still get whatever groups exist.
        /// </summary>
        private void UpdateCabinetParameterGroups()
        {
            // These group ids match, with a "Configuration" prefix, the relay mnemonics that
            // UpdateChannelCabinetParameterGroups removes when the same attribute is not "1".
            List<string> cabinetRelayGroupList = new List<string> { "ConfigurationR60", "ConfigurationR61", "ConfigurationR62", "ConfigurationR63", "ConfigurationR64", "ConfigurationR65", "ConfigurationR66" };
            // The same attribute is read by UpdateChannelCabinetParameterGroups. With a non-empty
            // value, exactly one of the two methods acts: this one on "1", the other on anything
            // else.
            IAttribute cabinetParamActiveAttribute = systDevicePMPort.GetAttribute("MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_OCCT");
            if (cabinetParamActiveAttribute != null && !string.IsNullOrEmpty(cabinetParamActiveAttribute.AsString()) && cabinetParamActiveAttribute.AsString() == "1" && deviceModel != null)
            {
                IGroup drivePrmSetteing = deviceModel.GetGroup("CompleteSettings");
                IGroup cpmFuncGroup = deviceModel.GetGroup(cabinetGroupId);
                if (drivePrmSetteing != null && cpmFuncGroup != null)
                {
                    drivePrmSetteing.AddSubGroup(cpmFuncGroup);
                }

                IGroup drivePrmRelay = deviceModel.GetGroup("Relay");
                foreach (string item in cabinetRelayGroupList)
                {
                    IGroup cpmRelayGroup = deviceModel.GetGroup(item);
                    if (drivePrmRelay != null && cpmRelayGroup != null)
                    {
                        drivePrmRelay.AddSubGroup(cpmRelayGroup);
                    }
                }
            }
        }

        /// <summary>
        /// This is the counterpart of UpdateCabinetParameterGroups. When the topology attribute is
        /// set but differs from "1", relay mnemonics R60 to R66 are taken out of both the slow and
        /// the fast channel parameter groups. A missing or empty attribute leaves both groups
        /// untouched.
        /// </summary>
        private void UpdateChannelCabinetParameterGroups()
        {
            List<string> cabinetSlowRelayGroupList = new List<string> { "R60", "R61", "R62", "R63", "R64", "R65", "R66" };
            IAttribute cabinetParamActiveAttribute = systDevicePMPort.GetAttribute("MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_OCCT");
            if (cabinetParamActiveAttribute != null && !string.IsNullOrEmpty(cabinetParamActiveAttribute.AsString()) && cabinetParamActiveAttribute.AsString() != "1" && deviceModel != null)
            {
                IGroup slowCpmRelayGroup = deviceModel.GetGroup("SlowSupportedChannelParameters");
                IGroup fastCpmRelayGroup = deviceModel.GetGroup("FastSupportedChannelParameters");
                foreach (string item in cabinetSlowRelayGroupList)
                {
                    slowCpmRelayGroup.RemoveParameter(item);
                    fastCpmRelayGroup.RemoveParameter(item);
                }
            }
        }

        /// <summary>
        /// Keeps only the option-board parameter group that matches the board reference read from
        /// the OB2 identification attribute. The matching group is added under "CompleteSettings"
        /// and the other three candidates are removed. For an unrecognized reference, the name
        /// becomes empty, so no candidate matches and all four groups are removed.
        /// </summary>
        private void UpdateOBParameterGroups()
        {
            if (deviceModel != null)
            {
                string optionBoardParameterGroup = null;
                string obAnalogEncoderGroupName = "AnalogEncoder";
                string obEncoderGroupName = "EncoderConfiguration";
                string obResoverGroupName = "ResolverModule";
                string obHTLEncoderGroupName = "HTLEncoderModule";
                // Lists every group this method manages. A new board type needs both a case below
                // and an entry here, or its group is never removed when another board is fitted.
                List<string> ObParamGrpList = new List<string> { obAnalogEncoderGroupName, obEncoderGroupName, obResoverGroupName, obHTLEncoderGroupName };
                IGroup drivePrmSetteing = deviceModel.GetGroup("CompleteSettings");

                if (drivePrmSetteing != null)
                {
                    string obTypeName = systDevicePMPort.GetAttribute("MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|CFG#OB2_Temp|PRM#OB2_Identification|ATB#OB2_Reference").AsString();
                    // Each known reference selects exactly one group name. The references are
                    // compared verbatim, so any other text, including a missing value, falls to
                    // the default case.
                    switch (obTypeName)
                    {
                        case "VW3A3422":
                            optionBoardParameterGroup = obAnalogEncoderGroupName;
                            break;
                        case "VW3A3420":
                            optionBoardParameterGroup = obEncoderGroupName;
                            break;
                        case "VW3A3423":
                            optionBoardParameterGroup = obResoverGroupName;
                            break;
                        case "VW3A3424":
                            optionBoardParameterGroup = obHTLEncoderGroupName;
                            break;
                        default:
                            {
                                optionBoardParameterGroup = string.Empty;
                                break;
                            }
                    }

                    // The add happens only if the lookup returns a group, so an empty name adds
                    // nothing.
                    IGroup obparamGroup = deviceModel.GetGroup(optionBoardParameterGroup);
                    if (obparamGroup != null)
                    {
                        drivePrmSetteing.AddSubGroup(obparamGroup);
                    }

                    // Removal runs even when nothing was added, so switching boards drops the
                    // previous board's group.
                    foreach (string paramGroup in ObParamGrpList)
                    {
                        // String.Equals here is ordinal. The chosen group is skipped, and the
                        // remaining three are removed by name.
                        if (!paramGroup.Equals(optionBoardParameterGroup))
                        {
                            drivePrmSetteing.RemoveSubGroup(paramGroup); 
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Compares the current interpreter values of O1CT, O2CT and O3CT with the identification
        /// values stored under Drive_O1CT, Drive_O2CT and Drive_O3CT. All three slots are checked
        /// even after an earlier mismatch, so the slot-3 side effect below still runs. The method
        /// returns true if any slot differs.
        /// </summary>
        private bool IsOptionBoardChanged()
        {
            bool obTypeChanged = false;
            long slotAReference = ActiveGP.ps3Interpreter.GetParameterCurrentValue("O1CT");
            // GetIdentificationParameter returns a ushort (see OB3CTID), so the cast widens it
            // without loss before the long comparison.
            long OB1CTID = (long)GetIdentificationParameter("Drive_O1CT");
            if (slotAReference != OB1CTID)
            {
                obTypeChanged = true;
            }

            long slotBReference = ActiveGP.ps3Interpreter.GetParameterCurrentValue("O2CT");
            long OB2CTID = (long)GetIdentificationParameter("Drive_O2CT");
            if (slotBReference != OB2CTID)
            {
                obTypeChanged = true;
            }

            long Slot3Reference = ActiveGP.ps3Interpreter.GetParameterCurrentValue("O3CT");
            ushort OB3CTID = GetIdentificationParameter("Drive_O3CT");
            // A slot-3 mismatch also triggers ResetSMVersionPwdIfOB3Removed, which receives both
            // the live value and the identified value before the flag is set.
            if (Slot3Reference != OB3CTID)
            {
                ResetSMVersionPwdIfOB3Removed(Slot3Reference, OB3CTID);
                obTypeChanged = true;
            }

            return obTypeChanged;
        }

        /// <summary>
        /// Checks slot A alone, using the same O1CT and Drive_O1CT comparison as the first step of
        /// IsOptionBoardChanged, but without touching the other slots or calling any reset.
        /// </summary>
        private bool IsOptionBoardSlotAUpdated()
        {
            bool obTypeChanged = false;
            long slotAReference = ActiveGP.ps3Interpreter.GetParameterCurrentValue("O1CT");
            long OB1CTID = (long)GetIdentificationParameter("Drive_O1CT");
            if (slotAReference != OB1CTID)
            {
                obTypeChanged = true;
            }

            return obTypeChanged;
        }

        /// <summary>
        /// Reports whether the supply-voltage setting (NCV) or its adjustment code (VCAL) in the
        /// interpreter differs from the identification values. Both are always read, and either
        /// mismatch returns true.
        /// </summary>
        private bool IsReferenceChanged()
        {
            bool refChanged = false;
            long supplyVoltageSettingCode = ActiveGP.ps3Interpreter.GetParameterCurrentValue("NCV");
            long supplyVoltageSettingCodeFromDTM = (long)GetIdentificationParameter("Drive_NCV");
            if (supplyVoltageSettingCode != supplyVoltageSettingCodeFromDTM)
            {
                refChanged = true;
            }

            long supplyVoltageAdjustmentCode = ActiveGP.ps3Interpreter.GetParameterCurrentValue("VCAL");
            long supplyVoltageAdjustmentCodeFromDTM = (long)GetIdentificationParameter("Drive_VCAL");
            if (supplyVoltageAdjustmentCode != supplyVoltageAdjustmentCodeFromDTM)
            {
                refChanged = true;
            }

            return refChanged;
        }

        /// <summary>
        /// Writes factory values back into RAM for parameter sets tied to each option-board flag.
        /// The flags are evaluated independently, so several sets can be reset in one call. The
        /// slot B and slot A flags are cleared right after their reset, so a second call does not
        /// reset those parameters again until the flag is set anew.
        /// </summary>
        private void ResetOptionBoardParameters()
        {
            if (obSlotChanged)
            {
                // A one-element list is used so the same manual reset path serves single
                // parameters and groups alike.
                List<string> parametersToResetManually = new List<string> { "ADRC" };
                ResetParametersManually(parametersToResetManually);
            }

            if (obSlotBChanged)
            {
                List<string> parametersToResetManually = new List<string> { "UECP", "UECV", "PGI", "ENC", "ENU", "ENRI", "TOST" };
                ResetParametersManually(parametersToResetManually);
                obSlotBChanged = false;
            }

            if (obSlotAChanged)
            {
                List<string> parametersToResetManually = new List<string> { "OCA1", "OCA2", "OCA3", "OCA4", "OCA5", "OCA6", "OMA1", "OMA2", "OMA3", "OMA4", "OMA5", "OMA6" };
                ResetParametersManually(parametersToResetManually);
                obSlotAChanged = false;
            }
        }

        /// <summary>
        /// Copies the active communication protocol from the extra-data model into both the value
        /// and the factory value of the DriveProtocol parameter. The comparison against
        /// MODBUS_TCP_ID and ETHERNET_IP_ID ignores case. Any other protocol id, or a missing
        /// attribute, leaves both attributes as they were.
        /// </summary>
        private void UpdateCurrentProtocol()
        {
            ParametersManager.Valorizations.Attributes.IExtendedAttribute protocolValueAttribut = deviceModel.GetConfiguration("IOScanningConfiguration").GetParameter("DriveProtocol").GetAttribute(AttributeValue);
            ParametersManager.Valorizations.Attributes.IExtendedAttribute protocolFactoryValueAttribut = deviceModel.GetConfiguration("IOScanningConfiguration").GetParameter("DriveProtocol").GetAttribute(AttributeFactoryvalue);
            if (systExtraPMPort != null)
            {
                ParametersManager.Valorizations.Attributes.IAttribute protocolAttribute = systExtraPMPort.GetAttribute("MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#CurrentCommProtocol");
                if (protocolAttribute != null && protocolValueAttribut != null && protocolFactoryValueAttribut != null)
                {
                    string attributeValue = protocolAttribute.AsString();
                    if (attributeValue.Equals(MODBUS_TCP_ID, StringComparison.InvariantCultureIgnoreCase))
                    {
                        // The value attribute is set from a string, while the factory value
                        // attribute receives the same text through ChangeFrom.
                        protocolValueAttribut.ChangeFromString(this, "Modbus", true);
                        protocolFactoryValueAttribut.ChangeFrom(this, "Modbus", true);
                    }
                    else if (attributeValue.Equals(ETHERNET_IP_ID, StringComparison.InvariantCultureIgnoreCase))
                    {
                        protocolValueAttribut.ChangeFromString(this, "EthernetIP", true);
                        protocolFactoryValueAttribut.ChangeFrom(this, "EthernetIP", true);
                    }
                }
            }
        }

        /// <summary>
        /// For each mnemonic, this method looks up the RAM parameter and its Value attribute by
        /// path and writes the parameter's DisplayedFactoryValue back as a displayed string. For
        /// example, "ADRC" resolves to "MDL#DeviceParameters|CFG#RAM|PRM#ADRC" and
        /// "...|PRM#ADRC|ATB#Value". A null or empty list does nothing. Entries whose parameter,
        /// DeviceParameter cast or Value attribute is missing are skipped silently.
        /// </summary>
        private void ResetParametersManually(List<string> parametersToResetManually)
        {
            if (parametersToResetManually != null && parametersToResetManually.Count > 0)
            {
                string configPath = "MDL#DeviceParameters|CFG#RAM|PRM#";
                foreach (string paramMnemonic in parametersToResetManually)
                {
                    if (dtmDeviceBrick != null)
                    {
                        IParameter param = dtmDeviceBrick.ParametersManager.GetElement(configPath + paramMnemonic) as IParameter;
                        if (param != null)
                        {
                            DeviceParameter castParam = param as DeviceParameter;
                            IAttribute attValue = dtmDeviceBrick.ParametersManager.GetElement(configPath + paramMnemonic + "|ATB#Value") as IAttribute;
                            if (castParam != null && attValue != null)
                            {
                                // The displayed text, not a raw code, is written back. This relies
                                // on DisplayedFactoryValue having been filled earlier by
                                // UpdateParameterFactoryValueAttribute.
                                string newValue = castParam.DisplayedFactoryValue;
                                attValue.ChangeFromDisplayedString(this, newValue, true);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shows or hides five embedded-Ethernet tree menu nodes in the EXTRADATAPM brick. When the
        /// O1CT value attribute reads "ADV", every node's Selectable attribute is set to false.
        /// Otherwise, including when O1CT or ramConfiguration is missing, every node is set to
        /// true.
        /// </summary>
        private void UpdateTreeviewNodesStatusForEmbeddedEthernt()
        {
            bool OBSlotADetected = false;
            if (ramConfiguration != null)
            {
                ParametersManager.Valorizations.Parameters.IParameter paramO1CT = ramConfiguration.GetParameter("O1CT");
                if (paramO1CT != null)
                {
                    ParametersManager.Valorizations.Attributes.IExtendedAttribute valueAttribut = paramO1CT.GetAttribute(AttributeValue);
                    if (valueAttribut != null && valueAttribut.AsString() == "ADV")
                    {
                        OBSlotADetected = true;
                    }
                }
            }
            bool isMenuVisible = !OBSlotADetected;
            List<string> menusPath = new List<string>();

            menusPath.Add("MDL#ExtraDataPM|GRP#ParametersList.TVMenu.EthernetEmbeddedNode|GRP#ParametersList.TVMenu.ProtocolsAndProfiles|ATB#Selectable");
            menusPath.Add("MDL#ExtraDataPM|GRP#ParametersList.TVMenu.EthernetEmbeddedNode|GRP#ParametersList.TVMenu.FastDriveReplacement|ATB#Selectable");
            menusPath.Add("MDL#ExtraDataPM|GRP#ParametersList.TVMenu.EthernetEmbeddedNode|GRP#ParametersList.TVMenu.DNS|ATB#Selectable");
            menusPath.Add("MDL#ExtraDataPM|GRP#ParametersList.TVMenu.EthernetEmbeddedNode|GRP#ParametersList.TVMenu.SNTP|ATB#Selectable");
            menusPath.Add("MDL#ExtraDataPM|GRP#ParametersList.TVMenu.EthernetEmbeddedNode|GRP#ParametersList.TVMenu.SNMP|ATB#Selectable");
            // The menu attributes live in a separate brick obtained from the kernel. If that brick
            // cannot be resolved, no node changes.
            ParametersManager.Architecture.ParametersManagerBrick pmBrickExtraData = kernel.ElementsProvider.GetElement(EXTRADATAPM) as ParametersManager.Architecture.ParametersManagerBrick;
            if (pmBrickExtraData != null)
            {                
                foreach (string menuPath in menusPath)
                {
                    ParametersManager.Valorizations.Attributes.IAttribute attr = pmBrickExtraData.GetElement(menuPath) as ParametersManager.Valorizations.Attributes.IAttribute;
                    if (attr != null)
                    {
                        attr.ChangeFrom(this, isMenuVisible, true);
                    }
                }
            }
        }

        /// <summary>
        /// Processes the given mnemonics in list order, but only while bConsistencyEnabled is true.
        /// Empty mnemonics are skipped. Each other entry goes through UpdateParameter, so one call
        /// may refresh many parameters against the same interpreter.
        /// </summary>
        protected virtual void UpdateParameters(object sender, List<string> listParamsMnemoToUpdate, struct_GP gp)
        {
            if (bConsistencyEnabled)
            {
                foreach (string sMnemo in listParamsMnemoToUpdate)
                {
                    if (!sMnemo.Equals(string.Empty))
                    {
                        UpdateParameter(sender, sMnemo, gp);
                    }
                }
            }
        }

        /// <summary>
        /// Chooses the updater from the interpreter's type for the mnemonic. LIST and MULTILIST
        /// share the enumerate path, and any other type gets no attribute update. In pretreatment
        /// mode, and only when no configuration is loading, a parameter present in the model also
        /// gets its factory value refreshed. It then has its factory value copied into its user
        /// factory value attribute.
        /// </summary>
        protected virtual void UpdateParameter(object sender, string sMnemo, struct_GP gp)
        {
            FortisInterpreter.FortisParameter.enumType iType = gp.ps3Interpreter.getParameterType(sMnemo);

            switch (iType)
            {
                case FortisInterpreter.FortisParameter.enumType.SIMPLE:
                    UpdateSimpleParameterAttributes(sender, sMnemo, gp);
                    break;

                case FortisInterpreter.FortisParameter.enumType.LIST:
                case FortisInterpreter.FortisParameter.enumType.MULTILIST:
                    UpdateEnumerateParameterAttributes(sender, sMnemo, gp);
                    break;

                case FortisInterpreter.FortisParameter.enumType.REG16:
                    UpdateRegisterParameterAttribute(sender, sMnemo, gp);
                    break;

                case FortisInterpreter.FortisParameter.enumType.MIXED:
                    UpdateMixedParameterAttributes(sender, sMnemo, gp);
                    break;

                default:
                    break;
            }

            // Only monitored parameter can be created in DTM pretreatment
            if (isInPretreatmentsMode && gp.dicoParamByMnemo.ContainsKey(sMnemo) && !bAConfIsLoading)
            {
                // The copier is reset first, so attribute pairs registered by an earlier call do
                // not carry over. The source and target are the same parameter, so the copy
                // happens between its own attributes.
                UpdateParameterFactoryValueAttribute(sender, sMnemo, gp.dicoParamByMnemo[sMnemo], gp.ps3Interpreter);
                modelCopier.Reset();
                modelCopier.AddAttributeToCopy(AttributeFactoryvalue, AttributeUserfsvalue);
                if (deviceModel.GetConfiguration(_DEVICE_CONFIG[0]) != null)
                {
                    modelCopier.CopyParameter(gp.dicoParamByMnemo[sMnemo], gp.dicoParamByMnemo[sMnemo]);
                }
            }
        }

        /// <summary>
        /// Allows to update a simple parameter element.
        /// </summary>
        /// <param name="sMnemo"></param>
        protected virtual void UpdateSimpleParameterAttributes(object sender, string sMnemo, struct_GP gp)
        {
            // Unit, min, max and factory values are refreshed for every simple parameter in the
            // model. Range and current value are added only for parameters that are not monitored,
            // are listed as monitored settings, or are IO parameters. "RPF" also gets them. Any
            // other monitored parameter keeps its current value attribute as it is.
            if (gp.dicoParamByMnemo.ContainsKey(sMnemo))
            {
                IParameter parameter = gp.dicoParamByMnemo[sMnemo];

                UpdateParameterUnit(sender, sMnemo, parameter, gp.ps3Interpreter);

                UpdateSimpleParameterMinValueAttribute(sender, sMnemo, parameter, gp.ps3Interpreter);
                UpdateSimpleParameterMaxValueAttribute(sender, sMnemo, parameter, gp.ps3Interpreter);

                UpdateParameterFactoryValueAttributes(sender, sMnemo, parameter, gp.ps3Interpreter);

                if (!monitoredParameters.Contains(sMnemo) || MonitoredSettingsParamList.Contains(sMnemo))
                {
                    UpdateSimpleParameterAttributeRange(sender, sMnemo, parameter, gp.ps3Interpreter);
                    UpdateParameterValueAttribute(sender, sMnemo, parameter, gp.ps3Interpreter);
                }
                else if (ioParameters.Contains(sMnemo))
                {
                    UpdateSimpleParameterAttributeRange(sender, sMnemo, parameter, gp.ps3Interpreter);
                    UpdateParameterValueAttribute(sender, sMnemo, parameter, gp.ps3Interpreter);
                }
                else if (sMnemo == "RPF")
                {
                    // For "RPF", the factory values are computed a second time after the range
                    // update. UpdateParameterValueAttribute then only reformats RPF's displayed
                    // value from its existing attribute.
                    UpdateSimpleParameterAttributeRange(sender, sMnemo, parameter, gp.ps3Interpreter);
                    UpdateParameterFactoryValueAttributes(sender, sMnemo, parameter, gp.ps3Interpreter);
                    UpdateParameterValueAttribute(sender, sMnemo, parameter, gp.ps3Interpreter);
                }
            }
        }

        /// <summary>
        /// Allows to update an enumerable parameter element.
        /// </summary>
        /// <param name="sMnemo"></param>
        protected virtual void UpdateEnumerateParameterAttributes(object sender, string sMnemo, struct_GP gp)
        {
            // This follows the same eligibility rules as simple parameters, with an enumeration
            // range instead of min and max. A monitored parameter that is not in
            // MonitoredSettingsParamList or ioParameters receives only its unit.
            if (gp.dicoParamByMnemo.ContainsKey(sMnemo))
            {
                IParameter parameter = gp.dicoParamByMnemo[sMnemo];

                UpdateParameterUnit(sender, sMnemo, parameter, gp.ps3Interpreter);

                if (!monitoredParameters.Contains(sMnemo) || MonitoredSettingsParamList.Contains(sMnemo))
                {
                    UpdateEnumParameterAttributeRange(sender, sMnemo, parameter, gp.ps3Interpreter);
                    UpdateParameterFactoryValueAttributes(sender, sMnemo, parameter, gp.ps3Interpreter);
                    UpdateParameterValueAttribute(sender, sMnemo, parameter, gp.ps3Interpreter);
                }
                else if (ioParameters.Contains(sMnemo))
                {
                    UpdateEnumParameterAttributeRange(sender, sMnemo, parameter, gp.ps3Interpreter);
                    UpdateParameterFactoryValueAttributes(sender, sMnemo, parameter, gp.ps3Interpreter);
                    UpdateParameterValueAttribute(sender, sMnemo, parameter, gp.ps3Interpreter);
                }
            }
        }

        /// <summary>
        /// Allows to update MLIST parameter element.
        /// </summary>
        /// <param name="sMnemo"></param>
        protected virtual void UpdateMultiListParameterAttribute(object sender, string sMnemo, struct_GP gp)
        {
            // Unlike the enumerate path, eligibility here ignores MonitoredSettingsParamList. Only
            // non-monitored or IO parameters get a value refresh, with no range or factory update.
            if (gp.dicoParamByMnemo.ContainsKey(sMnemo))
            {
                IParameter parameter = gp.dicoParamByMnemo[sMnemo];

                UpdateParameterUnit(sender, sMnemo, parameter, gp.ps3Interpreter);

                if (!monitoredParameters.Contains(sMnemo))
                {
                    UpdateParameterValueAttribute(sender, sMnemo, parameter, gp.ps3Interpreter);
                }
                else if (ioParameters.Contains(sMnemo))
                {
                    UpdateParameterValueAttribute(sender, sMnemo, parameter, gp.ps3Interpreter);
                }
            }
        }

        /// <summary>
        /// Allows to update a mixed parameter.
        /// </summary>
        /// <param name="sMnemo"></param>
        protected virtual void UpdateMixedParameterAttributes(object sender, string sMnemo, struct_GP gp)
        {
            // Mixed parameters combine numeric limits with an enumerated range. Eligible
            // parameters therefore get min, max, mixed range, factory values and the current
            // value, in that order. Eligibility requires being non-monitored or an IO parameter,
            // and MonitoredSettingsParamList is not consulted.
            if (gp.dicoParamByMnemo.ContainsKey(sMnemo))
            {
                IParameter parameter = gp.dicoParamByMnemo[sMnemo];

                UpdateParameterUnit(sender, sMnemo, parameter, gp.ps3Interpreter);

                if (!monitoredParameters.Contains(sMnemo))
                {
                    UpdateSimpleParameterMinValueAttribute(sender, sMnemo, parameter, gp.ps3Interpreter);
                    UpdateSimpleParameterMaxValueAttribute(sender, sMnemo, parameter, gp.ps3Interpreter);
                    UpdateMixedParameterAttributeRange(sender, sMnemo, parameter, gp.ps3Interpreter);
                    UpdateParameterFactoryValueAttributes(sender, sMnemo, parameter, gp.ps3Interpreter);
                    UpdateParameterValueAttribute(sender, sMnemo, parameter, gp.ps3Interpreter);
                }
                else if (ioParameters.Contains(sMnemo))
                {
                    // update value after sw version, device brand, device type and option board scanning
                    UpdateSimpleParameterMinValueAttribute(sender, sMnemo, parameter, gp.ps3Interpreter);
                    UpdateSimpleParameterMaxValueAttribute(sender, sMnemo, parameter, gp.ps3Interpreter);
                    UpdateMixedParameterAttributeRange(sender, sMnemo, parameter, gp.ps3Interpreter);
                    UpdateParameterFactoryValueAttributes(sender, sMnemo, parameter, gp.ps3Interpreter);
                    UpdateParameterValueAttribute(sender, sMnemo, parameter, gp.ps3Interpreter);
                }
            }
        }

        /// <summary>
        /// Allows to update a REG16 parameter.
        /// </summary>
        /// <param name="sMnemo"></param>
        protected virtual void UpdateRegisterParameterAttribute(object sender, string sMnemo, struct_GP gp)
        {
            // REG16 parameters have no range or min/max. Only unit, factory values and the current
            // value are refreshed, and the current value only for non-monitored or IO parameters.
            if (gp.dicoParamByMnemo.ContainsKey(sMnemo))
            {
                IParameter parameter = gp.dicoParamByMnemo[sMnemo];

                UpdateParameterUnit(sender, sMnemo, parameter, gp.ps3Interpreter);

                if (!monitoredParameters.Contains(sMnemo))
                {
                    UpdateParameterFactoryValueAttributes(sender, sMnemo, parameter, gp.ps3Interpreter);
                    UpdateParameterValueAttribute(sender, sMnemo, parameter, gp.ps3Interpreter);
                }
                else if (ioParameters.Contains(sMnemo))
                {
                    // update value after sw version, device brand, device type and option board scanning
                    UpdateParameterFactoryValueAttributes(sender, sMnemo, parameter, gp.ps3Interpreter);
                    UpdateParameterValueAttribute(sender, sMnemo, parameter, gp.ps3Interpreter);
                }
            }
        }

        /// <summary>
        /// Allows to update the value attribute of a generic parameter.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="sMnemo"></param>
        /// <param name="parameter"></param>
        /// <param name="ps3Interpreter"></param>
        protected virtual void UpdateParameterValueAttribute(object sender, string sMnemo, IParameter parameter, IFortisInterpreter ps3Interpreter)
        {
            // Reads the live value from the interpreter and stores it in Value and, if present,
            // Conf0Value. Display strings are rebuilt only when Value actually changed, because
            // ChangeFrom reports that. VGP and CNFS are never read here. RPF keeps its stored
            // value and only has its displayed text rebuilt.
            IExtendedAttribute valueAttribute = parameter.GetAttribute(AttributeValue);
            IExtendedAttribute conf0valueAttribute = parameter.GetAttribute("Conf0Value");
            if (valueAttribute != null)
            {
                if (sMnemo != "VGP" && sMnemo != "CNFS" && sMnemo != "RPF")
                {
                    long newValue = ps3Interpreter.GetParameterCurrentValue(sMnemo);
                    // If the value is unchanged, UpdateParameterValueProperty and the display text
                    // are skipped, so a repeated refresh costs no UI update.
                    bool attributeChanged = valueAttribute.ChangeFrom(sender, newValue, true);
                    if (conf0valueAttribute != null)
                    {
                        // Conf0Value is written whether or not Value changed, keeping the two
                        // attributes in step.
                        conf0valueAttribute.ChangeFrom(sender, newValue, true);
                    }
                    if (attributeChanged)
                    {
                        UpdateParameterValueProperty(parameter);
                        DeviceParameter castedParameter = parameter as DeviceParameter;
                        if (castedParameter != null)
                        {
                            string displayedValue = ps3Interpreter.GetParameterDisplayedValue(sMnemo, newValue);
                            // Enumerated attributes supply their own label, for example the text
                            // for a list code. A mixed attribute whose label is numeric is instead
                            // shown as the interpreter's formatted number followed by the unit.
                            if (valueAttribute is IEnumerableAttribute)
                            {
                                string displayedvalueAttribute = valueAttribute.AsDisplayedValue();
                                if (valueAttribute is AbstractMixedAttribute && IsNumeric(displayedvalueAttribute, sMnemo))
                                {
                                    displayedvalueAttribute = displayedValue + " " + castedParameter.UnitLabel;
                                }

                                castedParameter.DisplayedValue = displayedvalueAttribute;
                                ((BaseDeviceParameter)castedParameter).DisplayedConf0Value = displayedvalueAttribute;
                            }
                            else
                            {
                                // Plain numeric parameters show the interpreter's formatted value
                                // followed by the unit label, separated by one space. The same
                                // text goes into DisplayedConf0Value.
                                castedParameter.DisplayedValue = displayedValue + " " + castedParameter.UnitLabel;
                                ((BaseDeviceParameter)castedParameter).DisplayedConf0Value = displayedValue + " " + castedParameter.UnitLabel;
                            }
                        }
                        else if (parameter is BaseDeviceParameter)
                        {
                            // A BaseDeviceParameter that is not a DeviceParameter only gets its
                            // Conf0 display text, without a unit.
                            BaseDeviceParameter baseCastedParameter = parameter as BaseDeviceParameter;
                            string baseDisplayedValue = ps3Interpreter.GetParameterDisplayedValue(sMnemo, newValue);
                            baseCastedParameter.DisplayedConf0Value = baseDisplayedValue;
                        }
                    }
                }

                else if (sMnemo == "RPF") // When HMI is connected to the LSB drive, the reference attribute must be showed(ConfF0 = ATV340)
                {
                    CommonParameterTemplates.DeviceParameter deviceparameter = parameter as CommonParameterTemplates.DeviceParameter;
                    if (deviceparameter != null)
                    {
                        deviceparameter.DisplayedValue = valueAttribute.AsDisplayedValue() + " " + deviceparameter.UnitLabel;
                        ((BaseDeviceParameter)deviceparameter).DisplayedConf0Value = valueAttribute.AsDisplayedValue() + " " + deviceparameter.UnitLabel;
                    }
                }
            }
        }

        /// <summary>
        /// Update the name of the device from it's configurator
        /// </summary>
        public void UpdateDeviceNameToEnvModel()
        {
            // Nothing is done when the kernel runs as a control interface.
            if ((kernel != null) && (kernel.IsControlInterface))
                return;

            // The name is held in eight 16-bit words read from RAM parameters PAN0 to PAN7. A word
            // stays 0 when ramConfiguration or the attribute is missing, and GetUintToString drops
            // zero bytes, so such words add no characters.
            var nameArray = new ushort[8];

            for (int i = 0; i < 8; i++)
            {
                if (ramConfiguration != null)
                {
                    ParametersManager.Valorizations.Attributes.IAttribute nameWordAttribute = ramConfiguration.GetParameter("PAN" + i).GetAttribute(AttributeValue);
                    if (nameWordAttribute != null)
                        nameArray[i] = (ushort)(nameWordAttribute.AsObject());
                }

            }

            // The decoded name, at most 16 characters, is pushed to the extra-data model's
            // device-name attribute when that port and attribute exist.
            string deviceName = GetUintToString(nameArray);
            if (systExtraPMPort != null)
            {
                IAttribute deviceNameAttribute = systExtraPMPort.GetAttribute(DeviceNameAttributePath);
                if (deviceNameAttribute != null)
                {
                    deviceNameAttribute.ChangeFrom(this, deviceName, true);
                }
            }
        }

        /// <summary>
        /// Converts words to ASCII with the high byte first. BitConverter.GetBytes uses machine
        /// byte order, and on a little-endian machine index 1 is the high byte. For example, 0x4142
        /// yields bytes 0x41 then 0x42, giving "AB". A 0x00 byte is dropped anywhere, not only at
        /// the end. Encoding.ASCII turns bytes above 0x7F into '?'.
        /// </summary>
        private string GetUintToString(ushort[] nameArray)
        {
            List<byte> list = new List<byte>();
            for (int i = 0; i < nameArray.Length; i++)
            {
                byte[] utfArray = BitConverter.GetBytes((Int16)nameArray[i]);
                if (utfArray != null)
                {
                    if (utfArray[1] != 0)
                        list.Add(utfArray[1]);
                    if (utfArray[0] != 0)
                        list.Add(utfArray[0]);
                }
            }

            byte[] bytes = list.ToArray();
            return Encoding.ASCII.GetString(bytes);
        }

        /// <summary>
        /// Allows to update the factory value attribute of a generic parameter.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="sMnemo"></param>
        /// <param name="parameter"></param>
        /// <param name="ps3Interpreter"></param>
        protected virtual void UpdateParameterFactoryValueAttribute(object sender, string sMnemo, IParameter parameter, IFortisInterpreter ps3Interpreter)
        {
            // Sets DisplayedFactoryValue only on DeviceParameter instances. When cgtyAttribute
            // reads "CUS", the interpreter's displayed default is used. Otherwise the
            // OemConf0Value attribute is used, and only when it differs from the interpreter
            // default, so a value equal to the default leaves the previous text untouched.
            CommonParameterTemplates.DeviceParameter casted = parameter as CommonParameterTemplates.DeviceParameter;
            if (casted != null)
            {
                string defaultValue = ps3Interpreter.GetParameterDisplayedDefaultValue(sMnemo);
                if (cgtyAttribute.AsString() == "CUS")
                {
                    IExtendedAttribute valueAttribute = parameter.GetAttribute(AttributeValue);
                    if (valueAttribute != null && valueAttribute is IEnumerableAttribute)
                    {
                        IEnumerableAttribute valueSpecificAttribute = valueAttribute as IEnumerableAttribute;
                        int numericalValue;
                        // For an enumerated default, such as "3", the possible-values map is
                        // searched for the entry whose code is 3. Its key is turned into display
                        // text by the attribute. A default that does not parse as an int leaves
                        // the factory text unchanged.
                        if (int.TryParse(defaultValue, out numericalValue))
                        {
                            Dictionary<string, int> possibleValues = ps3Interpreter.GetParameterPossibleValues(parameter.Id);
                            if (possibleValues != null && possibleValues.ContainsValue(numericalValue))
                            {
                                foreach (KeyValuePair<string, int> valueKey in possibleValues)
                                {
                                    if (valueKey.Value == numericalValue)
                                    {
                                        casted.DisplayedFactoryValue = valueSpecificAttribute.GetDisplayedValueFromCode(valueKey.Key);
                                        break;
                                    }
                                }
                            }
                            else if (valueAttribute != null && valueAttribute is AbstractMixedAttribute)
                            {
                                casted.DisplayedFactoryValue = defaultValue + " " + casted.UnitLabel;
                            }
                        }
                    }
                    else
                    {
                        // handle format setting
                        casted.DisplayedFactoryValue = defaultValue + " " + casted.UnitLabel;
                    }
                }
                else
                {
                    string oemValue = parameter.GetAttributeValue("OemConf0Value");
                    long defaultValueNumeric = ps3Interpreter.GetParameterDefaultValue(sMnemo);
                    if (oemValue != null)
                    {
                        string strOemValue = oemValue;
                        long longOemValue = 0;
                        // NumberStyles.Any with the invariant culture accepts signs, separators
                        // and surrounding spaces. On failure, longOemValue stays 0 and the
                        // listed-code lookup below is skipped.
                        bool convertionSucceed = long.TryParse(strOemValue,
                                          NumberStyles.Any, // Select desired valid number styles.
                                          CultureInfo.InvariantCulture, // Select language-specific provider.
                                          out longOemValue);
                        IEnumerableAttribute valueSpecificAttribute = parameter.GetAttribute(AttributeValue) as IEnumerableAttribute;
                        if (valueSpecificAttribute != null)
                        {
                            Dictionary<string, int> possibleValues = ps3Interpreter.GetParameterPossibleValues(parameter.Id);
                            // When the OEM value is one of the listed codes, strOemValue is
                            // replaced by that code's key. For example, OEM "3" with the entry
                            // {"K3", 3} becomes "K3", which is what GetDisplayedValueFromCode
                            // expects.
                            if (convertionSucceed && possibleValues != null && possibleValues.ContainsValue((int)longOemValue))
                            {
                                //Indentifier value is a listed item => update the string value from its code
                                foreach (KeyValuePair<string, int> valueKey in possibleValues)
                                {
                                    if (valueKey.Value == longOemValue)
                                    {
                                        strOemValue = valueKey.Key;
                                        break;
                                    }
                                }
                            }
                        }

                        // The test compares the string form, possibly a list key, with the
                        // default's invariant numeric text. A listed OEM value is therefore
                        // compared by its key rather than its number.
                        if (strOemValue != defaultValueNumeric.ToString(CultureInfo.InvariantCulture))
                        {
                            if (valueSpecificAttribute != null)
                            {
                                casted.DisplayedFactoryValue = valueSpecificAttribute.GetDisplayedValueFromCode(strOemValue);
                            }
                            else if (ps3Interpreter.ParameterMnemos.Contains(sMnemo))
                            {
                                string transformedValue = ps3Interpreter.TransformRealValueToDisplayedValue(sMnemo, longOemValue);
                                casted.DisplayedFactoryValue = transformedValue + " " + casted.UnitLabel;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Allow to update the factory value attribute of a generic parameter.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="sMnemo"></param>
        /// <param name="parameter"></param>
        /// <param name="ps3Interpreter"></param>
        protected virtual void UpdateParameterUserFactoryValueAttribute(object sender, string sMnemo, IParameter parameter, IFortisInterpreter ps3Interpreter)
        {
            // Fills DisplayedUserFactoryValue. With "CUS", it is always the displayed default plus
            // the unit. Otherwise the text is taken from the Conf1Value attribute, but only when
            // its text differs from the interpreter's numeric default. A missing Conf1Value or a
            // value equal to the default leaves the previous text.
            CommonParameterTemplates.DeviceParameter casted = parameter as CommonParameterTemplates.DeviceParameter;
            if (casted != null)
            {
                long defaultValueNumeric = ps3Interpreter.GetParameterDefaultValue(sMnemo);
                string defaultValue = ps3Interpreter.GetParameterDisplayedDefaultValue(sMnemo);
                if (cgtyAttribute.AsString() == "CUS")
                {
                    casted.DisplayedUserFactoryValue = defaultValue + " " + casted.UnitLabel;
                }
                else
                {
                    IExtendedAttribute conf1valueAttribute = parameter.GetAttribute("Conf1Value");
                    if (conf1valueAttribute != null)
                    {
                        // AsObject().ToString() uses the current culture. The default's text uses
                        // the invariant culture, so the two are compared as produced.
                        string conf1value = conf1valueAttribute.AsObject().ToString();
                        if (conf1value != defaultValueNumeric.ToString(CultureInfo.InvariantCulture))
                        {
                            string tempValue = TransformRealValueToDisplayedValue(conf1valueAttribute, conf1value);
                            casted.DisplayedUserFactoryValue = tempValue + " " + casted.UnitLabel;
                        }
                    }
                }
            }
        }



        /// <summary>
        /// Allows to update the factory and user factory value attribute of a generic parameter.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="sMnemo"></param>
        /// <param name="parameter"></param>
        /// <param name="ps3Interpreter"></param>
        protected virtual void UpdateParameterFactoryValueAttributes(object sender, string sMnemo, IParameter parameter, IFortisInterpreter ps3Interpreter)
        {
            // The factory value is computed before the user factory value. Each reads
            // cgtyAttribute independently, so both follow the same "CUS" rule for one call.
            UpdateParameterFactoryValueAttribute(sender, sMnemo, parameter, ps3Interpreter);
            UpdateParameterUserFactoryValueAttribute(sender, sMnemo, parameter, ps3Interpreter);
        }

        /// <summary>
        /// Allows to update the min value attribute of a simple parameter.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="sMnemo"></param>
        /// <param name="parameter"></param>
        /// <param name="ps3Interpreter"></param>
        protected virtual void UpdateSimpleParameterMinValueAttribute(object sender, string sMnemo, IParameter parameter, IFortisInterpreter ps3Interpreter)
        {
            CommonParameterTemplates.DeviceParameter casted = parameter as CommonParameterTemplates.DeviceParameter;
            if (casted != null)
            {
                // The unit is appended after a single space. The model stores display text here,
                // not a number.
                casted.DisplayedMinValue = ps3Interpreter.GetParameterDisplayedMinValue(sMnemo) + " " + casted.UnitLabel;
            }
        }

        /// <summary>
        /// Allows to update the max value attribute of a simple parameter
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="sMnemo"></param>
        /// <param name="parameter"></param>
        /// <param name="ps3Interpreter"></param>
        protected virtual void UpdateSimpleParameterMaxValueAttribute(object sender, string sMnemo, IParameter parameter, IFortisInterpreter ps3Interpreter)
        {
            CommonParameterTemplates.DeviceParameter casted = parameter as CommonParameterTemplates.DeviceParameter;
            if (casted != null)
            {
                casted.DisplayedMaxValue = ps3Interpreter.GetParameterDisplayedMaxValue(sMnemo) + " " + casted.UnitLabel;
            }
        }

        /// <summary>
        /// Allows to update the range attribute of a simple parameter.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="sMnemo"></param>
        /// <param name="parameter"></param>
        /// <param name="ps3Interpreter"></param>
        protected virtual void UpdateSimpleParameterAttributeRange(object sender, string sMnemo, IParameter parameter, IFortisInterpreter ps3Interpreter)
        {
            // Builds a range string from the interpreter's numeric limits, formatted with the
            // invariant culture so decimals use '.'. For example, min 0 and max 500 give
            // "+[0;500]", passed to UpdateRange on the Value attribute. Nothing is updated when
            // the parameter has no Value attribute.
            string maxValue = ps3Interpreter.GetNumericalParameterMaxValue(sMnemo).ToString(CultureInfo.InvariantCulture);
            string minValue = ps3Interpreter.GetNumericalParameterMinValue(sMnemo).ToString(CultureInfo.InvariantCulture);
            IExtendedAttribute valueAttribute = parameter.GetAttribute(AttributeValue);

            if (valueAttribute != null)
            {
                StringBuilder rangeUpdateString = new StringBuilder();
                rangeUpdateString.Append("+[");
                rangeUpdateString.Append(minValue);
                rangeUpdateString.Append(";");
                rangeUpdateString.Append(maxValue);
                rangeUpdateString.Append("]");
                valueAttribute.UpdateRange(rangeUpdateString.ToString());
            }
        }
    }
}
