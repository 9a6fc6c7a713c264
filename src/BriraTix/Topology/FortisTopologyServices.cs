/*
 * Customizes topology updates for a drive system device by editing the load and unload maps before
 * the base update runs, and by restoring saved values after it. BeforeTopologyUpdate adds
 * "Powerlink" to the OB1 name's supported values for the Current, Temp and New slots. On first
 * load it swaps an EtherNet OB1 module for a None module and forces in the drive services module
 * when none is requested. When switching between standard and expert mode, it queues the OB1, OB2,
 * MCE and service modules to be unloaded and reloaded. It also saves three Current OB3 values for
 * card type 136, and AfterTopologyUpdate copies them into the New OB3 configuration, so the three
 * fields carry state from the first override to the second.
 */
using ArchitectureLayer.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ParametersManager.Valorizations.Attributes;
using RENLAVO.SysDev.Architecture;
using RENLAVO.SysDev.System;
using ParametersManager.Valorizations.Configurations;

namespace BriraTix.Topology
{
    class FortisTopologyServices : TopologyService
    {
        /// <summary>
        /// The service owner, cast in the constructor; every override reads and writes parameters
        /// through its ParametersManager.
        /// </summary>
        private readonly SystemDeviceBrick systemDevice;

        /// <summary>
        /// Added at most once, because AddRequiredOptioncard checks Contains before adding, so
        /// repeated updates leave a single entry.
        /// </summary>
        private const string Powerlink = "Powerlink";
        /// <summary>
        /// The {0} takes the slot suffix: "Temp" gives
        /// MDL#Topology|CFG#OB1_Temp|PRM#OB1_Identification|ATB#OB1_Name.
        /// </summary>
        private const string OPTION_BOARD1_ITEMS_PATH = @"MDL#Topology|CFG#OB1_{0}|PRM#OB1_Identification|ATB#OB1_Name";

        /// <summary>
        /// These three hold the Current OB3 values read in BeforeTopologyUpdate until
        /// AfterTopologyUpdate writes them to New. They stay empty when the Current card type is
        /// not 136, and are cleared at the start of each update.
        /// </summary>
        private string ob3CurrSmVersionAttrVal = string.Empty;
        private string ob3CurrSmDtmPwdAttrVal = string.Empty;
        private string ob3CurrSmDtmDrvPwdAttrVal = string.Empty;

        public FortisTopologyServices (IServiceOwner serviceOwner)
            : base(serviceOwner)
        {
            // A direct cast, so an owner that is not a SystemDeviceBrick throws
            // InvalidCastException during construction.
            systemDevice = (SystemDeviceBrick)serviceOwner;
        }

