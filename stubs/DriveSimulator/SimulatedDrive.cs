// Stand-in for the drive itself: a plain simulated drive on 127.0.0.1 that answers the drive-transport (DTS) frames
// from a register table and an object table loaded from a data file (data/DriveSimulator/Drive.xml).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Xml;
using DriveTransportServices.DriveTransportTypes;

namespace DriveSimulator
{
    /// <summary>
    /// A simulated drive. Frames travel over TCP with a 2-byte big-endian length in front of each.
    /// Requests carry the 8-byte DTS request header (service, requester(2), session, rdata, size(2), reserved);
    /// answers carry the 6-byte response header plus 2 reserved bytes, the body from byte 8.
    /// </summary>
    public class SimulatedDrive : IDisposable
    {
        private const int HeaderSize = 8;
        private readonly Dictionary<ushort, int> registers = new Dictionary<ushort, int>();
        private readonly Dictionary<ushort, eType> registerTypes = new Dictionary<ushort, eType>();
        private readonly Dictionary<ushort, byte[]> objects = new Dictionary<ushort, byte[]>();
        private readonly HashSet<byte> sessions = new HashSet<byte>();
        private readonly List<TcpClient> clients = new List<TcpClient>();
        private readonly object sync = new object();
        private TcpListener listener;
        private Thread acceptThread;
        private byte nextSession = 1;
        private bool restarting;
        private readonly FastScope fastScope;

        /// <summary>Loads the drive's registers and objects from a data file.</summary>
        public SimulatedDrive(string dataFile)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(dataFile);
            this.fastScope = new FastScope(this);
            foreach (XmlElement reg in doc.SelectNodes("/Drive/Register"))
            {
                ushort address = ushort.Parse(reg.GetAttribute("address"), CultureInfo.InvariantCulture);
                this.registers[address] = int.Parse(reg.GetAttribute("value"), CultureInfo.InvariantCulture);
                this.registerTypes[address] = reg.GetAttribute("type") == "DINT" ? eType.DINT : eType.UINT;
            }
            foreach (XmlElement obj in doc.SelectNodes("/Drive/Object"))
            {
                this.objects[ushort.Parse(obj.GetAttribute("id"), CultureInfo.InvariantCulture)] = FromHex(obj.GetAttribute("hex"));
            }
            foreach (XmlElement file in doc.SelectNodes("/Drive/File"))
            {
                this.Files.SetFile(file.GetAttribute("path"), File.ReadAllBytes(Path.Combine(Path.GetDirectoryName(dataFile), file.GetAttribute("src"))));
            }
        }

        /// <summary>The drive's files, reached by the file-manager frames (function code 0x22).</summary>
        public DriveFileStore Files { get; } = new DriveFileStore();

        /// <summary>The TCP port the drive listens on (known once started).</summary>
        public int Port { get; private set; }

        /// <summary>The drive services run through ExecuteService, as code &lt;&lt; 8 | sub-code, oldest first (lock the list to read it).</summary>
        public List<int> ExecutedServices { get; } = new List<int>();

        /// <summary>Number of sessions open now.</summary>
        public int SessionCount
        {
            get { lock (this.sync) { return this.sessions.Count; } }
        }

        /// <summary>Reads a register as the program last wrote it.</summary>
        public int GetRegister(ushort address)
        {
            lock (this.sync) { return this.registers[address]; }
        }

        /// <summary>Sets a register, as the drive itself would (a fault, a state change); a new one is a UINT.</summary>
        public void SetRegister(ushort address, int value)
        {
            lock (this.sync)
            {
                this.registers[address] = value;
                if (!this.registerTypes.ContainsKey(address))
                {
                    this.registerTypes[address] = eType.UINT;
                }
            }
        }

        /// <summary>Sets an object's bytes, as the drive itself would (e.g. a fault record).</summary>
        public void SetObject(ushort id, byte[] bytes)
        {
            lock (this.sync) { this.objects[id] = bytes; }
        }

