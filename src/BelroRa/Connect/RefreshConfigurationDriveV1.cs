/*
 * Reads the configuration package from the drive and loads the files it contains into the device
 * parameter model. BeforeExecute collects status-bar and state attributes from the root device,
 * caches the model's supported file list and the CNFS value, records the project's Ethernet
 * settings and turns model consistency off. DoExecute reads the drive's protection state and, when
 * it is locked, runs the refresh between an unlock and an optional relock. The refresh uploads the
 * package, unzips it, splits Conf.pck into records and maps each path to a model file name,
 * handling safety files only after asking the user. EndExecute turns consistency back on, updates
 * counters only if the drive signature did not change, reapplies IP and custom configuration
 * values, and resets the status bar.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Serialization;
using ArchitectureLayer.Services;
using CommonDtmShared;
using CommonDtmShared.DeviceConfigurationCountersImpl;
using CommonDtmShared.Ethernet;
using CommonDtmShared.Protection;
using CommonParameterTemplates;
using DD.FM;
using DD.FM.Architecture;
using DD.ProtMgr.Architecture;
using RENLAVO.SysDev.Architecture;
using FMP.FileTransfert;
using FortisParametersManager;
using BelroRa.Common;
using Ionic.Zip;
using KernelInterfaces.Techno;
using ParametersManager.Architecture;
using ParametersManager.Services;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;

namespace BelroRa.Connect
{
    /// <summary>
    /// This <see cref="SynchronousService"/> does an upload of configuration files, to get the configuration file
    /// as present in the physical device (drive).
    /// </summary>
    internal class RefreshConfigurationDriveV1 : SynchronousService
    {
        #region constants

        /// <summary>
        /// Passed to the base SynchronousService constructor as this service's identifier.
        /// </summary>
        private const string serviceId = "RefreshConfigurationDevice";
        /// <summary>
        /// The MDL#/CFG#/PRM#/ATB# strings are attribute paths resolved through the root device's
        /// ExtraDataParametersManager; this one and the next two drive the status bar that
        /// NotifyProgress updates and EndExecute resets.
        /// </summary>
        private const string progressbarvaluePath = "MDL#Environment|CFG#DTMStatusBar|PRM#ProgressAction_Area|ATB#progressBar.Value";
        private const string progressBarRollingModeAttrPath = "MDL#Environment|CFG#DTMStatusBar|PRM#ProgressAction_Area|ATB#progressBar.UseRollingMode";
        private const string currentoperationLabel = "MDL#Environment|CFG#DTMStatusBar|PRM#CurrentOperation_Area|ATB#label.Text";
        /// <summary>
        /// Written by RefreshConfiguration with the time of each upload attempt.
        /// </summary>
        private const string operateTimeStamp = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#OperateSettingPanelTimeStamp|ATB#value";
        /// <summary>
        /// Group name handed to ReadParamsUtility.PostUpload in EndExecute, for both the plain
        /// refresh and the online compare use cases.
        /// </summary>
        private const string PARAMETER_VALUES_TO_UPDATE_FROM_DRIVE_GROUP = "ParameterValuesToUpdateFromDrive";
        /// <summary>
        /// Read in BeforeExecute; ValidateRefresh compares its string value with "SYNC" to decide
        /// whether the pre-upload check runs.
        /// </summary>
        private static string dtmSynchronizedPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#DtmSynchronized|ATB#value";

        /// <summary>
        /// These two flags, read from the root device, choose the Ethernet model file name when
        /// communication is downgraded instead of using the drive's VGP value.
        /// </summary>
        private const string DOWNGRADEDCOMPATH = "MDL#Environment|CFG#States|CFG#AdditionnalStates|CFG#CommunicationMode|PRM#DowngradedCom|ATB#value";
        private const string DOWNGRADEDMODEPATH = "MDL#Environment|CFG#States|CFG#AdditionnalStates|CFG#CommunicationMode|PRM#DowngradedMode|ATB#value";
        /// <summary>
        /// The drive's VGP value: "0" selects the EthernetEmb layout and any other value selects
        /// EthernetEmbV2.
        /// </summary>
        private const string VGPPath = "MDL#Topology|CFG#System_Current|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_VGP";

        /// <summary>
        /// Values that DowngradedMode may return; RefreshConfiguration's switch maps them to the V2
        /// and V1 Ethernet file names.
        /// </summary>
        private const string _DRIVE_SUPR_CMPT_MODE = "DRIVE_SUP";
        private const string _DRIVE_LESS_CMPT_MODE = "DRIVE_LESS";

        /// <summary>
        /// Appended to the kernel's DomainId to find the functions manager brick that shows
        /// dialogs.
        /// </summary>
        private const string FUNCTION_BRICK_PATH = "#FunctionModule#FunctionModule.DD.UserFunctions";

        /// <summary>
        /// Use case taken from the first DoExecute argument. "OnlineCompare" skips the pre-check
        /// and the final dialog, and the value is passed on to SetFileContent.
        /// </summary>
        private string currentUC = string.Empty;

        /// <summary>
        /// The name stored here is checked for "Unity"; when it contains that text, messages go
        /// through NotifyError instead of modal dialogs.
        /// </summary>
        private const string FdtToolIdentificationPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#FdtToolIdentification|ATB#Name";

        /// <summary>
        /// Set to true at the start of each DoExecute and cleared when the upload is skipped or
        /// cancelled; EndExecute needs both this flag and refreshSuccessed to be true before it
        /// runs post-upload steps.
        /// </summary>
        private bool IsRefreshExecuted = true;

        /// <summary>
        /// Only Upload is passed here, as its integer value 1, to the unlock service.
        /// </summary>
        private enum CurrentAction
        {
            Upload = 1,
            Download,
            Connect,
            UnKnown
        }

        #endregion

        #region parameter path of the progress bar

        /// <summary>
        /// The `as` casts in BeforeExecute leave these fields null when an attribute is missing or
        /// has another type, so each use checks them first.
        /// </summary>
        private BooleanAttribute progressBarRollingModeAttr;

        private Int16Attribute progressBarValueAttribute;

        private StringAttribute currentOperationLabelAttribute;

        /// <summary>
        /// Provides the UploadFile communication service and the timeout state checked before and
        /// after each upload.
        /// </summary>
        private readonly IProtocolsManagerPort protocolsManager;

        /// <summary>
        /// key-val pairs of file name and version which the upload should take care of supporting.
        /// </summary>
        private Dictionary<string, string> dictionaryOfFileNamesAndTheirVersion;

        /// <summary>
        /// Null when the owner's ParametersManager is another type. BeforeExecute then never fills
        /// the supported-file list, so it returns false.
        /// </summary>
        private readonly FortisParametersManagerPort _fortisParametersManagerPort;

        private readonly IDeviceBrick deviceBrick;

        /// <summary>
        /// Device parameters model, which is used to send filecontent to parameter manager for object creation.
        /// </summary>
        private IModel deviceParameterModel;

        private StringAttribute operateTimeStampAttribute;

        /// <summary>
        /// Created on first use and refilled by ReadConfigurationInfo on every DoExecute.
        /// </summary>
        private ProtectionOptions transferRights;
        private ProtectionManager protectionManager;
        /// <summary>
        /// When this attribute is true and the drive is in secured mode, DoExecute asks for an
        /// unlock before refreshing.
        /// </summary>
        private const string continueInLockmodePath = "MDL#Environment|CFG#ProtectionStates|PRM#ContinueInLockMode|ATB#value";

        /// <summary>
        /// Package-relative paths mapped to file bytes after Conf.pck is expanded; rebuilt by each
        /// decode and set to null before each upload.
        /// </summary>
        private Dictionary<string, byte[]> dictionaryOfFileNameAndData;
        /// <summary>
        /// Zip entries keyed by their file name without folders, filled by UnZipTheConfPackageFile
        /// and read by DecodeThePckAndCompatibilityFiles.
        /// </summary>
        private Dictionary<string, byte[]> dictionaryOfUploadedFilesAndData;
        /// <summary>
        /// Rebuilt in every BeforeExecute with five common configuration file names.
        /// </summary>
        private List<string> listOfCommonFiles;
        /// <summary>
        /// Root of the device tree, found by GetRootDevice. UI and state attributes are read from
        /// its ExtraDataParametersManager, while the VGP and O3CT values come from its
        /// ParametersManager.
        /// </summary>
        private readonly IDeviceBrick systemDeviceBrick;
        /// <summary>
        /// Project settings are taken before the upload and device settings after it;
        /// CheckIPRelatedInfoAfterUpload compares the two.
        /// </summary>
        private EthernetInfo projectEthernetInfo;
        private EthernetInfo deviceEthernetInfo;
        private IAttribute dtmSynchonized;
        /// <summary>
        /// Reset to empty in BeforeExecute and filled from Config.sig when the package contains it.
        /// EndExecute passes it to UpdateEthernetSignature.
        /// </summary>
        private string ethernetSignature;
        /// <summary>
        /// Fetched once from the DeviceConfigStateManagement configuration; reset to defaults when
        /// the project and device IP settings differ.
        /// </summary>
        private DeviceConfigStateParameters configStateParam;
        /// <summary>
        /// The before and after signatures are compared in EndExecute to confirm that the drive did
        /// not change during the refresh.
        /// </summary>
        private string driveSignatureAfter;
        private string driveSignatureBefore;

        /// <summary>
        /// Result of the last RefreshConfiguration call; stays false when the unlock fails or is
        /// cancelled.
        /// </summary>
        private bool refreshSuccessed;
        private FunctionsManagerBrick functionManager;
        private IAttribute fdtIdentification;
        /// <summary>
        /// The attribute is cached the first time, and its string is read again on every
        /// BeforeExecute, so each run compares against the value current at its own start.
        /// </summary>
        private IAttribute cnfsValueBeforeExecute;
        private string cnfsStringBeforeExecute;

        #endregion
        private bool isSafetyModulePresent;
        /// <summary>
        /// These three flags are combined into the safety screen navigation value by
        /// SetSafetyScreenNavigationAttribute.
        /// </summary>
        private bool _driveHasSafety = false;
        private bool _dtmHasSafety = false;
        private bool _overwriteSafety = false;

        /// <summary>
        /// Name of a synchronous service that UploadSafetyDisplayParameters runs on every direct
        /// sub-device that registers it.
        /// </summary>
        private const string SafetyDisplayUpdateServiceLauncher = "SafetyDisplayUpdateServiceLauncher";

        /// <summary>
        /// Receives the three safety flags packed into one integer from 0 to 7.
        /// </summary>
        private const string SafetyScreenNavigationAttributePath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#SafetyScreenNavigationUC|ATB#value";

        private const string O3CTParamterPath = "MDL#Topology|CFG#System_Current|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_O3CT";

        private IAttribute continueLockedMode;

        /// <summary>
        /// Reset to true in every DoExecute; cleared when the user declines the safety overwrite,
        /// which keeps the safety files out of the model.
        /// </summary>
        private bool continueWithSafetyTransfer = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="RefreshConfigurationDriveV1" /> class.
        /// </summary>
        /// <param name="serviceOwner">The service owner.</param>
        public RefreshConfigurationDriveV1(IDeviceBrick serviceOwner)
            : base(serviceId, serviceOwner)
        {
            this.deviceBrick = serviceOwner;
            // Every state and UI attribute lives on the root device, so it is found once here.
            this.systemDeviceBrick = GetRootDevice(serviceOwner);
            // The `as` cast gives null for any other manager type, and the later null checks rely
            // on that.
            this._fortisParametersManagerPort = deviceBrick.ParametersManager as FortisParametersManagerPort;
            this.protocolsManager = serviceOwner.ProtocolsManager;
            // The direct cast throws InvalidCastException when the owner is not a DeviceBrick.
            this.protectionManager = new ProtectionManager((DeviceBrick)this.deviceBrick);
        }


        /// <summary>
        /// Returns false when there is no root device, otherwise the boolean value of the
        /// downgraded-communication attribute.
        /// </summary>
        private bool DowngradedCom()
        {
            bool isDowngradedCom = false;

            if (systemDeviceBrick != null)
            {
                isDowngradedCom = ((IAttribute)systemDeviceBrick.ExtraDataParametersManager.
                    GetElement(DOWNGRADEDCOMPATH)).AsBoolean();
            }
            return isDowngradedCom;
        }

        /// <summary>
        /// Returns an empty string when there is no root device; the caller's switch then leaves
        /// the file name unchanged.
        /// </summary>
        private string DowngradedMode()
        {
            string downgradedMode = string.Empty;

            if (systemDeviceBrick != null)
            {
                downgradedMode = ((IAttribute)systemDeviceBrick.ExtraDataParametersManager.
                    GetElement(DOWNGRADEDMODEPATH)).AsString();
            }
            return downgradedMode;
        }

        public override bool BeforeExecute()
        {

            if (systemDeviceBrick != null)
            {
            if (systemDeviceBrick.ExtraDataParametersManager != null)
                {                   
                    // When the root device has no extra-data manager, none of these fields are set
                    // and they stay null for the rest of the run.
                    this.functionManager = this.kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(this.kernel.DomainId + FUNCTION_BRICK_PATH);
                fdtIdentification = systemDeviceBrick.ExtraDataParametersManager.GetAttribute(FdtToolIdentificationPath);
                this.progressBarValueAttribute = systemDeviceBrick.ExtraDataParametersManager.GetElement(progressbarvaluePath) as Int16Attribute;
                this.currentOperationLabelAttribute = systemDeviceBrick.ExtraDataParametersManager.GetElement(currentoperationLabel) as StringAttribute;
                this.currentOperationLabelAttribute = systemDeviceBrick.ExtraDataParametersManager.GetAttribute(currentoperationLabel) as StringAttribute;
                this.progressBarRollingModeAttr = systemDeviceBrick.ExtraDataParametersManager.GetAttribute(progressBarRollingModeAttrPath) as BooleanAttribute;
                this.operateTimeStampAttribute = systemDeviceBrick.ExtraDataParametersManager.GetAttribute(operateTimeStamp) as StringAttribute;
                this.dtmSynchonized = systemDeviceBrick.ExtraDataParametersManager.GetElement(dtmSynchronizedPath) as IAttribute;
                }
            }
            
            if (this._fortisParametersManagerPort != null)
            {
                // get dictionary of file name and version, which we should support for upload.
                if (this.dictionaryOfFileNamesAndTheirVersion == null)
                {
                    this.deviceParameterModel = this._fortisParametersManagerPort.GetModel("DeviceParameters");

                    if (this.deviceParameterModel != null)
                    {
                        // Keys are model file names such as EthernetEmb or
                        // CfgSafetyConfigurationVar; RefreshConfiguration loads only names found
                        // here.
                        this.dictionaryOfFileNamesAndTheirVersion = this.deviceParameterModel.GetSupportedFileDetails();
                        var ramConf = deviceParameterModel.GetConfiguration("RAM");
                        if (ramConf != null)
                        {
                            var cnfsParam = ramConf.GetParameter("CNFS");
                            if (cnfsParam != null)
                            {
                                // CNFS is captured before execution so EndExecute can compare it
                                // with the value after the upload.
                                this.cnfsValueBeforeExecute = cnfsParam.GetAttribute("Value");
                            }
                        }
                    }
                   
                }
                this.cnfsStringBeforeExecute = this.cnfsValueBeforeExecute?.AsString();
                //beginning changes for the model consistency verification upon refresh
                this._fortisParametersManagerPort.DisableConsistency();
            }

            if (this.currentOperationLabelAttribute != null)
            {
                this.currentOperationLabelAttribute.ChangeFromString(this,
                    Properties.Resources.UploadingParameters);
            }

            // Must run before the upload replaces the model content; otherwise the later
            // comparison would compare the device's values with themselves.
            this.CheckIPRelatedInfoBeforeUpload();
            // Add the common Cfg files to list
            listOfCommonFiles = new List<string>();
            listOfCommonFiles.Add("CfgCommonNotFactVar.cfg");
            listOfCommonFiles.Add("CfgCommonPrm.cfg");
            listOfCommonFiles.Add("CfgParametersProtectionVar.cfg");
            listOfCommonFiles.Add("CfgHmiConfigurationsNameVar.cfg");
            listOfCommonFiles.Add("CfgBaseNotFactVar.cfg");

            // Cleared so that a package without Config.sig leads to an empty signature rather than
            // one left from an earlier run.
            ethernetSignature = string.Empty;

            if (configStateParam == null && deviceParameterModel != null)
            {
                configStateParam = deviceParameterModel.GetConfiguration("DeviceConfigStateManagement").GetParameter("DeviceConfigStatePrm") as DeviceConfigStateParameters;
            }
            // The service runs only when the model provided a supported-file list.
            return (dictionaryOfFileNamesAndTheirVersion != null && base.BeforeExecute());
        }

        protected IDeviceBrick GetRootDevice(IDeviceBrick deviceBrick)
        {
            // A device with no parent is its own root.
            IDeviceBrick rootDevice = deviceBrick;
            // Climbs parent links to the root. A device that is its own parent ends the loop
            // instead of cycling forever.
            while (rootDevice.ParentDevice != null && rootDevice.ParentDevice != rootDevice)
            {
                rootDevice = rootDevice.ParentDevice;
            }
            return rootDevice;
        }

        protected override object[] DoExecute(params object[] arguments)
        {
            // Read again on every execution, so changes to the lock-mode choice between runs take
            // effect.
            continueLockedMode = systemDeviceBrick.ExtraDataParametersManager.GetElement(continueInLockmodePath) as IAttribute;

            refreshSuccessed = false;
            // The drive signature is taken before the transfer so EndExecute can tell whether the
            // drive changed during it.
            driveSignatureBefore = DeviceConfigStateCounterUtility.GetSignatureFromDrive(deviceBrick);
            // Per-run flags are reset here because the same instance can be executed again.
            this.IsRefreshExecuted = true;
            this.continueWithSafetyTransfer = true;

            // A missing or non-string first argument gives an empty use case, which is the plain
            // refresh path that shows the final success dialog.
            if (arguments != null && arguments.Length > 0 && arguments[0] is string)
            {
                currentUC = arguments[0] as string;
            }
            else
            {
                currentUC = string.Empty;
            }

            // Default result used when no unlock is needed; the locked branches replace it with
            // the service's answer.
            object[] unlockResult = new object[] { true };
            CurrentAction currentAction = CurrentAction.Upload;
            // The progress bar switches to rolling mode for the transfer; EndExecute switches it
            // back.
            if (this.progressBarRollingModeAttr != null)
            {
                this.progressBarRollingModeAttr.ChangeFrom(this, true);
            }

            #region  Lock mode : Unlock, refresh and then relock
            if (transferRights == null)
                transferRights = new ProtectionOptions();
            // Fills transferRights with the drive's current protection settings; Ulr and Psst
            // below are read from it.
            protectionManager.ReadConfigurationInfo(transferRights);
            int ulrSettingFromDevice = transferRights.Ulr;
            ProtectionOptions.DriveState psstSettingFromDevice = (ProtectionOptions.DriveState)transferRights.Psst;

            // unlock mechanism
            if ((psstSettingFromDevice == ProtectionOptions.DriveState.LockMode && ulrSettingFromDevice == (int)ProtectionOptions.UnlockRight.WriteReadProductSecuredDataset))
            {
                unlockResult = this.ProtectionUnlock(this.deviceBrick, (int)currentAction);
                if (unlockResult != null && unlockResult.Length > 3)
                {
                    string passWord = unlockResult[3] as string;
                    // The unlock service result is read by position: [0] unlock succeeded, [2]
                    // user cancelled, [3] password. If the user cancels, no refresh runs and no
                    // error is reported.
                    if (!(bool)unlockResult[2]) // if Cancel status is false
                    {
                        if ((bool)unlockResult[0])
                        {
                            this.refreshSuccessed = this.RefreshConfiguration();
                            // The relock runs only after a successful unlock, whatever the refresh
                            // returned.
                            this.ProtectionRelock(this.deviceBrick, passWord);
                        }
                        else
                        {
                            // password is wrong
                            this.kernel.ServicesManager.NotifyError(ErrorLevel.ErrorLevel_0, Properties.Resources.ERROR_CANNOT_UNLOCK);
                            this.currentOperationLabelAttribute.ChangeFromString(this, Properties.Resources.ERROR_CANNOT_UNLOCK);

                        }
                    }
                }
                else
                {
                    this.kernel.ServicesManager.NotifyError(ErrorLevel.ErrorLevel_0, Properties.Resources.ERROR_CANNOT_UNLOCK);
                    this.currentOperationLabelAttribute.ChangeFromString(this, Properties.Resources.ERROR_CANNOT_UNLOCK);
                }
            }
            else if ((psstSettingFromDevice == ProtectionOptions.DriveState.SecuredMode && continueLockedMode != null && continueLockedMode.AsBoolean()))
            {
                // Secured mode passes action code 5 to the unlock service, and this branch does no
                // relock afterwards.
                unlockResult = this.ProtectionUnlock(this.deviceBrick, 5);
                if (unlockResult != null && unlockResult.Length > 3)
                {
                    if (!(bool)unlockResult[2]) // if Cancel status is false
                    {
                        if ((bool)unlockResult[0])
                        {
                            this.refreshSuccessed = this.RefreshConfiguration();
                        }
                        else
                        {
                            // password is wrong
                            this.kernel.ServicesManager.NotifyError(ErrorLevel.ErrorLevel_0, Properties.Resources.ERROR_CANNOT_UNLOCK);
                            this.currentOperationLabelAttribute.ChangeFromString(this, Properties.Resources.ERROR_CANNOT_UNLOCK);

                        }
                    }
                }
                else
                {
                    this.kernel.ServicesManager.NotifyError(ErrorLevel.ErrorLevel_0, Properties.Resources.ERROR_CANNOT_UNLOCK);
                    this.currentOperationLabelAttribute.ChangeFromString(this, Properties.Resources.ERROR_CANNOT_UNLOCK);
                }
            }
            else
            #endregion
            {
                // Any other protection state refreshes directly.
                this.refreshSuccessed = this.RefreshConfiguration();
            }
            // The single item is false when the unlock failed or was cancelled, or when the
            // refresh did not load a package.
            return new Object[] { this.refreshSuccessed };
        }

        private void UploadSafetyDisplayParameters()
        {
            // Runs before the upload so that any safety display parameters are collected first; a
            // device without sub-devices skips it.
            if (deviceBrick != null && deviceBrick.SubDevices != null && deviceBrick.SubDevices.Count > 0)
            {
                foreach (var subDevice in deviceBrick.SubDevices.Values)
                {
                    if (subDevice.SynchronousServiceExists(SafetyDisplayUpdateServiceLauncher))
                    {
                        subDevice.ExecuteSynchronousDeviceService(SafetyDisplayUpdateServiceLauncher);
                    }
                }
            }
        }


        private bool RefreshConfiguration()
        {
            // Becomes true only when a non-empty package was uploaded, even if no file in it
            // matched the model.
            bool updated = false;
            
            UploadSafetyDisplayParameters();

            // Online compare skips the "no changes" check and always uploads.
            if (!"OnlineCompare".Equals(currentUC))//user-case are different in online compare and hence this validation has to be skipped during online compare
            {
                bool userCancelled;
                bool doSkipUploadNoChanges = ValidateRefresh(out userCancelled);

                // ValidateRefresh returning true with no cancellation means the upload is skipped.
                // This still counts as success, but IsRefreshExecuted is cleared so EndExecute
                // does not update counters.
                if (userCancelled == false && doSkipUploadNoChanges == false)
                {
                    // For a skip with no cancellation, the "equal data" notice appears as a
                    // dialog, or as a notification for Unity, and is not shown at all for a PS3
                    // FDT system.
                    SystemDeviceBrick systemDevice = this.systemDeviceBrick as SystemDeviceBrick;
                    if (systemDevice != null)
                    {
                        if (!systemDevice.IsPS3FDT())
                        {
                            if (!fdtIdentification.AsString().Contains("Unity"))
                            {
                                MsgConf msgConf = new MsgConf(MsgIco.MsgInfo, MsgStyle.MsgModal, MsgBt.OKOnly, Properties.Resources.Message_Title_Refresh_Status);
                                List<string> strList = new List<string>();
                                strList.Add(Properties.Resources.Message_Refresh_Warn_EqualData);
                                this.functionManager.DisplayMessageDialogBox(msgConf, strList);
                            }
                            else
                            {
                                this.kernel.ServicesManager.NotifyError(ErrorLevel.ErrorLevel_0, Properties.Resources.Message_Refresh_Warn_EqualData);
                            }
                        }
                    }
                    this.IsRefreshExecuted = false;
                    return true;
                }
                
                // A cancellation ends the refresh with false, so DoExecute reports failure and
                // EndExecute skips post-upload work.
                if (userCancelled)
                {
                    this.IsRefreshExecuted = false;
                    return false;
                }

                
            }

            // With total and current both 0 and a title given, NotifyProgress takes the current >=
            // total branch and shows 100% while rolling mode is on.
            this.NotifyProgress(
                !"OnlineCompare".Equals(currentUC) ? Properties.Resources.REFRESHING_DATA : Properties.Resources.Message_Online_compare_in_progress, 0, 0);

            // read and extract DTM file.
            
            this.dictionaryOfFileNameAndData = null;
            // Setting the decoded dictionary to null above means a failed upload writes nothing
            // left from an earlier run.
            byte[] receivedConfPackageData = UploadConfPackageFile("User:/Drive/Conf/ConfPackage.cfg");

            // The timestamp is formatted with the current culture, with a 12-hour clock and an
            // AM/PM marker, and a full month name.
            DateTime timeStamp = DateTime.Now;

            if (this.operateTimeStampAttribute != null)
            {
                // The operate timestamp is set even when the upload then fails.
                this.operateTimeStampAttribute.ChangeFrom(this, timeStamp.ToString("d MMMM yyyy hh:mm:ss tt"), true);
            }

            if (receivedConfPackageData != null && receivedConfPackageData.Length != 0)
            {
                // Unzip must run before decode, because decode reads the dictionary that unzip
                // fills.
                this.UnZipTheConfPackageFile(receivedConfPackageData);

                this.DecodeThePckAndCompatibilityFiles();

                updated = true;
            }

            // When the package held fewer than three files, decode leaves the dictionary empty and
            // the loop below does nothing.
            if (this.dictionaryOfFileNamesAndTheirVersion != null && this.dictionaryOfFileNameAndData != null)
            {
                if (CheckIfSafetyModuleIsPresent())
                {
                    // The drive carries safety data only when the package holds this file.
                    _driveHasSafety = this.dictionaryOfFileNameAndData.ContainsKey("Modules/Conf/C/SFTY/SftyConfig.cfg");

                    // The project's safety content is read only when the model lists the safety
                    // configuration file.
                    if (this.dictionaryOfFileNamesAndTheirVersion.ContainsKey("CfgSafetyConfigurationVar"))
                    {
                        byte[] buffer = this.deviceParameterModel.GetFileContent("CfgSafetyConfigurationVar", "V1");

                        if (buffer != null && buffer.Length > 0)
                        {
                            // The first byte of the project's safety file tells whether the
                            // project holds safety data: 0 means none, 1 or 2 asks the user
                            // whether it may be overwritten, and any other value clears all three
                            // flags.
                            switch (buffer[0])
                            {
                                case 0x00:
                                    _dtmHasSafety = false;
                                    break;
                                case 0x01:
                                case 0x02:
                                    _dtmHasSafety = true;
                                    // The result is expected to be a single modal result. A null
                                    // result, or one of another length, leaves _overwriteSafety
                                    // and continueWithSafetyTransfer as they were.
                                    object[] s_overwriteButtonClicked = this.functionManager.DisplayComplexDialogBoxNoBorder("SafetyLoadFromDeviceWarning");
                                    if (s_overwriteButtonClicked != null)
                                    {
                                        if (s_overwriteButtonClicked.Length == 1)
                                        {
                                            // If the user declines, continueWithSafetyTransfer is
                                            // cleared, which later stops the safety files in the
                                            // package from being written to the model.
                                            if (_driveHasSafety)
                                            {
                                                // Both inner branches have the same effect: OK sets
                                                // _overwriteSafety, and any other answer clears it
                                                // and stops the safety transfer.
                                                if (s_overwriteButtonClicked[0].Equals(CommonEnums.ModalResult.OkButton))
                                                {
                                                    _overwriteSafety = true;
                                                }
                                                else
                                                {
                                                    _overwriteSafety = false;
                                                    this.continueWithSafetyTransfer = false;
                                                }
                                            }
                                            else
                                            {
                                                _driveHasSafety = false;
                                                if (!s_overwriteButtonClicked[0].Equals(CommonEnums.ModalResult.OkButton))
                                                {
                                                    _overwriteSafety = false;
                                                    this.continueWithSafetyTransfer = false;
                                                }
                                                else
                                                {
                                                    _overwriteSafety = true;
                                                }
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
                    // Runs whenever a safety module is present, even when the model does not list
                    // the safety file, so the flags may keep values from the last run that set
                    // them.
                    this.SetSafetyScreenNavigationAttribute(_driveHasSafety, _dtmHasSafety, _overwriteSafety);
                }
                // Each package path is mapped to a model file name and a base folder. A path that
                // matches no rule keeps a null name and is skipped.
                foreach (KeyValuePair<string, byte[]> pair in this.dictionaryOfFileNameAndData)
                {
                    string fileName = null;

                    string basePathForFolder = null;
                    string filePath = pair.Key;

                    // These two top-level files use fixed model names, and the folder is the same
                    // as the file name.
                    if (filePath.Equals("PrdConfigPackCompat.cfg"))
                    {
                        basePathForFolder = "PrdConfigPackCompat";

                        fileName = "PrdConfigPackCompat";
                    }
                    else if (filePath.Equals("ConfPreset.ini"))
                    {
                        basePathForFolder = "PresetDataFileEncoder";

                        fileName = "PresetDataFileEncoder";
                    }
                    else
                    {
                        // Custom/OEM paths must have exactly three segments (root/Conf
                        // folder/file), and the model file name is the file name without its
                        // extension.
                        string[] filePath_Dissect = filePath.Split('/');

                        if (filePath_Dissect[0].Equals("Custom") || filePath_Dissect[0].Equals("OEM"))
                        {
                            if (filePath_Dissect[1].Contains("Conf") && filePath_Dissect.Length == 3)
                            {
                                // Example: "Custom/UserConf/Abc.cfg" gives folder
                                // "Custom/UserConf" and name "Abc". Split('.')[0] keeps only the
                                // text before the first dot, so "Abc.v2.cfg" also gives "Abc".
                                basePathForFolder = filePath_Dissect[0] + @"/" + filePath_Dissect[1];

                                fileName = filePath_Dissect[2].Split('.')[0];
                            }
                        }

                        if (filePath_Dissect[0].Equals("Modules"))
                        {
                            // For the Modules layout, slot "1" with ADV and Config.eth is the
                            // embedded Ethernet file, and slot "A" is the communication option.
                            // Config.sig only provides the Ethernet signature, shown as
                            // dash-separated hex, and is not written to the model.
                            if (filePath_Dissect.Length >= 6 && ("1".Equals(filePath_Dissect[2])) && ("ADV".Equals(filePath_Dissect[3])) && ("Config.eth".Equals(filePath_Dissect[5])))
                            {
                                // Example: "Modules/Conf/1/ADV/IPCL/Config.eth" splits into six
                                // segments with "1", "ADV" and "Config.eth" at indexes 2, 3 and 5,
                                // so it maps to EthernetEmb.
                                fileName = basePathForFolder = "EthernetEmb";
                            }
                            else if (filePath_Dissect.Length >= 6 && ("1".Equals(filePath_Dissect[2])) && ("ADV".Equals(filePath_Dissect[3])) && ("Config.sig".Equals(filePath_Dissect[5])))
                            {
                                // BitConverter.ToString writes each byte as two hex digits joined
                                // by dashes; bytes 0x0A 0xFF give "0A-FF".
                                ethernetSignature = System.BitConverter.ToString(pair.Value);
                            }
                            else if (filePath_Dissect.Length >= 6 && ("A".Equals(filePath_Dissect[2])) && ("ADV".Equals(filePath_Dissect[3])) && ("Config.eth".Equals(filePath_Dissect[5])))
                            {
                                fileName = basePathForFolder = "ComOption";
                            }

                            // The safety checks run after the Ethernet checks and look at index 4,
                            // so "Modules/Conf/C/SFTY/SftyConfig.cfg" maps to
                            // CfgSafetyConfigurationVar, the same path that sets _driveHasSafety.
                            if (continueWithSafetyTransfer && CheckIfSafetyModuleIsPresent())
                            {
                                if (filePath_Dissect.Length >= 5 && ("C".Equals(filePath_Dissect[2])) && ("SFTY".Equals(filePath_Dissect[3])) && ("SftyCstm.cfg".Equals(filePath_Dissect[4])))
                                {
                                    fileName = basePathForFolder = "CfgSafetyCustomVar";
                                }
                                if (filePath_Dissect.Length >= 5 && ("C".Equals(filePath_Dissect[2])) && ("SFTY".Equals(filePath_Dissect[3])) && ("SftyConfig.cfg".Equals(filePath_Dissect[4])))
                                {
                                    fileName = basePathForFolder = "CfgSafetyConfigurationVar";
                                }
                            }
                        }
                    }

                    // Only files whose names the model declared as supported are loaded, each with
                    // the version the model listed for it.
                    if (fileName != null && this.dictionaryOfFileNamesAndTheirVersion.ContainsKey(fileName))
                    {
                        // The model name is chosen again from the drive's VGP value, or from the
                        // downgraded mode when communication is downgraded. In downgraded mode an
                        // unknown mode keeps the name derived from the path.
                        if (fileName.Contains("EthernetEmbV2") || fileName.Contains("EthernetEmb"))
                        {
                            // With VGP "0" the V1 Ethernet layout is used; any other value uses
                            // V2.
                            if (this.DowngradedCom() == false)
                            {
                                // When the VGP attribute is missing, the name taken from the path
                                // is kept.
                                IAttribute vgp = systemDeviceBrick.ParametersManager.GetAttribute(VGPPath);
                                if (vgp != null)
                                {
                                    if (vgp.AsString().Equals("0"))
                                    {
                                        fileName = "EthernetEmb";
                                    }
                                    else
                                    {
                                        fileName = "EthernetEmbV2";
                                    }
                                }
                            }
                            else
                            {
                                switch (DowngradedMode())
                                {
                                    case _DRIVE_SUPR_CMPT_MODE:
                                        fileName = "EthernetEmbV2";
                                        break;
                                    case _DRIVE_LESS_CMPT_MODE:
                                        fileName = "EthernetEmb";
                                        break;
                                }
                            }
                        }

                        // The version is looked up under the final, possibly renamed, file name;
                        // the folder and use case are passed along with the raw bytes.
                        this.deviceParameterModel.SetFileContent(fileName, this.dictionaryOfFileNamesAndTheirVersion[fileName], pair.Value, basePathForFolder, currentUC);
                    }
                }
            }

            if (updated)
            {
                SystemDeviceBrick systemDevice = this.systemDeviceBrick as SystemDeviceBrick;
                if (systemDevice != null)
                {
                    if (!systemDevice.IsPS3FDT())
                    {
                        // The success dialog appears only for the plain refresh, which has an
                        // empty use case, and never for a PS3 FDT system.
                        if (String.IsNullOrEmpty(currentUC))
                        {
                            if (!fdtIdentification.AsString().Contains("Unity"))
                            {
                                MsgConf msgConf = new MsgConf(MsgIco.MsgQUestion, MsgStyle.MsgModal, MsgBt.OKOnly, Properties.Resources.Message_Title_Refresh_Status);
                                List<string> strList = new List<string>();
                                strList.Add(Properties.Resources.MESSAGE_REFRESH_SUCCESSFULL);
                                this.functionManager.DisplayMessageDialogBox(msgConf, strList);
                            }
                            else
                            {
                                this.kernel.ServicesManager.NotifyError(ErrorLevel.ErrorLevel_3, Properties.Resources.MESSAGE_REFRESH_SUCCESSFULL);
                            }
                        }
                    }
                }
            }
            // The "equal data" skip returns true earlier, without reaching this point.
            return updated;
        }

        private void SetSafetyScreenNavigationAttribute(bool driveSafetyPresent, bool dtmSafetyPresent, bool showOverwrite)
        {
            // Bit order matters here: drive safety is the high bit and overwrite is the low bit of
            // the navigation value.
            BitArray bitArray = new BitArray(new bool[] { driveSafetyPresent, dtmSafetyPresent, showOverwrite });
            // Three flags give a value from 0 to 7; for example drive false, project true,
            // overwrite false gives "010", which is 2. The null-conditional call below writes
            // nothing when the attribute is missing.
            int value = GetIntFromBitArray(bitArray);
            ((IAttribute)this.systemDeviceBrick.ExtraDataParametersManager.GetElement(SafetyScreenNavigationAttributePath))?.ChangeFrom(this, value);

        }

        /// <summary>
        /// Each flag becomes a decimal digit, and the digit string is then read back as base 2 with
        /// the first flag as the most significant bit. Example: drive=true, dtm=false,
        /// overwrite=true gives "101", which is 5.
        /// </summary>
        private int GetIntFromBitArray(BitArray bitArray)
        {
            int value = 0;
            // Weight of the decimal digit being read; it doubles for each digit moving left.
            int pos = 1;        // 0000 0000

            String str = String.Empty;

            for (int i = 0; i < bitArray.Length; i++)
            {
                str += Convert.ToInt16(bitArray[i]).ToString();
            }
            // With three flags the string has at most three digits, so int.Parse cannot overflow;
            // "000" parses to 0 and the loop below is skipped.
            int bits = int.Parse(str);

            // Reads decimal digits from the right. Example: "011" parses to 11, which gives 1×1 +
            // 1×2 = 3.
            while (bits > 0)
            {
                int bit1 = bits % 10;
                value += bit1 * pos;
                bits = bits / 10;
                pos *= 2;
            }

            return value;
        }

        private bool CheckIfSafetyModuleIsPresent()
        {
            // Read from the root device's main parameters manager, not from the extra-data
            // manager.
            IAttribute o3ctAttribute = this.systemDeviceBrick.ParametersManager.GetAttribute(O3CTParamterPath);

            // O3CT value 136 marks a drive with a safety module.
            if (o3ctAttribute != null && o3ctAttribute.AsString().Equals("136"))
                return true;

            return false;
        }

        private void DecodeThePckAndCompatibilityFiles()
        {
            // A new dictionary is built on every call, so entries from an earlier package never
            // mix with this one.
            this.dictionaryOfFileNameAndData = new Dictionary<string, byte[]>();

            // Conf.pck is expanded into individual entries, and every other unzipped file is
            // copied as it is. With fewer than three uploaded files the dictionary stays empty, so
            // nothing is loaded into the model.
            if (this.dictionaryOfUploadedFilesAndData != null && this.dictionaryOfUploadedFilesAndData.Count >= 3)
            {
                foreach (KeyValuePair<string, byte[]> keyValuePair in this.dictionaryOfUploadedFilesAndData)
                {
                    if (keyValuePair.Key.Equals("Conf.pck"))
                    {
                        byte[] array_Whole = keyValuePair.Value;
                        // Read position inside Conf.pck, moved forward past each name, size field
                        // and data block.
                        int i = 0;

                        while (i < array_Whole.Length)
                        {
                            // Conf.pck is a sequence of records: one length byte, that many ASCII
                            // name bytes, a 4-byte big-endian size, then the data. Example: 0x03
                            // "A.b" 00 00 00 02 XX YY yields entry "A.b" with 2 bytes.
                            byte length1 = array_Whole[i];
                            i++;

                            // Stops when fewer bytes remain than the name plus its size field, so
                            // a truncated tail is dropped without throwing.
                            if (array_Whole.Length - i < length1 + 4)
                            {
                                break;
                            }

                            byte[] newArray1 = new byte[length1];

                            Array.Copy(array_Whole, i, newArray1, 0, newArray1.Length);
                            string fileName = System.Text.Encoding.ASCII.GetString(newArray1);
                            i = i + length1;

                            byte[] byteFileSize = new byte[4];
                            Array.Copy(array_Whole, i, byteFileSize, 0, byteFileSize.Length);
                            // The size field is big-endian while BitConverter reads in machine
                            // order, so it is reversed first; bytes 00 00 01 02 give 258.
                            Array.Reverse(byteFileSize);
                            uint fileSize = BitConverter.ToUInt32(byteFileSize, 0);
                            i = i + byteFileSize.Length;

                            // A declared size larger than what remains ends parsing, so a
                            // truncated record adds no partial data.
                            if (fileSize > (uint)(array_Whole.Length - i))
                            {
                                break;
                            }

                            byte[] fileData = new byte[fileSize];
                            Array.Copy(array_Whole, i, fileData, 0, fileData.Length);
                            i = i + fileData.Length;

                            // Names may be padded with NUL characters and may start with '/', so
                            // both are stripped before the name is used as a key; for duplicate
                            // names the first record is kept.
                            fileName = fileName.Trim(new char[] { (Char)0 });

                            fileName = fileName.TrimStart(new char[] { '/' });

                            if (!this.dictionaryOfFileNameAndData.ContainsKey(fileName))
                            {
                                this.dictionaryOfFileNameAndData.Add(fileName, fileData);
                            }
                        }
                    }
                    else
                    {
                        // Files outside Conf.pck, such as PrdConfigPackCompat.cfg and
                        // ConfPreset.ini, are keyed by the base name that unzip produced. When
                        // Conf.pck yields the same key, the entry reached first while enumerating
                        // is kept.
                        if (!this.dictionaryOfFileNameAndData.ContainsKey(keyValuePair.Key))
                        {
                            this.dictionaryOfFileNameAndData.Add(keyValuePair.Key, keyValuePair.Value);
                        }
                    }

                }
            }
        }

        private byte[] UploadConfPackageFile(string filePath)
        {
            byte[] confPackageFileData = null;

            var isSucessOfUpload = false;

            string errorMessage = null;

            bool isTimeOut = false;

            object[] outputArguments = null;

            // Opens the drive file for reading; the path uses the drive's own volume prefix, such
            // as "User:" or "Proc:".
            FileTransferArgs fileTransferArgs = new FileTransferArgs
            {
                FileOpenMode = "r",
                FilePath = filePath,
                OperationAborted = false
            };

            // When the protocol is already in timeout, the service is not called and the method
            // returns null.
            if (!protocolsManager.IsInTimeout())
            {
                outputArguments = this.protocolsManager.ExecuteCommunicationService("UploadFile", fileTransferArgs as object);
            }
            else
            {
                isTimeOut = true;
            }

            // The upload service result is read by position: [0] success flag, [1] data, [2] error
            // message. A result with fewer than three items is treated as a failure with no
            // message.
            if (outputArguments != null && outputArguments.Length > 2)
            {
                // bool.TryParse on the text form accepts a bool value or a string such as "True";
                // anything else leaves the flag false and counts as a failed upload.
                bool.TryParse(outputArguments[0].ToString(), out isSucessOfUpload);

                if (isSucessOfUpload)
                {
                    // Data of any type other than byte[] gives null here, which callers treat the
                    // same as a failed upload.
                    confPackageFileData = outputArguments[1] as byte[];
                }
                else
                {
                    errorMessage = outputArguments[2] as string;
                }
            }
            // The timeout warning is shown on a separate thread so this call is not blocked by the
            // modal dialog.
            if (protocolsManager.IsInTimeout() || isTimeOut)
            {
                // The dialog thread shows TransferInterruptionDangerScreen through
                // DisplayModalDialogBox while this method goes on and returns null.
                Thread dialogThread = new Thread(new ThreadStart(this.DisplayModalDialogBox));
                dialogThread.Start();//Display modal dialog box
            }

            if (!isSucessOfUpload)
            {
                // The dialog is shown only when the service supplied a non-empty error text; a
                // timeout or a short result shows no message here.
                if (!string.IsNullOrEmpty(errorMessage))
                {
                    MsgConf msgConf = new MsgConf(MsgIco.MsgQUestion, MsgStyle.MsgModal, MsgBt.OKOnly, Properties.Resources.Message_Title_Refresh_Status);
                    List<string> strList = new List<string>();
                    strList.Add(errorMessage);
                    ((DeviceBrick)deviceBrick).functionManager.DisplayMessageDialogBox(msgConf, strList);
                }
            }
            // Null on every failure path, and ValidateRefresh and RefreshConfiguration both check
            // for that.
            return confPackageFileData;
        }

        private void UnZipTheConfPackageFile(byte[] confPackageFileData)
        {
            using (ZipInputStream s = new ZipInputStream(new MemoryStream(confPackageFileData)))
            {
                // Recreated for each package, so a partly read archive holds only its own entries.
                this.dictionaryOfUploadedFilesAndData = new Dictionary<string, byte[]>();

                ZipEntry zipEntry = null;

                while ((zipEntry = s.GetNextEntry()) != null)
                {
                    // Directory entries and entries without a name are skipped.
                    if (!zipEntry.IsDirectory && zipEntry.FileName != null)
                    {
                        // Only the part after the last '/' is kept, so entries with the same file
                        // name in different folders collide and only the first one is stored.
                        var lastIndexOf = zipEntry.FileName.LastIndexOf("/", StringComparison.Ordinal);

                        string fileName = zipEntry.FileName;

                        if (lastIndexOf != -1)
                        {
                            lastIndexOf = lastIndexOf + 1;
                            // Example: "a/b/Conf.pck" has its last '/' at index 3, so the
                            // substring starts at 4 and gives "Conf.pck".
                            fileName = zipEntry.FileName.Substring(lastIndexOf, zipEntry.FileName.Length - lastIndexOf);
                        }

                        try
                        {
                            if (!this.dictionaryOfUploadedFilesAndData.ContainsKey(fileName))
                            {
                                // The buffer is sized from the entry's declared uncompressed size.
                                byte[] buffer = new byte[zipEntry.UncompressedSize];
                                // A single Read is expected to fill the whole entry. If reading
                                // any entry throws, the method returns and keeps only the entries
                                // read before it.
                                s.Read(buffer, 0, (int)zipEntry.UncompressedSize);

                                this.dictionaryOfUploadedFilesAndData.Add(fileName, buffer);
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

        public override void EndExecute()
        {
            // Consistency is turned back on here, to match the DisableConsistency call in
            // BeforeExecute.
            if (this._fortisParametersManagerPort != null)
            {
                // Runs even when BeforeExecute found no model list, because EnableConsistency is
                // guarded only by the port being present.
                this._fortisParametersManagerPort.EnableConsistency();
            }

            // Stays false when the refresh failed, so the counters are never updated for a failed
            // refresh.
            bool signatureVerified = false;

            // Counters and the Ethernet signature are updated only if the drive signature is the
            // same before and after the upload, which shows the drive did not change in the
            // meantime.
            if (refreshSuccessed)
            {
                driveSignatureAfter = DeviceConfigStateCounterUtility.GetSignatureFromDrive(deviceBrick);

                if (driveSignatureAfter.Equals(driveSignatureBefore))
                {
                    signatureVerified = true;
                }
            }

            if (this.IsRefreshExecuted && refreshSuccessed)
            {
                // Update signature and counters
                if ("OnlineCompare".Equals(currentUC))
                {
                    ReadParamsUtility readParamsUtility = new ReadParamsUtility();
                    readParamsUtility.PostUpload(deviceBrick, PARAMETER_VALUES_TO_UPDATE_FROM_DRIVE_GROUP, "OnlineCompare");
                    
                }
                else
                {
                    if (deviceBrick != null)
                    {
                        if (signatureVerified)
                        {
                            DeviceConfigStateCounterUtility.UpdateDeviceConfigCounters(deviceBrick, DeviceConfigStateCounterUtility.StateOperation.upload);
                            DeviceConfigStateCounterUtility.UpdateEthernetSignature(configStateParam, ethernetSignature, DeviceConfigStateCounterUtility.StateOperation.upload);
                        }

                        // PostUpload runs for every successful plain refresh, whether or not the
                        // signature matched.
                        ReadParamsUtility readParamsUtility = new ReadParamsUtility();
                        readParamsUtility.PostUpload(deviceBrick, PARAMETER_VALUES_TO_UPDATE_FROM_DRIVE_GROUP, string.Empty);

                        // Compares project and device IP settings and writes the device's address
                        // into the model.
                        this.CheckIPRelatedInfoAfterUpload();

                        var ramConf = deviceParameterModel.GetConfiguration("RAM");
                        if (ramConf != null)
                        {
                            var cnfsParam = ramConf.GetParameter("CNFS");
                            if (cnfsParam != null)
                            {
                                var cnfsAttrAfterExecute = cnfsParam.GetAttribute("Value");
                                if (cnfsAttrAfterExecute != null && cnfsAttrAfterExecute != null)
                                {
                                    var cnfsValBeforeExecute = this.cnfsStringBeforeExecute;
                                    var cnfsValAfterExecute = cnfsAttrAfterExecute.AsString();
                                    // When CNFS stays the same, a custom configuration slot other
                                    // than CNF0 is copied back onto RAM so its values are applied
                                    // again. NO and CNF0 are excluded.
                                    if (!string.IsNullOrEmpty(cnfsValBeforeExecute) && !string.IsNullOrEmpty(cnfsValAfterExecute) &&
                                        cnfsValBeforeExecute == cnfsValAfterExecute &&
                                        !cnfsValAfterExecute.Equals("CNF0", StringComparison.InvariantCultureIgnoreCase)
                                        && !cnfsValAfterExecute.Equals("NO", StringComparison.InvariantCultureIgnoreCase))
                                    {   //force an update only if the cnfs value remains the same
                                        // Example: CNFS "CNF2" both before and after gives
                                        // "CusConf2Value", which is copied onto RAM; an unknown
                                        // value gives an empty name and no copy happens.
                                        string configurationName = GetCusConfigurationValue(cnfsValAfterExecute);
                                        if (!string.IsNullOrEmpty(configurationName))
                                        {
                                            this._fortisParametersManagerPort?.CopyConfiguration(configurationName, "Value", ramConf, ramConf);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                
            }

            // The status bar is cleared on every run, whether the refresh succeeded, was skipped
            // or failed.
            if (this.currentOperationLabelAttribute != null)
            {
                this.currentOperationLabelAttribute.ChangeFromString(this, string.Empty);
            }

            if (this.progressBarValueAttribute != null)
            {
                this.progressBarValueAttribute.ChangeFromString(this, "0");
            }
            if (this.progressBarRollingModeAttr != null)
            {
                this.progressBarRollingModeAttr.ChangeFrom(this, false);
            }

            // Called last, after the service's own cleanup.
            base.EndExecute();
        }
        private string GetCusConfigurationValue(string cnfsValue)
        {
            string cusConfname = string.Empty;
            const string conf0 = "CusConf0Value";
            const string conf1 = "CusConf1Value";
            const string conf2 = "CusConf2Value";
            const string conf3 = "CusConf3Value";
            // The switch is case-sensitive, so "cnf2", which passes the case-insensitive checks in
            // EndExecute, maps to an empty name and no copy happens.
            switch (cnfsValue)
            {
                case "CNF0":
                    cusConfname = conf0;
                    break;

                case "CNF1":
                    cusConfname = conf1;
                    break;

                case "CNF2":
                    cusConfname = conf2;
                    break;

                case "CNF3":
                    cusConfname = conf3;
                    break;
            }
            return cusConfname;
        }

        #region unlock implementation

        /// <summary>
        /// Unlocks the specified device.
        /// </summary>
        /// <param name="device">The device.</param>
        protected object[] ProtectionUnlock(IDeviceBrick device, int currentAction)
        {
            object[] unloctRes = null;
            // Returns null when the device does not register the unlock service, and DoExecute
            // reports that as a failed unlock.
            if (device.SynchronousServiceExists("ProtectionUnlock"))
            {
                unloctRes = device.ExecuteSynchronousDeviceService("ProtectionUnlock", currentAction);
            }
            return unloctRes;
        }

        public void DisplayModalDialogBox()
        {
            // Runs on the background thread started by UploadConfPackageFile; the first functions
            // manager brick shows the screen, and nothing is shown when there is none.
            IList<FunctionsManagerBrick> subFunctionManagerBrick = this.kernel.ElementsProvider.GetElements<FunctionsManagerBrick>();
            if (subFunctionManagerBrick.Count > 0)
            {
                subFunctionManagerBrick[0].DisplayComplexDialogBoxNoBorder("TransferInterruptionDangerScreen", null);
            }
        }

        /// <summary>
        /// Re-Locks the device.
        /// </summary>
        /// <param name="device">The device.</param>
        protected void ProtectionRelock(IDeviceBrick device, string userPassword)
        {
            // Does nothing when the device does not register the relock service.
            if (device.SynchronousServiceExists("ProtectionRelock"))
            {
                device.ExecuteSynchronousDeviceService("ProtectionRelock", userPassword);
            }
        }

        #endregion unlock implementation

        /// <summary>
        /// Notifies the progress.
        /// </summary>
        /// <param name="title">The title.</param>
        /// <param name="total">The total.</param>
        /// <param name="current">The current.</param>
        protected void NotifyProgress(string title, uint total, uint current)
        {
            // A null title with both counts at zero clears the label and the progress bar instead
            // of showing 100%.
            if ((title == null) && (total == 0) && (current == 0))
            {
                if (this.currentOperationLabelAttribute != null)
                {
                    this.currentOperationLabelAttribute.ChangeFromString(this, string.Empty);
                }
                if (this.progressBarValueAttribute != null)
                {
                    this.progressBarValueAttribute.ChangeFromString(this, "0");
                }                
            }
            else
            {
                ushort percentValue = 0;

                // Covers total 0 as well, which avoids dividing by zero and shows 100%. Example:
                // current 3, total 4 gives 75.
                if (current >= total)
                {
                    percentValue = 100;
                }
                else
                {
                    // current * 100 / total
                    percentValue = (ushort)(current * 100 / total);
                }

                if (progressBarValueAttribute != null)
                {
                    this.progressBarValueAttribute.ChangeFromString(this, percentValue.ToString(CultureInfo.InvariantCulture));
                }
                if (this.currentOperationLabelAttribute != null)
                {
                    this.currentOperationLabelAttribute.ChangeFromString(this, title);
                }
            }
        }

        private void CheckIPRelatedInfoBeforeUpload()
        {
            if (kernel != null)
            {
                // Only a Control Interface Plus kernel records project Ethernet settings;
                // otherwise projectEthernetInfo keeps its earlier value and the later comparison
                // uses that.
                if (kernel.IsControlInterfacePlus)
                {
                    var ramConf = deviceParameterModel.GetConfiguration("RAM");
                    projectEthernetInfo = ReadParamsUtility.GetEmbeddedEthernetInfoFromProject(ramConf);
                }
            }
        }

        private void CheckIPRelatedInfoAfterUpload()
        {
            var refreshIpInfoAttrb = this.systemDeviceBrick.ExtraDataParametersManager.GetAttribute("MDL#Environment|CFG#ApplicativeStates|ATB#RefreshIpInfo");

            var ramConf = deviceParameterModel.GetConfiguration("RAM");
            // The device's settings are read for every interface type, because UpdateIpInModel
            // below always uses them.
            deviceEthernetInfo = ReadParamsUtility.GetEmbeddedEthernetInfoFromDevice(deviceBrick, ramConf);
            if (kernel != null)
            {
                if (kernel.IsControlInterfacePlus)
                {
                    var uploadProjectIpInfo = this.systemDeviceBrick.ExtraDataParametersManager.GetAttribute("MDL#Environment|CFG#ApplicativeStates|ATB#ProjectIpInfo");
                    var uploadDeviceIpInfo = this.systemDeviceBrick.ExtraDataParametersManager.GetAttribute("MDL#Environment|CFG#ApplicativeStates|ATB#DeviceIpInfo");
                    // If the project and device IP settings differ, both are kept as XML and the
                    // user is warned. The config state is reset because the project's Ethernet
                    // settings no longer match the drive.
                    if (projectEthernetInfo != null && !projectEthernetInfo.Equals(deviceEthernetInfo))
                    {
                        this.AddObjectToString(uploadProjectIpInfo, uploadDeviceIpInfo, refreshIpInfoAttrb);
                        // Both dialog calls pass the same data; the Unity variant differs only in
                        // its last argument.
                        if (!fdtIdentification.AsString().Contains("Unity"))
                        {
                            ((DeviceBrick)this.deviceBrick).functionManager.DisplayComplexDialogBox("UploadEthernetWarningDialog",
                                projectEthernetInfo, deviceEthernetInfo, true, false);
                        }
                        else
                        {
                            ((DeviceBrick)this.deviceBrick).functionManager.DisplayComplexDialogBox("UploadEthernetWarningDialog",
                                                                projectEthernetInfo, deviceEthernetInfo, true, true);                      
                        }
                        if (configStateParam != null)
                        {
                            configStateParam.ResetToDefaultValue();
                        }
                    }
                }
            }
            // Update upload IP address in device model.
            try
            {
                // Exceptions from writing the IP values are swallowed, so a model write failure
                // does not stop EndExecute.
                UpdateIpInModel(deviceEthernetInfo);
            }
            catch (Exception)
            {
                //failed to set the ip address in model
            }
        }

        private void UpdateIpInModel(EthernetInfo ethernetInfo)
        {
            if (deviceParameterModel != null)
            {
                var ramConf = deviceParameterModel.GetConfiguration("RAM");
                // The IP, mask and gateway parameters all live in the RAM configuration.
                var ipObtainConf = ramConf;
                // Mode 0 means the address is not set by hand, so the IP parameters are left
                // unchanged.
                short extMode = (short)(ipObtainConf.GetParameter("IM00").GetAttribute("Value")).AsObject();

                if (ipObtainConf != null && extMode != 0x0000)
                {
                    // All three strings must be non-null before any parameter changes. Each is
                    // then parsed on its own, so a string that does not parse leaves only its own
                    // four parameters unchanged.
                    if (ethernetInfo.IPAddess != null && ethernetInfo.SubnetMask != null && ethernetInfo.Gateway != null)
                    {
                        IPAddress ip;
                        if (IPAddress.TryParse(ethernetInfo.IPAddess, out ip))
                        {
                            // An IPv4 address yields four octets that map to the parameters ending
                            // 01 to 04, most significant first.
                            var octet = ip.GetAddressBytes();

                            var ic01Attr = ipObtainConf.GetParameter("IC01").GetAttribute("Value");
                            var ic02Attr = ipObtainConf.GetParameter("IC02").GetAttribute("Value");
                            var ic03Attr = ipObtainConf.GetParameter("IC03").GetAttribute("Value");
                            var ic04Attr = ipObtainConf.GetParameter("IC04").GetAttribute("Value");

                            ic01Attr.ChangeFrom(this, octet[0], true);
                            ic02Attr.ChangeFrom(this, octet[1], true);
                            ic03Attr.ChangeFrom(this, octet[2], true);
                            ic04Attr.ChangeFrom(this, octet[3], true);
                        }

                        IPAddress subnetMask;
                        if (IPAddress.TryParse(ethernetInfo.SubnetMask, out subnetMask))
                        {
                            var octet = subnetMask.GetAddressBytes();
                            var im01Attr = ipObtainConf.GetParameter("IM01").GetAttribute("Value");
                            var im02Attr = ipObtainConf.GetParameter("IM02").GetAttribute("Value");
                            var im03Attr = ipObtainConf.GetParameter("IM03").GetAttribute("Value");
                            var im04Attr = ipObtainConf.GetParameter("IM04").GetAttribute("Value");

                            im01Attr.ChangeFrom(this, octet[0], true);
                            im02Attr.ChangeFrom(this, octet[1], true);
                            im03Attr.ChangeFrom(this, octet[2], true);
                            im04Attr.ChangeFrom(this, octet[3], true);
                        }
                        IPAddress gateway;
                        if (IPAddress.TryParse(ethernetInfo.Gateway, out gateway))
                        {
                            var octet = gateway.GetAddressBytes();

                            var ig01Attr = ipObtainConf.GetParameter("IG01").GetAttribute("Value");
                            var ig02Attr = ipObtainConf.GetParameter("IG02").GetAttribute("Value");
                            var ig03Attr = ipObtainConf.GetParameter("IG03").GetAttribute("Value");
                            var ig04Attr = ipObtainConf.GetParameter("IG04").GetAttribute("Value");

                            ig01Attr.ChangeFrom(this, octet[0], true);
                            ig02Attr.ChangeFrom(this, octet[1], true);
                            ig03Attr.ChangeFrom(this, octet[2], true);
                            ig04Attr.ChangeFrom(this, octet[3], true);
                        }
                    }
                }
            }
        }

        private void AddObjectToString(IAttribute projectIpInfoAttrib, IAttribute deviceIpInfoAttrib, IAttribute refreshIpInfoAttrb)
        {
            try
            {
                if (projectIpInfoAttrib != null && deviceIpInfoAttrib != null && projectEthernetInfo != null)
                {
                    var sb = new StringBuilder();

                    using (StringWriter sw = new StringWriter(sb))
                    {
                        // Each EthernetInfo is serialized to an XML string and stored in its own
                        // attribute. The project attribute is written before the device info is
                        // serialized, so a failure in the second step leaves only the first one
                        // changed.
                        XmlSerializer xmlSerializer = new XmlSerializer(typeof(EthernetInfo));
                        xmlSerializer.Serialize(sw, this.projectEthernetInfo);
                    }
                    projectIpInfoAttrib.ChangeFrom(this, sb.ToString(), true);

                    sb = new StringBuilder();

                    using (StringWriter sw = new StringWriter(sb))
                    {
                        XmlSerializer xmlSerializer = new XmlSerializer(typeof(EthernetInfo));
                        xmlSerializer.Serialize(sw, this.deviceEthernetInfo);
                    }
                    deviceIpInfoAttrib.ChangeFrom(this, sb.ToString(), true);
                    if (refreshIpInfoAttrb != null)
                    {
                        refreshIpInfoAttrb.ChangeFrom(this, !refreshIpInfoAttrb.AsBoolean(), true); //invert the boolean value to trigger the UC on attribute value change
                    }
                }
            }
            catch (Exception)
            {
                //catch the serialization exceptions, if any
            }
        }


        private bool ValidateModification(TypeOfDatasetChange typeOfDatasetChange)
        {
            var isSolveRequired = false;

            // Without a change, or without the service registered, the result is false.
            if (typeOfDatasetChange != TypeOfDatasetChange.None)
            {
                // This local name hides the class constant of the same name within this method.
                var serviceId = "ParametersManagerServices";

                if (this.kernel.ServicesManager.SynchronousServiceRegistered(serviceId))
                {
                    object[] arguments = new object[] { PMServicesType.GetSolutionTableToApply, typeOfDatasetChange };

                    var validateResult = this.kernel.ServicesManager.ExecuteInternalService(serviceId, arguments);

                    // Any result that is empty or not a bool at index 0 counts as "no solution
                    // required".
                    if (validateResult != null && validateResult.Length > 0 && validateResult[0] is bool)
                    {
                        isSolveRequired = (bool)validateResult[0];
                    }
                }
            }

            return isSolveRequired;
        }

        /// <summary>
        /// Validates the ethernet EMB info.
        /// </summary>
        /// <returns></returns>
        private bool ValidateRefresh(out bool userCancelled)
        {
            userCancelled = false;
            bool bReturn = false;

            // The pre-check runs only when the tool is not already synchronized. Returning true
            // there means the upload is skipped.
            if (!"SYNC".Equals(dtmSynchonized.AsString()))
            {
                if (kernel != null)
                {
                    if (!kernel.IsControlInterfacePlus)
                    {
                        return true;
                    }

                    // The embedded Ethernet file is checked against the project first. If the file
                    // is missing, or the interface is not Control Interface Plus, the refresh is
                    // skipped as if there were no changes.
                    byte[] confEthernetEmbFileData = this.UploadConfPackageFile(@"Proc:/Mod/Conf/1/ADV/IPCL/Config.eth");// always present

                    string encoderName = null;
                    // The encoder file name is read from the model; it is null when the parameter
                    // is missing and is passed on as it is.
                    var param = deviceParameterModel.GetConfiguration("EtherNetFileRelatedParameters")
                        .GetParameter("Ethernet_Embedded_EncoderFile_Name");

                    if (param != null)
                    {
                        encoderName = param.GetAttribute("Value").AsString();
                    }

                    if (confEthernetEmbFileData == null)
                    {
                        return true;
                    }

                    var changeStatus = deviceParameterModel.ValidateFileContent(
                                        encoderName,
                                        "V1",
                                        confEthernetEmbFileData, string.Empty);

                    // When no dataset change is found, ValidateModification returns false, so this
                    // is reported as a user cancellation.
                    userCancelled = !ValidateModification(changeStatus);
                    // So a required solution returns true and not cancelled, which
                    // RefreshConfiguration handles as a skip; otherwise it returns false and
                    // cancelled, which ends the refresh with false.
                    bReturn = !userCancelled;
                }
                else
                {
                    return true;// To support at Loader
                }
            }

            return bReturn;
        }
    }
}
