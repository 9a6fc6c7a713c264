/*
 * Builds the catalogue of modules for a drive topology: each TopologyModule pairs a module name,
 * the DeviceModuleToLoad attribute it belongs to, and a TopologyConfiguration made of attribute
 * paths, each listed with the values registered for it. RegisterTopologyData fills the inherited
 * topologyModulesList in a fixed order: twelve drive firmware modules, the three option-board
 * slots, six MCE variants, then the service, AFE, BU and two APM SE modules. It then runs
 * BeforeExecute. Every path comes from string.Format on the templates below, with "Drive" as the
 * outer configuration and a slot or sub-module name as the inner one. BeforeExecute writes "YES"
 * to the services-loaded attribute and fills an empty standard-mode attribute with "NO". These are
 * exactly the values that the service module and every drive version module are registered
 * against.
 */
using System.Collections.Generic;
using System.Globalization;
using RENLAVO.SysDev.Architecture;
using RENLAVO.SysDev.System;
using ParametersManager.Valorizations.Attributes;

namespace BriraTix.Topology
{
    /// <summary>
    /// Fills the topologyModulesList and uses the systemDevice inherited from
    /// GetDevicesModulesToLoad; the constructor only forwards the owning brick to the base class.
    /// </summary>
    public class LanratraGetDeviceModuleToLoad : GetDevicesModulesToLoad
    {
        #region Constant attributes

        private const string PathTmpIdentification = "MDL#Topology|CFG#System_Temp|CFG#{0}_Temp|PRM#{0}_Identification|";

        private const string PathTmpObIdentification = "MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|CFG#{0}_Temp|PRM#{0}_Identification|";

        // Firmware version
        private const string FirmwareVersionSelectedItemPath = "MDL#Topology|CFG#System_Temp|CFG#{0}_Temp|PRM#{0}_Identification|ATB#{0}_VGP";

        /// <summary>
        /// Formatted with "Drive", this yields the same text as IsStandardModePath, so the value
        /// BeforeExecute may write there is the one each DriveVn configuration lists.
        /// </summary>
        private const string StandardModePath = "MDL#Topology|CFG#System_Temp|CFG#{0}_Temp|PRM#{0}_Identification|ATB#{0}_IsStandardMode";

        // Drive Family
        private const string DriveFamilySelectedItemPath = "MDL#Topology|CFG#System_Temp|CFG#{0}_Temp|PRM#{0}_Identification|ATB#{0}_Family";

        // Drive Name
        private const string NameSelectedItemPath = "MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|CFG#{0}_Temp|PRM#{0}_Identification|ATB#{0}_Name";

        // Drive Service Module
        private const string ServiceSelectedItemPath = "MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|CFG#{0}_Temp|PRM#{0}_Identification|ATB#{0}_ServiceModuleLoaded";

        // Standard Drive
        private const string DriveLanratra = "Drive";

        // Id for the board in slot 1
        private const string OptionBoardSlot1Id = "1";

        // Id for the board in slot 2
        private const string OptionBoardSlot2Id = "2";

        // Id for the board in slot 3
        private const string OptionBoardSlot3Id = "3";

        /// <summary>
        /// Slot ids "1", "2" and "3" become the inner configuration names OB1, OB2 and OB3, used
        /// both for the slot's DeviceModuleToLoad path and for its card-type and firmware paths.
        /// </summary>
        private const string OptionBoardPathId = "OB{0}";

        /// <summary>
        /// Inner configuration name shared by the MCE, FSP and APM variants; it selects both their
        /// DeviceModuleToLoad attribute and the MCE_Name attribute their names are registered
        /// against.
        /// </summary>
        private const string McePathId = "MCE";

        // Drive Nera topology path
        private const string DriveNeraPath = "MDL#Topology|CFG#System_Temp|CFG#{0}_Temp|ATB#DeviceModuleToLoad";

        // Option board device to load attribute path
        private const string OptionBoardModuleToLoadAttributePath = "MDL#Topology|CFG#System_Temp|CFG#{0}_Temp|CFG#{1}_Temp|ATB#DeviceModuleToLoad";

        // Attribute which returns the selected card type
        private const string OptionBoardCardTypeAttributePath = "MDL#Topology|CFG#System_Temp|CFG#{0}_Temp|CFG#{1}_Temp|PRM#{1}_Identification|ATB#{1}_CardType";

        // Attribute which returns if the OB is supported by firmware version
        private const string OptionBoardSuppFromDriveFirmwareAttributePath = "MDL#Topology|CFG#System_Temp|CFG#{0}_Temp|CFG#{1}_Temp|PRM#{1}_Identification|ATB#{1}_SupportedFromDriveFirmware";

        // Firmware type index for Drive V1.x
        private const string Drive_V10_VERSION = "0";

        // Firmware type index for Drive V2.x
        private const string Drive_V20_VERSION = "1";

        // Firmware type index for Drive V3.x
        private const string Drive_V30_VERSION = "2";

        // Firmware type index for Drive V4.x
        private const string Drive_V40_VERSION = "3";

        // Firmware type index for Drive V6.x
        private const string Drive_V60_VERSION = "5";

        // Firmware type index for Drive V7.x
        private const string Drive_V70_VERSION = "6";

