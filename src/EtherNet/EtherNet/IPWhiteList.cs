/*
 * Converts an IP whitelist between the device parameter model and a fixed 422-byte region of the
 * section buffer, in both directions. The region starts with a 2-byte control word whose bits 15
 * down to 12 carry four enable flags. Ten entries follow, each a 2-byte access field and a 40-byte
 * ASCII address. EncodeData fills the buffer from the "EmbeddedWhiteListConfiguration" parameters
 * and then hands off to the base encode. DecodeData lets the base decode run first and then pushes
 * the buffer contents back into the same parameters, walking the entries at the same fixed offsets
 * so a missing parameter never shifts later entries.
 */
namespace EtherNet.EtherNet
{
    using System;
    using ParametersManager.Valorizations.Attributes;
    using ParametersManager.Valorizations.Configurations;
    using ParametersManager.Valorizations.Model;
    using ParametersManager.Valorizations.Parameters;

    /// <summary>
    /// The class is used to handle the EtherNet IPWhiteList details 
    /// </summary>
    public class IPWhiteList : EtherNetSection
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="IPWhiteList" /> class.
        /// </summary>
        /// <param name="deviceParametersModel">The device parameters model.</param>
        /// <param name="etherNetConfConstants">The ether net conf constants.</param>
        /// <param name="advancedBoardType">Type of the advanced board.</param>
        public IPWhiteList(IModel deviceParametersModel, EtherNetConfConstants etherNetConfConstants, AdvancedBoardType advancedBoardType)
            : base(deviceParametersModel, etherNetConfConstants, advancedBoardType)
        {
        }

        /// <summary>
        /// Gets the configuration.
        /// </summary>
        /// <returns>IConfiguration</returns>
        protected virtual IConfiguration GetConfiguration()
        {
            // Virtual so a subclass can supply the configuration; a null result makes EncodeData
            // leave the buffer region unchanged and makes DecodeData skip every parameter update.
            return this.deviceParametersModel.GetConfiguration("EmbeddedWhiteListConfiguration");
        }

        /// <summary>
        /// Encodes the data.
        /// </summary>
        /// <param name="datatoEncode">The datato encode.</param>
        public override void EncodeData(ref byte[] datatoEncode)
        {
            int dataoffset = 0;

            var iPWhiteListEmbeddedconfiguration = this.GetConfiguration();
            if (iPWhiteListEmbeddedconfiguration != null)
            {
                var iPWhiteListparameter = iPWhiteListEmbeddedconfiguration.GetParameter("EnableWhiteList");
                var subnetParam = iPWhiteListEmbeddedconfiguration.GetParameter("EnableSubnet");
                var iPv4Param = iPWhiteListEmbeddedconfiguration.GetParameter("EnableIPV4");
                var iPv6Param = iPWhiteListEmbeddedconfiguration.GetParameter("EnableIPV6");

                var controlData = new byte[2];

                // The current control word is read back from the buffer first, so any flag whose
                // parameter or Value attribute is missing keeps the bit it already had instead of
                // being cleared.
                Array.Copy(this.Data, dataoffset, controlData, 0, controlData.Length);

                // BitArray numbers bits from the least significant bit of byte 0, so indexes 12 to
                // 15 fall in bits 4 to 7 of the second byte; for example, EnableWhiteList alone
                // sets index 15, which is 0x80 in byte 1.
                var controlBitArray = new System.Collections.BitArray(controlData);

                this.EncodeParameter(iPWhiteListparameter, controlBitArray, 15);
                this.EncodeParameter(subnetParam, controlBitArray, 14);
                this.EncodeParameter(iPv4Param, controlBitArray, 13);
                this.EncodeParameter(iPv6Param, controlBitArray, 12);

                ushort bitLocation = 10;
                // Entries begin right after the 2-byte control word and take 42 bytes each, so
                // entry n's access field starts at 2 + (n - 1) * 42; entry 3, for example, has its
                // access field at 86 and its address at 88 to 127, and the tenth entry ends at
                // byte 422.
                dataoffset = 2;

                byte[] iPWhiteListAccessData;
                byte[] iPAddressData;
                var isWhiteListed = false;
                for (int index = 1; index <= 10; index++)
                {
                    // Fresh zeroed buffers for each entry mean an entry whose address or access
                    // parameter is absent is still written, as 42 zero bytes, which keeps the
                    // offsets of later entries fixed.
                    iPWhiteListAccessData = new byte[2];
                    iPAddressData = new byte[40];
                    isWhiteListed = false;
                    // Parameter ids are numbered from 1, e.g. "IPAddress1" and "WhiteList_Access1"
                    // for the first entry.
                    var white_iPAddressparameter = iPWhiteListEmbeddedconfiguration.GetParameter("IPAddress" + index);
                    var white_Accessparameter = iPWhiteListEmbeddedconfiguration.GetParameter("WhiteList_Access" + index);
                    this.EncodeWhiteListedIPAddressDetails(white_iPAddressparameter, white_Accessparameter, ref iPAddressData, ref iPWhiteListAccessData, ref isWhiteListed);

                    // The offset advances by the access array's actual length, because the helper
                    // may have replaced the 2-byte buffer with the attribute's own byte array.
                    Array.Copy(iPWhiteListAccessData, 0, this.data, dataoffset, iPWhiteListAccessData.Length);
                    dataoffset += iPWhiteListAccessData.Length;
                    Array.Copy(iPAddressData, 0, this.data, dataoffset, iPAddressData.Length);
                    dataoffset += iPAddressData.Length;
                }

                var controlBitarray = new System.Collections.BitArray(bitLocation);

                int counter = 0;
                int controlBitArrayIndex = 0;
                while (counter <= 7)
                {
                    controlBitArray[controlBitArrayIndex] = controlBitarray[counter];
                    counter++;
                }

                controlBitArray.CopyTo(controlData, 0);
                // Zeroing byte 0 before writing back leaves only the second byte, which holds bits
                // 8 to 15 and so the four enable flags, in the stored control word.
                controlData[0] = 0;
                Array.Copy(controlData, 0, this.data, 0, controlData.Length);
            }

            // The base encode runs only after this region of the buffer has been written.
            base.EncodeData(ref datatoEncode);
        }

