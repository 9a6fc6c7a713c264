/*
 * String keys for Modbus TCP diagnostic values. Unlike DiagGenercicSettings, only the four
 * addressing keys are lowercase; the counter keys keep mixed case, so case-sensitive lookups must
 * use them exactly as written.
 */
namespace CommonDtmShared
{
    public class DiagModbusTcpCommon
    {
        public const string Ipaddress = "ipaddress";
        public const string Subnetmask = "subnetmask";
        public const string Gateway = "gateway";
        public const string Macaddress = "macaddress";
        public const string EtherRecOk = "etherRecOk";
        public const string EtherTransOk = "etherTransOk";
        public const string OpenClientCon = "MbOpenClientCon";
        public const string MbErrMsgSent = "MbErrMsgSent";
        public const string MbMsgSent = "MbMsgSent";
        public const string MbMsgReceived = "MbMsgReceived";
        public const string MbFailureRate = "MbFailureRate";



    }
}
