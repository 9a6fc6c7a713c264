/*
 * Holds string constants for Profinet option-module data. Some are longer keys with readable
 * names, and others are short upper-case codes; the address codes are grouped as a prefix followed
 * by numbered parts. Because every member is const, C# copies its value into each assembly that
 * uses it, so after changing a value those assemblies must be rebuilt.
 */
namespace CommonDtmShared.OptionModule
{
    public class ProfinetInfo
    {
        #region ProfinetMenuEnum
        /// <summary>
        /// These are long-name keys, and each static address key is paired with a Dhcp variant.
        /// </summary>
        public const string GetProfinetObInfo = "GetProfinetObInfo";
        public const string IpCardAddress = "IPCardAddress";
        public const string IpMaskAddress = "IPMaskAddress";
        public const string IpGateWayAddress = "IPGateWayAddress";
        public const string IpCardAddressDhcp = "IPCardAddressDhcp";
        public const string IpMaskAddressDhcp = "IPMaskAddressDhcp";
        public const string IpGateWayAddressDhcp = "IPGateWayAddressDhcp";
        public const string MacAddress = "MACAddress";

        /// <summary>
        /// The short codes from here on are kept exactly as written; no code in this class maps or
        /// checks them.
        /// </summary>
        public const string DEVICE_NAME_ID = "PAN";
        public const string IparTime = "IPAT";
        public const string EnableWebService = "EWE";
        public const string EnableIparService = "IPAV";
        public const string EnableAutoSaveService = "IPAS";
        public const string EnableLocalOrServiceConfig = "ICFG";
        public const string EnableIparFaultMngMent = "IPAF";
        public const string IpMode = "IPM";
        public const string IparStatus = "IPAE";
        public const string IparErrCode = "IPAD";
        public const string PpoProfile = "PRFL";
        public const string EthernetErrCode = "ERR";
        /// <summary>
        /// The MAC part codes are MacAddressIdentifier's value with 1 to 3 appended, so a change to
        /// the prefix has to be made in these codes too.
        /// </summary>
        public const string MacAddress1 = "MAC1";
        public const string MacAddress2 = "MAC2";
        public const string MacAddress3 = "MAC3";
        public const string MacAddressIdentifier = "MAC";

        /// <summary>
        /// Each address group is an identifier followed by the same string with 1 to 4 appended.
        /// For example, IPC gives IPC1, IPC2, IPC3 and IPC4, so changing a prefix means changing
        /// its four numbered codes as well.
        /// </summary>
        public class ProfinetIPAddressCodes
        {
            public const string IPCardAddressIdentifier = "IPC";
            public const string IPCardAddress1 = "IPC1";
            public const string IPCardAddress2 = "IPC2";
            public const string IPCardAddress3 = "IPC3";
            public const string IPCardAddress4 = "IPC4";

            public const string IPMaskAddressIdentifier = "IPM";
            public const string IPMaskAddress1 = "IPM1";
            public const string IPMaskAddress2 = "IPM2";
            public const string IPMaskAddress3 = "IPM3";
            public const string IPMaskAddress4 = "IPM4";

            public const string IPGateWayAddressIdentifier = "IPG";
            public const string IPGateWayAddress1 = "IPG1";
            public const string IPGateWayAddress2 = "IPG2";
            public const string IPGateWayAddress3 = "IPG3";
            public const string IPGateWayAddress4 = "IPG4";

            /// <summary>
            /// The Dhcp groups use their own prefixes, so inside this nested class their codes stay
            /// distinct from the static card, mask and gateway codes.
            /// </summary>
            public const string IPCardAddressIdentifierDhcp = "IPA";
            public const string IPCardAddress1Dhcp = "IPA1";
            public const string IPCardAddress2Dhcp = "IPA2";
            public const string IPCardAddress3Dhcp = "IPA3";
            public const string IPCardAddress4Dhcp = "IPA4";

            public const string IPMaskAddressIdentifierDhcp = "IPS";
            public const string IPMaskAddress1Dhcp = "IPS1";
            public const string IPMaskAddress2Dhcp = "IPS2";
            public const string IPMaskAddress3Dhcp = "IPS3";
            public const string IPMaskAddress4Dhcp = "IPS4";

            public const string IPGateWayAddressIdentifierDhcp = "IPT";
            public const string IPGateWayAddress1Dhcp = "IPT1";
            public const string IPGateWayAddress2Dhcp = "IPT2";
            public const string IPGateWayAddress3Dhcp = "IPT3";
            public const string IPGateWayAddress4Dhcp = "IPT4";
        }

        /// <summary>
        /// Although it is declared after the nested class, this key belongs to ProfinetInfo, not to
        /// ProfinetIPAddressCodes.
        /// </summary>
        public const string GetIpMode = "GetIpMode";
        #endregion
    }
}
