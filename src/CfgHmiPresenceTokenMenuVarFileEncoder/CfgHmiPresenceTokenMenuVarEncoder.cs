/*
 * Writes and reads a packed menu-visibility bit field for the "Hmi_Menus" parameters of the device
 * parameter model. On encode, the base class output gets a two-byte menu count at offset 0 and
 * then one bit per menu, placed by each parameter's ValRank and set to the inverse of its Hidden
 * attribute. On decode, the bytes from offset 2 are bit-reversed within each byte so that
 * BitArray's low-bit-first indexing matches the high-bit-first packing, and each Hidden attribute
 * is set back from its bit. If the model lookup or any of its parts comes back null, neither
 * direction changes anything.
 */
using TordeZo;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Files;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Model;
using System;
using System.Collections;
using System.Collections.Generic;

namespace CfgHmiPresenceTokenMenuVarFileEncoder
{
    public class CfgHmiPresenceTokenMenuVarEncoder : ParamBasedVarFilesEncoder<CfgHmiPresenceTokenMenuVarBytePosition, CfgHmiPresenceTokenMenuVarByteSize>
    {
        /// <summary>
        /// Returned by GetNumberOfItemsInTheFile whatever elements are passed in.
        /// </summary>
        private const ushort NumberOfItemsInFile = 2;
        /// <summary>
        /// Byte offset of the bit field, matching the offset 2 that the encoder writes to after the
        /// two-byte count.
        /// </summary>
        private const ushort HmiPresenceTokenMenuIndex = 2;
        private const string MODEL_PATH = "FORTIS#DEV#Drive#DeviceModule.CD.ParameterModel";

        protected override ushort GetNumberOfItemsInTheFile(IList<FileContentElement> fileContentElements)
        {
            return NumberOfItemsInFile;
        }

        protected override Byte[] GetEncodedData(IList<FileContentElement> fileContentElements, ushort fileSize, Int32 staringIndex, string confName)
        {
            Byte[] output = base.GetEncodedData(fileContentElements, fileSize, staringIndex, confName);

            output = EnocdeParametersOfVariableFile(output);

            return output;
        }

        /// <summary>
        /// Writes into encodedData in place, so the array from the base class must hold at least 2
        /// bytes plus one byte per started group of 8 menus.
        /// </summary>
        private byte[] EnocdeParametersOfVariableFile(byte[] encodedData)
        {
            var parManager = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(MODEL_PATH);
            if (parManager is not null)
            {
                IModel deviceParameters = parManager.GetModel("DeviceParameters");
                if (deviceParameters is not null)
                {
                    IGroup hmiMenusGroup = deviceParameters.GetGroup("Hmi_Menus") as IGroup;
                    if (hmiMenusGroup is not null)
                    {
                        ushort size = (ushort)hmiMenusGroup.GetParameters().Count;
                        // Every bit starts true, so a menu with no Hidden or ValRank attribute, or
                        // with no parameter at some rank, reads as visible.
                        BitArray hiddenMenusBitArray = new BitArray(size, true);

                        foreach (var parameter in hmiMenusGroup.GetParameters())
                        {
                            var hiddenAttr = parameter.GetAttribute("Hidden");
                            var valRankAttr = parameter.GetAttribute("ValRank");
                            // Menu are hidden in the CFG when inProd is false, so need to negate hidden.
                            // In bitArray, indicate MenuVisibility, so negation need to be preformed.
                            if (hiddenAttr is not null && valRankAttr is not null)
                            {
                                // ValRank is stored as a string; ushort.Parse throws if it is not
                                // a number in the range 0 to 65535.
                                var index = ushort.Parse((string)valRankAttr.AsObject());
                                // Ranks at or above the parameter count are skipped rather than
                                // growing the array.
                                if (index < hiddenMenusBitArray.Length)
                                {
                                    hiddenMenusBitArray[index] = !hiddenAttr.AsBoolean();
                                }
                            }

                        }

                        // BitConverter uses host byte order, and reversing it puts the high byte
                        // first on a little-endian host, so 10 menus become 00 0A.
                        byte[] lengthBytes = BitConverter.GetBytes(size);
                        Array.Reverse(lengthBytes);
                        lengthBytes.CopyTo(encodedData, 0);
                        // Bit i lands in byte 2 + i / 8.
                        BitArrayToByteArray(hiddenMenusBitArray).CopyTo(encodedData, 2);
                    }
                }
            }
            return encodedData;
        }

