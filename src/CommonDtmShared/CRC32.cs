using System;

namespace CommonDtmShared
{
    /// <summary>
    /// CRC-32 of the drive's configuration files (IEEE 802.3 polynomial, reflected, initial value
    /// and final XOR 0xFFFFFFFF). A file buffer ends with a 4-byte slot for its own CRC, so the
    /// CRC covers every byte but the last four: the same call gives the value to write into the
    /// slot when encoding, and the value to compare with the slot when checking a received file.
    /// </summary>
    public static class CRC32
    {
        private const uint Polynomial = 0xEDB88320;

        private static readonly uint[] Table = BuildTable();

        /// <summary>
        /// CRC of data without its last four bytes, most significant byte first. A buffer of four
        /// bytes or less gives the CRC of no data.
        /// </summary>
        public static byte[] ComputeCRC(byte[] data)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            uint crc = Compute(data, 0, Math.Max(0, data.Length - 4));
            return new byte[]
            {
                (byte)(crc >> 24),
                (byte)(crc >> 16),
                (byte)(crc >> 8),
                (byte)crc,
            };
        }

        /// <summary>
        /// CRC of count bytes of data starting at offset.
        /// </summary>
        public static uint Compute(byte[] data, int offset, int count)
        {
            uint crc = 0xFFFFFFFF;
            for (int i = offset; i < offset + count; i++)
            {
                crc = Table[(crc ^ data[i]) & 0xFF] ^ (crc >> 8);
            }

            return crc ^ 0xFFFFFFFF;
        }

        private static uint[] BuildTable()
        {
            uint[] table = new uint[256];
            for (uint n = 0; n < 256; n++)
            {
                uint c = n;
                for (int k = 0; k < 8; k++)
                {
                    c = (c & 1) != 0 ? Polynomial ^ (c >> 1) : c >> 1;
                }

                table[n] = c;
            }

            return table;
        }
    }
}
