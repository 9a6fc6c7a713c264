// Stand-in for the missing device-architecture library: the system device's "LoaderGetProtocolID" service (ExportLoaderData).
namespace RENLAVO.SysDev.Architecture
{
    using ArchitectureLayer.Services;

    /// <summary>
    /// "LoaderGetProtocolID": the transfer mode of the Loader export, the frame's current communication protocol id, or
    /// "OFFLINE" when the frame has named none.
    /// </summary>
    public class LoaderGetProtocolID : SynchronousService
    {
        private readonly SystemDeviceBrick systemDevice;

        public LoaderGetProtocolID(SystemDeviceBrick serviceOwner)
            : base("LoaderGetProtocolID", serviceOwner)
        {
            systemDevice = serviceOwner;
        }

        protected override object[] DoExecute(params object[] arguments)
        {
            string protocol = systemDevice.ExtraDataParametersManager.GetAttribute("MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#CurrentCommProtocol").AsString();
            return new object[] { string.IsNullOrEmpty(protocol) ? "OFFLINE" : protocol };
        }
    }
}
