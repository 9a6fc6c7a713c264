/*
 * Imports a configuration package chosen by the user into the device's parameter model and, when
 * the device is synchronized and the user agrees, also downloads the package file to the device.
 * The package is read as a zip archive whose entries are flattened to file names; a Conf.pck entry
 * is then split into named files, and decoding only happens when the archive held exactly three
 * files. Before anything is written, selected words of the package's compatibility record are
 * compared with the project's own. BeforeRun disables parameter consistency and AfterRun enables
 * it again, so ExecuteFunction runs between them. A download runs on a worker thread that shares
 * an ImportStatusData object with a status dialog, wrapped by protection unlock and relock.
 */
using System;
using System.Security.Permissions;
using System.Globalization;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Text;
using System.Xml.Serialization;

using RENLAVO.SysDev.Architecture;
using RENLAVO.SysDev.Device;
using DD.FM.Architecture;
using DD.FM;

using ParametersManager.Valorizations;
using ParametersManager.Services;
using ParametersManager.Valorizations.Model;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;

using KernelInterfaces;
using KernelInterfaces.Techno;
using KernelInterfaces.Architecture;

using CommonParametersManager;

using ArchitectureLayer.Services;
using ArchitectureLayer.Architecture;


using FMP.FileTransfert;

using Ionic.Zip;

using GUILibraryInterfaces.DialogBox;

using CommonDtmShared.Common;

using CommonDtmFunctions.Properties;

namespace CommonDtmFunctions.ImportExport
{
    public class ImportService : FunctionService
    {
        #region Private Fields

        /// <summary>
        /// Located in the constructor by appending functionManagerBrickPath to the kernel domain
        /// id; it shows the file dialog, the status dialog and most of the messages.
        /// </summary>
        private readonly FunctionsManagerBrick functionManager;

        /// <summary>
        /// The owning device, cast from the service owner; it gives access to the kernel, the
        /// protocols manager and the protection services.
        /// </summary>
        private readonly DeviceBrick deviceBrick;
       
        /// <summary>
        /// Raw zip entries keyed by the part of the entry name after its last '/', rebuilt on each
        /// UnZipTheConfPackageFile call.
        /// </summary>
        private Dictionary<string, byte[]> dictionaryOfUploadedFilesAndData;

        /// <summary>
        /// Files ready to import, keyed by their name inside the package: the records unpacked from
        /// Conf.pck plus the other zip entries unchanged. ExecuteFunction maps each key to a model
        /// file type and path.
        /// </summary>
        private Dictionary<string, byte[]> dictionaryOfFileNameAndData;

        /// <summary>
        /// Supported file type to version, taken from the DeviceParameters model. It is loaded only
        /// while null, so once filled it is kept for later runs of this service; a type absent from
        /// it is never written.
        /// </summary>
        private Dictionary<string, string> dictionaryOfFileNamesAndTheirVersion;

        /// <summary>
        /// Obtained with an as-cast, so it is null when the device's parameters manager does not
        /// implement this port; BeforeRun and AfterRun then skip consistency handling.
        /// </summary>
        private readonly IDtmParametersManagerPort _fortisParametersManagerPort;

        /// <summary>
        /// DeviceParameters model, used both to read the project compatibility file and to write
        /// each imported file's content.
        /// </summary>
        private IModel deviceParameterModel;

        private List<string> confCommonFiles;

        /// <summary>
        /// Written by ImportToDevice on the worker thread and read by DownloaToDevice only after
        /// Join, so the read sees the final value.
        /// </summary>
        private bool downloadStatus;
        /// <summary>
        /// Shared between the worker thread, which sets Status and ImportCompleted, and the status
        /// dialog it is handed to; a new instance is made for each download.
        /// </summary>
        private CommonDtmShared.ImportStatusData importStatusData; 

        /// <summary>
        /// Set by BeforeDownload when it had to unlock a factory-locked device; AfterDownload then
        /// relocks with userPassword.
        /// </summary>
        private bool relockingOfDeviceRequired;
        private string userPassword;

        /// <summary>
        /// Filled by protectionManager.ReadConfigurationInfo at each download; its Dlr and Psst
        /// values decide whether and how the download may go ahead.
        /// </summary>
        private CommonDtmShared.Protection.ProtectionOptions transferRights;

        private CommonDtmShared.Protection.ProtectionManager protectionManager;

        /// <summary>
        /// Appended to the kernel domain id to form the full element path of the functions manager.
        /// </summary>
        private const string functionManagerBrickPath = "#FunctionModule#FunctionModule.DD.UserFunctions";

        /// <summary>
        /// Values of the DowngradedMode attribute that choose the Ethernet file type when
        /// communication is downgraded.
        /// </summary>
        private const string _DRIVE_SUPR_CMPT_MODE = "DRIVE_SUP";
        private const string _DRIVE_LESS_CMPT_MODE = "DRIVE_LESS";

        /// <summary>
        /// Attribute paths read from the root device: the two downgraded paths from its extra-data
        /// parameters, VGPPath from its parameters manager.
        /// </summary>
        private const string DOWNGRADEDCOMPATH = "MDL#Environment|CFG#States|CFG#AdditionnalStates|CFG#CommunicationMode|PRM#DowngradedCom|ATB#value";
        private const string VGPPath = "MDL#Topology|CFG#System_Current|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_VGP";
        private const string DOWNGRADEDMODEPATH = "MDL#Environment|CFG#States|CFG#AdditionnalStates|CFG#CommunicationMode|PRM#DowngradedMode|ATB#value";

