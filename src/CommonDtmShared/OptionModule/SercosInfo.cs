/*
 * String constants used as keys and parameter codes for Sercos option module settings: IP card,
 * mask and gateway addresses, a Sercos address, a device name, an IP mode, and two Get-prefixed
 * names.
 */
namespace CommonDtmShared.OptionModule
{
    public class SercosInfo
    {
        public const string IpCardAddress = "IPCardAddress";
        public const string IpMaskAddress = "IPMaskAddress";
        public const string IpGateWayAddress = "IPGateWayAddress";
        public const string SercosAddress = "S3AD";
        public const string DEVICE_NAME_ID = "PAN";
        public const string GetIpMode = "GetIpMode";
        public const string IpMode = "IPM";
        public const string GetSercosObInfo = "GetSercosObInfo";

        /// <summary>
        /// Each address kind has a three-character identifier prefix and four numbered codes that
        /// append one more digit to it, 1 to 4, e.g. IM0 followed by 3 gives IM03.
        /// </summary>
        public class SercosIPAddressCodes
        {
            public const string IPCardAddressIdentifier = "IC0";
            public const string IPCardAddress1 = "IC01";
            public const string IPCardAddress2 = "IC02";
            public const string IPCardAddress3 = "IC03";
            public const string IPCardAddress4 = "IC04";

            public const string IPMaskAddressIdentifier = "IM0";
            public const string IPMaskAddress1 = "IM01";
            public const string IPMaskAddress2 = "IM02";
            public const string IPMaskAddress3 = "IM03";
            public const string IPMaskAddress4 = "IM04";

            public const string IPGateWayAddressIdentifier = "IG0";
            public const string IPGateWayAddress1 = "IG01";
            public const string IPGateWayAddress2 = "IG02";
            public const string IPGateWayAddress3 = "IG03";
            public const string IPGateWayAddress4 = "IG04";
        }
    }
}
