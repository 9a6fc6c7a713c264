/*
 * Maps the "RSTP" configuration's parameters to and from a fixed byte layout in Data. EncodeData
 * first seeds Data from the caller's buffer at DataIndex. It then gathers each parameter's "Value"
 * attribute as bytes, writes them at running offsets, and only then calls the base encode.
 * DecodeData works the other way round: the base decode fills Data first, every field is parsed
 * into locals, and the results are pushed into the attributes with ChangeFrom. EncodeData and
 * DecodeData both look the configuration up by name themselves and do not call GetConfiguration.
 */
namespace EtherNet.EtherNet
{
    using System;
    using System.Collections;
    using ParametersManager.Valorizations.Attributes;
    using ParametersManager.Valorizations.Configurations;
    using ParametersManager.Valorizations.Model;
    using ParametersManager.Valorizations.Parameters;

    /// <summary>
    /// The class is used to handle the EtherNet RSTP details 
    /// </summary>
    public class RSTP : EtherNetSection
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RSTP" /> class.
        /// </summary>
        /// <param name="deviceParametersModel">The device parameters model.</param>
        /// <param name="etherNetConfConstants">The ether net conf constants.</param>
        /// <param name="advancedBoardType">Type of the advanced board.</param>
        public RSTP(IModel deviceParametersModel, EtherNetConfConstants etherNetConfConstants, AdvancedBoardType advancedBoardType)
            : base(deviceParametersModel, etherNetConfConstants, advancedBoardType)
        {
        }

        /// <summary>
        /// Gets the configuration.
        /// </summary>
        /// <returns>IConfiguration</returns>
        protected virtual IConfiguration GetConfiguration()
        {
            // The RSTP section maps the parameters of the configuration named "RSTP".
            return this.deviceParametersModel.GetConfiguration("RSTP");
        }

