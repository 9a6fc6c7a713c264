/*
 * Decodes FDR diagnostics, turning two-byte FDR transfer-status and client-status codes into text
 * from the resource strings. Every other data type is passed to FileDecoder, whose DecodeFileData
 * drives the calls into FillDecodedResponse here.
 */
using System;
using System.Collections.Generic;
using DiagnosticsFileDecoder.Properties;

namespace DiagnosticsFileDecoder
{
  public class FdrFileDecoder : FileDecoder
  {
    /// <summary>
    /// Client status codes; values 0x0001 and 0x0003 have no entry and so decode to an empty
    /// string.
    /// </summary>
    private Dictionary<int, string> _fdrClientStatusDictionary = new Dictionary<int, string>
    {
      {0x0000, Resource.Fdr_ClientStatus_Init},
      {0x0002, Resource.Fdr_ClientStatus_Operational},
      {0x0004, Resource.Fdr_ClientStatus_Ready},
      {0x0005, Resource.Fdr_ClientStatus_IpConfiguring},
      {0x0006, Resource.Fdr_ClientStatus_Fallback},
      {0x0007, Resource.Fdr_ClientStatus_UnConfigured},
      {0x0008, Resource.Fdr_ClientStatus_CriticalFault}
    };
    /// <summary>
    /// Transfer status codes 0 to 17; any other value decodes to "Unknown".
    /// </summary>
    private Dictionary<int, string> _fdrErrorDictionary1 = new Dictionary<int , string>
    {
      {0, Resource.Fdr_TransferStatus_Uninitialized},
      {1, Resource.Fdr_TransferStatus_NoResponse},
      {2, Resource.Fdr_TransferStatus_NoFile},
      {3, Resource.Fdr_TransferStatus_CorruptFile},
      {4, Resource.Fdr_TransferStatus_EmptyFile},
      {5, Resource.Fdr_TransferStatus_ParametersInvalid},
      {6, Resource.Fdr_TransferStatus_CRCMismatch},
      {7, Resource.Fdr_TransferStatus_DeviceParameterMismatch},
      {8, Resource.Fdr_TransferStatus_FdrOperational},
      {9, Resource.Fdr_TransferStatus_NoFileHost},
      {10, Resource.Fdr_TransferStatus_SizeFail},
      {11, Resource.Fdr_TransferStatus_OpenFail},
      {12, Resource.Fdr_TransferStatus_ReadFail},
      {13, Resource.Fdr_TransferStatus_SectionCountMismatch},
      {14, Resource.Fdr_TransferStatus_InvalidFileName},
      {15, Resource.Fdr_TransferStatus_FileSizeIncorrect},
      {16, Resource.Fdr_TransferStatus_OpenFailServer},
      {17, Resource.Fdr_TransferStatus_ReadFailServer},
    };
    
    public FdrFileDecoder(IFileTemplate fileTemplate, byte[] fileData) : base(fileTemplate, fileData)
    {
      _iFileTemplate = fileTemplate;
      _fileDataBytes = fileData;
    }

    public override void FillDecodedResponse(DataType customDataType, Byte[] data, string paramCode)
    {
      switch (customDataType)
      {
        case DataType.FDRError:
          // The two bytes are swapped before BitConverter, so on a little-endian machine the field
          // is read big-endian: bytes {0x00, 0x06} give 6, the Fdr_TransferStatus_CRCMismatch
          // entry. The parameter needs at least two bytes.
          ushort fdrTransferStatus = BitConverter.ToUInt16(new[] { data[1], data[0] }, 0);
          string fdrValue1;
          if (!_fdrErrorDictionary1.TryGetValue(fdrTransferStatus, out fdrValue1))
          {
            fdrValue1 = "Unknown";
          }
          // Dictionary.Add throws if two template parameters share the same Code.
          decodedResponse.Add(paramCode, fdrValue1);
          break;
        case DataType.FDRStatus:
          // Same big-endian read as above: bytes {0x00, 0x05} give 5, the
          // Fdr_ClientStatus_IpConfiguring entry.
          ushort fdrClientStatus = BitConverter.ToUInt16(new[] { data[1], data[0] }, 0);
          string fdrValue2;
          if (!_fdrClientStatusDictionary.TryGetValue(fdrClientStatus, out fdrValue2))
          {
            fdrValue2 = "";
          }
          decodedResponse.Add(paramCode, fdrValue2);
          break;
        default:
          base.FillDecodedResponse(customDataType, data, paramCode);
          break;
      }
    }

  }
  
}
