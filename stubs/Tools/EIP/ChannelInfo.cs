// Stand-in for the missing EtherNet/IP configuration library: ChannelInfo, the description of an input or output channel.
using System;

namespace Tools.EIP
{
    /// <summary>
    /// An I/O channel of the device: name, id and tag, whether it is a simple or structured
    /// channel, its direction ("input"/"output") and the length of its description.
    /// </summary>
    [Serializable]
    public class ChannelInfo
    {
        public ChannelInfo(string name, string id, string tag, bool isSimple, string structure, int memberCount, string direction, int length, string ePath)
        {
            Name = name;
            Id = id;
            Tag = tag;
            Structure = structure;
            Direction = direction;
            Length = length;
        }

        public string Name { get; private set; }

        public string Id { get; private set; }

        public string Tag { get; private set; }

        /// <summary>"structured" or "simple".</summary>
        public string Structure { get; private set; }

        /// <summary>"input" or "output".</summary>
        public string Direction { get; private set; }

        public int Length { get; private set; }
    }
}