        /// <summary>
        /// Encodes the data.
        /// </summary>
        /// <param name="datatoEncode">The datato encode.</param>
        public override void EncodeData(ref byte[] datatoEncode)
        {
            // rstpState starts as false, so a missing state parameter or attribute encodes bit 0
            // as cleared.
            bool rstpState = false;
            // These start as null and are set only from AsBytes. Their lengths, not fixed sizes,
            // later decide where each following field lands.
            byte[] brigePriority = null;
            byte[] helloTime = null;
            byte[] maxAgeTime = null;
            // These three buffers are never filled. Only their 2-byte lengths are used, to move
            // the write pointer past the link and recovery fields.
            byte[] port1LinkUp = new byte[2];
            byte[] port1LinkDown = new byte[2];
            byte[] port1RecoveryTime = new byte[2];

            byte[] port1priority = null;
            byte[] port1pathcost = null;
            // Each select buffer starts as 00 00. If the parameter or its attribute is missing it
            // stays that way, and decoding reads it as not selected because its second byte is 0.
            byte[] port1select = new byte[2];
            byte[] port2priority = null;
            byte[] port2pathcost = null;
            byte[] port2select = new byte[2];

            // The section is first seeded from the caller's buffer at DataIndex, so the link and
            // recovery fields that are skipped below keep their existing bytes.
            Array.Copy(datatoEncode, (int)this.DataIndex, this.Data, 0, this.Data.Length);
            // The name "RSTP" is used here directly, so an override of GetConfiguration has no
            // effect on encoding.
            var rstpConfiguration = this.deviceParametersModel.GetConfiguration("RSTP");
            if (rstpConfiguration != null)
            {
                // Every parameter below follows the same steps: look up the parameter, then its
                // "Value" attribute, and keep the value only when both exist.
                var rstpStateParam = rstpConfiguration.GetParameter("RSTPState");
                if (rstpStateParam != null)
                {
                    var rstpStateParameterAttribute = rstpStateParam.GetAttribute("Value");
                    if (rstpStateParameterAttribute != null)
                    {
                        // The state is taken as enabled only when the value's text is "1".
                        rstpState = rstpStateParameterAttribute.AsObject().ToString().Equals("1");
                    }
                }

                var bridePriorityParam = rstpConfiguration.GetParameter("BridgePriority");
                if (bridePriorityParam != null)
                {
                    var bridePriorityParameterAttribute = bridePriorityParam.GetAttribute("Value");
                    if (bridePriorityParameterAttribute != null)
                    {
                        // Example: a 2-byte AsBytes result advances the pointer by 2 at the write
                        // step. A longer result would shift every later field away from the
                        // offsets that decoding assumes.
                        brigePriority = bridePriorityParameterAttribute.AsBytes();
                    }
                }

                var helloTimeParam = rstpConfiguration.GetParameter("HelloTime");
                if (helloTimeParam != null)
                {
                    var helloTimeParameterAttribute = helloTimeParam.GetAttribute("Value");
                    if (helloTimeParameterAttribute != null)
                    {
                        helloTime = helloTimeParameterAttribute.AsBytes();
                    }
                }

                var maxAgeTimeParam = rstpConfiguration.GetParameter("MaxAgeTime");
                if (maxAgeTimeParam != null)
                {
                    var maxAgeTimeParameterAttribute = maxAgeTimeParam.GetAttribute("Value");
                    if (maxAgeTimeParameterAttribute != null)
                    {
                        maxAgeTime = maxAgeTimeParameterAttribute.AsBytes();
                    }
                }

                var port1PriorityParam = rstpConfiguration.GetParameter("Port1Priority");
                if (port1PriorityParam != null)
                {
                    var port1PriorityParameterAttribute = port1PriorityParam.GetAttribute("Value");
                    if (port1PriorityParameterAttribute != null)
                    {
                        port1priority = port1PriorityParameterAttribute.AsBytes();
                    }
                }

                var port1PathCostParam = rstpConfiguration.GetParameter("Port1PathCost");
                if (port1PathCostParam != null)
                {
                    var port1PathCostParameterAttribute = port1PathCostParam.GetAttribute("Value");
                    if (port1PathCostParameterAttribute != null)
                    {
                        // Decoding reads four bytes here with ToUInt32, so the path cost bytes are
                        // expected to be 4 long.
                        port1pathcost = port1PathCostParameterAttribute.AsBytes();
                    }
                }

                var port1Select = rstpConfiguration.GetParameter("Port1Select");
                if (port1Select != null)
                {
                    var port1SelectParameterAttribute = port1Select.GetAttribute("Value");
                    if (port1SelectParameterAttribute != null)
                    {
                        // The select field is sent as byte pattern 00 01 when the value's first
                        // byte is 1, and as 01 00 otherwise.
                        if (port1SelectParameterAttribute.AsBytes()[0] == 1)
                        {
                            // Example: a first value byte of 1 gives port1select = {0, 1}.
                            // Decoding checks Data[offset + 1] == 1 and sets Port1Select to 1.
                            port1select[1] = 1;
                        }
                        else
                        {
                            // Any other first byte, 0 included, gives {1, 0}. Decoding reads the
                            // second byte as 0 and sets the parameter to 0.
                            port1select[0] = 1;
                        }
                    }
                }

                var port2PriorityParam = rstpConfiguration.GetParameter("Port2Priority");
                if (port2PriorityParam != null)
                {
                    var port2PriorityParameterAttribute = port2PriorityParam.GetAttribute("Value");
                    if (port2PriorityParameterAttribute != null)
                    {
                        port2priority = port2PriorityParameterAttribute.AsBytes();
                    }
                }

                var port2PathCostParam = rstpConfiguration.GetParameter("Port2PathCost");
                if (port2PathCostParam != null)
                {
                    var port2PathCostParameterAttribute = port2PathCostParam.GetAttribute("Value");
                    if (port2PathCostParameterAttribute != null)
                    {
                        port2pathcost = port2PathCostParameterAttribute.AsBytes();
                    }
                }

                var port2Select = rstpConfiguration.GetParameter("Port2Select");
                if (port2Select != null)
                {
                    var port2SelectParameterAttribute = port2Select.GetAttribute("Value");
                    if (port2SelectParameterAttribute != null)
                    {
                        // This uses the same mapping as port 1. Indexing [0] throws if AsBytes
                        // returns an empty array.
                        if (port2SelectParameterAttribute.AsBytes()[0] == 1)
                        {
                            port2select[1] = 1;
                        }
                        else
                        {
                            port2select[0] = 1;
                        }
                    }
                }

                // Layout: state(2), bridge priority(2), hello(2), max age(2), link
                // up/down/recovery(6), port1 priority(2), path cost(4), select(2), then the same
                // three fields for port 2, for 28 bytes in all.
                ushort datapointer = 0;
                // Index 0 of a BitArray built from bytes is the least significant bit of the first
                // byte.
                ushort bitLocation = 0;
                byte[] rstpStateData = new byte[2];
                Array.Copy(this.Data, datapointer, rstpStateData, 0, rstpStateData.Length);
                // Example: seeded bytes 0x04 0x00 with rstpState true become 0x05 0x00. With
                // rstpState false and seed 0x05 0x00, the result is 0x04 0x00.
                var bitArray = new System.Collections.BitArray(rstpStateData);
                // Only bit 0 of the state word is changed. The other bits keep the seeded values.
                bitArray[bitLocation] = rstpState;
                // CopyTo writes all 16 bits back into the 2-byte buffer, so the untouched bits go
                // back unchanged.
                bitArray.CopyTo(rstpStateData, 0);
                Array.Copy(rstpStateData, 0, this.Data, datapointer, rstpStateData.Length);

                // After the state word the pointer is 2.
                datapointer += (ushort)rstpStateData.Length;
                // The byte arrays from AsBytes are copied unchanged, so their lengths set the
                // offsets. A null value, which occurs when a parameter is missing, makes
                // Array.Copy throw here.
                Array.Copy(brigePriority, 0, this.Data, datapointer, brigePriority.Length);

                // With 2-byte values, bridge priority fills bytes 2 to 3, hello time 4 to 5, and
                // max age 6 to 7.
                datapointer += (ushort)brigePriority.Length;
                Array.Copy(helloTime, 0, this.Data, datapointer, helloTime.Length);

                datapointer += (ushort)helloTime.Length;
                Array.Copy(maxAgeTime, 0, this.Data, datapointer, maxAgeTime.Length);

                // The pointer is now 8. The three skips below bring it to 14.
                datapointer += (ushort)maxAgeTime.Length;
                // Six bytes for the port 1 link up, link down and recovery time fields are
                // skipped. Their values come from the seeding copy.
                datapointer += (ushort)port1LinkUp.Length;

                datapointer += (ushort)port1LinkDown.Length;

                datapointer += (ushort)port1RecoveryTime.Length;

                // With 2-byte priorities, port 1 priority lands at byte 14, which is the offset
                // decoding reaches after its 6-byte skip.
                Array.Copy(port1priority, 0, this.Data, datapointer, port1priority.Length);
                datapointer += (ushort)port1priority.Length;

                // Port 1 path cost fills bytes 16 to 19, and the select pattern fills 20 to 21.
                Array.Copy(port1pathcost, 0, this.Data, datapointer, port1pathcost.Length);
                datapointer += (ushort)port1pathcost.Length;

                Array.Copy(port1select, 0, this.Data, datapointer, port1select.Length);
                datapointer += (ushort)port1select.Length;

                // Port 2 priority starts at 22, path cost at 24, and select at 28, so the last
                // field ends at byte 29 when every value has its expected width.
                Array.Copy(port2priority, 0, this.Data, datapointer, port2priority.Length);
                datapointer += (ushort)port2priority.Length;

                Array.Copy(port2pathcost, 0, this.Data, datapointer, port2pathcost.Length);
                datapointer += (ushort)port2pathcost.Length;

                // The pointer is not advanced after this last field.
                Array.Copy(port2select, 0, this.Data, datapointer, port2select.Length);
                // The base encode runs only when the RSTP configuration exists.
                base.EncodeData(ref datatoEncode);
            }
        }

