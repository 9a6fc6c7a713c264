/*
 * Downloads the safety configuration to a connected device and tracks whether the device is
 * synchronized. For "Download_SafetyConfiguration" while online, PerformAction drives
 * SafetyModuleUtilityClass in a fixed order: configure, store a value from
 * ProtectionUtilities.GetEncrypetedPassword in SFMPW, unlock, transfer the generated file, poll
 * until Configured equals 3 or time runs out, then validate and confirm. Result is whether 3 was
 * reached. InitializePresenter resolves the needed bricks and models and subscribes to the
 * Synchronized attribute, whose changes reach the HMI as "SetOnline" events until ReleasePresenter
 * unsubscribes.
 */
using System;
using System.Linq;

using RENLAVO.SysDev.Architecture;
using DD.ProtMgr.Architecture;
using System.Globalization;
using CommonDtmShared.SafetyModule;
using CommonDtmShared.Protection;
using KernelInterfaces.Techno;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Parameters;
using UIMessagesLibrary;
using UIMessagesLibrary.UISpecificMessages;
using FMP.FileTransfert;
using GUIDeviceLibrary.SketchView;
using ParametersManager.Valorizations.Model;
using CommonParametersManager;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Attributes.Enum;

namespace CommonSafetyPresenter
{
    public class TransferSafetyConfigPanelBusinessPresenter : SketchViewBaseBusinessPresenter
    {
        #region Fields
        /// <summary>
        /// These element paths are relative; each is appended to kernel.DomainId before lookup.
        /// </summary>
        const string DeviceModuleElementId = "#DEV#Drive#DeviceModule.CD.ParameterModel";
        const string SystemDeviceBrickPath = "#SystemDeviceModule#SystemDeviceModule.DD.SystemDevice";
        const string DeviceBrickPath = "#DEV#Drive#DeviceModule.DD.Device";
        protected const string SafetyDeviceParametersModelPath = "#DEV#Drive$DEV#OB3#DeviceModule.CD.ParameterModel";
        /// <summary>
        /// File name passed to GetFileContent to build the data written to the device.
        /// </summary>
        const string encoderFileName = "CfgSafetyConfigurationVar";
        protected const string SynchronizedYes = "YES";
        private const string SafetyFilePath = @"Proc:/Mod/Conf/C/SFTY/SftyConfig.cfg";
        /// <summary>
        /// Relative attribute path inside the SystemDeviceModule ExtraData model; an AsString of
        /// "YES" is reported to the HMI as online.
        /// </summary>
        private const string SynchronizedParameterPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value";

        public const string ExtraDataPath = @"SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";

        ParametersManager.Valorizations.Model.IModel _safetydeviceParametersModel;
        private ParametersManagerBrick _devicePm;
        private IModel DeviceParameterModel;
        private IDtmParametersManagerPort PmPort;
        DeviceBrick _systemBrick;
        IDeviceBrick deviceBrick;
        /// <summary>
        /// Kept so the same handler can be detached in ReleasePresenter.
        /// </summary>
        protected UInt32EnumAttribute SynchronizedAttribute;

        #endregion Fields

        /// <summary>
        /// This function is used to treat the request from the HMI.
        /// </summary>
        /// <param name="request">UiRequestMessage is used to get the request from HMI</param>
        /// <returns>Returns the message which is sent as response to HMI</returns>
        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            UiResponseMessage message = null;

            // Only a GetInfoRqst for "IsPS3FDT" or "IsOnline", or a PerformActionRqst, gets an
            // answer; set requests, other info ids and other request types return null.
            if (!(request is SetInfoRqst))
            {
                GetInfoRqst asvReq = request as GetInfoRqst;
                if (asvReq != null)
                {
                    if (asvReq.InfoId == "IsPS3FDT" || asvReq.InfoId == "IsOnline")
                    {
                        message = base.GetInfoIdValue(asvReq.InfoId);
                    }
                }
                else
                {
                    PerformActionRqst preq = request as PerformActionRqst;
                    if (preq != null)
                    {
                        message = this.PerformAction(preq.ActionId, preq.Arguments);
                    }
                }

            }
            return message;
        }

