/*
 * Reports three values about the connected drive: protocol version, product type and registration
 * status. DoExecute first reads two drive parameters through the protocols manager's
 * "ReadParamsNonCons" service. Only when that read succeeds and the version is an APMFamily value
 * does it upload the registration file and parse its first line into a DeviceStatusDrive. Parsing
 * also pushes the status, and optional text lines, into two attributes of the extra-data parameter
 * model that the constructor resolves, so that model must be found for the file to be read at all.
 * The result is always a three-element array: version, product type, status.
 */
using System;
using System.Linq;
using System.Text;
using ArchitectureLayer;
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using RENLAVO.SysDev.Architecture;
using ParametersManager;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ProtocolsManager;
using DD.ProtMgr.Architecture;
using CommonDtmShared.PanelBuilder;
using DriveTransportServices.DriveTransportTypes;

namespace BelroRa.Connect
{
    /// <summary>
    /// Service that reads the protocol version and the product type of the drive and the device registration status.
    /// </summary>
    public class CheckDeviceStatusService : SynchronousService
    {
        #region Private Const Fields

        /// <summary>
        /// Id passed to the SynchronousService base constructor.
        /// </summary>
        private const string SERVICE_ID = "CheckDeviceStatusService";

        private const string EXTRADATAPM = "LANRATRA#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
        /// <summary>
        /// Path handed to the "UploadFile" communication service. The file's lines are separated by
        /// "\r\n", and its first line must hold DeviceStatus§ followed by a DeviceStatusDrive
        /// member name.
        /// </summary>
        private const string RegistrationFilePath = "Service:/Registration.txt";
        /// <summary>
        /// Sent second in the read request, so its result is the second element of the reply array.
        /// </summary>
        private const ushort prtMbAddress = 3009;
        /// <summary>
        /// Sent first in the read request, so its result is the first element of the reply array.
        /// </summary>
        private const ushort pwtMbAddress = 2031;
        private const string DeviceStatusPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#DeviceStatusPanelBuilder";
        private const string DeviceRegistrationStatus = "DeviceStatus";
        private const string RegistrationTextDataPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#RegistrationTxtData";
        #endregion



        #region Private Readonly Fields
        /// <summary>
        /// Re-resolved on each registration-file read; when it is null no upload is attempted and
        /// Default is returned.
        /// </summary>
        private IAttribute DeviceStatusAttrib = null;
        private IAttribute RegistrationTextData = null;

        private readonly IDeviceBrick deviceBrick;
        private ParametersManagerBrick environmentPM;
        private IProtocolsManagerPort protocolsManager;

        #endregion

        #region Constructor
        /// <summary>
        /// Constructor used to instantiate a service.
        /// </summary>
        /// <param name="serviceOwner">A brick in the device architecture.</param>
        public CheckDeviceStatusService(IServiceOwner serviceOwner)
            : base(SERVICE_ID, serviceOwner)
        {
            // serviceOwner is treated as a device brick; the protocols manager and kernel are both
            // taken from it.
            deviceBrick = (serviceOwner as IDeviceBrick);
            protocolsManager = deviceBrick?.ProtocolsManager;
            this.kernel = deviceBrick.Kernel;
            if (this.kernel != null && this.kernel.ElementsProvider != null)
            {
                // Stays null if the kernel or its element provider is missing, which later makes
                // both attributes null and skips the file read.
                this.environmentPM = this.kernel.ElementsProvider.GetElement<ParametersManagerBrick>(EXTRADATAPM);
            }
        }
        #endregion





        #region Protected Methods
        /// <summary>
        /// Follows ParentDevice links upward and returns the topmost device; a device whose parent
        /// is itself also ends the walk, so a self-loop cannot spin forever.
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
        protected override object[] DoExecute(params object[] arguments)
        {
            // Fallback values returned when the drive cannot be read: version -1, product type
            // 2048, status Default.
            DeviceStatusDrive deviceStatus = DeviceStatusDrive.Default;
            int driveProductType = 2048;
            int driveProtocoleVersion = -1;

            ReadParamResult[] readProtocolVersion = ReadPwtAndPrtFromDrive();
            if (readProtocolVersion != null && readProtocolVersion.Length > 1)
            {
                // int.TryParse writes 0 to its output when parsing fails, so a non-numeric reply
                // yields 0 here rather than the fallback values.
                int.TryParse(readProtocolVersion[0].value.ToString(), out driveProtocoleVersion);
                int.TryParse(readProtocolVersion[1].value.ToString(), out driveProductType);

                // Only protocol versions that match an APMFamily member lead to the registration
                // file being read; any other version keeps status Default.
                if (Enum.IsDefined(typeof(APMFamily), driveProtocoleVersion))
                {
                    deviceStatus = GetDeviceStatusFromRegistrationFile();
                }
            }

            return new object[] { driveProtocoleVersion, driveProductType, deviceStatus };
        }

