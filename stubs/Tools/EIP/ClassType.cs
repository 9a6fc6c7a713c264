// Stand-in for the missing EtherNet/IP configuration library: ClassType, the transport class of a CIP connection.
namespace Tools.EIP
{
    /// <summary>CIP transport class (class 1 is cyclic I/O data, class 3 explicit messaging).</summary>
    public enum ClassType
    {
        ZERO = 0,
        ONE = 1,
        TWO = 2,
        THREE = 3
    }
}
