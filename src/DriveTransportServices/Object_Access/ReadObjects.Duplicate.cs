/*
 * Builds the read-object service request and parses its response. Encode turns a list of 16-bit
 * object IDs into the service-specific payload, sets the read-object service ID on the given
 * service definition and hands the result to DriveServices_Definition.EncodeBasicFrame for
 * framing. Decode reverses this with DecodeBasicFrame and walks the payload one object at a time.
 * Each requested ID goes out as three bytes, and each returned entry starts with its own status
 * byte.
 */
using System;
using System.Collections.Generic;
using DriveTransportTypes;
using DriveTransportServices;

namespace DriveTransportServices.Object_Access
{
	public static class ReadObjects
	{
        /// <summary>
        /// Addressing-scheme byte written before every object ID; zero is the object-ID scheme,
        /// which is the only scheme Encode emits.
        /// </summary>
        private const byte Addressing_Schema_ObjectID = 0;

        /// <summary>
        /// Returns null when the list is null; an empty list still yields a frame whose payload is
        /// the single count byte 0.
        /// </summary>
        internal static byte[] Encode(UInt16[] objectIdList, DriveServices_Definition.BasicDriveService readObjectServiceDef)
        {
            if (objectIdList != null)
            {
                // The count is a single byte, so more than 255 IDs wrap: 256 IDs send a count of 0
                // while all 256 entries are still appended.
                byte nbObjects = (byte)objectIdList.Length;

                // Forces the service ID, whatever the caller had set in the definition.
                readObjectServiceDef.ServiceId = eServiceId.SVC_READ_OBJECT; // 0x04;

                DriveServices_Definition.DriveService currentorder = new DriveServices_Definition.DriveService();

                currentorder.basicDataService = readObjectServiceDef;

                List<byte> svcData = new List<byte>();

                svcData.Add(nbObjects);	            //Number of objects

                // Each ID adds three bytes: the scheme byte, then the halves from
                // GetMostSignificantByte and GetLeastSignificantByte. Two IDs therefore give a
                // payload of 1 + 2 × 3 = 7 bytes.
                foreach (var currentParamId in objectIdList)
                {
                    svcData.Add(Addressing_Schema_ObjectID); // Addressing Scheme: Object IDs
                    svcData.Add(Utilities.GetMostSignificantByte(currentParamId));
                    svcData.Add(Utilities.GetLeastSignificantByte(currentParamId));
                }
                currentorder.SpecificDataService = svcData.ToArray();

                // DataSize equals the length of the payload just built.
                currentorder.DataSize = (UInt16)(svcData.Count);

                return DriveServices_Definition.EncodeBasicFrame(currentorder);
            }
            else
                return null;
        }

        internal static ReadObjectServiceResult Decode(byte[] response)
        {
            ReadObjectServiceResult serviceResults = new ReadObjectServiceResult();

            // Starting from RSP_INVALID_RESP means a null response, or one for another service,
            // returns this code with no other fields set.
            serviceResults.responseCode = eResponseCode.RSP_INVALID_RESP;

            if (response != null)
            {
                DriveServices_Definition.DriveService drvResp = DriveServices_Definition.DecodeBasicFrame(response);

                //Response service has the right ID
                if (drvResp.basicDataService.ServiceId == eServiceId.SVC_READ_OBJECT)
                {
                    // From here the drive's own response code is passed through; the payload is
                    // parsed only when that code is RSP_OK.
                    serviceResults.responseCode = drvResp.basicDataService.ResponseCode;

                    if (drvResp.basicDataService.ResponseCode == eResponseCode.RSP_OK)
                    {
                        byte[] data = drvResp.SpecificDataService;

                        // Payload layout: a service result byte and an object count byte. Then,
                        // per object, a status byte followed either by a two-byte length and that
                        // many value bytes (successful object) or by two bytes that are skipped.
                        if (data.Length >= 2)
                        {
                            int ind = 0;

                            serviceResults.serviceResult = (eServiceResult)data[ind++];

                            UInt16 nbObjects = data[ind++];

                            if (nbObjects > 0)
                            {
                                // objectResults stays null when the count is zero or the service
                                // result is not RESULT_OK.
                                if (serviceResults.serviceResult == eServiceResult.RESULT_OK)
                                {
                                    serviceResults.objectResults = new ReadObjectResult[nbObjects];

                                    for (int nbObject = 0; nbObject < nbObjects; nbObject++) //loop(n) for each object
                                    {
                                        // Every bounds check marks the whole response invalid and
                                        // stops. Entries already parsed are kept; later entries
                                        // keep their default values.
                                        if (ind >= data.Length)
                                        {
                                            serviceResults.responseCode = eResponseCode.RSP_INVALID_RESP;
                                            break;
                                        }

                                        serviceResults.objectResults[nbObject].result = (eReadWriteObj)data[ind++];

                                        if (serviceResults.objectResults[nbObject].result == eReadWriteObj.RESULT_OK)
                                        {
                                            if (ind + 2 > data.Length)
                                            {
                                                serviceResults.responseCode = eResponseCode.RSP_INVALID_RESP;
                                                break;
                                            }

                                            // Arguments are evaluated left to right, so the first
                                            // increment reads the first length byte. Example: with
                                            // a status at index 2, bytes 3 and 4 give a length of
                                            // 3, the value is copied from indices 5 to 7, and ind
                                            // ends at 8, the next status byte.
                                            serviceResults.objectResults[nbObject].length = Utilities.FromByteTo16(data[ind++], data[ind++]);

                                            if (ind + (int)serviceResults.objectResults[nbObject].length > data.Length)
                                            {
                                                serviceResults.responseCode = eResponseCode.RSP_INVALID_RESP;
                                                break;
                                            }

                                            serviceResults.objectResults[nbObject].value = new byte[serviceResults.objectResults[nbObject].length];

                                            Array.Copy(data,
                                                       ind,
                                                       serviceResults.objectResults[nbObject].value,
                                                       0,
                                                       serviceResults.objectResults[nbObject].length);

                                            ind += serviceResults.objectResults[nbObject].length;

                                        }
                                        else
                                        {
                                            // No bounds check here: if these two bytes run past
                                            // the end, the check at the top of the next iteration
                                            // stops the loop, and after the last object the loop
                                            // simply ends.
                                            ind += 2;   //Skip unavailable length
                                        }
                                    }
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
