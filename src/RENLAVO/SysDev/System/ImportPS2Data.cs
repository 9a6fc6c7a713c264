namespace RENLAVO.SysDev.System
{
    using ArchitectureLayer.Architecture.Attributes;
    using ArchitectureLayer.Services;
    using RENLAVO.SysDev.Architecture;

    /// <summary>
    /// Service whose role is to simulate the FDT Service Import Project.
    /// </summary>
    [DefaultService(true)]
    public class ImportPS2Data : SynchronousService
    {
        /// <summary>
        /// PS2 Import Set Topology Parameter ID.
        /// </summary>
        private const string _PS2ImportSetTopology = "PS2ImportSetTopology";

        /// <summary>
        /// PS2 Import Configure Devices Parameter ID.
        /// </summary>
        private const string _PS2ImportConfigureDevices = "PS2ImportConfigureDevices";

        /// <summary>
        /// Service ID
        /// </summary>
        public const string _ServiceId = "ImportPS2Data";

        /// <summary>
        /// System device.
        /// </summary>
        private readonly SystemDeviceBrick systemDevice;

        /// <summary>
        /// Initializes a new instance of the <see cref="ImportPS2Data"/> class.
        /// </summary>
        /// <param name="serviceOwner">Owner of the service.</param>
        public ImportPS2Data(SystemDeviceBrick serviceOwner)
            : base(_ServiceId, serviceOwner)
        {
            systemDevice = serviceOwner;
        }

        /// <summary>
        /// Imports PS2 project.
        /// First get the topology and then configure the devices.
        /// </summary>
        /// <param name="arguments">Array containg the data to set in string format.</param>
        /// <returns>Array containg the success or the failure of the service.</returns>
        protected override object[] DoExecute(params object[] arguments)
        {
            // The topology is put in edit mode before it is set from the file and applied only
            // when that step succeeds. A failed topology import therefore never reaches device
            // configuration, and false is returned.
            bool result = true;
            systemDevice.PrepareForEditTopology(true);
            // The first argument must be present; a missing array element throws, while a
            // non-string value gives a null file name that is passed on to both device services
            // unchanged.
            string fileName = arguments[0] as string;
            result = SetTopologyPM(fileName);

            if (result == true)
            {
                systemDevice.ApplyTopology(true);
                // The same file name feeds both the topology step and the device configuration
                // step; the service result is the first element of the device service reply cast
                // to bool.
                result = (bool)systemDevice.ExecuteSynchronousDeviceService(_PS2ImportConfigureDevices, new object[] { fileName })[0];
            }

            return new object[] { result };
        }

        /// <summary>
        /// Runs only the topology part of the import and returns the device service's bool verdict.
        /// </summary>
        public bool SetTopologyPM(string data)
        {
            return (bool)systemDevice.ExecuteSynchronousDeviceService(_PS2ImportSetTopology, new object[] { data })[0];
        }
    }
}