        protected override void BeforeTopologyUpdate(Dictionary<string, string> devicesToBeUnloaded, Dictionary<string, string> devicesToBeLoaded)
        {
            // Cleared first so values saved by an earlier update are never written back when this
            // update finds no type-136 card.
            ob3CurrSmVersionAttrVal = string.Empty;
            ob3CurrSmDtmPwdAttrVal = string.Empty;
            ob3CurrSmDtmDrvPwdAttrVal = string.Empty;
            // A null load map skips the Powerlink, OB1, OB3 and Services steps, but the
            // mode-change block below still runs and can still fill the unload map.
            if (devicesToBeLoaded!=null)
            {
                AddRequiredOptioncard("Current");
                AddRequiredOptioncard("Temp");
                AddRequiredOptioncard("New");

                string ob1ModulePath = string.Empty;
                // TryGetValue sets ob1ModulePath to null when the key is absent, and the
                // IsNullOrEmpty check below treats that as no OB1 module.
                devicesToBeLoaded.TryGetValue("DEV#Drive$DEV#OB1", out ob1ModulePath);
                // OB1 is replaced only on first load, before the topology is initialized, and only
                // when the requested OB1 path contains "EtherNet" (a case-sensitive match).
                if (!string.IsNullOrEmpty(ob1ModulePath)&& ob1ModulePath.Contains("EtherNet") && !string.IsNullOrEmpty(ob1ModulePath) && devicesToBeLoaded.Count != 0 && !systemDevice.IsTopologyInitialized)
                {
                    IAttribute attributeTemp = systemDevice.ParametersManager.GetAttribute("MDL#Topology|CFG#Drive_Temp|CFG#OB1_Temp|ATB#DeviceModuleToLoad");
                    IAttribute attributeCurrent = systemDevice.ParametersManager.GetAttribute("MDL#Topology|CFG#Drive_Current|CFG#OB1_Current|ATB#DeviceModuleToLoad");
                    IAttribute attributeNew = systemDevice.ParametersManager.GetAttribute("MDL#Topology|CFG#Drive_New|CFG#OB1_New|ATB#DeviceModuleToLoad");

                    // The three DeviceModuleToLoad attributes are changed only if all of them
                    // resolve; if any is missing, none is changed, but the map entry below is
                    // still overwritten.
                    if (attributeTemp != null && attributeCurrent != null && attributeNew != null)
                    {
                        string value = @"data\None.v1";
                        List<string> dllDeviceModuleToValues = new List<string>() { value };
                        attributeTemp.ChangeFrom(this, dllDeviceModuleToValues, true);
                        attributeCurrent.ChangeFrom(this, dllDeviceModuleToValues, true);
                        attributeNew.ChangeFrom(this, dllDeviceModuleToValues, true);
                    }
                    // Setting by key replaces the requested EtherNet module, so the base update
                    // loads the None module for OB1.
                    devicesToBeLoaded["DEV#Drive$DEV#OB1"] = @"data\None.v1";
                }


                // Saves the Current OB3 safety values before the update replaces them. Card type
                // "136" is the only case handled, and a missing attribute leaves that saved
                // value empty.
                IConfiguration ob3CurrentConfiguration = systemDevice.ParametersManager.GetElement("MDL#Topology|CFG#System_Current|CFG#Drive_Current|CFG#OB3_Current") as IConfiguration;
                if (ob3CurrentConfiguration != null)
                {
                    // The null-conditional calls yield null when the parameter or attribute is
                    // missing, and the IsNullOrEmpty check below then skips saving.
                    string ob3CardTypeValue = ob3CurrentConfiguration.GetParameter("OB3_Identification")?.GetAttribute("OB3_CardType")?.AsString();
                    if (!string.IsNullOrEmpty(ob3CardTypeValue) && ob3CardTypeValue.Equals("136"))
                    {
                        IAttribute sMVersionAttribute = systemDevice.ParametersManager.GetAttribute("MDL#Topology|CFG#System_Current|CFG#Drive_Current|CFG#OB3_Current|PRM#OB3_Identification|ATB#OB3_SM_Version");
                        IAttribute dtmPwdAttribute = systemDevice.ParametersManager.GetAttribute("MDL#Topology|CFG#System_Current|CFG#Drive_Current|CFG#OB3_Current|PRM#OB3_Identification|ATB#OB3_SM_DTM_PWD");
                        IAttribute drvPwdAttribute = systemDevice.ParametersManager.GetAttribute("MDL#Topology|CFG#System_Current|CFG#Drive_Current|CFG#OB3_Current|PRM#OB3_Identification|ATB#OB3_SM_DTM_DRV_PWD");

                        // Each value is saved independently, so one missing attribute leaves only
                        // its own field empty.
                        if (sMVersionAttribute != null)
                        {
                            ob3CurrSmVersionAttrVal = sMVersionAttribute.AsString();
                        }

                        if (dtmPwdAttribute != null)
                        {
                            ob3CurrSmDtmPwdAttrVal = dtmPwdAttribute.AsString();
                        }

                        if (drvPwdAttribute != null)
                        {
                            ob3CurrSmDtmDrvPwdAttrVal = drvPwdAttribute.AsString();
                        }
                    }
                }

                string servicesModulePath = string.Empty;
                // An absent key leaves servicesModulePath null, which counts as no Services module
                // requested.
                devicesToBeLoaded.TryGetValue("DEV#Drive$DEV#Services", out servicesModulePath);
                // With no Services module requested during first load, the drive services module
                // is forced in and its loaded flag is set to YES. The entry is set by key, so it
                // is added when missing and overwritten when present with an empty value.
                if (string.IsNullOrEmpty(servicesModulePath) && devicesToBeLoaded.Count != 0 && !systemDevice.IsTopologyInitialized)
                {
                    //Setting service module flag to MDL#Topology | CFG#System_Temp | CFG#Drive_Temp | CFG#Services_Temp | PRM#Services_Identification | ATB#Services_ServiceModuleLoaded to YES.
                    if (systemDevice != null)
                    {
                        // The YES flag is written only in the Temp configuration, while the module
                        // path below goes to all three.
                        IAttribute attributeServiceModuleLoadFlag = systemDevice.ParametersManager.GetAttribute("MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|CFG#Services_Temp|PRM#Services_Identification|ATB#Services_ServiceModuleLoaded");
                        if (attributeServiceModuleLoadFlag != null)
                        {
                            attributeServiceModuleLoadFlag.ChangeFrom(this, "YES", true);
                        }

                        IAttribute attributeTemp = systemDevice.ParametersManager.GetAttribute("MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|CFG#Services_Temp|ATB#DeviceModuleToLoad");
                        IAttribute attributeCurrent = systemDevice.ParametersManager.GetAttribute("MDL#Topology|CFG#System_Current|CFG#Drive_Current|CFG#Services_Current|ATB#DeviceModuleToLoad");
                        IAttribute attributeNew = systemDevice.ParametersManager.GetAttribute("MDL#Topology|CFG#System_New|CFG#Drive_New|CFG#Services_New|ATB#DeviceModuleToLoad");

                        // Same rule as for OB1: the three attributes receive the path only if
                        // every one of them resolves.
                        if (attributeTemp != null && attributeCurrent != null && attributeNew != null)
                        {
                            string value = @"data\DriveServicesModule";
                            List<string> dllDeviceModuleToValues = new List<string>() { value };
                            attributeTemp.ChangeFrom(this, dllDeviceModuleToValues, true);
                            attributeCurrent.ChangeFrom(this, dllDeviceModuleToValues, true);
                            attributeNew.ChangeFrom(this, dllDeviceModuleToValues, true);
                        }
                    }

                    devicesToBeLoaded["DEV#Drive$DEV#Services"] = @"data\DriveServicesModule";
                }
            }
            // Runs whether or not the load map was null. It queues modules to unload and then
            // reload, using names read from the Temp configuration.
            if(systemDevice.ModeChangingBetweenStandardAndExpert)
            {
                // These stay empty when their attribute is missing. OB1 and OB2 are then still
                // queued with an empty name, while MCE is queued only when its name is nonempty.
                string MCIModuleName = string.Empty;
                string CIModuleName = string.Empty;
                string OB4ModuleName = string.Empty;
                string DriveServicesModulePath = @"data\DriveServicesModule";
                string APMSE_HServicesModulePath = @"data\DriveAPMSEModule";
                string APMSE_LHServicesModulePath = @"data\DriveAPMSE_LH_Module";
                string AfeHServicesModulePath = @"data\DriveAfeModule";
                string BUHServicesModulePath = @"data\DriveBUModule";
                // Unloading the MCI and CI by name instead of path
                IAttribute currMCIAttri = systemDevice.ParametersManager.GetAttribute("MDL#Topology|CFG#Drive_Temp|CFG#OB1_Temp|ATB#DeviceModuleToLoad");
                if(currMCIAttri != null)
                {
                    // The stored value may carry braces, which are stripped; for example "{abc}"
                    // becomes "abc".
                    MCIModuleName = GetModuleName(currMCIAttri.AsString());
                }
                IAttribute currCIAttri = systemDevice.ParametersManager.GetAttribute("MDL#Topology|CFG#Drive_Temp|CFG#OB2_Temp|ATB#DeviceModuleToLoad");
                if (currCIAttri != null)
                {
                    CIModuleName = GetModuleName(currCIAttri.AsString());
                }
                IAttribute OB4HwAttri = systemDevice.ParametersManager.GetAttribute("MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|CFG#MCE_Temp|ATB#DeviceModuleToLoad");
                if (OB4HwAttri != null)
                {
                    OB4ModuleName = GetModuleName(OB4HwAttri.AsString());
                }
                // Entries are added only when the key is absent, so a module the caller already
                // queued keeps its own value.
                if (devicesToBeUnloaded != null)
                {
                    if(!devicesToBeUnloaded.ContainsKey("DEV#Drive$DEV#OB1"))
                    {
                        devicesToBeUnloaded.Add("DEV#Drive$DEV#OB1", MCIModuleName);
                    }
                    if (!devicesToBeUnloaded.ContainsKey("DEV#Drive$DEV#OB2"))
                    {
                        devicesToBeUnloaded.Add("DEV#Drive$DEV#OB2", CIModuleName);
                    }
                    if (!devicesToBeUnloaded.ContainsKey("DEV#Drive$DEV#MCE") && !string.IsNullOrEmpty(OB4ModuleName))
                    {
                        devicesToBeUnloaded.Add("DEV#Drive$DEV#MCE", OB4ModuleName);
                    }
                    // The Services, APMSE, APMSE_LH, Afe and BU entries use fixed paths rather
                    // than values read from attributes.
                    if (!devicesToBeUnloaded.ContainsKey("DEV#Drive$DEV#Services"))
                    {
                        devicesToBeUnloaded.Add("DEV#Drive$DEV#Services", DriveServicesModulePath);
                    }
                    if(!devicesToBeUnloaded.ContainsKey("DEV#Drive$DEV#APMSEModule"))
                    {
                        devicesToBeUnloaded.Add("DEV#Drive$DEV#APMSEModule", APMSE_HServicesModulePath);
                    }
                    if (!devicesToBeUnloaded.ContainsKey("DEV#Drive$DEV#APMSE_LH_Module"))
                    {
                        devicesToBeUnloaded.Add("DEV#Drive$DEV#APMSE_LH_Module", APMSE_LHServicesModulePath);
                    }
                    if (!devicesToBeUnloaded.ContainsKey("DEV#Drive$DEV#AfeModule"))
                    {
                        devicesToBeUnloaded.Add("DEV#Drive$DEV#AfeModule", AfeHServicesModulePath);
                    }
                    if (!devicesToBeUnloaded.ContainsKey("DEV#Drive$DEV#BUModule"))
                    {
                        devicesToBeUnloaded.Add("DEV#Drive$DEV#BUModule", BUHServicesModulePath);
                    }
                }
                // Only OB1, OB2, MCE and Services are re-queued for loading; the APMSE, APMSE_LH,
                // Afe and BU modules unloaded above are not added here.
                if (devicesToBeLoaded != null)
                {
                    if (!devicesToBeLoaded.ContainsKey("DEV#Drive$DEV#OB1"))
                    {
                        devicesToBeLoaded.Add("DEV#Drive$DEV#OB1", MCIModuleName);
                    }
                    if (!devicesToBeLoaded.ContainsKey("DEV#Drive$DEV#OB2"))
                    {
                        devicesToBeLoaded.Add("DEV#Drive$DEV#OB2", CIModuleName);
                    }
                    if (!devicesToBeLoaded.ContainsKey("DEV#Drive$DEV#MCE") && !string.IsNullOrEmpty(OB4ModuleName))
                    {
                        devicesToBeLoaded.Add("DEV#Drive$DEV#MCE", OB4ModuleName);
                    }
                    if (!devicesToBeLoaded.ContainsKey("DEV#Drive$DEV#Services"))
                    {
                        devicesToBeLoaded.Add("DEV#Drive$DEV#Services", DriveServicesModulePath);
                    }
                }
            }

            // The base update receives both maps as changed above, so all these edits must happen
            // before this call.
            base.BeforeTopologyUpdate(devicesToBeUnloaded, devicesToBeLoaded);
        }