        protected override Byte[] UpdateParamteresOfVariableFile(Byte[] fileData, String confName, String currentUsecase)
        {
            var parManager = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(MODEL_PATH);
            if (parManager is not null)
            {
                var deviceParameters = parManager.GetModel("DeviceParameters");
                if (deviceParameters is not null)
                {
                    // Reads the parameters through the configuration named "Hmi_Menus", while
                    // encoding reads them through the group with that name.
                    var hmiMenusConfiguration = deviceParameters.GetConfiguration("Hmi_Menus") as IConfiguration;
                    if (hmiMenusConfiguration is not null)
                    {
                        var hmiMenusParameters = hmiMenusConfiguration.GetParameters();
                        if (hmiMenusParameters is not null)
                        {
                            byte[] hiddenMenusByteArray = CopyBytesFrom(fileData, HmiPresenceTokenMenuIndex);

                            // BitArray takes bit 0 from the low bit of each byte, and the reversal
                            // makes bit 0 the high bit, as BitArrayToByteArray packed it.
                            BitArray hiddenListBitArray = new BitArray(ReverseBytes(hiddenMenusByteArray));

                            foreach (var parameter in hmiMenusParameters)
                            {
                                var hiddenAttr = parameter.GetAttribute("Hidden");
                                var valRankAttr = parameter.GetAttribute("ValRank");

                                if (hiddenAttr is not null && valRankAttr is not null)
                                {
                                    Int32 index = ushort.Parse((string)valRankAttr.AsObject());
                                    // The array length is a multiple of 8, so padding bits at the
                                    // end can be indexed but no menu rank should reach them.
                                    if (index < hiddenListBitArray.Length)
                                    {
                                        // A cleared bit means hidden, mirroring the negation in
                                        // the encoder.
                                        hiddenAttr.ChangeFrom(this, !hiddenListBitArray[index], true);
                                    }
                                }

                            }
                        }
                    }
                }
            }


            // Decoding only updates the parameters; the file bytes are passed on.
            return fileData;
        }

        /// <summary>
        /// Packs bits high-bit-first, e.g. 10 bits with bits 0 and 9 set give 2 bytes, 0x80 and
        /// 0x40, and leftover bits in the last byte stay zero.
        /// </summary>
        public byte[] BitArrayToByteArray(BitArray bits)
        {
            // Rounds up, so 10 bits need 2 bytes and 0 bits give an empty array.
            int numBytes = bits.Count / 8;
            if (bits.Count % 8 != 0)
                ++numBytes;

            byte[] bytes = new byte[numBytes];
            int byteIndex = 0, bitIndex = 0;

            for (int i = 0; i < bits.Count; ++i)
            {
                if (bits[i])
                    bytes[byteIndex] |= (byte)(1 << (7 - bitIndex));

                ++bitIndex;
                if (bitIndex == 8)
                {
                    bitIndex = 0;
                    ++byteIndex;
                }
            }

            return bytes;
        }

        private byte[] ReverseBytes(byte[] bytes)
        {
            // Builds the reversal of all 256 byte values, then maps each byte through it; the
            // array passed in is changed in place and also returned.
            byte[] reverseTable = new byte[256];
            for (int i = 0; i < 256; ++i)
            {
                reverseTable[i] = ReverseByte((byte)i);
            }

            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = reverseTable[bytes[i]];
            }
            return bytes;
        }

        private byte ReverseByte(byte b)
        {
            // Swaps nibbles, then bit pairs, then adjacent bits: 0x01 becomes 0x10, then 0x40,
            // then 0x80.
            int temp = (b)>>4 | ((b & 0x0F) << 4);
            temp = ((temp & 0xCC)) >>2 | (temp & 0x33) <<2;
            temp = (temp & 0xAA) >> 1  | (temp &0x55)<<1;
            return (byte)temp;
        }
    }
}
