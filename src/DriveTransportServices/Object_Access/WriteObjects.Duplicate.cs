/*
 * Builds the write-object service request and parses its response. Encode serialises each object
 * ID with its value bytes into the service payload, sets the write-object ID on the given service
 * definition and frames it through DriveServices_Definition.EncodeBasicFrame. Decode unframes the
 * response with DecodeBasicFrame and reads one status byte per object.
 */
using System;
using System.Collections.Generic;

using DriveTransportTypes;
using DriveTransportServices;

namespace DriveTransportServices.Object_Access
{
	public static class WriteObjects
	{
        private const byte Addressing_Schema_ObjectID = 0;

        /// <summary>
        /// Returns null for a null dictionary. Every value must be non-null, since its Length is
        /// read. Entries are written in the dictionary's enumeration order.
        /// </summary>
        internal static byte[] Encode(Dictionary<UInt16, byte[]> objectList, DriveServices_Definition.BasicDriveService writeObjectServiceDef)
        {
            if (objectList != null)
            {
                // One-byte count, so 256 or more entries wrap, as in ReadObjects.
                byte nbObjects = (byte)objectList.Count;

                writeObjectServiceDef.ServiceId = eServiceId.SVC_WRITE_OBJECT; // 0x05;

                DriveServices_Definition.DriveService currentorder = new DriveServices_Definition.DriveService();

                currentorder.basicDataService = writeObjectServiceDef;

                List<byte> svcData = new List<byte>();

                svcData.Add(nbObjects);	        //Number of objects

                foreach (var currentObject in objectList)
                {
                    // Each entry is 5 bytes plus the value length: scheme, ID high and low, length
                    // high and low, then the value. A 3-byte value therefore adds 8 bytes.
                    UInt16 dataToValueLength = (UInt16)currentObject.Value.Length;

                    svcData.Add(Addressing_Schema_ObjectID);
                    svcData.Add(Utilities.GetMostSignificantByte(currentObject.Key));
                    svcData.Add(Utilities.GetLeastSignificantByte(currentObject.Key));
                    svcData.Add(Utilities.GetMostSignificantByte(dataToValueLength));
                    svcData.Add(Utilities.GetLeastSignificantByte(dataToValueLength));
                    svcData.AddRange(currentObject.Value);
                }
                currentorder.SpecificDataService = svcData.ToArray();

                currentorder.DataSize = (UInt16)(svcData.Count);

                return DriveServices_Definition.EncodeBasicFrame(currentorder);
            }
            else
                return null;
        }

        internal static WriteObjectServiceResult Decode(byte[] response)
        {
            WriteObjectServiceResult serviceResults = new WriteObjectServiceResult();

            // Null input, or a frame for another service, returns this invalid code.
            serviceResults.responseCode = eResponseCode.RSP_INVALID_RESP;

            if (response != null)
            {
                DriveServices_Definition.DriveService drvResp = DriveServices_Definition.DecodeBasicFrame(response);

                //Is Service response for Write Driver Object (Id : 0x05)
                if (drvResp.basicDataService.ServiceId == eServiceId.SVC_WRITE_OBJECT)
                {
                    serviceResults.responseCode = drvResp.basicDataService.ResponseCode;

                    if (drvResp.basicDataService.ResponseCode == eResponseCode.RSP_OK)
                    {
                        byte[] data = drvResp.SpecificDataService;

                        // Payload layout: a service result byte, then, only when that result is
                        // RESULT_OK, an object count byte and one status byte per object.
                        if (data.Length >= 2)
                        {
                            int ind = 0;

                            serviceResults.serviceResult = (eServiceResult)data[ind++];

                            // Unlike ReadObjects, the count is read only after the result check,
                            // and a zero count yields an empty array rather than null.
                            if (serviceResults.serviceResult == eServiceResult.RESULT_OK)
                            {
                                UInt16 nbObjects = data[ind++];

                                serviceResults.objectResults = new WriteObjectResult[nbObjects];

                                for (int nbObject = 0; nbObject < nbObjects; nbObject++) //loop(n) for each object
                                {
                                    // A payload with fewer status bytes than the count marks the
                                    // response invalid. Statuses already read are kept; the rest
                                    // keep default values.
                                    if (ind >= data.Length)
                                    {
                                        serviceResults.responseCode = eResponseCode.RSP_INVALID_RESP;
                                        break;
                                    }

                                    serviceResults.objectResults[nbObject].result = (eReadWriteObj)data[ind++];
                                }
                            }
                        }
                    }
                }
            }

            return serviceResults;
        }
	}
}
