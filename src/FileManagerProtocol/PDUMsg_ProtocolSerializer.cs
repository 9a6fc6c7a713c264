/*
 * Public entry point for FMP serialisation, delegating to the per-message helper classes. Whole
 * messages go through FMPHeader, while negotiate, open, read and write data go through
 * FMPNegotiate, FMPOpen, FMPRead and FMPWrite. The wrappers add null and length checks and report
 * failure by returning false rather than throwing. Whole-message encode and decode also pass a hex
 * dump, the code and the error to DisplayData. FMP_Client holds the values a client uses for
 * negotiation.
 */
using System;
using System.Text;
using System.Collections.Generic;

namespace FileManagerProtocol
{
	/// <summary>
	/// ProtocolSerializer manage the serialization and deserialization of the FMP messages
	/// form or to the native structure.
	/// </summary>
	public static class ProtocolSerializer
	{
		#region Member
		private static readonly string[] codes = new string[] { "NULL", "NEGO", "OPEN", "CLOSE", "READ", "WRITE", "OPE", "STAT" };

		/// <summary>
		/// Kind of message passed to DisplayData; encoding passes Outgoing and decoding passes
		/// Incoming.
		/// </summary>
		public enum MessageType
		{
			Incoming,
			Outgoing,
			Normal,
			Warning,
			Error
		}

		/// <summary>
		/// Tab for UFP error name lookup.
		/// </summary>
		private static readonly Dictionary<ushort, string> errorMessages = new Dictionary<ushort, string>
		{
            { (ushort)FMP_Error.FMP_ERROR_GENRE, "GENERR" },
            { (ushort)FMP_Error.FMP_ERROR_FRAME, "FRMLGTH" },
			{ (ushort)FMP_Error.FMP_ERROR_HEADER, "HEADLGTH" },
			{ (ushort)FMP_Error.FMP_ERROR_SIZE, "MESSLGTH" },
			{ (ushort)FMP_Error.FMP_ERROR_CODE, "UNKCODE" },
			{ (ushort)FMP_Error.FMP_ERROR_SUB_CODE, "UKNSCODE" },
			{ (ushort)FMP_Error.FMP_ERROR_SEQ, "ERRSEQ" },
			{ (ushort)FMP_Error.FMP_ERROR_CID, "UKNCLID" },
			{ (ushort)FMP_Error.FMP_ERROR_FID, "UKNFID" },
			{ (ushort)FMP_Error.FMP_ERROR_DID, "UKNDID" },
			{ (ushort)FMP_Error.FMP_ERROR_CID_MAX, "MAXCLID" },
			{ (ushort)FMP_Error.FMP_ERROR_FID_MAX, "MAXFID" },
			{ (ushort)FMP_Error.FMP_ERROR_DID_MAX, "MAXDID" }
		};
		#endregion

		#region Debug Method

		/// <summary>
		/// Utility function to convert a byte array to a string of hexadecimal value.
		/// </summary>
		/// <param name="comByte">byte[] array containing values to be converted.</param>
		public static string ByteToHex(byte[] comByte)
		{
			//Create the new StringBuilder to contain the string with a few room to store one byte.
			StringBuilder builder = new StringBuilder(comByte.Length * 3);

			//Loop through the input byte array and format each value as a two-digit hex string.
			foreach (byte data in comByte)
			{
				// Each byte becomes two hex digits plus a space, and the final ToUpper turns a-f
				// into A-F: {0x0A, 0xFF} gives "0A FF " with a trailing space.
				builder.Append(Convert.ToString(data, 16).PadLeft(2, '0').PadRight(3, ' '));
			}

			//Return the hexadecimal string
			return builder.ToString().ToUpper();
		}

		/// <summary>
		/// Utility function to display PDU frame.
		/// </summary>
		/// <param name="type">Type of the message to display.</param>
		/// <param name="msg">Data of the message to display.</param>
		/// <param name="code">Type of the ProtocolFMP message to display.</param>
		/// <param name="errorCode">Error code if message is an error.</param>
		public static void DisplayData(MessageType type, string msg, uint code, ushort errorCode)
		{
        }
		
		#endregion
		#region Encode
		/// <summary>
		/// Format FMP_Message in native FMP format.
		/// </summary>
		/// <param name="messageToSerialize">FMP Message to serialize in native format.</param>
		/// <returns>Native Format of the message.</returns>
		public static byte[] EncodeMessageInNativeFormat(FMP_Message messageToSerialize)
		{
			byte[] nativeMessage = FMPHeader.EncodeMessageInNativeFormat(messageToSerialize);

			// DisplayData receives the error value only when isError is set, otherwise 0.
			DisplayData(MessageType.Outgoing, 
						ByteToHex(nativeMessage),
						messageToSerialize.fmp_header.u08Code, 
						(messageToSerialize.fmp_header.isError?messageToSerialize.fmp_header.u16Error:(byte)0));

			return nativeMessage;
		}

