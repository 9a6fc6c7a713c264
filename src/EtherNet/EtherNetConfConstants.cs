/*
 * Computes the byte layout of a configuration file image: a file header, then one fixed-size
 * header slot per section, then each section's data block packed back to back. The constructor
 * chains offsets, so each index is the previous index plus the previous block's length. These
 * indexes become the public read-only properties, and the sizes are public constants.
 * EtherNetSection keeps an instance in its EtherNetConfConstants property, and its EncodeData and
 * DecodeData copy a section's bytes at a DataIndex offset within the whole buffer. Derived classes
 * reassign every property in their own constructors to describe another layout.
 */
namespace EtherNet
{
    /// <summary>
    /// Constants of Structure.
    /// </summary>
    public class EtherNetConfConstants
    {
        /// <summary>
        /// Length in bytes of each section header slot. The V2 layout steps header offsets by this
        /// value. The constructor below steps by TCPUDP_Advanced_DataSize, which is also 34, so
        /// both layouts place headers 34 bytes apart.
        /// </summary>
        protected const ushort HeaderSize = 34;
        #region Header
        /// <summary>
        /// The setters are protected, so only this class and derived classes fill these values. A
        /// derived constructor runs after this one, so its assignments replace the ones made here.
        /// </summary>
        public ushort FileHader_HeaderIndex { get; protected set; }
        /// <summary>
        /// Length of the file header. The first section header is placed right after it, at offset
        /// 56.
        /// </summary>
        public int FileHeader_DataSize { get; protected set; }
        public ushort FileHeader_DataIndex { get; protected set; }
        public ushort FileHeader_Version { get; protected set; }
        public ushort FileHeader_Length { get; protected set; }
        public ushort FileHeader_NumberOfSection { get; protected set; }
        /// <summary>
        /// Each HeaderIndex is the absolute offset in the file buffer of that section's 34-byte
        /// header slot.
        /// </summary>
        public ushort ProtocolOption_Advanced_HeaderIndex { get; protected set; }
        public ushort SwitchControl_Advanced_HeaderIndex { get; protected set; }
        public ushort MasterIP_Advanced_HeaderIndex { get; protected set; }
        public ushort RSTP_Advanced_HeaderIndex { get; protected set; }
        public ushort StormProtection_Advanced_HeaderIndex { get; protected set; }
        public ushort EIPQos_Advanced_HeaderIndex { get; protected set; }
        public ushort DNS_Advanced_HeaderIndex { get; protected set; }
        public ushort SNTP_Advanced_HeaderIndex { get; protected set; }
        public ushort InternetProtocol_Advanced_HeaderIndex { get; protected set; }
        public ushort DeviceControl_Advanced_HeaderIndex { get; protected set; }
        public ushort DeviceName_Advanced_HeaderIndex { get; protected set; }
        public ushort IPAM_Advanced_HeaderIndex { get; protected set; }
        public ushort TCPUDP_Advanced_HeaderIndex { get; protected set; }
        public ushort FDR_Advanced_HeaderIndex { get; protected set; }
        public ushort SNMP_Advanced_HeaderIndex { get; protected set; }
        public ushort HoldupTime_Advanced_HeaderIndex { get; protected set; }
        public ushort IPWhiteList_Advanced_HeaderIndex { get; protected set; }
        public ushort Assembly104105_Advanced_HeaderIndex { get; protected set; }
        public ushort Assembly100101_Advanced_HeaderIndex { get; protected set; }
        public ushort IoScanParam_Advanced_HeaderIndex { get; protected set; }
        public ushort LLDP_Advanced_HeaderIndex { get; protected set; }
        public ushort ACL_Advanced_HeaderIndex { get; protected set; }
        public ushort Assembly106107_Advanced_HeaderIndex { get; protected set; }
        /// <summary>
        /// Only EtherNetConfConstantsV2 assigns this index; in this class it keeps the default 0.
        /// </summary>
        public ushort Security_Advanced_HeaderIndex { get; protected set; }
        #endregion

