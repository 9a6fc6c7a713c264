/*
 * Translates the port 1 rate setting between a parameter string and five bits in bytes 10 and 11
 * of the section's data. EncodeData reads the string from the Value attribute of the RDS1
 * parameter, sets the auto-negotiation, duplex and speed bits, and then calls the base encoding.
 * DecodeData runs the base decoding first, then rebuilds the string with GetRateSettings and
 * stores it in the same attribute. Configuration and parameter names come from virtual methods.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;

namespace EtherNet.EtherNet
{
    public class SwitchControl : EtherNetSection
    {
        #region Private Fields


        /// <summary>
        /// Indices into a BitArray built from Data[10] and Data[11]. BitArray counts from the
        /// lowest bit of the first byte, so 9 to 13 are bits 1 to 5 of Data[11]. Speed and duplex
        /// each use a pair of bits, with one bit per choice.
        /// </summary>
        protected ushort AutoNegotiationBit = 9;
        protected ushort DuplexSrtBit = 10;
        protected ushort DuplesEndBit = 11;
        protected ushort SpeedSrtBit = 12;
        protected ushort SpeedEndBit = 13;
        protected ushort RateSettingBytePosition = 11;
        #endregion

        #region Public Constructors

        public SwitchControl(IModel deviceParametersModel, EtherNetConfConstants etherNetConfConstants, AdvancedBoardType advancedBoardType)
            : base(deviceParametersModel, etherNetConfConstants, advancedBoardType)
        {

        }

        #endregion

        #region Public Methods

        public override void EncodeData(ref byte[] datatoEncode)
        {
            // Works on a copy of the two bytes, so bits outside 9 to 13 keep their current values
            // when the copy is written back.
            byte[] switchControl = new byte[2];
            Array.Copy(Data, 10, switchControl, 0, switchControl.Length);
            BitArray switchControlBitArray = new BitArray(switchControl);
            IConfiguration deviceInformationConfiguration = GetConfiguration();
            string param = null;
            if (deviceInformationConfiguration != null)
            {
                string deviceInformationDeviceName = GetPort1SettingParam();
                IParameter currentParam = deviceInformationConfiguration.GetParameter(deviceInformationDeviceName);
                if (currentParam != null)
                {
                    IExtendedAttribute attribute = currentParam.GetAttribute("Value");
                    if (attribute != null)
                    {
                        param = attribute.AsString();
                    }
                }
            }
            // If the configuration, parameter or attribute is missing, param stays null and the
            // two bytes go back unchanged.
            if (param != null)
            {
                bool selectNoF, selectNoH, endBit1Status, endBit2Status;
                // AUTO sets auto-negotiation and all four pair bits. Any other string clears
                // auto-negotiation and sets one bit of each pair: a string without 100 counts as
                // 10, and one without F counts as half duplex. For example, 100F sets bits 13 and
                // 11 and clears 12, 10 and 9.
                if (param == "AUTO")
                {
                    switchControlBitArray[AutoNegotiationBit] = true;
                    endBit2Status = true;
                    endBit1Status = true;
                    selectNoH = true;
                    selectNoF = true;
                }
                else
                {
                    switchControlBitArray[AutoNegotiationBit] = false;
                    if (param.Contains("100"))
                    {
                        endBit2Status = false;
                        endBit1Status = true;
                    }
                    else
                    {
                        endBit2Status = true;
                        endBit1Status = false;
                    }
                    if (param.Contains("F"))
                    {
                        selectNoH = false;
                        selectNoF = true;
                    }
                    else
                    {
                        selectNoH = true;
                        selectNoF = false;
                    }
                }
                switchControlBitArray[SpeedSrtBit] = endBit2Status;
                switchControlBitArray[SpeedEndBit] = endBit1Status;
                switchControlBitArray[DuplexSrtBit] = selectNoH;
                switchControlBitArray[DuplesEndBit] = selectNoF;
            }
            switchControlBitArray.CopyTo(switchControl, 0);
            // Data is updated before base.EncodeData runs, so the base step sees the new rate
            // bits.
            Array.Copy(switchControl, 0, Data, 10, switchControl.Length);
            base.EncodeData(ref datatoEncode);
        }

        public override void DecodeData(ref byte[] uploadedData)
        {
            base.DecodeData(ref uploadedData);
            byte[] portControl = new byte[2];
            Array.Copy(Data, 10, portControl, 0, portControl.Length);
            string model = GetRateSettings(portControl);
            IConfiguration deviceInformationConfiguration = GetConfiguration();
            if (deviceInformationConfiguration != null)
            {
                string deviceInformationDeviceName = GetPort1SettingParam();
                IParameter currentParam = deviceInformationConfiguration.GetParameter(deviceInformationDeviceName);
                if (currentParam != null)
                {
                    IExtendedAttribute attribute = currentParam.GetAttribute("Value");
                    if (attribute != null)
                    {
                        // Stores the decoded string in the same RDS1 Value attribute that
                        // EncodeData reads.
                        attribute.ChangeFromString(this, model, true);
                    }
                }
            }

        }

        #endregion

        #region private Methods

        /// <summary>
        /// Auto-negotiation is checked first, so the all-set pattern written for AUTO reads back as
        /// AUTO. Otherwise the duplex letter is chosen, and the speed is then put in front of it. A
        /// pair whose two bits are equal adds nothing, so the result can be 100, F or empty. For
        /// example, bits 13 and 11 set give F and then 100F.
        /// </summary>
        protected string GetRateSettings(byte[] portControl)
		{
            string rateSetting = string.Empty;
			BitArray bitArray = new BitArray(portControl);
			if (bitArray[AutoNegotiationBit])
			{
				rateSetting = "AUTO";
			}
			else
			{
                if (bitArray[DuplesEndBit] && !bitArray[DuplexSrtBit])
                {
                    rateSetting = "F";
                }
                else if (!bitArray[DuplesEndBit] && bitArray[DuplexSrtBit])
                {
                    rateSetting = "H";
                }
				if (bitArray[SpeedEndBit] && !bitArray[SpeedSrtBit])
				{
                    rateSetting = rateSetting.Insert(0, "100");
				}
                else if (!bitArray[SpeedEndBit] && bitArray[SpeedSrtBit])
                {
                    rateSetting = rateSetting.Insert(0, "10");
                }
			}
            return rateSetting;
		}
		/// <summary>
		/// Virtual, so subclasses can point the section at other configuration and parameter names.
		/// </summary>
		protected virtual IConfiguration GetConfiguration()
		{
			return deviceParametersModel.GetConfiguration("GenericInformationAdvanced");
		}

		protected virtual string GetPort1SettingParam()
		{
			return "RDS1";
		}
		protected virtual string GetPort2SettingParam()
		{
			return "RDS2";
		}

        #endregion
    }
}