        /// <summary>
        /// Adds Powerlink to the list held by the SupportedValues property of the OB1 name
        /// attribute in the given slot. It calls Add on the list that AsObject returns rather than
        /// changing the attribute, and it returns silently if the device, attribute, property or
        /// list is missing.
        /// </summary>
        private void AddRequiredOptioncard(string optionBoardSlot1Path)
        {
            if (systemDevice != null)
            {
                IExtendedAttribute extendedAttributeCurrent = systemDevice.parametersManager.GetAttribute(string.Format(OPTION_BOARD1_ITEMS_PATH, optionBoardSlot1Path)) as IExtendedAttribute;
                if (extendedAttributeCurrent != null)
                {
                    IAttribute supportedValuesPropertyCurrentAnnexed = (IAttribute)extendedAttributeCurrent.GetProperty("SupportedValues");
                    if (supportedValuesPropertyCurrentAnnexed != null)
                    {
                        // A direct cast, so a property value that is not a List<string> throws
                        // InvalidCastException.
                        List<string> supportedValuesListAnnexed = (List<string>)supportedValuesPropertyCurrentAnnexed.AsObject();
                        if (supportedValuesListAnnexed != null)
                        {
                            if (!supportedValuesListAnnexed.Contains(Powerlink))
                            {
                                supportedValuesListAnnexed.Add(Powerlink);
                            }
                        }
                    }
                }
            }
        }

