// Stand-in for the missing framework's parameter model: AddrAssignment, how a device gets its IP address.
namespace ParametersManager.Valorizations.Variables
{
    /// <summary>
    /// Address assignment mode written into an enumerated IP-mode parameter (numbered as the program's own
    /// EtherNet IPMode: DHCP 1, fixed address 2).
    /// </summary>
    public enum AddrAssignment : short
    {
        DHCP = 1,
        Fixed = 2
    }
}
