/*
 * Converts the device model's preset parameter group to and from a compact binary preset file.
 * EncodeContent looks up the parameter bricks and sizes each preset parameter. It then writes an
 * eight-byte header, one record per sized parameter (address high byte first, one length byte,
 * value bytes) and a trailing CRC, which it also stores into the PresetConf CRC1/CRC2 parameters.
 * WriteInFile parses the same layout into parameterCollection, rebuilds the preset group from it
 * through UpdatePresetParameterGroup, and then flags the preset as active.
 */
using ParametersManager.Architecture;
using CRC32 = CommonDtmShared.CRC32;
using ParametersManager.Descriptors.DataTypes;
using ParametersManager.Descriptors.DataTypes.Enums;
using ParametersManager.Descriptors.DataTypes.Mixed;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Files;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;
using System.Collections.Generic;
using System;
using FortisFilesEncoders;

namespace PresetParameterFileEncoder
{
    /// <summary>
    /// Bricks are looked up again through kernel.ElementsProvider on every call; the only state
    /// kept between calls is parameterCollection.
    /// </summary>
    internal class PresetDataFileEncoder : FileEncoder
    {
        /// <summary>
        /// Brick whose "DeviceParameters" model holds the preset group, the pool of candidate
        /// parameters and the PresetConf configuration.
        /// </summary>
        private const string MODEL_PATH = "FORTIS#DEV#Drive#DeviceModule.CD.ParameterModel";
        /// <summary>
        /// Brick holding the preset-active attribute found at PresetConfigPath.
        /// </summary>
        private const string EXTRADATAPM = "FORTIS#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
        /// <summary>
        /// Brick queried for the firmware version attribute at FirmwareVersionPath.
        /// </summary>
        private const string SYSTEMPM = "FORTIS#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel";
        /// <summary>
        /// EncodeContent produces data only while this attribute is true, and WriteInFile sets it
        /// to true after a successful parse.
        /// </summary>
        private const string PresetConfigPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#PresetActive";
        /// <summary>
        /// The string value of this attribute decides whether 16-bit enumerations are encoded on
        /// one byte or two.
        /// </summary>
        private const string FirmwareVersionPath = "MDL#Topology|CFG#System_Current|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Firmware Version";
        /// <summary>
        /// Group of the parameters currently in the preset: it is read by EncodeContent and rebuilt
        /// by UpdatePresetParameterGroup.
        /// </summary>
        private const string PresetGroupName = "PresetParameterGroup";
        /// <summary>
        /// Filled by WriteInFile and cleared at the start of each parse. Values are boxed ushort
        /// for one- and two-byte records and boxed UInt32 for four-byte ones, and a repeated
        /// address keeps the last value read.
        /// </summary>
        private Dictionary<ushort, Object> parameterCollection = new Dictionary<ushort, Object>();

        /// <see cref="FileEncoder.CanWriteData"/>
        public override bool CanWriteData(IFileContent fileToWriteOn, byte[] fileData)
        {
            // Accepts any content and data, so the length and bound checks in WriteInFile are the
            // only filter on incoming bytes.
            return true;
        }

