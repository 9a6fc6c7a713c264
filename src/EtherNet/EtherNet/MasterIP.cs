/*
 * Moves the master IP settings between the "GenericInformation" parameters and the first 20 bytes
 * of the section buffer. The layout is a 2-byte enable word using bit 0 of the first byte, then
 * three 2-byte values for TimeOut, HoldUpTime and FallbackMode, then three 4-byte master
 * addresses. EncodeData builds every field in local arrays, writes them in that order and then
 * calls the base encode. DecodeData calls the base decode first, slices the same fields out of
 * Data and, when the configuration exists, pushes them into the parameters. Each master address is
 * spread over four parameters, one per octet.
 */
namespace EtherNet.EtherNet
{
    using System;
    using ParametersManager.Valorizations.Attributes;
    using ParametersManager.Valorizations.Configurations;
    using ParametersManager.Valorizations.Model;
    using ParametersManager.Valorizations.Parameters;

    /// <summary>
    /// The class is used to handle the EtherNet MasterIP details 
    /// </summary>
    public class MasterIP : EtherNetSection
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MasterIP"/> class.
        /// </summary>
        /// <param name="deviceParametersModel">The device parameters model.</param>
        /// <param name="etherNetConfConstants">The ether net conf constants.</param>
        /// <param name="advancedBoardType">Type of the advanced board.</param>
        public MasterIP(IModel deviceParametersModel, EtherNetConfConstants etherNetConfConstants, AdvancedBoardType advancedBoardType)
            : base(deviceParametersModel, etherNetConfConstants, advancedBoardType)
        {
        }

        /// <summary>
        /// Gets the configuration.
        /// </summary>
        /// <returns>IConfiguration</returns>
        protected virtual IConfiguration GetConfiguration()
        {
            // Virtual so the configuration source can be replaced; when it returns null,
            // EncodeData writes all 20 bytes as zeros and DecodeData reads the buffer but changes
            // no parameter.
            return this.deviceParametersModel.GetConfiguration("GenericInformation");
        }

        /// <summary>
        /// Encodes the data.
        /// </summary>
        /// <param name="datatoEncode">The datato encode.</param>
        public override void EncodeData(ref byte[] datatoEncode)
        {
            // All fields start zeroed, so a null configuration, or any setting whose parameter or
            // Value attribute is missing, is written as zeros.
            var masterEnablesData = new byte[2];
            var timeOutData = new byte[2];
            var holdUpTimeData = new byte[2];
            var fallBackModeData = new byte[2];
            var master1IPData = new byte[4];
            var master2IPData = new byte[4];
            var master3IPData = new byte[4];

            var masterEnableIP = false;
            int dataoffset = 0;
            int bitLocation = 0;

            var masterIPEmbeddedconfiguration = this.GetConfiguration();
            if (masterIPEmbeddedconfiguration != null)
            {
                timeOutData = this.EncodeGenericSettingsParameter(masterIPEmbeddedconfiguration, "TimeOut");
                holdUpTimeData = this.EncodeGenericSettingsParameter(masterIPEmbeddedconfiguration, "HoldUpTime");
                fallBackModeData = this.EncodeGenericSettingsParameter(masterIPEmbeddedconfiguration, "FallbackMode");
                this.EncodeMasterIPDetails(ref master1IPData, masterIPEmbeddedconfiguration, "Master1IPAddress");
                this.EncodeMasterIPDetails(ref master2IPData, masterIPEmbeddedconfiguration, "Master2IPAddress");
                this.EncodeMasterIPDetails(ref master3IPData, masterIPEmbeddedconfiguration, "Master3IPAddress");
                // EnableIPMaster stays false when the parameter or its Value attribute is missing.
                var masterIPEnableParameter = masterIPEmbeddedconfiguration.GetParameter("EnableIPMaster");
                if (masterIPEnableParameter != null)
                {
                    var masterIPEnableParameterAttribute = masterIPEnableParameter.GetAttribute("Value");
                    if (masterIPEnableParameterAttribute != null)
                    {
                        masterEnableIP = masterIPEnableParameterAttribute.AsBoolean();
                    }
                }

                // Bit 0 of a BitArray over the two bytes is the least significant bit of byte 0,
                // so an enabled master gives {0x01, 0x00}.
                var masterControlBitArray = new System.Collections.BitArray(masterEnablesData);
                masterControlBitArray[bitLocation] = masterEnableIP;
                masterControlBitArray.CopyTo(masterEnablesData, 0);

                // Each address is reordered with SwapAlternateBytes only after all four octets are
                // filled; DecodeData applies the same call right after reading each address.
                this.SwapAlternateBytes(master1IPData);
                this.SwapAlternateBytes(master2IPData);
                this.SwapAlternateBytes(master3IPData);
            }

            // Fields are written back to back from offset 0: enables at 0, TimeOut at 2,
            // HoldUpTime at 4, FallbackMode at 6, and the three addresses at 8, 12 and 16. The
            // offset advances by each array's actual length, so this layout holds only while every
            // generic setting encodes to two bytes.
            Array.Copy(masterEnablesData, 0, this.Data, dataoffset, masterEnablesData.Length);
            dataoffset += masterEnablesData.Length;

            Array.Copy(timeOutData, 0, this.Data, dataoffset, timeOutData.Length);
            dataoffset += timeOutData.Length;

            Array.Copy(holdUpTimeData, 0, this.Data, dataoffset, holdUpTimeData.Length);
            dataoffset += holdUpTimeData.Length;

            Array.Copy(fallBackModeData, 0, this.Data, dataoffset, fallBackModeData.Length);
            dataoffset += fallBackModeData.Length;

            Array.Copy(master1IPData, 0, this.Data, dataoffset, master1IPData.Length);
            dataoffset += master1IPData.Length;

            Array.Copy(master2IPData, 0, this.Data, dataoffset, master2IPData.Length);
            dataoffset += master2IPData.Length;

            Array.Copy(master3IPData, 0, this.Data, dataoffset, master3IPData.Length);
            dataoffset += master3IPData.Length;

            // The base encode is called after all 20 bytes are in the buffer.
            base.EncodeData(ref datatoEncode);
        }