        /// <summary>
        /// Recreated in each BeforeRun; used to update the offline Cus state of Conf1 to Conf3 when
        /// those files are imported.
        /// </summary>
        private CommonDtmShared.DriveFunctionsUtility UtilityClass;

        /// <summary>
        /// Instance of devicebrick
        /// </summary>
        private IDeviceBrick systemDeviceBrick;

        #endregion

        #region Default Function Methods

        /// <summary>
        /// Identifiers equal to the names passed to the base constructor.
        /// </summary>
        public const string myFunctionModelId = "ImportService";
        public const string serviceId = "ImportService";

        /// <summary>
        /// The owner must be a DeviceBrick; the direct cast throws InvalidCastException for any
        /// other element.
        /// </summary>
        public ImportService(IArchitectureElement serviceOwner)
            : base("ImportService", "ImportService", serviceOwner)
        {
            deviceBrick = (DeviceBrick)serviceOwner;

            
            // Root device; the environment states Synchronized, IsEditing and the downgraded
            // communication settings are read from it rather than from this device.
            systemDeviceBrick = deviceBrick.GetRootDevice();

            _fortisParametersManagerPort = deviceBrick.ParametersManager as IDtmParametersManagerPort;

            functionManager = deviceBrick.Kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(deviceBrick.Kernel.DomainId + functionManagerBrickPath);
        }


        /// <summary>
        /// Prepares per-run state and disables parameter consistency; AfterRun must follow to
        /// enable it again.
        /// </summary>
        public override bool BeforeRun(params object[] arguments)
        {

            UtilityClass = new CommonDtmShared.DriveFunctionsUtility();

            confCommonFiles = new List<string>();
            confCommonFiles.Add("CfgCommonNotFactVar.cfg");
            confCommonFiles.Add("CfgCommonPrm.cfg");
            confCommonFiles.Add("CfgParametersProtectionVar.cfg");
            confCommonFiles.Add("CfgHmiConfigurationsNameVar.cfg");
            confCommonFiles.Add("CfgBaseNotFactVar.cfg");
            
            // Both this block and the next load the supported file list only while it is null, so
            // once it is filled neither queries the model again; the second block also disables
            // consistency whenever the port exists.
            if (_fortisParametersManagerPort != null && dictionaryOfFileNamesAndTheirVersion == null)
            {
                deviceParameterModel = _fortisParametersManagerPort.GetModel("DeviceParameters");

                if (deviceParameterModel != null)
                {
                    dictionaryOfFileNamesAndTheirVersion = deviceParameterModel.GetSupportedFileDetails();
                }

            }

            if (_fortisParametersManagerPort != null)
            {
                if (dictionaryOfFileNamesAndTheirVersion == null)
                {
                    deviceParameterModel = _fortisParametersManagerPort.GetModel("DeviceParameters");

                    if (deviceParameterModel != null)
                    {
                        dictionaryOfFileNamesAndTheirVersion = deviceParameterModel.GetSupportedFileDetails();
                    }
                }

                // Consistency stays disabled from here until AfterRun calls EnableConsistency,
                // covering every SetFileContent call of the import.
                _fortisParametersManagerPort.DisableConsistency();
            }

            // New protection helpers per run, so transfer rights read during one import are not
            // carried into the next.
            protectionManager = new CommonDtmShared.Protection.ProtectionManager(deviceBrick);
            transferRights = new CommonDtmShared.Protection.ProtectionOptions();
            
           return base.BeforeRun(arguments);
        }

