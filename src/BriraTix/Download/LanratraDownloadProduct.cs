/*
 * Runs a download to the owner's sub-devices through their "DownloadDevice" service, with user
 * messages around it. BeforeRun shows a download warning, either as a dialog box or as a warning
 * notification, chosen by the tool identification attribute. OnRun initialises and executes the
 * service on each sub-device and folds the answers into TranferSuceeded. AfterRun ends the service
 * on the sub-devices it touched, announces a successful transfer, and returns the flag. BeforeRun
 * has to run first because it sets systemDeviceBrick, which the lazy ProcessParameterModAttr
 * getter dereferences.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using DD.FM;
using RENLAVO.SysDev.Architecture;
using BriraTix.Properties;
using ParametersManager.Valorizations.Attributes;
using RENLAVO.SysDev.System;


namespace BriraTix.Download
{
    /// <summary>
    /// Service driving a download to every sub-device of the system device; AfterRun reports success
    /// only when no sub-device that returns a value reported a failure.
    /// </summary>
    [DefaultService(true)]
    public class LanratraDownloadProduct : AsynchronousService
    {

        #region Constants

        private const string DownloadDriveServiceId = "DownloadDevice";
        private const string DownloadSystemServiceId = "DownloadSystem";

        /// <summary>
        /// Cache for ProcessParameterModAttr; a null lookup is not stored, so the lookup repeats on
        /// the next read.
        /// </summary>
        private IAttribute processParameterModAttr = null;

        private const string FdtToolIdentificationPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#FdtToolIdentification|ATB#Name";
        private const string ProcessParameterModifiedAttributePath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#ProcessParameterModified";

        #endregion Constants

        #region attributes

        protected bool TranferSuceeded;
        protected readonly IDeviceBrick systemDevice;
        private IDeviceBrick currentDevice;
        /// <summary>
        /// Sub-devices whose initialisation succeeded in the current run; the list is cleared at
        /// the start of each LaunchTransfer.
        /// </summary>
        private readonly List<IDeviceBrick> initialisedDevices = new List<IDeviceBrick>();
        private SystemDeviceBrick systemDeviceBrick = null;

        #endregion attributes

        #region Constructors

        public LanratraDownloadProduct(IDeviceBrick serviceOwner)
            : base(DownloadSystemServiceId, serviceOwner)
        {
            systemDevice = serviceOwner;
        }

        #endregion Constructors

        #region Service methods

        public override bool BeforeRun(params object[] arguments)
        {
            systemDeviceBrick = this.systemDevice as SystemDeviceBrick;

            // Default warning text, replaced by the offline-build variant when the
            // process-parameter-modified attribute is true.
            string answer = Resources.Message_Download_Warning;
            if(systemDeviceBrick != null && !systemDeviceBrick.IsPS3FDT())
            {
                // Read only inside this branch, where systemDeviceBrick is known to be non-null,
                // because the property getter dereferences it.
                if(this.ProcessParameterModAttr != null && this.ProcessParameterModAttr.AsBoolean())
                {
                    answer = Resources.Message_Download_Warning_Offline_Build;
                }

                IAttribute check = systemDeviceBrick.ExtraDataParametersManager.GetAttribute(FdtToolIdentificationPath);
                // A missing attribute, or a name containing "Unity", sends the text as a WARNING
                // notification instead of a dialog box.
                if (check != null && !check.AsString().Contains("Unity"))
                {
                    MsgConf conf = new MsgConf(MsgIco.IcoQuestion, MsgStyle.StyleClassicMessageBox, MsgBt.BtnYesNo, Resources.Message_Title_Download_Status);

                    List<string> dialogbuttonsLabel = new List<string>() { answer };
                    
                    systemDeviceBrick.FunctionManager.DisplayMessageDialogBox(conf, dialogbuttonsLabel);
                }
                else
                {
                    this.kernel.ServicesManager.NotifyError(ErrorLevel.WARNING, answer);
                }
            }

            // BeforeRun returns true on every path, so the warning never blocks the run.
            return true;
        }

        protected override void OnRun(params object[] arguments)
        {
            LaunchTransfer();
        }

        #endregion Service methods

        #region Execute

        private void LaunchTransfer()
        {
            TranferSuceeded = false;
            bool anyFailed = false;
            initialisedDevices.Clear();

            if (systemDevice != null && systemDevice.SubDevices != null && systemDevice.SubDevices.Count > 0)
            {
                foreach (IDeviceBrick systemSubDevice in systemDevice.SubDevices.Values)
                {
                    // Remembered for AfterRun, which ends the service on this last
                    // sub-device and on every sub-device where it was initialised.
                    this.currentDevice = systemSubDevice;

                    if (systemSubDevice.SynchronousServiceExists(DownloadDriveServiceId))
                    {
                        // A failed initialisation skips the sub-device without touching the
                        // result.
                        if (systemSubDevice.InitSynchronousDeviceService(DownloadDriveServiceId, null))
                        {
                            initialisedDevices.Add(systemSubDevice);
                            object[] result = systemSubDevice.ExecuteSynchronousDeviceService(DownloadDriveServiceId, null);
                            if(result != null && result.Length > 0)
                            {
                                // A failure on any sub-device is kept, even if a later one
                                // succeeds. Throws if result[0] is not a bool.
                                anyFailed |= !(bool) result[0];
                                // Example: sub-devices answering [true], [false], [true] leave
                                // TranferSuceeded false. If no sub-device returns a non-empty
                                // answer, the flag stays at the false set above.
                                TranferSuceeded = !anyFailed;
                            }
                        }
                    }
                }
            }
        }

        #endregion Execute

        #region Service methods

        public override object[] AfterRun(bool interupted, params object[] arguments)
        {
            if (this.currentDevice != null )
            {
                currentDevice.EndSynchronousDeviceService(DownloadDriveServiceId, null);
            }
            foreach (IDeviceBrick initialisedDevice in initialisedDevices)
            {
                // Skips the device already ended above, so no initialised device is ended twice.
                if (initialisedDevice != this.currentDevice)
                {
                    initialisedDevice.EndSynchronousDeviceService(DownloadDriveServiceId, null);
                }
            }

            // A success message appears only for a successful transfer on a SystemDeviceBrick that
            // is not PS3FDT; a failure produces no message here.
            if (TranferSuceeded && systemDeviceBrick != null && !systemDeviceBrick.IsPS3FDT())
            {
                IAttribute check = systemDeviceBrick.ExtraDataParametersManager.GetAttribute(FdtToolIdentificationPath);
                if (check != null && !check.AsString().Contains("Unity"))
                {
                    // Uses the same dialog-or-notification choice as BeforeRun, with an
                    // information icon; the notification is sent with ErrorLevel.EMPTY.
                    MsgConf conf = new MsgConf(MsgIco.IcoInformation, MsgStyle.StyleClassicMessageBox, MsgBt.BtnYesNo, Resources.Message_Title_Download_Status);
                    List<string> dialogbuttonsLabel = new List<string>() { Resources.MESSAGE_DOWNLOAD_SUCCESSFULL };

                    systemDeviceBrick.FunctionManager.DisplayMessageDialogBox(conf, dialogbuttonsLabel);
                }
                else
                {
                    this.kernel.ServicesManager.NotifyError(ErrorLevel.EMPTY, Resources.MESSAGE_DOWNLOAD_SUCCESSFULL);
                }
            }
            return new object[] { TranferSuceeded };
        }
        #endregion Service methods

        #region Properties

        /// <summary>
        /// Looked up lazily from the extra-data parameter manager and reused by later runs of this
        /// instance once it is found.
        /// </summary>
        private IAttribute ProcessParameterModAttr
        {
            get
            {
                if (processParameterModAttr == null)
                {
                    processParameterModAttr = systemDeviceBrick.ExtraDataParametersManager.GetAttribute(ProcessParameterModifiedAttributePath) ;
                }
                return processParameterModAttr;
            }
        }

        #endregion
    }
}
