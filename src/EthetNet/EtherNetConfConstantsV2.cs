/*
 * Describes a second file layout that builds on EtherNetConfConstants. It adds a Security section,
 * giving 24 header slots and a 20-byte Security data block at the end of the image. Its
 * constructor recomputes every offset with the same chaining rule. The extra header slot pushes
 * the start of the data area, and so every data offset, 34 bytes later than in the base layout.
 * The inherited size constants stay unchanged.
 */
namespace EthetNet
{
    /// <summary>
    /// Constants of Structure.
    /// </summary>
    public class EtherNetConfConstantsV2:EtherNet.EtherNetConfConstants
    {

        /// <summary>
        /// The base constructor has already filled every property by this point. Each assignment
        /// here replaces that value, so the base layout never shows through.
        /// </summary>
        public EtherNetConfConstantsV2()
        {
            this.FileHader_HeaderIndex = 0;
            this.FileHeader_DataSize = 56;
            this.FileHeader_DataIndex = 0;
            // The version, length and section count are set together for the 24-section layout.
            // The base layout uses 0x0010, 2992 and 23.
            this.FileHeader_Version = 0x0012;
            // The header area ends at 872, the 23 shared data blocks add 2154 bytes, and Security
            // adds 20: 872 + 2154 + 20 = 3046.
            this.FileHeader_Length = 3046;
            this.FileHeader_NumberOfSection = 24;
            this.ProtocolOption_Advanced_HeaderIndex = 56;
            // Steps by the inherited HeaderSize of 34, so SwitchControl lands at 90, the same as
            // in the base layout.
            this.SwitchControl_Advanced_HeaderIndex = (ushort)(this.ProtocolOption_Advanced_HeaderIndex + HeaderSize);
            this.MasterIP_Advanced_HeaderIndex = (ushort)(this.SwitchControl_Advanced_HeaderIndex + HeaderSize);
            this.RSTP_Advanced_HeaderIndex = (ushort)(this.MasterIP_Advanced_HeaderIndex + HeaderSize);
            this.StormProtection_Advanced_HeaderIndex = (ushort)(this.RSTP_Advanced_HeaderIndex + HeaderSize);
            this.EIPQos_Advanced_HeaderIndex = (ushort)(this.StormProtection_Advanced_HeaderIndex + HeaderSize);
            this.DNS_Advanced_HeaderIndex = (ushort)(this.EIPQos_Advanced_HeaderIndex + HeaderSize);
            this.SNTP_Advanced_HeaderIndex = (ushort)(this.DNS_Advanced_HeaderIndex + HeaderSize);
            this.InternetProtocol_Advanced_HeaderIndex = (ushort)(this.SNTP_Advanced_HeaderIndex + HeaderSize);
            this.DeviceControl_Advanced_HeaderIndex = (ushort)(this.InternetProtocol_Advanced_HeaderIndex + HeaderSize);
            this.DeviceName_Advanced_HeaderIndex = (ushort)(this.DeviceControl_Advanced_HeaderIndex + HeaderSize);
            this.IPAM_Advanced_HeaderIndex = (ushort)(this.DeviceName_Advanced_HeaderIndex + HeaderSize);
            this.LLDP_Advanced_HeaderIndex = (ushort)(this.IPAM_Advanced_HeaderIndex + HeaderSize);
            this.TCPUDP_Advanced_HeaderIndex = (ushort)(this.LLDP_Advanced_HeaderIndex + HeaderSize);
            this.FDR_Advanced_HeaderIndex = (ushort)(this.TCPUDP_Advanced_HeaderIndex + HeaderSize);
            this.SNMP_Advanced_HeaderIndex = (ushort)(this.FDR_Advanced_HeaderIndex + HeaderSize);
            this.HoldupTime_Advanced_HeaderIndex = (ushort)(this.SNMP_Advanced_HeaderIndex + HeaderSize);
            this.IPWhiteList_Advanced_HeaderIndex = (ushort)(this.HoldupTime_Advanced_HeaderIndex + HeaderSize);
            this.Assembly104105_Advanced_HeaderIndex = (ushort)(this.IPWhiteList_Advanced_HeaderIndex + HeaderSize);
            this.Assembly100101_Advanced_HeaderIndex = (ushort)(this.Assembly104105_Advanced_HeaderIndex + HeaderSize);
            this.IoScanParam_Advanced_HeaderIndex = (ushort)(this.Assembly100101_Advanced_HeaderIndex + HeaderSize);
            this.ACL_Advanced_HeaderIndex = (ushort)(this.IoScanParam_Advanced_HeaderIndex + HeaderSize);
            this.Assembly106107_Advanced_HeaderIndex = (ushort)(this.ACL_Advanced_HeaderIndex + HeaderSize);
            // Security takes slot 838, which is where the base layout's data area began. This is
            // the single change that shifts every data offset by 34.
            this.Security_Advanced_HeaderIndex = (ushort)(this.Assembly106107_Advanced_HeaderIndex + HeaderSize);
            // The data area starts after 24 header slots: 56 + 24 × 34 = 872.
            this.ProtocolOption_Advanced_DataIndex = (ushort)(this.Security_Advanced_HeaderIndex + HeaderSize);
            this.SwitchControl_Advanced_DataIndex = (ushort)(this.ProtocolOption_Advanced_DataIndex + ProtocolOption_Advanced_DataSize);
            this.MasterIP_Advanced_DataIndex = (ushort)(this.SwitchControl_Advanced_DataIndex + SwitchControl_Advanced_DataSize);
            this.RSTP_Advanced_DataIndex = (ushort)(this.MasterIP_Advanced_DataIndex + MasterIP_Advanced_DataSize);
            this.StormProtection_Advanced_DataIndex = (ushort)(this.RSTP_Advanced_DataIndex + RSTP_Advanced_DataSize);
            this.EIPQos_Advanced_DataIndex = (ushort)(this.StormProtection_Advanced_DataIndex + StormProtection_Advanced_DataSize);
            this.DNS_Advanced_DataIndex = (ushort)(this.EIPQos_Advanced_DataIndex + EIPQos_Advanced_DataSize);
            this.SNTP_Advanced_DataIndex = (ushort)(this.DNS_Advanced_DataIndex + DNS_Advanced_DataSize);
            this.InternetProtocol_Advanced_DataIndex = (ushort)(this.SNTP_Advanced_DataIndex + SNTP_Advanced_DataSize);
            this.DeviceControl_Advanced_DataIndex = (ushort)(this.InternetProtocol_Advanced_DataIndex + InternetProtocol_Advanced_DataSize);
            this.DeviceName_Advanced_DataIndex = (ushort)(this.DeviceControl_Advanced_DataIndex + DeviceControl_Advanced_DataSize);
            this.IPAM_Advanced_DataIndex = (ushort)(this.DeviceName_Advanced_DataIndex + DeviceName_Advanced_DataSize);
            this.LLDP_Advanced_DataIndex = (ushort)(this.IPAM_Advanced_DataIndex + IPAM_Advanced_DataSize);
            this.TCPUDP_Advanced_DataIndex = (ushort)(this.LLDP_Advanced_DataIndex + LLDP_Advanced_DataSize);
            this.FDR_Advanced_DataIndex = (ushort)(this.TCPUDP_Advanced_DataIndex + TCPUDP_Advanced_DataSize);
            this.SNMP_Advanced_DataIndex = (ushort)(this.FDR_Advanced_DataIndex + FDR_Advanced_DataSize);
            this.HoldupTime_Advanced_DataIndex = (ushort)(this.SNMP_Advanced_DataIndex + SNMP_Advanced_DataSize);
            this.IPWhiteList_Advanced_DataIndex = (ushort)(this.HoldupTime_Advanced_DataIndex + HoldupTime_Advanced_DataSize);
            this.Assembly104105_Advanced_DataIndex = (ushort)(this.IPWhiteList_Advanced_DataIndex + IPWhiteList_Advanced_DataSize);
            this.Assembly100101_Advanced_DataIndex = (ushort)(this.Assembly104105_Advanced_DataIndex + Assembly104105_Advanced_DataSize);
            this.IoScanParam_Advanced_DataIndex = (ushort)(this.Assembly100101_Advanced_DataIndex + Assembly100101_Advanced_DataSize);
            this.ACL_Advanced_DataIndex = (ushort)(this.IoScanParam_Advanced_DataIndex + IoScanParam_Advanced_DataSize);
            this.Assembly106107_Advanced_DataIndex = (ushort)(this.ACL_Advanced_DataIndex + ACL_Advanced_DataSize);
            // Security data goes last, at 2930 + 96 = 3026. Its 20 bytes end the image at 3046,
            // which matches FileHeader_Length.
            this.Security_Advanced_DataIndex = (ushort)(this.Assembly106107_Advanced_DataIndex + Assembly106107_Advanced_DataSize);

        }
    }
}