        /// <summary>
        /// Decodes the data.
        /// </summary>
        /// <param name="uploadedData">The uploaded data.</param>
        public override void DecodeData(ref byte[] uploadedData)
        {
            // Data must hold the uploaded bytes before any of the reads below. Reversing these
            // steps would parse stale data.
            base.DecodeData(ref uploadedData);
            int offset = 0;

            // This is the same bit that encoding sets from the "RSTPState" value.
            ushort bitLocation = 0;
            // On decode the field widths are fixed by these buffers: 2 bytes each, except 4 for
            // the path costs. They do not depend on the lengths AsBytes returns on encode.
            byte[] brigePriority = new byte[2];
            byte[] helloTime = new byte[2];
            byte[] maxAgeTime = new byte[2];
            byte[] port1priority = new byte[2];
            byte[] port1pathcost = new byte[4];
            byte[] port1select = new byte[2];

            byte[] port2priority = new byte[2];
            byte[] port2pathcost = new byte[4];
            byte[] port2select = new byte[2];
            // The state bit is read from bit 0 of the first two bytes.
            System.Collections.BitArray rstpStateDataBitArray = new System.Collections.BitArray(new byte[] { this.Data[0], this.Data[offset + 1] });
            // Bridge priority is read starting at byte 2.
            offset += 2;

            Array.Copy(this.Data, offset, brigePriority, 0, brigePriority.Length);
            // The bytes are read in host order with no reverse, to match encoding, which copies
            // the AsBytes output directly.
            var bridgePriorityValue = BitConverter.ToUInt16(brigePriority, 0);
            // BitConverter uses the machine's byte order. On a little-endian host, the bytes 0x00
            // 0x80 decode as 32768.
            offset += 2;

            Array.Copy(this.Data, offset, helloTime, 0, helloTime.Length);
            var helloTimeValue = BitConverter.ToUInt16(helloTime, 0);
            offset += 2;

            Array.Copy(this.Data, offset, maxAgeTime, 0, maxAgeTime.Length);
            var maxAgeTimeValue = BitConverter.ToUInt16(maxAgeTime, 0);

            // The offset is 8 here, and the skip below moves it to 14.
            offset += 2;

            //// Skips the port 1 link up, link down and recovery time fields.
            offset += 6;

            Array.Copy(this.Data, offset, port1priority, 0, port1priority.Length);
            // Port 1 priority comes from bytes 14 to 15.
            var port1priorityValue = BitConverter.ToUInt16(port1priority, 0);
            offset += 2;

            Array.Copy(this.Data, offset, port1pathcost, 0, port1pathcost.Length);
            // All four path-cost bytes are read as one unsigned value.
            var port1pathcostValue = BitConverter.ToUInt32(port1pathcost, 0);
            // The offset moves from 16 to 20, past the four path-cost bytes.
            offset += 4;

            // The select byte read below is Data[21] when the fields have their usual widths.
            Array.Copy(this.Data, offset, port1select, 0, port1select.Length);
            // Only the second select byte is checked. A value of 1 means the port is selected,
            // matching the 00 01 pattern from encoding.
            var port1selectValue = this.Data[offset + 1];
            // Port 2 fields then follow at 22 (priority), 24 (path cost) and 28 (select).
            offset += 2;

            Array.Copy(this.Data, offset, port2priority, 0, port2priority.Length);
            var port2priorityValue = BitConverter.ToUInt16(port2priority, 0);
            offset += 2;

            Array.Copy(this.Data, offset, port2pathcost, 0, port2pathcost.Length);
            var port2pathcostValue = BitConverter.ToUInt32(port2pathcost, 0);
            offset += 4;

            Array.Copy(this.Data, offset, port2select, 0, port2select.Length);
            var port2selectValue = this.Data[offset + 1];
            // After this step the offset is 30 and is not used again.
            offset += 2;
            // All fields are parsed before the configuration is looked up. A short Data buffer
            // therefore throws even if the configuration is missing.
            var rstpConfiguration = this.deviceParametersModel.GetConfiguration("RSTP");
            // With no "RSTP" configuration, all the decoded values are dropped and no attribute
            // changes.
            if (rstpConfiguration != null)
            {
                var rstpStateParam = rstpConfiguration.GetParameter("RSTPState");
                if (rstpStateParam != null)
                {
                    var rstpStateParameterAttribute = rstpStateParam.GetAttribute("Value");
                    if (rstpStateParameterAttribute != null)
                    {
                        // The state is passed as a bool: true when bit 0 of the first byte is set.
                        rstpStateParameterAttribute.ChangeFrom(this, rstpStateDataBitArray[bitLocation]);
                    }
                }

                var bridePriorityParam = rstpConfiguration.GetParameter("BridgePriority");
                if (bridePriorityParam != null)
                {
                    var bridePriorityParameterAttribute = bridePriorityParam.GetAttribute("Value");
                    if (bridePriorityParameterAttribute != null)
                    {
                        // The value is passed as a ushort. How it is stored is left to the
                        // attribute's ChangeFrom.
                        bridePriorityParameterAttribute.ChangeFrom(this, bridgePriorityValue);
                    }
                }

                var helloTimeParam = rstpConfiguration.GetParameter("HelloTime");
                if (helloTimeParam != null)
                {
                    var helloTimeParameterAttribute = helloTimeParam.GetAttribute("Value");
                    if (helloTimeParameterAttribute != null)
                    {
                        helloTimeParameterAttribute.ChangeFrom(this, helloTimeValue);
                    }
                }

                var maxAgeTimeParam = rstpConfiguration.GetParameter("MaxAgeTime");
                if (maxAgeTimeParam != null)
                {
                    var maxAgeTimeParameterAttribute = maxAgeTimeParam.GetAttribute("Value");
                    if (maxAgeTimeParameterAttribute != null)
                    {
                        maxAgeTimeParameterAttribute.ChangeFrom(this, maxAgeTimeValue);
                    }
                }

                var port1PriorityParam = rstpConfiguration.GetParameter("Port1Priority");
                if (port1PriorityParam != null)
                {
                    var port1PriorityParameterAttribute = port1PriorityParam.GetAttribute("Value");
                    if (port1PriorityParameterAttribute != null)
                    {
                        port1PriorityParameterAttribute.ChangeFrom(this, port1priorityValue);
                    }
                }

                var port1PathCostParam = rstpConfiguration.GetParameter("Port1PathCost");
                if (port1PathCostParam != null)
                {
                    var port1PathCostParameterAttribute = port1PathCostParam.GetAttribute("Value");
                    if (port1PathCostParameterAttribute != null)
                    {
                        // Path costs are passed as uint, unlike the ushort fields around them.
                        port1PathCostParameterAttribute.ChangeFrom(this, port1pathcostValue);
                    }
                }

                var port1Select = rstpConfiguration.GetParameter("Port1Select");
                if (port1Select != null)
                {
                    var port1SelectParameterAttribute = port1Select.GetAttribute("Value");
                    // This is worked out before the attribute check. A second select byte of
                    // exactly 1 gives 1, and every other byte value gives 0.
                    int port1Selected = 0;
                    if (port1selectValue.Equals(1))
                    {
                        port1Selected = 1;
                    }

                    if (port1SelectParameterAttribute != null)
                    {
                        // The int 0 or 1 passed here matches the first-byte test that encoding
                        // applies to this attribute.
                        port1SelectParameterAttribute.ChangeFrom(this, port1Selected);
                    }
                }

                var port2PriorityParam = rstpConfiguration.GetParameter("Port2Priority");
                if (port2PriorityParam != null)
                {
                    var port2PriorityParameterAttribute = port2PriorityParam.GetAttribute("Value");
                    if (port2PriorityParameterAttribute != null)
                    {
                        port2PriorityParameterAttribute.ChangeFrom(this, port2priorityValue);
                    }
                }

                var port2PathCostParam = rstpConfiguration.GetParameter("Port2PathCost");
                if (port2PathCostParam != null)
                {
                    var port2PathCostParameterAttribute = port2PathCostParam.GetAttribute("Value");
                    if (port2PathCostParameterAttribute != null)
                    {
                        port2PathCostParameterAttribute.ChangeFrom(this, port2pathcostValue);
                    }
                }

                var port2Select = rstpConfiguration.GetParameter("Port2Select");
                if (port2Select != null)
                {
                    var port2SelectParameterAttribute = port2Select.GetAttribute("Value");

                    int port2Selected = 0;
                    // This uses the same rule as port 1: only a second select byte of 1 counts as
                    // selected.
                    if (port2selectValue.Equals(1))
                    {
                        port2Selected = 1;
                    }

                    if (port2SelectParameterAttribute != null)
                    {
                        port2SelectParameterAttribute.ChangeFrom(this, port2Selected);
                    }
                }
            }
        }
    }
}
