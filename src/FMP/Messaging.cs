/*
 * Wraps service frames in a six-byte header and unwraps them again. The header holds a fixed first
 * byte, a request code, a subcode, a sequence number and the frame length in two bytes, followed
 * by the frame itself. Decapsulate relies only on the length field and the buffer size, not on the
 * other header bytes. A one-argument Encapsulate overload passes frames through untouched.
 */
using System;
using DriveTransportServices;

namespace FMP
{
	internal static class Messaging
	{
		private static byte SEQUENCE_NUMBER = 0x80;
		private const byte MODBUS_REQUEST_CODE = 0x22;
		private static byte SUB_CODE = 0x01;

		private const int MODBUS_REQUERST_INDEX_ADD		= 0;
		private const int MODBUS_REQUEST_INDEX_REQ_COD		= 1;
		private const int MODBUS_REQUEST_INDEX_SUB_FUNC	= 2;
		private const int MODBUS_REQUEST_INDEX_SEQ			= 3;
		private const int MODBUS_REQUEST_INDEX_SYS_FRAME_SIZE = 4;//Size of the modbus message without encapsulation
		private const int MODBUS_REQUEST_INDEX_SYS_FRAME_DATA = 6;
		/// <summary>
		/// The header size equals the offset where frame data starts, which is why Decapsulate uses
		/// it both as the minimum length and as the copy start.
		/// </summary>
		private const int MODBUS_REQUEST_HEADER_SIZE = 6;//Size of the header

	    
		/// <summary>
		/// Encapsulate a frame into a modbus frame with FMP specific flags.
		/// </summary>
		/// <param name="frame">frame to encapsulate</param>
		/// <returns>a byte[] representing the FMP modbus frame</returns>
		public static byte[] Encapsulate(byte[] frame, byte seqNumber, byte subcode)
		{
            //Encapsulate the frame in a modbus one
			UInt16 totalFrameSize = (UInt16)(frame.Length);
			// Example: a 3-byte frame gives a 9-byte result, with the length bytes at indices 4
			// and 5 describing 3.
			byte[] result = new byte[MODBUS_REQUEST_HEADER_SIZE + totalFrameSize];
			result[MODBUS_REQUERST_INDEX_ADD]		= 0xf8;
			result[MODBUS_REQUEST_INDEX_REQ_COD]	= MODBUS_REQUEST_CODE;
			result[MODBUS_REQUEST_INDEX_SUB_FUNC]	= subcode;
			result[MODBUS_REQUEST_INDEX_SEQ]		= seqNumber;

			result[MODBUS_REQUEST_INDEX_SYS_FRAME_SIZE] = Utilities.GetMostSignificantByte(totalFrameSize);
			result[MODBUS_REQUEST_INDEX_SYS_FRAME_SIZE + 1] = Utilities.GetLeastSignificantByte(totalFrameSize);
			frame.CopyTo(result, MODBUS_REQUEST_INDEX_SYS_FRAME_DATA);
			return result;			
		}


        public static byte[] Encapsulate(byte[] frame)
        {
            // Returns the same array instance, not a copy, so later changes by the caller show
            // through.
            return frame;
        }

		/// <summary>
		/// Decapsulate an FMP modbus frame into a frame.
		/// </summary>
		/// <param name="frameToDecapsulate">an FMP modbus frame</param>
		public static byte[] Decapsulate(byte[] frameToDecapsulate)
		{
			// A buffer of exactly six bytes counts as a header with no frame and yields an empty
			// array, without its length field being read.
			byte[] result = null;
			//check if frame to be decapulate is not empty
			if(frameToDecapsulate == null || frameToDecapsulate.Length == 0)
				return null;
			//check if frame is not too small
			if(frameToDecapsulate.Length < MODBUS_REQUEST_HEADER_SIZE)
				return null;
			
			//get SYS_FRAME_SIZE (2 bytes)
			if(frameToDecapsulate.Length > MODBUS_REQUEST_HEADER_SIZE)
			{
				UInt16 sysFrameSize = Utilities.FromByteTo16(frameToDecapsulate[MODBUS_REQUEST_INDEX_SYS_FRAME_SIZE],
				                                           frameToDecapsulate[MODBUS_REQUEST_INDEX_SYS_FRAME_SIZE+1]);
				// A declared size of zero, or one larger than the bytes present, returns null.
				// Trailing bytes beyond the declared size are ignored.
				if(sysFrameSize != 0 && frameToDecapsulate.Length >= MODBUS_REQUEST_HEADER_SIZE + sysFrameSize) 
				{
					result = new byte[sysFrameSize];
					for(int i=0,j=MODBUS_REQUEST_HEADER_SIZE;i<sysFrameSize; i++, j++)
					{
						result[i] = frameToDecapsulate[j];
					}
				}
				else
					return null;
			} 
			else 
			{
				result = new byte[0];
			}
			return result;
		}
	}
}
