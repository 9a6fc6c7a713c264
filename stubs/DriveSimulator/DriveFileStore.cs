// Stand-in for the drive's file manager: an in-memory file store answering the file-manager (FMP) requests that read, write and
// remove a drive file by name (negotiate, open, read, write, status, close, remove), seeded from data/DriveSimulator/.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace DriveSimulator
{
    /// <summary>
    /// Frames come as 0x22, 0x01, then the FMP message: client id (2), 2 reserved, seq, ack, 2 reserved, code, sub-code,
    /// entry id or error (2), data size (2), data. Answers carry the same layout with the response bit (0x80) on the code.
    /// </summary>
    public class DriveFileStore
    {
        private const int Header = 2 + 14;
        private const ushort AccessError = 0x0001;
        private const ushort UnknownEntry = 0x8281;
        private static readonly string[] Modes = { string.Empty, "r", "w", "a", "r+", "w+", "a+" };
        private readonly Dictionary<string, byte[]> files = new Dictionary<string, byte[]>();
        private readonly Dictionary<ushort, KeyValuePair<string, MemoryStream>> entries = new Dictionary<ushort, KeyValuePair<string, MemoryStream>>();
        private ushort nextEntry = 1;

        /// <summary>A file's bytes as last written, or null.</summary>
        public byte[] GetFile(string path)
        {
            lock (this.files)
            {
                byte[] data;
                return this.files.TryGetValue(path, out data) ? data : null;
            }
        }

        /// <summary>Puts a file in the store, as the drive itself would.</summary>
        public void SetFile(string path, byte[] data)
        {
            lock (this.files)
            {
                this.files[path] = data;
            }
        }

        /// <summary>Answers one file-manager frame.</summary>
        public byte[] Answer(byte[] frame)
        {
            if (frame.Length < Header)
            {
                return Reply(frame, 0, 0x8080, null);
            }
            byte code = frame[2 + 8];
            ushort entry = (ushort)(frame[2 + 10] << 8 | frame[2 + 11]);
            byte[] data = new byte[frame.Length - Header];
            Array.Copy(frame, Header, data, 0, data.Length);
            lock (this.files)
            {
                KeyValuePair<string, MemoryStream> open;
                bool known = this.entries.TryGetValue(entry, out open);
                switch (code)
                {
                    case 1:
                        return Reply(frame, 0, 0, new byte[] { 1, 0, 1000 >> 8, 1000 & 0xFF, 0x75, 0x30, 0, 1 });
                    case 2:
                        return this.Open(frame, data);
                    case 3:
                        if (known)
                        {
                            this.entries.Remove(entry);
                            if (open.Value.CanWrite)
                            {
                                this.files[open.Key] = open.Value.ToArray();
                            }
                        }
                        return Reply(frame, known ? (ushort)0 : UnknownEntry, 0, null);
                    case 4:
                        if (!known)
                        {
                            return Reply(frame, UnknownEntry, 0, null);
                        }
                        byte[] chunk = new byte[Math.Min(data[0] << 8 | data[1], (int)(open.Value.Length - open.Value.Position))];
                        open.Value.Read(chunk, 0, chunk.Length);
                        return Reply(frame, 0, 0, Indexed(open.Value, chunk));
                    case 5:
                        if (!known || !open.Value.CanWrite)
                        {
                            return Reply(frame, UnknownEntry, 0, null);
                        }
                        open.Value.Write(data, 4, data.Length - 4);
                        int written = data.Length - 4;
                        return Reply(frame, 0, 0, Indexed(open.Value, new[] { (byte)(written >> 8), (byte)written }));
                    case 6:
                        return Reply(frame, this.files.Remove(PathOf(data, 0)) ? (ushort)0 : AccessError, 0, null);
                    case 7:
                        if (!known)
                        {
                            return Reply(frame, UnknownEntry, 0, null);
                        }
                        // Sub-code 1 (end of file): the error field says 1 at the end; sub-code 2 (error): 0, no error.
                        bool end = frame[2 + 9] == 1 && open.Value.Position >= open.Value.Length;
                        return Reply(frame, 0, end ? (ushort)1 : (ushort)0, null);
                    default:
                        return Reply(frame, 0x8180, 0, null);
                }
            }
        }

        private byte[] Open(byte[] frame, byte[] data)
        {
            string mode = data.Length > 0 && data[0] < Modes.Length ? Modes[data[0]] : null;
            string path = PathOf(data, 1);
            byte[] existing;
            bool exists = this.files.TryGetValue(path, out existing);
            if (mode == null || (mode.StartsWith("r", StringComparison.Ordinal) && !exists))
            {
                return Reply(frame, AccessError, 0, null);
            }
            MemoryStream stream;
            if (mode == "r")
            {
                stream = new MemoryStream(existing, false);
            }
            else
            {
                stream = new MemoryStream();
                if (exists && mode != "w" && mode != "w+")
                {
                    stream.Write(existing, 0, existing.Length);
                    stream.Position = mode.StartsWith("a", StringComparison.Ordinal) ? stream.Length : 0;
                }
            }
            ushort id = this.nextEntry++;
            this.entries[id] = new KeyValuePair<string, MemoryStream>(path, stream);
            return Reply(frame, 0, 0, Indexed(stream, new byte[0], (byte)(id >> 8), (byte)id));
        }

        private static string PathOf(byte[] data, int from)
        {
            string path = Encoding.UTF8.GetString(data, from, data.Length - from);
            int end = path.IndexOf('\0');
            return end < 0 ? path : path.Substring(0, end);
        }

        /// <summary>Prefix bytes, the entry's position (4 bytes), then the bytes.</summary>
        private static byte[] Indexed(MemoryStream stream, byte[] bytes, params byte[] prefix)
        {
            List<byte> answer = new List<byte>(prefix);
            uint index = (uint)stream.Position;
            answer.AddRange(new[] { (byte)(index >> 24), (byte)(index >> 16), (byte)(index >> 8), (byte)index });
            answer.AddRange(bytes);
            return answer.ToArray();
        }

        /// <summary>An answer: an error sets the error bits (0xC0) and goes in the error field, else the status value does.</summary>
        private static byte[] Reply(byte[] frame, ushort error, ushort status, byte[] data)
        {
            int length = data == null ? 0 : data.Length;
            byte[] answer = new byte[Header + length];
            Array.Copy(frame, answer, Math.Min(Header, frame.Length));
            answer[2 + 8] = (byte)((frame.Length > 2 + 8 ? frame[2 + 8] : 0) | (error != 0 ? 0xC0 : 0x80));
            ushort field = error != 0 ? error : status;
            answer[2 + 10] = (byte)(field >> 8);
            answer[2 + 11] = (byte)field;
            answer[2 + 12] = (byte)(length >> 8);
            answer[2 + 13] = (byte)length;
            if (data != null)
            {
                Array.Copy(data, 0, answer, Header, length);
            }
            return answer;
        }
    }
}