        /// <summary>
        /// Runs the whole import and always returns true; every cancel, refusal or incompatibility
        /// ends the function early rather than giving a false result.
        /// </summary>
        protected override bool ExecuteFunction()
        {
            // Pending edits in configuration mode stop the import; CheckForModfiedData has already
            // told the user.
            if (CheckForModfiedData())
            {
                return true;
            }

            FileDialogSettings fileDialog = new FileDialogSettings(@"OpenFileDialog", Environment.GetFolderPath(Environment.SpecialFolder.Desktop), Resource.Confpackage_FileName, Resource.Confpackage_Extension, false);

            // The returned array holds the dialog result as an int at index 0 and the settings
            // carrying the selected file at index 1.
            object[] resultArray = functionManager.DisplayFileDialogBox(fileDialog);

            if (resultArray != null && resultArray.Length != 0 && resultArray[0] != null && (int)resultArray[0] == (int)DialogResult.OK)
            {
                // The parameters services are asked to accept an edition change only after the
                // user picked a file; a refusal ends the import without a message.
                if (!ValidateModification())
                {
                    return true;
                }
                string selectedFilePath = ((FileDialogSettings)resultArray[1]).SelectedFile;
                FileInfo selectedFilePathInfo = new FileInfo(selectedFilePath);
                
                // The package is a zip archive carrying the .cfg extension; the comparison ignores
                // case, so ".CFG" is accepted too.
                if (selectedFilePathInfo.Exists && selectedFilePathInfo.Extension.Equals(".cfg", StringComparison.InvariantCultureIgnoreCase))
                {
                    byte[] selectedData = File.ReadAllBytes(selectedFilePath);

                    if (selectedData.Length != 0)
                    {
                        bool cancelTheOperation = false;
                        // Three outcomes: device download requested (true), import cancelled (flag
                        // set), or project-only import (false, flag unset), the last also when the
                        // device is not synchronized.
                        bool downloadtoDrive = CheckAndConfirmToImportToDevice(ref cancelTheOperation);

                        if (cancelTheOperation)
                        {
                            return true;
                        }

                        // Unzipping fills the raw entry dictionary and decoding builds the
                        // importable file set from it; both must run before the compatibility file
                        // is looked up.
                        UnZipTheConfPackageFile(selectedData);

                        DecodeThePckAndCompatibilityFiles();

                        // Compatibility is checked only when the package carries a non-empty
                        // PrdConfigPackCompat.cfg; without it the import goes on unchecked.
                        if (dictionaryOfFileNameAndData != null && dictionaryOfFileNamesAndTheirVersion != null && dictionaryOfFileNameAndData.ContainsKey("PrdConfigPackCompat.cfg"))
                        {
                            byte[] importedCompatData = dictionaryOfFileNameAndData["PrdConfigPackCompat.cfg"];

                            if (importedCompatData != null && importedCompatData.Length != 0)
                            {
                                // The project's own compatibility file, version V1, is the
                                // reference the imported one is compared with.
                                byte[] projectcompatData = deviceParameterModel.GetFileContent("PrdConfigPackCompat", "V1", "");

                                if (!CheckForCompatibility(importedCompatData, projectcompatData, downloadtoDrive))
                                {
                                    return true;
                                }
                            }
                        }

                        if (dictionaryOfFileNamesAndTheirVersion != null && dictionaryOfFileNameAndData != null)
                        {
                            foreach (KeyValuePair<string, byte[]> item in dictionaryOfFileNameAndData)
                            {                 
                                string itemType = null;
                                string itemPath = null;

                                string key = item.Key;

                                // The compatibility file itself is imported as well, under type
                                // and path PrdConfigPackCompat.
                                if (key.Equals("PrdConfigPackCompat.cfg"))
                                {
                                    itemPath = "PrdConfigPackCompat";
                                    itemType = "PrdConfigPackCompat";
                                }
                                else
                                {
                                    // Example: "Custom/Conf2/CfgPrm.cfg" splits into three parts,
                                    // giving path "Custom/Conf2" and type "CfgPrm". Keys with any
                                    // other layout leave itemType null and are skipped.
                                    string[] splittedString = key.Split('/');

                                    if (splittedString[0].Equals("Custom") || splittedString[0].Equals("OEM"))
                                    {
                                        if (splittedString.Length == 3 && splittedString[1].Contains("Conf"))
                                        {
                                            itemPath = splittedString[0] + "/" + splittedString[1];
                                            itemType = splittedString[2].Split('.')[0];

                                            if (splittedString[1] == "Conf1" || splittedString[1] == "Conf2" || splittedString[1] == "Conf3")
                                            {
                                                // For Conf1, Conf2 or Conf3 this updates the offline
                                                // device state named "Cus" + part + "Value", for
                                                // example CusConf2Value.
                                                UtilityClass.UpdateDeviceStateParamOffline(deviceBrick, "Cus" + splittedString[1] + "Value");
                                            }


                                        }
                                        
                                    }
                                    else if (splittedString[0].Equals("Modules"))
                                    {
                                        // Module entries need at least six parts with part 3 "ADV"
                                        // and part 5 "Config.eth"; part 2 equal to "1" maps to
                                        // EthernetEmb and "A" to ComOption, as in
                                        // "Modules/x/1/ADV/y/Config.eth".
                                        if (splittedString.Length >= 6 && "1".Equals(splittedString[2]) && "ADV".Equals(splittedString[3]) && "Config.eth".Equals(splittedString[5]))
                                        {
                                            itemType = itemPath = "EthernetEmb";

                                        }
                                        else if (splittedString.Length >= 6 && "A".Equals(splittedString[2]) && "ADV".Equals(splittedString[3]) && "Config.eth".Equals(splittedString[5]))
                                        {
                                            itemType = itemPath = "ComOption";
                                        }
                                    }
                                }

                                // Only types listed by the model are written; unknown types are
                                // dropped.
                                if (itemType != null && dictionaryOfFileNamesAndTheirVersion.ContainsKey(itemType))
                                {
                                    // The Ethernet type is rewritten to the variant matching the
                                    // device: from the VGP attribute in normal communication, or
                                    // from the downgraded mode otherwise.
                                    if (itemType.Contains("EthernetEmbV2") || itemType.Contains("EthernetEmb"))
                                    {
                                        if (!DowngradedCom())
                                        {
                                            // VGP "0" selects EthernetEmb and any other value
                                            // EthernetEmbV2; if the attribute is missing the
                                            // mapped type is kept.
                                            IAttribute attrPath = systemDeviceBrick.ParametersManager.GetAttribute(VGPPath);
                                         
                                            if (attrPath != null)
                                            {
                                                if (attrPath.AsString().Equals("0"))
                                                {
                                                    itemType = "EthernetEmb";
                                                }
                                                else
                                                {
                                                    itemType = "EthernetEmbV2";
                                                }
                                            }
                                        }
                                        else
                                        {

                                            // DRIVE_SUP selects EthernetEmbV2 and DRIVE_LESS
                                            // EthernetEmb; any other value, including the empty
                                            // string returned without a root device, keeps the
                                            // mapped type.
                                            switch (DowngradedMode())
                                            {
                                                case _DRIVE_SUPR_CMPT_MODE:
                                                itemType = "EthernetEmbV2";
                                                    break;
                                                case _DRIVE_LESS_CMPT_MODE:
                                                    itemType = "EthernetEmb";
                                                    break;

                                            }
                                           
                                            
                                        }
                                    }
                                    // itemType may now be "EthernetEmbV2". The ContainsKey test
                                    // above checked the type before this change, so the new type
                                    // is looked up again and skipped if that version is not listed.
                                    string itemVersion;
                                    if (dictionaryOfFileNamesAndTheirVersion.TryGetValue(itemType, out itemVersion))
                                    {
                                        // Writes the entry's bytes into the model under its type,
                                        // the listed version and its path; Ethernet entries keep
                                        // path EthernetEmb even when the type becomes
                                        // EthernetEmbV2.
                                        deviceParameterModel.SetFileContent(itemType, itemVersion, item.Value, itemPath, "");
                                    }
                                }   
                            }
                        }

                        if (downloadtoDrive)
                        {
                            // The whole package file is sent to the device, after the model has
                            // already been updated from its decoded entries.
                            DownloaToDevice(selectedData);

                        }
                        else
                        {

                            // The resource culture is set to the UI culture before each message so
                            // the Resource strings come out in the user's language.
                            CultureInfo cUI = kernel.ServicesManager.GetUICulture();

                            if (cUI != null)
                            {
                                Resource.Culture = cUI;
                            }

                            MsgConf exitConfirmImportToDeviceMessageDialog = new MsgConf
                            {
                                defaultResultButton = MsgBt.MSG_BT1,
                                buttonsList = MsgStyle.MSG_STY1,
                                iconType = MsgIco.MSG_ICON1,

                                title = Resource.Message_Title_ImportConfiguration
                            };

                            if (functionManager != null)
                            {
                                string message = Resource.Message_ImportSuccesful;
                                List<string> paramList = new List<string> { message }; //Feed values to the parameter of the message.

                                functionManager.DisplayMessageDialogBox(exitConfirmImportToDeviceMessageDialog, paramList);
                            }
                        }

                        // Raised once the flow reaches this point, whether the import went to the
                        // model only or also to the device, including after a failed download.
                        kernel.ServicesManager.NotifyEvent("OnParameterChanged", "<OnParameterChanged/>");
                    }
                }   
            }  

            return true;
        }

