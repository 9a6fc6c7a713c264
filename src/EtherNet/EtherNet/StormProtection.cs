/*
 * Maps the three-bit StormProtection parameter of the GenericInformation configuration to and from
 * bits 0 to 2 of the 16-bit word at Data bytes 0 and 1. The word's other 13 bits are left as they
 * are in Data. EncodeData reads the word, overwrites the three bits from the parameter and writes
 * the word back before base.EncodeData. DecodeData calls base.DecodeData and copies the three bits
 * from Data into the parameter's value.
 */
namespace EtherNet.EtherNet
{
    using ParametersManager.Valorizations.Attributes;
    using ParametersManager.Valorizations.Configurations;
    using ParametersManager.Valorizations.Model;
    using ParametersManager.Valorizations.Parameters;
    using System;
    using System.Collections;
   
    /// <summary>
    /// Class that represents the Storm Protection Section in EtherNet Advanced
    /// </summary>
    public class StormProtection: EtherNetSection
    {
        public StormProtection(IModel deviceParametersModel, EtherNetConfConstants etherNetConfConstants, AdvancedBoardType advancedBoardType)
        : base(deviceParametersModel, etherNetConfConstants, advancedBoardType)
        {
        }

        /// <summary>
        /// Returns the configuration of the generic section
        /// </summary>
        /// <returns>IConfiguration that reprsents  the generic section</returns>
        protected virtual IConfiguration GetConfiguration()
        {
            // When this returns null, EncodeData writes the word back unchanged and DecodeData
            // changes nothing in the model.
            return this.deviceParametersModel.GetConfiguration("GenericInformation");
        }
        /// <summary>
        /// Encodes the data from the model to the section's internal structure
        /// </summary>
        /// <param name="datatoEncode">encoded storm protection data</param>
        public override void EncodeData(ref byte[] datatoEncode)
        {
            ushort mBFSendIPaddrLSB35Start = 0;
            // The bounds are inclusive, so indices 0, 1 and 2 are handled.
            ushort mBFSendIPaddrLSB35End = 2;   //3Bits
            int stormProtectionOffset = 0;
            byte[] stormProtectionInBytes = new byte[2];
            // Starting from the current word keeps bits 3 to 15 unchanged.
            BitArray stormProtectionBitArray = new BitArray(new byte[] {this.Data[stormProtectionOffset], this.Data[stormProtectionOffset + 1]});
            IConfiguration stormProtectionConfiguration = this.GetConfiguration();
            if (stormProtectionConfiguration is not null)
            {
                IParameter stormProtectionParameter = stormProtectionConfiguration.GetParameter("StormProtection");

                if (stormProtectionParameter is not null)
                {
                    IExtendedAttribute attributeValue = stormProtectionParameter.GetAttribute("Value");
                    if (attributeValue is not null)
                    {
                        // Bits 0 to 2 of the first byte of AsBytes are copied. Example: a first
                        // byte of 5 (binary 101) sets indices 0 and 2 and clears index 1.
                        BitArray tempBitarrayValue = new BitArray(attributeValue.AsBytes());

                        int k = 0;
                        for (int i = mBFSendIPaddrLSB35Start; i <= mBFSendIPaddrLSB35End; i++)
                        {
                            stormProtectionBitArray[i] = tempBitarrayValue[k];
                            k++;
                        }
                    }
                }
            }
            stormProtectionBitArray.CopyTo(stormProtectionInBytes, 0);
            // Only bytes 0 and 1 of Data are rewritten.
            Array.Copy(stormProtectionInBytes, 0, this.Data, stormProtectionOffset, stormProtectionInBytes.Length);
            base.EncodeData(ref datatoEncode);
        }

        public override void DecodeData(ref byte[] uploadedData)
        {
            base.DecodeData(ref uploadedData);
            ushort mBFSendIPaddrLSB35Start = 0;
            ushort mBFSendIPaddrLSB35End = 2;   //3Bits
            byte[] StormProtectionInBytes = new byte[2];
            int offset = 0;

            BitArray StormProtection = new BitArray(new byte[] { this.Data[offset], this.Data[offset + 1] });

            IConfiguration configuration = this.GetConfiguration();

            if (configuration is not null)
            {
                IParameter stormProtectionParameter = configuration.GetParameter("StormProtection");
                if (stormProtectionParameter is not null)
                {
                    IExtendedAttribute ikpValueAttribute = stormProtectionParameter.GetAttribute("Value");
                    if (ikpValueAttribute is not null)
                    {
                        byte[] stormProtectionValueInBytes = ikpValueAttribute.AsBytes();
                        // The attribute bytes are reversed first, so the three bits are placed in
                        // bits 0 to 2 of the array's new first byte.
                        Array.Reverse(stormProtectionValueInBytes);
                        BitArray stormProtectionValueBitArray = new BitArray(stormProtectionValueInBytes);
                        int k = 0;
                        for (int i = mBFSendIPaddrLSB35Start; i <= mBFSendIPaddrLSB35End; i++)
                        {
                            stormProtectionValueBitArray[k] = StormProtection[i];
                            k++;
                        }
                        stormProtectionValueBitArray.CopyTo(stormProtectionValueInBytes, 0);
                        // ToUInt16 reads the first two bytes in host byte order. Only the three
                        // bits were replaced; the other bits of the new value come from the
                        // attribute's current bytes after the reversal.
                        ikpValueAttribute.ChangeFrom(this, BitConverter.ToUInt16(stormProtectionValueInBytes, 0));
                    }
                }
            }
        }
    }
}
