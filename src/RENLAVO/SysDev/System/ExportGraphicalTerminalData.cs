namespace RENLAVO.SysDev.System
{
    using ArchitectureLayer.Architecture;
    using ArchitectureLayer.Architecture.Attributes;
    using ArchitectureLayer.Services;
    using RENLAVO.SysDev.Architecture;
    using ParametersManager.Valorizations.Attributes;

    /// <summary>
    /// Service to export data device acknowledged to PS3 GTT
    /// </summary>
    [DefaultService(true)]
    public class ExportGraphicalTerminalData : SynchronousService
    {
        private const string _ServiceID = "ExportGraphicalTerminalData";

        private const string _GetExportData = "GetDataToExport";

        /// <summary>
        /// System device
        /// </summary>
        private readonly IDeviceBrick systemDevice;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExportGraphicalTerminalData"/> class.
        /// </summary>
        /// <param name="serviceOwner">The service owner.</param>
        public ExportGraphicalTerminalData(IArchitectureElement serviceOwner)
            : base(_ServiceID, (IServiceOwner)serviceOwner)
        {
            // The direct cast throws at construction if the owner is not an IDeviceBrick.
            this.systemDevice = (IDeviceBrick)serviceOwner;
        }

        /// <summary>
        /// Execute service
        /// </summary>
        /// <param name="arguments"></param>
        /// <returns></returns>
        protected override object[] DoExecute(params object[] arguments)
        {
            // Forwards the request to the device's own GetDataToExport service and returns its
            // result unchanged.
            return this.systemDevice.ExecuteSynchronousDeviceService(_GetExportData);
        }
    }
}
