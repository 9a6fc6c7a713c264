/*
 * Serialises the payloads of the write and read requests used by the file-manager layer. Each
 * payload starts with a two-byte size; the write payload then carries the data bytes, while the
 * read payload carries nothing more.
 */
using System;

namespace FileManager.FMP_Services
{
	// "Internal Use of FMP_Perform FMPWrite" : Write service
	 public static class DataWrite
	{
   
		/* Definition of methods */
		public static void DecodeRequestFromNativeFormat(byte[] frameToDecode, ref ushort size,ref object buffer)
		{
		  //write data in update buffer
		  size = DriveTransportServices.Utilities.FromByteTo16(frameToDecode[0],frameToDecode[1]);

          // Everything after the two size bytes becomes the data buffer. Input needs at least two
          // bytes, because the size is read from indices 0 and 1.
          byte[] dataBuf = new byte[Convert.ToInt16(frameToDecode.Length - 2)];          //+2 bytes for the size value

          Array.Copy(frameToDecode, 2, dataBuf, 0, frameToDecode.Length - 2);

          buffer = dataBuf;

		}
		
		public static byte[] EncodeRequestInNativeFormat(ushort size,object buffer)
		{
		  //Variables
		  byte	currentPDUDataIndex;

          currentPDUDataIndex = 0;

          // buffer must be a byte array: any other type makes the cast yield null, and the Length
          // access below then throws.
          byte[] palyload = buffer as byte[];

          // The result is the two size bytes plus the payload, e.g. 2 + 5 = 7 bytes for a 5-byte
          // payload.
          byte[] dataBuffer = new byte[2 + palyload.Length];
		      
		  //Size
          dataBuffer[currentPDUDataIndex++] = DriveTransportServices.Utilities.GetMostSignificantByte(size);
          dataBuffer[currentPDUDataIndex++] = DriveTransportServices.Utilities.GetLeastSignificantByte(size);

          Array.Copy(palyload, 0, dataBuffer, currentPDUDataIndex, palyload.Length);

          return dataBuffer;
		}
	}
	
	
	public static class DataRead
	{
		/* Definition of methods *///"Internal Use of FMP_Perform FMPRead" : Read service
		public static void DecodeRequestFromNativeFormat(byte[] frameToDecode,ref ushort size)
		{
            // Only the size is read; any further bytes are ignored.
            size = DriveTransportServices.Utilities.FromByteTo16(frameToDecode[0], frameToDecode[1]);
		}
	
		public static byte[] EncodeRequestInNativeFormat(ushort size)
		{
		  //Variables
		  byte[] dataBuffer = new byte[4];
		  
		  //Size
          dataBuffer[0] = DriveTransportServices.Utilities.GetMostSignificantByte(size);
          // Only bytes 0 and 1 are written; bytes 2 and 3 of the four-byte buffer stay zero.
          dataBuffer[1] = DriveTransportServices.Utilities.GetLeastSignificantByte(size);
		  
		  return dataBuffer;
		}
	}
}
