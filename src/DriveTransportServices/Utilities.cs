/*
 * Provides the big-endian byte packing used by every frame encoder and decoder, hex string
 * conversions, and the starting header values for a request.
 */
using System;
using System.Linq;
using System.Text;

namespace DriveTransportServices
{
  internal class Utilities
  {
    internal static UInt16 FromByteTo16(Byte byte0, Byte byte1)
    {
      // Big-endian, so 0x12 and 0x34 give 0x1234 (4660).
      return (UInt16)((UInt16)(byte0 * 0x100) + (UInt16)byte1);
    }

    internal static UInt32 FromByteTo32(Byte byte0, Byte byte1, Byte byte2, Byte byte3)
    {
      return (((UInt32)(byte0 * 0x100) + byte1) * 0x100 + byte2) * 0x100 + byte3;
    }

    internal static byte GetLeastSignificantByte(UInt16 code)
    {
      return (Byte)(code & 0xFF);
    }

    internal static byte GetMostSignificantByte(UInt16 code)
    {
      return (Byte)((Byte)(code >> 8) & 0xFF);
    }

    /// <summary>
    /// Same big-endian order as FromByteTo32, but computed as int.
    /// </summary>
    public static int FromByteToInt32(Byte byte0, Byte byte1, Byte byte2, Byte byte3)
    {
      return (((byte0 * 0x100) + byte1) * 0x100 + byte2) * 0x100 + byte3;
    }

    public static Byte[] From32ToByte(Int64 value)
    {
      // Keeps only the low 32 bits of value, most significant byte first; 0x0A0B0C0D gives 0A 0B
      // 0C 0D.
      return new Byte[4]{(Byte)((value & 0xFF000000) >> 24),
                          (Byte)((value & 0x00FF0000) >> 16),
                          (Byte)((value & 0x0000FF00) >> 8), 
                          (Byte)(value & 0x000000FF)} ;
    }

    internal static String ConvertBytesTabToStringHex(Byte[] tab)
    {
      StringBuilder StrTmp = new StringBuilder(tab.Length * 2);
      foreach (Byte number in tab)
      {
        // Writes two uppercase hex digits per byte, so { 0x0A, 0xFF } gives 0AFF.
        StrTmp.Append(number.ToString("X2"));
      }
      return StrTmp.ToString();
    }

    internal static String ConvertBytesTabToString(String tab)
    {
      StringBuilder StrTmp = new StringBuilder(tab.Length / 2);
      // Reads pairs of hex digits as character codes, skipping zero bytes and a trailing odd
      // digit; 414200 gives AB. Byte.Parse throws FormatException on a pair that is not hex.
      for (int i = 0; i < tab.Length - 1; i += 2)
      {
        Byte car = Byte.Parse(tab.Substring(i, 2), System.Globalization.NumberStyles.HexNumber);
        if (car != 0) StrTmp.Append((Char)car);
      }
      return StrTmp.ToString();
    }

    internal static DriveServices_Definition.BasicDriveService BuildBasicServiceDefinition(byte sessionId, 
                                                                                           byte rData, 
                                                                                           ushort requesterId)
    {
      // ServiceId, ResponseCode and Reserved stay at their defaults, and each service encoder here
      // sets ServiceId afterwards.
      DriveServices_Definition.BasicDriveService basicSvcDef = new DriveServices_Definition.BasicDriveService();
      basicSvcDef.Rdata = rData;
      basicSvcDef.SessionsId = sessionId;
      basicSvcDef.RequesterId = requesterId;
      return basicSvcDef;
    }
  }
}
