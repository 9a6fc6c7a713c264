using System;
using System.Linq;

namespace CommonDtmShared
{
    /// <summary>
    /// Helpers that build integers from individual bytes using BitConverter, so the result follows
    /// machine byte order.
    /// </summary>
    public class UtilityClass
    {
        #region Function

        /// <summary>
        /// Convert from byte to ushort
        /// </summary>
        /// <param name="byte0"></param>
        /// <param name="byte1"></param>
        /// <returns></returns>
        public static ushort FromByteTo16(byte byte0, byte byte1)
        {
            ushort value;
            // byte0 is the lowest-addressed byte. On little-endian machines, FromByteTo16(0x34,
            // 0x12) returns 0x1234.
            byte[] valueBuffer = new byte[2];
            valueBuffer[0] = byte0;
            valueBuffer[1] = byte1;
            value = BitConverter.ToUInt16(valueBuffer, 0);
            return value;
        }
        /// <summary>
        /// Convert from byte to short
        /// </summary>
        /// <param name="byte0"></param>
        /// <param name="byte1"></param>
        /// <returns></returns>
        public static short FromByteToInt16(byte byte0, byte byte1)
        {
            short value;
            // This is the same layout as FromByteTo16 but read as signed, so FromByteToInt16(0xFF,
            // 0xFF) returns -1 on little-endian machines.
            byte[] valueBuffer = new byte[2];
            valueBuffer[0] = byte0;
            valueBuffer[1] = byte1;
            value = BitConverter.ToInt16(valueBuffer, 0);
            return value;
        }
        /// <summary>
        /// Convert from byte to uint
        /// </summary>
        /// <param name="byte0"></param>
        /// <param name="byte1"></param>
        /// <param name="byte2"></param>
        /// <param name="byte3"></param>
        /// <returns></returns>
        public static uint FromByteTo32(byte byte0, byte byte1, byte byte2, byte byte3)
        {
            uint value;
            // byte0 is least significant on little-endian machines, so (0x78, 0x56, 0x34, 0x12)
            // gives 0x12345678.
            byte[] valueBuffer = new byte[4];
            valueBuffer[0] = byte0;
            valueBuffer[1] = byte1;
            valueBuffer[2] = byte2;
            valueBuffer[3] = byte3;
            value = BitConverter.ToUInt32(valueBuffer, 0);
            return value;
        }
        /// <summary>
        /// Convert from byte to int
        /// </summary>
        /// <param name="byte0"></param>
        /// <param name="byte1"></param>
        /// <param name="byte2"></param>
        /// <param name="byte3"></param>
        /// <returns></returns>
        public static int FromByteToInt32(byte byte0, byte byte1, byte byte2, byte byte3)
        {
            int value;
            // This is read as signed, so four 0xFF bytes give -1 on little-endian machines.
            byte[] valueBuffer = new byte[4];
            valueBuffer[0] = byte0;
            valueBuffer[1] = byte1;
            valueBuffer[2] = byte2;
            valueBuffer[3] = byte3;
            value = BitConverter.ToInt32(valueBuffer, 0);
            return value;
        }
        #endregion
    }
}