        //Firmware type index for Drive V8.x
        private const string Drive_V80_VERSION = "7";

        //Firmware type index for Drive V9.x
        private const string Drive_V90_VERSION = "8";

        //Firmware type index for Drive V10.x
        private const string Drive_V100_VERSION = "9";

        //Firmware type index for Drive V11.x
        private const string Drive_V110_VERSION = "10";

        //Firmware type index for Drive V12.x
        private const string Drive_V120_VERSION = "11";

        //Firmware type index for Drive V13.x
        private const string Drive_V130_VERSION = "12";

        /// <summary>
        /// Each text is the only entry in its module's name list, so for example Drive.V2.MCECP is
        /// registered solely against "MCE Compact Drive" on the MCE name path; a changed spelling
        /// here changes what value that module is tied to.
        /// </summary>
        private const string MceCpName = "MCE Compact Drive";
        private const string MceLhName = "MCE Low harmonic drive";
        private const string MceMdName = "MCE Multi Drive";
        private const string FspName = "Floor Standing Drive";
        private const string ApmName = "APM Standard Module";
        private const string ApmLowHarmonic = "APM Low Harmonic";

        /// <summary>
        /// Despite its name, this holds "NO", and it is the single standard-mode value that every
        /// drive version module from V1 to V13 is registered with.
        /// </summary>
        private const string DriveLanratraIsStandardMode = "NO";
        /// <summary>
        /// "YES" is the single value listed for the services, AFE, BU and both APM SE loaded
        /// attributes, and BeforeExecute writes it to the services attribute on every call.
        /// </summary>
        private const string DriveLanratraStandardMode  = "YES";

        /// <summary>
        /// Same text as DriveLanratraIsStandardMode. Changing one without the other would stop a
        /// freshly set mode from matching any drive version module.
        /// </summary>
        private const string ExpertMode="NO";

        /// <summary>
        /// Each template is formatted with its own inner name (AfeModule, BUModule, APMSEModule,
        /// APMSE_LH_Module), and the same name is used for the module's DeviceModuleToLoad path.
        /// For example, AfeModule gives
        /// ...CFG#AfeModule_Temp|PRM#AfeModule_Identification|ATB#AfeModule_AfeModuleLoaded.
        /// </summary>
        private const string AfeSelectedItemPath = "MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|CFG#{0}_Temp|PRM#{0}_Identification|ATB#{0}_AfeModuleLoaded";
        private const string BuSelectedItemPath = "MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|CFG#{0}_Temp|PRM#{0}_Identification|ATB#{0}_BUModuleLoaded";
        private const string ApmSeSelectedItemPath = "MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|CFG#{0}_Temp|PRM#{0}_Identification|ATB#{0}_APMSEModuleLoaded";
        private const string ApmSeLhSelectedItemPath = "MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|CFG#{0}_Temp|PRM#{0}_Identification|ATB#{0}_APMSE_LH_ModuleLoaded";
        
        /// <summary>
        /// This path is looked up through ExtraDataParametersManager, not through ParametersManager
        /// like the topology paths.
        /// </summary>
        private const string SwitchMode = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#SwitchMode";
        /// <summary>
        /// Identical to StandardModePath formatted with "Drive", written out in full because
        /// BeforeExecute uses it without formatting.
        /// </summary>
        private const string IsStandardModePath = "MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_IsStandardMode";

        #endregion

        // Constructor
        public LanratraGetDeviceModuleToLoad(IDeviceBrick serviceOwner)
            : base(serviceOwner)
        {
        }
        #region Generic methods

        /// <summary>
        /// Builds the three parameters of a drive firmware module: the Drive_VGP firmware index,
        /// Drive_IsStandardMode and Drive_Family, each with its list of values. For V2 this gives
        /// VGP ["1"], standard mode ["NO"] and the five families from "Standard" to "MultiDrive".
        /// </summary>
        private IEnumerable<TopologyParameter> DriveVxx(List<string> localDriveNera_VGP, List<string> standardMode, List<string> families)
        {
            List<TopologyParameter> driveParametersList = new List<TopologyParameter>();

            // All three paths sit under CFG#Drive_Temp|PRM#Drive_Identification and differ only in
            // the final ATB name, e.g. ATB#Drive_VGP, ATB#Drive_IsStandardMode and
            // ATB#Drive_Family.
            var drivepath = string.Format(FirmwareVersionSelectedItemPath, DriveLanratra);
            var driveStandardMode = string.Format(StandardModePath, DriveLanratra);
            var driveFamilyPath = string.Format(DriveFamilySelectedItemPath, DriveLanratra);
            
            // The parameters are added in the order firmware, standard mode, family; the returned
            // list is the one wrapped by TopologyConfiguration in RegisterDriveTopologyData.
            driveParametersList.Add(new RENLAVO.SysDev.System.GetDevicesModulesToLoad.TopologyParameter(drivepath, localDriveNera_VGP));
            driveParametersList.Add(new RENLAVO.SysDev.System.GetDevicesModulesToLoad.TopologyParameter(driveStandardMode, standardMode));
            driveParametersList.Add(new RENLAVO.SysDev.System.GetDevicesModulesToLoad.TopologyParameter(driveFamilyPath, families));
           
            return driveParametersList;
        }

