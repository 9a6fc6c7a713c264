// Stand-in for the missing framework's protocols manager: PhysicalProtocol, the last protocol of a chain, which moves the bytes over a link.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Text;
using ArchitectureLayer.Architecture;
using DD.ProtMgr.Architecture;

namespace DD.ProtMgr.Communication
{
    /// <summary>
    /// The physical end of a protocol chain: it exchanges whole frames with the device over a link.
    /// A concrete link implements the three seam methods: OpenLink (e.g. a TCP client to
    /// 127.0.0.1:port from the connection info), ExchangeFrame (send one frame, return the device's
    /// answer frame or null on timeout) and CloseLink. Exchanges are serialised, so one request and
    /// its answer are never interleaved with another.
    /// Frames of the protocol above go out bare, except those of an IParentHeaderRequest (file
    /// manager), which go out inside the request's parent header and come back with it.
    /// Besides the default connection, callers may open extra connections by connection info
    /// (Connect(true, {host, port, unitId, timeout}) → {connectionId}) and run physical requests on
    /// them (ExecutePhysicalRequest).
    /// </summary>
    public abstract class PhysicalProtocol : Protocol
    {
        private readonly object exchangeLock = new object();
        private readonly Dictionary<string, object[]> extraConnections = new Dictionary<string, object[]>();
        private int connectionCounter;
        private bool defaultConnectionOpen;

        protected PhysicalProtocol(string protocolId, IKernel kernel, ProtocolsManagerBrick protocolsManager)
            : base(protocolId, kernel, protocolsManager)
        {
            this.ResponseTimeout = 3000;
        }

        /// <summary>Connection info of the default connection (e.g. { host, port }).</summary>
        public object[] ConnectionInfo { get; set; }

        /// <summary>Time to wait for an answer, in milliseconds.</summary>
        public int ResponseTimeout { get; set; }

        #region seam
        /// <summary>Opens the link described by the connection info; false when it cannot be opened.</summary>
        protected abstract bool OpenLink(object[] connectionInfo);

        /// <summary>Sends one frame and returns the answer frame, or null when none comes in time.</summary>
        protected abstract byte[] ExchangeFrame(byte[] frame, int timeoutMilliseconds);

        /// <summary>Closes the link.</summary>
        protected abstract void CloseLink();
        #endregion

        /// <summary>Opens the default connection with ConnectionInfo (no-op when it is open).</summary>
        public bool OpenDefaultConnection()
        {
            lock (this.exchangeLock)
            {
                if (!this.defaultConnectionOpen)
                {
                    try
                    {
                        this.defaultConnectionOpen = this.OpenLink(this.ConnectionInfo);
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLine("ProtMgr: " + this.Id + " cannot open its connection: " + ex.Message);
                        this.defaultConnectionOpen = false;
                    }
                }
                return this.defaultConnectionOpen;
            }
        }

        /// <summary>Closes the default connection and every extra connection.</summary>
        public void CloseDefaultConnection()
        {
            lock (this.exchangeLock)
            {
                this.extraConnections.Clear();
                if (this.defaultConnectionOpen)
                {
                    this.defaultConnectionOpen = false;
                    try
                    {
                        this.CloseLink();
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLine("ProtMgr: " + this.Id + " close failed: " + ex.Message);
                    }
                }
            }
        }

        /// <summary>Opens the default connection; returns { true } or null.</summary>
        public override object[] Connect(params object[] arguments)
        {
            return this.OpenDefaultConnection() ? new object[] { true } : null;
        }

        /// <summary>Closes the default connection; returns { true }.</summary>
        public override object[] Disconnect(params object[] arguments)
        {
            this.CloseDefaultConnection();
            return new object[] { true };
        }

        /// <summary>
        /// Opens an extra connection over the link (the default connection is opened if needed).
        /// Returns the new connection id, or null.
        /// </summary>
        public string OpenConnection(object[] connectionInfo)
        {
            if (!this.OpenDefaultConnection())
            {
                return null;
            }
            lock (this.exchangeLock)
            {
                this.connectionCounter++;
                string connectionId = this.Id + "#" + this.connectionCounter.ToString(CultureInfo.InvariantCulture);
                this.extraConnections[connectionId] = connectionInfo;
                return connectionId;
            }
        }

        /// <summary>Closes an extra connection; false when the id is unknown.</summary>
        public bool CloseConnection(string connectionId)
        {
            lock (this.exchangeLock)
            {
                return connectionId != null && this.extraConnections.Remove(connectionId);
            }
        }

