/*
 * Decodes a raw diagnostics byte array using a template's parameter list: each parameter's bytes
 * are copied out by offset and length, then converted by data type into a code-to-value
 * dictionary. Subclasses override FillDecodedResponse to add types and call back to this class for
 * the rest.
 */
using System; 
using System.Collections.Generic;
using System.Text;

namespace DiagnosticsFileDecoder
{
  public class FileDecoder
  {
    protected IFileTemplate _iFileTemplate;
    protected Byte[] _fileDataBytes;
    /// <summary>
    /// Shared by every DecodeFileData call; the same instance is returned and then cleared on the
    /// next call.
    /// </summary>
    protected Dictionary<string, object> decodedResponse = new Dictionary<string, object>();
      
    public FileDecoder(IFileTemplate fileTemplate, Byte[] fileData)
    {
      _iFileTemplate = fileTemplate;
      _fileDataBytes = fileData;
    }

    public virtual Dictionary<string, object> DecodeFileData()
    {
      decodedResponse.Clear();
      if ((_iFileTemplate == null) || (_fileDataBytes == null))
      {
        return null;
      }
      // The template must already have been created, or GetFileTemplate returns null.
      List<ParameterDataStructure> filedata = _iFileTemplate.GetFileTemplate().FileDataParameters;

      foreach (var parameterData in filedata)
      {
        byte[] data;
        // A parameter that runs past the end of the data is skipped without an entry: with 10
        // bytes, Index 8 and NumberOfBytes 4 need 12 bytes, so it is left out.
        if (_fileDataBytes.Length >= parameterData.Index + parameterData.NumberOfBytes)
        {
          data = new Byte[parameterData.NumberOfBytes];
          Array.Copy(_fileDataBytes, parameterData.Index, data, 0, parameterData.NumberOfBytes);
          FillDecodedResponse(parameterData.CustomDataType, data, parameterData.Code);
        }
      }
      return decodedResponse;
    }

    public virtual void FillDecodedResponse(DataType customDataType, Byte[] data, string paramCode)
    {
      switch (customDataType)
      {
        case DataType.MACAddress:
          // Gives hyphen-separated hex pairs, for example bytes {0x00, 0x1A, 0x2B} become
          // "00-1A-2B".
          string value = BitConverter.ToString(data);
          decodedResponse.Add(paramCode, value);
          break;
        case DataType.IPAddress:
          string ip = String.Format("{0}.{1}.{2}.{3}", data[0], data[1], data[2], data[3]);
          decodedResponse.Add(paramCode, ip);
          break;
        case DataType.UInt32:
          // Bytes are reversed, so on a little-endian machine the value is read big-endian: {0x00,
          // 0x00, 0x01, 0x02} gives 258.
          uint ui32 = BitConverter.ToUInt32(new[] { data[3], data[2], data[1], data[0] }, 0);
          decodedResponse.Add(paramCode, ui32);
          break;
        case DataType.UInt16:
          ushort ui16 = BitConverter.ToUInt16(new[] { data[1], data[0] }, 0);
          decodedResponse.Add(paramCode, ui16);
          break;
        // These types, and any type not handled here, add no entry to the result.
        case DataType.String:
        case DataType.Int32:
        case DataType.Int16:
          break;
        case DataType.AsciiString:
          // Leading and trailing NUL and space padding is removed; an all-padding field decodes to
          // an empty string.
          string str = Encoding.ASCII.GetString(data).Trim(new[] { '\0', ' ' });
          decodedResponse.Add(paramCode, str);
          break;
      }
    }

  }
  
}