        private IEnumerable<TopologyParameter> DriveVxx(List<string> localDriveNera_VGP, List<string> standardMode)
        {
            List<TopologyParameter> driveParametersList = new List<TopologyParameter>();

            var drivepath = string.Format(FirmwareVersionSelectedItemPath, DriveLanratra);
            var driveStandardMode = string.Format(StandardModePath, DriveLanratra);
           
            driveParametersList.Add(new RENLAVO.SysDev.System.GetDevicesModulesToLoad.TopologyParameter(drivepath, localDriveNera_VGP));
            driveParametersList.Add(new RENLAVO.SysDev.System.GetDevicesModulesToLoad.TopologyParameter(driveStandardMode, standardMode));
      
            return driveParametersList;
        }

        /// <summary>
        /// One-parameter configuration on the MCE name path
        /// (...CFG#MCE_Temp|PRM#MCE_Identification|ATB#MCE_Name); all six MCE, FSP and APM variants
        /// use it and differ only in the name string.
        /// </summary>
        private IEnumerable<TopologyParameter> DriveVMCE(List<string> nameList)
        {
            List<TopologyParameter> driveParametersList = new List<TopologyParameter>();

            var drivepath = string.Format(NameSelectedItemPath, McePathId);

            driveParametersList.Add(new RENLAVO.SysDev.System.GetDevicesModulesToLoad.TopologyParameter(drivepath, nameList));

            return driveParametersList;
        }

        /// <summary>
        /// Formatting with "Services" gives exactly the literal path BeforeExecute writes "YES" to,
        /// so the service module's listed value and the written value meet on one attribute.
        /// </summary>
        private IEnumerable<TopologyParameter> DriveService(List<string> nameList)
        {
            List<TopologyParameter> driveParametersList = new List<TopologyParameter>();

            var parampath = string.Format(ServiceSelectedItemPath, "Services");

            driveParametersList.Add(new RENLAVO.SysDev.System.GetDevicesModulesToLoad.TopologyParameter(parampath, nameList));

            return driveParametersList;
        }

        /// <summary>
        /// Same one-parameter shape as DriveService, on the AfeModule loaded flag; the inner name
        /// must equal the one RegisterAfeModuleData uses so that the flag and the
        /// DeviceModuleToLoad attribute share the AfeModule_Temp configuration.
        /// </summary>
        private IEnumerable<TopologyParameter> DriveAfe(List<string> nameList)
        {
            List<TopologyParameter> driveParametersList = new List<TopologyParameter>();

            var parampath = string.Format(AfeSelectedItemPath, "AfeModule");

            driveParametersList.Add(new RENLAVO.SysDev.System.GetDevicesModulesToLoad.TopologyParameter(parampath, nameList));

            return driveParametersList;
        }

        /// <summary>
        /// Same shape for the APM SE loaded flag under APMSEModule_Temp, paired with the first
        /// entry in RegisterApmSeModulesData.
        /// </summary>
        private IEnumerable<TopologyParameter> DriveApmSe(List<string> nameList)
        {
            List<TopologyParameter> driveParametersList = new List<TopologyParameter>();

            var parampath = string.Format(ApmSeSelectedItemPath, "APMSEModule");

            driveParametersList.Add(new RENLAVO.SysDev.System.GetDevicesModulesToLoad.TopologyParameter(parampath, nameList));

            return driveParametersList;
        }

        /// <summary>
        /// Same shape for the low-harmonic APM SE flag under APMSE_LH_Module_Temp, paired with the
        /// second entry in RegisterApmSeModulesData.
        /// </summary>
        private IEnumerable<TopologyParameter> DriveApmSeLh(List<string> nameList)
        {
            List<TopologyParameter> driveParametersList = new List<TopologyParameter>();

            var parampath = string.Format(ApmSeLhSelectedItemPath, "APMSE_LH_Module");

            driveParametersList.Add(new RENLAVO.SysDev.System.GetDevicesModulesToLoad.TopologyParameter(parampath, nameList));

            return driveParametersList;
        }

        /// <summary>
        /// Same shape for the BU loaded flag under BUModule_Temp, paired with RegisterBuModuleData.
        /// </summary>
        private IEnumerable<TopologyParameter> DriveBU(List<string> nameList)
        {
            List<TopologyParameter> driveParametersList = new List<TopologyParameter>();

            var parampath = string.Format(BuSelectedItemPath, "BUModule");

            driveParametersList.Add(new RENLAVO.SysDev.System.GetDevicesModulesToLoad.TopologyParameter(parampath, nameList));

            return driveParametersList;
        }

        #endregion

        #region Drives list

        /// <summary>
        /// V1 is the only version limited to the "Standard" family. V2 to V4 list five families, V6
        /// to V9 add "APMStandard", and V10 to V13 add "APMLowHarmonic".
        /// </summary>
        private IEnumerable<TopologyParameter> DriveV1()
        {
            return DriveVxx(new List<string>{Drive_V10_VERSION}, new List<string>{DriveLanratraIsStandardMode}, new List<string> { "Standard" });
        }

