namespace RENLAVO.SysDev.System
{
    using global::System.Collections.Generic;

    /// <summary>
    /// Internal structure used in the loader export: one device of the topology with its slot,
    /// its id, its compatibility data, its configurations (each with its files) and its
    /// sub-devices. The "GetDataToExport" service of a device answers one of these.
    /// </summary>
    public class DeviceStructure
    {
        /// <summary>
        /// The configurations of the device.
        /// </summary>
        private List<LoaderConfigWrapper> configuration = new List<LoaderConfigWrapper>();

        /// <summary>
        /// The sub-devices (e.g. option boards) of the device.
        /// </summary>
        private List<DeviceStructure> subDevices = new List<DeviceStructure>();

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceStructure"/> class.
        /// </summary>
        public DeviceStructure()
        {
            this.Slot = string.Empty;
            this.DeviceID = string.Empty;
            this.CompatibilityData = string.Empty;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceStructure"/> class.
        /// </summary>
        /// <param name="slot">The slot of the device.</param>
        /// <param name="deviceId">The id of the device.</param>
        public DeviceStructure(string slot, string deviceId)
            : this()
        {
            this.Slot = slot ?? string.Empty;
            this.DeviceID = deviceId ?? string.Empty;
        }

        /// <summary>
        /// Gets or sets the slot of the device.
        /// </summary>
        public string Slot { get; set; }

        /// <summary>
        /// Gets or sets the id of the device.
        /// </summary>
        public string DeviceID { get; set; }

        /// <summary>
        /// Gets or sets the compatibility data (catalogue index) of the device.
        /// </summary>
        public string CompatibilityData { get; set; }

        /// <summary>
        /// Gets or sets the configurations of the device.
        /// </summary>
        public List<LoaderConfigWrapper> Configuration
        {
            get { return this.configuration; }
            set { this.configuration = value ?? new List<LoaderConfigWrapper>(); }
        }

        /// <summary>
        /// Gets or sets the sub-devices of the device.
        /// </summary>
        public List<DeviceStructure> SubDevices
        {
            get { return this.subDevices; }
            set { this.subDevices = value ?? new List<DeviceStructure>(); }
        }
    }
}
