using System;
using System.Text;

namespace FileManagerProtocol
{	
	/// <summary>
	/// FMPOpen manage the serialization and deserialization of the FMP_OpenReq
	/// and FMP_OpenResp from or to the native structure.
	/// </summary>
	internal static class FMPOpen
	{
		private static readonly string[] accessModeList = new string[] {String.Empty,
                                                                       "r",
                                                                       "w",
                                                                       "a",
                                                                       "r+",
                                                                       "w+",
                                                                       "a+"};

		/// <summary>
		/// Encode Open Data to be send in a native format FMPMessage
		/// </summary>
		/// <param name="filePath">FilePath to be encoded in OpenRequestData.</param>
		/// <param name="accessMode">Access Mode to encode in OpenRequestData.</param>
		internal static byte[] EncodeOpenRqDataInNativeFormat(string filePath, string accessMode)
		{
			//Variables
			filePath += "\0";
			byte[] encodedPathBytes = new UTF8Encoding().GetBytes(filePath);
			byte[] encodedFilePath = new byte[encodedPathBytes.Length + 1];

			encodedFilePath[0] = (byte)Array.IndexOf<string>(accessModeList, accessMode);

			Array.Copy(encodedPathBytes, 
						0, 
						encodedFilePath, 
						1, 			//To keep place for Access Mode
						encodedPathBytes.Length);

			return encodedFilePath;
		}

		/// <summary>
		/// Decode the OpenRequest Data from native format FMPMessage.
		/// </summary>
		/// <param name="data">OpenRequest Data.</param>
		/// <param name="path">FilePath received and decoded.</param>
		/// <param name="accessMode">AcessMode received and decoded.</param>
		internal static bool DecodeOpenRqDataFromNativeFormat(byte[] data, ref string path, ref string accessMode)
		{
			if(data.Length > 0 && data[0] < accessModeList.Length)
			{
				accessMode = accessModeList[data[0]];

                byte[] dataBuf = new byte[Convert.ToInt16(data.Length - 1)];          //skip the access mode byte

                Array.Copy(data, 1, dataBuf, 0, data.Length - 1);

				path = Utilities.ConvertBytesTabToStringHex(dataBuf);

				path = Utilities.ConvertBytesTabToString(path);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Encode an OpenResponse to be send in a native format FMPMessage.
		/// </summary>
		/// <param name="eid">FID of the opening file.</param>
		/// <param name="index">Index send to client in the OpenResponse.</param>
		internal static byte[] EncodeOpenRespInNativeFormat(ushort eid, uint index)
		{
			//Variables
			byte[] encodedData = new byte[6];

			encodedData[0] = Utilities.GetMostSignificantByte(eid);
			encodedData[1] = Utilities.GetLeastSignificantByte(eid);

			Array.Copy(Utilities.From32ToByte(index), 0, encodedData, 2, 4);
			
			return encodedData;
		}
		
		/// <summary>
		/// Decode OpenResponse from the native format FMPMessage.
		/// </summary>
		/// <param name="data">OpenResponse data.</param>
		/// <param name="fid">FID of the opening file.</param>
		/// <param name="index">Index returned to client.</param>
		internal static bool DecodeOpenRespDataFromNativeFormat(byte[] data, ref ushort fid, ref uint index)
		{
			fid = Utilities.FromByteTo16(data[0],data[1]);
			
			index = (uint)Utilities.FromByteTo32(data[2],data[3],data[4],data[5]);
		  
		  return true;
		}
	}
}
