/*
 * Lowercase string keys for generic Ethernet diagnostics: IP address, subnet mask, gateway, MAC
 * address and received and transmitted frame counters.
 */
namespace CommonDtmShared
{
    public class DiagGenercicSettings
    {
        public const string Ipaddress = "ipaddress";
        public const string Subnetmask = "subnetmask";
        public const string Gateway = "gateway";
        public const string Macaddress = "macaddress";
        public const string EthernetFramesRxOk = "ethernetframesrxok";
        public const string EthernetFramesTxOk = "ethernetframestxok";

    }
}
