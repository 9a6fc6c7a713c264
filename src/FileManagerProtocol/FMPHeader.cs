/*
 * Converts an FMP message between its structure and a 14-byte big-endian header followed by the
 * message data. The header holds the client ID, the sequence and acknowledge bytes, and a code
 * byte whose top two bits carry the response and error flags. It also holds a subcode, a 16-bit
 * field that is the EID in requests and the error in responses, and the data size. Decoding checks
 * the total length against the size field and reports problems through the header's error fields
 * instead of throwing.
 */
using System;

namespace FileManagerProtocol
{
	/// <summary>
	/// FMPHeader manage the serialization and deserialization of the FMP_Header
	/// form or to the native structure.
	/// </summary>
	internal static class FMPHeader
	{
		/// <summary>
		/// Byte offsets into the header. Bytes 2 and 3 have no constant: they are left zero on
		/// encode and ignored on decode.
		/// </summary>
		private const byte CLIENTID_ID = 0;
		private const byte SEQ_ID = 4;
		private const byte ACK_ID = 5;
		private const byte RDATA_ID = 6;
		private const byte CODE_ID = 8;
		private const byte SUBCODE_ID = 9;
		private const byte FID_ERROR_ID = 10;
		private const byte DATASIZE_ID = 12;
		private const byte DATA_ID = 14;

		/// <summary>
		/// Encode FMP-Message in Native Format.
		/// </summary>
		/// <param name="currentMessage">Message to encode.</param>
		public static byte[] EncodeMessageInNativeFormat(FMP_Message currentMessage)
		{
			ushort u16TempEid;
			// The header size equals DATA_ID, so a message with 10 data bytes encodes to 24 bytes.
			byte[] dataBuffer = new byte[((currentMessage.tu08MessageData != null)?currentMessage.tu08MessageData.Length:0) + DATA_ID];

			// Insert clientID in buff
			dataBuffer[CLIENTID_ID] = Utilities.GetMostSignificantByte(currentMessage.fmp_header.u16ClientId);
			dataBuffer[CLIENTID_ID + 1] = Utilities.GetLeastSignificantByte(currentMessage.fmp_header.u16ClientId);

			dataBuffer[SEQ_ID] = currentMessage.fmp_header.u08SeqId;
			dataBuffer[ACK_ID] = currentMessage.fmp_header.u08AckId;

			// Insert FMPCode and isResponse in buffer
			byte code = currentMessage.fmp_header.u08Code;
			if(currentMessage.fmp_header.isResponse)
			{	
				// Example: code 4 becomes 0x84 as a response, and 0xC4 when also flagged as an
				// error.
				code |= 0x80; // bit 7 = 1
				u16TempEid = currentMessage.fmp_header.u16Error;
			}
			else
				u16TempEid = currentMessage.fmp_header.EID;

			// Setting the error flag also sets bit 7, so an error message always decodes as a
			// response and its 16-bit field is read back as the error.
			if(currentMessage.fmp_header.isError)
				code |= 0xC0; // bits 7 and 6 = 1

			dataBuffer[RDATA_ID] = 0x00;
			dataBuffer[RDATA_ID + 1] = 0x00;

			dataBuffer[CODE_ID] = code;
			dataBuffer[SUBCODE_ID] = currentMessage.fmp_header.u08SubCode;
			
			dataBuffer[FID_ERROR_ID] = Utilities.GetMostSignificantByte(u16TempEid);
			dataBuffer[FID_ERROR_ID + 1] = Utilities.GetLeastSignificantByte(u16TempEid);

			
			// The size field comes from u16MessageDataSize, not from the data array. The two must
			// agree, or DecodeMessageHeaderFormNative flags a size error.
			dataBuffer[DATASIZE_ID] = Utilities.GetMostSignificantByte(currentMessage.u16MessageDataSize);
			dataBuffer[DATASIZE_ID + 1] = Utilities.GetLeastSignificantByte(currentMessage.u16MessageDataSize);

			if (currentMessage.tu08MessageData != null)
				Array.Copy(currentMessage.tu08MessageData, 0, dataBuffer, DATA_ID, currentMessage.tu08MessageData.Length);

			return dataBuffer;
		}

		/// <summary>
		/// DecodeMessageHeaderFormNative
		/// </summary>
		internal static FMP_Message DecodeMessageHeaderFormNative(byte[] fmp_Message)
		{
			FMP_Message message = new FMP_Message();

			// Check if there is a Header in this byte received
            if (fmp_Message.Length < DATA_ID)
			{
				// Frames shorter than the header are flagged FMP_ERROR_FRAME, and every other
				// field stays at its default.
				message.fmp_header.u16Error = (ushort)FMP_Error.FMP_ERROR_FRAME;
				message.fmp_header.isError = true;
			}
			else
			{		
				//Read ClientID
				message.fmp_header.u16ClientId = Utilities.FromByteTo16(fmp_Message[CLIENTID_ID],
				                                                        fmp_Message[CLIENTID_ID + 1]);
			
				message.fmp_header.u08SeqId = fmp_Message[SEQ_ID];
				message.fmp_header.u08AckId = fmp_Message[ACK_ID];
			
				//Read FMPCode and isResponse
				ushort tempCode = fmp_Message[CODE_ID];
			
				message.fmp_header.isResponse = ((tempCode & 0x80) == 0x80);
				message.fmp_header.isError = ((tempCode & 0xC0) == 0xC0);
				// The low six bits are the code, so a code byte of 0xC4 decodes to code 4 with
				// both flags set.
				message.fmp_header.u08Code = (byte)(tempCode & 0x3F);
			
				message.fmp_header.u08SubCode = fmp_Message[SUBCODE_ID];
			
				ushort fidok = Utilities.FromByteTo16(fmp_Message[FID_ERROR_ID],
				                                      fmp_Message[FID_ERROR_ID + 1]);
				
				if(message.fmp_header.isResponse)
					message.fmp_header.u16Error = fidok;
				else
					message.fmp_header.EID = fidok;
				
				//Read dataSize
				message.u16MessageDataSize = Utilities.FromByteTo16(fmp_Message[DATASIZE_ID],
										                      fmp_Message[DATASIZE_ID + 1]);
			
				// The declared size must match the bytes after the header exactly. On a mismatch
				// the data array stays unset and FMP_ERROR_SIZE is flagged, replacing any error
				// value read above.
				if (message.u16MessageDataSize != fmp_Message.Length - DATA_ID)
				{
					message.fmp_header.u16Error = (ushort)FMP_Error.FMP_ERROR_SIZE;
					message.fmp_header.isError = true;
				}
				else
				{
					//Read message data
					message.tu08MessageData = new byte[message.u16MessageDataSize];

					Array.Copy(fmp_Message, DATA_ID, message.tu08MessageData, 0, message.u16MessageDataSize);
				}
			}
			return message;
		}
	}
}
