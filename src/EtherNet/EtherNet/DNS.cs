/*
 * Converts the BasicDNS configuration to and from an 82-byte block in Data. The block is a 16-bit
 * flag word whose bit 0 carries DNSEnabled, then two 40-byte fields holding the preferred and
 * alternate DNS servers as zero-terminated ASCII dotted text. EncodeData reads the flag and the
 * four octet parameters of each server from the model, builds the text, applies SwapAlternateBytes
 * to each field and copies the three parts into Data before calling base.EncodeData. DecodeData
 * calls base.DecodeData first, then reads the same layout back out of Data, applies the swap
 * again, parses the text and writes the flag and octets back through ChangeFrom.
 */
namespace EtherNet.EtherNet
{
    using ParametersManager.Valorizations.Attributes;
    using ParametersManager.Valorizations.Configurations;
    using ParametersManager.Valorizations.Model;
    using ParametersManager.Valorizations.Parameters;

    /// <summary>
    /// Represents the Basic DNS Tab in the EtherNet Adavanced Access level
    /// </summary>
    public class DNS: EtherNetSection
    {
        /// <summary>
        /// Passes all three arguments to EtherNetSection unchanged; the class declares no fields of
        /// its own.
        /// </summary>
        public DNS(IModel deviceParametersModel, EtherNetConfConstants etherNetConfConstants, AdvancedBoardType advancedBoardType)
            : base(deviceParametersModel, etherNetConfConstants, advancedBoardType)
        {
        }

        /// <summary>
        /// Virtual so a derived class can supply another configuration; when this returns null,
        /// EncodeData and DecodeData skip every read from and write to the model.
        /// </summary>
        protected virtual IConfiguration GetConfiguration()
        {
            return this.deviceParametersModel.GetConfiguration("BasicDNS");
        }

        /// <summary>
        /// Encodes the data from Device Configuration
        /// </summary>
        /// <param name="datatoEncode">handler to BasicDNS data</param>
        public override void EncodeData(ref byte[] datatoEncode)
        {
            // The flag word starts at zero, so every bit except bit 0 is always encoded as 0.
            ushort basicDNSOffset = 0;

            // Both server fields start as 40 zero bytes. A field whose parameters are missing or
            // whose octets are all zero is sent as all zeros, which DecodeData reads back as an
            // empty string.
            byte[] preferredDNSServer = new byte[40];
            byte[] secondaryDNSServer = new byte[40];
            // BitConverter.GetBytes of a ushort gives two bytes, so the flag word takes Data bytes
            // 0 and 1.
            byte[] basicDNS = System.BitConverter.GetBytes(basicDNSOffset);

            // BitArray index 0 is the least significant bit of the first byte, so DNSEnabled lands
            // in bit 0 of Data[0].
            ushort basicDNSPos = 0;

            IConfiguration basicDNSConfiguration = this.GetConfiguration();
            if (basicDNSConfiguration is not null)
            {
                IParameter dnsEnableParameter = basicDNSConfiguration.GetParameter("DNSEnabled");

                if (dnsEnableParameter is not null)
                {
                    IExtendedAttribute dnsEnableAttribute = dnsEnableParameter.GetAttribute("Value");
                    if (dnsEnableAttribute is not null)
                    {
                        bool bfBasicDNSenable = dnsEnableAttribute.AsBoolean();
                        // Setting the indexer changes only the BitArray's own copy of the bits;
                        // the CopyTo below is what writes the flag back into basicDNS.
                        var basicDNSBitArray = new System.Collections.BitArray(basicDNS)
                        {
                            [basicDNSPos] = bfBasicDNSenable
                        };
                        basicDNSBitArray.CopyTo(basicDNS, 0);
                    }
                }

                // The octets are turned into text before the swap, and DecodeData swaps before
                // parsing, so the two methods run the same steps in opposite order.
                EncodePreferredDnsServerDetails(ref preferredDNSServer, basicDNSConfiguration);
                EncodeAlternateDnsServerDetails(ref secondaryDNSServer, basicDNSConfiguration);

                // Each 40-byte field is passed to SwapAlternateBytes separately, after its text
                // has been written.
                this.SwapAlternateBytes(preferredDNSServer);
                this.SwapAlternateBytes(secondaryDNSServer);
            }

            // Layout in Data: bytes 0-1 flag word, 2-41 preferred server, 42-81 alternate server.
            // These copies run even when the configuration is null, and Data then receives a zero
            // flag word and two zero fields.
            int positionOffset = 0;
            System.Array.Copy(basicDNS, 0, this.Data, 0, basicDNS.Length);
            positionOffset = basicDNS.Length;
            System.Array.Copy(preferredDNSServer, 0, this.Data, positionOffset, preferredDNSServer.Length);
            positionOffset += preferredDNSServer.Length;
            System.Array.Copy(secondaryDNSServer, 0, this.Data, positionOffset, secondaryDNSServer.Length);

            // Data is fully written before base.EncodeData runs, so the base call sees this
            // section's new bytes.
            base.EncodeData(ref datatoEncode);
        }

