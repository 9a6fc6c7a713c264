using System;
using System.Collections;
using CommonParameterTemplates;
using DriveTransportServices.DriveTransportTypes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Model;
using RENLAVO.SysDev.Architecture;

namespace CommonDtmShared.DeviceConfigurationCountersImpl
{
    /// <summary>
    /// Keeps the project's copy of the drive's configuration state (DeviceConfigStatePrm of the
    /// "DeviceConfigStateManagement" configuration) in step with the drive after an operation
    /// that changed the drive's configuration (upload, download, parameter write, save, ...).
    /// The configuration state service compares this copy with the drive to show whether project
    /// and drive are synchronised, so after such an operation the copy must hold the drive's new
    /// counters and signature.
    /// </summary>
    public static class DeviceConfigStateCounterUtility
    {
        /// <summary>
        /// Operation after which the configuration state is updated. Every operation is done on
        /// a connected drive; the value says why the update happens. Callers spell Upload two
        /// ways: both are one value.
        /// </summary>
        public enum StateOperation
        {
            /// <summary>A configuration file was created and sent to the drive.</summary>
            Create,

            /// <summary>The drive incremented its counters after receiving data.</summary>
            Increment,

            /// <summary>Parameters were written to the drive.</summary>
            Write,

            /// <summary>A parameter was changed on the drive.</summary>
            Change,

            /// <summary>The drive saved its configuration (parameters or password).</summary>
            Saved,

            /// <summary>The configuration was uploaded from the drive.</summary>
            Upload,

            /// <summary>Same as <see cref="Upload"/>.</summary>
            upload = Upload,

            /// <summary>The configuration was downloaded to the drive.</summary>
            Download,
        }

        /// <summary>Drive object holding the configuration state (counters and state bytes).</summary>
        private const ushort ConfigStatusObject = 2465;

        /// <summary>Drive object holding the configuration signature (16 bytes).</summary>
        private const ushort ConfigSignatureObject = 2466;

        private const string ReadObjectsServiceId = "ReadObjects";

        private const string DeviceParametersModelId = "DeviceParameters";

        private const string DeviceStateManagementConfiguration = "DeviceConfigStateManagement";

        private const string DeviceConfigStateParameterId = "DeviceConfigStatePrm";

        /// <summary>
        /// Length of the state object up to the byte of stored-configuration flags.
        /// </summary>
        private const int MinimumStateLength = 10;

        /// <summary>
        /// Reads the configuration signature of the drive, as dash-separated hex ("0A-1B-...").
        /// Returns an empty string when the drive cannot be read (no brick, no protocol manager,
        /// link in timeout, read failed), so two failed reads compare equal.
        /// </summary>
        public static string GetSignatureFromDrive(IDeviceBrick deviceBrick)
        {
            byte[] signature = ReadObject(deviceBrick, ConfigSignatureObject);
            return signature != null ? BitConverter.ToString(signature) : string.Empty;
        }

        /// <summary>
        /// Reads the drive's configuration counters, state bytes and signature and stores them in
        /// the project's DeviceConfigStatePrm. Returns true when the counters were read and
        /// stored; false (and nothing changed) when the drive cannot be read or the project has
        /// no configuration-state parameter. A signature that cannot be read leaves the stored
        /// signature unchanged.
        /// </summary>
        public static bool UpdateDeviceConfigCounters(IDeviceBrick deviceBrick, StateOperation operation)
        {
            DeviceConfigStateParameters configState = GetConfigStateParameter(deviceBrick);
            if (configState == null)
            {
                return false;
            }

            byte[] state = ReadObject(deviceBrick, ConfigStatusObject);
            if (state == null || state.Length < MinimumStateLength)
            {
                return false;
            }

            ushort resetCounter;
            ushort loadedCounter;
            ushort savedCounter;
            DecodeCounters(state, out resetCounter, out loadedCounter, out savedCounter);

            configState.SetAttributeValue(DeviceConfigStateParameters.ResetCounter, resetCounter.ToString(), true);
            configState.SetAttributeValue(DeviceConfigStateParameters.LoadedCounter, loadedCounter.ToString(), true);
            configState.SetAttributeValue(DeviceConfigStateParameters.SavedCounter, savedCounter.ToString(), true);
            StoreStateBytes(configState, state);

            byte[] signature = ReadObject(deviceBrick, ConfigSignatureObject);
            if (signature != null)
            {
                configState.SetAttributeValue(DeviceConfigStateParameters.ConfigurationSignature, BitConverter.ToString(signature), true);
            }

            return true;
        }