        /// <summary>
        /// Returns null when the model brick or the DeviceParameters model is missing, when the
        /// preset-active attribute is missing or false, or when the preset group is empty;
        /// otherwise returns the whole file and, as a side effect, updates the stored CRC
        /// parameters.
        /// </summary>
        public override byte[] EncodeContent(IFileContent fileToEncode, string confName)
        {
            // Both the counting loop and the writing loop read this flag, so 16-bit enumerations
            // get the same size in each.
            bool isLegacyVersion = false;
            ParametersManagerBrick pmBrick = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(MODEL_PATH);
            byte[] returnValue = null;
            IAttribute presetEnabled = null;
            if (pmBrick != null)
            {
                IModel deviceParameters = pmBrick.GetModel("DeviceParameters");
                ParametersManagerBrick extraDataBrick = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(EXTRADATAPM);
                
                if (extraDataBrick != null)
                {
                    presetEnabled = (IAttribute)extraDataBrick.GetElement(PresetConfigPath);
                    IAttribute firmwareVersionAtt = (IAttribute)kernel.ElementsProvider.GetElement<ParametersManagerBrick>(SYSTEMPM).GetElement(FirmwareVersionPath);
                    // The comparison is exact and case-sensitive; any other string, or a missing
                    // attribute, keeps the two-byte enumeration value.
                    if (firmwareVersionAtt != null && firmwareVersionAtt.AsString().Equals("V1.2IEXX"))
                    {
                        isLegacyVersion = true;
                    }
                }
                if (deviceParameters != null)
                {
                    IList<IParameter> presetParameterList = deviceParameters.GetGroup(PresetGroupName).GetParameters();
                    if (presetEnabled != null && presetEnabled.AsBoolean() && presetParameterList.Count != 0)
                    {
                        // The twelve bytes are the eight header bytes written below plus the four
                        // CRC bytes placed at the end of the buffer.
                        int byteCounter = 12;    //starts at 12 because of headerProtocole plus datalengths plus nbPresetParams)
                        int paramCounter = 0;
                        foreach (IParameter paramPreset in presetParameterList)
                        {
                            // A parameter without Conf0Value adds neither size nor count, matching
                            // the skip in the writing loop.
                            IExtendedAttribute attConf0 = paramPreset.GetAttribute("Conf0Value");
                            if (attConf0 != null)
                            {
                                IDataType paramDataType = attConf0.DataType;
                                // These type tests must stay identical to the ones in the writing
                                // loop, because the buffer length comes from this loop and the
                                // write index from the other.
                                if ((paramDataType is UInt16Type) || (paramDataType is Int16Type) || (paramDataType is MixedType<ushort>) || (paramDataType is MixedType<short>) || (paramDataType is RegisterDataTypeTemplate<ushort>) || (paramDataType is RegisterDataTypeTemplate<short>))
                                {
                                    byteCounter += 5;  //2 for mb address, 1 for datalength + 2 for value 
                                    paramCounter++;
                                }
                                else if ((paramDataType is EnumType<ushort>) || (paramDataType is EnumType<short>))
                                {
                                    paramCounter++;
                                    if (isLegacyVersion)
                                    {
                                        // In legacy mode the record keeps its address and length
                                        // bytes but carries a single value byte.
                                        byteCounter += 4;
                                    }
                                    else
                                    {
                                        byteCounter += 5;
                                    }
                                }
                                else if ((paramDataType is UInt32Type) || (paramDataType is Int32Type) || (paramDataType is EnumType<uint>) || (paramDataType is EnumType<int>) || (paramDataType is MixedType<uint>) || (paramDataType is MixedType<int>) || (paramDataType is RegisterDataTypeTemplate<uint>) || (paramDataType is RegisterDataTypeTemplate<int>))
                                {
                                    // Enumerations over 32-bit values land here whatever the
                                    // firmware, so the legacy flag only affects 16-bit
                                    // enumerations.
                                    byteCounter += 7; //2 for mb address, 1 for datalength + 4 for value 
                                    paramCounter++;
                                }

                            }
                        }
                        // Example: one 16-bit record and one 32-bit record give byteCounter 12 + 5
                        // + 7 = 24 and a size field of 14, that is the record bytes plus two.
                        Byte[] sizeAdd = BitConverter.GetBytes(byteCounter - 10); //remove 10 bytes of the header
                        returnValue = new Byte[byteCounter];
                        // paramCounter counts only the sized records, so the count field matches
                        // the records the loader reads.
                        Byte[] paramCount = BitConverter.GetBytes(paramCounter);

                        //Headerprotocole
                        returnValue[0] = 0x00;
                        returnValue[1] = 0x01;
                        returnValue[2] = 0x50;  //P
                        returnValue[3] = 0x73;  //s

                        // On a little-endian host GetBytes puts the low byte first, so writing [1]
                        // then [0] stores the low 16 bits high byte first; values above 65535 keep
                        // only those 16 bits. The count at bytes 6 and 7 follows the same rule.
                        returnValue[4] = sizeAdd[1];
                        returnValue[5] = sizeAdd[0];
                        returnValue[6] = paramCount[1];
                        returnValue[7] = paramCount[0];
                        // Records begin right after the eight header bytes.
                        int index = 8;
                        foreach (IParameter paramPreset in presetParameterList)
                        {
                            // Stays 0 when the type matches none of the branches below.
                            int sizePacket = 0;
                            // A parameter without Conf0Value has no record, as in the counting loop.
                            if (paramPreset.GetAttribute("Conf0Value") == null)
                            {
                                continue;
                            }

                            IDataType paramDataType = ((IAttribute)paramPreset.GetAttribute("Conf0Value")).DataType;
                            if ((paramDataType is UInt16Type) || (paramDataType is Int16Type) || (paramDataType is MixedType<ushort>) || (paramDataType is MixedType<short>) || (paramDataType is RegisterDataTypeTemplate<ushort>) || (paramDataType is RegisterDataTypeTemplate<short>))
                            {
                                sizePacket = 2;
                            }
                            else if ((paramDataType is EnumType<ushort>) || (paramDataType is EnumType<short>))
                            {
                                if (isLegacyVersion)
                                {
                                    sizePacket = 1;
                                }
                                else
                                {
                                    sizePacket = 2;
                                }
                            }
                            else if ((paramDataType is UInt32Type) || (paramDataType is Int32Type) || (paramDataType is EnumType<uint>) || (paramDataType is EnumType<int>) || (paramDataType is MixedType<uint>) || (paramDataType is MixedType<int>) || (paramDataType is RegisterDataTypeTemplate<uint>) || (paramDataType is RegisterDataTypeTemplate<int>))
                            {
                                sizePacket = 4;
                            }
                            IExtendedAttribute attConf0 =  paramPreset.GetAttribute("Conf0Value");
                            // Both address bytes are written in reverse array order, [1] then [0],
                            // which FromByteTo16 reads back as high byte then low byte.
                            Byte[] mbAddress = ((IAttribute)paramPreset.GetAttribute("mbAddress")).AsBytes();
                            Byte[] paramValue = ((IAttribute)attConf0).AsBytes();
                            // Only element [0] of this int is written, which holds the length (1,
                            // 2 or 4) on a little-endian host.
                            Byte[] mbDatalength = BitConverter.GetBytes(sizePacket); //data length

                            returnValue[index] = mbAddress[1];
                            returnValue[index + 1] = mbAddress[0];
                            returnValue[index + 2] = mbDatalength[0];

                            if (sizePacket == 2)
                            {
                                returnValue[index + 3] = paramValue[1];
                                returnValue[index + 4] = paramValue[0];
                                index += 5;
                            }
                            else if (sizePacket == 1)
                            {
                                // The single legacy value byte is element [0] of the attribute's
                                // bytes.
                                returnValue[index + 3] = paramValue[0];
                                index += 4;
                            }
                            else if (sizePacket == 4)
                            {
                                // The four value bytes are written in reverse array order,
                                // matching FromByteTo32, which takes the first file byte as the
                                // highest.
                                returnValue[index + 3] = paramValue[3];
                                returnValue[index + 4] = paramValue[2];
                                returnValue[index + 5] = paramValue[1];
                                returnValue[index + 6] = paramValue[0];
                                index += 7;
                            }
                        }
                        Byte[] crc = new byte[4];
                        // The CRC covers the whole buffer while its last four bytes are still
                        // zero, and is then copied into those four bytes in array order.
                        crc = CRC32.ComputeCRC(returnValue);
                        // Stored before the copy into the buffer; UpdatePresetCRC splits the same
                        // four bytes into two 16-bit values.
                        UpdatePresetCRC(crc);
                        Array.Copy(crc, 0, returnValue, returnValue.Length - 4, 4);
                    }
                    
                }
            }
            return returnValue;
        }

