namespace CommonDtmShared
{
    /// <summary>
    /// CRC-16/CCITT (polynomial 0x1021, most significant bit first, no final XOR), as used for
    /// the CRC1 of a safety configuration. The initial value is chosen at construction.
    /// </summary>
    public class Crc16
    {
        private const ushort Polynomial = 0x1021;

        private readonly ushort[] table = new ushort[256];

        private readonly ushort initialValue;

        /// <summary>
        /// Initial values of the CRC register.
        /// </summary>
        public enum InitialCrcValue
        {
            /// <summary>0x0000 (the XMODEM variant).</summary>
            Zeros = 0x0000,

            /// <summary>0xFFFF.</summary>
            NonZero1 = 0xFFFF,

            /// <summary>0x1D0F.</summary>
            NonZero2 = 0x1D0F,
        }

        public Crc16(InitialCrcValue initialValue)
        {
            this.initialValue = (ushort)initialValue;
            for (int i = 0; i < this.table.Length; i++)
            {
                ushort crc = 0;
                ushort c = (ushort)(i << 8);
                for (int j = 0; j < 8; j++)
                {
                    crc = ((crc ^ c) & 0x8000) != 0 ? (ushort)((crc << 1) ^ Polynomial) : (ushort)(crc << 1);
                    c <<= 1;
                }

                this.table[i] = crc;
            }
        }

        /// <summary>
        /// CRC of all the bytes.
        /// </summary>
        public ushort ComputeChecksum(byte[] bytes)
        {
            ushort crc = this.initialValue;
            if (bytes != null)
            {
                foreach (byte b in bytes)
                {
                    crc = (ushort)((crc << 8) ^ this.table[(crc >> 8) ^ b]);
                }
            }

            return crc;
        }
    }
}