        public ReadParamResult[] ReadPwtAndPrtFromDrive()
        {
            // No request is sent while the protocols manager reports a timeout. Null is then
            // returned, as it is for any reply that is not exactly [true, results].
            if (protocolsManager != null && !protocolsManager.IsInTimeout())
            {
                object[] rep = deviceBrick.ProtocolsManager.ExecuteCommunicationService("ReadParamsNonCons", new object[] { pwtMbAddress, prtMbAddress });
                // A valid reply has two elements: a true success flag, then the ReadParamResult
                // array.
                if (rep != null && rep.Length == 2 && rep[0] is bool && ((bool)rep[0]))
                {
                    return rep[1] as ReadParamResult[];
                }
            }
            return null;
        }

        private DeviceStatusDrive GetDeviceStatusFromRegistrationFile()
        {
            DeviceStatusDrive status = DeviceStatusDrive.Default;
            var args = new FMP.FileTransfert.FileTransferArgs()
            {
                FileOpenMode = "r",
                FilePath = RegistrationFilePath,
                OperationAborted = false
            };

            object[] read = null;

            // Both attributes are looked up fresh on every call through the extra-data parameter
            // manager; either may be null.
            DeviceStatusAttrib = environmentPM?.parameterManagerPort?.GetAttribute(DeviceStatusPath);
            RegistrationTextData = environmentPM?.parameterManagerPort?.GetAttribute(RegistrationTextDataPath);

            // Set only once a status parsed from the file has been stored, so the fallback at the
            // end does not overwrite it.
            bool alreadyConfigured = false;
            if (DeviceStatusAttrib != null)
            {
                // uploads the file
                if (protocolsManager != null && !protocolsManager.IsInTimeout())
                {
                    read = protocolsManager.ExecuteCommunicationService("UploadFile",
                    new object[] { args });
                }
                // The reply is expected as [success flag, file bytes, ...]; a reply with fewer
                // than three elements is treated as no file.
                if (read != null && read.Length > 2)
                {
                    bool canRead = false;
                    // The flag is parsed from its string form, so a boxed bool true and the text
                    // "True" both count as success.
                    bool.TryParse(read[0].ToString(), out canRead);
                    if (canRead)
                    {
                        var buffer = read[1] as byte[];
                        var text = Encoding.UTF8.GetString(buffer);
                        if (!string.IsNullOrEmpty(text))
                        {
                            // Splitting only on "\r\n" means a file with bare "\n" endings is seen
                            // as a single line.
                            var valuesByLine = text.Split(new string[] { "\r\n" }, StringSplitOptions.None);
                            if (valuesByLine.Length > 0)
                            {
                                var deviceStatusLine = valuesByLine[0];
                                if (!string.IsNullOrEmpty(deviceStatusLine))
                                {
                                    var keyValue = deviceStatusLine.Split('§');
                                    // Example: a first line "DeviceStatus§X" is accepted only if X
                                    // exactly matches, case included, the name of a
                                    // DeviceStatusDrive member. Any further '§' fields after the
                                    // value are ignored.
                                    if (keyValue.Length > 1
                                        && !string.IsNullOrEmpty(keyValue[0])
                                            && keyValue[0].Equals(DeviceRegistrationStatus, StringComparison.InvariantCulture)
                                            && !string.IsNullOrEmpty(keyValue[1])
                                                && Enum.IsDefined(typeof(DeviceStatusDrive), keyValue[1]))
                                    {
                                        // The attribute receives the raw text value before it is
                                        // parsed into the enum.
                                        DeviceStatusAttrib.ChangeFrom(this, keyValue[1], true);
                                        try
                                        {
                                            status = (DeviceStatusDrive)Enum.Parse(typeof(DeviceStatusDrive), keyValue[1]);
                                            alreadyConfigured = true;
                                        }
                                        catch
                                        {
                                            alreadyConfigured = false;
                                        }

                                        if(valuesByLine.Length > 4)
                                        {
                                            StringBuilder builder = new StringBuilder(valuesByLine[2] + Environment.NewLine + valuesByLine[4]);
                                            if (valuesByLine.Length > 6 && valuesByLine[5].Equals("BUOData", StringComparison.InvariantCulture))
                                            {
                                                builder.Append(Environment.NewLine + valuesByLine[6]);
                                            }
                                            RegistrationTextData?.ChangeFrom(this,
                                                 !string.IsNullOrEmpty(builder.ToString())
                                                         ? builder.ToString() : string.Empty, true);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // serialized value in default file not in a proper format
                if (!alreadyConfigured)
                {
                    // When the file was absent, unreadable or malformed, the attribute is reset to
                    // status, which is still Default at this point.
                    DeviceStatusAttrib.ChangeFrom(this, status, true);
                }
            }
            // Default unless a valid status line was parsed.
            return status;
        }

        
        #endregion
    }
}
