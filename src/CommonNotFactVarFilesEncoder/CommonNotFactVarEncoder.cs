/*
 * Builds the encoded bytes of a variable file by taking the base encoder's output and then
 * overwriting a fixed six-byte region with three code values read from a parameter model.
 * GetEncodedData runs the base encoding first, then looks up the model brick, its
 * "DeviceParameters" model and its "RAM" configuration, and hands that configuration to
 * EncodePassword. If any lookup yields null, the base output is returned unchanged.
 */
using System.Collections.Generic;
using TordeZo;
using CfgCommonNotFactVar;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Files;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations.Model;
using ParametersManager.Architecture;

namespace CommonNotFactVarFilesEncoder
{
    public class CommonNotFactVarEncoder :
        ParamBasedVarFilesEncoder<CfgCommonNotFactVarBytePosition, CfgCommonNotFactVarByteSize>
    {
        /// <summary>
        /// Order matters: codes are packed into the output in this sequence, two bytes each.
        /// </summary>
        private readonly List<string> CodParamList = new List<string>()
        {
            "CODA",
            "CODB",
            "CODC"
        };

        private const ushort NumberOfItemsInFile = 6;

        private const string MODEL_PATH = "FORTIS#DEV#Drive#DeviceModule.CD.ParameterModel";

        /// <summary>
        /// Byte offset in the encoded data where the packed codes start; with six code bytes,
        /// offsets 4 through 9 are overwritten.
        /// </summary>
        private const int CODIndex = 4;

        private const int CODCounter = 3;

        /// <summary>
        /// We rewrite the code because some configuration's domains contain LabelAsValue, 
        /// so the list contain strings FactoryDefaultValue and HardValue.
        /// We take in count these strings, and we don't need to reduce the counter.
        /// </summary>
        protected override ushort GetNumberOfItemsInTheFile(IList<FileContentElement> fileContentElements)
        {
            // Subtracts two from the element count, so eight elements yield an item count of 6.
            return (ushort)(fileContentElements.Count - 2);
        }
        

        protected override byte[] GetEncodedData(IList<FileContentElement> fileContentElements, 
                                                            ushort fileSize, int staringIndex, string confName)
        {
            // The base result must exist before the codes are patched in, since they overwrite
            // bytes it has already placed.
            byte[] encodedData = base.GetEncodedData(fileContentElements, fileSize, staringIndex, confName);
            encodedData = EnocdeParametersOfVariableFile(encodedData);
            return encodedData;
        }

        private byte[] EnocdeParametersOfVariableFile(byte[] encodedData)
        {
            ParametersManagerBrick paramManagerBrick =
                        kernel.ElementsProvider.GetElement<ParametersManagerBrick>(MODEL_PATH);
            
            if (paramManagerBrick != null)
            {
                IModel devParametersModel = paramManagerBrick.GetModel("DeviceParameters");

                if (devParametersModel != null)
                {
                    IConfiguration ramConfiguration = devParametersModel.GetConfiguration("RAM");

                    // The array is passed by ref, but EncodePassword only writes into its existing
                    // elements.
                    EncodePassword(ref encodedData, ramConfiguration);
                }
            }
            return encodedData;
        }

        private void EncodePassword(ref byte[] encodedData, 
                                                 IConfiguration ramConfiguration)
        {
            if (ramConfiguration !=null)
            {
                int currentCodByteIndex = CODIndex;
                // Holds two bytes per code, six in all; slots not filled stay zero.
                byte[] codBytes = new byte[CODCounter * 2];
                int codBytesPosition = 0;
                // A missing parameter or Value attribute is skipped without advancing
                // codBytesPosition, so later codes shift forward and the trailing bytes stay zero.
                for (int i = 0; i < CodParamList.Count; i++)
                {
                    IParameter codPar =
                          ramConfiguration.GetParameter(CodParamList[i]);
                    if (codPar != null)
                    {
                        IExtendedAttribute value = codPar.GetAttribute(
                                          "Value") as IExtendedAttribute;

                        if (value != null)
                        {
                            byte[] numberInBytes = value.AsBytes();
                            byte[] codBytesInLittleEdinian = new byte[numberInBytes.Length];
                            codBytesInLittleEdinian[0] = numberInBytes[1];
                            codBytesInLittleEdinian[1] = numberInBytes[0];
                            // The swap followed by this reversed copy leaves two-byte values in
                            // their AsBytes order: bytes 0x12, 0x34 become 0x34, 0x12 and are
                            // written back as 0x12, 0x34.
                            for (int j = codBytesInLittleEdinian.Length - 1; j >= 0; j--)
                            {
                                codBytes[codBytesPosition] = codBytesInLittleEdinian[j];
                                codBytesPosition++;
                            }
                        }
                    }
                }

                // All six bytes are copied, including any zero bytes left by skipped codes.
                for (int i = 0; i < codBytes.Length; i++)
                {
                    encodedData[currentCodByteIndex] = codBytes[i];
                    currentCodByteIndex++;
                }
            }
        }
    }
}
