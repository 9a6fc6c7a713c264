// Stand-in for the missing framework's protocols manager: Protocol, the base of every protocol (requests, sub-protocol chain, frame exchange).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using ArchitectureLayer.Architecture;
using DD.ProtMgr.Architecture;

namespace RENLAVO.ProtMgr.Communication
{
    /// <summary>
    /// A communication protocol. It keeps the requests it knows by id and a chain of sub-protocols
    /// ending in a DD.ProtMgr.Communication.PhysicalProtocol, which moves the bytes.
    /// SendData encodes a request, passes the frame down the chain (each sub-protocol wraps it with
    /// EncapsulateFrame on the way down and unwraps the answer with DecapsulateFrame on the way up)
    /// and decodes the answer with the request. The top protocol's own Encapsulate/Decapsulate are
    /// only used when it is itself somebody's sub-protocol.
    /// DD.ProtMgr.Communication.Protocol derives from this class.
    /// </summary>
    public abstract class Protocol
    {
        /// <summary>The kernel the protocol runs in.</summary>
        protected IKernel kernel;

        private readonly string id;
        private readonly ProtocolsManagerBrick protocolsManager;
        private readonly Dictionary<string, DD.ProtMgr.Communication.Request> requests =
            new Dictionary<string, DD.ProtMgr.Communication.Request>();
        private readonly object requestsLock = new object();

        protected Protocol(string protocolId, IKernel kernel, ProtocolsManagerBrick protocolsManager)
        {
            this.id = protocolId;
            this.kernel = kernel;
            this.protocolsManager = protocolsManager;
        }

        /// <summary>Protocol id (e.g. "DTS", or the physical protocol's id).</summary>
        public string Id
        {
            get { return this.id; }
        }

        /// <summary>The protocols manager the protocol belongs to.</summary>
        public ProtocolsManagerBrick ProtocolsManager
        {
            get { return this.protocolsManager; }
        }

        /// <summary>The protocol below this one; the last of the chain is a physical protocol.</summary>
        public DD.ProtMgr.Communication.Protocol SubProtocol { get; set; }

        /// <summary>True when the manager was told to use small frames (long requests are split).</summary>
        public bool IsCommunicationFrameSizeReduced
        {
            get { return this.protocolsManager != null && this.protocolsManager.IsCommunicationFrameSizeReduced; }
        }

        /// <summary>Opens the protocol; by default opens the sub-protocol.</summary>
        public virtual object[] Connect(params object[] arguments)
        {
            return this.SubProtocol != null ? this.SubProtocol.Connect(arguments) : null;
        }

        /// <summary>Closes the protocol; by default closes the sub-protocol.</summary>
        public virtual object[] Disconnect(params object[] arguments)
        {
            return this.SubProtocol != null ? this.SubProtocol.Disconnect(arguments) : null;
        }

        /// <summary>Registers (or replaces) a request under its id.</summary>
        protected void RegisterRequest(DD.ProtMgr.Communication.Request request)
        {
            if (request == null)
            {
                throw new ArgumentNullException("request");
            }
            lock (this.requestsLock)
            {
                this.requests[request.Id] = request;
            }
        }

        /// <summary>True when a request with this id is registered.</summary>
        public bool ContainsRequest(string requestId)
        {
            lock (this.requestsLock)
            {
                return requestId != null && this.requests.ContainsKey(requestId);
            }
        }

        /// <summary>The registered request with this id, or null.</summary>
        public DD.ProtMgr.Communication.Request GetRequest(string requestId)
        {
            DD.ProtMgr.Communication.Request request = null;
            lock (this.requestsLock)
            {
                if (requestId != null)
                {
                    this.requests.TryGetValue(requestId, out request);
                }
            }
            return request;
        }

        /// <summary>
        /// Runs the registered request with this id (used by requests that chain another request,
        /// e.g. polling "GetAsyncServiceStatus"). Null when the id is unknown or the protocol does
        /// not accept requests now.
        /// </summary>
        public object[] ExecuteCommunicationRequest(string requestId, params object[] arguments)
        {
            DD.ProtMgr.Communication.Request request = this.GetRequest(requestId);
            if (request == null)
            {
                Trace.WriteLine("ProtMgr: protocol " + this.id + " has no request " + requestId);
                return null;
            }
            if (!this.CanAcceptRequest())
            {
                return null;
            }
            return request.Execute(arguments);
        }

        /// <summary>
        /// One exchange for a request: encode, send down the sub-protocol chain, decode the answer.
        /// Null when the request builds no frame or no answer comes back (the manager is then put in
        /// timeout).
        /// </summary>
        public object[] SendData(DD.ProtMgr.Communication.Request request, params object[] arguments)
        {
            if (request == null)
            {
                return null;
            }

            byte[] frame = request.EncodeInNativeFormat(arguments);
            if (frame == null)
            {
                return null;
            }

            if (this.SubProtocol == null)
            {
                Trace.WriteLine("ProtMgr: protocol " + this.id + " has no sub-protocol to send " + request.Id);
                return null;
            }

            byte[] response = this.SubProtocol.TransmitFrame(null, frame, request);
            if (response == null)
            {
                if (this.protocolsManager != null)
                {
                    this.protocolsManager.NotifyTransmissionFailed(this, request);
                }
                return null;
            }

            return request.DecodeFromNativeFormat(response);
        }

        /// <summary>
        /// Carries a frame of the protocol above: wraps it, passes it down and unwraps the answer.
        /// Null when no answer comes back.
        /// </summary>
        protected internal virtual byte[] TransmitFrame(object[] connectionInfo, byte[] frame, DD.ProtMgr.Communication.Request request)
        {
            byte[] wrapped = this.EncapsulateFrame(connectionInfo, frame, request);
            if (wrapped == null || this.SubProtocol == null)
            {
                return null;
            }
            byte[] response = this.SubProtocol.TransmitFrame(connectionInfo, wrapped, request);
            return response == null ? null : this.DecapsulateFrame(response, request);
        }

        /// <summary>Wraps a frame of the protocol above in this protocol's format.</summary>
        protected abstract byte[] EncapsulateFrame(object[] connectionInfo, byte[] frameToEncapsulate, DD.ProtMgr.Communication.Request request);

        /// <summary>Takes an answer out of this protocol's format for the protocol above.</summary>
        protected abstract byte[] DecapsulateFrame(byte[] frameToDecapsulate, DD.ProtMgr.Communication.Request request);

        /// <summary>False while the protocol cannot take requests.</summary>
        protected abstract bool CanAcceptRequest();

        /// <summary>Protocol settings to keep in the project.</summary>
        public abstract string GetDataToSave();

        /// <summary>Restores settings from GetDataToSave.</summary>
        public abstract void LoadSavedData(string dataToLoad);

        public override string ToString()
        {
            return this.id;
        }
    }
}