		/// <summary>
		/// From a native format determine if it is a response message.
		/// </summary>
		/// <param name="serializedMessage">Native format message.</param>
		/// <returns>FMP_Message filled form the native format.</returns>
		public static FMP_Message DecodeMessageFromNativeFormat(byte[] serializedMessage)
		{
			// A null input becomes a message flagged FMP_ERROR_FRAME instead of throwing. Problems
			// in a non-null input are likewise reported in the decoded header.
			if(serializedMessage != null)
			{
				FMP_Message incomingMessage = FMPHeader.DecodeMessageHeaderFormNative(serializedMessage);
			
				//Show decoded Message.
				DisplayData(MessageType.Incoming,
							ByteToHex(serializedMessage), 
							incomingMessage.fmp_header.u08Code,
							(incomingMessage.fmp_header.isError ? incomingMessage.fmp_header.u16Error : (byte)0));

				return incomingMessage;
			}
			else
			{
				FMP_Message badMessage = new FMP_Message();
				badMessage.fmp_header.isError = true;
				badMessage.fmp_header.u16Error = (ushort)FMP_Error.FMP_ERROR_FRAME;
				return badMessage;
			}

		}
		#endregion
		#region Negotiate
		

		/// <summary>
		/// Encode NegotiateRequest data tobe send in FMPMessage.
		/// </summary>
		public static bool EncodeNegotiateMessageData(ushort u16vProt, 
													ushort u16MaxBuffSize, 
													ushort u16TimeOut,
													ushort u16RequesterId,
													ref byte[] messageData)
		{
			// Reorders the arguments for FMPNegotiate, whose first parameter is the requester ID.
			// The bytes still go out as version, buffer size, timeout, requester ID.
			messageData = FMPNegotiate.EncodeNegotiateRqInNativeFormat(u16RequesterId, u16vProt,u16MaxBuffSize,u16TimeOut);
			return true;
		}

		/// <summary>
		/// Deocde NegotiateResponse data received in FMPMessage.
		/// </summary>
		public static bool  DeoceNegotiateMessageData(byte[] messageData,
													ref ushort u16ClientId,
													ref ushort u16vProt,
													ref ushort u16MaxBuffSize,
													ref short   s16TimeOut)
		{
			//Invalide incomming bytes
			if (messageData.Length < 8)
			{
				// Fewer than eight bytes would make the decoder index past the end, so false is
				// returned instead; a null array throws on the Length access.
				return false;
			}

			// Returns whatever FMPNegotiate returns, which is always true once the length check
			// has passed.
			return FMPNegotiate.DecodeNegotiateRespFromNativeFormat(messageData,
																	ref u16ClientId,
																	ref u16vProt,
																	ref u16MaxBuffSize,
																	ref s16TimeOut);
		}
		#endregion
		#region Open

		/// <summary>
		/// Encode Open Request data to be send in FMPMessage.
		/// </summary>
		public static bool EncodeOpenReqMessageData(string filePath,
													string accessMode,
													ref byte[] messageData)
		{
			// If either string is null, false is returned and messageData is left unchanged.
			if (filePath == null || accessMode == null)
			{
				return false;
			}

			messageData = FMPOpen.EncodeOpenRqDataInNativeFormat(filePath,accessMode);

			return true;
		}

		/// <summary>
		/// Encode Open Response to be send in FMPMessage.
		/// </summary>
		/// <param name="eid">FID oh the opening file.</param>
		/// <param name="index">index to be returned in the Open response.</param>
		/// <param name="messageData">output buffer containing the encoded bytes.</param>
		public static bool EncodeOpenRespMessageData(ushort eid, uint index, ref byte[] messageData)
		{
			messageData = FMPOpen.EncodeOpenRespInNativeFormat(eid,index);

			return true;
		}

		/// <summary>
		/// Decode Open Request received in FMPMessage.
		/// </summary>
		public static bool DecodeOpenReqMessagedata(byte[] data,
													ref string path,
													ref string accessMode)
		{
			if (data == null ||data.Length == 0)
			{
				return false;
			}

			return FMPOpen.DecodeOpenRqDataFromNativeFormat(data, ref path, ref accessMode);
		}

		/// <summary>
		/// Decode Open Response received in FMPMessage.
		/// </summary>
		/// <param name="data">input byte buffer containing message data</param>
		public static bool DecodeOpenRespMessageData(byte[] data, ref ushort fid, ref uint index)
		{
			if (data == null || data.Length < 6)
			{
				return false;
			}

			return (FMPOpen.DecodeOpenRespDataFromNativeFormat(data, ref fid, ref index));
		}
		#endregion
		#region Read