        #region Data
        /// <summary>
        /// Each DataIndex is the absolute offset where that section's payload starts, and the
        /// constant that follows is its length. The next section's DataIndex is this offset plus
        /// that length.
        /// </summary>
        public ushort ProtocolOption_Advanced_DataIndex { get; protected set; }
        /// <summary>
        /// The sizes are compile-time constants shared by every layout. Changing one moves every
        /// later data offset, and it must be matched by the hard-coded FileHeader_Length in each
        /// constructor.
        /// </summary>
        public const int ProtocolOption_Advanced_DataSize = 2;
        public ushort SwitchControl_Advanced_DataIndex { get; protected set; }
        public const int SwitchControl_Advanced_DataSize = 14;
        public ushort MasterIP_Advanced_DataIndex { get; protected set; }
        public const int MasterIP_Advanced_DataSize = 20;
        public ushort RSTP_Advanced_DataIndex { get; protected set; }
        public const int RSTP_Advanced_DataSize = 30;
        public ushort StormProtection_Advanced_DataIndex { get; protected set; }
        public const int StormProtection_Advanced_DataSize = 2;
        public ushort EIPQos_Advanced_DataIndex { get; protected set; }
        public const int EIPQos_Advanced_DataSize = 24;
        public ushort DNS_Advanced_DataIndex { get; protected set; }
        public const int DNS_Advanced_DataSize = 82;
        public ushort SNTP_Advanced_DataIndex { get; protected set; }
        public const int SNTP_Advanced_DataSize = 144;
        public ushort InternetProtocol_Advanced_DataIndex { get; protected set; }
        public const int InternetProtocol_Advanced_DataSize = 182;
        public ushort DeviceControl_Advanced_DataIndex { get; protected set; }
        public const int DeviceControl_Advanced_DataSize = 2;
        public ushort DeviceName_Advanced_DataIndex { get; protected set; }
        public const int DeviceName_Advanced_DataSize = 64;
        public ushort IPAM_Advanced_DataIndex { get; protected set; }
        public const int IPAM_Advanced_DataSize = 66;
        public ushort TCPUDP_Advanced_DataIndex { get; protected set; }
        public const int TCPUDP_Advanced_DataSize = 34;
        public ushort FDR_Advanced_DataIndex { get; protected set; }
        public const int FDR_Advanced_DataSize = 132;
        public ushort SNMP_Advanced_DataIndex { get; protected set; }
        public const int SNMP_Advanced_DataSize = 326;
        public ushort HoldupTime_Advanced_DataIndex { get; protected set; }
        public const int HoldupTime_Advanced_DataSize = 2;
        public ushort IPWhiteList_Advanced_DataIndex { get; protected set; }
        /// <summary>
        /// This is the largest block, at 422 bytes. In this layout it spans offsets 1988 to 2409.
        /// </summary>
        public const int IPWhiteList_Advanced_DataSize = 422;
        public ushort Assembly104105_Advanced_DataIndex { get; protected set; }
        public const int Assembly104105_Advanced_DataSize = 96;
        public ushort Assembly100101_Advanced_DataIndex { get; protected set; }
        public const int Assembly100101_Advanced_DataSize = 130;
        public ushort IoScanParam_Advanced_DataIndex { get; protected set; }
        public const int IoScanParam_Advanced_DataSize = 130;
        public ushort LLDP_Advanced_DataIndex { get; protected set; }
        public const int LLDP_Advanced_DataSize = 24;
        public ushort ACL_Advanced_DataIndex { get; protected set; }
        public const int ACL_Advanced_DataSize = 130;
        public ushort Assembly106107_Advanced_DataIndex { get; protected set; }
        public const int Assembly106107_Advanced_DataSize = 96;
        public ushort Security_Advanced_DataIndex { get; protected set; }
        /// <summary>
        /// This size counts only in the V2 layout, where it accounts for the last 20 bytes of that
        /// file (3026 to 3045).
        /// </summary>
        public const int Security_Advanced_DataSize = 20;
        #endregion


