/*
 * Builds a configuration package of the device's parameter files and saves it to a file the user
 * chooses. BeforeRun loads the list of supported files and their versions from the
 * "DeviceParameters" model once, reads O1CT to decide whether the option card is present, and
 * rebuilds the list of common files. ExecuteFunction asks for a target path. It then calls
 * EncodeTheDataToDownload to fill a map from package paths to file contents, and
 * PrePareConfPackageFile to serialize that map into Conf.pck in a temporary folder, zip it with a
 * copied minizip.exe and return the archive bytes. AfterRun deletes the temporary folder, so
 * BeforeRun, ExecuteFunction and AfterRun must run in that order.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using ArchitectureLayer.Architecture;
using CommonDtmFunctions.Properties;
using CommonDtmShared;
using CommonDtmShared.Common;
using CommonDtmShared.FactorySettings;
using CommonParametersManager;
using DD.FM;
using DD.FM.Architecture;
using GUILibraryInterfaces.DialogBox;
using RENLAVO.SysDev.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Parameters;
using RENLAVO.SysDev.Device;
    
namespace CommonDtmFunctions.ImportExport
{
    public class ExportService : FunctionService
    {
        #region Constants

        /// <summary>
        /// Passed to the base class as the function model id; it holds the same text as serviceId.
        /// </summary>
        public const string myFunctionModelId = "ExportService";
        public const string serviceId = "ExportService"; // Should be equals to function manager service id in customization.

        // Path needed to find the function manager
        private const string functionManagerBrickPath = "#FunctionModule#FunctionModule.DD.UserFunctions";

        /// <summary>
        /// DowngradedMode() results that select fixed Ethernet file paths instead of the ones from
        /// the helper.
        /// </summary>
        private const string _DRIVE_SUPR_CMPT_MODE = "DRIVE_SUP";
        private const string _DRIVE_LESS_CMPT_MODE = "DRIVE_LESS";
        /// <summary>
        /// Paths are "|"-separated segments read through ExtraDataParametersManager (downgraded
        /// flags) or ParametersManager (VGP and firmware).
        /// </summary>
        private const string DOWNGRADEDCOMPATH = "MDL#Environment|CFG#States|CFG#AdditionnalStates|CFG#CommunicationMode|PRM#DowngradedCom|ATB#value";
        private const string VGPPath = "MDL#Topology|CFG#System_Current|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_VGP";
        private const string DOWNGRADEDMODEPATH = "MDL#Environment|CFG#States|CFG#AdditionnalStates|CFG#CommunicationMode|PRM#DowngradedMode|ATB#value";
        private const string FirmwareVersionPath = "MDL#Topology|CFG#System_Current|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Firmware Version";

        #endregion Constants

        #region Fields

        /// <summary>
        /// Needed to display the dialog box and to display messages.
        /// </summary>
        private readonly FunctionsManagerBrick functionManager;
        private readonly DeviceBrick deviceBrick;

        /// <summary>
        /// Maps each package path to its content. EncodeTheDataToDownload refills it on every run,
        /// and PrePareConfPackageFile walks it to build Conf.pck.
        /// </summary>
        private Dictionary<string, Byte[]> dictionaryOfFileNameAndData = null;
        /// <summary>
        /// Keys are file names without ".cfg" and values are their versions. It is loaded only
        /// while still null, so it is read once per service instance.
        /// </summary>
        private Dictionary<string, string> dictionaryOfFileNamesAndTheirVersion = null;
        /// <summary>
        /// Names here include ".cfg" because they are matched against a key with ".cfg" appended;
        /// such files go under the common folders instead of a per-configuration folder.
        /// </summary>
        private List<string> confCommonFiles = null;
        /// <summary>
        /// Set from O1CT in BeforeRun; when false, ComOption entries are left out of the package.
        /// </summary>
        private bool communicationCardExists = false;

        IModel deviceParameterModel = null;
        readonly IDtmParametersManagerPort _parametersManagerPort = null;
        private IDeviceBrick systemDeviceBrick = null;
        /// <summary>
        /// Temporary folder created by PrePareConfPackageFile and deleted in AfterRun; it stays
        /// null if no folder was made.
        /// </summary>
        private string confPackageParentPath = null;
        private FactorySettingsOptions.FactorySettingsMode mode;

        /// <summary>
        /// Set in EncodeTheDataToDownload and used there to decide which extra configuration
        /// folders and which CfgBaseNotFactVar content go into the package.
        /// </summary>
        bool IsCustomConf1Exists = false;
        bool IsCustomConf2Exists = false;
        bool IsCustomConf3Exists = false;
        bool IsOemMode = false;
        #endregion Fields

        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="serviceOwner">Architecture brick that handle this service.</param>
        public ExportService(IArchitectureElement serviceOwner)
            : base(myFunctionModelId, serviceId, serviceOwner)
        {
            // serviceOwner must be a DeviceBrick, or this cast throws InvalidCastException.
            this.deviceBrick = (DeviceBrick)serviceOwner;
            this.systemDeviceBrick = this.deviceBrick.GetRootDevice();
            // The as-cast yields null when the manager is not an IDtmParametersManagerPort, and
            // BeforeRun then loads no model or file list.
            this._parametersManagerPort = this.deviceBrick.ParametersManager as IDtmParametersManagerPort;
            this.functionManager = this.deviceBrick.Kernel.ElementsProvider
                        .GetElement<FunctionsManagerBrick>(this.deviceBrick.Kernel.DomainId + functionManagerBrickPath);
        }

        #endregion Constructors

        #region Methods

        #region FunctionService
        
        public override bool BeforeRun(params object[] arguments)
        {
            // Once the file list is loaded, the model lookup is skipped on later runs. If the
            // model comes back null, both stay null and the lookup is retried next run.
            if (this._parametersManagerPort != null && this.dictionaryOfFileNamesAndTheirVersion == null)
            {
                deviceParameterModel = (IModel)_parametersManagerPort.GetModel("DeviceParameters");
                if (deviceParameterModel != null)
                {
                    dictionaryOfFileNamesAndTheirVersion = deviceParameterModel.GetSupportedFileDetails(); //store the filename and version no in dictionary. 
                }
            }

            // Uses the model cached by a previous run when the load above was skipped.
            if (deviceParameterModel != null)
            {

                IConfiguration deviceConfiguration = deviceParameterModel.GetConfiguration("RAM");

                if (deviceConfiguration != null)
                {
                    IParameter variable = deviceConfiguration.GetParameter("O1CT");
                    if (variable != null)
                    {
                        IExtendedAttribute attribute = variable.GetAttribute("Value");
                        if (attribute != null)
                        {

                            // Case-sensitive exact comparison: only "ADV" marks the card as
                            // present. If any lookup on the way is null, the flag keeps its
                            // previous value, false initially.
                            if (attribute.AsString() == "ADV")
                            {
                                communicationCardExists = true;
                            }
                            else
                            {
                                communicationCardExists = false;
                            }
                        }
                    }
                }
            }

            // A new list on each run, so repeated runs do not add duplicate names.
            confCommonFiles = new List<string>();
            confCommonFiles.Add("CfgCommonNotFactVar.cfg");
            confCommonFiles.Add("CfgCommonPrm.cfg");
            confCommonFiles.Add("CfgParametersProtectionVar.cfg");
            confCommonFiles.Add("CfgHmiConfigurationsNameVar.cfg");
            confCommonFiles.Add("CfgBaseNotFactVar.cfg");
            return base.BeforeRun(arguments);
        }

        /// <summary>
        /// Main function that must be implemented.
        /// </summary>
        /// <returns>True on success, false on failure.</returns>
        protected override bool ExecuteFunction()
        {
            // Default values of the SaveFileDialog.
            FileDialogSettings saveFileDialogSettings = new FileDialogSettings
                                      ("SaveFileDialog",Environment.GetFolderPath(Environment.SpecialFolder.Desktop),
                                      Resource.Confpackage_FileName, Resource.Confpackage_Extension, false);

            // Check function manager is not null.
            if (this.functionManager != null)
            {
                // Element 0 is the button result and element 1 the updated FileDialogSettings
                // carrying the selected file.
                object[] returnDisplayFileDialogBoxReturn = this.functionManager.DisplayFileDialogBox(saveFileDialogSettings);
                if (returnDisplayFileDialogBoxReturn != null)
                {
                    // User may click on cancel then the first returned value is different from DlgBtResult.DLG_BT_RESULT_OK.
                    if ((int)returnDisplayFileDialogBoxReturn[0] == (int)DlgBtResult.DLG_BT_RESULT_OK)
                    {
                        FileDialogSettings dialogSettings = (FileDialogSettings)returnDisplayFileDialogBoxReturn[1];

                        string extension = Path.GetExtension(dialogSettings.SelectedFile);

                        // Only a non-empty extension other than ".cfg" gets ".cfg" appended, and
                        // only then is the overwrite question asked. For example "pack.txt"
                        // becomes "pack.txt.cfg", while a name with no extension is used as typed.
                        if (!string.IsNullOrEmpty(extension) && !extension.Equals(".cfg", StringComparison.CurrentCultureIgnoreCase))
                        {
                            dialogSettings.SelectedFile += ".cfg";
                            if (File.Exists(dialogSettings.SelectedFile))
                            {
                                string message = string.Format(Resource.FileReplaceWarning, dialogSettings.SelectedFile, Environment.NewLine);
                                // SetMessage returns MSG_BT_OK when no function manager exists,
                                // which is not YES, so the export is then abandoned.
                                if (!SetMessage(message, MsgStyle.MSG_STYLE_YESNO, MsgIco.MSG_ICO_EXCLAMATION).Equals(MsgBt.MSG_BT_YES))
                                {
                                    // Declining the overwrite ends the function without writing
                                    // and still reports success.
                                    return true;
                                }
                            }
                        }
                       
                        var path = dialogSettings.SelectedFile;
                        // Must run before PrePareConfPackageFile, which serializes the map this
                        // call fills.
                        EncodeTheDataToDownload();
                        var ConfpackageDataforExport = PrePareConfPackageFile();
                        // A null or empty result means packaging failed; no file is written and no
                        // message is shown.
                        if (ConfpackageDataforExport != null && ConfpackageDataforExport.Length != 0)
                        {
                            try
                            {
                                File.WriteAllBytes(path, ConfpackageDataforExport);
                                this.SetMessage(Resource.CONFIG_EXPORT_SUCCESSFULLY, MsgStyle.MSG_STYLE_OK, MsgIco.MSG_ICO_INFORMATION);
                            }
                            catch (Exception)
                            {
                                // Any write failure, such as access denied or an invalid path, is
                                // shown as an information message instead of propagating.
                                this.SetMessage(Resource.UNABLE_TO_EXPORT, MsgStyle.MSG_STYLE_OK, MsgIco.MSG_ICO_INFORMATION);
                            }
                        }
                    }
                }
            }
            // Every path through this method returns true, so cancel, declined overwrite and
            // packaging failure do not surface as failure to the base class.
            return true;
        }

        /// <summary>
        /// Displays a message box and returns the button the user clicked.
        /// </summary>
        /// <param name="message">Text of the message.</param>
        /// <param name="msgStyle">Buttons to show.</param>
        /// <param name="msgIco">Icon to show.</param>
        private MsgBt SetMessage(string message, MsgStyle msgStyle, MsgIco msgIco)
        {
            // Returned unchanged when there is no function manager to show the box.
            MsgBt resultMsgBt = MsgBt.MSG_BT_OK;
            CultureInfo currentLang = kernel.ServicesManager.GetUICulture();
            if (currentLang != null)
            {
                // Sets the culture for the whole Resource class, so the title below and later
                // resource strings follow the UI culture.
                Resource.Culture = currentLang;
            }

            // NO is the default button, so a YES/NO prompt falls back to not overwriting.
            MsgConf MessageConfiguration = new MsgConf
            {
                defaultResultButton = MsgBt.MSG_BT_NO,
                buttonsList = msgStyle,
                iconType = msgIco,
                title = Resource.TITLE_EXPORT_CONFIGURATION
            };
            if (this.functionManager != null)
            {
                resultMsgBt = this.functionManager.DisplayMessageDialogBox(MessageConfiguration, new List<string>() { message });
            }
            return resultMsgBt;
        }

        public override object[] AfterRun(bool interupted, params object[] arguments)
        {
            // Runs whether or not the run was interrupted. A null path, meaning no folder was
            // created, is skipped inside.
            RemoveConfPackageFolder(confPackageParentPath);
            return base.AfterRun(interupted, arguments);
        }

        private bool DowngradedCom()
        {
            bool DowngradedCom = false;
            if (systemDeviceBrick != null)
            {
                // The element returned for the path is cast to IAttribute and read as a boolean.
                // Without a root device the result is false.
                DowngradedCom = ((IAttribute)systemDeviceBrick.ExtraDataParametersManager.GetElement(DOWNGRADEDCOMPATH)).AsBoolean();
            }
            return DowngradedCom;
        }
        private string DowngradedMode()
        {
            string DowngradedMode = string.Empty;
            if (systemDeviceBrick != null)
            {
                // The returned string is compared against _DRIVE_LESS_CMPT_MODE and
                // _DRIVE_SUPR_CMPT_MODE; any other value keeps the default Ethernet paths.
                DowngradedMode = ((IAttribute)systemDeviceBrick.ExtraDataParametersManager.GetElement(DOWNGRADEDMODEPATH)).AsString();
            }
            return DowngradedMode;
        }

        private void EncodeTheDataToDownload()
        {
            // Written as the second byte of every Consistent.log entry.
            const byte CONFIGURATION_RAM_CURRENT = 15;

            // The map is reused across runs but cleared, so no entries from a previous export
            // remain.
            if (dictionaryOfFileNameAndData == null)
            {
                dictionaryOfFileNameAndData = new Dictionary<string, byte[]>();
            }
            else
            {
                dictionaryOfFileNameAndData.Clear();
            }
            DriveFunctionsUtility helper = new DriveFunctionsUtility();
            // The OEM factory-settings mode adds the /OEM/Conf0/ folder and selects the OEM
            // CfgBaseNotFactVar content below.
            this.mode = helper.GetFactorySettingsModeFromCgty(deviceBrick);
            IsCustomConf1Exists = helper.ReadDeviceStateParamOffline(deviceBrick, "CusConf1Value");
            IsCustomConf2Exists = helper.ReadDeviceStateParamOffline(deviceBrick, "CusConf2Value");
            IsCustomConf3Exists = helper.ReadDeviceStateParamOffline(deviceBrick, "CusConf3Value");

            if (this.mode == FactorySettingsOptions.FactorySettingsMode.OEM)
            {
                IsOemMode = true;
            }
            else
            {
                IsOemMode = false;
            }

            // With no file list nothing at all is added, not even MANIFEST.MF, and Conf.pck is
            // then built from an empty map.
            if (dictionaryOfFileNamesAndTheirVersion != null)
            {
                foreach (KeyValuePair<string, string> dictionaryOfFileNameAndVersion in dictionaryOfFileNamesAndTheirVersion)
                {
                    string _fileName = dictionaryOfFileNameAndVersion.Key + ".cfg";
                    string fileVersion = dictionaryOfFileNameAndVersion.Value;
                    // Kept apart from _fileName because it is the key passed to GetFileContent,
                    // and the downgraded branch below may swap it.
                    string fileNameConstant = dictionaryOfFileNameAndVersion.Key; // This will be used while Getting the filecontenet for the special case.

                    if (confCommonFiles.Contains(_fileName))
                    {
                        // For example "CfgCommonPrm" becomes "/Custom/ConfCmn/CfgCommonPrm.cfg".
                        _fileName = "/Custom/ConfCmn/" + _fileName;
                    }
                    else
                    {
                        if (_fileName.Equals("EthernetEmb.cfg") || _fileName.Equals("EthernetEmbV2.cfg"))
                        {
                            string ethernetEmbFilePath = helper.GetFilePathForEthernet(deviceBrick, "Ethernet_Embedded_File_Path");
                            // The helper's path is appended directly after "/Modules", so it is
                            // expected to start with a separator.
                            _fileName = "/Modules" + ethernetEmbFilePath; // Special case for Ethernet Detect file.
                            if (!this.DowngradedCom()) // This condition will execute only if downgrade mode is not selected.
                            {
                                IAttribute vgpAttribute = null;
                                vgpAttribute = systemDeviceBrick.ParametersManager.GetAttribute(VGPPath);
                                if (vgpAttribute != null)
                                {
                                    // VGP "0" keeps EthernetEmb and skips EthernetEmbV2; any other
                                    // value keeps EthernetEmbV2 and skips EthernetEmb. If the
                                    // attribute is null, both entries map to the same path and
                                    // ContainsKey below keeps only the first.
                                    if (vgpAttribute.AsString().Equals("0"))
                                    {
                                        if (fileNameConstant.Equals("EthernetEmbV2"))
                                        {
                                            continue;
                                        }
                                    }
                                    else
                                    {
                                        if (fileNameConstant.Equals("EthernetEmb"))
                                        {
                                            continue;
                                        }
                                    }
                                }
                            }
                            else // Downgrade mode is selected.
                            {
                                // Both Ethernet entries are forced onto one fixed path and content
                                // key, for example DRIVE_LESS gives "/Modules//EthernetEmb.cfg"
                                // with key "EthernetEmb". The second of the two entries is then
                                // dropped by ContainsKey.
                                switch (this.DowngradedMode())
                                {
                                    case _DRIVE_LESS_CMPT_MODE:
                                        ethernetEmbFilePath = "/EthernetEmb.cfg";
                                        _fileName = "/Modules/" + ethernetEmbFilePath;
                                        fileNameConstant = "EthernetEmb";
                                        break;
                                    case _DRIVE_SUPR_CMPT_MODE:
                                        ethernetEmbFilePath = "/Conf/1/BAS/IPCL/Config.eth";
                                        _fileName = "/Modules/" + ethernetEmbFilePath;
                                        fileNameConstant = "EthernetEmbV2";
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                        else if (_fileName.Equals("ComOption.cfg"))
                        {
                            // Without the option card the ComOption file is not packaged at all.
                            if (_fileName.Equals("ComOption.cfg") && !communicationCardExists)
                            {
                                continue;
                            }
                            string ethernetOptionFilePath = helper.GetFilePathForEthernet(deviceBrick, "Ethernet_Option_File_Path");
                            _fileName = "/Modules/" + ethernetOptionFilePath; // Special case for Option Ethernet file.
                            // Only the target path changes here; the content is still fetched
                            // under the "ComOption" key.
                            if (this.DowngradedCom()) // if downgraded mode is selected, then only below conditions will check otherwise default name will be set.
                            {
                                switch (this.DowngradedMode())
                                {
                                    case _DRIVE_LESS_CMPT_MODE:
                                        ethernetOptionFilePath = "/ComOption.cfg";
                                        _fileName = "/Modules/" + ethernetOptionFilePath;
                                        break;
                                    case _DRIVE_SUPR_CMPT_MODE:
                                        ethernetOptionFilePath = "/Conf/A/ADV/IPCL/Config.eth";
                                        _fileName = "/Modules/" + ethernetOptionFilePath;
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                        else if (!_fileName.Equals("PrdConfigPackCompat.cfg"))
                        {
                            _fileName = "/Custom/Conf0/" + _fileName;
                        }
                    }
                    // The first entry mapped to a path wins, and entries whose content is null are
                    // left out.
                    if (!dictionaryOfFileNameAndData.ContainsKey(_fileName))
                    {
                        // An empty third argument is used here, while BuildConfigDependantFiles
                        // passes the target path.
                        byte[] fileContent = deviceParameterModel.GetFileContent(fileNameConstant, fileVersion, string.Empty);
                        if (fileContent != null)
                            dictionaryOfFileNameAndData.Add(_fileName, fileContent);
                    }
                }

                // The same two-byte array instance is stored for every Consistent.log entry.
                byte[] data = { 0, CONFIGURATION_RAM_CURRENT };
                dictionaryOfFileNameAndData.Add("/Custom/Conf0/Consistent.log", data);
                // Each existing custom configuration gets its own folder of per-configuration
                // files plus a Consistent.log.
                if (IsCustomConf1Exists)
                {
                    BuildConfigDependantFiles("/Custom/Conf1/");
                    dictionaryOfFileNameAndData.Add("/Custom/Conf1/Consistent.log", data);
                }
                if (IsCustomConf2Exists)
                {
                    BuildConfigDependantFiles("/Custom/Conf2/");
                    dictionaryOfFileNameAndData.Add("/Custom/Conf2/Consistent.log", data);
                }
                if (IsCustomConf3Exists)
                {
                    BuildConfigDependantFiles("/Custom/Conf3/");
                    dictionaryOfFileNameAndData.Add("/Custom/Conf3/Consistent.log", data);
                }
                if (IsOemMode)
                {
                    // Besides per-configuration files, the OEM call also adds the common files
                    // under /OEM/ConfCmn/.
                    BuildConfigDependantFiles("/OEM/Conf0/");
                    dictionaryOfFileNameAndData.Add("/OEM/Conf0/Consistent.log", data);
                    // CfgBaseNotFactVar.cfg gets fixed content in /Common/, and the OEM and
                    // non-OEM byte tables differ. BuildConfigDependantFiles skips this name, so it
                    // is not added twice.
                    dictionaryOfFileNameAndData.Add("/Common/CfgBaseNotFactVar.cfg", new byte[]{ 0x00, 0x01, 0x07, 0x10, 0x00, 0x03, 0x00, 0x01, 0x0a, 0x12, 0xb6, 0xd9, 0xc1 });
                }
                else
                {
                    dictionaryOfFileNameAndData.Add("/Common/CfgBaseNotFactVar.cfg", new byte[]{ 0x00, 0x01, 0x07, 0x10, 0x00, 0x03, 0x00, 0x01, 0x00, 0x3d, 0x3c, 0x0f, 0x17 });
                }
                var MANIFEST = Resource.MANIFEST;
                // Stored at the root, and PrePareConfPackageFile also writes it as a separate file
                // passed to minizip.
                dictionaryOfFileNameAndData.Add("MANIFEST.MF", MANIFEST);
            }
        }
        /// <summary>
        /// This method will convert the config specific package name in config specific file.
        /// </summary>
        /// <param name="confName">Configuration folder prefix.</param>
        private void BuildConfigDependantFiles(string confName)
        {
            // Called only from inside the null check in EncodeTheDataToDownload, so the file list
            // is non-null here.
            foreach (KeyValuePair<string, string> dictionaryOfFileNameAndVersion in dictionaryOfFileNamesAndTheirVersion)
            {
                string _fileName = dictionaryOfFileNameAndVersion.Key + ".cfg";
                string fileVersion = dictionaryOfFileNameAndVersion.Value;

                // Ordinary files go under the given folder, for example "Motor" with
                // "/Custom/Conf1/" becomes "/Custom/Conf1/Motor.cfg".
                if (!_fileName.Equals("PrdConfigPackCompat.cfg") && !_fileName.Equals("ComOption.cfg") && !_fileName.Equals("EthernetEmbV2.cfg") && !_fileName.Equals("EthernetEmb.cfg") && !confCommonFiles.Contains(_fileName))
                {
                    _fileName = confName + _fileName;
                }
                else
                {
                    // A special or common file is kept only when it is common, is not
                    // CfgBaseNotFactVar.cfg, and the folder is an OEM one. For example
                    // "CfgCommonPrm.cfg" with "/OEM/Conf0/" becomes
                    // "/OEM/ConfCmn/CfgCommonPrm.cfg"; for custom folders these files are skipped.
                    if (!confCommonFiles.Contains(_fileName) || _fileName.Equals("CfgBaseNotFactVar.cfg") || !confName.Contains("OEM"))
                    {
                        continue;
                    }
                    _fileName = "/OEM/ConfCmn/" + _fileName;
                }
                if (!dictionaryOfFileNameAndData.ContainsKey(_fileName))
                {
                    // Unlike the base pass, the target path is passed as the third argument.
                    byte[] fileContent = deviceParameterModel.GetFileContent(dictionaryOfFileNameAndVersion.Key, fileVersion, _fileName);
                    if (fileContent != null)
                        dictionaryOfFileNameAndData.Add(_fileName, fileContent);
                }
            }
        }

        /// <summary>
        /// This method will perform the following actions:-
        ///      Copy the minizip.exe to a temorary location inorder to avoid changing its attributes.
        ///     Build PrdConfigPackCompat file. 
        /// </summary>
        private byte[] PrePareConfPackageFile()
        {
            byte[] packageFileConetent = null;
            // True here means setup failed; packaging is then skipped and null is returned.
            bool StartProcessReturnValue = false;
            string processFileName = null;
            bool encodeStatus = false;
            if (this.kernel != null)
            {
                string currentExecutingDirectory = this.kernel.GetFullAbsoluteBinPath(string.Empty);
                try
                {
                    // A fresh GUID-named folder under the temp path keeps concurrent or repeated
                    // exports apart; any existing folder of that name is removed first.
                    string dirname = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
                    if (System.IO.Directory.Exists(dirname))
                    {
                        System.IO.Directory.Delete(dirname, true);
                    }
                    System.IO.Directory.CreateDirectory(dirname);
                    // Recorded so AfterRun can delete the folder even if packaging fails later.
                    confPackageParentPath = dirname;
                    string originalExe = Path.Combine(currentExecutingDirectory, "minizip.exe");
                    string newExe = Path.Combine(dirname, "minizip.exe");
                    // The process is started from this copy, not from the bin folder.
                    System.IO.File.Copy(originalExe, newExe, true);
                    processFileName = newExe;
                }
                catch (Exception)
                {
                    // Any failure creating the folder or copying the executable ends in a null
                    // result.
                    StartProcessReturnValue = true;
                }
            }

            if (!StartProcessReturnValue)
            {
                // Output archive that minizip writes and that is read back as the method's result.
                string packageFilePath = Path.Combine(confPackageParentPath, "ConfPackage.cfg");
                StringBuilder CompressArgumentBuilder = new StringBuilder();
                CompressArgumentBuilder.AppendFormat("-1 ");// Default Compression Level
                CompressArgumentBuilder.AppendFormat("-9 ");// Off-Line package type
                CompressArgumentBuilder.AppendFormat("-j ");// Junk the paths                
                CompressArgumentBuilder.AppendFormat("\"");
                CompressArgumentBuilder.AppendFormat(packageFilePath);// first argument will be zipped files path.
                CompressArgumentBuilder.AppendFormat("\" ");

                // second argument will be PrdConfigPackCompat.cfg file path.
                string PrdConfigPackCompatFilePath = Path.Combine(confPackageParentPath, "PrdConfigPackCompat.cfg");
                CompressArgumentBuilder.AppendFormat("\"");
                CompressArgumentBuilder.AppendFormat(PrdConfigPackCompatFilePath);
                CompressArgumentBuilder.AppendFormat("\" ");

                // third argument will be MANIFEST.MF file path.
                string MANIFESTMFFilePath = Path.Combine(confPackageParentPath, "MANIFEST.MF");
                CompressArgumentBuilder.AppendFormat("\"");
                CompressArgumentBuilder.AppendFormat(MANIFESTMFFilePath);
                CompressArgumentBuilder.AppendFormat("\" ");

                // fourth argument will be Conf.pck file path.
                string ConfpackFilePath = Path.Combine(confPackageParentPath, "Conf.pck");
                CompressArgumentBuilder.AppendFormat("\"");
                CompressArgumentBuilder.AppendFormat(ConfpackFilePath);
                CompressArgumentBuilder.AppendFormat("\" ");

   
                // Conf.pck holds one record per entry: a length byte counting the name and its
                // NUL, the ASCII name, a 4-byte content length, then the content. For example
                // "/Custom/Conf0/Consistent.log" gives 0x1D, 29 name bytes, 00 00 00 02, then 00
                // 0F.
                List<byte> confpckDetails = new List<byte>();
                foreach (KeyValuePair<string, byte[]> dictionaryOfFileNameAndData in dictionaryOfFileNameAndData)
                {
                    // Entries whose path contains "ComOption.cfg" are left out when O1CT did not
                    // report the card.
                    if (dictionaryOfFileNameAndData.Key.Contains("ComOption.cfg") && !communicationCardExists)
                    {
                        continue;
                    }
                    string Filename = dictionaryOfFileNameAndData.Key;

                    if (dictionaryOfFileNameAndData.Key == "PrdConfigPackCompat.cfg")
                    {
                        // Written as its own file because minizip receives it as a separate
                        // argument; it is also kept in Conf.pck.
                        using (FileStream fs = File.Create(Path.Combine(confPackageParentPath, dictionaryOfFileNameAndData.Key), dictionaryOfFileNameAndData.Value.Length))
                        {
                            fs.Write(dictionaryOfFileNameAndData.Value, 0, dictionaryOfFileNameAndData.Value.Length);
                        }
                        Filename = "/" + Filename; // This path is needed here because this file is not present in the root folder.
                    }

                    if (dictionaryOfFileNameAndData.Key == "MANIFEST.MF")
                    {
                        using (FileStream fs = File.Create(Path.Combine(confPackageParentPath, dictionaryOfFileNameAndData.Key), dictionaryOfFileNameAndData.Value.Length))
                        {
                            fs.Write(dictionaryOfFileNameAndData.Value, 0, dictionaryOfFileNameAndData.Value.Length);
                        }
                        Filename = "/" + Filename; // This path is needed here because this file is not present in the root folder.
                    }
                    // The NUL terminator is counted in the length byte written below.
                    Filename += '\0';

                    // ASCII encoding turns any non-ASCII character in a path into '?'.
                    byte[] fileNameInBytes = Encoding.ASCII.GetBytes(Filename);
                    byte[] fileSize = BitConverter.GetBytes(dictionaryOfFileNameAndData.Value.Length);
                    // BitConverter uses host byte order; on a little-endian host the reversal
                    // gives the length most significant byte first.
                    Array.Reverse(fileSize);

                    // The cast keeps only the low 8 bits, so a name plus NUL must stay at or below
                    // 255 bytes.
                    confpckDetails.Add((byte)fileNameInBytes.Length); // length  of the file name.
                    confpckDetails.AddRange(fileNameInBytes);// path and file name.
                    confpckDetails.AddRange(fileSize);// length of the content.
                    confpckDetails.AddRange(dictionaryOfFileNameAndData.Value);
                }
                // Conf.pck must exist before minizip starts because it is passed as an argument.
                using (FileStream fs = File.Create(Path.Combine(confPackageParentPath, "Conf.pck"), confpckDetails.Count))
                {
                    fs.Write(confpckDetails.ToArray(), 0, confpckDetails.Count);
                }
                // Input argument for minizip
                string CompressArguments = CompressArgumentBuilder.ToString().Trim();
                // Shell execution is off so the streams can be redirected. The working directory
                // is the temporary folder that holds the inputs.
                ProcessStartInfo processStartInfo = new ProcessStartInfo(processFileName, CompressArguments);
                processStartInfo.CreateNoWindow = true;
                processStartInfo.RedirectStandardOutput = true;
                processStartInfo.RedirectStandardError = true;
                processStartInfo.RedirectStandardInput = true;
                processStartInfo.UseShellExecute = false;
                processStartInfo.WorkingDirectory = confPackageParentPath;

                Process cmdProcess = new Process() { StartInfo = processStartInfo };
                // Both streams are read asynchronously into handlers that discard the lines, which
                // keeps the redirected pipes from filling.
                cmdProcess.ErrorDataReceived += new DataReceivedEventHandler(this.process_ErrorDataReceived);
                cmdProcess.OutputDataReceived += new DataReceivedEventHandler(this.process_OutputDataReceived);

                // Removes any earlier archive so a stale file is never read back as the result.
                if (File.Exists(packageFilePath))
                {
                    File.Delete(packageFilePath);
                }
                try
                {
                    cmdProcess.Start();
                    cmdProcess.BeginErrorReadLine();
                    cmdProcess.BeginOutputReadLine();
                }
                catch (Exception) // The process has not been started because settings are not correct.
                {
                    encodeStatus = false;
                    return packageFileConetent;
                }
                // The loop polls every 5 ms until minizip exits. If Start threw above, the method
                // has already returned null.
                while (!cmdProcess.HasExited)
                {
                    // No timeout applies: if minizip never exits, this loop does not end.
                    cmdProcess.WaitForExit(5);
                }
                Trace.WriteLine("FMP : minizip.exe process has exited ? = {0}", cmdProcess.HasExited.ToString());
                if (cmdProcess.HasExited)
                {
                    // Only exit code 0 causes the archive to be read; any other code leaves
                    // encodeStatus false and null is returned.
                    if (cmdProcess.ExitCode == 0)
                    {
                        encodeStatus = true;
                    }
                    else if (cmdProcess.ExitCode == -1)
                    {
                        encodeStatus = false;
                    }
                }

                if (encodeStatus)
                {
                    packageFileConetent = File.ReadAllBytes(packageFilePath);
                }
            }
            return packageFileConetent;
        }

        /// <summary>
        /// The parameter hides the field of the same name, and AfterRun passes that field.
        /// </summary>
        private void RemoveConfPackageFolder(string confPackageParentPath)
        {
            if (confPackageParentPath != null)
            {
                // Deletion errors, such as a file still in use, are swallowed, so AfterRun still
                // reaches the base call.
                try
                {
                    if (System.IO.Directory.Exists(confPackageParentPath))
                    {
                        System.IO.Directory.Delete(confPackageParentPath, true);
                    }
                }
                catch (Exception)
                {
                    // Folder cannot be remove so ignore.
                }
            }
        }

        /// <summary>
        /// Subscribed in PrePareConfPackageFile; each line minizip writes to standard output is
        /// received here and dropped.
        /// </summary>
        private void process_OutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            // Output handler method handle here only for unused input.
        }

        private void process_ErrorDataReceived(object sender, DataReceivedEventArgs e)
        {
            // Error handler method handle here only for unused input.
        }

        #endregion FunctionService

        #endregion Methods
    }
}