		/// <summary>
		/// Encode Read Request to be send in FMPMessage.
		/// </summary>
		public static bool EncodeReadReqMessageData(ushort u16ToReadByte, uint u32Offset, ref byte[] messageData)
		{
			// Always six bytes: two for the count and four for the offset.
			messageData = FMPRead.EncodeReadRqDataInNativeFormat(u16ToReadByte,u32Offset);
			return true;
		}

		public static bool EncodeReadRspMessageData(uint index, byte[] readBuffer, ref byte[] messageData)
		{
			// readBuffer must be non-null, since its length sizes the result; there is no check
			// here.
			messageData = FMPRead.EncodeReadRespDataInNativeFormat(index,readBuffer);

			return true;
		}

		/// <summary>
		/// Decode Read Request received in FMPMessage.
		/// </summary>
		public static bool DecodeReadReqMessageData(byte[] data, ref ushort u16ToReadByte, ref uint u32Offset)
		{
			// Exactly six bytes are required, the size EncodeReadReqMessageData produces; longer
			// input is rejected as well.
			if (data == null || data.Length != 6)
			{
				return false;
			}

			return FMPRead.DecodeReadRqDataFromNativeFormat(data, ref u16ToReadByte, ref u32Offset);
		}

		
		/// <summary>
		/// Decode Read Response received in FMPMessage.
		/// </summary>
		public static bool DecodeReadRespMessageData(byte[] data, ref uint index, ref byte[] readBuffer)
		{
			// Four bytes is the minimum because the index comes first; exactly four decodes to an
			// empty buffer.
			if (data == null || data.Length < 4)
			{
				return false;
			}

			return FMPRead.DecodeReadRspDataFromInNativeFormat(data, ref index, ref readBuffer);
		}
		#endregion
		#region Write
		/// <summary>
		/// Encode Write Request to be send in FMPMessage.
		/// </summary>
		public static bool EncodeWriteReqMessageData(byte[] dataBuffer, uint offset, ref byte[] messageData)
		{
			// Returning early on null leaves messageData untouched. An empty buffer is allowed and
			// encodes to just the four offset bytes.
			if(dataBuffer == null)
			{
				return false;
			}

			messageData = FMPWrite.EncodeWriteRqDataInNativeFormat(dataBuffer, offset);
			
			return true;
		}

		/// <summary>
		/// Decode Write Request received in FMPMessage.
		/// </summary>
		public static bool DecodeWriteReqMessageData(byte[] data, ref uint offset, ref byte[] buffer)
		{
			if (data == null || data.Length < 4)
			{
				return false;
			}

			// The inner method takes the buffer before the offset, so the ref arguments are passed
			// in that order.
			return FMPWrite.DecodeWriteRqDataFromNativeFormat(data, ref buffer, ref offset);
		}

		/// <summary>
		/// Encode Write Response to be send in FMPMessage.
		/// </summary>
		public static bool EncodeWriteRspMessageData(uint index, ushort writtenBytes, ref byte[] messageData)
		{
			// Encode
			messageData = FMPWrite.EncodeWriteRspDataInNativeFormat(index, writtenBytes);

			return true;
		}

		/// <summary>
		/// Decode Write Response received in FMPMessage.
		/// </summary>
		/// <param name="data">messageData to decode.</param>
		public static bool DecodeWriteRespMessageData(byte[] data, ref uint index, ref ushort writtenBytes)
		{
			if (data == null || data.Length < 4)
			{
				return false;
			}

			return FMPWrite.DecodeWriteRspDataFromInNativeFormat(data, ref index, ref writtenBytes);
		}
		#endregion
    }

    /// <summary>
    /// Holds the values a client uses for negotiation. u16ClientId is not set by the constructor
    /// and stays 0 until the caller assigns it.
    /// </summary>
    public class FMP_Client
    {
        public ushort u16ClientId;
        public ushort u16ReqId;
        public ushort u16VProt;
        public ushort u16MaxDataSize;
        public short s16Timeout;

        /// <summary>
        /// Parameter order (version, size, timeout, requester) matches the leading arguments of
        /// EncodeNegotiateMessageData. The timeout is signed here, as in the decoded negotiate
        /// response.
        /// </summary>
        public FMP_Client(ushort u16ProtVersion, ushort u16MaxDatSz, short s16TO, ushort u16RequesterId)
        {
            u16VProt = u16ProtVersion;
            s16Timeout = s16TO;
            u16MaxDataSize = u16MaxDatSz;
            u16ReqId = u16RequesterId;
        }
    }
}