        /// <summary>
        /// This function is used to perform action requested by the HMI.
        /// </summary>
        /// <param name="actionId">Represents the action Id.</param>
        /// <param name="arguments">Represents the parameters associated with the particular action.</param>
        private UiResponseMessage PerformAction(string actionId, object arguments)
        {
            PerformActionRspExt actionMessage = new PerformActionRspExt(this.panelId) { Success = false };

            bool ackField = false;

            // Any other action id, or the download while offline, returns Success false and Result
            // false without touching the device.
            if (actionId == "Download_SafetyConfiguration" && this.IsOnline)
            {
                SafetyModuleUtilityClass utility = new SafetyModuleUtilityClass();

                // These four values are refreshed by every GetSafetyConfigurationStatus call. The
                // reads between steps matter because ValidateSafetyConfigurtion and
                // ConfirmSafetyConfigurtion take LastCause and state from the latest read.
                ushort state = 0; ushort LastCause = 0; ushort Configured = 0; bool bChecksum = false;
                utility.GetSafetyConfigurationStatus(deviceBrick, ref state, ref LastCause, ref Configured, ref bChecksum);

                object[] variables = { "111111", "" };
                utility.ConfigureSafetyConfigurtion(this._systemBrick, variables);

                var tempPassword = ProtectionUtilities.GetEncrypetedPassword("111111");
                if (tempPassword != null)
                {
                    // The encrypted bytes are zero-padded into an 8-byte buffer and read as one
                    // UInt64 in machine byte order; for example, a 4-byte result fills the low
                    // half on a little-endian machine. The number is stored as an
                    // invariant-culture decimal string.
                    byte[] temparray = new byte[8];

                    Array.Copy(tempPassword, 0, temparray, 0, tempPassword.Length);
                    ulong tempPassword1 = BitConverter.ToUInt64(temparray, 0);
                    IParameter sService = DeviceParameterModel.GetConfiguration("SafetyModule").GetParameter("SFMPW");
                    // A missing SFMPW parameter skips the write, and the download continues.
                    if (sService != null)
                    {
                        var attribute = sService.GetAttribute("Value");
                        ((IAttribute)attribute).ChangeFromString(this, tempPassword1.ToString(CultureInfo.InvariantCulture));
                    }

                }
                utility.GetSafetyConfigurationStatus(deviceBrick, ref state, ref LastCause, ref Configured, ref bChecksum);
                utility.UnlockSafetyConfigurtion(this._systemBrick);
                utility.GetSafetyConfigurationStatus(deviceBrick, ref state, ref LastCause, ref Configured, ref bChecksum);

                // File content comes from DeviceParameterModel and is written in "w" mode to
                // SafetyFilePath through the system brick's DownloadFile service.
                var fileContent = this.DeviceParameterModel.GetFileContent(encoderFileName, "V1", "");

                FileTransferArgs fileTransferArgs = new FileTransferArgs
                    {
                        FileOpenMode = "w",
                        FilePath = SafetyFilePath,
                        OperationAborted = false,
                        DataToTransfer = fileContent
                    };

                this._systemBrick.ProtocolsManager.ExecuteCommunicationService("DownloadFile", fileTransferArgs);

                // Polls at least once and continues while Configured differs from 3 and fewer than
                // 10000 ms of TickCount have passed since the transfer call returned. For example,
                // after 4200 ms MaxTime is 5800; after 10000 ms it is 0 and the loop ends.
                int time = Environment.TickCount;
                int MaxTime = 0;

                do
                {
                    utility.GetSafetyConfigurationStatus(deviceBrick, ref state, ref LastCause, ref Configured, ref bChecksum);
                    MaxTime = 10000 - (Environment.TickCount - time);
                }
                while (Configured != 3 && MaxTime > 0);

                // A timeout only leaves ackField false; validation and confirmation below still
                // run with the last status values.
                if (Configured == 3)
                {
                    ackField = true;
                }
                utility.ValidateSafetyConfigurtion(this._systemBrick, LastCause, state);
                utility.GetSafetyConfigurationStatus(deviceBrick, ref state, ref LastCause, ref Configured, ref bChecksum);
                utility.ConfirmSafetyConfigurtion(this._systemBrick, LastCause);
                utility.GetSafetyConfigurationStatus(deviceBrick, ref state, ref LastCause, ref Configured, ref bChecksum);
            }

            actionMessage.Result = ackField;

            return actionMessage;
        }


