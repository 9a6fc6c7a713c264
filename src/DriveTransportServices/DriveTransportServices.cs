using System;
using System.Collections.Generic;
using System.Linq;
using DriveTransportServices.Session_Access;
using DriveTransportServices.Params_Access;
using DriveTransportServices.Object_Access;
using RENLAVO.DTSProtocol.Requests.Service_Access;

namespace DriveTransportServices
{
  /// <summary>
  /// Provide all common functions to send requests and decode responses
  /// </summary>
  public static class DriveTransportServices
  {
    /// <summary>
    /// Encode the open session request
    /// </summary>
    /// <param name="sessionTimeOut">Session time out</param>
    /// <param name="rData">Reserved for transporting information from the service requestor to the device application</param>
    /// <param name="requester">Requester info</param>
    /// <returns>le tableau du message encode correspondant a la requete</returns>
    public static byte[] EncodeOpenSessionInNativeFormat(UInt16 sessionTimeOut,    
                                                          byte rData, 
                                                          DriveTransportTypes.Requester requester)
    {
      // Every request starts from a basic definition with ServiceId unset; the service encoder
      // fills it in. Opening a session passes 0 as the session id because no session exists yet.
      ushort requesterId = DriveServices_Definition.ComputeRequesterId(requester);
      DriveServices_Definition.BasicDriveService basicSvcDef = Utilities.BuildBasicServiceDefinition(0, rData, requesterId);
      return OpenSession.Encode(sessionTimeOut, basicSvcDef);
    }

    /// <summary>
    /// Decode the response of a open session message
    /// </summary>
    /// <param name="driveSvcResponse">frame to decode</param>
    /// <returns>Decoded response</returns>
    public static DriveTransportTypes.OpenSessionServiceResult DecodeOpenSessionFromNativeFormat(byte[] driveSvcResponse)
    {
      return OpenSession.Decode(driveSvcResponse);
    }


    /// <summary>
    /// Encode the close session request
    /// </summary>
    /// <param name="sessionId">Session id to close</param>
    /// <param name="rData">Reserved for transporting information from the service requestor to the device application</param>
    /// <param name="requester">Requester info</param>
    /// <returns>frame</returns>
    public static byte[] EncodeCloseSessionInNativeFormat(byte sessionId, 
                                                                 byte rData,
                                                                 DriveTransportTypes.Requester requester)
    {
      ushort requesterId = DriveServices_Definition.ComputeRequesterId(requester);
      return CloseSession.Encode(Utilities.BuildBasicServiceDefinition(sessionId, rData, requesterId));
    }

    /// <summary>
    /// Decode the response of a close session message
    /// </summary>
    /// <param name="driveSvcResponse">frame to decode</param>
    /// <returns>Decoded response</returns>
    public static DriveTransportTypes.eResponseCode DecodeCloseSessionFomNativeFormat(byte[] driveSvcResponse)
    {
      return CloseSession.Decode(driveSvcResponse);
    }

    /// <summary>
    /// Encode the get description of parameter request
    /// </summary>
    /// <param name="paramAdlList">Table of parameters to read in byte types</param>
    /// <param name="sessionId">Session id</param>
    /// <param name="rData">Reserved for transporting information from the service requestor to the device application</param>
    /// <param name="requester">Requester info</param>
    /// <returns>frame</returns>
    public static byte[] EncodeGetParamDescInNativeFormat(UInt16[] paramAdlList, 
                                                                 Byte sessionId, 
                                                                 Byte rData,
                                                                 DriveTransportTypes.Requester requester)
    {
      ushort requesterId = DriveServices_Definition.ComputeRequesterId(requester);
      DriveServices_Definition.BasicDriveService basicSvcDef = Utilities.BuildBasicServiceDefinition(sessionId, rData, requesterId);
      return GetParamDesc.Encode(paramAdlList, basicSvcDef);
    }

