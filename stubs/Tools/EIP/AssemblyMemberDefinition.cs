// Stand-in for the missing EtherNet/IP configuration library: AssemblyMemberDefinition, one member of an I/O assembly.
using System;

namespace Tools.EIP
{
    /// <summary>
    /// One member of an I/O assembly: the channel it is exchanged on, the parameter (code and
    /// label), its type ("int", "unsigned", "bitString"), its size in bits and its bit position.
    /// </summary>
    [Serializable]
    public class AssemblyMemberDefinition
    {
        public AssemblyMemberDefinition(string id, string code, string label, string type, int size, int position, int bitLength)
        {
            Id = id;
            Code = code;
            Label = label;
            Type = type;
            Size = size;
            Position = position;
            BitLength = bitLength;
        }

        public string Id { get; private set; }

        public string Code { get; private set; }

        public string Label { get; private set; }

        public string Type { get; private set; }

        /// <summary>Size of the member in bits.</summary>
        public int Size { get; private set; }

        /// <summary>Bit offset of the member in the assembly.</summary>
        public int Position { get; private set; }

        public int BitLength { get; private set; }

        public override string ToString()
        {
            return string.Format("{0} {1} ({2}, {3} bits at {4})", Id, Code, Type, Size, Position);
        }
    }
}
