/*
 * Unpacks a zipped configuration package, rebuilds the system topology from its compatibility file
 * and writes each packaged file into the device parameter model. DoExecute sets the order:
 * UnZipTheConfPackageFile fills dictionaryOfUploadedFilesAndData, and
 * DecodeThePckAndCompatibilityFiles splits Conf.pck into dictionaryOfFileNameAndData. The
 * compatibility data then selects references and the topology is applied, and only after that is
 * the first sub-device taken as _deviceBrick for the file import. BeforeModuleLoad and
 * AfterModuleLoad bracket the import by disabling and then re-enabling consistency and dependency
 * rules, and the device name and configuration states are updated from specific files afterwards.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Linq;
using System.Xml.Schema;


using ArchitectureLayer.Services;


using RENLAVO.SysDev.Architecture;

using MiviRia.TopologyPanel;
using BriraTix.Identification;
using BriraTix.src.ImportExport;
using System.Xml;
using XmlAttribute = System.Xml.XmlAttribute;
using CommonDtmShared;
using CommonDtmShared.Protection;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Parameters;
using Ionic.Zip;
using System.Runtime.CompilerServices;

namespace BriraTix.ImportExport
{
    /// <summary>     
    /// Imports the content of a configuration package into the system device
    /// </summary>
    internal class SetDataFromImport : SynchronousService
    {
        #region Data

        // Kernel & Relationships
        private readonly SystemDeviceBrick _systemDevice;
        /// <summary>
        /// Zip entries keyed by bare file name with folders dropped; rebuilt on every unzip.
        /// </summary>
        private Dictionary<string, byte[]> dictionaryOfUploadedFilesAndData;
        /// <summary>
        /// Decoded files: the Conf.pck records under their inner paths plus every other zip entry
        /// under its name. The import loop in DoExecute iterates this.
        /// </summary>
        private Dictionary<string, byte[]> dictionaryOfFileNameAndData;
        /// <summary>
        /// Model file name to version, read from the DeviceParameters model only while this is
        /// null, so the first successful lookup is reused by later runs.
        /// </summary>
        private Dictionary<string, string> dictionaryOfFileNamesAndTheirVersion;

        //  Constants. 
        const string _DRIVE_SUPR_CMPT_MODE = "DRIVE_SUP";
        /// <summary>
        /// Together with _DRIVE_SUPR_CMPT_MODE, these are the downgraded-mode values that select
        /// EthernetEmbV2 (DRIVE_SUP) or EthernetEmb (DRIVE_LESS) for the embedded Ethernet file.
        /// </summary>
        const string _DRIVE_LESS_CMPT_MODE = "DRIVE_LESS";
        /// <summary>
        /// Drive VGP attribute: when communication is not downgraded, "0" here selects EthernetEmb
        /// and any other value selects EthernetEmbV2.
        /// </summary>
        const string VGPPath = "MDL#Topology|CFG#System_Current|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_VGP";
        /// <summary>
        /// Boolean in the extra-data parameters, read by DowngradedCom, telling whether
        /// communication runs in a downgraded mode.
        /// </summary>
        const string DOWNGRADEDCOMPATH = "MDL#Environment|CFG#States|CFG#AdditionnalStates|CFG#CommunicationMode|PRM#DowngradedCom|ATB#value";
        /// <summary>
        /// String read by DowngradedMode and compared against the two mode constants.
        /// </summary>
        const string DOWNGRADEDMODEPATH = "MDL#Environment|CFG#States|CFG#AdditionnalStates|CFG#CommunicationMode|PRM#DowngradedMode|ATB#value";
        
        //Helper Tool
        HelperTool helperTool;

        /// <summary>
        /// First sub-device of the system device, chosen only after the topology is applied. It
        /// stays null until an import reaches that step.
        /// </summary>
        private IDeviceBrick _deviceBrick;
        //DriveFunctionalUtilityClass
        DriveFunctionsUtility UtilityClass;
        /// <summary>
        /// Refilled with five common configuration file names on every BeforeModuleLoad.
        /// </summary>
        private List<string> confCommonFiles;
        /// <summary>
        /// Parameters manager of _deviceBrick when it implements this port. When it is null, the
        /// model lookup and the consistency calls are skipped.
        /// </summary>
        private CommonParametersManager.IDtmParametersManagerPort _fortisParametersManagerPort;
        private IModel deviceParameterModel;
        private ProtectionOptions transferRights;
        private ProtectionManager protectionManager;
        /// <summary>
        /// Device-name layout in CfgHmiParamUserMenuCustomVar.cfg: reading starts at byte 112 and
        /// covers 8 two-byte words, so at most 16 characters.
        /// </summary>
        private const int PANIndex = 112;
        private const int PANCounter = 8;

        /// <summary>
        /// RAM configuration of the DeviceParameters model. UpdateDeviceNameParameters sets it and
        /// UpdatePANIdToModel reads it; it is null when no device brick is known.
        /// </summary>
        IConfiguration ramConfiguration;

        #endregion

        #region Constructor & Public Methods

        /// <summary>
        /// The owner must be a SystemDeviceBrick, or the cast throws.
        /// </summary>
        public SetDataFromImport(IServiceOwner serviceOwner)
            : base("SetDataFromImport", serviceOwner)
        {
            _systemDevice = (SystemDeviceBrick)serviceOwner;
            this.helperTool = new HelperTool(_systemDevice);
        }

        /// <summary>
        /// Must run after _fortisParametersManagerPort is taken from the chosen sub-device, since
        /// the version lookup and DisableConsistency both go through it.
        /// </summary>
        private void BeforeModuleLoad()
        {
            UtilityClass = new DriveFunctionsUtility();
            confCommonFiles = new List<string>();

            confCommonFiles.Add("CfgCommonNotFactVar.cfg");
            confCommonFiles.Add("CfgCommonPrm.cfg");
            confCommonFiles.Add("CfgParametersProtectionVar.cfg");
            confCommonFiles.Add("CfgHmiConfigurationsNameVar.cfg");
            confCommonFiles.Add("CfgBaseNotFactVar.cfg");

            if (_fortisParametersManagerPort != null)
            {
                // If the model is missing, the dictionary stays null, so DoExecute skips the file
                // import and bExecute stays false.
                if (dictionaryOfFileNamesAndTheirVersion == null)
                {
                    deviceParameterModel = _fortisParametersManagerPort.GetModel("DeviceParameters");
                    if (deviceParameterModel != null)
                        dictionaryOfFileNamesAndTheirVersion = deviceParameterModel.GetSupportedFileDetails();
                }

                // we have to do the after module load before the after depot load (with the current synchron service of GetFileContent)
                _fortisParametersManagerPort.DisableConsistency();
            }
            // Sub-device dependency rules are switched off even with a null port, so
            // AfterModuleLoad must follow to switch them back on.
            ExecuteDisableEnableConsistencyForSubModules("DisableDependency");

        }

        /// <summary>
        /// Called at the end of every DoExecute, also when no package was given. With a null port
        /// only the sub-device dependency rules are re-enabled.
        /// </summary>
        private void AfterModuleLoad()
        {
            // we have to do the after module load before the after depot load (with the current synchron service of GetFileContent)
            if (_fortisParametersManagerPort != null)
                _fortisParametersManagerPort.EnableConsistency();
            ExecuteDisableEnableConsistencyForSubModules("EnableDependency");
        }



        /// <summary>
        /// Passes the use-case name to each sub-device of _deviceBrick that offers
        /// DisableEnableDependencyRules. Does nothing while _deviceBrick is null or has no
        /// sub-devices.
        /// </summary>
        private void ExecuteDisableEnableConsistencyForSubModules(string useCaseToExecute)
        {
            // Disable dependencies
            if (_deviceBrick != null && _deviceBrick.SubDevices != null && _deviceBrick.SubDevices.Count > 0)
            {
                foreach (IDeviceBrick subDevice in _deviceBrick.SubDevices.Values)
                {
                    if (subDevice.SynchronousServiceExists("DisableEnableDependencyRules"))
                        subDevice.ExecuteSynchronousDeviceService("DisableEnableDependencyRules", new object[] { useCaseToExecute });
                }
            }
        }

        // Execute.
        // Import the content of a configuration package
        // arguments[0] = data of file containing all files exported
        protected override object[] DoExecute(params object[] arguments)
        {
            #region Variables

            // Stays false unless the file import loop ran, which needs the compatibility file, a
            // chosen device and known file versions.
            bool bExecute = false;
            byte[] dataOfConfPackageFile = null;
            #endregion

            #region Case of not null byte aray
            if (arguments != null && arguments.Length != 0)
            {
                dataOfConfPackageFile = arguments[0] as byte[];
                if (dataOfConfPackageFile != null && dataOfConfPackageFile.Length != 0)
                {
                    // Opens the topology for editing before the compatibility data rewrites it;
                    // ApplyTopology below then applies the rules.
                    _systemDevice.PrepareForEditTopology(true);
                    //  unzip the conf pkg archive and store it in internal collection
                    UnZipTheConfPackageFile(dataOfConfPackageFile);

                    //decode the confi pack file
                    DecodeThePckAndCompatibilityFiles();

                    // Decoding always creates this dictionary, but it is empty when the zip held
                    // fewer than three files.
                    if (dictionaryOfFileNameAndData != null)
                    {
                        #region Compatibility Check
                        //Run the method to find all matching references first

                        #region Process to adjust all the attributes within the Topology Panel in order to get all matching references from Ref DB.
                        if (dictionaryOfFileNameAndData.ContainsKey("PrdConfigPackCompat.cfg"))
                        {


                            // Without this file neither the topology nor the parameter files are
                            // applied; only the device name and configuration-name steps further
                            // down can still run.
                            byte[] importedCompatData = dictionaryOfFileNameAndData["PrdConfigPackCompat.cfg"];
                            if (importedCompatData != null && importedCompatData.Length != 0)
                            {

                                //import and parse the data from the conf pack

                                SetTopologyPM(importedCompatData);

                                // Get the PM attribute NVC, VCAL nad Fmaily,  seek the internal List for all the available references.
                                string ncv = string.Empty;
                                string family = string.Empty;
                                string vcalValue = string.Empty;

                                // These values are read from the topology that SetTopologyPM just
                                // filled, so this must come after it.
                                ncv = GetNecessaryCompatibilityDataComponents("NCV");
                                vcalValue = GetNecessaryCompatibilityDataComponents("VCAL");
                                family = GetNecessaryCompatibilityDataComponents("Family");

                                Dictionary<string, ReferenceInfo> matchingReferences = new Dictionary<string, ReferenceInfo>();
                                ReferenceInfoCollectionSearch referenceInfoCollection = new ReferenceInfoCollectionSearch();
                                // A failed search is ignored and leaves the empty dictionary, so
                                // no reference is assigned but the topology is still applied.
                                try
                                {
                                    matchingReferences = referenceInfoCollection.PopulateReferences(_systemDevice.Kernel, ncv, family, vcalValue);
                                }
                                catch (System.Exception ex)
                                {
                                }

                                // One match is assigned directly and several are offered to the
                                // user; with none, the current attributes stay as they are.
                                if (matchingReferences.Count == 1)
                                {
                                    // assign the references (and parametrers values) to all the relevant attributes
                                    helperTool.SetAttributeValue(matchingReferences, true);
                                }
                                else if (matchingReferences.Count != 0 && _systemDevice != null && matchingReferences.Count > 1)
                                {
                                    //Invoke a user cialog displaying all matching referneces in order to user handle propoerly.
                                    SetEthernetOptionWithMulitipleChoiceOfReference(matchingReferences);
                                }
                                //Apply the Toplogy Rules after the toplogy data has been set.
                                _systemDevice.ApplyTopology(true);
                                #endregion //End of Compatibility Check

                                #region Import data
                                //update all the parameters with the devicemodel
                                foreach (IDeviceBrick subDevice in _systemDevice.SubDevices.Values)
                                {
                                    // Only the first sub-device in enumeration order is used.
                                    _deviceBrick = subDevice;
                                    break;
                                }

                                // The cast gives null when the manager does not implement the
                                // port, which disables the version lookup and consistency
                                // switching in BeforeModuleLoad.
                                _fortisParametersManagerPort = _deviceBrick.ParametersManager as CommonParametersManager.IDtmParametersManagerPort;

                                BeforeModuleLoad();

                                if (dictionaryOfFileNamesAndTheirVersion != null && dictionaryOfFileNameAndData != null)
                                {


                                    #region Updating fac parameters exception
                                    // Fac Parameter processing
                                    foreach (KeyValuePair<string, byte[]> facFileDataEntry in dictionaryOfFileNameAndData)
                                    {
                                        string customFileName = null;
                                        string modelFileName = null;
                                        string facFileName = facFileDataEntry.Key;
                                        // Each packaged name maps to a model name, which is the
                                        // version key, and a custom name, which is the storage
                                        // location. Files that map to no model name are skipped.
                                        if (facFileName.Equals("PrdConfigPackCompat.cfg"))
                                        {
                                            modelFileName = "PrdConfigPackCompat";
                                            customFileName = "PrdConfigPackCompat";
                                        }
                                        else if (facFileName.Equals("ConfPreset.ini"))
                                        {
                                            modelFileName = "PresetDataFileEncoder";
                                            customFileName = "PresetDataFileEncoder"; ;
                                        }
                                        else if (facFileName.Contains("SftyConfig.cfg"))
                                        {
                                            // Contains rather than Equals, so this name matches in
                                            // any folder.
                                            customFileName = modelFileName = "CfgSafetyConfigurationVar";
                                        }
                                        else if (facFileName.Contains("SftyCstm.cfg"))
                                        {
                                            customFileName = modelFileName = "CfgSafetyCustomVar";
                                        }
                                        else
                                        {
                                            // the dll devices use file main name to store file (with modification for custom OEM directory). 
                                            string[] fileNames = facFileName.Split('/');
                                            // Example: Custom/Conf1/CfgCheckCompatNotFactVar.cfg
                                            // splits into three parts, giving customFileName
                                            // Custom/Conf1 and modelFileName
                                            // CfgCheckCompatNotFactVar. Paths with a different
                                            // number of parts are not mapped here.
                                            if (fileNames[0].Equals("Custom") || fileNames[0].Equals("OEM"))
                                            {
                                                if (fileNames[1].Contains("Conf") && fileNames.Length == 3)
                                                {
                                                    customFileName = fileNames[0] + "/" + fileNames[1];
                                                    modelFileName = fileNames[2].Split('.')[0];
                                                }
                                            }

                                            // special case for ethernet file because file name depend of slot C, A pr 1.
                                            if (fileNames.Length >= 6 && "1".Equals(fileNames[2]) && "ADV".Equals(fileNames[3]) && "Config.eth".Equals(fileNames[5]))
                                            {
                                                // Ethernet files need at least six path parts, with
                                                // "ADV" as part 3 and Config.eth as part 5. Part 2
                                                // "1" maps to EthernetEmb and part 2 "A" maps to
                                                // ComOption.
                                                customFileName = modelFileName = "EthernetEmb";
                                            }
                                            else if (fileNames.Length >= 6 && "A".Equals(fileNames[2]) && "ADV".Equals(fileNames[3]) && "Config.eth".Equals(fileNames[5]))
                                            {
                                                customFileName = modelFileName = "ComOption";
                                            }
                                        }

                                        // Only files whose model name the device model lists are
                                        // written.
                                        if ((modelFileName != null) && dictionaryOfFileNamesAndTheirVersion.ContainsKey(modelFileName))
                                        {
                                            // Compatibility Mode processing
                                            if (modelFileName.Contains("EthernetEmbV2") || modelFileName.Contains("EthernetEmb"))
                                            {
                                                // Without downgraded communication the VGP attribute
                                                // picks the Ethernet model. If the attribute is
                                                // missing, the mapped name is kept.
                                                if (!this.DowngradedCom())
                                                {
                                                    IAttribute attribute = _systemDevice.ParametersManager.GetAttribute(VGPPath);
                                                    if (attribute != null)
                                                    {
                                                        if (attribute.AsString().Equals("0"))
                                                            modelFileName = "EthernetEmb";
                                                        else
                                                            modelFileName = "EthernetEmbV2";
                                                    }
                                                }
                                                else
                                                {
                                                    // In downgraded communication the mode decides, and
                                                    // a mode matching neither constant keeps the mapped
                                                    // name.
                                                    switch (DowngradedMode())
                                                    {
                                                        case _DRIVE_SUPR_CMPT_MODE:
                                                            modelFileName = "EthernetEmbV2";
                                                            break;
                                                        case _DRIVE_LESS_CMPT_MODE:
                                                            modelFileName = "EthernetEmb";
                                                            break;
                                                    }
                                                }
                                            }

                                            // Writes the file bytes under the model name with its
                                            // registered version. The version is looked up after
                                            // any Ethernet remapping.
                                            deviceParameterModel.SetFileContent(modelFileName, (dictionaryOfFileNamesAndTheirVersion[modelFileName]), facFileDataEntry.Value, customFileName, "");
                                        }
                                    }

                                    // Set even if no file matched, as long as versions and decoded
                                    // data were available.
                                    bExecute = true;

                                    #endregion
                                } //end of dictionaryOfFileNamesAndTheirVersion
                                #endregion //import data
                            }
                        }
                        #endregion //Processing to find reference
                        #endregion //end of processing to adjust attributes within the topology panel

                        #region New Device Name parameters
                        // Runs whenever this file is packaged, independent of the compatibility
                        // branch. If _deviceBrick is still null, no PAN parameters are written but
                        // the device name still is.
                        if (dictionaryOfFileNameAndData.ContainsKey("Custom/Conf0/CfgHmiParamUserMenuCustomVar.cfg"))
                        {
                            byte[] deviceNameData = dictionaryOfFileNameAndData["Custom/Conf0/CfgHmiParamUserMenuCustomVar.cfg"];
                            UpdateDeviceNameParameters(deviceNameData);
                        }
                        #endregion // End of Device Name

                        #region Configuration Name parameters
                        // Each CfgCheckCompatNotFactVar.cfg present under Conf1 to Conf3 updates
                        // the matching custom-configuration state offline on the chosen device.
                        if (_deviceBrick != null && (dictionaryOfFileNameAndData.ContainsKey("Custom/Conf1/CfgCheckCompatNotFactVar.cfg")
                            || dictionaryOfFileNameAndData.ContainsKey("Custom/Conf2/CfgCheckCompatNotFactVar.cfg")
                            || dictionaryOfFileNameAndData.ContainsKey("Custom/Conf3/CfgCheckCompatNotFactVar.cfg")))
                        {
                            if (dictionaryOfFileNameAndData.ContainsKey("Custom/Conf1/CfgCheckCompatNotFactVar.cfg"))
                                UtilityClass.UpdateDeviceStateParamOffline(_deviceBrick, "CusConf1Value");
                            if (dictionaryOfFileNameAndData.ContainsKey("Custom/Conf2/CfgCheckCompatNotFactVar.cfg"))
                                UtilityClass.UpdateDeviceStateParamOffline(_deviceBrick, "CusConf2Value");
                            if (dictionaryOfFileNameAndData.ContainsKey("Custom/Conf3/CfgCheckCompatNotFactVar.cfg"))
                                UtilityClass.UpdateDeviceStateParamOffline(_deviceBrick, "CusConf3Value");
                        }
                        #endregion // End of Configuration Name
                    }
                }
            }
            #endregion

            // Runs on every path, including missing or empty input, to re-enable what
            // BeforeModuleLoad disabled.
            AfterModuleLoad();

            // code return

            return new object[] { bExecute };
        }

        /// <summary>
        /// Reads up to 8 two-byte words starting at PANIndex, stores each one as PAN0 to PAN7 in
        /// the RAM configuration, and builds the device name from the same bytes in file order. A
        /// zero byte ends the name: the rest of that word is skipped and every later word reads as
        /// zero. Example: bytes 0x41 0x42 at offset 112 give the array {0x42, 0x41}, the value
        /// 0x4142 on a little-endian host, and the text "AB".
        /// </summary>
        private void UpdateDeviceNameParameters(byte[] deviceNameData)
        {
            int iterationValue = PANIndex;
            bool endLoop = false;

            StringBuilder sb = new StringBuilder();
            // Null when no device brick is known, which turns off the PAN parameter writes.
            ramConfiguration = _deviceBrick != null ? _deviceBrick.ParametersManager.GetModel("DeviceParameters").GetConfiguration("RAM") : null;
            try
            {
                IAttribute attribute = (IAttribute)_systemDevice.ExtraDataParametersManager.GetElement("MDL#Environment|CFG#ProjectInformation|ATB#DeviceName");
                for (int nCounter = 0; nCounter < PANCounter; nCounter++)
                {
                    byte[] paramValueTobeconvertedtoInt = new byte[2];
                    ushort paramValue;
                    string paramValueString;

                    if (endLoop)
                    {
                        // After the terminator the array stays all zero and the index only steps
                        // one word.
                        iterationValue += 2;
                    }
                    else
                    {
                        // Counting i down puts the first file byte in the high slot [1] and the
                        // second in [0]. On a zero byte the index skips the rest of the word, two
                        // bytes if the zero came first and one if second, so the next word starts
                        // aligned.
                        for (int i = 1; i >= 0; i--)
                        {
                            if (deviceNameData[iterationValue] == 0)
                            {
                                iterationValue += i + 1;
                                endLoop = true;
                                break;
                            }
                            paramValueTobeconvertedtoInt[i] = deviceNameData[iterationValue];
                            ++iterationValue;
                        }
                    }
                    paramValue = BitConverter.ToUInt16(paramValueTobeconvertedtoInt, 0);

                    if (ramConfiguration != null)
                    {
                        UpdatePANIdToModel("PAN" + nCounter.ToString(), paramValue);
                    }

                    // The decoded array holds the two characters in swapped order, so appending
                    // from the end restores file order.
                    paramValueString = System.Text.Encoding.ASCII.GetString(paramValueTobeconvertedtoInt);
                    for (int i = paramValueString.Length - 1; i > -1; i--)
                    {
                        sb.Append(paramValueString[i]);
                    }
                }

                // The name is written only after all 8 words. Data that ends before the 8th word
                // with no terminator throws, and the catch leaves the name unchanged.
                if (attribute != null)
                    attribute.ChangeFromString(this, sb.ToString(), true);
            }
            catch (Exception exception)
            {

            }

        }

        /// <summary>
        /// Returns false unless the parameter exists with both a Value and an editing attribute and
        /// the Value change itself succeeds.
        /// </summary>
        private bool UpdatePANIdToModel(string paramId, ushort paramValue)
        {
            bool result = false;

            if (ramConfiguration != null)
            {
                IParameter currentParam = ramConfiguration.GetParameter(paramId);
                if (currentParam != null && currentParam.GetAttribute("Value") != null && currentParam.GetAttribute("editing") != null)
                {
                    result = ((IAttribute)currentParam.GetAttribute("Value")).ChangeFrom(this, paramValue, true);
                }
            }
            return result;
        }

        /// <summary>
        /// Shows the reference selection dialog with all matches and the current firmware version.
        /// Its first result must be an object array whose second item is the chosen reference
        /// dictionary; a shorter array or another type leaves the attributes unchanged.
        /// </summary>
        private void SetEthernetOptionWithMulitipleChoiceOfReference(Dictionary<string, ReferenceInfo> matchingReferences)
        {
            object[] results = _systemDevice.functionManager.DisplayComplexDialogBoxNoBorder("SelectReferenceForImportDialog", new object[] { matchingReferences, helperTool.GetAttributeValue("Firmware Version") });

            if (results != null && results.Length != 0)
            {

                if (((object[])results[0]).Length > 1)
                {
                    matchingReferences = ((object[])results[0])[1] as Dictionary<string, ReferenceInfo>;
                    if (matchingReferences != null)
                    {
                        // assign the references (and parametrers values) to all the relevant attributes
                        helperTool.SetAttributeValue(matchingReferences, true);
                    }
                }
            }
        }

        /// <summary>
        /// Reads the named attribute through the helper; DoExecute uses it for NCV, VCAL and Family
        /// after the topology is filled.
        /// </summary>
        private string GetNecessaryCompatibilityDataComponents(string sourceValue)
        {
            string dataOfImportedValues = helperTool.GetAttributeValue(sourceValue);
            return dataOfImportedValues;
        }

        /// <summary>
        /// False when there is no system device. The element at DOWNGRADEDCOMPATH is cast to an
        /// attribute and read as a boolean.
        /// </summary>
        private bool DowngradedCom()
        {
            bool downgraded = false;
            if (_systemDevice != null)
                downgraded = ((IAttribute)_systemDevice.ExtraDataParametersManager.GetElement(DOWNGRADEDCOMPATH)).AsBoolean();
            return downgraded;
        }

        /// <summary>
        /// Empty when there is no system device, which matches neither mode constant, so the mapped
        /// Ethernet name is kept.
        /// </summary>
        private string DowngradedMode()
        {
            string downgradedMode = string.Empty;
            if (_systemDevice != null)
                downgradedMode = ((IAttribute)_systemDevice.ExtraDataParametersManager.GetElement(DOWNGRADEDMODEPATH)).AsString();
            return downgradedMode;
        }

        /// <summary>
        /// Parses the compatibility file into 16-bit values and writes them into the topology,
        /// which DoExecute then reads for NCV, VCAL and Family.
        /// </summary>
        private void SetTopologyPM(byte[] importedCompatData)
        {
            //Parse the data and get all needed entities for topology.
            ushort[] compatArrary = helperTool.ParseCompatData(importedCompatData);

            //Populate the compatarray to topology PM
            helperTool.UpdateToplogyData(compatArrary);
        }

        /// <summary>
        /// Here we decode the Conf.pck file passed in dictionary and copy the other files as they are. Importance here is decoding because the
        /// configuration file has the structure as pathofthefile + filesize + data of the file. The filepath is just the path of the file. The decoding is done here
        /// </summary>
        private void DecodeThePckAndCompatibilityFiles()
        {
            // Recreated on every call so files from an earlier package never mix in.
            dictionaryOfFileNameAndData = new Dictionary<string, byte[]>();

            // Fewer than three zip entries leave the result empty, which skips every import step
            // in DoExecute.
            if (dictionaryOfUploadedFilesAndData != null && dictionaryOfUploadedFilesAndData.Count >= 3)
            {
                foreach (KeyValuePair<string, byte[]> dataOfUploadedfile in dictionaryOfUploadedFilesAndData)
                {
                    if (dataOfUploadedfile.Key.Equals("Conf.pck"))
                    {
                        #region decoding of the pck file
                        byte[] dataOfUploadedfileValue = dataOfUploadedfile.Value;
                        int startindex = 0;
                        // Each record is one length byte, that many ASCII name bytes, a four-byte
                        // size, then that many data bytes.
                        while (startindex < dataOfUploadedfileValue.Length)
                        {

                            byte lenthofpckFileName = dataOfUploadedfileValue[startindex];

                            // Stops when the name plus the four size bytes would not fit after the
                            // length byte. A truncated tail is dropped and earlier records are
                            // kept.
                            if (lenthofpckFileName + 4 > dataOfUploadedfileValue.Length - startindex - 1)
                                break;

                            byte[] PckFileName = new byte[lenthofpckFileName];

                            startindex++;
                            Array.Copy(dataOfUploadedfileValue, startindex, PckFileName, 0, PckFileName.Length);
                            string FileName = Encoding.ASCII.GetString(PckFileName);

                            startindex += lenthofpckFileName;

                            byte[] PckLengthValue = new byte[4];
                            Array.Copy(dataOfUploadedfileValue, startindex, PckLengthValue, 0, PckLengthValue.Length);
                            // Reversing before BitConverter reads the size most-significant byte
                            // first on a little-endian host, so bytes 00 00 01 00 give 256.
                            Array.Reverse(PckLengthValue);
                            uint PckLength = BitConverter.ToUInt32(PckLengthValue, 0);

                            startindex += PckLengthValue.Length;

                            // A declared size larger than the remaining bytes ends decoding.
                            if (PckLength > (uint)(dataOfUploadedfileValue.Length - startindex))
                                break;

                            byte[] PckByte = new byte[PckLength];
                            Array.Copy(dataOfUploadedfileValue, startindex, PckByte, 0, PckByte.Length);

                            startindex += PckByte.Length;
                            // NUL padding and a leading slash are removed, so
                            // "/Custom/Conf0/X.cfg" is stored as "Custom/Conf0/X.cfg", the form
                            // DoExecute matches.
                            FileName = FileName.Trim('\0');
                            FileName = FileName.TrimStart('/');

                            // For duplicate names the first occurrence is kept.
                            if (!dictionaryOfFileNameAndData.ContainsKey(FileName))
                                dictionaryOfFileNameAndData.Add(FileName, PckByte);
                        }
                        #endregion dcoding of file
                    }
                    else
                    {
                        // Other zip entries are kept under their bare names, such as
                        // PrdConfigPackCompat.cfg.
                        if (!dictionaryOfFileNameAndData.ContainsKey(dataOfUploadedfile.Key))
                            dictionaryOfFileNameAndData.Add(dataOfUploadedfile.Key, dataOfUploadedfile.Value);
                    }
                }
            }
        }




        /// <summary>
        /// Flattens the archive by keying entries on the text after the last slash, so for
        /// same-named files in different folders only the first one read is kept.
        /// </summary>
        private void UnZipTheConfPackageFile(byte[] confPackageFileData)
        {
            using (ZipInputStream confPackageFileStream = new ZipInputStream(new MemoryStream(confPackageFileData)))
            {
                this.dictionaryOfUploadedFilesAndData = new Dictionary<string, byte[]>();
                ZipEntry entry;
                while ((entry = confPackageFileStream.GetNextEntry()) != null)
                {
                    if (!entry.IsDirectory && entry.FileName != null)
                    {
                        int index = entry.FileName.LastIndexOf("/", StringComparison.Ordinal);
                        string filePath = entry.FileName;
                        if (index != -1)
                        {
                            index++;
                            filePath = entry.FileName.Substring(index, entry.FileName.Length - index);
                        }

                        try
                        {
                            if (!this.dictionaryOfUploadedFilesAndData.ContainsKey(filePath))
                            {
                                using (MemoryStream entryData = new MemoryStream())
                                {
                                    // Copies the current entry's uncompressed bytes from where
                                    // GetNextEntry left the stream.
                                    confPackageFileStream.CopyTo(entryData);
                                    this.dictionaryOfUploadedFilesAndData.Add(filePath, entryData.ToArray());
                                }
                            }
                        }
                        catch (Exception)
                        {
                            // A read failure ends the whole unzip but keeps the entries already
                            // collected.
                            return;
                        }
                    }
                }
            }
        }
    }
}