    /// <summary>
    /// Encode the get session info request
    /// </summary>
    /// <param name="sessionId">Session id</param>
    /// <param name="rData">Reserved for transporting information from the service requestor to the device application</param>
    /// <param name="requester">Requester info</param>
    /// <returns>frame</returns>
    public static Byte[] EncodeGetSessionInfoInNativeFormat(Byte sessionId, 
                                                                   Byte rData, 
                                                                   DriveTransportTypes.Requester requester)
    {
      ushort requesterId = DriveServices_Definition.ComputeRequesterId(requester);
      return GetSessionInfo.Encode(Utilities.BuildBasicServiceDefinition(sessionId, rData, requesterId));
    }


    /// <summary>
    ///  Decode the response of get session info request
    /// </summary>
    /// <param name="driveSvcResponse">frame to decode</param>
    /// <returns>Decoded response</returns>
    public static DriveTransportTypes.GetSessionInfoServiceResult DecodeGetSessionInfoFromNativeFormat(Byte[] driveSvcResponse)
    {
      return GetSessionInfo.Decode(driveSvcResponse);
    }

    /// <summary>
    /// Decode the response of the request get description of parameter
    /// </summary>
    /// <param name="response">Frame to decode</param>
    /// <returns>Response decoded</returns>
    public static DriveTransportTypes.ParamDescServiceResult DecodeGetParamDescFromNativeFormat(Byte[] response)
    {
      return GetParamDesc.Decode(response);
    }

    /// <summary>
    /// Encode a read object request
    /// </summary>
    /// <param name="objectIdList">Table of object id</param>
    /// <param name="sessionId">session id</param>
    /// <param name="rData">Reserved for transporting information from the service requestor to the device application</param>
    /// <param name="requester">Requester info</param>
    /// <returns>return Table of encoded request</returns>
    public static Byte[] EncodeReadObjectsInNativeFormat(UInt16[] objectIdList, 
                                                                Byte sessionId, 
                                                                Byte rData, 
                                                                DriveTransportTypes.Requester requester)
    {
      ushort requesterId = DriveServices_Definition.ComputeRequesterId(requester);
      DriveServices_Definition.BasicDriveService basicSvcDef = Utilities.BuildBasicServiceDefinition(sessionId, rData, requesterId);
      return ReadObjects.Encode(objectIdList, basicSvcDef);
    }

    /// <summary>
    /// Encode a read paramter request
    /// </summary>
    /// <param name="paramsAdlList">Table of paramter Adl</param>
    /// <param name="sessionId">Session id</param>
    /// <param name="rData">Reserved for transporting information from the service requestor to the device application</param>
    /// <param name="requester">Requester info</param>
    /// <returns>The encoded request</returns>
    public static Byte[] EncodeReadParamsnNativeFormat(UInt16[] paramsAdlList, 
                                                              Byte sessionId, 
                                                              Byte rData, 
                                                              DriveTransportTypes.Requester requester)
    {
      ushort requesterId = DriveServices_Definition.ComputeRequesterId(requester);
      DriveServices_Definition.BasicDriveService basicSvcDef = Utilities.BuildBasicServiceDefinition(sessionId, rData, requesterId);

      return ReadParamsNonCons.Encode(paramsAdlList, basicSvcDef);
    }

    /// <summary>
    /// Decode the response from read Parameters svc
    /// </summary>
    /// <param name="driveSvcResponse">Frame to decode</param>
    /// <returns>The response of the request</returns>
    public static DriveTransportTypes.ReadParamsServiceResult DecodeReadParamsFormNativeFormat(byte[] driveSvcResponse)
    {
      return ReadParamsNonCons.Decode(driveSvcResponse);
    }

    /// <summary>
    /// Encode a write param request
    /// </summary>
    /// <param name="paramsDico">Dictionnary with key = Param Adl value =  WriteParamArgs (Value, flag default value</param>
    /// <param name="sessionId">Session Id</param>
    /// <param name="rData">Reserved for transporting information from the service requestor to the device application</param>
    /// <param name="requester">Requester info</param>
    /// <returns>The encoded request</returns>
    public static Byte[] EncodeWriteParamsInNativeFormat(Dictionary<UInt16, DriveTransportTypes.WriteParamArgs> paramsDico, 
                                                                byte sessionId, 
                                                                byte rData,
                                                                DriveTransportTypes.Requester requester)
    {
      ushort requesterId = DriveServices_Definition.ComputeRequesterId(requester);
      DriveServices_Definition.BasicDriveService basicSvcDef = Utilities.BuildBasicServiceDefinition(sessionId, rData, requesterId);

      return WriteParamsNonCons.Encode(paramsDico, basicSvcDef);
    }

