/*
 * Builds and parses the fixed 8-byte header that frames every drive service message, with the
 * service-specific body placed right after it. Service encoders fill a BasicDriveService and set
 * its ServiceId, wrap it with a body and size in a DriveService, and pass it to EncodeBasicFrame.
 * Decoders pass the received bytes to DecodeBasicFrame and then read the body from
 * SpecificDataService. Request and response headers use different byte offsets, so the RQ_
 * constants serve only encoding and the RP_ constants only decoding. Multi-byte header fields are
 * big-endian.
 */
using System;

namespace DriveTransportServices
{
  /// <summary>
  /// Provide fnctions and methods to manage the byte frame structure
  /// </summary>
  public class DriveServices_Definition
  {
    #region frame layout
    /// <summary>
    /// The body always starts right after the header, so DATA_ID equals HEADER_SIZE.
    /// </summary>
    private const Byte DATA_ID = 8;
    private const Byte HEADER_SIZE = 8;

    /// <summary>
    /// Response offsets: the data size takes bytes 4-5, reserved is byte 6, and byte 7 is not read.
    /// </summary>
    private const Byte RP_SERVICE_ID = 0;
    private const Byte RP_RESPONSECODE_ID = 1;
    private const Byte RP_SESSION_ID = 2;
    private const Byte RP_RRDATA_ID = 3;
    private const Byte RP_DATASIZE_ID = 4;
    private const Byte RP_RESERVED_ID = 6;

    /// <summary>
    /// Request offsets: the requester id takes bytes 1-2 and the data size bytes 5-6, so every
    /// field after the service id sits one byte later than in a response.
    /// </summary>
    private const Byte RQ_SERVICE_ID = 0;
    private const Byte RQ_REQUESTER_ID = 1;
    private const Byte RQ_SESSION_ID = 3;
    private const Byte RQ_RRDATA_ID = 4;
    private const Byte RQ_DATASIZE_ID = 5;
    private const Byte RQ_RESERVED_ID = 7;
    #endregion

    /// <summary>
    /// Compute the object device that originates the request
    /// </summary>
    /// <param name="requester">The object device that originates the request</param>
    /// <returns>16 bits number</returns>
    internal static UInt16 ComputeRequesterId(DriveTransportTypes.Requester requester)
    {
      // Packs the requester into 16 bits: family from bit 11, device type from bit 3, and access
      // level in the low 3 bits. For example, family 2, device 5 and level 1 give 4096 + 40 + 1 =
      // 4137. A value wider than its slot adds into the next field up.
      return (UInt16)((requester.familyType << 11) + (requester.deviceType << 3) + requester.accessLevel);
    }

    #region basic function
    internal static DriveServices_Definition.DriveService DecodeBasicFrame(Byte[] driveServiceFrame)
    {
      DriveServices_Definition.DriveService driveServiceResult = new DriveServices_Definition.DriveService();

      // A frame shorter than the header yields only the CodecErrorHeaderNotCorrect code, and every
      // other field keeps its default.
      if (driveServiceFrame.Length >= HEADER_SIZE)
      {
        driveServiceResult.basicDataService.ServiceId = (DriveTransportTypes.eServiceId)driveServiceFrame[RP_SERVICE_ID];
        driveServiceResult.basicDataService.ResponseCode = (DriveTransportTypes.eResponseCode)driveServiceFrame[RP_RESPONSECODE_ID];
        driveServiceResult.basicDataService.SessionsId = driveServiceFrame[RP_SESSION_ID];
        driveServiceResult.basicDataService.Rdata = driveServiceFrame[RP_RRDATA_ID];
        UInt16 DataSize = Utilities.FromByteTo16(driveServiceFrame[RP_DATASIZE_ID], driveServiceFrame[RP_DATASIZE_ID + 1]);
        driveServiceResult.basicDataService.Reserved = driveServiceFrame[RP_RESERVED_ID];

        UInt16 size = (UInt16)(driveServiceFrame.Length - HEADER_SIZE);
        // The declared size must equal the number of bytes actually after the header. A 10-byte
        // frame declaring 00 02 matches. Any mismatch leaves DataSize at 0, so no body is copied
        // and the code becomes CodecErrorNotLongEnough.
        if (DataSize == size)
        {
          driveServiceResult.DataSize = DataSize;
        }
        else
        {
          driveServiceResult.basicDataService.ResponseCode = DriveTransportTypes.eResponseCode.CodecErrorNotLongEnough;
        }

        if (driveServiceResult.DataSize > 0)
        {
          driveServiceResult.SpecificDataService = new Byte[driveServiceResult.DataSize]; //The computed buffer
          Array.Copy(driveServiceFrame, HEADER_SIZE, driveServiceResult.SpecificDataService, 0, driveServiceResult.DataSize);   //The copy of the body of message
        }
      }
      else
      {
        driveServiceResult.basicDataService.ResponseCode = DriveTransportTypes.eResponseCode.CodecErrorHeaderNotCorrect;
      }
      return driveServiceResult;
    }

    internal static Byte[] EncodeBasicFrame(DriveServices_Definition.DriveService driveService)
    {
      // The request length is the header plus DataSize, and SpecificDataService must hold at least
      // DataSize bytes for the copy below.
      Byte[] frameResult = new Byte[HEADER_SIZE + driveService.DataSize];
      frameResult[RQ_SERVICE_ID] = (Byte)driveService.basicDataService.ServiceId;
      frameResult[RQ_REQUESTER_ID] = Utilities.GetMostSignificantByte(driveService.basicDataService.RequesterId);
      frameResult[RQ_REQUESTER_ID + 1] = Utilities.GetLeastSignificantByte(driveService.basicDataService.RequesterId);
      frameResult[RQ_SESSION_ID] = driveService.basicDataService.SessionsId;
      frameResult[RQ_RRDATA_ID] = driveService.basicDataService.Rdata;
      frameResult[RQ_DATASIZE_ID] = Utilities.GetMostSignificantByte(driveService.DataSize);
      frameResult[RQ_DATASIZE_ID + 1] = Utilities.GetLeastSignificantByte(driveService.DataSize);
      // Only the low byte of the 16-bit Reserved value fits the one-byte slot.
      frameResult[RQ_RESERVED_ID] = (Byte)driveService.basicDataService.Reserved;

      // With no body array, the payload area stays zero-filled.
      if (driveService.SpecificDataService != null)
      {
        Array.Copy(driveService.SpecificDataService, 0, frameResult, DATA_ID, driveService.DataSize);
      }

      return frameResult;
    }
    #endregion

    #region data structures
    /// <summary>
    /// These are value types, so assigning or passing them copies the fields. Encoders can
    /// therefore set ServiceId on their parameter without touching the caller's copy.
    /// </summary>
    internal struct DriveService
    {
      internal BasicDriveService basicDataService;
      internal UInt16 DataSize;
      internal Byte[] SpecificDataService;
    }

    /// <summary>
    /// RequesterId is written only when encoding and ResponseCode is filled only when decoding.
    /// </summary>
    internal struct BasicDriveService
    {
      internal DriveTransportTypes.eServiceId ServiceId;
      internal DriveTransportTypes.eResponseCode ResponseCode;
      internal Byte SessionsId;
      internal Byte Rdata;
      internal UInt16 RequesterId;
      internal UInt16 Reserved;
    }
    #endregion
  }
}
