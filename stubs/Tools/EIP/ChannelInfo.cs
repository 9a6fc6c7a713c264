// Stand-in for the missing EtherNet/IP configuration library: ChannelInfo, the description of an input or output channel.
using System;

namespace Tools.EIP
{
    /// <summary>
    /// An I/O channel of the device: name, id and tag, whether it is a simple or structured
    /// channel, its number of members, its direction ("input"/"output"), the length of its
    /// description and the connection path it belongs to.
    /// </summary>
    [Serializable]
    public class ChannelInfo
    {
        public ChannelInfo(string name, string id, string tag, bool isSimple, string structure, int memberCount, string direction, int length, string ePath)
        {
            Name = name;
            Id = id;
            Tag = tag;
            IsSimple = isSimple;
            Structure = structure;
            MemberCount = memberCount;
            Direction = direction;
            Length = length;
            EPath = ePath;
        }

        public string Name { get; private set; }

        public string Id { get; private set; }

        public string Tag { get; private set; }

        public bool IsSimple { get; private set; }

        /// <summary>"structured" or "simple".</summary>
        public string Structure { get; private set; }

        public int MemberCount { get; private set; }

        /// <summary>"input" or "output".</summary>
        public string Direction { get; private set; }

        public int Length { get; private set; }

        public string EPath { get; private set; }
    }
}