        /// <summary>
        /// Decodes the data.
        /// </summary>
        /// <param name="uploadedData">The uploaded data.</param>
        public override void DecodeData(ref byte[] uploadedData)
        {
            // Base decode runs before any field is read from Data.
            base.DecodeData(ref uploadedData);

            int dataoffset = 0;

            var masterEnablesData = new byte[2];
            var timeOutData = new byte[2];
            var holdUpTimeData = new byte[2];
            var fallBackModeData = new byte[2];
            var master1IPData = new byte[4];
            var master2IPData = new byte[4];
            var master3IPData = new byte[4];
            int bitLocation = 0;

            Array.Copy(this.Data, dataoffset, masterEnablesData, 0, masterEnablesData.Length);
            dataoffset += masterEnablesData.Length;

            // Reversing before BitConverter.ToUInt16 treats the field as big-endian on a
            // little-endian host: bytes {0x01, 0x2C} become {0x2C, 0x01} and decode to 300.
            Array.Copy(this.Data, dataoffset, timeOutData, 0, timeOutData.Length);
            Array.Reverse(timeOutData);
            dataoffset += timeOutData.Length;

            Array.Copy(this.Data, dataoffset, holdUpTimeData, 0, holdUpTimeData.Length);
            Array.Reverse(holdUpTimeData);
            dataoffset += holdUpTimeData.Length;

            Array.Copy(this.Data, dataoffset, fallBackModeData, 0, fallBackModeData.Length);
            Array.Reverse(fallBackModeData);
            dataoffset += fallBackModeData.Length;

            // Each address is swapped right after reading, matching the swap applied when
            // encoding, before its bytes go to the octet parameters.
            Array.Copy(this.Data, dataoffset, master1IPData, 0, master1IPData.Length);
            this.SwapAlternateBytes(master1IPData);
            dataoffset += master1IPData.Length;

            Array.Copy(this.Data, dataoffset, master2IPData, 0, master2IPData.Length);
            this.SwapAlternateBytes(master2IPData);
            dataoffset += master2IPData.Length;

            Array.Copy(this.Data, dataoffset, master3IPData, 0, master3IPData.Length);
            this.SwapAlternateBytes(master3IPData);
            dataoffset += master3IPData.Length;
            // All fields are sliced out before the configuration is checked, so a null
            // configuration still reads the buffer but updates nothing.
            var masterIPEmbeddedconfiguration = this.GetConfiguration();
            if (masterIPEmbeddedconfiguration != null)
            {
                var timeOutValue = BitConverter.ToUInt16(timeOutData, 0);
                var holdUpTimeValue = BitConverter.ToUInt16(holdUpTimeData, 0);
                var fallBackModeValue = BitConverter.ToUInt16(fallBackModeData, 0);
                var masterControlBitArray = new System.Collections.BitArray(masterEnablesData);

                // Only bit 0 of byte 0 in the enable word drives EnableIPMaster; the other 15 bits
                // are ignored.
                var masterEnable = masterControlBitArray[bitLocation];
                var masterIPEnableParameter = masterIPEmbeddedconfiguration.GetParameter("EnableIPMaster");
                if (masterIPEnableParameter != null)
                {
                    var masterIPEnableParameterAttribute = masterIPEnableParameter.GetAttribute("Value");
                    if (masterIPEnableParameterAttribute != null)
                    {
                        masterIPEnableParameterAttribute.ChangeFrom(this, masterEnable);
                    }
                }

                this.DecodeGenericSettingsParameter(timeOutValue, masterIPEmbeddedconfiguration, "TimeOut");
                this.DecodeGenericSettingsParameter(holdUpTimeValue, masterIPEmbeddedconfiguration, "HoldUpTime");
                this.DecodeGenericSettingsParameter(fallBackModeValue, masterIPEmbeddedconfiguration, "FallbackMode");
                this.DecodeMasterIPDetails(ref master1IPData, masterIPEmbeddedconfiguration, "Master1IPAddress");
                this.DecodeMasterIPDetails(ref master2IPData, masterIPEmbeddedconfiguration, "Master2IPAddress");
                this.DecodeMasterIPDetails(ref master3IPData, masterIPEmbeddedconfiguration, "Master3IPAddress");
            }
        }