        private IEnumerable<TopologyParameter> DriveV2()
        {
            // The family texts are inline literals, so each version method carries its own copy of
            // the list, and a new family has to be added to every version that should accept it.
            return DriveVxx(new List<string>{Drive_V20_VERSION}, new List<string>{DriveLanratraIsStandardMode}, new List<string> { "Standard","MCECompact","MCELHD","FSP","MultiDrive" });
        }
        
        // Special case DriveV2 MCE Compact
        private IEnumerable<TopologyParameter> DriveV2MCECP()
        {
            // The MCE-style variants are registered separately from the drive versions, against
            // the MCE configuration; none of them carries a firmware or standard-mode parameter.
            return DriveVMCE(new List<string> { MceCpName });
        }

        // Special case DriveV2 MCE Multi Drive
        private IEnumerable<TopologyParameter> DriveV2MCEMultiDrive()
        {
            return DriveVMCE(new List<string> { MceMdName });
        }

        // Special case DriveV2 MCE LH
        private IEnumerable<TopologyParameter> DriveV2MCELH()
        {
            return DriveVMCE(new List<string> { MceLhName });
        }

        // Special case DriveV2 FSP
        private IEnumerable<TopologyParameter> DriveV2FSP()
        {
            return DriveVMCE(new List<string> { FspName });
        }

        // Special case DriveV6 APM Standard
        private IEnumerable<TopologyParameter> DriveV6APM()
        {
            // APM Standard is registered under the same MCE attribute and name path as the
            // compact, low-harmonic, multi-drive and FSP variants, even though the method name
            // ties it to V6.
            return DriveVMCE(new List<string> { ApmName });
        }

        // Special case DriveV10 APM Low Harmonic
        private IEnumerable<TopologyParameter> DriveV10APMLowHarmonic()
        {
            // Like DriveV6APM, this is matched only on the MCE name path with "APM Low Harmonic";
            // the V10 in its name does not appear in its parameters.
            return DriveVMCE(new List<string> { ApmLowHarmonic });
        }

        private IEnumerable<TopologyParameter> DriveV3()
        {
            return DriveVxx(new List<string>{Drive_V30_VERSION}, new List<string>{DriveLanratraIsStandardMode}, new List<string> { "Standard","MCECompact","MCELHD","FSP","MultiDrive" });
        }

        private IEnumerable<TopologyParameter> DriveV4()
        {
            return DriveVxx(new List<string>{Drive_V40_VERSION}, new List<string>{DriveLanratraIsStandardMode}, new List<string> { "Standard","MCECompact","MCELHD","FSP","MultiDrive" });
        }

        /// <summary>
        /// There is no V5 method; index "4" lies between Drive_V40_VERSION "3" and
        /// Drive_V60_VERSION "5", and no drive module lists it.
        /// </summary>
        private IEnumerable<TopologyParameter> DriveV6()
        {
            return DriveVxx(new List<string>{Drive_V60_VERSION}, new List<string>{DriveLanratraIsStandardMode}, new List<string> { "Standard","MCECompact","MCELHD","FSP","MultiDrive","APMStandard" });
        }

        private IEnumerable<TopologyParameter> DriveV7()
        {
            return DriveVxx(new List<string>{Drive_V70_VERSION}, new List<string>{DriveLanratraIsStandardMode}, new List<string> { "Standard","MCECompact","MCELHD","FSP","MultiDrive","APMStandard"});
        }

        private IEnumerable<TopologyParameter> DriveV8()
        {
            return DriveVxx(new List<string>{Drive_V80_VERSION}, new List<string>{DriveLanratraIsStandardMode}, new List<string> { "Standard","MCECompact","MCELHD","FSP","MultiDrive","APMStandard"});
        }
        
         private IEnumerable<TopologyParameter> DriveV9()
        {
            return DriveVxx(new List<string>{Drive_V90_VERSION}, new List<string>{DriveLanratraIsStandardMode}, new List<string> { "Standard","MCECompact","MCELHD","FSP","MultiDrive","APMStandard"});
        }
         
         private IEnumerable<TopologyParameter> DriveV10()
        {
            // From V10 onward, the family list has seven entries, the last being "APMLowHarmonic".
            return DriveVxx(new List<string>{Drive_V100_VERSION}, new List<string>{DriveLanratraIsStandardMode}, new List<string> { "Standard","MCECompact","MCELHD","FSP","MultiDrive","APMStandard", "APMLowHarmonic" });
        }

         private IEnumerable<TopologyParameter> DriveV11()
         {
             return DriveVxx(new List<string> { Drive_V110_VERSION }, new List<string> { DriveLanratraIsStandardMode }, new List<string> { "Standard", "MCECompact", "MCELHD", "FSP", "MultiDrive", "APMStandard", "APMLowHarmonic" });
         }

         private IEnumerable<TopologyParameter> DriveV12()
         {
             return DriveVxx(new List<string> { Drive_V120_VERSION }, new List<string> { DriveLanratraIsStandardMode }, new List<string> { "Standard", "MCECompact", "MCELHD", "FSP", "MultiDrive", "APMStandard", "APMLowHarmonic" });
         }

