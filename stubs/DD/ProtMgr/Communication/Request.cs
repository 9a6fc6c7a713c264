// Stand-in for the missing framework's protocols manager: Request, the base of every request a protocol registers.
using ArchitectureLayer.Architecture;

namespace DD.ProtMgr.Communication
{
    /// <summary>
    /// A request a protocol knows by its id (e.g. "ReadParamsNonCons"). Callers reach it through
    /// IProtocolsManagerPort.ExecuteCommunicationService(id, args), which runs Execute; a request
    /// usually hands its arguments to its protocol's SendData, which encodes them with
    /// EncodeInNativeFormat, exchanges the frame through the protocol stack and decodes the answer
    /// with DecodeFromNativeFormat.
    /// RENLAVO.ProtMgr.Communication.Request derives from this class, so requests written against
    /// either namespace register on the same protocols.
    /// </summary>
    public abstract class Request
    {
        /// <summary>The kernel the request runs in.</summary>
        protected IKernel kernel;

        /// <summary>The protocol that owns the request and carries its frames.</summary>
        protected RENLAVO.ProtMgr.Communication.Protocol requestOwner;

        private readonly string id;

        protected Request(string requestId, RENLAVO.ProtMgr.Communication.Protocol owner, IKernel kernel)
        {
            this.id = requestId;
            this.requestOwner = owner;
            this.kernel = kernel;
        }

        /// <summary>Request id, the service id callers pass to ExecuteCommunicationService.</summary>
        public string Id
        {
            get { return this.id; }
        }

        /// <summary>The protocol that owns the request.</summary>
        public RENLAVO.ProtMgr.Communication.Protocol Owner
        {
            get { return this.requestOwner; }
        }

        /// <summary>Runs the request; by default one exchange through the owner protocol.</summary>
        public virtual object[] Execute(params object[] arguments)
        {
            return this.requestOwner.SendData(this, arguments);
        }

        /// <summary>Builds the request frame from the arguments, or null when they are not valid.</summary>
        public abstract byte[] EncodeInNativeFormat(params object[] arguments);

        /// <summary>Turns the response frame into the result handed back to the caller.</summary>
        public abstract object[] DecodeFromNativeFormat(byte[] response);

        public override string ToString()
        {
            return this.id;
        }
    }
}
