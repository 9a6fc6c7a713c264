/*
 * Byte-order helpers for FMP. They split 16-bit values into bytes, rebuild 16- and 32-bit values
 * from big-endian bytes and write 32-bit values as four big-endian bytes. They also convert
 * between bytes and hex text.
 */
using System;
using System.Text;
using System.Globalization;

namespace FileManagerProtocol
{
	/// <summary>
	/// Class to work around standard like getting Least or Most significant Byte.
	/// </summary>
	public class Utilities
	{
		/// <summary>
		/// Get the less significant byte form number.
		/// </summary>
		/// <param name="code">Number form which the significant byte is calculated.</param>
		/// <returns>The less significant byte of the input param.</returns>
		public static byte GetLeastSignificantByte(UInt16 code)
		{
			// Masking keeps the value between 0 and 255, so Convert.ToByte never throws here or in
			// GetMostSignificantByte.
			return Convert.ToByte(code & 0xFF);
		}

		/// <summary>
		/// Get the most significant byte form number.
		/// </summary>
		/// <param name="code">Number form which the significant byte is calculated.</param>
		/// <returns>The most significant byte of the input param.</returns>
		public static byte GetMostSignificantByte(UInt16 code)
		{
			return Convert.ToByte((code >> 8) & 0xFF);
		}

		/// <summary>
		/// Calculate UInt16 from 2 byte in input.
		/// </summary>
		/// <param name="byte0">The first input byte (the most significant byte).</param>
		/// <param name="byte1">The second input byte (the less significant byte).</param>
		/// <returns>The UInt16 calculated value.</returns>
		public static ushort FromByteTo16(byte byte0, byte byte1)
		{
			// Big-endian: bytes 0x12 and 0x34 give 0x1234. The sum is at most 0xFFFF, so
			// Convert.ToUInt16 never overflows.
			return Convert.ToUInt16((byte0 * 0x0100) + byte1);
		}

		/// <summary>
		/// Calculate double word from 4 byte in input.
		/// </summary>
		/// <param name="byte0">The fisrt input byte (the most significant byte).</param>
		/// <param name="byte1">The second input byte.</param>
		/// <param name="byte2">The third input byte.</param>
		/// <param name="byte3">The fourth input byte (the less significant byte).</param>
		/// <returns>The DWord calculated value.</returns>
		public static int FromByteTo32(byte byte0, byte byte1, byte byte2, byte byte3)
		{
			// Big-endian combination into an int: bytes 01 02 03 04 give 0x01020304.
			return (byte0 * 0x01000000) + (byte1 * 0x00010000) + (byte2 * 0x00000100) + byte3;
		}

		public static byte[] From32ToByte(Int64 value)
		{
		  // Only the low 32 bits are used, most significant first: 0x01020304 gives {01, 02, 03,
		  // 04}. Each masked and shifted value is between 0 and 255, so Convert.ToByte cannot
		  // overflow.
		  return new byte[]{Convert.ToByte((value & 0xFF000000)>>24), 
							 Convert.ToByte((value & 0x00FF0000)>>16), 
							 Convert.ToByte((value & 0x0000FF00)>>8), 
							 Convert.ToByte(value & 0x000000FF)};
		}

		/// <summary>
		/// Convert a bytes tab into a string hexadecimal value.
		/// </summary>
		/// <param name="tab">Byte tab to convert.</param>
		/// <returns>A string containing the hexadecimal representation of 
		/// the input bytes.</returns>
		public static string ConvertBytesTabToStringHex(byte[] tab)
		{
			StringBuilder hex = new StringBuilder(tab.Length * 2);
			
			foreach (byte b in tab)
			{
				// Uppercase, two digits per byte, no separators: {0x0A, 0xFF} gives "0AFF".
				hex.Append(b.ToString("X2"));
			}
			return hex.ToString();
		}

		public static string ConvertBytesTabToString(string tab)
		{
			StringBuilder ascii = new StringBuilder(tab.Length / 2);
			
			// Takes two hex characters at a time and turns each pair into one character, so "4142"
			// gives "AB". A trailing odd character is ignored, and a non-hex pair makes Byte.Parse
			// throw FormatException.
			for (int i = 0; i < tab.Length-1; i+=2)
			{
				byte b = Byte.Parse(tab.Substring(i, 2), NumberStyles.HexNumber);
				ascii.Append((char)b);
			}
			return ascii.ToString();
		}
	}
}
