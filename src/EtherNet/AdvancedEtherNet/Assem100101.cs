/*
 * Packs the assembly 100/101 I/O scanning table into a 130-byte block and reads it back into the
 * model. EncodeData fills Data from the input and output scanning groups and then lets the base
 * class encode it. DecodeData and ValidateDecodeData call the base class first and then read the
 * words from Data, so the shared Data buffer carries the table between the base steps and this
 * class. Each word maps to the 100/101AssemblyProfile attribute of one parameter, with inputs
 * before outputs in fixed slots. ValidateDecodeData only compares, while DecodeData writes the
 * values into the model.
 */
using System;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Model;
using System.Globalization;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Groups;
using KernelInterfaces.Techno;

namespace EtherNet.AdvancedEtherNet
{
    /// <summary>
    /// Assembly 100/101 scanning table: byte 0 holds the output count, byte 1 the input count, then
    /// 32 input words and 32 output words (128 bytes), filling the 130-byte block.
    /// </summary>
    public class Assem100101 : EtherNetSection
    {
        #region Public Constructors

        public Assem100101(IModel deviceParametersModel, EtherNetConfConstants etherNetConfConstants, AdvancedBoardType advancedBoardType)
            : base(deviceParametersModel, etherNetConfConstants, advancedBoardType)
        {

        }

        #endregion
        #region Protected Fields

        protected override byte[] Data
        {
            get
            {
                if (data == null)
                {
                    // 130 = 2 count bytes + 64 words of 2 bytes. The decode loops read up to index
                    // 129, so a shorter buffer would make them index past the end.
                    data = new byte[130];
                }
                return data;
            }
        }

        protected override ushort HeaderIndex
        {
            get
            {
                return (ushort)EtherNetConfConstants.Assembly100101_Advanced_HeaderIndex;
            }
        }

        protected override ushort DataIndex
        {
            get
            {
                return (ushort)EtherNetConfConstants.Assembly100101_Advanced_DataIndex;
            }

        }

