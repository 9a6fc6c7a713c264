/*
 * Builds and parses the fixed 7-byte message header: a leading 0x07, the code, the subcode, then a
 * 16-bit context and a 16-bit data size, each written with GetMostSignificantByte before
 * GetLeastSignificantByte. The response flag ORs 0x80 into the code and the exception flag ORs
 * 0xC0.
 */
using System;
using DriveTransportServices;

namespace FMP.Services
{
    public static class MessageHeader
    {
        public static byte[] EncodeHeaderInNativeFormat(bool isResponse, bool isException, byte code, byte subcode, UInt16 context, UInt16 messageDataSize)
        {
            byte[] buffer = { 0x07, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
            if (isResponse == true)
                code |= 0x80;
            if (isException == true)
                code |= 0xC0;

            buffer[1] = code;
            buffer[2] = subcode;
            buffer[3] = Utilities.GetMostSignificantByte(context);
            buffer[4] = Utilities.GetLeastSignificantByte(context);
            buffer[5] = Utilities.GetMostSignificantByte(messageDataSize);
            buffer[6] = Utilities.GetLeastSignificantByte(messageDataSize);

            return buffer;
        }

        /// <summary>
        /// A null, short or non-0x07 header returns 0 and leaves every ref untouched. An exception
        /// code also reads as a response, because 0xC0 includes 0x80. The top two bits are stripped
        /// from code, and the context is returned.
        /// </summary>
        public static UInt16 DecodeHeaderInNativeFormat(byte[] header, ref bool isResponse, ref bool isException, ref byte code, ref byte subcode, ref UInt16 messageDataSize)
        {
            UInt16 ret = 0;

            if (header != null && header.Length >= 7 && header[0] == 0x07)
            {
                code = header[1];
                isResponse = (code & 0x80) == 0x80;
                isException = (code & 0xC0) == 0xC0;
                code &= 0x3F;
                subcode = header[2];
                ret = Utilities.FromByteTo16(header[3], header[4]);
                messageDataSize = Utilities.FromByteTo16(header[5], header[6]);
            }
            return ret;
        }
    }
    
}