         private IEnumerable<TopologyParameter> DriveV13()
         {
             return DriveVxx(new List<string> { Drive_V130_VERSION }, new List<string> { DriveLanratraIsStandardMode }, new List<string> { "Standard", "MCECompact", "MCELHD", "FSP", "MultiDrive", "APMStandard", "APMLowHarmonic" });
         }

         /// <summary>
         /// Lists "YES" on the services-loaded path; BeforeExecute writes that same value, so this
         /// entry's parameter is satisfied after BeforeExecute has run with a non-null
         /// systemDevice.
         /// </summary>
         private IEnumerable<TopologyParameter> DriveServiceModule()
         {
             return DriveService(new List<string> { DriveLanratraStandardMode });
         }

         /// <summary>
         /// Lists "YES" on the AfeModule loaded flag; nothing in this class writes that flag.
         /// </summary>
         private IEnumerable<TopologyParameter> DriveAfeModule()
         {
             return DriveAfe(new List<string> { DriveLanratraStandardMode });
         }

         private IEnumerable<TopologyParameter> DriveApmSeModule()
         {
             return DriveApmSe(new List<string> { DriveLanratraStandardMode });
         }

         private IEnumerable<TopologyParameter> DriveApmLhSeModule()
         {
             return DriveApmSeLh(new List<string> { DriveLanratraStandardMode });
         }

         /// <summary>
         /// Lists "YES" on the BU loaded flag; as with AFE and APM SE, the value has to come from
         /// outside this class.
         /// </summary>
         private IEnumerable<TopologyParameter> DriveBuModule()
         {
             return DriveBU(new List<string> { DriveLanratraStandardMode });
         }
        #endregion

        #region Common code

        // At the beginning of execution, the service module is marked as loaded and an empty standard mode is initialized
        public override bool BeforeExecute()
        {
            // Without a systemDevice, nothing is read or written and only the base BeforeExecute
            // runs.
            if (null != systemDevice)
            {
                // All three lookups happen before any write; each may come back null, and every
                // later use is guarded separately.
                var switchMode = systemDevice.ExtraDataParametersManager.GetAttribute(SwitchMode);

                var isStandardMode = systemDevice.ParametersManager.GetAttribute(IsStandardModePath);
                // The literal equals ServiceSelectedItemPath formatted with "Services":
                // ...CFG#Services_Temp|PRM#Services_Identification|ATB#Services_ServiceModuleLoaded.
                var serviceLoadAttribute = systemDevice.ParametersManager.GetAttribute("MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|CFG#Services_Temp|PRM#Services_Identification|ATB#Services_ServiceModuleLoaded");

                if (null != serviceLoadAttribute)
                {
                    // Written on every call, not only when empty, and with the same "YES" that
                    // DriveServiceModule lists for this path.
                    serviceLoadAttribute.ChangeFrom(this, DriveLanratraStandardMode, true);
                }

                // Both the switch-mode and the standard-mode attributes must exist; if either
                // lookup returned null, the standard mode is left untouched.
                if (null != switchMode && null != isStandardMode)
                {
                    var isStdMode = isStandardMode.AsString();
                    // Only an empty value is filled. Text already present, such as "YES", is kept,
                    // so a mode set earlier survives the repeated calls from RegisterTopologyData.
                    if (isStdMode != null && isStdMode == string.Empty)
                    {
                        var mode = switchMode.AsString();

                        if (mode == "EXPERT_ONLY")
                        {
                            isStandardMode.ChangeFrom(this, ExpertMode, true);
                        }
                        else
                        {
                            isStandardMode.ChangeFrom(this, ExpertMode, true);
                        }
                    }
                }
            }

            // The base result is returned unchanged; this override adds only the writes above.
            return base.BeforeExecute();
        }

        /// <summary>
        /// Slots are registered one at a time with ids "1", "2" and "3"; the slot id alone decides
        /// which catalogue a slot gets.
        /// </summary>
        protected override void RegisterTopologyData()
        {
            RegisterDriveTopologyData();

            RegisterOptionBoardTopologyData(OptionBoardSlot1Id);
            RegisterOptionBoardTopologyData(OptionBoardSlot2Id);
            RegisterOptionBoardTopologyData(OptionBoardSlot3Id);

            RegisterMCETopologyData();

            RegisterServicemoduleData();

            RegisterAfeModuleData();

            RegisterBuModuleData();

            RegisterApmSeModulesData();

            // We must call BeforeExecute before loading topology tree view to ensure that
            // option boards are correctly inserted in tree view
            BeforeExecute();
        }

