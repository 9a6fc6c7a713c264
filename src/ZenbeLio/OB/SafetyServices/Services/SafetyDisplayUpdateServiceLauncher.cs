using ArchitectureLayer.Services;
using FMP.FileTransfert;

namespace ZenbeLio.OB.SafetyServices.Services
{
    /// <summary>
    /// Reads the safety file back from the drive and hands it to the safety board's model, whose display encoder
    /// turns its I/O assignments into the display's SIOParams (run after an upload, a download or a refresh).
    /// </summary>
    public class SafetyDisplayUpdateServiceLauncher : SynchronousService
    {
        private const string SafetyFilePath = @"Proc:/Mod/Conf/C/SFTY/SftyConfig.cfg";

        private readonly RENLAVO.SysDev.Architecture.IDeviceBrick _currentDevice;

        public SafetyDisplayUpdateServiceLauncher(IServiceOwner serviceOwner)
            : base("SafetyDisplayUpdateServiceLauncher", serviceOwner)
        {
            _currentDevice = (RENLAVO.SysDev.Architecture.IDeviceBrick)serviceOwner;
        }

        protected override object[] DoExecute(params object[] arguments)
        {
            var protocols = _currentDevice.ParentDevice?.ProtocolsManager;
            object[] read = protocols == null || protocols.IsInTimeout() ? null
                : protocols.ExecuteCommunicationService("UploadFile", new FileTransferArgs { FileOpenMode = "r", FilePath = SafetyFilePath });
            bool done = read != null && read.Length > 1 && true.Equals(read[0]) && read[1] is byte[];
            if (done)
            {
                done = _currentDevice.ParametersManager.GetModel("DeviceParameters")
                    .SetFileContent("CfgSafetyConfigurationVar", "V1", (byte[])read[1], string.Empty, string.Empty);
            }
            return new object[] { done };
        }
    }
}
