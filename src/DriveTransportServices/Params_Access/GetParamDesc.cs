/*
 * Encodes a get-parameter-description request, addressed either by numeric ADL or by code strings,
 * and decodes the reply into one ParamDesc per described parameter. Each description has a fixed
 * part (address, 4-byte code and a packed type byte) followed by a value section whose layout and
 * length depend on the type. Decode first checks that the fixed part is present. It then asks
 * GetValueSectionLength how many bytes that type needs and HasBytes whether they remain, so the
 * switch that reads the value section does no bounds checks of its own. Any shortfall ends the
 * loop with CodecErrorNotLongEnough.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace DriveTransportServices.Params_Access
{
  internal class GetParamDesc
  {
    /// <summary>
    /// The second body byte says how the list that follows is identified: 0 for 16-bit ADLs, 1 for
    /// code strings.
    /// </summary>
    private const byte Format_Type_ADL = 0;
    private const byte Format_Type_CODE = 1;

    /// <summary>
    /// True when count bytes starting at index lie inside data; for example, index 5 and count 3
    /// need a length of at least 8.
    /// </summary>
    private static bool HasBytes(Byte[] data, int index, int count)
    {
      return index + count <= data.Length;
    }

    /// <summary>
    /// Returns the byte length of a description's value section, matching what the switch in Decode
    /// reads for each type. BIT_STRING has a value and a default (2 bytes each) plus a 64-byte
    /// bitmap. DATA_STRING has a unit length byte, the unit, a dot byte, then min, max, value and
    /// default at 2 bytes each. DINT uses the same layout with 4-byte numbers, and UINT has only a
    /// value and a default.
    /// </summary>
    private static int GetValueSectionLength(DriveTransportTypes.eType type, Byte[] data, int index)
    {
      switch (type)
      {
        case DriveTransportTypes.eType.BIT_STRING:
          return 4 + 64;
        case DriveTransportTypes.eType.DATA_STRING:
          // The unit length is read from the frame. When that byte itself is missing, the minimum
          // of 1 is returned, which makes HasBytes fail. For example, unit length 2 gives 1 + 2 +
          // 1 + 8 = 12.
          return index < data.Length ? 1 + data[index] + 1 + 8 : 1;
        case DriveTransportTypes.eType.DINT:
          return index < data.Length ? 1 + data[index] + 1 + 16 : 1;
        case DriveTransportTypes.eType.UINT:
          return 4;
        // Unknown types need no bytes here; Decode then marks the entry Unknown and reads nothing
        // further for it.
        default:
          return 0;
      }
    }

    /// <summary>
    /// The body is the count, format 0, then each ADL big-endian; ADLs 0x0001 and 0x0102 give 02 00
    /// 00 01 01 02. A null list returns null.
    /// </summary>
    internal static byte[] Encode(UInt16[] paramsAdlList, DriveServices_Definition.BasicDriveService getParamServiceDef)
    {
      if (paramsAdlList != null)
      {
        byte ParamAdlLength = (byte)paramsAdlList.Length;
        getParamServiceDef.ServiceId = DriveTransportTypes.eServiceId.ServiceGetParamDescription;
        DriveServices_Definition.DriveService readParamSvc = new DriveServices_Definition.DriveService
        {
          basicDataService = getParamServiceDef
        };

        List<byte> tmpCodec = new List<byte>();
        tmpCodec.Add(ParamAdlLength);
        tmpCodec.Add(Format_Type_ADL);
        foreach (UInt16 adl in paramsAdlList)
        {
          tmpCodec.Add(Utilities.GetMostSignificantByte(adl));
          tmpCodec.Add(Utilities.GetLeastSignificantByte(adl));
        }

        readParamSvc.SpecificDataService = tmpCodec.ToArray();
        readParamSvc.DataSize = (UInt16)(tmpCodec.Count);
        return DriveServices_Definition.EncodeBasicFrame(readParamSvc);
      }
      else
      {
        return null;
      }
    }

    /// <summary>
    /// The body is the count, format 1, then the UTF-8 bytes of each code back to back, with no
    /// length or separator between codes. A null list returns null.
    /// </summary>
    internal static byte[] Encode(string[] paramsCodeList, DriveServices_Definition.BasicDriveService getParamServiceDef)
    {
      if (paramsCodeList != null)
      {
        byte ParamAdlLength = (byte)paramsCodeList.Length;
        getParamServiceDef.ServiceId = DriveTransportTypes.eServiceId.ServiceGetParamDescription;
        DriveServices_Definition.DriveService readParamSvc = new DriveServices_Definition.DriveService
        {
          basicDataService =getParamServiceDef
        };

        List<byte> tmpCodec = new List<byte>();
        tmpCodec.Add(ParamAdlLength);
        tmpCodec.Add(Format_Type_CODE);
        foreach (string code in paramsCodeList)
        {
          tmpCodec.AddRange(Encoding.UTF8.GetBytes(code));
        }

        readParamSvc.SpecificDataService = tmpCodec.ToArray();
        readParamSvc.DataSize = (UInt16)(tmpCodec.Count);
        return DriveServices_Definition.EncodeBasicFrame(readParamSvc);
      }
      else
      {
        return null;
      }
    }

    internal static DriveTransportTypes.ParamDescServiceResult Decode(Byte[] response)
    {
      DriveTransportTypes.ParamDescServiceResult getParamDescResult = new DriveTransportTypes.ParamDescServiceResult
                                                                          { responseCode = DriveTransportTypes.eResponseCode.CodecErrorRequestNotFinalised };
      if (response != null)
      {
        DriveServices_Definition.DriveService driveSvcResponse = DriveServices_Definition.DecodeBasicFrame(response);
        if (driveSvcResponse.basicDataService.ServiceId == DriveTransportTypes.eServiceId.ServiceGetParamDescription)
        {
          getParamDescResult.responseCode = driveSvcResponse.basicDataService.ResponseCode;
          if (driveSvcResponse.basicDataService.ResponseCode == DriveTransportTypes.eResponseCode.ResponseCodeSuccess)
          {
            Byte[] response_data = driveSvcResponse.SpecificDataService;
            // The reply body starts with the service result and the number of descriptions, and
            // each description then begins with its own result byte.
            if (response_data != null && response_data.Length >= 2)
            {
              int currentIndex = 0;
              getParamDescResult.serviceResult = (DriveTransportTypes.eServiceResult)response_data[currentIndex++];
              UInt16 paramCount = response_data[currentIndex++];


              if (paramCount > 0 && getParamDescResult.serviceResult== DriveTransportTypes.eServiceResult.ServiceResultSuccess)
              {
                // Entries left unfilled after an early break remain default ParamDesc values.
                getParamDescResult.tParamDesc = new DriveTransportTypes.ParamDesc[paramCount];

                for (int i = 0; i < (int)paramCount; i++)
                {
                  DriveTransportTypes.ParamDesc paramDesc = new DriveTransportTypes.ParamDesc();
                  if (!HasBytes(response_data, currentIndex, 1))
                  {
                    getParamDescResult.responseCode = DriveTransportTypes.eResponseCode.CodecErrorNotLongEnough;
                    break;
                  }
                  paramDesc.result = (DriveTransportTypes.eGetParamDesc)response_data[currentIndex++];

                  if (paramDesc.result == DriveTransportTypes.eGetParamDesc.ReadParamResultSuccess)  //Parameter read. The value of ADL is positive and the meaning defined.
                  {
                    // The fixed part of a successful description is the address (2 bytes), the
                    // code (4 bytes, decoded as UTF-8) and the packed type byte.
                    if (!HasBytes(response_data, currentIndex, 7))
                    {
                      getParamDescResult.responseCode = DriveTransportTypes.eResponseCode.CodecErrorNotLongEnough;
                      break;
                    }
                    paramDesc.address = Utilities.FromByteTo16(response_data[currentIndex++], response_data[currentIndex++]);

                    byte[] CodeAsTab = new byte[4];
                    CodeAsTab[0] = response_data[currentIndex++];
                    CodeAsTab[1] = response_data[currentIndex++];
                    CodeAsTab[2] = response_data[currentIndex++];
                    CodeAsTab[3] = response_data[currentIndex++];
                    paramDesc.code = Encoding.UTF8.GetString(CodeAsTab);

                    // In the type byte, the high nibble is the type, bit 3 is signed, bit 2 is
                    // visible and the low 2 bits are mutability. For example, 0x3D gives type 3,
                    // signed, visible and mutability 1.
                    byte dataType = response_data[currentIndex++];
                    paramDesc.type = (DriveTransportTypes.eType)((dataType & 0xF0) >> 4);
                    paramDesc.signed = ((dataType & 0x08) >> 3 == 1) ? true : false;
                    paramDesc.visible = ((dataType & 0x04) >> 2 == 1) ? true : false;
                    paramDesc.mutable = (DriveTransportTypes.eMutable)(dataType & 0x03);

                    // The whole value section is bounds-checked once here, so the reads in the
                    // switch below need no further checks.
                    if (!HasBytes(response_data, currentIndex, GetValueSectionLength(paramDesc.type, response_data, currentIndex)))
                    {
                      getParamDescResult.responseCode = DriveTransportTypes.eResponseCode.CodecErrorNotLongEnough;
                      break;
                    }

                    switch (paramDesc.type)
                    {
                      case DriveTransportTypes.eType.BIT_STRING:
                        {
                          paramDesc.value = Utilities.FromByteTo16(response_data[currentIndex++], response_data[currentIndex++]);
                          paramDesc.defaultValue = Utilities.FromByteTo16(response_data[currentIndex++], response_data[currentIndex++]);
                          List<ushort> possibleValues = new List<ushort>();
                          // Each set bit in the bitmap adds an allowed value. Bit k (0 = least
                          // significant) of octet n (counted from 1) means value (n-1)*8 + k. For
                          // example, a first octet of 0x05 adds 0 and 2, and a second octet of
                          // 0x01 adds 8, so the range runs from 0 to 511.
                          for (int octet = 1; octet <= 64; octet++)
                          {
                            byte octetValue = response_data[currentIndex++];
                            byte masque = 0x01;
                            for (int bit = 8; bit > 0; bit--)
                            {
                              if ((octetValue & masque) == masque)
                              {
                                possibleValues.Add((ushort)(octet * 8 - bit));
                              }
                              masque = (byte)(masque * 2);
                            }
                          }
                          paramDesc.possibleValue = possibleValues.ToArray();
                        }
                        break;
                      case DriveTransportTypes.eType.DATA_STRING:
                        {
                          // The unit is a length byte followed by that many UTF-8 bytes, the dot
                          // is one byte, and the four numbers are 16-bit big-endian.
                          byte unitSize = response_data[currentIndex++];
                          Byte[] unitByteTab = new Byte[unitSize];
                          Array.Copy(response_data, currentIndex, unitByteTab, 0, unitSize);
                          paramDesc.unit = Encoding.UTF8.GetString(unitByteTab);
                          currentIndex += unitSize;

                          paramDesc.dot = response_data[currentIndex++];
                          paramDesc.min = Utilities.FromByteTo16(response_data[currentIndex++], response_data[currentIndex++]);
                          paramDesc.max = Utilities.FromByteTo16(response_data[currentIndex++], response_data[currentIndex++]);
                          paramDesc.value = Utilities.FromByteTo16(response_data[currentIndex++], response_data[currentIndex++]);
                          paramDesc.defaultValue = Utilities.FromByteTo16(response_data[currentIndex++], response_data[currentIndex++]);
                        }
                        break;
                      case DriveTransportTypes.eType.DINT:
                        {
                          byte unitSize = response_data[currentIndex++];
                          Byte[] unitByteTab = new Byte[unitSize];
                          Array.Copy(response_data, currentIndex, unitByteTab, 0, unitSize);
                          paramDesc.unit = Encoding.UTF8.GetString(unitByteTab);
                          currentIndex += unitSize;

                          paramDesc.dot = response_data[currentIndex++];
                          // Same layout as DATA_STRING, but min, max, value and default are 32-bit
                          // big-endian.
                          paramDesc.min = Utilities.FromByteTo32(response_data[currentIndex++], response_data[currentIndex++], response_data[currentIndex++], response_data[currentIndex++]);
                          paramDesc.max = Utilities.FromByteTo32(response_data[currentIndex++], response_data[currentIndex++], response_data[currentIndex++], response_data[currentIndex++]);
                          paramDesc.value = Utilities.FromByteTo32(response_data[currentIndex++], response_data[currentIndex++], response_data[currentIndex++], response_data[currentIndex++]);
                          paramDesc.defaultValue = Utilities.FromByteTo32(response_data[currentIndex++], response_data[currentIndex++], response_data[currentIndex++], response_data[currentIndex++]);
                        }
                        break;
                      case DriveTransportTypes.eType.UINT:
                        {
                          paramDesc.value = Utilities.FromByteTo16(response_data[currentIndex++], response_data[currentIndex++]);
                          paramDesc.defaultValue = Utilities.FromByteTo16(response_data[currentIndex++], response_data[currentIndex++]);
                        }
                        break;
                      default:
                        {
                          paramDesc.result = DriveTransportTypes.eGetParamDesc.Unknown;
                        }
                        break;
                    }
                  }
                  // Stored even when the result is not success, so the entry carries its result
                  // code with its other fields at their defaults.
                  getParamDescResult.tParamDesc[i] = paramDesc;
                }
              }
            }
          }
        }
      }

      return getParamDescResult;
    }
  }
}