        /// <see cref="FileEncoder.WriteInFile"/>
        public override void WriteInFile(IFileContent fileToEncode, byte[] fileData, string confName, string currentUsecase)
        {
            // Parses the header count from bytes 6 and 7, reads that many address/length/value
            // records from offset 8, then applies them to the model and flags the preset as
            // active.
            IAttribute presetEnabled = null;
            ParametersManagerBrick extraDataBrick = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(EXTRADATAPM);

            // Null arguments or data of twelve bytes or fewer leave the model untouched; confName
            // and currentUsecase are not used.
            if (fileToEncode != null && fileData != null && fileData.Length != 0 && fileData.Length > 12)
            {
                // Only the count is read from the header; the size field at bytes 4 and 5 and the
                // trailing CRC are not read here.
                ushort presetParamsCount = FromByteTo16(fileData[6], fileData[7]);
                int index = 8;
                parameterCollection.Clear();
                for (int i = 0; i < presetParamsCount; i++)
                {
                    // A truncated record ends the parse: nothing decoded so far is applied and the
                    // preset-active attribute is not set.
                    if (index + 3 > fileData.Length)
                    {
                        return;
                    }
                    ushort mbAddress = FromByteTo16(fileData[index], fileData[index + 1]);
                    Object value = null;
                    // The length is the single byte after the address, widened to ushort.
                    ushort datalength = FromByteTo16(0, fileData[index + 2]);
                    // The bound check applies to the three known lengths only.
                    if ((datalength == 1 || datalength == 2 || datalength == 4) && index + 3 + datalength > fileData.Length)
                    {
                        return;
                    }
                    if (datalength == 2)
                    {
                        // Example: bytes 0x01 and 0x2C give 0x012C = 300.
                        value = FromByteTo16(fileData[index + 3], fileData[index + 4]);
                        index += 5;                       
                    }
                    else if(datalength == 1)
                    {
                        // A one-byte value is widened to ushort, so one- and two-byte records
                        // store the same boxed type.
                        value = FromByteTo16(0, fileData[index + 3]);
                        index += 4;
                    }
                    else if(datalength == 4)
                    {
                        value = FromByteTo32(fileData[index + 3], fileData[index + 4], fileData[index + 5], fileData[index + 6]);
                        index += 7;
                    }
                    // The indexer overwrites, so a duplicate address keeps only its last value.
                    parameterCollection[mbAddress] = value;
                }
                // Also runs when the count is 0, which empties the preset group.
                UpdatePresetParameterGroup(parameterCollection);
                if (extraDataBrick != null)
                {
                    presetEnabled = (IAttribute)extraDataBrick.GetElement(PresetConfigPath);
                    if (presetEnabled != null)
                    {
                        // Setting the flag after the rebuild lets a later EncodeContent produce
                        // data from the new group.
                        presetEnabled.ChangeFrom(this, true, true);
                    }
                }
            }
        }

