/*
 * Extends the switch-control section with a 14-byte block whose bytes 12 and 13 hold port-2 link
 * bits. Encoding turns the configuration's port-2 setting string into auto-negotiation, speed and
 * duplex bits. Decoding turns those two bytes back into a setting string. Both directions find the
 * setting through GetConfiguration and GetPort2SettingParam, use its "Value" attribute, and also
 * call the base class's encoding or decoding.
 */
using System;
using System.Collections;
using EtherNet.EtherNet;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;

namespace EtherNet.AdvancedEtherNet
{
    public class AdvancedSwitchControl:SwitchControl
    {
       
        /// <summary>
        /// Created on first access and reused after that; EncodeData and DecodeData treat indices
        /// 12 and 13 as the link-setting word.
        /// </summary>
        protected override byte[] Data
        {
            get
            {
                if (data == null)
                {
                    data = new byte[14];
                }
                return data;
            }
        }
        /// <summary>
        /// Header and data offsets come from the Advanced switch-control constants.
        /// </summary>
        protected override UInt16 HeaderIndex
        {
            get { return this.EtherNetConfConstants.SwitchControl_Advanced_HeaderIndex; }
        }
        protected override UInt16 DataIndex
        {
            get { return this.EtherNetConfConstants.SwitchControl_Advanced_DataIndex; }
        }
        public AdvancedSwitchControl(IModel deviceParametersModel, EtherNetConfConstants etherNetConfConstants, AdvancedBoardType advancedBoardType)
            : base(deviceParametersModel, etherNetConfConstants, advancedBoardType)
        {
        }
        /// <summary>
        /// Copies this section's 14 bytes out of the full buffer at DataIndex, patches the link
        /// bits in bytes 12 and 13 from the configuration, then runs the base encoding; Array.Copy
        /// throws if datatoEncode is shorter than DataIndex + 14.
        /// </summary>
        public override void EncodeData(ref byte[] datatoEncode)
        {
            Array.Copy(datatoEncode, DataIndex, Data, 0, Data.Length);
            byte[] settingsToEncode = new byte[2];
            Array.Copy(Data, 12, settingsToEncode, 0, settingsToEncode.Length);
            // BitArray numbers bits least-significant first, so byte 12 gives indices 0 to 7 and
            // byte 13 gives 8 to 15.
            BitArray bitArraySetting = new BitArray(settingsToEncode);
            IConfiguration configuration = GetConfiguration();
            string selectedSetting = null;
            if (configuration!=null)
            {
                string param = GetPort2SettingParam();
                IParameter parameterSetting = configuration.GetParameter(param);
                if (parameterSetting != null)
                {
                    IExtendedAttribute extendedEaderteImageAttribute = parameterSetting.GetAttribute("Value");
                    if (extendedEaderteImageAttribute != null)
                    {
                        selectedSetting = extendedEaderteImageAttribute.AsString();
                    }
                }
            }
            // With no configuration, parameter or attribute, the copied bits are written back
            // unchanged.
            if (selectedSetting != null)
            {
                bool duplexSrt;
                bool duplesEnd;
                bool speedSrt;
                bool speedEnd;
                // "AUTO" must match exactly and sets all five bits; any other string is read by
                // substring, e.g. "100F" contains "100" and "F", giving speedSrt false, speedEnd
                // true, duplexSrt false, duplesEnd true, while a string with neither flips each
                // pair.
                if (selectedSetting=="AUTO")
                {
                    bitArraySetting[AutoNegotiationBit] = true;
                    speedSrt = true;
                    speedEnd = true;
                    duplexSrt = true;
                    duplesEnd = true;
                }
                else
                {
                    bitArraySetting[AutoNegotiationBit] = false;
                    if (selectedSetting.Contains("100"))
                    {
                        speedSrt = false;
                        speedEnd = true;
                    }
                    else
                    {
                        speedSrt = true;
                        speedEnd = false;
                    }
                    if (selectedSetting.Contains("F"))
                    {
                        duplexSrt = false;
                        duplesEnd = true;
                    }
                    else
                    {
                        duplexSrt = true;
                        duplesEnd = false;
                    }
                }

                bitArraySetting[SpeedSrtBit] = speedSrt;
                bitArraySetting[SpeedEndBit] = speedEnd;
                bitArraySetting[DuplexSrtBit] = duplexSrt;
                bitArraySetting[DuplesEndBit] = duplesEnd;
            }
            // The bits go back into Data before the base call, so that call sees the updated link
            // word.
            bitArraySetting.CopyTo(settingsToEncode,0);
            Array.Copy(settingsToEncode, 0, Data, 12, settingsToEncode.Length);
            base.EncodeData(ref datatoEncode);
        }
        /// <summary>
        /// Base decoding runs first, then bytes 12 and 13 of Data become a setting string through
        /// GetRateSettings, which is pushed into the port-2 parameter's Value attribute with this
        /// section passed as the source of the change.
        /// </summary>
        public override void DecodeData(ref byte[] uploadedData)
        {
            base.DecodeData(ref uploadedData);
            byte[] speedToDecode = new byte[2];
            Array.Copy(Data, 12, speedToDecode, 0, speedToDecode.Length);
            string selectedSetting = GetRateSettings(speedToDecode);
            IConfiguration configuration = GetConfiguration();
            if (configuration != null)
            {
                string param = GetPort2SettingParam();
                IParameter parameterSetting = configuration.GetParameter(param);
                if (parameterSetting != null)
                {
                    IExtendedAttribute extendedEaderteImageAttribute = parameterSetting.GetAttribute("Value");
                    if (extendedEaderteImageAttribute != null)
                    {
                        extendedEaderteImageAttribute.ChangeFromString(this, selectedSetting, true);
                    }
                }
            }
        }
    }
}