        /// <summary>
        /// Stores the signature of the embedded Ethernet configuration (dash-separated hex, empty
        /// when the drive has no Ethernet configuration) in the project's configuration state, so
        /// that the Ethernet signature check compares the drive against it. Returns true when the
        /// stored value changed. A null parameter does nothing.
        /// </summary>
        public static bool UpdateEthernetSignature(DeviceConfigStateParameters configStateParameter, string ethernetSignature, StateOperation operation)
        {
            if (configStateParameter == null)
            {
                return false;
            }

            return configStateParameter.SetAttributeValue(
                DeviceConfigStateParameters.EmbeddedEthernetSignature,
                ethernetSignature ?? string.Empty,
                true);
        }

        /// <summary>
        /// Reads the drive's configuration state when the drive is connected: the state bytes
        /// (multi-configuration, OEM configuration, active configuration, stored configurations)
        /// are copied into the project, the counters are left as they are (they tell whether
        /// project and drive are synchronised). Returns true when the drive's counters equal the
        /// given ones (0, 0, 0: the drive is still in its factory state); false when they differ
        /// or the drive cannot be read.
        /// </summary>
        public static bool CheckForDeviceConfigurationState(IDeviceBrick deviceBrick, int resetCounter, int loadedCounter, int savedCounter)
        {
            byte[] state = ReadObject(deviceBrick, ConfigStatusObject);
            if (state == null || state.Length < MinimumStateLength)
            {
                return false;
            }

            DeviceConfigStateParameters configState = GetConfigStateParameter(deviceBrick);
            if (configState != null)
            {
                StoreStateBytes(configState, state);
            }

            ushort driveReset;
            ushort driveLoaded;
            ushort driveSaved;
            DecodeCounters(state, out driveReset, out driveLoaded, out driveSaved);

            return driveReset == resetCounter && driveLoaded == loadedCounter && driveSaved == savedCounter;
        }

        /// <summary>
        /// The three counters are big-endian 16-bit words at offsets 0 (reset), 2 (loaded) and
        /// 4 (saved).
        /// </summary>
        private static void DecodeCounters(byte[] state, out ushort resetCounter, out ushort loadedCounter, out ushort savedCounter)
        {
            byte[] counters = new byte[6];
            Array.Copy(state, 0, counters, 0, 6);
            counters = DriveFunctionsUtility.SwapAlternateBytes(counters);
            resetCounter = BitConverter.ToUInt16(counters, 0);
            loadedCounter = BitConverter.ToUInt16(counters, 2);
            savedCounter = BitConverter.ToUInt16(counters, 4);
        }

        /// <summary>
        /// Offset 6: multi-configuration state, 7: OEM configuration state, 8: active
        /// configuration number, 9: stored configurations (bit n set: configuration n stored).
        /// </summary>
        private static void StoreStateBytes(DeviceConfigStateParameters configState, byte[] state)
        {
            configState.SetAttributeValue(DeviceConfigStateParameters.MultiConfCounter, state[6].ToString(), true);
            configState.SetAttributeValue(DeviceConfigStateParameters.OemConfCounter, state[7].ToString(), true);
            configState.SetAttributeValue(DeviceConfigStateParameters.ActiveConfCounter, state[8].ToString(), true);

            BitArray stored = new BitArray(new byte[] { state[9] });
            configState.SetAttributeValue(DeviceConfigStateParameters.Conf1StoredCounter, stored[1].ToString(), true);
            configState.SetAttributeValue(DeviceConfigStateParameters.Conf2StoredCounter, stored[2].ToString(), true);
            configState.SetAttributeValue(DeviceConfigStateParameters.Conf3StoredCounter, stored[3].ToString(), true);
        }

        private static DeviceConfigStateParameters GetConfigStateParameter(IDeviceBrick deviceBrick)
        {
            if (deviceBrick == null || deviceBrick.ParametersManager == null)
            {
                return null;
            }

            IModel model = deviceBrick.ParametersManager.GetModel(DeviceParametersModelId);
            if (model == null)
            {
                return null;
            }

            IConfiguration configuration = model.GetConfiguration(DeviceStateManagementConfiguration);
            if (configuration == null)
            {
                return null;
            }

            return configuration.GetParameter(DeviceConfigStateParameterId) as DeviceConfigStateParameters;
        }

        /// <summary>
        /// Value of one drive object, or null when the drive cannot be read.
        /// </summary>
        private static byte[] ReadObject(IDeviceBrick deviceBrick, ushort objectId)
        {
            if (deviceBrick == null || deviceBrick.ProtocolsManager == null || deviceBrick.ProtocolsManager.IsInTimeout())
            {
                return null;
            }

            object[] reply = deviceBrick.ProtocolsManager.ExecuteCommunicationService(ReadObjectsServiceId, objectId);
            if (reply == null || reply.Length < 2 || !(reply[0] is bool) || !(bool)reply[0])
            {
                return null;
            }

            ReadObjectResult[] results = reply[1] as ReadObjectResult[];
            if (results == null || results.Length == 0)
            {
                return null;
            }

            return results[0].value;
        }
    }
}
