/*
 * Moves the IP address, subnet mask and gateway between octet parameters in the RAM configuration
 * and fixed offsets in this section's Data. Each value is stored as four parameters, named by a
 * prefix plus 1 to 4. The address and gateway travel as NUL-terminated dotted ASCII text, while
 * the subnet travels as four raw bytes. Every buffer passes through SwapAlternateBytes in both
 * directions. EncodeData lays the buffers out at offsets 6, 14 and 142 before the base encode;
 * DecodeData reads the same offsets after the base decode, and it consults GetIPMode so that
 * all-zero values are not written while the mode reads DHCP.
 */
using KernelInterfaces.Techno;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;
using System;
using System.Net;
using System.Text;

namespace EtherNet.EtherNet
{
    public class InternetProtocol : EtherNetSection
    {
        /// <summary>
        /// GetIPMode only ever produces None or DHCP.
        /// </summary>
        private enum IPMode
        {
            None = 0,
            DHCP = 1,
            FIXED = 2
        }

        IPMode ipMode;

        public InternetProtocol(IModel deviceParametersModel, EtherNetConfConstants etherNetConfConstants, AdvancedBoardType advancedBoardType)
            : base(deviceParametersModel, etherNetConfConstants, advancedBoardType)
        {            
        }

        protected virtual IConfiguration GetConfiguration()
        {
            return deviceParametersModel.GetConfiguration("RAM");
        }

        public override void EncodeData(ref byte[] datatoEncode)
        {
            int DataFrameIndex = 0;

            byte[] IPAddressBytes = new byte[40];
            byte[] IPSubnetBytes = new byte[4];
            byte[] GatewayBytes = new byte[64];

            IConfiguration etherNetConfiguration = GetConfiguration();

            string IPParamID = GetIPAddressParameterId();
            EncodeIPDetails(IPAddressBytes, etherNetConfiguration, IPParamID);
            SwapAlternateBytes(IPAddressBytes);

            IPParamID = GetIPSubNetParameterId();
            EncodeIPSubnetAddressDetails(IPSubnetBytes, etherNetConfiguration, IPParamID);
            SwapAlternateBytes(IPSubnetBytes);

            IPParamID = GetIPGatewayParameterId();
            EncodeIPDetails(GatewayBytes, etherNetConfiguration, IPParamID);
            SwapAlternateBytes(GatewayBytes);

            // The layout of Data is: subnet at 6–9, gateway at 14–77 and address at 142–181. Bytes
            // outside these ranges, apart from byte 3, are not written here and keep their earlier
            // contents.
            DataFrameIndex = 6; //Skip localValues 6 no bytes
            Array.Copy(IPSubnetBytes, 0, Data, DataFrameIndex, IPSubnetBytes.Length);
            DataFrameIndex += 8;

            Array.Copy(GatewayBytes, 0, Data, DataFrameIndex, GatewayBytes.Length);
            DataFrameIndex += 128;

            Array.Copy(IPAddressBytes, 0, Data, DataFrameIndex, IPAddressBytes.Length);
		
            // Byte 3 is set after the copies; none of the three copied ranges covers it.
            Data[3] = 0x04;

            base.EncodeData(ref datatoEncode);
        }
        
        /// <summary>
        /// Returns DHCP only when the mode parameter's Value string is exactly "DHCP", using a
        /// case-sensitive ordinal comparison. A missing parameter, a missing attribute or any other
        /// text gives None.
        /// </summary>
        private InternetProtocol.IPMode GetIPMode()
        {
            InternetProtocol.IPMode eIPMode = IPMode.None;

            string IPParamID = GetIPModeParameterId();
            IParameter egIPMode = deviceParametersModel.GetConfiguration("RAM").GetParameter(IPParamID);

            if (egIPMode != null)
            {
                IAttribute dValue = egIPMode.GetAttribute("Value");
                if (dValue != null && dValue.AsString().Equals("DHCP"))
                {
                    eIPMode = IPMode.DHCP;
                }
            }

            return eIPMode;
        }