        /// <summary>
        /// Decodes the generic setting parameter coordinates and runs. 
        /// </summary>
        /// <param name="parameterValue">The parameter value.</param>
        /// <param name="generalSettingsConfiguration">The General settings configuration.</param>
        /// <param name="parameterId">The parameter identifier.</param>
        private void DecodeGenericSettingsParameter(ushort parameterValue, IConfiguration generalSettingsConfiguration, string parameterId)
        {
            // The caller has already checked the configuration for null; a missing parameter or
            // Value attribute leaves the setting unchanged.
            var genericSettingsParameter = generalSettingsConfiguration.GetParameter(parameterId);
            if (genericSettingsParameter != null)
            {
                var genericSettingsParameterAttribute = genericSettingsParameter.GetAttribute("Value");
                if (genericSettingsParameterAttribute != null)
                {
                    genericSettingsParameterAttribute.ChangeFrom(this, parameterValue);
                }
            }
        }

        /// <summary>
        /// Encodes the generic setting parameter coordinates and runs. 
        /// </summary>
        /// <param name="generalSettingsConfiguration">The General settings configuration.</param>
        /// <param name="parameterId">The parameter identifier.</param>
        /// <returns>encoded value</returns>
        private byte[] EncodeGenericSettingsParameter(IConfiguration generalSettingsConfiguration, string parameterId)
        {
            var genericSettingsParameter = generalSettingsConfiguration.GetParameter(parameterId);
            // Defaults to two zero bytes when the parameter or its Value attribute is missing.
            var encodedValue = new byte[2];
            if (genericSettingsParameter != null)
            {
                var genericSettingsParameterAttribute = genericSettingsParameter.GetAttribute("Value");
                if (genericSettingsParameterAttribute != null)
                {
                    encodedValue = genericSettingsParameterAttribute.AsBytes();
                    // The bytes are reversed so that DecodeData's reverse restores them; if
                    // AsBytes yields {0x2C, 0x01} for 300, the field is written as {0x01, 0x2C}.
                    Array.Reverse(encodedValue);
                }
            }

            return encodedValue;
        }

