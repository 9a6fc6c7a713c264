namespace CommonDtmShared.Ethernet
{
    using System;
    using System.Windows;
    using CommonParameterTemplates;
    using System.Runtime.InteropServices;
    using ParametersManager.Valorizations;
    using ParametersManager.Valorizations.Parameters;
    using ParametersManager.Valorizations.Configurations;
    using ParametersManager.Valorizations.Attributes;
    using ParametersManager.Valorizations.Model;
    using RENLAVO.SysDev.Architecture;
    using SysDev = RENLAVO.SysDev.Architecture;

    /// <summary>
    /// This class contains the particular parameters app level,
    /// NVO object and their corresponding IDs which are used to
    /// interact with protocol manager for read or write action.
    /// </summary>
    public class DnsInfo
    {
        /// <summary>
        /// Get Dns ethernet setting
        /// </summary>
        public const string GetDnsInfo = "GetDnsInfo";
        /// <summary>
        /// IP Configuration page
        /// </summary>
        public const string PreferredDnsServer = "PreferredDNSServer";

        /// <summary>
        /// Identifier for the alternate DNS server address setting; it pairs with
        /// PreferredDnsServer and, like it, is matched by exact string, so the spelling of the
        /// value must stay as it is.
        /// </summary>
        public const string AlternateDnsServer = "AlternateDNSServer";

        /// <summary>
        /// Identifier for the flag that turns DNS use on or off on the IP configuration page;
        /// matched by exact string like the other identifiers here.
        /// </summary>
        public const string DnsEnabled = "DNSEnabled";


        /// <summary>
        /// Identifiers for the four octets of each DNS server address, one per field of the grid
        /// panel. The suffix 1 to 4 gives the field position, so PreferredDnsServerIp1 holds the
        /// first octet of the preferred server address.
        /// </summary>
        public class DnsipAddressCodes
        {
            /// <summary>
            /// Identifier to locate IP Address of preferred DNS server
            /// in the respective grid panel.
            /// </summary>
            public const string PreferredDnsServerIp1 = "PreferredDNSServerIP1";

            /// <summary>
            /// Identifier to locate IP Address of preferred DNS server
            /// in the respective grid panel.
            /// </summary>
            public const string PreferredDnsServerIp2 = "PreferredDNSServerIP2";

            /// <summary>
            /// Identifier to locate IP Address of preferred DNS server
            /// in the respective grid panel.
            /// </summary>
            public const string PreferredDnsServerIp3 = "PreferredDNSServerIP3";

            /// <summary>
            /// Identifier to locate IP Address of preferred DNS server
            /// in the respective grid panel.
            /// </summary>
            public const string PreferredDnsServerIp4 = "PreferredDNSServerIP4";

            /// <summary>
            /// Identifier to locate IP Address of alternate DNS server
            /// in the respective grid panel.
            /// </summary>
            public const string AlternateDnsServerIp1 = "AlternateDNSServerIP1";

            /// <summary>
            /// Identifier to locate IP Address of alternate DNS server
            /// in the respective grid panel.
            /// </summary>
            public const string AlternateDnsServerIp2 = "AlternateDNSServerIP2";

            /// <summary>
            /// Identifier to locate IP Address of alternate DNS server
            /// in the respective grid panel.
            /// </summary>
            public const string AlternateDnsServerIp3 = "AlternateDNSServerIP3";

            /// <summary>
            /// Identifier to locate IP Address of alternate DNS server
            /// in the respective grid panel.
            /// </summary>
            public const string AlternateDnsServerIp4 = "AlternateDNSServerIP4";
        }

        /// <summary>
        /// This class will be used by requester events to maintain informations 
        /// through checking Modification code count
        /// </summary>
        [Serializable()]
        public class DnsInfoObject
        {
            /// <summary>
            ///  Application working in direct mode   
            /// </summary>
            public bool IsDirectMode { get; set; }

            /// <summary>
            /// Access result is false or true
            /// </summary>
            public bool ModifiedValue { get; set; }

            /// <summary>
            /// Control value updated bit
            /// </summary>
            public bool ModifiedValueCv { get; set; }

            /// <summary>
            /// Id of the ui control
            /// </summary>
            public string UiControl { get; set; }

            /// <summary>
            /// Ui value
            /// </summary>
            public object UiValue { get; set; }


        }
    }
}