        /// <summary>
        /// CPU frame is decoded
        /// </summary>
        /// <param name="uploadedData">frame to be decoded</param>
        public override void DecodeData(ref byte[] uploadedData)
        {
            // base.DecodeData runs first; every read below is taken from Data after that call.
            base.DecodeData(ref uploadedData);
            byte[] preferredDnsServer = new byte[40];
            byte[] alternateDnsServer = new byte[40];

            int offset = 0;
            // Only the first two bytes of Data form the flag word, and bit 0 of Data[0] is the DNS
            // enable flag.
            var basicDnsByte = new System.Collections.BitArray(new byte[] { this.Data[offset],
                                                                            this.Data[offset + 1] });
            offset = 2;

            // Same offsets as EncodeData: preferred server at 2-41, alternate server at 42-81.
            System.Array.Copy(this.Data, offset, preferredDnsServer, 0, preferredDnsServer.Length);
            offset += preferredDnsServer.Length;

            System.Array.Copy(this.Data, offset, alternateDnsServer, 0, alternateDnsServer.Length);
            offset += alternateDnsServer.Length;

            // BitArray index 0, the same bit EncodeData writes DNSEnabled into.
            ushort basicDnsEnabled = 0;

            IConfiguration basicDnsConfiguration = this.GetConfiguration();

            if(basicDnsConfiguration is not null)
            {
                IParameter dnsEnabledParameter = basicDnsConfiguration.GetParameter("DNSEnabled");
                if (dnsEnabledParameter is not null)
                {
                    IExtendedAttribute dnsEnabledAttribute = dnsEnabledParameter.GetAttribute("Value");
                    if (dnsEnabledAttribute is not null)
                    {
                        bool basicDnsStatus = basicDnsByte[basicDnsEnabled];
                        dnsEnabledAttribute.ChangeFrom(this, basicDnsStatus, true);
                    }
                }

                // The swap is applied before the text is parsed, the mirror of EncodeData, which
                // swaps after writing the text.
                this.SwapAlternateBytes(preferredDnsServer);
                this.SwapAlternateBytes(alternateDnsServer);
                this.DecodePreferredDnsServerDetails(preferredDnsServer, basicDnsConfiguration);
                this.DecodeAlternateDnsServerDetails(alternateDnsServer, basicDnsConfiguration);
            }
        }

