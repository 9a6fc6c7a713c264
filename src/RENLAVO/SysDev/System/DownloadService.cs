/*
 * Handles a download request in the three InputService steps. It decodes the invoke id from the
 * request XML, starts DownloadServiceAsync with it after clearing the protocol timeout flag, and
 * encodes a DownloadRet reply.
 */
using System.Text;
using System.Xml;
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using Tools.Xml;

namespace RENLAVO.SysDev.System
{
    /// <summary>
    /// Entry point for a download request: it reads the invoke id and hands the work to
    /// DownloadServiceAsync, so its reply means "started"; the end comes as OnDownloadFinished.
    /// </summary>
    [DefaultService(false)]
    class DownloadService : InputService, IAsynchronousServiceLauncher
    {
        readonly Architecture.SystemDeviceBrick systemDevice;
        /// <summary>
        /// Written by DecodeParameters and read by ExecuteService, so decoding must run before
        /// execution for the right id to be passed on.
        /// </summary>
        string invokeId;

        public DownloadService(Architecture.SystemDeviceBrick serviceOwner)
            : base(Services.Download, serviceOwner)
        {
            this.systemDevice = serviceOwner;
        }

        protected override object[] DecodeParameters(object[] parameters)
        {
            // parameters[0] must be the XML request string. A DownloadArgs element is mandatory,
            // while a missing invokeId attribute leaves the field null.
            XmlReader reader = Reading.CreateXmlReader((string)parameters[0], true, true, true);
            Reading.ReadToMandatoryElement(reader, "DownloadArgs");
            this.invokeId = reader.GetAttribute("invokeId");
            // Returns no parameters, because the only value travels through the invokeId field.
            return new object[] { };
        }

        protected override object[] ExecuteService(object[] parameters)
        {
            this.systemDevice.ProtocolManager.SetTimeoutFlag(false);
            this.systemDevice.ExecuteAsynchronousDeviceService(DownloadServiceAsync.SERVICE_ID, this, this.invokeId);
            // Always reports true, whether or not the asynchronous launch succeeds.
            return new object[] { true };
        }

        protected override object[] EncodeResult(object[] parameters)
        {
            StringBuilder builder = new StringBuilder();
            XmlWriter writer = Writing.CreateXmlWriter(true, true, builder);
            Writing.StartBuffer(writer, "DownloadRet", null);
            // The value is written with ToString, so a true result appears as started="True".
            writer.WriteAttributeString("started", parameters[0].ToString());
            Writing.CloseBuffer(writer);
            return new object[] { builder.ToString() };
        }

        /// <summary>
        /// Completion is ignored here; the request has already been answered.
        /// </summary>
        public void NotifyAsynchronousServiceExecutionFinished(string serviceId, IServiceOwner owner, object[] result)
        {
        }
    }
}
