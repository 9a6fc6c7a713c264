/*
 * Moves the eight PAN values of the "RAM" configuration into and out of the first bytes of a
 * 64-byte device-name area at the start of Data. EncodeData packs each value's bytes in reverse
 * order into a 16-byte block, passes all 64 bytes through SwapAlternateBytes, copies them into
 * Data and then calls base.EncodeData. DecodeData calls base.DecodeData first and then reads one
 * UInt16 per present PAN from the start of Data.
 */
using System;
using System.Linq;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Parameters;

namespace EtherNet.EtherNet
{
    public class DeviceName : EtherNetSection
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public DeviceName(IModel deviceParametersModel, EtherNetConfConstants etherNetConfConstants, AdvancedBoardType advancedBoardType)
            : base(deviceParametersModel, etherNetConfConstants, advancedBoardType)
        {

        }

        /// <summary>
        /// Get Configuration for DeviceName
        /// </summary>
        protected virtual IConfiguration GetConfiguration()
        {
            return deviceParametersModel.GetConfiguration("GenericInformation");
        }


        /// <summary>
        /// Overriden method of base class to encode specific implementation
        /// </summary>
        public override void EncodeData(ref byte[] datatoEncode)
        {
            // Only the first 16 of these 64 bytes receive PAN values; the rest stay zero.
            byte[] deviceName = new byte[64];
            IConfiguration ramConfigurationForPan = deviceParametersModel.GetConfiguration("RAM");
            EncodeDeviceName(ref deviceName, ramConfigurationForPan);
            SwapAlternateBytes(deviceName);
            Array.Copy(deviceName, 0, Data, 0, deviceName.Length);
            base.EncodeData(ref datatoEncode);

        }

        /// <summary>
        /// Retrieve and encdoe the device name from RAM configuration.
        /// </summary>
        private void EncodeDeviceName(ref byte[] deviceName, IConfiguration ramConfiguration)
        {
            if (ramConfiguration != null)
            {


                // Eight PAN values of two bytes each fill these 16 bytes; if the values add up to
                // more than 16 bytes, the write past the end throws.
                byte[] tempDeviceName = new byte[16];
                int index = 0;
                for (int i = 0; i < 8; i++)
                {
                    IParameter pan = ramConfiguration.GetParameter("PAN" + i);
                    if (pan != null)
                    {
                        IExtendedAttribute valueAttribute = pan.GetAttribute("Value");
                        if (valueAttribute != null)
                        {
                            byte[] panValueBytes = valueAttribute.AsBytes();
                            // Reversal puts the last byte first, so bytes 0x12, 0x34 from AsBytes
                            // are stored as 0x34, 0x12. A missing PAN or attribute adds nothing,
                            // so later values move forward.
                            for (int j = panValueBytes.Length - 1; j >= 0; j--)
                            {
                                tempDeviceName[index] = panValueBytes[j];
                                index++;
                            }
                        }
                    }
                }
                Array.Copy(tempDeviceName, 0, deviceName, 0, tempDeviceName.Length);
            }
        }

        /// <summary>
        /// Overriden method of base class to decode specific implementation
        /// </summary>
        public override void DecodeData(ref byte[] uploadedData)
        {
            base.DecodeData(ref uploadedData);
            int index = 0;
            byte[] deviceName = new byte[64];
            Array.Copy(Data, index, deviceName, 0, deviceName.Length);
            IConfiguration ramConfigurationForPan = deviceParametersModel.GetConfiguration("RAM");
            if (ramConfigurationForPan != null)
            {
                int j = 0;
                for (int i = 0; i < 8; i++)
                {
                    IParameter pan = ramConfigurationForPan.GetParameter("PAN" + i);
                    if (pan != null)
                    {
                        IExtendedAttribute valueAttribute = pan.GetAttribute("Value");
                        if (valueAttribute != null)
                        {
                            // j advances only for PANs that are present, matching the packing in
                            // EncodeDeviceName; ToUInt16 uses machine byte order, so bytes 0x34,
                            // 0x12 read as 0x1234 on a little-endian host.
                            ushort panValue = BitConverter.ToUInt16(deviceName, j);
                            j += 2;
                            valueAttribute.ChangeFrom(this, panValue, true);
                        }
                    }
                }
            }
        }




    }

}
