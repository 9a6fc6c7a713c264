/*
 * Writes and reads the hidden flags of the protectable parameters as a bitmask placed at byte 5 of
 * a variable file. On encode, the base class builds the file, then the bitmask is copied over it
 * from offset 5, with one bit per parameter indexed by its ValRank attribute. On update, the same
 * bytes are read back and each bit is written into that parameter's Hidden attribute. Both paths
 * walk the same lookup chain (brick by model path, model, group, parameters) and return the data
 * unchanged if any step yields null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TordeZo;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Files;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations.Attributes;

namespace CfgParametersProtectionVarFileEncoder
{
    public class CommonNotFactVarEncoder : ParamBasedVarFilesEncoder<CfgParametersProtectionVarBytePosition, CfgParametersProtectionVarByteSize>
    {
        private const ushort NumberOfItemsInFile = 5;
        private const string ModelPath = "LANRATRA#DEV#Drive#DeviceModule.CD.ParameterModel";
        /// <summary>
        /// The bitmask starts right after LAC, which sits at offset 4 with length 1.
        /// </summary>
        private const ushort ParametersProtectFlagIndex = 5;

        protected override ushort GetNumberOfItemsInTheFile(IList<FileContentElement> fileContentElements)
        {
            return NumberOfItemsInFile;
        }

        protected override byte[] GetEncodedData(IList<FileContentElement> fileContentElements, ushort fileSize, int staringIndex, string confName)
        {
            // The base output comes first because the bitmask is copied over it; reversing the
            // order would lose the flags.
            var encodedData = base.GetEncodedData(fileContentElements, fileSize, staringIndex, confName);
            encodedData = EnocdeParametersOfVariableFile(encodedData);
            return encodedData;
        }

        private byte[] EnocdeParametersOfVariableFile(byte[] encodedData)
        {
            var buildingBlock = this.kernel.ElementsProvider.GetElement<ParametersManagerBrick>(ModelPath);

            if (buildingBlock != null)
            {
                var parametersModel = buildingBlock.GetModel("DeviceParameters");
                if (parametersModel != null)
                {
                    var protectaleParametersGroup = parametersModel.GetGroup("ProtectableParameterList");
                    if (protectaleParametersGroup != null)
                    {
                        var parameters = protectaleParametersGroup.GetParameters();
                        if (parameters != null)
                        {
                            // One bit per parameter, all false at first; parameters lacking either
                            // attribute keep false.
                            var encode = new BitArray(parameters.Count, false);
                            foreach (var parameter in parameters)
                            {
                                var hiddenAtt = parameter.GetAttribute("Hidden");
                                var valRankAtt = parameter.GetAttribute("ValRank");
                                if (hiddenAtt != null && valRankAtt != null)
                                {
                                    // Convert.ToUInt16 throws on negative values, on values above
                                    // 65535 and on values that can't be converted, so one bad
                                    // ValRank stops the whole encode.
                                    var valRank = Convert.ToUInt16(((IAttribute)valRankAtt).AsObject());
                                    // Ranks at or past the parameter count are dropped; with 10
                                    // parameters, rank 10 is ignored.
                                    if (valRank < encode.Length)
                                    {
                                        encode[valRank] = ((IAttribute)hiddenAtt).AsBoolean();
                                    }
                                }
                            }

                            // Array.CopyTo throws if encodedData has fewer than 5 plus the mask
                            // length bytes.
                            BitArrayToByteArray(encode).CopyTo(encodedData, ParametersProtectFlagIndex);
                        }
                    }
                }
            }
            return encodedData;
        }

        protected override byte[] UpdateParamteresOfVariableFile(byte[] fileData, string confName, string currentUsecase)
        {
            var buildingBlock = this.kernel.ElementsProvider.GetElement<ParametersManagerBrick>(ModelPath);

            if (buildingBlock != null)
            {
                var parametersModel = buildingBlock.GetModel("DeviceParameters");
                if (parametersModel != null)
                {
                    var protectaleParametersGroup = parametersModel.GetGroup("ProtectableParameterList");
                    if (protectaleParametersGroup != null)
                    {
                        var parameters = protectaleParametersGroup.GetParameters();
                        if (parameters != null)
                        {
                            // Rounds up to whole bytes; for example, 10 parameters give 1 byte
                            // plus 1 for the remainder, so 2 bytes.
                            var byteCount = parameters.Count / 8;
                            if (parameters.Count % 8 != 0)
                            {
                                byteCount++;
                            }
                            // BitArray(byte[]) yields eight bits per byte, with the low bit of the
                            // first byte as rank 0, matching how BitArray.CopyTo packs on encode.
                            var encode = new BitArray(CopyBytesFrom(fileData, ParametersProtectFlagIndex, byteCount));
                            foreach (var parameter in parameters)
                            {
                                var hiddenAtt = parameter.GetAttribute("Hidden");
                                var valRankAtt = parameter.GetAttribute("ValRank");
                                if (hiddenAtt != null && valRankAtt != null)
                                {
                                    var valRank = Convert.ToUInt16(((IAttribute)valRankAtt).AsObject());
                                    // The check is against the bit length, not the parameter
                                    // count; with 10 parameters and 2 bytes, ranks up to 15 pass.
                                    if (valRank < encode.Length)
                                    {
                                        ((IAttribute)hiddenAtt).ChangeFrom(this, encode[valRank], true);
                                        ((IAttribute)hiddenAtt).AsBoolean();
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Returned as given; only the Hidden attributes are changed.
            return fileData;
        }

        private byte[] BitArrayToByteArray(BitArray bits)
        {
            // Same rounding as on read; 10 bits give 2 bytes, and the unused high bits of the last
            // byte stay zero.
            var length = bits.Count / 8;
            if (bits.Count % 8 != 0)
            {
                length++;
            }

            var byteArray = new byte[length];
            bits.CopyTo(byteArray, 0);
            return byteArray;
        }
    }
}
