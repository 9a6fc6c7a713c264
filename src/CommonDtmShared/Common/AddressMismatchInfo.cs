/*
 * Serializable record holding a Com device name and address plus two DTM device name and address
 * pairs, all as plain strings.
 */
namespace CommonDtmShared.Common
{
    [System.Serializable]
    public class AddressMismatchInfo
    {
        public string ComDeviceName { get; set; }
        public string ComAddress { get; set; }
        public string DtmDeviceName { get; set; }
        public string DtmAddress { get; set; }
        public string DtmDeviceName2 { get; set; }
        public string DtmAddress2 { get; set; }
    }
}
