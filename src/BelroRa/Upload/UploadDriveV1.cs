/*
 * Uploads a drive's stored configuration into the project's "DeviceParameters" model and then
 * brings the project state in line with the drive. BeforeExecute builds the progress XML, captures
 * the model, the supported-file table and the CNFS value, disables consistency checks and
 * connects. DoExecute checks firmware compatibility and the drive's protection state, unlocks when
 * needed, and calls LoadFromDevice. LoadFromDevice fetches the zipped configuration package over
 * the active protocol while a second thread reports progress, unpacks it, splits the Conf.pck
 * archive into files and writes each recognised file into its dataset. EndExecute re-enables
 * consistency, updates counters, CNFS and IP data, checks device status and disconnects; all steps
 * share state through the instance fields.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Collections;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ProtocolsManager.Services;
using ArchitectureLayer.Architecture.Attributes;
using ParametersManager.Services;
using ParametersManager.Architecture;
using RENLAVO.SysDev.Architecture;
using ArchitectureLayer.Services;
using DD.ProtMgr.Architecture;
using System.Net;
using FortisParametersManager;
using CommonParameterTemplates;
using DriveTransportServices.DriveTransportTypes;
using System.Xml;
using System.Text;
using ParametersManager.Valorizations.Model;
using System.Threading;
using System.Globalization;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Parameters;
using Ionic.Zip;
using System.IO;
using BelroRa.Common.CompatibilityDialogBoxes;
using DD.FM;
using DD.FM.Architecture;
using CommonDtmShared.DeviceConfigurationCountersImpl;
using CommonDtmShared.PanelBuilder;
using KernelInterfaces.Architecture;
using KernelInterfaces.Techno;



namespace BelroRa.Upload
{
    /// <summary>
    /// Synchronous device service registered under the id "UploadDevice". BeforeExecute must run
    /// before DoExecute: it fills the supported-file table, the model reference, the function
    /// manager and the attribute handles that DoExecute and LoadFromDevice dereference. EndExecute
    /// relies on DoExecute having stored driveSignatureBefore and on LoadFromDevice having set
    /// uploadSuccessed and IsRefreshExecuted. Consistency checking and sub-device dependency rules
    /// are switched off in BeforeExecute and switched back on in EndExecute, so the two must be
    /// paired.
    /// </summary>
    [DefaultService(true)]
    public class UploadDriveV1 : SynchronousService
    {
        /// <summary>
        /// Mode strings compared with the values read by DowngradedMode and CompatibilityMode.
        /// DOWNLOAD_ONLY blocks the upload outright, DRIVE_SUP and DRIVE_LESS also choose which
        /// Ethernet dataset receives the embedded Ethernet file, and the two inconsistent modes
        /// drive the dialogs in ShowQuestionBox.
        /// </summary>
        private const string _DOWNLOAD_ONLY_MODE = "DOWNLOAD_ONLY";
        private const string _DRIVE_SUPR_CMPT_MODE = "DRIVE_SUP";
        private const string _DRIVE_LESS_CMPT_MODE = "DRIVE_LESS";
        private const string _DRIVE_INCONST_CMPT_MODE = "DRIVE_INCONSISTENT";
        private const string _DEVICE_INCONST_CMPT_MODE = "DEVICE_INCONSISTENT";

        private const string UploadDeviceServiceId = "UploadDevice";
        private const string _NUTRAL_CMPT_MODE = "NUTRAL";
        private const string TitleAttributeName = "title";
        private const string PercentAttributeName = "percent";
        /// <summary>
        /// Top of the device hierarchy found by GetRootDevice; the environment attributes (labels,
        /// UC, protection and communication states) are all read through its
        /// ExtraDataParametersManager.
        /// </summary>
        readonly IDeviceBrick systemDeviceBrick = null;
        /// <summary>
        /// Single &lt;OnProgress title=".." percent=".."/&gt; element created once in
        /// BeforeExecute; NotifyProgress rewrites its two attributes and sends the document's XML
        /// as the "OnProgress" event.
        /// </summary>
        XmlElement onProgressElement;
        XmlDocument progressDocument;
        private ParametersManager.Valorizations.Attributes.IAttribute currentUCAttribute;
        ParametersManager.Valorizations.Attributes.IAttribute fdtIdentification;

        IModel deviceParameterModel = null;
        private ParametersManager.Valorizations.Attributes.StringAttribute currentOperationLabelAttribute = null;
        private ParametersManager.Valorizations.Attributes.IAttribute apmLockEnabledAttribute = null;
        private const string ConnectFromOfflineProject = "ConnectToDevice";
        private const string ConnectFromHomePage = "CreateProjectOnlineAction";

        private ParametersManager.Valorizations.Attributes.StringAttribute operateTimeStampAttribute = null;
        private readonly IProtocolsManagerPort protocolsManager = null;
        /// <summary>
        /// Dataset id to version table from GetSupportedFileDetails. A decoded file is only written
        /// to the model when its dataset id is a key here, the value is passed as the version to
        /// SetFileContent, and its Count is the progress total. BeforeExecute returns false while
        /// it is null.
        /// </summary>
        IDictionary<string, string> dictionaryOfFileNamesAndTheirVersion = null;
        private readonly FortisParametersManagerPort fortisParametersManagerPort = null;
        private const string PARAMETER_VALUES_TO_UPDATE_FROM_DRIVE_GROUP = "ParameterValuesToUpdateFromDrive";


        private readonly IDeviceBrick deviceBrick = null;
        private CommonDtmShared.Protection.ProtectionOptions transferRights = null;
        private CommonDtmShared.Protection.ProtectionManager protectionManager = null;

        private const string O3CTParamterPath = "MDL#Topology|CFG#System_Current|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_O3CT";

        List<string> confCommonFiles;

        List<string> confFilesInOrderOfValRank;
        List<string> commonFiles;

        private ParametersManager.Valorizations.Attributes.IAttribute continueLockedMode;

        private string continueInLockmodePath = "MDL#Environment|CFG#ProtectionStates|PRM#ContinueInLockMode|ATB#value";
        /// <summary>
        /// Raw zip entries keyed by their bare file name, filled by UnZipTheConfPackageFile and
        /// read by DecodeThePckAndCompatibilityFiles.
        /// </summary>
        IDictionary<string, byte[]> dictionaryOfFileNameAndData = null;
        /// <summary>
        /// Decoded files keyed by their relative path; LoadFromDevice resets it to null before each
        /// transfer, so a null value afterwards means the package was not decoded.
        /// </summary>
        IDictionary<string, byte[]> dictionaryOfUploadedFilesAndData = null;
        /// <summary>
        /// Progress total copied from the supported-file table; the progress thread multiplies it
        /// by the byte count, so it is kept as uint to match NumberOfByteTransferred.
        /// </summary>
        uint dictionaryOfFileNamesAndTheirVersionCount = 0;
        /// <summary>
        /// Shared between the transfer call and the progress thread: the thread loops while this is
        /// false and UploadConfPackageFile sets it to true once the UploadFile service returns.
        /// </summary>
        bool uploadFileExecutionCompleted = false;
        /// <summary>
        /// Set to true while a file name is read from Conf.pck and back to false after; if parsing
        /// throws during the name step it is still true and GetMoreInformationMessage picks the
        /// path-reading error text.
        /// </summary>
        bool failedReadingFilePath = false;
        /// <summary>
        /// Cleared when ValidateUpload stops the upload; EndExecute only updates counters, runs
        /// PostUpload and checks IP data when this is still true and uploadSuccessed is set.
        /// </summary>
        bool IsRefreshExecuted = true;

        private CommonDtmShared.Ethernet.EthernetInfo projectEthernetInfo = null;
        private CommonDtmShared.Ethernet.EthernetInfo deviceEthernetInfo = null;
        /// <summary>
        /// Last percentage sent; NotifyProgress raises an event only when the new value differs.
        /// LoadFromDevice starts it at 1 so that a first 0 percent still produces an event.
        /// </summary>
        ushort progressValue;
        /// <summary>
        /// Hex text of the drive's Config.sig file as produced by BitConverter.ToString, for
        /// example bytes 1A 2B give "1A-2B"; stays empty when the package holds no such file and is
        /// then passed as empty to UpdateEthernetSignature.
        /// </summary>
        private string ethernetSignature = string.Empty;
        DeviceConfigStateParameters configStateParam;
        /// <summary>
        /// Drive signatures taken at the start of DoExecute and in EndExecute; the configuration
        /// counters are only updated when both are equal.
        /// </summary>
        string driveSignatureBefore = string.Empty;
        string driveSignatureAfter = string.Empty;

        /// <summary>
        /// Result of the last LoadFromDevice call; true only when the package was read, unzipped
        /// and decoded and no exception reached the catch block.
        /// </summary>
        bool uploadSuccessed = false;


        private FunctionsManagerBrick functionManager;
        /// <summary>
        /// Only the 4-byte data-length field of a Conf.pck record is read, as FileHeaderLenght - 8
        /// bytes, so 12 - 8 = 4.
        /// </summary>
        private const ushort FileHeaderLenght = 12;

        /// <summary>
        /// O1CT value read just before the transfer; the progress thread uses it to pick its
        /// bytes-per-line divisor and reports nothing while it is empty.
        /// </summary>
        string o1ctValue = string.Empty;
        /// <summary>
        /// CNFS Value attribute of the RAM configuration, captured on the first run only; its text
        /// is copied to cnfsStringBeforeExecute on every run for comparison in EndExecute.
        /// </summary>
        private ParametersManager.Valorizations.Attributes.IAttribute cnfsValueBeforeExecute;
        private string cnfsStringBeforeExecute;
        const string currentContainer = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#FdtToolIdentification|ATB#Name";


        #region Safety
        const string PresetGroupName = "PresetParameterGroup";
        private const string SafetyModuleFileConfig = "Modules/Conf/C/SFTY/SftyConfig.cfg";

        /// <summary>
        /// Safety state for one upload: the drive flag comes from the package contents, the project
        /// flag from the first byte of CfgSafetyConfigurationVar, the overwrite flag from the
        /// user's answer. continueWithSafetyTransfer false stops the two SFTY files from being
        /// mapped to datasets.
        /// </summary>
        bool isSafetyModulePresent = false;
        bool _driveHasSafety = false;
        bool _dtmHasSafety = false;
        bool _overwriteSafety = false;
        bool continueWithSafetyTransfer = true;
        /// <summary>
        /// Appended to kernel.DomainId to look up the FunctionsManagerBrick used for dialogs in
        /// LoadFromDevice.
        /// </summary>
        private const string FUNCTION_BRICK_PATH = "#FunctionModule#FunctionModule.DD.UserFunctions";

        private const string SafetyDisplayUpdateServiceLauncher = "SafetyDisplayUpdateServiceLauncher";
        private const string SafetyScreenNavigationAttributePath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#SafetyScreenNavigationUC|ATB#value";
        const string FdtToolIdentificationPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#FdtToolIdentification|ATB#Name";
        private const string CheckDeviceStatusServiceId = "CheckDeviceStatusService";


        #endregion

        const string CurrentoperationLabel = "MDL#Environment|CFG#DTMStatusBar|PRM#CurrentOperation_Area|ATB#label.Text";
        const string VGPPath = "MDL#Topology|CFG#System_Current|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_VGP";

        const string OperateTimeStamp = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#OperateSettingPanelTimeStamp|ATB#value";

        const string DOWNGRADEDCOMPATH = "MDL#Environment|CFG#States|CFG#AdditionnalStates|CFG#CommunicationMode|PRM#DowngradedCom|ATB#value";
        const string DOWNGRADEDMODEPATH = "MDL#Environment|CFG#States|CFG#AdditionnalStates|CFG#CommunicationMode|PRM#DowngradedMode|ATB#value";
        const string COMPATIBILITYMODEPATH = "MDL#Environment|CFG#States|CFG#AdditionnalStates|CFG#CommunicationMode|PRM#CompatibilityMode|ATB#value";

        private const string CurrentUCPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#CurrentUC";


        /// <summary>
        /// A null owner leaves every readonly collaborator null. The owner is also cast to
        /// DeviceBrick for the ProtectionManager, so any other IDeviceBrick implementation throws
        /// InvalidCastException here.
        /// </summary>
        public UploadDriveV1(IDeviceBrick serviceOwner)
            : base(UploadDeviceServiceId, serviceOwner)
        {
            if (serviceOwner != null)
            {
                deviceBrick = serviceOwner;
                systemDeviceBrick = GetRootDevice(deviceBrick);

                fortisParametersManagerPort = deviceBrick.ParametersManager as FortisParametersManagerPort;
                protocolsManager = serviceOwner.ProtocolsManager;
                protectionManager = new CommonDtmShared.Protection.ProtectionManager((DeviceBrick)deviceBrick);
                transferRights = new CommonDtmShared.Protection.ProtectionOptions();
            }
        }

        /// <summary>
        /// Climbs ParentDevice links until a device has no parent or is its own parent; for A whose
        /// parent is B whose parent is null it returns B. The self-parent test stops an endless
        /// loop on a device that points to itself.
        /// </summary>
        protected IDeviceBrick GetRootDevice(IDeviceBrick deviceBrick)
        {
            IDeviceBrick rootDevice = deviceBrick;
            while (rootDevice.ParentDevice != null && rootDevice.ParentDevice != rootDevice)
            {
                rootDevice = rootDevice.ParentDevice;
            }
            return rootDevice;
        }

        /// <summary>
        /// Prepares one upload run and returns false when no supported-file table could be
        /// obtained, because LoadFromDevice needs it to map files to datasets. The progress
        /// document and the model are created once and reused on later runs; the file lists and
        /// ethernetSignature are rebuilt every run.
        /// </summary>
        public override bool BeforeExecute()
        {
            if (progressDocument == null)
            {
                progressDocument = new XmlDocument();
                onProgressElement = progressDocument.CreateElement("OnProgress");
                progressDocument.AppendChild(onProgressElement);
                XmlAttribute attribute = progressDocument.CreateAttribute(TitleAttributeName);
                onProgressElement.Attributes.Append(attribute);
                XmlAttribute attribute2 = progressDocument.CreateAttribute(PercentAttributeName);
                onProgressElement.Attributes.Append(attribute2);
            }

            // The model and the CNFS attribute are captured only on the first run, because after
            // that the table is no longer null. The CNFS value itself is read on every run below.
            if (fortisParametersManagerPort != null && dictionaryOfFileNamesAndTheirVersion == null)
            {
                deviceParameterModel = fortisParametersManagerPort.GetModel("DeviceParameters");
                if (deviceParameterModel != null)
                {
                    // The first supported-file table found is kept for the service's lifetime, and
                    // its non-null value also stops this block from running again.
                    dictionaryOfFileNamesAndTheirVersion = deviceParameterModel.GetSupportedFileDetails();

                    IConfiguration ramDataset = deviceParameterModel.GetConfiguration("RAM");
                    if (ramDataset != null)
                    {
                        // Get the CNFS value before executing UploadFromDevice service
                        IParameter cnfsParameter = ramDataset.GetParameter("CNFS");
                        if (cnfsParameter != null)
                        {
                            cnfsValueBeforeExecute = cnfsParameter.GetAttribute("Value");
                        }
                    }
                }

            }

            // Taken as text now so that EndExecute can compare the CNFS value from before the
            // transfer with the one read after it; null when the attribute was not found.
            cnfsStringBeforeExecute = cnfsValueBeforeExecute != null ? cnfsValueBeforeExecute.AsString() : null;

            if (fortisParametersManagerPort != null)
            {
                // Consistency checking stays off for the whole upload so files can be written one
                // by one; EndExecute calls EnableConsistency again.
                fortisParametersManagerPort.DisableConsistency();
            }

            if (systemDeviceBrick != null && systemDeviceBrick.ExtraDataParametersManager != null)
            {
                this.fdtIdentification = systemDeviceBrick.ExtraDataParametersManager.GetAttribute(FdtToolIdentificationPath);
                // This function manager shows the LoadFromDevice dialogs; it is only set when the
                // root device has an ExtraDataParametersManager.
                functionManager = kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(kernel.DomainId + FUNCTION_BRICK_PATH);

                currentUCAttribute = systemDeviceBrick.ExtraDataParametersManager.GetElement(CurrentUCPath) as ParametersManager.Valorizations.Attributes.IAttribute;

                this.currentOperationLabelAttribute = systemDeviceBrick.ExtraDataParametersManager.GetAttribute(CurrentoperationLabel) as StringAttribute;
                this.operateTimeStampAttribute = systemDeviceBrick.ExtraDataParametersManager.GetAttribute(OperateTimeStamp) as StringAttribute;

                if (currentOperationLabelAttribute != null)
                {
                    this.currentOperationLabelAttribute.ChangeFromString(this, Properties.Resources.UploadingParameters);
                }
            }

            if (protocolsManager != null)
            {
                if (protocolsManager.GetActiveProtocol() != null)
                {
                    // Connects only when a protocol is active; EndExecute disconnects under the
                    // same condition.
                    protocolsManager.Connect();
                }
            }

            // Records the project's embedded Ethernet settings before the upload overwrites RAM,
            // so CheckIPRelatedInfoAfterUpload can compare them with the drive's.
            CheckIPRelatedInfoBeforeUpload();
            // Names here carry the ".cfg" suffix; GetFileIdAndCRC appends ".cfg" to an id and,
            // when it matches one of these, looks the file up under "Custom/ConfCmn/" instead of
            // "Custom/Conf0/".
            confCommonFiles = new List<string>();
            confCommonFiles.Add("CfgCommonNotFactVar.cfg");
            confCommonFiles.Add("CfgCommonPrm.cfg");
            confCommonFiles.Add("CfgParametersProtectionVar.cfg");
            confCommonFiles.Add("CfgHmiConfigurationsNameVar.cfg");
            confCommonFiles.Add("CfgBaseNotFactVar.cfg");

            // The order of this list is the order in which GetConfCustomSignature appends each
            // file's bytes, so reordering it changes the computed signature.
            confFilesInOrderOfValRank = new List<string>();
            confFilesInOrderOfValRank.Add("CfgCheckCompatNotFactVar");
            confFilesInOrderOfValRank.Add("CfgBaseNotFactVar");
            confFilesInOrderOfValRank.Add("CfgCommonNotFactVar");
            confFilesInOrderOfValRank.Add("CfgCommonPrm");

            confFilesInOrderOfValRank.Add("CfgConfigurationPrm");
            confFilesInOrderOfValRank.Add("CfgMotorPrm");
            confFilesInOrderOfValRank.Add("CfgMotorWithRglConfPrm");
            confFilesInOrderOfValRank.Add("CfgConfWithRglMotorPrm");
            confFilesInOrderOfValRank.Add("CfgProductCommPrm");
            confFilesInOrderOfValRank.Add("CfgNetPrm");
            confFilesInOrderOfValRank.Add("CfgParametersProtectionVar");
            confFilesInOrderOfValRank.Add("CfgHmiParamUserMenuCustomVar");
            confFilesInOrderOfValRank.Add("CfgHmiConfigurationsNameVar");
            confFilesInOrderOfValRank.Add("CfgHmiPresenceTokenMenuVar");
            confFilesInOrderOfValRank.Add("CfgHmiLastModifiedParamVar");
            confFilesInOrderOfValRank.Add("CfgFBUserPrgPrm");

            commonFiles = new List<string>();
            commonFiles.Add("CfgBaseNotFactVar");
            ethernetSignature = string.Empty;


            // Resolved once; the configuration returned by GetConfiguration is dereferenced
            // directly, so "DeviceConfigStateManagement" must exist in the model.
            if (configStateParam == null && deviceParameterModel != null)
            {
                configStateParam = deviceParameterModel.GetConfiguration("DeviceConfigStateManagement").GetParameter("DeviceConfigStatePrm") as DeviceConfigStateParameters;
            }

            // Sub-devices offering "DisableEnableDependencyRules" get "DisableDependency" now and
            // "EnableDependency" at the end of EndExecute.
            ExecuteDisableEnableConsistencyForSubModules("DisableDependency");

            // The && short-circuits, so base.BeforeExecute is not called when the supported-file
            // table is missing.
            return dictionaryOfFileNamesAndTheirVersion != null && base.BeforeExecute();

        }

        /// <summary>
        /// Sends the given use case to each sub-device that exposes "DisableEnableDependencyRules";
        /// devices without the service and an owner without sub-devices are skipped.
        /// </summary>
        private void ExecuteDisableEnableConsistencyForSubModules(string useCaseToExecute)
        {
            if (deviceBrick != null && deviceBrick.SubDevices != null && deviceBrick.SubDevices.Count > 0)
            {
                foreach (IDeviceBrick subDeviceIDeviceBrick in deviceBrick.SubDevices.Values)
                {
                    if (subDeviceIDeviceBrick.SynchronousServiceExists("DisableEnableDependencyRules"))
                    {
                        subDeviceIDeviceBrick.ExecuteSynchronousDeviceService("DisableEnableDependencyRules", useCaseToExecute);
                    }
                }
            }
        }

        /// <summary>
        /// Runs after DoExecute whatever its result. It flags UploadInProgress true for the
        /// duration, re-enables consistency, and on success copies the active custom configuration,
        /// updates counters, runs PostUpload and reconciles IP data; then it sets the APM lock
        /// flag, clears the label, disconnects, clears UploadInProgress and re-enables sub-device
        /// dependencies.
        /// </summary>
        public override void EndExecute()
        {

            var siteAvailableAttribute = systemDeviceBrick.ExtraDataParametersManager.GetAttribute("MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#UploadInProgress");
            if (siteAvailableAttribute != null)
            {
                siteAvailableAttribute.ChangeFrom(this, true, unsetModified: true);
            }

            if (fortisParametersManagerPort != null)
            {
                fortisParametersManagerPort.EnableConsistency();
            }

            // Counters are only moved forward when the drive signature read now matches the one
            // read at the start of DoExecute, that is when the drive configuration did not change
            // during the transfer.
            bool counterToBeUpdated = false;

            if (uploadSuccessed)
            {
                driveSignatureAfter = DeviceConfigStateCounterUtility.GetSignatureFromDrive(deviceBrick);
                if(driveSignatureAfter.Equals(driveSignatureBefore))
                {
                    counterToBeUpdated = true;
                }

                // When CNFS is the same before and after the transfer and is not CNF0 or NO, the
                // matching CusConfN configuration is copied into RAM; for example CNF2 copies
                // "CusConf2Value". Values outside CNF1 to CNF3 map to an empty name and nothing is
                // copied.
                var datasetModel = deviceParameterModel.GetConfiguration("RAM");
                if (datasetModel != null)
                {
                    IParameter cnfsParameter = datasetModel.GetParameter("CNFS");
                    if (cnfsParameter != null)
                    {
                        IAttribute currentCNFSValue = cnfsParameter.GetAttribute("Value");
                        if (currentCNFSValue != null && currentCNFSValue != null)
                        {
                            string cnfsBeforeTransfer = cnfsStringBeforeExecute;
                            string cnfsAfterTransfer = currentCNFSValue.AsString();
                            // Check if the CNFS value in the project and the device has not changed and the CNFS value is not CNF0
                            if (!string.IsNullOrEmpty(cnfsBeforeTransfer) && !string.IsNullOrEmpty(cnfsAfterTransfer)
                                && cnfsBeforeTransfer == cnfsAfterTransfer
                                && !cnfsAfterTransfer.Equals("CNF0", StringComparison.InvariantCultureIgnoreCase)
                                && !cnfsAfterTransfer.Equals("NO", StringComparison.InvariantCultureIgnoreCase))
                            {
                                var fromCusName = GetCusConfigurationValue(cnfsAfterTransfer);
                                if (!string.IsNullOrEmpty(fromCusName))
                                {
                                    fortisParametersManagerPort?.CopyConfiguration(fromCusName, "Value", datasetModel, datasetModel);
                                }
                            }
                        }
                    }
                }

            }

            // Skipped when ValidateUpload stopped the upload or the transfer failed, so counters,
            // drive-value post-processing and IP checks only follow a completed upload.
            if (IsRefreshExecuted && uploadSuccessed)
            {
                if (deviceBrick != null)
                {
                    if (counterToBeUpdated)
                    {
                        DeviceConfigStateCounterUtility.UpdateDeviceConfigCounters(deviceBrick, DeviceConfigStateCounterUtility.StateOperation.Upload);
                        DeviceConfigStateCounterUtility.UpdateEthernetSignature(configStateParam, ethernetSignature, DeviceConfigStateCounterUtility.StateOperation.Upload);
                    }
                    // Post-processing for parameters in the "ParameterValuesToUpdateFromDrive"
                    // group runs even when the counters are not updated.
                    Common.ReadParamsUtility reader = new Common.ReadParamsUtility();
                    reader.PostUpload(deviceBrick, PARAMETER_VALUES_TO_UPDATE_FROM_DRIVE_GROUP, string.Empty);
                }
                CheckIPRelatedInfoAfterUpload();
            }

            if (currentOperationLabelAttribute != null)
            {
                currentOperationLabelAttribute.ChangeFromString(this, Properties.Resources.CHECKING_DEVICE_STATUS);
            }

            // The status service result must have at least three entries: [0] APM family, [1]
            // device state, [2] drive status. A non-numeric [0] or [1] parses to 0. APMLockEnabled
            // becomes true when the family is a defined APMFamily and the drive is unpowered, not
            // responding, or its state is not 128; state 128 on a responding drive gives false.
            if (deviceBrick.SynchronousServiceExists(CheckDeviceStatusServiceId))
            {
                object[] checkDeviceStatusResult = deviceBrick.ExecuteSynchronousDeviceService(CheckDeviceStatusServiceId);
                if (checkDeviceStatusResult != null && checkDeviceStatusResult.Length > 2)
                {
                    int apmFamily, deviceState;
                    int.TryParse(checkDeviceStatusResult[0].ToString(), out apmFamily);
                    int.TryParse(checkDeviceStatusResult[1].ToString(), out deviceState);

                    apmLockEnabledAttribute = systemDeviceBrick.ExtraDataParametersManager.GetAttribute("MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#APMLockEnabled");

                    if (Enum.IsDefined(typeof(APMFamily), apmFamily) &&
                        (checkDeviceStatusResult[2].Equals(DeviceStatusDrive.DeviceIsNotPowered) ||
                        checkDeviceStatusResult[2].Equals(DeviceStatusDrive.DeviceIsPoweredButNotResponding) || deviceState != 128)) // 128 : lock state)
                    {
                        apmLockEnabledAttribute?.ChangeFrom(null, true);
                    }
                    else
                    {
                        apmLockEnabledAttribute?.ChangeFrom(null, false);
                    }
                }
            }
            if (currentOperationLabelAttribute != null)
            {
                currentOperationLabelAttribute.ChangeFromString(this, string.Empty);
            }

            if (protocolsManager != null)
            {
                if (protocolsManager.GetActiveProtocol() != null)
                {
                    protocolsManager.Disconnect();
                }
            }

            if (siteAvailableAttribute != null)
            {
                // Clears the UploadInProgress flag set at the start of this method.
                siteAvailableAttribute.ChangeFrom(this, false, unsetModified: true);
            }

            ExecuteDisableEnableConsistencyForSubModules("EnableDependency");

            base.EndExecute();
        }

        /// <summary>
        /// Maps CNF0 to CNF3 to the names CusConf0Value to CusConf3Value; any other text returns an
        /// empty string, which EndExecute treats as nothing to copy.
        /// </summary>
        private string GetCusConfigurationValue(string cnfsValue)
        {
            string cusConfValue = string.Empty;
            const string cusConf0Value = "CusConf0Value";
            const string cusConf1Value = "CusConf1Value";

            const string cusConf2Value = "CusConf2Value";
            const string cusConf3Value = "CusConf3Value";
            switch (cnfsValue)
            {
                case "CNF0":
                    cusConfValue = cusConf0Value;
                    break;
                case "CNF1":
                    cusConfValue = cusConf1Value;
                    break;
                case "CNF2":
                    cusConfValue = cusConf2Value;
                    break;
                case "CNF3":
                    cusConfValue = cusConf3Value;
                    break;
            }
            return cusConfValue;
        }

        /// <summary>
        /// Returns null when the device has no "ProtectionUnlock" service; DoExecute treats null or
        /// fewer than four entries as a failed unlock. As read there, [0] is unlock success, [1]
        /// asks for a relock with the stored password, [2] is cancel and [3] the protection key.
        /// </summary>
        protected object[] ProtectionUnlock(IDeviceBrick device, int currentAction)
        {
            object[] result = null;
            if (device.SynchronousServiceExists("ProtectionUnlock"))
            {
                result = device.ExecuteSynchronousDeviceService("ProtectionUnlock", currentAction);
            }

            return result;
        }

        /// <summary>
        /// Does nothing when the device has no "ProtectionRelock" service.
        /// </summary>
        protected void ProtectionRelock(IDeviceBrick device, string userPassword)
        {
            if (device.SynchronousServiceExists("ProtectionRelock"))
            {
                device.ExecuteSynchronousDeviceService("ProtectionRelock", userPassword);
            }
        }


        /// <summary>
        /// The element at DOWNGRADEDCOMPATH must exist and be an IAttribute, because the result of
        /// the as cast is used directly; false when there is no root device.
        /// </summary>
        private bool DowngradedCom()
        {
            bool downgradedCom = false;

            if (systemDeviceBrick != null)
            {
                downgradedCom = (systemDeviceBrick.ExtraDataParametersManager.GetElement(DOWNGRADEDCOMPATH) as IAttribute).AsBoolean();
            }
            return downgradedCom;
        }

        /// <summary>
        /// Same rule as DowngradedCom: the element at DOWNGRADEDMODEPATH must resolve to an
        /// IAttribute; empty when there is no root device.
        /// </summary>
        private string DowngradedMode()
        {
            string downgradedMode = string.Empty;
            if (systemDeviceBrick != null)
            {
                downgradedMode = (systemDeviceBrick.ExtraDataParametersManager.GetElement(DOWNGRADEDMODEPATH) as IAttribute).AsString();
            }
            return downgradedMode;
        }

        const string COMPATIBILITYMODE = COMPATIBILITYMODEPATH;

        /// <summary>
        /// Reads the compatibility mode text; empty when there is no root device, and the element
        /// must resolve to an IAttribute.
        /// </summary>
        private string CompatibilityMode()
        {
            string compatibilityMode = string.Empty;
            if (systemDeviceBrick != null)
            {
                compatibilityMode = (systemDeviceBrick.ExtraDataParametersManager.GetElement(COMPATIBILITYMODE) as IAttribute).AsString();
            }
            return compatibilityMode;
        }
        #region Safety

        /// <summary>
        /// Packs the three flags into one integer with driveSafetyPresent as the highest bit:
        /// (true, false, true) gives 4 + 1 = 5 and (false, true, true) gives 3. All false gives 0,
        /// the value LoadFromDevice writes after every transfer.
        /// </summary>
        private void SetSafetyScreenNavigationAttribute(bool driveSafetyPresent, bool dtmSafetyPresent, bool showOverwrite)
        {
            BitArray arr = new BitArray(new bool[] { driveSafetyPresent, dtmSafetyPresent, showOverwrite });
            int finalval = GetIntFromBitArray(arr);

            var SafetyScreenNavigationAttribute = systemDeviceBrick.ExtraDataParametersManager.GetElement(SafetyScreenNavigationAttributePath) as ParametersManager.Valorizations.Attributes.IAttribute;
            SafetyScreenNavigationAttribute?.ChangeFrom(this, finalval);
        }



        /// <summary>
        /// Turns the bits into a text of 0 and 1 digits with bit 0 first, parses it as a decimal
        /// number and reads the decimal digits back as binary from the right. For bits true, true,
        /// false the text is "110", parsed as 110, giving 0·1 + 1·2 + 1·4 = 6. Leading zeros vanish
        /// in the parse, so "011" becomes 11 and gives 3.
        /// </summary>
        private int GetIntFromBitArray(BitArray bitArray)
        {
            int value = 0;
            int power = 1;
            string subvalue = string.Empty;
            int iterator;
            for (int i = 0; i < bitArray.Length; i++)
            {
                subvalue += Convert.ToInt16(bitArray[i]).ToString();
            }

            iterator = int.Parse(subvalue);

            while (iterator > 0)
            {
                int digit = iterator % 10; //So get remainder
                value = value + (digit * power); //Multiply power with the last digit of num
                iterator = iterator / 10;
                power = power * 2; //Increase power
            }
            return value;
        }

        /// <summary>
        /// Runs the safety display update service on each sub-device that offers it, before the
        /// transfer starts.
        /// </summary>
        private void UploadSafetyDisplayParameters()
        {
            if (deviceBrick != null && deviceBrick.SubDevices != null && deviceBrick.SubDevices.Count > 0)
            {
                foreach (IDeviceBrick subDeviceIDeviceBrick in deviceBrick.SubDevices.Values)
                {
                    if (subDeviceIDeviceBrick.SynchronousServiceExists(SafetyDisplayUpdateServiceLauncher))
                    {
                        subDeviceIDeviceBrick.ExecuteSynchronousDeviceService(SafetyDisplayUpdateServiceLauncher);
                    }
                }
            }
        }
        /// <summary>
        /// Runs the safety password service with "UploadFromDrive" on each sub-device that offers
        /// it; called only when the user agrees to take safety data while the drive has none.
        /// </summary>
        private void UpdatePasswordinSafetyModel()
        {
            if (deviceBrick != null && deviceBrick.SubDevices != null && deviceBrick.SubDevices.Count > 0)
            {
                foreach (IDeviceBrick subDeviceIDeviceBrick in deviceBrick.SubDevices.Values)
                {
                    if (subDeviceIDeviceBrick.SynchronousServiceExists("SafetyPasswordManagerService"))
                    {
                        subDeviceIDeviceBrick.ExecuteSynchronousDeviceService("SafetyPasswordManagerService", "UploadFromDrive");
                    }
                }
            }
        }
        #endregion
        /// <summary>
        /// Performs the transfer and returns whether it succeeded. It first lets ValidateUpload
        /// stop the run, then reads ConfPackage.cfg, unzips and decodes it, handles the safety
        /// dialog, and writes each recognised file into its dataset. Any exception after validation
        /// is reported in an error dialog and turns the result to false.
        /// </summary>
        private bool LoadFromDevice()
        {
            // Per-run state is reset here because the service instance is reused for later
            // uploads.
            uploadSuccessed = false;
            progressValue = 1;
            continueWithSafetyTransfer = true;
            UploadSafetyDisplayParameters();

            bool userCancelled;
            // ValidateUpload returns true with userCancelled false when the kernel is not
            // ControlInterfacePlus or the Ethernet file cannot be read, so the upload goes on.
            // When the file is checked, userCancelled is the inverse of ValidateModification's
            // answer, so an unchanged encoder value or a negative reply ends the run below.
            bool areValuesEqual = ValidateUpload(out userCancelled);
            if (!userCancelled && !areValuesEqual)
            {
                var controlInterfacePlus = systemDeviceBrick as SystemDeviceBrick;
                if (controlInterfacePlus != null && !controlInterfacePlus.IsPS3FDT())
                {

                    if (!fdtIdentification.AsString().Contains("Unity"))
                    {
                        MsgConf msgConf = new MsgConf(MsgIco.Warning, MsgStyle.OK, MsgBt.None, Properties.Resources.Message_Title_Upload_Status);
                        List<string> message = new List<string> { Properties.Resources.Message_Refresh_Warn_EqualData };
                        functionManager.DisplayMessageDialogBox(msgConf, message);
                    }
                    else
                    {
                        this.kernel.ServicesManager.NotifyError(ErrorLevel.Warning, Properties.Resources.Message_Refresh_Warn_EqualData);

                    }

                }
                IsRefreshExecuted = false;
                return true;
            }
            // A stopped run returns false and clears IsRefreshExecuted so EndExecute does not
            // post-process or check IP data.
            if (userCancelled)
            {
                IsRefreshExecuted = false;
                return false;
            }
            var failedArea = string.Empty;
            try
            {
                // Preset parameters are made writable and cleared before new files arrive so
                // values from an earlier configuration do not remain.
                ClearPresetParameterGroup();

                dictionaryOfFileNamesAndTheirVersionCount = (uint)dictionaryOfFileNamesAndTheirVersion.Count;

                var operateTimeStamp = DateTime.Now;
                if (operateTimeStampAttribute != null)
                {
                    // Stored as the time of this operation, using the current culture with a
                    // 12-hour clock and AM/PM designator.
                    operateTimeStampAttribute.ChangeFrom(this, operateTimeStamp.ToString("d MMMM yyyy hh:mm:ss tt"));
                }

                // Must be reset before the transfer: the check below uses null to tell that
                // decoding did not happen in this run.
                dictionaryOfFileNameAndData = null;
                var stopWatch = new Stopwatch();
                stopWatch.Start();
                var confPackageFileData = UploadConfPackageFile("User:/Drive/Conf/ConfPackage.cfg");
                stopWatch.Stop();
                stopWatch.Reset();
                // uploadSuccessed becomes true only when both unzipping and decoding return
                // without throwing; failedArea names the step for the error dialog if one throws.
                if (confPackageFileData != null && confPackageFileData.Length > 0)
                {

                    stopWatch.Start();
                    failedArea = "ConfPackage.cfg";
                    UnZipTheConfPackageFile(confPackageFileData);
                    failedArea = "ConfPackage.cfg";
                    stopWatch.Stop();

                    stopWatch.Start();
                    failedArea = "DecodeThePckAndCompatibilityFiles";
                    DecodeThePckAndCompatibilityFiles();
                    failedArea = string.Empty;
                    stopWatch.Stop();

                    uploadSuccessed = true;
                }

                // If the package could not be read, dictionaryOfFileNameAndData is null and this
                // is skipped.
                if (dictionaryOfFileNamesAndTheirVersion != null && dictionaryOfFileNameAndData != null)
                {

                    if (currentUCAttribute != null)
                    {
                        // Please don't change this condition as code has been written in FDT for uploading safety parameters
                        if ((currentUCAttribute.AsString().EndsWith(ConnectFromOfflineProject) || currentUCAttribute.AsString().Contains("LoadValuesFromDevice")))
                        {
                            // Safety handling happens only when the current use case ends with
                            // "ConnectToDevice" or contains "LoadValuesFromDevice", and only when
                            // O3CT reads "136".
                            isSafetyModulePresent = CheckIfSafetyModuleIsPresent();

                            if (isSafetyModulePresent)
                            {
                                // The drive is taken to have safety when the decoded package
                                // contains the SFTY configuration file.
                                _driveHasSafety = dictionaryOfFileNameAndData.ContainsKey(SafetyModuleFileConfig);
                                if (dictionaryOfFileNamesAndTheirVersion.ContainsKey("CfgSafetyConfigurationVar"))
                                {
                                    // The first byte of the project's CfgSafetyConfigurationVar
                                    // content decides: 0 means no safety in the project, 1 or 2
                                    // ask the user, any other value clears all three flags.
                                    byte[] byteSftyActivationValue = deviceParameterModel.GetFileContent("CfgSafetyConfigurationVar", "V1");
                                    if (byteSftyActivationValue != null && byteSftyActivationValue.Length > 0)
                                    {
                                        var sftyActivationValue = byteSftyActivationValue[0];
                                        switch (sftyActivationValue)
                                        {
                                            case 0: // No SFTY
                                                _dtmHasSafety = false;
                                                break;
                                            case 1: // Activated SFTY
                                            case 2: // De-activated SFTY
                                                _dtmHasSafety = true;

                                                // The dialog result must hold exactly one entry,
                                                // otherwise the flags keep their earlier values. Any
                                                // answer other than Yes leaves overwrite off and
                                                // stops the SFTY files from being mapped; Yes sets
                                                // overwrite, and when the drive has no safety it
                                                // also updates the safety password model.
                                                var result = functionManager.DisplayComplexDialogBoxNoBorder("SafetyLoadFromDeviceWarning");
                                                if (result != null && result.Length == 1)
                                                {
                                                    if (_driveHasSafety)
                                                    {
                                                        if (!result[0].Equals(CommonDtmShared.CommonEnums.ModalResult.Yes))
                                                        {
                                                            _overwriteSafety = false;
                                                            continueWithSafetyTransfer = false;
                                                        }
                                                        else
                                                        {
                                                            _overwriteSafety = true;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        _driveHasSafety = false;
                                                        if (!result[0].Equals(CommonDtmShared.CommonEnums.ModalResult.Yes))
                                                        {
                                                            _overwriteSafety = false;
                                                            continueWithSafetyTransfer = false;
                                                        }
                                                        else
                                                        {
                                                            _overwriteSafety = true;
                                                            UpdatePasswordinSafetyModel();
                                                        }
                                                    }
                                                }
                                                break;
                                            default:
                                                _driveHasSafety = _dtmHasSafety = _overwriteSafety = false;
                                                break;
                                        }
                                    }
                                }
                                // Publishes the three flags, packed by GetIntFromBitArray, for the
                                // safety screen navigation attribute.
                                SetSafetyScreenNavigationAttribute(_driveHasSafety, _dtmHasSafety, _overwriteSafety);
                            }
                        }
                    }
                    // Maps each decoded file path to a dataset id and encoder name; a file whose
                    // dataset id stays null, or whose id is not in the supported-file table, is
                    // skipped. failedArea holds the path so an exception names the file being
                    // written.
                    foreach (var keyValuePair in dictionaryOfFileNameAndData)
                    {
                        string encoderName = null;
                        string datasetId = null;
                        var configFileName = keyValuePair.Key;
                        failedArea = configFileName;
                        if (configFileName.Equals("PrdConfigPackCompat.cfg"))
                        {
                            datasetId = encoderName = "PrdConfigPackCompat";
                        }
                        else if (configFileName.Equals("ConfPreset.ini"))
                        {
                            encoderName = "PresetDataFileEncoder";
                            datasetId = "PresetDataFileEncoder";
                        }
                        else
                        {
                            // For a custom folder path with three parts,
                            // "Custom/Conf0/CfgMotorPrm.cfg" gives encoder "Custom/Conf0" and
                            // dataset "CfgMotorPrm".
                            var splittedFilePath = configFileName.Split('/');


                            //To support data from custom folders
                            if ((splittedFilePath[0].Equals("Custom") || splittedFilePath[0].Equals("OEM")) &&
                                splittedFilePath[1].Contains("Conf") && splittedFilePath.Length == 3)
                            {
                                encoderName = splittedFilePath[0] + "/" + splittedFilePath[1];
                                datasetId = splittedFilePath[2].Split('.')[0];
                            }
                            // Module paths are matched by segment:
                            // "Modules/Conf/1/ADV/IPCL/Config.eth" maps to EthernetEmb, the
                            // Config.sig file at that place only sets ethernetSignature, and
                            // Config.eth under segment "A" maps to ComOption.
                            if (splittedFilePath[0].Equals("Modules"))
                            {
                                if (splittedFilePath.Length >= 6 && "1".Equals(splittedFilePath[2]) &&
                                    "ADV".Equals(splittedFilePath[3]) &&
                                    "Config.eth".Equals(splittedFilePath[5]))
                                {
                                    encoderName = datasetId = "EthernetEmb";
                                }
                                else if (splittedFilePath.Length >= 6 && "1".Equals(splittedFilePath[2]) &&
                                       "ADV".Equals(splittedFilePath[3]) &&
                                       "Config.sig".Equals(splittedFilePath[5]))
                                {
                                    ethernetSignature = BitConverter.ToString(keyValuePair.Value);
                                }
                                else if (splittedFilePath.Length >= 6 && "A".Equals(splittedFilePath[2]) &&
                                       "ADV".Equals(splittedFilePath[3]) &&
                                       "Config.eth".Equals(splittedFilePath[5]))
                                {
                                    encoderName = datasetId = "ComOption";
                                }
                                // The SFTY files are mapped only while the user has not refused
                                // the safety transfer and O3CT still reads "136"; for example
                                // "Modules/Conf/C/SFTY/SftyConfig.cfg" has five segments and maps
                                // to CfgSafetyConfigurationVar.
                                if (continueWithSafetyTransfer)
                                {
                                    isSafetyModulePresent = CheckIfSafetyModuleIsPresent();
                                    if (isSafetyModulePresent)
                                    {
                                        if (splittedFilePath.Length >= 5 && "C".Equals(splittedFilePath[2]) &&
       "SFTY".Equals(splittedFilePath[3]) &&
       "SftyCstm.cfg".Equals(splittedFilePath[4]))
                                        {
                                            datasetId = encoderName = "CfgSafetyCustomVar";
                                        }
                                        if (splittedFilePath.Length >= 5 && "C".Equals(splittedFilePath[2]) &&
                                            "SFTY".Equals(splittedFilePath[3]) &&
                                            "SftyConfig.cfg".Equals(splittedFilePath[4]))
                                        {
                                            datasetId = encoderName = "CfgSafetyConfigurationVar";
                                        }
                                    }
                                }
                            }
                        }
                        if (datasetId != null)
                        {
                            if (dictionaryOfFileNamesAndTheirVersion.ContainsKey(datasetId))
                            {
                                // Picks which Ethernet dataset receives the file. In downgraded
                                // communication DRIVE_SUP selects EthernetEmbV2 and DRIVE_LESS
                                // selects EthernetEmb, other modes leave the id unchanged.
                                // Otherwise the drive VGP decides: "0" gives EthernetEmb, any
                                // other value EthernetEmbV2, and a missing VGP attribute leaves
                                // the id unchanged.
                                if (datasetId.Contains("EthernetEmbV2") || datasetId.Contains("EthernetEmb"))
                                {
                                    if (DowngradedCom())
                                    {
                                        switch (DowngradedMode())
                                        {
                                            case _DRIVE_SUPR_CMPT_MODE:
                                                datasetId = "EthernetEmbV2";
                                                break;
                                            case _DRIVE_LESS_CMPT_MODE:
                                                datasetId = "EthernetEmb";
                                                break;
                                        }
                                    }
                                    else
                                    {
                                        var vgpAttribute = systemDeviceBrick.ParametersManager.GetAttribute(VGPPath);
                                        if (vgpAttribute != null)
                                        {
                                            if (vgpAttribute.AsString().Equals("0") == true)
                                            {
                                                datasetId = "EthernetEmb";

                                            }
                                            else
                                            {
                                                datasetId = "EthernetEmbV2";
                                            }
                                        }
                                    }
                                }

                                // Writes the bytes with the version from the supported-file table
                                // and the current use case text; the returned status is only
                                // traced.
                                bool isFileAdded = deviceParameterModel.SetFileContent(datasetId,
                                    dictionaryOfFileNamesAndTheirVersion[datasetId], keyValuePair.Value,
                                    encoderName, currentUCAttribute.AsString());
                                Trace.WriteLine("FORTIS::LoadFromDevice()::SetFileContent()encoderName=" + datasetId + " keyValuePair.Value.Length=" + keyValuePair.Value.Length.ToString() + " status=" + isFileAdded.ToString());
                            }
                        }
                        failedArea = string.Empty;
                    }
                    // current equals total here, so NotifyProgress reports 100 percent.
                    NotifyProgress(Properties.Resources.UPLOADING_CONFIG_DATA, dictionaryOfFileNamesAndTheirVersionCount, dictionaryOfFileNamesAndTheirVersionCount);
                }
            }
            catch (Exception ex)
            {
                ((DeviceBrick)deviceBrick)?.functionManager?.DisplayComplexDialogBoxNoBorder("ErrorMessageDialog", "Error2001", "", GetMoreInformationMessage(ex.StackTrace, failedArea));
                // The dialog lists the decoded file names, the failing step and the stack trace;
                // the run then counts as failed.
                uploadSuccessed = false;
            }
            // The safety navigation value is reset to 0 after every transfer, whether it succeeded
            // or not.
            var driveHasSafety = false;
            var dtmHasSafety = false;
            var overwriteSafety = false;
            SetSafetyScreenNavigationAttribute(driveHasSafety, dtmHasSafety, overwriteSafety);
            // A successful upload is confirmed by a dialog, or by an information notification when
            // the FDT tool name contains "Unity"; nothing is shown for a PS3 FDT or when the root
            // device is not a SystemDeviceBrick.
            if (uploadSuccessed)
            {
                var controlInterfacePlus = systemDeviceBrick as SystemDeviceBrick;
                if (controlInterfacePlus != null && !controlInterfacePlus.IsPS3FDT())
                {
                    if (!fdtIdentification.AsString().Contains("Unity"))
                    {
                        MsgConf msgConf = new MsgConf(MsgIco.Warning, MsgStyle.OK, MsgBt.None, Properties.Resources.Message_Title_Upload_Status);
                        List<string> message = new List<string> { Properties.Resources.MESSAGE_UPLOAD_SUCCESSFULL };
                        functionManager.DisplayMessageDialogBox(msgConf, message);
                    }
                    else
                    {
                        this.kernel.ServicesManager.NotifyError(ErrorLevel.Information, Properties.Resources.MESSAGE_UPLOAD_SUCCESSFULL);
                    }
                }
            }
            return uploadSuccessed;
        }


        /// <summary>
        /// Returns true only when the O3CT attribute text is exactly "136"; a missing attribute
        /// gives false.
        /// </summary>
        private bool CheckIfSafetyModuleIsPresent()
        {
            // Get the O3CT parameter. If it's 136 then only Safety Module is present.
            var attribute = systemDeviceBrick.ParametersManager.GetAttribute(O3CTParamterPath);
            if (attribute != null && attribute.AsString().Equals("136"))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds the error detail text: the file or path error header, each decoded file name
        /// followed by a newline, the failed area when one is set, then the stack trace. For one
        /// file "a.cfg" and area "x" it ends with "a.cfg\n\nFailed Area : x\n\nStack Trace:\n" and
        /// the trace.
        /// </summary>
        private string GetMoreInformationMessage(string stackTrace, string failedArea)
        {
            string moreInformation = failedReadingFilePath ? Properties.Resources.ErrorReadingFilePath : Properties.Resources.ErrorReadingFile;
            if (dictionaryOfFileNameAndData != null)
            {
                foreach (var item in dictionaryOfFileNameAndData)
                {
                    moreInformation = moreInformation + item.Key + "\n";
                }
            }
            if (failedArea != null && !failedArea.Equals(string.Empty))
                moreInformation = moreInformation + "\nFailed Area : " + failedArea + "\n";
            moreInformation = moreInformation + "\nStack Trace:\n" + stackTrace;
            return moreInformation;
        }

        /// <summary>
        /// Parameters whose MutableValue displays as neither "Never" nor "Internal" get their Value
        /// ReadOnly property cleared before the group is emptied with Clear(false).
        /// </summary>
        private void ClearPresetParameterGroup()
        {
            IGroup group = deviceBrick.ParametersManager.GetModel("DeviceParameters").GetGroup(PresetGroupName);
            if (group != null)
            {
                var parameters = group.GetParameters();
                foreach (ParametersManager.Valorizations.Parameters.IParameter parameter in parameters)
                {
                    IExtendedAttribute extendedAttribute = parameter.GetAttribute("MutableValue");
                    if (extendedAttribute != null)
                    {
                        var mutableValue = extendedAttribute.AsDisplayedValue();
                        if (!mutableValue.Equals("Never") && !mutableValue.Equals("Internal"))
                        {
                            var isReadOnly = parameter.GetAttribute("Value").GetProperty("ReadOnly");

                            if (isReadOnly != null)
                            {
                                isReadOnly.ChangeFrom(this, false, unsetModified: true);
                            }
                        }
                    }
                }
                group.Clear(false);
            }
        }

        /// <summary>
        /// Returns a 16-byte buffer as allocated when there is no protocol, the protocol is in
        /// timeout, or the reply is not a bool plus exactly one ReadObjectResult; otherwise returns
        /// that result's value for object 0x99A.
        /// </summary>
        private byte[] ReadConfSignatureFromDrive()
        {
            byte[] confSignature = new byte[16];
            if (deviceBrick.ProtocolsManager != null && !deviceBrick.ProtocolsManager.IsInTimeout())
            {
                object[] arguments = new object[] { (ushort)0x99A };//0x99A is ConfSignature Parameter Id of Drive
                object[] result;
                result = deviceBrick.ProtocolsManager.ExecuteCommunicationService("ReadObjects", arguments);
                if (result != null && result.Length == 2 && result[0] is bool && result[1] is ReadObjectResult[])
                {
                    ReadObjectResult[] readObjectResult = (ReadObjectResult[])result[1];

                    if (readObjectResult != null && (readObjectResult.Length == 1))
                    {
                        confSignature = readObjectResult[0].value;
                    }
                }
            }
            return confSignature;
        }

        /// <summary>
        /// Chooses how to reach LoadFromDevice from the drive's protection state and returns a
        /// one-element array with the upload result; it returns false without uploading when
        /// firmware compatibility refuses. The drive signature is read first so EndExecute can tell
        /// whether the configuration changed during the run.
        /// </summary>
        protected override object[] DoExecute(params object[] arguments)
        {
            driveSignatureBefore = DeviceConfigStateCounterUtility.GetSignatureFromDrive(deviceBrick);
            bool Success = false;
            IsRefreshExecuted = true;
            object[] result = new object[] { true };

            continueLockedMode = systemDeviceBrick.ExtraDataParametersManager.GetElement(continueInLockmodePath) as ParametersManager.Valorizations.Attributes.IAttribute;

            // A false answer, for a DOWNLOAD_ONLY mode or a refused compatibility dialog, skips
            // everything and returns false.
            if (CheckForFirmwareCompatibility())
            {
                if (transferRights == null)
                {
                    transferRights = new CommonDtmShared.Protection.ProtectionOptions();
                }
                // Protection information is read from the drive into transferRights and pushed to
                // the model; its Psst value selects the branch below.
                protectionManager.ReadConfigurationInfo(transferRights);
                protectionManager.UpdateConfigurationIntoToModel(transferRights);
                CommonDtmShared.Protection.ProtectionOptions.DriveState state = (CommonDtmShared.Protection.ProtectionOptions.DriveState)transferRights.Psst;

                // PS3Connection is true when GetSessionInfo returns two entries whose second is
                // false. The session is opened only for a PS3 FDT, and the finally block closes it
                // even if GetSessionInfo throws.
                bool PS3Connection = false;
                try
                {
                    if (((SystemDeviceBrick)systemDeviceBrick).IsPS3FDT())
                        protocolsManager.ExecuteCommunicationService("OpenSession", null);
                    object[] results = protocolsManager.ExecuteCommunicationService("GetSessionInfo", null);
                    if (results != null && results.Length == 2 && results[1] is bool)
                        PS3Connection = !((bool)results[1]);
                }
                finally
                {
                    if (((SystemDeviceBrick)systemDeviceBrick).IsPS3FDT())
                        protocolsManager.ExecuteCommunicationService("CloseSession", null);
                }

                // For a locked drive the unlock action is LOCK when the use case ends with
                // "ConnectToDevice" or "CreateProjectOnlineAction", else RESET_PARAMS.
                if (state == CommonDtmShared.Protection.ProtectionOptions.DriveState.Lock)
                {
                    CommonDtmShared.Protection.ProtectionOptions.CurrentAction action = CommonDtmShared.Protection.ProtectionOptions.CurrentAction.RESET_PARAMS;
                    if(currentUCAttribute.AsString().EndsWith(ConnectFromOfflineProject) || currentUCAttribute.AsString().EndsWith(ConnectFromHomePage))
                    {
                        action = CommonDtmShared.Protection.ProtectionOptions.CurrentAction.LOCK;
                    }

                    // Offline with continue-in-lock-mode set, the stored password unlocks the
                    // drive. An empty password or a failed unlock means no upload and a false
                    // result; after an upload the password is read again and used to relock.
                    if (continueLockedMode != null && continueLockedMode.AsBoolean() && kernel.DtmMode == DtmMode.Offline)
                    {
                        string oldPwd = protectionManager.ReadPassword();
                        bool isUnlocked = false;
                        if (oldPwd != string.Empty)
                        {
                            isUnlocked = protectionManager.LockUnlockDrive(oldPwd);
                        }

                        if (isUnlocked)
                        {
                            Success = LoadFromDevice();

                            string newPwd = protectionManager.ReadPassword();
                            ProtectionRelock(deviceBrick, newPwd);
                        }
                    }
                    else
                    {
                        // Needs at least four entries; a cancel in [2] ends with false and no
                        // message. On success the device name is refreshed, the drive is relocked
                        // with the returned key unless the use case is one of the two connect
                        // actions, and [1] true adds a relock with the stored password.
                        result = ProtectionUnlock(deviceBrick, (int)action);
                        if (result != null && result.Length > 3)
                        {
                            Success = false;
                            bool cancel = (bool)result[2];
                            if (cancel == false)
                            {
                                if ((bool)result[0])
                                {
                                    string protectionKey = result[3] as string;
                                    currentOperationLabelAttribute.ChangeFromString(this, Properties.Resources.UploadParameters);
                                    Success = LoadFromDevice();
                                    if (Success)
                                    {
                                        fortisParametersManagerPort.UpdateDeviceNameToEnvModel();
                                    }
                                    if (!currentUCAttribute.AsString().EndsWith(ConnectFromOfflineProject) && !currentUCAttribute.AsString().EndsWith(ConnectFromHomePage))
                                    {
                                        ProtectionRelock(deviceBrick, protectionKey);
                                    }
                                    if ((bool)result[1])
                                    {
                                        string newPwd = protectionManager.ReadPassword();
                                        ProtectionRelock(deviceBrick, newPwd);
                                    }
                                }
                                else
                                {
                                    this.kernel.ServicesManager.NotifyError(ErrorLevel.Warning, Properties.Resources.ERROR_CANNOT_UNLOCK);
                                    currentOperationLabelAttribute.ChangeFromString(this, Properties.Resources.ERROR_CANNOT_UNLOCK);
                                }

                            }

                        }
                        else
                        {
                            this.kernel.ServicesManager.NotifyError(ErrorLevel.Warning, Properties.Resources.ERROR_CANNOT_UNLOCK);
                            currentOperationLabelAttribute.ChangeFromString(this, Properties.Resources.ERROR_CANNOT_UNLOCK);
                        }
                    }
                }
                else if (state == CommonDtmShared.Protection.ProtectionOptions.DriveState.Incomplete && PS3Connection != false)
                {
                    if (continueLockedMode != null && continueLockedMode.AsBoolean() && kernel.DtmMode == DtmMode.Offline)
                    {
                        Success = LoadFromDevice();
                    }
                    else if (kernel.DtmMode == DtmMode.Genuine)
                    {
                        var action = CommonDtmShared.Protection.ProtectionOptions.CurrentAction.VALIDATE_CONFIG;
                        if (currentUCAttribute.AsString().EndsWith(ConnectFromOfflineProject) || currentUCAttribute.AsString().EndsWith(ConnectFromHomePage))
                            action = CommonDtmShared.Protection.ProtectionOptions.CurrentAction.USER_VALIDATE_CONFIG;
                        result = ProtectionUnlock(deviceBrick, (int)action);


                        if (result != null && result.Length > 3)
                        {
                            Success = false;
                            bool cancel = (bool)result[2];
                            if (cancel == false)
                            {
                                if ((bool)result[0])
                                {
                                    currentOperationLabelAttribute.ChangeFromString(this, Properties.Resources.UploadParameters);
                                    Success = LoadFromDevice();
                                    if (Success)
                                    {
                                        fortisParametersManagerPort.UpdateDeviceNameToEnvModel();
                                    }
                                }
                                else
                                {
                                    this.kernel.ServicesManager.NotifyError(ErrorLevel.Warning, Properties.Resources.ERROR_CANNOT_UNLOCK);
                                    currentOperationLabelAttribute.ChangeFromString(this, Properties.Resources.ERROR_CANNOT_UNLOCK);
                                }
                            }
                        }
                        else
                        {
                            this.kernel.ServicesManager.NotifyError(ErrorLevel.Warning, Properties.Resources.ERROR_CANNOT_UNLOCK);
                            currentOperationLabelAttribute.ChangeFromString(this, Properties.Resources.ERROR_CANNOT_UNLOCK);
                        }
                    }
                    else
                    {
                        Success = LoadFromDevice();
                    }
                }
                else
                {
                    // Any other state uploads directly; offline with continue-in-lock-mode, the
                    // drive is then relocked with the stored password when it is not empty.
                    Success = LoadFromDevice();
                    if (this.kernel.DtmMode == DtmMode.Offline && continueLockedMode != null && continueLockedMode.AsBoolean())
                    {
                        string pwd = protectionManager.ReadPassword();
                        if (pwd != string.Empty)
                        {
                            ProtectionRelock(deviceBrick, pwd);
                        }
                    }
                }
            }
            return new object[] { Success };
        }

        /// <summary>
        /// Reads one file from the drive in "r" mode through the "UploadFile" service and returns
        /// its bytes, or null on a timeout, a short reply or a failure. The reply must have more
        /// than two entries: [0] success as text parsed to bool, [1] the bytes, [2] the failure
        /// message. The local uploadSuccessed hides the field of the same name, so this method does
        /// not change the field.
        /// </summary>
        private byte[] UploadConfPackageFile(string confPackageFilePath)
        {
            byte[] confPackageFileData = null;
            bool uploadSuccessed = false;
            string statusMessage = null;
            bool connectionLost = false;
            object[] executionStatus = null;

            FMP.FileTransfert.FileTransferArgs fileTransferArgs = new FMP.FileTransfert.FileTransferArgs();
            fileTransferArgs.FileOpenMode = "r";
            fileTransferArgs.FilePath = confPackageFilePath;
            fileTransferArgs.OperationAborted = false;
            // The progress thread loops until uploadFileExecutionCompleted turns true after the
            // service call returns.
            Thread notifyUploadProgressStatusThread = new Thread(new ParameterizedThreadStart(NotifyUploadProgressStatus));
            notifyUploadProgressStatusThread.Start(fileTransferArgs);

            // O1CT is read before the call so the progress thread can choose its divisor while the
            // transfer runs.
            ParametersManager.Valorizations.Attributes.IAttribute attribute = deviceParameterModel.GetConfiguration("RAM").GetParameter("O1CT")?.GetAttribute("Value");
            if (attribute != null)
            {
                o1ctValue = attribute.AsString();
            }

            uploadFileExecutionCompleted = false;
            if (!protocolsManager.IsInTimeout())
            {
                executionStatus = protocolsManager.ExecuteCommunicationService("UploadFile", fileTransferArgs);
            }
            else
            {
                connectionLost = true;
            }

            uploadFileExecutionCompleted = true;
            if (executionStatus != null && executionStatus.Length > 2)
            {
                bool.TryParse(executionStatus[0].ToString(), out uploadSuccessed);
                if (uploadSuccessed)
                {
                    confPackageFileData = executionStatus[1] as byte[];
                }
                else
                {
                    statusMessage = executionStatus[2] as string;
                }
            }

            // Both conditions are evaluated; a timeout or a skipped call shows the transfer
            // interruption screen instead of the service's message.
            if (protocolsManager.IsInTimeout() | connectionLost) // If the communication is lost, The message is no more available with valid parameters. So, give a general message.
            {

                DisplayModalDialogBox("TransferInterruptionDangerScreen", false, null);
            }

            // A failure message from the service is shown in a dialog after the resource culture
            // is set to the UI culture, so the title is localised.
            if (!uploadSuccessed && !string.IsNullOrEmpty(statusMessage))
            {
                var cultureInfo =
                    kernel.ServicesManager.GetUICulture();
                if (cultureInfo != null)
                {
                    Properties.Resources.Culture = cultureInfo;
                }

                Trace.WriteLine("FMP: UploadConfPackageFile status : " + statusMessage);
                MsgConf msgConf = new MsgConf(MsgIco.Warning, MsgStyle.OK, MsgBt.None, Properties.Resources.Message_Title_Upload_Status);
                List<string> message = new List<string> { statusMessage };
                ((DeviceBrick)deviceBrick).functionManager.DisplayMessageDialogBox(msgConf, message);
            }
            return confPackageFileData;
        }

        /// <summary>
        /// DOWNLOAD_ONLY in downgraded communication refuses the upload with an error. Otherwise a
        /// downgraded link with a compatibility mode other than NUTRAL asks ShowQuestionBox, and
        /// DEVICE_INCONSISTENT resets the project to factory settings whether the link is
        /// downgraded or not.
        /// </summary>
        private bool CheckForFirmwareCompatibility()
        {
            bool allowToUpdate = true;
            if (DowngradedCom() && DowngradedMode() == _DOWNLOAD_ONLY_MODE)
            {
                this.kernel.ServicesManager.NotifyError(ErrorLevel.Error, Properties.Resources.ERROR_UPLOAD_ABORTED_FIRMWARE_VERSION);
                allowToUpdate = false;
            }
            else
            {
                var compatMode = CompatibilityMode();
                if (DowngradedCom() && CompatibilityMode() != _NUTRAL_CMPT_MODE)
                {
                    allowToUpdate = ShowQuestionBox(CompatibilityMode());
                }

                if (compatMode == _DEVICE_INCONST_CMPT_MODE)
                {
                    if (fortisParametersManagerPort != null)
                        fortisParametersManagerPort.ResetToFactorySettings();
                }
            }

            return allowToUpdate;
        }

        /// <summary>
        /// Shows an informational dialog for DRIVE_SUP, DRIVE_INCONSISTENT and DEVICE_INCONSISTENT
        /// and ignores its result; only DRIVE_INCONSISTENT returns false. Any other mode, such as
        /// DRIVE_LESS, shows nothing and returns true.
        /// </summary>
        public bool ShowQuestionBox(string compatibilityMode)
        {
            bool choice = true;
            IList<string> userData = new List<string>();
            DialogBoxUtility.DialogBoxStyle buttonStyle;
            switch (compatibilityMode)
            {
                case _DRIVE_SUPR_CMPT_MODE:
                    userData.Add(Properties.Resources.FWC_STMT_TITLE);
                    userData.Add(Properties.Resources.FWC_STMT_UPLOAD_AVOIDANCE_SUPIRIOR);
                    buttonStyle = DialogBoxUtility.DialogBoxStyle.OK;
                    DisplayModalDialogBox("CompatConfirmationId", true, userData, buttonStyle);
                    break;
                case _DRIVE_INCONST_CMPT_MODE:
                    userData.Add(Properties.Resources.FWC_STMT_TITLE);
                    userData.Add(Properties.Resources.FWC_STMT_UPLOAD_AVOIDANCE_DRIVE_INCONST);
                    buttonStyle = DialogBoxUtility.DialogBoxStyle.OK;
                    DisplayModalDialogBox("CompatConfirmationId", true, userData, buttonStyle);
                    choice = false;
                    break;
                case _DEVICE_INCONST_CMPT_MODE:
                    userData.Add(Properties.Resources.FWC_STMT_TITLE);
                    userData.Add(Properties.Resources.FWC_STMT_UPLOAD_AVOIDANCE_DEVICE_INCONST);
                    buttonStyle = DialogBoxUtility.DialogBoxStyle.OK;
                    DisplayModalDialogBox("CompatConfirmationId", true, userData, buttonStyle);
                    break;
            }
            return choice;


        }

        /// <summary>
        /// Polls the transferred byte count until the upload finishes and turns it into progress
        /// lines: count times bytes divided by 2352, or by 2759 when O1CT is "ADV". With 40 files
        /// and 1176 bytes the first gives 20 of 40, that is 50 percent. While O1CT is empty nothing
        /// is reported.
        /// </summary>
        private void NotifyUploadProgressStatus(object args)
        {
            FMP.FileTransfert.FileTransferArgs fileTransferArgs = args as FMP.FileTransfert.FileTransferArgs;
            if (fileTransferArgs != null)
            {
                while (!uploadFileExecutionCompleted)
                {
                    if (!string.IsNullOrEmpty(o1ctValue) && o1ctValue != "ADV")
                    {
                        // Write 'uploadBytesPerSec' lines for every second when the master drive does not have ADV module
                        uint n = dictionaryOfFileNamesAndTheirVersionCount * fileTransferArgs.NumberOfByteTransferred / 2352;
                        NotifyProgress(Properties.Resources.UPLOADING_CONFIG_DATA, dictionaryOfFileNamesAndTheirVersionCount, n);
                    }
                    else if (!string.IsNullOrEmpty(o1ctValue) && o1ctValue == "ADV")
                    {
                        // Write Max number of lines possible if File is 123456 bytes and
                        // uploadBytesPerSec when the master drive is having ADV module
                        uint n = dictionaryOfFileNamesAndTheirVersionCount * fileTransferArgs.NumberOfByteTransferred / 2759;
                        NotifyProgress(Properties.Resources.UPLOADING_CONFIG_DATA, dictionaryOfFileNamesAndTheirVersionCount, n);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the decoded table from the zip entries, but only when at least three entries were
        /// unzipped; otherwise it stays empty. Entries other than Conf.pck are copied by name.
        /// Conf.pck is a sequence of records: one length byte, that many ASCII name bytes, a 4-byte
        /// big-endian data length, then the data.
        /// </summary>
        private void DecodeThePckAndCompatibilityFiles()
        {
            dictionaryOfFileNameAndData = new Dictionary<string, byte[]>();
            if (dictionaryOfUploadedFilesAndData != null && dictionaryOfUploadedFilesAndData.Count >= 3)
            {
                foreach (var keyValuePair in dictionaryOfUploadedFilesAndData)
                {
                    if (keyValuePair.Key.Equals("Conf.pck"))
                    {
                        byte[] pckContent = keyValuePair.Value;
                        int i = 0;
                        while (i < pckContent.Length)
                        {
                            string filename = null;
                            byte fileNameLength = pckContent[i];
                            i++;
                            failedReadingFilePath = true;
                            // Each length is checked against the bytes left, and a record that
                            // runs past the end throws InvalidDataException, which LoadFromDevice
                            // reports as a failed upload.
                            if (fileNameLength > pckContent.Length - i)
                            {
                                throw new InvalidDataException();
                            }
                            var tempBuffer = new byte[fileNameLength];
                            Array.Copy(pckContent, i, tempBuffer, 0, tempBuffer.Length);
                            filename = Encoding.ASCII.GetString(tempBuffer);
                            i = i + fileNameLength;
                            failedReadingFilePath = false;
                            if (FileHeaderLenght - 8 > pckContent.Length - i)
                            {
                                throw new InvalidDataException();
                            }
                            tempBuffer = new byte[FileHeaderLenght - 8]; // FileHeaderLength is 12. 12-8=4
                            Array.Copy(pckContent, i, tempBuffer, 0, tempBuffer.Length);
                            // The length is stored most significant byte first; reversing it
                            // before BitConverter reads bytes 00 00 01 02 as 258 on a
                            // little-endian machine.
                            Array.Reverse(tempBuffer);
                            uint fileDataLength = BitConverter.ToUInt32(tempBuffer, 0);
                            i = i + tempBuffer.Length;
                            if (fileDataLength > (uint)(pckContent.Length - i))
                            {
                                throw new InvalidDataException();
                            }
                            tempBuffer = new byte[fileDataLength];
                            Array.Copy(pckContent, i, tempBuffer, 0, tempBuffer.Length);
                            i = i + tempBuffer.Length;
                            // Trailing and leading NUL padding and a leading '/' are removed, so a
                            // 5-byte name "/a.cf" becomes "a.cf". When two records share a name
                            // the first one is kept.
                            filename = filename.Trim('\x00');
                            filename = filename.TrimStart('/');
                            if (!dictionaryOfFileNameAndData.ContainsKey(filename))
                            {
                                dictionaryOfFileNameAndData.Add(filename, tempBuffer);
                            }
                        }

                    }
                    else if (!dictionaryOfFileNameAndData.ContainsKey(keyValuePair.Key))
                    {
                        dictionaryOfFileNameAndData.Add(keyValuePair.Key, keyValuePair.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Reads every non-folder zip entry into dictionaryOfUploadedFilesAndData under the part of
        /// its name after the last '/', so "x/y/Conf.pck" is stored as "Conf.pck". Entries with the
        /// same bare name keep the first one. If reading an entry throws, the method returns with
        /// the entries read so far.
        /// </summary>
        private void UnZipTheConfPackageFile(byte[] confPackageFileData)
        {
            using (ZipInputStream zipInputStreamObj = new ZipInputStream(new MemoryStream(confPackageFileData)))
            {
                dictionaryOfUploadedFilesAndData = new Dictionary<string, byte[]>();
                ZipEntry zipEntryObj = null;
                while ((zipEntryObj = zipInputStreamObj.GetNextEntry()) != null)
                {
                    if (!zipEntryObj.IsDirectory) //To check if the extracted item is a folder or not
                    {
                        if (zipEntryObj.FileName != null)
                        {
                            int indexOfOccurenceOfForwardSlash = zipEntryObj.FileName.LastIndexOf("/", StringComparison.Ordinal);
                            var UnZippedFileName = zipEntryObj.FileName;
                            if (indexOfOccurenceOfForwardSlash != -1)
                            {
                                indexOfOccurenceOfForwardSlash++;
                                UnZippedFileName = zipEntryObj.FileName.Substring(indexOfOccurenceOfForwardSlash, zipEntryObj.FileName.Length - indexOfOccurenceOfForwardSlash); //file name
                            }

                            try
                            {
                                if (!dictionaryOfUploadedFilesAndData.ContainsKey(UnZippedFileName))
                                {
                                    byte[] fileData; //Read the contents of the unzipped file
                                    using (var entryDataStream = new MemoryStream())
                                    {
                                        zipInputStreamObj.CopyTo(entryDataStream);
                                        fileData = entryDataStream.ToArray();
                                    }
                                    dictionaryOfUploadedFilesAndData.Add(UnZippedFileName, fileData);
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
        }

        /// <summary>
        /// Shows a panel through the first FunctionsManagerBrick, with or without border, and
        /// returns the first reply entry as a ModalResult integer; returns 0 when no function
        /// manager exists.
        /// </summary>
        public int DisplayModalDialogBox(string panelId, bool showBorder, params object[] userData)
        {
            int modalreturn = 0;

            var functionManagersElements = kernel.ElementsProvider.GetElements<FunctionsManagerBrick>();
            if (functionManagersElements.Count > 0)
            {
                var functionManager = functionManagersElements[0];
                object[] message;
                if (showBorder)
                    message = functionManager.DisplayComplexDialogBox(panelId, userData);
                else
                    message = functionManager.DisplayComplexDialogBoxNoBorder(panelId, userData);


                CommonDtmShared.CommonEnums.ModalResult modalResult = (CommonDtmShared.CommonEnums.ModalResult)message[0];
                modalreturn = (int)modalResult;
            }
            return modalreturn;
        }

        /// <summary>
        /// Percent is current * 100 / total in unsigned integer arithmetic, so 3 of 8 gives 37.
        /// current at or above total gives 100, which also avoids dividing by zero when total is 0.
        /// A null title with both counts zero sends 0 percent with an empty title. The event is
        /// raised only when the percentage changes.
        /// </summary>
        protected virtual void NotifyProgress(string title, uint total, uint current)
        {
            ushort value = 0;
            if (title == null && total == 0 && current == 0)
            {
                title = string.Empty;
            }
            else if (current >= total)
            {
                value = 100;
            }
            else
            {
                value = (ushort)(current * 100 / total);
            }

            if (progressValue != value)
            {
                progressValue = value;
                onProgressElement.Attributes[TitleAttributeName].Value = title;
                onProgressElement.Attributes[PercentAttributeName].Value = value.ToString(CultureInfo.InvariantCulture);

                kernel.ServicesManager.NotifyEvent("OnProgress", progressDocument.InnerXml);
            }
        }

        /// <summary>
        /// Concatenates the custom-file bytes, the common-file bytes and the Ethernet file hash, in
        /// that order, and returns the 16-byte MD5 of the result; parts that are null are left out.
        /// </summary>
        private byte[] ComputeConfigurationSignature()
        {
            List<byte> encodersSigArr = new List<byte>();

            var defaultSignature = GetConfCustomSignature();
            if (defaultSignature != null)
            {
                encodersSigArr.AddRange(defaultSignature);
            }

            var commonSignature = GetConfCommonSignature();
            if (commonSignature != null)
            {
                encodersSigArr.AddRange(commonSignature);
            }


            var ethernetBrickSignature = GetEtherntConfSignature();

            if (ethernetBrickSignature != null)
            {
                encodersSigArr.AddRange(ethernetBrickSignature);
            }

            var encodersSig = System.Security.Cryptography.MD5.Create().ComputeHash(encodersSigArr.ToArray());

            return encodersSig;
        }

        /// <summary>
        /// MD5 of the ComOption file when the decoded table holds that exact key, otherwise null.
        /// </summary>
        private byte[] GetComOptionSignature()
        {
            string ControlBrickFileName = "/Ethernet/ComOption.cfg";

            byte[] controlBrickSignature = null;

            if (dictionaryOfFileNameAndData.ContainsKey(ControlBrickFileName))
            {
                byte[] data = dictionaryOfFileNameAndData[ControlBrickFileName];
                controlBrickSignature = System.Security.Cryptography.MD5.Create().ComputeHash(data);
            }

            return controlBrickSignature;
        }

        /// <summary>
        /// MD5 of the embedded Ethernet Config.eth file when it was decoded, otherwise null.
        /// </summary>
        private byte[] GetEtherntConfSignature()
        {
            const string etherntConfigBrickFileName = "Modules/Conf/1/ADV/IPCL/Config.eth";

            byte[] etherntConfigBrickSignature = null;

            if (dictionaryOfFileNameAndData.ContainsKey(etherntConfigBrickFileName))
            {
                byte[] data = dictionaryOfFileNameAndData[etherntConfigBrickFileName];

                etherntConfigBrickSignature = System.Security.Cryptography.MD5.Create().ComputeHash(data);
            }

            return etherntConfigBrickSignature;
        }

        /// <summary>
        /// Adds six bytes per common file: two bytes from GetFileIdAndCRC's first array, then four
        /// from its second.
        /// </summary>
        private byte[] GetConfCommonSignature()
        {
            List<byte> result = new List<byte>();
            foreach (var item in commonFiles)
            {
                var customFileID = new byte[4];
                var type = new byte[2];
                GetFileIdAndCRC(item, ref type, ref customFileID);
                if (type != null && customFileID != null)
                {
                    result.AddRange(type);
                    result.AddRange(customFileID);
                }
            }

            return result.ToArray();
        }

        /// <summary>
        /// Walks the files in value-rank order and appends their type and CRC bytes. A file in
        /// neither list adds 2 + 4 bytes and twelve zero bytes; a file in confCommonFiles adds 2 +
        /// 4 bytes and the CRC three more times; a file in commonFiles adds only 2 + 4 bytes. Each
        /// of the first two cases therefore takes 18 bytes.
        /// </summary>
        private byte[] GetConfCustomSignature()
        {
            List<byte> result = new List<byte>();
            foreach (var item in confFilesInOrderOfValRank)
            {
                var customFileID = new byte[4];
                var type = new byte[2];
                GetFileIdAndCRC(item, ref type, ref customFileID);
                if (type != null && customFileID != null)
                {
                    if (!confCommonFiles.Contains(item) && !commonFiles.Contains(item))
                    {
                        result.AddRange(type);
                        result.AddRange(customFileID);
                        for (int i = 0; i < 2; i++)
                        {
                            result.AddRange(new byte[6]);
                        }
                    }
                    else if (confCommonFiles.Contains(item))
                    {
                        result.AddRange(type);
                        result.AddRange(customFileID);
                        for (int i = 0; i < 3; i++)
                        {
                            result.AddRange(customFileID);
                        }
                    }
                    else if (commonFiles.Contains(item))
                    {
                        result.AddRange(type);
                        result.AddRange(customFileID);
                    }
                }
            }

            return result.ToArray();
        }

        /// <summary>
        /// Builds the stored path from the id: confCommonFiles names go under "Custom/ConfCmn/",
        /// ComOption and EthernetEmb under "Modules/", PrdConfigPackCompat stays as is and the rest
        /// go under "Custom/Conf0/". When the file was decoded, bytes 2 and 3 go into the first
        /// array and the last four bytes into the second; a file shorter than four bytes throws.
        /// </summary>
        private void GetFileIdAndCRC(string fileName, ref byte[] fileId, ref byte[] crc)
        {
            fileName = fileName + ".cfg";

            const string PathOfPrdConfigPackCompat = "PrdConfigPackCompat.cfg";

            if (confCommonFiles.Contains(fileName))
            {
                fileName = "Custom/ConfCmn/" + fileName;
            }
            else if (fileName.Equals("ComOption.cfg") || fileName.Equals("EthernetEmb.cfg"))
            {
                fileName = "Modules/" + fileName;
            }
            else if (!fileName.Equals(PathOfPrdConfigPackCompat))
            {
                fileName = "Custom/Conf0/" + fileName;
            }

            if (dictionaryOfFileNameAndData.ContainsKey(fileName))
            {
                byte[] fileData = dictionaryOfFileNameAndData[fileName];
                Array.Copy(fileData, 2, fileId, 0, 2); //CopyTo type id to 2 bytes
                Array.Copy(fileData, fileData.Length - 4, crc, 0, 4);
            }
        }

        /// <summary>
        /// Only a ControlInterfacePlus kernel records the project's Ethernet settings; otherwise
        /// projectEthernetInfo stays as before and the comparison after upload is skipped.
        /// </summary>
        private void CheckIPRelatedInfoBeforeUpload()
        {
            if (kernel.IsControlInterfacePlus)
            {
                var datasetModel = deviceParameterModel.GetConfiguration("RAM");
                //Create Project Ethernet Info
                projectEthernetInfo = Common.ReadParamsUtility.GetEmbeddedEthernetInfoFromProject(datasetModel);
            }
        }

        /// <summary>
        /// Reads the drive's embedded Ethernet settings after the upload. When they differ from the
        /// project's, both are serialised into the environment attributes, the refresh flag is
        /// toggled, a warning dialog is shown with its last argument true for a "Unity" host, and
        /// the configuration state is reset. The RAM IP parameters are then updated in every case.
        /// </summary>
        private void CheckIPRelatedInfoAfterUpload()
        {
            var refreshIpInfoAttrb = systemDeviceBrick.ExtraDataParametersManager.GetAttribute("MDL#Environment|CFG#ApplicativeStates|ATB#RefreshIpInfo");
            var datasetModel = deviceParameterModel.GetConfiguration("RAM");

            //Create Device Ethernet Info after Upload from drive
            deviceEthernetInfo = Common.ReadParamsUtility.GetEmbeddedEthernetInfoFromDevice(deviceBrick, datasetModel);

            // Display message dialog if drive's embedded ethernet information and project information mismatch

            if (kernel.IsControlInterfacePlus)
            {
                var projectIpInfoAttrib = systemDeviceBrick.ExtraDataParametersManager.GetAttribute("MDL#Environment|CFG#ApplicativeStates|ATB#ProjectIpInfo");
                var deviceIpInfoAttrib = systemDeviceBrick.ExtraDataParametersManager.GetAttribute("MDL#Environment|CFG#ApplicativeStates|ATB#DeviceIpInfo");

                if (projectEthernetInfo != null && !projectEthernetInfo.Equals(deviceEthernetInfo))
                {
                    AddObjectToString(projectIpInfoAttrib, deviceIpInfoAttrib, refreshIpInfoAttrb);
                    if (!fdtIdentification.AsString().Contains("Unity"))
                    {
                        ((DeviceBrick)deviceBrick).functionManager.DisplayComplexDialogBox("UploadEthernetWarningDialog", projectEthernetInfo, deviceEthernetInfo, true, false);
                    }
                    else
                    {
                        ((DeviceBrick)deviceBrick).functionManager.DisplayComplexDialogBox("UploadEthernetWarningDialog", projectEthernetInfo, deviceEthernetInfo, true, true);
                    }
                    if (configStateParam != null)
                    {
                        configStateParam.ResetToDefaultValue();

                    }

                }
            }


            // Update RAM with latest IPaddresses
            UpdateIpInModel(deviceEthernetInfo);
        }

        /// <summary>
        /// Function to Update IP info in model.
        /// </summary>
        private void UpdateIpInModel(CommonDtmShared.Ethernet.EthernetInfo ethernetInfo)
        {
            if (deviceParameterModel != null)
            {
                var datasetModel = deviceParameterModel.GetConfiguration("RAM");
                IConfiguration dataset = datasetModel;
                if (dataset != null)
                {
                    var configBitsParameter = dataset.GetParameter("IM00");
                    var isAllowModificationObject = (configBitsParameter.GetAttribute("Value") as IAttribute).AsObject();
                    var isAllowModification = (short)isAllowModificationObject;

                    if (isAllowModification != 0) // CommonParameter.IpConfigMethod.DefaultFreeze
                    {
                        //Update IP Address
                        IPAddress ipAddress;
                        if (!string.IsNullOrEmpty(ethernetInfo.IPAddess) && IPAddress.TryParse(ethernetInfo.IPAddess, out ipAddress))
                        {
                            byte[] addressBytes = ipAddress.GetAddressBytes();
                            IExtendedAttribute ic01 = dataset.GetParameter("IC01").GetAttribute("Value");
                            IExtendedAttribute ic02 = dataset.GetParameter("IC02").GetAttribute("Value");
                            IExtendedAttribute ic03 = dataset.GetParameter("IC03").GetAttribute("Value");
                            IExtendedAttribute ic04 = dataset.GetParameter("IC04").GetAttribute("Value");
                            ic01.ChangeFrom(this, addressBytes[0], unsetModified: true);
                            ic02.ChangeFrom(this, addressBytes[1], unsetModified: true);
                            ic03.ChangeFrom(this, addressBytes[2], unsetModified: true);
                            ic04.ChangeFrom(this, addressBytes[3], unsetModified: true);
                        }
                        //Update Subnet Mask
                        IPAddress subnetMask;
                        if (!string.IsNullOrEmpty(ethernetInfo.SubnetMask) && IPAddress.TryParse(ethernetInfo.SubnetMask, out subnetMask))
                        {
                            byte[] addressBytes = subnetMask.GetAddressBytes();
                            IExtendedAttribute im01 = dataset.GetParameter("IM01").GetAttribute("Value");
                            IExtendedAttribute im02 = dataset.GetParameter("IM02").GetAttribute("Value");
                            IExtendedAttribute im03 = dataset.GetParameter("IM03").GetAttribute("Value");
                            IExtendedAttribute im04 = dataset.GetParameter("IM04").GetAttribute("Value");
                            im01.ChangeFrom(this, addressBytes[0], unsetModified: true);
                            im02.ChangeFrom(this, addressBytes[1], unsetModified: true);
                            im03.ChangeFrom(this, addressBytes[2], unsetModified: true);
                            im04.ChangeFrom(this, addressBytes[3], unsetModified: true);
                        }

                        //Update Gateway Address
                        IPAddress gateway;
                        if (!string.IsNullOrEmpty(ethernetInfo.Gateway) && IPAddress.TryParse(ethernetInfo.Gateway, out gateway))
                        {
                            byte[] addressBytes = gateway.GetAddressBytes();
                            IExtendedAttribute ig01 = dataset.GetParameter("IG01").GetAttribute("Value");
                            IExtendedAttribute ig02 = dataset.GetParameter("IG02").GetAttribute("Value");
                            IExtendedAttribute ig03 = dataset.GetParameter("IG03").GetAttribute("Value");
                            IExtendedAttribute ig04 = dataset.GetParameter("IG04").GetAttribute("Value");
                            ig01.ChangeFrom(this, addressBytes[0], unsetModified: true);
                            ig02.ChangeFrom(this, addressBytes[1], unsetModified: true);
                            ig03.ChangeFrom(this, addressBytes[2], unsetModified: true);
                            ig04.ChangeFrom(this, addressBytes[3], unsetModified: true);
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Function for modifying string attributes by adding CommonDtmShared.Ethernet.EthernetInfo object to them.
        /// </summary>
        private void AddObjectToString(IAttribute projectIpInfoAttrib, IAttribute deviceIpInfoAttrib, IAttribute refreshIpInfoAttrb)
        {
            // Serialises the project and device Ethernet settings to XML text in the two
            // attributes and flips the refresh flag, so the flag changes value on every call.
            // Nothing is written unless both attributes and the project settings exist, and any
            // exception is swallowed.
            try
            {
                if (projectIpInfoAttrib != null && deviceIpInfoAttrib != null && projectEthernetInfo != null)
                {
                    StringBuilder ipInfo = new StringBuilder();
                    using (var sw = new StringWriter(ipInfo))
                    {
                        var serializer = new System.Xml.Serialization.XmlSerializer(typeof(CommonDtmShared.Ethernet.EthernetInfo));
                        serializer.Serialize(sw, projectEthernetInfo);
                    }
                    projectIpInfoAttrib.ChangeFrom(this, ipInfo.ToString(), unsetModified: true);

                    ipInfo = new StringBuilder();
                    using (var sw = new StringWriter(ipInfo))
                    {
                        var serializer = new System.Xml.Serialization.XmlSerializer(typeof(CommonDtmShared.Ethernet.EthernetInfo));
                        serializer.Serialize(sw, deviceEthernetInfo);
                    }
                    deviceIpInfoAttrib.ChangeFrom(this, ipInfo.ToString(), unsetModified: true);

                    if (refreshIpInfoAttrb != null)
                    {
                        refreshIpInfoAttrb.ChangeFrom(this, !refreshIpInfoAttrb.AsBoolean(), unsetModified: true);
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Function to Validate Upload
        /// </summary>
        private bool ValidateUpload(out bool userCancelled)
        {
            // Reads the drive's Ethernet configuration file and asks the model how it differs from
            // the project's encoder file named in "Ethernet_Embedded_EncoderFile_Name". The result
            // becomes userCancelled = !ValidateModification(...) and the return value its inverse;
            // a missing file or a non-ControlInterfacePlus kernel returns true with userCancelled
            // false.
            userCancelled = false;
            bool areValuesSame = false;
            if (kernel != null && kernel.IsControlInterfacePlus)
            {
                var ethernetFileData = UploadConfPackageFile("Proc:/Mod/Conf/1/ADV/IPCL/Config.eth");
                string EtherNetFileRelatedParametersEncoderFileName = null;
                IParameter parameter = deviceParameterModel.GetConfiguration("EtherNetFileRelatedParameters").GetParameter("Ethernet_Embedded_EncoderFile_Name");
                if (parameter != null)
                {
                    EtherNetFileRelatedParametersEncoderFileName = parameter.GetAttribute("Value").AsString();
                }

                if (ethernetFileData == null)
                    return true;
                TypeOfDatasetChange typeOfDatasetChangeOld = deviceParameterModel.ValidateFileContent(EtherNetFileRelatedParametersEncoderFileName, "V1", ethernetFileData, "");

                userCancelled = !ValidateModification(typeOfDatasetChangeOld);
                areValuesSame = !userCancelled;
            }
            else
            {
                return true;
            }
            return areValuesSame;
        }

        /// <summary>
        /// This funcion perform validation on the given transfer changes in the parameter values
        /// </summary>
        /// <param name="typeOfDatasetChange">Transfer changes i.e validation result of parameter&lsquo;s value</param>
        /// <returns>returns true if upload is necessary else return false</returns>
        private bool ValidateModification(TypeOfDatasetChange typeOfDatasetChange)
        {
            // Returns false without asking when the encoder value is unchanged. Otherwise it
            // passes the change type to "ParametersManagerServices" as InformationFromUser and
            // returns the bool in the reply's first entry, or false when the service is not
            // registered or the reply has no bool.
            bool bResult = false;
            if (TypeOfDatasetChange.EncoderValueUnchanged != typeOfDatasetChange)
            {
                if (kernel.ServicesManager.SynchronousServiceRegistered("ParametersManagerServices"))
                {
                    object[] arguments = { PMServicesType.InformationFromUser, typeOfDatasetChange };
                    object[] result = kernel.ServicesManager.ExecuteInternalService("ParametersManagerServices", arguments);
                    if (result != null && result.Length != 0 && result[0] is bool)
                        bResult = (bool)result[0];
                }


            }
            return bResult;
        }
    }
}
