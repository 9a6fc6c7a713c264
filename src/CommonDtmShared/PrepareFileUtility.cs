/*
 * Builds a configuration package for a device and computes per-file signatures for it.
 * PrepareFileContent reads the factory-settings mode and three custom-configuration flags from the
 * device. EncodeTheDataToDownload then fills a map from package path to file bytes, using the file
 * list and versions the constructor loaded from the "DeviceParameters" model.
 * PrePareConfPackageFile writes that map into Conf.pck, runs minizip.exe in a temporary folder to
 * zip it, and returns the archive bytes or null. GetFileCrc is a separate entry point that returns
 * one signature per configuration slot for a single file. Both paths overwrite the shared mode and
 * flag fields, so each call reads them fresh from the device.
 */
#region namespace declaration
using ArchitectureLayer.Architecture;
using CommonDtmShared.FactorySettings;
using RENLAVO.SysDev.Architecture;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using CommonDtmShared.Ethernet;
using CommonDtmShared.Common;
using ParametersManager.Valorizations.Model;
using CommonDtmShared.Properties;
#endregion

namespace CommonDtmShared
{
    /// <summary>
    /// utility class to build software file and calculate its CRC
    /// </summary>
    public class PrepareFileUtility
    {
        /// <summary>
        /// Set from the device state parameters CusConf1Value to CusConf3Value; each true flag adds
        /// a /Custom/ConfN/ folder to the package and a real signature slot in GetStandardFileCRC.
        /// </summary>
        private bool _isCustomConf1Exists = false;
        private bool _isCustomConf2Exists = false;
        private bool _isCustomConf3Exists = false;
        /// <summary>
        /// True only when the factory-settings mode read from the device is OEMMode; it adds the
        /// /OEM/ folders and selects the OEM variant of /Common/CfgBaseNotFactVar.cfg.
        /// </summary>
        private bool _isOemMode = false;
        /// <summary>
        /// Read through the root device's ExtraDataParametersManager by DowngradedCom; when true,
        /// the Ethernet file's package path comes from DowngradedMode instead of the VGP test.
        /// </summary>
        private const string DOWNGRADEDCOMPATH = "MDL#Environment|CFG#States|CFG#AdditionnalStates|CFG#CommunicationMode|PRM#DowngradedCom|ATB#value";
        /// <summary>
        /// Attribute read in EncodeTheDataToDownload: the string "0" keeps EthernetEmb and drops
        /// EthernetEmbV2, and any other value keeps EthernetEmbV2 and drops EthernetEmb.
        /// </summary>
        private const string VGPPath = "MDL#Topology|CFG#System_Current|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_VGP";
        /// <summary>
        /// Last factory-settings mode read; PrepareFileContent and each CRC method overwrite it
        /// before use.
        /// </summary>
        private FactorySettingsOptions.FactorySettingsMode _mode;
        private const string DOWNGRADEDMODEPATH = "MDL#Environment|CFG#States|CFG#AdditionnalStates|CFG#CommunicationMode|PRM#DowngradedMode|ATB#value";
        /// <summary>
        /// Values DowngradedMode can return that force a fixed Ethernet path; any other value
        /// leaves the path from GetFilePathForEthernet.
        /// </summary>
        private const string _DRIVE_SUPR_CMPT_MODE = "DRIVE_SUP";
        private const string _DRIVE_LESS_CMPT_MODE = "DRIVE_LESS";
        /// <summary>
        /// Package path mapped to its bytes; rebuilt by EncodeTheDataToDownload and written out in
        /// enumeration order by PrePareConfPackageFile.
        /// </summary>
        private Dictionary<string, byte[]> _dictionaryOfFileNameAndData;
        /// <summary>
        /// Supported file names without the .cfg extension, mapped to their versions as
        /// GetSupportedFileDetails returns them; stays null if the constructor cannot reach the
        /// model, and then nothing is encoded.
        /// </summary>
        private Dictionary<string, string> dictionaryOfFileNamesAndTheirVersion;
        private IModel deviceParameterModel;
        /// <summary>
        /// Files of the common configuration context: they go under /Custom/ConfCmn/ rather than
        /// /Custom/Conf0/, and only OEM contexts copy them again.
        /// </summary>
        private List<string> confCommonFiles;

        /// <summary>
        /// Root device found from the DTM device brick; supplies the VGP attribute and the
        /// downgraded-communication settings.
        /// </summary>
        private readonly IDeviceBrick systemDeviceBrick;

        private DeviceBrick dtmDeviceBrick;

