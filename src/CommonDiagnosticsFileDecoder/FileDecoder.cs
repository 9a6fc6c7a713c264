/*
 * Turns a raw byte buffer into named values by walking the template's parameter list, where each
 * entry gives a code, a byte offset, a length and a type. DecodeFileData cuts out each slice and
 * passes it to the virtual FillDecodedResponse. That method formats the slice and adds it to the
 * shared decodedResponse dictionary, which subclasses such as FdrFileDecoder also write to.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace CommonDiagnosticsFileDecoder
{
    public class FileDecoder
    {
        protected IFileTemplate _iFileTemplate;
        protected byte[] _fileDataBytes;
        /// <summary>
        /// One instance is reused by every decode, so a dictionary already returned to a caller is
        /// cleared by the next DecodeFileData call.
        /// </summary>
        protected Dictionary<string, object> decodedResponse = new Dictionary<string, object>();

        #region Public Methods

        public FileDecoder(IFileTemplate fileTemplate, byte[] fileData)
        {
            _iFileTemplate = fileTemplate;
            _fileDataBytes = fileData;
        }

        public virtual Dictionary<string, object> DecodeFileData()
        {
            decodedResponse.Clear();
            if (_iFileTemplate == null || _fileDataBytes == null)
            {
                return null;
            }
            // GetFileTemplate returns null until CreateFileStructureTemplate has run, so the
            // template must be loaded first.
            foreach (ParameterDataStructure paramDataStructure in _iFileTemplate.GetFileTemplate().FileDataParameters)
            {
                // A parameter that would run past the end of the buffer is skipped and leaves no
                // key. For example, Index 10 with 4 bytes needs a buffer of at least 14 bytes.
                if (_fileDataBytes.Length >= (paramDataStructure.Index + paramDataStructure.NumberOfBytes))
                {
                    byte[] data = new byte[paramDataStructure.NumberOfBytes];

                    Array.Copy(_fileDataBytes, paramDataStructure.Index, data, 0, paramDataStructure.NumberOfBytes);

                    FillDecodedResponse(paramDataStructure.CustomDataType, data, paramDataStructure.Code);
                }
            }

            return decodedResponse;
        }

        public virtual void FillDecodedResponse(DataType customDataType, byte[] data, string paramCode)
        {
            // Multi-byte numbers are read with data[0] as the high byte on a little-endian host,
            // so {0x00, 0x00, 0x01, 0x02} as UInt32 yields 258. Types with no case here add
            // nothing.
            switch (customDataType)
            {
                case DataType.MACAddress:
                    string hexString = BitConverter.ToString(data);
                    decodedResponse.Add(paramCode, hexString);
                    break;

                case DataType.IPAddress:
                    string ipAddressString = $"{data[0]}.{data[1]}.{data[2]}.{data[3]}";
                    decodedResponse.Add(paramCode, ipAddressString);
                    break;

                case DataType.UInt32:
                    uint u_int32 = BitConverter.ToUInt32(new byte[] {data[3], data[2], data[1], data[0]}, 0);
                    decodedResponse.Add(paramCode, u_int32);
                    break;

                case DataType.UInt16:
                    ushort u_int16 = BitConverter.ToUInt16(new byte[] {data[1], data[0]}, 0);
                    decodedResponse.Add(paramCode, u_int16);
                    break;

                case DataType.Byte:
                    decodedResponse.Add(paramCode, data[0]);
                    break;

                case DataType.AsciiString:
                    string stringValue = Encoding.ASCII.GetString(data).Trim('\0', ' ');
                    decodedResponse.Add(paramCode, stringValue);
                    break;
            }
        }

        #endregion
    }
}
