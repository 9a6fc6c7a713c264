/*
 * Packs up to eight access-control entries from the "AdvancedACL" configuration into this
 * section's byte buffer and unpacks them back into the same parameters. EncodeData fills Data with
 * a two-byte entry count followed by 16-byte records, then calls base.EncodeData. Each record
 * holds a four-byte address, a four-byte mask, a two-byte flag word, two skipped bytes and a
 * four-byte service mask. DecodeData lets base.DecodeData run first and then walks Data with the
 * same record layout. Address and mask bytes pass through SwapAlternateBytes in both directions,
 * and flag and service bits are read and written through BitArray at fixed bit positions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Parameters;
using System.Net;
using System.Collections;
using ParametersManager.Valorizations.Attributes;

namespace EtherNet.EtherNet
{
    /// <summary>
    /// Access control List section for EtherNet
    /// </summary>
    public class ACL : EtherNetSection
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ACL(IModel deviceParametersModel, EtherNetConfConstants etherNetConfConstants, AdvancedBoardType advancedBoardType)
            : base(deviceParametersModel, etherNetConfConstants, advancedBoardType)
        {

        }


        /// <summary>
        /// Bit indices into the BitArray built from the four service bytes. BitArray numbers bits
        /// from the low bit of byte 0, so 3 is byte 0 mask 0x08, 5 is byte 0 mask 0x20 and 10 is
        /// byte 1 mask 0x04.
        /// </summary>
        private const ushort ServicesMbTcpPosition = 3;
        private const ushort ServicesEipPosition = 5;
        private const ushort ServicesHttpPosition = 10;

        /// <summary>
        /// Both EncodeData and DecodeData take their parameters from here, and since it is virtual
        /// a subclass can point both at another configuration.
        /// </summary>
        protected virtual IConfiguration GetConfiguration()
        {
            return deviceParametersModel.GetConfiguration("AdvancedACL");
        }

        public override void EncodeData(ref byte[] datatoEncode)
        {
            byte[] ipAddress = new byte[4];
            byte[] subnetMask = new byte[4];
            byte[] configurationFlag = new byte[2];
            byte[] aclServices = new byte[4];

            IConfiguration configuration = GetConfiguration();
            int index = 0;
            // The count is written as 8 low byte first (bytes 8, 0) whatever number of records the
            // loop writes; DecodeData reads these two bytes into ClientCount.
            Data[0] = 8;//number of acl
            Data[1] = 0;
            index = 2;
            for (int i = 1; i <= 8; i++)
            {
                IParameter remoteIpAddressParam = configuration.GetParameter("RemoteIpAddress" + i);
                IParameter subnetMaskParam = configuration.GetParameter("SubnetMask" + i);
                IParameter enableSubnet = configuration.GetParameter("EnableSubnet" + i);
                IParameter aclServicesHttpParam = configuration.GetParameter("ACLServicesHttp" + i);
                IParameter aclServicesEipParam = configuration.GetParameter("ACLServicesEIP" + i);
                IParameter aclServicesMbTcpParam = configuration.GetParameter("ACLServicesMbTcp" + i);

                if (EncodeIpDetails(remoteIpAddressParam, subnetMaskParam, ref ipAddress, ref subnetMask))
                {
                    EncodeConfigurationFlag(enableSubnet, ref configurationFlag);
                    EncodeAclServicesValue(aclServicesHttpParam, aclServicesEipParam, aclServicesMbTcpParam, ref aclServices);

                    Array.Copy(ipAddress, 0, Data, index, ipAddress.Length);
                    index = index + ipAddress.Length;


                    Array.Copy(subnetMask, 0, Data, index, subnetMask.Length);
                    index = index + subnetMask.Length;

                    Array.Copy(configurationFlag, 0, Data, index, configurationFlag.Length);
                    index = index + configurationFlag.Length;
                    // skipping the duplex port and enhanced DHCP
                    index = index + 2;

                    // The service mask takes the last four bytes of the record, at record offset
                    // 12.
                    Array.Copy(aclServices, 0, Data, index, aclServices.Length);
                    index = index + aclServices.Length;
                }

            }
            // Runs last, once Data holds the count and every record.
            base.EncodeData(ref datatoEncode);

        }

        /// <summary>
        /// Loads the buffer's current bytes into a BitArray so that bits other than 3, 5 and 10
        /// keep their values, sets each service bit from its parameter's boolean Value, and copies
        /// the bits back. A missing parameter or Value attribute leaves that bit as it was.
        /// Example: starting from zero, MbTcp and Http true with EIP false gives byte 0 = 0x08 and
        /// byte 1 = 0x04.
        /// </summary>
        private void EncodeAclServicesValue(IParameter aclServicesHttpParam, IParameter aclServicesEipParam, IParameter aclServicesMbTcpParam, ref byte[] aclServices)
        {
            BitArray aclServiceBits = new BitArray(aclServices);

            if (aclServicesMbTcpParam != null)
            {
                IExtendedAttribute aclServicesMbTcpAttribute = aclServicesMbTcpParam.GetAttribute("Value");
                if (aclServicesMbTcpAttribute != null)
                {
                    aclServiceBits[ServicesMbTcpPosition] = aclServicesMbTcpAttribute.AsBoolean();
                }
            }
            if (aclServicesEipParam != null)
            {
                IExtendedAttribute aclServicesEipAttribute = aclServicesEipParam.GetAttribute("Value");
                if (aclServicesEipAttribute != null)
                {
                    aclServiceBits[ServicesEipPosition] = aclServicesEipAttribute.AsBoolean();
                }
            }

            if (aclServicesHttpParam != null)
            {
                IExtendedAttribute aclServicesHttpAttribute = aclServicesHttpParam.GetAttribute("Value");
                if (aclServicesHttpAttribute != null)
                {

                    aclServiceBits[ServicesHttpPosition] = aclServicesHttpAttribute.AsBoolean();
                }
            }

            // CopyTo writes the bits back low bit first, the same order the BitArray constructor
            // read them in.
            aclServiceBits.CopyTo(aclServices, 0);
        }

        /// <summary>
        /// Writes 3 (bits 0 and 1) into the first byte when EnableSubnet is true and 2 (bit 1 only)
        /// when it is false; DecodeConfigurationFlag reads back only bit 0. The second byte is
        /// never written here, and a missing parameter or attribute leaves the buffer untouched.
        /// </summary>
        private void EncodeConfigurationFlag(IParameter enableSubnetParam, ref byte[] configurationFlag)
        {
            if (enableSubnetParam != null)
            {
                IExtendedAttribute enableSubnetAttribute = enableSubnetParam.GetAttribute("Value");
                if (enableSubnetAttribute != null)
                {
                    if (enableSubnetAttribute.AsBoolean())
                    {
                        configurationFlag[0] = 3;
                    }
                    else
                    {
                        configurationFlag[0] = 2;
                    }
                }
            }

        }

        /// <summary>
        /// Reverses EncodeData's layout with fixed strides: ClientCount comes from bytes 0–1, then
        /// eight 16-byte records sit at offsets 2, 18, …, 114, so Data must hold at least 130
        /// bytes. Every record is read and applied to its parameters, whatever it contains.
        /// </summary>
        public override void DecodeData(ref byte[] uploadedData)
        {
            base.DecodeData(ref uploadedData);
            IConfiguration configuration = GetConfiguration();
            int index = 0;
            byte[] clientCountByte = new byte[2];
            Array.Copy(Data, index, clientCountByte, 0, clientCountByte.Length);
            index = index + clientCountByte.Length;
            IParameter clientCountParam = configuration.GetParameter("ClientCount");
            // BitConverter reads the two bytes in machine byte order, so the 8, 0 written by
            // EncodeData becomes 8 on a little-endian host.
            DecodeParameterInt16Value(clientCountParam, clientCountByte);

            for (int i = 1; i <= 8; i++)
            {

                // Fresh buffers for each record, so nothing carries over from the previous entry.
                byte[] ipAddress = new byte[4];
                byte[] subnetMask = new byte[4];
                byte[] configurationFlag = new byte[2];
                byte[] aclServices = new byte[4];

                Array.Copy(Data, index, ipAddress, 0, ipAddress.Length);
                // The same SwapAlternateBytes step that EncodeIpDetails applies is run here before
                // the bytes become an IPAddress.
                SwapAlternateBytes(ipAddress);
                index = index + ipAddress.Length;

                Array.Copy(Data, index, subnetMask, 0, subnetMask.Length);
                SwapAlternateBytes(subnetMask);
                index = index + subnetMask.Length;

                Array.Copy(Data, index, configurationFlag, 0, configurationFlag.Length);
                index = index + configurationFlag.Length;
                //skipping the duplex port and enhanced dhcp
                index = index + 2;

                Array.Copy(Data, index, aclServices, 0, aclServices.Length);
                index = index + aclServices.Length;

                IParameter remoteIpAddressParam = configuration.GetParameter("RemoteIpAddress" + i);
                IParameter subnetMaskParam = configuration.GetParameter("SubnetMask" + i);
                IParameter enableSubnet = configuration.GetParameter("EnableSubnet" + i);
                IParameter aclServicesHttpParam = configuration.GetParameter("ACLServicesHttp" + i);
                IParameter aclServicesEipParam = configuration.GetParameter("ACLServicesEIP" + i);
                IParameter aclServicesMbTcpParam = configuration.GetParameter("ACLServicesMbTcp" + i);

                DecodeIpDetails(remoteIpAddressParam, subnetMaskParam, ipAddress, subnetMask);
                DecodeConfigurationFlag(enableSubnet, configurationFlag);
                DecodeAclServices(aclServicesHttpParam, aclServicesEipParam, aclServicesMbTcpParam, aclServices);

            }
        }

        private bool EncodeIpDetails(IParameter ipAddressParam, IParameter subnetMaskParam, ref byte[] ipAddress, ref byte[] subnetMask)
        {
            bool result = false;
            if (ipAddressParam != null)
            {
                string ipAddressStr = ipAddressParam.GetAttribute("Value").AsString();
                IPAddress ipAddressValue;
                // TryParse leaves ipAddressValue null when the text does not parse, and the
                // address buffer is then not written.
                IPAddress.TryParse(ipAddressStr, out ipAddressValue);
                if (ipAddressValue != null)
                {
                    byte[] ipAddr = ipAddressValue.GetAddressBytes();
                    SwapAlternateBytes(ipAddr);
                    Array.Copy(ipAddr, ipAddress, ipAddr.Length);
                }

                if (ipAddressStr != "0.0.0.0")
                {
                    result = true;
                }
            }

            if (subnetMaskParam != null)
            {
                IPAddress subnetMaskAddress;
                IPAddress.TryParse(subnetMaskParam.GetAttribute("Value").AsString(), out subnetMaskAddress);
                if (subnetMaskAddress != null)
                {
                    byte[] subnetAddr = subnetMaskAddress.GetAddressBytes();
                    SwapAlternateBytes(subnetAddr);
                    Array.Copy(subnetAddr, subnetMask, subnetAddr.Length);
                }
            }

            return result;
        }

        private byte[] EncodeParameterInt16Value(IParameter parameter)
        {
            byte[] byteData = new byte[2];
            bool value;
            if (parameter != null && bool.TryParse(parameter.GetAttribute("Value").ToString(), out value))
            {
                if (value)
                {
                    byteData[0] = 3;
                }
                else
                {
                    byteData[0] = 2;
                }
            }
            return byteData;
        }

        private byte[] EncodeParameterInt32Value(IParameter parameter)
        {
            byte[] byteData = new byte[4];
            if (parameter != null)
            {
                byteData = parameter.GetAttribute("Value").AsBytes();
                Array.Reverse(byteData);
            }
            return byteData;
        }

        private void DecodeIpDetails(IParameter remoteIpParam, IParameter sumbetMaskParam, byte[] ipAddress, byte[] subnetMask)
        {
            if (remoteIpParam != null)
            {
                IPAddress ipAddr = new IPAddress(ipAddress);
                remoteIpParam.GetAttribute("Value").ChangeFrom(this, ipAddr.ToString(), true);
            }

            if (sumbetMaskParam != null)
            {
                IPAddress subnetMaskAddr = new IPAddress(subnetMask);
                sumbetMaskParam.GetAttribute("Value").ChangeFrom(this, subnetMaskAddr.ToString(), true);
            }
        }

        /// <summary>
        /// Reads the same bit positions that EncodeAclServicesValue writes (3, 5 and 10) and pushes
        /// each one as a boolean. For example, a first byte of 0x20 sets EIP true and MbTcp false,
        /// while Http follows bit 2 of the second byte.
        /// </summary>
        private void DecodeAclServices(IParameter aclServicesHttpParam, IParameter aclServicesEipParam, IParameter aclServicesMbTcpParam, byte[] aclServices)
        {
            BitArray aclServiceBits = new BitArray(aclServices);
            if (aclServicesMbTcpParam != null)
            {
                IExtendedAttribute aclServicesMbTcpAttribute = aclServicesMbTcpParam.GetAttribute("Value");
                if (aclServicesMbTcpAttribute != null)
                {
                    aclServicesMbTcpAttribute.ChangeFrom(this, aclServiceBits[ServicesMbTcpPosition], true);
                }
            }
            if (aclServicesEipParam != null)
            {
                IExtendedAttribute aclServicesEipAttribute = aclServicesEipParam.GetAttribute("Value");
                if (aclServicesEipAttribute != null)
                {
                    aclServicesEipAttribute.ChangeFrom(this, aclServiceBits[ServicesEipPosition], true);
                }
            }

            if (aclServicesHttpParam != null)
            {
                IExtendedAttribute aclServicesHttpAttribute = aclServicesHttpParam.GetAttribute("Value");
                if (aclServicesHttpAttribute != null)
                {
                    aclServicesHttpAttribute.ChangeFrom(this, aclServiceBits[ServicesHttpPosition], true);
                }
            }
        }

        /// <summary>
        /// Only bit 0 of the flag word decides EnableSubnet, so the encoded values 3 and 2 come
        /// back as true and false; bit 1 is ignored.
        /// </summary>
        private void DecodeConfigurationFlag(IParameter enableSubnetParam, byte[] configurationFlag)
        {

            BitArray configurationFlagBits = new BitArray(configurationFlag);
            if (enableSubnetParam != null)
            {
                IExtendedAttribute enableSubnetAttribute = enableSubnetParam.GetAttribute("Value");

                if (enableSubnetAttribute != null)
                {
                    enableSubnetAttribute.ChangeFrom(this, configurationFlagBits[0], true);
                }
            }
        }

        private void DecodeParameterInt32Value(IParameter parameter, byte[] byteData)
        {
            if (parameter != null)
            {
                IExtendedAttribute parameterAttr = parameter.GetAttribute("Value");
                if (parameterAttr != null)
                {
                    int value = BitConverter.ToInt32(byteData, 0);
                    parameterAttr.ChangeFrom(this, value, true);
                }
            }
        }

        /// <summary>
        /// Converts two bytes with BitConverter.ToInt16 in machine byte order and stores the signed
        /// result; here it carries ClientCount.
        /// </summary>
        private void DecodeParameterInt16Value(IParameter parameter, byte[] byteData)
        {
            if (parameter != null)
            {
                IExtendedAttribute parameterAttr = parameter.GetAttribute("Value");
                if (parameterAttr != null)
                {
                    Int16 value = BitConverter.ToInt16(byteData, 0);
                    parameterAttr.ChangeFrom(this, value, true);
                }
            }

        }


    }
}
