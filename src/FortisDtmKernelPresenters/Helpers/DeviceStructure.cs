/*
 * Holds one display row describing a single card or module of a drive, with every value kept as a
 * plain string. ReadTopology fills one row per card and one per numbered module, and
 * FortisTopologyInformation carries a list of these rows.
 */
namespace FortisDtmKernelPresenters.Helpers
{
    public class DeviceStructure
    {
        private string _Card;
        private string _Reference;
        private string _SerialNumber;
        private string _fieldbus;
        private string _address;
        private string _Version;
        private string _optionBoardSlot;

        /// <summary>
        /// Each property passes its value straight through with no checks, so null or empty values
        /// stay exactly as they were set. Slot is stored in _optionBoardSlot, and the rows
        /// ReadTopology builds leave it null.
        /// </summary>
        public string Slot
        {
            set { _optionBoardSlot = value; }
            get { return _optionBoardSlot; }
        }

        public string Card
        {
            set { _Card = value; }
            get { return _Card; }
        }

        public string Reference
        {
            set { _Reference = value; }
            get { return _Reference; }
        }

        public string SerialNumber
        {
            set { _SerialNumber = value; }
            get { return _SerialNumber; }
        }

        public string FieldBus
        {
            set { _fieldbus = value; }
            get { return _fieldbus; }
        }

        public string Address
        {
            set { _address = value; }
            get { return _address; }
        }

        public string Version
        {
            set { _Version = value; }
            get { return _Version; }
        }
    }
}
