/*
 * Handles an upload request by reading the invokeId attribute from an UploadArgs XML argument,
 * starting the asynchronous upload service on the system device with that id, and replying with an
 * UploadRet XML element. The id travels from DecodeParameters to ExecuteService through the
 * invokeId field. The reply only reports that the launch was requested and does not wait for the
 * upload to finish.
 */
using System.Text;
using System.Xml;
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using Tools.Xml;

namespace RENLAVO.SysDev.System
{
    [DefaultService(false)]
    class UploadService : InputService, IAsynchronousServiceLauncher
    {
        #region Attributes
        readonly Architecture.SystemDeviceBrick systemDevice;
        const string CONNECT_ACTION = "ConnectToDevice";
        const string CREATE_ONLINE_ACTION = "CreateProjectOnlineAction";
        string invokeId;
        #endregion


        public UploadService(Architecture.SystemDeviceBrick serviceOwner)
            : base(Services.Upload, serviceOwner)
        {
            this.systemDevice = (Architecture.SystemDeviceBrick)serviceOwner;
        }

        #region Protected methods
        protected override object[] DecodeParameters(object[] parameters)
        {
            // parameters[0] must be the XML request string; the reader is then moved to the
            // UploadArgs element.
            XmlReader reader = Reading.CreateXmlReader((string)parameters[0], true, true, true);
            Reading.ReadToMandatoryElement(reader, "UploadArgs");

            // XmlReader.GetAttribute returns null when the attribute is absent, and that null is
            // passed on as the id.
            this.invokeId = reader.GetAttribute("invokeId");

            return new object[] { };
        }


        protected override object[] ExecuteService(object[] parameters)
        {
            bool result = false;

            this.systemDevice.extraDataParametersManager.GetAttribute("MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value");
            // Clears the protocol timeout flag before the new upload starts.
            this.systemDevice.ProtocolManager.SetTimeoutFlag(false);
            // UploadServiceAsync.BeforeRun reads this id as arguments[0] and echoes it in its
            // OnUploadFinished event.
            this.systemDevice.ExecuteAsynchronousDeviceService(Services.UploadServiceAsync, this, this.invokeId);

            // Set to true whatever the launch call returned, so the reply always says started.
            result = true;
            return new object[] { result };
        }


        protected override object[] EncodeResult(object[] parameters)
        {
            bool result = (bool)parameters[0];

            StringBuilder builder = new StringBuilder();
            XmlWriter writer = Tools.Xml.Writing.CreateXmlWriter(true, true, builder);
            Writing.StartBuffer(writer, "UploadRet", null);
            // bool.ToString writes "True" or "False".
            writer.WriteAttributeString("started", result.ToString());
            Writing.CloseBuffer(writer);

            return new object[] { builder.ToString() };
        }
        #endregion


        #region IAsynchronousServiceLauncher Members
        public void NotifyAsynchronousServiceExecutionFinished(string serviceId, IServiceOwner owner, object[] result)
        {
        }
        #endregion
    }
}