        /// <summary>
        /// Encodes the WhiteListed IPAddress Details.
        /// </summary>
        /// <param name="IPAddparameter">The iPAddparameter.</param>
        /// <param name="AccessParam">The access param.</param>
        /// <param name="whiteListedIPAddress">The ip list.</param>
        /// <param name="access">The access.</param>
        /// <param name="ipWhiteListed">The ip white listed.</param>
        private void EncodeWhiteListedIPAddressDetails(IParameter IPAddparameter, IParameter AccessParam, ref byte[] whiteListedIPAddress, ref byte[] access, ref bool ipWhiteListed)
        {
            // Both the address and the access parameter, and both their Value attributes, must
            // exist; otherwise the caller's zeroed buffers are left untouched.
            if (IPAddparameter != null && AccessParam != null)
            {
                IExtendedAttribute IPAddparameterAttribute = IPAddparameter.GetAttribute("Value");
                IExtendedAttribute AccessParamAttribute = AccessParam.GetAttribute("Value");

                if (IPAddparameterAttribute != null && AccessParamAttribute != null)
                {
                    var masterIPAddressbytes = System.Text.Encoding.ASCII.GetBytes(IPAddparameterAttribute.AsString());
                    Array.Copy(masterIPAddressbytes, 0, whiteListedIPAddress, 0, masterIPAddressbytes.Length);

                    // The bytes are reordered with SwapAlternateBytes after the padding is in
                    // place, and DecodeData applies the same call to the field right after reading
                    // it.
                    this.SwapAlternateBytes(whiteListedIPAddress);
                    // The access value replaces the caller's array reference outright rather than
                    // being copied into the existing 2-byte buffer.
                    access = AccessParamAttribute.AsBytes();
                }
            }
        }

        /// <summary>
        /// Encodes the parameter.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <param name="controlBitArray">The control bit array.</param>
        /// <param name="bitLocation">The bit location.</param>
        private void EncodeParameter(IParameter parameter, System.Collections.BitArray controlBitArray, ushort bitLocation)
        {
            // A flag is set only when the Value attribute's string equals "Enable" exactly, case
            // included; any other string clears it, and a missing parameter or attribute leaves
            // the bit as read from the buffer.
            if (parameter != null)
            {
                IExtendedAttribute parameterAttribute = parameter.GetAttribute("Value");
                if (parameterAttribute != null)
                {
                    bool isEnable = object.Equals(parameterAttribute.AsString(), "Enable");
                    controlBitArray[bitLocation] = isEnable;
                }
            }
        }