        /// <summary>
        /// Loads the model and its file list once. With a null brick, every field except
        /// confCommonFiles stays null.
        /// </summary>
        public PrepareFileUtility(DeviceBrick deviceBrick)
        {
            this.confCommonFiles = new List<string>()
            {
                "CfgCommonNotFactVar.cfg",
                "CfgCommonPrm.cfg",
                "CfgParametersProtectionVar.cfg",
                "CfgHmiConfigurationsNameVar.cfg",
                "CfgBaseNotFactVar.cfg"
            };

            if (deviceBrick != null)
            {
                this.dtmDeviceBrick = deviceBrick;
                this.systemDeviceBrick = CommonDtmShared.Common.CommonExtensions.GetRootDevice(this.dtmDeviceBrick);
                // The cast yields null when the manager is not a ParametersManagerPort, which
                // leaves the model and file list unset.
                ParametersManagerPort parameterManagerArchitectureElement = deviceBrick.ParametersManager as ParametersManagerPort;
                if (parameterManagerArchitectureElement != null && this.dictionaryOfFileNamesAndTheirVersion == null)
                {
                    this.deviceParameterModel = parameterManagerArchitectureElement.GetModel("DeviceParameters");
                    if (deviceParameterModel != null)
                    {
                        this.dictionaryOfFileNamesAndTheirVersion = deviceParameterModel.GetSupportedFileDetails();
                    }
                }
            }
        }

        /// <summary>
        /// Refreshes the mode and custom flags from the offline device state, then builds the file
        /// map and packs it; returns null when packaging does not complete.
        /// </summary>
        public byte[] PrepareFileContent()
        {
            DriveFunctionsUtility driveUtility = new DriveFunctionsUtility();
            _mode = driveUtility.GetFactorySettingsModeFromCgty(dtmDeviceBrick);
            _isCustomConf1Exists = driveUtility.ReadDeviceStateParamOffline(dtmDeviceBrick, "CusConf1Value");
            _isCustomConf2Exists = driveUtility.ReadDeviceStateParamOffline(dtmDeviceBrick, "CusConf2Value");
            _isCustomConf3Exists = driveUtility.ReadDeviceStateParamOffline(dtmDeviceBrick, "CusConf3Value");
            _isOemMode = false;
            if (_mode == FactorySettingsOptions.FactorySettingsMode.OEMMode)
            {
                _isOemMode = true;
            }
            // Must run before PrePareConfPackageFile, which only reads
            // _dictionaryOfFileNameAndData.
            EncodeTheDataToDownload(driveUtility);
            byte[] fileContent = PrePareConfPackageFile();
            return fileContent;
        }