        #region KernelBasedGUIElements
        /// <summary>
        /// Initializes the presenter
        /// </summary>
        /// <param name="id">Represents the panel id</param>
        /// <returns>returns whether HMI initialization is successful</returns>
        public override bool InitializePresenter(string id)
        {
            // panelId is stored even when initialization then fails for lack of a kernel.
            this.panelId = id;
            if (kernel == null)
            {
                return false;
            }

            bool result;
            ParametersManagerBrick deviceConfigDdParameterBrick = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(kernel.DomainId + DeviceModuleElementId);
            string parameterModelPath = kernel.DomainId + DeviceModuleElementId;
            // PmPort and DeviceParameterModel stay null unless the element exists and its port is
            // an IDtmParametersManagerPort; a null model makes initialization return false.
            if (kernel.ElementsProvider.ContainsElement(parameterModelPath))
            {
                PmPort = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(parameterModelPath).parameterManagerPort as IDtmParametersManagerPort;
                if (PmPort != null)
                {
                    DeviceParameterModel = PmPort.GetModel("DeviceParameters");
                }
            }
            this._systemBrick = kernel.ElementsProvider.GetElement<DeviceBrick>(kernel.DomainId + TransferSafetyConfigPanelBusinessPresenter.SystemDeviceBrickPath);
            this.deviceBrick = kernel.ElementsProvider.GetElement<DeviceBrick>(kernel.DomainId + TransferSafetyConfigPanelBusinessPresenter.DeviceBrickPath);
            ParametersManagerBrick safetydeviceParametersBrick = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(kernel.DomainId + SafetyDeviceParametersModelPath);
            this._safetydeviceParametersModel = safetydeviceParametersBrick.GetModel("DeviceParameters");

            var extraDataPath = kernel.DomainId + "#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
            var parameterModelTable = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(extraDataPath);
            // The cast yields null for any other attribute type, and then no SetOnline events are
            // raised.
            SynchronizedAttribute = parameterModelTable.parameterManagerPort.GetAttribute(SynchronizedParameterPath) as UInt32EnumAttribute;
            if (SynchronizedAttribute != null)
            {
                SynchronizedAttribute.ValueChanged += this.SynchronizedAttributeValueChanged;
            }

            if (deviceConfigDdParameterBrick != null && DeviceParameterModel != null)
            {
                this._devicePm = deviceConfigDdParameterBrick;
                result = true;
            }
            else
            {
                result = false;
            }
            // base.InitializePresenter runs only when both the device brick and the device model
            // were found, although the Synchronized subscription above is made either way.
            return result && (base.InitializePresenter(id));
        }

        private void SynchronizedAttributeValueChanged(object sender, IAttribute attribute)
        {
            bool isOnline = false;

            if (attribute != null)
            {
                // A null attribute, or any text other than "YES", is reported as offline.
                isOnline = ((attribute.AsString() == SynchronizedYes));
            }

            this.NotifyHMIEventOccured(new EventInfo(panelId) { InfoId = "SetOnline", Value = isOnline });
        }

        public override bool ReleasePresenter()
        {
            base.ReleasePresenter();
            // Detaching stops SetOnline notifications after release; the null check covers an
            // initialization that found no Synchronized attribute.
            if (SynchronizedAttribute != null)
            {
                SynchronizedAttribute.ValueChanged -= this.SynchronizedAttributeValueChanged;
            }
            return true;
        }
        #endregion KernelBasedGUIElements

    }
}
