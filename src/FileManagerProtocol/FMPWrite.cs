/*
 * Encodes and decodes the write request and write response data of FMP. A request is a 32-bit
 * big-endian file offset followed by the bytes to write. A response is a 32-bit index followed by
 * a 16-bit count of bytes written.
 */
using System;

namespace FileManagerProtocol
{
	/// <summary>
	/// Write protocol (write to file) for FMP.
	/// </summary>
	internal static class FMPWrite
	{
		/// <summary>
		/// Encoding in Native format of the write request.
		/// </summary>
		public static byte[] EncodeWriteRqDataInNativeFormat(byte[] buffer, uint u32Offset)
		{
			//Variables
			byte[] encodedData = new byte[buffer.Length + 4];
			
			// The offset fills bytes 0 to 3 and the data starts at byte 4, so a 10-byte buffer
			// yields 14 bytes.
			Array.Copy(Utilities.From32ToByte(u32Offset), encodedData, 4);
			
			Array.Copy(buffer,0, encodedData, 4, (int)buffer.Length);

			
			return encodedData;
		}


		/// <summary>
		/// Decode the Write response in a native format.
		/// </summary>
		/// <param name="data">Write response.</param>
		/// <param name="index">index returned in native format.</param>
		/// <param name="writtenBytes">Written Byte returned in native format.</param>
		public static bool DecodeWriteRspDataFromInNativeFormat(byte[] data, ref uint index, ref ushort writtenBytes)
		{			
			int dataIndex = 0;
			
			// Left-to-right evaluation reads bytes 0 to 3 as the index and then bytes 4 and 5 as
			// the written count, so six input bytes are read.
			index = (uint)Utilities.FromByteTo32(data[dataIndex++],data[dataIndex++],data[dataIndex++],data[dataIndex++]);
			
			writtenBytes = Utilities.FromByteTo16(data[dataIndex++],data[dataIndex++]);
			
			return true;
		}

		/// <summary>
		/// Encode the Write Response.
		/// </summary>
		public static byte[] EncodeWriteRspDataInNativeFormat(uint index, ushort writtenBytes)
		{
			byte[] encodedData = new byte[6];

			// Same layout as the decoder above: index in bytes 0 to 3, written count high byte
			// then low byte in bytes 4 and 5.
			Array.Copy(Utilities.From32ToByte(index), encodedData, 4);
			
			encodedData[4] = Utilities.GetMostSignificantByte(writtenBytes);
			encodedData[5] = Utilities.GetLeastSignificantByte(writtenBytes);

			return(encodedData);
		}

		/// <summary>
		/// Decode the Write Request from the native format.
		/// </summary>
		/// <param name="data">Native format of the Write Request.</param>
		/// <param name="offset">Offset of the Target-side FP-File pointer.</param>
		/// <param name="buffer">Buffer containing the data to write.</param>
		public static bool DecodeWriteRqDataFromNativeFormat(byte[] data, ref byte[] buffer, ref uint offset)
		{
		    // Check size
            if (data.Length < 4)
                return false;

            offset = (uint)Utilities.FromByteTo32(data[0], data[1], data[2], data[3]);

            // Everything after the offset is the payload; exactly four input bytes give an empty
            // buffer.
            ushort bufferSize = (ushort)(data.Length - 4);

			buffer = new byte[bufferSize];

            Array.Copy(data, 4, buffer, 0, bufferSize);
			
			return true;
		}
	}
}