        /// <summary>
        /// Decodes the data.
        /// </summary>
        /// <param name="uploadedData">The uploaded data.</param>
        public override void DecodeData(ref byte[] uploadedData)
        {
            // Base decode runs first; everything after it reads the section from Data.
            base.DecodeData(ref uploadedData);

            int dataoffset = 0;

            var controldata = new byte[2];
            var addressData = new byte[40];

            // The control word is taken from the first two bytes before the configuration is
            // checked.
            Array.Copy(this.Data, dataoffset, controldata, 0, controldata.Length);
            var controlBitArray = new System.Collections.BitArray(controldata);
            dataoffset = 2;

            var deviceNameEmbeddedconfiguration = this.GetConfiguration();
            if (deviceNameEmbeddedconfiguration != null)
            {
                var iPWhiteListparameter = deviceNameEmbeddedconfiguration.GetParameter("EnableWhiteList");
                var subnetParam = deviceNameEmbeddedconfiguration.GetParameter("EnableSubnet");

                var iPv4Param = deviceNameEmbeddedconfiguration.GetParameter("EnableIPV4");
                var iPv6Param = deviceNameEmbeddedconfiguration.GetParameter("EnableIPV6");

                // Bits 15 to 12 map to the same four parameters, in the same order, as in
                // EncodeData.
                this.DecodeParameter(iPWhiteListparameter, controlBitArray, 15);
                this.DecodeParameter(subnetParam, controlBitArray, 14);
                this.DecodeParameter(iPv4Param, controlBitArray, 13);
                this.DecodeParameter(iPv6Param, controlBitArray, 12);

                byte controlByte = new byte();

                var bitarray = new System.Collections.BitArray(new byte[] { controlByte });

                int j = 0;

                int index1 = 0;
                while (j <= 7)
                {
                    bitarray[index1] = controlBitArray[j];
                    j++;
                    index1++;
                }

                // Offsets advance for every entry whether or not its parameters exist, mirroring
                // the 42-byte stride used when encoding.
                for (int index = 1; index <= 10; index++)
                {
                    var iPWhiteList_Access = new byte[2];

                    Array.Copy(this.Data, dataoffset, iPWhiteList_Access, 0, iPWhiteList_Access.Length);
                    dataoffset += iPWhiteList_Access.Length;
                    // Only the two lowest bits of the access field's first byte are kept, giving a
                    // value from 0 to 3; access bytes {0x03, 0x00} yield 3, and {0xFE, 0x00} yield
                    // 2.
                    var controlBitArray1 = new System.Collections.BitArray(iPWhiteList_Access);
                    byte[] result = new byte[1];
                    var controlBitArray2 = new System.Collections.BitArray(new byte[] { result[0] });
                    controlBitArray2.SetAll(false);
                    controlBitArray2[0] = controlBitArray1[0];
                    controlBitArray2[1] = controlBitArray1[1];
                    controlBitArray2.CopyTo(result, 0);

                    // The shared 40-byte buffer is fully overwritten for each entry, so no bytes
                    // carry over from the previous address.
                    Array.Copy(this.Data, dataoffset, addressData, 0, addressData.Length);
                    dataoffset += addressData.Length;
                    this.SwapAlternateBytes(addressData);
                    var white_iPAddressparameter = deviceNameEmbeddedconfiguration.GetParameter("IPAddress" + index);
                    var white_Accessparameter = deviceNameEmbeddedconfiguration.GetParameter("WhiteList_Access" + index);
                    this.DecodeWhiteListedIPAddressDetails(white_iPAddressparameter, white_Accessparameter, addressData, result[0]);
                }
            }
        }

        /// <summary>
        /// Decodes the WhiteListed IPAddress Details.
        /// </summary>
        /// <param name="IpAddparameter">The iPAddparameter.</param>
        /// <param name="AccessParam">The access param.</param>
        /// <param name="whiteListedIPAddress">The ip list.</param>
        /// <param name="access">The access.</param>
        private void DecodeWhiteListedIPAddressDetails(IParameter IpAddparameter, IParameter AccessParam, byte[] whiteListedIPAddress, int access)
        {
            // No parameter changes unless both parameters and both Value attributes exist.
            if (IpAddparameter != null && AccessParam != null)
            {
                IExtendedAttribute IpAddparameterAttribute = IpAddparameter.GetAttribute("Value");
                IExtendedAttribute AccessParamAttribute = AccessParam.GetAttribute("Value");

                if (IpAddparameterAttribute != null && AccessParamAttribute != null)
                {
                    // Unused bytes in the field decode as NUL characters, and these are trimmed
                    // from the end of the resulting string.
                    var whiteListedIPAddressValue = System.Text.Encoding.ASCII.GetString(whiteListedIPAddress).TrimEnd('\0');

                    IpAddparameterAttribute.ChangeFrom(this, whiteListedIPAddressValue);

                    string accessValue = null;
                    // The access value maps 3 to "ReadWrite", 1 to "Read" and 0 to "No"; the value
                    // 2 matches no branch, so null is passed to ChangeFromString.
                    if (access == 3)
                    {
                        accessValue = "ReadWrite";
                    }
                    else if (access == 1)
                    {
                        accessValue = "Read";
                    }
                    else if (access == 0)
                    {
                        accessValue = "No";
                    }

                    AccessParamAttribute.ChangeFromString(this, accessValue);
                }
            }
        }

        /// <summary>
        /// Decodes the control data for the Generic settings.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <param name="controlBitArray">The control bit array.</param>
        /// <param name="bitLocation">The bit location.</param>
        private void DecodeParameter(IParameter parameter, System.Collections.BitArray controlBitArray, ushort bitLocation)
        {
            // The raw bit is handed to ChangeFrom as a bool, whereas EncodeParameter reads the
            // attribute back as the string "Enable".
            if (parameter != null)
            {
                IExtendedAttribute parameterAttribute = parameter.GetAttribute("Value");
                if (parameterAttribute != null)
                {
                    parameterAttribute.ChangeFrom(this, controlBitArray[bitLocation]);
                }
            }
        }
    }
}