        /// <summary>
        /// Writes the alternate server as dotted ASCII text at the start of secondaryDnsServer. It
        /// does so only when all four AlternateDNSServerIP parameters and their Value attributes
        /// exist and at least one octet is non-zero; otherwise the buffer keeps its zeros. The
        /// steps are the same as EncodePreferredDnsServerDetails with other parameter names.
        /// </summary>
        private static void EncodeAlternateDnsServerDetails(ref byte[] secondaryDnsServer, IConfiguration dnsConfiguration)
        {
            IParameter alternateDNSServerIP1 = dnsConfiguration.GetParameter("AlternateDNSServerIP1");
            IParameter alternateDNSServerIP2 = dnsConfiguration.GetParameter("AlternateDNSServerIP2");
            IParameter alternateDNSServerIP3 = dnsConfiguration.GetParameter("AlternateDNSServerIP3");
            IParameter alternateDNSServerIP4 = dnsConfiguration.GetParameter("AlternateDNSServerIP4");

            if (alternateDNSServerIP1 is not null && alternateDNSServerIP2 is not null && alternateDNSServerIP3 is not null && alternateDNSServerIP4 is not null)
            {
                IExtendedAttribute alternateDnsIP1ValueAttribute = alternateDNSServerIP1.GetAttribute("Value");
                IExtendedAttribute alternateDnsIP2ValueAttribute = alternateDNSServerIP2.GetAttribute("Value");
                IExtendedAttribute alternateDnsIP3ValueAttribute = alternateDNSServerIP3.GetAttribute("Value");
                IExtendedAttribute alternateDnsIP4ValueAttribute = alternateDNSServerIP4.GetAttribute("Value");

                if (alternateDnsIP1ValueAttribute is not null && alternateDnsIP2ValueAttribute is not null && alternateDnsIP3ValueAttribute is not null && alternateDnsIP4ValueAttribute is not null)
                {
                    int offset = 0;
                    // Reads index 0 of each attribute's AsBytes on a little-endian host and index
                    // 1 otherwise, so only one byte of each value is used and each octet is 0 to
                    // 255.
                    if (!System.BitConverter.IsLittleEndian)
                    {
                        offset = 1;
                    }
                    ushort alternateDnsServerIp1 = alternateDnsIP1ValueAttribute.AsBytes()[offset];
                    ushort alternateDnsServerIp2 = alternateDnsIP2ValueAttribute.AsBytes()[offset];
                    ushort alternateDnsServerIp3 = alternateDnsIP3ValueAttribute.AsBytes()[offset];
                    ushort alternateDnsServerIp4 = alternateDnsIP4ValueAttribute.AsBytes()[offset];

                    // Four zero octets mean no server is set, and the buffer is left untouched.
                    if (alternateDnsServerIp1 != 0 || alternateDnsServerIp2 != 0 || alternateDnsServerIp3 != 0 || alternateDnsServerIp4 != 0)
                    {
                        // The trailing \0 terminates the text. The longest case is four
                        // three-digit octets: 15 characters plus the terminator, 16 bytes, which
                        // fits the 40-byte buffer. For example, octets 10, 20, 30 and 40 give 11
                        // characters and 12 bytes copied.
                        string ip = alternateDnsServerIp1 + "." + alternateDnsServerIp2 + "." + alternateDnsServerIp3 + "." + alternateDnsServerIp4 + "\0";

                        var secondaryDnsServerBytes = System.Text.Encoding.ASCII.GetBytes(ip);
                        System.Array.Copy(secondaryDnsServerBytes, 0, secondaryDnsServer, 0, secondaryDnsServerBytes.Length);
                    }
                }
            }
        }

