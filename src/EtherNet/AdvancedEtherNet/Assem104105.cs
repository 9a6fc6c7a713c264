/*
 * Packs the assembly 104/105 scanning table into a 96-byte block and reads it back into the model
 * through the 105/106UnitySolutionAssemblyProfile attribute. EncodeData builds the table from the
 * input and output scanning groups, copies it into Data and then calls the base encode. DecodeData
 * and ValidateDecodeData call the base class first and then walk Data word by word. Input words
 * map to P106 to P132 and output words to P163 to P182, and each slot keeps its position even when
 * its parameter is absent. ValidateDecodeData compares without writing, while DecodeData pushes
 * every word into the model.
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
    /// Assembly 104/105 table: two count bytes, then 27 input words and 20 output words (94 bytes),
    /// 96 bytes in total.
    /// </summary>
    public class Assem104105 : EtherNetSection
    {
        #region Public Constructors

        public Assem104105(IModel deviceParametersModel, EtherNetConfConstants etherNetConfConstants, AdvancedBoardType advancedBoardType)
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
                    // 96 = 2 count bytes + 47 words of 2 bytes. The decode loops read up to index
                    // 95.
                    data = new byte[96];
                }
                return data;
            }
        }

        protected override ushort HeaderIndex
        {
            get
            {
                return (ushort)EtherNetConfConstants.Assembly104105_Advanced_HeaderIndex;
            }
        }

        protected override ushort DataIndex
        {
            get
            {
                return (ushort)EtherNetConfConstants.Assembly104105_Advanced_DataIndex;
            }

        }

        /// <summary>
        /// Both count bytes are always written as zero here.
        /// </summary>
        public override void EncodeData(ref byte[] datatoEncode)
        {
            byte[] assem104105DataNumOfInputs = new byte[1];
            assem104105DataNumOfInputs[0] = 0;
            byte[] assem104105DataNumOfOutputs = new byte[1];
            assem104105DataNumOfOutputs[0] = 0;
            // 94 bytes = 27 input words + 20 output words.
            byte[] assem104105DataScanningParameters = new byte[94];
            IGroup inputsIOscanningGroup = GetGroup("Input");
            // Names are built by plain concatenation and need no padding because every index used
            // already has three digits, e.g. "P" + 106 gives P106.
            ushort inputStartIndex = 106;
            ushort outputStartIndex = 163;

            // If the input group is null, Data is left as it is and only the base encode runs.
            if (inputsIOscanningGroup != null)
            {
                // conStep runs on into the output loop, so output words start at table offset 54
                // (27 × 2).
                int conStep = 0;
                // Inputs P106 to P132 take words 0 to 26; outputs P163 to P182 take words 27 to
                // 46. Absent parameters leave zeros but keep their slot.
                for (int p = inputStartIndex; p <= inputStartIndex + 26; p++)
                {
                    IParameter currentParam = inputsIOscanningGroup.GetParameter("P" + p);
                    if (currentParam != null)
                    {
                        byte[] Value = currentParam.GetAttribute("105/106UnitySolutionAssemblyProfile").AsBytes();
                        // Unlike assembly 100/101, bytes are copied in order and only
                        // SwapAlternateBytes reorders them.
                        assem104105DataScanningParameters[conStep] = Value[0];
                        assem104105DataScanningParameters[conStep + 1] = Value[1];
                    }
                    conStep += 2;
                }

                // Reusing the variable makes the output loop read its parameters from the output
                // scanning group.
                inputsIOscanningGroup = GetGroup("Output");

                for (int p = outputStartIndex; p <= outputStartIndex + 19; p++)
                {
                    // The p < 10 branch never runs because p starts at 163; names come out as P163
                    // to P182.
                    IParameter currentParam = p < 10 ? inputsIOscanningGroup.GetParameter("P00" + p) : inputsIOscanningGroup.GetParameter("P" + p);
                    if (currentParam != null)
                    {
                        byte[] Value = currentParam.GetAttribute("105/106UnitySolutionAssemblyProfile").AsBytes();
                        assem104105DataScanningParameters[conStep] = Value[0];
                        assem104105DataScanningParameters[conStep + 1] = Value[1];
                    }
                    conStep += 2;
                }
                // One swap covers all 94 bytes after both loops, and DecodeData undoes it one word
                // at a time.
                SwapAlternateBytes(assem104105DataScanningParameters);
                int curStep = 0;
                // The counts land at bytes 0 and 1 and the table at bytes 2 through 95, which
                // fills the 96-byte block.
                Array.Copy(assem104105DataNumOfInputs, 0, Data, 0, assem104105DataNumOfInputs.Length);
                curStep += assem104105DataNumOfInputs.Length;
                Array.Copy(assem104105DataNumOfOutputs, 0, Data, curStep, assem104105DataNumOfOutputs.Length);
                curStep += assem104105DataNumOfOutputs.Length;
                Array.Copy(assem104105DataScanningParameters, 0, Data, curStep, assem104105DataScanningParameters.Length);
            }
            // This runs after Data is filled, so the base encode packs the new table.
            base.EncodeData(ref datatoEncode);
        }
        /// <summary>
        /// Decodes the 47 words back into the 105/106 profile attribute; the two counts are read
        /// but unused.
        /// </summary>
        public override void DecodeData(ref byte[] uploadedData)
        {
            // The base decode runs first so that Data holds the uploaded block before the words
            // are read.
            base.DecodeData(ref uploadedData);

            int cnt = 0;
            byte numofInputs = Data[cnt];
            cnt++;
            byte numofOutputs = Data[cnt];
            // cnt is now 2, the offset of the first word.
            cnt++;
            byte[] assem104105DataScanningParameters = new byte[94];
            IGroup inputsIOscanningGroup = GetGroup("Input");
            ushort inputStartIndex = 106;
            ushort outputStartIndex = 163;
            // Without the input group no word is decoded, and that includes the outputs.
            if (inputsIOscanningGroup != null)
            {
                Array.Copy(Data, cnt, assem104105DataScanningParameters, 0, assem104105DataScanningParameters.Length);
                // The 27 input words take cnt from 2 to 56, and the 20 output words then take it
                // to 96, the end of the block.
                for (int p = inputStartIndex; p <= inputStartIndex + 26; p++)
                {
                    // Bytes are taken in block order and then swapped, the reverse of the encode
                    // step.
                    byte[] ioScanInputParamValue = new byte[] { Data[cnt], Data[cnt + 1] };
                    cnt += 2;
                    SwapAlternateBytes(ioScanInputParamValue);
                    IParameter parameterCurrent = inputsIOscanningGroup.GetParameter("P" + p);
                    // A slot with no parameter still consumes its two bytes, which keeps the
                    // remaining slots aligned.
                    DecodeIoScanParamValue(parameterCurrent, ioScanInputParamValue);
                }

                inputsIOscanningGroup = GetGroup("Output");
                for (int p = outputStartIndex; p <= outputStartIndex + 19; p++)
                {
                    byte[] ioScanInputParamValue = new byte[] { Data[cnt], Data[cnt + 1] };
                    cnt += 2;
                    SwapAlternateBytes(ioScanInputParamValue);
                    IParameter parameterCurrent;
                    // As in EncodeData, p starts at 163, so only the else branch runs.
                    if (p < 10)
                    {
                        parameterCurrent = inputsIOscanningGroup.GetParameter("P00" + p);

                    }
                    else
                    {
                        parameterCurrent = inputsIOscanningGroup.GetParameter("P" + p);
                    }
                    DecodeIoScanParamValue(parameterCurrent, ioScanInputParamValue);
                }
            }
        }
        /// <summary>
        /// Returns ScanningParametersChanged at the first word that differs from the model,
        /// skipping the rest.
        /// </summary>
        public override TypeOfDatasetChange ValidateDecodeData(ref byte[] uploadedData)
        {
            // This status is returned unchanged unless a differing word is found.
            TypeOfDatasetChange changeStatus = base.ValidateDecodeData(ref uploadedData);
            int cnt = 0;
            byte numofInputs = Data[cnt];
            cnt++;
            byte numofOutputs = Data[cnt];
            cnt++;
            byte[] assem104105DataScanningParameters = new byte[94];
            IGroup inputsIOscanningGroup = GetGroup("Input");
            ushort inputStartIndex = 106;
            ushort outputStartIndex = 163;
            if (inputsIOscanningGroup != null)
            {
                Array.Copy(Data, cnt, assem104105DataScanningParameters, 0, assem104105DataScanningParameters.Length);
                bool changed = false;
                for (int p = inputStartIndex; p <= inputStartIndex + 26; p++)
                {
                    byte[] ioScanInputParamValue = new byte[] { Data[cnt], Data[cnt + 1] };
                    cnt += 2;
                    SwapAlternateBytes(ioScanInputParamValue);
                    IParameter parameterCurrent = inputsIOscanningGroup.GetParameter("P" + p);
                    // Only the most recent comparison is kept. Breaking on true preserves it for
                    // the check after the loops.
                    changed = ValidateDecodeIoScanParamValue(parameterCurrent, ioScanInputParamValue);
                    if (changed)
                    {
                        break;
                    }
                }

                inputsIOscanningGroup = GetGroup("Output");
                // The output loop does not start once an input difference has been found.
                for (int p = outputStartIndex; !changed && p <= outputStartIndex + 19; p++)
                {
                    byte[] ioScanInputParamValue = new byte[] { Data[cnt], Data[cnt + 1] };
                    cnt += 2;
                    SwapAlternateBytes(ioScanInputParamValue);
                    IParameter parameterCurrent;
                    if (p < 10)
                    {
                        parameterCurrent = inputsIOscanningGroup.GetParameter("P00" + p);

                    }
                    else
                    {
                        parameterCurrent = inputsIOscanningGroup.GetParameter("P" + p);
                    }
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
        /// Any name other than "Input" returns the output group.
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
        /// When the parameter or attribute is missing, the slot is left as it is in the model.
        /// </summary>
        private void DecodeIoScanParamValue(IParameter parameter, byte[] ioScanInputParamValue)
        {
            if (parameter != null)
            {
                IExtendedAttribute paramValue = parameter.GetAttribute("105/106UnitySolutionAssemblyProfile");
                // The word is read in machine byte order from the two bytes the caller has already
                // swapped.
                UInt16 uio = BitConverter.ToUInt16(ioScanInputParamValue, 0);
                if (paramValue != null)
                {
                    paramValue.ChangeFrom(this, uio, true);
                }
            }
        }
        /// <summary>
        /// Equal when the attribute text matches the word's invariant decimal form.
        /// </summary>
        private bool ValidateDecodeIoScanParamValue(IParameter parameter, byte[] ioScanInputParamValue)
        {
            bool changed = false;
            if (parameter != null)
            {
                IExtendedAttribute paramValue = parameter.GetAttribute("105/106UnitySolutionAssemblyProfile");
                UInt16 uio = BitConverter.ToUInt16(ioScanInputParamValue, 0);
                if (paramValue != null)
                {
                    // E.g. a word of 300 matches only an attribute whose text is exactly "300".
                    changed = !paramValue.AsString().Equals(uio.ToString(CultureInfo.InvariantCulture));
                }
            }
            return changed;
        }
        #endregion

    }
}