        /// <summary>
        /// Fills _dictionaryOfFileNameAndData in two stages. One pass over the supported files adds
        /// the base entries: Conf0, ConfCmn and Ethernet. It then adds a Consistent.log marker per
        /// active context, the per-context copies, the fixed CfgBaseNotFactVar content and the
        /// manifest.
        /// </summary>
        private void EncodeTheDataToDownload(DriveFunctionsUtility utility)
        {
            // Second byte of every Consistent.log written below; the first byte is 0x00.
            byte consistentFileData = 0x0F;
            // Whether the map is new or cleared, a second call never keeps entries from the first.
            if (_dictionaryOfFileNameAndData == null)
            {
                _dictionaryOfFileNameAndData = new Dictionary<string, byte[]>();
            }
            else
            {
                _dictionaryOfFileNameAndData.Clear();
            }

            if (dictionaryOfFileNamesAndTheirVersion != null)
            {
                foreach (KeyValuePair<string, string> kvp in dictionaryOfFileNamesAndTheirVersion)
                {
                    // Example: key "X" becomes "/Custom/Conf0/X.cfg", unless it is a common,
                    // Ethernet or PrdConfigPackCompat file.
                    string fileName = kvp.Key + ".cfg";
                    string fileVersion = kvp.Value;
                    // name keeps the bare key because GetFileContent is called with the key, not
                    // the package path; the downgraded branch below may replace it.
                    string name = kvp.Key;
                    if (confCommonFiles.Contains(fileName))
                    {
                        fileName = "/Custom/ConfCmn/" + fileName;
                    }
                    else if (fileName.Equals("EthernetEmb.cfg") || fileName.Equals("EthernetEmbV2.cfg"))
                    {
                        // The returned path is appended directly after "/Modules" with no
                        // separator added here.
                        string filePathForEthernet = utility.GetFilePathForEthernet(
                            this.dtmDeviceBrick,
                            "Ethernet_Embedded_File_Path");
                        fileName = "/Modules" + filePathForEthernet;
                        var isDown = this.DowngradedCom();
                        // Normal communication: the VGP attribute selects one of the two Ethernet
                        // variants to keep. When the attribute is missing, neither variant is
                        // skipped here.
                        if (isDown == false)
                        {
                            var attribute = systemDeviceBrick.ParametersManager.GetAttribute(VGPPath);
                            if (attribute != null)
                            {
                                if (attribute.AsString().Equals("0"))
                                {
                                    if (name.Equals("EthernetEmbV2"))
                                    {
                                        continue;
                                    }
                                }
                                else if (name.Equals("EthernetEmb"))
                                {
                                    continue;
                                }
                            }
                        }
                        else if (isDown == true)
                        {
                            // Downgraded communication: the mode forces a fixed path and also
                            // renames the content key. Both Ethernet entries then resolve to the
                            // same path, so only the first one reached passes the ContainsKey test
                            // below, with its own version.
                            var downgradedMode = this.DowngradedMode();
                            switch (downgradedMode)
                            {
                                case _DRIVE_LESS_CMPT_MODE:
                                    filePathForEthernet = "EthernetEmb.cfg";
                                    fileName = "/Modules/" + filePathForEthernet;
                                    name = "EthernetEmb";
                                    break;
                                case _DRIVE_SUPR_CMPT_MODE:
                                    filePathForEthernet = "Conf/1/BAS/IPCL/Config.eth";
                                    fileName = "/Modules/" + filePathForEthernet;
                                    name = "EthernetEmbV2";
                                    break;
                            }
                        }
                    }
                    else if (!fileName.Equals("PrdConfigPackCompat.cfg"))
                    {
                        fileName = "/Custom/Conf0/" + fileName;
                    }
                    // Guards against two supported files resolving to one path. A null content
                    // adds nothing, so a later entry can still fill that path.
                    if (!_dictionaryOfFileNameAndData.ContainsKey(fileName))
                    {
                        byte[] fileContent = this.deviceParameterModel.GetFileContent(name, fileVersion, "");
                        if (fileContent != null)
                        {
                            _dictionaryOfFileNameAndData.Add(fileName, fileContent);
                        }
                        if ("EthernetEmb".Equals(name) || "EthernetEmbV2".Equals(name))
                        {
                            if (fileContent != null)
                            {
                                // This uses the indexer, not Add, so each Ethernet file that gets
                                // content overwrites the signature. The package ends up with one
                                // Config.sig holding the 16-byte MD5 of the last Ethernet content
                                // added.
                                _dictionaryOfFileNameAndData["/Modules/Conf/1/ADV/IPCL/Config.sig"] = MD5.Create().ComputeHash(fileContent);
                            }
                        }
                    }
                }
                // These markers are added with Add, which throws ArgumentException on an existing
                // key, so no supported file may resolve to a Consistent.log path.
                byte[] consistenttLogData = new byte[2] { 0x00, consistentFileData };
                _dictionaryOfFileNameAndData.Add("/Custom/Conf0/Consistent.log", consistenttLogData);
                // Each active custom context gets its own copies of the per-configuration files,
                // fetched with the context path, plus its own marker.
                if (_isCustomConf1Exists)
                {
                    BuildConfigDependantFiles("/Custom/Conf1/");
                    _dictionaryOfFileNameAndData.Add("/Custom/Conf1/Consistent.log", consistenttLogData);
                }
                if (_isCustomConf2Exists)
                {
                    BuildConfigDependantFiles("/Custom/Conf2/");
                    _dictionaryOfFileNameAndData.Add("/Custom/Conf2/Consistent.log", consistenttLogData);
                }
                if (_isCustomConf3Exists)
                {
                    BuildConfigDependantFiles("/Custom/Conf3/");
                    _dictionaryOfFileNameAndData.Add("/Custom/Conf3/Consistent.log", consistenttLogData);
                }
                // The two CfgBaseNotFactVar contents share their first eight bytes. Their last
                // four bytes equal the values GetCommonFileCRC returns for the same mode, so the
                // two places must change together.
                if (_isOemMode)
                {
                    BuildConfigDependantFiles("/OEM/Conf0/");
                    _dictionaryOfFileNameAndData.Add("/OEM/Conf0/Consistent.log", consistenttLogData);
                    _dictionaryOfFileNameAndData.Add("/Common/CfgBaseNotFactVar.cfg", new byte[] { 0x00, 0x01, 0x07, 0x10, 0x00, 0x03, 0x00, 0x01, 0x0a, 0x12, 0xb6, 0xd9, 0xc1 });
                }
                else
                {
                    _dictionaryOfFileNameAndData.Add("/Common/CfgBaseNotFactVar.cfg", new byte[] { 0x00, 0x01, 0x07, 0x10, 0x00, 0x03, 0x00, 0x01, 0x00, 0x3d, 0x3c, 0x0f, 0x17 });
                }
                // The manifest comes from embedded resources and is stored under a bare name;
                // PrePareConfPackageFile also writes it out as a separate file.
                byte[] manifestFile = CommonDtmShared.Properties.Resource.MANIFEST;
                _dictionaryOfFileNameAndData.Add("MANIFEST.MF", manifestFile);
            }
        }