        /// <summary>
        /// Same steps as EncodeAlternateDnsServerDetails for the PreferredDNSServerIP1 to IP4
        /// parameters, writing into primaryDnsServer.
        /// </summary>
        private static void EncodePreferredDnsServerDetails(ref byte[] primaryDnsServer, IConfiguration dnsConfiguration)
        {
            IParameter preferredDNSServerIP1 = dnsConfiguration.GetParameter("PreferredDNSServerIP1");
            IParameter preferredDNSServerIP2 = dnsConfiguration.GetParameter("PreferredDNSServerIP2");
            IParameter preferredDNSServerIP3 = dnsConfiguration.GetParameter("PreferredDNSServerIP3");
            IParameter preferredDNSServerIP4 = dnsConfiguration.GetParameter("PreferredDNSServerIP4");

            if (preferredDNSServerIP1 is not null && preferredDNSServerIP2 is not null && preferredDNSServerIP3 is not null && preferredDNSServerIP4 is not null)
            {
                IExtendedAttribute preferredDnsIP1ValueAttribute = preferredDNSServerIP1.GetAttribute("Value");
                IExtendedAttribute preferredDnsIP2ValueAttribute = preferredDNSServerIP2.GetAttribute("Value");
                IExtendedAttribute preferredDnsIP3ValueAttribute = preferredDNSServerIP3.GetAttribute("Value");
                IExtendedAttribute preferredDnsIP4ValueAttribute = preferredDNSServerIP4.GetAttribute("Value");

                if (preferredDnsIP1ValueAttribute is not null && preferredDnsIP2ValueAttribute is not null && preferredDnsIP3ValueAttribute is not null && preferredDnsIP4ValueAttribute is not null)
                {
                    int offset = 0;
                    // Same byte choice as for the alternate server: index 0 on little-endian
                    // hosts, index 1 otherwise.
                    if (!System.BitConverter.IsLittleEndian)
                    {
                        offset = 1;
                    }
                    ushort primaryDnsServerIp1 = preferredDnsIP1ValueAttribute.AsBytes()[offset];
                    ushort primaryDnsServerIp2 = preferredDnsIP2ValueAttribute.AsBytes()[offset];
                    ushort primaryDnsServerIp3 = preferredDnsIP3ValueAttribute.AsBytes()[offset];
                    ushort primaryDnsServerIp4 = preferredDnsIP4ValueAttribute.AsBytes()[offset];

                    if (primaryDnsServerIp1 != 0 || primaryDnsServerIp2 != 0 || primaryDnsServerIp3 != 0 || primaryDnsServerIp4 != 0)
                    {
                        string ip = primaryDnsServerIp1 + "." + primaryDnsServerIp2 + "." + primaryDnsServerIp3 + "." + primaryDnsServerIp4 + "\0";
                        var primaryDnsServerBytes = System.Text.Encoding.ASCII.GetBytes(ip);
                        System.Array.Copy(primaryDnsServerBytes, 0, primaryDnsServer, 0, primaryDnsServerBytes.Length);
                    }
                }
            }
        }

        /// <summary>
        /// Parses the 40-byte alternate field and writes its four octets into the
        /// AlternateDNSServerIP parameters. Nothing is written unless all four parameters and their
        /// Value attributes exist.
        /// </summary>
        private void DecodeAlternateDnsServerDetails(byte[] alternateDnsServer, IConfiguration dnsConfiguration)
        {
            IParameter alternateDNSServerIP1 = dnsConfiguration.GetParameter("AlternateDNSServerIP1");
            IParameter alternateDNSServerIP2 = dnsConfiguration.GetParameter("AlternateDNSServerIP2");
            IParameter alternateDNSServerIP3 = dnsConfiguration.GetParameter("AlternateDNSServerIP3");
            IParameter alternateDNSServerIP4 = dnsConfiguration.GetParameter("AlternateDNSServerIP4");

            if (alternateDNSServerIP1 is not null && alternateDNSServerIP2 is not null && alternateDNSServerIP3 is not null && alternateDNSServerIP4 is not null)
            {
                IExtendedAttribute alternateDnsIP1ValueAttribute = alternateDNSServerIP1.GetAttribute("Value");
                IExtendedAttribute alternateDnsIP2ValueAttribute = alternateDNSServerIP2.GetAttribute("Value");
                IExtendedAttribute alternateDnsIP3ValueAttribute = alternateDNSServerIP3.GetAttribute("Value");
                IExtendedAttribute alternateDnsIP4ValueAttribute = alternateDNSServerIP4.GetAttribute("Value");

                if (alternateDnsIP1ValueAttribute is not null && alternateDnsIP2ValueAttribute is not null && alternateDnsIP3ValueAttribute is not null && alternateDnsIP4ValueAttribute is not null)
                {
                    // Trim removes the zero padding and the terminator, so an all-zero field
                    // becomes an empty string.
                    string alternateDNSServerIP = System.Text.Encoding.ASCII.GetString(alternateDnsServer).Trim('\0');
                    // Empty text, or text IPAddress.TryParse rejects, sets all four octets to 0
                    // instead of keeping their old values.
                    if (!string.IsNullOrEmpty(alternateDNSServerIP) && System.Net.IPAddress.TryParse(alternateDNSServerIP, out System.Net.IPAddress alternateDnsIpAddress))
                    {
                        // Octets come from indices 0 to 3 of GetAddressBytes; for an IPv4 address
                        // these are in the order they appear in the text.
                        byte[] alternateDnsIpAdressInBytes = alternateDnsIpAddress.GetAddressBytes();
                        alternateDnsIP1ValueAttribute.ChangeFrom(this, alternateDnsIpAdressInBytes[0], true);
                        alternateDnsIP2ValueAttribute.ChangeFrom(this, alternateDnsIpAdressInBytes[1], true);
                        alternateDnsIP3ValueAttribute.ChangeFrom(this, alternateDnsIpAdressInBytes[2], true);
                        alternateDnsIP4ValueAttribute.ChangeFrom(this, alternateDnsIpAdressInBytes[3], true);
                    }
                    else
                    {
                        alternateDnsIP1ValueAttribute.ChangeFrom(this, 0, true);
                        alternateDnsIP2ValueAttribute.ChangeFrom(this, 0, true);
                        alternateDnsIP3ValueAttribute.ChangeFrom(this, 0, true);
                        alternateDnsIP4ValueAttribute.ChangeFrom(this, 0, true);
                    }
                }
            }
        }

