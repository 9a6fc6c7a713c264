/*
 * Encodes the negotiate request and decodes the negotiate response, each as four big-endian 16-bit
 * fields in eight bytes.
 */
namespace FileManagerProtocol
{
	/// <summary>
	/// FMPNegotiate Message Management.
	/// </summary>
	internal static class FMPNegotiate
	{
		/// <summary>
		/// Give the FMP_Negoitate Request which allow a client to formate an Negociate Request.
		/// </summary>
		/// <param name="u16RequesterId">Id of the requester.</param>
		/// <param name="u16vProt">Protocol version.</param>
		/// <param name="u16MaxBuffSize">Maximum buffer size.</param>
		/// <param name="u16TimeOut">Time out.</param>
		/// <returns>The Negociate Request messageData.</returns>
		internal static byte[] EncodeNegotiateRqInNativeFormat(ushort u16RequesterId,
		                                                     ushort u16vProt, 
		                                                     ushort u16MaxBuffSize, 
		                                                     ushort u16TimeOut)
		{
			int index = 0;
			// Wire order is protocol version, maximum buffer size, timeout, requester ID, unlike
			// the parameter order, where the requester ID comes first. For version 0x0102 the
			// buffer begins 01 02.
			byte[] dataBuffer = new byte[8];

			//Most significant byte first
			dataBuffer[index++] = Utilities.GetMostSignificantByte(u16vProt);
			dataBuffer[index++] = Utilities.GetLeastSignificantByte(u16vProt);
			dataBuffer[index++] = Utilities.GetMostSignificantByte(u16MaxBuffSize);
			dataBuffer[index++] = Utilities.GetLeastSignificantByte(u16MaxBuffSize);
			dataBuffer[index++] = Utilities.GetMostSignificantByte(u16TimeOut);
			dataBuffer[index++] = Utilities.GetLeastSignificantByte(u16TimeOut);
			dataBuffer[index++] = Utilities.GetMostSignificantByte(u16RequesterId);
			dataBuffer[index] = Utilities.GetLeastSignificantByte(u16RequesterId);

			return dataBuffer;
		}

		/// <summary>
		/// Read FMP_Negoitate response to give parameters.
		/// </summary>
		/// <param name="messageData">Negociate Response MessageData</param>
		/// <param name="ClientId">Client id returned.</param>
		/// <param name="u16vProt">Protocol version returned.</param>
		/// <param name="u16MaxBuffSize">Maximum buffer size returned.</param>
		/// <param name="s16TimeOut">Time out returned.</param>
		/// <returns>Always true.</returns>
		internal static bool DecodeNegotiateRespFromNativeFormat(byte[] messageData,
		                                      ref ushort ClientId, 
		                                      ref ushort u16vProt, 
		                                      ref ushort u16MaxBuffSize, 
		                                      ref short  s16TimeOut)
		{
			//Most significant byte first
			u16vProt = Utilities.FromByteTo16(messageData[0],messageData[1]);

			u16MaxBuffSize = Utilities.FromByteTo16(messageData[2],messageData[3]);

			// The timeout is reinterpreted as signed, so bytes FF FF give -1 rather than 65535.
			s16TimeOut = (short)Utilities.FromByteTo16(messageData[4],messageData[5]);

			// The client ID sits last, in the slot the requester ID used in the request.
			ClientId = Utilities.FromByteTo16(messageData[6],messageData[7]);

			// Always true: a buffer shorter than eight bytes throws before this point rather than
			// returning false, which is why ProtocolSerializer checks the length first.
			return true;
		}
	}
}
