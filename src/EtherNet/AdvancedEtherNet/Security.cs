/*
 * Translates service enable flags between the device parameter model and this section's 20-byte
 * area. Encode starts from the bits already held in Data and overwrites the bit of each service
 * whose parameter and Value attribute exist. It then writes the first 4 bytes back and leaves the
 * final write to the base encoder. Decode must let the base fill Data first; it then reads the
 * same bit positions and pushes each flag into the model as text. Both directions do nothing to
 * the flags when the configuration lookup returns null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Attributes;

namespace EtherNet.AdvancedEtherNet
{
    /// <summary>
    /// Service enable flags packed as bits in the first 4 bytes of a 20-byte area. The same
    /// configuration is used for every board type.
    /// </summary>
    public class Security : EtherNetSection
    {
        /// <summary>
        /// Created on first access and kept in the data field, so an encode with no earlier decode
        /// or encode starts from 20 zero bytes.
        /// </summary>
        protected override byte[] Data
        {
            get
            {
                if (data == null)
                {
                    data = new byte[20];
                }

                return data;
            }
        }

        /// <summary>
        /// Both indexes are read from the constants object on every access rather than cached in
        /// this class.
        /// </summary>
        protected override ushort HeaderIndex
        {
            get { return this.EtherNetConfConstants.Security_Advanced_HeaderIndex; }
        }

        protected override ushort DataIndex
        {
            get { return this.EtherNetConfConstants.Security_Advanced_DataIndex; }
        }

        /// <summary>
        /// Bit positions count from the low bit of byte 0, so position 10 is bit 2 of the second
        /// byte.
        /// </summary>
        int enableAclPosition = 7;
        /// <summary>
        /// Taken with the ACL bit at 7, SNMP is bit 0 of byte 1, Modbus TCP is bit 3 and EIP is bit
        /// 5 of byte 0, and DPWS is bit 3 of byte 1. All other bits of the 32 are never set by this
        /// class and keep whatever Data already holds.
        /// </summary>
        int enableSnmpPosition = 8;
        int enableWebServerPosition = 10;
        int enableModbusTcpPosition = 3;
        int enableEipPosition = 5;
        int enableDPWSPosition = 11;

        /// <summary>
        /// Adds no state of its own; every argument goes to the base section.
        /// </summary>
        public Security(IModel deviceParametersModel, EtherNetConfConstants etherNetConfConstants, AdvancedBoardType advancedBoardType)
            : base(deviceParametersModel, etherNetConfConstants, advancedBoardType)
        { }

        /// <summary>
        /// This hides rather than overrides any base GetConfiguration, so base-class calls do not
        /// reach it.
        /// </summary>
        protected virtual IConfiguration GetConfiguration()
        {
            // May return null, and both encode and decode then skip every flag.
            return deviceParametersModel.GetConfiguration("AdvanceEthernetServicesConfiguration");
        }

        /// <summary>
        /// Bits start from the current Data, so flags whose parameter or attribute is missing keep
        /// their previous state.
        /// </summary>
        public override void EncodeData(ref byte[] datatoEncode)
        {
            // Four bytes give a 32-bit BitArray, so every position above must stay below 32 or the
            // indexer throws.
            byte[] temp = new byte[4];

            Array.Copy(Data, 0, temp, 0, temp.Length);

            BitArray bitArray = new BitArray(temp);

            IConfiguration configuration = GetConfiguration();
            // With no configuration the 32 bits are written back unchanged, and base encode still
            // runs.
            if (configuration != null)
            {
                IParameter enableACL = configuration.GetParameter("EnableACL");

                if (enableACL != null)
                {
                    IExtendedAttribute value = enableACL.GetAttribute("Value");

                    if (value != null)
                    {
                        // ACL is stored as the text "Enable"/"Disable", unlike the other services,
                        // which are booleans.
                        bitArray[enableAclPosition] = object.Equals(value.AsString(), "Enable");
                    }
                }

                IParameter enableEIP = configuration.GetParameter("EnableEIP");
                if (enableEIP != null)
                {
                    IExtendedAttribute value = enableEIP.GetAttribute("Value");
                    if (value != null)
                    {
                        // Each boolean service sets its bit directly: true sets the bit and false
                        // clears it.
                        bitArray[enableEipPosition] = value.AsBoolean();
                    }
                }

                IParameter enableMbTcp = configuration.GetParameter("EnableMbTcp");
                if (enableMbTcp != null)
                {
                    IExtendedAttribute value = enableMbTcp.GetAttribute("Value");
                    if (value != null)
                    {
                        bitArray[enableModbusTcpPosition] = value.AsBoolean();
                    }
                }

                IParameter snmpServiceEnableDisableFlag = configuration.GetParameter("EnableSnmp");
                if (snmpServiceEnableDisableFlag != null)
                {
                    IExtendedAttribute value = snmpServiceEnableDisableFlag.GetAttribute("Value");
                    if (value != null)
                    {
                        bitArray[enableSnmpPosition] = value.AsBoolean();
                    }
                }

                IParameter httpServiceEnableDisableFlag = configuration.GetParameter("EnableHTTP");
                if (httpServiceEnableDisableFlag != null)
                {
                    IExtendedAttribute value = httpServiceEnableDisableFlag.GetAttribute("Value");
                    if (value != null)
                    {
                        bitArray[enableWebServerPosition] = value.AsBoolean();
                    }
                }

                IParameter dpwsServiceEnableDisableFlag = configuration.GetParameter("EnableDPWS");
                if (dpwsServiceEnableDisableFlag != null)
                {
                    IExtendedAttribute value = dpwsServiceEnableDisableFlag.GetAttribute("Value");
                    if (value != null)
                    {
                        bitArray[enableDPWSPosition] = value.AsBoolean();
                    }
                }

            }
            // Packs the bits back into bytes the same way they were read. For example, starting
            // from zeros with ACL and HTTP enabled, temp becomes {0x80, 0x04, 0x00, 0x00}.
            bitArray.CopyTo(temp, 0);
            // Only the first 4 bytes are replaced; the remaining 16 bytes of Data pass through
            // unchanged.
            Array.Copy(temp, 0, Data, 0, temp.Length);
            // Data must be updated before this call, since the base encoder is left to write the
            // section from Data.
            base.EncodeData(ref datatoEncode);
        }

        /// <summary>
        /// Base decode fills Data before the bits are read from it.
        /// </summary>
        public override void DecodeData(ref byte[] uploadedData)
        {
            base.DecodeData(ref uploadedData);
            // Only the first 4 bytes carry flags; the other 16 bytes of the area are not read by
            // this decoder.
            byte[] temp = new byte[4];

            Array.Copy(Data, 0, temp, 0, temp.Length);
            BitArray bitArray = new BitArray(temp);

            IConfiguration configuration = GetConfiguration();
            // When the configuration is missing, Data still holds the uploaded bytes but the model
            // is left untouched.
            if (configuration != null)
            {
                IParameter enableACL = configuration.GetParameter("EnableACL");
                if (enableACL != null)
                {
                    IExtendedAttribute enableACLAttribute = enableACL.GetAttribute("Value");
                    if (enableACLAttribute != null)
                    {
                        // ACL goes back to the model as "Enable"/"Disable" text, matching how it
                        // is encoded.
                        enableACLAttribute.ChangeFromString(this, bitArray[enableAclPosition] == true ? "Enable" : "Disable", true);
                    }
                }

                // The model is updated in a different order than encode sets the bits; each flag
                // reads only its own position, so the order does not change any value read here.
                IParameter enableHTTP = configuration.GetParameter("EnableHTTP");
                if (enableHTTP != null)
                {
                    IExtendedAttribute enableHTTPAttribute = enableHTTP.GetAttribute("Value");
                    if (enableHTTPAttribute != null)
                    {
                        // bool.ToString gives "True"/"False", the text form of the boolean the
                        // encoder reads with AsBoolean.
                        enableHTTPAttribute.ChangeFromString(this, bitArray[enableWebServerPosition].ToString(), true);
                    }
                }

                IParameter enableSnmp = configuration.GetParameter("EnableSnmp");
                if (enableSnmp != null)
                {
                    IExtendedAttribute enableSnmpAttribute = enableSnmp.GetAttribute("Value");
                    if (enableSnmpAttribute != null)
                    {
                        // For example, a second uploaded byte of 0x01 sets bit 8, and SNMP is
                        // written to the model as "True".
                        enableSnmpAttribute.ChangeFromString(this, bitArray[enableSnmpPosition].ToString(), true);
                    }
                }

                IParameter enableEIP = configuration.GetParameter("EnableEIP");
                if (enableEIP != null)
                {
                    IExtendedAttribute enableEIPAttribute = enableEIP.GetAttribute("Value");
                    if (enableEIPAttribute != null)
                    {
                        enableEIPAttribute.ChangeFromString(this, bitArray[enableEipPosition].ToString(), true);
                    }
                }

                IParameter enableMbTcp = configuration.GetParameter("EnableMbTcp");
                if (enableMbTcp != null)
                {
                    IExtendedAttribute enableMBTCPAttribute = enableMbTcp.GetAttribute("Value");
                    if (enableMBTCPAttribute != null)
                    {
                        // Bit 3 of the first byte; an uploaded first byte of 0x08 gives "True"
                        // here while EIP, at 0x20, gives "False".
                        enableMBTCPAttribute.ChangeFromString(this, bitArray[enableModbusTcpPosition].ToString(), true);
                    }
                }

                IParameter dpws = configuration.GetParameter("EnableDPWS");
                if (dpws != null)
                {
                    IExtendedAttribute enableDPWSAttribute = dpws.GetAttribute("Value");
                    if (enableDPWSAttribute != null)
                    {
                        // DPWS is 0x08 in the second byte, so a second byte of 0x0C turns on both
                        // DPWS and HTTP in the model.
                        enableDPWSAttribute.ChangeFromString(this, bitArray[enableDPWSPosition].ToString(), true);
                    }
                }
            }
        }


    }
}