        /// <summary>
        /// Example: CRC bytes 0xAB, 0xCD, 0x12, 0x34 give CRC1 = 0xABCD and CRC2 = 0x1234. A null
        /// or shorter array stores 0 in both, and a missing brick, model or PresetConf
        /// configuration means nothing is stored.
        /// </summary>
        private void UpdatePresetCRC(Byte[] crc)
        {
            ParametersManagerBrick pmBrick = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(MODEL_PATH);
            ushort crc1 = 0;
            ushort crc2 = 0;
            if (crc != null && crc.Length > 3)
            {
                crc1 = FromByteTo16(crc[0], crc[1]);
                crc2 = FromByteTo16(crc[2], crc[3]);
            }
            if (pmBrick != null)
            {
                IModel deviceParameters = pmBrick.GetModel("DeviceParameters");
                if (deviceParameters != null)
                {
                    IConfiguration pluginConf = deviceParameters.GetConfiguration("PresetConf");
                    if (pluginConf != null)
                    {
                        IExtendedAttribute CRC1 = pluginConf.GetParameter("CRC1").GetAttribute("Value");
                        IExtendedAttribute CRC2 = pluginConf.GetParameter("CRC2").GetAttribute("Value");
                        // The two halves are written only together, never one without the other.
                        if (CRC1 != null && CRC2 != null)
                        {
                            CRC1.ChangeFrom(this, crc1, true);
                            CRC2.ChangeFrom(this, crc2, true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the preset group from the "PresetParamGroup" pool by matching each address key
        /// against the pool parameters' mbAddress, unlocking the Value of old members and locking
        /// the Value of new ones.
        /// </summary>
        private void UpdatePresetParameterGroup(Dictionary<ushort, Object> paramCollection)
        {
            ParametersManagerBrick pmBrick = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(MODEL_PATH);
            if (pmBrick != null)
            {
                IModel deviceParameters = pmBrick.GetModel("DeviceParameters");
                if (deviceParameters != null)
                {
                    // Nothing is changed unless the pool group exists.
                    IGroup paramPresentGroup = deviceParameters.GetGroup("PresetParamGroup");
                    IGroup PresetParam = deviceParameters.GetGroup(PresetGroupName);
                    if (paramPresentGroup != null)
                    {
                        // Parameters of the previous preset get their Value made writable again
                        // before the clear, except those whose MutableValue is "Never" or "Internal".
                        foreach (IParameter param in PresetParam.GetParameters())
                        {
                            IExtendedAttribute mutableValue = param.GetAttribute("MutableValue");
                            if (mutableValue != null)
                            {
                                String mutableValueSTR = mutableValue.AsDisplayedValue();
                                if (!mutableValueSTR.Equals("Never") && !mutableValueSTR.Equals("Internal"))
                                {
                                    IAttribute readOnlyValueProperty = param.GetAttribute("Value").GetProperty("ReadOnly");
                                    if (readOnlyValueProperty != null)
                                    {
                                        readOnlyValueProperty.ChangeFrom(this, false, true);
                                    }
                                }
                            }
                        }
                        // With an empty collection the clear is the last change of the operation,
                        // so it runs with EndModification true; otherwise it runs with false
                        // because additions follow.
                        if (paramCollection.Count == 0)
                        {
                            PresetParam.EndModification = true;
                            PresetParam.Clear();
                        }
                        else
                        {
                            PresetParam.EndModification = false;
                            PresetParam.Clear();
                        }
                        PresetParam.EndModification = false; // On finit une opération et avant de recommencer la modif il faut être à false
                        if (paramCollection.Count > 0)
                        {

                            // Counts keys still to be matched. Example with three keys all
                            // matched: the first two are added with EndModification false and the
                            // third with true. If any key matches no pool parameter, counter never
                            // reaches 1 and no addition is made with EndModification true.
                            int counter = paramCollection.Count;
                            foreach (ushort mbAd in paramCollection.Keys)
                            {
                                foreach (IParameter param in paramPresentGroup.GetParameters())
                                {
                                    ushort mbAddressTargetParameter = 0;
                                    IExtendedAttribute mbAddress = param.GetAttribute("mbAddress");
                                    if (mbAddress != null)
                                    {
                                        // A displayed address that does not parse leaves 0, so it
                                        // matches only the key 0.
                                        ushort.TryParse(mbAddress.AsDisplayedValue(), out mbAddressTargetParameter);
                                        if (mbAd == mbAddressTargetParameter)
                                        {
                                            if(counter==1)
                                            {
                                                PresetParam.EndModification = true;
                                                PresetParam.AddParameter(param, param.Id);
                                            }
                                            else
                                            {
                                                PresetParam.AddParameter(param, param.Id);
                                            }
                                            counter--;
                                            // New members get their Value locked read-only, with
                                            // the same "Never" and "Internal" exceptions as the
                                            // unlocking loop above.
                                            IExtendedAttribute mutableValue = param.GetAttribute("MutableValue");
                                            if(mutableValue != null)
                                            {
                                                String mutableValueSTR = mutableValue.AsDisplayedValue();
                                                if (!mutableValueSTR.Equals("Never") && !mutableValueSTR.Equals("Internal"))
                                                {
                                                    IAttribute readOnlyValueProperty = param.GetAttribute("Value").GetProperty("ReadOnly");
                                                    if (readOnlyValueProperty != null)
                                                    {
                                                        readOnlyValueProperty.ChangeFrom(this, true, true);
                                                    }
                                                }
                                            }

                                            IExtendedAttribute valueConf0 = param.GetAttribute("Conf0Value");
                                            if (valueConf0 != null)
                                            {
                                                Object paramValue;
                                                // The key is always present here, since
                                                // mbAddressTargetParameter equals mbAd.
                                                paramCollection.TryGetValue(mbAddressTargetParameter, out paramValue);
                                                valueConf0.ChangeFrom(this, paramValue, true);
                                            }
                                            // Only the first pool parameter with a given address
                                            // joins the group.
                                            break;

                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Example: bytes 0x00, 0x01, 0x86, 0xA0 give 0x000186A0 = 100000; reversing the array
        /// makes BitConverter, on a little-endian host, read byte0 as the highest byte.
        /// </summary>
        private UInt32 FromByteTo32(byte byte0, byte byte1, byte byte2, byte byte3)
        {
            // byte0 is the high byte, as EncodeContent writes it.
            return BitConverter.ToUInt32(new Byte[] { byte3, byte2, byte1, byte0 }, 0);
        }

        /// <summary>
        /// The first byte is the high byte: (0x01, 0x2C) gives 300, and a 0 first byte widens a
        /// single byte unchanged.
        /// </summary>
        public static ushort FromByteTo16(byte byte0, byte byte1)
        {
            return (ushort)((byte0 * 256) + byte1);
        }
    }
}