    /// <summary>
    /// The response from a write params request
    /// </summary>
    /// <param name="driveSvcResponse">Frame to decode</param>
    /// <returns>The response of the request</returns>
    public static DriveTransportTypes.WriteParamsServiceResult DecodeWriteParamsFromNativeFormat(byte[] driveSvcResponse)
    {
      return WriteParamsNonCons.Decode(driveSvcResponse);
    }

    /// <summary>
    /// Encode       a execute service request
    /// </summary>
    /// <param name="serviceCode">Service Code</param>
    /// <param name="serviceSubCode">services sub code</param>
    /// <param name="specificDataSection">Specific data service</param>
    /// <param name="sessionId">Session id used to encode and decode the request</param>
    /// <param name="rData">Reserved for transporting information from the service requestor to the device application</param>
    /// <param name="requester">Requester info</param>
    /// <returns>The encoded request</returns>
    public static Byte[] EncodeExecuteServiceInNativeFormat(Byte serviceCode, 
                                                                   Byte serviceSubCode, 
                                                                   Byte[] specificDataSection, 
                                                                   Byte sessionId, 
                                                                   Byte rData, 
                                                                   DriveTransportTypes.Requester requester)
    {
      ushort requesterId = DriveServices_Definition.ComputeRequesterId(requester);
      DriveServices_Definition.BasicDriveService basicSvcDef = Utilities.BuildBasicServiceDefinition(sessionId, rData, requesterId);

      return ExecuteService.Encode(serviceCode, serviceSubCode, specificDataSection, basicSvcDef);
    }

    /// <summary>
    /// Encode       a execute service request
    /// </summary>
    /// <param name="serviceCode">Service Code</param>
    /// <param name="serviceSubCode">services sub code</param>
    /// <param name="sessionId">Session id used to encode and decode the request</param>
    /// <param name="rData">Reserved for transporting information from the service requestor to the device application</param>
    /// <param name="requester">Requester info</param>
    /// <returns>The encoded request</returns>
    public static Byte[] EncodeExecuteServiceInNativeFormat(Byte serviceCode,
                                                                   Byte serviceSubCode,
                                                                   Byte sessionId,
                                                                   Byte rData,
                                                                   DriveTransportTypes.Requester requester)
    {
      ushort requesterId = DriveServices_Definition.ComputeRequesterId(requester);
      DriveServices_Definition.BasicDriveService basicSvcDef = Utilities.BuildBasicServiceDefinition(sessionId, rData, requesterId);

      return ExecuteService.Encode(serviceCode, serviceSubCode, basicSvcDef);
    }

    /// <summary>
    /// Encode       a Get Service Status request
    /// </summary>
    /// <param name="serviceCode">Service Code</param>
    /// <param name="serviceSubCode">services sub code1</param>
    /// <param name="serviceId">services ID</param>
    /// <param name="sessionId">Session id used to encode and decode the request</param>
    /// <param name="rData">Reserved for transporting information from the service requestor to the device application</param>
    /// <param name="requester">Requester info</param>
    /// <returns>The encoded request</returns>
    public static Byte[] EncodeGetServiceStatusInNativeFormat(Byte serviceCode,
                                                                   Byte serviceSubCode,
                                                                   Byte serviceId,
                                                                   Byte sessionId,
                                                                   Byte rData,
                                                                   DriveTransportTypes.Requester requester)
    {
      ushort requesterId = DriveServices_Definition.ComputeRequesterId(requester);
      DriveServices_Definition.BasicDriveService basicSvcDef = Utilities.BuildBasicServiceDefinition(sessionId, rData, requesterId);

      return GetServiceStatus.Encode(serviceCode, serviceSubCode, serviceId, basicSvcDef);
    }

    /// <summary>
    /// The response from a Get service status request
    /// </summary>
    /// <param name="driveSvcResponse">Frame to decode</param>
    /// <returns>The response of the request</returns>
    public static DriveTransportTypes.ExecuteServiceResult DecodeGetServiceStatusFromNativeFormat(Byte[] driveSvcResponse)
    {
      return GetServiceStatus.Decode(driveSvcResponse);
    }