        /// <summary>
        /// Returns true when ParametersManagerServices is not registered or gives no bool at index
        /// 0; otherwise its answer to the EDITION modification notice decides.
        /// </summary>
        protected bool ValidateModification()
        {
            bool result = true;

            if (kernel.ServicesManager.SynchronousServiceRegistered("ParametersManagerServices"))
            {
                object[] argument = new object[2] { PMServicesType.NOTIFY_MODIFICATION, TypeOfDatasetChange.EDITION };
                object[] output = kernel.ServicesManager.ExecuteInternalService("ParametersManagerServices", argument);

                if (output != null)
                {
                    if (output.Length > 0 && (output[0] is bool))
                    {
                        result = ((bool)output[0]);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// False without a root device; otherwise the DowngradedCom attribute is read as a boolean.
        /// </summary>
        private bool DowngradedCom()
        {
            bool result = false;

            if (systemDeviceBrick != null)
            {
                result = ((IAttribute)systemDeviceBrick.ExtraDataParametersManager.GetElement(DOWNGRADEDCOMPATH)).AsBoolean();
            }

            return result;
        }

        /// <summary>
        /// Empty string without a root device; otherwise the DowngradedMode attribute as text.
        /// </summary>
        private string DowngradedMode()
        {
            string result = string.Empty;

            if (systemDeviceBrick != null)
            {
                result = ((IAttribute)systemDeviceBrick.ExtraDataParametersManager.GetElement(DOWNGRADEDMODEPATH)).AsString();
            }

            return result;
        }

       

        /// <summary>
        /// Reads big-endian 16-bit words into a fixed array of 23 values; each byte pair is swapped
        /// before BitConverter, so on a little-endian machine 0x01 0x02 gives 0x0102. At most 22
        /// words are read, so index 22 stays zero and bytes past 44 are ignored; a shorter input
        /// leaves its tail at zero, e.g. 10 bytes fill indexes 0 to 4.
        /// </summary>
        private ushort[] parseCompatData(byte[] compatData)
        {
            ushort[] faultData =  new ushort[23];
            byte[] tempBytes = new byte[2];

            for (int i = 0; i < compatData.Length/2; i++)
            {
                if (i == 22)
                {
                    break;
                }

                tempBytes[0] = compatData[i*2 + 1];
                tempBytes[1] = compatData[i*2];
                faultData[i] = (BitConverter.ToUInt16(tempBytes, 0));
            }

            if (compatData.Length / 2 == 22)
            {
                faultData[22] = 0;
            }

            return faultData;
        }

        /// <summary>
        /// Compares selected words of both compatibility records after their headers are stripped;
        /// indexToBeTest lets a derived class choose the words. By default index 7 is compared only
        /// for a device download. The first mismatch fails the check and shows a message whose text
        /// depends on the Synchronized state.
        /// </summary>
        protected virtual bool CheckForCompatibility(byte[] importedCompatData, byte[] projectCompatData, bool downloadtoDrive, ushort[] indexToBeTest = null)
        {
            bool compatibilityResult = false;

            ushort[] importedCompatDataArrayOfUShort = parseCompatData(GetActualData(importedCompatData));

            ushort[] ProjectCompatDataArrayOfUShort = parseCompatData(GetActualData(projectCompatData));

            if (indexToBeTest == null)
            {
                if (downloadtoDrive)
                {
                    indexToBeTest = new ushort[] {11, 12, 15, 16, 17, 18, 14, 22, 7};
                }
                else
                {
                    indexToBeTest = new ushort[] { 11, 12, 15, 16, 17, 18, 14, 22 };
                }
                
            }

            // Read before the comparison; it only chooses between the two failure messages.
            IAttribute attrSynchronized = systemDeviceBrick.ExtraDataParametersManager.GetElement("MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value") as IAttribute;

            // parseCompatData always returns 23 words, so the length test holds and the default
            // indexes 7 to 22 are in range.
            if (importedCompatDataArrayOfUShort != null && ProjectCompatDataArrayOfUShort != null && importedCompatDataArrayOfUShort.Length == ProjectCompatDataArrayOfUShort.Length)
            {
                compatibilityResult = true;
                for (int i = 0; i < indexToBeTest.Length; i++)
                {
                    int indexToCheck = indexToBeTest[i];
                    
                    if (importedCompatDataArrayOfUShort[indexToCheck] != ProjectCompatDataArrayOfUShort[indexToCheck])
                    {
                        compatibilityResult = false;
                        break;
                    }
                }
            }

            if (!compatibilityResult)
            {
                CultureInfo cUI = kernel.ServicesManager.GetUICulture();

                if (cUI != null)
                {
                    Resource.Culture = cUI;
                }

                MsgConf exitConfirmMessageDialog = new MsgConf
                    {
                        defaultResultButton = MsgBt.MSG_BT1,
                        buttonsList = MsgStyle.MSG_STY1,
                        iconType = MsgIco.MSG_ICON1,

                        title = Resource.Message_Title_ImportConfiguration
                    };

                if (functionManager != null)
                {
                    string message = Resource.Message_ImportNotCompatibleWithProject;

                    // A synchronized device gets the general not-compatible text, otherwise the
                    // not-compatible-with-project text.
                    if (attrSynchronized != null && attrSynchronized.AsString() == "YES")
                    {
                        message = Resource.Message_ImportNotCompatible;
                    }

                    List<string> paramList = new List<string> { message }; //Feed values to the parameter of the message.
                    
                    functionManager.DisplayMessageDialogBox(exitConfirmMessageDialog, paramList);
                }
            }

            return compatibilityResult;
        }

        /// <summary>
        /// Worker-thread body started by DownloaToDevice: writes the package through the
        /// DownloadFile communication service, then records the outcome in downloadStatus and
        /// importStatusData. ImportCompleted is set last, on every path through the method.
        /// </summary>
        private void ImportToDevice(object arguments)
        {
            byte[] selectedData = arguments as byte[];
            bool result = true;

            // Fixed device path the package is written to, opened in "w" mode.
            string tempDownloadFilePath = "User:/Drive/Conf/ConfPackage.cfg";

            bool status = false;
            bool serviceCallTimeout = false;
            string errorStatusString = null;
            
            object[] encodingResult = null;

            FileTransferArgs fileTransferArgs = new FileTransferArgs();
            fileTransferArgs.FileOpenMode = "w";
            fileTransferArgs.FilePath = tempDownloadFilePath;
            fileTransferArgs.OperationAborted = false;
            fileTransferArgs.DataToTransfer = (byte[])selectedData;

          
            // No call is made when the protocols manager is already in timeout; that case is
            // reported as a timeout below.
            if (!deviceBrick.protocolsManager.IsInTimeout())
            {
                encodingResult = deviceBrick.protocolsManager.ExecuteCommunicationService("DownloadFile", new object[] { fileTransferArgs });

            }
            else
            {
                serviceCallTimeout = true;
            }
            
            // Index 0 is parsed as a bool and index 1 holds the error text when it is false. A
            // missing or short result leaves status false, so without a timeout the import counts
            // as failed with a null status text.
            if (encodingResult != null && encodingResult.Length > 1)
            {
                bool.TryParse(encodingResult[0].ToString(), out status);
                if (!status)
                {
                    errorStatusString = encodingResult[1] as string;
                }
            }
            
            // Timeout is checked again after the call, so a timeout during the transfer also fails
            // the import, and its text takes precedence over the service's error text.
            if ((deviceBrick.protocolsManager.IsInTimeout()) || serviceCallTimeout)
            {
                result = false;
                importStatusData.Status = "Communication time out";
            }
            else if (!status)
            {
                result = false;
                importStatusData.Status = errorStatusString;
            }

            downloadStatus = result;

            importStatusData.ImportCompleted = true;

        }

        /// <summary>
        /// Decides from the device's transfer rights whether the download may proceed. Dlr 2
        /// refuses with a message; an unlocked state or Dlr 3 allows; FactoryLockedLocked asks for
        /// an unlock; any other state returns false without a message.
        /// </summary>
        private bool BeforeDownload(object arguments)
        {
            bool result = false;

            // Reset first so a relock from an earlier download is not repeated.
            relockingOfDeviceRequired = false;
            userPassword = string.Empty;
            
           
            // Refreshes transferRights from the device before Dlr and Psst are read.
            protectionManager.ReadConfigurationInfo(transferRights);

            int dlr = transferRights.Dlr;
            CommonDtmShared.Protection.ProtectionOptions.DriveState psst = (CommonDtmShared.Protection.ProtectionOptions.DriveState)transferRights.Psst;
            
            if (dlr == 2)
            {
                CultureInfo cUI = kernel.ServicesManager.GetUICulture();

                if (cUI != null)
                {
                    Resource.Culture = cUI;
                }
                MsgConf actionNotSupportedMessageDialog = new MsgConf
                {
                    title = Resource.PROTECTION,
                    iconType = MsgIco.MSG_ICON1,
                    buttonsList = MsgStyle.MSG_STY1
                };

                List<string> variablesList = new List<string> { Resource.STORE_TO_DEVICE_NOT_ALLOWED }; //Feed values to the parameter of the message.
                deviceBrick.FunctionManager.DisplayMessageDialogBox(actionNotSupportedMessageDialog, variablesList);

            }
            else if (psst == CommonDtmShared.Protection.ProtectionOptions.DriveState.Unlocked || psst == CommonDtmShared.Protection.ProtectionOptions.DriveState.FactoryLockedUnlocked || dlr == 3)
            {
                result = true;
            }
            else if (psst == CommonDtmShared.Protection.ProtectionOptions.DriveState.FactoryLockedLocked)
            {
                object[] outputdata = null;
                // Unlock is requested with action 2; a null result, given when the service is
                // missing, or fewer than four items leaves result false.
                outputdata = ProtectionUnlock(deviceBrick, 2);
                if (outputdata != null)
                {
                    if (outputdata.Length > 3)
                    {
                        result = false;
                        // Success needs index 0 true and index 2 false; the password at index 3 is
                        // kept for the relock and relocking is flagged.
                        if (!(bool)outputdata[2] && (bool)outputdata[0])
                        {
                            userPassword = outputdata[3] as string;
                            result = true;

                            relockingOfDeviceRequired = true;
                        }
                        else
                        {
                            // An error is notified only when index 0 is false; when index 2 is
                            // true the download is refused without one.
                            if (!(bool)outputdata[0])
                            {
                                kernel.ServicesManager.NotifyError(ErrorLevel.Error, Resource.ERROR_CANNOT_UNLOCK);
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Relocks only when BeforeDownload unlocked the device; always returns true.
        /// </summary>
        private bool AfterDownload(object arguments)
        {
            if (relockingOfDeviceRequired)
            {
                ProtectionRelock(deviceBrick, userPassword);
            }

            return true;
        }

        /// <summary>
        /// Returns null when the device has no ProtectionUnlock service, which BeforeDownload
        /// treats as a refusal.
        /// </summary>
        protected object[] ProtectionUnlock(IDeviceBrick device, int currentAction)
        {
            object[] results = null;

            if (device.SynchronousServiceExists("ProtectionUnlock"))
            {
                results = device.ExecuteSynchronousDeviceService("ProtectionUnlock", new object[] { currentAction });
            }

            return results;
        }

        /// <summary>
        /// Does nothing when the device lacks a ProtectionRelock service.
        /// </summary>
        protected void ProtectionRelock(IDeviceBrick device, string userPassword)
        {
            if (device.SynchronousServiceExists("ProtectionRelock"))
            {
                device.ExecuteSynchronousDeviceService("ProtectionRelock", new object[] { userPassword });
            }
        }

        /// <summary>
        /// Runs the device download inside the protection wrap: BeforeDownload must allow it, the
        /// worker thread writes the file while the status dialog shows importStatusData, and the
        /// relock and final message come in finally.
        /// </summary>
        private void DownloaToDevice(object arguments)
        {
            // Only a byte array is accepted; a refused BeforeDownload skips the whole method,
            // relock and message included.
            if (arguments is Byte[] && (BeforeDownload(arguments) == true))
            {
                try
                {
                    // Created before the thread starts so the worker and the dialog share the same
                    // instance from the start.
                    importStatusData = new CommonDtmShared.ImportStatusData();
                    importStatusData.ImportCompleted = false;
                    Thread workerThread = new Thread(ImportToDevice);
                    
                    workerThread.Start(arguments);
                    functionManager.DisplayComplexDialogBox("ImportStatusDialog", new object[] { "ImportStatusDialog", importStatusData });

                    // Join makes downloadStatus final before the message is chosen, even if the
                    // dialog returns first.
                    workerThread.Join();
                }
                finally
                {
                    // In finally, so a device unlocked for this download is relocked even when the
                    // dialog or thread handling throws.
                    AfterDownload(arguments);

                    CultureInfo cUI = kernel.ServicesManager.GetUICulture();

                    if (cUI != null)
                    {
                        Resource.Culture = cUI;
                    }

                    MsgConf importToDeviceMessageDialog = new MsgConf
                        {
                            defaultResultButton = MsgBt.MSG_BT1,
                            buttonsList = MsgStyle.MSG_STY1,
                            iconType = MsgIco.MSG_ICON1,

                            title = Resource.Message_Title_ImportConfiguration
                        };

                    string message = string.Empty;

                    if (functionManager != null)
                    {
                        if (downloadStatus)
                        {
                            message = Resource.Message_ImportSuccesfulToDevice;
                        }
                        else
                        {
                            message = Resource.Message_ImportFailedToDevice;
                        }
                    }

                    // Only a successful download produces a message here.
                    if (downloadStatus && functionManager != null)
                    {
                        List<string> paramList = new List<string> { message };
                        
                        functionManager.DisplayMessageDialogBox(importToDeviceMessageDialog, paramList);
                    }
                }
            }
        }



        /// <summary>
        /// Asks whether to also send the package to the device, but only when the root device's
        /// Synchronized attribute reads "YES"; otherwise returns false and leaves the cancel flag
        /// unchanged.
        /// </summary>
        private bool CheckAndConfirmToImportToDevice(ref bool CancelTheOperation)
        {
            bool result = false;

            String SynhronizedPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value";
            
            IAttribute attrSynchronized = systemDeviceBrick.ExtraDataParametersManager.GetElement(SynhronizedPath) as IAttribute;

            if (attrSynchronized != null && attrSynchronized.AsString() == "YES")
            {
                CultureInfo cUI = kernel.ServicesManager.GetUICulture();

                if (cUI != null)
                {
                    Resource.Culture = cUI;
                }

                MsgConf exitConfirmImportToDeviceMessageDialog = new MsgConf
                    {
                        defaultResultButton = MsgBt.MSG_BT3,
                        buttonsList = MsgStyle.MSG_STY3,
                        iconType = MsgIco.MSG_ICON2,

                        title = Resource.Message_Title_ImportConfiguration
                    };

                if (functionManager != null)
                {
                    var userSelection = functionManager.DisplayMessageDialogBox(exitConfirmImportToDeviceMessageDialog, new List<string> { Resource.Message_ImportToDevice });

                    // Button 3 chooses the device download, button 2 cancels, and any other answer
                    // imports into the project only.
                    if (userSelection == MsgBt.MSG_BT3)
                    {
                        result = true;
                    }
                    else if (userSelection == MsgBt.MSG_BT2)
                    {
                        CancelTheOperation = true;
                    }
                }
            }
            

            return result;
        }

        /// <summary>
        /// For verification, the first 8 bytes and the last 4 bytes of the file content are not taken.
        /// </summary>
        /// <param name="fileData"></param> 
        /// <returns></returns>
        private byte[] GetActualData(byte[] fileData)
        {
            // Example: 60 bytes give 48 bytes copied from offsets 8 to 55. Null or fewer than 12
            // bytes give an empty array, which parseCompatData turns into all zeros.
            byte[] data = new byte[0];
            ushort appHeaderLen = 12;
            if ((fileData != null) && (fileData.Length >= appHeaderLen))
            {
                data = new byte[fileData.Length - appHeaderLen];
                Array.Copy(fileData, (appHeaderLen - 4), data, 0, fileData.Length - appHeaderLen);
            }
            return data;
        }

        /// <summary>
        /// Returns true, after telling the user to apply or cancel first, only in configuration
        /// mode when the root device's IsEditing attribute is true; otherwise false with no
        /// message.
        /// </summary>
        private bool CheckForModfiedData()
        {
            bool modificationDone = false;

            DtmMode targetDtmMode = kernel.DtmMode;
            
            if (targetDtmMode == DtmMode.configuration)
            {
                String isEditingPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#IsEditing";
                
                if(systemDeviceBrick != null)
                {
                    IAttribute attrEditing = systemDeviceBrick.ExtraDataParametersManager.GetElement(isEditingPath) as IAttribute;

                    if (attrEditing != null && attrEditing.AsBoolean())
                    {
                        modificationDone = true;

                        CultureInfo cUI = kernel.ServicesManager.GetUICulture();

                        if (cUI != null)
                        {
                            Resource.Culture = cUI;
                        }

                        MsgConf importToDeviceMessageDialog = new MsgConf
                        {
                            defaultResultButton = MsgBt.MSG_BT1,
                            buttonsList = MsgStyle.MSG_STY1,
                            iconType = MsgIco.MSG_ICON1,

                            title = Resource.Message_Title_ImportConfiguration
                        };
                        if (functionManager != null)
                        {
                            functionManager.DisplayMessageDialogBox(importToDeviceMessageDialog, new List<string> { Resource.Message_ApplyCancelBeforeImport });
                        }
                    }
                }
            }

            return modificationDone;
        }
        #endregion

        #region Overriden Methods

        /// <summary>
        /// Re-enables the consistency that BeforeRun disabled, whether or not the run was
        /// interrupted.
        /// </summary>
        public override object[] AfterRun(bool interupted, params object[] arguments)
        {

            if (_fortisParametersManagerPort != null)
            {
                _fortisParametersManagerPort.EnableConsistency();
            }

            return  base.AfterRun(interupted, arguments);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Reads every file entry of the package zip into dictionaryOfUploadedFilesAndData under
        /// its name without folders, e.g. "Drive/Conf/Conf.pck" becomes "Conf.pck". When two
        /// entries share a name only the first is read and kept. An exception while reading returns
        /// early, keeping the entries read so far.
        /// </summary>
        private void UnZipTheConfPackageFile(byte[] confPackageFileData)
        {
            using (ZipInputStream zipInputStream = new ZipInputStream(new MemoryStream(confPackageFileData)))
            {
                dictionaryOfUploadedFilesAndData = new Dictionary<string, byte[]>();
                ZipEntry zipEntryItem;

                while ((zipEntryItem = zipInputStream.GetNextEntry()) != null)
                {
                    if (zipEntryItem.IsDirectory == false && zipEntryItem.FileName != null)
                    {
                        int parentDirContent = 0;
                        parentDirContent = zipEntryItem.FileName.LastIndexOf("/", StringComparison.Ordinal);

                        string fileName = zipEntryItem.FileName;
                 
                        if (parentDirContent != -1)
                        {
                            parentDirContent = parentDirContent + 1;

                            fileName = zipEntryItem.FileName.Substring(parentDirContent, (zipEntryItem.FileName.Length - parentDirContent));
                        }

                        try
                        {
                            if (dictionaryOfUploadedFilesAndData.ContainsKey(fileName) == false)
                            {
                                byte[] fileData;
                                using (MemoryStream entryStream = new MemoryStream())
                                {
                                    zipInputStream.CopyTo(entryStream);
                                    fileData = entryStream.ToArray();
                                }

                                dictionaryOfUploadedFilesAndData.Add(fileName, fileData);
                            }
                        }
                        catch (Exception)
                        {
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds dictionaryOfFileNameAndData only when the package held exactly three file
        /// entries; otherwise it stays empty and no model file is written. Conf.pck is split into
        /// records and the other files are copied under their names.
        /// </summary>
        private void DecodeThePckAndCompatibilityFiles()
        {
            dictionaryOfFileNameAndData = new Dictionary<string, byte[]>();
            if (dictionaryOfUploadedFilesAndData != null && dictionaryOfUploadedFilesAndData.Count == 3)
            {
                foreach (KeyValuePair<string, byte[]> item in dictionaryOfUploadedFilesAndData)
                {
                    if (item.Key.Equals("Conf.pck"))
                    {
                        byte[] dataItem = (byte[])item.Value;

                        // Each record is a one-byte name length, the ASCII name, a four-byte
                        // big-endian content length and the content. Example: 05 "a.cfg" 00 00 00
                        // 03 and three bytes yield key "a.cfg" with 3 bytes, and count moves 1 + 5
                        // + 4 + 3 = 13.
                        for (int count = 0; count < dataItem.Length; )
                        {
                            byte dataLen = dataItem[count];

                            byte[] name = new byte[dataLen];
                            count = count + 1;

                            // Stops when fewer bytes remain than the name plus the length field,
                            // so a truncated tail is dropped instead of read past the end.
                            if (dataItem.Length - count < dataLen + 4)
                            {
                                break;
                            }
                            
                            Array.Copy(dataItem, count, name, 0, name.Length);

                            string key = Encoding.ASCII.GetString(name);

                            count = count + dataLen;
                            
                            byte[] len = new byte[4];

                            Array.Copy(dataItem, count, len, 0, len.Length);

                            // Reversed so BitConverter, on a little-endian machine, reads the
                            // length as big-endian.
                            Array.Reverse(len);

                            uint value = BitConverter.ToUInt32(len, 0);
                           
                            count = count + len.Length;

                            // Stops when the stated content length exceeds the bytes remaining.
                            if (value > (uint)(dataItem.Length - count))
                            {
                                break;
                            }
                            
                            byte[] content = new byte[value];
                            Array.Copy(dataItem, count, content, 0, content.Length);

                            count = count + content.Length;

                            // Null padding and a leading '/' are removed so keys take the forms
                            // ExecuteFunction splits, such as "Custom/Conf1/..." or
                            // "PrdConfigPackCompat.cfg".
                            key = key.Trim('\0');

                            key = key.TrimStart('/');
                           
                            // The first record with a given name wins; later duplicates are
                            // dropped.
                            if (dictionaryOfFileNameAndData.ContainsKey(key) == false)
                            {
                                dictionaryOfFileNameAndData.Add(key, content);  
                            }
                        }
                    }
                    else
                    {
                        // Other zip entries are added under their zip name unless that key is
                        // already present.
                        if (dictionaryOfFileNameAndData.ContainsKey(item.Key) == false)
                        {
                            dictionaryOfFileNameAndData.Add(item.Key, item.Value);
                        }
                    }
                }
            } 
        }
     
        

        #endregion

    }
}
