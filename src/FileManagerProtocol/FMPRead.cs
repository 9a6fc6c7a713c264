/*
 * Encodes and decodes the read request and read response data of FMP. A request is a 16-bit byte
 * count followed by a 32-bit file offset. A response is a 32-bit index followed by the bytes read.
 * All numbers are big-endian.
 */
using System;

namespace FileManagerProtocol
{
	/// <summary>
	/// Read message management.
	/// </summary>
	internal static class FMPRead
	{
		/// <summary>
		/// Encode Read Data to be send in a native format FMPMessage
		/// </summary>
		/// <param name="u16ToReadByte">Byte to be read in the file.</param>
		/// <param name="u32Offset">Offset of the Target-side FP-File pointer.</param>
		internal static byte[] EncodeReadRqDataInNativeFormat(ushort u16ToReadByte, uint u32Offset)
		{
			//Variables
			int currentDataIndex = 0;
			byte[] encodedData = new byte[6];

			//Encode ReadRequest Datas
			encodedData[currentDataIndex++] = Utilities.GetMostSignificantByte(u16ToReadByte);
			encodedData[currentDataIndex++] = Utilities.GetLeastSignificantByte(u16ToReadByte);

			// From32ToByte writes the offset as four big-endian bytes at indices 2 to 5, so a
			// request is always six bytes.
			Array.Copy(Utilities.From32ToByte(u32Offset), 0, encodedData, currentDataIndex, 4);
			
			return encodedData;
		}

		internal static byte[] EncodeReadRespDataInNativeFormat(uint index, byte[] buffer)
		{
			//Variable
			byte[] encodedData = new byte[buffer.Length + 4];
			
			// Example: index 1 with a 3-byte buffer gives 00 00 00 01 followed by the three bytes.
			Array.Copy(Utilities.From32ToByte(index), encodedData, 4);
			Array.Copy(buffer, 0,encodedData, 4, buffer.Length);

			return encodedData;
		}

		internal static bool DecodeReadRspDataFromInNativeFormat(byte[] data, ref uint index, ref byte[] buffer)
		{
			int dataIndex = 0;
			
			// Arguments are evaluated left to right, so the four increments read bytes 0 to 3 in
			// order and leave dataIndex at 4.
			index = (uint)Utilities.FromByteTo32(data[dataIndex++],data[dataIndex++],data[dataIndex++],data[dataIndex++]);

			// Everything after the index is data; four input bytes give an empty buffer, and fewer
			// would throw, which the caller rules out.
			buffer = new byte[data.Length - dataIndex];
			
			Array.Copy(data, dataIndex, buffer, 0, data.Length - dataIndex);
			
			return true;
		}

		/// <summary>
		/// Decode ReadRq messageData from native format.
		/// </summary>
		/// <param name="data">Native format.</param>
		/// <param name="u16ToReadByte">Byte to be read in the file.</param>
		/// <param name="u32Offset">Offset of the Target-side FP-File pointer.</param>
		internal static bool DecodeReadRqDataFromNativeFormat(byte[] data, ref ushort u16ToReadByte, ref uint u32Offset)
		{
			// Reads indices 0 to 5; the caller requires exactly six bytes.
			u16ToReadByte = Utilities.FromByteTo16(data[0],data[1]);
			
  			u32Offset = (uint) Utilities.FromByteTo32(data[2],data[3],data[4],data[5]);

			return true;
		}
	}
}