    /// <summary>
    /// The response from a execute service request
    /// </summary>
    /// <param name="driveSvcResponse">Frame to decode</param>
    /// <returns>The response of the request</returns>
    public static DriveTransportTypes.ExecuteServiceResult DecodeExecuteServiceFromNativeFormat(Byte[] driveSvcResponse)
    {
      return ExecuteService.Decode(driveSvcResponse);
    }

    /// <summary>
    /// The response from a read objects request
    /// </summary>
    /// <param name="driveSvcResponse">Frame to decode</param>
    /// <returns>The response of the request</returns>
    public static DriveTransportTypes.ReadObjectServiceResult DecodeReadObjectsFromNativeFormat(Byte[] driveSvcResponse)
    {
      return ReadObjects.Decode(driveSvcResponse);
    }

    /// <summary>
    /// Encode the write objects request
    /// </summary>
    /// <param name="objectList">List of object, KEY : ObjectID, VALUE : Octet Table value in hexa</param>
    /// <param name="sessionId">session id</param>
    /// <param name="rData">Reserved for transporting information from the service requestor to the device application</param>
    /// <param name="requester">Requester info</param>
    /// <returns>Request encoded</returns>
    public static Byte[] EncodeWriteObjectsInNativeFormat(Dictionary<UInt16, Byte[]> objectList, 
                                                                 Byte sessionId, 
                                                                 Byte rData, 
                                                                 DriveTransportTypes.Requester requester)
    {
      ushort requesterId = DriveServices_Definition.ComputeRequesterId(requester);
      DriveServices_Definition.BasicDriveService basicSvcDef = Utilities.BuildBasicServiceDefinition(sessionId, rData, requesterId);

      return WriteObjects.Encode(objectList, basicSvcDef);
    }

    /// <summary>
    /// Decode the response from write objects request
    /// </summary>
    /// <param name="driveSvcResponse">Frame to decode</param>
    /// <returns>The response of the request</returns>
    public static DriveTransportTypes.WriteObjectServiceResult DecodeWriteObjectsFromNativeFormat(byte[] driveSvcResponse)
    {
      return WriteObjects.Decode(driveSvcResponse);
    }

    /// <summary>
    /// Encode the Heart Beat Request
    /// </summary>
    /// <param name="sessionId">Session id</param>
    /// <param name="rData">Reserved for transporting information from the service requestor to the device application</param>
    /// <param name="requester">The requester</param>
    /// <returns>The request encoded</returns>
    public static Byte[] EncodeHeatBeatInNativeFormat(Byte sessionId, 
                                                             Byte rData, 
                                                             DriveTransportTypes.Requester requester)
    {
      ushort requesterId = DriveServices_Definition.ComputeRequesterId(requester);

      return HeartBeat.Encode(Utilities.BuildBasicServiceDefinition(sessionId, rData, requesterId));
    }

    /// <summary>
    /// The response of a heart beat request
    /// </summary>
    /// <param name="heartBeatResponse">Frame to decode</param>
    /// <returns>The Response of the request</returns>
    public static DriveTransportTypes.eResponseCode DecodeHeartBeatFromNativeFormat(byte[] heartBeatResponse)
    {
      return HeartBeat.Decode(heartBeatResponse);
    }

    /// <summary>
    /// These limits and minimum lengths are published for callers to use. None of the encoders here
    /// enforce them, so oversized lists are still encoded.
    /// </summary>
    public const Byte MIN_OBJ_COUNT = 1;
    public const Byte MAX_WRITE_OBJS = 5;
    public const Byte MAX_READ_OBJS = 2;

    public const Byte MAX_WRITE_PARAMS = 34;
    public const Byte MAX_READ_PARAMS = 48;

    public const Byte MIN_WRITE_PARAM_LNG = 5;
    public const Byte MIN_READ_PARAM_LNG = 3;

    public const Byte MIN_WRITE_OBJS_LNG = 5;
    public const Byte MIN_READ_OBJS_LNG = 3;

    public const Byte MIN_DESC_LNG = 4;
    public const Byte MAX_DESC_COUNT = 8;
  }
}