        /// <summary>
        /// Input parameters P001 to P032 fill words 0 to 31 and outputs P051 to P082 fill words 32
        /// to 63; a missing parameter leaves its word zero but still advances the position.
        /// </summary>
        public override void EncodeData(ref byte[] datatoEncode)
        {
            // The counts and the table are built in separate buffers and copied into Data only
            // when the input group exists.
            byte[] assem100101DataNumOfInputs = new byte[1];
            byte[] assem100101DataNumOfOutputs = new byte[1];
            byte[] assem100101DataScanningParameters = new byte[128];
            IGroup inputsIOscanningGroup = GetGroup("Input");
            ushort inputStartIndex = 1;
            ushort outputStartIndex = 51;

            // cnt is the slot index within the current table and totalNum is the last slot whose
            // value is not "0". Both are reset before the output loop.
            int cnt = 0, totalNum = 0;
            // When the input group is null, nothing is written and the base class encodes Data as
            // it already stands.
            if (inputsIOscanningGroup != null)
            {
                // conStep is the byte offset into the 128-byte table. It is not reset between the
                // loops, so outputs start at offset 64, after the 32 input words.
                int conStep = 0;

                // The count is the index of the last set entry plus one, e.g. entries set at
                // positions 0 and 4 give 5. With none set the count is still 1.
                for (int p = inputStartIndex; p <= inputStartIndex + 31; p++)
                {
                    // ToString("000") pads to three digits, e.g. p = 7 gives P007.
                    string newparamName = "P" + p.ToString("000");
                    IParameter currentParam = inputsIOscanningGroup.GetParameter(newparamName);
                    if (currentParam != null)
                    {
                        // Inputs and outputs both test the assembly profile attribute for "0".
                        if (!currentParam.GetAttribute("100/101AssemblyProfile").AsString().Equals("0"))
                        {
                            // Slots are visited in ascending order, so the last non-"0" slot wins,
                            // e.g. values at slots 2 and 9 leave totalNum at 9.
                            totalNum = cnt;
                        }
                        byte[] Value = currentParam.GetAttribute("100/101AssemblyProfile").AsBytes();
                        // Bytes are stored swapped here and swapped again by SwapAlternateBytes
                        // below; both steps together give the byte order in the block.
                        assem100101DataScanningParameters[conStep] = Value[1];
                        assem100101DataScanningParameters[conStep + 1] = Value[0];
                    }
                    conStep += 2;
                    cnt++;
                }
                // totalNum is at most 31, so the value is at most 32 and the conversion to a byte
                // cannot overflow.
                byte inputParam = Convert.ToByte(totalNum + 1);
                assem100101DataNumOfInputs[0] = inputParam;


                // Reusing the variable switches both the lookups and the attribute reads to the
                // output scanning group.
                inputsIOscanningGroup = GetGroup("Output");
                // Resetting both counters makes the output count independent of the inputs, so
                // with no non-"0" output the count is again 1.
                totalNum = 0;
                cnt = 0;
                for (int p = outputStartIndex; p <= outputStartIndex + 31; p++)
                {

                    string newparamName = "P" + p.ToString("000");
                    IParameter currentParam = inputsIOscanningGroup.GetParameter(newparamName);
                    if (currentParam != null)
                    {
                        if (!currentParam.GetAttribute("100/101AssemblyProfile").AsString().Equals("0"))
                        {
                            totalNum = cnt;
                        }
                        byte[] Value = currentParam.GetAttribute("100/101AssemblyProfile").AsBytes();
                        assem100101DataScanningParameters[conStep] = Value[1];
                        assem100101DataScanningParameters[conStep + 1] = Value[0];
                    }
                    conStep += 2;
                    cnt++;
                }
                // The swap runs once over the whole table after both loops, so input and output
                // words get the same treatment.
                SwapAlternateBytes(assem100101DataScanningParameters);
                inputParam = Convert.ToByte(totalNum + 1);
                assem100101DataNumOfOutputs[0] = inputParam;
                // curStep walks Data: offset 0 takes the output count, 1 the input count and 2 the
                // 128-byte table, which ends exactly at the 130-byte limit.
                int curStep = 0;
                // Output count is written before the input count, matching the read order in
                // DecodeData.
                Array.Copy(assem100101DataNumOfOutputs, 0, Data, curStep, assem100101DataNumOfOutputs.Length);
                curStep += assem100101DataNumOfOutputs.Length;
                Array.Copy(assem100101DataNumOfInputs, 0, Data, curStep, assem100101DataNumOfInputs.Length);
                curStep += assem100101DataNumOfInputs.Length;
                Array.Copy(assem100101DataScanningParameters, 0, Data, curStep, assem100101DataScanningParameters.Length);
            }

            // The base encode runs last in every case, so it sees whatever table was just written
            // into Data.
            base.EncodeData(ref datatoEncode);
        }
        /// <summary>
        /// Reads the 64 words after the two count bytes back into the assembly profile attribute;
        /// the counts are read but not used.
        /// </summary>
        public override void DecodeData(ref byte[] uploadedData)
        {
            // The base decode runs first so that Data holds the uploaded block before any word is
            // read from it.
            base.DecodeData(ref uploadedData);
            int cnt = 0;
            byte numInputs = Data[cnt];
            cnt++;
            byte numOutputs = Data[cnt];
            // cnt now points at byte 2, the first table word.
            cnt++;
            byte[] assem100101DataScanningParameters = new byte[128];
            IGroup inputsIOscanningGroup = GetGroup("Input");
            ushort inputStartIndex = 1;
            ushort outputStartIndex = 51;
            // Without the input group no attribute is touched, and that includes the output words.
            if (inputsIOscanningGroup != null)
            {
                Array.Copy(Data, cnt, assem100101DataScanningParameters, 0, assem100101DataScanningParameters.Length);
                // Each pass consumes one word, so after the 32 inputs cnt is 2 + 64 = 66 and the
                // output loop reads bytes 66 to 129.
                for (int p = inputStartIndex; p <= inputStartIndex + 31; p++)
                {
                    // Taking cnt+1 before cnt and then swapping the pair leaves the bytes in block
                    // order for BitConverter.ToUInt16.
                    byte[] ioScanInputParamValue = new byte[] { Data[cnt + 1], Data[cnt] };
                    cnt += 2;
                    SwapAlternateBytes(ioScanInputParamValue);
                    string newparamName = "P" + p.ToString("000");
                    IParameter parameterCurrent =inputsIOscanningGroup.GetParameter(newparamName);
                    // A slot whose parameter is missing is skipped, but its two bytes are still
                    // consumed, which keeps later slots aligned.
                    DecodeIoScanParamValue(parameterCurrent, ioScanInputParamValue);

                }

                inputsIOscanningGroup = GetGroup("Output");
                for (int p = outputStartIndex; p <= outputStartIndex + 31; p++)
                {
                    byte[] ioScanInputParamValue = new byte[] { Data[cnt + 1], Data[cnt] };
                    cnt += 2;
                    SwapAlternateBytes(ioScanInputParamValue);
                    string newparamName = "P" + p.ToString("000");
                    IParameter parameterCurrent = inputsIOscanningGroup.GetParameter(newparamName);
                    DecodeIoScanParamValue(parameterCurrent, ioScanInputParamValue);
                }
            }
        }
        /// <summary>
        /// Reports ScanningParametersChanged on the first word that differs from the model and
        /// stops comparing; otherwise the base status is returned.
        /// </summary>
        public override TypeOfDatasetChange ValidateDecodeData(ref byte[] uploadedData)
        {
            // The base status is kept unless a differing word is found, which overrides it.
            TypeOfDatasetChange changeStatus = base.ValidateDecodeData(ref uploadedData);
            int cnt = 0;
            byte numofInputs = Data[cnt];
            cnt++;
            byte numofOutputs = Data[cnt];
            cnt++;
            byte[] assem100101DataScanningParameters = new byte[128];
            IGroup inputsIOscanningGroup = GetGroup("Input");
            ushort inputStartIndex = 1;
            ushort outputStartIndex = 51;
            // If the input group is null, the base status is returned with no comparison.
            if (inputsIOscanningGroup != null)
            {
                Array.Copy(Data, cnt, assem100101DataScanningParameters, 0, assem100101DataScanningParameters.Length);
                bool changed = false;
                for (int p = inputStartIndex; p <= inputStartIndex + 31; p++)
                {
                    byte[] ioScanInputParamValue = new byte[] { Data[cnt + 1], Data[cnt] };
                    cnt += 2;
                    SwapAlternateBytes(ioScanInputParamValue);
                    string newparamName = "P" + p.ToString("000");
                    IParameter parameterCurrent = inputsIOscanningGroup.GetParameter(newparamName);
                    changed = ValidateDecodeIoScanParamValue(parameterCurrent, ioScanInputParamValue);
                    // changed holds only the latest comparison. Breaking as soon as it is true
                    // keeps it set for the check below.
                    if (changed)
                    {
                        break;
                    }
                }

                inputsIOscanningGroup = GetGroup("Output");
                // The !changed condition skips the output table once an input difference is found.
                for (int p = outputStartIndex; !changed && p <= outputStartIndex + 31; p++)
                {
                    byte[] ioScanInputParamValue = new byte[] { Data[cnt + 1], Data[cnt] };
                    cnt += 2;
                    SwapAlternateBytes(ioScanInputParamValue);
                    string newparamName = "P" + p.ToString("000");
                    IParameter parameterCurrent = inputsIOscanningGroup.GetParameter(newparamName);
                    changed = ValidateDecodeIoScanParamValue(parameterCurrent, ioScanInputParamValue);
                    if (changed)
                    {
                        break;
                    }
                }
                if (changed)
                {
                    changeStatus = TypeOfDatasetChange.ScanningParametersChanged;
                }
            }
            return changeStatus;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Any name other than "Input" yields the output group.
        /// </summary>
        protected IGroup GetGroup(string groupName)
        {
            if (groupName.Equals("Input"))
            {
                return deviceParametersModel.GetGroup("InPutEmbbededScanningParameters");
            }
            else
            {
                return deviceParametersModel.GetGroup("OutPutEmbbededScanningParameters");
            }

        }
        /// <summary>
        /// A missing parameter or attribute makes this a no-op, so the slot keeps its model value.
        /// </summary>
        private void DecodeIoScanParamValue(IParameter parameter, byte[] ioScanInputParamValue)
        {
            if (parameter != null)
            {
                IExtendedAttribute paramValue = parameter.GetAttribute("100/101AssemblyProfile");
                // BitConverter reads in the machine's byte order, which is why the caller arranges
                // the two bytes before this call.
                UInt16 uio = BitConverter.ToUInt16(ioScanInputParamValue, 0);
                if (paramValue != null)
                {
                    paramValue.ChangeFrom(this, uio, true);
                }
            }
        }
        /// <summary>
        /// Compares as invariant-culture decimal text, so only the numeric value matters.
        /// </summary>
        private bool ValidateDecodeIoScanParamValue(IParameter parameter, byte[] ioScanInputParamValue)
        {
            bool changed = false;
            if (parameter != null)
            {
                IExtendedAttribute paramValue = parameter.GetAttribute("100/101AssemblyProfile");
                UInt16 uio = BitConverter.ToUInt16(ioScanInputParamValue, 0);
                if (paramValue != null)
                {
                    // E.g. a word of 0x0102 matches only the attribute text "258". Any other text
                    // for the same number, such as "0258", counts as a change.
                    changed = !paramValue.AsString().Equals(uio.ToString(CultureInfo.InvariantCulture));
                }
            }
            return changed;
        }
        #endregion
    }
}