        /// <summary>
        /// Preferred-server counterpart of DecodeAlternateDnsServerDetails, with the same handling
        /// of empty text and parse failure.
        /// </summary>
        private void DecodePreferredDnsServerDetails(byte[] preferredDnsServer, IConfiguration dnsConfiguration)
        {
            IParameter preferredDNSServerIP1 = dnsConfiguration.GetParameter("PreferredDNSServerIP1");
            IParameter preferredDNSServerIP2 = dnsConfiguration.GetParameter("PreferredDNSServerIP2");
            IParameter preferredDNSServerIP3 = dnsConfiguration.GetParameter("PreferredDNSServerIP3");
            IParameter preferredDNSServerIP4 = dnsConfiguration.GetParameter("PreferredDNSServerIP4");

            if (preferredDNSServerIP1 is not null && preferredDNSServerIP2 is not null && preferredDNSServerIP3 is not null && preferredDNSServerIP4 is not null)
            {
                IExtendedAttribute preferredDnsIP1ValueAttribute = preferredDNSServerIP1.GetAttribute("Value");
                IExtendedAttribute preferredDnsIP2ValueAttribute = preferredDNSServerIP2.GetAttribute("Value");
                IExtendedAttribute preferredDnsIP3ValueAttribute = preferredDNSServerIP3.GetAttribute("Value");
                IExtendedAttribute preferredDnsIP4ValueAttribute = preferredDNSServerIP4.GetAttribute("Value");

                if (preferredDnsIP1ValueAttribute is not null && preferredDnsIP2ValueAttribute is not null && preferredDnsIP3ValueAttribute is not null && preferredDnsIP4ValueAttribute is not null)
                {
                    string primaryDNSServerIP = System.Text.Encoding.ASCII.GetString(preferredDnsServer).Trim('\0');

                    // Text that is empty or fails to parse falls to the else branch, which zeroes
                    // all four preferred octets.
                    if (!string.IsNullOrEmpty(primaryDNSServerIP) && System.Net.IPAddress.TryParse(primaryDNSServerIP, out System.Net.IPAddress primaryDnsIpAddress))
                    {
                        var primaryDnsIpAdressInBytes = primaryDnsIpAddress.GetAddressBytes();
                        preferredDnsIP1ValueAttribute.ChangeFrom(this, primaryDnsIpAdressInBytes[0], true);
                        preferredDnsIP2ValueAttribute.ChangeFrom(this, primaryDnsIpAdressInBytes[1], true);
                        preferredDnsIP3ValueAttribute.ChangeFrom(this, primaryDnsIpAdressInBytes[2], true);
                        preferredDnsIP4ValueAttribute.ChangeFrom(this, primaryDnsIpAdressInBytes[3], true);
                    }
                    else
                    {
                        preferredDnsIP1ValueAttribute.ChangeFrom(this, 0, true);
                        preferredDnsIP2ValueAttribute.ChangeFrom(this, 0, true);
                        preferredDnsIP3ValueAttribute.ChangeFrom(this, 0, true);
                        preferredDnsIP4ValueAttribute.ChangeFrom(this, 0, true);
                    }
                }
            }
        }
    }
}