        protected override void AfterTopologyUpdate(Dictionary<string, string> unloadedDevices, Dictionary<string, string> loadedDevices)
        {
            // Everything depends on the saved DTM_PWD value: if it is empty, none of the three
            // values is written, even a nonempty saved version.
            if (!string.IsNullOrEmpty(ob3CurrSmDtmPwdAttrVal))
            {
                IConfiguration ob3NewConfiguration = systemDevice.ParametersManager.GetElement("MDL#Topology|CFG#System_New|CFG#Drive_New|CFG#OB3_New") as IConfiguration;
                if (ob3NewConfiguration != null)
                {
                    string ob3CardTypeValue = ob3NewConfiguration.GetParameter("OB3_Identification")?.
                        GetAttribute("OB3_CardType")?.AsString();
                    // The New card must also be type 136, so a card changed to another type during
                    // the update receives nothing.
                    if (!string.IsNullOrEmpty(ob3CardTypeValue) && ob3CardTypeValue.Equals("136"))
                    {
                        IAttribute sMVersionAttribute = systemDevice.ParametersManager.GetAttribute("MDL#Topology|CFG#System_New|CFG#Drive_New|CFG#OB3_New|PRM#OB3_Identification|ATB#OB3_SM_Version");
                        IAttribute dtmPwdAttribute = systemDevice.ParametersManager.GetAttribute("MDL#Topology|CFG#System_New|CFG#Drive_New|CFG#OB3_New|PRM#OB3_Identification|ATB#OB3_SM_DTM_PWD");
                        IAttribute drvPwdAttribute = systemDevice.ParametersManager.GetAttribute("MDL#Topology|CFG#System_New|CFG#Drive_New|CFG#OB3_New|PRM#OB3_Identification|ATB#OB3_SM_DTM_DRV_PWD");

                        if (sMVersionAttribute != null)
                        {
                            // The version is written even when the saved value is empty, unlike
                            // the drive value below.
                            sMVersionAttribute.ChangeFromString(this, ob3CurrSmVersionAttrVal, true);
                        }

                        if (dtmPwdAttribute != null)
                        {
                            dtmPwdAttribute.ChangeFromString(this, ob3CurrSmDtmPwdAttrVal, true);
                        }

                        //Setting the Service Mode DTM Drive password only if it is not empty. As the default value is empty for this Attribute, 
                        //we must not set any empty values if the current Service Mode DTM Drive password is empty because that will raise the Preneg Error:
                        //System configuration - Parameter changed connected to option flag (Major)
                        if (drvPwdAttribute != null && !string.IsNullOrEmpty(ob3CurrSmDtmDrvPwdAttrVal))
                        {
                            drvPwdAttribute.ChangeFromString(this, ob3CurrSmDtmDrvPwdAttrVal, true);
                        }
                    }
                }
            }
            // The base step runs only after the New OB3 values have been restored.
            base.AfterTopologyUpdate(unloadedDevices, loadedDevices);
        }

        /// <summary>
        /// Function to get module name with removing braces.
        /// </summary>
        /// <param name="attribValue"> Input string. </param>
        /// <returns>Modified string.</returns>
        private string GetModuleName(string attribValue)
        {
            // Braces are removed anywhere in the string, not just at the ends: "{a}b{c}" gives
            // "abc". A null argument throws NullReferenceException in the foreach.
            StringBuilder newString = new StringBuilder();
            foreach (char c in attribValue)
            {
                switch (c)
                {
                    case '{':
                        continue;
                    case '}':
                        continue;
                    default:
                        newString.Append(c);
                        break;
                }
            }
            return newString.ToString();
        }
    }
}
