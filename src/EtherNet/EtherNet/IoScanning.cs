/*
 * Packs two blocks of 32 I/O scanning parameters into this section's Data and unpacks them again.
 * EncodeData walks the input block from StartInputParamNumber and then the output block from
 * StartOutputParamNumber. It stores each value as a two-byte entry and writes a count for each
 * block that reaches the last nonzero entry. DecodeData walks the same entries in the same order,
 * writes the values back, and then marks the profile as Custom. ValidateDecodeData repeats the
 * walk only to compare values. GetCorrectInputAndOutputAddress is called before each walk, and
 * GetGroup supplies the two groups.
 */
using KernelInterfaces.Techno;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;
using System;
using System.Collections;
using System.Globalization;

namespace EtherNet.EtherNet
{
    public class IoScanning : EtherNetSection
    {
        /// <summary>
        /// First parameter number of the output block. The block covers this number and the next
        /// 31, so P051 to P082 by default.
        /// </summary>
        public int StartOutputParamNumber = 51;

        /// <summary>
        /// First parameter number of the input block, P001 to P032 by default. Both fields are
        /// public and are read after GetCorrectInputAndOutputAddress runs, so that hook can move
        /// the blocks.
        /// </summary>
        public int StartInputParamNumber = 1;

        public IoScanning(IModel deviceParametersModel, EtherNetConfConstants etherNetConfConstants, AdvancedBoardType advancedBoardType)
            : base(deviceParametersModel, etherNetConfConstants, advancedBoardType)
        {
        }
        
        /// <summary>
        /// Get the Correct I/O Scanning In/Out Address on the bases of Advance protocol selection 
        /// </summary>
        /// <param name="groupName"></param>
        protected virtual IGroup GetGroup(string groupName)
        {
            // If Gropu Name is Input then return the latest Input group 
            if (groupName.Equals("Input"))
            {
                // Only the exact string "Input" selects the input group; any other name, such as
                // "Output", gets the output group.
                return deviceParametersModel.GetGroup("InPutEmbbededScanningParameters");
            }

            return deviceParametersModel.GetGroup("OutPutEmbbededScanningParameters");
        }


        public override void EncodeData(ref byte[] datatoEncode)
        {
            //Read configurations
            byte[] byteArrayTx = new byte[1];
            byte[] byteArrayRx = new byte[1];
            // The 128 bytes hold 64 two-byte entries: 32 input entries at 0–63, followed by 32
            // output entries at 64–127.
            byte[] ioScanningData = new byte[128];

            IGroup etherNetInputGroup = GetGroup("Input");

            GetCorrectInputAndOutputAddress();

            if (etherNetInputGroup != null)
            {
                int DataframeIndex = 0;
                int maxIndex = 0;

                // The loop runs 32 times. Parameter numbers are formatted with three digits, so 1
                // gives P001. A missing parameter leaves its two bytes zero but still advances the
                // index, which keeps every entry in a fixed slot.
                for (int inputScanParameterNumber = StartInputParamNumber; inputScanParameterNumber <= StartInputParamNumber + 31; inputScanParameterNumber++)
                {
                    string inputScanParameterId = "P" + inputScanParameterNumber.ToString("000");
                    IParameter inputScanParameter = etherNetInputGroup.GetParameter(inputScanParameterId);
                    if (inputScanParameter != null)
                    {
                        if (!inputScanParameter.GetAttribute("Value").AsString().Equals("0"))
                        {
                            // maxIndex ends at the offset of the last nonzero entry, not at a
                            // count of nonzero entries. If only P001 and P010 are nonzero,
                            // maxIndex is 9 and the count written is 10. If every value is "0",
                            // the count is still 1.
                            maxIndex = inputScanParameterNumber - StartInputParamNumber;
                        }

                        byte[] paramValueBytes = inputScanParameter.GetAttribute("Value").AsBytes();
                        // The attribute bytes are stored in reverse order, byte 1 first, so
                        // AsBytes must return at least two bytes.
                        ioScanningData[DataframeIndex] = paramValueBytes[1];
                        ioScanningData[DataframeIndex + 1] = paramValueBytes[0];
                    }

                    DataframeIndex += 2;
                }

                byteArrayTx[0] = Convert.ToByte(maxIndex + 1);
                maxIndex = 0;

                IGroup etherNetOutputGroup = GetGroup("Output");

                for (int outputScanParameterNumber = StartOutputParamNumber; outputScanParameterNumber <= StartOutputParamNumber + 31; outputScanParameterNumber++)
                {
                    string outputScanParameterId = "P" + outputScanParameterNumber.ToString("000");
                    IParameter outputScanParameter = etherNetOutputGroup.GetParameter(outputScanParameterId);

                    if (outputScanParameter != null)
                    {
                        if (!outputScanParameter.GetAttribute("Value").AsString().Equals("0"))
                        {
                            maxIndex = outputScanParameterNumber - StartOutputParamNumber;
                        }

                        byte[] paramValueBytes = outputScanParameter.GetAttribute("Value").AsBytes();
                        ioScanningData[DataframeIndex] = paramValueBytes[1];
                        ioScanningData[DataframeIndex + 1] = paramValueBytes[0];
                    }

                    DataframeIndex += 2;
                }

                byteArrayRx[0] = Convert.ToByte(maxIndex + 1);

                // SwapAlternateBytes runs once over the whole 128-byte block after both loops, not
                // once per entry.
                SwapAlternateBytes(ioScanningData);

                // Data receives the output count at 0, the input count at 1, and the block at
                // 2–129. If the input group is missing, none of this is written, but the base
                // encode still runs.
                int index = 0;
                Array.Copy(byteArrayRx, 0, Data, index, byteArrayRx.Length);
                index += byteArrayRx.Length;
                Array.Copy(byteArrayTx, 0, Data, index, byteArrayTx.Length);
                index += byteArrayTx.Length;
                Array.Copy(ioScanningData, 0, Data, index, ioScanningData.Length);
            }

            base.EncodeData(ref datatoEncode);
        }

