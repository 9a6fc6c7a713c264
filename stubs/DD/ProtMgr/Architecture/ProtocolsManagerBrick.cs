// Stand-in for the missing framework's protocols manager: ProtocolsManagerBrick, which owns a device's protocols and serves its communication port.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using ArchitectureLayer.Architecture;
using DD.ProtMgr.Communication;

namespace DD.ProtMgr.Architecture
{
    /// <summary>
    /// Owns the protocols of a device (e.g. DTS) and the physical protocol under them, and serves
    /// IProtocolsManagerPort: requests run on the active protocol, which is set by ActivateProtocol
    /// (going online: the physical connection opens and the protocol takes its first connection
    /// reference) and cleared by ReleaseProtocol / RequestToReleaseProtocol (going offline).
    /// A failed exchange puts the manager in timeout until SetTimeoutFlag(false) or the next
    /// activation.
    /// </summary>
    public class ProtocolsManagerBrick : IProtocolsManagerPort
    {
        private const int ReleaseLockTimeoutMilliseconds = 30000;

        private readonly Dictionary<string, RENLAVO.ProtMgr.Communication.Protocol> protocols =
            new Dictionary<string, RENLAVO.ProtMgr.Communication.Protocol>();
        private readonly object stateLock = new object();
        private readonly SemaphoreSlim protocolLock = new SemaphoreSlim(1, 1);

        private RENLAVO.ProtMgr.Communication.Protocol activeProtocol;
        private PhysicalProtocol physicalProtocol;
        private volatile bool isInTimeout;
        private volatile bool isFrameSizeReduced;
        private volatile bool releaseInProgress;
        private volatile bool lockTaken;

        public ProtocolsManagerBrick(IKernel kernel)
            : this(kernel, null)
        {
        }

        public ProtocolsManagerBrick(IKernel kernel, string elementId)
        {
            this.Kernel = kernel;
            this.Id = elementId;
        }

        /// <summary>Element id of the brick (may be null).</summary>
        public string Id { get; private set; }

        public IKernel Kernel { get; private set; }

        /// <summary>Timeout flag, also set by the protocols themselves (DTSProtocol.OnTimeoutChange).</summary>
        public bool IsInTimeout
        {
            get { return this.isInTimeout; }
            set { this.isInTimeout = value; }
        }

        /// <summary>True when requests must use small frames.</summary>
        public bool IsCommunicationFrameSizeReduced
        {
            get { return this.isFrameSizeReduced; }
        }

        /// <summary>The user's connection settings ({ host, port, ... }) for the physical protocol.</summary>
        public object[] UserConnectionInfo { get; set; }

        /// <summary>The physical protocol under the protocols, or null.</summary>
        public PhysicalProtocol PhysicalProtocol
        {
            get { lock (this.stateLock) { return this.physicalProtocol; } }
        }

        /// <summary>Registered protocols by id.</summary>
        public IList<RENLAVO.ProtMgr.Communication.Protocol> Protocols
        {
            get { lock (this.stateLock) { return new List<RENLAVO.ProtMgr.Communication.Protocol>(this.protocols.Values); } }
        }

        /// <summary>Adds a protocol (or replaces one with the same id).</summary>
        public void RegisterProtocol(RENLAVO.ProtMgr.Communication.Protocol protocol)
        {
            if (protocol == null)
            {
                throw new ArgumentNullException("protocol");
            }
            lock (this.stateLock)
            {
                this.protocols[protocol.Id] = protocol;
                if (this.physicalProtocol != null && protocol.SubProtocol == null && protocol != this.physicalProtocol)
                {
                    protocol.SubProtocol = this.physicalProtocol;
                }
            }
        }

        /// <summary>The registered protocol with this id, or null.</summary>
        public RENLAVO.ProtMgr.Communication.Protocol GetProtocol(string protocolId)
        {
            RENLAVO.ProtMgr.Communication.Protocol protocol = null;
            lock (this.stateLock)
            {
                if (protocolId != null)
                {
                    this.protocols.TryGetValue(protocolId, out protocol);
                }
            }
            return protocol;
        }