        /// <summary>Starts listening on 127.0.0.1 at the given port (0: any free port).</summary>
        public void Start(int port)
        {
            this.listener = new TcpListener(IPAddress.Loopback, port);
            this.listener.Start();
            this.Port = ((IPEndPoint)this.listener.LocalEndpoint).Port;
            this.acceptThread = new Thread(this.AcceptLoop) { IsBackground = true, Name = "SimulatedDrive" };
            this.acceptThread.Start();
        }

        public void Stop()
        {
            if (this.listener != null)
            {
                this.listener.Stop();
                this.listener = null;
            }
            this.Restart();
        }

        /// <summary>A restarting or stopped drive answers no more: its open connections and sessions close.</summary>
        private void Restart()
        {
            lock (this.sync)
            {
                this.restarting = false;
                foreach (TcpClient client in this.clients)
                {
                    client.Close();
                }
                this.clients.Clear();
                this.sessions.Clear();
            }
        }

        public void Dispose()
        {
            this.Stop();
        }

        private void AcceptLoop()
        {
            TcpListener current = this.listener;
            try
            {
                while (true)
                {
                    TcpClient client = current.AcceptTcpClient();
                    lock (this.sync) { this.clients.Add(client); }
                    new Thread(() => this.Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            catch (InvalidOperationException)
            {
            }
        }

        private void Serve(TcpClient client)
        {
            // The drive may close the link (stop, restart) before its thread gets the stream.
            using (client)
            {
                try
                {
                    NetworkStream stream = client.GetStream();
                    byte[] request;
                    while ((request = ReadFrame(stream)) != null)
                    {
                        WriteFrame(stream, this.Answer(request));
                        if (this.restarting)
                        {
                            this.Restart();
                        }
                    }
                }
                catch (IOException)
                {
                }
                catch (ObjectDisposedException)
                {
                }
                catch (InvalidOperationException)
                {
                }
            }
        }

        /// <summary>Reads one length-prefixed frame; null at the end of the stream.</summary>
        public static byte[] ReadFrame(Stream stream)
        {
            byte[] length = ReadExactly(stream, 2);
            return length == null ? null : ReadExactly(stream, (length[0] << 8) | length[1]);
        }

        /// <summary>Writes one length-prefixed frame.</summary>
        public static void WriteFrame(Stream stream, byte[] frame)
        {
            byte[] buffer = new byte[frame.Length + 2];
            buffer[0] = (byte)(frame.Length >> 8);
            buffer[1] = (byte)frame.Length;
            Array.Copy(frame, 0, buffer, 2, frame.Length);
            stream.Write(buffer, 0, buffer.Length);
            stream.Flush();
        }

        private static byte[] ReadExactly(Stream stream, int count)
        {
            byte[] buffer = new byte[count];
            int read = 0;
            while (read < count)
            {
                int n = stream.Read(buffer, read, count - read);
                if (n <= 0)
                {
                    return null;
                }
                read += n;
            }
            return buffer;
        }

        /// <summary>Answers one DTS request frame.</summary>
        public byte[] Answer(byte[] request)
        {
            if (request.Length > 0 && request[0] == 0x22)
            {
                return this.Files.Answer(request);
            }
            // The Modbus diagnostic request (function 0x16, address in the last byte: 200) is answered with the function code
            // followed by the diagnostic record held as that object (IP at 9, subnet 13, gateway 17, MAC 21, counters from 33).
            if (request.Length > 1 && request[0] == 0x16)
            {
                byte[] record;
                lock (this.sync)
                {
                    this.objects.TryGetValue(request[request.Length - 1], out record);
                }
                List<byte> answer = new List<byte> { 0x16 };
                answer.AddRange(record ?? new byte[0]);
                return answer.ToArray();
            }
            if (request.Length < HeaderSize)
            {
                return Frame(0, eResponseCode.CodecErrorHeaderNotCorrect, 0, 0, null);
            }
            eServiceId service = (eServiceId)request[0];
            byte session = request[3];
            byte rdata = request[4];
            int size = (request[5] << 8) | request[6];
            byte[] body = new byte[Math.Max(0, Math.Min(size, request.Length - HeaderSize))];
            Array.Copy(request, HeaderSize, body, 0, body.Length);

            lock (this.sync)
            {
                if (service == eServiceId.ServiceOpenSession)
                {
                    byte id = this.nextSession++;
                    if (this.nextSession == 0)
                    {
                        this.nextSession = 1;
                    }
                    this.sessions.Add(id);
                    byte[] answer = { (byte)eSessionResult.REQUEST_ACCEPTED, id, body.Length > 0 ? body[0] : (byte)0, body.Length > 1 ? body[1] : (byte)0 };
                    return Frame(service, eResponseCode.ResponseCodeSuccess, id, rdata, answer);
                }
                // Objects and parameters are read without a session too (the identification before connecting: BriraTix
                // CheckPhysicalReference, FortisUpdateTopologyFromPhysical).
                if (!this.sessions.Contains(session) && !(session == 0 && (service == eServiceId.ServiceReadObjectsCode || service == eServiceId.ServiceReadParamNonCons)))
                {
                    return Frame(service, eResponseCode.ServiceNotAvailable, session, rdata, null);
                }
                switch (service)
                {
                    case eServiceId.ServiceCloseSession:
                        this.sessions.Remove(session);
                        return Frame(service, eResponseCode.ResponseCodeSuccess, session, rdata, null);
                    case eServiceId.ServiceHeartBeat:
                        return Frame(service, eResponseCode.ResponseCodeSuccess, session, rdata, null);
                    case eServiceId.ServiceGetSessionInfo:
                        return Frame(service, eResponseCode.ResponseCodeSuccess, session, rdata,
                            new byte[] { (byte)eSessionResult.REQUEST_ACCEPTED, (byte)this.sessions.Count, 0 });
                    case eServiceId.ServiceReadParamNonCons:
                        return Frame(service, eResponseCode.ResponseCodeSuccess, session, rdata, this.ReadParams(body));
                    case eServiceId.ServiceWriteParamNonCons:
                        return Frame(service, eResponseCode.ResponseCodeSuccess, session, rdata, this.WriteParams(body));
                    case eServiceId.ServiceReadObjectsCode:
                        return Frame(service, eResponseCode.ResponseCodeSuccess, session, rdata, this.ReadObjects(body));
                    case eServiceId.ExecuteService:
                        lock (this.ExecutedServices)
                        {
                            this.ExecutedServices.Add(body.Length > 1 ? body[0] << 8 | body[1] : -1);
                        }
                        byte specific = body.Length > 7 && body[0] == 1 && body[1] == 2 ? this.Command(body) : body.Length > 0 && body[0] == 9 ? (byte)1 : (byte)0;
                        return Frame(service, eResponseCode.ResponseCodeSuccess, session, rdata, new byte[] { (byte)eServiceStatusResult.ServiceFinished, specific, 0, 0 });
                    case eServiceId.ServiceGetServiceStatus:
                        return Frame(service, eResponseCode.ResponseCodeSuccess, session, rdata, new byte[] { (byte)eServiceStatusResult.ServiceFinished, 0, 0, 0 });
                    default:
                        return Frame(service, eResponseCode.ServiceNotAvailable, session, rdata, null);
                }
            }
        }

        /// <summary>
        /// The command-mode order (RENLAVO.DTSProtocol WriteCmdAndTarget: code 1, sub-code 2, length, speed, 0, flags), flags as LanratraCommandBackGroundService,
        /// its only sender, fills them: 0x01 run, 0x02 fault reset, 0x04 reverse. The motor follows at once: HMIS 3240 RUN (4) or
        /// RDY (2), SPD 12004 the speed while running, status object 257 run bit 2 and reverse bit 4; a drive in fault (HMIS FLT 23)
        /// follows only once reset. Answers "20 ms safe delay" (7).
        /// </summary>
        private byte Command(byte[] body)
        {
            if (this.registers[3240] == 23 && (body[7] & 0x02) == 0)
            {
                return 7;
            }
            bool run = (body[7] & 0x01) != 0;
            this.registers[3240] = run ? 4 : 2;
            this.registers[12004] = run ? body[4] << 8 | body[5] : 0;
            byte[] status = this.objects[257];
            status[3] = (byte)((status[3] & ~0x14) | (run ? 0x04 : 0) | ((body[7] & 0x04) != 0 ? 0x10 : 0));
            return 7;
        }

        private byte[] ReadParams(byte[] body)
        {
            List<byte> answer = new List<byte> { (byte)eServiceResult.ServiceResultSuccess, body[0] };
            for (int i = 0; i < body[0]; i++)
            {
                ushort address = (ushort)((body[1 + 2 * i] << 8) | body[2 + 2 * i]);
                int value;
                if (!this.registers.TryGetValue(address, out value))
                {
                    answer.Add((byte)((int)eReadWriteParam.UnknownAddress << 4));
                    continue;
                }
                eType type = this.registerTypes[address];
                answer.Add((byte)(((int)eReadWriteParam.ReadSuccess << 4) | (int)type));
                if (type == eType.DINT)
                {
                    answer.Add((byte)(value >> 24));
                    answer.Add((byte)(value >> 16));
                }
                answer.Add((byte)(value >> 8));
                answer.Add((byte)value);
            }
            return answer.ToArray();
        }

        private byte[] WriteParams(byte[] body)
        {
            List<byte> answer = new List<byte> { (byte)eServiceResult.ServiceResultSuccess, body[0] };
            for (int i = 0; i < body[0]; i++)
            {
                int at = 1 + 4 * i;
                ushort address = (ushort)((body[at] << 8) | body[at + 1]);
                // The low bit 0x80 of the value's second byte flags "default value"; the value is the 16 bits.
                int value = (body[at + 2] << 8) | body[at + 3];
                if (!this.registers.ContainsKey(address))
                {
                    answer.Add((byte)eReadWriteParam.UnknownAddress);
                    continue;
                }
                this.registers[address] = value;
                // The reset word (MODE 1500 = 21072) restarts the drive once it has answered.
                this.restarting |= address == 1500 && value == 21072;
                this.fastScope.Written(address, value);
                answer.Add((byte)eReadWriteParam.Success);
            }
            return answer.ToArray();
        }

        private byte[] ReadObjects(byte[] body)
        {
            List<byte> answer = new List<byte> { (byte)eServiceResult.ServiceResultSuccess, body[0] };
            for (int i = 0; i < body[0]; i++)
            {
                ushort id = (ushort)((body[1 + 2 * i] << 8) | body[2 + 2 * i]);
                byte[] data;
                if (!this.objects.TryGetValue(id, out data))
                {
                    answer.Add((byte)eReadWriteObject.ObjectUnknown);
                    continue;
                }
                answer.Add((byte)eReadWriteObject.ObjectResultSuccess);
                answer.AddRange(new[] { (byte)(id >> 8), (byte)id, (byte)(data.Length >> 8), (byte)data.Length });
                answer.AddRange(data);
            }
            return answer.ToArray();
        }

        private static byte[] Frame(eServiceId service, eResponseCode code, byte session, byte rdata, byte[] body)
        {
            int length = body == null ? 0 : body.Length;
            byte[] frame = new byte[HeaderSize + length];
            frame[0] = (byte)service;
            frame[1] = (byte)code;
            frame[2] = session;
            frame[3] = rdata;
            frame[4] = (byte)(length >> 8);
            frame[5] = (byte)length;
            if (body != null)
            {
                Array.Copy(body, 0, frame, HeaderSize, length);
            }
            return frame;
        }

        private static byte[] FromHex(string hex)
        {
            byte[] bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = byte.Parse(hex.Substring(2 * i, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            }
            return bytes;
        }
    }
}