        private void RegisterDriveTopologyData()
        {
            // With "Drive" this gives
            // MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|ATB#DeviceModuleToLoad. InvariantCulture
            // keeps the result independent of the current culture.
            var driveNeraPath = string.Format(CultureInfo.InvariantCulture, DriveNeraPath, DriveLanratra);
            // All twelve versions share one DeviceModuleToLoad path and differ only in their
            // configuration, where the firmware index list is the part unique to each.
            topologyModulesList.Add(new RENLAVO.SysDev.System.GetDevicesModulesToLoad.TopologyModule("Drive.V1", driveNeraPath, new TopologyConfiguration(DriveV1())));
            topologyModulesList.Add(new RENLAVO.SysDev.System.GetDevicesModulesToLoad.TopologyModule("Drive.V2", driveNeraPath, new TopologyConfiguration(DriveV2())));
            topologyModulesList.Add(new RENLAVO.SysDev.System.GetDevicesModulesToLoad.TopologyModule("Drive.V3", driveNeraPath, new TopologyConfiguration(DriveV3())));
            topologyModulesList.Add(new RENLAVO.SysDev.System.GetDevicesModulesToLoad.TopologyModule("Drive.V4", driveNeraPath, new TopologyConfiguration(DriveV4())));
            topologyModulesList.Add(new RENLAVO.SysDev.System.GetDevicesModulesToLoad.TopologyModule("Drive.V6", driveNeraPath, new TopologyConfiguration(DriveV6())));
            topologyModulesList.Add(new RENLAVO.SysDev.System.GetDevicesModulesToLoad.TopologyModule("Drive.V7", driveNeraPath, new TopologyConfiguration(DriveV7())));
            topologyModulesList.Add(new RENLAVO.SysDev.System.GetDevicesModulesToLoad.TopologyModule("Drive.V8", driveNeraPath, new TopologyConfiguration(DriveV8())));
            topologyModulesList.Add(new RENLAVO.SysDev.System.GetDevicesModulesToLoad.TopologyModule("Drive.V9", driveNeraPath, new TopologyConfiguration(DriveV9())));
            topologyModulesList.Add(new RENLAVO.SysDev.System.GetDevicesModulesToLoad.TopologyModule("Drive.V10", driveNeraPath, new TopologyConfiguration(DriveV10())));
            topologyModulesList.Add(new RENLAVO.SysDev.System.GetDevicesModulesToLoad.TopologyModule("Drive.V11", driveNeraPath, new TopologyConfiguration(DriveV11())));
            topologyModulesList.Add(new RENLAVO.SysDev.System.GetDevicesModulesToLoad.TopologyModule("Drive.V12", driveNeraPath, new TopologyConfiguration(DriveV12())));
            topologyModulesList.Add(new RENLAVO.SysDev.System.GetDevicesModulesToLoad.TopologyModule("Drive.V13", driveNeraPath, new TopologyConfiguration(DriveV13())));

        }
        private void RegisterMCETopologyData() {
            // Formatting with no arguments returns "MCE" unchanged; the call only keeps the same
            // pattern as the other registrations.
            var mcePath = string.Format(CultureInfo.InvariantCulture, McePathId);
            // Gives ...CFG#Drive_Temp|CFG#MCE_Temp|ATB#DeviceModuleToLoad, the attribute shared by
            // all six entries below.
            var mcePathAttribute = string.Format(CultureInfo.InvariantCulture, OptionBoardModuleToLoadAttributePath, DriveLanratra, mcePath);
            topologyModulesList.Add(new RENLAVO.SysDev.System.GetDevicesModulesToLoad.TopologyModule("Drive.V2.MCECP", mcePathAttribute, new TopologyConfiguration(DriveV2MCECP())));
            topologyModulesList.Add(new RENLAVO.SysDev.System.GetDevicesModulesToLoad.TopologyModule("Drive.V2.MCELH", mcePathAttribute, new TopologyConfiguration(DriveV2MCELH())));
            topologyModulesList.Add(new RENLAVO.SysDev.System.GetDevicesModulesToLoad.TopologyModule("Drive.V6.APMStd", mcePathAttribute, new TopologyConfiguration(DriveV6APM())));
            topologyModulesList.Add(new RENLAVO.SysDev.System.GetDevicesModulesToLoad.TopologyModule("Drive.V2.FSP", mcePathAttribute, new TopologyConfiguration(DriveV2FSP())));
            topologyModulesList.Add(new RENLAVO.SysDev.System.GetDevicesModulesToLoad.TopologyModule("Drive.V2.MCEMultiDrive", mcePathAttribute, new TopologyConfiguration(DriveV2MCEMultiDrive())));
            topologyModulesList.Add(new RENLAVO.SysDev.System.GetDevicesModulesToLoad.TopologyModule("Drive.V10.APMLowHarmonic", mcePathAttribute, new TopologyConfiguration(DriveV10APMLowHarmonic())));
        }

        private void RegisterServicemoduleData()
        {
            // As with "MCE", this returns "Services" as it is.
            var svcPath = string.Format(CultureInfo.InvariantCulture, "Services");

            // Gives ...CFG#Drive_Temp|CFG#Services_Temp|ATB#DeviceModuleToLoad, under the same
            // Services_Temp configuration as the loaded flag listed in DriveServiceModule.
            var svcPathAttribute = string.Format(CultureInfo.InvariantCulture, OptionBoardModuleToLoadAttributePath, DriveLanratra, svcPath);

            topologyModulesList.Add(new RENLAVO.SysDev.System.GetDevicesModulesToLoad.TopologyModule("DriveServicesModule", svcPathAttribute, new TopologyConfiguration(DriveServiceModule())));

        }

        private void RegisterAfeModuleData()
        {
            var afePath = string.Format(CultureInfo.InvariantCulture, "AfeModule");

            // Gives ...CFG#Drive_Temp|CFG#AfeModule_Temp|ATB#DeviceModuleToLoad.
            var afePathAttribute = string.Format(CultureInfo.InvariantCulture, OptionBoardModuleToLoadAttributePath, DriveLanratra, afePath);

            topologyModulesList.Add(new RENLAVO.SysDev.System.GetDevicesModulesToLoad.TopologyModule("DriveAfeModule", afePathAttribute, new TopologyConfiguration(DriveAfeModule())));
        }
        
