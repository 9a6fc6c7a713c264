// Stand-in for the missing protocols manager's physical link: a TCP client that carries the DTS frames to the drive
// (the simulated drive on 127.0.0.1), each frame with a 2-byte big-endian length in front.
using System;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using ArchitectureLayer.Architecture;
using DD.ProtMgr.Architecture;
using DD.ProtMgr.Communication;

namespace DriveSimulator
{
    public class TcpPhysicalProtocol : PhysicalProtocol
    {
        /// <summary>The link is the drive's Modbus TCP link (the id the program checks, e.g. ValriZo DiagnosticService).</summary>
        public const string PROTOCOL_ID = "59629a41-285f-11db-a98b-0800200c9a66";
        private TcpClient client;
        private NetworkStream stream;

        public TcpPhysicalProtocol(IKernel kernel, ProtocolsManagerBrick protocolsManager)
            : base(PROTOCOL_ID, kernel, protocolsManager)
        {
        }

        /// <summary>connectionInfo: { host, port }.</summary>
        protected override bool OpenLink(object[] connectionInfo)
        {
            this.client = new TcpClient();
            this.client.Connect((string)connectionInfo[0], Convert.ToInt32(connectionInfo[1], CultureInfo.InvariantCulture));
            this.stream = this.client.GetStream();
            return true;
        }

        protected override byte[] ExchangeFrame(byte[] frame, int timeoutMilliseconds)
        {
            this.stream.ReadTimeout = timeoutMilliseconds;
            SimulatedDrive.WriteFrame(this.stream, frame);
            try
            {
                return SimulatedDrive.ReadFrame(this.stream);
            }
            catch (IOException)
            {
                return null;
            }
        }

        protected override void CloseLink()
        {
            if (this.client != null)
            {
                this.client.Close();
                this.client = null;
                this.stream = null;
            }
        }
    }
}
