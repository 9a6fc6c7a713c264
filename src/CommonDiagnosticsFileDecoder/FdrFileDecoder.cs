/*
 * Extends the generic field decoder with two FDR codes: a two-byte transfer error and a two-byte
 * client status. Each is turned into a resource text by lookup in a fixed table. Every other data
 * type falls through to FileDecoder, so the same template-driven DecodeFileData loop fills one
 * dictionary with both kinds of value.
 */
using System;
using System.Collections.Generic;
using CommonDiagnosticsFileDecoder.Properties;

namespace CommonDiagnosticsFileDecoder
{
    public class FdrFileDecoder : FileDecoder
    {
        /// <summary>
        /// Client status codes. Values 1 and 3 have no entry, so they decode to a null text.
        /// </summary>
        private readonly Dictionary<int, string> _fdrClientStatusDictionary = new Dictionary<int, string>
        {
            {0, Resource.Fdr_ClientStatus_Init},
            {2, Resource.Fdr_ClientStatus_Operational},
            {4, Resource.Fdr_ClientStatus_Ready},
            {5, Resource.Fdr_ClientStatus_IpConfiguring},
            {6, Resource.Fdr_ClientStatus_Fallback},
            {7, Resource.Fdr_ClientStatus_UnConfigured},
            {8, Resource.Fdr_ClientStatus_CriticalFault}
        };

        /// <summary>
        /// Transfer status codes 0 to 17 with no gaps. Any larger value decodes to null.
        /// </summary>
        private readonly Dictionary<int, string> _fdrErrorDictionary1 = new Dictionary<int, string>
        {
            {0, Resource.Fdr_TransferStatus_Uninitialized},
            {1, Resource.Fdr_TransferStatus_NoResponse },
            {2, Resource.Fdr_TransferStatus_NoFile},
            {3, Resource.Fdr_TransferStatus_CorruptFile},
            {4, Resource.Fdr_TransferStatus_EmptyFile},
            {5, Resource.Fdr_TransferStatus_ParametersInvalid},
            {6, Resource.Fdr_TransferStatus_CRCMismatch},
            {7, Resource.Fdr_TransferStatus_DeviceParameterMismatch},
            {8, Resource.Fdr_TransferStatus_FdrOperational},
            {9, Resource.Fdr_TransferStatus_NoFileHost},
            {10, Resource.Fdr_TransferStatus_SizeFail },
            {11, Resource.Fdr_TransferStatus_OpenFail },
            {12, Resource.Fdr_TransferStatus_ReadFail},
            {13, Resource.Fdr_TransferStatus_SectionCountMismatch},
            {14, Resource.Fdr_TransferStatus_InvalidFileName},
            {15, Resource.Fdr_TransferStatus_FileSizeIncorrect},
            {16, Resource.Fdr_TransferStatus_OpenFailServer },
            {17, Resource.Fdr_TransferStatus_ReadFailServer}
        };

        public FdrFileDecoder(IFileTemplate fileTemplate,
            byte[] fileData) : base(fileTemplate, fileData)
        {
            _iFileTemplate = fileTemplate;
            _fileDataBytes = fileData;
        }

        public override void FillDecodedResponse(DataType customDataType, byte[] data, string paramCode)
        {
            switch (customDataType)
            {
                case DataType.FDRError:

                    // Swapping the two bytes makes data[0] the high byte on a little-endian host,
                    // so {0x00, 0x06} gives 6 and the CRC mismatch text. At least two bytes are
                    // needed.
                    ushort errorValue = BitConverter.ToUInt16(new byte[] {data[1], data[0]}, 0);
                    string strError;
                    // TryGetValue leaves strError null for an unknown code, and that null is still
                    // added under paramCode.
                    _fdrErrorDictionary1.TryGetValue(errorValue, out strError);
                    // Dictionary.Add throws if paramCode was already decoded in this pass.
                    decodedResponse.Add(paramCode, strError);

                    break;

                case DataType.FDRStatus:

                    // Same byte order as the error case, so {0x00, 0x04} gives 4 and the ready
                    // text.
                    ushort clientStatus = BitConverter.ToUInt16(new byte[] {data[1], data[0]}, 0);
                    string strStatus;
                    _fdrClientStatusDictionary.TryGetValue(clientStatus, out strStatus);
                    decodedResponse.Add(paramCode, strStatus);

                    break;

                default:

                    base.FillDecodedResponse(customDataType, data, paramCode);
                    break;
            }
        }
    }
}