        private void RegisterBuModuleData()
        {
            var buPath = string.Format(CultureInfo.InvariantCulture, "BUModule");

            // Gives ...CFG#Drive_Temp|CFG#BUModule_Temp|ATB#DeviceModuleToLoad.
            var buPathAttribute = string.Format(CultureInfo.InvariantCulture, OptionBoardModuleToLoadAttributePath, DriveLanratra, buPath);

            topologyModulesList.Add(new RENLAVO.SysDev.System.GetDevicesModulesToLoad.TopologyModule("DriveBUModule", buPathAttribute, new TopologyConfiguration(DriveBuModule())));
        }
        
        private void RegisterApmSeModulesData()
        {
            var afePath = string.Format(CultureInfo.InvariantCulture, "APMSEModule");

            // Despite the variable name afePath, this targets
            // ...CFG#APMSEModule_Temp|ATB#DeviceModuleToLoad.
            var apmPathAttribute = string.Format(CultureInfo.InvariantCulture, OptionBoardModuleToLoadAttributePath, DriveLanratra, afePath);

            topologyModulesList.Add(new RENLAVO.SysDev.System.GetDevicesModulesToLoad.TopologyModule("DriveAPMSEModule", apmPathAttribute, new TopologyConfiguration(DriveApmSeModule())));

            var apmLhPath = string.Format(CultureInfo.InvariantCulture, "APMSE_LH_Module");

            // The first TopologyModule already received the earlier string, so reusing the
            // variable changes only the path of the low-harmonic entry below.
            apmPathAttribute = string.Format(CultureInfo.InvariantCulture, OptionBoardModuleToLoadAttributePath, DriveLanratra, apmLhPath);

            topologyModulesList.Add(new RENLAVO.SysDev.System.GetDevicesModulesToLoad.TopologyModule("DriveAPMSE_LH_Module", apmPathAttribute, new TopologyConfiguration(DriveApmLhSeModule())));
        }

        #endregion

        #region Option boards list

        /// <summary>
        /// Builds a single card-type parameter for one slot. Slot "1" with card "18" gives
        /// ...CFG#Drive_Temp|CFG#OB1_Temp|PRM#OB1_Identification|ATB#OB1_CardType with ["18"].
        /// </summary>
        private IEnumerable<TopologyParameter> OptionBoard(string slotId, string cardTypeId)
        {
            var cardTypeIds = new List<string>{ cardTypeId };

            var parameters = new List<TopologyParameter>();

            var optionBoardPath = string.Format(CultureInfo.InvariantCulture, OptionBoardPathId, slotId);

            var optionBoardCardTypeAttribute = string.Format(CultureInfo.InvariantCulture, OptionBoardCardTypeAttributePath, DriveLanratra, optionBoardPath);
            parameters.Add(new RENLAVO.SysDev.System.GetDevicesModulesToLoad.TopologyParameter(optionBoardCardTypeAttribute, cardTypeIds));

            return parameters;
        }

        /// <summary>
        /// Adds a second parameter on the slot's SupportedFromDriveFirmware attribute. Two entries
        /// that share a card type can then be told apart by that value alone.
        /// </summary>
        private IEnumerable<TopologyParameter> OptionBoardByFirmware(string slotId, string cardTypeId, string driveFirmware)
        {
            var cardTypeIds = new List<string> { cardTypeId };

            var parameters = new List<TopologyParameter>();

            var optionBoardPath = string.Format(CultureInfo.InvariantCulture, OptionBoardPathId, slotId);

            var optionBoardCardTypeAttribute = string.Format(CultureInfo.InvariantCulture, OptionBoardCardTypeAttributePath, DriveLanratra, optionBoardPath);
            parameters.Add(new RENLAVO.SysDev.System.GetDevicesModulesToLoad.TopologyParameter(optionBoardCardTypeAttribute, cardTypeIds));

            var optionBoardSuppFromFirmware = string.Format(CultureInfo.InvariantCulture, OptionBoardSuppFromDriveFirmwareAttributePath, DriveLanratra, optionBoardPath);
            // The firmware value is wrapped as a one-item list, like the card type, so each
            // parameter lists exactly one value.
            parameters.Add(new RENLAVO.SysDev.System.GetDevicesModulesToLoad.TopologyParameter(optionBoardSuppFromFirmware, new List<string>() { driveFirmware }));
            return parameters;
        }

        #endregion

        #region Register data