        /// <summary>
        /// Runs a physical request on an extra connection. "DIAGNOSTICS": arguments
        /// { connectionId, functionCode, dataHex[, timeout] }; the frame is the function code followed
        /// by the data bytes; the result is { connectionId, function code of the answer, the answer
        /// as hex text of a Modbus TCP frame (7-byte header first) } or null.
        /// </summary>
        public virtual object[] ExecutePhysicalRequest(string requestId, object[] arguments)
        {
            if (requestId != "DIAGNOSTICS" || arguments == null || arguments.Length < 3)
            {
                return null;
            }

            string connectionId = arguments[0] as string;
            lock (this.exchangeLock)
            {
                if (connectionId == null || !this.extraConnections.ContainsKey(connectionId))
                {
                    return null;
                }
            }

            byte functionCode = Convert.ToByte(arguments[1], CultureInfo.InvariantCulture);
            byte[] data = FromHex(arguments[2] as string ?? string.Empty);
            int timeout = this.ResponseTimeout;
            if (arguments.Length > 3 && arguments[3] != null)
            {
                timeout = Convert.ToInt32(arguments[3], CultureInfo.InvariantCulture);
            }

            byte[] frame = new byte[data.Length + 1];
            frame[0] = functionCode;
            Array.Copy(data, 0, frame, 1, data.Length);

            byte[] answer = this.Exchange(frame, timeout);
            if (answer == null || answer.Length == 0)
            {
                return null;
            }

            // The answer text is the whole answer as a Modbus TCP frame: the 7-byte MBAP header
            // (transaction 0, protocol 0, length, unit id of the connection) then the answer itself.
            byte unitId = 0xFF;
            object[] info;
            lock (this.exchangeLock)
            {
                this.extraConnections.TryGetValue(connectionId, out info);
            }
            if (info != null && info.Length > 2 && info[2] != null)
            {
                unitId = Convert.ToByte(info[2], CultureInfo.InvariantCulture);
            }
            byte[] adu = new byte[7 + answer.Length];
            int length = answer.Length + 1;
            adu[4] = (byte)(length >> 8);
            adu[5] = (byte)(length & 0xFF);
            adu[6] = unitId;
            Array.Copy(answer, 0, adu, 7, answer.Length);
            return new object[] { connectionId, (int)answer[0], ToHex(adu) };
        }

        /// <summary>The physical end of the chain: frames go out here and answers come back.</summary>
        protected internal override byte[] TransmitFrame(object[] connectionInfo, byte[] frame, Request request)
        {
            byte[] wrapped = this.EncapsulateFrame(connectionInfo, frame, request);
            if (wrapped == null)
            {
                return null;
            }
            if (!this.defaultConnectionOpen && !this.OpenDefaultConnection())
            {
                return null;
            }
            byte[] answer = this.Exchange(wrapped, this.ResponseTimeout);
            return answer == null ? null : this.DecapsulateFrame(answer, request);
        }

        protected override byte[] EncapsulateFrame(object[] connectionInfo, byte[] frameToEncapsulate, Request request)
        {
            IParentHeaderRequest parentHeaderRequest = request as IParentHeaderRequest;
            return parentHeaderRequest != null
                ? parentHeaderRequest.EncapsulateInParentHeaderFrame(frameToEncapsulate)
                : frameToEncapsulate;
        }

        protected override byte[] DecapsulateFrame(byte[] frameToDecapsulate, Request request)
        {
            return frameToDecapsulate;
        }

        protected override bool CanAcceptRequest()
        {
            return this.defaultConnectionOpen;
        }

        public override string GetDataToSave()
        {
            return string.Empty;
        }

        public override void LoadSavedData(string dataToLoad)
        {
        }

        private byte[] Exchange(byte[] frame, int timeout)
        {
            lock (this.exchangeLock)
            {
                if (!this.defaultConnectionOpen)
                {
                    return null;
                }
                try
                {
                    return this.ExchangeFrame(frame, timeout);
                }
                catch (Exception ex)
                {
                    Trace.WriteLine("ProtMgr: " + this.Id + " exchange failed: " + ex.Message);
                    return null;
                }
            }
        }

        private static byte[] FromHex(string hex)
        {
            List<byte> bytes = new List<byte>();
            for (int i = 0; i + 1 < hex.Length; i += 2)
            {
                bytes.Add(byte.Parse(hex.Substring(i, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture));
            }
            return bytes.ToArray();
        }

        private static string ToHex(byte[] bytes)
        {
            StringBuilder sb = new StringBuilder(bytes.Length * 2);
            foreach (byte b in bytes)
            {
                sb.Append(b.ToString("X2", CultureInfo.InvariantCulture));
            }
            return sb.ToString();
        }
    }
}
