/*
 * Keeps a fixed-size variable file of four configuration names in step with the "Conf0Name" to
 * "Conf3Name" attributes of a device state parameter held in a parameter model. When encoding, the
 * base class output gets each name written into its own slot as zero-padded ASCII, and an empty
 * attribute becomes "Conf0" to "Conf3". When reading a file back, each slot is decoded, stripped
 * of NUL padding and stored in the matching attribute unless it is empty. Both directions look the
 * model up again through the kernel's elements provider, and they change nothing if the brick, the
 * model or the cast parameter is null.
 */
using System.Collections.Generic;
using TordeZo;
using ParametersManager.Valorizations.Files;
using CfgHmiConfigurationsNameVar;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Model;
using CommonParameterTemplates;
using System.Text;
using System;

namespace CfgHmiConfigurationsNameVarFileEncoder
{
    /// <summary>
    /// The generic arguments are enums whose integer values supply the slot offsets (ConfName1 to
    /// ConfName3), the slot width (ConfName) and the total file length (FileSize) used throughout.
    /// </summary>
    public class CfgHmiConfigurationsNameVarEncoder : ParamBasedVarFilesEncoder<CfgHmiConfigurationsNameVarBytePosition, CfgHmiConfigurationsNameVarByteSize>
    {
 
        /// <summary>
        /// Reported as the item count whatever the element list holds, one per name slot.
        /// </summary>
        private const UInt16 NumberOfItemsInFile = 4;
        /// <summary>
        /// Element path passed to the kernel's elements provider to find the parameters brick that
        /// owns the "DeviceParameters" model.
        /// </summary>
        private const string MODEL_PATH = "FORTIS#DEV#Drive#DeviceModule.CD.ParameterModel";
        private const string DeviceStateManagementConfiguration = "DeviceConfigStateManagement";
        /// <summary>
        /// Ignores its argument and always returns 4.
        /// </summary>
        protected override ushort GetNumberOfItemsInTheFile(IList<FileContentElement> fileContentElements)
        {
            return NumberOfItemsInFile;
        }
        /// <summary>
        /// The base class builds the buffer first, then the names are copied over their slots, so
        /// those byte ranges end up holding the names and not whatever the base wrote there.
        /// </summary>
        protected override byte[] GetEncodedData(IList<FileContentElement> fileContentElements, ushort fileSize, int startingIndex, string confName)
        {
            byte[] data = base.GetEncodedData(fileContentElements, fileSize, startingIndex, confName);
            data = GetEncodeConfigNames(data,confName);
            return data;
        }
        /// <summary>
        /// Changes encodedData in place and returns the same array, or leaves it unchanged when any
        /// lookup fails.
        /// </summary>
        private byte[] GetEncodeConfigNames(byte[] encodedData, string confName)
        {
            ParametersManagerBrick brick = this.kernel.ElementsProvider.GetElement<ParametersManagerBrick>(MODEL_PATH);
            if (brick != null)
            {
                IModel model = brick.GetModel("DeviceParameters");
                if (model != null)
                {
                    DeviceConfigStateParameters deviceStateManagmentParameter = model.GetConfiguration(DeviceStateManagementConfiguration).GetParameter("DeviceConfigStatePrm") as DeviceConfigStateParameters;
                    if (deviceStateManagmentParameter != null)
                    {
                        // Reads all four attributes up front, and each one then goes through the
                        // same steps: a default if empty, ASCII bytes, then a fixed-width buffer.
                        string conf0Name = deviceStateManagmentParameter.GetAttributeValue("Conf0Name");
                        string conf1Name = deviceStateManagmentParameter.GetAttributeValue("Conf1Name");
                        string conf2Name = deviceStateManagmentParameter.GetAttributeValue("Conf2Name");
                        string conf3Name = deviceStateManagmentParameter.GetAttributeValue("Conf3Name");
                        // A null or empty attribute is replaced by its slot's default, so the slot
                        // never goes out blank just because the attribute is unset.
                        if (string.IsNullOrEmpty(conf0Name))
                        {
                            conf0Name = "Conf0";
                        }
                        // ASCII encoding gives one byte per character, so the length check below
                        // counts characters.
                        byte[] conf0NameArray = ASCIIEncoding.ASCII.GetBytes(conf0Name);
                        // The buffer is zero-initialised, so a short name is NUL-padded; for
                        // example "Conf0" fills 5 bytes and the rest of the slot stays 0.
                        byte[] conf0NameFixedSizeArray = new byte[(int)CfgHmiConfigurationsNameVarByteSize.ConfName]; 
                        // A name longer than the slot is not truncated: the copy is skipped and
                        // the slot is written as all zeros.
                        if (conf0NameArray.Length <= (int)CfgHmiConfigurationsNameVarByteSize.ConfName)
                        {
                            Array.Copy(conf0NameArray, 0, conf0NameFixedSizeArray, 0, conf0NameArray.Length);
                        }

                        if (string.IsNullOrEmpty(conf1Name))
                        {
                            conf1Name = "Conf1";
                        }
                        byte[] conf1NameArray = ASCIIEncoding.ASCII.GetBytes(conf1Name);
                        byte[] conf1NameFixedSizeArray = new byte[(int)CfgHmiConfigurationsNameVarByteSize.ConfName];
                        if (conf1NameArray.Length <= (int)CfgHmiConfigurationsNameVarByteSize.ConfName)
                        {
                            Array.Copy(conf1NameArray, 0, conf1NameFixedSizeArray, 0, conf1NameArray.Length);
                        }

                        if (string.IsNullOrEmpty(conf2Name))
                        {
                            conf2Name = "Conf2";
                        }
                        byte[] conf2NameArray = ASCIIEncoding.ASCII.GetBytes(conf2Name);
                        byte[] conf2NameFixedSizeArray = new byte[(int)CfgHmiConfigurationsNameVarByteSize.ConfName];
                        if (conf2NameArray.Length <= (int)CfgHmiConfigurationsNameVarByteSize.ConfName)
                        {
                            Array.Copy(conf2NameArray, 0, conf2NameFixedSizeArray, 0, conf2NameArray.Length);
                        }

                        if (string.IsNullOrEmpty(conf3Name))
                        {
                            conf3Name = "Conf3";
                        }
                        byte[] conf3NameArray = ASCIIEncoding.ASCII.GetBytes(conf3Name);
                        byte[] conf3NameFixedSizeArray = new byte[(int)CfgHmiConfigurationsNameVarByteSize.ConfName];
                        if (conf3NameArray.Length <= (int)CfgHmiConfigurationsNameVarByteSize.ConfName)
                        {
                            Array.Copy(conf3NameArray, 0, conf3NameFixedSizeArray, 0, conf3NameArray.Length);
                        }


                        // The names are written only when the base output has exactly the expected
                        // file length; any other length is returned as the base produced it.
                        if (encodedData.Length == ((int)CfgHmiConfigurationsNameVarByteSize.FileSize))
                        {
                            if (conf0NameFixedSizeArray.Length <= (int)CfgHmiConfigurationsNameVarByteSize.ConfName)
                            {
                                // Slot 0 starts at offset 0, so it needs no position enum value.
                                Array.Copy(conf0NameFixedSizeArray, 0, encodedData, 0, conf0NameFixedSizeArray.Length);
                            }

                            if (conf1NameFixedSizeArray.Length <= (int)CfgHmiConfigurationsNameVarByteSize.ConfName)
                            {
                                // Each later slot begins at its position enum value and is exactly
                                // one slot width long.
                                Array.Copy(conf1NameFixedSizeArray, 0, encodedData, ((int)CfgHmiConfigurationsNameVarBytePosition.ConfName1), conf1NameFixedSizeArray.Length);
                            }

                            if (conf2NameFixedSizeArray.Length <= (int)CfgHmiConfigurationsNameVarByteSize.ConfName)
                            {
                                Array.Copy(conf2NameFixedSizeArray, 0, encodedData, ((int)CfgHmiConfigurationsNameVarBytePosition.ConfName2), conf2NameFixedSizeArray.Length);
                            }

                            if (conf3NameFixedSizeArray.Length <= (int)CfgHmiConfigurationsNameVarByteSize.ConfName)
                            {
                                Array.Copy(conf3NameFixedSizeArray, 0, encodedData, ((int)CfgHmiConfigurationsNameVarBytePosition.ConfName3), conf3NameFixedSizeArray.Length);
                            }
                        }
                    }
                }
            }
            return encodedData;
        }
        /// <summary>
        /// Decode side: a null array or one of the wrong length is passed back untouched, and in
        /// every case the same array is returned, because the only effect is on the model
        /// attributes.
        /// </summary>
        protected override byte[] UpdateParamteresOfVariableFile(byte[] fileData, string confName, string currentUsecase)
        {
            if (fileData != null && fileData.Length == (int)CfgHmiConfigurationsNameVarByteSize.FileSize)
            {
                // Each slot is copied into its own buffer of the slot width before it is turned
                // into text.
                byte[] conf0Data = new byte[(int)CfgHmiConfigurationsNameVarByteSize.ConfName];
                byte[] conf1Data = new byte[(int)CfgHmiConfigurationsNameVarByteSize.ConfName];
                byte[] conf2Data = new byte[(int)CfgHmiConfigurationsNameVarByteSize.ConfName];
                byte[] conf3Data = new byte[(int)CfgHmiConfigurationsNameVarByteSize.ConfName];
                Array.Copy(fileData, 0, conf0Data, 0, (int)CfgHmiConfigurationsNameVarByteSize.ConfName);
                Array.Copy(fileData, (int)CfgHmiConfigurationsNameVarBytePosition.ConfName1, conf1Data, 0, (int)CfgHmiConfigurationsNameVarByteSize.ConfName);
                Array.Copy(fileData, (int)CfgHmiConfigurationsNameVarBytePosition.ConfName2, conf2Data, 0, (int)CfgHmiConfigurationsNameVarByteSize.ConfName);
                Array.Copy(fileData, (int)CfgHmiConfigurationsNameVarBytePosition.ConfName3, conf3Data, 0, (int)CfgHmiConfigurationsNameVarByteSize.ConfName);
                // Trim('\0') strips NUL padding from both ends; a slot holding "Conf0" followed by
                // zeros yields "Conf0", and an all-zero slot yields "".
                string conf0Name = System.Text.Encoding.ASCII.GetString(conf0Data, 0, (int)CfgHmiConfigurationsNameVarByteSize.ConfName).Trim('\0');
                string conf1Name = System.Text.Encoding.ASCII.GetString(conf1Data, 0, (int)CfgHmiConfigurationsNameVarByteSize.ConfName).Trim('\0');
                string conf2Name = System.Text.Encoding.ASCII.GetString(conf2Data, 0, (int)CfgHmiConfigurationsNameVarByteSize.ConfName).Trim('\0');
                string conf3Name = System.Text.Encoding.ASCII.GetString(conf3Data, 0, (int)CfgHmiConfigurationsNameVarByteSize.ConfName).Trim('\0');

                // These keys must match the switch cases in UpdateConfNames; each call fetches the
                // brick and model again.
                UpdateConfNames("Conf0", conf0Name);
                UpdateConfNames("Conf1", conf1Name);
                UpdateConfNames("Conf2", conf2Name);
                UpdateConfNames("Conf3", conf3Name);
            }
            return fileData;
        }
        /// <summary>
        /// Maps a slot key to its attribute and writes the value; empty values and unknown keys
        /// change nothing.
        /// </summary>
        private void UpdateConfNames(string confName, string value)
        {
            ParametersManagerBrick brick = this.kernel.ElementsProvider.GetElement<ParametersManagerBrick>(MODEL_PATH);
            if (brick != null)
            {
                IModel model = brick.GetModel("DeviceParameters");
                if (model != null)
                {
                    DeviceConfigStateParameters deviceStateManagmentPrm = model.GetConfiguration(DeviceStateManagementConfiguration).GetParameter("DeviceConfigStatePrm") as DeviceConfigStateParameters;
                    if (deviceStateManagmentPrm != null)
                    {
                        // Skipping empty values means an all-zero slot keeps the attribute's
                        // previous name instead of clearing it.
                        if (!string.IsNullOrEmpty(value))
                        {
                            switch (confName)
                            {
                                case "Conf0":
                                    deviceStateManagmentPrm.SetAttributeValue("Conf0Name", value);
                                    break;
                                case "Conf1":
                                    deviceStateManagmentPrm.SetAttributeValue("Conf1Name", value);
                                    break;
                                case "Conf2":
                                    deviceStateManagmentPrm.SetAttributeValue("Conf2Name", value);
                                    break;
                                case "Conf3":
                                    deviceStateManagmentPrm.SetAttributeValue("Conf3Name", value);
                                    break;
                                // Keys other than "Conf0" to "Conf3" are ignored without error.
                                default:
                                    break;
                            }
                        }
                    }
                }
            }
        }
    }
}