        /// <summary>
        /// Function to build common configuration context dynamic files
        /// </summary>
        /// <param name="confName">configuration name</param>
        private void BuildConfigDependantFiles(string confName)
        {
            // Skips PrdConfigPackCompat, ComOption, both Ethernet files and the common files, and
            // places every other file under confName. For example, "/Custom/Conf2/" with key "X"
            // gives "/Custom/Conf2/X.cfg". Expects a non-null
            // dictionaryOfFileNamesAndTheirVersion, which EncodeTheDataToDownload checks before
            // calling.
            foreach (KeyValuePair<string, string> kvp in dictionaryOfFileNamesAndTheirVersion)
            {
                var version = kvp.Value;
                string fileName = kvp.Key + ".cfg";
                if (!fileName.Equals("PrdConfigPackCompat.cfg") && !fileName.Equals("ComOption.cfg") && !fileName.Equals("EthernetEmbV2.cfg") && !fileName.Equals("EthernetEmb.cfg") && !confCommonFiles.Contains(fileName))
                {
                    fileName = confName + fileName;
                }
                else
                {
                    // Common files are copied again only for an OEM context, into /OEM/ConfCmn/,
                    // and CfgBaseNotFactVar is left out. For /Custom/ConfN/ contexts they are
                    // skipped.
                    if (confCommonFiles.Contains(fileName) && !fileName.Equals("CfgBaseNotFactVar.cfg") && confName.Contains("OEM"))
                    {
                        fileName = "/OEM/ConfCmn/" + fileName;
                    }
                    else
                    {
                        continue;
                    }
                }
                if (!_dictionaryOfFileNameAndData.ContainsKey(fileName))
                {
                    // Unlike the base pass, which passes an empty string, this passes the full
                    // package path as the third argument.
                    byte[] fileContent = this.deviceParameterModel.GetFileContent(kvp.Key, version, fileName);
                    if (fileContent != null)
                    {
                        _dictionaryOfFileNameAndData.Add(fileName, fileContent);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the signature for one file key in one context: the last four bytes of the
        /// model's content for ordinary files, or an MD5 or 16 zero bytes for EthernetEmbV2 and
        /// ComOption. Returns null when the key has no version, or when the 16-byte branch gets no
        /// content.
        /// </summary>
        protected virtual byte[] BuildConfigDependantFiles(string fileName, string confName, CommonEthernetInfo.AdvancedBoardType advancedBoardType)
        {
            byte[] md5Signature = null;
            string fileVersion = string.Empty;
            var key = fileName;
            // TryGetValue sets fileVersion to null on a miss, so an unknown key falls through to
            // return null.
            dictionaryOfFileNamesAndTheirVersion.TryGetValue(fileName, out fileVersion);
            if (!string.IsNullOrEmpty(fileVersion))
            {
                // EthernetEmb itself takes this 4-byte path; only EthernetEmbV2 and ComOption can
                // get a 16-byte result.
                if (!key.Equals("EthernetEmbV2") &&
                    !key.Equals("ComOption"))
                {
                    md5Signature = new byte[4];
                    fileName = key + ".cfg";
                    fileName = confName + fileName;
                    // An empty confName means the base context, fetched with an empty path like
                    // the base pass in EncodeTheDataToDownload.
                    byte[] fileContent = !string.IsNullOrEmpty(confName) ? this.deviceParameterModel.GetFileContent(key, fileVersion, fileName, "SignatureCalculationUC") : this.deviceParameterModel.GetFileContent(key, fileVersion, "", "SignatureCalculationUC");
                    if (fileContent != null)
                    {
                        // With null content the result stays four zero bytes; content shorter than
                        // four bytes makes Array.Copy throw ArgumentException.
                        Array.Copy(fileContent, fileContent.Length - 4, md5Signature, 0, 4);
                    }
                }
                else
                {
                    // Sixteen zero bytes are returned without reading content in three cases:
                    // either key with no advanced board, ComOption on an Embedded board, and
                    // EthernetEmbV2 on an Option board. For example, ComOption on an Option board
                    // gets a real MD5.
                    if (advancedBoardType == CommonEthernetInfo.AdvancedBoardType.NoAdvanceBoard)
                    {
                        md5Signature = new byte[16];
                        return md5Signature;
                    }
                    if (advancedBoardType == CommonEthernetInfo.AdvancedBoardType.Embedded && key.Equals("ComOption"))
                    {
                        md5Signature = new byte[16];
                        return md5Signature;
                    }
                    else if (advancedBoardType == CommonEthernetInfo.AdvancedBoardType.Option && key.Equals("EthernetEmbV2"))
                    {
                        md5Signature = new byte[16];
                        return md5Signature;
                    }
                    byte[] fileContent = this.deviceParameterModel.GetFileContent(key, fileVersion, "", "SignatureCalculationUC");
                    if (fileContent != null)
                    {
                        using (MD5 md5 = MD5.Create())
                        {
                            md5Signature = new byte[16];
                            var value = md5.ComputeHash(fileContent);
                            // An MD5 hash is always 16 bytes, so this copies the whole hash from
                            // offset 0.
                            Array.Copy(value, value.Length - 16, md5Signature, 0, 16);
                        }
                    }
                }
            }
            return md5Signature;
        }
        /// <summary>
        /// Function to get the files CRC related to file.
        /// </summary>
        /// <param name="fileTypeValue">type of files<see cref="ComputeDynamicSignature.FileType"/></param>
        /// <param name="fileName">file name</param>
        /// <returns>list of CRC</returns>
        public List<byte[]> GetFileCrc(ComputeDynamicSignature.FileType fileTypeValue, string fileName, CommonEthernetInfo.AdvancedBoardType advancedBoardType)
        {
            // A file type not handled below returns this empty list.
            List<byte[]> filesCrc = new List<byte[]>();
            switch (fileTypeValue)
            {
                case ComputeDynamicSignature.FileType.Standard:
                    filesCrc = GetStandardFileCRC(fileName, advancedBoardType);
                    break;
                case ComputeDynamicSignature.FileType.Common:
                    filesCrc = GetCommonFileCRC(fileName, advancedBoardType);
                    break;
                case ComputeDynamicSignature.FileType.ConfComm:
                    filesCrc = GetCommonConfFileCRC(fileName, advancedBoardType);
                    break;
                case ComputeDynamicSignature.FileType.External:
                    filesCrc = GetExternalFileCRC(fileName, advancedBoardType);
                    break;
            }
            return filesCrc;
        }

        /// <summary>
        /// External files have a single base-context signature, so the list always has one entry,
        /// which may be null.
        /// </summary>
        private List<byte[]> GetExternalFileCRC(string fileName, CommonEthernetInfo.AdvancedBoardType advancedBoardType)
        {
            List<byte[]> filesCrc = new List<byte[]>();
            byte[] md5ChecksumContent = BuildConfigDependantFiles(fileName, "", advancedBoardType);
            filesCrc.Add(md5ChecksumContent);
            return filesCrc;
        }

        /// <summary>
        /// One base signature, plus an /OEM/ConfCmn/ signature in OEM mode, giving one or two
        /// entries.
        /// </summary>
        private List<byte[]> GetCommonConfFileCRC(string fileName, CommonEthernetInfo.AdvancedBoardType advancedBoardType)
        {
            List<byte[]> filesCrc = new List<byte[]>();
            DriveFunctionsUtility driveUtility = new DriveFunctionsUtility();
            _mode = driveUtility.GetFactorySettingsModeFromCgty(dtmDeviceBrick);

            byte[] md5ChecksumContent = BuildConfigDependantFiles(fileName, "", advancedBoardType);
            filesCrc.Add(md5ChecksumContent);
            if (_mode == FactorySettingsOptions.FactorySettingsMode.OEMMode)
            {
                byte[] md5ChecksumOemContent = BuildConfigDependantFiles(fileName, "/OEM/ConfCmn/", advancedBoardType);
                filesCrc.Add(md5ChecksumOemContent);
            }
            return filesCrc;
        }

        /// <summary>
        /// Ignores fileName and the board type. Returns the last four bytes of the fixed
        /// /Common/CfgBaseNotFactVar.cfg content that EncodeTheDataToDownload writes for the
        /// current mode.
        /// </summary>
        private List<byte[]> GetCommonFileCRC(string fileName, CommonEthernetInfo.AdvancedBoardType advancedBoardType)
        {
            List<byte[]> filesCrc = new List<byte[]>();
            DriveFunctionsUtility driveUtility = new DriveFunctionsUtility();
            _mode = driveUtility.GetFactorySettingsModeFromCgty(dtmDeviceBrick);
            if (_mode == FactorySettingsOptions.FactorySettingsMode.OEMMode)
            {
                byte[] md5ChecksumOemContent = new byte[4] { 0x12, 0xb6, 0xd9, 0xc1 };
                filesCrc.Add(md5ChecksumOemContent);
            }
            else
            {
                byte[] md5ChecksumContent = new byte[4] { 0x3d, 0x3c, 0x0f, 0x17 };
                filesCrc.Add(md5ChecksumContent);
            }
            return filesCrc;
        }

        /// <summary>
        /// Returns the base signature, then one slot for each custom context 1 to 3, and in OEM
        /// mode four more slots for /OEM/Conf0/ to /OEM/Conf3/. That gives four or eight entries in
        /// a fixed order. An inactive context fills its slot with four zero bytes so positions
        /// never shift, and OEM Conf1 to Conf3 follow the same custom flags.
        /// </summary>
        private List<byte[]> GetStandardFileCRC(string fileName, CommonEthernetInfo.AdvancedBoardType advancedBoardType)
        {
            DriveFunctionsUtility driveUtility = new DriveFunctionsUtility();
            _mode = driveUtility.GetFactorySettingsModeFromCgty(dtmDeviceBrick);
            _isCustomConf1Exists = driveUtility.ReadDeviceStateParamOffline(dtmDeviceBrick, "CusConf1Value");
            _isCustomConf2Exists = driveUtility.ReadDeviceStateParamOffline(dtmDeviceBrick, "CusConf2Value");
            _isCustomConf3Exists = driveUtility.ReadDeviceStateParamOffline(dtmDeviceBrick, "CusConf3Value");
            List<byte[]> filesCrc = new List<byte[]>();

            byte[] md5ChecksumContent = BuildConfigDependantFiles(fileName, "", advancedBoardType);
            filesCrc.Add(md5ChecksumContent);

            if (_isCustomConf1Exists)
            {
                byte[] md5Custom1ChecksumContent = BuildConfigDependantFiles(fileName, "/Custom/Conf1/", advancedBoardType);
                filesCrc.Add(md5Custom1ChecksumContent);
            }
            else
            {
                // The placeholder is four bytes even where a real signature for this file would be
                // 16.
                byte[] md5Signature = new byte[4];
                filesCrc.Add(md5Signature);
            }

            if (_isCustomConf2Exists)
            {
                byte[] md5Custom2ChecksumContent = BuildConfigDependantFiles(fileName, "/Custom/Conf2/", advancedBoardType);
                filesCrc.Add(md5Custom2ChecksumContent);
            }
            else
            {
                byte[] md5Signature = new byte[4];
                filesCrc.Add(md5Signature);
            }

            if (_isCustomConf3Exists)
            {
                byte[] md5Custom3ChecksumContent = BuildConfigDependantFiles(fileName, "/Custom/Conf3/", advancedBoardType);
                filesCrc.Add(md5Custom3ChecksumContent);
            }
            else
            {
                byte[] md5Signature = new byte[4];
                filesCrc.Add(md5Signature);
            }
            if (_mode == FactorySettingsOptions.FactorySettingsMode.OEMMode)
            {
                byte[] md5OemChecksumContent = BuildConfigDependantFiles(fileName, "/OEM/Conf0/", advancedBoardType);
                filesCrc.Add(md5OemChecksumContent);

                if (_isCustomConf1Exists)
                {
                    byte[] md5Custom1ChecksumContent = BuildConfigDependantFiles(fileName, "/OEM/Conf1/", advancedBoardType);
                    filesCrc.Add(md5Custom1ChecksumContent);
                }
                else
                {
                    byte[] md5Signature = new byte[4];
                    filesCrc.Add(md5Signature);
                }

                if (_isCustomConf2Exists)
                {
                    byte[] md5Custom2ChecksumContent = BuildConfigDependantFiles(fileName, "/OEM/Conf2/", advancedBoardType);
                    filesCrc.Add(md5Custom2ChecksumContent);
                }
                else
                {
                    byte[] md5Signature = new byte[4];
                    filesCrc.Add(md5Signature);
                }

                if (_isCustomConf3Exists)
                {
                    byte[] md5Custom3ChecksumContent = BuildConfigDependantFiles(fileName, "/OEM/Conf3/", advancedBoardType);
                    filesCrc.Add(md5Custom3ChecksumContent);
                }
                else
                {
                    byte[] md5Signature = new byte[4];
                    filesCrc.Add(md5Signature);
                }
            }
            return filesCrc;
        }



        /// <summary>
        /// Method to Prepare the complete Configuration package file.
        /// </summary>
        private byte[] PrePareConfPackageFile()
        {
            // Stays null on every failure path: no Kernel, failed temp setup, minizip failing to
            // start, or minizip exiting with a code other than 0.
            byte[] completeFile = null;
            bool isMiniZipCopiedSuccessfull = false;
            string miniZipPexFilePath = null;
            bool isZipSuccessfull = false;
            string tempMiniZipFolderPath = null;
            // minizip.exe is copied from the kernel's bin folder into a new GUID-named temp
            // folder. That folder is also minizip's working directory and holds every file to zip.
            if (dtmDeviceBrick.Kernel != null)
            {
                string absoluteBinPath = dtmDeviceBrick.Kernel.GetFullAbsoluteBinPath(string.Empty);
                try
                {
                    // copy minizip pex file to a temp folder 
                    string tempPath = Path.GetTempPath();
                    string sTempSubfolder = Path.Combine(tempPath, Guid.NewGuid().ToString());

                    // Any folder already at this path is deleted so the run starts from an empty
                    // folder.
                    if (Directory.Exists(sTempSubfolder))
                    {
                        Directory.Delete(sTempSubfolder, true);
                    }
                    Directory.CreateDirectory(sTempSubfolder);

                    tempMiniZipFolderPath = sTempSubfolder;

                    string miniZipSource = Path.Combine(absoluteBinPath, "minizip.exe");
                    string miniZipDest = Path.Combine(sTempSubfolder, "minizip.exe");

                    File.Copy(miniZipSource, miniZipDest, true);
                    miniZipPexFilePath = miniZipDest;
                }
                catch (Exception)
                {
                    // Here true marks a failed copy. The packaging block below runs only while
                    // this flag is false and a temp folder path has been set.
                    isMiniZipCopiedSuccessfull = true;
                }
            }

            // Without a Kernel no temp folder was made, so packaging is skipped and null returned.
            if (!isMiniZipCopiedSuccessfull && tempMiniZipFolderPath != null)
            {
                // Archive that minizip is told to create; it is read back as the result when
                // minizip exits with code 0.
                string dynamicConfigurationFile = Path.Combine(tempMiniZipFolderPath, "ConfPackage.cfg");

                StringBuilder packCommandBuilder = new StringBuilder();
                // Arguments follow minizip's order: options, then the archive, then the files to
                // add, each path in quotes. -j stores bare file names. Only three files are
                // zipped: PrdConfigPackCompat.cfg, MANIFEST.MF and the merged Conf.pck.
                packCommandBuilder.AppendFormat("-1 ");
                packCommandBuilder.AppendFormat("-9 ");
                packCommandBuilder.AppendFormat("-j ");
                packCommandBuilder.AppendFormat("\"");
                packCommandBuilder.AppendFormat(dynamicConfigurationFile);
                packCommandBuilder.AppendFormat("\"");
                packCommandBuilder.AppendFormat(" ");

                string prdConfigpackFilePath = Path.Combine(tempMiniZipFolderPath, "PrdConfigPackCompat.cfg");
                packCommandBuilder.AppendFormat("\"");
                packCommandBuilder.AppendFormat(prdConfigpackFilePath);
                packCommandBuilder.AppendFormat("\"");
                packCommandBuilder.AppendFormat(" ");

                string manifestFilePath = Path.Combine(tempMiniZipFolderPath, "MANIFEST.MF");

                packCommandBuilder.AppendFormat("\"");
                packCommandBuilder.AppendFormat(manifestFilePath);
                packCommandBuilder.AppendFormat("\"");
                packCommandBuilder.AppendFormat(" ");

                string mergedConfigpackFilePath = Path.Combine(tempMiniZipFolderPath, "Conf.pck");

                packCommandBuilder.AppendFormat("\"");
                packCommandBuilder.AppendFormat(mergedConfigpackFilePath);
                packCommandBuilder.AppendFormat("\"");
                packCommandBuilder.AppendFormat(" ");

                // Conf.pck holds every map entry, including the two zipped separately, as records.
                // Each record is one length byte, the ASCII name with a trailing NUL, a four-byte
                // content length, then the content.
                List<byte> mergedFile = new List<byte>();
                foreach (var config in _dictionaryOfFileNameAndData)
                {
                    var fileName = config.Key;
                    if (config.Key == "PrdConfigPackCompat.cfg")
                    {
                        using (var stream = File.Create(Path.Combine(tempMiniZipFolderPath, config.Key), config.Value.Length))
                        {
                            stream.Write(config.Value, 0, config.Value.Length);
                        }
                        // Top-level entries get a leading slash inside Conf.pck, so every record
                        // name is a rooted path.
                        fileName = "/" + fileName;
                    }
                    if (config.Key == "MANIFEST.MF")
                    {
                        using (var stream = File.Create(Path.Combine(tempMiniZipFolderPath, config.Key), config.Value.Length))
                        {
                            stream.Write(config.Value, 0, config.Value.Length);
                        }
                        fileName = "/" + fileName;
                    }
                    // Worked example: "/Custom/Conf0/Consistent.log" is 28 characters, so its name
                    // with the NUL is 29 bytes and the record starts with 0x1D. Its two-byte
                    // content gives a length field of 00 00 00 02 on a little-endian machine.
                    fileName += "\0";
                    var nameData = Encoding.ASCII.GetBytes(fileName);
                    var lengthData = BitConverter.GetBytes(config.Value.Length);
                    // BitConverter uses the machine's byte order; on a little-endian machine,
                    // reversing the bytes makes the length big-endian.
                    Array.Reverse(lengthData);
                    // The cast keeps only the low eight bits, so a name of 256 bytes or more
                    // stores a wrapped length.
                    mergedFile.Add((byte)nameData.Length);
                    mergedFile.AddRange(nameData);
                    mergedFile.AddRange(lengthData);
                    mergedFile.AddRange(config.Value);
                }

                // Written before minizip starts, because the argument list names this file.
                using (var mergedFileStream = File.Create(Path.Combine(tempMiniZipFolderPath, "Conf.pck"), mergedFile.Count))
                {
                    mergedFileStream.Write(mergedFile.ToArray(), 0, mergedFile.Count);
                }
                // Trim drops the trailing space after the last quoted path.
                string miniZpPexProcessArgs = packCommandBuilder.ToString().Trim();
                ProcessStartInfo miniZipProcessStart = new ProcessStartInfo(miniZipPexFilePath, miniZpPexProcessArgs);

                miniZipProcessStart.CreateNoWindow = true;
                // Output and error are redirected and read asynchronously below, so the child's
                // pipes are drained while it runs; the handlers drop every line.
                miniZipProcessStart.RedirectStandardOutput = true;
                miniZipProcessStart.RedirectStandardError = true; // read error (if there is any)
                miniZipProcessStart.RedirectStandardInput = true;

                miniZipProcessStart.UseShellExecute = false;
                miniZipProcessStart.WorkingDirectory = tempMiniZipFolderPath;

                Process miniZipProcess = new Process();
                miniZipProcess.StartInfo = miniZipProcessStart;

                miniZipProcess.ErrorDataReceived += new DataReceivedEventHandler(process_ErrorDataReceived);
                miniZipProcess.OutputDataReceived += new DataReceivedEventHandler(process_OutputDataReceived);

                // Deleting any existing archive ensures only an archive produced by this run can
                // be read back.
                if (File.Exists(dynamicConfigurationFile))
                {
                    File.Delete(dynamicConfigurationFile);
                }
                try
                {
                    miniZipProcess.Start();

                    // start listening for the output
                    miniZipProcess.BeginErrorReadLine();
                    miniZipProcess.BeginOutputReadLine();
                }
                catch (Exception)
                {
                    isZipSuccessfull = false;
                    // If the process cannot start, null is returned at once.
                    return completeFile;
                }


                // the process finished correctly ?
                while (!miniZipProcess.HasExited)
                {
                    // Wait for process to end
                    miniZipProcess.WaitForExit(5);
                }

                // The loop above polls in 5 ms waits until the process ends, so HasExited is true
                // by this point.
                Trace.WriteLine("FMP : minizip.exe process has exited ? = {0}", miniZipProcess.HasExited.ToString());

                if (miniZipProcess.HasExited)
                {
                    // Only exit code 0 counts as success; -1 and every other code leave the result
                    // null.
                    if (miniZipProcess.ExitCode == 0)
                    {
                        isZipSuccessfull = true;
                    }
                    else
                    {
                        if (miniZipProcess.ExitCode == -1)
                        {
                            isZipSuccessfull = false;
                        }
                    }
                }
                if (isZipSuccessfull)
                {
                    // The whole archive is read into memory as the method's result.
                    completeFile = File.ReadAllBytes(dynamicConfigurationFile);
                }
            }
            return completeFile;
        }

        /// <summary>
        /// This handler and the error handler below exist as targets for the asynchronous reads;
        /// every line they receive is discarded.
        /// </summary>
        private void process_OutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            // do nothing
        }

        private void process_ErrorDataReceived(object sender, DataReceivedEventArgs e)
        {
            //Nothing
        }

        /// <summary>
        /// Returns false when there is no root device. Otherwise it expects the element at
        /// DOWNGRADEDCOMPATH to exist and be an IAttribute, because the result of the as-cast is
        /// used directly.
        /// </summary>
        private bool DowngradedCom()
        {
            bool downgradedMsg = false;
            if (this.systemDeviceBrick != null)
            {
                var downGraded = this.systemDeviceBrick.ExtraDataParametersManager.GetElement(DOWNGRADEDCOMPATH) as IAttribute;
                downgradedMsg = downGraded.AsBoolean();
            }
            return downgradedMsg;
        }

        /// <summary>
        /// Returns an empty string without a root device, which matches neither mode in
        /// EncodeTheDataToDownload's switch; otherwise it has the same element expectation as
        /// DowngradedCom.
        /// </summary>
        private string DowngradedMode()
        {
            string modeMsg = string.Empty;
            if (this.systemDeviceBrick != null)
            {
                var modeGraded = this.systemDeviceBrick.ExtraDataParametersManager.GetElement(DOWNGRADEDMODEPATH) as IAttribute;
                modeMsg = modeGraded.AsString();
            }
            return modeMsg;
        }
    }
}