        /// <summary>
        /// Sets one bit from a parameter's Value parsed as a boolean. bool.TryParse accepts only
        /// True or False in any letter case, so text such as "1" sets the bit to false. A missing
        /// parameter or attribute leaves the bit unchanged.
        /// </summary>
        private void EncodeParameter(IParameter parameter, BitArray controlBitArray, ushort bitLocation)
        {
            if (parameter != null)
            {
                IExtendedAttribute parameterAtt = parameter.GetAttribute("Value");
                if (parameterAtt != null)
                {
                    bool value;
                    bool.TryParse(parameterAtt.AsString(), out value);
                    controlBitArray[bitLocation] = value;
                }
            }
        }

        public override void DecodeData(ref byte[] uploadedData)
        {
            base.DecodeData(ref uploadedData);

            // The count bytes at 0 and 1 are read first, so the entries start at offset 2, as
            // EncodeData wrote them.
            int DataFrameIndex = 0;

            byte inputIndex = Data[DataFrameIndex++];
            byte outputIndex = Data[DataFrameIndex++];

            byte[] ioScanningData = new byte[128];

            IGroup etherNetInputGroup = GetGroup("Input");

            GetCorrectInputAndOutputAddress();

            if (etherNetInputGroup != null)
            {
                Array.Copy(Data, DataFrameIndex, ioScanningData, 0, ioScanningData.Length);

                for (int inputScanParameterNumber = StartInputParamNumber; inputScanParameterNumber <= StartInputParamNumber + 31; inputScanParameterNumber++)
                {
                    // Each entry is read with its two bytes reversed and passed through
                    // SwapAlternateBytes. BitConverter.ToUInt16 then builds the value in host byte
                    // order.
                    byte[] ioScanInputParamValue = new byte[2] { Data[DataFrameIndex + 1], Data[DataFrameIndex] };
                    DataFrameIndex += 2;
                    SwapAlternateBytes(ioScanInputParamValue);
                    string inputScanParameterId = "P" + inputScanParameterNumber.ToString("000");
                    IParameter inputScanParameter = etherNetInputGroup.GetParameter(inputScanParameterId);
                    DecodeIoScanParamValue(inputScanParameter, ioScanInputParamValue);
                }

                IGroup etherNetOutputGroup = GetGroup("Output");
                for (int outputScanParameterNumber = StartOutputParamNumber; outputScanParameterNumber <= (StartOutputParamNumber + 31); outputScanParameterNumber++)
                {
                    byte[] ioScanOutputParamValue = new byte[2] { Data[DataFrameIndex + 1], Data[DataFrameIndex] };
                    DataFrameIndex += 2;
                    SwapAlternateBytes(ioScanOutputParamValue);
                    string outputScanParameterId = "P" + outputScanParameterNumber.ToString("000");
                    IParameter outputScanParameter = etherNetOutputGroup.GetParameter(outputScanParameterId);
                    DecodeIoScanParamValue(outputScanParameter, ioScanOutputParamValue);
                }

                // Runs only when the input group exists, after every entry has been written back.
                ChangeIoScanProfile();
            }
        }

        /// <summary>
        /// Writes the decoded value to the Value attribute and the CustomProfile attribute, each
        /// only if it is present; a null parameter is ignored.
        /// </summary>
        private void DecodeIoScanParamValue(IParameter parameter, byte[] ioScanInputParamValue)
        {
            if (parameter != null)
            {
                IExtendedAttribute parameterAtt = parameter.GetAttribute("Value");
                IExtendedAttribute parameterCustomAtt = parameter.GetAttribute("CustomProfile");
                if (parameterAtt != null)
                {
                    parameterAtt.ChangeFrom(this, BitConverter.ToUInt16(ioScanInputParamValue, 0), true);
                }

                if (parameterCustomAtt != null)
                {
                    parameterCustomAtt.ChangeFrom(this, BitConverter.ToUInt16(ioScanInputParamValue, 0), true);
                }
            }
        }