        /// <summary>
        /// Every entry of one slot shares the same DeviceModuleToLoad path; for slot "2" that is
        /// ...CFG#Drive_Temp|CFG#OB2_Temp|ATB#DeviceModuleToLoad.
        /// </summary>
        private void RegisterOptionBoardTopologyData(string slotId)
        {
            var optionBoardPath = string.Format(CultureInfo.InvariantCulture, OptionBoardPathId, slotId);

            var optionBoardModuleAttribute = string.Format(CultureInfo.InvariantCulture, OptionBoardModuleToLoadAttributePath, DriveLanratra, optionBoardPath);

            // Lanratra regular :

            // none.v1
            if (slotId != OptionBoardSlot3Id)
            {
                // "None.v1" is registered with card type "0" like any other card, so an empty slot
                // is represented by its own module entry.
                topologyModulesList.Add(new RENLAVO.SysDev.System.GetDevicesModulesToLoad.TopologyModule("None.v1", optionBoardModuleAttribute, new TopologyConfiguration(OptionBoard(slotId, "0"))));
                topologyModulesList.Add(new RENLAVO.SysDev.System.GetDevicesModulesToLoad.TopologyModule("LanratraDtm.OB.DeviceNet.v1", optionBoardModuleAttribute, new TopologyConfiguration(OptionBoard(slotId, "18"))));
                topologyModulesList.Add(new RENLAVO.SysDev.System.GetDevicesModulesToLoad.TopologyModule("LanratraDtm.OB.CANopen", optionBoardModuleAttribute, new TopologyConfiguration(OptionBoard(slotId, "130"))));
                topologyModulesList.Add(new RENLAVO.SysDev.System.GetDevicesModulesToLoad.TopologyModule("LanratraDtm.OB.CANopenOpenTerminal", optionBoardModuleAttribute, new TopologyConfiguration(OptionBoard(slotId, "131"))));
                topologyModulesList.Add(new RENLAVO.SysDev.System.GetDevicesModulesToLoad.TopologyModule("LanratraDtm.OB.CANopenSubD9", optionBoardModuleAttribute, new TopologyConfiguration(OptionBoard(slotId, "17"))));
                topologyModulesList.Add(new RENLAVO.SysDev.System.GetDevicesModulesToLoad.TopologyModule("LanratraDtm.OB.ProfibusDPV.v1", optionBoardModuleAttribute, new TopologyConfiguration(OptionBoard(slotId, "15"))));
                topologyModulesList.Add(new RENLAVO.SysDev.System.GetDevicesModulesToLoad.TopologyModule("LanratraDtm.OB.Profinet", optionBoardModuleAttribute, new TopologyConfiguration(OptionBoard(slotId, "37"))));
                // Digital and Digital.v2 both list card type "140" and differ only in the firmware
                // value, "1" or "2".
                topologyModulesList.Add(new RENLAVO.SysDev.System.GetDevicesModulesToLoad.TopologyModule("LanratraDtm.OB.Digital", optionBoardModuleAttribute, new TopologyConfiguration(OptionBoardByFirmware(slotId, "140", "1"))));
                topologyModulesList.Add(new RENLAVO.SysDev.System.GetDevicesModulesToLoad.TopologyModule("LanratraDtm.OB.AnalogEncoder", optionBoardModuleAttribute, new TopologyConfiguration(OptionBoard(slotId, "139"))));
                topologyModulesList.Add(new RENLAVO.SysDev.System.GetDevicesModulesToLoad.TopologyModule("LanratraDtm.OB.Resolver", optionBoardModuleAttribute, new TopologyConfiguration(OptionBoard(slotId, "138"))));
                topologyModulesList.Add(new RENLAVO.SysDev.System.GetDevicesModulesToLoad.TopologyModule("LanratraDtm.OB.Digital.v2", optionBoardModuleAttribute, new TopologyConfiguration(OptionBoardByFirmware(slotId, "140", "2"))));
                topologyModulesList.Add(new RENLAVO.SysDev.System.GetDevicesModulesToLoad.TopologyModule("LanratraDtm.OB.EtherCAT.v1", optionBoardModuleAttribute, new TopologyConfiguration(OptionBoard(slotId, "35"))));
                topologyModulesList.Add(new RENLAVO.SysDev.System.GetDevicesModulesToLoad.TopologyModule("LanratraDtm.OB.HTLEncoder", optionBoardModuleAttribute, new TopologyConfiguration(OptionBoard(slotId, "141"))));
                topologyModulesList.Add(new RENLAVO.SysDev.System.GetDevicesModulesToLoad.TopologyModule("LanratraDtm.OB.DigitalAnalogicIO", optionBoardModuleAttribute, new TopologyConfiguration(OptionBoard(slotId, "133"))));
                topologyModulesList.Add(new RENLAVO.SysDev.System.GetDevicesModulesToLoad.TopologyModule("LanratraDtm.OB.OutputRelay", optionBoardModuleAttribute, new TopologyConfiguration(OptionBoard(slotId, "134"))));
                topologyModulesList.Add(new RENLAVO.SysDev.System.GetDevicesModulesToLoad.TopologyModule("LanratraDtm.OB.Powerlink", optionBoardModuleAttribute, new TopologyConfiguration(OptionBoard(slotId, "34"))));
            }
             // SLOT3
            else
            {
                // Card type "136" is registered only here, and slot 3 offers no "None.v1" entry.
                topologyModulesList.Add(new RENLAVO.SysDev.System.GetDevicesModulesToLoad.TopologyModule("LanratraDtm.OB.Safety", optionBoardModuleAttribute, new TopologyConfiguration(OptionBoard(slotId, "136"))));
            }
        }

        #endregion


    }
}