        /// <summary>
        /// Each assignment reads the one before it, so the statements must stay in this order.
        /// Moving a line above its predecessor would add to 0 and shift the whole chain.
        /// </summary>
        public EtherNetConfConstants()
        {
            this.FileHader_HeaderIndex = 0;
            this.FileHeader_DataSize = 56;
            this.FileHeader_DataIndex = 0;
            this.FileHeader_Version = 0x0010;
            // Total image length. The header area ends at 838, and the data sizes of the 23
            // chained sections add up to 2154: 838 + 2154 = 2992.
            this.FileHeader_Length = 2992;
            // This matches the header chain, which has 23 slots from ProtocolOption through
            // Assembly106107.
            this.FileHeader_NumberOfSection = 23;
            // The first section header starts where the 56-byte file header ends.
            this.ProtocolOption_Advanced_HeaderIndex = 56;
            // Example: 56 + 34 = 90 for SwitchControl, then 124 for MasterIP and 158 for RSTP.
            this.SwitchControl_Advanced_HeaderIndex = (ushort)(this.ProtocolOption_Advanced_HeaderIndex + TCPUDP_Advanced_DataSize);
            this.MasterIP_Advanced_HeaderIndex = (ushort)(this.SwitchControl_Advanced_HeaderIndex + TCPUDP_Advanced_DataSize);
            this.RSTP_Advanced_HeaderIndex = (ushort)(this.MasterIP_Advanced_HeaderIndex + TCPUDP_Advanced_DataSize);
            this.StormProtection_Advanced_HeaderIndex = (ushort)(this.RSTP_Advanced_HeaderIndex + TCPUDP_Advanced_DataSize);
            this.EIPQos_Advanced_HeaderIndex = (ushort)(this.StormProtection_Advanced_HeaderIndex + TCPUDP_Advanced_DataSize);
            this.DNS_Advanced_HeaderIndex = (ushort)(this.EIPQos_Advanced_HeaderIndex + TCPUDP_Advanced_DataSize);
            this.SNTP_Advanced_HeaderIndex = (ushort)(this.DNS_Advanced_HeaderIndex + TCPUDP_Advanced_DataSize);
            this.InternetProtocol_Advanced_HeaderIndex = (ushort)(this.SNTP_Advanced_HeaderIndex + TCPUDP_Advanced_DataSize);
            this.DeviceControl_Advanced_HeaderIndex = (ushort)(this.InternetProtocol_Advanced_HeaderIndex + TCPUDP_Advanced_DataSize);
            this.DeviceName_Advanced_HeaderIndex = (ushort)(this.DeviceControl_Advanced_HeaderIndex + TCPUDP_Advanced_DataSize);
            this.IPAM_Advanced_HeaderIndex = (ushort)(this.DeviceName_Advanced_HeaderIndex + TCPUDP_Advanced_DataSize);
            // LLDP is chained after IPAM and before TCPUDP, which is not the order the properties
            // are declared in. The data chain uses the same order, so the order in the file comes
            // from these assignments.
            this.LLDP_Advanced_HeaderIndex = (ushort)(this.IPAM_Advanced_HeaderIndex + TCPUDP_Advanced_DataSize);
            this.TCPUDP_Advanced_HeaderIndex = (ushort)(this.LLDP_Advanced_HeaderIndex + TCPUDP_Advanced_DataSize);
            this.FDR_Advanced_HeaderIndex = (ushort)(this.TCPUDP_Advanced_HeaderIndex + TCPUDP_Advanced_DataSize);
            this.SNMP_Advanced_HeaderIndex = (ushort)(this.FDR_Advanced_HeaderIndex + TCPUDP_Advanced_DataSize);
            this.HoldupTime_Advanced_HeaderIndex = (ushort)(this.SNMP_Advanced_HeaderIndex + TCPUDP_Advanced_DataSize);
            this.IPWhiteList_Advanced_HeaderIndex = (ushort)(this.HoldupTime_Advanced_HeaderIndex + TCPUDP_Advanced_DataSize);
            this.Assembly104105_Advanced_HeaderIndex = (ushort)(this.IPWhiteList_Advanced_HeaderIndex + TCPUDP_Advanced_DataSize);
            this.Assembly100101_Advanced_HeaderIndex = (ushort)(this.Assembly104105_Advanced_HeaderIndex + TCPUDP_Advanced_DataSize);
            this.IoScanParam_Advanced_HeaderIndex = (ushort)(this.Assembly100101_Advanced_HeaderIndex + TCPUDP_Advanced_DataSize);
            this.ACL_Advanced_HeaderIndex = (ushort)(this.IoScanParam_Advanced_HeaderIndex + TCPUDP_Advanced_DataSize);
            // This is the last header slot, at 804, and it occupies bytes 804 to 837.
            this.Assembly106107_Advanced_HeaderIndex = (ushort)(this.ACL_Advanced_HeaderIndex + TCPUDP_Advanced_DataSize);
            // The data area starts right after the last header: 804 + 34 = 838, which equals 56 +
            // 23 × 34.
            this.ProtocolOption_Advanced_DataIndex = (ushort)(this.Assembly106107_Advanced_HeaderIndex + TCPUDP_Advanced_DataSize);
            this.SwitchControl_Advanced_DataIndex = (ushort)(this.ProtocolOption_Advanced_DataIndex + ProtocolOption_Advanced_DataSize);
            this.MasterIP_Advanced_DataIndex = (ushort)(this.SwitchControl_Advanced_DataIndex + SwitchControl_Advanced_DataSize);
            this.RSTP_Advanced_DataIndex = (ushort)(this.MasterIP_Advanced_DataIndex + MasterIP_Advanced_DataSize);
            this.StormProtection_Advanced_DataIndex = (ushort)(this.RSTP_Advanced_DataIndex + RSTP_Advanced_DataSize);
            this.EIPQos_Advanced_DataIndex = (ushort)(this.StormProtection_Advanced_DataIndex + StormProtection_Advanced_DataSize);
            this.DNS_Advanced_DataIndex = (ushort)(this.EIPQos_Advanced_DataIndex + EIPQos_Advanced_DataSize);
            this.SNTP_Advanced_DataIndex = (ushort)(this.DNS_Advanced_DataIndex + DNS_Advanced_DataSize);
            this.InternetProtocol_Advanced_DataIndex = (ushort)(this.SNTP_Advanced_DataIndex + SNTP_Advanced_DataSize);
            // Example: InternetProtocol data at 1156 plus its 182 bytes puts DeviceControl at
            // 1338.
            this.DeviceControl_Advanced_DataIndex = (ushort)(this.InternetProtocol_Advanced_DataIndex + InternetProtocol_Advanced_DataSize);
            this.DeviceName_Advanced_DataIndex = (ushort)(this.DeviceControl_Advanced_DataIndex + DeviceControl_Advanced_DataSize);
            this.IPAM_Advanced_DataIndex = (ushort)(this.DeviceName_Advanced_DataIndex + DeviceName_Advanced_DataSize);
            // Following the same order as the header chain, LLDP data comes right after IPAM: 1404
            // + 66 = 1470.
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
            // This is the last block of this layout, at 2896. Adding its 96 bytes gives 2992, the
            // FileHeader_Length set above.
            this.Assembly106107_Advanced_DataIndex = (ushort)(this.ACL_Advanced_DataIndex + ACL_Advanced_DataSize);

        }
    }
}