        public virtual void GetCorrectInputAndOutputAddress()
        {
        }

        /// <summary>
        /// Sets the Value of ModbusTCPIOAdvanceProfile in the IOScanningConfiguration configuration
        /// to "Custom".
        /// </summary>
        public virtual void ChangeIoScanProfile()
        {
            IConfiguration etherNetConfiguration = deviceParametersModel.GetConfiguration("IOScanningConfiguration");
            //set Configuration and Parameter ID 
            IParameter parameter = etherNetConfiguration.GetParameter("ModbusTCPIOAdvanceProfile");
            //Access Parameter Attribute 
            IExtendedAttribute parameterAtt = parameter.GetAttribute("Value");
            UpdateAttributeStringValue(parameterAtt, "Custom");
        }

        /// <summary>
        /// Walks the same 64 entries as DecodeData but writes nothing, comparing each entry with
        /// its stored Value. The first difference stops both loops and turns the result into
        /// UploadNotRequired. If nothing differs, or the input group is missing, the base result is
        /// returned unchanged.
        /// </summary>
        public override KernelInterfaces.Techno.TypeOfDatasetChange ValidateDecodeData(ref byte[] uploadedData)
        {
            KernelInterfaces.Techno.TypeOfDatasetChange decodeValidation = base.ValidateDecodeData(ref uploadedData);

            int DataFrameIndex = 0;

            byte inputIndex = Data[DataFrameIndex++];
            byte outputIndex = Data[DataFrameIndex++];

            byte[] ioScanningData = new byte[128];

            IGroup etherNetInputGroup = GetGroup("Input");

            GetCorrectInputAndOutputAddress();

            if (etherNetInputGroup != null)
            {
                Array.Copy(Data, DataFrameIndex, ioScanningData, 0, ioScanningData.Length);

                bool decodeChange = false;
                for (int inputScanParameterNumber = StartInputParamNumber; inputScanParameterNumber <= StartInputParamNumber + 31; inputScanParameterNumber++)
                {
                    byte[] ioScanInputParamValue = new byte[2] { Data[DataFrameIndex + 1], Data[DataFrameIndex] };
                    DataFrameIndex += 2;
                    SwapAlternateBytes(ioScanInputParamValue);
                    string inputScanParameterId = "P" + inputScanParameterNumber.ToString("000");
                    IParameter inputScanParameter = etherNetInputGroup.GetParameter(inputScanParameterId);
                    decodeChange = ValidateDecodeIoScanParamValue(inputScanParameter, ioScanInputParamValue);
                    // If decode chage able to break , no need to check further for other IO scaning address.
                    if (decodeChange)
                        break;
                }

                IGroup etherNetOutputGroup = GetGroup("Output");
                if (!decodeChange)
                {
                    for (int outputScanParameterNumber = StartOutputParamNumber; outputScanParameterNumber <= (StartOutputParamNumber + 31); outputScanParameterNumber++)
                    {
                        byte[] ioScanOutputParamValue = new byte[2] { Data[DataFrameIndex + 1], Data[DataFrameIndex] };
                        DataFrameIndex += 2;
                        SwapAlternateBytes(ioScanOutputParamValue);
                        string outputScanParameterId = "P" + outputScanParameterNumber.ToString("000");
                        IParameter outputScanParameter = etherNetOutputGroup.GetParameter(outputScanParameterId);
                        decodeChange = ValidateDecodeIoScanParamValue(outputScanParameter, ioScanOutputParamValue);
                        // If decode chage able to break , no need to check further for other IO scaning address.
                        if (decodeChange)
                            break;
                    }
                }

                // If decode chage is true can change the decode validtion to UploadNotRequired
                if (decodeChange)
                    decodeValidation = TypeOfDatasetChange.UploadNotRequired;
            }
            return decodeValidation;
        }

        private bool ValidateDecodeIoScanParamValue(IParameter parameter, byte[] ioScanInputParamValue)
        {
            bool decodeChange = false;
            if (null != parameter)
            {
                IExtendedAttribute parameterAtt = parameter.GetAttribute("Value");
                ushort decodeValue = BitConverter.ToUInt16(ioScanInputParamValue, 0);
                if (parameterAtt != null)
                {
                    // The comparison is on text, not numbers. A stored "5" against a decoded 7
                    // compares "5" with "7", so decodeChange becomes true. A missing parameter or
                    // attribute counts as no change.
                    decodeChange = !parameterAtt.AsString().Equals(decodeValue.ToString(CultureInfo.InvariantCulture));
                }
            }

            return decodeChange;
        }
    }
}