        /// <summary>
        /// Reads parameters parameterId+"1" to +"4" (for example IC01 to IC04) and writes them as
        /// dotted text at the start of ipAddress. If any parameter or Value attribute is missing,
        /// or if all four octets are zero, ipAddress is left untouched.
        /// </summary>
        private void EncodeIPDetails(byte[] ipAddress, IConfiguration ipDetailsConfiguration, string parameterId)
        {
            IParameter eIPOctect1 = ipDetailsConfiguration.GetParameter(parameterId + "1");
            IParameter eIPOctect2 = ipDetailsConfiguration.GetParameter(parameterId + "2");
            IParameter eIPOctect3 = ipDetailsConfiguration.GetParameter(parameterId + "3");
            IParameter eIPOctect4 = ipDetailsConfiguration.GetParameter(parameterId + "4");

            if (eIPOctect1 != null && eIPOctect2 != null && eIPOctect3 != null && eIPOctect4 != null)
            {
                IExtendedAttribute dOctect1 = eIPOctect1.GetAttribute("Value");
                IExtendedAttribute dOctect2 = eIPOctect2.GetAttribute("Value");
                IExtendedAttribute dOctect3 = eIPOctect3.GetAttribute("Value");
                IExtendedAttribute dOctect4 = eIPOctect4.GetAttribute("Value");

                if (dOctect1 != null && dOctect2 != null && dOctect3 != null && dOctect4 != null)
                {
                    int ByteIndex = 0;

                    // Index 0 is used on little-endian hosts and index 1 otherwise, so each octet
                    // comes from a single byte of its attribute and falls in 0–255.
                    if (!BitConverter.IsLittleEndian)
                    {
                        ByteIndex = 1;
                    }

                    ushort ushortOctect1 = dOctect1.AsBytes()[ByteIndex];
                    ushort ushortOctect2 = dOctect2.AsBytes()[ByteIndex];
                    ushort ushortOctect3 = dOctect3.AsBytes()[ByteIndex];
                    ushort ushortOctect4 = dOctect4.AsBytes()[ByteIndex];

                    if (ushortOctect1 != 0 || ushortOctect2 != 0 || ushortOctect3 != 0 || ushortOctect4 != 0)
                    {
                        string strIPDetails =
                            ushortOctect1 + "." + ushortOctect2 + "." + ushortOctect3 + "." + ushortOctect4 + "\0";

                        Byte[] byteArray = Encoding.ASCII.GetBytes(strIPDetails);
                        Array.Copy(byteArray, 0, ipAddress, 0, byteArray.Length);
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same parameter lookup as EncodeIPDetails, but writes the four octets as raw
        /// bytes into ipAddress[0..3]. Zero octets are written like any other value.
        /// </summary>
        private void EncodeIPSubnetAddressDetails(byte[] ipAddress, IConfiguration ipDetailsConfiguration, string parameterId)
        {
            IParameter eIPOctect1 = ipDetailsConfiguration.GetParameter(parameterId + "1");
            IParameter eIPOctect2 = ipDetailsConfiguration.GetParameter(parameterId + "2");
            IParameter eIPOctect3 = ipDetailsConfiguration.GetParameter(parameterId + "3");
            IParameter eIPOctect4 = ipDetailsConfiguration.GetParameter(parameterId + "4");

            if (eIPOctect1 != null && eIPOctect2 != null && eIPOctect3 != null && eIPOctect4 != null)
            {
                IExtendedAttribute dOctect1 = eIPOctect1.GetAttribute("Value");
                IExtendedAttribute dOctect2 = eIPOctect2.GetAttribute("Value");
                IExtendedAttribute dOctect3 = eIPOctect3.GetAttribute("Value");
                IExtendedAttribute dOctect4 = eIPOctect4.GetAttribute("Value");
                if (dOctect1 != null && dOctect2 != null && dOctect3 != null && dOctect4 != null)
                {
                    int ByteIndex = 0;

                    if (!BitConverter.IsLittleEndian)
                    {
                        ByteIndex = 1;
                    }

                    // ipAddress needs room for at least four bytes; EncodeData passes a 4-byte
                    // buffer.
                    ipAddress[0] = dOctect1.AsBytes()[ByteIndex];
                    ipAddress[1] = dOctect2.AsBytes()[ByteIndex];
                    ipAddress[2] = dOctect3.AsBytes()[ByteIndex];
                    ipAddress[3] = dOctect4.AsBytes()[ByteIndex];
                }
            }
        }

        public override void DecodeData(ref byte[] uploadedData)
        {
            base.DecodeData(ref uploadedData);

            IConfiguration etherNetConfiguration = GetConfiguration();

            int DataFrameIndex = 0;

            // These offsets match EncodeData: subnet at 6, gateway at 6+8 = 14, and address at
            // 14+128 = 142.
            DataFrameIndex += 6;
            byte[] IPSubnetAddress = new byte[4];
            Array.Copy(data, DataFrameIndex, IPSubnetAddress, 0, IPSubnetAddress.Length);            
            SwapAlternateBytes(IPSubnetAddress);
            string IPParamID = GetIPSubNetParameterId();
            DecodeIPSubnetAddressDetails(IPSubnetAddress, etherNetConfiguration, IPParamID);


            DataFrameIndex += 8;
            byte[] Gateway = new byte[64];
            Array.Copy(data, DataFrameIndex, Gateway, 0, Gateway.Length);
            SwapAlternateBytes(Gateway);
            IPParamID = GetIPGatewayParameterId();
            DecodeIPAddressDetails(Gateway, etherNetConfiguration, IPParamID);


            DataFrameIndex += 128;
            byte[] IPAddress = new byte[40];
            Array.Copy(data, DataFrameIndex, IPAddress, 0, IPAddress.Length);
            SwapAlternateBytes(IPAddress);
            IPParamID = GetIPAddressParameterId();
            DecodeIPAddressDetails(IPAddress, etherNetConfiguration, IPParamID);
        }

        /// <summary>
        /// These prefixes are override points. Octet IDs are formed by appending 1 to 4, so the
        /// default subnet prefix IM0 yields IM01 to IM04, while the mode parameter is IM00.
        /// </summary>
        protected virtual string GetIPAddressParameterId()
        {
            return "IC0";
        }

        protected virtual string GetIPSubNetParameterId()
        {
            return "IM0";
        }

        protected virtual string GetIPGatewayParameterId()
        {
            return "IG0";
        }

        protected virtual string GetIPModeParameterId()
        {
            return "IM00";
        }

        /// <summary>
        /// Parses dotted text from ipAddress and writes the four octets to parameterId+"1" to +"4".
        /// It needs all four parameters and their Value attributes to be present.
        /// </summary>
        private void DecodeIPAddressDetails(byte[] ipAddress, IConfiguration ipDetailsConfiguration, string parameterId)
        {
            IParameter eIPOctect1 = ipDetailsConfiguration.GetParameter(parameterId + "1");
            IParameter eIPOctect2 = ipDetailsConfiguration.GetParameter(parameterId + "2");
            IParameter eIPOctect3 = ipDetailsConfiguration.GetParameter(parameterId + "3");
            IParameter eIPOctect4 = ipDetailsConfiguration.GetParameter(parameterId + "4");

            if (eIPOctect1 != null && eIPOctect2 != null && eIPOctect3 != null && eIPOctect4 != null)
            {
                IExtendedAttribute dOctect1 = eIPOctect1.GetAttribute("Value");
                IExtendedAttribute dOctect2 = eIPOctect2.GetAttribute("Value");
                IExtendedAttribute dOctect3 = eIPOctect3.GetAttribute("Value");
                IExtendedAttribute dOctect4 = eIPOctect4.GetAttribute("Value");

                if (dOctect1 != null && dOctect2 != null && dOctect3 != null && dOctect4 != null)
                {
                    // The whole buffer is turned into text, so any zero bytes after the address
                    // text remain in the last piece after splitting.
                    string strIPDetails = Encoding.ASCII.GetString(ipAddress);
                    if (strIPDetails != null)
                    {
                        string[] strIPOctect = strIPDetails.Split('.');
                        ushort OctectOne = 0;
                        ushort OctectTwo = 0;
                        ushort OctectThree = 0;
                        ushort OctectFour = 0;
                        if (strIPOctect != null)
                        {
                            bool parseStatus = true;
                            // With fewer than four pieces, such as an all-zero buffer that
                            // contains no dot, nothing is parsed: parseStatus stays true and all
                            // octets stay 0. When there are more than four pieces, only the first
                            // four are used.
                            if (strIPOctect.Length > 3)
                            {
                                // Parsing stops at the first failure, and then nothing is written.
                                // ushort.TryParse accepts values up to 65535, so a piece such as
                                // "300" passes and is stored as 300.
                                parseStatus = ushort.TryParse(strIPOctect[0], out OctectOne);
                                parseStatus = parseStatus && ushort.TryParse(strIPOctect[0x01], out OctectTwo);
                                parseStatus = parseStatus && ushort.TryParse(strIPOctect[0x02], out OctectThree);
                                parseStatus = parseStatus && ushort.TryParse(strIPOctect[0x03], out OctectFour);
                            }

                            if (parseStatus)
                            {
                                // 0x000 / 0 values of IP address octects need to be ignored, only in case of DHCP
                                if (GetIPMode() == IPMode.DHCP && OctectOne == 0 && OctectTwo == 0 && OctectThree == 0 && OctectFour == 0)
                                {
                                    return;
                                }

                                // Outside DHCP, an all-zero result, including the
                                // fewer-than-four-pieces case, is written as 0.0.0.0.
                                dOctect1.ChangeFrom(this, OctectOne, true);
                                dOctect2.ChangeFrom(this, OctectTwo, true);
                                dOctect3.ChangeFrom(this, OctectThree, true);
                                dOctect4.ChangeFrom(this, OctectFour, true);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Expects exactly four raw bytes; a null buffer or one of any other length changes
        /// nothing. Each byte becomes one octet parameter, for example IM01 to IM04 with the
        /// default prefix.
        /// </summary>
        private void DecodeIPSubnetAddressDetails(byte[] ipSubnetAddress, IConfiguration ipDetailsConfiguration, string parameterId)
        {
            IParameter eIPOctect1 = ipDetailsConfiguration.GetParameter(parameterId + "1");
            IParameter eIPOctect2 = ipDetailsConfiguration.GetParameter(parameterId + "2");
            IParameter eIPOctect3 = ipDetailsConfiguration.GetParameter(parameterId + "3");
            IParameter eIPOctect4 = ipDetailsConfiguration.GetParameter(parameterId + "4");

            if (eIPOctect1 != null && eIPOctect2 != null && eIPOctect3 != null && eIPOctect4 != null)
            {
                IExtendedAttribute dOctect1 = eIPOctect1.GetAttribute("Value");
                IExtendedAttribute dOctect2 = eIPOctect2.GetAttribute("Value");
                IExtendedAttribute dOctect3 = eIPOctect3.GetAttribute("Value");
                IExtendedAttribute dOctect4 = eIPOctect4.GetAttribute("Value");

                if (dOctect1 != null && dOctect2 != null && dOctect3 != null && dOctect4 != null && ipSubnetAddress != null && ipSubnetAddress.Length == 4)
                {
                    // 0x000 / 0 values of IP Subnet octects need to be ignored, only in case of DHCP
                    if (GetIPMode() == IPMode.DHCP && ipSubnetAddress[0] == 0 && ipSubnetAddress[1] == 0 && ipSubnetAddress[2] == 0 && ipSubnetAddress[3] == 0)
                    {
                        return;
                    }

                    // Outside DHCP, a subnet of four zero bytes is written as 0.0.0.0.
                    dOctect1.ChangeFrom(this, ipSubnetAddress[0], true);
                    dOctect2.ChangeFrom(this, ipSubnetAddress[1], true);
                    dOctect3.ChangeFrom(this, ipSubnetAddress[2], true);
                    dOctect4.ChangeFrom(this, ipSubnetAddress[3], true);
                }
            }
        }

    }
}
