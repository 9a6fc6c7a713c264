/*
 * Writes the project's parameter configuration to a connected drive as a single zipped package,
 * run as a synchronous device service. BeforeExecute must run first: it builds the progress XML
 * and resolves the model, RAM configuration and environment attributes. It also connects, checks
 * the device status and Ethernet settings, and fills the fixed file lists that the signature
 * helpers read. DoExecute checks firmware compatibility and the preset CRC, reads the protection
 * state and calls DownloadToDrive, unlocking or relocking the drive around it when needed.
 * DownloadToDrive encodes every supported model file into a path-keyed dictionary, packs it into
 * Conf.pck, zips it with minizip and transfers it. EndExecute updates the counters, restores CNFS
 * and disconnects.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using ArchitectureLayer;
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using DD.FM;
using DD.FM.Architecture;
using DD.ProtMgr.Architecture;
using RENLAVO.SysDev.Architecture;
using CommonDtmShared;
using KernelInterfaces.Architecture;
using KernelInterfaces.Techno;

using ParametersManager.Valorizations.Attributes;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Groups;
using System.IO;
using System.Text;
using System.Collections;
using CommonDtmShared.DeviceConfigurationCountersImpl;
using System.Diagnostics;
using ParametersManager.Services;
using DriveTransportServices.DriveTransportTypes;
using CommonParameterTemplates;
using CommonDtmShared.Ethernet;
using BelroRa.Common;
using CommonDtmShared.FactorySettings;
using CommonDtmShared.Protection;
using CommonParametersManager;
using System.Security.Cryptography;
using FortisParametersManager;
using CommonDtmShared.PanelBuilder;
using BelroRa.Common.CompatibilityDialogBoxes;

namespace BelroRa.Download
{
  
    
    /// <summary>
    /// This service is used to download the device.
    /// </summary>
    [DefaultService(true)]
    public class FortisDownloadDriveV1 : SynchronousService
    {
        /// <summary>
        /// The OnProgress element whose title and percent attributes NotifyProgress rewrites before
        /// it sends the whole document as an event. It is created with both attributes in
        /// BeforeExecute, so NotifyProgress can index them by name.
        /// </summary>
        private XmlElement onProgressElement;

        /// <summary>
        /// Built only once per service instance: BeforeExecute checks it for null, so later runs
        /// reuse the same document and element.
        /// </summary>
        private XmlDocument progressDocument;

        /// <summary>
        /// Defining the enumarator with differnt values for various current Actions.
        /// </summary>
        public enum CurrentAction
        {
            /// <summary>
            /// The explicit values are passed as plain ints to the ProtectionUnlock device service;
            /// DoExecute only ever sends Download, which is 2.
            /// </summary>
            Upload = 1,
            Download = 2,
            Connect = 3,
            UnKnown = 4,
            
        }
        /// <summary>
        /// Defining the differenet values for various DlRs.
        /// </summary>
        public enum DLRValue
        {
            /// <summary>
            /// Compared as ints with transferRights.Dlr: DLR2 blocks the store to the device with a
            /// message, and DLR3 lets the download go ahead whatever the drive lock state is.
            /// </summary>
            DLR0, DLR1, DLR2, DLR3
        }

        /// <summary>
        /// Reference to device.
        /// </summary>
        private readonly IDeviceBrick systemDeviceBrick;

        /// <summary>
        /// Reference to device Parameter Model.
        /// </summary>
        private IModel deviceParameterModel;

        /// <summary>
        /// Holds a string that DoExecute tests with EndsWith(ConnectFromOfflineProject) to choose
        /// how to relock the drive. Its value is also passed to SetFileContent. EndExecute does its
        /// counter, CNFS and disconnect work only when this attribute was resolved.
        /// </summary>
        private IAttribute currentUCAttribute;

        /// <summary>
        /// Status bar label that is set at the start of the download and cleared at the end.
        /// DoExecute writes it without a null check, so it relies on BeforeExecute having resolved
        /// it from the root device.
        /// </summary>
        private StringAttribute currentOperationLabelAttribute;

        /// <summary>
        /// Reference to ProtocolManager.
        /// </summary>
        private readonly IProtocolsManagerPort protocolsManager;

        /// <summary>
        /// dictionary of file Names And Their Version.
        /// </summary>
        private Dictionary<string, string> dictionaryOfFileNamesAndTheirVersion;

        /// <summary>
        /// Fortis parameters manager port
        /// </summary>
        private readonly FortisParametersManagerPort _fortisParametersManagerPort;

 

        /// <summary>
        /// The service id.
        /// </summary>
        private const string DownloadDeviceServiceId = "DownloadDevice";

        /// <summary>
        /// The dictionary of file name and data.
        /// </summary>
        private Dictionary<string, byte[]> dictionaryOfFileNameAndData;

        /// <summary>
        /// The dictionary of file names and the data.
        /// </summary>
        private Dictionary<string, byte[]> dictionaryOfFilesAndDataToDownload;

        /// <summary>
        /// The constant File_OK.
        /// </summary>
        private const ushort File_OK = 0;

        /// <summary>
        /// The constant File_Busy.
        /// </summary>
        private const ushort File_Busy = 4001;

        /// <summary>
        /// Title attribute to sent to screen as process status data.
        /// </summary>
        private const string TitleAttributeName = "title";

        /// <summary>
        /// Process Status percentage attribute.
        /// </summary>
        private const string PercentAttributeName = "percent";

        /// <summary>
        /// Defines the path of the Current UC attribute.
        /// </summary>
        private const string CurrentUCPath =
        "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#CurrentUC";

        /// <summary>
        /// Defines the path of the parameter that needs to be updated with ongoing operation.
        /// </summary>
        private const string CurrentoperationLabel =
        "MDL#Environment|CFG#DTMStatusBar|PRM#CurrentOperation_Area|ATB#label.Text";

        /// <summary>
        /// Identify the service executed from management service.
        /// </summary>
        protected const string ConnectFromOfflineProject = "ConnectToDevice";

        /// <summary>
        /// Identify the service, which is executed from Open page.
        /// </summary>
        protected const string ConnectFromHomePage = "CreateProjectOnlineAction";

        /// <summary>
        /// The _download_only_mode.
        /// </summary>
        private const string _DOWNLOAD_ONLY_MODE = "DOWNLOAD_ONLY";

        /// <summary>
        /// The _drive_suprr_cmpt_mode.
        /// </summary>
        private const string _DRIVE_SUPR_CMPT_MODE = "DRIVE_SUP";

        /// <summary>
        /// The _drive_less_cmpt_mode.
        /// </summary>
        private const string _DRIVE_LESS_CMPT_MODE = "DRIVE_LESS";

        /// <summary>
        /// The _drive_inconst_cmpt_mode.
        /// </summary>
        private const string _DRIVE_INCONST_CMPT_MODE = "DRIVE_INCONSISTENT";

        /// <summary>
        /// The _device_inconst_cmpt_mode.
        /// </summary>
        private const string _DEVICE_INCONST_CMPT_MODE = "DEVICE_INCONSISTENT";

        /// <summary>
        /// The _nutral_cmpt_mode.
        /// </summary>
        private const string _NUTRAL_CMPT_MODE = "NUTRAL";

        /// <summary>
        /// Reference to presetConfigPath path.
        /// </summary>
        private const string PresetConfigPath =
        "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#PresetActive";

        /// <summary>
        /// Name of the hosting tool. EndExecute checks it for a marker string to pick which
        /// signature update message to show.
        /// </summary>
        private const string FdtToolIdentificationPath =
        "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#FdtToolIdentification|ATB#Name";

        /// <summary>
        /// Appended to the kernel domain id in BeforeExecute to look up the functions manager brick
        /// used by EndExecute.
        /// </summary>
        private const string FUNCTION_BRICK_PATH = "#FunctionModule#FunctionModule.DD.UserFunctions";

        /// <summary>
        /// Device service whose result array of family, state and status decides in BeforeExecute
        /// whether the drive accepts a store.
        /// </summary>
        private const string CheckDeviceStatusServiceId = "CheckDeviceStatusService";

        /// <summary>
        /// Service run on each sub-device after a successful download, through
        /// UploadSafetyDisplayParameters.
        /// </summary>
        private const string ServiceLauncherName = "SafetyDisplayUpdateServiceLauncher";

        /// <summary>
        /// Boolean environment flag for degraded communication. It is read by DowngradedCom, which
        /// both the compatibility check and the Ethernet file selection use.
        /// </summary>
        private const string DOWNGRADEDCOMPATH = "MDL#Environment|CFG#States|CFG#AdditionnalStates|CFG#CommunicationMode|PRM#DowngradedCom|ATB#value";

        /// <summary>
        /// Drive identification value. In normal communication, "0" keeps the EthernetEmb file and
        /// any other value keeps EthernetEmbV2.
        /// </summary>
        private const string VGPPath = "MDL#Topology|CFG#System_Current|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_VGP";

        /// <summary>
        /// String mode read by DowngradedMode. DOWNLOAD_ONLY blocks the download, and DRIVE_LESS or
        /// DRIVE_SUP choose the Ethernet model file.
        /// </summary>
        private const string DOWNGRADEDMODEPATH = "MDL#Environment|CFG#States|CFG#AdditionnalStates|CFG#CommunicationMode|PRM#DowngradedMode|ATB#value";

        /// <summary>
        /// String mode read by CompatibilityMode and handed to ShowQuestionBox when communication
        /// is degraded.
        /// </summary>
        private const string COMPATIBILITYMODEPATH = "MDL#Environment|CFG#States|CFG#AdditionnalStates|CFG#CommunicationMode|PRM#CompatibilityMode|ATB#value";

        /// <summary>
        /// Filled by ProtectionManager.ReadConfigurationInfo. Its Dlr and Psst values drive the
        /// branches in DoExecute and are re-read after each download.
        /// </summary>
        private ProtectionOptions transferRights;

        /// <summary>
        /// Built in the constructor from the owner cast to DeviceBrick. It reads protection info,
        /// the online password, and locks or unlocks the drive.
        /// </summary>
        private ProtectionManager protectionManager;

        /// <summary>
        /// The owning device. It provides the protocols manager, sub-devices and parameter manager
        /// that the download steps use.
        /// </summary>
        private IDeviceBrick deviceBrick;

        private const string SYNCHRONIZED_PARAM_PATH = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value";

        /// <summary>
        /// Reference to preset Active control brick path.
        /// </summary>
        private IAttribute presetActive;

        /// <summary>
        /// Reference to FDT Identification Parameter
        /// </summary>
        private IAttribute fdtIdentification;

        /// <summary>
        /// Resolved in BeforeExecute from the kernel elements; EndExecute uses it to show the
        /// signature update message.
        /// </summary>
        private FunctionsManagerBrick functionManager;

        /// <summary>
        /// The List of Files required to be downloaded in the order of their validation Rank.
        /// </summary>
        List<string> confFilesInOrderOfValRank;

        /// <summary>
        /// The List of CFG Common files.
        /// </summary>
        List<string> confCommonFiles;

        /// <summary>
        /// The List of Common files.
        /// </summary>
        List<string> commonFiles;

        private int cgtyValue;

        private IAttribute synchronizedAtt;



        /// <summary>
        /// The Factory Settings Mode.
        /// </summary>
        private FactorySettingsOptions.FactorySettingsMode mode;

        /// <summary>
        /// The is Custom Conf1 Exists.
        /// </summary>
        private bool IsCustomConf1Exists=false;

        /// <summary>
        /// The is Custom Conf2 Exists.
        /// </summary>
        private bool IsCustomConf2Exists = false;

        /// <summary>
        /// The is Custom Conf3 Exists.
        /// </summary>
        private bool IsCustomConf3Exists = false;

        /// <summary>
        /// The is Oem Mode.
        /// </summary>
        private bool IsOemMode = false;

        /// <summary>
        /// The progress value.
        /// </summary>
        private ushort progressValue;

        /// <summary>
        /// The Device Config State parameter
        /// </summary>
        private DeviceConfigStateParameters configStateParam;

        /// <summary>
        /// The model's "RAM" configuration, source of the CNFS, CGTY and Ethernet values. It stays
        /// null when the model could not be loaded, and then the CNFS handling is skipped.
        /// </summary>
        private IConfiguration ramConfiguration;

        /// <summary>
        /// CNFS text captured before BeforeExecute overwrites the value, so that EndExecute can map
        /// it back through GetCusConfigurationValue.
        /// </summary>
        private string cnfsValueBeforeExecuteValue;

        /// <summary>
        /// Name of the model group whose presence and parameter count decide the preset checks and
        /// whether ConfPreset.ini is zipped.
        /// </summary>
        private const string PresetGroupName = "PresetParameterGroup";

        /// <summary>
        /// Number of files in the supported list for the current run; it is the denominator of
        /// every progress report in DownloadToDrive.
        /// </summary>
        private uint total;
        /// <summary>
        /// Last progress step reported by DownloadToDrive: 0 before encoding and total / 2 after
        /// packaging.
        /// </summary>
        private uint progress;

        /// <summary>
        /// Drive identification value that CheckIfSafetyModuleIsPresent compares with "136".
        /// </summary>
        private const string O3CTParamterPath = "MDL#Topology|CFG#System_Current|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_O3CT";

        private bool isSafetyModulePresent;

        /// <summary>
        /// Result of the sub-device pre-download checks. When it is false, DownloadToDrive skips
        /// encoding and transfer and reports failure.
        /// </summary>
        private bool canDownload = true;



        /// <summary>
        /// Initializes a new instance of the <see cref="FortisDownloadDriveV1"/> class.
        /// </summary>
        /// <param name="serviceOwner">
        /// The service owner.
        /// </param>
        public FortisDownloadDriveV1(IDeviceBrick serviceOwner)
        : base(DownloadDeviceServiceId, serviceOwner)
        {

            // Retrieving reference to DeviceBrick.
            if (serviceOwner != null)
            {
                
                // With a null owner every field stays null, and BeforeExecute would then fail on
                // deviceBrick; the base class still gets the service id.
                this.deviceBrick = serviceOwner;
                // Environment attributes such as CurrentUC, the status bar label and the
                // communication modes are read from the root of the parent chain, not from this
                // device.
                this.systemDeviceBrick = this.GetRootDevice(this.deviceBrick);
                // An `as` cast: when the parameters manager is a different port this is null, and
                // BeforeExecute then loads no model or file list.
                this._fortisParametersManagerPort = this.deviceBrick.ParametersManager as FortisParametersManagerPort;
                this.protocolsManager = serviceOwner.ProtocolsManager;
                if(this.systemDeviceBrick != null)
                {
                    this.presetActive = this.systemDeviceBrick.ExtraDataParametersManager.GetElement(PresetConfigPath) as IAttribute;
                }
                // A hard cast, so an owner that is an IDeviceBrick but not a DeviceBrick throws
                // InvalidCastException here.
                this.protectionManager = new ProtectionManager((DeviceBrick)this.deviceBrick);
                this.transferRights = new ProtectionOptions();
            }
        }

        /// <summary>
        /// Get root device
        /// </summary>
        /// <param name="deviceBrick">Hierarchy Device</param>
        protected IDeviceBrick GetRootDevice(IDeviceBrick deviceBrick)
        {
            // Walks up the ParentDevice chain until a device has no parent or is its own parent.
            // Example: A under B under root C returns C; a device that names itself as parent is
            // returned as it is.
            IDeviceBrick rootDevice = deviceBrick;
            while (rootDevice.ParentDevice != null && rootDevice.ParentDevice != rootDevice)
                rootDevice = rootDevice.ParentDevice;
           
            return rootDevice;
        }

        /// <summary>
        /// Called before the execution of this object.
        /// </summary>
        /// <returns>
        /// Returns true if the method was successful
        /// </returns>
        public override bool BeforeExecute()
        {
            // Remains false until the Ethernet check runs, so every early return through the
            // device status branch reports false.
            bool canContinueDownload = false;
            
            // Builds the progress document once; the empty title and percent attributes are filled
            // on each NotifyProgress call.
            if (this.progressDocument == null)
            {
                this.progressDocument = new XmlDocument();
                this.onProgressElement = this.progressDocument.CreateElement("OnProgress");
                this.progressDocument.AppendChild(this.onProgressElement);
                XmlAttribute titleAttribute = this.progressDocument.CreateAttribute(TitleAttributeName);
                this.onProgressElement.Attributes.Append(titleAttribute);
                XmlAttribute percentAttribute = this.progressDocument.CreateAttribute(PercentAttributeName);
                this.onProgressElement.Attributes.Append(percentAttribute);
            }


            // The model, RAM configuration and file list are loaded only while the file dictionary
            // is still null, so later runs reuse them; DownloadToDrive still refreshes the
            // dictionary from the model on each download.
            if (this._fortisParametersManagerPort != null && this.dictionaryOfFileNamesAndTheirVersion == null)
            {
                this.deviceParameterModel = this._fortisParametersManagerPort.GetModel("DeviceParameters");
                if (this.deviceParameterModel != null)
                {
                    this.ramConfiguration = this.deviceParameterModel.GetConfiguration("RAM");
                    this.dictionaryOfFileNamesAndTheirVersion = this.deviceParameterModel.GetSupportedFileDetails();
                }
            }

            if (this.ramConfiguration != null)
            {
                // The null-conditional call gives a null attribute when the CNFS parameter is
                // missing, and the value capture and the change below then do nothing.
                IAttribute cnfsAttribute = this.ramConfiguration.GetParameter("CNFS")?.GetAttribute("Value");
                this.cnfsValueBeforeExecuteValue = cnfsAttribute?.AsString();


                if(cnfsAttribute != null)
                {
                    // Sets CNFS to 1 for the duration of the download, with this service as the
                    // source of the change; EndExecute restores it from the value captured just
                    // above.
                    cnfsAttribute.ChangeFrom(this, 1, true);
                }
            }
            


          // Every environment attribute below comes from the root device's extra-data manager; if
          // that manager is missing they all stay null, and the label, connect and EndExecute
          // steps are skipped.
          if (this.systemDeviceBrick != null&&this.systemDeviceBrick.ExtraDataParametersManager!=null)
          {
                this.functionManager = this.kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(this.kernel.DomainId + FUNCTION_BRICK_PATH);
                this.currentUCAttribute =
                    this.systemDeviceBrick.ExtraDataParametersManager.GetElement(CurrentUCPath) as IAttribute;
                this.currentOperationLabelAttribute =
                    this.systemDeviceBrick.ExtraDataParametersManager.GetAttribute(CurrentoperationLabel) as StringAttribute;
                this.fdtIdentification = this.systemDeviceBrick.ExtraDataParametersManager.GetAttribute(FdtToolIdentificationPath);
                this.synchronizedAtt = this.systemDeviceBrick.ExtraDataParametersManager.GetAttribute(SYNCHRONIZED_PARAM_PATH);

                if (this.currentOperationLabelAttribute != null)
                {
                    this.currentOperationLabelAttribute.ChangeFromString(this, Properties.Resources.DownloadingParameters);
                }
            }
          
            // Connects only when the CurrentUC attribute was found and a protocol is active.
            // EndExecute disconnects under the same two conditions, so connect and disconnect stay
            // paired.
            if (currentUCAttribute != null)
            {
                var ucValue = currentUCAttribute.AsString();
               
                if (this.protocolsManager != null && this.protocolsManager.GetActiveProtocol() != null)
                {
                    this.protocolsManager.Connect();
                }
                
            }
            
            canContinueDownload = false;
            // The status result needs at least three elements. Elements 0 and 1 are parsed as ints
            // through ToString, and a failed parse gives 0. The store is refused when the family
            // is a defined APMFamily and either the status is NeedRegistration or InCommand, or
            // the state is not 128. Example: a valid family with state 64 shows the locked
            // message.
            if (this.deviceBrick.SynchronousServiceExists(CheckDeviceStatusServiceId))
            {
                var registrationResult = this.deviceBrick.ExecuteSynchronousDeviceService(CheckDeviceStatusServiceId);
                if (registrationResult != null && registrationResult.Length > 2)
                {
                    int apmFamilyResult;
                    int stateResult;
                    int.TryParse(registrationResult[0].ToString(), out apmFamilyResult);
                    int.TryParse(registrationResult[1].ToString(), out stateResult);
                    if (Enum.IsDefined(typeof(APMFamily), apmFamilyResult))
                    {
                        if (registrationResult[2].Equals(DeviceStatusDrive.NeedRegistration)
                            || registrationResult[2].Equals(DeviceStatusDrive.InCommand) || stateResult != 128)
                        {
                            // When the owner is not a DeviceBrick, no message can be shown and the
                            // method returns false without one.
                            var friendlyParams = this.deviceBrick as DeviceBrick;
                            MsgConf msgConf = new MsgConf
                            {
                                title = Properties.Resources.StoreToDeviceHeader,
                                iconType = MsgIco.Warning,
                                buttonsList = MsgStyle.Ok,
                            };
                            if (friendlyParams == null)
                            {
                                // canContinueDownload is false here, so the && short-circuits:
                                // base.BeforeExecute is not called and the result is false.
                                return canContinueDownload && base.BeforeExecute();
                            }
                            friendlyParams.FunctionManager.DisplayMessageDialogBox(
                                msgConf,
                                new List<string> { Properties.Resources.StoreToDeviceLockedMessage });
                            return canContinueDownload && base.BeforeExecute();
                        }
                    }
                }
            }

            // These names carry the .cfg extension because they are compared with package file
            // names after the extension has been added, in EncodeTheDataToDownload,
            // BuildConfigDependantFiles and GetFileIdAndCRC.
            this.confCommonFiles = new List<string>();
            this.confCommonFiles.Add("CfgCommonNotFactVar.cfg");
            this.confCommonFiles.Add("CfgCommonPrm.cfg");
            this.confCommonFiles.Add("CfgParametersProtectionVar.cfg");
            this.confCommonFiles.Add("CfgHmiConfigurationsNameVar.cfg");
            this.confCommonFiles.Add("CfgBaseNotFactVar.cfg");

            // Files to be downloaded in the order of their validation Rank.
            this.confFilesInOrderOfValRank = new List<string>();
            // Names without an extension. GetConfCustomSignature walks them in this order, and
            // GetFileIdAndCRC adds ".cfg" before the lookup, so changing the order changes the
            // signature bytes.
            this.confFilesInOrderOfValRank.Add("CfgCheckCompatNotFactVar");
            this.confFilesInOrderOfValRank.Add("CfgBaseNotFactVar");
            this.confFilesInOrderOfValRank.Add("CfgCommonNotFactVar");
            this.confFilesInOrderOfValRank.Add("CfgCommonPrm");
            this.confFilesInOrderOfValRank.Add("CfgConfigurationPrm");
            this.confFilesInOrderOfValRank.Add("CfgMotorPrm");
            this.confFilesInOrderOfValRank.Add("CfgMotorWithRglConfPrm");
            this.confFilesInOrderOfValRank.Add("CfgConfWithRglMotorPrm");
            this.confFilesInOrderOfValRank.Add("CfgProductCommPrm");
            this.confFilesInOrderOfValRank.Add("CfgNetPrm");
            this.confFilesInOrderOfValRank.Add("CfgParametersProtectionVar");
            this.confFilesInOrderOfValRank.Add("CfgHmiParamUserMenuCustomVar");
            this.confFilesInOrderOfValRank.Add("CfgHmiConfigurationsNameVar");
            this.confFilesInOrderOfValRank.Add("CfgHmiPresenceTokenMenuVar");
            this.confFilesInOrderOfValRank.Add("CfgHmiLastModifiedParamVar");
            this.confFilesInOrderOfValRank.Add("CfgFBUserPrgPrm");

            // List containing the common files.
            this.commonFiles = new List<string>();
            // Only CfgBaseNotFactVar; it is compared without an extension in the signature
            // helpers.
            this.commonFiles.Add("CfgBaseNotFactVar");
            // The Ethernet confirmation result becomes the return value: when the user declines,
            // base.BeforeExecute is skipped and false is returned.
            canContinueDownload = CanDownloadEthernetConfigurtion();
            // Loaded once and reused; DownloadToDrive later passes it to UpdateEthernetSignature
            // after a successful transfer.
            if (this.configStateParam == null && deviceParameterModel!=null)
            {
                this.configStateParam =
                deviceParameterModel.GetConfiguration(
                    "DeviceConfigStateManagement").GetParameter("DeviceConfigStatePrm") as
                DeviceConfigStateParameters;
            }


            return canContinueDownload && base.BeforeExecute();
        }

        /// <summary>
        /// Returns true unless all of these hold: the kernel is in control interface plus mode, the
        /// Ethernet settings in the project and on the device differ, and the warning dialog
        /// returns an int other than OK in element 0. A null dialog result, or one with fewer than
        /// two elements, keeps true.
        /// </summary>
        private bool CanDownloadEthernetConfigurtion()
        {
            bool result = true;

            if (this.kernel.IsControlInterfacePlus == true)
            {
                EthernetInfo proj_EthernetConfg = ReadParamsUtility.GetEmbeddedEthernetInfoFromProject(this.ramConfiguration);
                EthernetInfo device_EthernetConfg = ReadParamsUtility.GetEmbeddedEthernetInfoFromDevice(this.deviceBrick, this.ramConfiguration);

                if (!proj_EthernetConfg.Equals(device_EthernetConfg))
                {
                    object[] confirmationResult = ((DeviceBrick)deviceBrick).functionManager.DisplayComplexDialogBox("DownloadEthernetWarningDialog", proj_EthernetConfg, device_EthernetConfg);
                    if (confirmationResult != null && 
                        confirmationResult.Length > 1 && 
                        confirmationResult[0] is int)
                    {
                        // The int from the dialog is compared with the Windows Forms OK value.
                        // Example: Cancel gives false, and BeforeExecute then returns false.
                        result = (((int)confirmationResult[0] == (int)System.Windows.Forms.DialogResult.OK) ? true : false);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Writes the parameter.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="adress">The adress.</param>
        /// <param name="value">The value.</param>
        private bool WriteParameter(eType type, ushort adress, ushort value)
        {
            // A one-entry dictionary keyed by the register address, sent through the
            // WriteParamsNonCons communication service.
            Dictionary<ushort, WriteParamArgs> dictionary = new Dictionary<ushort, WriteParamArgs>();
            bool result = false;
            try
            {
                dictionary.Add(adress, new WriteParamArgs { type = type, value = value });
                if (this.deviceBrick != null)
                {
                    // Nothing is sent while the protocol is in timeout, and the method then
                    // returns false.
                    if (this.deviceBrick.ProtocolsManager.IsInTimeout() != true)
                    {
                        var returnData = this.deviceBrick.ProtocolsManager.ExecuteCommunicationService("WriteParamsNonCons", dictionary);
                        if (returnData != null && returnData.Length == 2)
                        {
                            // Success is reported only for a two-element result made of a bool and
                            // an eReadWriteParam array; the bool is returned as it is. Any
                            // exception during the call also leaves false.
                            if (returnData[0] is bool && returnData[1] is eReadWriteParam[])
                            {
                                result = ((bool)returnData[0]);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                dictionary.Clear();
            }
            return result;
        }


        /// <summary>
        /// Delete Saved configuration
        /// </summary>
        /// <param name="oemActivated">OemActivated status</param>
        /// <param name="saveActivated">SaveActivated status</param>
        /// <returns>true if Delete Configuration is success else fail</returns>
        private bool DeleteSavedConfgiuration(bool oemActivated, bool saveActivated)
        {
            // Starts true, so a call with both flags false and no timeout succeeds and still
            // clears the saved configuration state offline. Only a timeout, or a failed device
            // call, gives false.
            bool result = true;
            if (this.deviceBrick != null)
            {
                if (this.deviceBrick.ProtocolsManager.IsInTimeout() != true)
                {
                    if (oemActivated)
                    {
                        // Deletes the OEM saved configuration on the drive. When the device
                        // confirms, the result of writing 0 to address 8003 becomes the outcome of
                        // this step.
                        var deleteConfigResult = this.deviceBrick.ProtocolsManager.ExecuteCommunicationService(
                            "DeleteSavedConfig",
                            false,
                            true,
                            true,
                            true,
                            true,
                            true);
                        // The first element is unboxed as a bool, so a two-element result whose
                        // first element is not a bool throws here.
                        if (deleteConfigResult != null && deleteConfigResult.Length == 2
                            && (bool)deleteConfigResult[0] == true)
                        {
                            result = this.WriteParameter(eType.uint16, 8003, 0);
                        }
                        else
                        {
                            result = false;
                        }
                    }

                    if (saveActivated)
                    {
                        // Deletes the saved user configurations with the second flag pattern. A
                        // failure here turns the result false even when the OEM step succeeded; a
                        // success never turns it back to true.
                        var deleteSaveConfigResult = this.deviceBrick.ProtocolsManager.ExecuteCommunicationService(
                            "DeleteSavedConfig",
                            true,
                            false,
                            false,
                            true,
                            true,
                            true);
                        if (deleteSaveConfigResult == null || deleteSaveConfigResult.Length != 2
                            || (bool)deleteSaveConfigResult[0] != true)
                        {
                            result = false;
                        }
                    }
                }
                else
                {
                    result = false;
                }
            }

            // The local model is cleared only after the device-side deletion succeeded. Its own
            // return value is not used by this method.
            if (result)
            {
                this.OfflineDeleteSavedConfiguration();
            }

            return result;
        }

        /// <summary>
        /// Offlines the delete saved configuration.
        /// </summary>
        /// <returns>true if the operation is successful</returns>
        private bool OfflineDeleteSavedConfiguration()
        {
            // Sets CGTY to 0 in the RAM configuration and runs the port's factory settings
            // customization. It then marks the Conf1, Conf2 and Conf3 stored state as "false".
            // Because of the &&, the first failure skips the remaining SetAttributeValue calls.
            bool result = true;
            if (this.ramConfiguration != null)
            {
                IParameter cgtyParameter = this.ramConfiguration.GetParameter("CGTY");
                if (cgtyParameter != null)
                {
                    IExtendedAttribute cgtyAttribute = cgtyParameter.GetAttribute("Value") as IExtendedAttribute;
                    if (cgtyAttribute != null)
                    {
                        result = cgtyAttribute.ChangeFrom(this, 0, true);
                    }

                    IDtmParametersManagerPort dtmParameterModel = this.deviceBrick.ParametersManager as IDtmParametersManagerPort;
                    if(dtmParameterModel != null)
                    {
                        dtmParameterModel.CustomizeZallanexFactorySettings();
                    }
                }
            }

            // deviceParameterModel is used without a null check, so this relies on BeforeExecute
            // having loaded the model.
            IConfiguration stateConfiguration =
                this.deviceParameterModel.GetConfiguration("DeviceConfigStateManagement");
            if (stateConfiguration != null)
            {
                IParameter deviceStateParameter = stateConfiguration.GetParameter("DeviceConfigStatePrm");
                if (deviceStateParameter != null)
                {
                    result = result &&
                             deviceStateParameter.SetAttributeValue(
                                 DriveFunctionsUtility.DeviceStateParamAttributes.Conf1Stored.ToString(),
                                 "false",
                                 true);
                    result = result &&
                             deviceStateParameter.SetAttributeValue(
                                 DeviceConfigStateParameters.Conf2StoredCounter,
                                 "false",
                                 true);
                    result = result &&
                             deviceStateParameter.SetAttributeValue(
                                 DeviceConfigStateParameters.Conf3StoredCounter,
                                 "false",
                                 true);
                }
            }

            return result;
        }


        /// <summary>
        /// Display Error Message
        /// </summary>
        /// <param name="message">error message to be display</param>
        private void DisplayErrorMessage(string message)
        {
            // Shown through the first FunctionsManagerBrick the kernel knows; with none
            // registered, nothing is displayed. string.Format(message) treats the text as a format
            // string, so it must not contain unescaped braces.
            MsgConf msgConf = new MsgConf { defaultResultButton = MsgBt.OK, buttonsList = MsgStyle.Ok, iconType = MsgIco.Warning, title = Properties.Resources.Message_DownloadTitel };
            IList<FunctionsManagerBrick> functionsManagerBricks = this.kernel.ElementsProvider.GetElements<FunctionsManagerBrick>();
            if (functionsManagerBricks.Count > 0)
            {
                FunctionsManagerBrick functionsManagerBrick = functionsManagerBricks[0];
                if (functionsManagerBrick != null)
                {
                    functionsManagerBrick.DisplayMessageDialogBox(msgConf, new List<string> { string.Format(message) });
                }
            }
        }

        /// <summary>
        /// User choice messages
        /// </summary>
        /// <param name="message">message</param>
        /// <returns>It returns of user choice true or false</returns>
        private bool UserChoiceMessage(string message)
        {
            // The default button is No, and only an explicit Yes returns true; with no functions
            // manager brick the answer is false.
            MsgConf msgConf = new MsgConf { defaultResultButton = MsgBt.No, buttonsList = MsgStyle.YesNo, iconType = MsgIco.Question, title = Properties.Resources.Message_DownloadTitel };
            bool choice = false;
            IList<FunctionsManagerBrick> functionsManagerBricks = this.kernel.ElementsProvider.GetElements<FunctionsManagerBrick>();
            if (functionsManagerBricks.Count > 0)
            {
                FunctionsManagerBrick functionsManagerBrick = functionsManagerBricks[0];
                if (functionsManagerBrick != null)
                {
                    var result = functionsManagerBrick.DisplayMessageDialogBox(msgConf, new List<string> { string.Format(message) });
                    if (result == MsgBt.Yes)
                        choice = true;
                }
            }

            return choice;
            
        }

        /// <summary>
        /// Check whether the user want to use preset settings.
        /// </summary>
        /// <returns>
        /// System.Boolean.
        /// </returns>
        private bool CheckPresetSettingCRC()
        {
            // Compares the preset data encoded by the model with the preset file uploaded from the
            // drive; each side's CRC is its last four bytes. Tracing the branches, false comes
            // back only in two cases. The first: the preset changed, the package exists, the
            // EEPROM version is wrong and the user answers No. The second: the preset is
            // unchanged, the version is correct, and the CRCs still differ after the model was
            // refreshed from the drive data. Every other path returns true.
            var utility = new DriveFunctionsUtility();

            bool fileChanged = false;
            bool choice = true;
            bool eepromVersionIsCorrect = false;
            bool eepromPackageExists = false;

            string deviceFilePath = "PresetDataFileEncoder";
            string specificFilePath = "Proc:/Drive/Preset/ConfPreset.ini";
            const string magicHeaderTag = "V1";
            if (deviceParameterModel != null)
            {
                IGroup presetGroup = deviceParameterModel.GetGroup(PresetGroupName);
                if (presetActive != null && presetGroup != null)
                {
                    // The preset counts as changed only when the PresetActive flag is true and the
                    // preset group holds at least one parameter.
                    fileChanged = ((bool) presetActive.AsBoolean() && presetGroup.GetParameters().Count != 0);
                }

                if (presetGroup != null)
                {
                    var deviceConfigCounters = utility.ReadDeviceConfigCounters(deviceBrick);

                    // The counters must be a two-element array of bools: element 0 is the EEPROM
                    // version check and element 1 whether a package exists; anything else leaves
                    // both false.
                    if (deviceConfigCounters != null && deviceConfigCounters.Length == 2)
                    {
                        eepromVersionIsCorrect = (bool)deviceConfigCounters[0];
                        eepromPackageExists = (bool)deviceConfigCounters[1];
                    }

                    if (fileChanged && eepromPackageExists)
                    {
                        // On Yes, both OEM and user saved configurations are deleted before the
                        // download; the result of the deletion is not checked.
                        choice = this.UserChoiceMessage(Properties.Resources.Message_ConfActive);
                        if (choice == true)
                        {
                            this.DeleteSavedConfgiuration(true, true);
                        }
                    }


                    if (fileChanged && eepromVersionIsCorrect)
                    {
                        byte[] deviceData = deviceParameterModel.GetFileContent(
                            deviceFilePath,
                            "V1",
                            String.Empty);
                        byte[] deviceCrc = new byte[4];
                        byte[] gtwCrc = new byte[4];
                        if (deviceData != null)
                        {
                            // Only the trailing four bytes are compared, so the model's encoded
                            // file must be at least four bytes long for Array.Copy to succeed.
                            Array.Copy(deviceData, (deviceData.Length - 4), deviceCrc, 0, 4);
                        }

                        byte[] gtwData = utility.UploadDrivePackage(
                            deviceBrick,
                            specificFilePath);
                        if (gtwData != null && gtwData.Length >= 4)
                        {
                            Array.Copy(gtwData, (gtwData.Length - 4), gtwCrc, 0, 4);
                        }

                        choice = deviceCrc.SequenceEqual(gtwCrc);
                        if (choice == false)
                        {
                            string deviceCompatVersion = "PresetDataFileEncoder";
                            string deviceFileName = "PresetDataFileEncoder";
                            // On a CRC mismatch the drive's data is written into the model and
                            // re-encoded for a second comparison. The indexer throws
                            // KeyNotFoundException if "PresetDataFileEncoder" is not in the
                            // supported file list.
                            deviceParameterModel.SetFileContent(
                                deviceFileName,
                                this.dictionaryOfFileNamesAndTheirVersion[deviceFileName],
                                gtwData,
                                deviceCompatVersion,
                                this.currentUCAttribute.AsString());
                            deviceData = deviceParameterModel.GetFileContent(
                                deviceFilePath,
                                magicHeaderTag,
                                String.Empty);
                            if (deviceData != null)
                            {
                                Array.Copy(deviceData, (deviceData.Length - 4), deviceCrc, 0, 4);
                            }

                            choice = deviceCrc.SequenceEqual(gtwCrc);
                            if (choice == false)
                            {
                                this.DisplayErrorMessage(Properties.Resources.Message_PresetActive);
                            }

                            // After the second comparison the method continues with true in this
                            // branch, whether or not the error message was shown.
                            choice = true;
                        }
                    }
                    else if (eepromVersionIsCorrect && fileChanged == false)
                    {
                        choice = true;
                        string deviceCompatVersion = "PresetDataFileEncoder";
                        string deviceFileName = "PresetDataFileEncoder";
                        // With an unchanged preset, the model is first refreshed from the drive
                        // and then re-encoded, and the comparison decides the result.
                        byte[] gtwData = utility.UploadDrivePackage(
                            deviceBrick,
                            specificFilePath);
                        deviceParameterModel.SetFileContent(
                            deviceFileName,
                            this.dictionaryOfFileNamesAndTheirVersion[deviceFileName],
                            gtwData,
                            deviceCompatVersion,
                            this.currentUCAttribute.AsString());

                        byte[] deviceData = deviceParameterModel.GetFileContent(
                            deviceFilePath,
                            magicHeaderTag,
                            String.Empty);
                        byte[] deviceCrc = new byte[4];
                        byte[] gtwCrc = new byte[4];
                        if (gtwData != null && gtwData.Length >= 4)
                        {
                            Array.Copy(gtwData, (gtwData.Length - 4), gtwCrc, 0, 4);
                        }

                        if (deviceData != null)
                        {
                            Array.Copy(deviceData, (deviceData.Length - 4), deviceCrc, 0, 4);
                        }

                        choice = deviceCrc.SequenceEqual(gtwCrc);
                        if (choice == false)
                        {
                            this.DisplayErrorMessage(Properties.Resources.Message_PresetActive);
                        }
                    }
                }
            }

            return choice;
        }

        /// <summary>
        /// It contains the actual service logic to be implemented by the service.
        /// </summary>
        /// <param name="arguments">
        /// The arguments.
        /// </param>
        /// <returns>
        /// The execution result.
        /// </returns>
        protected override object[] DoExecute(params object[] arguments)
        {
            // Runs the checks in order and stops at the first that fails: firmware compatibility,
            // preset CRC, then protection. With DLR2 only a message is shown. An unlocked, LockedU
            // or DLR3 drive is downloaded directly. A LockedDL drive must be unlocked through the
            // ProtectionUnlock service first. The result is always a one-element array holding the
            // download outcome.
            bool isSucceeded = false;

            if (this.CheckForFirmwareCompatibility())
            {
                if (this.CheckPresetSettingCRC())
                {
                    this.protectionManager.ReadConfigurationInfo(this.transferRights);

                    int dlr = this.transferRights.Dlr;
                    ProtectionOptions.DriveState driveLockState =
                        (ProtectionOptions.DriveState)this.transferRights.Psst;

                    //store to device not allowed in case of DLR = 2
                    if (dlr == (int)DLRValue.DLR2)
                    {
                        // The resource culture is switched to the tool's UI culture so the
                        // protection title and message texts below come out in that language.
                        var cultureOfDTM = this.kernel.ServicesManager.GetUICulture();
                        if (cultureOfDTM != null)
                        {
                            Properties.Resources.Culture = cultureOfDTM;
                        }
                        MsgConf msgConf = new MsgConf
                        {
                            title = Properties.Resources.PROTECTION,
                            iconType = MsgIco.Warning,
                            buttonsList = MsgStyle.Ok,
                        };
                        var storeNotAllowed = new List<string> { Properties.Resources.STORE_TO_DEVICE_NOT_ALLOWED };
                        ((DeviceBrick)this.deviceBrick).FunctionManager.DisplayMessageDialogBox(msgConf, storeNotAllowed);
                      

                    }
                    else if (driveLockState == ProtectionOptions.DriveState.Unlocked ||
                             driveLockState == ProtectionOptions.DriveState.LockedU ||
                             dlr == (int)DLRValue.DLR3)
                    {
                        this.currentOperationLabelAttribute.ChangeFromString(
                            this,
                            Properties.Resources.DownloadingParameters);

                        // After the direct download the protection info is read again, because the
                        // download itself can leave the drive in LockedDL.
                        isSucceeded = this.DownloadToDrive();

                        // In connected mode, a drive that is now LockedDL is locked again with the
                        // password read from the drive, whatever the use case is.
                        if (kernel.DtmMode == DtmMode.connected)
                        {
                            this.protectionManager.ReadConfigurationInfo(this.transferRights);

                            if (this.transferRights.Psst == (int)ProtectionOptions.DriveState.LockedDL)
                            {
                                var empty = this.protectionManager.ReadPasswordOnline();
                                this.protectionManager.LockUnlockDrive(empty);

                            }
                        }
                        else
                        {
                            this.protectionManager.ReadConfigurationInfo(this.transferRights);
                            driveLockState = (ProtectionOptions.DriveState)this.transferRights.Psst;

                            // In any other mode this relock happens only when the use case value
                            // ends with ConnectToDevice and the attribute was resolved.
                            if (driveLockState == ProtectionOptions.DriveState.LockedDL && 
                                this.currentUCAttribute != null && 
                                this.currentUCAttribute.AsString().EndsWith(ConnectFromOfflineProject))
                            {
                                var empty = this.protectionManager.ReadPasswordOnline();
                                this.protectionManager.LockUnlockDrive(empty);
                            }
                        }

                    }
                    else if (driveLockState == ProtectionOptions.DriveState.LockedDL)
                    {
                        object[] result = null;
                        // The unlock result needs more than three elements: element 2 true means
                        // the download is skipped silently, element 0 tells whether the unlock
                        // succeeded, and element 3 carries the user's password as a string.
                        result = this.ProtectionUnlock(this.deviceBrick, (int)CurrentAction.Download);
                        if (result != null && result.Length>3)
                        {
                            isSucceeded = false;
                            if ((bool)result[2] == false)
                            {
                                if ((bool)result[0])
                                {
                                    string userPassword = result[3] as string;

                                    this.currentOperationLabelAttribute.ChangeFromString(
                                    this,
                                    Properties.Resources.DownloadingParameters);

                                    isSucceeded = this.DownloadToDrive();
                                    this.protectionManager.ReadConfigurationInfo(this.transferRights);

                                    var driveState = (ProtectionOptions.DriveState)this.transferRights.Psst;

                                    // After the download, a drive started from an offline project
                                    // is relocked with the password read from the drive; any other
                                    // use case is relocked below with the password the user typed.
                                    if (driveState == ProtectionOptions.DriveState.LockedDL && this.currentUCAttribute != null && this.currentUCAttribute.AsString().EndsWith(ConnectFromOfflineProject) == true)
                                    {
                                        var empty = this.protectionManager.ReadPasswordOnline();

                                        this.protectionManager.LockUnlockDrive(empty);
                                    }

                                    // Both relock paths need the CurrentUC attribute; when it is
                                    // null the drive is left as the download left it.
                                    if (this.currentUCAttribute != null && this.currentUCAttribute.AsString().EndsWith(ConnectFromOfflineProject) == false)
                                    {
                                        ProtectionRelock(this.deviceBrick, userPassword);
                                    }

                                }

                                else
                                {
                                    // A failed unlock is reported to the services manager and
                                    // shown on the label, and isSucceeded stays false.
                                    this.kernel.ServicesManager.NotifyError(ErrorLevel.Error, Properties.Resources.ERROR_CANNOT_UNLOCK);
                                    this.currentOperationLabelAttribute.ChangeFromString(this, Properties.Resources.ERROR_CANNOT_UNLOCK);
                                 
                                }
                            }
                           
                        }
                    }

                }

                // Cleared whenever the firmware check passed, including after a refused or skipped
                // download.
                this.currentOperationLabelAttribute.ChangeFromString(this, string.Empty);
            }

            return new object[] { isSucceeded };

        }


        private bool DowngradedCom()
        {
            // The attribute is read without a null check, so the DowngradedCom path must exist in
            // the root device's extra data.
            bool downgradedCom = false;
            if (systemDeviceBrick != null)
            {
                var downgradedComAttribute =
                   systemDeviceBrick.ExtraDataParametersManager.GetElement(DOWNGRADEDCOMPATH) as IAttribute;
                downgradedCom = (downgradedComAttribute.AsBoolean());
            }
            return downgradedCom;
        }

        private string DowngradedMode()
        {
            var downgradedMode = string.Empty;
            if (systemDeviceBrick != null)
            {
                var downgradedModeAttribute =
                   systemDeviceBrick.ExtraDataParametersManager.GetElement(DOWNGRADEDMODEPATH) as IAttribute;
                // Like DowngradedCom, this assumes the attribute exists; the returned string is
                // compared with the mode constants.
                downgradedMode = (downgradedModeAttribute.AsString());
            }
            return downgradedMode;

        }

        private string CompatibilityMode()
        {
            String compatibilityMode = string.Empty;
            if (systemDeviceBrick != null)
            {
                var compatibilityModeAttribute = systemDeviceBrick.ExtraDataParametersManager.GetElement(COMPATIBILITYMODEPATH) as IAttribute;
                // Returns empty only when there is no root device; otherwise the attribute text is
                // returned as it is.
                compatibilityMode = (compatibilityModeAttribute.AsString());

            }
            return compatibilityMode;
        }

        private bool CheckForFirmwareCompatibility()
        {
            // Fails with a fatal error when communication is degraded in DOWNLOAD_ONLY mode. If
            // communication is degraded and the compatibility mode is not NUTRAL, ShowQuestionBox
            // decides. Normal communication always passes.
            Boolean isCompatible = true;

            if (DowngradedCom() && DowngradedMode() == _DOWNLOAD_ONLY_MODE)
            {
                this.kernel.ServicesManager.NotifyError(ErrorLevel.Fatal, Properties.Resources.ERROR_UPLOAD_ABORTED_FIRMWARE_VERSION);
                isCompatible = false;
            }
            else
            {
                CompatibilityMode();
                {
                    if (DowngradedCom() && CompatibilityMode() != _NUTRAL_CMPT_MODE)
                    {
                        isCompatible = ShowQuestionBox(CompatibilityMode());
                    }

                }
            }

            return isCompatible;
        }

        private bool CheckIfSafetyModuleIsPresent()
        {
            // Read from the root device's parameter manager rather than its extra data; a missing
            // attribute counts as no safety module.
            IAttribute O3CT = this.systemDeviceBrick.ParametersManager.GetAttribute(O3CTParamterPath);
            if (O3CT != null && O3CT.AsString().Equals("136"))
                return true;
            return false;
        }
        private bool DownloadToDrive()
        {
            // Runs first, so a refusal from any sub-device skips both the encoding and the
            // transfer, and DownloadToDrive returns false.
            this.canDownload = this.PreDownloadCheckForService();

            // Without the safety module the two safety files are removed from the file list. The
            // list is refreshed from the model on each run, so the removal applies to this run only.
            var supportedFiles = this.deviceParameterModel?.GetSupportedFileDetails();
            if (supportedFiles != null)
            {
                // The `new Dictionary` copy lets the safety files be removed without touching the
                // dictionary the model returned. When the model returns null, the previous run's
                // dictionary is used as it is.
                this.dictionaryOfFileNamesAndTheirVersion = new Dictionary<string, string>(supportedFiles);
            }

            if(!CheckIfSafetyModuleIsPresent())
            {
                dictionaryOfFileNamesAndTheirVersion.Remove("CfgSafetyCustomVar");
                dictionaryOfFileNamesAndTheirVersion.Remove("CfgSafetyConfigurationVar");
            }

            bool isSucceeded = false;
            if (canDownload)
            {
                // Set to 1 so that the first NotifyProgress call, which reports 0 percent, differs
                // from the stored value and is actually sent.
                this.progressValue = 1;
                DriveFunctionsUtility utility = new DriveFunctionsUtility();
                // The factory settings mode comes from CGTY; only OEMMode makes the encoder add
                // the /OEM/ files.
                this.mode = utility.GetFactorySettingsModeFromCgty(this.deviceBrick as DeviceBrick);
                // Each flag makes EncodeTheDataToDownload add a /Custom/ConfN/ copy of the
                // per-configuration files plus its Consistent.log.
                this.IsCustomConf1Exists = utility.ReadDeviceStateParamOffline(
                                            this.deviceBrick,
                                            DriveFunctionsUtility.DeviceStateParamAttributes.CusConf1Value.ToString());
                this.IsCustomConf2Exists = utility.ReadDeviceStateParamOffline(
                                            this.deviceBrick,
                                            DriveFunctionsUtility.DeviceStateParamAttributes.CusConf2Value.ToString());
                this.IsCustomConf3Exists = utility.ReadDeviceStateParamOffline(
                                            this.deviceBrick,
                                            DriveFunctionsUtility.DeviceStateParamAttributes.CusConf3Value.ToString());
                if (mode == FactorySettingsOptions.FactorySettingsMode.OEMMode)
                {
                    this.IsOemMode = true;
                }
                else
                {
                    this.IsOemMode = false;
                }
                // The file count is used only as a progress scale. Example: 20 files report 0
                // percent, then 20 / 2 / 2 = 5 or 25 percent, then 10 or 50 percent after
                // packaging, and 100 percent after a successful transfer.
                this.total = (uint)this.dictionaryOfFileNamesAndTheirVersion.Count;
                this.progress = 0;
                ////////// Encode The dictionary with data ////////////////////
                this.NotifyProgress(Properties.Resources.Message_Downloading_configuration_data, this.total, this.progress);
                this.EncodeTheDataToDownload(utility);
                if (this.canDownload)
                {
                    uint progressValue = this.total / 2;
                    progressValue = progressValue / 2;
                    this.NotifyProgress(Properties.Resources.Message_Downloading_configuration_data, this.total, progressValue);
                    // Returns null when the temporary folder, minizip or the archive step fails;
                    // the transfer is then skipped and the result stays false.
                    byte[] bufferToDownload = this.PrePareConfPackageFile();
                    this.progress = this.total / 2;
                    this.NotifyProgress(Properties.Resources.Message_Downloading_configuration_data, this.total, this.progress);
                    if (bufferToDownload != null && bufferToDownload.Length != 0)
                    {
                        ////////// Download the package to Drive  ////////////////////
                        isSucceeded = this.DownloadConfPackageFile(bufferToDownload);

                        if(isSucceeded && this.CheckIfSafetyModuleIsPresent())
                        {
                            // With a safety module, the model is asked to validate the safety
                            // configuration. Success requires a non-empty result whose first byte
                            // is 1, even when the transfer itself succeeded.
                            var result = this.deviceParameterModel.GetFileContent("CfgSafetyConfigurationVar", "V1","ValidateContent");
                            if(result == null || result.Length == 0 || !result[0].Equals((byte)1))
                            {
                                isSucceeded = false;
                            }
                        }

                        // After a successful transfer, the sub-device launchers run, and the
                        // Ethernet signature is stored in the state parameter as hyphen-separated
                        // hex from BitConverter (for example "0A-1B-..."), or as an empty string
                        // when the package has no Ethernet configuration file.
                        if (isSucceeded == true)
                        {
                            //upload safety compat...
                            UploadSafetyDisplayParameters();
                            ////////// Reset the Device State Info ////////////////////
                            byte[] ethernetSignature = this.GetEtherntConfSignature();
                           
                            string resetString = String.Empty;

                            if (ethernetSignature != null)
                            {
                                resetString = BitConverter.ToString(ethernetSignature);
                            }

                            DeviceConfigStateCounterUtility.UpdateEthernetSignature(this.configStateParam, resetString, DeviceConfigStateCounterUtility.StateOperation.Download);

                            this.NotifyProgress(Properties.Resources.Message_Downloading_configuration_data, this.total, this.total);
                        }
                        
                    }
                }
            }

            return isSucceeded;
        }

        private void UploadSafetyDisplayParameters()
        {
            // Only direct sub-devices that register the launcher service are called, and their
            // results are ignored.
            if(this.deviceBrick != null && this.deviceBrick.SubDevices != null && this.deviceBrick.SubDevices.Count > 0)
            {
                foreach (var subDevice in this.deviceBrick.SubDevices.Values)
                {
                    if(subDevice.SynchronousServiceExists(ServiceLauncherName))
                    subDevice.ExecuteSynchronousDeviceService(ServiceLauncherName);
                }
            }
        }

        private bool PreDownloadCheckForService()
        {
            // A logical AND over sub-devices that offer PreDownloadCheck. Example: two checks
            // returning true and false give false. Results whose first element is not a bool, null
            // results and devices without the service count as passing.
            bool isSuccess = true;
            if (this.deviceBrick != null && this.deviceBrick.SubDevices != null && this.deviceBrick.SubDevices.Count > 0)
            {
                foreach (var subDevice in this.deviceBrick.SubDevices.Values)
                {
                    if (subDevice.SynchronousServiceExists("PreDownloadCheck"))
                    {
                        var returnData = subDevice.ExecuteSynchronousDeviceService("PreDownloadCheck");
                        if (returnData?[0] is bool)
                        {
                            isSuccess = isSuccess && (bool)returnData[0];
                        }
                    }

                }
            }

            return isSuccess;
        }


        #region modal Dialog Box

        /// <summary>
        /// DRIVE_SUP and DRIVE_LESS allow the download without asking. DRIVE_INCONSISTENT and
        /// DEVICE_INCONSISTENT show an OK-only dialog and refuse. Any other mode string allows it.
        /// </summary>
        public bool ShowQuestionBox(string compatibilityMode)
        {
            bool download_res = true;
            DialogBoxUtility.DialogBoxStyle modalresult;

            IList<string> textList = new List<string>();
            switch (compatibilityMode)
            {
                case _DRIVE_SUPR_CMPT_MODE:
                    download_res = true;
                    break;

                case _DRIVE_INCONST_CMPT_MODE:

                    textList.Add(Properties.Resources.FWC_STMT_TITLE);
                    textList.Add(Properties.Resources.FWC_STMT_DOWNLOAD_DRIVE_INCONST);
                    modalresult =
                        DialogBoxUtility.DialogBoxStyle.OK;
                    this.DisplayModalDialogBox(
                        "CompatConfirmationId",
                        true,
                        textList,
                        modalresult);
                    download_res = false;
                    break;

                case _DRIVE_LESS_CMPT_MODE:
                    download_res = true;
                    break;

                case _DEVICE_INCONST_CMPT_MODE:
                    textList.Add(Properties.Resources.FWC_STMT_TITLE);
                    textList.Add(Properties.Resources.FWC_STMT_DOWNLOAD_DEVICE_INCONST);
                    modalresult =
                        DialogBoxUtility.DialogBoxStyle.OK;
                    this.DisplayModalDialogBox(
                        "CompatConfirmationId",
                        true,
                        textList,
                        modalresult);
                    download_res = false;
                    break;

            }

            return download_res;
        }

        #endregion // modal Dialog Box

        /// <summary>
        /// Encodes The Data To Download.
        /// </summary>
        /// <param name="utility">
        /// The utility.
        /// </param>
        private void EncodeTheDataToDownload(DriveFunctionsUtility utility)
        {
            // Fills dictionaryOfFileNameAndData with package path keys and encoded bytes;
            // PrePareConfPackageFile and the signature helpers read this dictionary afterwards.
            // srchStatus is the second byte of every Consistent.log entry.
            byte srchStatus = 0x0F;
            byte[] fileData = null;
            // Cleared at the start of each run so files from a previous download cannot reach the
            // new package.
            if (this.dictionaryOfFileNameAndData == null)
            {
                this.dictionaryOfFileNameAndData = new Dictionary<string, byte[]>();
            }
            else
            {
                this.dictionaryOfFileNameAndData.Clear();
            }

            int noOfProfiles = 1;
            if (this.IsCustomConf1Exists)
            {
                noOfProfiles++;
            }

            if (this.IsCustomConf2Exists)
            {
                noOfProfiles++;
            }

            if (this.IsCustomConf3Exists)
            {
                noOfProfiles++;
            }

            if (this.IsOemMode)
            {
                noOfProfiles++;
            }
            if (dictionaryOfFileNamesAndTheirVersion != null)
            {
                foreach (KeyValuePair<string, string> keyValuePair in this.dictionaryOfFileNamesAndTheirVersion)
                {
                    string fileName = string.Empty;
                    string fileVersion = string.Empty;
                    string deviceFileName = string.Empty;


                    // The preset encoder's data is packed as ConfPreset.ini at the package root;
                    // every other model file name just gets ".cfg" added.
                    if (keyValuePair.Key.Equals("PresetDataFileEncoder"))
                    {
                        fileName = "ConfPreset.ini";
                        fileVersion = keyValuePair.Value;
                        deviceFileName = keyValuePair.Key;
                    }
                    else
                    {
                        fileName = keyValuePair.Key + ".cfg";
                        fileVersion = keyValuePair.Value;
                        deviceFileName = keyValuePair.Key;
                    }

                    // Maps model names to package paths. Example: CfgCommonPrm goes to
                    // /Custom/ConfCmn/CfgCommonPrm.cfg, and CfgMotorPrm to
                    // /Custom/Conf0/CfgMotorPrm.cfg. PrdConfigPackCompat.cfg and ConfPreset.ini
                    // keep their bare names, and the safety files go to fixed /Modules paths.
                    if (this.confCommonFiles.Contains(fileName))
                    {
                        fileName = "/Custom/ConfCmn/" + fileName;
                    }
                    else
                    {

                        // Both Ethernet variants map to the same /Modules path, and the
                        // ContainsKey test below keeps only the first one encoded.
                        if (fileName.Equals("EthernetEmb.cfg") || fileName.Equals("EthernetEmbV2.cfg"))
                        {
                            string path = utility.GetFilePathForEthernet(this.deviceBrick, "Ethernet_Embedded_File_Path");
                            fileName = "/Modules" + path;

                            // In normal communication, a VGP value of "0" skips the V2 entry and
                            // any other value skips EthernetEmb. When VGP is missing, neither
                            // entry is skipped and the first one iterated wins.
                            if (!DowngradedCom())
                            {
                                var vgpAttribute =
                                    systemDeviceBrick.ParametersManager.GetAttribute(
                                        VGPPath);
                                if (vgpAttribute != null)
                                {
                                    if (vgpAttribute.AsString().Equals("0"))
                                    {
                                        if (deviceFileName.Equals("EthernetEmbV2"))
                                        {
                                            continue;
                                        }
                                    }
                                    else if (deviceFileName.Equals("EthernetEmb"))
                                    {
                                        continue;
                                    }
                                }
                            }
                            else
                            {
                                // In degraded communication the mode picks the model data:
                                // DRIVE_LESS encodes EthernetEmb and DRIVE_SUP encodes
                                // EthernetEmbV2, whichever key is being iterated; other modes keep
                                // the key's own data.
                                switch (DowngradedMode())
                                {
                                    case _DRIVE_LESS_CMPT_MODE:
                                        deviceFileName = "EthernetEmb";
                                        break;
                                    case _DRIVE_SUPR_CMPT_MODE:
                                        deviceFileName = "EthernetEmbV2";
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }

                        else if (fileName.Equals("CfgSafetyConfigurationVar.cfg"))
                        {
                        fileName = "/Modules/Conf/C/SFTY/SftyConfig.cfg";
                        }
                        else if (fileName.Equals("CfgSafetyCustomVar.cfg"))
                        {
                        fileName = "/Modules/Conf/C/SFTY/SftyCstm.cfg";
                     
                        }
                        else if (!fileName.Equals("PrdConfigPackCompat.cfg") && !fileName.Equals("ConfPreset.ini"))
                        {
                            fileName = "/Custom/Conf0/" + fileName;
                        }

                    }

                    // A path already present is skipped entirely, including the extra-file
                    // additions below; a model that returns null data for a file leaves that path
                    // out.
                    if (this.dictionaryOfFileNameAndData.ContainsKey(fileName) == false)
                    {
                        fileData = this.deviceParameterModel.GetFileContent(
                            deviceFileName,
                            fileVersion,
                            String.Empty);

                        if (fileData != null)
                        {
                            this.dictionaryOfFileNameAndData.Add(fileName, fileData);
                        }

                        if ("EthernetEmb".Equals(deviceFileName) || "EthernetEmbV2".Equals(deviceFileName))
                        {
                            if (fileData != null)
                            {
                                // The signature file holds the MD5 of the Ethernet data that was
                                // just encoded; the indexer overwrites any earlier value.
                                this.dictionaryOfFileNameAndData["/Modules/Conf/1/ADV/IPCL/Config.sig"] = MD5.Create().ComputeHash(fileData);
                            }
                        }

                        // A two-byte consistency marker, the same for the default, custom and OEM
                        // configurations.
                        var consistent = new[] { Convert.ToByte(0), srchStatus };

                        // Each extra entry below is guarded by ContainsKey, so repeating it on
                        // every loop pass adds it only once. With an empty supported file list the
                        // loop never runs and none of these extras are added.
                        if (!this.dictionaryOfFileNameAndData.ContainsKey("/Custom/Conf0/Consistent.log"))
                        {
                            this.dictionaryOfFileNameAndData.Add("/Custom/Conf0/Consistent.log", consistent);
                        }

                        if (this.IsCustomConf1Exists)
                        {
                            // Called on every pass, but BuildConfigDependantFiles checks each path
                            // before asking the model, so each profile file is encoded only once.
                            this.BuildConfigDependantFiles("/Custom/Conf1/");
                            if (!this.dictionaryOfFileNameAndData.ContainsKey("/Custom/Conf1/Consistent.log"))
                            {
                                this.dictionaryOfFileNameAndData.Add("/Custom/Conf1/Consistent.log", consistent);
                            }
                        }

                        if (this.IsCustomConf2Exists)
                        {
                            this.BuildConfigDependantFiles("/Custom/Conf2/");
                            if (!this.dictionaryOfFileNameAndData.ContainsKey("/Custom/Conf2/Consistent.log"))
                            {
                                this.dictionaryOfFileNameAndData.Add("/Custom/Conf2/Consistent.log", consistent);
                            }
                        }

                        if (this.IsCustomConf3Exists)
                        {
                            this.BuildConfigDependantFiles("/Custom/Conf3/");
                            if (!this.dictionaryOfFileNameAndData.ContainsKey("/Custom/Conf3/Consistent.log"))
                            {
                                this.dictionaryOfFileNameAndData.Add("/Custom/Conf3/Consistent.log", consistent);
                            }
                        }

                        if (this.IsOemMode)
                        {
                            this.BuildConfigDependantFiles("/OEM/Conf0/");
                            if (!this.dictionaryOfFileNameAndData.ContainsKey("/OEM/Conf0/Consistent.log"))
                            {
                                this.dictionaryOfFileNameAndData.Add("/OEM/Conf0/Consistent.log", consistent);
                            }

                            // The OEM and non-OEM cases each write their own fixed 13-byte content
                            // for /Common/CfgBaseNotFactVar.cfg, and only when no entry with that
                            // path exists yet.
                            if (!this.dictionaryOfFileNameAndData.ContainsKey("/Common/CfgBaseNotFactVar.cfg"))
                            {
                                this.dictionaryOfFileNameAndData.Add("/Common/CfgBaseNotFactVar.cfg", new byte[] { 0, 1, 7, 16, 0, 3, 0, 1, 10, 18, 182, 217, 193 });
                            }
                        }
                        else if (!this.dictionaryOfFileNameAndData.ContainsKey("/Common/CfgBaseNotFactVar.cfg"))
                        {
                            this.dictionaryOfFileNameAndData.Add("/Common/CfgBaseNotFactVar.cfg", new byte[] { 0, 1, 7, 16, 0, 3, 0, 1, 0, 61, 60, 15, 23 });
                        }


                        // The manifest is taken as it is from the embedded resources and packed at
                        // the root as MANIFEST.MF.
                        var buffer = Properties.Resources.MANIFEST;

                        if (!this.dictionaryOfFileNameAndData.ContainsKey("MANIFEST.MF"))
                        {
                            this.dictionaryOfFileNameAndData.Add("MANIFEST.MF", buffer);
                        }
                    }
                }
            }
        }

        /// <summary>
        ///  Builds the Config Dependant Files.
        /// </summary>
        /// <param name="confName">
        /// Name of the configuration.
        /// </param>
        private void BuildConfigDependantFiles(string confName)
        {
            // Copies the per-configuration files into one profile folder. With the OEM prefix, the
            // common configuration files go to /OEM/ConfCmn/ instead, except CfgBaseNotFactVar.
            // Example: "/Custom/Conf1/" plus CfgMotorPrm gives /Custom/Conf1/CfgMotorPrm.cfg.
            foreach (KeyValuePair<string, string> keyValuePair in this.dictionaryOfFileNamesAndTheirVersion)
            {
                string fileName = keyValuePair.Key + ".cfg";
                string fileVersion = keyValuePair.Value;
                // Compatibility, communication option, Ethernet, safety and common configuration
                // files are never copied into a profile folder.
                if (!fileName.Equals("PrdConfigPackCompat.cfg") && !fileName.Equals("ComOption.cfg") && !fileName.Equals("EthernetEmbV2.cfg") && !fileName.Equals("EthernetEmb.cfg") && !this.confCommonFiles.Contains(fileName) && !fileName.Equals("CfgSafetyConfigurationVar.cfg") && !fileName.Equals("CfgSafetyCustomVar.cfg"))
                {
                    fileName = confName + fileName;
                }
                else if (this.confCommonFiles.Contains(fileName) && !fileName.Equals("CfgBaseNotFactVar.cfg") && confName.Contains("OEM"))
                {
                    fileName = "/OEM/ConfCmn/" + fileName;
                }
                else
                {
                    continue;
                }

                if (this.dictionaryOfFileNameAndData.ContainsKey(fileName) == false)
                {
                    // The target path is passed as the third argument, so the model encodes the
                    // data for that profile location.
                    byte[] configData = this.deviceParameterModel.GetFileContent(
                        keyValuePair.Key,
                        fileVersion,
                        fileName);

                    if (configData != null)
                    {
                        this.dictionaryOfFileNameAndData.Add(fileName, configData);
                    }
                }
            }
        }

        /// <summary>
        /// Computes The Configuration Signature.
        /// </summary>
        /// <returns>
        /// Returns the byte array containing the Configuration Signature.
        /// </returns>
        private byte[] ComputeConfigurationSignature()
        {
            // MD5 over the custom, common and Ethernet signatures concatenated in that order; any
            // part that is null is left out, and the result is 16 bytes.
            List<byte> buffer = new List<byte>();
            byte[] confCustomSignature = this.GetConfCustomSignature();
            if (confCustomSignature != null)
            {
                buffer.AddRange(confCustomSignature);
            }

            byte[] confCommonSignature = this.GetConfCommonSignature();
            if (confCommonSignature != null)
            {
                buffer.AddRange(confCommonSignature);
            }

            byte[] confEthernetSignature = this.GetEtherntConfSignature();
            if (confEthernetSignature != null)
            {
                buffer.AddRange(confEthernetSignature);
            }

            return MD5.Create().ComputeHash(buffer.ToArray());
        }

        private byte[] GetEtherntConfSignature()
        {
            // The signature is the MD5 of the encoded Ethernet configuration at this fixed path,
            // or null when the package has no such entry.
            string etherntConfigFilePath = "/Modules/Conf/1/ADV/IPCL/Config.eth";
            byte[] confEthernetSignature = null;

            if (this.dictionaryOfFileNameAndData.ContainsKey(etherntConfigFilePath))
            {
                byte[] ethConfBuffer = this.dictionaryOfFileNameAndData[etherntConfigFilePath];
                confEthernetSignature = MD5.Create().ComputeHash(ethConfBuffer);
            }

            return confEthernetSignature;
        }

        /// <summary>
        /// Gets the Conf Common Signature.
        /// </summary>
        /// <returns>
        /// Returns the byte array containing the Conf Common Signature.
        /// </returns>
        private byte[] GetConfCommonSignature()
        {
            // Appends the 2-byte id and 4-byte CRC of each common file. The arrays are created
            // before the lookup and never become null, so a missing file still adds six zero
            // bytes.
            List<byte> confCommonBuffer = new List<byte>();
            foreach (var confFile in this.commonFiles)
            {
                byte[] fileCrc = new byte[4], fileId = new byte[2];
                this.GetFileIdAndCRC(confFile, ref fileId, ref fileCrc);
                if (fileId != null && fileCrc != null)
                {
                    confCommonBuffer.AddRange(fileId);
                    confCommonBuffer.AddRange(fileCrc);
                }
            }

            return confCommonBuffer.ToArray();
        }

        /// <summary>
        /// Gets The Configuration Signature.
        /// </summary>
        /// <returns>
        /// Returns the byte array containing the Configuration
        /// </returns>
        private byte[] GetConfCustomSignature()
        {
            // Walks the files in validation rank order, adding each file's id and CRC. Files in
            // neither list get twelve zero bytes of padding, for 18 bytes in all. Files in the
            // common configuration list repeat the CRC three more times. The common file gets no
            // padding.
            List<byte> confCustomBuffer = new List<byte>();
            foreach (var confFile in this.confFilesInOrderOfValRank)
            {
                byte[] fileCrc = new byte[4], fileId = new byte[2];
                this.GetFileIdAndCRC(confFile, ref fileId, ref fileCrc);
                if (fileId != null && fileCrc != null)
                {
                    if (!this.confCommonFiles.Contains(confFile) && !this.commonFiles.Contains(confFile))
                    {
                        confCustomBuffer.AddRange(fileId);
                        confCustomBuffer.AddRange(fileCrc);
                        for (int i = 0; i < 2; i++)
                        {
                            confCustomBuffer.AddRange(new byte[6]);
                        }
                    }
                    else if (this.confCommonFiles.Contains(confFile))
                    {
                        confCustomBuffer.AddRange(fileId);
                        confCustomBuffer.AddRange(fileCrc);
                        for (int i = 0; i < 3; i++)
                        {
                            confCustomBuffer.AddRange(fileCrc);
                        }
                    }
                    else if (this.commonFiles.Contains(confFile))
                    {
                        confCustomBuffer.AddRange(fileId);
                        confCustomBuffer.AddRange(fileCrc);
                    }
                }
            }

            return confCustomBuffer.ToArray();
        }

        /// <summary>
        /// Gets the file id and CRC.
        /// </summary>
        /// <param name="fileName">
        /// Name of the file.
        /// </param>
        /// <param name="fileId">
        /// The file Id.
        /// </param>
        /// <param name="crc">
        /// The CRC.
        /// </param>
        private void GetFileIdAndCRC(string fileName, ref byte[] fileId, ref byte[] crc)
        {
            // Rebuilds the package path the same way as the encoder, except for the Ethernet and
            // option files, which go directly under /Modules/.
            fileName = fileName + ".cfg";
            if (this.confCommonFiles.Contains(fileName))
            {
                fileName = "/Custom/ConfCmn/" + fileName;
            }
            else
            {
                if (fileName.Equals("ComOption.cfg") || fileName.Equals("EthernetEmb.cfg"))
                {
                    fileName = "/Modules/" + fileName;
                }
                else if (!fileName.Equals("PrdConfigPackCompat.cfg"))
                {
                    fileName = "/Custom/Conf0/" + fileName;
                }
            }

            // The file id is read from bytes 2 and 3 and the CRC from the last four bytes.
            // Example: for a 13-byte buffer the id is bytes 2..3 and the CRC bytes 9..12. A file
            // that is not in the package leaves both arrays unchanged.
            if (this.dictionaryOfFileNameAndData.ContainsKey(fileName))
            {
                var currentBuffer = this.dictionaryOfFileNameAndData[fileName];
                Array.Copy(currentBuffer, 2, fileId, 0, 2);
                Array.Copy(currentBuffer, (currentBuffer.Length - 4), crc, 0, 4);
            }
        }

        /// <summary>
        /// Prepares The Conf Package File.
        /// </summary>
        /// <returns>
        /// Buffer containing the Conf Package data.
        /// </returns>
        private byte[] PrePareConfPackageFile()
        {
            // Builds the archive in a fresh temporary folder named by a GUID, using a copy of
            // minizip.exe taken from the kernel's bin folder; if the folder or the copy fails, the
            // method returns null. Only a minizip exit code of 0 leads to reading the archive; any
            // other code leaves isException true and returns null.
            byte[] data = null;
            bool fileNotFound = false;
            string tempMinizipPath = null;
            bool isException = true;
            string tempDirectoryPath = null;
            if (this.kernel != null)
            {

                string binDirectoryPath = this.kernel.GetFullAbsoluteBinPath(string.Empty);

                try
                {
                    string guidname = Guid.NewGuid().ToString();

                    string tempDirPath = Path.Combine(
                        Path.GetTempPath(),
                        guidname);
                    if (Directory.Exists(tempDirPath))
                    {
                        Directory.Delete(tempDirPath, true);
                    }

                    Directory.CreateDirectory(tempDirPath);
                    tempDirectoryPath = tempDirPath;
                    string minizipPath = Path.Combine(
                        binDirectoryPath,
                        "minizip.exe");
                    string tempMinizipFilePath = Path.Combine(
                        tempDirPath,
                        "minizip.exe");
                    File.Copy(
                        minizipPath,
                        tempMinizipFilePath,
                        true);
                    tempMinizipPath = tempMinizipFilePath;
                }
                catch (Exception)
                {
                    fileNotFound = true;
                }
            }

            if (fileNotFound == false)
            {
                string filePath = Path.Combine(
                    tempDirectoryPath,
                    "ConfPackage.cfg");
                StringBuilder builder = new StringBuilder();
                // minizip arguments: -j stores files without their folder paths, and the first
                // quoted name, ConfPackage.cfg, is the archive. The quoted files after it are
                // added as entries, with the preset file only when a preset exists.
                builder.AppendFormat(
                    "-1 ");
                builder.AppendFormat(
                    "-9 ");
                builder.AppendFormat(
                    "-j ");
                builder.AppendFormat(
                    "\"");
                builder.AppendFormat(
                    filePath);
                builder.AppendFormat(
                    "\" ");
                string compatFilePath = Path.Combine(
                    tempDirectoryPath,
                    "PrdConfigPackCompat.cfg");
                builder.AppendFormat(
                    "\"");
                builder.AppendFormat(
                    compatFilePath);
                builder.AppendFormat(
                    "\" ");

                if (this.deviceParameterModel != null && this.deviceParameterModel.GetGroup(PresetGroupName) != null && this.dictionaryOfFileNameAndData.ContainsKey("ConfPreset.ini"))
                {
                    string presetFilePath = Path.Combine(
                        tempDirectoryPath,
                        "ConfPreset.ini");
                    builder.AppendFormat(
                        "\"");
                    builder.AppendFormat(
                        presetFilePath);
                    builder.AppendFormat(
                        "\" ");
                }

                string manifesFile = Path.Combine(
                    tempDirectoryPath,
                    "MANIFEST.MF");
                builder.AppendFormat(
                    "\"");
                builder.AppendFormat(
                    manifesFile);
                builder.AppendFormat(
                    "\" ");
                string pckFilePath = Path.Combine(
                    tempDirectoryPath,
                    "Conf.pck");
                builder.AppendFormat(
                    "\"");
                builder.AppendFormat(
                    pckFilePath);
                builder.AppendFormat(
                    "\" ");
                List<byte> buffer = new List<byte>();
                // Conf.pck holds one record per entry: a name-length byte, the ASCII name ending
                // in NUL, a 4-byte size and the data. The (byte) cast keeps only the low eight
                // bits of the length, so names must stay under 256 bytes including the NUL.
                foreach (KeyValuePair<string, byte[]> keyValuePair in this.dictionaryOfFileNameAndData)
                {
                    string fileName = keyValuePair.Key;
                    // The three root files are also written as separate files for minizip, and in
                    // Conf.pck their names get a leading slash.
                    if (keyValuePair.Key == "PrdConfigPackCompat.cfg")
                    {
                        using (FileStream fs = File.Create(
                            Path.Combine(
                                tempDirectoryPath,
                                keyValuePair.Key),
                            keyValuePair.Value.Length))
                        {
                            fs.Write(
                                keyValuePair.Value,
                                0,
                                keyValuePair.Value.Length);
                        }

                        fileName = "/" + fileName;
                    }

                    if (keyValuePair.Key == "ConfPreset.ini")
                    {
                        using (FileStream fs = File.Create(
                            Path.Combine(
                                tempDirectoryPath,
                                keyValuePair.Key),
                            keyValuePair.Value.Length))
                        {
                            fs.Write(
                                keyValuePair.Value,
                                0,
                                keyValuePair.Value.Length);
                        }

                        fileName = "/" + fileName;
                    }

                    if (keyValuePair.Key == "MANIFEST.MF")
                    {
                        using (FileStream fs = File.Create(
                            Path.Combine(
                                tempDirectoryPath,
                                keyValuePair.Key),
                            keyValuePair.Value.Length))
                        {
                            fs.Write(
                                keyValuePair.Value,
                                0,
                                keyValuePair.Value.Length);
                        }

                        fileName = "/" + fileName;
                    }

                    fileName = fileName + "\0";
                    byte[] fileNameBytes = Encoding.ASCII.GetBytes(fileName);
                    byte[] fileSizeBytes = BitConverter.GetBytes(keyValuePair.Value.Length);
                    // BitConverter gives host byte order; on a little-endian host the reverse
                    // makes the size big-endian. Example: 300 bytes are written as 00 00 01 2C.
                    Array.Reverse(fileSizeBytes);
                    buffer.Add((byte)fileNameBytes.Length);
                    buffer.AddRange(fileNameBytes);
                    buffer.AddRange(fileSizeBytes);
                    buffer.AddRange(keyValuePair.Value);
                }

                using (FileStream fs = File.Create(
                    Path.Combine(
                        tempDirectoryPath,
                        "Conf.pck"),
                    buffer.Count))
                {
                    fs.Write(
                        buffer.ToArray(),
                        0,
                        buffer.Count);
                }

                string argumentString = builder.ToString().Trim();
                ProcessStartInfo processInfo = new ProcessStartInfo(
                    tempMinizipPath,
                    argumentString);
                processInfo.CreateNoWindow = true;
                // The streams are redirected and read asynchronously, so the child process is
                // never blocked on a full output pipe.
                processInfo.RedirectStandardOutput = true;
                processInfo.RedirectStandardError = true;
                processInfo.RedirectStandardInput = true;
                processInfo.UseShellExecute = false;
                processInfo.WorkingDirectory = tempDirectoryPath;
                Process process = new Process
                {
                    StartInfo = processInfo
                };
                process.ErrorDataReceived += this.process_ErrorDataReceived;
                process.OutputDataReceived += this.process_OutputDataReceived;
                // Any earlier archive at this path is removed so that only output from this
                // minizip run can be read.
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }

                bool processStarted = false;
                try
                {
                    process.Start();
                    processStarted = true;
                    process.BeginErrorReadLine();
                    process.BeginOutputReadLine();
                }
                catch (Exception)
                {
                    isException = true;
                }

                // Polls in 5 ms steps until minizip exits; if the start failed, the loop is
                // skipped.
                while (processStarted && process.HasExited == false)
                {
                    process.WaitForExit(5);
                }

                Trace.WriteLine("FMP : minizip.exe process has exited ? = {0}", (processStarted && process.HasExited).ToString());
                if (processStarted && process.HasExited)
                {
                    if (process.ExitCode == 0)
                    {
                        isException = false;
                    }
                    else if (process.ExitCode == -1)
                    {
                        isException = true;
                    }
                }

                if (isException == false)
                {
                    data = File.ReadAllBytes(filePath);
                }

                this.RemoveConfPackageFolder(tempDirectoryPath);
            }

            return data;
        }

        /// <summary>
        /// Removes the conf package folder.
        /// </summary>
        /// <param name="confPackageParentPath">
        /// The conf package parent path.
        /// </param>
        private void RemoveConfPackageFolder(string confPackageParentPath)
        {
            
        }

        /// <summary>
        /// Returns null when the device has no ProtectionUnlock service, and DoExecute then skips
        /// the download.
        /// </summary>
        protected object[] ProtectionUnlock(IDeviceBrick device, int currentAction)
        {
            object[] results = null;
            if (device.SynchronousServiceExists("ProtectionUnlock"))
                results = device.ExecuteSynchronousDeviceService("ProtectionUnlock", (int) currentAction);

            return results;

        }

        /// <summary>
        /// The relock is done by the device service with the password the user typed; without the
        /// service nothing happens.
        /// </summary>
        protected void ProtectionRelock(IDeviceBrick device, string userPassword)
        {
            if (device.SynchronousServiceExists("ProtectionRelock"))
                device.ExecuteSynchronousDeviceService("ProtectionRelock", userPassword);       
        }

        /// <summary>
        /// Handles the OutputDataReceived event of the process control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DataReceivedEventArgs"/> instance containing the event data.</param>
        private void process_OutputDataReceived(object sender, DataReceivedEventArgs e)
        {
        }

        /// <summary>
        /// Handles the ErrorDataReceived event of the process control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DataReceivedEventArgs"/> instance containing the event data.</param>
        private void process_ErrorDataReceived(object sender, DataReceivedEventArgs e)
        {
        }

        /// <summary>
        /// Downloads the conf package file.
        /// </summary>
        /// <param name="bufferToDownload">
        /// The buffer to download.
        /// </param>
        /// <returns>
        /// Returns true if the conf pacakge file is successfully downloaded, else returns false.
        /// </returns>
        private bool DownloadConfPackageFile(byte[] bufferToDownload)
        {
            bool result = true;
            // The archive is written to this fixed path on the drive with open mode "w".
            string filePath = "User:/Drive/Conf/ConfPackage.cfg";
            bool isSuccess = false;
            bool isException = false;
            string statusMessageHint = null;
            object[] dataResult = null;
            FMP.FileTransfert.FileTransferArgs args = new FMP.FileTransfert.FileTransferArgs();
            args.FileOpenMode = "w";
            args.FilePath = filePath;
            args.OperationAborted = false;
            args.DataToTransfer = bufferToDownload;
            // A transfer is attempted only when the protocol is not already in timeout; otherwise
            // the danger screen is shown and false is returned.
            if (this.protocolsManager.IsInTimeout() != true)
            {
                dataResult = this.protocolsManager.ExecuteCommunicationService("DownloadFile", args);
            }
            else
            {
                isException = true;
            }

            if (dataResult != null && dataResult.Length > 1)
            {
                // The success flag is parsed from element 0's text ("True" or "False"), and
                // element 1 gives a status hint to show on failure.
                bool.TryParse(dataResult[0].ToString(), out isSuccess);
                if (isSuccess == false)
                {
                    statusMessageHint = dataResult[1] as string;
                }
            }

            // A timeout detected after the transfer also shows the danger screen and reports
            // failure, even when the device reported success.
            if (this.protocolsManager.IsInTimeout() || isException)
            {
                this.DisplayModalDialogBox("TransferInterruptionDangerScreen", false, null);
                result = false;
            }
            else if (isSuccess == false)
            {
                // A failure without a status hint, or a null or short result, returns false
                // without showing a message.
                result = false;
                if (!string.IsNullOrEmpty(statusMessageHint))
                {
                    Trace.WriteLine("FMP: DownloadConfPackageFile status : " + statusMessageHint);
                    MsgConf msgConf = new MsgConf(MsgIco.Warning, MsgStyle.Ok, MsgBt.OK, Properties.Resources.Message_Title_Download_Status);
                    List<string> displayMessages = new List<string> { statusMessageHint };
                    ((DeviceBrick)this.deviceBrick).functionManager.DisplayMessageDialogBox(msgConf, displayMessages);
                }
            }

            return result;
        }

        /// <summary>
        /// Displays the modal dialog box.
        /// </summary>
        /// <param name="panelId">
        /// The panel identifier.
        /// </param>
        /// <param name="showBorder">
        /// if set to true[show border].
        /// </param>
        /// <param name="userData">
        /// The user data.
        /// </param>
        /// <returns>
        /// The selection displayed to the user.
        /// </returns>
        public int DisplayModalDialogBox(string panelId, bool showBorder, params object[] userData)
        {
            // Uses the first FunctionsManagerBrick and returns element 0 of the dialog result as
            // an int; with no brick it returns 0.
            int results = 0;
            IList<FunctionsManagerBrick> functionsManagerBricks = this.kernel.ElementsProvider.GetElements<FunctionsManagerBrick>();
            if (functionsManagerBricks.Count > 0)
            {
                FunctionsManagerBrick functionsManagerBrick = functionsManagerBricks[0];
                results = (int)(showBorder ? functionsManagerBrick.DisplayComplexDialogBox(panelId, userData) : functionsManagerBrick.DisplayComplexDialogBoxNoBorder(panelId, userData))[0];
            }

            return results;
        }

        /// <summary>
        /// Notifies the progress.
        /// </summary>
        /// <param name="title">The title.</param>
        /// <param name="total">The total.</param>
        /// <param name="current">The current.</param>
        protected virtual void NotifyProgress(string title, uint total, uint current)
        {
            // Percent is current * 100 / total in integer math. Example: total 20 and current 5
            // give 25. A current at or above total gives 100. Only a null title with both values
            // zero gives 0 with an empty title.
            ushort progress = 0;
            if (title == null && total == 0 && current == 0)
            {
                title = string.Empty;
            }
            else
            {
                if (current >= total)
                {
                    progress = 100;
                }
                else
                {
                    progress = (ushort)((current * 100) / total);
                }
            }

            // The event is sent only when the percent changes, so repeated calls with the same
            // value are not sent again. The progress element must already exist, which means
            // BeforeExecute has run.
            if (this.progressValue != progress)
            {
                this.progressValue = progress;
                this.onProgressElement.Attributes[TitleAttributeName].Value = title;
                this.onProgressElement.Attributes[PercentAttributeName].Value = progress.ToString(CultureInfo.InvariantCulture);
                this.kernel.ServicesManager.NotifyEvent(this.onProgressElement.Name, this.progressDocument.InnerXml);
            }
        }

        /// <summary>
        /// Called after the execution of this object.
        /// </summary>
        public override void EndExecute()
        {
            // Forces 100 percent; the event is not sent again when DownloadToDrive already
            // reported 100.
            this.NotifyProgress(Properties.Resources.Message_Downloading_configuration_data, 100, 100);

            if (this.currentUCAttribute != null)
            {
                // The update message and OnParameterChanged are raised only when the configuration
                // counters were updated and the system device is not PS3FDT. The signature message
                // itself is shown only in control interface mode.
                if (DeviceConfigStateCounterUtility.UpdateDeviceConfigCounters(
                    this.deviceBrick,
                    DeviceConfigStateCounterUtility.StateOperation.Download)
                    && !((SystemDeviceBrick)this.systemDeviceBrick).IsPS3FDT())
                {
                        //Raising update Signature for Graph&Table
                        if (this.kernel != null && this.kernel.IsControlInterface == true)
                        {
                            var signatureMessage = BelroRa.Properties.Resources.Message_Download_Warn_Signature_Update_Message;
                            // Picks the alternative signature message when the tool identification
                            // name contains a specific marker string.
                            if(fdtIdentification.AsString().Contains("Unity"))
                                signatureMessage = BelroRa.Properties.Resources.Message_Download_Warn_Signature_Update_Unity_Message;

                            MsgConf msgConf = new MsgConf(MsgIco.Information, MsgStyle.Ok, MsgBt.OK, Properties.Resources.Message_Title_Download_Status);
                            List<string> displayMessages = new List<string> { signatureMessage };
                            functionManager.DisplayMessageDialogBox(msgConf, displayMessages);
                        }

                        this.NotifyToFdtOnParameterChanged();
                }

                if (this.ramConfiguration != null)
                {
                    IAttribute cnfsAttribute = this.ramConfiguration.GetParameter("CNFS")?.GetAttribute("Value");
                    string cnfsAttributeValue = cnfsAttribute?.AsString();
                    // Restores CNFS only when both the current and the captured values are
                    // non-empty. Example: "CNF2" captured in BeforeExecute is written back as "3";
                    // an unknown value leaves the 1 set by BeforeExecute.
                    if (!string.IsNullOrEmpty(cnfsAttributeValue) && !string.IsNullOrEmpty(this.cnfsValueBeforeExecuteValue))
                    {
                        string cnfsValue = this.GetCusConfigurationValue(this.cnfsValueBeforeExecuteValue);
                        if (!string.IsNullOrEmpty(cnfsValue))
                        {
                            cnfsAttribute.ChangeFrom(this, cnfsValue, true);
                        }                        
                    }
                }

                // Disconnects under the same conditions as the connect in BeforeExecute, and only
                // when the CurrentUC attribute exists.
                if (this.protocolsManager != null && this.protocolsManager.GetActiveProtocol() != null)
                {
                    this.protocolsManager.Disconnect();
                    
                }
            }

            base.EndExecute();
        }

        private string GetCusConfigurationValue(string cnfsValue)
        {
            // Maps CNF0 to CNF3 to "1" to "4"; any other text gives an empty string, which the
            // caller treats as no change.
            string configurationValue = string.Empty;
            const string configuration0 = "1";
            const string configuration1 = "2";
            const string configuration2 = "3";
            const string configuration3 = "4";

            switch (cnfsValue)
            {
                case "CNF0":
                    configurationValue = configuration0;
                    break;
                case "CNF1":
                    configurationValue = configuration1;
                    break;
                case "CNF2":
                    configurationValue = configuration2;
                    break;
                case "CNF3":
                    configurationValue = configuration3;
                    break;
            }

            return configurationValue;
        }

        private void NotifyToFdtOnParameterChanged()
        {
            // OnParameterChanged is sent only when the parameters manager service confirms the
            // signature trigger.
            if (this.ValidateModification(TypeOfDatasetChange.SameDatasetNewConfig))
            {
                this.kernel.ServicesManager.NotifyEvent("OnParameterChanged", "<OnParameterChanged />");
            }
        }

        private bool ValidateModification(TypeOfDatasetChange typeOfDatasetChange)
        {
            // NoChange, an unregistered service, or a result whose first element is not a bool all
            // give false.
            bool result = false;
            if (typeOfDatasetChange != TypeOfDatasetChange.NoChange)
            {
                string service = "ParametersManagerServices";
                if (this.kernel.ServicesManager.SynchronousServiceRegistered(service))
                {
                    var requestedData = new object[] { PMServicesType.TriggerOLFilterSignature, typeOfDatasetChange };
                    object[] data = this.kernel.ServicesManager.ExecuteInternalService(service, requestedData);
                    if (data != null && data.Length > 0 && data[0] is bool)
                    {
                        result = (bool)data[0];
                    }
                }
            }

            return result;
        }
    }
}