        /// <summary>
        /// Decodes the MasterIP Details.
        /// </summary>
        /// <param name="masterIPAddress">The master ip list.</param>
        /// <param name="generalSettingsConfiguration">The General settings configuration.</param>
        /// <param name="parameterId">The parameter identifier.</param>
        private void DecodeMasterIPDetails(ref byte[] masterIPAddress, IConfiguration generalSettingsConfiguration, string parameterId)
        {
            // Octet parameters are named by appending 1 to 4 to the id, e.g. "Master1IPAddress1"
            // through "Master1IPAddress4" for the first master, and they take address bytes 0 to 3
            // in that order.
            var master1ThirdQuadParameter = generalSettingsConfiguration.GetParameter(parameterId + "1");
            var master2ThirdQuadParameter = generalSettingsConfiguration.GetParameter(parameterId + "2");
            var master3ThirdQuadParameter = generalSettingsConfiguration.GetParameter(parameterId + "3");
            var master4ThirdQuadParameter = generalSettingsConfiguration.GetParameter(parameterId + "4");
            // All four parameters and all four Value attributes must exist; otherwise none of the
            // octets is updated.
            if (master1ThirdQuadParameter != null && master2ThirdQuadParameter != null && master3ThirdQuadParameter != null && master4ThirdQuadParameter != null)
            {
                var master1ThirdQuadParameterAttribute = master1ThirdQuadParameter.GetAttribute("Value");
                var master2ThirdQuadParameterAttribute = master2ThirdQuadParameter.GetAttribute("Value");
                var master3ThirdQuadParameterAttribute = master3ThirdQuadParameter.GetAttribute("Value");
                var master4ThirdQuadParameterAttribute = master4ThirdQuadParameter.GetAttribute("Value");
                if (master1ThirdQuadParameterAttribute != null && master2ThirdQuadParameterAttribute != null && master3ThirdQuadParameterAttribute != null && master4ThirdQuadParameterAttribute != null)
                {
                    // Each address byte, 0 to 255, is passed to ChangeFrom as a byte value.
                    master1ThirdQuadParameterAttribute.ChangeFrom(this, masterIPAddress[0]);
                    master2ThirdQuadParameterAttribute.ChangeFrom(this, masterIPAddress[1]);
                    master3ThirdQuadParameterAttribute.ChangeFrom(this, masterIPAddress[2]);
                    master4ThirdQuadParameterAttribute.ChangeFrom(this, masterIPAddress[3]);
                }
            }
        }

        /// <summary>
        /// Encodes the master IPAddress Details.
        /// </summary>
        /// <param name="masterIPAddress">The master ip list.</param>
        /// <param name="generalSettingsConfiguration">The General settings configuration.</param>
        /// <param name="parameterId">The parameter identifier.</param>
        private void EncodeMasterIPDetails(ref byte[] masterIPAddress, IConfiguration generalSettingsConfiguration, string parameterId)
        {
            // Uses the same naming as DecodeMasterIPDetails; if any of the four octets or their
            // attributes is missing, the caller's zeroed array is left as it is.
            var master1ThirdQuadParameter = generalSettingsConfiguration.GetParameter(parameterId + "1");
            var master2ThirdQuadParameter = generalSettingsConfiguration.GetParameter(parameterId + "2");
            var master3ThirdQuadParameter = generalSettingsConfiguration.GetParameter(parameterId + "3");
            var master4ThirdQuadParameter = generalSettingsConfiguration.GetParameter(parameterId + "4");
            if (master1ThirdQuadParameter != null && master2ThirdQuadParameter != null && master3ThirdQuadParameter != null && master4ThirdQuadParameter != null)
            {
                var master1ThirdQuadParameterAttribute = master1ThirdQuadParameter.GetAttribute("Value");
                var master2ThirdQuadParameterAttribute = master2ThirdQuadParameter.GetAttribute("Value");
                var master3ThirdQuadParameterAttribute = master3ThirdQuadParameter.GetAttribute("Value");
                var master4ThirdQuadParameterAttribute = master4ThirdQuadParameter.GetAttribute("Value");
                if (master1ThirdQuadParameterAttribute != null && master2ThirdQuadParameterAttribute != null && master3ThirdQuadParameterAttribute != null && master4ThirdQuadParameterAttribute != null)
                {
                    int index = 0;
                    // Index 0 on a little-endian host and index 1 on a big-endian host pick the
                    // least significant byte of a two-byte host-order value; octet 192 as {0xC0,
                    // 0x00} on a little-endian host gives 0xC0. Any higher-order bytes are
                    // dropped.
                    if (!BitConverter.IsLittleEndian)
                    {
                        index = 1;
                    }

                    masterIPAddress[0] = master1ThirdQuadParameterAttribute.AsBytes()[index];
                    masterIPAddress[1] = master2ThirdQuadParameterAttribute.AsBytes()[index];
                    masterIPAddress[2] = master3ThirdQuadParameterAttribute.AsBytes()[index];
                    masterIPAddress[3] = master4ThirdQuadParameterAttribute.AsBytes()[index];
                }
            }
        }
    }
}
