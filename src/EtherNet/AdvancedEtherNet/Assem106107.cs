/*
 * Detects whether an uploaded assembly 106/107 block differs from the scanning parameters in the
 * model. EncodeData and DecodeData only hand the 96-byte Data buffer to the base class, so the
 * table itself is never written into the model here. ValidateDecodeData calls the base class first
 * and then reads the words after the two count bytes from Data. It compares each word with the
 * 105/106UnitySolutionAssemblyProfile attribute of the matching input or output parameter.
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
    /// Assembly 106/107 section: encode and decode only pass the 96-byte block through the base
    /// class; only change detection reads the table.
    /// </summary>
    public class Assem106107 : EtherNetSection
    {
        #region Public Constructors

        public Assem106107(IModel deviceParametersModel, EtherNetConfConstants etherNetConfConstants, AdvancedBoardType advancedBoardType)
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
                    // 96 bytes hold two count bytes and room for 47 words, of which the validation
                    // reads 46.
                    data = new byte[96];
                }
                return data;
            }
        }

        protected override ushort HeaderIndex
        {
            get
            {
                return (ushort)EtherNetConfConstants.Assembly106107_Advanced_HeaderIndex;
            }
        }

        protected override ushort DataIndex
        {
            get
            {
                return (ushort)EtherNetConfConstants.Assembly106107_Advanced_DataIndex;
            }

        }

        public override void EncodeData(ref byte[] datatoEncode)
        {
            base.EncodeData(ref datatoEncode);
        }

    

        public override void DecodeData(ref byte[] uploadedData)
        {
            base.DecodeData(ref uploadedData);
        }
        /// <summary>
        /// Checks 26 input words (P007 to P032) then 20 output words (P063 to P082) against the
        /// 105/106 profile attribute, stopping at the first difference.
        /// </summary>
        public override TypeOfDatasetChange ValidateDecodeData(ref byte[] uploadedData)
        {
            // The base status is replaced only when a differing word is found.
            TypeOfDatasetChange changeStatus = base.ValidateDecodeData(ref uploadedData);
            int cnt = 0;
            byte numofInputs = Data[cnt];
            cnt++;
            byte numofOutputs = Data[cnt];
            cnt++;
            byte[] assem104105DataScanningParameters = new byte[94];
            IGroup inputsIOscanningGroup = GetGroup("Input");
            // Inputs 7 to 32 give 26 words at bytes 2 to 53, and outputs 63 to 82 give 20 words at
            // bytes 54 to 93, so bytes 94 and 95 are never compared.
            ushort inputStartIndex = 7;
            ushort outputStartIndex = 63;
            // If the input group is null, the base status is returned with no comparison.
            if (inputsIOscanningGroup != null)
            {
                Array.Copy(Data, cnt, assem104105DataScanningParameters, 0, assem104105DataScanningParameters.Length);
                bool changed = false;
                for (int p = inputStartIndex; p <= inputStartIndex + 25; p++)
                {
                    // The pair is taken in block order and then swapped, as in the 104/105
                    // section.
                    byte[] ioScanInputParamValue = new byte[] { Data[cnt], Data[cnt + 1] };
                    cnt += 2;
                    SwapAlternateBytes(ioScanInputParamValue);
                    string newparamName = "P" + p.ToString("000");
                    IParameter parameterCurrent = inputsIOscanningGroup.GetParameter(newparamName);
                    // A missing parameter compares as unchanged, and its two bytes are still
                    // consumed so later slots stay aligned.
                    changed = ValidateDecodeIoScanParamValue(parameterCurrent, ioScanInputParamValue);
                    if (changed)
                    {
                        break;
                    }
                }

                inputsIOscanningGroup = GetGroup("Output");
                for (int p = outputStartIndex; !changed && p <= outputStartIndex + 19; p++)
                {
                    byte[] ioScanInputParamValue = new byte[] { Data[cnt], Data[cnt + 1] };
                    cnt += 2;
                    SwapAlternateBytes(ioScanInputParamValue);
                    IParameter parameterCurrent;
                    // p is never below 10 here, since outputs start at 63.
                    if (p < 10)
                    {
                        string newparamName = "P" + p.ToString("000");
                        parameterCurrent = inputsIOscanningGroup.GetParameter(newparamName);

                    }
                    else
                    {
                        // Both branches pad to three digits, giving P063 to P082.
                        parameterCurrent = inputsIOscanningGroup.GetParameter("P" + p.ToString("000"));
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
        private void DecodeIoScanParamValue(IParameter parameter, byte[] ioScanInputParamValue)
        {
            if (parameter != null)
            {
                IExtendedAttribute paramValue = parameter.GetAttribute("105/106UnitySolutionAssemblyProfile");
                UInt16 uio = BitConverter.ToUInt16(ioScanInputParamValue, 0);
                if (paramValue != null)
                {
                    paramValue.ChangeFrom(this, uio, true);
                }
            }
        }
        /// <summary>
        /// Compares the model text with the uploaded word's invariant decimal form; a missing
        /// parameter or attribute counts as unchanged.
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
                    // E.g. a word of 12 matches only the text "12"; "012" would count as changed.
                    changed = !paramValue.AsString().Equals(uio.ToString(CultureInfo.InvariantCulture));
                }
            }
            return changed;
        }
        #endregion
    }
}
