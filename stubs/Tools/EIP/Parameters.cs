// Stand-in for the missing EtherNet/IP configuration library: Parameters, one direction of a CIP I/O connection.
using System;
using System.Collections.Generic;

namespace Tools.EIP
{
    /// <summary>
    /// One direction (originator to target or back) of a CIP I/O connection: connection type,
    /// priority, requested packet interval (rpi, microseconds), size (bytes), real-time format,
    /// the assembly members exchanged and the channel they form.
    /// </summary>
    [Serializable]
    public class Parameters
    {
        private readonly List<AssemblyMemberDefinition> assemblyMembers = new List<AssemblyMemberDefinition>();

        public bool connectionTypeNULL { get; set; }

        public bool connectionTypeMulticast { get; set; }

        public bool connectionTypePoint2Point { get; set; }

        public bool priorityHigh { get; set; }

        public bool priorityLow { get; set; }

        public bool priorityScheduled { get; set; }

        public bool fixedSizeSupported { get; set; }

        public bool variableSizeSupported { get; set; }

        public int realTimeTransferFormat { get; set; }

        public int rpi { get; set; }

        /// <summary>Size of the data in bytes.</summary>
        public int Size { get; set; }

        public ChannelInfo ChannelInfo { get; set; }

        public IList<AssemblyMemberDefinition> AssemblyMembers
        {
            get { return assemblyMembers; }
        }

        public void AddAssemblyMember(AssemblyMemberDefinition member)
        {
            if (member != null)
            {
                assemblyMembers.Add(member);
            }
        }
    }
}
