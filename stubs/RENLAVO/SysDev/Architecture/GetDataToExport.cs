// Stand-in for the missing device-architecture library: the system device's "GetDataToExport" service (ExportGraphicalTerminalData, ExportLoaderData).
namespace RENLAVO.SysDev.Architecture
{
    using global::System;
    using global::System.IO;
    using ArchitectureLayer.Services;
    using CommonDtmServices.ImportExport;
    using Ionic.Zip;
    using RENLAVO.SysDev.System;

    /// <summary>
    /// "GetDataToExport": runs the product's configuration package export (the ExportDtmDataService registered on the
    /// system device) and answers { success, package, "GraphicalTerminal" }, the form Export encodes; called by the
    /// Loader export (ExportLoaderData), it answers the package as the loader's { DeviceStructure } of the drive.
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
            if (systemDevice.IsExecutingSynchronousService("ExportLoaderData"))
            {
                return new object[] { LoaderStructure(package) };
            }
            return new object[] { package != null, package ?? new byte[0], "GraphicalTerminal" };
        }

        /// <summary>The drive's device node: the compatibility file, then one configuration slot per folder of the package (file data in hex).</summary>
        private DeviceStructure LoaderStructure(byte[] package)
        {
            DeviceStructure drive = new DeviceStructure("0", null);
            foreach (IDeviceBrick device in systemDevice.SubDevices.Values)
            {
                drive.DeviceID = device.DeviceId;
                break;
            }
            using (ZipFile zip = package == null ? new ZipFile() : ZipFile.Read(new MemoryStream(package)))
            {
                foreach (ZipEntry entry in zip)
                {
                    MemoryStream content = new MemoryStream();
                    entry.Extract(content);
                    string data = BitConverter.ToString(content.ToArray()).Replace("-", string.Empty);
                    int slash = entry.FileName.LastIndexOf('/');
                    string folder = slash < 0 ? string.Empty : entry.FileName.Substring(0, slash);
                    if (entry.FileName == "PrdConfigPackCompat.cfg")
                    {
                        drive.CompatibilityData = data;
                        continue;
                    }
                    LoaderConfigWrapper slot = drive.Configuration.Find(c => c.ConfigName == folder);
                    if (slot == null)
                    {
                        slot = new LoaderConfigWrapper { ConfigName = folder };
                        drive.Configuration.Add(slot);
                    }
                    slot.ConfigFiles[entry.FileName.Substring(slash + 1)] = data;
                }
            }
            return drive;
        }
    }
}
