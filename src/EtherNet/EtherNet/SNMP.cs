/*
 * Converts the SNMP settings of a device parameter model to and from a fixed 326-byte layout at
 * the start of the section's Data buffer. EncodeData reads parameters of the configuration
 * returned by GetConfiguration into per-field buffers, passes each through SwapAlternateBytes and
 * packs them back to back. DecodeData unpacks the same layout, applies the same byte handling in
 * mirrored order and writes the values back through ChangeFrom. The two directions share field
 * order and sizes, so a change to one layout must be repeated in the other. Manager addresses
 * travel as dotted ASCII text but are held in the model as four byte-valued parameters each.
 */
using System;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations.Attributes;
using System.Net;
using System.Text;

namespace EtherNet.EtherNet
{
    /// <summary>
    /// This class is used to manage the SNMP part of the Ethernet Section
    /// </summary>
    public class SNMP : EtherNetSection
    {
        #region Constructor

        /// <summary>
        /// Constructs a SNMP based on a device parameters
        /// </summary>
        /// <param name="deviceParametersModel">The model containing the device parameters</param>
        /// <param name="etherNetConfConstants">The wrapper of values for this Ethernet section</param>
        /// <param name="advancedBoardType">The advancedBoardType of the device</param>
        public SNMP(IModel deviceParametersModel, EtherNetConfConstants etherNetConfConstants, AdvancedBoardType advancedBoardType)
            : base(deviceParametersModel, etherNetConfConstants, advancedBoardType)
        {
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Internal method used to retrieve the configuration.
        /// This method is mainly available in order to be overridden into the SNMPv3 class
        /// </summary>
        /// <returns>the configuration</returns>
        protected virtual IConfiguration GetConfiguration()
        {
            // A null result here makes EncodeData leave Data untouched before calling the base,
            // and makes DecodeData skip every parameter update.
            return deviceParametersModel.GetConfiguration("SNMP");
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Fills each field buffer from the configuration, then copies them into Data in a fixed
        /// order. When the configuration is missing, only the base encoding runs.
        /// </summary>
        public override void EncodeData(ref byte[] datatoEncode)
        {
            // Field sizes define the layout: 64+64+2+32*6+4 = 326 bytes. A field whose parameter
            // is missing or rejected stays all zeros.
            byte[] manager1IpAddress = new byte[64];
            byte[] manager2IpAddress = new byte[64];
            byte[] reserved = new byte[2];
            byte[] systemName = new byte[32];
            byte[] systemLocation = new byte[32];
            byte[] systemContact = new byte[32];
            byte[] getCommunityName = new byte[32];
            byte[] setCommunityName = new byte[32];
            byte[] trapCommunityName = new byte[32];
            byte[] controlTrapEnable = new byte[4];

            // The layout is written only when a configuration exists; otherwise Data keeps
            // whatever it already held.
            IConfiguration configuration = GetConfiguration();
            if (configuration != null)
            {
                // Each address is read from four parameters named with the suffixes 1 to 4 and
                // written as NUL-terminated text.
                EncodeManagerIPAddress(ref manager1IpAddress, configuration, "Manager1IPAddress");
                EncodeManagerIPAddress(ref manager2IpAddress, configuration, "Manager2IPAddress");
                // The two reserved bytes always carry the value 8224 in the machine's byte order,
                // whatever the parameters hold.
                reserved = BitConverter.GetBytes((ushort)8224);
                // Text fields larger than their 32-byte slot are dropped and leave zeros;
                // SystemName is further cut to 16 bytes.
                EncodeSNMPParameter(ref systemName, configuration, "SystemName");
                EncodeSNMPParameter(ref systemLocation, configuration, "SystemLocation");
                EncodeSNMPParameter(ref systemContact, configuration, "SystemContact");
                EncodeSNMPParameter(ref getCommunityName, configuration, "GetCommunityName");
                EncodeSNMPParameter(ref setCommunityName, configuration, "SetCommunityName");
                EncodeSNMPParameter(ref trapCommunityName, configuration, "TrapCommunityName");

                // If the parameter or its Value attribute is missing, the four trap bytes remain
                // zero.
                IParameter controlTrapEnableParam = configuration.GetParameter("ControlTrapEnable");
                if (controlTrapEnableParam != null)
                {
                    IExtendedAttribute controlTrapEnableAttr = controlTrapEnableParam.GetAttribute("Value");
                    if (controlTrapEnableAttr != null)
                    {
                        uint value;
                        // The TryParse result is ignored, so a non-numeric or out-of-range string
                        // encodes as 0.
                        uint.TryParse(controlTrapEnableAttr.AsString(), out value);
                        controlTrapEnable = BitConverter.GetBytes(value);
                    }
                }

                // Every field goes through SwapAlternateBytes before packing; DecodeData applies
                // it to the same fields after unpacking. For the trap value the reverse comes
                // first here and last in DecodeData, so the two sequences mirror each other.
                SwapAlternateBytes(manager1IpAddress);
                SwapAlternateBytes(manager2IpAddress);
                SwapAlternateBytes(systemName);
                SwapAlternateBytes(systemLocation);
                SwapAlternateBytes(systemContact);
                SwapAlternateBytes(setCommunityName);
                SwapAlternateBytes(getCommunityName);
                SwapAlternateBytes(trapCommunityName);
                Array.Reverse(controlTrapEnable); // to encode the trap enable param in network order
                SwapAlternateBytes(controlTrapEnable);

                // image
                int offSet = 0;
                // Offsets run 0, 64, 128, 130, 162, 194, 226, 258, 290 and 322, ending at byte
                // 326; Data must be at least that long.
                Array.Copy(manager1IpAddress, 0, this.Data,
                                offSet, manager1IpAddress.Length);
                // Assigning instead of adding gives the same 64, because offSet was still zero.
                offSet = manager1IpAddress.Length;
                Array.Copy(manager2IpAddress, 0, this.Data,
                                offSet, manager2IpAddress.Length);
                offSet += manager2IpAddress.Length;
                Array.Copy(reserved, 0, this.Data,
                                offSet, reserved.Length);
                offSet += reserved.Length;
                Array.Copy(systemName, 0, this.Data,
                                offSet, systemName.Length);
                offSet += systemName.Length;
                Array.Copy(systemLocation, 0, this.Data,
                                offSet, systemLocation.Length);
                offSet += systemLocation.Length;
                Array.Copy(systemContact, 0, this.Data,
                                offSet, systemContact.Length);
                offSet += systemContact.Length;
                // Get comes before Set in the image, although the swap calls above list Set first;
                // only the copy order fixes the layout.
                Array.Copy(getCommunityName, 0, this.Data,
                                offSet, getCommunityName.Length);
                offSet += getCommunityName.Length;
                Array.Copy(setCommunityName, 0, this.Data,
                                offSet, setCommunityName.Length);
                offSet += setCommunityName.Length;
                Array.Copy(trapCommunityName, 0, this.Data,
                                offSet, trapCommunityName.Length);
                offSet += trapCommunityName.Length;
                Array.Copy(controlTrapEnable, 0, this.Data,
                                offSet, controlTrapEnable.Length);
            }
            // The base call runs after Data is filled, so it sees the new SNMP image.
            base.EncodeData(ref datatoEncode);
        }

        /// <summary>
        /// Runs the base decoding first, then slices Data with the same offsets and sizes
        /// EncodeData uses.
        /// </summary>
        public override void DecodeData(ref byte[] uploadedData)
        {
            // Must precede the slicing, since the copies below read whatever Data holds after this
            // call.
            base.DecodeData(ref uploadedData);
            byte[] manager1IpAddress = new byte[64];
            byte[] manager2IpAddress = new byte[64];
            byte[] reserved = new byte[2];
            byte[] systemName = new byte[32];
            byte[] systemLocation = new byte[32];
            byte[] systemContact = new byte[32];
            byte[] getCommunityName = new byte[32];
            byte[] setCommunityName = new byte[32];
            byte[] trapCommunityName = new byte[32];
            byte[] controlTrapEnable = new byte[4];

            // image
            int offSet = 0;
            // The reserved slice is copied only to advance the offset; its content is never used.
            Array.Copy(this.Data, offSet, manager1IpAddress, 0, manager1IpAddress.Length);
            offSet += manager1IpAddress.Length;
            Array.Copy(this.Data, offSet, manager2IpAddress, 0, manager2IpAddress.Length);
            offSet += manager2IpAddress.Length;
            Array.Copy(this.Data, offSet, reserved, 0, reserved.Length);
            offSet += reserved.Length;
            Array.Copy(this.Data, offSet, systemName, 0, systemName.Length);
            offSet += systemName.Length;
            Array.Copy(this.Data, offSet, systemLocation, 0, systemLocation.Length);
            offSet += systemLocation.Length;
            Array.Copy(this.Data, offSet, systemContact, 0, systemContact.Length);
            offSet += systemContact.Length;
            Array.Copy(this.Data, offSet, getCommunityName, 0, getCommunityName.Length);
            offSet += getCommunityName.Length;
            Array.Copy(this.Data, offSet, setCommunityName, 0, setCommunityName.Length);
            offSet += setCommunityName.Length;
            Array.Copy(this.Data, offSet, trapCommunityName, 0, trapCommunityName.Length);
            offSet += trapCommunityName.Length;
            Array.Copy(this.Data, offSet, controlTrapEnable, 0, controlTrapEnable.Length);

            // Without a configuration, the sliced buffers are discarded and no parameter changes.
            IConfiguration configuration = GetConfiguration();
            if (configuration != null)
            {
                // Undoes the packing transform before any field is interpreted as text or a
                // number.
                SwapAlternateBytes(manager1IpAddress);
                SwapAlternateBytes(manager2IpAddress);
                SwapAlternateBytes(systemName);
                SwapAlternateBytes(systemLocation);
                SwapAlternateBytes(systemContact);
                SwapAlternateBytes(setCommunityName);
                SwapAlternateBytes(getCommunityName);
                SwapAlternateBytes(trapCommunityName);
                SwapAlternateBytes(controlTrapEnable);

                // Each manager slot is parsed as an IPv4 text address and split back into its four
                // byte parameters.
                DecodeManagerIPAddress(ref manager1IpAddress, configuration, "Manager1IPAddress", "Manager1DomainName");
                DecodeManagerIPAddress(ref manager2IpAddress, configuration, "Manager2IPAddress", "Manager2DomainName");
                // Each 32-byte text field is read as ASCII with trailing NULs removed.
                DecodeSNMPParameter(ref systemName, configuration, "SystemName");
                DecodeSNMPParameter(ref systemLocation, configuration, "SystemLocation");
                DecodeSNMPParameter(ref systemContact, configuration, "SystemContact");
                DecodeSNMPParameter(ref setCommunityName, configuration, "SetCommunityName");
                DecodeSNMPParameter(ref getCommunityName, configuration, "GetCommunityName");
                DecodeSNMPParameter(ref trapCommunityName, configuration, "TrapCommunityName");

                IParameter controlTrapEnableParam = configuration.GetParameter("ControlTrapEnable");
                if (controlTrapEnableParam != null)
                {
                    IExtendedAttribute controlTrapEnableAttr = controlTrapEnableParam.GetAttribute("Value");
                    if (controlTrapEnableAttr != null)
                    {
                        // Reversing after the swap mirrors the encode order, where the reverse
                        // came before the swap.
                        Array.Reverse(controlTrapEnable); // from network order
                        uint value = BitConverter.ToUInt32(controlTrapEnable, 0);
                        controlTrapEnableAttr.ChangeFrom(this, value, true);
                    }
                }
            }
        }

        /// <summary>
        /// Copies the raw bytes of the parameter's Value into the zeroed slot. A missing parameter
        /// or attribute, or a value longer than the slot, leaves the slot all zeros.
        /// </summary>
        private void EncodeSNMPParameter(ref byte[] parameterValue, IConfiguration snmpConfiguration, string snmpParameterId)
        {
            IParameter snmpParameterX = snmpConfiguration.GetParameter(snmpParameterId);
            if (snmpParameterX != null)
            {
                IExtendedAttribute snmpParamAttr = snmpParameterX.GetAttribute("Value");
                if (snmpParamAttr != null)
                {
                    byte[] snmpParamValueAsByteArray = snmpParamAttr.AsBytes();

                    // SystemName is capped at 16 bytes: a 20-byte name keeps its first 16, a
                    // 10-byte name keeps all 10, a 40-byte name fails the length check and writes
                    // nothing.
                    if ("SystemName".Equals(snmpParameterId))
                    {
                        if (snmpParamValueAsByteArray.Length <= parameterValue.Length)
                        {
                            Array.Copy(snmpParamValueAsByteArray, parameterValue,
                                       (snmpParamValueAsByteArray.Length >= 16) ? 16
                                                                                : snmpParamValueAsByteArray.Length);
                        }
                    }
                    else
                    {
                        // Other fields use the whole slot; a value of exactly 32 bytes fills it
                        // with no terminating NUL.
                        if (snmpParamValueAsByteArray.Length <= parameterValue.Length)
                        {
                            Array.Copy(snmpParamValueAsByteArray, parameterValue,
                                       snmpParamValueAsByteArray.Length);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Turns a 32-byte slot back into a string and stores it in the parameter's Value.
        /// </summary>
        private void DecodeSNMPParameter(ref byte[] parameterValue,
                                            IConfiguration snmpConfiguration,
                                            string snmpParameterId)
        {
            IParameter snmpParameterX = snmpConfiguration.GetParameter(snmpParameterId);
            if (snmpParameterX != null)
            {
                IExtendedAttribute snmpParamAttr = snmpParameterX.GetAttribute("Value");
                if (snmpParamAttr != null)
                {
                    // TrimEnd drops only trailing NULs, so "abc" followed by 29 zeros becomes
                    // "abc", while a NUL inside the text stays in the string.
                    snmpParamAttr.ChangeFrom(this, Encoding.ASCII.GetString(parameterValue).TrimEnd('\0'), true);
                }
            }
        }

        private void EncodeManagerIPAddress(ref byte[] managerIPAddress,
                                            IConfiguration snmpConfiguration, string managerId)
        {
            IParameter manager1Byte1 = snmpConfiguration.GetParameter(managerId + "1");
            IParameter manager1Byte2 = snmpConfiguration.GetParameter(managerId + "2");
            IParameter manager1Byte3 = snmpConfiguration.GetParameter(managerId + "3");
            IParameter manager1Byte4 = snmpConfiguration.GetParameter(managerId + "4");
            if (manager1Byte1 != null && manager1Byte2 != null
                && manager1Byte3 != null && manager1Byte4 != null)
            {
                IExtendedAttribute manager1Byte1Attr = manager1Byte1.GetAttribute("Value");
                IExtendedAttribute manager1Byte2Attr = manager1Byte2.GetAttribute("Value");
                IExtendedAttribute manager1Byte3Attr = manager1Byte3.GetAttribute("Value");
                IExtendedAttribute manager1Byte4Attr = manager1Byte4.GetAttribute("Value");
                if (manager1Byte1Attr != null && manager1Byte2Attr != null
                    && manager1Byte3Attr != null && manager1Byte4Attr != null)
                {
                    // The zero test reads index 0 of each value's bytes, whatever the machine's
                    // byte order.
                    if (manager1Byte1Attr.AsBytes()[0] != 0x00 || manager1Byte2Attr.AsBytes()[0] != 0x00
                        || manager1Byte3Attr.AsBytes()[0] != 0x00 || manager1Byte4Attr.AsBytes()[0] != 0x00)
                    {
                        // here we need to convert the parameter values to a string and encode it
                        int byteIndex = 0;
                        // The byte read for each part is at index 0 on little-endian machines and
                        // index 1 on big-endian ones.
                        if (!BitConverter.IsLittleEndian)
                            byteIndex = 1;
                        string manager1IpAddressAsString = manager1Byte1Attr.AsBytes()[byteIndex] + "." +
                                                           manager1Byte2Attr.AsBytes()[byteIndex] + "." +
                                                           manager1Byte3Attr.AsBytes()[byteIndex] + "." +
                                                           manager1Byte4Attr.AsBytes()[byteIndex] + "\0";
                        // The text goes to the start of the 64-byte slot; the rest of the slot
                        // stays zero.
                        byte[] temp = Encoding.ASCII.GetBytes(manager1IpAddressAsString);
                        Array.Copy(temp, 0, managerIPAddress, 0, temp.Length);
                    }
                }
            }
        }

        /// <summary>
        /// Reads the 64-byte slot as ASCII, strips NULs from both ends and parses it as an IP
        /// address. Text that is empty or does not parse resets the four byte parameters to
        /// 0.0.0.0.
        /// </summary>
        private void DecodeManagerIPAddress(ref byte[] managerIPAddress,
                                            IConfiguration snmpConfiguration, string managerId, string managerDomainNameId)
        {
            // here decode the IP bytes to values like .Value.X1.Value, .Value.X2.Value etc ...
            string encracedIpAddress = Encoding.ASCII.GetString(managerIPAddress);
            // A 64-byte slot always decodes to a non-empty string, so the real empty test is the
            // one after trimming.
            if (!String.IsNullOrEmpty(encracedIpAddress))
            {
                encracedIpAddress = encracedIpAddress.Trim('\0');
                IPAddress ip;
                if (!String.IsNullOrEmpty(encracedIpAddress) &&
                    IPAddress.TryParse(encracedIpAddress, out ip))
                {
                    UpdateIpAddress(snmpConfiguration, managerId, ip);
                }
                else
                {
                    UpdateIpAddress(snmpConfiguration, managerId, new IPAddress(0));
                }
            }
        }

        /// <summary>
        /// Stores the given string in the Value attribute of the parameter named by
        /// managerDomainNameId, doing nothing if either is missing.
        /// </summary>
        private void UpdateDomainName(IConfiguration snmpConfiguration, string managerDomainNameId, string manager1IpAddressAsString)
        {
            IParameter manager1DomainName = snmpConfiguration.GetParameter(managerDomainNameId);
            if (manager1DomainName != null)
            {
                IExtendedAttribute manager11DomainNameAttr = manager1DomainName.GetAttribute("Value");
                if (manager11DomainNameAttr != null)
                {
                    manager11DomainNameAttr.ChangeFrom(this, manager1IpAddressAsString, true);
                }
            }
        }

        /// <summary>
        /// Writes the address bytes, in order, to the parameters with suffixes 1 to 4. Nothing
        /// changes unless all four parameters and their Value attributes exist.
        /// </summary>
        private void UpdateIpAddress(IConfiguration snmpConfiguration,
                                        string managerId, IPAddress ipAddress)
        {
            IParameter manager1Byte1 = snmpConfiguration.GetParameter(managerId + "1");
            IParameter manager1Byte2 = snmpConfiguration.GetParameter(managerId + "2");
            IParameter manager1Byte3 = snmpConfiguration.GetParameter(managerId + "3");
            IParameter manager1Byte4 = snmpConfiguration.GetParameter(managerId + "4");
            if (manager1Byte1 != null && manager1Byte2 != null
                && manager1Byte3 != null && manager1Byte4 != null)
            {
                IExtendedAttribute manager1Byte1Attr = manager1Byte1.GetAttribute("Value");
                IExtendedAttribute manager1Byte2Attr = manager1Byte2.GetAttribute("Value");
                IExtendedAttribute manager1Byte3Attr = manager1Byte3.GetAttribute("Value");
                IExtendedAttribute manager1Byte4Attr = manager1Byte4.GetAttribute("Value");
                if (manager1Byte1Attr != null && manager1Byte2Attr != null
                    && manager1Byte3Attr != null && manager1Byte4Attr != null)
                {
                    // GetAddressBytes gives the bytes in network order, so the first octet goes to
                    // suffix 1.
                    byte[] addressBytes = ipAddress.GetAddressBytes();
                    manager1Byte1Attr.ChangeFrom(this, addressBytes[0], true);
                    manager1Byte2Attr.ChangeFrom(this, addressBytes[1], true);
                    manager1Byte3Attr.ChangeFrom(this, addressBytes[2], true);
                    manager1Byte4Attr.ChangeFrom(this, addressBytes[3], true);
                }
            }
        }

        #endregion
    }
}
