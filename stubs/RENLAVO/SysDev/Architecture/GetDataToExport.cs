// Stand-in for the missing device-architecture library: the system device's "GetDataToExport" service (038 ExportGraphicalTerminalData).
namespace RENLAVO.SysDev.Architecture
{
    using ArchitectureLayer.Services;
    using CommonDtmServices.ImportExport;

    /// <summary>
    /// "GetDataToExport": runs the product's configuration package export (the ExportDtmDataService registered on the
    /// system device) and answers { success, package, "GraphicalTerminal" }, the form 038 Export encodes.
    /// </summary>
    public class GetDataToExport : SynchronousService
    {
        private readonly SystemDeviceBrick systemDevice;

        public GetDataToExport(SystemDeviceBrick serviceOwner)
            : base("GetDataToExport", serviceOwner)
        {
            systemDevice = serviceOwner;
        }

        protected override object[] DoExecute(params object[] arguments)
        {
            byte[] package = null;
            foreach (Service service in systemDevice.GetServices())
            {
                if (service is ExportDtmDataService)
                {
                    object[] result = systemDevice.ExecuteSynchronousDeviceService(service.Id);
                    package = result != null && result.Length > 0 ? result[0] as byte[] : null;
                    break;
                }
            }
            return new object[] { package != null, package ?? new byte[0], "GraphicalTerminal" };
        }
    }
}
