// Stand-in for the missing framework's protocols manager: IProtocolsManagerPort (RENLAVO namespace), the port a device exposes for communication.
using RENLAVO.ProtMgr.Communication;

namespace RENLAVO.ProtMgr.Architecture
{
    /// <summary>
    /// The protocols manager as a device brick exposes it: communication services by request id on
    /// the active protocol, connection, timeout and lock handling. DD.ProtMgr.Architecture
    /// .IProtocolsManagerPort derives from it (the name most callers use); ProtocolsManagerBrick
    /// implements it.
    /// </summary>
    public interface IProtocolsManagerPort
    {
        /// <summary>
        /// Runs the request with this id on the active protocol and returns its result
        /// (e.g. "ReadParamsNonCons" → { bool, ReadParamResult[] }); null when offline, when the id is
        /// unknown, or when the exchange fails.
        /// </summary>
        object[] ExecuteCommunicationService(string serviceId, params object[] arguments);

        /// <summary>True once an exchange has failed (or a service set the flag) until it is cleared.</summary>
        bool IsInTimeout();

        /// <summary>Sets or clears the timeout flag.</summary>
        void SetTimeoutFlag(bool isInTimeout);

        /// <summary>The protocol in use while online, otherwise null.</summary>
        Protocol GetActiveProtocol();

        /// <summary>Takes one more reference on the active protocol's connection.</summary>
        object[] Connect(params object[] arguments);

        /// <summary>Opens an extra physical connection ({ host, port, unitId, timeout }); returns { connectionId }.</summary>
        object[] Connect(bool physicalConnection, object[] connectionInfo);

        /// <summary>Drops one reference on the active protocol's connection.</summary>
        object[] Disconnect(params object[] arguments);

        /// <summary>Closes an extra physical connection ({ connectionId, timeout }); returns { connectionId }.</summary>
        object[] Disconnect(bool physicalConnection, object[] connectionInfo);

        /// <summary>Runs a request of the physical protocol on an extra connection.</summary>
        object[] ExecutePhysicalRequest(string requestId, params object[] arguments);

        /// <summary>Id of the physical protocol in use (e.g. the Modbus TCP protocol id), or null.</summary>
        string GetWorkingPhysicalProtocol();

        /// <summary>The user's connection settings of the physical protocol ({ host, port, ... }).</summary>
        object[] GetUserConnectionInfoAsObjects();

        /// <summary>Takes the exclusive protocol lock for a long operation; false when it is taken.</summary>
        bool LockProtocol();

        /// <summary>Gives the protocol lock back.</summary>
        void ReleaseProtocolLock();

        /// <summary>Asks for small frames (requests split into several exchanges).</summary>
        void SetCommunicationFrameSizeReduced(bool isReduced);

        /// <summary>True while a release of the active protocol is under way.</summary>
        bool IsPrepareToReleaseCommunicationInProgress();

        /// <summary>Releases the active protocol (waits for the protocol lock, then goes offline).</summary>
        bool RequestToReleaseProtocol();
    }
}