        /// <summary>
        /// Sets the physical protocol: it becomes the sub-protocol of every registered protocol that
        /// has none, and its connection info defaults to UserConnectionInfo.
        /// </summary>
        public void SetPhysicalProtocol(PhysicalProtocol physical)
        {
            lock (this.stateLock)
            {
                this.physicalProtocol = physical;
                if (physical != null)
                {
                    if (physical.ConnectionInfo == null)
                    {
                        physical.ConnectionInfo = this.UserConnectionInfo;
                    }
                    foreach (RENLAVO.ProtMgr.Communication.Protocol protocol in this.protocols.Values)
                    {
                        if (protocol.SubProtocol == null && protocol != physical)
                        {
                            protocol.SubProtocol = physical;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Goes online with a registered protocol: opens the physical connection, clears the timeout
        /// flag and takes the protocol's first connection reference. False when the protocol is
        /// unknown or the connection cannot be opened.
        /// </summary>
        public bool ActivateProtocol(string protocolId)
        {
            RENLAVO.ProtMgr.Communication.Protocol protocol = this.GetProtocol(protocolId);
            if (protocol == null)
            {
                return false;
            }

            PhysicalProtocol physical = FindPhysical(protocol);
            if (physical != null)
            {
                if (physical.ConnectionInfo == null)
                {
                    physical.ConnectionInfo = this.UserConnectionInfo;
                }
                if (!physical.OpenDefaultConnection())
                {
                    return false;
                }
            }

            lock (this.stateLock)
            {
                this.activeProtocol = protocol;
                this.isInTimeout = false;
            }
            protocol.Connect();
            return true;
        }

        /// <summary>
        /// Goes offline: drops the active protocol's connection references and closes the physical
        /// connection.
        /// </summary>
        public void ReleaseProtocol()
        {
            RENLAVO.ProtMgr.Communication.Protocol protocol;
            lock (this.stateLock)
            {
                protocol = this.activeProtocol;
                this.activeProtocol = null;
            }
            if (protocol == null)
            {
                return;
            }

            PhysicalProtocol physical = FindPhysical(protocol);
            try
            {
                // Drop every reference the services left (the protocol closes the physical connection at 0).
                for (int i = 0; i < 1000; i++)
                {
                    object[] result = protocol.Disconnect();
                    if (result == null || result.Length == 0 || !(result[0] is long) || (long)result[0] <= 0)
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine("ProtMgr: disconnect of " + protocol.Id + " failed: " + ex.Message);
            }
            if (physical != null)
            {
                physical.CloseDefaultConnection();
            }
        }

        /// <summary>Called by a protocol when an exchange got no answer: the manager goes in timeout.</summary>
        public void NotifyTransmissionFailed(RENLAVO.ProtMgr.Communication.Protocol protocol, Request request)
        {
            this.isInTimeout = true;
            Trace.WriteLine("ProtMgr: no answer for " + (request != null ? request.Id : "?") + " on " + (protocol != null ? protocol.Id : "?"));
        }

        #region IProtocolsManagerPort
        public object[] ExecuteCommunicationService(string serviceId, params object[] arguments)
        {
            RENLAVO.ProtMgr.Communication.Protocol protocol = this.GetActiveProtocol();
            if (protocol == null || serviceId == null)
            {
                return null;
            }
            if (!protocol.ContainsRequest(serviceId))
            {
                Trace.WriteLine("ProtMgr: unknown communication service " + serviceId);
                return null;
            }
            try
            {
                return protocol.ExecuteCommunicationRequest(serviceId, arguments);
            }
            catch (Exception ex)
            {
                Trace.WriteLine("ProtMgr: communication service " + serviceId + " failed: " + ex);
                return null;
            }
        }

        bool RENLAVO.ProtMgr.Architecture.IProtocolsManagerPort.IsInTimeout()
        {
            return this.isInTimeout;
        }

        public void SetTimeoutFlag(bool isInTimeout)
        {
            this.isInTimeout = isInTimeout;
        }

        public RENLAVO.ProtMgr.Communication.Protocol GetActiveProtocol()
        {
            lock (this.stateLock)
            {
                return this.activeProtocol;
            }
        }

        public object[] Connect(params object[] arguments)
        {
            RENLAVO.ProtMgr.Communication.Protocol protocol = this.GetActiveProtocol();
            return protocol != null ? protocol.Connect(arguments ?? new object[0]) : null;
        }

        public object[] Connect(bool physicalConnection, object[] connectionInfo)
        {
            if (!physicalConnection)
            {
                return this.Connect(connectionInfo);
            }
            PhysicalProtocol physical = FindPhysical(this.GetActiveProtocol());
            string connectionId = physical != null ? physical.OpenConnection(connectionInfo) : null;
            return connectionId != null ? new object[] { connectionId } : null;
        }

        public object[] Disconnect(params object[] arguments)
        {
            RENLAVO.ProtMgr.Communication.Protocol protocol = this.GetActiveProtocol();
            return protocol != null ? protocol.Disconnect(arguments ?? new object[0]) : null;
        }

        public object[] Disconnect(bool physicalConnection, object[] connectionInfo)
        {
            if (!physicalConnection)
            {
                return this.Disconnect(connectionInfo);
            }
            string connectionId = connectionInfo != null && connectionInfo.Length > 0 ? connectionInfo[0] as string : null;
            PhysicalProtocol physical = FindPhysical(this.GetActiveProtocol()) ?? this.PhysicalProtocol;
            if (physical != null && physical.CloseConnection(connectionId))
            {
                return new object[] { connectionId };
            }
            return null;
        }

        public object[] ExecutePhysicalRequest(string requestId, params object[] arguments)
        {
            PhysicalProtocol physical = FindPhysical(this.GetActiveProtocol());
            return physical != null ? physical.ExecutePhysicalRequest(requestId, arguments) : null;
        }

        public string GetWorkingPhysicalProtocol()
        {
            PhysicalProtocol physical = FindPhysical(this.GetActiveProtocol()) ?? this.PhysicalProtocol;
            return physical != null ? physical.Id : null;
        }

        public object[] GetUserConnectionInfoAsObjects()
        {
            PhysicalProtocol physical = FindPhysical(this.GetActiveProtocol()) ?? this.PhysicalProtocol;
            if (physical != null && physical.ConnectionInfo != null)
            {
                return (object[])physical.ConnectionInfo.Clone();
            }
            return this.UserConnectionInfo != null ? (object[])this.UserConnectionInfo.Clone() : null;
        }

        public bool LockProtocol()
        {
            if (this.releaseInProgress || this.GetActiveProtocol() == null)
            {
                return false;
            }
            if (this.protocolLock.Wait(0))
            {
                this.lockTaken = true;
                return true;
            }
            return false;
        }

        public void ReleaseProtocolLock()
        {
            if (this.lockTaken)
            {
                this.lockTaken = false;
                this.protocolLock.Release();
            }
        }

        public void SetCommunicationFrameSizeReduced(bool isReduced)
        {
            this.isFrameSizeReduced = isReduced;
        }

        public bool IsPrepareToReleaseCommunicationInProgress()
        {
            return this.releaseInProgress;
        }

        public bool RequestToReleaseProtocol()
        {
            if (this.GetActiveProtocol() == null)
            {
                return true;
            }

            this.releaseInProgress = true;
            try
            {
                // A long operation holding the lock finishes first.
                bool gotLock = this.protocolLock.Wait(ReleaseLockTimeoutMilliseconds);
                try
                {
                    this.ReleaseProtocol();
                }
                finally
                {
                    if (gotLock)
                    {
                        this.protocolLock.Release();
                    }
                }
                return gotLock;
            }
            finally
            {
                this.releaseInProgress = false;
            }
        }
        #endregion

        private static PhysicalProtocol FindPhysical(RENLAVO.ProtMgr.Communication.Protocol protocol)
        {
            RENLAVO.ProtMgr.Communication.Protocol current = protocol;
            while (current != null)
            {
                PhysicalProtocol physical = current as PhysicalProtocol;
                if (physical != null)
                {
                    return physical;
                }
                current = current.SubProtocol;
            }
            return null;
        }
    }
}
